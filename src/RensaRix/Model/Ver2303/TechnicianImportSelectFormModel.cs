/*
 * Loads and saves the per-technician import selection for one composite reporting key. The two Get
 * methods run the stored-selection query built by TechnicianImportSelectFormSql and map each row
 * into a TechnicianImportSelectData. One also binds a company ID and wraps the result in a
 * sortable list for display; the other returns a plain list. SaveImportFlag writes each row's
 * import flag back with one update per row, keyed by the same composite values plus the row's
 * company and technician IDs.
 */
using RensaRix.Define.Ver2207;
using RensaRix.Define.Ver2303;
using RensaRix.Model.Ver2303.Sql;
using RensaRix.View.Helper;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace RensaRix.Model.Ver2303
{
    public class TechnicianImportSelectFormModel : BaseModel
    {
        #region static readonly
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        #endregion

        #region メンバ変数
        private Common.CurrentCondition _objCurrentCond = Common.CurrentCondition.GetInstance();
        #endregion

        #region 公開メソッド
        /// <summary>
        /// 技術者取込様式一覧情報取得
        /// </summary>
        /// <param name="dbControl">ローカルデータベース制御オブジェクト</param>
        /// <param name="complexData">複合キー情報</param>
        /// <param name="inputdata">入力情報みだし画面入力情報</param>
        /// <returns>表示データソート可能リスト</returns>
        public SortableBindingList<TechnicianImportSelectData> GetTechnicianImportSelectDataListSortable(DbControl dbControl, CorporateNumberComplexData complexData, CorporateNumberInputData inputdata)
        {
            try
            {
                // The four composite key values and the company ID from the input screen are bound
                // by name; the SQL from GetSqlSelectImportWorkerSave(false) decides how they are
                // used.
                List<SQLiteParameter> sqliteParameters = new List<SQLiteParameter>
                {
                    new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode),
                    new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth),
                    new SQLiteParameter("@ccusFileType", complexData.CcusFileType),
                    new SQLiteParameter("@ccusCompanyId", inputdata.CcusCompanyId)
                };

                String sql = TechnicianImportSelectFormSql.GetSqlSelectImportWorkerSave(false);

                // Field<long> throws on a null import_flag or total_stamps; total_stamps goes
                // through a string into int.Parse, which throws OverflowException for counts
                // outside the int range; only an import_flag of exactly 1 becomes true.
                List<TechnicianImportSelectData> technicianImportSelectDataList = dbControl.QuerySelect(sql, sqliteParameters.ToArray())
                    .AsEnumerable()
                    .Select(x => new TechnicianImportSelectData
                    {
                        // 取込み
                        ImportFlag = x.Field<long>("import_flag") == 1,

                        // 自身の事業者番号
                        OwnCcusCompanyId = x.Field<string>("ccus_company_id"),

                        // 自身の事業者名
                        OwnCcusCompanyName = x.Field<string>("ccus_company_name"),

                        // 技能者ID
                        TechnicianId = x.Field<string>("technician_id"),

                        // 作業者コード
                        KyosaiWorkerCode = x.Field<string>("kyosai_worker_code"),

                        // 氏名
                        LastName = x.Field<string>("last_name"),

                        // 名
                        FirstName = x.Field<string>("first_name"),

                        // 合計判子数
                        TotalStamps = int.Parse(x.Field<long>("total_stamps").ToString())
                    }).ToList();

                // 並び替え可能を設定
                var technicianImportSelectDataListSortable = new SortableBindingList<TechnicianImportSelectData>();
                // Rows are added one at a time in the order the query returned them; sorting is
                // left to the SortableBindingList.
                foreach (var technicianImportSelectData in technicianImportSelectDataList)
                {
                    technicianImportSelectDataListSortable.Add(technicianImportSelectData);
                }

                return technicianImportSelectDataListSortable;
            }
            catch (System.Exception)
            {
                // The exception is rethrown without logging, unlike in the other two methods.
                throw;
            }
        }

        /// <summary>
        /// 技術者取込様式情報情報取得
        /// </summary>
        /// <param name="dbControl">ローカルデータベース制御オブジェクト</param>
        /// <param name="complexData">複合キー情報</param>
        /// <returns>技術者取込様式情報リスト</returns>
        public List<TechnicianImportSelectData> GetTechnicianImportSelectDataListAll(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            try
            {
                var sqliteParameters = new List<SQLiteParameter>
                {
                    new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode),
                    new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode),
                    new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth),
                    new SQLiteParameter("@ccusFileType", complexData.CcusFileType)
                };

                // Built with true and bound without @ccusCompanyId, the query is bound only to the
                // four composite key values, and its rows come back as a plain List.
                string sql = TechnicianImportSelectFormSql.GetSqlSelectImportWorkerSave(true);

                var technicianImportSelectDataList = dbControl.QuerySelect(sql, sqliteParameters.ToArray())
                    .AsEnumerable()
                    .Select(x => new TechnicianImportSelectData
                    {
                        // 取込み
                        ImportFlag = x.Field<long>("import_flag") == 1,

                        // 自身の事業者番号
                        OwnCcusCompanyId = x.Field<string>("ccus_company_id"),

                        // 自身の事業者名
                        OwnCcusCompanyName = x.Field<string>("ccus_company_name"),

                        // 技能者ID
                        TechnicianId = x.Field<string>("technician_id"),

                        // 作業者コード
                        KyosaiWorkerCode = x.Field<string>("kyosai_worker_code"),

                        // 氏名
                        LastName = x.Field<string>("last_name"),
                        // 名
                        FirstName = x.Field<string>("first_name"),

                        // 合計判子数
                        TotalStamps = int.Parse(x.Field<long>("total_stamps").ToString())
                    }).ToList();

                return technicianImportSelectDataList;
            }
            catch (System.Exception ex)
            {
                // The message and stack trace are logged before the original exception is
                // rethrown.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 取込様式情報の状態保存
        /// </summary>
        /// <param name="dbControl">ローカルデータベース制御オブジェクト</param>
        /// <param name="complexData">複合キー情報</param>
        /// <param name="technicianImportSelectDataListSortable">表示データソート可能リスト</param>
        public void SaveImportFlag(DbControl dbControl, CorporateNumberComplexData complexData, SortableBindingList<TechnicianImportSelectData> technicianImportSelectDataListSortable)
        {
            try
            {
                // The same update statement is reused for every row.
                var sql = TechnicianImportSelectFormSql.GetSqlUpdateImportWorkerSave();

                foreach (var technicianImportSelectData in technicianImportSelectDataListSortable)
                {
                    // ImportFlag is stored as 1 or 0, which fits the rule in the Get methods where
                    // only 1 reads back as true.
                    var sqliteParameters = new List<SQLiteParameter>
                    {
                        new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode),
                        new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode),
                        new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth),
                        new SQLiteParameter("@ccusFileType", complexData.CcusFileType),
                        new SQLiteParameter("@ccusCompanyId", technicianImportSelectData.OwnCcusCompanyId),
                        new SQLiteParameter("@technicianId", technicianImportSelectData.TechnicianId),
                        new SQLiteParameter("@import_flag", technicianImportSelectData.ImportFlag ? 1 : 0)
                    };

                    // Each row is a separate ExecuteQuery call; an exception stops the loop, so
                    // rows after the failing one are not sent, and the exception is logged and
                    // rethrown.
                    dbControl.ExecuteQuery(sql, sqliteParameters.ToArray());
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }
        #endregion
    }
}
