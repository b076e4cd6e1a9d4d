/*
 * Prepares the SQLite database file. InitializeDatabase turns a hash of the table SQL list into a
 * version number and asks CheckDbAccess whether the file passes the version check. If it does, it
 * opens the file and can also load fixed master data. For an existing file, CheckDbAccess runs
 * that check against a copy. The master data path runs InsertInitialData, then InsertMasterData,
 * then UpdateInsertTable, which turns each fixed data row into a parameter array and runs update
 * and insert batches. Failures are logged through NLog and reported as Error or false, except in
 * UpdateInsertTable, which rethrows.
 */
using RensaRix.Define;
using RensaRix.Model.Sql;
using System;
using RensaRix.Model;
using BrisaTra;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using NLog;
using SqliteController;

namespace RensaRix.Model
{
    /// <summary>
    /// SQLiteデータベースの初期化
    /// </summary>
    public class InitializeDatabaseModel
    {
        //ロガー
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #region 定数
        /// <summary>
        /// DB初期化メソッド処理結果
        /// </summary>
        public enum InitializeDatabaseResult
        {
            /// <summary>
            /// SuccessWithUpdateTable tells callers that CheckDbAccess set tableUpdated; Error
            /// covers a failed check as well as any failure while opening or loading data.
            /// </summary>
            Success,                    // テーブル更新なしで成功
            SuccessWithUpdateTable,     // テーブル更新で成功
            Error       // 失敗
        }
        #endregion

        #region InitializeDatabase
        /// <summary>
        /// DBを初期化する
        /// </summary>
        /// <param name="sqlList"></param>
        /// <param name="dbFilePath"></param>
        /// <param name="password"></param>
        /// <param name="insertData"></param>
        /// <param name="createDbMode"></param>
        /// <returns></returns>
        public InitializeDatabaseResult InitializeDatabase(List<string> sqlList, string dbFilePath, string password, bool insertData = false, DbControl.CreateDbModeEnum createDbMode = DbControl.CreateDbModeEnum.Normal)
        {
            // 上記すべてのsql文が初期化処理対象につき、配列の文字列化した値をハッシュにしてバージョンとする
            int version = Util.ConvertStringToInt(InitializeDatabaseSql.GetTableSqlHash(sqlList));
            // Set by CheckDbAccess and read only after the open and data steps have succeeded.
            bool tableUpdated;
            // 引数の情報でDB開けるかどうか
            if (CheckDbAccess(dbFilePath, password, sqlList, version, createDbMode, out tableUpdated) == false)
            {
                return InitializeDatabaseResult.Error;
            }

            // A separate DbControl on the real path is built only after the check passed; the
            // checker instance is not reused.
            DbControl dbControl = new DbControl(dbFilePath, password);
            try
            {

                dbControl.OpenDb("");

                // With insertData false the && short-circuits, so InsertInitialData is never
                // called and no master data is touched.
                if (insertData && !InsertInitialData(dbControl))
                {
                    // Thrown so that a false result takes the same logging and Error return as an
                    // exception raised while opening.
                    throw new Exception("マスターデータの登録に失敗しました。");
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                return InitializeDatabaseResult.Error;
            }
            finally
            {
                // Runs on both the success path and the Error return from the catch, so CloseDb is
                // always called before a result is given back.
                dbControl.CloseDb("");
            }
            if (tableUpdated)
                return InitializeDatabaseResult.SuccessWithUpdateTable;
            else
                return InitializeDatabaseResult.Success;
        }
        #endregion

        /// <summary>
        /// 現データベースを初期化する　テーブル定義は変更しない
        /// </summary>
        /// <param name="dbFilePath"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool InitializeCurrentDatabase(string dbFilePath, string password)
        {
            // A fixed version of 1 and an empty SQL list go to the version check instead of a hash
            // of table statements, and tableUpdated is not used afterwards.
            int version = 1;
            bool tableUpdated;
            List<string> sqlList = new List<string>();
            // 引数の情報でDB開けるかどうか
            if (CheckDbAccess(dbFilePath, password, sqlList, version, DbControl.CreateDbModeEnum.Normal, out tableUpdated) == false)
            {
                return false;
            }

            DbControl dbControl = new DbControl(dbFilePath, password);
            bool result = true;
            try
            {
                // Only opening is tried here; no data is inserted, so true means the check passed
                // and OpenDb did not throw.
                dbControl.OpenDb("");
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                result = false;
            }
            finally
            {
                dbControl.CloseDb("");

            }
            return result;
        }

        #region CheckDbAccess
        /// <summary>
        /// dbファイルが開けるか確認
        /// </summary>
        /// <param name="baseDbFilePath"></param>
        /// <param name="password"></param>
        /// <param name="sqlList"></param>
        /// <param name="version"></param>
        /// <param name="createDbMode"></param>
        /// <param name="tableUpdated"></param>
        /// <returns></returns>
        public static bool CheckDbAccess(string baseDbFilePath, string password, List<string> sqlList, int version, DbControl.CreateDbModeEnum createDbMode, out bool tableUpdated)
        {
            // The out value must be assigned before the try, because the catch returns without
            // CheckDbVersion having set it.
            tableUpdated = false;
            try
            {
                if (File.Exists(baseDbFilePath))
                {
                    // Example: "data.db" is copied to "data.db.check", overwriting any earlier
                    // copy; the checker opens that copy, while the base path is still passed to
                    // CheckDbVersion.
                    String checkDbPath = baseDbFilePath + ".check";
                    File.Copy(baseDbFilePath, checkDbPath, true);
                    DbControl checkerControl = new DbControl(checkDbPath, password);
                    return checkerControl.CheckDbVersion(version, sqlList, baseDbFilePath, createDbMode, out tableUpdated);
                }
                else
                {
                    // With no file at the path yet, the checker works on the base path directly
                    // and no copy is made.
                    DbControl checkerControl = new DbControl(baseDbFilePath, password);
                    return checkerControl.CheckDbVersion(version, sqlList, baseDbFilePath, createDbMode, out tableUpdated);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from File.Copy, is logged by stack trace only and
                // returned as false, which the callers turn into Error or false.
                NLogger.Error(ex.StackTrace);
                return false;
            }
        }

        #endregion


        /// <summary>
        /// 初期データ登録
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public bool InsertInitialData(DbControl dbControl)
        {
            // 分類マスタ
            if (!InsertMasterData(dbControl, false, "C0001", "U0001", "m_classification_code"))
            {
                // The classification master uses insertOnly false, so its update batch runs before
                // its insert batch.
                return false;
            }

            // システム設定マスタ
            if (!InsertMasterData(dbControl, true, "C0002", "U0002", "m_system_setting_code"))
            {
                // The system setting master uses insertOnly true, so its update batch is skipped;
                // a failure in the first master stops this second one from running.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 初期マスターデータ登録
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="insertOnly">登録データのみを作成（既存データになしとして登録）</param>
        /// <param name="insertSqlId"></param>
        /// <param name="updateSqlId"></param>
        /// <returns></returns>
        public bool InsertMasterData(DbControl dbControl, bool insertOnly, string insertSqlId, string updateSqlId, string tableName)
        {

            // データ登録SQLを取得する
            string sql_insert = InitializeDatabaseSql.GetDmlSql(insertSqlId);
            //データ更新SQLを取得する
            string sql_update = InitializeDatabaseSql.GetDmlSql(updateSqlId);
            SqliteTableData sqliteTableData = InitializeDatabaseSql.CreateFixedMasterDataParameters(tableName);
            String[][] yellowTagsList = sqliteTableData.Data;
            String[] parametersNameForSql = sqliteTableData.ParametersNameForSql;
            // Each order array holds indexes into both parametersNameForSql and each data row, so
            // a row's value at index k is always bound under the name at index k.
            int[] parameterOrderForInsertSql = sqliteTableData.ParameterOrderForInsertSql;
            int[] parameterOrderForUpdateSql = sqliteTableData.ParameterOrderForUpdateSql;

            return UpdateInsertTable(dbControl, insertOnly, sql_insert, sql_update, yellowTagsList, parametersNameForSql, parameterOrderForInsertSql, parameterOrderForUpdateSql);
        }

        /// <summary>
        /// Returns true whenever both batches ran; any exception is logged and rethrown, so
        /// InsertMasterData and InsertInitialData see a failure as an exception rather than false.
        /// </summary>
        private bool UpdateInsertTable(DbControl dbControl, bool insertOnly, string insertSql, string updateSql, String[][] data, String[] parametersNameForSql, int[] parameterOrderForInsertSql, int[] parameterOrderForUpdateSql)
        {
            bool isSuccess = true;
            try
            {

                //update文をDBに対して実行し、件数を取得
                if (!insertOnly)
                {
                    // One SQLiteParameter array is built per data row in the order of
                    // parameterOrderForUpdateSql; for example, with order {2, 0}, row r gives
                    // parameters named parametersNameForSql[2] and parametersNameForSql[0] with
                    // values r[2] and r[0].
                    List<SQLiteParameter> listForUpdate = new List<SQLiteParameter>();
                    List<SQLiteParameter[]> dataaForUpdate = new List<SQLiteParameter[]>();
                    int lengthForUpdate = data.Length;
                    for (int i = 0; i < lengthForUpdate; i++)
                    {
                        // The list can be reused because ToArray below copies its current items
                        // into a new array before the next Clear.
                        listForUpdate.Clear();
                        int parameterOrderForUpdateSqlLength = parameterOrderForUpdateSql.Length;
                        for (int j = 0; j < parameterOrderForUpdateSqlLength; j++)
                        {
                            SQLiteParameter sqliteParameter = new SQLiteParameter(parametersNameForSql[parameterOrderForUpdateSql[j]], data[i][parameterOrderForUpdateSql[j]]);
                            listForUpdate.Add(sqliteParameter);
                        }
                        dataaForUpdate.Add(listForUpdate.ToArray());
                    }
                    // All update arrays go to one ExecuteQuery call, and this batch runs before
                    // the insert batch.
                    dbControl.ExecuteQuery(updateSql, dataaForUpdate);
                }

                // The insert batch is built the same way from parameterOrderForInsertSql and runs
                // whether or not insertOnly is set.
                List<SQLiteParameter> listForInsert = new List<SQLiteParameter>();
                List<SQLiteParameter[]> dataaForInsert = new List<SQLiteParameter[]>();
                int lengthForInsert = data.Length;
                for (int i = 0; i < lengthForInsert; i++)
                {
                    listForInsert.Clear();
                    int parameterOrderForInsertSqlLength = parameterOrderForInsertSql.Length;
                    for (int j = 0; j < parameterOrderForInsertSqlLength; j++)
                    {
                        SQLiteParameter sqliteParameter = new SQLiteParameter(parametersNameForSql[parameterOrderForInsertSql[j]], data[i][parameterOrderForInsertSql[j]]);
                        listForInsert.Add(sqliteParameter);
                    }
                    dataaForInsert.Add(listForInsert.ToArray());
                }
                dbControl.ExecuteQuery(insertSql, dataaForInsert);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            return isSuccess;
        }
    }
}
