/*
 * Applies a worker name change to both history tables in one call. It builds one parameter list
 * from the map, then runs the daily-table UPDATE and the monthly-table UPDATE with that same list.
 * Each statement uses only part of the list: the year-month pair for the daily table and the
 * cutoff date for the monthly one.
 */
using RensaRix.Model.Ver2108.Sql;
using SqliteController;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using RensaRix.Define;
using System.Windows.Forms;

namespace RensaRix.Model.Ver2108 {
    /// <summary>
    /// Map keys are read exactly as written, mixing snake_case names, USER_NAME and PascalCase
    /// names, so the code that fills the map has to use the same keys. The daily table is updated
    /// before the monthly one.
    /// </summary>
    public class WorkerNameEditFormModel : BaseModel {

        /// <summary>
        /// 就業実績テーブルと就業実績月締めテーブルを第一社店コードを用いて、労働者名を変更する
        /// </summary>
        /// <param name="dbControl">DB制御</param>
        /// <param name="map">データマップ</param>
        public void UpdateWorkerName(DbControl dbControl, HashMap map) {
            // バインド変数リスト作成
            List<SQLiteParameter> paramList = new List<SQLiteParameter> {
                new SQLiteParameter("@lastName", map.Get("last_name")),
                new SQLiteParameter("@firstName", map.Get("first_name")),
                new SQLiteParameter("@updatedUser", map.Get("USER_NAME")),
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchcode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")),
                new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")),
                new SQLiteParameter("@ReporterBranchCode", map.Get("ReporterBranchCode")),
                new SQLiteParameter("@WorkingYearMonth1", map.Get("WorkingYearMonth1")),
                new SQLiteParameter("@WorkingYearMonth2", map.Get("WorkingYearMonth2")),
                new SQLiteParameter("@WorkingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code"))
            };

            // SQL文取得(就業実績)
            string sql = Sql.WorkerNameEditFormSql.GetSqlUpdateTrWorkingHistoryWorkerName();
            // SQL実行
            dbControl.ExecuteQuery(sql, paramList.ToArray());
            // SQL文取得(月締め工事)
            sql = Sql.WorkerNameEditFormSql.GetSqlUpdateTrWorkingHistoryMonthlyWorkerName();
            // SQL実行
            dbControl.ExecuteQueryOne(sql, paramList.ToArray());
        }

    }
}
