/*
 * Runs DbControl against SQLite files in a fresh temporary folder. One test checks that a rollback
 * after a failing statement also undoes the earlier statements of the same transaction. The other
 * checks that databases attached through InitializeDatabaseSql's command lists stay attached
 * across a close and reopen, until a detach list removes them.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using RensaRix.Model.Sql;
using SqliteController;
using Xunit;

namespace Tests
{
    public class DbControlTests
    {
        [Fact]
        public void AFailedStatementInsideATransactionRollsBack()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            var dbControl = new DbControl(Path.Combine(work, "t.sqlite3"), "");
            dbControl.OpenDb();
            dbControl.ExecuteQuery("CREATE TABLE t (code TEXT PRIMARY KEY)");

            // As the view models do it: begin, statements, commit, rollback in catch.
            try
            {
                dbControl.BeginTransaction();
                // The first insert reports one affected row, so the transaction really holds a row
                // before the failure.
                Assert.Equal(1, dbControl.ExecuteQuery("INSERT INTO t VALUES (@code)", new[] { new SQLiteParameter("@code", "a") }));
                // The same value "a" breaks the primary key, so this throws SQLiteException and
                // CommitTransaction is never reached.
                dbControl.ExecuteQuery("INSERT INTO t VALUES (@code)", new[] { new SQLiteParameter("@code", "a") });
                dbControl.CommitTransaction();
            }
            catch (SQLiteException)
            {
                // Rolling back here undoes the first insert too; without it the control's open
                // transaction would keep that row.
                dbControl.RollbackTransaction();
            }
            // Still the same connection: the first row is gone.
            Assert.Equal(0, dbControl.QuerySelect("SELECT * FROM t").Rows.Count);
            dbControl.CloseDb();
        }

        [Fact]
        public void AttachedDatabasesStayAttachedAfterCloseAndReopen()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            var index = new DbControl(Path.Combine(work, "index.sqlite3"), "");
            index.OpenDb();
            index.ExecuteQuery("CREATE TABLE tm_company (code TEXT)");
            index.ExecuteQuery("INSERT INTO tm_company VALUES ('a')");
            index.CloseDb();

            var current = new DbControl(Path.Combine(work, "current.sqlite3"), "");
            current.OpenDb();
            current.ExecuteQueries(InitializeDatabaseSql.GetSqlCreateAttachCommandList(
                new List<string> { Path.Combine(work, "index.sqlite3") }, new List<string> { "idx" }, new List<string> { "" }));
            current.CloseDb();
            // A second CloseDb on an already closed control must not throw.
            current.CloseDb();

            current.OpenDb();
            // The current file has no tm_company of its own, so the unqualified name only resolves
            // through the attached index database.
            Assert.Equal("a", current.QuerySelect("SELECT code FROM tm_company").Rows[0][0]);
            current.ExecuteQueries(InitializeDatabaseSql.GetSqlCreateDetachhCommandList(new List<string> { "idx" }));
            current.CloseDb();
            current.OpenDb();
            // After the detach and a reopen, the name no longer resolves and the query fails.
            Assert.Throws<SQLiteException>(() => current.QuerySelect("SELECT code FROM tm_company"));
            current.CloseDb();
        }
    }
}
