/*
 * Builds the two UPDATE statements that WorkerNameEditFormModel runs to change a worker's last and
 * first name in the daily history table and the monthly cutoff table. Both match one worker by the
 * same set of company, branch, construction and contractor-chain codes, and both stamp the update
 * time and user. They differ only in the period condition: two year-month values for the daily
 * table and a cutoff date for the monthly one.
 */
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2108.Sql {
    /// <summary>
    /// 労働者名変更画面SQL発行用クラス
    /// </summary>
    public  class WorkerNameEditFormSql {

        /// <summary>
        /// 就業実績テーブルで、労働者を変更するsql生成メソッド
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlUpdateTrWorkingHistoryWorkerName() {
            // Every @ name here needs a bound value in the caller's parameter array; values are
            // bound, not concatenated into the text.
            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE tr_working_history ");
            sql.Append(" SET ");
            sql.Append("    last_name = @lastName ");
            sql.Append("    , first_name = @firstName ");
            // SQLite produces the timestamp itself, in local time, as a 14-digit string of year,
            // month, day, hour, minute and second, rather than taking it from a parameter.
            sql.Append("    , updated_at = STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , updated_user = @updatedUser ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");
            sql.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("    AND first_branch_code = @firstBranchCode ");
            sql.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("    AND upper_branch_code = @upperBranchCode ");
            sql.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("    AND own_branch_code = @ownBranchCode ");
            sql.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sql.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sql.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("    AND reporter_branch_code = @reporterBranchCode ");
            // The parentheses are needed because AND binds tighter than OR. Without them, any row
            // whose month equals @workingYearMonth2 would be updated regardless of the company,
            // construction or worker conditions.
            sql.Append("    AND (working_year_month = @workingYearMonth1 ");
            sql.Append("    OR working_year_month = @workingYearMonth2) ");
            sql.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");
            return sql.ToString();
        }

        /// <summary>
        /// 就業実績月締めテーブルで、労働者を変更するメソッド
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlUpdateTrWorkingHistoryMonthlyWorkerName() {
            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE tr_working_history_monthly ");
            sql.Append(" SET ");
            sql.Append("    last_name = @lastName ");
            sql.Append("    , first_name = @firstName ");
            sql.Append("    , updated_at = STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , updated_user = @updatedUser ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");
            sql.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("    AND first_branch_code = @firstBranchCode ");
            sql.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("    AND upper_branch_code = @upperBranchCode ");
            sql.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("    AND own_branch_code = @ownBranchCode ");
            sql.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sql.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sql.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("    AND reporter_branch_code = @reporterBranchCode ");
            // The monthly table is matched on a cutoff date instead of year-month, so a single
            // period value selects the row here.
            sql.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sql.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");
            return sql.ToString();
        }
    }
}
