/*
 * Query item matching one column against a single Value.
 */
namespace GalleVan.AuditTrail.DataManager.Contracts
{
    public interface ITermQueryFilter : IQueryItem
    {
        object Value { get; set; }
    }
}
