/*
 * Row shape that GetDiffLogData fills: a log's Id and its DiffData.
 */
namespace GalleVan.AuditTrail.DataManager.Entities
{
    public class LogDiffData
    {
        public long AuditTrailLogId { get; set; }
        public string DiffData { get; set; }
    }
}
