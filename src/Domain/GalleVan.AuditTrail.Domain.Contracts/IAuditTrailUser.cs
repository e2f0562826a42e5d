/*
 * User reference on a log entry: id, login and full name.
 */
namespace GalleVan.AuditTrail.Domain.Contracts
{
    public interface IAuditTrailUser
    {
        string Id { get; set; }
        string UserLogin { get; set; }
        string FullName { get; set; }
    }
}
