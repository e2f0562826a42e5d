/*
 * Prepares PostgreSQL storage from the two static connection strings, which must be set before
 * InitializeDatabase runs. It uses the system connection to create the audit database when
 * pg_database has no entry for it, then connects to that database and creates the log and
 * compliance tables only if they are absent, so running it again keeps existing data.
 */
using Dapper;
using Npgsql;

namespace GalleVan.AuditTrail.DataManager.DataAccessLayer
{
    public static class DatabaseHandler
    {
        public static string SystemDbConnectionString { get; set; }
        public static string AuditTrailDbConnectionString { get; set; }

        public static void InitializeDatabase()
        {
            var database = new NpgsqlConnectionStringBuilder(AuditTrailDbConnectionString).Database;
            using (var connection = new NpgsqlConnection(SystemDbConnectionString))
            {
                // The name is taken from the audit connection string and quoted in CREATE
                // DATABASE, so its case is kept as written.
                if (connection.ExecuteScalar("SELECT 1 FROM pg_database WHERE datname = @database", new { database }) == null)
                {
                    connection.Execute($"CREATE DATABASE \"{database}\"");
                }
            }

            using var auditTrailConnection = new NpgsqlConnection(AuditTrailDbConnectionString);
            auditTrailConnection.Execute(@"CREATE TABLE IF NOT EXISTS AuditTrailLog (Id bigserial PRIMARY KEY,
                LogTime timestamptz, JustificationTimestamp timestamptz, HasDiff boolean, ActionId text,
                ActionDescription text, ActionType text, Comment text, Justification text, RecordType text,
                DiffData text, UserId text, UserLogin text, UserFullName text, UserRoleId text, UserRole text,
                ProjectId text, ProjectName text, WorkstationId text, WorkstationName text, InstrumentId text,
                InstrumentName text, ItemId text, ItemName text, ItemType text);
                CREATE TABLE IF NOT EXISTS AuditTrailCompliance (Enabled boolean PRIMARY KEY)");
        }
    }
}
