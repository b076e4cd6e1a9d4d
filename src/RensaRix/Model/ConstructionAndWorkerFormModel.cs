/*
 * Wraps the SQLite statements behind the contract and worker entry form. Each public method takes
 * its key codes from its arguments or from a HashMap and binds them as named SQLiteParameters. It
 * gets the statement text from ConstructionAndWorkerFormSql and runs it through the DbControl the
 * caller passes in. Searches return the DataTable from QuerySelect, while the write methods use
 * ExecuteQuery or ExecuteQueryOne. For each grid row, SaveRecords asks IsRecordExist and then
 * calls UpdateRecord or InsertRecord, and it throws as soon as either reports a row count other
 * than one. The class holds no state, so the caller owns the connection and decides the order of
 * the save and delete calls.
 */
using RensaRix.Define;
using RensaRix.Model.Sql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SqliteController;

namespace RensaRix.Model
{
    /// <summary>
    /// 契約・従業員情報入力フォーム用モデルクラス
    /// </summary>
    public class ConstructionAndWorkerFormModel
    {
        /// <summary>
        /// 従業員情報検索
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="ownKyosaiKeiyakuCode"></param>
        /// <param name="searchWord"></param>
        /// <returns></returns>
        public DataTable SearchWorkers(DbControl dbControl, string ownKyosaiKeiyakuCode, string searchWord)
        {
            //検索条件
            string searchWord_like = "%";
            // The pattern always starts with the wildcard, so an empty word stays "%" and matches
            // any value in a LIKE; a null word is not equal to "" and becomes "%%".
            if (searchWord != "")
            {
                // Example: "12-34" becomes "%12-34%", a contains-match, and the worker-code
                // parameter below gets the same pattern with hyphens removed, "%1234%", while the
                // other parameters keep the hyphens.
                searchWord_like += searchWord + "%";
            }

            //sqliteのバインド変数
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>(){
                new SQLiteParameter("@searchWord", searchWord_like),
                new SQLiteParameter("@searchWord", searchWord_like),
                new SQLiteParameter("@kyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@searchWordForKyosaiWorkerCode", searchWord_like.Replace("-",string.Empty))
            };

            //SQLの準備
            string sqlSearchWorkers = ConstructionAndWorkerFormSql.GetSqlSearchWorkers();
            //検索結果をDataTableで返す
            return dbControl.QuerySelect(sqlSearchWorkers, parameterList.ToArray());
        }


        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <param name="constructionCode"></param>
        /// <param name="ownKyosaiKeiyakuCode"></param>
        /// <param name="ownBranchCode"></param>
        /// <returns></returns>
        public DataTable SearchConstructionsAndWorkers(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            //sqliteのバインド変数
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode)
            };

            //SQLの準備
            string sqlSearchConstructionsAndWorkers = ConstructionAndWorkerFormSql.GetSqlSearchConstructionsAndWorkers();
            //検索結果をDataTableで返す
            return dbControl.QuerySelect(sqlSearchConstructionsAndWorkers, parameterList.ToArray());
        }


        /// <summary>
        /// レコードを保存する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <param name="userName"></param>
        public void SaveRecords(DbControl dbControl, HashMap map, string userName)
        {
            // The grid data arrives in the map as an object under "DataTableObject2"; the cast
            // throws InvalidCastException if another type was stored under that key.
            DataTable dataTableObject2 = (DataTable)map.GetObject("DataTableObject2");
            // These five key codes are the same ones every write method in this class reads, and
            // each grid row is saved under them together with its own worker code.
            string constructionCode = map.Get("construction_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");
            // kyosai_keiyaku_code and branch_code are read apart from the own_ prefixed pair, and
            // both pairs are passed to every helper below.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");

            // If the map held null under "DataTableObject2", the cast above gives null and reading
            // Rows here throws NullReferenceException.
            DataRowCollection rowCollection = dataTableObject2.Rows;
            // The count is read once, which holds because the loop never adds or removes rows from
            // the collection.
            int rowCount = rowCollection.Count;
            for (int i = 0; i < rowCount; i++)
            {
                // Rows the grid marked Deleted are skipped, since reading a field of a deleted
                // DataRow throws DeletedRowInaccessibleException; this method does not remove such
                // rows from the database.
                if (rowCollection[i].RowState != DataRowState.Deleted)
                {
                    // Column index 1 of the grid table holds the worker code; a DBNull there
                    // becomes an empty string through ToString and is still looked up and saved
                    // under that value.
                    string kyosaiWorkerCode = rowCollection[i][1].ToString();

                    // A record matching all six codes is updated and any other row is inserted, so
                    // each row gets an upsert keyed on the five form codes plus the worker code.
                    if (IsRecordExist(dbControl, kyosaiKeiyakuCode, branchCode, constructionCode, ownKyosaiKeiyakuCode, ownBranchCode, kyosaiWorkerCode))
                    {
                        //update
                        if (!UpdateRecord(dbControl, constructionCode, kyosaiKeiyakuCode, branchCode, ownKyosaiKeiyakuCode, ownBranchCode, kyosaiWorkerCode, userName))
                        {
                            // Throwing ends the loop, so later rows are not processed, and rows
                            // written earlier in this loop are not undone by this method.
                            throw new Exception("update error. " + "kyosaiWorkerCode = " + kyosaiWorkerCode);
                        }
                    }
                    else
                    {
                        //insert
                        if (!InsertRecord(dbControl, constructionCode, kyosaiKeiyakuCode, branchCode, ownKyosaiKeiyakuCode, ownBranchCode, kyosaiWorkerCode, userName))
                        {
                            // Same handling as the update branch: an insert that does not report
                            // exactly one row aborts the rest of the save.
                            throw new Exception("insert error. " + "kyosaiWorkerCode = " + kyosaiWorkerCode);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// deletedフラグに１を入れる
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public void UpdateOldRecords(DbControl dbControl, HashMap map)
        {
            // Reads the same five keys as SaveRecords and binds them under the same parameter
            // names, but binds no worker code, unlike the per-row helpers.
            string constructionCode = map.Get("construction_code");
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");

            /** SQLパラメータ設定前処理 */
            //sqliteのバインド変数
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>(){
                    new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                    new SQLiteParameter("@branchCode", branchCode),
                    new SQLiteParameter("@constructionCode", constructionCode),
                    new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                    new SQLiteParameter("@ownBranchCode", ownBranchCode)
                };
            /** SQLパラメータ設定後処理 */
            /** SQL文の取得 */
            string sqlUpdateConstructionAndWorkersToPrepareDeletion = ConstructionAndWorkerFormSql.GetSqlUpdateConstructionAndWorkersToPrepareDeletion();
            //SQL実行
            dbControl.ExecuteQuery(sqlUpdateConstructionAndWorkersToPrepareDeletion, parameterList.ToArray());
        }

        /// <summary>
        /// レコードを削除する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public void DeleteRecords(DbControl dbControl, HashMap map)
        {
            // Same five keys and parameter names as UpdateOldRecords; the result of ExecuteQuery
            // is not checked, so a delete that touches no rows is not treated as an error here.
            string constructionCode = map.Get("construction_code");
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");

            /** SQLパラメータ設定前処理 */

            //sqliteのバインド変数
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>(){
                    new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                    new SQLiteParameter("@branchCode", branchCode),
                    new SQLiteParameter("@constructionCode", constructionCode),
                    new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                    new SQLiteParameter("@ownBranchCode", ownBranchCode)
                };

            /** SQLパラメータ設定後処理 */

            /** SQL文の取得 */
            string sqlDeleteConstructionAndWorkers = ConstructionAndWorkerFormSql.GetSqlDeleteConstructionAndWorkers();

            //SQL実行
            dbControl.ExecuteQuery(sqlDeleteConstructionAndWorkers, parameterList.ToArray());
        }

        /// <summary>
        /// 月ごとの年間労働時間テーブルからレコードを削除する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public void DeleteRecordsWorkingHistoryMonthly(DbControl dbControl, HashMap map)
        {
            // Built like DeleteRecords with the same five parameters, only the statement text
            // differs; the affected count is again ignored.
            string constructionCode = map.Get("construction_code");
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");

            /** SQLパラメータ設定前処理 */

            //sqliteのバインド変数
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>(){
                    new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                    new SQLiteParameter("@branchCode", branchCode),
                    new SQLiteParameter("@constructionCode", constructionCode),
                    new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                    new SQLiteParameter("@ownBranchCode", ownBranchCode)
            };

            /** SQLパラメータ設定後処理 */

            /** SQL文の取得 */
            string sqlDeleteWorkingHistoryMonthly = ConstructionAndWorkerFormSql.GetSqlDeleteWorkingHistoryMonthly();

            //SQL実行
            dbControl.ExecuteQuery(sqlDeleteWorkingHistoryMonthly, parameterList.ToArray());
        }

        /// <summary>
        /// 年間労働時間テーブルからレコードを削除する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public void DeleteRecordsWorkingHistory(DbControl dbControl, HashMap map)
        {
            // Same five parameters as the monthly delete above; only the statement from
            // GetSqlDeleteWorkingHistory differs, and its result is also not checked.
            string constructionCode = map.Get("construction_code");
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");

            /** SQLパラメータ設定前処理 */

            //sqliteのバインド変数
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>(){
                    new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                    new SQLiteParameter("@branchCode", branchCode),
                    new SQLiteParameter("@constructionCode", constructionCode),
                    new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                    new SQLiteParameter("@ownBranchCode", ownBranchCode)
            };

            /** SQLパラメータ設定後処理 */

            /** SQL文の取得 */
            string sqlDeleteWorkingHistory = ConstructionAndWorkerFormSql.GetSqlDeleteWorkingHistory();

            //SQL実行
            dbControl.ExecuteQuery(sqlDeleteWorkingHistory, parameterList.ToArray());
        }


        //private
        /// <summary>
        /// レコード存在チェック
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <param name="constructionCode"></param>
        /// <param name="ownKyosaiKeiyakuCode"></param>
        /// <param name="ownBranchCode"></param>
        /// <param name="kyosaiWorkerCode"></param>
        /// <returns></returns>
        private bool IsRecordExist(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode, string kyosaiWorkerCode)
        {
            /** SQLパラメータ設定前処理 */

            //sqliteのバインド変数
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>(){
                    new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                    new SQLiteParameter("@branchCode", branchCode),
                    new SQLiteParameter("@constructionCode", constructionCode),
                    new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                    new SQLiteParameter("@ownBranchCode", ownBranchCode),
                    new SQLiteParameter("@kyosaiWorkerCode", kyosaiWorkerCode)
                };

            /** SQLパラメータ設定後処理 */

            /** SQL文の取得 */
            string sqlRecordExists = ConstructionAndWorkerFormSql.GetSqlRecordExists();

            //SQL実行
            return dbControl.QuerySelect(sqlRecordExists, parameterList.ToArray()).Rows.Count > 0;
        }

        /// <summary>
        /// データを更新する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="constructionCode"></param>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <param name="ownKyosaiKeiyakuCode"></param>
        /// <param name="ownBranchCode"></param>
        /// <param name="kyosaiWorkerCode"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        private bool UpdateRecord(DbControl dbControl, string constructionCode, string kyosaiKeiyakuCode, string branchCode, string ownKyosaiKeiyakuCode, string ownBranchCode, string kyosaiWorkerCode, string userName)
        {
            /** SQLパラメータ設定前処理 */

            //sqliteのバインド変数
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>(){
                    new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                    new SQLiteParameter("@branchCode", branchCode),
                    new SQLiteParameter("@constructionCode", constructionCode),
                    new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                    new SQLiteParameter("@ownBranchCode", ownBranchCode),
                    new SQLiteParameter("@kyosaiWorkerCode", kyosaiWorkerCode),
                    new SQLiteParameter("@userName", userName)
                };

            /** SQLパラメータ設定後処理 */

            /** SQL文の取得 */
            string sqlUpdateConstructionsAndWorkers = ConstructionAndWorkerFormSql.GetSqlUpdateConstructionsAndWorkers();

            //SQL実行
            int result = dbControl.ExecuteQueryOne(sqlUpdateConstructionsAndWorkers, parameterList.ToArray());

            // Only a result of exactly 1 counts as success; zero or several both return false, and
            // SaveRecords then throws for this worker code.
            return result == 1;
        }

        /// <summary>
        /// データを新規登録する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="constructionCode"></param>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <param name="ownKyosaiKeiyakuCode"></param>
        /// <param name="ownBranchCode"></param>
        /// <param name="kyosaiWorkerCode"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        private bool InsertRecord(DbControl dbControl, string constructionCode, string kyosaiKeiyakuCode, string branchCode, string ownKyosaiKeiyakuCode, string ownBranchCode, string kyosaiWorkerCode, string userName)
        {
            /** SQLパラメータ設定前処理 */

            //sqliteのバインド変数
            List<SQLiteParameter> parameterList = new List<SQLiteParameter>(){
                    new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                    new SQLiteParameter("@branchCode", branchCode),
                    new SQLiteParameter("@constructionCode", constructionCode),
                    new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                    new SQLiteParameter("@ownBranchCode", ownBranchCode),
                    new SQLiteParameter("@kyosaiWorkerCode", kyosaiWorkerCode),
                    new SQLiteParameter("@userName", userName)
                };
            /** SQLパラメータ設定後処理 */


            /** SQL文の取得 */
            string sqlInsertConstructionsAndWorkers = ConstructionAndWorkerFormSql.GetSqlInsertConstructionsAndWorkers();

            //SQL実行
            int result = dbControl.ExecuteQueryOne(sqlInsertConstructionsAndWorkers, parameterList.ToArray());

            // As in UpdateRecord, any result other than 1 returns false, and SaveRecords throws
            // the insert error for this worker code.
            return result == 1;
        }

    }
}
