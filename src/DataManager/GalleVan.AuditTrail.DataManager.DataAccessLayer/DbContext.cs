/*
 * Holds the audit database connection string and gives each data access call a new connection
 * built from it; it must be set before any query runs.
 */
using Npgsql;

namespace GalleVan.AuditTrail.DataManager.DataAccessLayer
{
    public static class DbContext
    {
        private static string auditTrailDbConnectionString;

        public static void SetAuditTrailDbConnectionString(string connectionString)
        {
            auditTrailDbConnectionString = connectionString;
        }

        internal static NpgsqlConnection CreateConnection()
        {
            return new NpgsqlConnection(auditTrailDbConnectionString);
        }
    }
}
