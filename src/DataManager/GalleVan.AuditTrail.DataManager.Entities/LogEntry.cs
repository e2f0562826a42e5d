/*
 * Row shape of AuditTrailLog. Property names must equal column names, because CreateLogEntry
 * inserts every property except Id by name and Where searches every string property except
 * DiffData.
 */
using System;

namespace GalleVan.AuditTrail.DataManager.Entities
{
    public class LogEntry
    {
        /// <summary>
        /// Assigned by the database's bigserial column and used to break ties between equal LogTime
        /// values.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Stored and compared in UTC.
        /// </summary>
        public DateTime LogTime { get; set; }
        public DateTime? JustificationTimestamp { get; set; }
        public bool HasDiff { get; set; }
        public string ActionId { get; set; }
        public string ActionDescription { get; set; }
        public string ActionType { get; set; }
        public string Comment { get; set; }
        public string Justification { get; set; }
        public string RecordType { get; set; }
        /// <summary>
        /// Excluded from text search.
        /// </summary>
        public string DiffData { get; set; }
        public string UserId { get; set; }
        public string UserLogin { get; set; }
        public string UserFullName { get; set; }
        public string UserRoleId { get; set; }
        public string UserRole { get; set; }
        public string ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string WorkstationId { get; set; }
        public string WorkstationName { get; set; }
        public string InstrumentId { get; set; }
        public string InstrumentName { get; set; }
        public string ItemId { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
    }
}
