/*
 * Storage operations implemented by AuditTrailDataAccess, parallel to the data manager contract
 * but taking LogEntry entities, Filter objects and a single RangeFilter for distinct values.
 */
using System.Collections.Generic;
using GalleVan.AuditTrail.DataManager.Entities;

namespace GalleVan.AuditTrail.DataManager.DataAccessLayer
{
    public interface IAuditTrailDataAccess
    {
        IList<LogEntry> GetAllLogEntries(int limit, long offset, string searchText, IList<Filter> filters = null);
        void CreateLogEntry(LogEntry logEntry);
        LogEntry GetActionDescription(string actionId);
        IList<object> GetDistinctColumnValues(string columnName, RangeFilter filter);
        void EnableAuditTrailCompliance();
        bool IsAuditTrailComplianceEnabled();
        LogDiffData GetDiffLogData(long auditTrailLogId);
    }
}
