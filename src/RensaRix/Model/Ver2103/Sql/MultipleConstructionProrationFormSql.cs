/*
 * Builds the SQL text for the proration screen that splits one origination construction's monthly
 * stamp totals across several destination constructions. Every method is static, creates its own
 * StringBuilder, appends fixed fragments and returns the finished string, so no state is shared
 * between calls and nothing is executed here. The caller binds the named @ parameters and runs
 * each statement. The statements work as a chain: they read working-history totals and rows, save
 * and reload origination and destination rows, copy saved destinations into the tw_ work tables,
 * fill the per-worker stamp and result work tables, and record proration history. The date
 * functions used (strftime, DATETIME, IFNULL, SUBSTR) are SQLite ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2103.Sql
{
    /// <summary>
    /// 複数入力画面SQL
    /// </summary>
    public class MultipleConstructionProrationFormSql
    {
        /// <summary>
        /// 月報から合計印紙を取得するSQLを取得します。
        /// </summary>
        /// <returns>月報から合計印紙を取得するSQL</returns>
        public static string GetSqlTotalDaysFromWhMonthly()
        {
            // The query sums total_stamps for one origination construction and one cutoff date.
            // Because SUM runs without GROUP BY, it always returns exactly one row. When no
            // monthly row matches, total_stamps_sum comes back NULL rather than 0, so the reader
            // must treat NULL as zero.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    SUM(total_stamps) AS total_stamps_sum ");
            sql.Append(" FROM ");
            sql.Append("    tr_working_history_monthly ");
            sql.Append(" WHERE ");
            // The three @prorateOrigination parameters are matched against the monthly table's own
            // kyosai_keiyaku_code, branch_code and construction_code columns. Callers therefore
            // bind the origination construction's codes under these names, not under
            // @kyosaiKeiyakuCode and the like.
            sql.Append("    kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @prorateOriginationBranchCode ");
            sql.Append("    AND construction_code = @prorateOriginationConstructionCode ");
            // This cutoff-date filter is the only difference from
            // GetSqlTotalDaysFromWhMonthlyAllSpan. Removing it would turn this query into a sum
            // across every month of the construction.
            sql.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");

            return sql.ToString();
        }

        /// <summary>
        /// 月報から合計印紙数を取得するSQLを取得します。
        /// ※全期間取得する場合
        /// </summary>
        /// <returns>月報から合計印紙を取得するSQL</returns>
        public static string GetSqlTotalDaysFromWhMonthlyAllSpan()
        {
            // This builds the same single-row SUM as GetSqlTotalDaysFromWhMonthly but leaves out
            // the cutoff-date condition, so @workingYearMonthCutoffDate does not need to be bound.
            // As an example, monthly rows of 10 and 15 stamps for two different cutoff dates give
            // total_stamps_sum = 25. Empty input still yields one row holding NULL.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    SUM(total_stamps) AS total_stamps_sum ");
            sql.Append(" FROM ");
            sql.Append("    tr_working_history_monthly ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @prorateOriginationBranchCode ");
            // With no cutoff-date filter, the construction's rows for every cutoff date contribute
            // to the sum.
            sql.Append("    AND construction_code = @prorateOriginationConstructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 月報一覧を取得するSQLを取得する
        /// </summary>
        /// <returns>月報一覧を取得するSQL</returns>
        public static string GetSqlSelectWhMonthly()
        {
            // The column list and its order match the first columns of GetSqlWhDaily, which adds
            // only input_type_monthly at the end. This lets the same reader handle rows from
            // either source. Any column added here needs a matching change there.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , row_number ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , technician_id ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");
            sql.Append("    , input_type ");
            sql.Append("    , total_stamps ");
            sql.Append(" FROM ");
            sql.Append("    tr_working_history_monthly ");
            sql.Append(" WHERE ");
            // The filter selects one origination construction for one cutoff date. Rows of other
            // months or other constructions are never returned.
            sql.Append("    kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @prorateOriginationBranchCode ");
            sql.Append("    AND construction_code = @prorateOriginationConstructionCode ");
            sql.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sql.Append(" ORDER BY ");
            // The sort key reshapes only codes of exactly nine characters, inserting a space after
            // the first two. For example, AB1234567 sorts as "AB 1234567". Under the default
            // binary text comparison the space sorts below digits and letters, so a nine-character
            // code comes before longer codes that share its first two characters. Codes of any
            // other length sort unchanged.
            sql.Append("     CASE ");
            sql.Append("     WHEN LENGTH(kyosai_worker_code) = 9 ");
            sql.Append("       THEN SUBSTR(kyosai_worker_code, 1, 2) || ' ' || SUBSTR(kyosai_worker_code, 3) ");
            sql.Append("       ELSE kyosai_worker_code ");
            sql.Append("     END ");

            return sql.ToString();
        }

        /// <summary>
        /// 対象日集計を取得するSQLを取得する
        /// </summary>
        /// <param name="targetDayColumnList">日付を記載した日報カラムのリスト</param>
        /// <returns>対象日集計を取得するSQL</returns>
        public static string GetSqlWhDaily(List<int> targetDayColumnList)
        {
            // This builds the per-worker daily totals for only the requested day columns of
            // tr_working_history. It returns them in the same column order as
            // GetSqlSelectWhMonthly, followed by the monthly input_type of a matching row. Only
            // this method depends on its argument: each entry of targetDayColumnList is a day
            // number that is formatted into date_NN and date_NN_input_type column names.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    daily.kyosai_keiyaku_code ");
            sql.Append("    , daily.branch_code ");
            sql.Append("    , daily.construction_code ");
            sql.Append("    , daily.first_kyosai_keiyaku_code ");
            sql.Append("    , daily.first_branch_code ");
            sql.Append("    , daily.upper_kyosai_keiyaku_code ");
            sql.Append("    , daily.upper_branch_code ");
            sql.Append("    , daily.own_kyosai_keiyaku_code ");
            sql.Append("    , daily.own_branch_code ");
            sql.Append("    , daily.receiver_kyosai_keiyaku_code ");
            sql.Append("    , daily.receiver_branch_code ");
            sql.Append("    , daily.reporter_kyosai_keiyaku_code ");
            sql.Append("    , daily.reporter_branch_code ");
            // The cutoff date is taken from the parameter rather than from the daily row. This
            // keeps the column present and uniform so the output lines up with the monthly select.
            sql.Append("    , @workingYearMonthCutoffDate AS working_year_month_cutoff_date ");

	        // 日報のrow_numberをそのまま使用
            sql.Append("    , daily.row_number ");

            sql.Append("    , daily.kyosai_worker_code ");
            sql.Append("    , daily.technician_id ");
            sql.Append("    , daily.last_name ");
            sql.Append("    , daily.first_name ");

            // 入力区分
            sql.Append("    , CASE ");
            sql.Append("        WHEN ");
            // The loop turns the day list into one OR chain inside the WHEN. For example, days 5
            // and 12 produce "date_05_input_type = '2' OR date_12_input_type = '2'".
            for (int i = 0; i < targetDayColumnList.Count; i++)
            {
                // Placeholder {0:D2} pads the day to two digits, so 5 becomes 05 and 12 stays 12.
                // Placeholder {1} is empty for the first entry and OR for each later entry, so the
                // chain never starts with a dangling OR.
                sql.Append(string.Format("            {1} date_{0:D2}_input_type = '2' ", targetDayColumnList[i], (i == 0) ? "" : "OR"));
            }
            // The result is '1' when any listed day's input-type column equals '2', and '0'
            // otherwise. A NULL input type makes its comparison not true, so a day with NULL
            // counts as not matching.
            sql.Append("            THEN '1' ");
            sql.Append("        ELSE '0' ");
            sql.Append("        END AS input_type ");

            // 指定日から合計印紙を取得
            for (int i = 0; i < targetDayColumnList.Count; i++)
            {
                // The first entry gets a leading comma that separates it from input_type, and each
                // later entry gets a plus. Days 5 and 12 therefore give ", COALESCE(date_05, 0) +
                // COALESCE(date_12, 0)". A daily value of 3 on day 5 and NULL on day 12 gives
                // total_stamps = 3.
                sql.Append(string.Format("            {1} COALESCE(date_{0:D2}, 0) ", targetDayColumnList[i], (i == 0) ? "," : "+"));
            }
            // Both the WHEN chain and the sum are built only from targetDayColumnList. The list
            // must therefore hold at least one day for the statement to be complete SQL.
            sql.Append("              AS total_stamps ");

            // 月報の入力区分を取得（対象日で、つなぎ合わせるため）
            // ※但し、日報にタブレット入力データがあることが前提
            // ⇒上記理由から、対象の日で【タブレット入力】がない場合には、
            //    月報には対象のデータはないと判定しているので、
            //    [入力区分]の制御より入力日が【NULL】には絶対ならないと思われる。
            sql.Append("    , monthly.input_type AS input_type_monthly ");
            sql.Append(" FROM ");
            // Daily rows are the driving side of the join. Every daily row that passes the WHERE
            // filter is returned whether or not a monthly row matches it.
            sql.Append("    tr_working_history AS daily ");

            // 月報（在職者）と
            // 日報のタブレット入力データのみとなっている場合には、指定日から取得する
            sql.Append("    LEFT JOIN tr_working_history_monthly AS monthly ");
            // The join pairs daily and monthly rows on the construction codes, all ten hierarchy
            // code columns and the worker code. If more than one monthly row matches a daily row,
            // that daily row appears once per match.
            sql.Append("        ON daily.kyosai_keiyaku_code = monthly.kyosai_keiyaku_code ");
            sql.Append("        AND daily.branch_code = monthly.branch_code ");
            sql.Append("        AND daily.construction_code = monthly.construction_code ");
            sql.Append("        AND daily.first_kyosai_keiyaku_code = monthly.first_kyosai_keiyaku_code ");
            sql.Append("        AND daily.first_branch_code = monthly.first_branch_code ");
            sql.Append("        AND daily.upper_kyosai_keiyaku_code = monthly.upper_kyosai_keiyaku_code ");
            sql.Append("        AND daily.upper_branch_code = monthly.upper_branch_code ");
            sql.Append("        AND daily.own_kyosai_keiyaku_code = monthly.own_kyosai_keiyaku_code ");
            sql.Append("        AND daily.own_branch_code = monthly.own_branch_code ");
            sql.Append("        AND daily.receiver_kyosai_keiyaku_code = monthly.receiver_kyosai_keiyaku_code ");
            sql.Append("        AND daily.receiver_branch_code = monthly.receiver_branch_code ");
            sql.Append("        AND daily.reporter_kyosai_keiyaku_code = monthly.reporter_kyosai_keiyaku_code ");
            sql.Append("        AND daily.reporter_branch_code = monthly.reporter_branch_code ");
            sql.Append("        AND daily.kyosai_worker_code = monthly.kyosai_worker_code ");
            // The cutoff-date condition sits in the ON clause, so an unmatched daily row survives
            // with input_type_monthly as NULL. Moving it into WHERE would drop those daily rows.
            sql.Append("        AND monthly.working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sql.Append(" WHERE ");
            // Daily rows are filtered by the origination construction codes and by
            // working_year_month. The monthly side is filtered by the cutoff date, so both
            // @workingYearMonth and @workingYearMonthCutoffDate must be bound.
            sql.Append("    daily.kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND daily.branch_code = @prorateOriginationBranchCode ");
            sql.Append("    AND daily.construction_code = @prorateOriginationConstructionCode ");
            sql.Append("    AND daily.working_year_month = @workingYearMonth ");
            sql.Append(" ORDER BY ");
            sql.Append("     CASE ");
            // This uses the same nine-character sort key as GetSqlSelectWhMonthly. The daily
            // result therefore comes back in the same worker order as the monthly list.
            sql.Append("     WHEN LENGTH(daily.kyosai_worker_code) = 9 ");
            sql.Append("       THEN SUBSTR(daily.kyosai_worker_code, 1, 2) || ' ' || SUBSTR(daily.kyosai_worker_code, 3) ");
            sql.Append("       ELSE daily.kyosai_worker_code ");
            sql.Append("     END ");
            
            return sql.ToString();
        }

        /// <summary>
        /// 月報調整日数を取得するSQLを取得します。
        /// </summary>
        /// <returns>月報調整日数を取得するSQL</returns>
        public static string GetSqlWhMonthlyAdjustmentDays()
        {
            // The query returns the worker rows of one construction and cutoff date that have a
            // nonzero adjustment_days. Each row carries the full hierarchy key and worker code, so
            // the caller can match it back to a worker row.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , adjustment_days ");
            sql.Append(" FROM ");
            sql.Append("    tr_working_history_monthly ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @prorateOriginationBranchCode ");
            sql.Append("    AND construction_code = @prorateOriginationConstructionCode ");
            sql.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            // A NULL adjustment_days is excluded as well, because NULL <> 0 does not evaluate to
            // true.
            sql.Append("    AND adjustment_days <> 0 ");

            return sql.ToString();
        }

        /// <summary>
        /// 工事情報テーブル(TM_CONSTRUCTION)の現場IDを
        /// 更新するSQLを取得する
        /// </summary>
        /// <returns>工事情報テーブル(TM_CONSTRUCTION)の現場IDを
        /// 更新するSQL</returns>
        public static string GetSqlUpdateTmConstruction()
        {
            // The statement updates the site id and its sub number on one construction row. The
            // construction is identified by @kyosaiKeiyakuCode, @branchCode and @constructionCode
            // rather than by the prorateOrigination names used by most other methods here. If no
            // row matches, nothing is changed and no error is raised.
            StringBuilder sql = new StringBuilder();

            sql.Append(" UPDATE tm_construction ");
            sql.Append(" SET ");
            sql.Append("    site_id = @siteId ");
            sql.Append("    , site_id_sub_number = @siteIdSubNumber ");
            // updated_at is written as 14-digit text, year, month, day, hour, minute and second,
            // taken from the local clock of the process running SQLite. It is not a bound value.
            sql.Append("    , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , updated_user = @updatedUser ");

            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成元証紙貼付保管状況一時保存テーブルの削除SQL取得します。
        /// </summary>
        /// <returns>作成元証紙貼付保管状況一時保存テーブルの削除SQL</returns>
        public static string GetSqlDeleteOriginationConstructionSave()
        {
            // The statement deletes saved origination rows matching the three origination codes.
            // There is no cutoff-date condition, so rows for every cutoff date of that
            // construction are removed together.
            StringBuilder sql = new StringBuilder();

            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tr_prorate_origination_construction_save ");
            sql.Append(" WHERE ");
            sql.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sql.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成元証紙貼付保管状況一時保存テーブルの登録SQLを取得します。
        /// </summary>
        /// <returns>作成元証紙貼付保管状況一時保存テーブルの登録SQL</returns>
        public static string GetSqlInsertOriginationConstructionSave()
        {
            // The statement inserts one saved origination row. prorate_type is not in the column
            // list, so the new row gets the table's default for that column.
            // GetSqlCountOriginationConstructionSave later reads it back.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT ");
            sql.Append(" INTO tr_prorate_origination_construction_save( ");
            sql.Append("    prorate_origination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_origination_branch_code ");
            sql.Append("    , prorate_origination_construction_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , prorate_origination_construction_name ");
            sql.Append("    , site_id ");
            sql.Append("    , total_days ");
            sql.Append("    , registered_at ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    , @prorateOriginationBranchCode ");
            sql.Append("    , @prorateOriginationConstructionCode ");
            sql.Append("    , @workingYearMonthCutoffDate ");
            sql.Append("    , @prorateOriginationConstructionName ");
            sql.Append("    , @siteId ");
            sql.Append("    , @totalDays ");
            // registered_at uses the same 14-digit local timestamp format as updated_at in
            // GetSqlUpdateTmConstruction.
            sql.Append("    , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成元証紙貼付保管状況一時保存テーブルのデータ取得SQL取得します。
        /// </summary>
        /// <returns>作成元証紙貼付保管状況一時保存テーブルのデータ取得SQL</returns>
        public static string GetSqlCountOriginationConstructionSave()
        {
            // Despite its name, the query returns the saved rows themselves rather than a count,
            // so a caller can count them or read them. With no cutoff-date filter, one
            // construction can yield rows for several cutoff dates.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    prorate_origination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_origination_branch_code ");
            sql.Append("    , prorate_origination_construction_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , prorate_type ");
            sql.Append("    , prorate_origination_construction_name ");
            sql.Append("    , site_id ");
            sql.Append("    , total_days ");
            sql.Append("    , registered_at ");
            sql.Append(" FROM ");
            sql.Append("    tr_prorate_origination_construction_save ");
            sql.Append(" WHERE ");
            sql.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sql.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成先証紙貼付保管状況一時保存テーブルの削除SQLを取得します。
        /// </summary>
        /// <returns>作成先証紙貼付保管状況一時保存テーブルの削除SQL</returns>
        public static string GetSqlDeleteTrDestinationConstructionSave()
        {
            // The statement removes every saved destination row for one origination construction
            // in one statement, whatever the destination or cutoff date.
            StringBuilder sql = new StringBuilder();

            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tr_prorate_destination_construction_save ");
            sql.Append(" WHERE ");
            sql.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sql.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// グリッド情報から作成先証紙貼付保管状況一時保存テーブルの登録SQLを取得する
        /// </summary>
        /// <returns>作成先証紙貼付保管状況一時保存テーブルの登録SQL</returns>
        public static string GetSqlInsertTrDestinationConstructionSaveFromGrid()
        {
            // The statement inserts one saved destination row, with its values bound once per grid
            // row by the caller. The 16 listed columns and the 16 parameters pair by position, so
            // the two lists must be changed together.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT ");
            sql.Append(" INTO tr_prorate_destination_construction_save( ");
            sql.Append("    row_number ");
            sql.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_origination_branch_code ");
            sql.Append("    , prorate_origination_construction_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_destination_branch_code ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_name ");
            sql.Append("    , prorate_destination_construction_code ");
            sql.Append("    , prorate_destination_construction_name ");
            sql.Append("    , prorate_destination_application_construction_code ");
            sql.Append("    , construction_starting_date ");
            sql.Append("    , construction_completion_date ");
            sql.Append("    , prorate_ratio ");
            sql.Append("    , input_prorate_stamps ");
            sql.Append("    , display_order ");
            sql.Append(") ");
            sql.Append(" VALUES ( ");
            sql.Append("    @rowNumber ");
            sql.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    , @prorateOriginationBranchCode ");
            sql.Append("    , @prorateOriginationConstructionCode ");
            sql.Append("    , @workingYearMonthCutoffDate ");
            sql.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sql.Append("    , @prorateDestinationBranchCode ");
            sql.Append("    , @prorateDestinationKyosaiKeiyakuName ");
            sql.Append("    , @prorateDestinationConstructionCode ");
            sql.Append("    , @prorateDestinationConstructionName ");
            sql.Append("    , @prorateDestinationApplicationConstructionCode ");
            sql.Append("    , @constructionStartingDate ");
            sql.Append("    , @constructionCompletionDate ");
            sql.Append("    , @prorateRatio ");
            sql.Append("    , @inputProrateStamps ");
            sql.Append("    , @displayOrder ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成先証紙貼付保管状況一時テーブルの全件削除するSQLを取得する
        /// </summary>
        /// <returns>作成先証紙貼付保管状況一時テーブルの全件削除するSQL</returns>
        public static string GetSqlDeleteAllTwDestinationConstructionTemp()
        {
            // With no WHERE clause, this empties the whole destination work table, not just the
            // rows of one origination construction.
            StringBuilder sql = new StringBuilder();

            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tw_prorate_destination_construction ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成先証紙貼付保管状況一時テーブルの更新するSQLを取得する
        /// </summary>
        /// <returns>作成先証紙貼付保管状況一時テーブルの更新するSQL</returns>
        public static string GetSqlUpdateTwDestinationConstructionTemp()
        {
            // The statement updates only the three grid-editable values, ratio, input stamps and
            // display order, of one work row. The row is identified by the origination and
            // destination code triplets.
            StringBuilder sql = new StringBuilder();

            sql.Append(" UPDATE tw_prorate_destination_construction ");
            sql.Append(" SET ");
            sql.Append("    prorate_ratio = @prorateRatio ");
            sql.Append("    , input_prorate_stamps = @inputProrateStamps ");
            sql.Append("    , display_order = @displayOrder ");
            sql.Append(" WHERE ");
            sql.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sql.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");
            sql.Append("    AND prorate_destination_kyosai_keiyaku_code = @prorateDestinationKyosaiKeiyakuCode ");
            sql.Append("    AND prorate_destination_branch_code = @prorateDestinationBranchCode ");
            // If no work row matches all six codes, the update changes zero rows and raises no
            // error.
            sql.Append("    AND prorate_destination_construction_code = @prorateDestinationConstructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成先証紙貼付保管状況一時テーブルに
        /// 作成先証紙貼付保管状況一時保存テーブルのデータを登録するSQLを取得する
        /// </summary>
        /// <returns>作成先証紙貼付保管状況一時テーブルに
        /// 作成先証紙貼付保管状況一時保存テーブルのデータを登録するSQL</returns>
        public static string GetSqlInsertTwDestinationConstructionTempFromSave()
        {
            // The INSERT has no column list, so the selected columns fill the work table strictly
            // by position. The 15 expressions here must stay in the same order and count as the
            // columns of tw_prorate_destination_construction.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT ");
            sql.Append(" INTO tw_prorate_destination_construction ");
            sql.Append(" SELECT ");
            // working_year_month_cutoff_date, which the save table holds, is not copied, so the
            // work rows carry no cutoff date.
            sql.Append("    row_number ");

            // 連動してワークデータを変更するので、検索条件のみ、作成元に置き換えて取得
            sql.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_origination_branch_code ");
            sql.Append("    , prorate_origination_construction_code ");

            sql.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_destination_branch_code ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_name ");
            sql.Append("    , prorate_destination_construction_code ");
            sql.Append("    , prorate_destination_construction_name ");
            sql.Append("    , prorate_destination_application_construction_code ");
            sql.Append("    , construction_starting_date ");
            sql.Append("    , construction_completion_date ");
            sql.Append("    , prorate_ratio ");
            sql.Append("    , input_prorate_stamps ");
            sql.Append("    , display_order ");
            sql.Append(" FROM ");
            sql.Append("    tr_prorate_destination_construction_save ");
            sql.Append(" WHERE ");
            // Every saved destination of the origination construction is copied, whatever cutoff
            // date it was saved under.
            sql.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sql.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成先証紙貼付保管状況一時テーブルのSQLを取得する
        /// </summary>
        /// <returns>作成先証紙貼付保管状況一時テーブルのSQL</returns>
        public static string GetSqlSelectTwDestinationConstructionTemp()
        {
            // The query reads all destination work rows for the grid. It has no filter, so it
            // relies on the work table holding only one origination's rows at a time.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    row_number ");
            sql.Append("    , prorate_destination_branch_code ");
            sql.Append("    , prorate_destination_construction_code ");
            sql.Append("    , prorate_destination_construction_name ");
            sql.Append("    , construction_starting_date ");
            sql.Append("    , construction_completion_date ");
            sql.Append("    , prorate_ratio ");
            sql.Append("    , input_prorate_stamps ");
            sql.Append("    , display_order ");
            sql.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_origination_branch_code ");
            sql.Append("    , prorate_origination_construction_code ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_name ");
            sql.Append("    , CASE ");
            // IFNULL maps a NULL application code to an empty string, so NULL and empty are
            // handled alike. Both fall back to the destination construction code: NULL or empty
            // gives the construction code, while a non-empty value is returned as it is.
            sql.Append("          WHEN IFNULL(prorate_destination_application_construction_code, '') = '' ");
            sql.Append("              THEN prorate_destination_construction_code ");
            sql.Append("              ELSE prorate_destination_application_construction_code ");
            sql.Append("      END AS prorate_destination_application_construction_code ");
            sql.Append(" FROM ");
            sql.Append("    tw_prorate_destination_construction ");
            sql.Append(" ORDER BY ");
            // display_orderがnullは表示順未登録なので、後ろに表示したいため、10000をつける
            sql.Append("    CASE WHEN display_order IS NULL THEN 10000 ELSE display_order END ");
            // Rows with the same effective display order are ordered by origination branch and
            // construction code, which gives a stable order among rows not yet ordered. The 10000
            // substitute only places them last while stored display_order values stay below it.
            sql.Append("    , prorate_origination_branch_code ");
            sql.Append("    , prorate_origination_construction_code ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成先証紙貼付保管状況一時テーブルに登録するSQLを取得する
        /// </summary>
        /// <returns>作成先証紙貼付保管状況一時テーブルに登録するSQL</returns>
        public static string GetSqlInsertTwDestinationConstructionTemp()
        {
            // The statement inserts one destination work row without prorate_ratio,
            // input_prorate_stamps or display_order. Those values come from the table defaults,
            // and a NULL display_order makes the row sort last in GetSqlSelectWhMonthly's
            // companion select, GetSqlSelectTwDestinationConstructionTemp, until
            // GetSqlUpdateTwDestinationConstructionTemp sets them.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT ");
            sql.Append(" INTO tw_prorate_destination_construction( ");
            sql.Append("    row_number ");
            sql.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_origination_branch_code ");
            sql.Append("    , prorate_origination_construction_code ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_destination_branch_code ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_name ");
            sql.Append("    , prorate_destination_construction_code ");
            sql.Append("    , prorate_destination_construction_name ");
            sql.Append("    , prorate_destination_application_construction_code ");
            sql.Append("    , construction_starting_date ");
            sql.Append("    , construction_completion_date ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @rowNumber ");
            sql.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    , @prorateOriginationBranchCode ");
            sql.Append("    , @prorateOriginationConstructionCode ");
            sql.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sql.Append("    , @prorateDestinationBranchCode ");
            sql.Append("    , @prorateDestinationKyosaiKeiyakuName ");
            sql.Append("    , @prorateDestinationConstructionCode ");
            sql.Append("    , @prorateDestinationConstructionName ");
            sql.Append("    , @prorateDestinationApplicationConstructionCode ");
            sql.Append("    , @constructionStartingDate ");
            sql.Append("    , @constructionCompletionDate ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成先証紙貼付保管状況一時テーブルから削除するSQLを取得する
        /// </summary>
        /// <returns>作成先証紙貼付保管状況一時テーブルから削除するSQL</returns>
        public static string GetSqlDeleteTwDestinationConstructionTemp()
        {
            // The statement removes one destination work row identified by the same six codes used
            // by the update. Other destinations of the same origination are left in place.
            StringBuilder sql = new StringBuilder();

            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tw_prorate_destination_construction ");
            sql.Append(" WHERE ");
            sql.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sql.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");
            sql.Append("    AND prorate_destination_kyosai_keiyaku_code = @prorateDestinationKyosaiKeiyakuCode ");
            sql.Append("    AND prorate_destination_branch_code = @prorateDestinationBranchCode ");
            sql.Append("    AND prorate_destination_construction_code = @prorateDestinationConstructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成元共済ごとの証紙貼付保管状況ワークテーブルの全件削除SQLを取得する
        /// </summary>
        /// <returns>作成元共済ごとの証紙貼付保管状況ワークテーブルの全件削除SQL</returns>
        public static string GetSqlDeletetAllOriginationKyosaiWorkerStamps()
        {
            // With no WHERE clause, this clears every row of the per-worker stamp work table
            // before it is refilled.
            StringBuilder sql = new StringBuilder();

            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tw_prorate_origination_kyosai_worker_stamps ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成元共済ごとの証紙貼付保管状況ワークテーブルに登録するSQLを取得する
        /// </summary>
        /// <returns>作成元共済ごとの証紙貼付保管状況ワークテーブルに登録するSQL</returns>
        public static string GetSqlInsertOriginationKyosaiWorkerStamps()
        {
            // The statement inserts one per-worker stamp row for one destination. The 29 columns
            // and 29 parameters pair by position. The worker columns mirror GetSqlWhDaily's
            // output, and seq_number and the destination codes are added by the caller.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT ");
            sql.Append(" INTO tw_prorate_origination_kyosai_worker_stamps( ");
            sql.Append("    seq_number ");
            sql.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_origination_branch_code ");
            sql.Append("    , prorate_origination_construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , row_number ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_destination_branch_code ");
            sql.Append("    , prorate_destination_construction_code ");
            sql.Append("    , technician_id ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");

            // These four columns sit between the worker name and total_stamps in the column list,
            // the VALUES list and both select methods. All four places must stay in step.
            sql.Append("    , first_ccus_company_id ");
            sql.Append("    , own_ccus_company_id ");
            sql.Append("    , business_consign_flg ");
            sql.Append("    , ccus_import_flg ");

            sql.Append("    , total_stamps ");

            // input_type_monthly carries the value GetSqlWhDaily returns from the monthly join.
            // That value is NULL for a daily row that had no monthly match.
            sql.Append("    , input_type_monthly ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @seqNumber ");
            sql.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    , @prorateOriginationBranchCode ");
            sql.Append("    , @prorateOriginationConstructionCode ");
            sql.Append("    , @firstKyosaiKeiyakuCode ");
            sql.Append("    , @firstBranchCode ");
            sql.Append("    , @upperKyosaiKeiyakuCode ");
            sql.Append("    , @upperBranchCode ");
            sql.Append("    , @ownKyosaiKeiyakuCode ");
            sql.Append("    , @ownBranchCode ");
            sql.Append("    , @receiverKyosaiKeiyakuCode ");
            sql.Append("    , @receiverBranchCode ");
            sql.Append("    , @reporterKyosaiKeiyakuCode ");
            sql.Append("    , @reporterBranchCode ");
            sql.Append("    , @workingYearMonthCutoffDate ");
            sql.Append("    , @rowNumber ");
            sql.Append("    , @kyosaiWorkerCode ");
            sql.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sql.Append("    , @prorateDestinationBranchCode ");
            sql.Append("    , @prorateDestinationConstructionCode ");
            sql.Append("    , @technicianId ");
            sql.Append("    , @lastName ");
            sql.Append("    , @firstName ");

            // These two fragments have no trailing space, but each following fragment begins with
            // spaces, so the parameter names still stay separate once concatenated.
            sql.Append("    , @firstCcusCompanyId");
            sql.Append("    , @ownCcusCompanyId");
            sql.Append("    , @businessConsignFlg ");
            sql.Append("    , @ccusImportFlg ");

            sql.Append("    , @totalStamps ");

            sql.Append("    , @inputTypeMonthly ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成元共済ごとの証紙貼付保管状況ワークテーブルから取得するSQLを取得する
        /// </summary>
        /// <returns>作成元共済ごとの証紙貼付保管状況ワークテーブルから取得するSQL</returns>
        public static string GetSqlSelectOriginationKyosaiWorkerStamps()
        {
            // The query reads every per-worker stamp work row, with no filter, in seq_number
            // order. The result is therefore ordered by whatever sequence the caller assigned at
            // insert time.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    seq_number ");
            sql.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_origination_branch_code ");
            sql.Append("    , prorate_origination_construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , row_number ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_destination_branch_code ");
            sql.Append("    , prorate_destination_construction_code ");
            sql.Append("    , technician_id ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");

            sql.Append("    , first_ccus_company_id ");
            sql.Append("    , own_ccus_company_id ");
            sql.Append("    , business_consign_flg ");
            sql.Append("    , ccus_import_flg ");

            sql.Append("    , total_stamps ");

            sql.Append("    , input_type_monthly ");
            sql.Append(" FROM ");
            sql.Append("    tw_prorate_origination_kyosai_worker_stamps ");
            sql.Append(" ORDER BY ");
            sql.Append("    seq_number ");

            return sql.ToString();
        }

        /// <summary>
        /// 作成元共済ごとの証紙貼付保管状況ワークテーブルから取得するSQLを取得する(WK2用)
        /// 作成元共済ごとの按分証紙集計値をワークテーブルに登録する入力チェック用
        /// </summary>
        /// <returns>作成元共済ごとの証紙貼付保管状況ワークテーブルから取得するSQL</returns>
        public static string GetSqlSelectOriginationKyosaiWorkerStampsWk2()
        {
            // The query returns the same 29 columns in the same order as
            // GetSqlSelectOriginationKyosaiWorkerStamps, but from the _wk2 table. One row reader
            // can therefore serve both.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    seq_number ");
            sql.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_origination_branch_code ");
            sql.Append("    , prorate_origination_construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , row_number ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_destination_branch_code ");
            sql.Append("    , prorate_destination_construction_code ");
            sql.Append("    , technician_id ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");

            sql.Append("    , first_ccus_company_id ");
            sql.Append("    , own_ccus_company_id ");
            sql.Append("    , business_consign_flg ");
            sql.Append("    , ccus_import_flg ");

            sql.Append("    , total_stamps ");

            sql.Append("    , input_type_monthly ");
            sql.Append(" FROM ");
            sql.Append("    tw_prorate_origination_kyosai_worker_stamps_wk2 ");
            sql.Append(" ORDER BY ");
            sql.Append("    seq_number ");

            return sql.ToString();
        }

        /// <summary>
        /// 按分証紙一時テーブルの全件削除SQLを取得する
        /// </summary>
        /// <returns>按分証紙一時テーブルの全件削除SQL</returns>
        public static string GetSqlDeleteAllProrateResult()
        {
            // With no WHERE clause, this clears every row of the proration result work table.
            StringBuilder sql = new StringBuilder();

            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tw_prorate_result ");

            return sql.ToString();
        }

        /// <summary>
        /// 按分証紙一時テーブルに登録するSQLを取得する
        /// </summary>
        /// <returns>按分証紙一時テーブルに登録するSQL</returns>
        public static string GetSqlInsertProrateResult()
        {
            // The statement inserts one proration result row with the same 29-column shape as the
            // per-worker stamp insert. The only difference is that prorate_result_stamps takes the
            // place of total_stamps.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT ");
            sql.Append(" INTO tw_prorate_result( ");
            sql.Append("    seq_number ");
            sql.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_origination_branch_code ");
            sql.Append("    , prorate_origination_construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , row_number ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("    , prorate_destination_branch_code ");
            sql.Append("    , prorate_destination_construction_code ");
            sql.Append("    , technician_id ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");

            sql.Append("    , first_ccus_company_id ");
            sql.Append("    , own_ccus_company_id ");
            sql.Append("    , business_consign_flg ");
            sql.Append("    , ccus_import_flg ");

            // This holds the stamps assigned to the destination. Its value is bound from
            // @prorateResultStamps, not @totalStamps.
            sql.Append("    , prorate_result_stamps ");

            sql.Append("    , input_type_monthly ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @seqNumber ");
            sql.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    , @prorateOriginationBranchCode ");
            sql.Append("    , @prorateOriginationConstructionCode ");
            sql.Append("    , @firstKyosaiKeiyakuCode ");
            sql.Append("    , @firstBranchCode ");
            sql.Append("    , @upperKyosaiKeiyakuCode ");
            sql.Append("    , @upperBranchCode ");
            sql.Append("    , @ownKyosaiKeiyakuCode ");
            sql.Append("    , @ownBranchCode ");
            sql.Append("    , @receiverKyosaiKeiyakuCode ");
            sql.Append("    , @receiverBranchCode ");
            sql.Append("    , @reporterKyosaiKeiyakuCode ");
            sql.Append("    , @reporterBranchCode ");
            sql.Append("    , @workingYearMonthCutoffDate ");
            sql.Append("    , @rowNumber ");
            sql.Append("    , @kyosaiWorkerCode ");
            sql.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sql.Append("    , @prorateDestinationBranchCode ");
            sql.Append("    , @prorateDestinationConstructionCode ");
            sql.Append("    , @technicianId ");
            sql.Append("    , @lastName ");
            sql.Append("    , @firstName ");

            sql.Append("    , @firstCcusCompanyId ");
            sql.Append("    , @ownCcusCompanyId ");
            sql.Append("    , @businessConsignFlg ");
            sql.Append("    , @ccusImportFlg ");

            sql.Append("    , @prorateResultStamps ");

            sql.Append("    , @inputTypeMonthly ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 証紙按分入力回数テーブルに登録するSQLを取得する
        /// </summary>
        /// <returns>証紙按分入力回数テーブルに登録するSQL</returns>
        public static string GetSqlInsertProrateHistory()
        {
            // The statement inserts one history row for a construction and cutoff date.
            // registered_at is filled with the same 14-digit local timestamp, and number_of_times
            // is stored exactly as bound.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT ");
            sql.Append(" INTO tr_prorate_history( ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , prorate_type ");
            sql.Append("    , number_of_times ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @kyosaiKeiyakuCode ");
            sql.Append("    , @branchCode ");
            sql.Append("    , @constructionCode ");
            sql.Append("    , @workingYearMonthCutoffDate ");
            sql.Append("    , @prorateType ");
            sql.Append("    , @numberOfTimes ");
            sql.Append("    , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("    , @registeredUser ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 証紙按分入力回数テーブルのSQLを取得する
        /// </summary>
        /// <returns>証紙按分入力回数テーブルのSQL</returns>
        public static string GetSqlSelectProrateHistory()
        {
            // The query reads back the history rows written by GetSqlInsertProrateHistory. It
            // binds the same four key columns under the @prorateOrigination names rather than the
            // @kyosaiKeiyakuCode names used by the insert, so callers bind different names for the
            // same values.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , prorate_type ");
            sql.Append("    , number_of_times ");
            sql.Append(" FROM ");
            sql.Append("    tr_prorate_history ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @prorateOriginationBranchCode ");
            sql.Append("    AND construction_code = @prorateOriginationConstructionCode ");
            sql.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");

            return sql.ToString();
        }

        /// <summary>
        /// 月報（在職者）データテーブルのデータを取得するSQLを取得する
        /// </summary>
        /// <returns>月報（在職者）データテーブルのデータを取得するSQL</returns>
        public static string GetSqlSelectWorkingHistoryMonthly()
        {
            // The query returns every monthly row of one construction for all cutoff dates,
            // including the three additional text columns. It has no ORDER BY, so row order is
            // whatever SQLite returns and must not be relied on.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month_cutoff_date ");
            sql.Append("    , row_number ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , technician_id ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");
            sql.Append("    , input_type ");
            sql.Append("    , total_stamps ");
            sql.Append("    , additional_text_01 ");
            sql.Append("    , additional_text_02 ");
            sql.Append("    , additional_text_03 ");
            sql.Append(" FROM ");
            sql.Append("    tr_working_history_monthly ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 工事情報取得SQLを取得します。
        /// </summary>
        /// <returns>工事情報取得SQL</returns>
        public static string GetSqlSearchConstruction()
        {
            // The query returns one construction row together with its classification descriptions
            // and company data. It is keyed by @kyosaiKeiyakuCode, @branchCode and
            // @constructionCode.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("     construction.kyosai_keiyaku_code ");
            sql.Append("     , construction.branch_code ");
            sql.Append("     , company.kyosai_keiyaku_name ");
            sql.Append("     , construction.construction_code ");
            sql.Append("     , construction.construction_name ");
            sql.Append("     , construction.construction_name_alias ");
            sql.Append("     , construction.business_code ");
            sql.Append("     , construction.branch_business_code ");
            sql.Append("     , construction.owner_name ");
            sql.Append("     , construction.contractor_name ");
            sql.Append("     , construction.contractor_type ");
            sql.Append("     , construction.report_type ");
            sql.Append("     , construction.construction_starting_date ");
            sql.Append("     , construction.construction_completion_date ");
            sql.Append("     , construction.cutoff_date ");

            // Both descriptions come from tm_classification through separate aliases. This lets
            // one table supply names for two different code columns of the same row.
            sql.Append("     , class1.class_name AS report_type_description ");
            sql.Append("     , class2.class_name AS data_type_description ");

            sql.Append("     , construction.record_status ");
            sql.Append("     , construction.construction_status ");
            sql.Append("     , construction.electronic_application_status ");
            sql.Append("     , construction.site_id ");
            sql.Append("     , construction.jv_name ");
            sql.Append("     , construction.additional_text_01 ");
            sql.Append("     , construction.additional_text_02 ");
            sql.Append("     , construction.additional_text_03 ");
            sql.Append("     , company.company_name_alias ");
            // The alias keeps this construction column apart from company.company_name_alias
            // above. The same applies to branch_business_code_OF_COMPANY below, because the two
            // source columns would otherwise share one result name.
            sql.Append("     , construction.company_name_alias as construction_company_name_alias ");
            sql.Append("     , construction.post_code ");
            sql.Append("     , construction.prefecture ");
            sql.Append("     , construction.address_1 ");
            sql.Append("     , construction.address_2 ");
            sql.Append("     , construction.address_3 ");
            sql.Append("     , construction.tel ");
            sql.Append("     , construction.fax ");
            sql.Append("     , construction.contact_mail_address ");
            sql.Append("     , construction.contact_department ");
            sql.Append("     , construction.contact_position ");
            sql.Append("     , construction.contact_person_name ");
            sql.Append("     , company.branch_business_code as branch_business_code_OF_COMPANY ");
            sql.Append("     , construction.jv_status ");
            sql.Append("     , construction.site_id_sub_number ");
            sql.Append("     , construction.designated_format_import_status ");
            sql.Append("     , construction.prime_first_batch_csv_import_status ");
            sql.Append("     , construction.multiple_construction_aggregation_status ");
            sql.Append("     , construction.application_construction_code ");
            sql.Append(" FROM ");
            sql.Append("     tm_construction AS construction ");

            // 工事報告区分名称
            sql.Append(" LEFT OUTER JOIN tm_classification AS class1 ");
            // The category literal sits in the ON clause, so a construction whose report_type has
            // no classification row is still returned with a NULL description. If the
            // classification table held duplicate category and code pairs, the construction row
            // would repeat.
            sql.Append("     ON class1.category_code = 'report_type' ");
            sql.Append("     AND construction.report_type = class1.class_code ");

            // 工事データ種別名称
            sql.Append(" LEFT OUTER JOIN tm_classification AS class2 ");
            sql.Append("     ON class2.category_code = 'data_type' ");
            sql.Append("     AND construction.data_type = class2.class_code ");

            // The company join is also outer, so a construction without a matching company row
            // still appears, with company columns as NULL.
            sql.Append(" LEFT OUTER JOIN tm_company AS company ");
            sql.Append("     ON construction.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sql.Append("     AND construction.branch_code = company.branch_code ");

            sql.Append(" WHERE ");
            // The filter is on all three construction key columns, so at most the rows of one
            // construction are returned, repeated only through duplicate join matches.
            sql.Append("     construction.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND construction.branch_code = @branchCode ");
            sql.Append("     AND construction.construction_code = @constructionCode ");

            return sql.ToString();
        }
    }
}
