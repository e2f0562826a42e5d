/*
 * Reads and writes the AuditTrailLog and AuditTrailCompliance tables with Dapper, opening a fresh
 * connection from DbContext on each call, so DbContext's connection string must be set first. The
 * filtering queries share the Where helper, which appends search and filter clauses to the SQL and
 * collects their values as numbered parameters in the same dictionary that is later passed to
 * Dapper. Dates are converted to UTC both when stored and when used as filter bounds, so
 * comparisons against the timestamptz columns agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using GalleVan.AuditTrail.DataManager.Entities;

namespace GalleVan.AuditTrail.DataManager.DataAccessLayer
{
    public class AuditTrailDataAccess : IAuditTrailDataAccess
    {
        /// <summary>
        /// Id breaks ties between equal LogTime values; Id comes from a bigserial column, so of two
        /// entries with the same time the later insert is listed first.
        /// </summary>
        private const string NewestFirst = " ORDER BY LogTime DESC, Id DESC";

        public IList<LogEntry> GetAllLogEntries(int limit, long offset, string searchText, IList<Filter> filters = null)
        {
            // limit and offset go in first, so the parameters that Where creates start at @p2.
            var args = new Dictionary<string, object> { ["limit"] = limit, ["offset"] = offset };
            var where = Where(args, searchText, filters);
            using var connection = DbContext.CreateConnection();
            return connection.Query<LogEntry>("SELECT * FROM AuditTrailLog" + where + NewestFirst + " LIMIT @limit OFFSET @offset", args).ToList();
        }

        public void CreateLogEntry(LogEntry logEntry)
        {
            // Stored as UTC so that Where, which converts DateTime bounds the same way, compares
            // like with like whatever the caller's time zone.
            logEntry.LogTime = logEntry.LogTime.ToUniversalTime();
            logEntry.JustificationTimestamp = logEntry.JustificationTimestamp?.ToUniversalTime();
            // Id is left out because the database assigns it; every other LogEntry property is
            // inserted as a column of the same name, so each property needs a matching column in
            // the table DatabaseHandler creates.
            var columns = typeof(LogEntry).GetProperties().Select(p => p.Name).Where(n => n != "Id");
            using var connection = DbContext.CreateConnection();
            connection.Execute($"INSERT INTO AuditTrailLog ({string.Join(",", columns)}) VALUES (@{string.Join(",@", columns)})", logEntry);
        }

        public LogEntry GetActionDescription(string actionId)
        {
            using var connection = DbContext.CreateConnection();
            // Picks the newest entry for the action using the same LogTime-then-Id order as the
            // listing; the result is null when no entry has that action id.
            return connection.QueryFirstOrDefault<LogEntry>("SELECT * FROM AuditTrailLog WHERE ActionId = @actionId" + NewestFirst, new { actionId });
        }

        public IList<object> GetDistinctColumnValues(string columnName, RangeFilter filter)
        {
            var args = new Dictionary<string, object>();
            // Only a date range can narrow the values; with no filter, Where still yields " WHERE
            // true", and because args starts empty the first parameter would be @p0.
            var where = Where(args, null, filter == null ? null : new[] { filter });
            using var connection = DbContext.CreateConnection();
            // columnName is placed into the SQL text as given, so it must be an AuditTrailLog
            // column. ORDER BY 1 sorts on that single selected column, and each Dapper row is read
            // as a dictionary whose only value is kept, so NULL values come back as one null
            // entry.
            return connection.Query($"SELECT DISTINCT {columnName} FROM AuditTrailLog{where} ORDER BY 1", args)
                .Select(row => ((IDictionary<string, object>)row).Values.First()).ToList();
        }

        public void EnableAuditTrailCompliance()
        {
            using var connection = DbContext.CreateConnection();
            // The boolean primary key and ON CONFLICT DO NOTHING let repeated calls succeed while
            // leaving a single true row.
            connection.Execute("INSERT INTO AuditTrailCompliance VALUES (true) ON CONFLICT DO NOTHING");
        }

        public bool IsAuditTrailComplianceEnabled()
        {
            using var connection = DbContext.CreateConnection();
            // Any row means enabled; this class only inserts into the table and never deletes from
            // it.
            return connection.ExecuteScalar<bool>("SELECT EXISTS (SELECT 1 FROM AuditTrailCompliance)");
        }

        public LogDiffData GetDiffLogData(long auditTrailLogId)
        {
            using var connection = DbContext.CreateConnection();
            // Id is aliased so that Dapper fills LogDiffData.AuditTrailLogId; the result is null
            // when the id does not exist.
            return connection.QueryFirstOrDefault<LogDiffData>("SELECT Id AS AuditTrailLogId, DiffData FROM AuditTrailLog WHERE Id = @auditTrailLogId", new { auditTrailLogId });
        }

        /// <summary>
        /// Builds the WHERE text and adds each value to args as a parameter; the result starts with
        /// a space so it can follow the table name directly.
        /// </summary>
        private static string Where(IDictionary<string, object> args, string searchText, IEnumerable<Filter> filters)
        {
            // Names come from the current count of args, so each value gets a unique name. For
            // example, with limit and offset present, a search text and one range become @p2, @p3
            // and @p4.
            string Arg(object value)
            {
                var name = "@p" + args.Count;
                // DateTime bounds are converted to UTC to match how CreateLogEntry stores times.
                args[name] = value is DateTime time ? time.ToUniversalTime() : value;
                return name;
            }

            // "WHERE true" lets every later clause start with AND, whether or not a search or
            // filter is present.
            var where = " WHERE true";
            if (!string.IsNullOrEmpty(searchText))
            {
                // One parameter serves all searched columns. strpos on lowered text gives a
                // case-insensitive substring match in each string column except DiffData, with no
                // wildcard meaning for % or _, and a NULL column simply fails to match.
                var search = Arg(searchText);
                where += " AND (" + string.Join(" OR ", typeof(LogEntry).GetProperties()
                    .Where(p => p.PropertyType == typeof(string) && p.Name != "DiffData")
                    .Select(p => $"strpos(lower({p.Name}), lower({search})) > 0")) + ")";
            }

            // Filters are ANDed together: a range uses BETWEEN, which includes both ends, and any
            // other filter is cast to TermFilter and its values become an IN list.
            foreach (var filter in filters ?? Enumerable.Empty<Filter>())
            {
                where += filter is RangeFilter range
                    ? $" AND {range.ColumnName} BETWEEN {Arg(range.FromValue)} AND {Arg(range.ToValue)}"
                    : $" AND {filter.ColumnName} IN ({string.Join(",", ((TermFilter)filter).Values.Select(Arg))})";
            }

            return where;
        }
    }
}
