/*
 * Filter matching ColumnName against any of Values through an IN list.
 */
using System.Collections.Generic;

namespace GalleVan.AuditTrail.DataManager.DataAccessLayer
{
    public class TermFilter : Filter
    {
        public IList<object> Values { get; set; }
    }
}
