/*
 * Item reference on a log entry: its id, name and type.
 */
namespace GalleVan.AuditTrail.Domain.Contracts
{
    public interface IAuditTrailItem
    {
        string Id { get; set; }
        string ItemName { get; set; }
        string ItemType { get; set; }
    }
}
