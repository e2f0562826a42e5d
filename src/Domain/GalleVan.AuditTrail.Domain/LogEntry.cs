/*
 * Internal plain implementation of ILogEntry. The nested user, role, project, workstation,
 * instrument and item objects start out null, so callers create each one with DomainFactory before
 * setting its fields, as the tests do with User and Item.
 */
using System;
using GalleVan.AuditTrail.Domain.Contracts;

namespace GalleVan.AuditTrail.Domain
{
    internal class LogEntry : ILogEntry
    {
        public long Id { get; set; }
        public DateTime Time { get; set; }
        public DateTime? JustificationTimestamp { get; set; }
        public bool HasDiff { get; set; }
        public string ActionId { get; set; }
        public string ActionDescription { get; set; }
        public string ActionType { get; set; }
        public string Comment { get; set; }
        public string Justification { get; set; }
        public string RecordType { get; set; }
        public string DiffData { get; set; }
        public IAuditTrailUser User { get; set; }
        public IAuditTrailUserRole UserRole { get; set; }
        public IAuditTrailProject Project { get; set; }
        public IAuditTrailWorkstation Workstation { get; set; }
        public IAuditTrailInstrument Instrument { get; set; }
        public IAuditTrailItem Item { get; set; }
    }
}
