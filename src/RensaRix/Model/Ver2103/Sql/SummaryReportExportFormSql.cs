/*
 * Builds the SQLite SELECT statements for the summary report export as plain strings with named
 * parameters for callers to bind. Every query uses @kyosaiKeiyakuCode and @branchCode, and all but
 * the company query also use @constructionCode. Each method appends fragments that start and end
 * with a space, so they join into valid SQL without extra separators. Two queries read contact and
 * address columns from tm_company and tm_construction. One sums total_stamps, and two count
 * distinct companies and distinct workers for one construction.
 */
using RensaRix.Common;
using RensaRix.Define;
using SqliteController;
using System.Collections.Generic;
using System.Text;
using BrisaTra;

namespace RensaRix.Model.Ver2103.Sql
{
    /// <summary>
    /// Holds only static builders; each call builds a new string.
    /// </summary>
    public class SummaryReportExportFormSql
    {
        /// <summary>　ロガー</summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>SQL辞書（静的変数）</summary>
        private static Dictionary<string, string> DmlSqls;

        /// <summary>
        /// 事業者連絡先情報を取得SQL
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSQLSelectCompanyInfo()
        {
            // Keyed only by contract and branch code, so it returns every tm_company row for that
            // pair.
            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT ");
            builder.Append("     ccus_company_id ");
            builder.Append("     , post_code ");
            builder.Append("     , prefecture ");
            builder.Append("     , address_1 ");
            builder.Append("     , address_2 ");
            builder.Append("     , address_3 ");
            builder.Append(" FROM ");
            builder.Append("     tm_company ");
            builder.Append(" WHERE ");
            builder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            builder.Append("     AND branch_code = @branchCode ");
            return builder.ToString();
        }

        /// <summary>
        /// CCUS現場情報を取得SQL
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSQLSelectConstructionInfo()
        {
            // Returns the site ID, owner and contractor names, JV status and site address for one
            // contract, branch and construction code.
            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT ");
            builder.Append("     site_id ");
            builder.Append("     , owner_name ");
            builder.Append("     , contractor_name ");
            builder.Append("     , jv_status ");
            builder.Append("     , post_code ");
            builder.Append("     , prefecture ");
            builder.Append("     , address_1 ");
            builder.Append("     , address_2 ");
            builder.Append("     , address_3 ");
            builder.Append(" FROM ");
            builder.Append("     tm_construction ");
            builder.Append(" WHERE ");
            builder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            builder.Append("     AND branch_code = @branchCode ");
            builder.Append("     AND construction_code = @constructionCode ");
            return builder.ToString();
        }

        /// <summary>
        /// 工数（允許人工(単位：人)）の合計を取得SQL
        /// </summary>
        /// <returns></returns>
        public static string GetSQLSelectWorkingDays()
        {
            // In SQLite, SUM over no matching rows yields NULL rather than 0. A construction with
            // no monthly history therefore gives a DBNull WorkingDays value that the caller must
            // handle.
            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT ");
            builder.Append("     SUM(total_stamps) as WorkingDays ");
            builder.Append(" FROM ");
            builder.Append("     tr_working_history_monthly ");
            builder.Append(" WHERE ");
            builder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            builder.Append("     AND branch_code = @branchCode ");
            builder.Append("     AND construction_code = @constructionCode ");
            return builder.ToString();
        }

        /// <summary>
        /// 市町村合併専用 総施工会社数を取得SQL
        /// </summary>
        /// <returns></returns>
        public static string GetSQLSelectTotalCompanies()
        {
            // The inner query joins tree rows to companies with no corporate number (null or
            // empty, via COALESCE) and groups them by the company's own code pair, giving one row
            // per company; the outer COUNT then counts those companies. For example, three tree
            // rows for companies A, A and B, where only B has a corporate number, give 1.
            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT ");
            builder.Append("     COUNT(*) as TotalCompanies ");
            builder.Append(" FROM ");
            builder.Append("     ( SELECT ");
            builder.Append("         * ");
            builder.Append("         FROM ");
            builder.Append("             tr_construction_tree as tree ");
            builder.Append("         INNER JOIN ");
            builder.Append("             tm_company as company ");
            builder.Append("                 ON tree.own_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            builder.Append("                 AND tree.own_branch_code = company.branch_code ");
            builder.Append("                 AND COALESCE(company.corporate_number, '') = '' ");
            builder.Append("         WHERE ");
            builder.Append("             tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            builder.Append("             AND tree.branch_code = @branchCode ");
            builder.Append("             AND tree.construction_code = @constructionCode ");
            builder.Append("         GROUP BY ");
            builder.Append("             tree.own_kyosai_keiyaku_code ");
            builder.Append("             , tree.own_branch_code ");
            builder.Append("      ) ");
            return builder.ToString();
        }

        /// <summary>
        /// 市町村合併専用 総施工就業者数を取得SQL
        /// </summary>
        /// <returns></returns>
        public static string GetSQLSelectWorkers()
        {
            // Grouping by kyosai_worker_code leaves one row per worker, so a worker who appears in
            // three monthly rows counts once; no matching rows gives 0.
            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT ");
            builder.Append("     COUNT(*) as Workers ");
            builder.Append(" FROM ");
            builder.Append("     ( SELECT ");
            builder.Append("         * ");
            builder.Append("         FROM ");
            builder.Append("             tr_working_history_monthly ");
            builder.Append("         WHERE ");
            builder.Append("             kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            builder.Append("             AND branch_code = @branchCode ");
            builder.Append("             AND construction_code = @constructionCode ");
            builder.Append("         GROUP BY ");
            builder.Append("             kyosai_worker_code ");
            builder.Append("      ) ");
            return builder.ToString();
        }
    }
}
