using System.Data.SQLite;
using System.IO;
using SqliteController;
using Xunit;

namespace Tests
{
    public class DbControlTests
    {
        [Fact]
        public void AFailedStatementInsideATransactionRollsBack()
        {
            string db = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite3");
            var dbControl = new DbControl(db, "");
            dbControl.OpenDb();
            dbControl.ExecuteQuery("CREATE TABLE t (code TEXT PRIMARY KEY)");

            // As the models do it: open, begin, statements, rollback in catch, close in finally.
            dbControl.OpenDb("caller");
            try
            {
                dbControl.BeginTransaction();
                Assert.Equal(1, dbControl.ExecuteQuery("INSERT INTO t VALUES (@code)", new[] { new SQLiteParameter("@code", "a") }));
                // A nested open and close (a model called inside) keeps the transaction.
                dbControl.OpenDb();
                dbControl.CloseDb();
                dbControl.ExecuteQuery("INSERT INTO t VALUES (@code)", new[] { new SQLiteParameter("@code", "a") });
                dbControl.CommitTransaction();
            }
            catch (SQLiteException)
            {
                dbControl.RollbackTransaction();
            }
            finally
            {
                dbControl.CloseDb("caller");
            }

            // Still open from the first OpenDb: the rolled-back row is gone on this connection too.
            Assert.Equal(0, dbControl.QuerySelect("SELECT * FROM t").Rows.Count);
            dbControl.CloseDb();
        }
    }
}
