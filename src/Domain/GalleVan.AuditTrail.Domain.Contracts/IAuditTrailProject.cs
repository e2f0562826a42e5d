/*
 * Project reference on a log entry: its id and name.
 */
namespace GalleVan.AuditTrail.Domain.Contracts
{
    public interface IAuditTrailProject
    {
        string Id { get; set; }
        string ProjectName { get; set; }
    }
}
