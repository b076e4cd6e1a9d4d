/*
 * Reads and rewrites saved screen data for corporate-number input in SQLite. Rows are keyed by the
 * reporter contract code, reporter branch code, working year-month and CCUS file type carried in
 * CorporateNumberComplexData. Public methods read the full company list or the two saved data
 * sets, replace saved data by deleting and then inserting, or clear it together with in-progress
 * worker data. Each database step takes its SQL text from CorporateNumberInputFormSql and runs it
 * through the caller's DbControl. Every method logs a failure through NLog and rethrows it, and
 * the public methods also write it to the console.
 */
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using NLog;
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207.Sql;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// Holds no per-call data beyond the shared condition object, so every method works only from
    /// its parameters.
    /// </summary>
    public class CorporateNumberInputFormModel : BaseModel
    {
        #region 親クラスプロパティ 

        /// <summary> 
        /// ...共通条件クラスオブジェクト 
        /// </summary> 
        protected CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        #endregion

        /// <summary>
        /// Static, so all instances share one logger, which is named after this class.
        /// </summary>
        protected static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// ...法人番号取得ボタン(企業情報取込)用会社リスト取得メソッド
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public DataTable GetDtCompanyAll(DbControl dbControl)
        {
            // Logs the failure and rethrows it. The outer public methods all follow this pattern.
            try
            {
                // 会社情報を全件取得するSQL文
                string sql = CorporateNumberInputFormSql.GetSqlSelectCompanyAll();

                // SQL実行（データ取込）
                DataTable returnValue = dbControl.QuerySelect(sql);
                // No parameters are bound, so the table holds every company row the query returns.
                return returnValue;
            }
            catch(Exception e)
            {
                // A bare "throw;" below rethrows the same exception with its stack trace intact,
                // so the caller still sees the failure after it has been written to the console
                // and the log.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// ...画面表示用一時ファイル保存(CCUS一括取込ファイル読取データ)を取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="complexData"></param>
        /// <returns></returns>
        public DataTable GetDtCcusBulkImportFileSave(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            try
            {
                // These four values form the key for this data. The delete helpers bind the same
                // four named parameters, so reading, clearing and saving all address data by one
                // key.
                List<SQLiteParameter> sqlParamList = new List<SQLiteParameter>() 
                {
                    new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode),
                    new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth),
                    new SQLiteParameter("@ccusFileType", complexData.CcusFileType)
                };

                // The query text is fetched on each call and executed with the key parameters.
                string sql = CorporateNumberInputFormSql.GetSqlSelectCcusBulkImportFileSave();
                DataTable returnValue = dbControl.QuerySelect(sql, sqlParamList.ToArray());
                return returnValue;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// ...画面表示用一時ファイル保存(法人番号データ)を取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="complexData"></param>
        /// <returns></returns>
        public DataTable GetDtCorporateNumberSave(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            try
            {
                // Uses the same four key parameters as GetDtCcusBulkImportFileSave. Only the SQL
                // statement differs.
                List<SQLiteParameter> sqlParamList = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode),
                    new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth),
                    new SQLiteParameter("@ccusFileType", complexData.CcusFileType)
                };

                string sql = CorporateNumberInputFormSql.GetSqlSelectCorporateNumberSave();
                DataTable returnValue = dbControl.QuerySelect(sql, sqlParamList.ToArray());
                return returnValue;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// ...次回起動時参照データ削除登録
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="complexData"></param>
        public void InsertSaveInput(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            // Deletes run before inserts, so the data stored for the key afterwards is what this
            // call writes, not a mix with an earlier save.
            try
            {
                // ...次回起動時参照データをテーブルから削除
                this.DeleteBulkImportFileSave(dbControl, complexData);
                this.DeleteCorporateNumberSave(dbControl, complexData);

                // ...次回起動時参照データをテーブルへ登録
                this.InsertBulkImportFileSave(dbControl, complexData);
                // Writes one row for each entry in CorporateNumberInputDataList. With an empty
                // list, nothing is inserted for this part.
                this.InsertCorporateNumberSave(dbControl, complexData);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// ...次回起動時参照データ削除
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="complexData"></param>
        public void DeleteSaveInput(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            // Unlike InsertSaveInput, this also clears the in-progress worker data and inserts
            // nothing.
            try
            {
                // 次回起動時参照データをテーブルから削除
                this.DeleteBulkImportFileSave(dbControl, complexData);
                this.DeleteCorporateNumberSave(dbControl, complexData);
                // This is the only caller of DeleteImportWorkerSave.
                this.DeleteImportWorkerSave(dbControl, complexData);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// ...画面表示用一時ファイル削除
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="complexData"></param>
        private void DeleteBulkImportFileSave(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            // The private helpers log without writing to the console. The public caller's own
            // catch then logs the same exception again and writes it to the console.
            try
            {
                List<SQLiteParameter> sqlParamList = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode),
                    new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth),
                    new SQLiteParameter("@ccusFileType", complexData.CcusFileType)
                };

                string sql = CorporateNumberInputFormSql.GetSqlDeleteCcusBulkImportFileSave();
                // ExecuteQuery is used because the statement changes rows and returns no table.
                dbControl.ExecuteQuery(sql, sqlParamList.ToArray());
            }
            catch (Exception e)
            {
                // The exception reaches the public caller unchanged after logging.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// ...一時ファイル保存(法人番号データ)を削除
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="complexData"></param>
        private void DeleteCorporateNumberSave(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            try
            {
                List<SQLiteParameter> sqlParamList = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode),
                    new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth),
                    new SQLiteParameter("@ccusFileType", complexData.CcusFileType)
                };

                // Runs the same way as DeleteBulkImportFileSave, with a different statement on the
                // same key.
                string sql = CorporateNumberInputFormSql.GetSqlDeleteCorporateNumberSave();
                dbControl.ExecuteQuery(sql, sqlParamList.ToArray());
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// ...入力処理中データ削除
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="complexData"></param>
        private void DeleteImportWorkerSave(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            try
            {
                // Bound with the same key as the other delete helpers, so DeleteSaveInput clears
                // all three data sets for one key.
                List<SQLiteParameter> sqlParamList = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode),
                    new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth),
                    new SQLiteParameter("@ccusFileType", complexData.CcusFileType)
                };

                string sql = CorporateNumberInputFormSql.GetSqlDeleteImportWorkerSave();
                dbControl.ExecuteQuery(sql, sqlParamList.ToArray());
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// ...一時ファイル保存(CCUS一括取込ファイル読取データ)を登録
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="complexData"></param>
        private void InsertBulkImportFileSave(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            try
            {
                // Besides the key, this binds the file hash taken from the complex data.
                List<SQLiteParameter> sqlParamList = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode),
                    new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth),
                    new SQLiteParameter("@ccusFileType", complexData.CcusFileType),
                    new SQLiteParameter("@fileHash", complexData.FileHash)
                };

                string sql = CorporateNumberInputFormSql.GetSqlInsertCcusBulkImportFileSave();
                dbControl.ExecuteQuery(sql, sqlParamList.ToArray());
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                throw;
            }
        }

        /// <summary>
        /// ...一時ファイル保存(法人番号データ)を登録
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="complexData"></param>
        private void InsertCorporateNumberSave(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            try
            {
                // Each entry is inserted by its own statement with its own parameter list. If one
                // insert throws, the loop stops, the remaining entries are not inserted, and the
                // exception is rethrown.
                foreach (CorporateNumberInputData inputData in complexData.CorporateNumberInputDataList)
                {
                    // Some parameter names differ from their sources. CcusCompanyName binds to
                    // @kyosaiKeiyakuName, and WorkingHistoryTotalDays binds to @totalStamps. The
                    // four bool flags are passed as integers, so true becomes 1 and false becomes
                    // 0.
                    List<SQLiteParameter> sqlParamList = new List<SQLiteParameter>(){
                        new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode),
                        new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode),
                        new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth),
                        new SQLiteParameter("@ccusFileType", complexData.CcusFileType),
                        new SQLiteParameter("@ccusCompanyId", inputData.CcusCompanyId),
                        new SQLiteParameter("@importAvailabilityMessage", inputData.ImportAvailabilityMessage),
                        new SQLiteParameter("@kyosaiKeiyakuName", inputData.CcusCompanyName),
                        new SQLiteParameter("@corporateNumber", inputData.CorporateNumber),
                        new SQLiteParameter("@kyosaiKeiyakuCode", inputData.KyosaiKeiyakuCode),
                        new SQLiteParameter("@displayFlag", inputData.DisplayFlag),
                        new SQLiteParameter("@totalStamps", inputData.WorkingHistoryTotalDays),
                        new SQLiteParameter("@officeSearchResult", inputData.OfficeSearchResult),
                        new SQLiteParameter("@importMethodExtensionFlag", inputData.ImportMethodExtensionFlag ? 1: 0),
                        new SQLiteParameter("@nonTargetImportFlag", inputData.NonTargetImportFlag ? 1: 0),
                        new SQLiteParameter("@importToPrimeFlag", inputData.ImportToPrimeFlag ? 1: 0),
                        new SQLiteParameter("@inputNumberFlag", inputData.InputNumberFlag ? 1: 0)
                    };

                    // The same SQL text is fetched on every iteration; only the bound values
                    // change per entry.
                    string sql = CorporateNumberInputFormSql.GetSqlInsertCorporateNumberSave();
                    dbControl.ExecuteQuery(sql, sqlParamList.ToArray());
                }
            }
            catch (Exception e)
            {
                // Rows inserted before the failing entry are not removed by this method.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                throw;
            }
        }
    }
}
