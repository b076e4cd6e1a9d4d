/*
 * Starts the four databases and the current one with InitializeDatabaseModel in a temporary
 * folder, and checks the results it reports and what ends up in the files. Start returns the
 * results in a fixed order that the tests index into. Scalar and Tables read the files back. One
 * test covers a first start, one a second start with an unchanged list and then with a changed
 * list, and one a create list that fails.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using RensaRix.Model;
using RensaRix.Model.Sql;
using SqliteController;
using Xunit;
using Result = RensaRix.Model.InitializeDatabaseModel.InitializeDatabaseResult;

namespace Tests
{
    public class InitializeDatabaseTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own empty folder for
        /// all database files.
        /// </summary>
        private readonly string _index;

        public InitializeDatabaseTests()
        {
            _index = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_index);
        }

        private string Db(string name) { return Path.Combine(_index, name); }

        // As InitializeFormViewModel.CheckSystemEnvironment starts the four databases and the current one.
        private Result[] Start(List<string> companySqls = null)
        {
            var model = new InitializeDatabaseModel();
            // A null list falls back to the normal company list, so a test can pass a changed list
            // in its place.
            var company = model.InitializeDatabase(companySqls ?? InitializeDatabaseSql.GetSqlCreateTableForCompany(), Db("_defaultCompany.sqlite3"), "");
            var construction = model.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory(), Db("_defaultConstruction.sqlite3"), "");
            // File.Delete does nothing when the file is missing, so the temporary database is
            // always created anew; this is why the second-start test does not check its result.
            File.Delete(Db("temporary.sqlite3"));
            var temporary = model.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForWorkingHistoryTemporary(), Db("temporary.sqlite3"), "");
            // Example: on a first start, company and construction both report
            // SuccessWithUpdateTable, so the index is forced to be recreated; on an unchanged
            // second start both report Success and the mode stays Normal.
            var mode = company == Result.SuccessWithUpdateTable || construction == Result.SuccessWithUpdateTable
                ? DbControl.CreateDbModeEnum.ForceToCreate : DbControl.CreateDbModeEnum.Normal;
            var index = model.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForIndex(), Db("index.sqlite3"), "", true, mode);
            Assert.True(model.InitializeCurrentDatabase(Db("current.sqlite3"), ""));
            // Indexes 0 to 3 are company, construction, temporary and index, in that order.
            return new[] { company, construction, temporary, index };
        }

        /// <summary>
        /// Opens its own control for each query and closes it in finally, even when the cast fails;
        /// SQLite returns count(*) as a 64-bit integer, hence long.
        /// </summary>
        private static long Scalar(string db, string sql)
        {
            var dbControl = new DbControl(db, "");
            dbControl.OpenDb();
            try { return (long)dbControl.QuerySelect(sql).Rows[0][0]; }
            finally { dbControl.CloseDb(); }
        }

        private static IEnumerable<string> Tables(List<string> sqls)
        {
            // Only statements of the form "CREATE TABLE IF NOT EXISTS name" give a name. For
            // example, " CREATE TABLE IF NOT EXISTS tm_added ( code TEXT ) " yields "tm_added",
            // while " CREATE TABLE broken ( " yields nothing.
            return sqls.Select(s => Regex.Match(s, @"CREATE TABLE IF NOT EXISTS (\w+)")).Where(m => m.Success).Select(m => m.Groups[1].Value);
        }

        [Fact]
        public void FirstStartCreatesTheDatabasesWithTablesAndMasterRows()
        {
            Assert.All(Start(), r => Assert.Equal(Result.SuccessWithUpdateTable, r));

            var lists = new Dictionary<string, List<string>>
            {
                { "_defaultCompany.sqlite3", InitializeDatabaseSql.GetSqlCreateTableForCompany() },
                { "_defaultConstruction.sqlite3", InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory() },
                { "temporary.sqlite3", InitializeDatabaseSql.GetSqlCreateTableForWorkingHistoryTemporary() },
                { "index.sqlite3", InitializeDatabaseSql.GetSqlCreateTableForIndex() },
            };
            foreach (var pair in lists)
            {
                // Guards against the pattern matching nothing, which would let the table loop
                // below pass without checking anything.
                Assert.NotEmpty(Tables(pair.Value));
                foreach (string table in Tables(pair.Value))
                    Assert.Equal(1L, Scalar(Db(pair.Key), "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = '" + table + "'"));
            }
            // The fixed master tables must hold exactly one row for each entry of their parameter
            // data.
            Assert.Equal(InitializeDatabaseSql.CreateFixedMasterDataParameters("m_classification_code").Data.Length,
                Scalar(Db("index.sqlite3"), "SELECT count(*) FROM tm_classification"));
            Assert.Equal(InitializeDatabaseSql.CreateFixedMasterDataParameters("m_system_setting_code").Data.Length,
                Scalar(Db("index.sqlite3"), "SELECT count(*) FROM tm_system_setting"));
            Assert.False(File.Exists(Db("index.sqlite3.check")));
            // The version the settings form shows for the index SQL is the one stored in the file.
            Assert.Equal(BrisaTra.Util.ConvertStringToInt(InitializeDatabaseSql.GetTableSqlHash(lists["index.sqlite3"])),
                new DbControl(Db("index.sqlite3"), "").GetDbVersion());
        }

        [Fact]
        public void SecondStartKeepsTheDatabasesAndAChangedListUpgradesKeepingRows()
        {
            Start();
            var dbControl = new DbControl(Db("_defaultCompany.sqlite3"), "");
            dbControl.OpenDb();
            // A user row that an upgrade must keep.
            dbControl.ExecuteQuery("INSERT INTO tr_corporate_number_save VALUES ('K1', 'B1', '202612', 1, 'C1', null, null, null, null, null, null, null, null, null, null, null)");
            dbControl.CloseDb();
            dbControl = new DbControl(Db("index.sqlite3"), "");
            dbControl.OpenDb();
            // Marks every setting row, so any row reset to its default value shows up as not
            // 'mine'.
            dbControl.ExecuteQuery("UPDATE tm_system_setting SET value = 'mine'");
            dbControl.CloseDb();

            var again = Start();
            // Temporary is left out because Start always deletes and recreates it.
            Assert.Equal(new[] { Result.Success, Result.Success, Result.Success }, new[] { again[0], again[1], again[3] });
            Assert.Equal(1L, Scalar(Db("_defaultCompany.sqlite3"), "SELECT count(*) FROM tr_corporate_number_save"));
            Assert.Equal(0L, Scalar(Db("index.sqlite3"), "SELECT count(*) FROM tm_system_setting WHERE value <> 'mine'"));
            // An unchanged list must not cause a backup.
            Assert.Empty(Directory.GetFiles(_index, "*.bak"));

            var changed = InitializeDatabaseSql.GetSqlCreateTableForCompany();
            // The extra statement changes the list, so the stored version no longer matches and
            // the company file is upgraded.
            changed.Add(" CREATE TABLE IF NOT EXISTS tm_added ( code TEXT ) ");
            var results = Start(changed);
            Assert.Equal(Result.SuccessWithUpdateTable, results[0]);
            // The index is rebuilt only because Start switches to ForceToCreate when the company
            // reports an update.
            Assert.Equal(Result.SuccessWithUpdateTable, results[3]);
            Assert.Equal(1L, Scalar(Db("_defaultCompany.sqlite3"), "SELECT count(*) FROM tr_corporate_number_save WHERE ccus_company_id = 'C1'"));
            Assert.Equal(0L, Scalar(Db("_defaultCompany.sqlite3"), "SELECT count(*) FROM tm_added"));
            Assert.Equal(0L, Scalar(Db("index.sqlite3"), "SELECT count(*) FROM tm_system_setting WHERE value <> 'mine'"));
            // Exactly one backup of the company file is made, with some part between the file name
            // and ".bak".
            Assert.Single(Directory.GetFiles(_index, "_defaultCompany.sqlite3.*.bak"));
        }

        [Fact]
        public void AFailingCreateListIsAnErrorAndLeavesTheFileAsItWas()
        {
            Start();
            var broken = InitializeDatabaseSql.GetSqlCreateTableForCompany();
            // The unterminated statement makes the create list fail to run.
            broken.Add(" CREATE TABLE broken ( ");
            var model = new InitializeDatabaseModel();
            Assert.Equal(Result.Error, model.InitializeDatabase(broken, Db("_defaultCompany.sqlite3"), ""));
            // The normal list still reports Success, so the failed run did not change the file's
            // stored version.
            Assert.Equal(Result.Success, model.InitializeDatabase(InitializeDatabaseSql.GetSqlCreateTableForCompany(), Db("_defaultCompany.sqlite3"), ""));
        }
    }
}
