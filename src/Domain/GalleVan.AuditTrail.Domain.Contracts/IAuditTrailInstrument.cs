/*
 * Instrument reference carried by a log entry: its id and name.
 */
namespace GalleVan.AuditTrail.Domain.Contracts
{
    public interface IAuditTrailInstrument
    {
        string Id { get; set; }
        string InstrumentName { get; set; }
    }
}
