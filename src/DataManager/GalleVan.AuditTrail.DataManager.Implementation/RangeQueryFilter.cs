using GalleVan.AuditTrail.DataManager.Contracts;

namespace GalleVan.AuditTrail.DataManager.Implementation
{
    internal class RangeQueryFilter : IRangeQueryFilter
    {
        /// <summary>
        /// Field name
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// From value
        /// </summary>
        public object From { get; set; }

        /// <summary>
        /// To value
        /// </summary>
        public object To { get; set; }
    }
}
