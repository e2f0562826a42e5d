/*
 * Internal holder for a user role's id and name, created through DomainFactory.
 */
using GalleVan.AuditTrail.Domain.Contracts;

namespace GalleVan.AuditTrail.Domain
{
    internal class AuditTrailUserRole : IAuditTrailUserRole
    {
        public string Id { get; set; }
        public string UserRole { get; set; }
    }
}
