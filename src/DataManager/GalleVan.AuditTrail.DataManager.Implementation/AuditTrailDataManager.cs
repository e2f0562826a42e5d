using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using GalleVan.AuditTrail.DataManager.Contracts;
using GalleVan.AuditTrail.DataManager.DataAccessLayer;
using GalleVan.AuditTrail.Domain.Contracts;
using GalleVan.AuditTrail.Domain;

using DataAccessLogEntry = GalleVan.AuditTrail.DataManager.Entities.LogEntry;
using DataAccessLogDiffData = GalleVan.AuditTrail.DataManager.Entities.LogDiffData;
using Filter = GalleVan.AuditTrail.DataManager.DataAccessLayer.Filter;

namespace GalleVan.AuditTrail.DataManager.Implementation
{
    internal class AuditTrailDataManager : IAuditTrailDataManager
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void InitializeDataManager(string sysDbConnString, string auditTrailDbConnString)
        {
            DatabaseHandler.SystemDbConnectionString = sysDbConnString;
            DatabaseHandler.AuditTrailDbConnectionString = auditTrailDbConnString;
            DbContext.SetAuditTrailDbConnectionString(auditTrailDbConnString);
            DatabaseHandler.InitializeDatabase();
        }

        public IList<ILogEntry> GetAllAuditLogs(int limit, long offset, string searchText = null, IList<IQueryItem> queryItems = null)
        {
            Log.Debug($"GetAllAuditLogs(limit:{limit}, offset:{offset}, searchText:{searchText}) called");
            try
            {
                IAuditTrailDataAccess auditTrailDataAccess = new AuditTrailDataAccess();

                IList<DataAccessLogEntry> logEntries;
                if (queryItems != null)
                {
                    IList<Filter> filtersList = new List<Filter>();
                    foreach (var queryItem in queryItems)
                    {
                        switch (queryItem)
                        {
                            case IRangeQueryFilter c:
                                var rangeFilter = new RangeFilter()
                                {
                                    ColumnName = c.FieldName,
                                    FromValue = c.From,
                                    ToValue = c.To
                                };
                                filtersList.Add(rangeFilter);
                                break;
                            case ITermQueryFilter t:
                                if (filtersList.Any(n => n.ColumnName.Equals(queryItem.FieldName)))
                                {
                                    ((TermFilter)filtersList.First(n => n.ColumnName.Equals(queryItem.FieldName))).Values
                                        .Add(t.Value);
                                }
                                else
                                {
                                    var termFilter = new TermFilter()
                                    {
                                        ColumnName = t.FieldName,
                                        Values = new List<object> { t.Value }
                                    };
                                    filtersList.Add(termFilter);
                                }
                                break;
                        }
                    }
                    logEntries = auditTrailDataAccess.GetAllLogEntries(limit, offset, searchText, filtersList);
                }
                else
                {
                    logEntries = auditTrailDataAccess.GetAllLogEntries(limit, offset, searchText);
                }

                IList<ILogEntry> auditTrailLogs = new List<ILogEntry>();

                foreach (DataAccessLogEntry logEntryEntity in logEntries)
                {
                    ILogEntry logEntryInfo = DomainFactory.Create<ILogEntry>();
                    DomainContractAdaptor.PopulateLogEntryInfo(logEntryEntity, logEntryInfo);
                    auditTrailLogs.Add(logEntryInfo);
                }

                return auditTrailLogs;
            }
            catch (Exception e)
            {
                Log.Error("Error occurred in GetAllAuditLogs", e);
                throw;
            }
        }

        public void CreateAuditLog(ILogEntry auditTrailLogs)
        {
            Log.Debug("CreateAuditLog() called");
            try
            {
                var logEntryEntity = new DataAccessLogEntry();
                IAuditTrailDataAccess auditTrailDataAccess = new AuditTrailDataAccess();
                DomainContractAdaptor.PopulateLogEntryEntity(logEntryEntity, auditTrailLogs);

                auditTrailDataAccess.CreateLogEntry(logEntryEntity);
            }
            catch (Exception e)
            {
                Log.Error("Error occurred in CreateAuditLog()", e);
                throw;
            }
        }

        public string GetActionDescription(string actionId)
        {
            try
            {
                Log.Debug("GetActionDescription() called,  actionId: " + actionId);
                IAuditTrailDataAccess auditTrailDataAccess = new AuditTrailDataAccess();

                return auditTrailDataAccess.GetActionDescription(actionId).ActionDescription;
            }
            catch (Exception e)
            {
                Log.Error("Error occurred in GetActionDescription(),  actionId: " + actionId, e);
                throw;
            }
        }

        public async Task<IList<object>> GetDistinctColumnValuesAsync(string columnName,
            IRangeQueryFilter dateQueryItem = null)
        {
            try
            {
                Log.Debug($"GetDistinctColumnValuesAsync() called");
                IAuditTrailDataAccess auditTrailDataAccess = new AuditTrailDataAccess();
                RangeFilter daoFilter = null;
                if (dateQueryItem != null)
                {
                    daoFilter = new RangeFilter()
                    {
                        ColumnName = dateQueryItem.FieldName,
                        FromValue = dateQueryItem.From,
                        ToValue = dateQueryItem.To
                    };
                }
                return await Task.Run(() => auditTrailDataAccess.GetDistinctColumnValues(columnName, daoFilter));
            }
            catch (Exception e)
            {
                Log.Error("Error occurred in GetDistinctColumnValuesAsync()", e);
                throw;
            }
        }

        public void EnableAuditTrailCompliance()
        {
            IAuditTrailDataAccess auditTrailDataAccess = new AuditTrailDataAccess();
            auditTrailDataAccess.EnableAuditTrailCompliance();
        }

        public bool IsAuditTrailComplianceEnabled()
        {
            IAuditTrailDataAccess auditTrailDataAccess = new AuditTrailDataAccess();
            return auditTrailDataAccess.IsAuditTrailComplianceEnabled();
        }

        public ILogDiffData GetDiffLogData(long auditTrailLogId)
        {
            try
            {
                Log.Debug("GetDiffLogData() called");
                var auditTrailDataAccess = new AuditTrailDataAccess();
                var logDiffDataInfo = DomainFactory.Create<ILogDiffData>();
                DomainContractAdaptor.PopulateLogDiffData(auditTrailDataAccess.GetDiffLogData(auditTrailLogId),
                    logDiffDataInfo);
                return logDiffDataInfo;
            }
            catch (Exception e)
            {
                Log.Error("Error occurred in GetDiffLogData()", e);
                throw;
            }
        }
    }

    internal static class DomainContractAdaptor
    {
        internal static void PopulateLogEntryInfo(DataAccessLogEntry logEntryEntity, ILogEntry logEntryInfo)
        {
            if (logEntryEntity == null)
            {
                return;
            }

            logEntryInfo.Id = logEntryEntity.Id;
            logEntryInfo.Time = logEntryEntity.LogTime.ToLocalTime();
            logEntryInfo.ActionId = logEntryEntity.ActionId;
            logEntryInfo.JustificationTimestamp = logEntryEntity.JustificationTimestamp;
            if (logEntryEntity.JustificationTimestamp.HasValue)
            {
                logEntryInfo.JustificationTimestamp = logEntryEntity.JustificationTimestamp.Value.ToLocalTime();
            }

            logEntryInfo.User = DomainFactory.Create<IAuditTrailUser>();
            logEntryInfo.User.Id = logEntryEntity.UserId;
            logEntryInfo.User.UserLogin = logEntryEntity.UserLogin;
            logEntryInfo.User.FullName = logEntryEntity.UserFullName;

            logEntryInfo.UserRole = DomainFactory.Create<IAuditTrailUserRole>();
            logEntryInfo.UserRole.Id = logEntryEntity.UserRoleId;
            logEntryInfo.UserRole.UserRole = logEntryEntity.UserRole;

            logEntryInfo.Project = DomainFactory.Create<IAuditTrailProject>();
            logEntryInfo.Project.Id = logEntryEntity.ProjectId;
            logEntryInfo.Project.ProjectName = logEntryEntity.ProjectName;

            logEntryInfo.Workstation = DomainFactory.Create<IAuditTrailWorkstation>();
            logEntryInfo.Workstation.Id = logEntryEntity.WorkstationId;
            logEntryInfo.Workstation.WorkstationName = logEntryEntity.WorkstationName;

            logEntryInfo.Instrument = DomainFactory.Create<IAuditTrailInstrument>();
            logEntryInfo.Instrument.Id = logEntryEntity.InstrumentId;
            logEntryInfo.Instrument.InstrumentName = logEntryEntity.InstrumentName;

            logEntryInfo.Item = DomainFactory.Create<IAuditTrailItem>();
            logEntryInfo.Item.ItemName = logEntryEntity.ItemName;
            logEntryInfo.Item.ItemType = logEntryEntity.ItemType;
            logEntryInfo.Item.Id = logEntryEntity.ItemId;
            logEntryInfo.ActionDescription = logEntryEntity.ActionDescription;
            logEntryInfo.ActionType = logEntryEntity.ActionType;
            logEntryInfo.Comment = logEntryEntity.Comment;
            logEntryInfo.Justification = logEntryEntity.Justification;
            logEntryInfo.RecordType = logEntryEntity.RecordType;
            logEntryInfo.DiffData = logEntryEntity.DiffData;
            logEntryInfo.HasDiff = logEntryEntity.HasDiff;
        }

        internal static void PopulateLogEntryEntity(DataAccessLogEntry logEntryEntity, ILogEntry logEntryInfo)
        {
            if (logEntryEntity == null)
            {
                return;
            }

            logEntryEntity.LogTime = logEntryInfo.Time;
            logEntryEntity.ActionType = logEntryInfo.ActionType;
            logEntryEntity.ActionId = logEntryInfo.ActionId;
            logEntryEntity.ActionDescription = logEntryInfo.ActionDescription;
            logEntryEntity.Justification = logEntryInfo.Justification;
            logEntryEntity.JustificationTimestamp = logEntryInfo.JustificationTimestamp;
            logEntryEntity.Comment = logEntryInfo.Comment;
            logEntryEntity.RecordType = logEntryInfo.RecordType;
            logEntryEntity.DiffData = logEntryInfo.DiffData;
            logEntryEntity.HasDiff = logEntryInfo.HasDiff;
            if (logEntryInfo.User != null)
            {
                logEntryEntity.UserId = logEntryInfo.User.Id;
                logEntryEntity.UserLogin = logEntryInfo.User.UserLogin;
                logEntryEntity.UserFullName = logEntryInfo.User.FullName;
            }

            if (logEntryInfo.UserRole != null)
            {
                logEntryEntity.UserRoleId = logEntryInfo.UserRole.Id;
                logEntryEntity.UserRole = logEntryInfo.UserRole.UserRole;
            }

            if (logEntryInfo.Project != null)
            {
                logEntryEntity.ProjectId = logEntryInfo.Project.Id;
                logEntryEntity.ProjectName = logEntryInfo.Project.ProjectName;
            }

            if (logEntryInfo.Workstation != null)
            {
                logEntryEntity.WorkstationId = logEntryInfo.Workstation.Id;
                logEntryEntity.WorkstationName = logEntryInfo.Workstation.WorkstationName;
            }

            if (logEntryInfo.Instrument != null)
            {
                logEntryEntity.InstrumentId = logEntryInfo.Instrument.Id;
                logEntryEntity.InstrumentName = logEntryInfo.Instrument.InstrumentName;
            }

            if (logEntryInfo.Item != null)
            {
                logEntryEntity.ItemId = logEntryInfo.Item.Id;
                logEntryEntity.ItemName = logEntryInfo.Item.ItemName;
                logEntryEntity.ItemType = logEntryInfo.Item.ItemType;
            }
        }

        internal static void PopulateLogDiffData(DataAccessLogDiffData logDiffDataEntity, ILogDiffData logDiffDataInfo)
        {
            if (logDiffDataEntity == null)
            {
                return;
            }

            logDiffDataInfo.AuditTrailLogId = logDiffDataEntity.AuditTrailLogId;
            logDiffDataInfo.DiffData = logDiffDataEntity.DiffData;
        }

        internal static void PopulateLogDiffEntity(DataAccessLogDiffData logDiffDataEntity, ILogDiffData logDiffDataInfo)
        {
            if (logDiffDataEntity == null)
            {
                return;
            }

            logDiffDataEntity.AuditTrailLogId = logDiffDataInfo.AuditTrailLogId;
            logDiffDataEntity.DiffData = logDiffDataInfo.DiffData;
        }
    }
}
