/*
 * Query item selecting a column's values between From and To.
 */
namespace GalleVan.AuditTrail.DataManager.Contracts
{
    public interface IRangeQueryFilter : IQueryItem
    {
        object From { get; set; }
        object To { get; set; }
    }
}
