/*
 * Internal holder for a log id and its diff text, implementing ILogDiffData.
 */
using GalleVan.AuditTrail.Domain.Contracts;

namespace GalleVan.AuditTrail.Domain
{
    internal class LogDiffData : ILogDiffData
    {
        public long AuditTrailLogId { get; set; }
        public string DiffData { get; set; }
    }
}
