/*
 * Declares the audit log operations callers use: one-time setup from a system and an audit
 * database connection string, paged listing with search text and query items, inserting entries,
 * looking up action descriptions, distinct column values, a compliance flag and diff lookup by log
 * id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GalleVan.AuditTrail.Domain.Contracts;

namespace GalleVan.AuditTrail.DataManager.Contracts
{
    public interface IAuditTrailDataManager
    {
        void InitializeDataManager(string sysDbConnString, string auditTrailDbConnString);
        IList<ILogEntry> GetAllAuditLogs(int limit, long offset, string searchText = null, IList<IQueryItem> queryItems = null);
        void CreateAuditLog(ILogEntry auditTrailLogs);
        string GetActionDescription(string actionId);
        Task<IList<object>> GetDistinctColumnValuesAsync(string columnName, IRangeQueryFilter dateQueryItem = null);
        void EnableAuditTrailCompliance();
        bool IsAuditTrailComplianceEnabled();
        ILogDiffData GetDiffLogData(long auditTrailLogId);
    }
}
