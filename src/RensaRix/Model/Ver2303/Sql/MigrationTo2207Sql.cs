/*
 * Builds, as plain strings, the SQLite statements for a schema rebuild that keeps existing rows.
 * Some methods return lists of *_temp CREATE statements with no keys or NOT NULL rules. Others
 * return lists that drop and re-create the live tables with those rules, and the Insert methods
 * copy rows from live tables to temps and back. Data survives only if the steps run in this order:
 * create the temps, fill them, run the drop-and-create list, then copy back. Every method builds a
 * fresh StringBuilder and returns text, so running the SQL, binding parameters and managing
 * transactions are left to the caller; a few queries also read company and construction rows.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace RensaRix.Model.Ver2303.Sql
{
    /// <summary>
    /// v2.2.07（データベースの変更）
    /// </summary>
    public class MigrationTo2207Sql
    {
        #region CreateTable
        #region worker
        // 元契約管理台帳_企業情報を検索する
        #region SearchTrCompanyFile
        public static string SearchTrCompanyFile()
        {
            // Each fragment starts and ends with a space so that appended pieces never fuse: "
            // FROM " followed by "     tr_company_file AS file " stays two tokens. A fragment
            // added without its leading space can merge with the token before it. The query
            // returns every tr_company_file column plus six tm_company columns. It matches on
            // kyosai_keiyaku_code and branch_code, the whole primary key of both rebuilt tables,
            // so each file row pairs with at most one company row.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     file.* ");
            sql.Append("     , company.company_type ");
            sql.Append("     , company.kyosai_keiyaku_name ");
            sql.Append("     , company.company_name_alias ");
            sql.Append("     , company.cutoff_date ");
            sql.Append("     , company.branch_business_code ");
            sql.Append("     , company.corporate_number ");
            sql.Append(" FROM ");
            sql.Append("     tr_company_file AS file ");
            sql.Append(" LEFT JOIN ");
            sql.Append("     tm_company AS company ");
            sql.Append("     ON file.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sql.Append("     AND file.branch_code = company.branch_code ");
            // The LEFT JOIN keeps file rows that have no company row, giving NULL in all six
            // company columns. company_type is TEXT, so the descending sort compares strings: '2'
            // comes before '10'. SQLite treats NULL as smaller than any value, so unmatched file
            // rows come last.
            sql.Append(" ORDER by company.company_type desc ");

            return sql.ToString();
        }
        #endregion

        // 元契約管理台帳_契約情報データを検索する
        #region SearchTrConstruction
        public static string SearchTrConstruction()
        {
            // Returns construction_code from tm_construction only where it equals the fixed
            // literal below. construction_code is only the third part of the tm_construction key,
            // so one such row can exist for each contract and branch pair. An empty result means
            // no row carries that code.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     construction_code ");
            sql.Append(" FROM ");
            sql.Append("     tm_construction ");
            sql.Append(" WHERE ");
            // The literal is compared as text against a TEXT column, so only the exact
            // twenty-character string matches.
            sql.Append("     construction_code = '11111111111111111111' ");
            return sql.ToString();
        }
        #endregion


        // 元契約管理台帳_レベニュー情報を検索する
        #region SearchTrConstructionFile
        public static string SearchTrConstructionFile()
        {
            // Applies the opposite filter to tr_construction_file and returns every column of the
            // rows whose construction_code differs from the fixed literal. A row with a NULL
            // construction_code is also left out, because != with NULL yields NULL rather than
            // true.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     * ");
            sql.Append(" FROM ");
            sql.Append("     tr_construction_file ");
            sql.Append(" WHERE ");
            // The same literal appears in InsertTrConstructionFileTemp, InsertTmConstructionTemp
            // and InsertTrWorkingHistoryImportHeaderTemp. Changing it here but not there makes
            // this query disagree with what those copies keep.
            sql.Append("     construction_code != '11111111111111111111' ");
            return sql.ToString();
        }
        #endregion


        #region GetSqlCreateTableForWorkingHistory
        /// <summary>
        /// Returns 26 statements in run order, a DROP followed by a CREATE for each of 13 tables.
        /// The DROP must come first. The CREATEs for tr_working_history_monthly through
        /// tr_certificate_report use IF NOT EXISTS and would otherwise leave an existing table in
        /// its old shape. The last six CREATEs have no IF NOT EXISTS and would fail on an existing
        /// table. Running the list deletes every row in these tables, so the temps from
        /// GetSqlCreateTableForConstructionTemp must already hold the copies.
        /// </summary>
        public static List<string> GetSqlCreateTableForWorkingHistory()
        {
            List<string> list = new List<string>();

            StringBuilder sql = new StringBuilder();

            sql = new StringBuilder();
            // DROP TABLE IF EXISTS succeeds whether or not the table is there, so the list also
            // runs on a database that never had it.
            sql.Append(" DROP TABLE IF EXISTS tr_working_history_monthly "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 34 columns. The first 15 are NOT NULL and together form the primary key, and
            // the other 19 are nullable data and audit columns. tr_working_history_monthly_temp
            // lists the same 34 names in the same order, which the positional SELECT * in
            // InsertTrWorkingHistoryMonthly relies on.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_monthly ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , branch_code TEXT NOT NULL ");
            sql.Append("   , construction_code TEXT NOT NULL ");
            sql.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , first_branch_code TEXT NOT NULL ");
            sql.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , upper_branch_code TEXT NOT NULL ");
            sql.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , own_branch_code TEXT NOT NULL ");
            sql.Append("   , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , receiver_branch_code TEXT NOT NULL ");
            sql.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , reporter_branch_code TEXT NOT NULL ");
            sql.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("   , row_number INTEGER NOT NULL ");
            sql.Append("   , kyosai_worker_code TEXT ");
            sql.Append("   , technician_id TEXT ");
            sql.Append("   , last_name TEXT ");
            sql.Append("   , first_name TEXT ");
            sql.Append("   , position_code TEXT ");
            sql.Append("   , input_type TEXT ");
            sql.Append("   , total_stamps INTEGER ");
            sql.Append("   , adjustment_days INTEGER ");
            sql.Append("   , memo TEXT ");
            sql.Append("   , ccus_working_history_import_flg TEXT ");
            sql.Append("   , api_system_item_01 TEXT ");
            sql.Append("   , api_system_item_02 TEXT ");
            sql.Append("   , additional_text_01 TEXT ");
            sql.Append("   , additional_text_02 TEXT ");
            sql.Append("   , additional_text_03 TEXT ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            // The key spans the contract, first, upper, own, receiver and reporter code pairs, the
            // cutoff month and row_number. SQLite does not make primary-key columns NOT NULL by
            // itself in ordinary tables, so each key column also declares NOT NULL. Two copied
            // rows sharing all 15 key values make the copy-back insert fail under SQLite's default
            // conflict handling.
            sql.Append("   , CONSTRAINT tr_working_history_monthly_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,row_number) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            sql = new StringBuilder();
            // The rows of tr_construction_and_worker survive this DROP only through
            // tr_construction_and_worker_temp and InsertTrConstructionAndWorker.
            sql.Append(" DROP TABLE IF EXISTS tr_construction_and_worker "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates nine columns. The key covers the contract pair, construction_code, the own
            // pair and kyosai_worker_code, so a worker appears once per construction and own
            // company pair.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_and_worker ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , branch_code TEXT NOT NULL ");
            sql.Append("   , construction_code TEXT NOT NULL ");
            sql.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , own_branch_code TEXT NOT NULL ");
            sql.Append("   , kyosai_worker_code TEXT NOT NULL ");
            sql.Append("   , imported_at TEXT ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , CONSTRAINT tr_construction_and_worker_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,own_kyosai_keiyaku_code,own_branch_code,kyosai_worker_code) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_working_history "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 88 columns: 19 identifying and name columns, then 31 pairs of
            // dateNN_input_type TEXT and dateNN INTEGER for days 01 to 31, then seven extra and
            // audit columns. tr_working_history_temp repeats this exact order, and the SELECT *
            // copies in both directions depend on it.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , branch_code TEXT NOT NULL ");
            sql.Append("   , construction_code TEXT NOT NULL ");
            sql.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , first_branch_code TEXT NOT NULL ");
            sql.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , upper_branch_code TEXT NOT NULL ");
            sql.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , own_branch_code TEXT NOT NULL ");
            sql.Append("   , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , receiver_branch_code TEXT NOT NULL ");
            sql.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , reporter_branch_code TEXT NOT NULL ");
            sql.Append("   , working_year_month TEXT NOT NULL ");
            // The default 1 applies only to an INSERT that leaves row_number out. The copy-back
            // from tr_working_history_temp supplies every column, so a NULL row_number there is
            // not replaced with 1 and instead fails the NOT NULL rule.
            sql.Append("   , row_number INTEGER default 1 NOT NULL ");
            sql.Append("   , kyosai_worker_code TEXT ");
            sql.Append("   , technician_id TEXT ");
            sql.Append("   , last_name TEXT ");
            sql.Append("   , first_name TEXT ");
            sql.Append("   , date_01_input_type TEXT ");
            sql.Append("   , date_01 INTEGER ");
            sql.Append("   , date_02_input_type TEXT ");
            sql.Append("   , date_02 INTEGER ");
            sql.Append("   , date_03_input_type TEXT ");
            sql.Append("   , date_03 INTEGER ");
            sql.Append("   , date_04_input_type TEXT ");
            sql.Append("   , date_04 INTEGER ");
            sql.Append("   , date_05_input_type TEXT ");
            sql.Append("   , date_05 INTEGER ");
            sql.Append("   , date_06_input_type TEXT ");
            sql.Append("   , date_06 INTEGER ");
            sql.Append("   , date_07_input_type TEXT ");
            sql.Append("   , date_07 INTEGER ");
            sql.Append("   , date_08_input_type TEXT ");
            sql.Append("   , date_08 INTEGER ");
            sql.Append("   , date_09_input_type TEXT ");
            sql.Append("   , date_09 INTEGER ");
            sql.Append("   , date_10_input_type TEXT ");
            sql.Append("   , date_10 INTEGER ");
            sql.Append("   , date_11_input_type TEXT ");
            sql.Append("   , date_11 INTEGER ");
            sql.Append("   , date_12_input_type TEXT ");
            sql.Append("   , date_12 INTEGER ");
            sql.Append("   , date_13_input_type TEXT ");
            sql.Append("   , date_13 INTEGER ");
            sql.Append("   , date_14_input_type TEXT ");
            sql.Append("   , date_14 INTEGER ");
            sql.Append("   , date_15_input_type TEXT ");
            sql.Append("   , date_15 INTEGER ");
            sql.Append("   , date_16_input_type TEXT ");
            sql.Append("   , date_16 INTEGER ");
            sql.Append("   , date_17_input_type TEXT ");
            sql.Append("   , date_17 INTEGER ");
            sql.Append("   , date_18_input_type TEXT ");
            sql.Append("   , date_18 INTEGER ");
            sql.Append("   , date_19_input_type TEXT ");
            sql.Append("   , date_19 INTEGER ");
            sql.Append("   , date_20_input_type TEXT ");
            sql.Append("   , date_20 INTEGER ");
            sql.Append("   , date_21_input_type TEXT ");
            sql.Append("   , date_21 INTEGER ");
            sql.Append("   , date_22_input_type TEXT ");
            sql.Append("   , date_22 INTEGER ");
            sql.Append("   , date_23_input_type TEXT ");
            sql.Append("   , date_23 INTEGER ");
            sql.Append("   , date_24_input_type TEXT ");
            sql.Append("   , date_24 INTEGER ");
            sql.Append("   , date_25_input_type TEXT ");
            sql.Append("   , date_25 INTEGER ");
            sql.Append("   , date_26_input_type TEXT ");
            sql.Append("   , date_26 INTEGER ");
            sql.Append("   , date_27_input_type TEXT ");
            sql.Append("   , date_27 INTEGER ");
            sql.Append("   , date_28_input_type TEXT ");
            sql.Append("   , date_28 INTEGER ");
            sql.Append("   , date_29_input_type TEXT ");
            sql.Append("   , date_29 INTEGER ");
            sql.Append("   , date_30_input_type TEXT ");
            sql.Append("   , date_30 INTEGER ");
            sql.Append("   , date_31_input_type TEXT ");
            sql.Append("   , date_31 INTEGER ");
            sql.Append("   , additional_text_01 TEXT ");
            sql.Append("   , additional_text_02 TEXT ");
            sql.Append("   , additional_text_03 TEXT ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            // The key has the same 15-part shape as tr_working_history_monthly's, except that
            // working_year_month takes the place of working_year_month_cutoff_date.
            sql.Append("   , CONSTRAINT tr_working_history_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month,row_number) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            #region Report
            // 施工体制ツリー情報
            sql = new StringBuilder();
            // The #region directives inside this method only fold code in the editor. The report
            // tables below still belong to the same single list, which runs as one sequence.
            sql.Append(" DROP TABLE IF EXISTS tr_construction_tree "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 27 columns with a nine-part key: the contract pair, construction_code, and
            // the first, upper and own code pairs. The three company-name columns are also NOT
            // NULL, so a copied row missing any of them is rejected at copy-back.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_tree ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , branch_code TEXT NOT NULL ");
            sql.Append("   , construction_code TEXT NOT NULL ");
            sql.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , first_branch_code TEXT NOT NULL ");
            sql.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , upper_branch_code TEXT NOT NULL ");
            sql.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , own_branch_code TEXT NOT NULL ");
            sql.Append("   , first_kyosai_keiyaku_name TEXT NOT NULL ");
            sql.Append("   , upper_kyosai_keiyaku_name TEXT NOT NULL ");
            sql.Append("   , own_kyosai_keiyaku_name TEXT NOT NULL ");
            sql.Append("   , remarks_to_receptor TEXT ");
            sql.Append("   , reference_number_01 TEXT ");
            sql.Append("   , reference_number_02 TEXT ");
            sql.Append("   , reference_number_03 TEXT ");
            sql.Append("   , additional_text_01 TEXT ");
            sql.Append("   , additional_text_02 TEXT ");
            sql.Append("   , additional_text_03 TEXT ");
            sql.Append("   , created_kyosai_keiyaku_code TEXT ");
            sql.Append("   , created_branch_code TEXT ");
            sql.Append("   , created_environment TEXT ");
            sql.Append("   , imported_at TEXT ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append("   , CONSTRAINT tr_construction_tree_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 月別情報
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_monthly "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 29 columns keyed by the nine tree key columns plus
            // working_year_month_cutoff_date, giving one row per tree node per cutoff month. Five
            // reference numbers, five reporting dates and five extra texts follow the key.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_monthly ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , branch_code TEXT NOT NULL ");
            sql.Append("   , construction_code TEXT NOT NULL ");
            sql.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , first_branch_code TEXT NOT NULL ");
            sql.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , upper_branch_code TEXT NOT NULL ");
            sql.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , own_branch_code TEXT NOT NULL ");
            sql.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("   , reference_number_01 TEXT ");
            sql.Append("   , reference_number_02 TEXT ");
            sql.Append("   , reference_number_03 TEXT ");
            sql.Append("   , reference_number_04 TEXT ");
            sql.Append("   , reference_number_05 TEXT ");
            sql.Append("   , reporting_date_01 TEXT ");
            sql.Append("   , reporting_date_02 TEXT ");
            sql.Append("   , reporting_date_03 TEXT ");
            sql.Append("   , reporting_date_04 TEXT ");
            sql.Append("   , reporting_date_05 TEXT ");
            sql.Append("   , additional_text_01 TEXT ");
            sql.Append("   , additional_text_02 TEXT ");
            sql.Append("   , additional_text_03 TEXT ");
            sql.Append("   , additional_text_04 TEXT ");
            sql.Append("   , additional_text_05 TEXT ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append("   , CONSTRAINT tr_monthly_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,working_year_month_cutoff_date) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 稼働履歴差分
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tw_working_history_difference "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 20 columns whose key matches tr_working_history_monthly column for column,
            // so rows here can be joined to that table on the full 15-part key.
            sql.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_difference ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , branch_code TEXT NOT NULL ");
            sql.Append("   , construction_code TEXT NOT NULL ");
            sql.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , first_branch_code TEXT NOT NULL ");
            sql.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , upper_branch_code TEXT NOT NULL ");
            sql.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , own_branch_code TEXT NOT NULL ");
            sql.Append("   , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , receiver_branch_code TEXT NOT NULL ");
            sql.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , reporter_branch_code TEXT NOT NULL ");
            sql.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("   , row_number INTEGER NOT NULL ");
            sql.Append("   , kyosai_worker_code TEXT ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append("   , CONSTRAINT tw_working_history_difference_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,row_number) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 証紙受払報告基幹台帳
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_certificate_report "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 30 columns keyed by the contract pair, construction_code, the reporter pair,
            // the cutoff month, class_code and row_number. Stamp counts and totals are TEXT here,
            // while the matching columns in tr_construction_certificate_report are INTEGER, so
            // values in this table are stored as text.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_certificate_report ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , branch_code TEXT NOT NULL ");
            sql.Append("   , construction_code TEXT NOT NULL ");
            sql.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , reporter_branch_code TEXT NOT NULL ");
            sql.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("   , class_code TEXT NOT NULL ");
            sql.Append("   , row_number INTEGER NOT NULL ");
            sql.Append("   , reporting_month TEXT ");
            sql.Append("   , construction_completion_date TEXT ");
            sql.Append("   , reporting_date TEXT ");
            sql.Append("   , acceptance_date TEXT ");
            sql.Append("   , acceptance_stamps TEXT ");
            sql.Append("   , pasting_date TEXT ");
            sql.Append("   , pasting_kyosai_worker_number TEXT ");
            sql.Append("   , pasting_stamps TEXT ");
            sql.Append("   , payout_date TEXT ");
            sql.Append("   , subcontract_name TEXT ");
            sql.Append("   , payout_kyosai_worker_number TEXT ");
            sql.Append("   , payout_stamps TEXT ");
            sql.Append("   , acceptance_stamps_total TEXT ");
            sql.Append("   , pasting_kyosai_worker_number_total TEXT ");
            sql.Append("   , pasting_stamps_total TEXT ");
            sql.Append("   , payout_kyosai_worker_number_total TEXT ");
            sql.Append("   , payout_stamps_total TEXT ");
            sql.Append("   , certificate_stamp_remaining_number TEXT ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append("   , CONSTRAINT tr_certificate_report_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,class_code,row_number) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 按分保存現場情報
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_prorate_origination_construction_save "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // This CREATE and the five after it lack IF NOT EXISTS and rely on the DROP just
            // before each to remove any older table. The table has nine columns keyed by the
            // origination contract pair, construction code and cutoff month. The prorate_type
            // default applies only when an INSERT omits the column. The SELECT * copy-back
            // supplies it, so a NULL carried over from the temp fails NOT NULL instead of becoming
            // 1.
            sql.Append(" CREATE TABLE tr_prorate_origination_construction_save( ");
            sql.Append("    prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            sql.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            sql.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("    , prorate_type TEXT default 1 NOT NULL ");
            sql.Append("    , prorate_origination_construction_name TEXT ");
            sql.Append("    , site_id TEXT ");
            sql.Append("    , total_days INTEGER ");
            sql.Append("    , registered_at TEXT ");
            sql.Append("    , CONSTRAINT tr_prorate_origination_construction_save_PKC PRIMARY KEY ( ");
            sql.Append("        prorate_origination_kyosai_keiyaku_code ");
            sql.Append("        , prorate_origination_branch_code ");
            sql.Append("        , prorate_origination_construction_code ");
            sql.Append("        , working_year_month_cutoff_date ");
            sql.Append("    ) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 按分保存按分先現場情報
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_prorate_destination_construction_save "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 15 columns with a seven-part key that pairs an origination construction and
            // cutoff month with a destination construction. row_number is required but sits
            // outside the key, so two rows for the same origination and destination collide even
            // when their row_number values differ.
            sql.Append(" CREATE TABLE tr_prorate_destination_construction_save( ");
            sql.Append("    prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            sql.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            sql.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , prorate_destination_branch_code TEXT NOT NULL ");
            sql.Append("    , prorate_destination_construction_code TEXT NOT NULL ");
            sql.Append("    , row_number INTEGER NOT NULL ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_name TEXT ");
            sql.Append("    , prorate_destination_construction_name TEXT ");
            sql.Append("    , construction_starting_date TEXT ");
            sql.Append("    , construction_completion_date TEXT ");
            sql.Append("    , prorate_ratio INTEGER ");
            sql.Append("    , input_prorate_stamps INTEGER ");
            sql.Append("    , display_order INTEGER ");
            sql.Append("    , CONSTRAINT tr_prorate_destination_construction_save_PKC PRIMARY KEY ( ");
            sql.Append("        prorate_origination_kyosai_keiyaku_code ");
            sql.Append("        , prorate_origination_branch_code ");
            sql.Append("        , prorate_origination_construction_code ");
            sql.Append("        , working_year_month_cutoff_date ");
            sql.Append("        , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("        , prorate_destination_branch_code ");
            sql.Append("        , prorate_destination_construction_code ");
            sql.Append("    ) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 按分保存按分先一次会社情報
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_selected_first_company_save "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 14 columns. The nine-part key extends the destination table's seven with the
            // first company pair, so one saved destination can hold several first companies, one
            // row each. As in the destination table, row_number is required but not part of the
            // key.
            sql.Append(" CREATE TABLE tr_selected_first_company_save( ");
            sql.Append("    prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            sql.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            sql.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("    , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , prorate_destination_branch_code TEXT NOT NULL ");
            sql.Append("    , prorate_destination_construction_code TEXT NOT NULL ");
            sql.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , first_branch_code TEXT NOT NULL ");
            sql.Append("    , row_number INTEGER NOT NULL ");
            sql.Append("    , first_kyosai_keiyaku_name TEXT ");
            sql.Append("    , total_kyosai_worker INTEGER ");
            sql.Append("    , total_stamps INTEGER ");
            sql.Append("    , display_order INTEGER ");
            sql.Append("    , CONSTRAINT tr_selected_first_company_save_PKC PRIMARY KEY ( ");
            sql.Append("        prorate_origination_kyosai_keiyaku_code ");
            sql.Append("        , prorate_origination_branch_code ");
            sql.Append("        , prorate_origination_construction_code ");
            sql.Append("        , working_year_month_cutoff_date ");
            sql.Append("        , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("        , prorate_destination_branch_code ");
            sql.Append("        , prorate_destination_construction_code ");
            sql.Append("        , first_kyosai_keiyaku_code ");
            sql.Append("        , first_branch_code ");
            sql.Append("    ) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 按分履歴情報
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_prorate_history "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates ten columns keyed by the contract pair, construction_code and cutoff month.
            // This is the same four-part shape as the origination save key but with plain column
            // names, and number_of_times is stored as TEXT.
            sql.Append(" CREATE TABLE tr_prorate_history( ");
            sql.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , branch_code TEXT NOT NULL ");
            sql.Append("    , construction_code TEXT NOT NULL ");
            sql.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("    , prorate_type TEXT DEFAULT 1 NOT NULL ");
            sql.Append("    , number_of_times TEXT ");
            sql.Append("    , registered_at TEXT ");
            sql.Append("    , registered_user TEXT ");
            sql.Append("    , updated_at TEXT ");
            sql.Append("    , updated_user TEXT ");
            sql.Append("    , CONSTRAINT tr_prorate_history_PKC PRIMARY KEY ( ");
            sql.Append("        kyosai_keiyaku_code ");
            sql.Append("        , branch_code ");
            sql.Append("        , construction_code ");
            sql.Append("        , working_year_month_cutoff_date ");
            sql.Append("    ) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 契約添付現場証紙受払報告
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_construction_certificate_report "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 36 columns keyed by the contract pair, construction_code, class_code and
            // row_number. Unlike tr_certificate_report it has no reporter or cutoff-month key
            // columns, and it stores stamp counts and amount totals as INTEGER.
            sql.Append(" CREATE TABLE tr_construction_certificate_report( ");
            sql.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , branch_code TEXT NOT NULL ");
            sql.Append("    , construction_code TEXT NOT NULL ");
            sql.Append("    , class_code TEXT NOT NULL ");
            sql.Append("    , row_number INTEGER NOT NULL ");
            sql.Append("    , kyosai_keiyaku_establishment_date TEXT ");
            sql.Append("    , prophase_carry_over_stamps INTEGER ");
            sql.Append("    , acceptance_payout_date TEXT ");
            sql.Append("    , financial_institution_name TEXT ");
            sql.Append("    , acceptance_stamps INTEGER ");
            sql.Append("    , acceptance_cumulative_stamps INTEGER ");
            sql.Append("    , pasting_stamps INTEGER ");
            sql.Append("    , subcontract_name TEXT ");
            sql.Append("    , payout_stamps INTEGER ");
            sql.Append("    , payout_cumulative_stamps INTEGER ");
            sql.Append("    , balance INTEGER ");
            sql.Append("    , pasting_kyosai_worker_number INTEGER ");
            sql.Append("    , payout_kyosai_worker_number INTEGER ");
            sql.Append("    , working_year_month TEXT ");
            sql.Append("    , remarks TEXT ");
            sql.Append("    , acceptance_stamps_total INTEGER ");
            sql.Append("    , acceptance_amount_total INTEGER ");
            sql.Append("    , acceptance_cumulative_stamps_total INTEGER ");
            sql.Append("    , pasting_stamps_total INTEGER ");
            sql.Append("    , pasting_amount_total INTEGER ");
            sql.Append("    , payout_stamps_total INTEGER ");
            sql.Append("    , payout_amount_total INTEGER ");
            sql.Append("    , payout_cumulative_stamps_total INTEGER ");
            sql.Append("    , payout_cumulative_amount_total INTEGER ");
            sql.Append("    , balance_total INTEGER ");
            sql.Append("    , pasting_kyosai_worker_number_total INTEGER ");
            sql.Append("    , payout_kyosai_worker_number_total INTEGER ");
            sql.Append("    , registered_at TEXT ");
            sql.Append("    , registered_user TEXT ");
            sql.Append("    , updated_at TEXT ");
            sql.Append("    , updated_user TEXT ");
            sql.Append("    , CONSTRAINT tr_construction_certificate_report_PKC PRIMARY KEY ( ");
            sql.Append("        kyosai_keiyaku_code ");
            sql.Append("        , branch_code ");
            sql.Append("        , construction_code ");
            sql.Append("        , class_code ");
            sql.Append("        , row_number ");
            sql.Append("    ) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 複数現場集計情報
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_multiple_construction_aggregation "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates four columns, all part of the key, so the table only records which
            // construction_code values are grouped under a contractor construction. No temp table
            // or copy statement in this class covers it, so it is empty after its DROP and CREATE.
            sql.Append(" CREATE TABLE tr_multiple_construction_aggregation( ");
            sql.Append("    contractor_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , contractor_branch_code TEXT NOT NULL ");
            sql.Append("    , contractor_construction_code TEXT NOT NULL ");
            sql.Append("    , construction_code TEXT NOT NULL ");
            sql.Append("    , CONSTRAINT tr_multiple_construction_aggregation_PKC PRIMARY KEY ( ");
            sql.Append("        contractor_kyosai_keiyaku_code ");
            sql.Append("        , contractor_branch_code ");
            sql.Append("        , contractor_construction_code ");
            sql.Append("        , construction_code ");
            sql.Append("    ) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            // The caller receives the statements unexecuted, and keeping each DROP directly before
            // its CREATE is part of what the list provides.
            return list;
        }
        #endregion


        #region GetSqlCreateTableForIndex
        /// <summary>
        /// Returns 16 statements, a DROP then a CREATE for eight tables. Six of them have temp
        /// twins in GetSqlCreateTableForIndexTemp along with copy-back methods. tm_classification
        /// and tm_branch_business have neither, so their rows are gone once this list runs. In this
        /// class, tm_branch_business is refilled only through InsertTmBranchBusiness.
        /// </summary>
        public static List<string> GetSqlCreateTableForIndex()
        {
            List<string> list = new List<string>();

            StringBuilder sql = new StringBuilder();
            #region Index
            // システム設定
            sql = new StringBuilder();
            // InsertTmSystemSettingTemp copies only rows whose user_name is neither 'SYSTEM' nor
            // 'ROOT', so those rows do not return through InsertTmSystemSetting after this DROP.
            sql.Append(" DROP TABLE IF EXISTS tm_system_setting "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates six columns keyed by user_name, category_code and system_code. value is
            // nullable, so a key can exist without a value.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_system_setting ( ");
            sql.Append("   user_name TEXT NOT NULL ");
            sql.Append("   , category_code TEXT NOT NULL ");
            sql.Append("   , system_code TEXT NOT NULL ");
            sql.Append("   , value TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append("   , CONSTRAINT tm_system_setting_PKC PRIMARY KEY (user_name,category_code,system_code) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 契約管理台帳_企業
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_company_file "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates nine columns keyed by the contract and branch pair, the same key as
            // tm_company, which lets SearchTrCompanyFile join the two tables one to one.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_company_file ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , branch_code TEXT NOT NULL ");
            sql.Append("   , folder_name TEXT ");
            sql.Append("   , file_name TEXT ");
            sql.Append("   , file_status TEXT ");
            sql.Append("   , created_at TEXT ");
            sql.Append("   , created_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append("   , CONSTRAINT tr_company_file_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 契約管理台帳_レベニュー情報
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_construction_file "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 12 columns keyed by the reporter pair, the contractor pair and
            // construction_code. Rows with the fixed construction code are not copied into
            // tr_construction_file_temp, so after the rebuild this table holds only the other
            // rows.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_file ( ");
            sql.Append("   reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , reporter_branch_code TEXT NOT NULL ");
            sql.Append("   , contractor_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , contractor_branch_code TEXT NOT NULL ");
            sql.Append("   , construction_code TEXT NOT NULL ");
            sql.Append("   , folder_name TEXT ");
            sql.Append("   , file_name TEXT ");
            sql.Append("   , file_status TEXT ");
            sql.Append("   , created_at TEXT ");
            sql.Append("   , created_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append("   , CONSTRAINT tr_construction_file_PKC PRIMARY KEY (reporter_kyosai_keiyaku_code,reporter_branch_code,contractor_kyosai_keiyaku_code,contractor_branch_code,construction_code) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 汎用履歴管理
            #region Event
            // 操作履歴
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_action_history "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates six columns keyed by record_history_number alone. Copied-back rows must keep
            // unique numbers, and a duplicate makes InsertTrActionHistory fail.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_action_history ( ");
            sql.Append("   record_history_number INTEGER NOT NULL ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , user_name TEXT ");
            sql.Append("   , action_code TEXT ");
            sql.Append("   , error_type TEXT ");
            sql.Append("   , content TEXT ");
            sql.Append("   , CONSTRAINT tr_action_history_PKC PRIMARY KEY (record_history_number) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // ファイル入出力履歴
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_io_files_history "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 35 columns keyed by record_history_number. It holds code, branch-business
            // and name columns for the io, reporter, primary, first and receiver parties, along
            // with file path, status, size and report dates.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_io_files_history ( ");
            sql.Append("   record_history_number INTEGER NOT NULL ");
            sql.Append("   , io_at TEXT ");
            sql.Append("   , io_class TEXT ");
            sql.Append("   , file_class TEXT ");
            sql.Append("   , io_kyosai_keiyaku_code TEXT ");
            sql.Append("   , io_branch_code TEXT ");
            sql.Append("   , io_branch_business_code TEXT ");
            sql.Append("   , io_kyosai_keiyaku_name TEXT ");
            sql.Append("   , io_kyosai_keiyaku_name_alias TEXT ");
            sql.Append("   , file_path TEXT ");
            sql.Append("   , file_created_at TEXT ");
            sql.Append("   , file_status TEXT ");
            sql.Append("   , file_size TEXT ");
            sql.Append("   , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("   , reporter_branch_code TEXT ");
            sql.Append("   , reporter_branch_business_code TEXT ");
            sql.Append("   , reporter_kyosai_keiyaku_name TEXT ");
            sql.Append("   , password TEXT ");
            sql.Append("   , construction_code TEXT ");
            sql.Append("   , construction_name TEXT ");
            sql.Append("   , construction_name_alias TEXT ");
            sql.Append("   , report_start_date TEXT ");
            sql.Append("   , report_end_date TEXT ");
            sql.Append("   , primary_kyosai_keiyaku_code TEXT ");
            sql.Append("   , primary_branch_code TEXT ");
            sql.Append("   , primary_branch_business_code TEXT ");
            sql.Append("   , primary_kyosai_keiyaku_name TEXT ");
            sql.Append("   , first_kyosai_keiyaku_code TEXT ");
            sql.Append("   , first_branch_code TEXT ");
            sql.Append("   , first_branch_business_code TEXT ");
            sql.Append("   , first_kyosai_keiyaku_name TEXT ");
            sql.Append("   , receiver_kyosai_keiyaku_code TEXT ");
            sql.Append("   , receiver_branch_code TEXT ");
            sql.Append("   , receiver_branch_business_code TEXT ");
            sql.Append("   , receiver_kyosai_keiyaku_name TEXT ");
            sql.Append("   , CONSTRAINT tr_io_files_history_PKC PRIMARY KEY (record_history_number) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            // 汎用情報管理
            #region Master
            // 分類情報
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tm_classification "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates four columns keyed by category_code and class_code, and sort_number becomes
            // 0 when an INSERT omits it. This class has no temp copy for this table, so the DROP
            // empties it.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_classification ( ");
            sql.Append("   category_code TEXT NOT NULL ");
            sql.Append("   , class_code TEXT NOT NULL ");
            sql.Append("   , class_name TEXT NOT NULL ");
            sql.Append("   , sort_number INTEGER default 0 NOT NULL ");
            sql.Append("   , CONSTRAINT tm_classification_PKC PRIMARY KEY (category_code,class_code) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 企業情報
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tm_company "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 31 columns keyed by kyosai_keiyaku_code and branch_code. Ten columns are NOT
            // NULL: the two key parts, corporate_number, data_type, company_type, the name,
            // post_code, prefecture and two address lines. A copied-back row with any of these
            // NULL makes InsertTmCompany fail.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_company ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , branch_code TEXT NOT NULL ");
            sql.Append("   , corporate_number TEXT default '0000000000000' NOT NULL ");
            sql.Append("   , data_type TEXT NOT NULL ");
            sql.Append("   , company_type TEXT NOT NULL ");
            sql.Append("   , kyosai_keiyaku_name TEXT NOT NULL ");
            sql.Append("   , post_code TEXT NOT NULL ");
            sql.Append("   , prefecture TEXT NOT NULL ");
            sql.Append("   , address_1 TEXT NOT NULL ");
            sql.Append("   , address_2 TEXT NOT NULL ");
            sql.Append("   , address_3 TEXT ");
            sql.Append("   , tel TEXT ");
            sql.Append("   , fax TEXT ");
            sql.Append("   , contact_mail_address TEXT ");
            sql.Append("   , contact_department TEXT ");
            sql.Append("   , contact_position TEXT ");
            sql.Append("   , contact_person_name TEXT ");
            sql.Append("   , report_type TEXT ");
            sql.Append("   , cutoff_date TEXT ");
            sql.Append("   , cutoff_date_month_type TEXT ");
            sql.Append("   , company_name_alias TEXT ");
            // record_status has a default but no NOT NULL, so a NULL copied back from the temp
            // stays NULL.
            sql.Append("   , record_status TEXT default 0 ");
            sql.Append("   , effective_date TEXT ");
            sql.Append("   , effective_date_termination TEXT ");
            sql.Append("   , branch_business_code TEXT ");
            sql.Append("   , ccus_company_id TEXT ");
            sql.Append("   , imported_at TEXT ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append("   , CONSTRAINT tm_company_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 支署情報
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tm_branch_business "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates eight columns keyed by kyosai_keiyaku_code and branch_business_code.
            // InsertTmBranchBusiness writes exactly these eight columns, and its OR IGNORE
            // behaviour depends on this key.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_branch_business ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , branch_business_code TEXT NOT NULL ");
            sql.Append("   , branch_business_name TEXT NOT NULL ");
            sql.Append("   , validity_status TEXT NOT NULL ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append("   , CONSTRAINT tm_branch_business_PKC PRIMARY KEY (kyosai_keiyaku_code, branch_business_code) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion
            #endregion
            return list;
        }
        #endregion
        #endregion

        #region CreateTableTemp
        #region GetSqlCreateTableForIndexTemp
        /// <summary>
        /// Returns six CREATE statements, one temp twin for each table rebuilt by
        /// GetSqlCreateTableForIndex except tm_classification and tm_branch_business. The temps
        /// have no primary keys and no NOT NULL, so copying live rows in cannot fail on those
        /// rules, which are checked again at copy-back. No DROP comes first, so an existing temp
        /// keeps its shape and its rows under IF NOT EXISTS, and a new copy-in appends to them.
        /// </summary>
        public static List<string> GetSqlCreateTableForIndexTemp()
        {
            List<string> list = new List<string>();
            StringBuilder sql = new StringBuilder();

            #region Index Temp
            // 契約管理台帳_企業
            sql = new StringBuilder();
            // Column names and order match tr_company_file's nine columns exactly. Both SELECT *
            // copies need this, because SQLite inserts by position and rejects a column-count
            // mismatch.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_company_file_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , folder_name TEXT ");
            sql.Append("     , file_name TEXT ");
            sql.Append("     , file_status TEXT ");
            sql.Append("     , created_at TEXT ");
            sql.Append("     , created_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 契約管理台帳_レベニュー情報
            sql = new StringBuilder();
            // Has the same 12 columns in the same order as tr_construction_file.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_file_temp ( ");
            sql.Append("     reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , contractor_kyosai_keiyaku_code TEXT ");
            sql.Append("     , contractor_branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , folder_name TEXT ");
            sql.Append("     , file_name TEXT ");
            sql.Append("     , file_status TEXT ");
            sql.Append("     , created_at TEXT ");
            sql.Append("     , created_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 汎用履歴管理
            #region Event
            // 操作履歴
            sql = new StringBuilder();
            // Has the same six columns as tr_action_history, with record_history_number as a plain
            // INTEGER that is not a key.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_action_history_temp ( ");
            sql.Append("     record_history_number INTEGER ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , user_name TEXT ");
            sql.Append("     , action_code TEXT ");
            sql.Append("     , error_type TEXT ");
            sql.Append("     , content TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // ファイル入出力履歴
            sql = new StringBuilder();
            // Has the same 35 columns in the same order as tr_io_files_history.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_io_files_history_temp ( ");
            sql.Append("     record_history_number INTEGER ");
            sql.Append("     , io_at TEXT ");
            sql.Append("     , io_class TEXT ");
            sql.Append("     , file_class TEXT ");
            sql.Append("     , io_kyosai_keiyaku_code TEXT ");
            sql.Append("     , io_branch_code TEXT ");
            sql.Append("     , io_branch_business_code TEXT ");
            sql.Append("     , io_kyosai_keiyaku_name TEXT ");
            sql.Append("     , io_kyosai_keiyaku_name_alias TEXT ");
            sql.Append("     , file_path TEXT ");
            sql.Append("     , file_created_at TEXT ");
            sql.Append("     , file_status TEXT ");
            sql.Append("     , file_size TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , reporter_branch_business_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_name TEXT ");
            sql.Append("     , password TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , construction_name TEXT ");
            sql.Append("     , construction_name_alias TEXT ");
            sql.Append("     , report_start_date TEXT ");
            sql.Append("     , report_end_date TEXT ");
            sql.Append("     , primary_kyosai_keiyaku_code TEXT ");
            sql.Append("     , primary_branch_code TEXT ");
            sql.Append("     , primary_branch_business_code TEXT ");
            sql.Append("     , primary_kyosai_keiyaku_name TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , first_branch_business_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_name TEXT ");
            sql.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sql.Append("     , receiver_branch_code TEXT ");
            sql.Append("     , receiver_branch_business_code TEXT ");
            sql.Append("     , receiver_kyosai_keiyaku_name TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            // 汎用情報管理
            #region Master
            // 企業情報
            sql = new StringBuilder();
            // Has the same 31 columns in the same order as the rebuilt tm_company. The
            // record_status default never takes effect during the migration, because the copies
            // supply every column.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_company_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , corporate_number TEXT ");
            sql.Append("     , data_type TEXT ");
            sql.Append("     , company_type TEXT ");
            sql.Append("     , kyosai_keiyaku_name TEXT ");
            sql.Append("     , post_code TEXT ");
            sql.Append("     , prefecture TEXT ");
            sql.Append("     , address_1 TEXT ");
            sql.Append("     , address_2 TEXT ");
            sql.Append("     , address_3 TEXT ");
            sql.Append("     , tel TEXT ");
            sql.Append("     , fax TEXT ");
            sql.Append("     , contact_mail_address TEXT ");
            sql.Append("     , contact_department TEXT ");
            sql.Append("     , contact_position TEXT ");
            sql.Append("     , contact_person_name TEXT ");
            sql.Append("     , report_type TEXT ");
            sql.Append("     , cutoff_date TEXT ");
            sql.Append("     , cutoff_date_month_type TEXT ");
            sql.Append("     , company_name_alias TEXT ");
            sql.Append("     , record_status TEXT default 0 ");
            sql.Append("     , effective_date TEXT ");
            sql.Append("     , effective_date_termination TEXT ");
            sql.Append("     , branch_business_code TEXT ");
            sql.Append("     , ccus_company_id TEXT ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // システム設定
            sql = new StringBuilder();
            // Has the same six columns as tm_system_setting. The temp CREATEs do not depend on one
            // another, so their order in the list does not matter.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_system_setting_temp ( ");
            sql.Append("     user_name TEXT ");
            sql.Append("     , category_code TEXT ");
            sql.Append("     , system_code TEXT ");
            sql.Append("     , value TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion
            #endregion
            return list;
        }
        #endregion


        #region INSERT文
        #region InsertTrCompanyFileTemp
        /// <summary>
        /// Copies every live tr_company_file row into its temp twin by position. It must run after
        /// the temp exists and before the DROP in GetSqlCreateTableForIndex. Running it twice
        /// without clearing the temp doubles the rows, and InsertTrCompanyFile then hits the
        /// primary key.
        /// </summary>
        public static string InsertTrCompanyFileTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_company_file_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_company_file ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrConstructionFileTemp
        /// <summary>
        /// Copies construction-file rows except those with the fixed construction code; because !=
        /// with NULL is not true, rows with a NULL code are skipped as well.
        /// </summary>
        public static string InsertTrConstructionFileTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_file_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_file ");
            sql.Append("     WHERE ");
            sql.Append("         construction_code != '11111111111111111111' ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrActionHistoryTemp
        /// <summary>
        /// Copies every action-history row with no filter, so all record_history_number values
        /// carry through the rebuild.
        /// </summary>
        public static string InsertTrActionHistoryTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_action_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_action_history ");
            return sql.ToString();
        }
        #endregion

        #region InsertTmCompanyTemp
        /// <summary>
        /// Copies the whole company master by position, so the existing tm_company must have the
        /// same 31-column count as tm_company_temp or SQLite rejects the statement.
        /// </summary>
        public static string InsertTmCompanyTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tm_company_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_company ");
            return sql.ToString();
        }
        #endregion

        #region InsertTmSystemSettingTemp
        /// <summary>
        /// The two conditions are joined by AND, so a row is copied only when user_name is neither
        /// 'SYSTEM' nor 'ROOT'. A row with a NULL user_name is skipped too, because each != then
        /// yields NULL.
        /// </summary>
        public static string InsertTmSystemSettingTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tm_system_setting_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_system_setting ");
            sql.Append("     WHERE ");
            sql.Append("         user_name != 'SYSTEM' ");
            sql.Append("         AND user_name != 'ROOT' ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrIoFilesHistoryTemp
        /// <summary>
        /// Copies every file input and output history row by position into the 35-column temp.
        /// </summary>
        public static string InsertTrIoFilesHistoryTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_io_files_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_io_files_history ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrCompanyFile
        /// <summary>
        /// Writes the temp rows back into the rebuilt tr_company_file and must run after
        /// GetSqlCreateTableForIndex's list. The live key and NOT NULL rules apply now, so a
        /// duplicate contract and branch pair or a NULL key part aborts the whole statement.
        /// </summary>
        public static string InsertTrCompanyFile()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_company_file ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_company_file_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrConstructionFile
        /// <summary>
        /// Writes construction-file rows back, and none of them carry the fixed construction code
        /// because the copy-in filtered those out.
        /// </summary>
        public static string InsertTrConstructionFile()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_file ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_file_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrActionHistory
        /// <summary>
        /// Writes action history back, and the record_history_number values copied earlier must
        /// still be unique because they form the key.
        /// </summary>
        public static string InsertTrActionHistory()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_action_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_action_history_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTmCompany
        /// <summary>
        /// Writes company rows back into the rebuilt tm_company, where the ten NOT NULL columns and
        /// the two-part key now apply.
        /// </summary>
        public static string InsertTmCompany()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tm_company ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_company_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTmSystemSetting
        /// <summary>
        /// Writes back the settings that passed the user_name filter. Rows for 'SYSTEM' and 'ROOT'
        /// are not in the temp, so they return only if some other statement inserts them.
        /// </summary>
        public static string InsertTmSystemSetting()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tm_system_setting ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_system_setting_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrIoFilesHistory
        /// <summary>
        /// Writes file history back into the rebuilt table, relying on the temp having the same 35
        /// columns in the same order.
        /// </summary>
        public static string InsertTrIoFilesHistory()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_io_files_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_io_files_history_temp ");
            return sql.ToString();
        }
        #endregion
        #endregion

        #region SELECT文
        #region GetSqlSeacheCompany
        public static string GetSqlSeacheCompany()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , branch_business_code ");
            sql.Append(" FROM ");
            sql.Append("     tm_company ");
            return sql.ToString();
        }
        #endregion
        #endregion

        #region InsertTmBranchBusiness
        public static string InsertTmBranchBusiness()
        {
            StringBuilder sql = new StringBuilder();
            // INSERT OR IGNORE skips the row without an error when its kyosai_keiyaku_code and
            // branch_business_code key already exists, so a second call for the same pair keeps
            // the first name and status. NOT NULL violations are skipped the same way, so a NULL
            // name or status inserts nothing and raises no error.
            sql.Append(" INSERT OR IGNORE INTO tm_branch_business ( ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_business_code ");
            sql.Append("     , branch_business_name ");
            sql.Append("     , validity_status ");
            sql.Append("     , registered_at ");
            sql.Append("     , registered_user ");
            sql.Append("     , updated_at ");
            sql.Append("     , updated_user ");
            sql.Append(" ) VALUES ( ");
            sql.Append("     @kyosaiKeiyakuCode ");
            sql.Append("     , @branchBusinessCode ");
            sql.Append("     , @branchBusinessName ");
            sql.Append("     , @validityStatus ");
            // DATETIME('now','localtime') gives the local time, and strftime rewrites it as 14
            // digits with no separators: four for the year and two each for month, day, hour,
            // minute and second. The same expression fills updated_at, so both timestamps match on
            // insert, and sorting the text sorts by time.
            sql.Append("     , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // @userName is bound once and fills both registered_user and updated_user.
            sql.Append("     , @userName ");
            sql.Append("     , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("     , @userName ");
            sql.Append(" ) ");
            return sql.ToString();
        }
        #endregion


        #region CreateTableCompany
        #region GetSqlCreateTableForCompany
        /// <summary>
        /// Returns 14 statements, a DROP then a CREATE for seven tables: the worker and
        /// construction masters, the working-history import header and detail, and three CCUS
        /// bulk-import save tables. Only the first four have temp twins in
        /// GetSqlCreateTableForCompanyTemp with copy-back methods, so the three save tables are
        /// empty after this list runs.
        /// </summary>
        public static List<string> GetSqlCreateTableForCompany()
        {
            List<string> list = new List<string>();

            StringBuilder sql = new StringBuilder();
            // 作業員台帳
            #region CreateTableWorker
            sql = new StringBuilder();
            // Dropping tm_worker removes all worker rows, which return only through tm_worker_temp
            // and InsertTmWorker.
            sql.Append(" DROP TABLE IF EXISTS tm_worker "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 22 columns keyed by kyosai_keiyaku_code and kyosai_worker_code. Eight
            // columns are NOT NULL, including first_book_delivered_date and
            // last_updated_date_of_book.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_worker ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , kyosai_worker_code TEXT NOT NULL ");
            sql.Append("   , corporate_number TEXT NOT NULL ");
            sql.Append("   , last_name TEXT NOT NULL ");
            sql.Append("   , first_name TEXT NOT NULL ");
            sql.Append("   , stamp_type TEXT NOT NULL ");
            sql.Append("   , first_book_delivered_date TEXT NOT NULL ");
            sql.Append("   , last_updated_date_of_book TEXT NOT NULL ");
            // number_of_book is TEXT here but INTEGER in tm_worker_temp. Under SQLite type
            // affinity, a digit string such as '1' is stored as the integer 1 in the temp and
            // comes back here as the text '1'.
            sql.Append("   , number_of_book TEXT default 1 ");
            sql.Append("   , technician_id TEXT ");
            sql.Append("   , remarks TEXT ");
            sql.Append("   , additional_text_01 TEXT ");
            sql.Append("   , additional_text_02 TEXT ");
            sql.Append("   , additional_text_03 TEXT ");
            sql.Append("   , group_01 TEXT ");
            sql.Append("   , group_02 TEXT ");
            sql.Append("   , record_status TEXT default 0 ");
            sql.Append("   , imported_at TEXT ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append("   , CONSTRAINT tm_worker_PKC PRIMARY KEY (kyosai_keiyaku_code,kyosai_worker_code) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            // テーブル作成 工事現場
            #region CreateTableConstruction
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tm_construction "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 47 columns keyed by kyosai_keiyaku_code, branch_code and construction_code,
            // with seven NOT NULL columns. The status defaults never fill values during the
            // migration, because the copy-back supplies every column.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_construction ( ");
            sql.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("   , branch_code TEXT NOT NULL ");
            sql.Append("   , construction_code TEXT NOT NULL ");
            sql.Append("   , kyosai_keiyaku_name TEXT NOT NULL ");
            sql.Append("   , construction_name TEXT NOT NULL ");
            sql.Append("   , data_type TEXT default 1 NOT NULL ");
            sql.Append("   , report_type TEXT default 1 NOT NULL ");
            sql.Append("   , business_code TEXT ");
            sql.Append("   , branch_business_code TEXT ");
            sql.Append("   , owner_name TEXT ");
            sql.Append("   , contractor_name TEXT ");
            sql.Append("   , contractor_type TEXT ");
            sql.Append("   , construction_starting_date TEXT ");
            sql.Append("   , construction_completion_date TEXT ");
            sql.Append("   , cutoff_date TEXT ");
            sql.Append("   , cutoff_date_month_type TEXT ");
            sql.Append("   , construction_name_alias TEXT ");
            sql.Append("   , company_name_alias TEXT ");
            sql.Append("   , post_code TEXT ");
            sql.Append("   , prefecture TEXT ");
            sql.Append("   , address_1 TEXT ");
            sql.Append("   , address_2 TEXT ");
            sql.Append("   , address_3 TEXT ");
            sql.Append("   , tel TEXT ");
            sql.Append("   , fax TEXT ");
            sql.Append("   , contact_mail_address TEXT ");
            sql.Append("   , contact_department TEXT ");
            sql.Append("   , contact_position TEXT ");
            sql.Append("   , contact_person_name TEXT ");
            sql.Append("   , additional_text_01 TEXT ");
            sql.Append("   , additional_text_02 TEXT ");
            sql.Append("   , additional_text_03 TEXT ");
            sql.Append("   , record_status TEXT ");
            sql.Append("   , construction_status TEXT default 0 ");
            sql.Append("   , electronic_application_status TEXT default 'N' ");
            sql.Append("   , site_id TEXT ");
            sql.Append("   , site_id_sub_number INTEGER default 0 ");
            sql.Append("   , jv_name TEXT ");
            sql.Append("   , jv_status TEXT default 0 ");
            sql.Append("   , designated_format_import_status TEXT default 0 ");
            sql.Append("   , prime_first_batch_csv_import_status TEXT default 0 ");
            // These last three status columns are the ones InsertTmConstructionTemp sets to '0'
            // instead of copying.
            sql.Append("   , multiple_construction_aggregation_status TEXT default 0 ");
            sql.Append("   , imported_at TEXT ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append("   , CONSTRAINT tm_construction_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion            

            // 稼働履歴情報取込ヘッダ情報
            #region CreateTableTrWorkingHistoryImportHeader
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_working_history_import_header "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 19 columns with no key and no NOT NULL, so duplicate or partial header rows
            // are accepted both here and in the temp twin.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_import_header ( ");
            sql.Append("   import_date TEXT ");
            sql.Append("   , kyosai_keiyaku_code TEXT ");
            sql.Append("   , branch_code TEXT ");
            sql.Append("   , construction_code TEXT ");
            sql.Append("   , site_id TEXT ");
            sql.Append("   , first_kyosai_keiyaku_code TEXT ");
            sql.Append("   , first_branch_code TEXT ");
            sql.Append("   , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("   , upper_branch_code TEXT ");
            sql.Append("   , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("   , reporter_branch_code TEXT ");
            sql.Append("   , working_year_month TEXT ");
            sql.Append("   , construction_name TEXT ");
            sql.Append("   , prime_company_name TEXT ");
            sql.Append("   , first_company_name TEXT ");
            sql.Append("   , upper_company_name TEXT ");
            sql.Append("   , reporter_company_name TEXT ");
            sql.Append("   , folder_name TEXT ");
            sql.Append("   , file_name TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            // 稼働履歴情報取込明細情報
            #region CreateTableTrWorkingHistoryImportDetail
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_working_history_import_detail "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 47 columns with no key: import and business identifiers, worker identifiers,
            // summary_stamps, date_01_stamps through date_31_stamps, and import_whether. The table
            // has no construction_code column, and its temp copy is unfiltered, unlike the header
            // copy.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_import_detail ( ");
            sql.Append("   import_date TEXT ");
            sql.Append("   , seq_no INTEGER ");
            sql.Append("   , prime_business_id TEXT ");
            sql.Append("   , prime_business_name TEXT ");
            sql.Append("   , site_id TEXT ");
            sql.Append("   , site_name TEXT ");
            sql.Append("   , kyosai_keiyaku_code TEXT ");
            sql.Append("   , business_id TEXT ");
            sql.Append("   , business_name TEXT ");
            sql.Append("   , kyosai_worker_code TEXT ");
            sql.Append("   , technician_id TEXT ");
            sql.Append("   , technician_name TEXT ");
            sql.Append("   , technician_name_kana TEXT ");
            sql.Append("   , import_kyosai_worker_code TEXT ");
            sql.Append("   , summary_stamps INTEGER ");
            sql.Append("   , date_01_stamps INTEGER ");
            sql.Append("   , date_02_stamps INTEGER ");
            sql.Append("   , date_03_stamps INTEGER ");
            sql.Append("   , date_04_stamps INTEGER ");
            sql.Append("   , date_05_stamps INTEGER ");
            sql.Append("   , date_06_stamps INTEGER ");
            sql.Append("   , date_07_stamps INTEGER ");
            sql.Append("   , date_08_stamps INTEGER ");
            sql.Append("   , date_09_stamps INTEGER ");
            sql.Append("   , date_10_stamps INTEGER ");
            sql.Append("   , date_11_stamps INTEGER ");
            sql.Append("   , date_12_stamps INTEGER ");
            sql.Append("   , date_13_stamps INTEGER ");
            sql.Append("   , date_14_stamps INTEGER ");
            sql.Append("   , date_15_stamps INTEGER ");
            sql.Append("   , date_16_stamps INTEGER ");
            sql.Append("   , date_17_stamps INTEGER ");
            sql.Append("   , date_18_stamps INTEGER ");
            sql.Append("   , date_19_stamps INTEGER ");
            sql.Append("   , date_20_stamps INTEGER ");
            sql.Append("   , date_21_stamps INTEGER ");
            sql.Append("   , date_22_stamps INTEGER ");
            sql.Append("   , date_23_stamps INTEGER ");
            sql.Append("   , date_24_stamps INTEGER ");
            sql.Append("   , date_25_stamps INTEGER ");
            sql.Append("   , date_26_stamps INTEGER ");
            sql.Append("   , date_27_stamps INTEGER ");
            sql.Append("   , date_28_stamps INTEGER ");
            sql.Append("   , date_29_stamps INTEGER ");
            sql.Append("   , date_30_stamps INTEGER ");
            sql.Append("   , date_31_stamps INTEGER ");
            sql.Append("   , import_whether TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            // CCUS一括登録用ファイルCSV保存用
            #region CreateTableTrCcusBulkImportFileSave
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_ccus_bulk_import_file_save "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates five columns keyed by the reporter pair, working_year_month and
            // ccus_file_type, giving one file_hash per reporter, month and file type. This class
            // has no temp copy for this table, so the rebuild leaves it empty.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_ccus_bulk_import_file_save( ");
            sql.Append("    reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , reporter_branch_code TEXT NOT NULL ");
            sql.Append("    , working_year_month TEXT NOT NULL ");
            sql.Append("    , ccus_file_type INTEGER NOT NULL ");
            sql.Append("    , file_hash TEXT ");
            sql.Append("    , CONSTRAINT tr_ccus_bulk_import_file_save_PKC PRIMARY KEY ( ");
            sql.Append("        reporter_kyosai_keiyaku_code ");
            sql.Append("        , reporter_branch_code ");
            sql.Append("        , working_year_month ");
            sql.Append("        , ccus_file_type ");
            sql.Append("    ) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            // CCUS一括登録用照合保存
            #region CreateTableTrCorporateNumberSave
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_corporate_number_save "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 16 columns whose key adds ccus_company_id to the four-part key of
            // tr_ccus_bulk_import_file_save, with the flags stored as INTEGER.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_corporate_number_save( ");
            sql.Append("    reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , reporter_branch_code TEXT NOT NULL ");
            sql.Append("    , working_year_month TEXT NOT NULL ");
            sql.Append("    , ccus_file_type INTEGER NOT NULL ");
            sql.Append("    , ccus_company_id TEXT NOT NULL ");
            sql.Append("    , import_availability_message TEXT ");
            sql.Append("    , kyosai_keiyaku_name TEXT ");
            sql.Append("    , corporate_number TEXT ");
            sql.Append("    , kyosai_keiyaku_code TEXT ");
            sql.Append("    , display_flag INTEGER ");
            sql.Append("    , total_stamps INTEGER ");
            sql.Append("    , office_search_result TEXT ");
            sql.Append("    , import_method_extension_flag INTEGER ");
            sql.Append("    , non_target_import_flag INTEGER ");
            sql.Append("    , import_to_prime_flag INTEGER ");
            sql.Append("    , input_number_flag INTEGER ");
            sql.Append("    , CONSTRAINT tr_corporate_number_save_PKC PRIMARY KEY ( ");
            sql.Append("        reporter_kyosai_keiyaku_code ");
            sql.Append("        , reporter_branch_code ");
            sql.Append("        , working_year_month ");
            sql.Append("        , ccus_file_type ");
            // SQLite matches column names case-insensitively, so ccus_company_Id refers to the
            // ccus_company_id column declared above.
            sql.Append("        , ccus_company_Id ");
            sql.Append("    ) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            // CCUS一括登録用作業員取り込み保存
            #region CreateTableTrImportWorkerSave
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_import_worker_save "); list.Add(sql.ToString());

            sql = new StringBuilder();
            // Creates 12 columns with a six-part key that adds technician_id to
            // tr_corporate_number_save's five-part key, giving one row per technician per company,
            // reporter, month and file type. No statement in this class copies old rows back into
            // it.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_import_worker_save( ");
            sql.Append("    reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("    , reporter_branch_code TEXT NOT NULL ");
            sql.Append("    , working_year_month TEXT NOT NULL ");
            sql.Append("    , ccus_file_type INTEGER NOT NULL ");
            sql.Append("    , ccus_company_id TEXT NOT NULL ");
            sql.Append("    , technician_id TEXT NOT NULL ");
            sql.Append("    , import_flag INTEGER ");
            sql.Append("    , ccus_company_name TEXT ");
            sql.Append("    , kyosai_worker_code TEXT ");
            sql.Append("    , last_name TEXT ");
            sql.Append("    , first_name TEXT ");
            sql.Append("    , total_stamps INTEGER ");
            sql.Append("    , CONSTRAINT tr_import_worker_save_PKC PRIMARY KEY ( ");
            sql.Append("        reporter_kyosai_keiyaku_code ");
            sql.Append("        , reporter_branch_code ");
            sql.Append("        , working_year_month ");
            sql.Append("        , ccus_file_type ");
            sql.Append("        , ccus_company_id ");
            sql.Append("        , technician_id ");
            sql.Append("    ) ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion
            return list;
        }
        #endregion

        #region GetSqlCreateTableForCompanyTemp
        /// <summary>
        /// Returns four CREATE statements for temp twins of tm_construction, tm_worker and the two
        /// import tables, with no keys or NOT NULL rules. They must be run and filled by the
        /// Insert...Temp copies before the GetSqlCreateTableForCompany list drops the live tables.
        /// </summary>
        public static List<string> GetSqlCreateTableForCompanyTemp()
        {
            List<string> list = new List<string>();

            StringBuilder sql = new StringBuilder();
            // 工事現場
            #region CreateTableTemp tm_construction
            sql = new StringBuilder();
            // Has the same 47 columns in the same order as the rebuilt tm_construction, which lets
            // InsertTmConstruction copy back with SELECT *.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_construction_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , kyosai_keiyaku_name TEXT ");
            sql.Append("     , construction_name TEXT ");
            sql.Append("     , data_type TEXT ");
            sql.Append("     , report_type TEXT ");
            sql.Append("     , business_code TEXT ");
            sql.Append("     , branch_business_code TEXT ");
            sql.Append("     , owner_name TEXT ");
            sql.Append("     , contractor_name TEXT ");
            sql.Append("     , contractor_type TEXT ");
            sql.Append("     , construction_starting_date TEXT ");
            sql.Append("     , construction_completion_date TEXT ");
            sql.Append("     , cutoff_date TEXT ");
            sql.Append("     , cutoff_date_month_type TEXT ");
            sql.Append("     , construction_name_alias TEXT ");
            sql.Append("     , company_name_alias TEXT ");
            sql.Append("     , post_code TEXT ");
            sql.Append("     , prefecture TEXT ");
            sql.Append("     , address_1 TEXT ");
            sql.Append("     , address_2 TEXT ");
            sql.Append("     , address_3 TEXT ");
            sql.Append("     , tel TEXT ");
            sql.Append("     , fax TEXT ");
            sql.Append("     , contact_mail_address TEXT ");
            sql.Append("     , contact_department TEXT ");
            sql.Append("     , contact_position TEXT ");
            sql.Append("     , contact_person_name TEXT ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , record_status TEXT ");
            sql.Append("     , construction_status TEXT ");
            sql.Append("     , electronic_application_status TEXT ");
            sql.Append("     , site_id TEXT ");
            sql.Append("     , site_id_sub_number INTEGER ");
            sql.Append("     , jv_name TEXT ");
            sql.Append("     , jv_status TEXT ");
            sql.Append("     , designated_format_import_status TEXT ");
            sql.Append("     , prime_first_batch_csv_import_status TEXT ");
            sql.Append("     , multiple_construction_aggregation_status TEXT ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            // 作業員台帳
            #region CreateTableTemp
            sql = new StringBuilder();
            // Has 22 columns in the same positions as tm_worker, since both copies run by
            // position.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_worker_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , corporate_number TEXT ");
            sql.Append("     , last_name TEXT ");
            sql.Append("     , first_name TEXT ");
            sql.Append("     , stamp_type TEXT ");
            sql.Append("     , first_book_delivered_date TEXT ");
            // This name differs from tm_worker's last_updated_date_of_book, but the copies use
            // SELECT * by position, so this column still receives and returns that value.
            sql.Append("     , last_update_date_of_book TEXT ");
            sql.Append("     , number_of_book INTEGER ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , remarks TEXT ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , group_01 TEXT ");
            sql.Append("     , group_02 TEXT ");
            sql.Append("     , record_status TEXT ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            // 稼働履歴情報取込ヘッダ情報TEMP
            #region CreateTableTemp
            sql = new StringBuilder();
            // Has the same 19 columns in the same order as tr_working_history_import_header.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_import_header_temp ( ");
            sql.Append("     import_date TEXT ");
            sql.Append("     , kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , site_id TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month TEXT ");
            sql.Append("     , construction_name TEXT ");
            sql.Append("     , prime_company_name TEXT ");
            sql.Append("     , first_company_name TEXT ");
            sql.Append("     , upper_company_name TEXT ");
            sql.Append("     , reporter_company_name TEXT ");
            sql.Append("     , folder_name TEXT ");
            sql.Append("     , file_name TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion

            // 稼働履歴情報取込明細情報TEMP
            #region CreateTableTemp
            sql = new StringBuilder();
            // Has the same 47 columns in the same order as tr_working_history_import_detail.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_import_detail_temp ( ");
            sql.Append("     import_date TEXT ");
            sql.Append("     , seq_no INTEGER ");
            sql.Append("     , prime_business_id TEXT ");
            sql.Append("     , prime_business_name TEXT ");
            sql.Append("     , site_id TEXT ");
            sql.Append("     , site_name TEXT ");
            sql.Append("     , kyosai_keiyaku_code TEXT ");
            sql.Append("     , business_id TEXT ");
            sql.Append("     , business_name TEXT ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , technician_name TEXT ");
            sql.Append("     , technician_name_kana TEXT ");
            sql.Append("     , import_kyosai_worker_code TEXT ");
            sql.Append("     , summary_stamps INTEGER ");
            sql.Append("     , date_01_stamps INTEGER ");
            sql.Append("     , date_02_stamps INTEGER ");
            sql.Append("     , date_03_stamps INTEGER ");
            sql.Append("     , date_04_stamps INTEGER ");
            sql.Append("     , date_05_stamps INTEGER ");
            sql.Append("     , date_06_stamps INTEGER ");
            sql.Append("     , date_07_stamps INTEGER ");
            sql.Append("     , date_08_stamps INTEGER ");
            sql.Append("     , date_09_stamps INTEGER ");
            sql.Append("     , date_10_stamps INTEGER ");
            sql.Append("     , date_11_stamps INTEGER ");
            sql.Append("     , date_12_stamps INTEGER ");
            sql.Append("     , date_13_stamps INTEGER ");
            sql.Append("     , date_14_stamps INTEGER ");
            sql.Append("     , date_15_stamps INTEGER ");
            sql.Append("     , date_16_stamps INTEGER ");
            sql.Append("     , date_17_stamps INTEGER ");
            sql.Append("     , date_18_stamps INTEGER ");
            sql.Append("     , date_19_stamps INTEGER ");
            sql.Append("     , date_20_stamps INTEGER ");
            sql.Append("     , date_21_stamps INTEGER ");
            sql.Append("     , date_22_stamps INTEGER ");
            sql.Append("     , date_23_stamps INTEGER ");
            sql.Append("     , date_24_stamps INTEGER ");
            sql.Append("     , date_25_stamps INTEGER ");
            sql.Append("     , date_26_stamps INTEGER ");
            sql.Append("     , date_27_stamps INTEGER ");
            sql.Append("     , date_28_stamps INTEGER ");
            sql.Append("     , date_29_stamps INTEGER ");
            sql.Append("     , date_30_stamps INTEGER ");
            sql.Append("     , date_31_stamps INTEGER ");
            sql.Append("     , import_whether TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            #endregion
            return list;
        }
        #endregion
        #endregion

        #region INSERT文
        #region InsertTmConstructionTemp
        public static string InsertTmConstructionTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tm_construction_temp ");
            sql.Append("     SELECT ");
            sql.Append("         kyosai_keiyaku_code ");
            sql.Append("         , branch_code ");
            sql.Append("         , construction_code ");
            sql.Append("         , kyosai_keiyaku_name ");
            sql.Append("         , construction_name ");
            sql.Append("         , data_type ");
            sql.Append("         , report_type ");
            sql.Append("         , business_code ");
            // One bound value applies to every copied row. If two construction rows held different
            // branch_business_code values, both leave with the same value, and binding NULL sets
            // the column to NULL throughout.
            sql.Append("         , @branchBusinessCode AS branch_business_code ");
            sql.Append("         , owner_name ");
            sql.Append("         , contractor_name ");
            sql.Append("         , contractor_type ");
            sql.Append("         , construction_starting_date ");
            sql.Append("         , construction_completion_date ");
            sql.Append("         , cutoff_date ");
            sql.Append("         , cutoff_date_month_type ");
            sql.Append("         , construction_name_alias ");
            sql.Append("         , company_name_alias ");
            sql.Append("         , post_code ");
            sql.Append("         , prefecture ");
            sql.Append("         , address_1 ");
            sql.Append("         , address_2 ");
            sql.Append("         , address_3 ");
            sql.Append("         , tel ");
            sql.Append("         , fax ");
            sql.Append("         , contact_mail_address ");
            sql.Append("         , contact_department ");
            sql.Append("         , contact_position ");
            sql.Append("         , contact_person_name ");
            sql.Append("         , additional_text_01 ");
            sql.Append("         , additional_text_02 ");
            sql.Append("         , additional_text_03 ");
            sql.Append("         , record_status ");
            sql.Append("         , construction_status ");
            sql.Append("         , electronic_application_status ");
            sql.Append("         , site_id ");
            sql.Append("         , site_id_sub_number ");
            sql.Append("         , jv_name ");
            sql.Append("         , jv_status ");
            // The three import and aggregation status columns are set to the text '0' for every
            // copied row instead of being copied.
            sql.Append("         , '0' as designated_format_import_status ");
            sql.Append("         , '0' as prime_first_batch_csv_import_status ");
            sql.Append("         , '0' as multiple_construction_aggregation_status ");
            sql.Append("         , imported_at ");
            sql.Append("         , registered_at ");
            sql.Append("         , registered_user ");
            sql.Append("         , updated_at ");
            sql.Append("         , updated_user ");
            sql.Append("     FROM ");
            sql.Append("         tm_construction ");
            sql.Append("     WHERE ");
            sql.Append("         construction_code != '11111111111111111111' ");
            return sql.ToString();
        }
        #endregion

        #region InsertTmWorkerTemp
        /// <summary>
        /// Copies every worker row by position, so tm_worker and tm_worker_temp must have equal
        /// column counts.
        /// </summary>
        public static string InsertTmWorkerTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tm_worker_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_worker ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrWorkingHistoryImportHeaderTemp
        /// <summary>
        /// Copies import headers except those for the fixed construction code. Headers with a NULL
        /// construction_code are skipped as well, because the column allows NULL and != with NULL
        /// is not true.
        /// </summary>
        public static string InsertTrWorkingHistoryImportHeaderTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_working_history_import_header_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_import_header ");
            sql.Append("     WHERE ");
            sql.Append("         construction_code != '11111111111111111111' ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrWorkingHistoryImportDetailTemp
        /// <summary>
        /// Copies every import detail row with no filter.
        /// </summary>
        public static string InsertTrWorkingHistoryImportDetailTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_working_history_import_detail_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_import_detail ");
            return sql.ToString();
        }
        #endregion

        #region InsertTmConstruction
        /// <summary>
        /// Writes construction rows back into the rebuilt tm_construction, where the three-part key
        /// and seven NOT NULL columns now apply and any violation aborts the statement.
        /// </summary>
        public static string InsertTmConstruction()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tm_construction ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_construction_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTmWorker
        /// <summary>
        /// Writes worker rows back, where tm_worker's eight NOT NULL columns and two-part key now
        /// apply.
        /// </summary>
        public static string InsertTmWorker()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tm_worker ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_worker_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrWorkingHistoryImportHeader
        /// <summary>
        /// Writes header rows back into a table with no constraints, so neither duplicates nor
        /// NULLs stop this copy.
        /// </summary>
        public static string InsertTrWorkingHistoryImportHeader()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_working_history_import_header ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_import_header_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrWorkingHistoryImportDetail
        /// <summary>
        /// Writes detail rows back unchanged and unchecked, since the rebuilt detail table has no
        /// constraints.
        /// </summary>
        public static string InsertTrWorkingHistoryImportDetail()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_working_history_import_detail ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_import_detail_temp ");
            return sql.ToString();
        }
        #endregion
        #endregion

        #region CreateTableConstruction
        #region GetSqlCreateTableForConstructionTemp
        /// <summary>
        /// Returns 12 CREATE statements, one temp twin for each table rebuilt by
        /// GetSqlCreateTableForWorkingHistory except tr_multiple_construction_aggregation. The
        /// first seven use IF NOT EXISTS. The last five do not, so those five temps must not
        /// already exist when the list runs, or their CREATE fails.
        /// </summary>
        public static List<string> GetSqlCreateTableForConstructionTemp()
        {
            List<string> list = new List<string>();

            StringBuilder sql = new StringBuilder();
            sql = new StringBuilder();
            // Has nine columns in the same order as tr_construction_and_worker.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_and_worker_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            sql = new StringBuilder();
            // Has 27 columns in the same order as tr_construction_tree.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_tree_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_name TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_name TEXT ");
            sql.Append("     , own_kyosai_keiyaku_name TEXT ");
            sql.Append("     , remarks_to_receptor TEXT ");
            sql.Append("     , reference_number_01 TEXT ");
            sql.Append("     , reference_number_02 TEXT ");
            sql.Append("     , reference_number_03 TEXT ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , created_kyosai_keiyaku_code TEXT ");
            sql.Append("     , created_branch_code TEXT ");
            sql.Append("     , created_environment TEXT ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            sql = new StringBuilder();
            // Has 29 columns in the same order as tr_monthly.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_monthly_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , reference_number_01 TEXT ");
            sql.Append("     , reference_number_02 TEXT ");
            sql.Append("     , reference_number_03 TEXT ");
            sql.Append("     , reference_number_04 TEXT ");
            sql.Append("     , reference_number_05 TEXT ");
            sql.Append("     , reporting_date_01 TEXT ");
            sql.Append("     , reporting_date_02 TEXT ");
            sql.Append("     , reporting_date_03 TEXT ");
            sql.Append("     , reporting_date_04 TEXT ");
            sql.Append("     , reporting_date_05 TEXT ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , additional_text_04 TEXT ");
            sql.Append("     , additional_text_05 TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            sql = new StringBuilder();
            // Has 88 columns matching tr_working_history position for position, including the 31
            // day pairs.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sql.Append("     , receiver_branch_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , last_name TEXT ");
            sql.Append("     , first_name TEXT ");
            sql.Append("     , date_01_input_type TEXT ");
            sql.Append("     , date_01 INTEGER ");
            sql.Append("     , date_02_input_type TEXT ");
            sql.Append("     , date_02 INTEGER ");
            sql.Append("     , date_03_input_type TEXT ");
            sql.Append("     , date_03 INTEGER ");
            sql.Append("     , date_04_input_type TEXT ");
            sql.Append("     , date_04 INTEGER ");
            sql.Append("     , date_05_input_type TEXT ");
            sql.Append("     , date_05 INTEGER ");
            sql.Append("     , date_06_input_type TEXT ");
            sql.Append("     , date_06 INTEGER ");
            sql.Append("     , date_07_input_type TEXT ");
            sql.Append("     , date_07 INTEGER ");
            sql.Append("     , date_08_input_type TEXT ");
            sql.Append("     , date_08 INTEGER ");
            sql.Append("     , date_09_input_type TEXT ");
            sql.Append("     , date_09 INTEGER ");
            sql.Append("     , date_10_input_type TEXT ");
            sql.Append("     , date_10 INTEGER ");
            sql.Append("     , date_11_input_type TEXT ");
            sql.Append("     , date_11 INTEGER ");
            sql.Append("     , date_12_input_type TEXT ");
            sql.Append("     , date_12 INTEGER ");
            sql.Append("     , date_13_input_type TEXT ");
            sql.Append("     , date_13 INTEGER ");
            sql.Append("     , date_14_input_type TEXT ");
            sql.Append("     , date_14 INTEGER ");
            sql.Append("     , date_15_input_type TEXT ");
            sql.Append("     , date_15 INTEGER ");
            sql.Append("     , date_16_input_type TEXT ");
            sql.Append("     , date_16 INTEGER ");
            sql.Append("     , date_17_input_type TEXT ");
            sql.Append("     , date_17 INTEGER ");
            sql.Append("     , date_18_input_type TEXT ");
            sql.Append("     , date_18 INTEGER ");
            sql.Append("     , date_19_input_type TEXT ");
            sql.Append("     , date_19 INTEGER ");
            sql.Append("     , date_20_input_type TEXT ");
            sql.Append("     , date_20 INTEGER ");
            sql.Append("     , date_21_input_type TEXT ");
            sql.Append("     , date_21 INTEGER ");
            sql.Append("     , date_22_input_type TEXT ");
            sql.Append("     , date_22 INTEGER ");
            sql.Append("     , date_23_input_type TEXT ");
            sql.Append("     , date_23 INTEGER ");
            sql.Append("     , date_24_input_type TEXT ");
            sql.Append("     , date_24 INTEGER ");
            sql.Append("     , date_25_input_type TEXT ");
            sql.Append("     , date_25 INTEGER ");
            sql.Append("     , date_26_input_type TEXT ");
            sql.Append("     , date_26 INTEGER ");
            sql.Append("     , date_27_input_type TEXT ");
            sql.Append("     , date_27 INTEGER ");
            sql.Append("     , date_28_input_type TEXT ");
            sql.Append("     , date_28 INTEGER ");
            sql.Append("     , date_29_input_type TEXT ");
            sql.Append("     , date_29 INTEGER ");
            sql.Append("     , date_30_input_type TEXT ");
            sql.Append("     , date_30 INTEGER ");
            sql.Append("     , date_31_input_type TEXT ");
            sql.Append("     , date_31 INTEGER ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            sql = new StringBuilder();
            // Has 34 columns in the rebuilt tr_working_history_monthly order.
            // InsertTrWorkingHistoryMonthlyTemp fills it from an explicit column list, and
            // InsertTrWorkingHistoryMonthly copies it back by position.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_monthly_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sql.Append("     , receiver_branch_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , last_name TEXT ");
            sql.Append("     , first_name TEXT ");
            sql.Append("     , position_code TEXT ");
            sql.Append("     , input_type TEXT ");
            sql.Append("     , total_stamps INTEGER ");
            sql.Append("     , adjustment_days INTEGER ");
            sql.Append("     , memo TEXT ");
            sql.Append("     , ccus_working_history_import_flg TEXT ");
            sql.Append("     , api_system_item_01 TEXT ");
            sql.Append("     , api_system_item_02 TEXT ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            sql = new StringBuilder();
            // Has 20 columns in the same order as tw_working_history_difference.
            sql.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_difference_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sql.Append("     , receiver_branch_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            sql = new StringBuilder();
            // Has 30 columns in the same order as tr_certificate_report, with the stamp counts
            // kept as TEXT.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_certificate_report_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , class_code TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , reporting_month TEXT ");
            sql.Append("     , construction_completion_date TEXT ");
            sql.Append("     , reporting_date TEXT ");
            sql.Append("     , acceptance_date TEXT ");
            sql.Append("     , acceptance_stamps TEXT ");
            sql.Append("     , pasting_date TEXT ");
            sql.Append("     , pasting_kyosai_worker_number TEXT ");
            sql.Append("     , pasting_stamps TEXT ");
            sql.Append("     , payout_date TEXT ");
            sql.Append("     , subcontract_name TEXT ");
            sql.Append("     , payout_kyosai_worker_number TEXT ");
            sql.Append("     , payout_stamps TEXT ");
            sql.Append("     , acceptance_stamps_total TEXT ");
            sql.Append("     , pasting_kyosai_worker_number_total TEXT ");
            sql.Append("     , pasting_stamps_total TEXT ");
            sql.Append("     , payout_kyosai_worker_number_total TEXT ");
            sql.Append("     , payout_stamps_total TEXT ");
            sql.Append("     , certificate_stamp_remaining_number TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            //  按分保存現場情報
            sql = new StringBuilder();
            // Has nine columns in the same order as tr_prorate_origination_construction_save, and
            // no DROP comes before it in this list.
            sql.Append(" CREATE TABLE tr_prorate_origination_construction_save_temp ( ");
            sql.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sql.Append("     , prorate_origination_branch_code TEXT ");
            sql.Append("     , prorate_origination_construction_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , prorate_type TEXT default 1 ");
            sql.Append("     , prorate_origination_construction_name TEXT ");
            sql.Append("     , site_id TEXT ");
            sql.Append("     , total_days INTEGER ");
            sql.Append("     , registered_at TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            //  按分保存按分先現場情報
            sql = new StringBuilder();
            // Has 15 columns in the same order as tr_prorate_destination_construction_save.
            sql.Append(" CREATE TABLE tr_prorate_destination_construction_save_temp ( ");
            sql.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sql.Append("     , prorate_origination_branch_code TEXT ");
            sql.Append("     , prorate_origination_construction_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , prorate_destination_kyosai_keiyaku_code TEXT ");
            sql.Append("     , prorate_destination_branch_code TEXT ");
            sql.Append("     , prorate_destination_construction_code TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , prorate_destination_kyosai_keiyaku_name TEXT ");
            sql.Append("     , prorate_destination_construction_name TEXT ");
            sql.Append("     , construction_starting_date TEXT ");
            sql.Append("     , construction_completion_date TEXT ");
            sql.Append("     , prorate_ratio INTEGER ");
            sql.Append("     , input_prorate_stamps INTEGER ");
            sql.Append("     , display_order INTEGER ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 按分保存按分先一次会社情報
            sql = new StringBuilder();
            // Has 14 columns in the same order as tr_selected_first_company_save.
            sql.Append(" CREATE TABLE tr_selected_first_company_save_temp ( ");
            sql.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sql.Append("     , prorate_origination_branch_code TEXT ");
            sql.Append("     , prorate_origination_construction_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , prorate_destination_kyosai_keiyaku_code TEXT ");
            sql.Append("     , prorate_destination_branch_code TEXT ");
            sql.Append("     , prorate_destination_construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , first_kyosai_keiyaku_name TEXT ");
            sql.Append("     , total_kyosai_worker INTEGER ");
            sql.Append("     , total_stamps INTEGER ");
            sql.Append("     , display_order INTEGER ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 按分履歴情報
            sql = new StringBuilder();
            // Has ten columns in the same order as tr_prorate_history.
            sql.Append(" CREATE TABLE tr_prorate_history_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , prorate_type TEXT DEFAULT 1 ");
            sql.Append("     , number_of_times TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());

            // 契約添付現場証紙受払報告TEMP
            sql = new StringBuilder();
            // Has 36 columns in the same order as tr_construction_certificate_report and is the
            // last statement in the list.
            sql.Append(" CREATE TABLE tr_construction_certificate_report_temp ( ");
            sql.Append("    kyosai_keiyaku_code TEXT ");
            sql.Append("    , branch_code TEXT ");
            sql.Append("    , construction_code TEXT ");
            sql.Append("    , class_code TEXT ");
            sql.Append("    , row_number INTEGER ");
            sql.Append("    , kyosai_keiyaku_establishment_date TEXT ");
            sql.Append("    , prophase_carry_over_stamps INTEGER ");
            sql.Append("    , acceptance_payout_date TEXT ");
            sql.Append("    , financial_institution_name TEXT ");
            sql.Append("    , acceptance_stamps INTEGER ");
            sql.Append("    , acceptance_cumulative_stamps INTEGER ");
            sql.Append("    , pasting_stamps INTEGER ");
            sql.Append("    , subcontract_name TEXT ");
            sql.Append("    , payout_stamps INTEGER ");
            sql.Append("    , payout_cumulative_stamps INTEGER ");
            sql.Append("    , balance INTEGER ");
            sql.Append("    , pasting_kyosai_worker_number INTEGER ");
            sql.Append("    , payout_kyosai_worker_number INTEGER ");
            sql.Append("    , working_year_month TEXT ");
            sql.Append("    , remarks TEXT ");
            sql.Append("    , acceptance_stamps_total INTEGER ");
            sql.Append("    , acceptance_amount_total INTEGER ");
            sql.Append("    , acceptance_cumulative_stamps_total INTEGER ");
            sql.Append("    , pasting_stamps_total INTEGER ");
            sql.Append("    , pasting_amount_total INTEGER ");
            sql.Append("    , payout_stamps_total INTEGER ");
            sql.Append("    , payout_amount_total INTEGER ");
            sql.Append("    , payout_cumulative_stamps_total INTEGER ");
            sql.Append("    , payout_cumulative_amount_total INTEGER ");
            sql.Append("    , balance_total INTEGER ");
            sql.Append("    , pasting_kyosai_worker_number_total INTEGER ");
            sql.Append("    , payout_kyosai_worker_number_total INTEGER ");
            sql.Append("    , registered_at TEXT ");
            sql.Append("    , registered_user TEXT ");
            sql.Append("    , updated_at TEXT ");
            sql.Append("    , updated_user TEXT ");
            sql.Append(" ) ");
            list.Add(sql.ToString());
            return list;
        }
        #endregion

        #region INSERT文
        #region InsertTrConstructionAndWorkerTemp
        /// <summary>
        /// Copies every construction-worker link into the temp. Like every copy into a temp, it
        /// must run before GetSqlCreateTableForWorkingHistory drops the live table, or nothing is
        /// left to copy.
        /// </summary>
        public static string InsertTrConstructionAndWorkerTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_and_worker_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_and_worker ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrConstructionTreeTemp
        /// <summary>
        /// Copies every construction-tree row unchanged.
        /// </summary>
        public static string InsertTrConstructionTreeTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_tree_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_tree ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrMonthlyTemp
        /// <summary>
        /// Copies every monthly row unchanged.
        /// </summary>
        public static string InsertTrMonthlyTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_monthly_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_monthly ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrWorkingHistoryMonthlyTemp
        /// <summary>
        /// This is the only copy into a construction-group temp that names its columns: 30 are read
        /// from tr_working_history_monthly and four are filled with constants. As a result, the
        /// source does not need memo, ccus_working_history_import_flg or the two api_system_item
        /// columns. Positions must still match tr_working_history_monthly_temp, because INSERT INTO
        /// without a column list fills columns in order.
        /// </summary>
        public static string InsertTrWorkingHistoryMonthlyTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_working_history_monthly_temp ");
            sql.Append("     SELECT ");
            sql.Append("         kyosai_keiyaku_code ");
            sql.Append("         , branch_code ");
            sql.Append("         , construction_code ");
            sql.Append("         , first_kyosai_keiyaku_code ");
            sql.Append("         , first_branch_code ");
            sql.Append("         , upper_kyosai_keiyaku_code ");
            sql.Append("         , upper_branch_code ");
            sql.Append("         , own_kyosai_keiyaku_code ");
            sql.Append("         , own_branch_code ");
            sql.Append("         , receiver_kyosai_keiyaku_code ");
            sql.Append("         , receiver_branch_code ");
            sql.Append("         , reporter_kyosai_keiyaku_code ");
            sql.Append("         , reporter_branch_code ");
            sql.Append("         , working_year_month_cutoff_date ");
            sql.Append("         , row_number ");
            sql.Append("         , kyosai_worker_code ");
            sql.Append("         , technician_id ");
            sql.Append("         , last_name ");
            sql.Append("         , first_name ");
            sql.Append("         , position_code ");
            sql.Append("         , input_type ");
            sql.Append("         , total_stamps ");
            sql.Append("         , adjustment_days ");
            // For every copied row, memo and both api_system_item columns become empty strings
            // rather than NULL, and the import flag becomes the text '0'. Any earlier values in
            // those columns are not carried over.
            sql.Append("         , '' as memo ");
            sql.Append("         , '0' as ccus_working_history_import_flg ");
            sql.Append("         , '' as api_system_item_01 ");
            sql.Append("         , '' as api_system_item_02 ");
            sql.Append("         , additional_text_01 ");
            sql.Append("         , additional_text_02 ");
            sql.Append("         , additional_text_03 ");
            sql.Append("         , registered_at ");
            sql.Append("         , registered_user ");
            sql.Append("         , updated_at ");
            sql.Append("         , updated_user ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_monthly ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrWorkingHistoryTemp
        /// <summary>
        /// Copies all 88 columns by position, so the existing tr_working_history must have the same
        /// column count.
        /// </summary>
        public static string InsertTrWorkingHistoryTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_working_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history ");
            return sql.ToString();
        }
        #endregion

        #region InsertTwWorkingHistoryDifferenceTemp
        /// <summary>
        /// Copies every difference row unchanged.
        /// </summary>
        public static string InsertTwWorkingHistoryDifferenceTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tw_working_history_difference_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history_difference ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrCertificateReportTemp
        /// <summary>
        /// Copies every certificate-report row, and the stamp values stay text on both sides.
        /// </summary>
        public static string InsertTrCertificateReportTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_certificate_report_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_certificate_report ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrProrateOriginationConstructionSaveTemp
        /// <summary>
        /// Copies origination save rows, which requires the temp created by
        /// GetSqlCreateTableForConstructionTemp to exist first.
        /// </summary>
        public static string InsertTrProrateOriginationConstructionSaveTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_origination_construction_save_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_origination_construction_save ");

            return sql.ToString();
        }
        #endregion

        #region InsertTrProrateDestinationConstructionSaveTemp
        /// <summary>
        /// Copies destination save rows unchanged.
        /// </summary>
        public static string InsertTrProrateDestinationConstructionSaveTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_destination_construction_save_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_destination_construction_save ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrSelectedFirstCompanySaveTemp
        /// <summary>
        /// Copies the saved first-company rows unchanged.
        /// </summary>
        public static string InsertTrSelectedFirstCompanySaveTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_selected_first_company_save_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_selected_first_company_save ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrProrateHistoryTemp
        /// <summary>
        /// Copies prorate history rows unchanged.
        /// </summary>
        public static string InsertTrProrateHistoryTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_history ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrConstructionCertificateReportTemp
        /// <summary>
        /// Copies construction certificate-report rows unchanged, and because both sides use
        /// INTEGER columns, numeric values stay numbers.
        /// </summary>
        public static string InsertTrConstructionCertificateReportTemp()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_certificate_report_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_certificate_report ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrConstructionAndWorker
        /// <summary>
        /// Writes links back into the rebuilt tr_construction_and_worker, whose six-part key now
        /// applies, so a duplicate link aborts the statement.
        /// </summary>
        public static string InsertTrConstructionAndWorker()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_and_worker ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_and_worker_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrConstructionTree
        /// <summary>
        /// Writes tree rows back, checking the nine-part key and the three NOT NULL name columns.
        /// </summary>
        public static string InsertTrConstructionTree()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_tree ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_tree_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrMonthly
        /// <summary>
        /// Writes monthly rows back under the ten-part key.
        /// </summary>
        public static string InsertTrMonthly()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_monthly ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_monthly_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrWorkingHistoryMonthly
        /// <summary>
        /// Writes monthly working history back under the 15-part key. The rebuilt table now holds
        /// the constants set during the copy-in for memo, the import flag and the two api items.
        /// </summary>
        public static string InsertTrWorkingHistoryMonthly()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_working_history_monthly ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_monthly_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrWorkingHistory
        /// <summary>
        /// Writes the 88-column daily history back under its 15-part key.
        /// </summary>
        public static string InsertTrWorkingHistory()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_working_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTwWorkingHistoryDifference
        /// <summary>
        /// Writes difference rows back under the same 15-part key shape as the monthly history.
        /// </summary>
        public static string InsertTwWorkingHistoryDifference()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tw_working_history_difference ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history_difference_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrCertificateReport
        /// <summary>
        /// Writes certificate-report rows back under their eight-part key.
        /// </summary>
        public static string InsertTrCertificateReport()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_certificate_report ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_certificate_report_temp ");

            return sql.ToString();
        }
        #endregion

        #region InsertTrProrateOriginationConstructionSave
        /// <summary>
        /// Writes origination rows back. A NULL prorate_type from the temp fails NOT NULL here,
        /// because the default 1 applies only when the column is omitted.
        /// </summary>
        public static string InsertTrProrateOriginationConstructionSave()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_origination_construction_save ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_origination_construction_save_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrProrateDestinationConstructionSave
        /// <summary>
        /// Writes destination rows back under the seven-part key, where two rows that differ only
        /// in row_number collide.
        /// </summary>
        public static string InsertTrProrateDestinationConstructionSave()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_destination_construction_save ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_destination_construction_save_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrSelectedFirstCompanySave
        /// <summary>
        /// Writes first-company rows back under the nine-part key.
        /// </summary>
        public static string InsertTrSelectedFirstCompanySave()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_selected_first_company_save ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_selected_first_company_save_temp ");
            return sql.ToString();
        }
        #endregion

        #region InsertTrProrateHistory
        /// <summary>
        /// Writes prorate history back under its four-part key.
        /// </summary>
        public static string InsertTrProrateHistory()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_history_temp ");

            return sql.ToString();
        }
        #endregion

        #region InsertTrConstructionCertificateReport
        /// <summary>
        /// Writes construction certificate-report rows back under the five-part key, the last
        /// copy-back in this class.
        /// </summary>
        public static string InsertTrConstructionCertificateReport()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_certificate_report ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_certificate_report_temp ");
            return sql.ToString();
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
