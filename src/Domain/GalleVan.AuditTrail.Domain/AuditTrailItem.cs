/*
 * Internal holder for an item's id, name and type, created through DomainFactory.
 */
using GalleVan.AuditTrail.Domain.Contracts;

namespace GalleVan.AuditTrail.Domain
{
    internal class AuditTrailItem : IAuditTrailItem
    {
        public string Id { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
    }
}
