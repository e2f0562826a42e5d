/*
 * Internal holder for a user's id, login and full name, created through DomainFactory.
 */
using GalleVan.AuditTrail.Domain.Contracts;

namespace GalleVan.AuditTrail.Domain
{
    internal class AuditTrailUser : IAuditTrailUser
    {
        public string Id { get; set; }
        public string UserLogin { get; set; }
        public string FullName { get; set; }
    }
}
