/*
 * Internal holder for a workstation's id and name, created through DomainFactory.
 */
using GalleVan.AuditTrail.Domain.Contracts;

namespace GalleVan.AuditTrail.Domain
{
    internal class AuditTrailWorkstation : IAuditTrailWorkstation
    {
        public string Id { get; set; }
        public string WorkstationName { get; set; }
    }
}
