/*
 * Builds, as plain strings, the SQL that resets the working-history tables. For each of 13 tables
 * it adds a DROP TABLE IF EXISTS statement and then the matching CREATE TABLE, so the returned
 * list alternates drop and create, 26 statements in all. Nothing is executed here: running the
 * list in order throws away any existing rows and leaves every table empty, with the columns and
 * composite primary keys shown. Each statement is assembled in a fresh StringBuilder from
 * space-padded fragments, and the method uses only local variables, so calls do not affect each
 * other.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace RensaRix.Model.Sql
{
    /// <summary>
    /// 初期処理SQLクラス
    /// </summary>
    public partial class InitializeDatabaseSql
    {
        /// <summary>
        /// ワーキングディレクトリのテーブル定義SQLを取得
        /// </summary>
        /// <returns>テーブル定義SQL一覧</returns>
        public static List<String> GetSqlCreateTableForWorkingHistory()
        {
            //sql文格納配列
            List<String> sqlText = new List<String>();

            // テキスト格納用
            StringBuilder str = new StringBuilder();

            //*月別作業履歴情報ファイル
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「tr_working_history_monthly」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Dropping first means every run starts from an empty table: any rows already in
            // tr_working_history_monthly are lost once this statement is executed, so the list
            // suits first-time setup or a full reset, not an upgrade that must keep data.
            str.Append(" DROP TABLE IF EXISTS tr_working_history_monthly ");
            // Each statement goes into the list as its own string, so the caller must run the
            // entries one by one and in list order; the CREATE that follows depends on this DROP
            // having cleared the old definition.
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「tr_working_history_monthly」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // The IF NOT EXISTS guard never takes effect when the list runs in order, because the
            // DROP just before it has already removed the table; it only matters if this entry is
            // run on its own.
            str.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_monthly ( ");
            // The first column has no leading comma and every later fragment starts with ", ". A
            // column added at the end must follow that pattern, or the joined text will not parse;
            // e.g. "TEXT NOT NULL " + "   , branch_code" keeps a space before the comma.
            str.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , branch_code TEXT NOT NULL ");
            str.Append("   , construction_code TEXT NOT NULL ");
            str.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , first_branch_code TEXT NOT NULL ");
            str.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , upper_branch_code TEXT NOT NULL ");
            str.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , own_branch_code TEXT NOT NULL ");
            str.Append("   , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , receiver_branch_code TEXT NOT NULL ");
            str.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , reporter_branch_code TEXT NOT NULL ");
            // Together with row_number, this cutoff-date text closes the primary key below. The
            // stored format is whatever the inserting code writes, because the column is plain
            // TEXT and the schema does not check it.
            str.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            // row_number tells apart rows that share all 14 other key columns; e.g. two rows for
            // the same worker chain and cutoff date need row_number 1 and 2, or the second insert
            // breaks the primary key.
            str.Append("   , row_number INTEGER NOT NULL ");
            str.Append("   , kyosai_worker_code TEXT ");
            str.Append("   , technician_id TEXT ");
            str.Append("   , last_name TEXT ");
            str.Append("   , first_name TEXT ");
            str.Append("   , position_code TEXT ");
            str.Append("   , input_type TEXT ");
            // total_stamps and adjustment_days are INTEGER and nullable, so readers must handle a
            // missing count as well as zero.
            str.Append("   , total_stamps INTEGER ");
            str.Append("   , adjustment_days INTEGER ");
            str.Append("   , memo TEXT ");
            str.Append("   , ccus_working_history_import_flg TEXT ");
            str.Append("   , api_system_item_01 TEXT ");
            str.Append("   , api_system_item_02 TEXT ");
            str.Append("   , additional_text_01 TEXT ");
            str.Append("   , additional_text_02 TEXT ");
            str.Append("   , additional_text_03 TEXT ");
            str.Append("   , registered_at TEXT ");
            str.Append("   , registered_user TEXT ");
            str.Append("   , updated_at TEXT ");
            str.Append("   , updated_user TEXT ");
            // The 15-column key is the 13 company and branch codes along the contract chain
            // (first, upper, own, receiver, reporter), plus the cutoff date and row_number. Any
            // row that repeats all 15 values is rejected.
            str.Append("   , CONSTRAINT tr_working_history_monthly_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,row_number) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            //*現場と作業員情報ファイル
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「tr_construction_and_worker」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Same reset rule as above: executing this discards every stored
            // construction-and-worker pairing.
            str.Append(" DROP TABLE IF EXISTS tr_construction_and_worker ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「作業員情報」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // This is the smallest of the transaction tables. It has no cutoff date or month
            // column, so a pairing is not tied to any period.
            str.Append(" CREATE TABLE IF NOT EXISTS tr_construction_and_worker ( ");
            str.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , branch_code TEXT NOT NULL ");
            str.Append("   , construction_code TEXT NOT NULL ");
            str.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , own_branch_code TEXT NOT NULL ");
            str.Append("   , kyosai_worker_code TEXT NOT NULL ");
            str.Append("   , imported_at TEXT ");
            str.Append("   , registered_at TEXT ");
            str.Append("   , registered_user TEXT ");
            // The 6-column key allows one row per worker code for each construction and
            // own-company branch. Importing the same pairing twice fails unless the caller skips
            // duplicates or deletes first.
            str.Append("   , CONSTRAINT tr_construction_and_worker_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,own_kyosai_keiyaku_code,own_branch_code,kyosai_worker_code) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            //*作業履歴情報ファイル
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「作業履歴情報」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Rows of tr_working_history are removed here, so any monthly grid stored there must
            // be rebuilt or re-imported after the reset.
            str.Append(" DROP TABLE IF EXISTS tr_working_history ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「作業履歴情報」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // This table holds one row per month per key, with day-level values spread across
            // numbered columns instead of one row per day.
            str.Append(" CREATE TABLE IF NOT EXISTS tr_working_history ( ");
            str.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , branch_code TEXT NOT NULL ");
            str.Append("   , construction_code TEXT NOT NULL ");
            str.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , first_branch_code TEXT NOT NULL ");
            str.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , upper_branch_code TEXT NOT NULL ");
            str.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , own_branch_code TEXT NOT NULL ");
            str.Append("   , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , receiver_branch_code TEXT NOT NULL ");
            str.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , reporter_branch_code TEXT NOT NULL ");
            // Unlike the monthly tables, which key on working_year_month_cutoff_date, this table
            // keys on working_year_month. Queries joining the two must match these differently
            // named columns.
            str.Append("   , working_year_month TEXT NOT NULL ");
            // Because of the default of 1, an insert that leaves out row_number gets 1. A second
            // such insert with the same 14 other key values then breaks the primary key, so the
            // caller must supply row_number when it needs more than one row.
            str.Append("   , row_number INTEGER default 1 NOT NULL ");
            str.Append("   , kyosai_worker_code TEXT ");
            str.Append("   , technician_id TEXT ");
            str.Append("   , last_name TEXT ");
            str.Append("   , first_name TEXT ");
            // Thirty-one numbered pairs follow, date_01 to date_31. Each day has a TEXT input type
            // and an INTEGER value, and both are nullable, so a day with no entry can stay NULL. A
            // column for day n is found by formatting n with two digits, e.g. 7 becomes date_07.
            str.Append("   , date_01_input_type TEXT ");
            str.Append("   , date_01 INTEGER ");
            str.Append("   , date_02_input_type TEXT ");
            str.Append("   , date_02 INTEGER ");
            str.Append("   , date_03_input_type TEXT ");
            str.Append("   , date_03 INTEGER ");
            str.Append("   , date_04_input_type TEXT ");
            str.Append("   , date_04 INTEGER ");
            str.Append("   , date_05_input_type TEXT ");
            str.Append("   , date_05 INTEGER ");
            str.Append("   , date_06_input_type TEXT ");
            str.Append("   , date_06 INTEGER ");
            str.Append("   , date_07_input_type TEXT ");
            str.Append("   , date_07 INTEGER ");
            str.Append("   , date_08_input_type TEXT ");
            str.Append("   , date_08 INTEGER ");
            str.Append("   , date_09_input_type TEXT ");
            str.Append("   , date_09 INTEGER ");
            str.Append("   , date_10_input_type TEXT ");
            str.Append("   , date_10 INTEGER ");
            str.Append("   , date_11_input_type TEXT ");
            str.Append("   , date_11 INTEGER ");
            str.Append("   , date_12_input_type TEXT ");
            str.Append("   , date_12 INTEGER ");
            str.Append("   , date_13_input_type TEXT ");
            str.Append("   , date_13 INTEGER ");
            str.Append("   , date_14_input_type TEXT ");
            str.Append("   , date_14 INTEGER ");
            str.Append("   , date_15_input_type TEXT ");
            str.Append("   , date_15 INTEGER ");
            str.Append("   , date_16_input_type TEXT ");
            str.Append("   , date_16 INTEGER ");
            str.Append("   , date_17_input_type TEXT ");
            str.Append("   , date_17 INTEGER ");
            str.Append("   , date_18_input_type TEXT ");
            str.Append("   , date_18 INTEGER ");
            str.Append("   , date_19_input_type TEXT ");
            str.Append("   , date_19 INTEGER ");
            str.Append("   , date_20_input_type TEXT ");
            str.Append("   , date_20 INTEGER ");
            str.Append("   , date_21_input_type TEXT ");
            str.Append("   , date_21 INTEGER ");
            str.Append("   , date_22_input_type TEXT ");
            str.Append("   , date_22 INTEGER ");
            str.Append("   , date_23_input_type TEXT ");
            str.Append("   , date_23 INTEGER ");
            str.Append("   , date_24_input_type TEXT ");
            str.Append("   , date_24 INTEGER ");
            str.Append("   , date_25_input_type TEXT ");
            str.Append("   , date_25 INTEGER ");
            str.Append("   , date_26_input_type TEXT ");
            str.Append("   , date_26 INTEGER ");
            str.Append("   , date_27_input_type TEXT ");
            str.Append("   , date_27 INTEGER ");
            str.Append("   , date_28_input_type TEXT ");
            str.Append("   , date_28 INTEGER ");
            str.Append("   , date_29_input_type TEXT ");
            str.Append("   , date_29 INTEGER ");
            str.Append("   , date_30_input_type TEXT ");
            str.Append("   , date_30 INTEGER ");
            str.Append("   , date_31_input_type TEXT ");
            str.Append("   , date_31 INTEGER ");
            // The three additional_text columns come after the day pairs. Code that reads columns
            // by position rather than by name would shift if day columns were added or removed.
            str.Append("   , additional_text_01 TEXT ");
            str.Append("   , additional_text_02 TEXT ");
            str.Append("   , additional_text_03 TEXT ");
            str.Append("   , registered_at TEXT ");
            str.Append("   , registered_user TEXT ");
            str.Append("   , updated_at TEXT ");
            str.Append("   , updated_user TEXT ");
            // The key has the same shape as the monthly table's key, except that
            // working_year_month replaces the cutoff date.
            str.Append("   , CONSTRAINT tr_working_history_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month,row_number) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            //*契約情報ファイル
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「tr_construction_tree」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Dropping tr_construction_tree clears the stored contract chains; the tables that
            // follow repeat the same key columns but declare no link to it, so they are not
            // affected by this drop.
            str.Append(" DROP TABLE IF EXISTS tr_construction_tree ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「tr_construction_tree」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Each row describes one link in a contract chain by its first, upper and own company
            // and branch codes under a construction code.
            str.Append(" CREATE TABLE IF NOT EXISTS tr_construction_tree ( ");
            str.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , branch_code TEXT NOT NULL ");
            str.Append("   , construction_code TEXT NOT NULL ");
            str.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , first_branch_code TEXT NOT NULL ");
            str.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , upper_branch_code TEXT NOT NULL ");
            str.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , own_branch_code TEXT NOT NULL ");
            // The three company names are NOT NULL although they are not part of the key, so an
            // insert must give a name for each level; passing NULL makes the insert fail.
            str.Append("   , first_kyosai_keiyaku_name TEXT NOT NULL ");
            str.Append("   , upper_kyosai_keiyaku_name TEXT NOT NULL ");
            str.Append("   , own_kyosai_keiyaku_name TEXT NOT NULL ");
            str.Append("   , remarks_to_receptor TEXT ");
            str.Append("   , reference_number_01 TEXT ");
            str.Append("   , reference_number_02 TEXT ");
            str.Append("   , reference_number_03 TEXT ");
            str.Append("   , additional_text_01 TEXT ");
            str.Append("   , additional_text_02 TEXT ");
            str.Append("   , additional_text_03 TEXT ");
            // The created_ columns record a company, branch and environment value for each row.
            // None of them is constrained, so the schema enforces nothing about them.
            str.Append("   , created_kyosai_keiyaku_code TEXT ");
            str.Append("   , created_branch_code TEXT ");
            str.Append("   , created_environment TEXT ");
            str.Append("   , imported_at TEXT ");
            str.Append("   , registered_at TEXT ");
            str.Append("   , registered_user TEXT ");
            str.Append("   , updated_at TEXT ");
            str.Append("   , updated_user TEXT ");
            // The 9-column key is the construction plus the three company and branch pairs. Each
            // chain link appears once per construction, and the table has no period column.
            str.Append("   , CONSTRAINT tr_construction_tree_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            //*月別情報ファイル
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「tr_monthly」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Dropping tr_monthly removes the per-month reference numbers and reporting dates.
            str.Append(" DROP TABLE IF EXISTS tr_monthly ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「月別情報」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Adds a period to the contract-chain key: one row per chain link and cutoff date.
            str.Append(" CREATE TABLE IF NOT EXISTS tr_monthly ( ");
            str.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , branch_code TEXT NOT NULL ");
            str.Append("   , construction_code TEXT NOT NULL ");
            str.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , first_branch_code TEXT NOT NULL ");
            str.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , upper_branch_code TEXT NOT NULL ");
            str.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , own_branch_code TEXT NOT NULL ");
            // The cutoff date is the tenth key column, so the same chain link can have a separate
            // row for each period.
            str.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            // Five numbered slots each for reference numbers, reporting dates and additional text
            // follow. All are TEXT and nullable, so a date here is stored in whatever text form
            // the writer uses.
            str.Append("   , reference_number_01 TEXT ");
            str.Append("   , reference_number_02 TEXT ");
            str.Append("   , reference_number_03 TEXT ");
            str.Append("   , reference_number_04 TEXT ");
            str.Append("   , reference_number_05 TEXT ");
            str.Append("   , reporting_date_01 TEXT ");
            str.Append("   , reporting_date_02 TEXT ");
            str.Append("   , reporting_date_03 TEXT ");
            str.Append("   , reporting_date_04 TEXT ");
            str.Append("   , reporting_date_05 TEXT ");
            str.Append("   , additional_text_01 TEXT ");
            str.Append("   , additional_text_02 TEXT ");
            str.Append("   , additional_text_03 TEXT ");
            str.Append("   , additional_text_04 TEXT ");
            str.Append("   , additional_text_05 TEXT ");
            str.Append("   , registered_at TEXT ");
            str.Append("   , registered_user TEXT ");
            str.Append("   , updated_at TEXT ");
            str.Append("   , updated_user TEXT ");
            // The key is the construction tree's 9 columns plus working_year_month_cutoff_date;
            // e.g. 12 monthly cutoffs for one link give 12 rows.
            str.Append("   , CONSTRAINT tr_monthly_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,working_year_month_cutoff_date) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            //*月別作業履歴差分情報ファイル
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「tw_working_history_difference」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // The tw_ prefix sets this table apart from the tr_ tables, but the same reset rule
            // applies: its contents are dropped with the rest.
            str.Append(" DROP TABLE IF EXISTS tw_working_history_difference ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「月別作業履歴差分情報」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Its key matches tr_working_history_monthly column for column, so each difference row
            // can be matched to a monthly history row by comparing all 15 values.
            str.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_difference ( ");
            str.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , branch_code TEXT NOT NULL ");
            str.Append("   , construction_code TEXT NOT NULL ");
            str.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , first_branch_code TEXT NOT NULL ");
            str.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , upper_branch_code TEXT NOT NULL ");
            str.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , own_branch_code TEXT NOT NULL ");
            str.Append("   , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , receiver_branch_code TEXT NOT NULL ");
            str.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , reporter_branch_code TEXT NOT NULL ");
            str.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            str.Append("   , row_number INTEGER NOT NULL ");
            // Apart from the key, the table holds only the worker code and audit columns; it marks
            // which rows differ but stores no copied values.
            str.Append("   , kyosai_worker_code TEXT ");
            str.Append("   , registered_at TEXT ");
            str.Append("   , registered_user TEXT ");
            str.Append("   , updated_at TEXT ");
            str.Append("   , updated_user TEXT ");
            // The key uses the same 15 columns in the same order as tr_working_history_monthly's
            // key.
            str.Append("   , CONSTRAINT tw_working_history_difference_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,row_number) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            // *作業員証報告情報ファイル
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「works作業員証報告情報」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Drops the certificate report table so it can be recreated empty.
            str.Append(" DROP TABLE IF EXISTS tr_certificate_report ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「works作業員証報告情報」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Its key leaves out the first, upper and own company levels and keeps only the
            // reporter, so reports are grouped by reporting company rather than by chain link.
            str.Append(" CREATE TABLE IF NOT EXISTS tr_certificate_report ( ");
            str.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , branch_code TEXT NOT NULL ");
            str.Append("   , construction_code TEXT NOT NULL ");
            str.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("   , reporter_branch_code TEXT NOT NULL ");
            str.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            // class_code sits between the cutoff date and row_number in the key, so each class
            // under one reporter and cutoff date has its own row_number sequence starting wherever
            // the writer chooses.
            str.Append("   , class_code TEXT NOT NULL ");
            str.Append("   , row_number INTEGER NOT NULL ");
            str.Append("   , reporting_month TEXT ");
            str.Append("   , construction_completion_date TEXT ");
            str.Append("   , reporting_date TEXT ");
            str.Append("   , acceptance_date TEXT ");
            // Stamp counts and worker numbers here are TEXT, while
            // tr_construction_certificate_report stores the matching values as INTEGER. Copying or
            // summing between the two needs a conversion.
            str.Append("   , acceptance_stamps TEXT ");
            str.Append("   , pasting_date TEXT ");
            str.Append("   , pasting_kyosai_worker_number TEXT ");
            str.Append("   , pasting_stamps TEXT ");
            str.Append("   , payout_date TEXT ");
            str.Append("   , subcontract_name TEXT ");
            str.Append("   , payout_kyosai_worker_number TEXT ");
            str.Append("   , payout_stamps TEXT ");
            // The _total columns sit on every row next to the per-row values. The schema does not
            // compute or check them, so keeping totals consistent with the detail rows is up to
            // the writer.
            str.Append("   , acceptance_stamps_total TEXT ");
            str.Append("   , pasting_kyosai_worker_number_total TEXT ");
            str.Append("   , pasting_stamps_total TEXT ");
            str.Append("   , payout_kyosai_worker_number_total TEXT ");
            str.Append("   , payout_stamps_total TEXT ");
            str.Append("   , certificate_stamp_remaining_number TEXT ");
            str.Append("   , registered_at TEXT ");
            str.Append("   , registered_user TEXT ");
            str.Append("   , updated_at TEXT ");
            str.Append("   , updated_user TEXT ");
            // The 8-column key is construction, reporter, cutoff date, class_code and row_number.
            str.Append("   , CONSTRAINT tr_certificate_report_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,class_code,row_number) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            // *割振（分析）登録テーブル（基）
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「tr_prorate_origination_construction_save」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // The prorate tables are dropped and recreated in origin, destination and then
            // first-company order.
            str.Append(" DROP TABLE IF EXISTS tr_prorate_origination_construction_save ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「tr_prorate_origination_construction_save」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // This CREATE has no IF NOT EXISTS, unlike the statements above. It therefore only
            // succeeds because the DROP before it removed the table; run alone against an existing
            // table it raises an error.
            str.Append(" CREATE TABLE tr_prorate_origination_construction_save( ");
            str.Append("    prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            str.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            str.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            // When an insert leaves out prorate_type it receives the default 1. The column is
            // declared TEXT, so compare it with care when reading it back.
            str.Append("    , prorate_type TEXT default 1 NOT NULL ");
            str.Append("    , prorate_origination_construction_name TEXT ");
            str.Append("    , site_id TEXT ");
            // total_days is nullable INTEGER and is the only numeric value kept for an origin
            // construction.
            str.Append("    , total_days INTEGER ");
            str.Append("    , registered_at TEXT ");
            // The key is the origin construction plus cutoff date, so one origin construction has
            // at most one saved record per period; saving again for the same period needs an
            // update or a delete first.
            str.Append("    , CONSTRAINT tr_prorate_origination_construction_save_PKC PRIMARY KEY ( ");
            str.Append("        prorate_origination_kyosai_keiyaku_code ");
            str.Append("        , prorate_origination_branch_code ");
            str.Append("        , prorate_origination_construction_code ");
            str.Append("        , working_year_month_cutoff_date ");
            str.Append("    ) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            // *割振（分析）登録テーブル（配下）
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「tr_prorate_destination_construction_save」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Same reset as above: dropping this table removes every saved destination row for
            // every origin.
            str.Append(" DROP TABLE IF EXISTS tr_prorate_destination_construction_save ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「tr_prorate_destination_construction_save」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // This CREATE also lacks IF NOT EXISTS and depends on the preceding DROP.
            str.Append(" CREATE TABLE tr_prorate_destination_construction_save( ");
            // The first four columns repeat the origin table's key, so rows here can be grouped
            // under an origin record by those four values, though no reference constraint ties
            // them together.
            str.Append("    prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            str.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            str.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            str.Append("    , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("    , prorate_destination_branch_code TEXT NOT NULL ");
            str.Append("    , prorate_destination_construction_code TEXT NOT NULL ");
            // row_number is required but not part of the key below, so two rows for the same
            // origin, period and destination conflict even if their row_number values differ.
            str.Append("    , row_number INTEGER NOT NULL ");
            str.Append("    , prorate_destination_kyosai_keiyaku_name TEXT ");
            str.Append("    , prorate_destination_construction_name TEXT ");
            // The destination is identified twice: by its three key codes and by this separate
            // application construction code, which is optional.
            str.Append("    , prorate_destination_application_construction_code TEXT ");
            str.Append("    , construction_starting_date TEXT ");
            str.Append("    , construction_completion_date TEXT ");
            // prorate_ratio and input_prorate_stamps are both nullable INTEGER, so a destination
            // can carry either a ratio or a stamp count. The schema does not check that ratios sum
            // to any total.
            str.Append("    , prorate_ratio INTEGER ");
            str.Append("    , input_prorate_stamps INTEGER ");
            // display_order is separate from row_number and from the key, so the order shown to
            // users is stored apart from how rows are identified.
            str.Append("    , display_order INTEGER ");
            // The 7-column key is the origin's four columns plus the destination's kyosai contract
            // code, branch code and construction code: each destination appears once per origin
            // and period.
            str.Append("    , CONSTRAINT tr_prorate_destination_construction_save_PKC PRIMARY KEY ( ");
            str.Append("        prorate_origination_kyosai_keiyaku_code ");
            str.Append("        , prorate_origination_branch_code ");
            str.Append("        , prorate_origination_construction_code ");
            str.Append("        , working_year_month_cutoff_date ");
            str.Append("        , prorate_destination_kyosai_keiyaku_code ");
            str.Append("        , prorate_destination_branch_code ");
            str.Append("        , prorate_destination_construction_code ");
            str.Append("    ) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            // *割振（分析）登録テーブル（、1次業者）
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「tr_selected_first_company_save」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Drops the selected first-company table before it is recreated empty.
            str.Append(" DROP TABLE IF EXISTS tr_selected_first_company_save ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「tr_selected_first_company_save」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // This CREATE likewise has no IF NOT EXISTS guard and relies on the DROP just before
            // it.
            str.Append(" CREATE TABLE tr_selected_first_company_save( ");
            str.Append("    prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            str.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            str.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            str.Append("    , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("    , prorate_destination_branch_code TEXT NOT NULL ");
            str.Append("    , prorate_destination_construction_code TEXT NOT NULL ");
            // Adds a first-level company and branch under each origin and destination pair, making
            // three levels of saved prorate data.
            str.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("    , first_branch_code TEXT NOT NULL ");
            // As with the destination table, row_number is NOT NULL but left out of the key, so it
            // does not allow duplicates of the other nine key values.
            str.Append("    , row_number INTEGER NOT NULL ");
            str.Append("    , first_kyosai_keiyaku_name TEXT ");
            // total_kyosai_worker and total_stamps are stored values, not computed from other
            // tables, and stay NULL unless the writer fills them.
            str.Append("    , total_kyosai_worker INTEGER ");
            str.Append("    , total_stamps INTEGER ");
            str.Append("    , display_order INTEGER ");
            // The 9-column key is the destination table's 7 columns plus first_kyosai_keiyaku_code
            // and first_branch_code.
            str.Append("    , CONSTRAINT tr_selected_first_company_save_PKC PRIMARY KEY ( ");
            str.Append("        prorate_origination_kyosai_keiyaku_code ");
            str.Append("        , prorate_origination_branch_code ");
            str.Append("        , prorate_origination_construction_code ");
            str.Append("        , working_year_month_cutoff_date ");
            str.Append("        , prorate_destination_kyosai_keiyaku_code ");
            str.Append("        , prorate_destination_branch_code ");
            str.Append("        , prorate_destination_construction_code ");
            str.Append("        , first_kyosai_keiyaku_code ");
            str.Append("        , first_branch_code ");
            str.Append("    ) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            // *案件別工数割り振り情報ファイル
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「tr_prorate_history」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Dropping the prorate history removes the record of past prorate runs along with the
            // saved prorate data.
            str.Append(" DROP TABLE IF EXISTS tr_prorate_history ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「tr_prorate_history」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // No IF NOT EXISTS here either; recreating depends on the DROP above.
            str.Append(" CREATE TABLE tr_prorate_history( ");
            str.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("    , branch_code TEXT NOT NULL ");
            str.Append("    , construction_code TEXT NOT NULL ");
            str.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            // Same default as the origin table: prorate_type becomes 1 when the insert does not
            // set it, on a TEXT column.
            str.Append("    , prorate_type TEXT DEFAULT 1 NOT NULL ");
            // number_of_times is TEXT, so a caller that counts runs must convert it to a number
            // before adding to it and back again when storing.
            str.Append("    , number_of_times TEXT ");
            str.Append("    , registered_at TEXT ");
            str.Append("    , registered_user TEXT ");
            str.Append("    , updated_at TEXT ");
            str.Append("    , updated_user TEXT ");
            // The 4-column key gives one history row per construction and cutoff date; a later run
            // for the same period must update this row rather than insert a second one.
            str.Append("    , CONSTRAINT tr_prorate_history_PKC PRIMARY KEY ( ");
            str.Append("        kyosai_keiyaku_code ");
            str.Append("        , branch_code ");
            str.Append("        , construction_code ");
            str.Append("        , working_year_month_cutoff_date ");
            str.Append("    ) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            // *工事別作業員証報告情報ファイル
            //テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「tr_construction_certificate_report」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Drops the per-construction certificate report so it is recreated empty.
            str.Append(" DROP TABLE IF EXISTS tr_construction_certificate_report ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「tr_construction_certificate_report」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Unlike tr_certificate_report, this table has no reporter or cutoff-date key columns.
            // working_year_month appears only as an ordinary nullable column, so a construction's
            // rows cover all periods together.
            str.Append(" CREATE TABLE tr_construction_certificate_report( ");
            str.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("    , branch_code TEXT NOT NULL ");
            str.Append("    , construction_code TEXT NOT NULL ");
            str.Append("    , class_code TEXT NOT NULL ");
            str.Append("    , row_number INTEGER NOT NULL ");
            // manual_entry_flag is free TEXT; the schema accepts any value or NULL.
            str.Append("    , manual_entry_flag TEXT ");
            str.Append("    , kyosai_keiyaku_establishment_date TEXT ");
            // The counts and amounts from here on are INTEGER, so they can be summed directly,
            // unlike the TEXT counts in tr_certificate_report.
            str.Append("    , prophase_carry_over_stamps INTEGER ");
            str.Append("    , acceptance_payout_date TEXT ");
            str.Append("    , financial_institution_name TEXT ");
            str.Append("    , acceptance_stamps INTEGER ");
            str.Append("    , acceptance_cumulative_stamps INTEGER ");
            str.Append("    , pasting_stamps INTEGER ");
            str.Append("    , subcontract_name TEXT ");
            str.Append("    , payout_stamps INTEGER ");
            str.Append("    , payout_cumulative_stamps INTEGER ");
            // balance is stored, not computed. The schema does not tie it to acceptance, pasting
            // or payout stamps, so a writer that changes those must update balance too.
            str.Append("    , balance INTEGER ");
            str.Append("    , pasting_kyosai_worker_number INTEGER ");
            str.Append("    , payout_kyosai_worker_number INTEGER ");
            str.Append("    , working_year_month TEXT ");
            str.Append("    , remarks TEXT ");
            // As in tr_certificate_report, the _total columns repeat on each row and are set by
            // the writer, not by the database.
            str.Append("    , acceptance_stamps_total INTEGER ");
            str.Append("    , acceptance_amount_total INTEGER ");
            str.Append("    , acceptance_cumulative_stamps_total INTEGER ");
            str.Append("    , pasting_stamps_total INTEGER ");
            str.Append("    , pasting_amount_total INTEGER ");
            str.Append("    , payout_stamps_total INTEGER ");
            str.Append("    , payout_amount_total INTEGER ");
            str.Append("    , payout_cumulative_stamps_total INTEGER ");
            str.Append("    , payout_cumulative_amount_total INTEGER ");
            str.Append("    , balance_total INTEGER ");
            str.Append("    , pasting_kyosai_worker_number_total INTEGER ");
            str.Append("    , payout_kyosai_worker_number_total INTEGER ");
            str.Append("    , registered_at TEXT ");
            str.Append("    , registered_user TEXT ");
            str.Append("    , updated_at TEXT ");
            str.Append("    , updated_user TEXT ");
            // The 5-column key is construction, class_code and row_number. row_number must be
            // unique within each class of a construction, e.g. class A can have rows 1 and 2 while
            // class B also starts at 1.
            str.Append("    , CONSTRAINT tr_construction_certificate_report_PKC PRIMARY KEY ( ");
            str.Append("        kyosai_keiyaku_code ");
            str.Append("        , branch_code ");
            str.Append("        , construction_code ");
            str.Append("        , class_code ");
            str.Append("        , row_number ");
            str.Append("    ) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            // 複数現場集計テーブル
            // テーブル定義
            //----------------------------------------------------------------------
            //テーブル 「tr_multiple_construction_aggregation」文: 削除処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // Drops the multi-site aggregation table, the last of the 13.
            str.Append(" DROP TABLE IF EXISTS tr_multiple_construction_aggregation ");
            sqlText.Add(str.ToString());

            //----------------------------------------------------------------------
            //テーブル 「tr_multiple_construction_aggregation」文: 作成処理
            //----------------------------------------------------------------------
            str = new StringBuilder();
            // This CREATE also lacks IF NOT EXISTS and needs the DROP above to have run first.
            str.Append(" CREATE TABLE tr_multiple_construction_aggregation( ");
            str.Append("    contractor_kyosai_keiyaku_code TEXT NOT NULL ");
            str.Append("    , contractor_branch_code TEXT NOT NULL ");
            str.Append("    , contractor_construction_code TEXT NOT NULL ");
            str.Append("    , construction_code TEXT NOT NULL ");
            // All four columns form the key, so the table is just a set of links from a contractor
            // construction to a construction code; inserting the same link twice fails, and
            // removing a link means deleting the row.
            str.Append("    , CONSTRAINT tr_multiple_construction_aggregation_PKC PRIMARY KEY ( ");
            str.Append("        contractor_kyosai_keiyaku_code ");
            str.Append("        , contractor_branch_code ");
            str.Append("        , contractor_construction_code ");
            str.Append("        , construction_code ");
            str.Append("    ) ");
            str.Append(" ) ");
            sqlText.Add(str.ToString());

            // The list is never null and always holds the same 26 strings in the same order. No
            // table declares a reference to another, so the drop-create pairs could run in any
            // order, but within each pair the DROP must run first.
            return sqlText;
        }
    }
}
