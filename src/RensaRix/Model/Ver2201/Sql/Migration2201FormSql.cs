/*
 * Builds raw SQL text for a migration that parks the rows of twelve transaction tables in matching
 * *_temp tables and later copies them back. Three read queries fetch the DATABASE system setting,
 * company files joined with their company rows, and all construction files.
 * GetSqlCreateTableForConstructionTemp returns the twelve CREATE statements. These must run before
 * the Insert...Temp methods copy each live table into its temp twin, because an INSERT into a
 * table that does not exist fails. The Insert methods without the Temp suffix then copy the temp
 * rows back into the live tables. Every method is static, takes no arguments and builds its text
 * in a fresh StringBuilder, so no state passes between calls and the caller alone decides when
 * each statement runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RensaRix.Model.Ver2201.Sql;
using System.Windows.Forms;

namespace RensaRix.Model.Ver2201.Sql
{
    /// <summary>
    /// バージョン2.2.01移行処理で使用する SQL を作成するクラス
    /// </summary>

    public class Migration2201FormSql
    {
        #region フィールド

        /// <summary>
        /// ログ管理
        /// </summary>
        private static NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// SQL文語リスト
        /// </summary>
        private static Dictionary<string, string> DmlSqls;

        #endregion


        #region メソッド

        /// <summary>
        /// システム設定（DATABASE）取得SQL
        /// </summary>
        /// <returns>SQL文</returns>
        public static string SearchTmSystemSetting()
        {
            // SQL作成バッファの生成
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // 行末の半角スペースを忘れずに！
            sbSql.Append(" SELECT ");
            // Only the value column is read, so the caller gets one single-column row for each
            // matching setting.
            sbSql.Append("   value ");
            // The fragments are joined with nothing between them, which is why each one starts and
            // ends with a space: without those spaces "value" and "FROM" would fuse into
            // "valueFROM" and the statement would not parse.
            sbSql.Append(" FROM ");
            sbSql.Append("   tm_system_setting ");
            sbSql.Append(" WHERE ");
            // The system code is written into the text as a literal, so the statement takes no
            // parameters. It returns one row for each tm_system_setting entry whose code is
            // DATABASE, and no rows if there is none.
            sbSql.Append("   system_code = 'DATABASE' ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 会社ファイル取得SQL
        /// </summary>
        /// <returns>SQL文</returns>
        public static string SearchTrCompanyFile()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // 行末の半角スペースを忘れずに！
            sbSql.Append(" SELECT ");
            // file.* brings every column of tr_company_file, and the four company columns come
            // after it. A caller that reads by position must therefore skip past however many
            // columns tr_company_file has before it reaches company_type.
            sbSql.Append("   file.* ");
            // These four columns are the only fields taken from tm_company.
            sbSql.Append("   ,company.company_type ");
            sbSql.Append("   ,company.kyosai_keiyaku_name ");
            sbSql.Append("   ,company.company_name_alias ");
            sbSql.Append("   ,company.cutoff_date ");
            sbSql.Append(" FROM ");
            sbSql.Append("   tr_company_file AS file ");
            // LEFT OUTER JOIN keeps each company file even when no tm_company row matches it; such
            // rows carry NULL in all four company columns.
            sbSql.Append(" LEFT OUTER JOIN ");
            sbSql.Append("   tm_company AS company ");
            // Both the contract code and the branch code must match. If tm_company holds two rows
            // with the same pair, the file row appears once for each of them.
            sbSql.Append("   ON file.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sbSql.Append("   AND file.branch_code = company.branch_code ");
            // Rows are sorted by company_type from highest to lowest. Ties, including the NULL
            // types of unmatched files, get no further order here. This last fragment needs no
            // trailing space because nothing is appended after it.
            sbSql.Append(" ORDER by company.company_type desc");

            return sbSql.ToString();
        }

        /// <summary>
        /// 工事ファイル取得SQL
        /// </summary>
        /// <returns>SQL文</returns>
        public static string SearchTrConstructionFile()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // 行末の半角スペースを忘れずに！
            sbSql.Append(" SELECT ");
            // Every column and every row of tr_construction_file is returned. There is no WHERE or
            // ORDER BY, so the rows come in whatever order the database yields.
            sbSql.Append("   * ");
            sbSql.Append(" FROM ");
            sbSql.Append("   tr_construction_file ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 一時テーブル作成SQLセット取得
        /// </summary>
        /// <returns>SQL文</returns>
        public static List<string> GetSqlCreateTableForConstructionTemp()
        {
            // Collects the statements in the order they are built below; the method returns twelve
            // CREATE TABLE strings, one for each temp table.
            List<string> list = new List<string>();
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // 工事・作業員テーブルの一時テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // IF NOT EXISTS lets this statement run again without error when the temp table is
            // left over from an earlier run. In that case the existing table is kept as it stands,
            // with its old rows and its old column list.
            sbSql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_and_worker_temp ( ");
            // None of the twelve temp tables has a key, NOT NULL or UNIQUE constraint. The copy
            // statements therefore never reject a row, and running a copy twice doubles its rows.
            sbSql.Append("     kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , branch_code TEXT ");
            sbSql.Append("     , construction_code TEXT ");
            sbSql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , own_branch_code TEXT ");
            sbSql.Append("     , kyosai_worker_code TEXT ");
            sbSql.Append("     , imported_at TEXT ");
            sbSql.Append("     , registered_at TEXT ");
            sbSql.Append("     , registered_user TEXT ");
            sbSql.Append(" ) ");
            // Each statement is added as a separate string, so each can be executed on its own. No
            // statement refers to another table, so their relative order does not matter.
            list.Add(sbSql.ToString());

            // 工事ツリーテーブルの一時テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // 27 columns. The copy-back with SELECT * needs tr_construction_tree to have the same
            // 27 columns in this order.
            sbSql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_tree_temp ( ");
            sbSql.Append("     kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , branch_code TEXT ");
            sbSql.Append("     , construction_code TEXT ");
            sbSql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , first_branch_code TEXT ");
            sbSql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , upper_branch_code TEXT ");
            sbSql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , own_branch_code TEXT ");
            sbSql.Append("     , first_kyosai_keiyaku_name TEXT ");
            sbSql.Append("     , upper_kyosai_keiyaku_name TEXT ");
            sbSql.Append("     , own_kyosai_keiyaku_name TEXT ");
            sbSql.Append("     , remarks_to_receptor TEXT ");
            sbSql.Append("     , reference_number_01 TEXT ");
            sbSql.Append("     , reference_number_02 TEXT ");
            sbSql.Append("     , reference_number_03 TEXT ");
            sbSql.Append("     , additional_text_01 TEXT ");
            sbSql.Append("     , additional_text_02 TEXT ");
            sbSql.Append("     , additional_text_03 TEXT ");
            sbSql.Append("     , created_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , created_branch_code TEXT ");
            sbSql.Append("     , created_environment TEXT ");
            sbSql.Append("     , imported_at TEXT ");
            sbSql.Append("     , registered_at TEXT ");
            sbSql.Append("     , registered_user TEXT ");
            sbSql.Append("     , updated_at TEXT ");
            sbSql.Append("     , updated_user TEXT ");
            sbSql.Append(" ) ");
            list.Add(sbSql.ToString());

            // 月次情報テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // 29 columns, including five reference numbers, five reporting dates and five
            // additional texts, all declared TEXT.
            sbSql.Append(" CREATE TABLE IF NOT EXISTS tr_monthly_temp ( ");
            sbSql.Append("     kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , branch_code TEXT ");
            sbSql.Append("     , construction_code TEXT ");
            sbSql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , first_branch_code TEXT ");
            sbSql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , upper_branch_code TEXT ");
            sbSql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , own_branch_code TEXT ");
            // The month key here is working_year_month_cutoff_date. The monthly working-history,
            // difference, certificate and prorate temp tables use the same name.
            sbSql.Append("     , working_year_month_cutoff_date TEXT ");
            sbSql.Append("     , reference_number_01 TEXT ");
            sbSql.Append("     , reference_number_02 TEXT ");
            sbSql.Append("     , reference_number_03 TEXT ");
            sbSql.Append("     , reference_number_04 TEXT ");
            sbSql.Append("     , reference_number_05 TEXT ");
            sbSql.Append("     , reporting_date_01 TEXT ");
            sbSql.Append("     , reporting_date_02 TEXT ");
            sbSql.Append("     , reporting_date_03 TEXT ");
            sbSql.Append("     , reporting_date_04 TEXT ");
            sbSql.Append("     , reporting_date_05 TEXT ");
            sbSql.Append("     , additional_text_01 TEXT ");
            sbSql.Append("     , additional_text_02 TEXT ");
            sbSql.Append("     , additional_text_03 TEXT ");
            sbSql.Append("     , additional_text_04 TEXT ");
            sbSql.Append("     , additional_text_05 TEXT ");
            sbSql.Append("     , registered_at TEXT ");
            sbSql.Append("     , registered_user TEXT ");
            sbSql.Append("     , updated_at TEXT ");
            sbSql.Append("     , updated_user TEXT ");
            sbSql.Append(" ) ");
            list.Add(sbSql.ToString());

            // 作業履歴日別テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // The widest table in the set: 19 leading key and person columns, then one pair of
            // columns for each of the 31 days, then seven trailing columns.
            sbSql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_temp ( ");
            sbSql.Append("     kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , branch_code TEXT ");
            sbSql.Append("     , construction_code TEXT ");
            sbSql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , first_branch_code TEXT ");
            sbSql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , upper_branch_code TEXT ");
            sbSql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , own_branch_code TEXT ");
            sbSql.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , receiver_branch_code TEXT ");
            sbSql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , reporter_branch_code TEXT ");
            // This table keys the month with working_year_month, not
            // working_year_month_cutoff_date. The two are separate columns, and nothing here
            // converts between them.
            sbSql.Append("     , working_year_month TEXT ");
            // row_number is INTEGER while the surrounding codes are TEXT. It sits at position 15,
            // and the positional copies depend on that place staying fixed.
            sbSql.Append("     , row_number INTEGER ");
            sbSql.Append("     , kyosai_worker_code TEXT ");
            sbSql.Append("     , technician_id TEXT ");
            sbSql.Append("     , last_name TEXT ");
            sbSql.Append("     , first_name TEXT ");
            // Each day has a pair, the TEXT input type first and then the INTEGER value. The pairs
            // run from 01 to 31 whatever the month's length, so a 30-day month still has columns
            // for day 31.
            sbSql.Append("     , date_01_input_type TEXT ");
            sbSql.Append("     , date_01 INTEGER ");
            sbSql.Append("     , date_02_input_type TEXT ");
            sbSql.Append("     , date_02 INTEGER ");
            sbSql.Append("     , date_03_input_type TEXT ");
            sbSql.Append("     , date_03 INTEGER ");
            sbSql.Append("     , date_04_input_type TEXT ");
            sbSql.Append("     , date_04 INTEGER ");
            sbSql.Append("     , date_05_input_type TEXT ");
            sbSql.Append("     , date_05 INTEGER ");
            sbSql.Append("     , date_06_input_type TEXT ");
            sbSql.Append("     , date_06 INTEGER ");
            sbSql.Append("     , date_07_input_type TEXT ");
            sbSql.Append("     , date_07 INTEGER ");
            sbSql.Append("     , date_08_input_type TEXT ");
            sbSql.Append("     , date_08 INTEGER ");
            sbSql.Append("     , date_09_input_type TEXT ");
            sbSql.Append("     , date_09 INTEGER ");
            sbSql.Append("     , date_10_input_type TEXT ");
            sbSql.Append("     , date_10 INTEGER ");
            sbSql.Append("     , date_11_input_type TEXT ");
            sbSql.Append("     , date_11 INTEGER ");
            sbSql.Append("     , date_12_input_type TEXT ");
            sbSql.Append("     , date_12 INTEGER ");
            sbSql.Append("     , date_13_input_type TEXT ");
            sbSql.Append("     , date_13 INTEGER ");
            sbSql.Append("     , date_14_input_type TEXT ");
            sbSql.Append("     , date_14 INTEGER ");
            sbSql.Append("     , date_15_input_type TEXT ");
            sbSql.Append("     , date_15 INTEGER ");
            sbSql.Append("     , date_16_input_type TEXT ");
            sbSql.Append("     , date_16 INTEGER ");
            sbSql.Append("     , date_17_input_type TEXT ");
            sbSql.Append("     , date_17 INTEGER ");
            sbSql.Append("     , date_18_input_type TEXT ");
            sbSql.Append("     , date_18 INTEGER ");
            sbSql.Append("     , date_19_input_type TEXT ");
            sbSql.Append("     , date_19 INTEGER ");
            sbSql.Append("     , date_20_input_type TEXT ");
            sbSql.Append("     , date_20 INTEGER ");
            sbSql.Append("     , date_21_input_type TEXT ");
            sbSql.Append("     , date_21 INTEGER ");
            sbSql.Append("     , date_22_input_type TEXT ");
            sbSql.Append("     , date_22 INTEGER ");
            sbSql.Append("     , date_23_input_type TEXT ");
            sbSql.Append("     , date_23 INTEGER ");
            sbSql.Append("     , date_24_input_type TEXT ");
            sbSql.Append("     , date_24 INTEGER ");
            sbSql.Append("     , date_25_input_type TEXT ");
            sbSql.Append("     , date_25 INTEGER ");
            sbSql.Append("     , date_26_input_type TEXT ");
            sbSql.Append("     , date_26 INTEGER ");
            sbSql.Append("     , date_27_input_type TEXT ");
            sbSql.Append("     , date_27 INTEGER ");
            sbSql.Append("     , date_28_input_type TEXT ");
            sbSql.Append("     , date_28 INTEGER ");
            sbSql.Append("     , date_29_input_type TEXT ");
            sbSql.Append("     , date_29 INTEGER ");
            sbSql.Append("     , date_30_input_type TEXT ");
            sbSql.Append("     , date_30 INTEGER ");
            sbSql.Append("     , date_31_input_type TEXT ");
            sbSql.Append("     , date_31 INTEGER ");
            // After date_31 come three additional texts and four audit columns, which gives 19 +
            // 31 × 2 + 7 = 88 columns in all.
            sbSql.Append("     , additional_text_01 TEXT ");
            sbSql.Append("     , additional_text_02 TEXT ");
            sbSql.Append("     , additional_text_03 TEXT ");
            sbSql.Append("     , registered_at TEXT ");
            sbSql.Append("     , registered_user TEXT ");
            sbSql.Append("     , updated_at TEXT ");
            sbSql.Append("     , updated_user TEXT ");
            sbSql.Append(" ) ");
            list.Add(sbSql.ToString());

            // 作業履歴月別テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // 30 columns. Positions 20 and 23 are position_code and adjustment_days, which
            // InsertTrWorkingHistoryMonthlyTemp fills with constants instead of reading them from
            // the source table.
            sbSql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_monthly_temp ( ");
            sbSql.Append("     kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , branch_code TEXT ");
            sbSql.Append("     , construction_code TEXT ");
            sbSql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , first_branch_code TEXT ");
            sbSql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , upper_branch_code TEXT ");
            sbSql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , own_branch_code TEXT ");
            sbSql.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , receiver_branch_code TEXT ");
            sbSql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , reporter_branch_code TEXT ");
            sbSql.Append("     , working_year_month_cutoff_date TEXT ");
            sbSql.Append("     , row_number INTEGER ");
            sbSql.Append("     , kyosai_worker_code TEXT ");
            sbSql.Append("     , technician_id TEXT ");
            sbSql.Append("     , last_name TEXT ");
            sbSql.Append("     , first_name TEXT ");
            sbSql.Append("     , position_code TEXT ");
            sbSql.Append("     , input_type TEXT ");
            sbSql.Append("     , total_stamps INTEGER ");
            // total_stamps and adjustment_days are declared INTEGER, like row_number; the other
            // columns are TEXT.
            sbSql.Append("     , adjustment_days INTEGER ");
            sbSql.Append("     , additional_text_01 TEXT ");
            sbSql.Append("     , additional_text_02 TEXT ");
            sbSql.Append("     , additional_text_03 TEXT ");
            sbSql.Append("     , registered_at TEXT ");
            sbSql.Append("     , registered_user TEXT ");
            sbSql.Append("     , updated_at TEXT ");
            sbSql.Append("     , updated_user TEXT ");
            sbSql.Append(" ) ");
            list.Add(sbSql.ToString());

            // 作業履歴差分テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // 20 columns holding only keys, the row number, the worker code and audit fields. The
            // name starts with tw_, like its source table tw_working_history_difference, not with
            // tr_.
            sbSql.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_difference_temp ( ");
            sbSql.Append("     kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , branch_code TEXT ");
            sbSql.Append("     , construction_code TEXT ");
            sbSql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , first_branch_code TEXT ");
            sbSql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , upper_branch_code TEXT ");
            sbSql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , own_branch_code TEXT ");
            sbSql.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , receiver_branch_code TEXT ");
            sbSql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , reporter_branch_code TEXT ");
            sbSql.Append("     , working_year_month_cutoff_date TEXT ");
            sbSql.Append("     , row_number INTEGER ");
            sbSql.Append("     , kyosai_worker_code TEXT ");
            sbSql.Append("     , registered_at TEXT ");
            sbSql.Append("     , registered_user TEXT ");
            sbSql.Append("     , updated_at TEXT ");
            sbSql.Append("     , updated_user TEXT ");
            sbSql.Append(" ) ");
            list.Add(sbSql.ToString());

            // 証紙請求書テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // 30 columns. The stamp and worker-number columns, including the totals and
            // certificate_stamp_remaining_number, are declared TEXT here, unlike the INTEGER stamp
            // columns of tr_construction_certificate_report_temp.
            sbSql.Append(" CREATE TABLE IF NOT EXISTS tr_certificate_report_temp ( ");
            sbSql.Append("     kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , branch_code TEXT ");
            sbSql.Append("     , construction_code TEXT ");
            sbSql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , reporter_branch_code TEXT ");
            sbSql.Append("     , working_year_month_cutoff_date TEXT ");
            sbSql.Append("     , class_code TEXT ");
            sbSql.Append("     , row_number INTEGER ");
            sbSql.Append("     , reporting_month TEXT ");
            sbSql.Append("     , construction_completion_date TEXT ");
            sbSql.Append("     , reporting_date TEXT ");
            sbSql.Append("     , acceptance_date TEXT ");
            sbSql.Append("     , acceptance_stamps TEXT ");
            sbSql.Append("     , pasting_date TEXT ");
            sbSql.Append("     , pasting_kyosai_worker_number TEXT ");
            sbSql.Append("     , pasting_stamps TEXT ");
            sbSql.Append("     , payout_date TEXT ");
            sbSql.Append("     , subcontract_name TEXT ");
            sbSql.Append("     , payout_kyosai_worker_number TEXT ");
            sbSql.Append("     , payout_stamps TEXT ");
            sbSql.Append("     , acceptance_stamps_total TEXT ");
            sbSql.Append("     , pasting_kyosai_worker_number_total TEXT ");
            sbSql.Append("     , pasting_stamps_total TEXT ");
            sbSql.Append("     , payout_kyosai_worker_number_total TEXT ");
            sbSql.Append("     , payout_stamps_total TEXT ");
            sbSql.Append("     , certificate_stamp_remaining_number TEXT ");
            sbSql.Append("     , registered_at TEXT ");
            sbSql.Append("     , registered_user TEXT ");
            sbSql.Append("     , updated_at TEXT ");
            sbSql.Append("     , updated_user TEXT ");
            sbSql.Append(" ) ");
            list.Add(sbSql.ToString());

            // 按分元工事保存テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // From here on the statements have no IF NOT EXISTS, so each one raises an error if
            // its table already exists. These five temp tables must therefore be absent when the
            // list is run, for example on a second run whose earlier temp tables were not dropped.
            sbSql.Append(" CREATE TABLE tr_prorate_origination_construction_save_temp ( ");
            sbSql.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , prorate_origination_branch_code TEXT ");
            sbSql.Append("     , prorate_origination_construction_code TEXT ");
            sbSql.Append("     , working_year_month_cutoff_date TEXT ");
            // DEFAULT 1 applies only when an INSERT leaves prorate_type out. The SELECT * copy
            // into this table always supplies the column, so a NULL in the source stays NULL here.
            sbSql.Append("     , prorate_type TEXT default 1 ");
            sbSql.Append("     , prorate_origination_construction_name TEXT ");
            sbSql.Append("     , site_id TEXT ");
            sbSql.Append("     , total_days INTEGER ");
            sbSql.Append("     , registered_at TEXT ");
            sbSql.Append(" ) ");
            list.Add(sbSql.ToString());

            // 按分先工事保存テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // 15 columns: the origination contract, branch, construction and cutoff date, then the
            // destination contract, branch and construction, then descriptive and ordering fields.
            sbSql.Append(" CREATE TABLE tr_prorate_destination_construction_save_temp ( ");
            sbSql.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , prorate_origination_branch_code TEXT ");
            sbSql.Append("     , prorate_origination_construction_code TEXT ");
            sbSql.Append("     , working_year_month_cutoff_date TEXT ");
            sbSql.Append("     , prorate_destination_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , prorate_destination_branch_code TEXT ");
            sbSql.Append("     , prorate_destination_construction_code TEXT ");
            sbSql.Append("     , row_number INTEGER ");
            sbSql.Append("     , prorate_destination_kyosai_keiyaku_name TEXT ");
            sbSql.Append("     , prorate_destination_construction_name TEXT ");
            sbSql.Append("     , construction_starting_date TEXT ");
            sbSql.Append("     , construction_completion_date TEXT ");
            // prorate_ratio, input_prorate_stamps and display_order are INTEGER, as is row_number;
            // the names and dates are TEXT.
            sbSql.Append("     , prorate_ratio INTEGER ");
            sbSql.Append("     , input_prorate_stamps INTEGER ");
            sbSql.Append("     , display_order INTEGER ");
            sbSql.Append(" ) ");
            list.Add(sbSql.ToString());

            // 選択一次会社保存テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // 14 columns. It repeats the seven key columns of the destination table and adds the
            // first_kyosai_keiyaku_code and first_branch_code pair, followed by totals and
            // display_order.
            sbSql.Append(" CREATE TABLE tr_selected_first_company_save_temp ( ");
            sbSql.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , prorate_origination_branch_code TEXT ");
            sbSql.Append("     , prorate_origination_construction_code TEXT ");
            sbSql.Append("     , working_year_month_cutoff_date TEXT ");
            sbSql.Append("     , prorate_destination_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , prorate_destination_branch_code TEXT ");
            sbSql.Append("     , prorate_destination_construction_code TEXT ");
            sbSql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , first_branch_code TEXT ");
            sbSql.Append("     , row_number INTEGER ");
            sbSql.Append("     , first_kyosai_keiyaku_name TEXT ");
            sbSql.Append("     , total_kyosai_worker INTEGER ");
            sbSql.Append("     , total_stamps INTEGER ");
            sbSql.Append("     , display_order INTEGER ");
            sbSql.Append(" ) ");
            list.Add(sbSql.ToString());

            // 按分履歴テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // 10 columns. number_of_times is declared TEXT, not INTEGER.
            sbSql.Append(" CREATE TABLE tr_prorate_history_temp ( ");
            sbSql.Append("     kyosai_keiyaku_code TEXT ");
            sbSql.Append("     , branch_code TEXT ");
            sbSql.Append("     , construction_code TEXT ");
            sbSql.Append("     , working_year_month_cutoff_date TEXT ");
            // The same DEFAULT 1 as in the origination table. It is likewise unused by the SELECT
            // * copy, which takes prorate_type from the source row.
            sbSql.Append("     , prorate_type TEXT DEFAULT 1 ");
            sbSql.Append("     , number_of_times TEXT ");
            sbSql.Append("     , registered_at TEXT ");
            sbSql.Append("     , registered_user TEXT ");
            sbSql.Append("     , updated_at TEXT ");
            sbSql.Append("     , updated_user TEXT ");
            sbSql.Append(" ) ");
            list.Add(sbSql.ToString());

            // 工事証紙請求書テーブルの作成
            sbSql = new System.Text.StringBuilder();
            // 36 columns, the widest after the daily working-history table. Most stamp, amount and
            // worker-number columns are INTEGER, and the month is held in working_year_month.
            sbSql.Append(" CREATE TABLE tr_construction_certificate_report_temp ( ");
            sbSql.Append("    kyosai_keiyaku_code TEXT ");
            sbSql.Append("    , branch_code TEXT ");
            sbSql.Append("    , construction_code TEXT ");
            sbSql.Append("    , class_code TEXT ");
            sbSql.Append("    , row_number INTEGER ");
            sbSql.Append("    , kyosai_keiyaku_establishment_date TEXT ");
            sbSql.Append("    , prophase_carry_over_stamps INTEGER ");
            sbSql.Append("    , acceptance_payout_date TEXT ");
            sbSql.Append("    , financial_institution_name TEXT ");
            sbSql.Append("    , acceptance_stamps INTEGER ");
            sbSql.Append("    , acceptance_cumulative_stamps INTEGER ");
            sbSql.Append("    , pasting_stamps INTEGER ");
            sbSql.Append("    , subcontract_name TEXT ");
            sbSql.Append("    , payout_stamps INTEGER ");
            sbSql.Append("    , payout_cumulative_stamps INTEGER ");
            sbSql.Append("    , balance INTEGER ");
            sbSql.Append("    , pasting_kyosai_worker_number INTEGER ");
            sbSql.Append("    , payout_kyosai_worker_number INTEGER ");
            sbSql.Append("    , working_year_month TEXT ");
            sbSql.Append("    , remarks TEXT ");
            sbSql.Append("    , acceptance_stamps_total INTEGER ");
            sbSql.Append("    , acceptance_amount_total INTEGER ");
            sbSql.Append("    , acceptance_cumulative_stamps_total INTEGER ");
            sbSql.Append("    , pasting_stamps_total INTEGER ");
            sbSql.Append("    , pasting_amount_total INTEGER ");
            sbSql.Append("    , payout_stamps_total INTEGER ");
            sbSql.Append("    , payout_amount_total INTEGER ");
            sbSql.Append("    , payout_cumulative_stamps_total INTEGER ");
            sbSql.Append("    , payout_cumulative_amount_total INTEGER ");
            sbSql.Append("    , balance_total INTEGER ");
            sbSql.Append("    , pasting_kyosai_worker_number_total INTEGER ");
            sbSql.Append("    , payout_kyosai_worker_number_total INTEGER ");
            sbSql.Append("    , registered_at TEXT ");
            sbSql.Append("    , registered_user TEXT ");
            sbSql.Append("    , updated_at TEXT ");
            sbSql.Append("    , updated_user TEXT ");
            sbSql.Append(" ) ");
            list.Add(sbSql.ToString());

            // The list always holds the twelve statements in the order built above. The caller
            // decides how to run them and what to do if one fails.
            return list;
        }

        /// <summary>
        /// 工事・作業員テーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrConstructionAndWorkerTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // INSERT ... SELECT * with no column list matches columns by position.
            // tr_construction_and_worker must therefore have exactly the nine temp columns in the
            // same order. A count mismatch makes the statement fail, and an order mismatch stores
            // values in the wrong columns.
            sbSql.Append(" INSERT INTO tr_construction_and_worker_temp ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_construction_and_worker ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 工事ツリーテーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrConstructionTreeTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Positional copy into the 27-column temp table. Existing temp rows are not removed
            // first, so if IF NOT EXISTS kept a table from an earlier run, its old rows remain and
            // the new rows are added after them.
            sbSql.Append(" INSERT INTO tr_construction_tree_temp ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_construction_tree ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 月次情報テーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrMonthlyTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Copies the 29 columns of tr_monthly by position, so the source must match that count
            // and order.
            sbSql.Append(" INSERT INTO tr_monthly_temp ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_monthly ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 作業履歴月別テーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrWorkingHistoryMonthlyTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Unlike its neighbours, this copy names every source column.
            // tr_working_history_monthly only has to provide the 28 listed columns, and their
            // order in the source table does not matter, only their names.
            sbSql.Append(" INSERT INTO tr_working_history_monthly_temp ");
            // The INSERT still has no column list, so the 30 select items are matched to the temp
            // table by position: the 20th item goes to position_code and the 23rd to
            // adjustment_days.
            sbSql.Append("     SELECT ");
            sbSql.Append("         kyosai_keiyaku_code ");
            sbSql.Append("         , branch_code ");
            sbSql.Append("         , construction_code ");
            sbSql.Append("         , first_kyosai_keiyaku_code ");
            sbSql.Append("         , first_branch_code ");
            sbSql.Append("         , upper_kyosai_keiyaku_code ");
            sbSql.Append("         , upper_branch_code ");
            sbSql.Append("         , own_kyosai_keiyaku_code ");
            sbSql.Append("         , own_branch_code ");
            sbSql.Append("         , receiver_kyosai_keiyaku_code ");
            sbSql.Append("         , receiver_branch_code ");
            sbSql.Append("         , reporter_kyosai_keiyaku_code ");
            sbSql.Append("         , reporter_branch_code ");
            sbSql.Append("         , working_year_month_cutoff_date ");
            sbSql.Append("         , row_number ");
            sbSql.Append("         , kyosai_worker_code ");
            sbSql.Append("         , technician_id ");
            sbSql.Append("         , last_name ");
            sbSql.Append("         , first_name ");
            // Every copied row gets an empty string, not NULL, for position_code.
            sbSql.Append("         , '' as position_code ");
            sbSql.Append("         , input_type ");
            sbSql.Append("         , total_stamps ");
            // adjustment_days is 0 for every row. After InsertTrWorkingHistoryMonthly copies the
            // rows back, the live table shows 0 adjustment days for all migrated rows.
            sbSql.Append("         , 0 as adjustment_days ");
            sbSql.Append("         , additional_text_01 ");
            sbSql.Append("         , additional_text_02 ");
            sbSql.Append("         , additional_text_03 ");
            sbSql.Append("         , registered_at ");
            sbSql.Append("         , registered_user ");
            sbSql.Append("         , updated_at ");
            sbSql.Append("         , updated_user ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_working_history_monthly ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 作業履歴日別テーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrWorkingHistoryTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Copies all 88 columns of tr_working_history by position. The source's 31 day pairs
            // must therefore sit in the same type-then-value order as the temp table.
            sbSql.Append(" INSERT INTO tr_working_history_temp ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_working_history ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 作業履歴差分テーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTwWorkingHistoryDifferenceTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Copies the 20 columns of tw_working_history_difference by position.
            sbSql.Append(" INSERT INTO tw_working_history_difference_temp ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tw_working_history_difference ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 証紙請求書テーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrCertificateReportTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Copies the 30 columns of tr_certificate_report by position into a table whose stamp
            // columns are declared TEXT.
            sbSql.Append(" INSERT INTO tr_certificate_report_temp ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_certificate_report ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 按分元工事保存テーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrProrateOriginationConstructionSaveTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // This target is one of the five tables created without IF NOT EXISTS. If its CREATE
            // statement succeeded, the table is new and empty when this copy runs.
            sbSql.Append(" INSERT INTO tr_prorate_origination_construction_save_temp ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_prorate_origination_construction_save ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 按分先工事保存テーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrProrateDestinationConstructionSaveTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Copies the 15 columns of tr_prorate_destination_construction_save by position.
            sbSql.Append(" INSERT INTO tr_prorate_destination_construction_save_temp ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_prorate_destination_construction_save ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 選択一次会社保存テーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrSelectedFirstCompanySaveTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Copies the 14 columns of tr_selected_first_company_save by position.
            sbSql.Append(" INSERT INTO tr_selected_first_company_save_temp ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_selected_first_company_save ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 按分履歴テーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrProrateHistoryTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Copies the 10 columns of tr_prorate_history by position.
            sbSql.Append(" INSERT INTO tr_prorate_history_temp ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_prorate_history ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 工事証紙請求書テーブルの一時テーブルに退避
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrConstructionCertificateReportTemp()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Copies the 36 columns of tr_construction_certificate_report by position. This is the
            // last of the twelve copies into temp tables.
            sbSql.Append(" INSERT INTO tr_construction_certificate_report_temp ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_construction_certificate_report ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 工事・作業員テーブルの一時テーブルから工事・作業員テーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrConstructionAndWorker()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // This reverses InsertTrConstructionAndWorkerTemp: every temp row is appended to the
            // live table by position. At this point tr_construction_and_worker must again have the
            // nine temp columns in the same order. Rows already in the live table stay, so if it
            // still holds the original rows, each one appears twice.
            sbSql.Append(" INSERT INTO tr_construction_and_worker ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_construction_and_worker_temp ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 工事ツリーテーブル一時テーブルから工事ツリーテーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrConstructionTree()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Appends the 27 temp columns to tr_construction_tree by position; the column order of
            // the live table must match the temp definition.
            sbSql.Append(" INSERT INTO tr_construction_tree ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_construction_tree_temp ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 月次情報テーブル一時テーブルから月次情報テーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrMonthly()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Appends the 29 temp columns back into tr_monthly by position.
            sbSql.Append(" INSERT INTO tr_monthly ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_monthly_temp ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 作業履歴月別テーブル一時テーブルから作業履歴月別テーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrWorkingHistoryMonthly()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // All 30 temp columns go back by position, so tr_working_history_monthly must by now
            // have position_code at position 20 and adjustment_days at position 23. The empty
            // codes and zero days set while copying out arrive here unchanged.
            sbSql.Append(" INSERT INTO tr_working_history_monthly ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_working_history_monthly_temp ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 作業履歴日別テーブル一時テーブルから作業履歴テーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrWorkingHistory()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Appends the 88 temp columns back into tr_working_history by position, day pairs
            // included.
            sbSql.Append(" INSERT INTO tr_working_history ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_working_history_temp ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 作業履歴差分テーブル一時テーブルから作業履歴差分テーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTwWorkingHistoryDifference()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // The target keeps the tw_ prefix of its temp table, and the 20 columns go back by
            // position.
            sbSql.Append(" INSERT INTO tw_working_history_difference ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tw_working_history_difference_temp ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 証紙請求書テーブル一時テーブルから証紙請求書テーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrCertificateReport()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Appends the 30 temp columns back into tr_certificate_report by position.
            sbSql.Append(" INSERT INTO tr_certificate_report ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_certificate_report_temp ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 按分元工事保存テーブル一時テーブルから按分元工事保存テーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrProrateOriginationConstructionSave()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Appends the nine temp columns back by position. prorate_type comes from the temp
            // row, so any default on the live column does not apply.
            sbSql.Append(" INSERT INTO tr_prorate_origination_construction_save ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_prorate_origination_construction_save_temp ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 按分先工事保存テーブル一時テーブルから按分先工事保存テーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrProrateDestinationConstructionSave()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Appends the 15 temp columns back into tr_prorate_destination_construction_save by
            // position.
            sbSql.Append(" INSERT INTO tr_prorate_destination_construction_save ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_prorate_destination_construction_save_temp ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 選択一次会社保存テーブル一時テーブルから選択一次会社保存テーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrSelectedFirstCompanySave()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Appends the 14 temp columns back into tr_selected_first_company_save by position.
            sbSql.Append(" INSERT INTO tr_selected_first_company_save ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_selected_first_company_save_temp ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 按分履歴テーブル一時テーブルから按分履歴テーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrProrateHistory()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Appends the 10 temp columns back into tr_prorate_history by position, with
            // number_of_times carried over as stored.
            sbSql.Append(" INSERT INTO tr_prorate_history ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_prorate_history_temp ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 工事証紙請求書テーブル一時テーブルから工事証紙請求書テーブルへインポート
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertTrConstructionCertificateReport()
        {
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();

            // Appends the 36 temp columns back into tr_construction_certificate_report by
            // position. This is the last of the twelve copy-back statements.
            sbSql.Append(" INSERT INTO tr_construction_certificate_report ");
            sbSql.Append("     SELECT ");
            sbSql.Append("         * ");
            sbSql.Append("     FROM ");
            sbSql.Append("         tr_construction_certificate_report_temp ");

            return sbSql.ToString();
        }
        #endregion
    }

}
