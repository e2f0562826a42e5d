/*
 * Diff text of one log entry, keyed by its log id.
 */
namespace GalleVan.AuditTrail.Domain.Contracts
{
    public interface ILogDiffData
    {
        long AuditTrailLogId { get; set; }
        string DiffData { get; set; }
    }
}
