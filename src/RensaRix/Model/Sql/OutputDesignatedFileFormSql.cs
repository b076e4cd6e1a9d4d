/*
 * Builds fixed SELECT statements as plain strings that read the work tables tw_working_history and
 * the tw_worker_report_* tables for the form outputs grouped in each region. Every method is
 * static, takes no arguments and builds a fresh string on each call, so no state is shared between
 * calls and no outside value is spliced into the SQL. The caller runs the returned text on a
 * connection where those tables already hold the rows to print. The form 05 queries turn each
 * date_NN_stamps value of '0' into NULL, turn other values into numbers, and map position_code to
 * a text label. The representative variants add construction_code and a site_id taken from
 * tm_construction by a left join, and sort by construction first so that each construction's rows
 * come out together.
 */
using System.Linq;
using System.Text;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// 指定較フォームSQL
    /// </summary>
    class OutputDesignatedFileFormSql
    {
        #region フォーム05

        /// <summary>
        /// 指定較管理情報取得用SQL
        /// </summary>
        /// <returns>指定較管理情報SQL</returns>
        public static string GetWorkingHistoryForForm5()
        {
            // 一時表作業履歴を検索取得
            StringBuilder sql = new StringBuilder();
            // Every fragment begins with a space so that appended pieces stay separate tokens;
            // without it, a column name and the next keyword (for example memo and FROM) would
            // fuse into one word and the statement would not parse. There is no WHERE, so rows of
            // every row_type, 'N' included, are returned.
            sql.Append(" SELECT ");
            // display_order is both selected and used for sorting, so the caller can rely on the
            // rows it reads being in this column's order.
            sql.Append("  display_order ");
            sql.Append(" ,display_row_number ");
            sql.Append(" ,row_type ");
            sql.Append(" ,kyosai_worker_code ");
            sql.Append(" ,last_name ");
            sql.Append(" ,first_name ");
            // For each date column, a stored '0' becomes NULL and any other value goes through +
            // 0, which makes the database treat it as a number: '3' comes back as 3 and '0' as
            // NULL. A NULL column fails the WHEN test and reaches ELSE, where NULL + 0 is still
            // NULL, so a zero and a missing value both read as NULL.
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_01_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_01_stamps + 0 ");
            sql.Append("  END AS date_01_stamps ");
            // The same CASE is repeated for every column through date_31_stamps. Each alias reuses
            // the source column name, so code that reads the result by column name sees the same
            // names as in the table.
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_02_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_02_stamps + 0 ");
            sql.Append("  END AS date_02_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_03_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_03_stamps + 0 ");
            sql.Append("  END AS date_03_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_04_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_04_stamps + 0 ");
            sql.Append("  END AS date_04_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_05_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_05_stamps + 0 ");
            sql.Append("  END AS date_05_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_06_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_06_stamps + 0 ");
            sql.Append("  END AS date_06_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_07_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_07_stamps + 0 ");
            sql.Append("  END AS date_07_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_08_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_08_stamps + 0 ");
            sql.Append("  END AS date_08_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_09_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_09_stamps + 0 ");
            sql.Append("  END AS date_09_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_10_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_10_stamps + 0 ");
            sql.Append("  END AS date_10_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_11_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_11_stamps + 0 ");
            sql.Append("  END AS date_11_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_12_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_12_stamps + 0 ");
            sql.Append("  END AS date_12_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_13_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_13_stamps + 0 ");
            sql.Append("  END AS date_13_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_14_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_14_stamps + 0 ");
            sql.Append("  END AS date_14_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_15_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_15_stamps + 0 ");
            sql.Append("  END AS date_15_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_16_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_16_stamps + 0 ");
            sql.Append("  END AS date_16_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_17_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_17_stamps + 0 ");
            sql.Append("  END AS date_17_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_18_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_18_stamps + 0 ");
            sql.Append("  END AS date_18_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_19_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_19_stamps + 0 ");
            sql.Append("  END AS date_19_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_20_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_20_stamps + 0 ");
            sql.Append("  END AS date_20_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_21_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_21_stamps + 0 ");
            sql.Append("  END AS date_21_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_22_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_22_stamps + 0 ");
            sql.Append("  END AS date_22_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_23_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_23_stamps + 0 ");
            sql.Append("  END AS date_23_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_24_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_24_stamps + 0 ");
            sql.Append("  END AS date_24_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_25_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_25_stamps + 0 ");
            sql.Append("  END AS date_25_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_26_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_26_stamps + 0 ");
            sql.Append("  END AS date_26_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_27_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_27_stamps + 0 ");
            sql.Append("  END AS date_27_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_28_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_28_stamps + 0 ");
            sql.Append("  END AS date_28_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_29_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_29_stamps + 0 ");
            sql.Append("  END AS date_29_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_30_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_30_stamps + 0 ");
            sql.Append("  END AS date_30_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_31_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_31_stamps + 0 ");
            sql.Append("  END AS date_31_stamps ");
            // summary_stamps gets no zero-to-NULL rewrite, so a stored 0 here comes back as 0 and
            // not as NULL, unlike the date columns above.
            sql.Append(" ,summary_stamps ");
            sql.Append(" ,own_company_name ");
            sql.Append(" ,upper_company_name ");
            sql.Append(" ,first_company_name ");
            // The row number columns and input_type_monthly are passed through exactly as stored.
            sql.Append(" ,row_number_monthly ");
            sql.Append(" ,row_number_1 ");
            sql.Append(" ,row_number_2 ");
            sql.Append(" ,input_type_monthly ");
            sql.Append(" ,technician_id ");
            // position_code '10100' and '10200' become the two fixed labels in the THEN branches.
            // Any other code, NULL included, falls to ELSE and yields an empty string, so position
            // is never NULL in this result.
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (position_code = '10100') THEN '職長' ");
            sql.Append("      WHEN  (position_code = '10200') THEN '班長' ");
            sql.Append("      ELSE '' ");
            sql.Append("  END AS position ");
            sql.Append(" ,adjustment_days ");
            sql.Append(" ,memo ");
            sql.Append(" FROM tw_working_history ");
            // Rows that share a display_order value come back in whatever order the database
            // picks, because this is the only sort key.
            sql.Append(" ORDER BY display_order ");

            // The finished text has no parameter placeholders, so it can be executed as returned
            // without binding any values.
            return sql.ToString();
        }

        /// <summary>
        /// 指定較管理情報取得用SQL（代表者統合対応）
        /// </summary>
        /// <returns>指定較管理情報SQL</returns>
        public static string GetWorkingHistoryForForm5ForRepresentative()
        {
            // 一時表作業履歴を検索取得
            StringBuilder sql = new StringBuilder();
            // Selects the same columns as GetWorkingHistoryForForm5, with tw. prefixes, and adds
            // construction_code and site_id at the end. Code written against the plain query
            // therefore still finds every column it reads by the same name.
            sql.Append(" SELECT ");
            sql.Append("    tw.display_order ");
            // The tw. prefixes make clear which table each column belongs to once tm_construction
            // is joined in.
            sql.Append("    , tw.display_row_number ");
            sql.Append("    , tw.row_type ");
            sql.Append("    , tw.kyosai_worker_code ");
            sql.Append("    , tw.last_name ");
            sql.Append("    , tw.first_name ");
            sql.Append("    , CASE ");
            // The date columns are written without a prefix. The statement only parses while no
            // column of the same name also exists in tm_construction, because an unprefixed name
            // that matches in both joined tables is ambiguous.
            sql.Append("        WHEN (date_01_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_01_stamps + 0 ");
            sql.Append("        END AS date_01_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_02_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_02_stamps + 0 ");
            sql.Append("        END AS date_02_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_03_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_03_stamps + 0 ");
            sql.Append("        END AS date_03_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_04_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_04_stamps + 0 ");
            sql.Append("        END AS date_04_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_05_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_05_stamps + 0 ");
            sql.Append("        END AS date_05_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_06_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_06_stamps + 0 ");
            sql.Append("        END AS date_06_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_07_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_07_stamps + 0 ");
            sql.Append("        END AS date_07_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_08_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_08_stamps + 0 ");
            sql.Append("        END AS date_08_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_09_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_09_stamps + 0 ");
            sql.Append("        END AS date_09_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_10_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_10_stamps + 0 ");
            sql.Append("        END AS date_10_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_11_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_11_stamps + 0 ");
            sql.Append("        END AS date_11_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_12_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_12_stamps + 0 ");
            sql.Append("        END AS date_12_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_13_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_13_stamps + 0 ");
            sql.Append("        END AS date_13_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_14_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_14_stamps + 0 ");
            sql.Append("        END AS date_14_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_15_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_15_stamps + 0 ");
            sql.Append("        END AS date_15_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_16_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_16_stamps + 0 ");
            sql.Append("        END AS date_16_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_17_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_17_stamps + 0 ");
            sql.Append("        END AS date_17_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_18_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_18_stamps + 0 ");
            sql.Append("        END AS date_18_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_19_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_19_stamps + 0 ");
            sql.Append("        END AS date_19_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_20_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_20_stamps + 0 ");
            sql.Append("        END AS date_20_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_21_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_21_stamps + 0 ");
            sql.Append("        END AS date_21_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_22_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_22_stamps + 0 ");
            sql.Append("        END AS date_22_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_23_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_23_stamps + 0 ");
            sql.Append("        END AS date_23_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_24_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_24_stamps + 0 ");
            sql.Append("        END AS date_24_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_25_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_25_stamps + 0 ");
            sql.Append("        END AS date_25_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_26_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_26_stamps + 0 ");
            sql.Append("        END AS date_26_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_27_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_27_stamps + 0 ");
            sql.Append("        END AS date_27_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_28_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_28_stamps + 0 ");
            sql.Append("        END AS date_28_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_29_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_29_stamps + 0 ");
            sql.Append("        END AS date_29_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_30_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_30_stamps + 0 ");
            sql.Append("        END AS date_30_stamps ");
            sql.Append("    , CASE ");
            sql.Append("        WHEN (date_31_stamps = '0') ");
            sql.Append("            THEN NULL ");
            sql.Append("        ELSE date_31_stamps + 0 ");
            sql.Append("        END AS date_31_stamps ");
            sql.Append("    , tw.summary_stamps ");
            sql.Append("    , tw.own_company_name ");
            sql.Append("    , tw.upper_company_name ");
            sql.Append("    , tw.first_company_name ");
            sql.Append("    , tw.row_number_monthly ");
            sql.Append("    , tw.row_number_1 ");
            sql.Append("    , tw.row_number_2 ");
            sql.Append("    , tw.input_type_monthly ");
            sql.Append("    , tw.technician_id ");
            sql.Append("    , CASE ");
            // This is the same position mapping as in the query without the join: two codes give
            // labels, and everything else, NULL included, gives ''.
            sql.Append("        WHEN (tw.position_code = '10100') ");
            sql.Append("            THEN '職長' ");
            sql.Append("        WHEN (tw.position_code = '10200') ");
            sql.Append("            THEN '班長' ");
            sql.Append("        ELSE '' ");
            sql.Append("        END AS position ");
            sql.Append("    , tw.adjustment_days ");
            sql.Append("    , tw.memo ");
            // construction_code is read from the working-history row itself, so it is present even
            // when the join below finds no construction.
            sql.Append("    , tw.construction_code ");
            // site_id is the only column taken from tm_construction. It is NULL when no
            // construction row matches all three join keys.
            sql.Append("    , cnst.site_id ");
            sql.Append(" FROM ");
            sql.Append("    tw_working_history AS tw ");
            // The LEFT OUTER JOIN keeps every working-history row even when no construction
            // matches. A match needs kyosai_keiyaku_code, branch_code and construction_code to be
            // equal, and a NULL in any of these on either side never matches. If tm_construction
            // held two rows with the same three keys, each matching history row would appear
            // twice.
            sql.Append("    LEFT OUTER JOIN tm_construction AS cnst ");
            sql.Append("        ON tw.kyosai_keiyaku_code = cnst.kyosai_keiyaku_code ");
            sql.Append("        AND tw.branch_code = cnst.branch_code ");
            sql.Append("        AND tw.construction_code = cnst.construction_code ");
            // Sorting by construction_code before display_order keeps all rows of one construction
            // together, each block in its own display order. For example, rows (C2,1), (C1,2) and
            // (C1,1) come out as (C1,1), (C1,2), (C2,1).
            sql.Append(" ORDER BY ");
            sql.Append("    tw.construction_code ");
            sql.Append("    , tw.display_order ");

            // The returned text is one statement, with no terminating semicolon.
            return sql.ToString();
        }

        /// <summary>
        /// 様式05入力用作業員一覧表取得用SQL
        /// </summary>
        /// <returns>様式05入力用作業員一覧表取得SQL</returns>
        public static string GetWorkerListForInputForm5()
        {
            // 一時表作業履歴を検索取得
            StringBuilder sql = new StringBuilder();
            // Same columns and rewrites as GetWorkingHistoryForForm5. The only difference is the
            // row filter below.
            sql.Append(" SELECT ");
            sql.Append("  display_order ");
            sql.Append(" ,display_row_number ");
            sql.Append(" ,row_type ");
            sql.Append(" ,kyosai_worker_code ");
            sql.Append(" ,last_name ");
            sql.Append(" ,first_name ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_01_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_01_stamps + 0 ");
            sql.Append("  END AS date_01_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_02_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_02_stamps + 0 ");
            sql.Append("  END AS date_02_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_03_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_03_stamps + 0 ");
            sql.Append("  END AS date_03_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_04_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_04_stamps + 0 ");
            sql.Append("  END AS date_04_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_05_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_05_stamps + 0 ");
            sql.Append("  END AS date_05_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_06_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_06_stamps + 0 ");
            sql.Append("  END AS date_06_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_07_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_07_stamps + 0 ");
            sql.Append("  END AS date_07_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_08_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_08_stamps + 0 ");
            sql.Append("  END AS date_08_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_09_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_09_stamps + 0 ");
            sql.Append("  END AS date_09_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_10_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_10_stamps + 0 ");
            sql.Append("  END AS date_10_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_11_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_11_stamps + 0 ");
            sql.Append("  END AS date_11_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_12_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_12_stamps + 0 ");
            sql.Append("  END AS date_12_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_13_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_13_stamps + 0 ");
            sql.Append("  END AS date_13_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_14_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_14_stamps + 0 ");
            sql.Append("  END AS date_14_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_15_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_15_stamps + 0 ");
            sql.Append("  END AS date_15_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_16_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_16_stamps + 0 ");
            sql.Append("  END AS date_16_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_17_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_17_stamps + 0 ");
            sql.Append("  END AS date_17_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_18_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_18_stamps + 0 ");
            sql.Append("  END AS date_18_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_19_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_19_stamps + 0 ");
            sql.Append("  END AS date_19_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_20_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_20_stamps + 0 ");
            sql.Append("  END AS date_20_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_21_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_21_stamps + 0 ");
            sql.Append("  END AS date_21_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_22_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_22_stamps + 0 ");
            sql.Append("  END AS date_22_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_23_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_23_stamps + 0 ");
            sql.Append("  END AS date_23_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_24_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_24_stamps + 0 ");
            sql.Append("  END AS date_24_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_25_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_25_stamps + 0 ");
            sql.Append("  END AS date_25_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_26_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_26_stamps + 0 ");
            sql.Append("  END AS date_26_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_27_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_27_stamps + 0 ");
            sql.Append("  END AS date_27_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_28_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_28_stamps + 0 ");
            sql.Append("  END AS date_28_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_29_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_29_stamps + 0 ");
            sql.Append("  END AS date_29_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_30_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_30_stamps + 0 ");
            sql.Append("  END AS date_30_stamps ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (date_31_stamps = '0') THEN NULL ");
            sql.Append("      ELSE date_31_stamps + 0 ");
            sql.Append("  END AS date_31_stamps ");
            sql.Append(" ,summary_stamps ");
            sql.Append(" ,own_company_name ");
            sql.Append(" ,upper_company_name ");
            sql.Append(" ,first_company_name ");
            sql.Append(" ,row_number_monthly ");
            sql.Append(" ,row_number_1 ");
            sql.Append(" ,row_number_2 ");
            sql.Append(" ,input_type_monthly ");
            sql.Append(" ,technician_id ");
            sql.Append(" ,CASE ");
            sql.Append("      WHEN  (position_code = '10100') THEN '職長' ");
            sql.Append("      WHEN  (position_code = '10200') THEN '班長' ");
            sql.Append("      ELSE '' ");
            sql.Append("  END AS position ");
            sql.Append(" ,adjustment_days ");
            sql.Append(" ,memo ");
            sql.Append(" FROM tw_working_history ");
            // Only rows whose row_type is exactly 'N' are kept. Rows with NULL or any other value
            // are left out, while GetWorkingHistoryForForm5 returns all of them.
            sql.Append(" WHERE row_type = 'N' ");
            sql.Append(" ORDER BY display_order ");

            return sql.ToString();
        }

        #endregion

        #region フォーム06

        /// <summary>
        /// 指定較管理情報取得用SQL
        /// </summary>
        /// <returns>指定較管理情報SQL</returns>
        public static string GetWorkingHistoryForForm4()
        {
            // 一時表作業履歴を検索取得
            StringBuilder sql = new StringBuilder();
            // The column set is narrower than in the form 05 queries: there are no date columns
            // and no position mapping. own_kyosai_keiyaku_code is added, and the two name parts
            // are merged into one column.
            sql.Append(" SELECT ");
            sql.Append("  display_order ");
            sql.Append(" ,display_row_number ");
            // own_kyosai_keiyaku_code is selected here but not in the form 05 queries, so code
            // that reads it must use this query or one of its variants.
            sql.Append(" ,own_kyosai_keiyaku_code ");
            sql.Append(" ,row_type ");
            sql.Append(" ,own_company_name ");
            sql.Append(" ,kyosai_worker_code ");
            // The two name parts are joined with a single space into name; for example, last_name
            // 'A' and first_name 'B' give 'A B'. Under the || operator a NULL in either part makes
            // the whole name NULL, not a half-filled string.
            sql.Append(" ,last_name || ' ' || first_name AS name ");
            sql.Append(" ,summary_stamps ");
            sql.Append(" ,first_company_name ");
            sql.Append(" ,row_number_monthly ");
            sql.Append(" ,row_number_1 ");
            sql.Append(" ,row_number_2 ");
            sql.Append(" ,input_type_monthly ");
            sql.Append(" FROM tw_working_history ");
            // No row_type filter is applied, so every row is returned in display order.
            // GetWorkingHistoryForForm6 applies one.
            sql.Append(" ORDER BY display_order ");

            return sql.ToString();
        }

        /// <summary>
        /// 指定較管理情報取得用SQL
        /// </summary>
        /// <returns>指定較管理情報SQL（代表者統合対応）</returns>
        public static string GetWorkingHistoryForForm4ForRepresentative()
        {
            // 一時表作業履歴を検索取得
            StringBuilder sql = new StringBuilder();
            // Join variant of GetWorkingHistoryForForm4: the same columns with tw. prefixes, plus
            // construction_code and site_id, sorted by construction first.
            sql.Append(" SELECT ");
            sql.Append("    tw.display_order ");
            sql.Append("    , tw.display_row_number ");
            sql.Append("    , tw.own_kyosai_keiyaku_code ");
            sql.Append("    , tw.row_type ");
            sql.Append("    , tw.own_company_name ");
            sql.Append("    , tw.kyosai_worker_code ");
            // Both name parts carry the tw. prefix, so the concatenation keeps reading
            // tw_working_history after the join. As in the plain query, a NULL part makes name
            // NULL.
            sql.Append("    , tw.last_name || ' ' || tw.first_name AS name ");
            sql.Append("    , tw.summary_stamps ");
            sql.Append("    , tw.first_company_name ");
            sql.Append("    , tw.row_number_monthly ");
            sql.Append("    , tw.row_number_1 ");
            sql.Append("    , tw.row_number_2 ");
            sql.Append("    , tw.input_type_monthly ");
            sql.Append("    , tw.construction_code ");
            // site_id is NULL for history rows without a matching construction, so callers must
            // accept a missing site.
            sql.Append("    , cnst.site_id ");
            sql.Append(" FROM ");
            sql.Append("    tw_working_history AS tw ");
            // This is the same three-key left join as in
            // GetWorkingHistoryForForm5ForRepresentative, with the same duplicate and NULL
            // behaviour.
            sql.Append("    LEFT OUTER JOIN tm_construction AS cnst ");
            sql.Append("        ON tw.kyosai_keiyaku_code = cnst.kyosai_keiyaku_code ");
            sql.Append("        AND tw.branch_code = cnst.branch_code ");
            sql.Append("        AND tw.construction_code = cnst.construction_code ");
            sql.Append(" ORDER BY ");
            // construction_code comes first in the sort so that the rows of each construction stay
            // together, each block ordered by display_order.
            sql.Append("    tw.construction_code ");
            sql.Append("    , tw.display_order ");

            return sql.ToString();
        }

        #endregion

        #region フォーム08

        /// <summary>
        /// 指定較管理情報取得用SQL
        /// </summary>
        /// <returns>指定較管理情報SQL</returns>
        public static string GetWorkingHistoryForForm6()
        {
            // 一時表作業履歴を検索取得
            StringBuilder sql = new StringBuilder();
            // Reads the row identity, company and summary columns only. No worker code, name or
            // date columns are selected.
            sql.Append(" SELECT ");
            sql.Append("  display_order ");
            sql.Append(" ,display_row_number ");
            sql.Append(" ,own_kyosai_keiyaku_code ");
            sql.Append(" ,row_type ");
            sql.Append(" ,own_company_name ");
            sql.Append(" ,summary_stamps ");
            sql.Append(" ,first_company_name ");
            sql.Append(" ,row_number_monthly ");
            sql.Append(" ,row_number_1 ");
            sql.Append(" ,row_number_2 ");
            sql.Append(" FROM tw_working_history ");
            // != 'N' drops the 'N' rows. It also drops rows whose row_type is NULL, because a
            // comparison with NULL is never true. GetWorkerListForInputForm5 keeps only 'N', so a
            // NULL row_type row appears in neither result.
            sql.Append(" WHERE row_type != 'N' ");
            sql.Append(" ORDER BY display_order ");

            return sql.ToString();
        }

        /// <summary>
        /// 指定較管理情報取得用SQL
        /// </summary>
        /// <returns>指定較管理情報SQL（代表者統合対応）</returns>
        public static string GetWorkingHistoryForForm6ForRepresentative()
        {
            // 一時表作業履歴を検索取得
            StringBuilder sql = new StringBuilder();
            // Join variant of GetWorkingHistoryForForm6: the same row filter, plus
            // construction_code and site_id, sorted by construction first.
            sql.Append(" SELECT ");
            sql.Append("    tw.display_order ");
            sql.Append("    , tw.display_row_number ");
            sql.Append("    , tw.own_kyosai_keiyaku_code ");
            sql.Append("    , tw.row_type ");
            sql.Append("    , tw.own_company_name ");
            sql.Append("    , tw.summary_stamps ");
            sql.Append("    , tw.first_company_name ");
            sql.Append("    , tw.row_number_monthly ");
            sql.Append("    , tw.row_number_1 ");
            sql.Append("    , tw.row_number_2 ");
            // construction_code comes from tw, so it is filled even where site_id is NULL for lack
            // of a construction match.
            sql.Append("    , tw.construction_code ");
            sql.Append("    , cnst.site_id ");
            sql.Append(" FROM ");
            sql.Append("    tw_working_history AS tw ");
            sql.Append("    LEFT OUTER JOIN tm_construction AS cnst ");
            sql.Append("        ON tw.kyosai_keiyaku_code = cnst.kyosai_keiyaku_code ");
            sql.Append("        AND tw.branch_code = cnst.branch_code ");
            sql.Append("        AND tw.construction_code = cnst.construction_code ");
            // The filter tests only tw.row_type. The left join itself removes no history rows, so
            // every row this WHERE keeps appears at least once.
            sql.Append(" WHERE ");
            sql.Append("    tw.row_type != 'N' ");
            sql.Append(" ORDER BY ");
            sql.Append("    tw.construction_code ");
            // Within each construction, rows keep display_order. Rows with a NULL
            // construction_code form one block, placed where the database sorts NULLs.
            sql.Append("    , tw.display_order ");

            return sql.ToString();
        }

        #endregion

        #region フォーム09-1

        /// <summary>
        /// 就労実績ヘッダー用SQL
        /// </summary>
        /// <returns>就労実績ヘッダー用SQL</returns>
        public static string GetWorkerReportHeader()
        {
            // Returns every column and every row of the header table. There is no WHERE or ORDER
            // BY, so if the table holds more than one row, their order is up to the database.
            // Because of SELECT *, the result columns follow the table definition, and a column
            // added to the table also appears here.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    * ");
            sql.Append(" FROM ");
            sql.Append("    tw_worker_report_header ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労実績明細用SQL
        /// </summary>
        /// <returns>就労実績明細用SQL</returns>
        public static string GetWorkerReportStatement()
        {
            // Detail rows are sorted by row_number so that they print in a stable sequence. Rows
            // with equal row_number have no defined order between them.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    * ");
            sql.Append(" FROM ");
            // All columns are read with SELECT *, so the caller must read them by name or accept
            // the table's column order.
            sql.Append("    tw_worker_report_statement ");
            sql.Append(" ORDER BY ");
            sql.Append("   row_number ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労実績フッター用SQL
        /// </summary>
        /// <returns>就労実績フッター用SQL</returns>
        public static string GetWorkerReportFooter()
        {
            // As with the header query, there is no filter and no sort: the caller gets whatever
            // the footer table holds, in the database's order.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    * ");
            sql.Append(" FROM ");
            sql.Append("    tw_worker_report_footer ");

            return sql.ToString();
        }

        #endregion

        #region フォーム09-2

        /// <summary>
        /// 就労実績ヘッダー用SQL
        /// </summary>
        /// <returns>就労実績ヘッダー用SQL</returns>
        public static string GetWorkerReportHeaderByConstruction()
        {
            // Per-construction counterpart of GetWorkerReportHeader. It reads a separate header
            // table, with the same unfiltered SELECT * and no sort.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     * ");
            sql.Append(" FROM ");
            sql.Append("     tw_worker_report_by_construction_header ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労実績明細用SQL
        /// </summary>
        /// <returns>就労実績明細用SQL</returns>
        public static string GetWorkerReportStatementByConstruction()
        {
            // Per-construction detail rows, with all columns, in row_number order.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     * ");
            sql.Append(" FROM ");
            // This table is also read by GetWorkerReportStatementByConstructionForRepresentative,
            // which instead returns one row per worker code.
            sql.Append("     tw_worker_report_by_construction_statement ");
            sql.Append(" ORDER BY ");
            sql.Append("     row_number ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労実績明細用SQL
        /// </summary>
        /// <returns>就労実績明細用SQL</returns>
        public static string GetWorkerReportStatementByConstructionForRepresentative()
        {
            // Selects a fixed column list instead of *, so code reading this result sees only
            // these nine columns, in this order, whatever else the table holds.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            // hash_code and the other columns outside the GROUP BY are not aggregated. For a
            // worker code that has several rows, which of those rows supplies these values is not
            // fixed by this statement.
            sql.Append("     hash_code , ");
            sql.Append("     row_number , ");
            sql.Append("     kyosai_keiyaku_code , ");
            sql.Append("     kyosai_worker_code , ");
            sql.Append("     last_name , ");
            sql.Append("     first_name , ");
            sql.Append("     employer_kyosai_keiyaku_code , ");
            sql.Append("     employer_kyosai_keiyaku_name , ");
            sql.Append("     worker_qr_image_path  ");
            sql.Append(" FROM ");
            sql.Append("     tw_worker_report_by_construction_statement ");
            sql.Append(" GROUP BY ");
            // Grouping by kyosai_worker_code returns each worker code once: three statement rows
            // for one worker code give one result row. Rows with a NULL worker code fall into a
            // single group together.
            sql.Append("     kyosai_worker_code ");
            sql.Append(" ORDER BY ");
            // The sort is applied after grouping, using the row_number value each group carries.
            // Worker codes therefore appear in the order of those picked row numbers.
            sql.Append("     row_number ");

            // Like the other methods, this builds the text afresh on each call and binds no
            // values.
            return sql.ToString();
        }

        #endregion
    }
}
