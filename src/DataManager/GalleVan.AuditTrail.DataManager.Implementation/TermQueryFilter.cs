using GalleVan.AuditTrail.DataManager.Contracts;

namespace GalleVan.AuditTrail.DataManager.Implementation
{
    internal class TermQueryFilter : ITermQueryFilter
    {
        /// <summary>
        /// Field Name
        /// </summary>
        public string FieldName
        { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        public object Value
        { get; set; }
    }
}
