/*
 * Builds the SQL text for a table-rebuild migration. Twelve transaction tables are copied into
 * *_temp twins that have no constraints, dropped, recreated with NOT NULL key columns and
 * composite primary keys, and then refilled from the twins. Every method is static and only
 * returns strings; nothing here opens a connection or runs a statement, so the caller owns
 * execution order and transactions. The required order is: the temp CREATE list, each
 * Insert...Temp copy, the DROP/CREATE list, then each restore insert; running the drops before the
 * copies discards the rows. Copies use INSERT ... SELECT *, which pairs columns by position, so
 * each temp table lists its columns in the same order as the tables it sits between; only the
 * tr_working_history_monthly copy names its columns and supplies constants for two of them. A
 * separate query reads tr_construction_file, which none of the migration statements drops or
 * copies.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// MigrationTo2207時に使用するSQLのコレクション
    /// </summary>
    public class MigrationTo2201Sql
    {
        /// <summary>
        /// tr_construction_fileのSELECT文
        /// </summary>
        /// <returns>SELECT文</returns>
        public static string SearchTrConstructionFile()
        {
            // Builds the query from space-padded fragments appended with no separator. " SELECT "
            // + "   * " + " FROM " + "   tr_construction_file " yields " SELECT    *  FROM
            // tr_construction_file ", which parses as a plain full-table select. Every method in
            // this class relies on this padding, so a new fragment needs its own leading or
            // trailing space, or two tokens fuse, for example FROM and the table name becoming
            // FROMtr_construction_file.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("   * ");
            sql.Append(" FROM ");
            sql.Append("   tr_construction_file ");

            // Returns all rows and columns with no WHERE or ORDER BY, so row order is whatever the
            // database yields. tr_construction_file is not among the twelve tables the other
            // methods drop and rebuild, so this query reads the same table whether it runs before,
            // during or after the migration statements.
            return sql.ToString();
        }

        /// <summary>
        /// tr_construction・tr_workerのTEMPテーブル作成SQLの取得
        /// </summary>
        /// <returns>tr_construction・tr_workerのTEMPテーブル作成SQL</returns>
        public static List<string> GetSqlCreateTableForConstructionTemp()
        {
            // The list order is the order the caller gets back: one CREATE per table, twelve in
            // all, with no data statements mixed in. Each *_temp table repeats its permanent
            // table's columns and declared types in the same order but has no NOT NULL and no
            // primary key. It therefore accepts whatever rows the old table holds, including nulls
            // or duplicate keys that the rebuilt table will reject later.
            List<string> sqlResultList = new List<string>();
            // Each block below replaces this builder with a new one before appending, so every
            // list entry is exactly one statement; appending to one shared builder would make each
            // later entry also contain the text of every earlier CREATE.
            StringBuilder sql = new StringBuilder();

            // tr_construction_and_worker_tempテーブル
            sql = new StringBuilder();
            // tr_construction_and_worker_temp mirrors the nine columns of
            // tr_construction_and_worker in order. InsertTrConstructionAndWorkerTemp and
            // InsertTrConstructionAndWorker both copy with SELECT *, so adding, removing or moving
            // a column here without the same change to the permanent table shifts values into the
            // wrong columns or makes the copy fail on a column-count mismatch. IF NOT EXISTS keeps
            // an existing table, and any rows it still holds, as they are.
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
            sqlResultList.Add(sql.ToString());

            // tr_construction_tree_tempテーブル
            sql = new StringBuilder();
            // tr_construction_tree_temp has 27 columns matching tr_construction_tree position for
            // position. The three *_name columns are NOT NULL in the permanent table, so a null
            // name copied here is accepted now and fails only when InsertTrConstructionTree
            // refills the rebuilt table.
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
            sqlResultList.Add(sql.ToString());

            // tr_monthly_tempテーブル
            sql = new StringBuilder();
            // tr_monthly_temp holds 29 columns; working_year_month_cutoff_date is the tenth, right
            // after the nine code columns, matching its place as the last key column of
            // tr_monthly. The reference_number, reporting_date and additional_text groups must
            // stay in 01 to 05 order because the copies pair columns by position, not by name.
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
            sqlResultList.Add(sql.ToString());

            // tr_working_history_tempテーブル
            sql = new StringBuilder();
            // tr_working_history_temp is the widest copy at 88 columns: 13 code columns,
            // working_year_month, row_number, four worker columns, 31 pairs of date_NN_input_type
            // and date_NN, three additional texts and four audit columns. For example, swapping
            // date_05_input_type and date_05 here would move each row's TEXT input type into the
            // INTEGER day column and the day value into the type column on every copied row.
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
            // row_number is INTEGER here as in tr_working_history, where it is the last key column
            // with DEFAULT 1. The default does not apply on the way back, because SELECT *
            // supplies a value for every column; a null row_number copied here stays null and
            // makes the restore into the NOT NULL column fail instead of becoming 1.
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , last_name TEXT ");
            sql.Append("     , first_name TEXT ");
            sql.Append("     , date_01_input_type TEXT ");
            // Each day pair is a TEXT input type followed by an INTEGER value, and the 31 pairs
            // run date_01 to date_31 in the same sequence as the permanent table, so each pair
            // must stay adjacent and in this order.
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
            sqlResultList.Add(sql.ToString());

            // tr_working_history_monthly_tempテーブル
            sql = new StringBuilder();
            // tr_working_history_monthly_temp has 30 columns, including position_code and
            // adjustment_days. InsertTrWorkingHistoryMonthlyTemp fills it from an explicit column
            // list rather than SELECT *, so this is the one temp table whose shape need not match
            // the table it copies from; InsertTrWorkingHistoryMonthly still copies it back with
            // SELECT *, so these 30 columns must follow the rebuilt table's order.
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
            // position_code and adjustment_days sit between first_name and additional_text_01
            // exactly as in the rebuilt tr_working_history_monthly; the temp copy writes an empty
            // string and 0 into them for every row.
            sql.Append("     , position_code TEXT ");
            sql.Append("     , input_type TEXT ");
            sql.Append("     , total_stamps INTEGER ");
            sql.Append("     , adjustment_days INTEGER ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tw_working_history_difference_tempテーブル
            sql = new StringBuilder();
            // tw_working_history_difference_temp keeps only the 15 key columns of the
            // working-history shape plus kyosai_worker_code and four audit columns, 20 in all. Its
            // key columns end with working_year_month_cutoff_date and row_number, as in
            // tr_working_history_monthly, not working_year_month as in tr_working_history.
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
            sqlResultList.Add(sql.ToString());

            // tr_certificate_report_tempテーブル
            sql = new StringBuilder();
            // tr_certificate_report_temp has 30 columns. The stamp counts, worker numbers and
            // totals are declared TEXT, matching tr_certificate_report, so values keep the same
            // declared types through both copies. class_code and row_number come seventh and
            // eighth, matching the last two columns of the rebuilt table's eight-column key.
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
            sqlResultList.Add(sql.ToString());

            // tr_prorate_origination_construction_save_tempテーブル
            sql = new StringBuilder();
            // From here on the temp CREATE statements omit IF NOT EXISTS, so each of these five
            // needs its table to be absent when it runs; if
            // tr_prorate_origination_construction_save_temp already exists, this statement errors
            // instead of being skipped. The table has nine columns in the same order as its
            // permanent twin.
            sql.Append(" CREATE TABLE tr_prorate_origination_construction_save_temp ( ");
            sql.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sql.Append("     , prorate_origination_branch_code TEXT ");
            sql.Append("     , prorate_origination_construction_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            // prorate_type is TEXT with DEFAULT 1, as in the permanent table. The default fills
            // only inserts that leave the column out;
            // InsertTrProrateOriginationConstructionSaveTemp uses SELECT *, so a source null is
            // copied as null and the later restore into the NOT NULL column fails.
            sql.Append("     , prorate_type TEXT default 1 ");
            sql.Append("     , prorate_origination_construction_name TEXT ");
            sql.Append("     , site_id TEXT ");
            sql.Append("     , total_days INTEGER ");
            sql.Append("     , registered_at TEXT ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tr_prorate_destination_construction_save_tempテーブル
            sql = new StringBuilder();
            // tr_prorate_destination_construction_save_temp has 15 columns: the four origination
            // key columns, the three destination code columns, then row_number and the descriptive
            // and numeric columns. row_number is eighth here and in the permanent table, but it is
            // not part of that table's seven-column primary key.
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
            sqlResultList.Add(sql.ToString());

            // tr_selected_first_company_save_tempテーブル
            sql = new StringBuilder();
            // tr_selected_first_company_save_temp has 14 columns. The first nine (origination key,
            // destination codes and first company codes) are the permanent table's primary key in
            // the same order, with row_number tenth and outside the key.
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
            sqlResultList.Add(sql.ToString());

            // tr_prorate_history_tempテーブル
            sql = new StringBuilder();
            // tr_prorate_history_temp has ten columns. prorate_type is fifth with DEFAULT 1 but is
            // not in tr_prorate_history's four-column key, so two source rows that differ only in
            // prorate_type collide when copied back.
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
            sqlResultList.Add(sql.ToString());

            // tr_construction_certificate_report_tempテーブル
            sql = new StringBuilder();
            // tr_construction_certificate_report_temp has 36 columns, most of them INTEGER stamp
            // counts, amounts and totals. kyosai_keiyaku_code, branch_code, construction_code,
            // class_code and row_number come first, matching the five-column key of the rebuilt
            // table.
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
            sqlResultList.Add(sql.ToString());



            // Returns the twelve CREATE statements and nothing else; none of them copies data, so
            // a newly created temp table is empty until its Insert...Temp statement runs.
            return sqlResultList;
        }

        /// <summary>
        /// tr_construction・tr_workerのテーブル作成SQLの取得
        /// </summary>
        /// <returns>tr_construction・tr_workerのテーブル作成SQL</returns>
        public static List<string> GetSqlCreateTableForConstruction()
        {
            // Returns 24 statements as twelve DROP-then-CREATE pairs. Running them discards every
            // row in these twelve tables, so each Insert...Temp copy must have run first.
            // Afterwards the tables exist empty, with NOT NULL key columns and a named composite
            // primary key, ready for the restore inserts. No table declares a foreign key, so the
            // pairs do not depend on each other; only the drop-before-create order within a pair
            // matters.
            List<string> sqlResultList = new List<string>();
            StringBuilder sql = new StringBuilder();

            // tr_working_history_monthlyテーブル
            sql = new StringBuilder();
            // DROP TABLE IF EXISTS passes when the table is absent, so the list also runs on a
            // database that never had tr_working_history_monthly. When the drop and the create run
            // back to back, IF NOT EXISTS on the next statement does not skip it, because the drop
            // has just removed the table.
            sql.Append(" DROP TABLE IF EXISTS tr_working_history_monthly ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            // The rebuilt table has the 30 columns of tr_working_history_monthly_temp in the same
            // order. The fifteen columns from kyosai_keiyaku_code to row_number are NOT NULL; the
            // worker, stamp, text and audit columns may be null.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_monthly ( ");
            sql.Append("     kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , branch_code TEXT NOT NULL ");
            sql.Append("     , construction_code TEXT NOT NULL ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , first_branch_code TEXT NOT NULL ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , upper_branch_code TEXT NOT NULL ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , own_branch_code TEXT NOT NULL ");
            sql.Append("     , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , receiver_branch_code TEXT NOT NULL ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , reporter_branch_code TEXT NOT NULL ");
            sql.Append("     , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("     , row_number INTEGER NOT NULL ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , last_name TEXT ");
            sql.Append("     , first_name TEXT ");
            sql.Append("     , position_code TEXT ");
            sql.Append("     , input_type TEXT ");
            sql.Append("     , total_stamps INTEGER ");
            sql.Append("     , adjustment_days INTEGER ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            // The key spans those fifteen columns and ends with working_year_month_cutoff_date and
            // row_number, so two rows with the same codes and cutoff date must carry different row
            // numbers. A temp row that repeats a key makes InsertTrWorkingHistoryMonthly fail.
            sql.Append("     , CONSTRAINT tr_working_history_monthly_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,row_number) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tr_construction_and_workerテーブル
            sql = new StringBuilder();
            // After this drop, the rows of tr_construction_and_worker exist only in
            // tr_construction_and_worker_temp until InsertTrConstructionAndWorker runs.
            sql.Append(" DROP TABLE IF EXISTS tr_construction_and_worker ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_and_worker ( ");
            sql.Append("     kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , branch_code TEXT NOT NULL ");
            sql.Append("     , construction_code TEXT NOT NULL ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , own_branch_code TEXT NOT NULL ");
            sql.Append("     , kyosai_worker_code TEXT NOT NULL ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            // Each of the six code columns is both NOT NULL and in the key; only imported_at and
            // the two registered_* columns may be null. For example, a worker listed twice under
            // the same contract, branch, construction and own codes yields two equal keys, and the
            // restore fails.
            sql.Append("     , CONSTRAINT tr_construction_and_worker_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,own_kyosai_keiyaku_code,own_branch_code,kyosai_worker_code) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());


            // tr_working_historyテーブル
            sql = new StringBuilder();
            // After this drop, the 88 columns of daily data in tr_working_history survive only in
            // tr_working_history_temp until InsertTrWorkingHistory runs.
            sql.Append(" DROP TABLE IF EXISTS tr_working_history ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history ( ");
            sql.Append("     kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , branch_code TEXT NOT NULL ");
            sql.Append("     , construction_code TEXT NOT NULL ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , first_branch_code TEXT NOT NULL ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , upper_branch_code TEXT NOT NULL ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , own_branch_code TEXT NOT NULL ");
            sql.Append("     , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , receiver_branch_code TEXT NOT NULL ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , reporter_branch_code TEXT NOT NULL ");
            sql.Append("     , working_year_month TEXT NOT NULL ");
            // row_number has DEFAULT 1 and NOT NULL, so an insert that names other columns but
            // omits row_number gets 1. The restore supplies every column through SELECT *, so the
            // default is not used there.
            sql.Append("     , row_number INTEGER default 1 NOT NULL ");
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
            // Unlike the monthly and difference tables, this key ends with working_year_month and
            // row_number rather than a cutoff date, fifteen columns in all; the 62 date columns
            // and the worker columns stay outside it.
            sql.Append("     , CONSTRAINT tr_working_history_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month,row_number) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tr_construction_treeテーブル
            sql = new StringBuilder();
            // tr_construction_tree is dropped and recreated with the 27 columns of
            // tr_construction_tree_temp, in the same order.
            sql.Append(" DROP TABLE IF EXISTS tr_construction_tree ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_tree ( ");
            sql.Append("     kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , branch_code TEXT NOT NULL ");
            sql.Append("     , construction_code TEXT NOT NULL ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , first_branch_code TEXT NOT NULL ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , upper_branch_code TEXT NOT NULL ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , own_branch_code TEXT NOT NULL ");
            sql.Append("     , first_kyosai_keiyaku_name TEXT NOT NULL ");
            sql.Append("     , upper_kyosai_keiyaku_name TEXT NOT NULL ");
            sql.Append("     , own_kyosai_keiyaku_name TEXT NOT NULL ");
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
            // The key is the nine code columns only. first_kyosai_keiyaku_name,
            // upper_kyosai_keiyaku_name and own_kyosai_keiyaku_name are NOT NULL but outside the
            // key, so every row must have all three names, yet different rows may share them.
            sql.Append("     , CONSTRAINT tr_construction_tree_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tr_monthlyテーブル
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_monthly ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_monthly ( ");
            sql.Append("     kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , branch_code TEXT NOT NULL ");
            sql.Append("     , construction_code TEXT NOT NULL ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , first_branch_code TEXT NOT NULL ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , upper_branch_code TEXT NOT NULL ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , own_branch_code TEXT NOT NULL ");
            sql.Append("     , working_year_month_cutoff_date TEXT NOT NULL ");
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
            // Ten NOT NULL columns form the key: the nine codes plus
            // working_year_month_cutoff_date, giving one row per code chain per cutoff date. The
            // 19 reference, reporting and additional columns and the four audit columns may be
            // null.
            sql.Append("     , CONSTRAINT tr_monthly_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,working_year_month_cutoff_date) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tw_working_history_differenceテーブル
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tw_working_history_difference ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_difference ( ");
            sql.Append("     kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , branch_code TEXT NOT NULL ");
            sql.Append("     , construction_code TEXT NOT NULL ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , first_branch_code TEXT NOT NULL ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , upper_branch_code TEXT NOT NULL ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , own_branch_code TEXT NOT NULL ");
            sql.Append("     , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , receiver_branch_code TEXT NOT NULL ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , reporter_branch_code TEXT NOT NULL ");
            sql.Append("     , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("     , row_number INTEGER NOT NULL ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            // Same fifteen-column key shape as tr_working_history_monthly, with the cutoff date
            // and row_number last; only kyosai_worker_code and the audit columns lie outside it.
            sql.Append("     , CONSTRAINT tw_working_history_difference_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,row_number) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tr_certificate_reportテーブル
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_certificate_report ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_certificate_report ( ");
            sql.Append("     kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , branch_code TEXT NOT NULL ");
            sql.Append("     , construction_code TEXT NOT NULL ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("     , reporter_branch_code TEXT NOT NULL ");
            sql.Append("     , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("     , class_code TEXT NOT NULL ");
            sql.Append("     , row_number INTEGER NOT NULL ");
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
            // The eight-column key combines the contract codes, the reporter's codes, the cutoff
            // date, class_code and row_number. Receiver and first, upper or own codes, which key
            // the working-history tables, are not columns of this table.
            sql.Append("     , CONSTRAINT tr_certificate_report_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,class_code,row_number) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tr_prorate_origination_construction_saveテーブル
            sql = new StringBuilder();
            // The last five tables are created with plain CREATE TABLE, without IF NOT EXISTS.
            // Each of their creates therefore depends on the DROP just before it having removed
            // the table; if that drop fails, the create fails too.
            sql.Append(" DROP TABLE IF EXISTS tr_prorate_origination_construction_save ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            sql.Append(" CREATE TABLE tr_prorate_origination_construction_save( ");
            sql.Append("      prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("      , prorate_origination_branch_code TEXT NOT NULL ");
            sql.Append("      , prorate_origination_construction_code TEXT NOT NULL ");
            sql.Append("      , working_year_month_cutoff_date TEXT NOT NULL ");
            // prorate_type has DEFAULT 1 and NOT NULL but is not in the four-column key below, so
            // the key allows only one row per origination construction and cutoff date, whatever
            // its prorate type.
            sql.Append("      , prorate_type TEXT default 1 NOT NULL ");
            sql.Append("      , prorate_origination_construction_name TEXT ");
            sql.Append("      , site_id TEXT ");
            sql.Append("      , total_days INTEGER ");
            sql.Append("      , registered_at TEXT ");
            sql.Append("      , CONSTRAINT tr_prorate_origination_construction_save_PKC PRIMARY KEY ( ");
            sql.Append("          prorate_origination_kyosai_keiyaku_code ");
            sql.Append("          , prorate_origination_branch_code ");
            sql.Append("          , prorate_origination_construction_code ");
            sql.Append("          , working_year_month_cutoff_date ");
            sql.Append("      ) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tr_prorate_destination_construction_saveテーブル
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_prorate_destination_construction_save ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            sql.Append(" CREATE TABLE tr_prorate_destination_construction_save( ");
            sql.Append("      prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("      , prorate_origination_branch_code TEXT NOT NULL ");
            sql.Append("      , prorate_origination_construction_code TEXT NOT NULL ");
            sql.Append("      , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("      , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("      , prorate_destination_branch_code TEXT NOT NULL ");
            sql.Append("      , prorate_destination_construction_code TEXT NOT NULL ");
            sql.Append("      , row_number INTEGER NOT NULL ");
            sql.Append("      , prorate_destination_kyosai_keiyaku_name TEXT ");
            sql.Append("      , prorate_destination_construction_name TEXT ");
            sql.Append("      , construction_starting_date TEXT ");
            sql.Append("      , construction_completion_date TEXT ");
            sql.Append("      , prorate_ratio INTEGER ");
            sql.Append("      , input_prorate_stamps INTEGER ");
            sql.Append("      , display_order INTEGER ");
            // The seven-column key is the origination key plus the destination contract, branch
            // and construction codes. row_number is NOT NULL but outside the key, so one
            // origination can list each destination only once per cutoff date.
            sql.Append("      , CONSTRAINT tr_prorate_destination_construction_save_PKC PRIMARY KEY ( ");
            sql.Append("          prorate_origination_kyosai_keiyaku_code ");
            sql.Append("          , prorate_origination_branch_code ");
            sql.Append("          , prorate_origination_construction_code ");
            sql.Append("          , working_year_month_cutoff_date ");
            sql.Append("          , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("          , prorate_destination_branch_code ");
            sql.Append("          , prorate_destination_construction_code ");
            sql.Append("      ) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tr_selected_first_company_saveテーブル
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_selected_first_company_save ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            sql.Append(" CREATE TABLE tr_selected_first_company_save( ");
            sql.Append("      prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("      , prorate_origination_branch_code TEXT NOT NULL ");
            sql.Append("      , prorate_origination_construction_code TEXT NOT NULL ");
            sql.Append("      , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("      , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("      , prorate_destination_branch_code TEXT NOT NULL ");
            sql.Append("      , prorate_destination_construction_code TEXT NOT NULL ");
            sql.Append("      , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("      , first_branch_code TEXT NOT NULL ");
            sql.Append("      , row_number INTEGER NOT NULL ");
            sql.Append("      , first_kyosai_keiyaku_name TEXT ");
            sql.Append("      , total_kyosai_worker INTEGER ");
            sql.Append("      , total_stamps INTEGER ");
            sql.Append("      , display_order INTEGER ");
            // Nine key columns: the destination key of tr_prorate_destination_construction_save
            // extended by first_kyosai_keiyaku_code and first_branch_code, so each first company
            // appears once per origination, destination and cutoff date.
            sql.Append("      , CONSTRAINT tr_selected_first_company_save_PKC PRIMARY KEY ( ");
            sql.Append("          prorate_origination_kyosai_keiyaku_code ");
            sql.Append("          , prorate_origination_branch_code ");
            sql.Append("          , prorate_origination_construction_code ");
            sql.Append("          , working_year_month_cutoff_date ");
            sql.Append("          , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("          , prorate_destination_branch_code ");
            sql.Append("          , prorate_destination_construction_code ");
            sql.Append("          , first_kyosai_keiyaku_code ");
            sql.Append("          , first_branch_code ");
            sql.Append("      ) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tr_prorate_historyテーブル
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_prorate_history ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            // tr_prorate_history uses the same four-column key shape as
            // tr_prorate_origination_construction_save, built on kyosai_keiyaku_code, branch_code,
            // construction_code and the cutoff date; number_of_times is declared TEXT.
            sql.Append(" CREATE TABLE tr_prorate_history( ");
            sql.Append("      kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("      , branch_code TEXT NOT NULL ");
            sql.Append("      , construction_code TEXT NOT NULL ");
            sql.Append("      , working_year_month_cutoff_date TEXT NOT NULL ");
            sql.Append("      , prorate_type TEXT DEFAULT 1 NOT NULL ");
            sql.Append("      , number_of_times TEXT ");
            sql.Append("      , registered_at TEXT ");
            sql.Append("      , registered_user TEXT ");
            sql.Append("      , updated_at TEXT ");
            sql.Append("      , updated_user TEXT ");
            sql.Append("      , CONSTRAINT tr_prorate_history_PKC PRIMARY KEY ( ");
            sql.Append("          kyosai_keiyaku_code ");
            sql.Append("          , branch_code ");
            sql.Append("          , construction_code ");
            sql.Append("          , working_year_month_cutoff_date ");
            sql.Append("      ) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // tr_construction_certificate_reportテーブル
            sql = new StringBuilder();
            sql.Append(" DROP TABLE IF EXISTS tr_construction_certificate_report ");
            sqlResultList.Add(sql.ToString());

            sql = new StringBuilder();
            // Five columns are NOT NULL and form the key: the three contract codes, class_code and
            // row_number. The other 31 columns, including the INTEGER balance and totals, may be
            // null.
            sql.Append(" CREATE TABLE tr_construction_certificate_report( ");
            sql.Append("      kyosai_keiyaku_code TEXT NOT NULL ");
            sql.Append("      , branch_code TEXT NOT NULL ");
            sql.Append("      , construction_code TEXT NOT NULL ");
            sql.Append("      , class_code TEXT NOT NULL ");
            sql.Append("      , row_number INTEGER NOT NULL ");
            sql.Append("      , kyosai_keiyaku_establishment_date TEXT ");
            sql.Append("      , prophase_carry_over_stamps INTEGER ");
            sql.Append("      , acceptance_payout_date TEXT ");
            sql.Append("      , financial_institution_name TEXT ");
            sql.Append("      , acceptance_stamps INTEGER ");
            sql.Append("      , acceptance_cumulative_stamps INTEGER ");
            sql.Append("      , pasting_stamps INTEGER ");
            sql.Append("      , subcontract_name TEXT ");
            sql.Append("      , payout_stamps INTEGER ");
            sql.Append("      , payout_cumulative_stamps INTEGER ");
            sql.Append("      , balance INTEGER ");
            sql.Append("      , pasting_kyosai_worker_number INTEGER ");
            sql.Append("      , payout_kyosai_worker_number INTEGER ");
            sql.Append("      , working_year_month TEXT ");
            sql.Append("      , remarks TEXT ");
            sql.Append("      , acceptance_stamps_total INTEGER ");
            sql.Append("      , acceptance_amount_total INTEGER ");
            sql.Append("      , acceptance_cumulative_stamps_total INTEGER ");
            sql.Append("      , pasting_stamps_total INTEGER ");
            sql.Append("      , pasting_amount_total INTEGER ");
            sql.Append("      , payout_stamps_total INTEGER ");
            sql.Append("      , payout_amount_total INTEGER ");
            sql.Append("      , payout_cumulative_stamps_total INTEGER ");
            sql.Append("      , payout_cumulative_amount_total INTEGER ");
            sql.Append("      , balance_total INTEGER ");
            sql.Append("      , pasting_kyosai_worker_number_total INTEGER ");
            sql.Append("      , payout_kyosai_worker_number_total INTEGER ");
            sql.Append("      , registered_at TEXT ");
            sql.Append("      , registered_user TEXT ");
            sql.Append("      , updated_at TEXT ");
            sql.Append("      , updated_user TEXT ");
            sql.Append("      , CONSTRAINT tr_construction_certificate_report_PKC PRIMARY KEY ( ");
            sql.Append("          kyosai_keiyaku_code ");
            sql.Append("          , branch_code ");
            sql.Append("          , construction_code ");
            sql.Append("          , class_code ");
            sql.Append("          , row_number ");
            sql.Append("      ) ");
            sql.Append(" ) ");
            sqlResultList.Add(sql.ToString());

            // The list ends with the pair for tr_construction_certificate_report. Run in order, it
            // drops and recreates the tables one at a time rather than running all drops first.
            return sqlResultList;
        }

        /// <summary>
        /// tr_construction_and_worker tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_construction_and_worker tempテーブルへのデータ投入SQL</returns>
        public static string InsertTrConstructionAndWorkerTemp()
        {
            // Copies every row of tr_construction_and_worker into its temp twin with INSERT ...
            // SELECT *, which fills columns by position. It must run after the temp CREATE list
            // and before the DROP list. An empty source copies zero rows without error.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_and_worker_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_and_worker ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_construction_tree tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_construction_tree tempテーブルへのデータ投入SQL</returns>
        public static string InsertTrConstructionTreeTemp()
        {
            // Same positional copy for tr_construction_tree; both tables have 27 columns. Because
            // the temp table has no constraints, rows with null names or repeated keys are
            // accepted here and rejected only on restore.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_tree_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_tree ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_monthly tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_monthly tempテーブルへのデータ投入SQL</returns>
        public static string InsertTrMonthlyTemp()
        {
            // Copies the 29 tr_monthly columns by position. The source must still be the table
            // from before the drop: once the DROP list has run, there are no tr_monthly rows left
            // for this statement to read.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_monthly_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_monthly ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_working_history_monthly tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_working_history_monthly tempテーブルへのデータ投入SQL</returns>
        public static string InsertTrWorkingHistoryMonthlyTemp()
        {
            // This is the only copy that lists its columns instead of using SELECT *. The 30
            // expressions are matched by position to the 30 columns of
            // tr_working_history_monthly_temp, so the list must follow the temp CREATE order
            // exactly; 28 of them read from the source.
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
            // position_code is not read from the source. Every copied row gets an empty string,
            // which is not null, so '' is what the rebuilt table receives.
            sql.Append("         , '' as position_code ");
            sql.Append("         , input_type ");
            sql.Append("         , total_stamps ");
            // adjustment_days is also a constant. For example, a source row with total_stamps 20
            // ends up in the temp table, and later in the rebuilt table, with total_stamps 20 and
            // adjustment_days 0.
            sql.Append("         , 0 as adjustment_days ");
            sql.Append("         , additional_text_01 ");
            sql.Append("         , additional_text_02 ");
            sql.Append("         , additional_text_03 ");
            sql.Append("         , registered_at ");
            sql.Append("         , registered_user ");
            sql.Append("         , updated_at ");
            sql.Append("         , updated_user ");
            sql.Append("     FROM ");
            // Because the source columns are named, any extra source columns are ignored, but a
            // name listed here that the source lacks makes the statement fail.
            sql.Append("         tr_working_history_monthly ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_working_history tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_working_history tempテーブルへのデータ投入SQL</returns>
        public static string InsertTrWorkingHistoryTemp()
        {
            // Copies all 88 working-history columns by position. A mismatch in column count
            // between tr_working_history and its temp twin makes this statement fail rather than
            // copy partial rows.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_working_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history ");
            return sql.ToString();
        }

        /// <summary>
        /// tw_working_history_difference tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tw_working_history_difference tempテーブルへのデータ投入SQL</returns>
        public static string InsertTwWorkingHistoryDifferenceTemp()
        {
            // Copies the 20 columns of tw_working_history_difference by position into its temp
            // twin, before the DROP list removes the source.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tw_working_history_difference_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history_difference ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_certificate_report tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_certificate_report tempテーブルへのデータ投入SQL</returns>
        public static string InsertTrCertificateReportTemp()
        {
            // Copies the 30 columns of tr_certificate_report; the TEXT stamp and total columns go
            // across as they are stored.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_certificate_report_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_certificate_report ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_prorate_origination_construction_save tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_prorate_origination_construction_save tempテーブルへのデータ投入SQL</returns>
        public static string InsertTrProrateOriginationConstructionSaveTemp()
        {
            // Copies the nine prorate-origination columns. prorate_type arrives as stored, null
            // included, because an insert from SELECT * names every column and so bypasses the
            // temp column's DEFAULT 1.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_origination_construction_save_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_origination_construction_save ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_prorate_destination_construction_save tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_prorate_destination_construction_save tempテーブルへのデータ投入SQL</returns>
        public static string InsertTrProrateDestinationConstructionSaveTemp()
        {
            // Copies 15 columns. The temp table must already exist, which its plain CREATE TABLE
            // in the temp list provides on a database where it was absent.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_destination_construction_save_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_destination_construction_save ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_selected_first_company_save tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_selected_first_company_save tempテーブルへのデータ投入SQL</returns>
        public static string InsertTrSelectedFirstCompanySaveTemp()
        {
            // Copies the 14 columns of tr_selected_first_company_save by position, including the
            // nine that form the permanent key.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_selected_first_company_save_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_selected_first_company_save ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_prorate_history tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_prorate_history tempテーブルへのデータ投入SQL</returns>
        public static string InsertTrProrateHistoryTemp()
        {
            // Copies the ten columns of tr_prorate_history; rows that differ only in prorate_type
            // are all kept here, since the temp table has no key.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_history ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_construction_certificate_report tempテーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_construction_certificate_report tempテーブルへのデータ投入SQL</returns>
        public static string InsertTrConstructionCertificateReportTemp()
        {
            // Copies all 36 columns of tr_construction_certificate_report by position, before the
            // DROP list removes the source.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_certificate_report_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_certificate_report ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_construction_and_worker テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_construction_and_worker テーブルへのデータ投入SQL</returns>
        public static string InsertTrConstructionAndWorker()
        {
            // Refills the rebuilt tr_construction_and_worker from its temp twin by position, and
            // must run after the DROP/CREATE list. Each row needs all six code columns non-null
            // and a key not already present, or the insert fails.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_and_worker ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_and_worker_temp ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_construction_tree テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_construction_tree テーブルへのデータ投入SQL</returns>
        public static string InsertTrConstructionTree()
        {
            // Refills tr_construction_tree. Each row needs the nine codes and three names
            // non-null, and the nine codes must be unique across rows.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_tree ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_tree_temp ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_monthly テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_monthly テーブルへのデータ投入SQL</returns>
        public static string InsertTrMonthly()
        {
            // Refills tr_monthly. The nine codes and the cutoff date must be non-null and unique
            // together for each row.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_monthly ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_monthly_temp ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_working_history_monthly テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_working_history_monthly テーブルへのデータ投入SQL</returns>
        public static string InsertTrWorkingHistoryMonthly()
        {
            // Refills tr_working_history_monthly with the temp rows, which now carry '' as
            // position_code and 0 as adjustment_days. The fifteen key columns must be non-null and
            // unique together.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_working_history_monthly ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_monthly_temp ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_working_history テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_working_history テーブルへのデータ投入SQL</returns>
        public static string InsertTrWorkingHistory()
        {
            // Refills tr_working_history. A null row_number in the temp rows is inserted
            // explicitly and fails the NOT NULL check, because DEFAULT 1 applies only when the
            // column is omitted.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_working_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_temp ");
            return sql.ToString();
        }

        /// <summary>
        /// tw_working_history_difference テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tw_working_history_difference テーブルへのデータ投入SQL</returns>
        public static string InsertTwWorkingHistoryDifference()
        {
            // Refills tw_working_history_difference. The fifteen key columns, ending with the
            // cutoff date and row_number, must be non-null and unique.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tw_working_history_difference ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history_difference_temp ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_certificate_report テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_certificate_report テーブルへのデータ投入SQL</returns>
        public static string InsertTrCertificateReport()
        {
            // Refills tr_certificate_report. The eight key columns must be non-null and unique;
            // the TEXT stamp columns carry no constraint.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_certificate_report ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_certificate_report_temp ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_prorate_origination_construction_save テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_prorate_origination_construction_save テーブルへのデータ投入SQL</returns>
        public static string InsertTrProrateOriginationConstructionSave()
        {
            // Refills tr_prorate_origination_construction_save. A temp row with null prorate_type
            // fails here, and two rows for the same origination and cutoff date collide on the
            // four-column key.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_origination_construction_save ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_origination_construction_save_temp ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_prorate_destination_construction_save テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_prorate_destination_construction_save テーブルへのデータ投入SQL</returns>
        public static string InsertTrProrateDestinationConstructionSave()
        {
            // Refills tr_prorate_destination_construction_save. row_number must be non-null,
            // although it is outside the seven-column key.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_destination_construction_save ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_destination_construction_save_temp ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_selected_first_company_save テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_selected_first_company_save テーブルへのデータ投入SQL</returns>
        public static string InsertTrSelectedFirstCompanySave()
        {
            // Refills tr_selected_first_company_save. The nine key columns and row_number must be
            // non-null, and the nine key columns must be unique together.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_selected_first_company_save ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_selected_first_company_save_temp ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_prorate_history テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_prorate_history テーブルへのデータ投入SQL</returns>
        public static string InsertTrProrateHistory()
        {
            // Refills tr_prorate_history. Rows are unique only on the four key columns, so temp
            // rows that differ only in prorate_type or number_of_times collide.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_prorate_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_history_temp ");
            return sql.ToString();
        }

        /// <summary>
        /// tr_construction_certificate_report テーブルへのデータ投入SQL取得
        /// </summary>
        /// <returns>tr_construction_certificate_report テーブルへのデータ投入SQL</returns>
        public static string InsertTrConstructionCertificateReport()
        {
            // Refills tr_construction_certificate_report. The three contract codes, class_code and
            // row_number must be non-null and unique together.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT INTO tr_construction_certificate_report ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_certificate_report_temp ");
            return sql.ToString();
        }
    }
}
