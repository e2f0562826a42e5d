/*
 * Base for query filters; FieldName names the audit column being filtered.
 */
namespace GalleVan.AuditTrail.DataManager.Contracts
{
    public interface IQueryItem
    {
        string FieldName { get; set; }
    }
}
