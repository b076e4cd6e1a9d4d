/*
 * Builds the SQL text for the CCUS working-history CSV export. Each method writes an expression
 * over the day columns date_01 through date_31 that counts days whose value is neither NULL nor 0.
 * That expression is used twice: once as the output stamp count and once in WHERE to drop workers
 * with no such day. GetSqlSelectWorkingHistorySummary totals these per working_year_month for one
 * construction, while GetSqlSelectWorkingHistoryOfMonth returns one row per worker for one month,
 * joined to monthly, company and construction data.
 */
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2201.sql
{
    public class CcusWorkingHistoryCsvExportFormSql
    {
        /// <summary>
        /// 就業実績集計SQL取得
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlSelectWorkingHistorySummary()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    working_year_month ");
            sql.Append("    , SUM( ");
            // Expands to 31 terms. For a row with date_01 = 8, date_02 = 0 and the rest NULL, the
            // terms are 1 + 0 + 0 and so on, giving 1, because COALESCE turns NULL into 0 and any
            // nonzero value counts as one day.
            for (int i = 1; i <= 31; i++)
            {
                // The first term has no leading plus so the expression starts with an operand, and
                // every later term is joined with +.
                if (i != 1)
                {
                    sql.Append(" + ( ");
                }
                else
                {
                    sql.Append(" ( ");
                }
                // {0:D2} zero-pads the day, so i = 5 produces date_05 to match the column names.
                sql.Append(string.Format("        CASE COALESCE(date_{0:D2} ,0) ", i));
                sql.Append("            WHEN 0 THEN 0 ");
                sql.Append("            ELSE 1 ");
                sql.Append("            END ");
                sql.Append(" )");
            }
            // SUM adds each row's day count across all rows of the month to give total_stamps.
            // COUNT(*) counts the rows left after the WHERE filter, so workers with no counted day
            // are not included.
            sql.Append("    )");
            sql.Append("       AS total_stamps ");
            sql.Append("    , COUNT(*) AS total_workers ");
            sql.Append(" FROM ");
            sql.Append("    tr_working_history ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");
            // The same 31-term count, used as a filter: rows whose count is 0 are excluded before
            // grouping, so a month appears only if some row in it has a counted day.
            sql.Append("    AND 0 < (");
            for (int i = 1; i <= 31; i++)
            {
                if (i != 1)
                {
                    sql.Append(" + ( ");
                }
                else
                {
                    sql.Append(" ( ");
                }
                sql.Append(string.Format("        CASE COALESCE(date_{0:D2} ,0) ", i));
                sql.Append("            WHEN 0 THEN 0 ");
                sql.Append("            ELSE 1 ");
                sql.Append("            END ");
                sql.Append(" ) ");
            }
            sql.Append("    ) ");
            sql.Append(" GROUP BY ");
            // Grouping and ordering by month gives one result row per working_year_month, in
            // ascending order.
            sql.Append("    working_year_month ");
            sql.Append(" ORDER BY ");
            sql.Append("    working_year_month ");
            return sql.ToString();
        }

        /// <summary>
        /// 月締め工事の就業実績一覧データ検索
        /// </summary>
        /// <returns>SQL文</returns>
        internal static string GetSqlSelectWorkingHistoryOfMonth()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    company.ccus_company_id ");
            sql.Append("    , const.site_id ");
            sql.Append("    , working_year_month ");
            sql.Append("    , daily.own_kyosai_keiyaku_code ");
            sql.Append("    , daily.own_branch_code ");
            sql.Append("    , ownCompany.ccus_company_id AS own_ccus_company_id ");
            // technician_id is returned only for monthly input_type '2' or '7'. Any other type, or
            // no matching monthly row (input_type NULL), yields an empty string.
            sql.Append("    , CASE WHEN monthly.input_type = '2' OR monthly.input_type = '7' THEN monthly.technician_id ELSE '' END as technician_id ");
            sql.Append("    , daily.kyosai_worker_code ");
            sql.Append("    , daily.last_name ");
            sql.Append("    , daily.first_name ");
            sql.Append("    , monthly.position_code ");
            // Unlike the summary query, the day count here has no SUM, so each worker row gets its
            // own total_stamps.
            sql.Append("    , ");
            for (int i = 1; i <= 31; i++)
            {
                if (i != 1)
                {
                    sql.Append(" + (");
                }
                else
                {
                    sql.Append(" (");
                }
                sql.Append(string.Format("        CASE COALESCE(date_{0:D2} ,0) ", i));
                sql.Append("            WHEN 0 THEN 0 ");
                sql.Append("            ELSE 1 ");
                sql.Append("            END ");
                sql.Append(" ) ");
            }
            sql.Append("       AS total_stamps ");
            sql.Append("    , date_01 ");
            sql.Append("    , date_02 ");
            sql.Append("    , date_03 ");
            sql.Append("    , date_04 ");
            sql.Append("    , date_05 ");
            sql.Append("    , date_06 ");
            sql.Append("    , date_07 ");
            sql.Append("    , date_08 ");
            sql.Append("    , date_09 ");
            sql.Append("    , date_10 ");
            sql.Append("    , date_11 ");
            sql.Append("    , date_12 ");
            sql.Append("    , date_13 ");
            sql.Append("    , date_14 ");
            sql.Append("    , date_15 ");
            sql.Append("    , date_16 ");
            sql.Append("    , date_17 ");
            sql.Append("    , date_18 ");
            sql.Append("    , date_19 ");
            sql.Append("    , date_20 ");
            sql.Append("    , date_21 ");
            sql.Append("    , date_22 ");
            sql.Append("    , date_23 ");
            sql.Append("    , date_24 ");
            sql.Append("    , date_25 ");
            sql.Append("    , date_26 ");
            sql.Append("    , date_27 ");
            sql.Append("    , date_28 ");
            sql.Append("    , date_29 ");
            sql.Append("    , date_30 ");
            sql.Append("    , date_31 ");
            sql.Append("    , ccus_working_history_import_flg ");
            sql.Append("    , api_system_item_01 ");
            sql.Append("    , api_system_item_02 ");
            sql.Append(" FROM ");
            sql.Append("    tr_working_history AS daily ");
            // LEFT JOIN keeps every daily row even without a monthly match, in which case monthly
            // columns such as position_code come back NULL.
            sql.Append("    LEFT JOIN tr_working_history_monthly AS monthly ");
            sql.Append("        ON daily.kyosai_keiyaku_code = monthly.kyosai_keiyaku_code ");
            sql.Append("        AND daily.branch_code = monthly.branch_code ");
            sql.Append("        AND daily.construction_code = monthly.construction_code ");
            sql.Append("        AND daily.kyosai_worker_code = monthly.kyosai_worker_code ");
            sql.Append("        AND daily.first_kyosai_keiyaku_code = monthly.first_kyosai_keiyaku_code ");
            sql.Append("        AND daily.first_branch_code = monthly.first_branch_code ");
            sql.Append("        AND daily.upper_kyosai_keiyaku_code = monthly.upper_kyosai_keiyaku_code ");
            sql.Append("        AND daily.upper_branch_code = monthly.upper_branch_code ");
            sql.Append("        AND daily.own_kyosai_keiyaku_code = monthly.own_kyosai_keiyaku_code ");
            sql.Append("        AND daily.own_branch_code = monthly.own_branch_code ");
            sql.Append("        AND daily.receiver_kyosai_keiyaku_code = monthly.receiver_kyosai_keiyaku_code");
            sql.Append("        AND daily.receiver_branch_code = monthly.receiver_branch_code");
            sql.Append("        AND daily.reporter_kyosai_keiyaku_code = monthly.reporter_kyosai_keiyaku_code");
            sql.Append("        AND daily.reporter_branch_code = monthly.reporter_branch_code");
            // The cutoff date sits in the ON clause rather than WHERE, so it only limits which
            // monthly row joins and does not remove daily rows that lack a matching monthly row.
            sql.Append("        AND monthly.working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sql.Append("    LEFT JOIN tm_company company ");
            sql.Append("        ON daily.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sql.Append("        AND daily.branch_code = company.branch_code ");
            sql.Append("    LEFT JOIN tm_construction const ");
            sql.Append("        ON daily.kyosai_keiyaku_code = const.kyosai_keiyaku_code ");
            sql.Append("        AND daily.branch_code = const.branch_code ");
            sql.Append("        AND daily.construction_code = const.construction_code ");
            // tm_company is joined twice under different aliases, company on kyosai_keiyaku_code
            // and branch_code and ownCompany on the own_ codes, so both ccus_company_id values can
            // be selected.
            sql.Append("    LEFT JOIN tm_company ownCompany ");
            sql.Append("        ON daily.own_kyosai_keiyaku_code = ownCompany.kyosai_keiyaku_code ");
            sql.Append("        AND daily.own_branch_code = ownCompany.branch_code ");
            sql.Append(" WHERE ");
            sql.Append("    daily.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND daily.branch_code = @branchCode ");
            sql.Append("    AND daily.construction_code = @constructionCode ");
            sql.Append("    AND daily.working_year_month = @workingYearMonth ");
            // The same nonzero-day filter as in the summary, so workers with no recorded day in
            // the month are left out.
            sql.Append("    AND 0 < (");
            for (int i = 1; i <= 31; i++)
            {
                if (i != 1)
                {
                    sql.Append(" + ( ");
                }
                else
                {
                    sql.Append(" ( ");
                }
                sql.Append(string.Format("        CASE COALESCE(date_{0:D2} ,0) ", i));
                sql.Append("            WHEN 0 THEN 0 ");
                sql.Append("            ELSE 1 ");
                sql.Append("            END ");
                sql.Append(" ) ");
            }
            sql.Append("    ) ");
            sql.Append(" ORDER BY ");
            // Rows come back ordered by worker code for a stable export order.
            sql.Append("    daily.kyosai_worker_code ");
            return sql.ToString();
        }
    }
}
