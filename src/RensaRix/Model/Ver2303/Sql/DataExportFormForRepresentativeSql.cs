/*
 * Static methods build SQL text as strings for queries and a delete on the working-history and
 * construction-aggregation tables, and keep no state between calls. The caller runs each statement
 * and binds every named "@" parameter it contains. Two methods change their WHERE clause based on
 * their arguments, so the set of parameters the caller must bind depends on the same arguments
 * passed here. Parameter names are camelCase in the first two queries and snake_case in the later
 * ones, and bindings must match each query's spelling exactly.
 */
using System.Text;


namespace RensaRix.Model.Ver2303.Sql
{
    public class DataExportFormForRepresentativeSql
    {
        /// <summary>
        /// 下請契約上の工事と下請契約外工事情報の検索用SQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlMultipleConstructionAggregationBeingSetForRepresentative()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    contractor_kyosai_keiyaku_code ");
            sql.Append("    , contractor_branch_code ");
            sql.Append("    , contractor_construction_code ");
            sql.Append("    , construction_code ");
            sql.Append(" FROM ");
            sql.Append("    tr_multiple_construction_aggregation ");
            sql.Append(" WHERE ");
            sql.Append("    contractor_kyosai_keiyaku_code = @contractorKyosaiKeiyakuCode ");
            sql.Append("    AND contractor_branch_code = @contractorBranchCode ");
            sql.Append("    AND contractor_construction_code = @contractorConstructionCode ");
            // Drops the row whose construction code equals the contractor's own construction code,
            // so only the other constructions aggregated under that contractor construction are
            // returned.
            sql.Append("    AND construction_code != contractor_construction_code ");
            return sql.ToString();
        }

        /// <summary>
        /// 次回作業明細月次情報検索用SQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectTrWorkingHistoryMonthlyForRepresentative(
             string firstKyosaiKeiyakuCode
            , string firstBranchCode
            , string ownKyosaiKeiyakuCode
            , string ownBranchCode)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            // With no matching rows, SQL SUM yields NULL rather than 0, so the reader of
            // total_stamps must handle a null value.
            sql.Append("     SUM(total_stamps) as total_stamps ");
            sql.Append(" FROM ");
            sql.Append("     tr_working_history_monthly ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            // Each side joins its two codes with a comma. For example, first "K1","B1" and own
            // "K1","B1" both give "K1,B1", the strings are equal, and the first-contractor
            // conditions are left out. Any difference in either code adds the two conditions.
            if (
              (firstKyosaiKeiyakuCode + "," + firstBranchCode)
              !=
              (ownKyosaiKeiyakuCode + "," + ownBranchCode)
            )
            {
                //元請契約者が自社のときは対象外
                sql.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
                sql.Append("     AND first_branch_code = @firstBranchCode ");
            }
            sql.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sql.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sql.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("     AND reporter_branch_code = @reporterBranchCode ");
            sql.Append("     AND working_year_month_cutoff_date = @cutoffDateYmd ");
            return sql.ToString();
        }

        /// <summary>
        /// 稼動実績未登録労働者検索用SQL　作業履歴メインのため、書類ベースの数字とは数が違ってはくる。
        /// </summary>
        /// <returns></returns>
        public static string GetSQLSearchNotRegisteredWorkerFromWorkingHistoryForRepresentative()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT conwrk.kyosai_worker_code ");
            sql.Append(" FROM tr_construction_and_worker conwrk ");
            // The cutoff-date range sits in the ON clause, not in WHERE. Monthly rows outside the
            // range therefore never match, and a worker with no in-range row keeps a row with NULL
            // monthly columns. Moving the range into WHERE would remove exactly those rows.
            sql.Append(" LEFT JOIN tr_working_history_monthly monthly ");
            sql.Append("     ON   conwrk.kyosai_keiyaku_code     = monthly.kyosai_keiyaku_code     ");
            sql.Append("     AND  conwrk.branch_code             = monthly.branch_code             ");
            sql.Append("     AND  conwrk.construction_code       = monthly.construction_code       ");
            sql.Append("     AND  conwrk.own_kyosai_keiyaku_code = monthly.own_kyosai_keiyaku_code ");
            sql.Append("     AND  conwrk.own_branch_code         = monthly.own_branch_code         ");
            sql.Append("     AND  conwrk.kyosai_worker_code      = monthly.kyosai_worker_code      ");
            sql.Append("     AND  monthly.working_year_month_cutoff_date >= @working_year_month_cutoff_date_start");
            sql.Append("     AND  monthly.working_year_month_cutoff_date <= @working_year_month_cutoff_date_end");

            // Keeps only the unmatched rows from the LEFT JOIN, which are the workers with no
            // monthly history in the cutoff range.
            sql.Append(" WHERE monthly.kyosai_worker_code IS NULL ");
            sql.Append("   AND conwrk.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("   AND conwrk.branch_code = @branch_code ");
            sql.Append(" ; ");
            return sql.ToString();
        }

        public static string GetSQLSearchZeroStampWorkerForRepresentative(bool filterFirstCompany)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT kyosai_worker_code ");
            sql.Append("      , total_stamps ");
            // There is no DISTINCT or grouping, so a worker with zero stamps in several cutoff
            // months within the range appears once per matching row.
            sql.Append(" FROM tr_working_history_monthly monthly ");
            sql.Append(" WHERE total_stamps = 0 ");
            sql.Append("   AND kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("   AND branch_code = @branch_code ");
            sql.Append("   AND working_year_month_cutoff_date >= @working_year_month_cutoff_date_start");
            sql.Append("   AND working_year_month_cutoff_date <= @working_year_month_cutoff_date_end");
            if (filterFirstCompany)
            {
                sql.Append(" AND first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
                sql.Append(" AND first_branch_code = @first_branch_code ");
            }
            sql.Append(" ; ");
            return sql.ToString();
        }

        /// <summary>
        /// 次回作業明細の削除
        /// </summary>
        /// <returns></returns>
        public static string GetSqlDeleteTwWorkingHistory()
        {
            StringBuilder sql = new StringBuilder();
            // The statement has no WHERE clause, so running it deletes every row in
            // tw_working_history.
            sql.Append(" DELETE FROM tw_working_history ");
            return sql.ToString();
        }
    }
}
