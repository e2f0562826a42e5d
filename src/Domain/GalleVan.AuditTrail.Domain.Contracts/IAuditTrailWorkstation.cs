/*
 * Workstation reference on a log entry: its id and name.
 */
namespace GalleVan.AuditTrail.Domain.Contracts
{
    public interface IAuditTrailWorkstation
    {
        string Id { get; set; }
        string WorkstationName { get; set; }
    }
}
