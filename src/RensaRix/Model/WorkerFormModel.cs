/*
 * Reads and saves worker records keyed by contract code and worker code. SaveRecord is the entry
 * point: it looks the worker up with GetWorker and normalises the last-updated date in the map. It
 * then calls InsertRecord when no row exists or UpdateRecord when one does, and throws unless that
 * call returns 1. InsertRecord and UpdateRecord read every column value from the same HashMap,
 * including the user name under USER_NAME, so the map must be filled before SaveRecord runs.
 * WorkerFormSql supplies each statement.
 */
using RensaRix.Define;
using RensaRix.Model.Sql;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace RensaRix.Model
{
    public class WorkerFormModel
    {
        #region 変数

        public HashMap Map { get; set; }

        #endregion 変数

      
        #region DB処理

     
        /// <summary>
        /// 職人情報検索
        /// </summary>
        /// <returns></returns>
        public DataTable GetWorker(DbControl dbControl,string kyosaiKeiyakuCode,string workerCode)
        {
            // The contract code and worker code form the lookup key. SaveRecord treats an empty
            // table from here as "no such worker" and inserts.
            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();
         

            sqlParameterList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameterList.Add(new SQLiteParameter("@workerCode", workerCode));
            
            string sql = WorkerFormSql.GetSqlSelectWorker();

            return dbControl.QuerySelect(sql, sqlParameterList.ToArray());
        }
        #endregion
        #region　登録
        /// <summary>
        /// 職人情報の登録
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        public bool SaveRecord(DbControl dbControl, HashMap map)
        {
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string kyosaiWorkerCode = map.Get("kyosai_worker_code");
            // The lookup uses kyosai_worker_code for the worker code, the same map key that
            // InsertRecord and UpdateRecord bind as @kyosaiWorkerCode.
            DataTable dt = GetWorker(dbControl, kyosaiKeiyakuCode, kyosaiWorkerCode);
            
            
            // 前回入稿日が nullだった場合に、登録プロシージャで エラーが出るので、データをセットしておく
            string lastUpdatedDateOfBook = BrisaTra.Util.FormatDateTimeStringChanger(map.Get("last_updated_date_of_book"), false);
            // The normalised value is written back into the caller's map before InsertRecord or
            // UpdateRecord run, because both read last_updated_date_of_book from the map. The
            // caller therefore sees the changed value after SaveRecord returns.
            map.Put("last_updated_date_of_book", lastUpdatedDateOfBook ?? "");
         


            // No existing row means an insert, and one or more rows mean an update.
            if (dt.Rows.Count == 0)
            {
                // Any result other than 1 from the insert, including 0, raises an exception.
                // SaveRecord therefore either returns true or throws, and never returns false.
                if (1 != InsertRecord(dbControl, map))
                {
                    throw new Exception("Error insert tm_worker");
                }
            }
            else
            {
                int result = UpdateRecord(dbControl, map);
                          
                // The update follows the same rule: any result other than 1 throws.
                if (1 != result)
                {
                    throw new Exception("Error update tm_worker");
                }
            }
            return true;
        }
        #endregion
        #region Insert
        /// <summary>
        /// 新規登録処理 
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns>1 = 成功</returns>
        private int InsertRecord(SqliteController.DbControl dbControl, HashMap map)
        {
            // All values come from the map except @firstBookDeliveredDate, which is always bound
            // as an empty string.
            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();
            sqlParameterList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            sqlParameterList.Add(new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")));
            sqlParameterList.Add(new SQLiteParameter("@corporateNumber", map.Get("corporate_number")));
            sqlParameterList.Add(new SQLiteParameter("@lastName", map.Get("last_name")));
            sqlParameterList.Add(new SQLiteParameter("@firstName", map.Get("first_name")));
            sqlParameterList.Add(new SQLiteParameter("@stampType", map.Get("stamp_type")));
            sqlParameterList.Add(new SQLiteParameter("@firstBookDeliveredDate", string.Empty));
            sqlParameterList.Add(new SQLiteParameter("@lastUpdatedDateOfBook", map.Get("last_updated_date_of_book")));
            sqlParameterList.Add(new SQLiteParameter("@numberOfBook", map.Get("number_of_book")));
            sqlParameterList.Add(new SQLiteParameter("@remarks", map.Get("remarks")));
            sqlParameterList.Add(new SQLiteParameter("@additionalText01", map.Get("additional_text_01")));
            sqlParameterList.Add(new SQLiteParameter("@additionalText02", map.Get("additional_text_02")));
            sqlParameterList.Add(new SQLiteParameter("@additionalText03", map.Get("additional_text_03")));
            sqlParameterList.Add(new SQLiteParameter("@recordStatus", map.Get("record_status")));
            // The map's USER_NAME is bound twice, as both @registeredUser and @updatedUser.
            sqlParameterList.Add(new SQLiteParameter("@registeredUser", map.Get("USER_NAME")));
            sqlParameterList.Add(new SQLiteParameter("@updatedUser", map.Get("USER_NAME")));
          

            string sql = WorkerFormSql.GetSqlInsertWorker();
            return dbControl.ExecuteQueryOne(sql, sqlParameterList.ToArray());
        }

        #endregion

        #region Update
        /// <summary>
        /// 更新処理 
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns>1 = 成功</returns>
        public int UpdateRecord(DbControl dbControl, HashMap map)
        {
            // Binds the same values as InsertRecord except @firstBookDeliveredDate and
            // @registeredUser, which are not passed on update.
            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();
            sqlParameterList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            sqlParameterList.Add(new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")));
            sqlParameterList.Add(new SQLiteParameter("@corporateNumber", map.Get("corporate_number")));
            sqlParameterList.Add(new SQLiteParameter("@lastName", map.Get("last_name")));
            sqlParameterList.Add(new SQLiteParameter("@firstName", map.Get("first_name")));
            sqlParameterList.Add(new SQLiteParameter("@stampType", map.Get("stamp_type")));
            sqlParameterList.Add(new SQLiteParameter("@lastUpdatedDateOfBook", map.Get("last_updated_date_of_book")));
            sqlParameterList.Add(new SQLiteParameter("@numberOfBook", map.Get("number_of_book")));
            sqlParameterList.Add(new SQLiteParameter("@remarks", map.Get("remarks")));
            sqlParameterList.Add(new SQLiteParameter("@additionalText01", map.Get("additional_text_01")));
            sqlParameterList.Add(new SQLiteParameter("@additionalText02", map.Get("additional_text_02")));
            sqlParameterList.Add(new SQLiteParameter("@additionalText03", map.Get("additional_text_03")));
            sqlParameterList.Add(new SQLiteParameter("@recordStatus", map.Get("record_status")));
            sqlParameterList.Add(new SQLiteParameter("@updatedUser", map.Get("USER_NAME")));
            

            string sql = WorkerFormSql.GetSqlUpdateWorker();
            // SaveRecord compares the returned integer with 1. Because UpdateRecord is public, a
            // direct caller must make that check itself.
            return dbControl.ExecuteQueryOne(sql, sqlParameterList.ToArray());
        }
        #endregion
    }
}
