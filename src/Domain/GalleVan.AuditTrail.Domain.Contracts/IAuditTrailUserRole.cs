/*
 * User role reference on a log entry: its id and role name.
 */
namespace GalleVan.AuditTrail.Domain.Contracts
{
    public interface IAuditTrailUserRole
    {
        string Id { get; set; }
        string UserRole { get; set; }
    }
}
