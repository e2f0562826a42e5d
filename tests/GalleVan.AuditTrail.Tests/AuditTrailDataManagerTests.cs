/*
 * Integration tests that run the data manager against a local PostgreSQL server, each test on its
 * own newly created database. Entries are written through Create, with times offset in minutes
 * from a fixed local start. They are read back through Logins, which reduces results to user
 * logins so that ordering, paging, search and filter results can be compared as arrays. Term and
 * Minutes build the query items on UserLogin and LogTime.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GalleVan.AuditTrail.DataManager.Contracts;
using GalleVan.AuditTrail.DataManager.Implementation;
using GalleVan.AuditTrail.Domain;
using GalleVan.AuditTrail.Domain.Contracts;
using Xunit;

namespace GalleVan.AuditTrail.Tests
{
    public class AuditTrailDataManagerTests
    {
        private const string Server = "Host=localhost;Username=postgres;Password=postgres;Database=";
        /// <summary>
        /// A new database name for each class instance keeps every test's rows apart, since xUnit
        /// creates a new instance for each test.
        /// </summary>
        private readonly string auditTrailDb = Server + "audit_" + Guid.NewGuid().ToString("N");
        private readonly IAuditTrailDataManager manager = DataManagerFactory.Create<IAuditTrailDataManager>();
        /// <summary>
        /// Local kind: the round-trip test expects this local time back even though storage keeps
        /// times in UTC.
        /// </summary>
        private readonly DateTime start = new DateTime(2026, 3, 1, 12, 0, 0, DateTimeKind.Local);

        public AuditTrailDataManagerTests()
        {
            // Creates the database and tables before each test, using the server's postgres
            // database as the system connection.
            manager.InitializeDataManager(Server + "postgres", auditTrailDb);
        }

        private ILogEntry Create(string login, int minute, string actionId = "A1", string description = null, string diff = null)
        {
            var entry = DomainFactory.Create<ILogEntry>();
            entry.Time = start.AddMinutes(minute);
            entry.ActionId = actionId;
            entry.ActionDescription = description;
            entry.DiffData = diff;
            entry.User = DomainFactory.Create<IAuditTrailUser>();
            entry.User.UserLogin = login;
            manager.CreateAuditLog(entry);
            return entry;
        }

        private string[] Logins(int limit, long offset, string searchText, params IQueryItem[] queryItems)
        {
            // An empty params array is passed as null, the contract's default when there are no
            // filters.
            return manager.GetAllAuditLogs(limit, offset, searchText, queryItems.Length == 0 ? null : queryItems)
                .Select(e => e.User.UserLogin).ToArray();
        }

        private static ITermQueryFilter Term(object value)
        {
            var term = DataManagerFactory.Create<ITermQueryFilter>();
            term.FieldName = "UserLogin";
            term.Value = value;
            return term;
        }

        private IRangeQueryFilter Minutes(int from, int to)
        {
            var range = DataManagerFactory.Create<IRangeQueryFilter>();
            range.FieldName = "LogTime";
            range.From = start.AddMinutes(from);
            range.To = start.AddMinutes(to);
            return range;
        }

        /// <summary>
        /// Fields that were not set, such as the user, still read back as an object, here one whose
        /// login is null.
        /// </summary>
        [Fact]
        public void CreatedLogIsReadBackInTheCallersTime()
        {
            var entry = DomainFactory.Create<ILogEntry>();
            entry.Time = start;
            entry.JustificationTimestamp = start.AddHours(1);
            entry.HasDiff = true;
            entry.Comment = "note";
            entry.Item = DomainFactory.Create<IAuditTrailItem>();
            entry.Item.Id = "7";
            entry.Item.ItemType = "Method";
            manager.CreateAuditLog(entry);

            var log = manager.GetAllAuditLogs(10, 0).Single();
            Assert.True(log.Id > 0);
            Assert.Equal(start, log.Time);
            Assert.Equal(start.AddHours(1), log.JustificationTimestamp);
            Assert.True(log.HasDiff);
            Assert.Equal("note", log.Comment);
            Assert.Equal(("7", "Method"), (log.Item.Id, log.Item.ItemType));
            Assert.Null(log.User.UserLogin);
        }

        [Fact]
        public void InitializingAgainKeepsTheData()
        {
            Create("ann", 0);
            manager.InitializeDataManager(Server + "postgres", auditTrailDb);
            Assert.Equal(new[] { "ann" }, Logins(10, 0, null));
        }

        /// <summary>
        /// bob and cid share minute 1, and cid, inserted later, has the higher Id, so it comes
        /// first; dan at minute -1 is last. Limit 2 with offset 1 skips cid, giving bob and ann.
        /// </summary>
        [Fact]
        public void LogsAreNewestFirstAndPaged()
        {
            Create("ann", 0);
            Create("bob", 1);
            Create("cid", 1);
            Create("dan", -1);
            Assert.Equal(new[] { "cid", "bob", "ann", "dan" }, Logins(10, 0, null));
            Assert.Equal(new[] { "bob", "ann" }, Logins(2, 1, null));
        }

        /// <summary>
        /// Alice matches by login and bob by description despite the different case, while cid has
        /// the text only in DiffData, which search skips. Empty text applies no search.
        /// </summary>
        [Fact]
        public void SearchFindsTextInAnyColumnButDiffDataIgnoringCase()
        {
            Create("Alice", 0);
            Create("bob", 1, description: "Signed by ALICE");
            Create("cid", 2, diff: "alice");
            Assert.Equal(new[] { "bob", "Alice" }, Logins(10, 0, "aLiCe"));
            Assert.Equal(3, Logins(10, 0, "").Length);
        }

        /// <summary>
        /// Terms on the same field act as alternatives, and the inclusive range 1 to 3 keeps bob,
        /// cid and dan. Combining both leaves dan and bob, and the search "D" then keeps only dan.
        /// </summary>
        [Fact]
        public void FiltersAndSearchApplyTogether()
        {
            Create("ann", 0);
            Create("bob", 1);
            Create("cid", 2);
            Create("dan", 3);
            Assert.Equal(new[] { "dan", "bob", "ann" }, Logins(10, 0, null, Term("ann"), Term("bob"), Term("dan")));
            Assert.Equal(new[] { "dan", "cid", "bob" }, Logins(10, 0, null, Minutes(1, 3)));
            Assert.Equal(new[] { "dan", "bob" }, Logins(10, 0, null, Term("ann"), Minutes(1, 3), Term("bob"), Term("dan")));
            Assert.Equal(new[] { "dan" }, Logins(10, 0, "D", Term("ann"), Minutes(1, 3), Term("bob"), Term("dan")));
        }

        /// <summary>
        /// Old text is inserted later but at an earlier minute, so the newest entry is decided by
        /// time, not by insertion order.
        /// </summary>
        [Fact]
        public void ActionDescriptionIsTheNewestForTheAction()
        {
            Create("ann", 1, "A1", "Logged in");
            Create("ann", 0, "A1", "Old text");
            Create("ann", 2, "A2", "Logged out");
            Assert.Equal("Logged in", manager.GetActionDescription("A1"));
        }

        /// <summary>
        /// The range from minute 1 through 2 includes both ends, giving ann and bob, and bob
        /// appears once despite having two rows.
        /// </summary>
        [Fact]
        public async Task DistinctColumnValuesAreSortedWithinTheRange()
        {
            Create("bob", 0);
            Create("ann", 1);
            Create("bob", 2);
            Create("cid", 3);
            Assert.Equal(new object[] { "ann", "bob", "cid" }, await manager.GetDistinctColumnValuesAsync("UserLogin"));
            Assert.Equal(new object[] { "ann", "bob" }, await manager.GetDistinctColumnValuesAsync("UserLogin", Minutes(1, 2)));
        }

        /// <summary>
        /// A second enable call must not fail.
        /// </summary>
        [Fact]
        public void ComplianceStaysEnabledOnceEnabled()
        {
            Assert.False(manager.IsAuditTrailComplianceEnabled());
            manager.EnableAuditTrailCompliance();
            manager.EnableAuditTrailCompliance();
            Assert.True(manager.IsAuditTrailComplianceEnabled());
        }

        /// <summary>
        /// Limit 1 at offset 0 yields the newest entry, bob's, whose diff is "second".
        /// </summary>
        [Fact]
        public void DiffLogDataIsReadById()
        {
            Create("ann", 0, diff: "first");
            Create("bob", 1, diff: "second");
            var id = manager.GetAllAuditLogs(1, 0).Single().Id;
            var diff = manager.GetDiffLogData(id);
            Assert.Equal((id, "second"), (diff.AuditTrailLogId, diff.DiffData));
        }
    }
}
