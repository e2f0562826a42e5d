/*
 * Internal holder for an instrument's id and name, created through DomainFactory.
 */
using GalleVan.AuditTrail.Domain.Contracts;

namespace GalleVan.AuditTrail.Domain
{
    internal class AuditTrailInstrument : IAuditTrailInstrument
    {
        public string Id { get; set; }
        public string InstrumentName { get; set; }
    }
}
