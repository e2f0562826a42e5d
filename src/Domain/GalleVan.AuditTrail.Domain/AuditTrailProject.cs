/*
 * Internal holder for a project's id and name, created through DomainFactory.
 */
using GalleVan.AuditTrail.Domain.Contracts;

namespace GalleVan.AuditTrail.Domain
{
    internal class AuditTrailProject : IAuditTrailProject
    {
        public string Id { get; set; }
        public string ProjectName { get; set; }
    }
}
