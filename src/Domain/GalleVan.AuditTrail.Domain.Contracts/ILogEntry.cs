/*
 * An audit log entry as callers see it: flat action, justification and diff fields, plus nested
 * user, role, project, workstation, instrument and item objects. The storage entity instead holds
 * all of these as flat columns.
 */
using System;

namespace GalleVan.AuditTrail.Domain.Contracts
{
    public interface ILogEntry
    {
        long Id { get; set; }
        DateTime Time { get; set; }
        DateTime? JustificationTimestamp { get; set; }
        bool HasDiff { get; set; }
        string ActionId { get; set; }
        string ActionDescription { get; set; }
        string ActionType { get; set; }
        string Comment { get; set; }
        string Justification { get; set; }
        string RecordType { get; set; }
        string DiffData { get; set; }
        IAuditTrailUser User { get; set; }
        IAuditTrailUserRole UserRole { get; set; }
        IAuditTrailProject Project { get; set; }
        IAuditTrailWorkstation Workstation { get; set; }
        IAuditTrailInstrument Instrument { get; set; }
        IAuditTrailItem Item { get; set; }
    }
}
