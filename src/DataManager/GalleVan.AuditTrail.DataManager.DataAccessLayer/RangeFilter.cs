/*
 * Filter matching ColumnName values from FromValue through ToValue, inclusive.
 */
namespace GalleVan.AuditTrail.DataManager.DataAccessLayer
{
    public class RangeFilter : Filter
    {
        public object FromValue { get; set; }
        public object ToValue { get; set; }
    }
}
