/*
 * Runs a fixed set of SQL statements through a DbControl that the caller passes in, with one
 * public method for each statement. Every method gets its statement text from
 * Sql.MigrationTo2201Sql and runs it with an empty parameter array, so this class passes no values
 * into the SQL. There are twelve insert steps whose builder names end in Temp, a parallel group of
 * twelve whose builder names drop that suffix, and one select that returns rows. The class keeps
 * no fields, so the order of the steps and any transaction around them are the caller's job,
 * handled through the DbControl it supplies.
 */
using SqliteController;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace RensaRix.Model.Ver2207
{
    // 2220.1以前データベースから最新のデータベースへ変換
    public class MigrationTo2201Model : BaseModel
    {
        #region 一時テーブルへのInsert処理
        /// <summary>
        /// Every insert method has the same three steps: read the statement text from the SQL
        /// class, build an empty parameter list and run it once on dbControl. The argument is not
        /// checked, so a null dbControl fails at the ExecuteQuery call.
        /// </summary>
        public void InsertConstructionAndWorkerTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrConstructionAndWorkerTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            // The parameter array is empty, so the statement text must be complete on its own. If
            // a placeholder is added to this SQL, argList must be filled before this call.
            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertConstructionTreeTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrConstructionTreeTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            // ExecuteQuery's return value is ignored here and in every other insert, so callers
            // get no count of affected rows from these methods.
            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertMonthlyTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrMonthlyTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            // Nothing is passed to the statement, so it can't be limited to a month or a record
            // from here. Any such limit must be written into the SQL text itself.
            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertWorkingHistoryMonthlyTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrWorkingHistoryMonthlyTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            // Each call sends one statement and does not check the table beforehand. Whether
            // running it twice adds duplicate rows depends on the SQL and the table's constraints.
            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertWorkingHistoryTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrWorkingHistoryTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        /// <summary>
        /// The builder used here has a Tw prefix, not Tr like the ones around it, although the
        /// method name follows the shared pattern.
        /// </summary>
        public void InsertWorkingHistoryDifferenceTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTwWorkingHistoryDifferenceTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            // Like the other steps, this commits nothing itself. Whether the work is kept depends
            // on how the caller's DbControl handles transactions.
            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertCertificateReportTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrCertificateReportTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        /// <summary>
        /// From here on, the temp-group method names keep the Tr prefix of their builders. The
        /// first seven methods drop it.
        /// </summary>
        public void InsertTrProrateOriginationConstructionSaveTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrProrateOriginationConstructionSaveTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            // Same empty-parameter run. The only thing that changes from one step to the next is
            // the builder method called.
            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertTrProrateDestinationConstructionSaveTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrProrateDestinationConstructionSaveTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertTrSelectedFirstCompanySaveTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrSelectedFirstCompanySaveTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertTrProrateHistoryTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrProrateHistoryTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertTrConstructionCertificateReportTemp(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrConstructionCertificateReportTemp();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            // This is the last temp-group step. The class itself does not enforce any order
            // between it and the methods that follow.
            dbControl.ExecuteQuery(sql, argList.ToArray());
        }
        #endregion

        // 本テーブルへのInsert処理

        #region 本テーブルへのInsert処理
        public void InsertConstructionAndWorker(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrConstructionAndWorker();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            // Starts the second group. Each method here calls the builder with the same name as
            // its Temp counterpart minus the suffix, and runs it with no parameters in the same
            // way.
            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertConstructionTree(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrConstructionTree();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertMonthly(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrMonthly();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertWorkingHistoryMonthly(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrWorkingHistoryMonthly();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertWorkingHistory(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrWorkingHistory();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        /// <summary>
        /// This method mirrors InsertWorkingHistoryDifferenceTemp and also uses a Tw-prefixed
        /// builder.
        /// </summary>
        public void InsertWorkingHistoryDifference(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTwWorkingHistoryDifference();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            // Since the parameters are empty, this statement runs the same way whenever it is
            // called. Any difference in the result comes only from what the tables hold at that
            // moment.
            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertCertificateReport(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrCertificateReport();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertTrProrateOriginationConstructionSave(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrProrateOriginationConstructionSave();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertTrProrateDestinationConstructionSave(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrProrateDestinationConstructionSave();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertTrSelectedFirstCompanySave(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrSelectedFirstCompanySave();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertTrProrateHistory(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrProrateHistory();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(sql, argList.ToArray());
        }

        public void InsertTrConstructionCertificateReport(DbControl dbControl)
        {
            // SQL取得
            string sql = Sql.MigrationTo2201Sql.InsertTrConstructionCertificateReport();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            // This is the final insert step. Like the others, it hands back nothing to show
            // whether rows were written.
            dbControl.ExecuteQuery(sql, argList.ToArray());
        }
        #endregion

        /// <summary>
        /// 工事ファイルテーブルの検索結果を取得する。
        /// </summary>
        public DataTable SearchConstructionFile(DbControl dbControl)
        {
            // Unlike the inserts, this step builds a select statement, and its result is returned
            // instead of being dropped.
            string sql = Sql.MigrationTo2201Sql.SearchTrConstructionFile();

            // パラメータ取得
            List<SQLiteParameter> argList = new List<SQLiteParameter>();

            // QuerySelect gives the rows back as a DataTable. If it runs on the same dbControl
            // after the inserts, it reads the tables as those statements left them.
            return dbControl.QuerySelect(sql, argList.ToArray());
        }
    }
}
