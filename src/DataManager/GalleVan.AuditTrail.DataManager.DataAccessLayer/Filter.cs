/*
 * Base of the SQL filters; ColumnName goes into the SQL text unchanged.
 */
namespace GalleVan.AuditTrail.DataManager.DataAccessLayer
{
    public abstract class Filter
    {
        public string ColumnName { get; set; }
    }
}
