/*
 * Builds the SQL that creates the tw_ work tables and returns it as an ordered list of statement
 * strings, without touching any database. Each statement is assembled by appending fragments to a
 * fresh StringBuilder, and its text is then added to one List<string>, so list order is exactly
 * source order. The list holds 25 CREATE TABLE IF NOT EXISTS statements, then 6 plain CREATE TABLE
 * statements, then 6 DROP TABLE IF EXISTS / CREATE TABLE IF NOT EXISTS pairs that rebuild those
 * same 6 tables. Whatever executes the list has to keep that order, because each DROP must run
 * before the CREATE that follows it.
 */
using System.Collections.Generic;
using System.Text;

namespace RensaRix.Model.Sql
{
    public partial class InitializeDatabaseSql
    {
        #region SQLテーブル作成 初期化

        /// <summary>
        /// 初期化 初期化 作業履歴情報(作業用)テーブルSQL作成
        /// </summary>
        /// <returns>テーブル名:List作成SQL</returns>
        public static List<string> GetSqlCreateTableForWorkingHistoryTemporary()
        {
            // Accumulator for every statement in the method. A new list is made on each call, so
            // repeated calls return independent lists and nothing is cached between them. Entries
            // are only appended, never inserted or removed, so each statement's index matches its
            // position in the source below. A caller that runs them by index creates the tables in
            // that order.
            var createTable = new List<string>();

            var strBuilder = new StringBuilder();
            // シーケンサテーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_sequencer ( ");
            // tw_sequencer holds two integer columns. rownum is NOT NULL and is the whole primary
            // key, so the database rejects a second row with an existing rownum. row_id has no NOT
            // NULL and may be left empty. No other table built here has a rownum or row_id column,
            // so any pairing between these values and rows elsewhere is left to the code that
            // fills the table.
            strBuilder.Append("   rownum INTEGER NOT NULL ");
            strBuilder.Append("   , row_id INTEGER ");
            // The key is written as a named table constraint rather than inline. Every keyed table
            // in this method names its constraint <table>_PKC, which keeps constraint names
            // distinct across the tables created here.
            strBuilder.Append("   , CONSTRAINT tw_sequencer_PKC PRIMARY KEY (rownum) ");
            strBuilder.Append(" ) ");
            //
            createTable.Add(strBuilder.ToString());

            // 作業履歴情報テーブル(作成/編集)
            //
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_working_history ( ");
            // tw_working_history is the widest table here. It has ten NOT NULL text columns, three
            // NOT NULL row counters, descriptive columns, 31 groups of four per-day columns and
            // three trailing columns. The statement ends without any PRIMARY KEY or UNIQUE
            // constraint, so the database accepts duplicate rows. Keeping one row per worker line
            // is up to the code that inserts and deletes rows.
            strBuilder.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , branch_code TEXT NOT NULL ");
            strBuilder.Append("   , construction_code TEXT NOT NULL ");
            strBuilder.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , first_branch_code TEXT NOT NULL ");
            // The first_, upper_ and own_ company/branch pairs are all NOT NULL, so an insert must
            // supply all six values even though no key in this table uses them.
            strBuilder.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , own_branch_code TEXT NOT NULL ");
            // cutoff_date is NOT NULL TEXT, so every insert must supply it. Range filters or ORDER
            // BY on it compare strings character by character. That matches chronological order
            // only when every value has the same fixed width with the most significant part first.
            strBuilder.Append("   , cutoff_date TEXT NOT NULL ");
            // The three row counters are NOT NULL with default 0. An INSERT that names none of
            // them stores 0 in each. An INSERT that passes an explicit NULL is rejected, because a
            // default applies only when the column is omitted.
            strBuilder.Append("   , row_number_monthly INTEGER default 0 NOT NULL ");
            strBuilder.Append("   , row_number_1 INTEGER default 0 NOT NULL ");
            strBuilder.Append("   , row_number_2 INTEGER default 0 NOT NULL ");
            // These four receiver and reporter fragments end in TEXT with no trailing space.
            // Tokens stay separate only because the next fragment begins with spaces and a comma:
            // "TEXT" + "   , receiver_branch_code" gives "TEXT   , receiver_branch_code". Any
            // fragment inserted after one of these must also start with whitespace or a comma, or
            // two words fuse into one identifier.
            strBuilder.Append("   , receiver_kyosai_keiyaku_code TEXT");
            strBuilder.Append("   , receiver_branch_code TEXT");
            strBuilder.Append("   , reporter_kyosai_keiyaku_code TEXT");
            strBuilder.Append("   , reporter_branch_code TEXT");
            // From display_order on, no column is NOT NULL, so a row can be written with only the
            // leading text columns and counters filled and the rest NULL. display_order is INTEGER
            // and sorts numerically, while display_row_number is TEXT and sorts as a string.
            strBuilder.Append("   , display_order INTEGER ");
            strBuilder.Append("   , display_row_number TEXT ");
            // row_type, row_error_status and row_edit_status are free TEXT with no CHECK, so the
            // schema accepts any value in them. Which values are valid is not enforced by this
            // table.
            strBuilder.Append("   , row_type TEXT ");
            strBuilder.Append("   , row_error_status TEXT ");
            strBuilder.Append("   , row_edit_status TEXT ");
            // kyosai_worker_code comes with two companions, _display and _order, and all three are
            // TEXT. Because _order is TEXT, sorting on it is lexicographic: "10" sorts before "9"
            // unless all stored values have the same width.
            strBuilder.Append("   , kyosai_worker_code TEXT ");
            strBuilder.Append("   , kyosai_worker_code_display TEXT ");
            strBuilder.Append("   , kyosai_worker_code_order TEXT ");
            strBuilder.Append("   , technician_id TEXT ");
            strBuilder.Append("   , last_name TEXT ");
            strBuilder.Append("   , first_name TEXT ");
            strBuilder.Append("   , position_code TEXT ");
            strBuilder.Append("   , position_name TEXT ");
            // construction_name and the four *_company_name columns store names in the row beside
            // the codes. A name changed elsewhere stays as it was in existing rows here until
            // those rows are rewritten.
            strBuilder.Append("   , construction_name TEXT ");
            strBuilder.Append("   , prime_company_name TEXT ");
            strBuilder.Append("   , first_company_name TEXT ");
            strBuilder.Append("   , upper_company_name TEXT ");
            strBuilder.Append("   , own_company_name TEXT ");
            strBuilder.Append("   , remarks TEXT ");
            strBuilder.Append("   , memo TEXT ");
            // summary_stamps and adjustment_days are plain nullable INTEGER columns with no CHECK
            // or generated expression. Nothing in the schema keeps summary_stamps equal to the sum
            // of the date_NN_stamps columns, so any such total has to be computed and written by
            // the code that updates a row.
            strBuilder.Append("   , summary_stamps INTEGER ");
            strBuilder.Append("   , adjustment_days INTEGER ");
            // Per-day data is stored as 31 fixed column groups, date_01 to date_31, each with
            // _ymd, _input_type, _stamps and _display, for 124 columns in all. None of them is NOT
            // NULL, so a row may fill only some groups and leave the later ones NULL.
            strBuilder.Append("   , date_01_ymd TEXT ");
            strBuilder.Append("   , date_01_input_type TEXT ");
            // date_01_stamps is the only per-day stamps column in this table with a default, which
            // is 0. If an insert omits all stamps columns, day 1 reads 0 while days 2 to 31 read
            // NULL.
            strBuilder.Append("   , date_01_stamps INTEGER default 0 ");
            strBuilder.Append("   , date_01_display TEXT ");
            strBuilder.Append("   , date_02_ymd TEXT ");
            strBuilder.Append("   , date_02_input_type TEXT ");
            // From date_02_stamps onward there is no default, so omitted values are NULL. With
            // date_01_stamps = 0 and date_02_stamps omitted, date_01_stamps + date_02_stamps
            // yields NULL, whereas SUM down a column skips NULLs. Adding these columns across one
            // row therefore treats a missing day as unknown rather than zero.
            strBuilder.Append("   , date_02_stamps INTEGER ");
            strBuilder.Append("   , date_02_display TEXT ");
            strBuilder.Append("   , date_03_ymd TEXT ");
            strBuilder.Append("   , date_03_input_type TEXT ");
            strBuilder.Append("   , date_03_stamps INTEGER ");
            strBuilder.Append("   , date_03_display TEXT ");
            strBuilder.Append("   , date_04_ymd TEXT ");
            strBuilder.Append("   , date_04_input_type TEXT ");
            strBuilder.Append("   , date_04_stamps INTEGER ");
            strBuilder.Append("   , date_04_display TEXT ");
            strBuilder.Append("   , date_05_ymd TEXT ");
            strBuilder.Append("   , date_05_input_type TEXT ");
            strBuilder.Append("   , date_05_stamps INTEGER ");
            strBuilder.Append("   , date_05_display TEXT ");
            strBuilder.Append("   , date_06_ymd TEXT ");
            strBuilder.Append("   , date_06_input_type TEXT ");
            strBuilder.Append("   , date_06_stamps INTEGER ");
            strBuilder.Append("   , date_06_display TEXT ");
            strBuilder.Append("   , date_07_ymd TEXT ");
            strBuilder.Append("   , date_07_input_type TEXT ");
            strBuilder.Append("   , date_07_stamps INTEGER ");
            strBuilder.Append("   , date_07_display TEXT ");
            strBuilder.Append("   , date_08_ymd TEXT ");
            strBuilder.Append("   , date_08_input_type TEXT ");
            strBuilder.Append("   , date_08_stamps INTEGER ");
            strBuilder.Append("   , date_08_display TEXT ");
            strBuilder.Append("   , date_09_ymd TEXT ");
            strBuilder.Append("   , date_09_input_type TEXT ");
            strBuilder.Append("   , date_09_stamps INTEGER ");
            strBuilder.Append("   , date_09_display TEXT ");
            strBuilder.Append("   , date_10_ymd TEXT ");
            strBuilder.Append("   , date_10_input_type TEXT ");
            strBuilder.Append("   , date_10_stamps INTEGER ");
            strBuilder.Append("   , date_10_display TEXT ");
            strBuilder.Append("   , date_11_ymd TEXT ");
            strBuilder.Append("   , date_11_input_type TEXT ");
            strBuilder.Append("   , date_11_stamps INTEGER ");
            strBuilder.Append("   , date_11_display TEXT ");
            strBuilder.Append("   , date_12_ymd TEXT ");
            strBuilder.Append("   , date_12_input_type TEXT ");
            strBuilder.Append("   , date_12_stamps INTEGER ");
            strBuilder.Append("   , date_12_display TEXT ");
            strBuilder.Append("   , date_13_ymd TEXT ");
            strBuilder.Append("   , date_13_input_type TEXT ");
            strBuilder.Append("   , date_13_stamps INTEGER ");
            strBuilder.Append("   , date_13_display TEXT ");
            strBuilder.Append("   , date_14_ymd TEXT ");
            strBuilder.Append("   , date_14_input_type TEXT ");
            strBuilder.Append("   , date_14_stamps INTEGER ");
            strBuilder.Append("   , date_14_display TEXT ");
            strBuilder.Append("   , date_15_ymd TEXT ");
            strBuilder.Append("   , date_15_input_type TEXT ");
            strBuilder.Append("   , date_15_stamps INTEGER ");
            strBuilder.Append("   , date_15_display TEXT ");
            strBuilder.Append("   , date_16_ymd TEXT ");
            strBuilder.Append("   , date_16_input_type TEXT ");
            strBuilder.Append("   , date_16_stamps INTEGER ");
            strBuilder.Append("   , date_16_display TEXT ");
            strBuilder.Append("   , date_17_ymd TEXT ");
            strBuilder.Append("   , date_17_input_type TEXT ");
            strBuilder.Append("   , date_17_stamps INTEGER ");
            strBuilder.Append("   , date_17_display TEXT ");
            strBuilder.Append("   , date_18_ymd TEXT ");
            strBuilder.Append("   , date_18_input_type TEXT ");
            strBuilder.Append("   , date_18_stamps INTEGER ");
            strBuilder.Append("   , date_18_display TEXT ");
            strBuilder.Append("   , date_19_ymd TEXT ");
            strBuilder.Append("   , date_19_input_type TEXT ");
            strBuilder.Append("   , date_19_stamps INTEGER ");
            strBuilder.Append("   , date_19_display TEXT ");
            strBuilder.Append("   , date_20_ymd TEXT ");
            strBuilder.Append("   , date_20_input_type TEXT ");
            strBuilder.Append("   , date_20_stamps INTEGER ");
            strBuilder.Append("   , date_20_display TEXT ");
            strBuilder.Append("   , date_21_ymd TEXT ");
            strBuilder.Append("   , date_21_input_type TEXT ");
            strBuilder.Append("   , date_21_stamps INTEGER ");
            strBuilder.Append("   , date_21_display TEXT ");
            strBuilder.Append("   , date_22_ymd TEXT ");
            strBuilder.Append("   , date_22_input_type TEXT ");
            strBuilder.Append("   , date_22_stamps INTEGER ");
            strBuilder.Append("   , date_22_display TEXT ");
            strBuilder.Append("   , date_23_ymd TEXT ");
            strBuilder.Append("   , date_23_input_type TEXT ");
            strBuilder.Append("   , date_23_stamps INTEGER ");
            strBuilder.Append("   , date_23_display TEXT ");
            strBuilder.Append("   , date_24_ymd TEXT ");
            strBuilder.Append("   , date_24_input_type TEXT ");
            strBuilder.Append("   , date_24_stamps INTEGER ");
            strBuilder.Append("   , date_24_display TEXT ");
            strBuilder.Append("   , date_25_ymd TEXT ");
            strBuilder.Append("   , date_25_input_type TEXT ");
            strBuilder.Append("   , date_25_stamps INTEGER ");
            strBuilder.Append("   , date_25_display TEXT ");
            strBuilder.Append("   , date_26_ymd TEXT ");
            strBuilder.Append("   , date_26_input_type TEXT ");
            strBuilder.Append("   , date_26_stamps INTEGER ");
            strBuilder.Append("   , date_26_display TEXT ");
            strBuilder.Append("   , date_27_ymd TEXT ");
            strBuilder.Append("   , date_27_input_type TEXT ");
            strBuilder.Append("   , date_27_stamps INTEGER ");
            strBuilder.Append("   , date_27_display TEXT ");
            strBuilder.Append("   , date_28_ymd TEXT ");
            strBuilder.Append("   , date_28_input_type TEXT ");
            strBuilder.Append("   , date_28_stamps INTEGER ");
            strBuilder.Append("   , date_28_display TEXT ");
            strBuilder.Append("   , date_29_ymd TEXT ");
            strBuilder.Append("   , date_29_input_type TEXT ");
            strBuilder.Append("   , date_29_stamps INTEGER ");
            strBuilder.Append("   , date_29_display TEXT ");
            strBuilder.Append("   , date_30_ymd TEXT ");
            strBuilder.Append("   , date_30_input_type TEXT ");
            strBuilder.Append("   , date_30_stamps INTEGER ");
            strBuilder.Append("   , date_30_display TEXT ");
            // date_31 closes the per-day block. Day numbers in these names are zero-padded to two
            // digits, so any code that forms a column name from a day number must pad it as well:
            // day 5 is date_05_stamps, not date_5_stamps.
            strBuilder.Append("   , date_31_ymd TEXT ");
            strBuilder.Append("   , date_31_input_type TEXT ");
            strBuilder.Append("   , date_31_stamps INTEGER ");
            strBuilder.Append("   , date_31_display TEXT ");
            // registered_at is TEXT, so any timestamp kept here is a string and sorts correctly
            // only when all values use one consistent sortable format. difference_flg and
            // input_type_monthly are free TEXT with no CHECK.
            strBuilder.Append("   , registered_at TEXT ");
            strBuilder.Append("   , difference_flg TEXT ");
            strBuilder.Append("   , input_type_monthly TEXT ");
            strBuilder.Append(" ) ");
            //
            createTable.Add(strBuilder.ToString());

            // 入力方式の切り替え用作業履歴情報テーブル
            //
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_input_style_working_history ( ");
            // tw_input_style_working_history repeats the leading columns, the counters and all 31
            // day groups of tw_working_history. It omits kyosai_worker_code_display,
            // kyosai_worker_code_order and position_name. INSERT ... SELECT * between the two
            // tables therefore fails on column count, so transfers need explicit lists naming only
            // the shared columns.
            strBuilder.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , branch_code TEXT NOT NULL ");
            strBuilder.Append("   , construction_code TEXT NOT NULL ");
            strBuilder.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , cutoff_date TEXT NOT NULL ");
            // The counters follow the same rule as in tw_working_history: omitting them stores 0,
            // and an explicit NULL is rejected.
            strBuilder.Append("   , row_number_monthly INTEGER default 0 NOT NULL ");
            strBuilder.Append("   , row_number_1 INTEGER default 0 NOT NULL ");
            strBuilder.Append("   , row_number_2 INTEGER default 0 NOT NULL ");
            strBuilder.Append("   , receiver_kyosai_keiyaku_code TEXT");
            strBuilder.Append("   , receiver_branch_code TEXT");
            strBuilder.Append("   , reporter_kyosai_keiyaku_code TEXT");
            strBuilder.Append("   , reporter_branch_code TEXT");
            // display_order is INTEGER here too, so row order in this table is numeric on that
            // column. display_row_number stays TEXT.
            strBuilder.Append("   , display_order INTEGER ");
            strBuilder.Append("   , display_row_number TEXT ");
            strBuilder.Append("   , row_type TEXT ");
            strBuilder.Append("   , row_error_status TEXT ");
            strBuilder.Append("   , row_edit_status TEXT ");
            // kyosai_worker_code stands alone here, without the _display and _order companions
            // that tw_working_history has. A query written against those two columns will not run
            // on this table.
            strBuilder.Append("   , kyosai_worker_code TEXT ");
            strBuilder.Append("   , technician_id TEXT ");
            strBuilder.Append("   , last_name TEXT ");
            strBuilder.Append("   , first_name TEXT ");
            // position_code is kept but has no position_name beside it in this table.
            strBuilder.Append("   , position_code TEXT ");
            strBuilder.Append("   , construction_name TEXT ");
            strBuilder.Append("   , prime_company_name TEXT ");
            strBuilder.Append("   , first_company_name TEXT ");
            strBuilder.Append("   , upper_company_name TEXT ");
            strBuilder.Append("   , own_company_name TEXT ");
            strBuilder.Append("   , remarks TEXT ");
            strBuilder.Append("   , memo TEXT ");
            // As in tw_working_history, summary_stamps is an independent nullable INTEGER and is
            // not derived from the day columns by the schema.
            strBuilder.Append("   , summary_stamps INTEGER ");
            strBuilder.Append("   , adjustment_days INTEGER ");
            strBuilder.Append("   , date_01_ymd TEXT ");
            strBuilder.Append("   , date_01_input_type TEXT ");
            // As in tw_working_history, only day 1 defaults its stamps to 0 and days 2 to 31
            // default to NULL. Rows inserted without stamps therefore look the same in both
            // tables.
            strBuilder.Append("   , date_01_stamps INTEGER default 0 ");
            strBuilder.Append("   , date_01_display TEXT ");
            strBuilder.Append("   , date_02_ymd TEXT ");
            strBuilder.Append("   , date_02_input_type TEXT ");
            strBuilder.Append("   , date_02_stamps INTEGER ");
            strBuilder.Append("   , date_02_display TEXT ");
            strBuilder.Append("   , date_03_ymd TEXT ");
            strBuilder.Append("   , date_03_input_type TEXT ");
            strBuilder.Append("   , date_03_stamps INTEGER ");
            strBuilder.Append("   , date_03_display TEXT ");
            strBuilder.Append("   , date_04_ymd TEXT ");
            strBuilder.Append("   , date_04_input_type TEXT ");
            strBuilder.Append("   , date_04_stamps INTEGER ");
            strBuilder.Append("   , date_04_display TEXT ");
            strBuilder.Append("   , date_05_ymd TEXT ");
            strBuilder.Append("   , date_05_input_type TEXT ");
            strBuilder.Append("   , date_05_stamps INTEGER ");
            strBuilder.Append("   , date_05_display TEXT ");
            strBuilder.Append("   , date_06_ymd TEXT ");
            strBuilder.Append("   , date_06_input_type TEXT ");
            strBuilder.Append("   , date_06_stamps INTEGER ");
            strBuilder.Append("   , date_06_display TEXT ");
            strBuilder.Append("   , date_07_ymd TEXT ");
            strBuilder.Append("   , date_07_input_type TEXT ");
            strBuilder.Append("   , date_07_stamps INTEGER ");
            strBuilder.Append("   , date_07_display TEXT ");
            strBuilder.Append("   , date_08_ymd TEXT ");
            strBuilder.Append("   , date_08_input_type TEXT ");
            strBuilder.Append("   , date_08_stamps INTEGER ");
            strBuilder.Append("   , date_08_display TEXT ");
            strBuilder.Append("   , date_09_ymd TEXT ");
            strBuilder.Append("   , date_09_input_type TEXT ");
            strBuilder.Append("   , date_09_stamps INTEGER ");
            strBuilder.Append("   , date_09_display TEXT ");
            strBuilder.Append("   , date_10_ymd TEXT ");
            strBuilder.Append("   , date_10_input_type TEXT ");
            strBuilder.Append("   , date_10_stamps INTEGER ");
            strBuilder.Append("   , date_10_display TEXT ");
            strBuilder.Append("   , date_11_ymd TEXT ");
            strBuilder.Append("   , date_11_input_type TEXT ");
            strBuilder.Append("   , date_11_stamps INTEGER ");
            strBuilder.Append("   , date_11_display TEXT ");
            strBuilder.Append("   , date_12_ymd TEXT ");
            strBuilder.Append("   , date_12_input_type TEXT ");
            strBuilder.Append("   , date_12_stamps INTEGER ");
            strBuilder.Append("   , date_12_display TEXT ");
            strBuilder.Append("   , date_13_ymd TEXT ");
            strBuilder.Append("   , date_13_input_type TEXT ");
            strBuilder.Append("   , date_13_stamps INTEGER ");
            strBuilder.Append("   , date_13_display TEXT ");
            strBuilder.Append("   , date_14_ymd TEXT ");
            strBuilder.Append("   , date_14_input_type TEXT ");
            strBuilder.Append("   , date_14_stamps INTEGER ");
            strBuilder.Append("   , date_14_display TEXT ");
            strBuilder.Append("   , date_15_ymd TEXT ");
            strBuilder.Append("   , date_15_input_type TEXT ");
            strBuilder.Append("   , date_15_stamps INTEGER ");
            strBuilder.Append("   , date_15_display TEXT ");
            strBuilder.Append("   , date_16_ymd TEXT ");
            strBuilder.Append("   , date_16_input_type TEXT ");
            strBuilder.Append("   , date_16_stamps INTEGER ");
            strBuilder.Append("   , date_16_display TEXT ");
            strBuilder.Append("   , date_17_ymd TEXT ");
            strBuilder.Append("   , date_17_input_type TEXT ");
            strBuilder.Append("   , date_17_stamps INTEGER ");
            strBuilder.Append("   , date_17_display TEXT ");
            strBuilder.Append("   , date_18_ymd TEXT ");
            strBuilder.Append("   , date_18_input_type TEXT ");
            strBuilder.Append("   , date_18_stamps INTEGER ");
            strBuilder.Append("   , date_18_display TEXT ");
            strBuilder.Append("   , date_19_ymd TEXT ");
            strBuilder.Append("   , date_19_input_type TEXT ");
            strBuilder.Append("   , date_19_stamps INTEGER ");
            strBuilder.Append("   , date_19_display TEXT ");
            strBuilder.Append("   , date_20_ymd TEXT ");
            strBuilder.Append("   , date_20_input_type TEXT ");
            strBuilder.Append("   , date_20_stamps INTEGER ");
            strBuilder.Append("   , date_20_display TEXT ");
            strBuilder.Append("   , date_21_ymd TEXT ");
            strBuilder.Append("   , date_21_input_type TEXT ");
            strBuilder.Append("   , date_21_stamps INTEGER ");
            strBuilder.Append("   , date_21_display TEXT ");
            strBuilder.Append("   , date_22_ymd TEXT ");
            strBuilder.Append("   , date_22_input_type TEXT ");
            strBuilder.Append("   , date_22_stamps INTEGER ");
            strBuilder.Append("   , date_22_display TEXT ");
            strBuilder.Append("   , date_23_ymd TEXT ");
            strBuilder.Append("   , date_23_input_type TEXT ");
            strBuilder.Append("   , date_23_stamps INTEGER ");
            strBuilder.Append("   , date_23_display TEXT ");
            strBuilder.Append("   , date_24_ymd TEXT ");
            strBuilder.Append("   , date_24_input_type TEXT ");
            strBuilder.Append("   , date_24_stamps INTEGER ");
            strBuilder.Append("   , date_24_display TEXT ");
            strBuilder.Append("   , date_25_ymd TEXT ");
            strBuilder.Append("   , date_25_input_type TEXT ");
            strBuilder.Append("   , date_25_stamps INTEGER ");
            strBuilder.Append("   , date_25_display TEXT ");
            strBuilder.Append("   , date_26_ymd TEXT ");
            strBuilder.Append("   , date_26_input_type TEXT ");
            strBuilder.Append("   , date_26_stamps INTEGER ");
            strBuilder.Append("   , date_26_display TEXT ");
            strBuilder.Append("   , date_27_ymd TEXT ");
            strBuilder.Append("   , date_27_input_type TEXT ");
            strBuilder.Append("   , date_27_stamps INTEGER ");
            strBuilder.Append("   , date_27_display TEXT ");
            strBuilder.Append("   , date_28_ymd TEXT ");
            strBuilder.Append("   , date_28_input_type TEXT ");
            strBuilder.Append("   , date_28_stamps INTEGER ");
            strBuilder.Append("   , date_28_display TEXT ");
            strBuilder.Append("   , date_29_ymd TEXT ");
            strBuilder.Append("   , date_29_input_type TEXT ");
            strBuilder.Append("   , date_29_stamps INTEGER ");
            strBuilder.Append("   , date_29_display TEXT ");
            strBuilder.Append("   , date_30_ymd TEXT ");
            strBuilder.Append("   , date_30_input_type TEXT ");
            strBuilder.Append("   , date_30_stamps INTEGER ");
            strBuilder.Append("   , date_30_display TEXT ");
            strBuilder.Append("   , date_31_ymd TEXT ");
            strBuilder.Append("   , date_31_input_type TEXT ");
            strBuilder.Append("   , date_31_stamps INTEGER ");
            strBuilder.Append("   , date_31_display TEXT ");
            strBuilder.Append("   , registered_at TEXT ");
            strBuilder.Append("   , difference_flg TEXT ");
            // Like tw_working_history, this table closes without a primary key, so repeated
            // inserts of the same values are all kept.
            strBuilder.Append("   , input_type_monthly TEXT ");
            strBuilder.Append(" ) ");
            
            // Added as the third statement. Because it uses IF NOT EXISTS, a database that already
            // holds this table keeps its existing columns. A column added to this text does not
            // appear there until the table is dropped, and the same holds for all 25 statements in
            // this first group.
            createTable.Add(strBuilder.ToString());

            // 作業履歴情報報告 ヘッダテーブル
            // ※本テーブルから動的テーブルにKEYとして持たせて
            //   情報の突合を行うので、キーを指定する。

            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_report_header ( ");
            // In tw_working_history_report_header, file_id and class_seq are the only NOT NULL
            // columns and together form the primary key. One file can hold many header rows as
            // long as each has its own class_seq. For example, (file A, 1) and (file A, 2)
            // coexist, but a second (file A, 1) is rejected.
            strBuilder.Append("   file_id TEXT NOT NULL ");
            strBuilder.Append("   , class_seq INTEGER NOT NULL ");
            strBuilder.Append("   , record_type TEXT ");
            strBuilder.Append("   , kyosai_keiyaku_code TEXT ");
            strBuilder.Append("   , branch_business_code TEXT ");
            strBuilder.Append("   , construction_code TEXT ");
            strBuilder.Append("   , site_id TEXT ");
            // report_date, reference_starting_date, reference_completion_date and create_date are
            // TEXT, so date ranges over them compare strings. A test such as
            // reference_starting_date <= x <= reference_completion_date is correct only when all
            // values share one fixed-width format.
            strBuilder.Append("   , report_date TEXT ");
            strBuilder.Append("   , reference_starting_date TEXT ");
            strBuilder.Append("   , reference_completion_date TEXT ");
            strBuilder.Append("   , create_date TEXT ");
            // file_version and class_seq are the only INTEGER columns in this table, so
            // comparisons on them are numeric (10 > 9), unlike on the TEXT columns around them.
            strBuilder.Append("   , file_version INTEGER ");
            // extended_item_1 to extended_item_10 are ten nullable TEXT slots whose meaning the
            // schema does not fix. class_code, message_id and message after them are also
            // nullable.
            strBuilder.Append("   , extended_item_1 TEXT ");
            strBuilder.Append("   , extended_item_2 TEXT ");
            strBuilder.Append("   , extended_item_3 TEXT ");
            strBuilder.Append("   , extended_item_4 TEXT ");
            strBuilder.Append("   , extended_item_5 TEXT ");
            strBuilder.Append("   , extended_item_6 TEXT ");
            strBuilder.Append("   , extended_item_7 TEXT ");
            strBuilder.Append("   , extended_item_8 TEXT ");
            strBuilder.Append("   , extended_item_9 TEXT ");
            strBuilder.Append("   , extended_item_10 TEXT ");
            strBuilder.Append("   , class_code TEXT ");
            strBuilder.Append("   , message_id TEXT ");
            strBuilder.Append("   , message TEXT ");
            strBuilder.Append("   , CONSTRAINT tw_working_history_report_header_PKC PRIMARY KEY (file_id,class_seq) ");
            strBuilder.Append(" ) ");
            //
            createTable.Add(strBuilder.ToString());

            // 作業履歴情報報告 明細テーブル
            // ※本テーブルから動的テーブルにKEYとして持たせて
            //   情報の突合を行うので、キーを指定する。
            //   なお、先方に払出をした場合、1KEYが複数件になるので注意
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_report_statement ( ");
            // tw_working_history_report_statement shares file_id and class_seq with the header
            // table and adds working_history_item_id; the three make up its primary key. No
            // FOREIGN KEY is declared, so a statement row whose file_id has no header row is still
            // accepted. Statement rows are tied to their header only by queries that join on these
            // columns.
            strBuilder.Append("   file_id TEXT NOT NULL ");
            // working_history_item_id sits between file_id and class_seq in the key, so one item
            // can appear once per class_seq within a file. For example, (file A, item 3, 1) and
            // (file A, item 3, 2) are distinct rows.
            strBuilder.Append("   , working_history_item_id INTEGER NOT NULL ");
            strBuilder.Append("   , class_seq INTEGER NOT NULL ");
            strBuilder.Append("   , record_type TEXT ");
            // first_kyosai_keiyaku_code, first_corporate_number and first_kyosai_keiyaku_name are
            // nullable TEXT, so a statement row can be stored before they are known.
            strBuilder.Append("   , first_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("   , first_corporate_number TEXT ");
            strBuilder.Append("   , first_kyosai_keiyaku_name TEXT ");
            strBuilder.Append("   , kyosai_keiyaku_code TEXT ");
            strBuilder.Append("   , kyosai_worker_code TEXT ");
            strBuilder.Append("   , last_name TEXT ");
            strBuilder.Append("   , first_name TEXT ");
            // total_stamps is TEXT in this table, while the prorate tables below declare
            // total_stamps as INTEGER. Comparing or sorting on it without a cast is lexicographic
            // ("12" < "9"). Copying it into an INTEGER column relies on the database converting
            // the string.
            strBuilder.Append("   , total_stamps TEXT ");
            strBuilder.Append("   , remarks TEXT ");
            strBuilder.Append("   , extended_item_1 TEXT ");
            strBuilder.Append("   , extended_item_2 TEXT ");
            strBuilder.Append("   , extended_item_3 TEXT ");
            strBuilder.Append("   , extended_item_4 TEXT ");
            strBuilder.Append("   , extended_item_5 TEXT ");
            strBuilder.Append("   , extended_item_6 TEXT ");
            strBuilder.Append("   , extended_item_7 TEXT ");
            strBuilder.Append("   , extended_item_8 TEXT ");
            strBuilder.Append("   , extended_item_9 TEXT ");
            strBuilder.Append("   , extended_item_10 TEXT ");
            strBuilder.Append("   , class_code TEXT ");
            strBuilder.Append("   , message_id TEXT ");
            strBuilder.Append("   , message TEXT ");
            // The key lists file_id, then working_history_item_id, then class_seq. Lookups on
            // file_id alone can use the leading part of the key's index; lookups on class_seq
            // alone cannot.
            strBuilder.Append("   , CONSTRAINT tw_working_history_report_statement_PKC PRIMARY KEY (file_id,working_history_item_id,class_seq) ");
            strBuilder.Append(" ) ");
            //
            createTable.Add(strBuilder.ToString());

            // 会社ファイル管理情報テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_company_file ( ");
            // tw_company_file keeps at most one row per (kyosai_keiyaku_code, branch_code) pair,
            // because those two columns are the primary key. Storing a different file record for
            // the same pair takes an UPDATE or a delete first; otherwise the insert is rejected.
            strBuilder.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , branch_code TEXT NOT NULL ");
            // folder_name and file_name are stored separately and are both nullable, so a complete
            // location is available only when both are set. file_status is free TEXT.
            strBuilder.Append("   , folder_name TEXT ");
            strBuilder.Append("   , file_name TEXT ");
            strBuilder.Append("   , file_status TEXT ");
            // created_at, created_user, updated_at and updated_user are plain TEXT with no
            // defaults, so the schema fills none of them. Whatever writes a row has to supply
            // these values.
            strBuilder.Append("   , created_at TEXT ");
            strBuilder.Append("   , created_user TEXT ");
            strBuilder.Append("   , updated_at TEXT ");
            strBuilder.Append("   , updated_user TEXT ");
            strBuilder.Append("   , CONSTRAINT tw_company_file_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 工事ファイル管理情報テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_construction_file ( ");
            // tw_construction_file is keyed on five NOT NULL columns: reporter company and branch,
            // contractor company and branch, and construction_code. One construction_code can
            // therefore have several file rows, one for each reporter/contractor combination.
            strBuilder.Append("   reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , reporter_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , contractor_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , contractor_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , construction_code TEXT NOT NULL ");
            strBuilder.Append("   , folder_name TEXT ");
            strBuilder.Append("   , file_name TEXT ");
            strBuilder.Append("   , file_status TEXT ");
            strBuilder.Append("   , created_at TEXT ");
            strBuilder.Append("   , created_user TEXT ");
            strBuilder.Append("   , updated_at TEXT ");
            strBuilder.Append("   , updated_user TEXT ");
            // Key column order is reporter, contractor, construction. Lookups filtering on the
            // reporter pair can use the leading part of the key; lookups on construction_code
            // alone cannot.
            strBuilder.Append("   , CONSTRAINT tw_construction_file_PKC PRIMARY KEY (reporter_kyosai_keiyaku_code,reporter_branch_code,contractor_kyosai_keiyaku_code,contractor_branch_code,construction_code) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 労働者報告 ヘッダテーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_worker_report_header ( ");
            // tw_worker_report_header is keyed by hash_code alone, so there is one header per
            // hash_code. The statement and footer tables below use hash_code as the first part of
            // their keys, but no FOREIGN KEY ties them. Deleting a header leaves its statement and
            // footer rows in place unless they are deleted too.
            strBuilder.Append("   hash_code TEXT NOT NULL ");
            strBuilder.Append("   , create_date TEXT ");
            strBuilder.Append("   , kyosai_keiyaku_code TEXT ");
            strBuilder.Append("   , kyosai_keiyaku_name TEXT ");
            strBuilder.Append("   , branch_business_code TEXT ");
            // kyosai_keiyaku_total_count is declared TEXT, so a numeric comparison on it needs a
            // cast; as strings, "100" sorts before "20".
            strBuilder.Append("   , kyosai_keiyaku_total_count TEXT ");
            // header_qr_image_path stores a path string only; the schema does not check anything
            // about what it points to.
            strBuilder.Append("   , header_qr_image_path TEXT ");
            strBuilder.Append("   , CONSTRAINT tw_worker_report_header_PKC PRIMARY KEY (hash_code) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 労働者報告 明細テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_worker_report_statement ( ");
            // Statement rows are keyed by (hash_code, row_number), so row numbers must be unique
            // within one hash_code but may repeat across hash codes. For example, (h1, 1) and (h2,
            // 1) coexist.
            strBuilder.Append("   hash_code TEXT NOT NULL ");
            strBuilder.Append("   , row_number INTEGER NOT NULL ");
            strBuilder.Append("   , kyosai_keiyaku_code TEXT ");
            strBuilder.Append("   , kyosai_worker_code TEXT ");
            strBuilder.Append("   , last_name TEXT ");
            strBuilder.Append("   , first_name TEXT ");
            strBuilder.Append("   , worker_qr_image_path TEXT ");
            strBuilder.Append("   , CONSTRAINT tw_worker_report_statement_PKC PRIMARY KEY (hash_code, row_number) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 労働者報告 フッタテーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_worker_report_footer ( ");
            // tw_worker_report_footer holds one row per (hash_code, page_number), with page_number
            // NOT NULL. A report with pages 1 to 3 under one hash_code is three rows, each with
            // its own page_qr_image_path.
            strBuilder.Append("   hash_code TEXT NOT NULL ");
            strBuilder.Append("   , page_number INTEGER NOT NULL ");
            strBuilder.Append("   , page_qr_image_path TEXT ");
            strBuilder.Append("   , CONSTRAINT tw_worker_report_footer_PKC PRIMARY KEY (hash_code, page_number) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 労働者報告（現場別） ヘッダテーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_worker_report_by_construction_header ( ");
            // tw_worker_report_by_construction_header repeats the columns of
            // tw_worker_report_header and adds contractor and construction columns. It is keyed by
            // hash_code alone. The two header tables are separate, so the same hash_code can hold
            // one row in each without conflict.
            strBuilder.Append("   hash_code TEXT NOT NULL ");
            strBuilder.Append("   , create_date TEXT ");
            strBuilder.Append("   , kyosai_keiyaku_code TEXT ");
            strBuilder.Append("   , kyosai_keiyaku_name TEXT ");
            strBuilder.Append("   , branch_business_code TEXT ");
            strBuilder.Append("   , kyosai_keiyaku_total_count TEXT ");
            // The contractor code, name and branch-business code, and the construction code and
            // name after them, are all nullable TEXT. The key does not depend on any of them.
            strBuilder.Append("   , contractor_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("   , contractor_kyosai_keiyaku_name TEXT ");
            strBuilder.Append("   , contractor_branch_business_code TEXT ");
            strBuilder.Append("   , construction_code TEXT ");
            strBuilder.Append("   , construction_name TEXT ");
            strBuilder.Append("   , header_qr_image_path TEXT ");
            strBuilder.Append("   , CONSTRAINT tw_worker_report_by_construction_header_PKC PRIMARY KEY (hash_code) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 労働者報告（現場別） 明細テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_worker_report_by_construction_statement ( ");
            // The by-construction statement table follows tw_worker_report_statement, with the
            // same key (hash_code, row_number). It adds employer_kyosai_keiyaku_code and
            // employer_kyosai_keiyaku_name, both nullable.
            strBuilder.Append("   hash_code TEXT NOT NULL ");
            strBuilder.Append("   , row_number INTEGER NOT NULL ");
            strBuilder.Append("   , kyosai_keiyaku_code TEXT ");
            strBuilder.Append("   , kyosai_worker_code TEXT ");
            strBuilder.Append("   , last_name TEXT ");
            strBuilder.Append("   , first_name TEXT ");
            strBuilder.Append("   , employer_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("   , employer_kyosai_keiyaku_name TEXT ");
            strBuilder.Append("   , worker_qr_image_path TEXT ");
            strBuilder.Append("   , CONSTRAINT tw_worker_report_by_construction_statement_PKC PRIMARY KEY (hash_code, row_number) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 按分先現場テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_prorate_destination_construction( ");
            // In tw_prorate_destination_construction, row_number is NOT NULL but not part of the
            // primary key. The key is the origination triple plus the destination triple, so one
            // origination construction can list a given destination construction only once. Two
            // rows with the same row_number but different destinations are both accepted.
            strBuilder.Append("    row_number INTEGER NOT NULL ");
            strBuilder.Append("    , prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_branch_code TEXT NOT NULL ");
            // prorate_destination_kyosai_keiyaku_name sits between the destination branch and
            // construction codes and is nullable, unlike the codes around it.
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_name TEXT ");
            strBuilder.Append("    , prorate_destination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_construction_name TEXT ");
            // prorate_destination_application_construction_code appears only in this table. The
            // _wk2 copy further down lacks it, so rows moved between the two need explicit column
            // lists.
            strBuilder.Append("    , prorate_destination_application_construction_code TEXT ");
            // construction_starting_date and construction_completion_date are TEXT, so date
            // comparisons on them are string comparisons.
            strBuilder.Append("    , construction_starting_date TEXT ");
            strBuilder.Append("    , construction_completion_date TEXT ");
            // prorate_ratio and input_prorate_stamps are nullable INTEGERs with no CHECK. The
            // schema does not require one origination's ratios to add up to any total, and it does
            // not require stamps to be non-negative.
            strBuilder.Append("    , prorate_ratio INTEGER ");
            strBuilder.Append("    , input_prorate_stamps INTEGER ");
            strBuilder.Append("    , display_order INTEGER ");
            strBuilder.Append("    , CONSTRAINT tw_prorate_destination_construction_PKC PRIMARY KEY ( ");
            strBuilder.Append("        prorate_origination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_origination_branch_code ");
            strBuilder.Append("        , prorate_origination_construction_code ");
            strBuilder.Append("        , prorate_destination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_destination_branch_code ");
            strBuilder.Append("        , prorate_destination_construction_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 一次会社テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_first_company( ");
            // tw_first_company uses the origination triple of tw_prorate_destination_construction
            // plus first_kyosai_keiyaku_code and first_branch_code as a five-column key. Each
            // first_* pair therefore appears once per origination triple, and row_number again
            // sits outside the key.
            strBuilder.Append("    row_number INTEGER NOT NULL ");
            strBuilder.Append("    , prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_name TEXT ");
            // The key has no destination columns, so this table lists first_* pairs per
            // origination construction without saying which destination each belongs to.
            strBuilder.Append("    , CONSTRAINT tw_first_company_PKC PRIMARY KEY ( ");
            strBuilder.Append("        prorate_origination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_origination_branch_code ");
            strBuilder.Append("        , prorate_origination_construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 一次会社実抽出テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_selected_first_company( ");
            // tw_selected_first_company combines the origination triple, the destination triple
            // and the first_* pair into an eight-column key. The same first_* pair can appear once
            // per origination/destination combination. For example, one origination with two
            // destinations gives two rows for that pair.
            strBuilder.Append("    row_number INTEGER NOT NULL ");
            strBuilder.Append("    , prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_name TEXT ");
            // total_kyosai_worker and total_stamps are nullable INTEGERs written by whatever fills
            // the table; the schema does not derive either from another table.
            strBuilder.Append("    , total_kyosai_worker INTEGER ");
            strBuilder.Append("    , total_stamps INTEGER ");
            strBuilder.Append("    , display_order INTEGER ");
            strBuilder.Append("    , CONSTRAINT tw_selected_first_company_PKC PRIMARY KEY ( ");
            strBuilder.Append("        prorate_origination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_origination_branch_code ");
            strBuilder.Append("        , prorate_origination_construction_code ");
            strBuilder.Append("        , prorate_destination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_destination_branch_code ");
            strBuilder.Append("        , prorate_destination_construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 一次会社実抽出表示順テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_selected_first_company_sort( ");
            // tw_selected_first_company_sort is keyed by seq_number alone, so the destination and
            // first_* columns carry no uniqueness. The same pair can occupy several seq_number
            // positions. The origination triple is absent here, so positions are not separated per
            // origination.
            strBuilder.Append("    seq_number INTEGER NOT NULL ");
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , CONSTRAINT tw_selected_first_company_sort_PKC PRIMARY KEY (seq_number) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 一次会社未抽出表示順テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_unselected_first_company_sort( ");
            // tw_unselected_first_company_sort keeps only seq_number and the first_* pair, again
            // keyed by seq_number alone, so the same pair may be listed at more than one position.
            strBuilder.Append("    seq_number INTEGER NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , CONSTRAINT tw_unselected_first_company_sort_PKC PRIMARY KEY (seq_number) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // データ元協力会社の按分スタンプ数テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_prorate_origination_kyosai_worker_stamps( ");
            // tw_prorate_origination_kyosai_worker_stamps holds one row per worker line. Its
            // primary key spans seventeen NOT NULL columns, from seq_number through
            // kyosai_worker_code. Two rows that differ only in seq_number are distinct, so
            // seq_number is what lets otherwise identical worker lines coexist.
            strBuilder.Append("    seq_number INTEGER NOT NULL ");
            strBuilder.Append("    , prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , own_branch_code TEXT NOT NULL ");
            // receiver_* and reporter_* are NOT NULL here, whereas the same columns in
            // tw_working_history allow NULL. A row copied from there with those columns empty is
            // rejected.
            strBuilder.Append("    , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_branch_code TEXT NOT NULL ");
            // working_year_month_cutoff_date is a single TEXT key column here. tw_working_history
            // keeps cutoff_date and tw_working_history_temp keeps working_year_month instead, so
            // moving data between them maps one column name onto another.
            strBuilder.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            strBuilder.Append("    , row_number INTEGER NOT NULL ");
            strBuilder.Append("    , kyosai_worker_code TEXT NOT NULL ");
            // The destination triple is nullable and outside the key. A worker line can be stored
            // before a destination is set, and changing the destination later does not change the
            // row's identity.
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("    , prorate_destination_branch_code TEXT ");
            strBuilder.Append("    , prorate_destination_construction_code TEXT ");
            strBuilder.Append("    , technician_id TEXT ");
            strBuilder.Append("    , last_name TEXT ");
            strBuilder.Append("    , first_name TEXT ");
            // first_ccus_company_id, own_ccus_company_id, business_consign_flg and ccus_import_flg
            // are free TEXT. The double space after own_ccus_company_id is plain whitespace and
            // has no effect on the column.
            strBuilder.Append("    , first_ccus_company_id TEXT ");
            strBuilder.Append("    , own_ccus_company_id  TEXT ");
            strBuilder.Append("    , business_consign_flg TEXT ");
            strBuilder.Append("    , ccus_import_flg TEXT ");
            // total_stamps is INTEGER here, unlike the TEXT total_stamps of the report statement
            // table, so arithmetic and ordering on it are numeric.
            strBuilder.Append("    , total_stamps INTEGER ");
            strBuilder.Append("    , input_type_monthly TEXT ");
            strBuilder.Append("    , CONSTRAINT tw_prorate_origination_kyosai_worker_stamps_PKC PRIMARY KEY ( ");
            strBuilder.Append("        seq_number ");
            strBuilder.Append("        , prorate_origination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_origination_branch_code ");
            strBuilder.Append("        , prorate_origination_construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("        , upper_kyosai_keiyaku_code ");
            strBuilder.Append("        , upper_branch_code ");
            strBuilder.Append("        , own_kyosai_keiyaku_code ");
            strBuilder.Append("        , own_branch_code ");
            strBuilder.Append("        , receiver_kyosai_keiyaku_code ");
            strBuilder.Append("        , receiver_branch_code ");
            strBuilder.Append("        , reporter_kyosai_keiyaku_code ");
            strBuilder.Append("        , reporter_branch_code ");
            strBuilder.Append("        , working_year_month_cutoff_date ");
            strBuilder.Append("        , row_number ");
            strBuilder.Append("        , kyosai_worker_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 按分結果テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_prorate_result( ");
            // tw_prorate_result mirrors the worker-stamps table column for column, with
            // prorate_result_stamps in place of total_stamps, and uses the same seventeen-column
            // key. A result row can therefore be joined back to its source worker line on all
            // seventeen columns.
            strBuilder.Append("    seq_number INTEGER NOT NULL ");
            strBuilder.Append("    , prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            strBuilder.Append("    , row_number INTEGER NOT NULL ");
            strBuilder.Append("    , kyosai_worker_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("    , prorate_destination_branch_code TEXT ");
            strBuilder.Append("    , prorate_destination_construction_code TEXT ");
            strBuilder.Append("    , technician_id TEXT ");
            strBuilder.Append("    , last_name TEXT ");
            strBuilder.Append("    , first_name TEXT ");
            strBuilder.Append("    , first_ccus_company_id TEXT ");
            strBuilder.Append("    , own_ccus_company_id TEXT ");
            strBuilder.Append("    , business_consign_flg TEXT ");
            strBuilder.Append("    , ccus_import_flg TEXT ");
            // Since the destination columns are not in the key, one key holds at most one result.
            // Splitting one worker line across two destinations needs two distinct seq_number
            // values. The schema does not require the results to add up to the source
            // total_stamps.
            strBuilder.Append("    , prorate_result_stamps INTEGER ");
            strBuilder.Append("    , input_type_monthly TEXT ");
            strBuilder.Append("    , CONSTRAINT tw_prorate_result_PKC PRIMARY KEY ( ");
            strBuilder.Append("        seq_number ");
            strBuilder.Append("        , prorate_origination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_origination_branch_code ");
            strBuilder.Append("        , prorate_origination_construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("        , upper_kyosai_keiyaku_code ");
            strBuilder.Append("        , upper_branch_code ");
            strBuilder.Append("        , own_kyosai_keiyaku_code ");
            strBuilder.Append("        , own_branch_code ");
            strBuilder.Append("        , receiver_kyosai_keiyaku_code ");
            strBuilder.Append("        , receiver_branch_code ");
            strBuilder.Append("        , reporter_kyosai_keiyaku_code ");
            strBuilder.Append("        , reporter_branch_code ");
            strBuilder.Append("        , working_year_month_cutoff_date ");
            strBuilder.Append("        , row_number ");
            strBuilder.Append("        , kyosai_worker_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 按分先現場不足スタンプ数用テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_prorate_destination_lack_stamps( ");
            // tw_prorate_destination_lack_stamps has no seq_number, row_number or worker columns.
            // Its key is the same eight columns as tw_selected_first_company, so it stores at most
            // one lack_stamps value per combination that table is keyed on.
            strBuilder.Append("    prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            // lack_stamps is nullable, so an unset value reads as NULL rather than 0 when joined
            // or added.
            strBuilder.Append("    , lack_stamps INTEGER ");
            strBuilder.Append("    , CONSTRAINT tw_prorate_destination_lack_stamps_PKC PRIMARY KEY ( ");
            strBuilder.Append("        prorate_origination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_origination_branch_code ");
            strBuilder.Append("        , prorate_origination_construction_code ");
            strBuilder.Append("        , prorate_destination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_destination_branch_code ");
            strBuilder.Append("        , prorate_destination_construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 余りスタンプ数テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_kyosai_worker_surplus_stamps( ");
            // tw_kyosai_worker_surplus_stamps repeats the seventeen-column worker key and stores
            // surplus_stamps per worker line. The tables that share this key can be joined
            // one-to-one on it.
            strBuilder.Append("    seq_number INTEGER NOT NULL ");
            strBuilder.Append("    , prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            strBuilder.Append("    , row_number INTEGER NOT NULL ");
            strBuilder.Append("    , kyosai_worker_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("    , prorate_destination_branch_code TEXT ");
            strBuilder.Append("    , prorate_destination_construction_code TEXT ");
            strBuilder.Append("    , technician_id TEXT ");
            strBuilder.Append("    , last_name TEXT ");
            strBuilder.Append("    , first_name TEXT ");
            strBuilder.Append("    , first_ccus_company_id TEXT ");
            strBuilder.Append("    , own_ccus_company_id TEXT ");
            strBuilder.Append("    , business_consign_flg TEXT ");
            strBuilder.Append("    , ccus_import_flg TEXT ");
            // surplus_stamps is a nullable INTEGER with no CHECK, so the schema does not tie it to
            // total_stamps or prorate_result_stamps in the sibling tables.
            strBuilder.Append("    , surplus_stamps INTEGER ");
            strBuilder.Append("    , input_type_monthly TEXT ");
            strBuilder.Append("    , CONSTRAINT tw_kyosai_worker_surplus_stamps_PKC PRIMARY KEY ( ");
            strBuilder.Append("        seq_number ");
            strBuilder.Append("        , prorate_origination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_origination_branch_code ");
            strBuilder.Append("        , prorate_origination_construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("        , upper_kyosai_keiyaku_code ");
            strBuilder.Append("        , upper_branch_code ");
            strBuilder.Append("        , own_kyosai_keiyaku_code ");
            strBuilder.Append("        , own_branch_code ");
            strBuilder.Append("        , receiver_kyosai_keiyaku_code ");
            strBuilder.Append("        , receiver_branch_code ");
            strBuilder.Append("        , reporter_kyosai_keiyaku_code ");
            strBuilder.Append("        , reporter_branch_code ");
            strBuilder.Append("        , working_year_month_cutoff_date ");
            strBuilder.Append("        , row_number ");
            strBuilder.Append("        , kyosai_worker_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 按分先現場作業用テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_prorate_destination_construction_wk2( ");
            // tw_prorate_destination_construction_wk2 has the same key as
            // tw_prorate_destination_construction and the same columns except
            // prorate_destination_application_construction_code. It has one column fewer, so
            // INSERT ... SELECT * from the original table into this one fails on column count.
            strBuilder.Append("    row_number INTEGER NOT NULL ");
            strBuilder.Append("    , prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_name TEXT ");
            strBuilder.Append("    , prorate_destination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_construction_name TEXT ");
            strBuilder.Append("    , construction_starting_date TEXT ");
            strBuilder.Append("    , construction_completion_date TEXT ");
            strBuilder.Append("    , prorate_ratio INTEGER ");
            strBuilder.Append("    , input_prorate_stamps INTEGER ");
            strBuilder.Append("    , display_order INTEGER ");
            // The constraint name carries the _wk2 suffix, so it stays distinct from the original
            // table's tw_prorate_destination_construction_PKC.
            strBuilder.Append("    , CONSTRAINT tw_prorate_destination_construction_wk2_PKC PRIMARY KEY ( ");
            strBuilder.Append("        prorate_origination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_origination_branch_code ");
            strBuilder.Append("        , prorate_origination_construction_code ");
            strBuilder.Append("        , prorate_destination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_destination_branch_code ");
            strBuilder.Append("        , prorate_destination_construction_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // データ元協力会社の按分スタンプ数作業用テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_prorate_origination_kyosai_worker_stamps_wk2( ");
            // This _wk2 worker-stamps table matches tw_prorate_origination_kyosai_worker_stamps
            // column for column, including the seventeen-column key. Rows can be copied either way
            // with INSERT ... SELECT *, and a copied row whose key already exists is rejected.
            strBuilder.Append("    seq_number INTEGER NOT NULL ");
            strBuilder.Append("    , prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            strBuilder.Append("    , row_number INTEGER NOT NULL ");
            strBuilder.Append("    , kyosai_worker_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("    , prorate_destination_branch_code TEXT ");
            strBuilder.Append("    , prorate_destination_construction_code TEXT ");
            strBuilder.Append("    , technician_id TEXT ");
            strBuilder.Append("    , last_name TEXT ");
            strBuilder.Append("    , first_name TEXT ");
            strBuilder.Append("    , first_ccus_company_id TEXT ");
            strBuilder.Append("    , own_ccus_company_id  TEXT ");
            strBuilder.Append("    , business_consign_flg TEXT ");
            strBuilder.Append("    , ccus_import_flg TEXT ");
            strBuilder.Append("    , total_stamps INTEGER ");
            strBuilder.Append("    , input_type_monthly TEXT ");
            strBuilder.Append("    , CONSTRAINT tw_prorate_origination_kyosai_worker_stamps_wk2_PKC PRIMARY KEY ( ");
            strBuilder.Append("        seq_number ");
            strBuilder.Append("        , prorate_origination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_origination_branch_code ");
            strBuilder.Append("        , prorate_origination_construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("        , upper_kyosai_keiyaku_code ");
            strBuilder.Append("        , upper_branch_code ");
            strBuilder.Append("        , own_kyosai_keiyaku_code ");
            strBuilder.Append("        , own_branch_code ");
            strBuilder.Append("        , receiver_kyosai_keiyaku_code ");
            strBuilder.Append("        , receiver_branch_code ");
            strBuilder.Append("        , reporter_kyosai_keiyaku_code ");
            strBuilder.Append("        , reporter_branch_code ");
            strBuilder.Append("        , working_year_month_cutoff_date ");
            strBuilder.Append("        , row_number ");
            strBuilder.Append("        , kyosai_worker_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 按分結果作業用テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_prorate_result_wk2( ");
            // tw_prorate_result_wk2 matches tw_prorate_result in columns and key, so the two can
            // exchange rows directly; only the constraint name differs.
            strBuilder.Append("    seq_number INTEGER NOT NULL ");
            strBuilder.Append("    , prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            strBuilder.Append("    , row_number INTEGER NOT NULL ");
            strBuilder.Append("    , kyosai_worker_code TEXT NOT NULL ");
            strBuilder.Append("    , prorate_destination_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("    , prorate_destination_branch_code TEXT ");
            strBuilder.Append("    , prorate_destination_construction_code TEXT ");
            strBuilder.Append("    , technician_id TEXT ");
            strBuilder.Append("    , last_name TEXT ");
            strBuilder.Append("    , first_name TEXT ");
            strBuilder.Append("    , first_ccus_company_id TEXT ");
            strBuilder.Append("    , own_ccus_company_id TEXT ");
            strBuilder.Append("    , business_consign_flg TEXT ");
            strBuilder.Append("    , ccus_import_flg TEXT ");
            strBuilder.Append("    , prorate_result_stamps INTEGER ");
            strBuilder.Append("    , input_type_monthly TEXT ");
            strBuilder.Append("    , CONSTRAINT tw_prorate_result_wk2_PKC PRIMARY KEY ( ");
            strBuilder.Append("        seq_number ");
            strBuilder.Append("        , prorate_origination_kyosai_keiyaku_code ");
            strBuilder.Append("        , prorate_origination_branch_code ");
            strBuilder.Append("        , prorate_origination_construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("        , upper_kyosai_keiyaku_code ");
            strBuilder.Append("        , upper_branch_code ");
            strBuilder.Append("        , own_kyosai_keiyaku_code ");
            strBuilder.Append("        , own_branch_code ");
            strBuilder.Append("        , receiver_kyosai_keiyaku_code ");
            strBuilder.Append("        , receiver_branch_code ");
            strBuilder.Append("        , reporter_kyosai_keiyaku_code ");
            strBuilder.Append("        , reporter_branch_code ");
            strBuilder.Append("        , working_year_month_cutoff_date ");
            strBuilder.Append("        , row_number ");
            strBuilder.Append("        , kyosai_worker_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 作業用の作業履歴テーブル
            // ※作業履歴情報テーブルをコピーしたものですが、月報キーを省いた
            //   プライマリキーを設定しております。
            //
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_wk2 ( ");
            // tw_working_history_wk2 has the same columns, order, types and defaults as
            // tw_working_history, so INSERT ... SELECT * between the two lines up. As written, it
            // declares no PRIMARY KEY or UNIQUE constraint, so the database rejects no duplicate
            // rows here.
            strBuilder.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , branch_code TEXT NOT NULL ");
            strBuilder.Append("   , construction_code TEXT NOT NULL ");
            strBuilder.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , cutoff_date TEXT NOT NULL ");
            strBuilder.Append("   , row_number_monthly INTEGER default 0 NOT NULL ");
            strBuilder.Append("   , row_number_1 INTEGER default 0 NOT NULL ");
            strBuilder.Append("   , row_number_2 INTEGER default 0 NOT NULL ");
            strBuilder.Append("   , receiver_kyosai_keiyaku_code TEXT");
            strBuilder.Append("   , receiver_branch_code TEXT");
            strBuilder.Append("   , reporter_kyosai_keiyaku_code TEXT");
            strBuilder.Append("   , reporter_branch_code TEXT");
            strBuilder.Append("   , display_order INTEGER ");
            strBuilder.Append("   , display_row_number TEXT ");
            strBuilder.Append("   , row_type TEXT ");
            strBuilder.Append("   , row_error_status TEXT ");
            strBuilder.Append("   , row_edit_status TEXT ");
            strBuilder.Append("   , kyosai_worker_code TEXT ");
            strBuilder.Append("   , kyosai_worker_code_display TEXT ");
            strBuilder.Append("   , kyosai_worker_code_order TEXT ");
            strBuilder.Append("   , technician_id TEXT ");
            strBuilder.Append("   , last_name TEXT ");
            strBuilder.Append("   , first_name TEXT ");
            strBuilder.Append("   , position_code TEXT ");
            strBuilder.Append("   , position_name TEXT ");
            strBuilder.Append("   , construction_name TEXT ");
            strBuilder.Append("   , prime_company_name TEXT ");
            strBuilder.Append("   , first_company_name TEXT ");
            strBuilder.Append("   , upper_company_name TEXT ");
            strBuilder.Append("   , own_company_name TEXT ");
            strBuilder.Append("   , remarks TEXT ");
            strBuilder.Append("   , memo TEXT ");
            strBuilder.Append("   , summary_stamps INTEGER ");
            strBuilder.Append("   , adjustment_days INTEGER ");
            strBuilder.Append("   , date_01_ymd TEXT ");
            strBuilder.Append("   , date_01_input_type TEXT ");
            strBuilder.Append("   , date_01_stamps INTEGER default 0 ");
            strBuilder.Append("   , date_01_display TEXT ");
            strBuilder.Append("   , date_02_ymd TEXT ");
            strBuilder.Append("   , date_02_input_type TEXT ");
            strBuilder.Append("   , date_02_stamps INTEGER ");
            strBuilder.Append("   , date_02_display TEXT ");
            strBuilder.Append("   , date_03_ymd TEXT ");
            strBuilder.Append("   , date_03_input_type TEXT ");
            strBuilder.Append("   , date_03_stamps INTEGER ");
            strBuilder.Append("   , date_03_display TEXT ");
            strBuilder.Append("   , date_04_ymd TEXT ");
            strBuilder.Append("   , date_04_input_type TEXT ");
            strBuilder.Append("   , date_04_stamps INTEGER ");
            strBuilder.Append("   , date_04_display TEXT ");
            strBuilder.Append("   , date_05_ymd TEXT ");
            strBuilder.Append("   , date_05_input_type TEXT ");
            strBuilder.Append("   , date_05_stamps INTEGER ");
            strBuilder.Append("   , date_05_display TEXT ");
            strBuilder.Append("   , date_06_ymd TEXT ");
            strBuilder.Append("   , date_06_input_type TEXT ");
            strBuilder.Append("   , date_06_stamps INTEGER ");
            strBuilder.Append("   , date_06_display TEXT ");
            strBuilder.Append("   , date_07_ymd TEXT ");
            strBuilder.Append("   , date_07_input_type TEXT ");
            strBuilder.Append("   , date_07_stamps INTEGER ");
            strBuilder.Append("   , date_07_display TEXT ");
            strBuilder.Append("   , date_08_ymd TEXT ");
            strBuilder.Append("   , date_08_input_type TEXT ");
            strBuilder.Append("   , date_08_stamps INTEGER ");
            strBuilder.Append("   , date_08_display TEXT ");
            strBuilder.Append("   , date_09_ymd TEXT ");
            strBuilder.Append("   , date_09_input_type TEXT ");
            strBuilder.Append("   , date_09_stamps INTEGER ");
            strBuilder.Append("   , date_09_display TEXT ");
            strBuilder.Append("   , date_10_ymd TEXT ");
            strBuilder.Append("   , date_10_input_type TEXT ");
            strBuilder.Append("   , date_10_stamps INTEGER ");
            strBuilder.Append("   , date_10_display TEXT ");
            strBuilder.Append("   , date_11_ymd TEXT ");
            strBuilder.Append("   , date_11_input_type TEXT ");
            strBuilder.Append("   , date_11_stamps INTEGER ");
            strBuilder.Append("   , date_11_display TEXT ");
            strBuilder.Append("   , date_12_ymd TEXT ");
            strBuilder.Append("   , date_12_input_type TEXT ");
            strBuilder.Append("   , date_12_stamps INTEGER ");
            strBuilder.Append("   , date_12_display TEXT ");
            strBuilder.Append("   , date_13_ymd TEXT ");
            strBuilder.Append("   , date_13_input_type TEXT ");
            strBuilder.Append("   , date_13_stamps INTEGER ");
            strBuilder.Append("   , date_13_display TEXT ");
            strBuilder.Append("   , date_14_ymd TEXT ");
            strBuilder.Append("   , date_14_input_type TEXT ");
            strBuilder.Append("   , date_14_stamps INTEGER ");
            strBuilder.Append("   , date_14_display TEXT ");
            strBuilder.Append("   , date_15_ymd TEXT ");
            strBuilder.Append("   , date_15_input_type TEXT ");
            strBuilder.Append("   , date_15_stamps INTEGER ");
            strBuilder.Append("   , date_15_display TEXT ");
            strBuilder.Append("   , date_16_ymd TEXT ");
            strBuilder.Append("   , date_16_input_type TEXT ");
            strBuilder.Append("   , date_16_stamps INTEGER ");
            strBuilder.Append("   , date_16_display TEXT ");
            strBuilder.Append("   , date_17_ymd TEXT ");
            strBuilder.Append("   , date_17_input_type TEXT ");
            strBuilder.Append("   , date_17_stamps INTEGER ");
            strBuilder.Append("   , date_17_display TEXT ");
            strBuilder.Append("   , date_18_ymd TEXT ");
            strBuilder.Append("   , date_18_input_type TEXT ");
            strBuilder.Append("   , date_18_stamps INTEGER ");
            strBuilder.Append("   , date_18_display TEXT ");
            strBuilder.Append("   , date_19_ymd TEXT ");
            strBuilder.Append("   , date_19_input_type TEXT ");
            strBuilder.Append("   , date_19_stamps INTEGER ");
            strBuilder.Append("   , date_19_display TEXT ");
            strBuilder.Append("   , date_20_ymd TEXT ");
            strBuilder.Append("   , date_20_input_type TEXT ");
            strBuilder.Append("   , date_20_stamps INTEGER ");
            strBuilder.Append("   , date_20_display TEXT ");
            strBuilder.Append("   , date_21_ymd TEXT ");
            strBuilder.Append("   , date_21_input_type TEXT ");
            strBuilder.Append("   , date_21_stamps INTEGER ");
            strBuilder.Append("   , date_21_display TEXT ");
            strBuilder.Append("   , date_22_ymd TEXT ");
            strBuilder.Append("   , date_22_input_type TEXT ");
            strBuilder.Append("   , date_22_stamps INTEGER ");
            strBuilder.Append("   , date_22_display TEXT ");
            strBuilder.Append("   , date_23_ymd TEXT ");
            strBuilder.Append("   , date_23_input_type TEXT ");
            strBuilder.Append("   , date_23_stamps INTEGER ");
            strBuilder.Append("   , date_23_display TEXT ");
            strBuilder.Append("   , date_24_ymd TEXT ");
            strBuilder.Append("   , date_24_input_type TEXT ");
            strBuilder.Append("   , date_24_stamps INTEGER ");
            strBuilder.Append("   , date_24_display TEXT ");
            strBuilder.Append("   , date_25_ymd TEXT ");
            strBuilder.Append("   , date_25_input_type TEXT ");
            strBuilder.Append("   , date_25_stamps INTEGER ");
            strBuilder.Append("   , date_25_display TEXT ");
            strBuilder.Append("   , date_26_ymd TEXT ");
            strBuilder.Append("   , date_26_input_type TEXT ");
            strBuilder.Append("   , date_26_stamps INTEGER ");
            strBuilder.Append("   , date_26_display TEXT ");
            strBuilder.Append("   , date_27_ymd TEXT ");
            strBuilder.Append("   , date_27_input_type TEXT ");
            strBuilder.Append("   , date_27_stamps INTEGER ");
            strBuilder.Append("   , date_27_display TEXT ");
            strBuilder.Append("   , date_28_ymd TEXT ");
            strBuilder.Append("   , date_28_input_type TEXT ");
            strBuilder.Append("   , date_28_stamps INTEGER ");
            strBuilder.Append("   , date_28_display TEXT ");
            strBuilder.Append("   , date_29_ymd TEXT ");
            strBuilder.Append("   , date_29_input_type TEXT ");
            strBuilder.Append("   , date_29_stamps INTEGER ");
            strBuilder.Append("   , date_29_display TEXT ");
            strBuilder.Append("   , date_30_ymd TEXT ");
            strBuilder.Append("   , date_30_input_type TEXT ");
            strBuilder.Append("   , date_30_stamps INTEGER ");
            strBuilder.Append("   , date_30_display TEXT ");
            strBuilder.Append("   , date_31_ymd TEXT ");
            strBuilder.Append("   , date_31_input_type TEXT ");
            strBuilder.Append("   , date_31_stamps INTEGER ");
            strBuilder.Append("   , date_31_display TEXT ");
            strBuilder.Append("   , registered_at TEXT ");
            strBuilder.Append("   , difference_flg TEXT ");
            strBuilder.Append("   , input_type_monthly TEXT ");
            strBuilder.Append(" ) ");
            // This is the last of the 25 IF NOT EXISTS statements. The remaining 18 statements
            // deal with six tables: company, construction, construction tree, working history and
            // monthly working history temp tables, plus the input-style construction tree.
            createTable.Add(strBuilder.ToString());

            //
            // -------------------------------------------------------------
            //     （参考）「DB初期化」で使用するテーブルは以下
            // -------------------------------------------------------------
            //

            // 会社一時テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append("CREATE TABLE tw_company_temp( ");
            // These six statements use CREATE TABLE without IF NOT EXISTS. Each succeeds only when
            // its table is absent at that moment. Against a database that already holds
            // tw_company_temp, this statement is rejected with an error, unlike the 25 statements
            // before it.
            strBuilder.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , branch_code TEXT NOT NULL ");
            // Here corporate_number is NOT NULL with no default, so an insert must supply it. The
            // rebuilt definition further down adds a default for this column.
            strBuilder.Append("    , corporate_number TEXT NOT NULL ");
            strBuilder.Append("    , data_type TEXT NOT NULL ");
            strBuilder.Append("    , company_type TEXT NOT NULL ");
            strBuilder.Append("    , kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("    , post_code TEXT NOT NULL ");
            strBuilder.Append("    , prefecture TEXT NOT NULL ");
            strBuilder.Append("    , address_1 TEXT NOT NULL ");
            strBuilder.Append("    , address_2 TEXT NOT NULL ");
            // post_code, prefecture, address_1 and address_2 are NOT NULL, while address_3 and the
            // contact columns are nullable, so a company row needs at least the first two address
            // lines.
            strBuilder.Append("    , address_3 TEXT ");
            strBuilder.Append("    , tel TEXT ");
            strBuilder.Append("    , fax TEXT ");
            strBuilder.Append("    , contact_mail_address TEXT ");
            strBuilder.Append("    , contact_department TEXT ");
            strBuilder.Append("    , contact_position TEXT ");
            strBuilder.Append("    , contact_person_name TEXT ");
            strBuilder.Append("    , report_type TEXT ");
            strBuilder.Append("    , cutoff_date TEXT ");
            strBuilder.Append("    , cutoff_date_month_type TEXT ");
            strBuilder.Append("    , company_name_alias TEXT ");
            // record_status takes its default when omitted. effective_date and
            // effective_date_termination are nullable TEXT, so a row can be stored with no
            // termination value.
            strBuilder.Append("    , record_status TEXT DEFAULT 0 ");
            strBuilder.Append("    , effective_date TEXT ");
            strBuilder.Append("    , effective_date_termination TEXT ");
            strBuilder.Append("    , branch_business_code TEXT ");
            strBuilder.Append("    , ccus_company_id TEXT ");
            strBuilder.Append("    , imported_at TEXT ");
            strBuilder.Append("    , registered_at TEXT ");
            strBuilder.Append("    , registered_user TEXT ");
            strBuilder.Append("    , updated_at TEXT ");
            strBuilder.Append("    , updated_user TEXT ");
            strBuilder.Append("    , CONSTRAINT tw_company_temp_PKC PRIMARY KEY (kyosai_keiyaku_code, branch_code) ");
            strBuilder.Append(") ");
            createTable.Add(strBuilder.ToString());

            // 工事一時テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append("CREATE TABLE tw_construction_temp( ");
            // tw_construction_temp is keyed by (kyosai_keiyaku_code, branch_code,
            // construction_code). kyosai_keiyaku_name and construction_name are also NOT NULL, so
            // every insert must carry both names.
            strBuilder.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , branch_code TEXT NOT NULL ");
            strBuilder.Append("    , construction_code TEXT NOT NULL ");
            strBuilder.Append("    , kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("    , construction_name TEXT NOT NULL ");
            // data_type and report_type are NOT NULL with default 1. Omitting them stores the
            // default, and passing an explicit NULL is rejected.
            strBuilder.Append("    , data_type TEXT DEFAULT 1 NOT NULL ");
            strBuilder.Append("    , report_type TEXT DEFAULT 1 NOT NULL ");
            strBuilder.Append("    , business_code TEXT ");
            strBuilder.Append("    , branch_business_code TEXT ");
            strBuilder.Append("    , owner_name TEXT ");
            strBuilder.Append("    , contractor_name TEXT ");
            strBuilder.Append("    , contractor_type TEXT ");
            // construction_starting_date and construction_completion_date are TEXT, so period
            // checks on them compare strings.
            strBuilder.Append("    , construction_starting_date TEXT ");
            strBuilder.Append("    , construction_completion_date TEXT ");
            strBuilder.Append("    , cutoff_date TEXT ");
            strBuilder.Append("    , cutoff_date_month_type TEXT ");
            strBuilder.Append("    , construction_name_alias TEXT ");
            strBuilder.Append("    , company_name_alias TEXT ");
            strBuilder.Append("    , post_code TEXT ");
            strBuilder.Append("    , prefecture TEXT ");
            strBuilder.Append("    , address_1 TEXT ");
            strBuilder.Append("    , address_2 TEXT ");
            strBuilder.Append("    , address_3 TEXT ");
            strBuilder.Append("    , tel TEXT ");
            strBuilder.Append("    , fax TEXT ");
            strBuilder.Append("    , contact_mail_address TEXT ");
            strBuilder.Append("    , contact_department TEXT ");
            strBuilder.Append("    , contact_position TEXT ");
            strBuilder.Append("    , contact_person_name TEXT ");
            strBuilder.Append("    , additional_text_01 TEXT ");
            strBuilder.Append("    , additional_text_02 TEXT ");
            strBuilder.Append("    , additional_text_03 TEXT ");
            strBuilder.Append("    , record_status TEXT ");
            // construction_status, electronic_application_status ('N'), site_id_sub_number and
            // jv_status all have defaults, so a row inserted with only the required columns still
            // has them set. record_status has no default here, unlike in tw_company_temp.
            strBuilder.Append("    , construction_status TEXT DEFAULT 0 ");
            strBuilder.Append("    , electronic_application_status TEXT DEFAULT 'N' ");
            strBuilder.Append("    , site_id TEXT ");
            strBuilder.Append("    , site_id_sub_number INTEGER DEFAULT 0 ");
            strBuilder.Append("    , jv_name TEXT ");
            strBuilder.Append("    , jv_status TEXT DEFAULT 0 ");
            strBuilder.Append("    , imported_at TEXT ");
            strBuilder.Append("    , registered_at TEXT ");
            strBuilder.Append("    , registered_user TEXT ");
            strBuilder.Append("    , updated_at TEXT ");
            strBuilder.Append("    , updated_user TEXT ");
            strBuilder.Append("    , CONSTRAINT tw_construction_temp_PKC PRIMARY KEY ( ");
            strBuilder.Append("        kyosai_keiyaku_code ");
            strBuilder.Append("        , branch_code ");
            strBuilder.Append("        , construction_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(") ");
            createTable.Add(strBuilder.ToString());

            // 工事ツリー一時テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append("CREATE TABLE tw_construction_tree_temp( ");
            // tw_construction_tree_temp is keyed by nine columns: the construction triple, then
            // the first, upper and own company/branch pairs. Each distinct chain is its own row,
            // so the same own company reached through two different upper companies gives two
            // rows.
            strBuilder.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , branch_code TEXT NOT NULL ");
            strBuilder.Append("    , construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , own_branch_code TEXT NOT NULL ");
            // first_, upper_ and own_kyosai_keiyaku_name are NOT NULL, so an insert missing any of
            // the three names is rejected even when all codes are present.
            strBuilder.Append("    , first_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("    , upper_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("    , own_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("    , remarks_to_receptor TEXT ");
            strBuilder.Append("    , reference_number_01 TEXT ");
            strBuilder.Append("    , reference_number_02 TEXT ");
            strBuilder.Append("    , reference_number_03 TEXT ");
            strBuilder.Append("    , additional_text_01 TEXT ");
            strBuilder.Append("    , additional_text_02 TEXT ");
            strBuilder.Append("    , additional_text_03 TEXT ");
            // created_kyosai_keiyaku_code, created_branch_code and created_environment are
            // nullable and outside the key, so they do not affect row identity.
            strBuilder.Append("    , created_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("    , created_branch_code TEXT ");
            strBuilder.Append("    , created_environment TEXT ");
            strBuilder.Append("    , imported_at TEXT ");
            strBuilder.Append("    , registered_at TEXT ");
            strBuilder.Append("    , registered_user TEXT ");
            strBuilder.Append("    , updated_at TEXT ");
            strBuilder.Append("    , updated_user TEXT ");
            strBuilder.Append("    , CONSTRAINT tw_construction_tree_temp_PKC PRIMARY KEY ( ");
            strBuilder.Append("        kyosai_keiyaku_code ");
            strBuilder.Append("        , branch_code ");
            strBuilder.Append("        , construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("        , upper_kyosai_keiyaku_code ");
            strBuilder.Append("        , upper_branch_code ");
            strBuilder.Append("        , own_kyosai_keiyaku_code ");
            strBuilder.Append("        , own_branch_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(") ");
            createTable.Add(strBuilder.ToString());

            // 作業履歴情報一時テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append("CREATE TABLE tw_working_history_temp( ");
            // tw_working_history_temp uses a different day layout from tw_working_history. Each
            // day has one date_NN_input_type TEXT and one date_NN INTEGER, with no _ymd, _stamps
            // or _display columns.
            strBuilder.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , branch_code TEXT NOT NULL ");
            strBuilder.Append("    , construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , own_branch_code TEXT NOT NULL ");
            // receiver_* and reporter_* are NOT NULL here and part of the key, unlike in
            // tw_working_history, where they are nullable.
            strBuilder.Append("    , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_branch_code TEXT NOT NULL ");
            // working_year_month is NOT NULL TEXT and the fourteenth key column; row_number
            // follows as the fifteenth.
            strBuilder.Append("    , working_year_month TEXT NOT NULL ");
            // row_number defaults to 1 and is the last key column. A row inserted without
            // row_number gets 1. A second insert that also omits it, with the same fourteen other
            // key values, collides and is rejected. Further lines under the same key prefix need
            // explicit numbers such as 2 and 3.
            strBuilder.Append("    , row_number INTEGER DEFAULT 1 NOT NULL ");
            strBuilder.Append("    , kyosai_worker_code TEXT ");
            strBuilder.Append("    , technician_id TEXT ");
            strBuilder.Append("    , last_name TEXT ");
            strBuilder.Append("    , first_name TEXT ");
            // No date_NN column has a default. Adding a line's 31 day values in one expression
            // yields NULL if any day is unset.
            strBuilder.Append("    , date_01_input_type TEXT ");
            strBuilder.Append("    , date_01 INTEGER ");
            strBuilder.Append("    , date_02_input_type TEXT ");
            strBuilder.Append("    , date_02 INTEGER ");
            strBuilder.Append("    , date_03_input_type TEXT ");
            strBuilder.Append("    , date_03 INTEGER ");
            strBuilder.Append("    , date_04_input_type TEXT ");
            strBuilder.Append("    , date_04 INTEGER ");
            strBuilder.Append("    , date_05_input_type TEXT ");
            strBuilder.Append("    , date_05 INTEGER ");
            strBuilder.Append("    , date_06_input_type TEXT ");
            strBuilder.Append("    , date_06 INTEGER ");
            strBuilder.Append("    , date_07_input_type TEXT ");
            strBuilder.Append("    , date_07 INTEGER ");
            strBuilder.Append("    , date_08_input_type TEXT ");
            strBuilder.Append("    , date_08 INTEGER ");
            strBuilder.Append("    , date_09_input_type TEXT ");
            strBuilder.Append("    , date_09 INTEGER ");
            strBuilder.Append("    , date_10_input_type TEXT ");
            strBuilder.Append("    , date_10 INTEGER ");
            strBuilder.Append("    , date_11_input_type TEXT ");
            strBuilder.Append("    , date_11 INTEGER ");
            strBuilder.Append("    , date_12_input_type TEXT ");
            strBuilder.Append("    , date_12 INTEGER ");
            strBuilder.Append("    , date_13_input_type TEXT ");
            strBuilder.Append("    , date_13 INTEGER ");
            strBuilder.Append("    , date_14_input_type TEXT ");
            strBuilder.Append("    , date_14 INTEGER ");
            strBuilder.Append("    , date_15_input_type TEXT ");
            strBuilder.Append("    , date_15 INTEGER ");
            strBuilder.Append("    , date_16_input_type TEXT ");
            strBuilder.Append("    , date_16 INTEGER ");
            strBuilder.Append("    , date_17_input_type TEXT ");
            strBuilder.Append("    , date_17 INTEGER ");
            strBuilder.Append("    , date_18_input_type TEXT ");
            strBuilder.Append("    , date_18 INTEGER ");
            strBuilder.Append("    , date_19_input_type TEXT ");
            strBuilder.Append("    , date_19 INTEGER ");
            strBuilder.Append("    , date_20_input_type TEXT ");
            strBuilder.Append("    , date_20 INTEGER ");
            strBuilder.Append("    , date_21_input_type TEXT ");
            strBuilder.Append("    , date_21 INTEGER ");
            strBuilder.Append("    , date_22_input_type TEXT ");
            strBuilder.Append("    , date_22 INTEGER ");
            strBuilder.Append("    , date_23_input_type TEXT ");
            strBuilder.Append("    , date_23 INTEGER ");
            strBuilder.Append("    , date_24_input_type TEXT ");
            strBuilder.Append("    , date_24 INTEGER ");
            strBuilder.Append("    , date_25_input_type TEXT ");
            strBuilder.Append("    , date_25 INTEGER ");
            strBuilder.Append("    , date_26_input_type TEXT ");
            strBuilder.Append("    , date_26 INTEGER ");
            strBuilder.Append("    , date_27_input_type TEXT ");
            strBuilder.Append("    , date_27 INTEGER ");
            strBuilder.Append("    , date_28_input_type TEXT ");
            strBuilder.Append("    , date_28 INTEGER ");
            strBuilder.Append("    , date_29_input_type TEXT ");
            strBuilder.Append("    , date_29 INTEGER ");
            strBuilder.Append("    , date_30_input_type TEXT ");
            strBuilder.Append("    , date_30 INTEGER ");
            strBuilder.Append("    , date_31_input_type TEXT ");
            strBuilder.Append("    , date_31 INTEGER ");
            // The additional_text and audit columns are nullable and have no defaults, so the
            // schema fills none of them.
            strBuilder.Append("    , additional_text_01 TEXT ");
            strBuilder.Append("    , additional_text_02 TEXT ");
            strBuilder.Append("    , additional_text_03 TEXT ");
            strBuilder.Append("    , registered_at TEXT ");
            strBuilder.Append("    , registered_user TEXT ");
            strBuilder.Append("    , updated_at TEXT ");
            strBuilder.Append("    , updated_user TEXT ");
            // The key covers every NOT NULL column except that row_number's default can fill it.
            // An insert must supply the fourteen other key values explicitly.
            strBuilder.Append("    , CONSTRAINT tw_working_history_temp_PKC PRIMARY KEY ( ");
            strBuilder.Append("        kyosai_keiyaku_code ");
            strBuilder.Append("        , branch_code ");
            strBuilder.Append("        , construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("        , upper_kyosai_keiyaku_code ");
            strBuilder.Append("        , upper_branch_code ");
            strBuilder.Append("        , own_kyosai_keiyaku_code ");
            strBuilder.Append("        , own_branch_code ");
            strBuilder.Append("        , receiver_kyosai_keiyaku_code ");
            strBuilder.Append("        , receiver_branch_code ");
            strBuilder.Append("        , reporter_kyosai_keiyaku_code ");
            strBuilder.Append("        , reporter_branch_code ");
            strBuilder.Append("        , working_year_month ");
            strBuilder.Append("        , row_number ");
            strBuilder.Append("    ) ");
            strBuilder.Append(") ");
            createTable.Add(strBuilder.ToString());

            // 作業履歴情報月報一時テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append("CREATE TABLE tw_working_history_monthly_temp( ");
            // tw_working_history_monthly_temp keeps one total per line instead of per-day columns.
            // Its fifteen-column key has the same shape as tw_working_history_temp's, with
            // working_year_month_cutoff_date in place of working_year_month.
            strBuilder.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , branch_code TEXT NOT NULL ");
            strBuilder.Append("    , construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , receiver_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , reporter_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            // row_number is NOT NULL with no default here, unlike the default 1 in
            // tw_working_history_temp, so every insert must supply it.
            strBuilder.Append("    , row_number INTEGER NOT NULL ");
            strBuilder.Append("    , kyosai_worker_code TEXT ");
            strBuilder.Append("    , technician_id TEXT ");
            strBuilder.Append("    , last_name TEXT ");
            strBuilder.Append("    , first_name TEXT ");
            strBuilder.Append("    , position_code TEXT ");
            strBuilder.Append("    , input_type TEXT ");
            // total_stamps and adjustment_days are nullable INTEGERs. input_type is a single TEXT
            // for the whole line rather than one value per day.
            strBuilder.Append("    , total_stamps INTEGER ");
            strBuilder.Append("    , adjustment_days INTEGER ");
            strBuilder.Append("    , additional_text_01 TEXT ");
            strBuilder.Append("    , additional_text_02 TEXT ");
            strBuilder.Append("    , additional_text_03 TEXT ");
            strBuilder.Append("    , registered_at TEXT ");
            strBuilder.Append("    , registered_user TEXT ");
            strBuilder.Append("    , updated_at TEXT ");
            strBuilder.Append("    , updated_user TEXT ");
            strBuilder.Append("    , CONSTRAINT tw_working_history_monthly_temp_PKC PRIMARY KEY ( ");
            strBuilder.Append("        kyosai_keiyaku_code ");
            strBuilder.Append("        , branch_code ");
            strBuilder.Append("        , construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("        , upper_kyosai_keiyaku_code ");
            strBuilder.Append("        , upper_branch_code ");
            strBuilder.Append("        , own_kyosai_keiyaku_code ");
            strBuilder.Append("        , own_branch_code ");
            strBuilder.Append("        , receiver_kyosai_keiyaku_code ");
            strBuilder.Append("        , receiver_branch_code ");
            strBuilder.Append("        , reporter_kyosai_keiyaku_code ");
            strBuilder.Append("        , reporter_branch_code ");
            strBuilder.Append("        , working_year_month_cutoff_date ");
            strBuilder.Append("        , row_number ");
            strBuilder.Append("    ) ");
            strBuilder.Append(") ");
            createTable.Add(strBuilder.ToString());

            // 入力方式の切り替え用工事ツリーテーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append("CREATE TABLE tw_input_style_construction_tree( ");
            // tw_input_style_construction_tree has exactly the columns, NOT NULL rules and
            // nine-column key of tw_construction_tree_temp, so rows can be copied between the two
            // with INSERT ... SELECT *.
            strBuilder.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , branch_code TEXT NOT NULL ");
            strBuilder.Append("    , construction_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("    , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("    , first_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("    , upper_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("    , own_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("    , remarks_to_receptor TEXT ");
            strBuilder.Append("    , reference_number_01 TEXT ");
            strBuilder.Append("    , reference_number_02 TEXT ");
            strBuilder.Append("    , reference_number_03 TEXT ");
            strBuilder.Append("    , additional_text_01 TEXT ");
            strBuilder.Append("    , additional_text_02 TEXT ");
            strBuilder.Append("    , additional_text_03 TEXT ");
            strBuilder.Append("    , created_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("    , created_branch_code TEXT ");
            strBuilder.Append("    , created_environment TEXT ");
            strBuilder.Append("    , imported_at TEXT ");
            strBuilder.Append("    , registered_at TEXT ");
            strBuilder.Append("    , registered_user TEXT ");
            strBuilder.Append("    , updated_at TEXT ");
            strBuilder.Append("    , updated_user TEXT ");
            strBuilder.Append("    , CONSTRAINT tw_input_style_construction_tree_PKC PRIMARY KEY ( ");
            strBuilder.Append("        kyosai_keiyaku_code ");
            strBuilder.Append("        , branch_code ");
            strBuilder.Append("        , construction_code ");
            strBuilder.Append("        , first_kyosai_keiyaku_code ");
            strBuilder.Append("        , first_branch_code ");
            strBuilder.Append("        , upper_kyosai_keiyaku_code ");
            strBuilder.Append("        , upper_branch_code ");
            strBuilder.Append("        , own_kyosai_keiyaku_code ");
            strBuilder.Append("        , own_branch_code ");
            strBuilder.Append("    ) ");
            strBuilder.Append(") ");
            createTable.Add(strBuilder.ToString());

            //
            // -------------------------------------------------------------
            //     （参考）SQL文中のテーブル作成
            // -------------------------------------------------------------
            //

            // 会社一時テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" DROP TABLE IF EXISTS tw_company_temp ");
            // From here, each of the six tables above is dropped and created again, in the same
            // order. DROP TABLE IF EXISTS does nothing when the table is absent. When the table is
            // present, it is removed along with its rows, so data in these six tables does not
            // survive running the list.
            createTable.Add(strBuilder.ToString());

            // Each DROP is its own list entry, and a new StringBuilder starts the CREATE, so the
            // two statements never share text. Running the CREATE before its DROP would leave the
            // old definition in place, because IF NOT EXISTS skips an existing table.
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_company_temp ( ");
            strBuilder.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , branch_code TEXT NOT NULL ");
            // This definition gives corporate_number a default, so an insert may omit it here; the
            // earlier plain CREATE had none. Because this pair runs after that CREATE, the table
            // ends up with this default when the whole list is executed in order.
            strBuilder.Append("   , corporate_number TEXT default '0000000000000' NOT NULL ");
            strBuilder.Append("   , data_type TEXT NOT NULL ");
            strBuilder.Append("   , company_type TEXT NOT NULL ");
            strBuilder.Append("   , kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("   , post_code TEXT NOT NULL ");
            strBuilder.Append("   , prefecture TEXT NOT NULL ");
            strBuilder.Append("   , address_1 TEXT NOT NULL ");
            strBuilder.Append("   , address_2 TEXT NOT NULL ");
            strBuilder.Append("   , address_3 TEXT ");
            strBuilder.Append("   , tel TEXT ");
            strBuilder.Append("   , fax TEXT ");
            strBuilder.Append("   , contact_mail_address TEXT ");
            strBuilder.Append("   , contact_department TEXT ");
            strBuilder.Append("   , contact_position TEXT ");
            strBuilder.Append("   , contact_person_name TEXT ");
            strBuilder.Append("   , report_type TEXT ");
            strBuilder.Append("   , cutoff_date TEXT ");
            strBuilder.Append("   , cutoff_date_month_type TEXT ");
            strBuilder.Append("   , company_name_alias TEXT ");
            // record_status keeps the same default as in the earlier definition. The other columns
            // also match, except for corporate_number.
            strBuilder.Append("   , record_status TEXT default 0 ");
            strBuilder.Append("   , effective_date TEXT ");
            strBuilder.Append("   , effective_date_termination TEXT ");
            strBuilder.Append("   , branch_business_code TEXT ");
            strBuilder.Append("   , ccus_company_id TEXT ");
            strBuilder.Append("   , imported_at TEXT ");
            strBuilder.Append("   , registered_at TEXT ");
            strBuilder.Append("   , registered_user TEXT ");
            strBuilder.Append("   , updated_at TEXT ");
            strBuilder.Append("   , updated_user TEXT ");
            strBuilder.Append("   , CONSTRAINT tw_company_temp_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 工事一時テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" DROP TABLE IF EXISTS tw_construction_temp ");
            // Drops tw_construction_temp and all its rows before the fuller definition below is
            // created.
            createTable.Add(strBuilder.ToString());

            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_construction_temp ( ");
            strBuilder.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , branch_code TEXT NOT NULL ");
            strBuilder.Append("   , construction_code TEXT NOT NULL ");
            strBuilder.Append("   , kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("   , construction_name TEXT NOT NULL ");
            strBuilder.Append("   , data_type TEXT default 1 NOT NULL ");
            strBuilder.Append("   , report_type TEXT default 1 NOT NULL ");
            strBuilder.Append("   , business_code TEXT ");
            strBuilder.Append("   , branch_business_code TEXT ");
            strBuilder.Append("   , owner_name TEXT ");
            strBuilder.Append("   , contractor_name TEXT ");
            strBuilder.Append("   , contractor_type TEXT ");
            strBuilder.Append("   , construction_starting_date TEXT ");
            strBuilder.Append("   , construction_completion_date TEXT ");
            strBuilder.Append("   , cutoff_date TEXT ");
            strBuilder.Append("   , cutoff_date_month_type TEXT ");
            strBuilder.Append("   , construction_name_alias TEXT ");
            strBuilder.Append("   , company_name_alias TEXT ");
            strBuilder.Append("   , post_code TEXT ");
            strBuilder.Append("   , prefecture TEXT ");
            strBuilder.Append("   , address_1 TEXT ");
            strBuilder.Append("   , address_2 TEXT ");
            strBuilder.Append("   , address_3 TEXT ");
            strBuilder.Append("   , tel TEXT ");
            strBuilder.Append("   , fax TEXT ");
            strBuilder.Append("   , contact_mail_address TEXT ");
            strBuilder.Append("   , contact_department TEXT ");
            strBuilder.Append("   , contact_position TEXT ");
            strBuilder.Append("   , contact_person_name TEXT ");
            strBuilder.Append("   , additional_text_01 TEXT ");
            strBuilder.Append("   , additional_text_02 TEXT ");
            strBuilder.Append("   , additional_text_03 TEXT ");
            strBuilder.Append("   , record_status TEXT ");
            strBuilder.Append("   , construction_status TEXT default 0 ");
            strBuilder.Append("   , electronic_application_status TEXT default 'N' ");
            strBuilder.Append("   , site_id TEXT ");
            strBuilder.Append("   , site_id_sub_number INTEGER default 0 ");
            strBuilder.Append("   , jv_name TEXT ");
            strBuilder.Append("   , jv_status TEXT default 0 ");
            // designated_format_import_status, prime_first_batch_csv_import_status and
            // multiple_construction_aggregation_status are each TEXT with default 0 and appear
            // only in this definition of tw_construction_temp. They exist once the list has run to
            // the end, but not if execution stops after the earlier plain CREATE.
            strBuilder.Append("   , designated_format_import_status TEXT default 0 ");
            strBuilder.Append("   , prime_first_batch_csv_import_status TEXT default 0 ");
            strBuilder.Append("   , multiple_construction_aggregation_status TEXT default 0 ");
            strBuilder.Append("   , imported_at TEXT ");
            strBuilder.Append("   , registered_at TEXT ");
            strBuilder.Append("   , registered_user TEXT ");
            strBuilder.Append("   , updated_at TEXT ");
            strBuilder.Append("   , updated_user TEXT ");
            // Same three-column key as the earlier definition, written on one line. The constraint
            // name is the same as before; the earlier table has already been dropped when this
            // statement runs in list order.
            strBuilder.Append("   , CONSTRAINT tw_construction_temp_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 工事ツリー一時テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" DROP TABLE IF EXISTS tw_construction_tree_temp ");
            // Drops tw_construction_tree_temp and its rows; the definition recreated below has the
            // same columns as the earlier plain CREATE.
            createTable.Add(strBuilder.ToString());

            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_construction_tree_temp ( ");
            strBuilder.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , branch_code TEXT NOT NULL ");
            strBuilder.Append("   , construction_code TEXT NOT NULL ");
            strBuilder.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , first_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("   , upper_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("   , own_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("   , remarks_to_receptor TEXT ");
            strBuilder.Append("   , reference_number_01 TEXT ");
            strBuilder.Append("   , reference_number_02 TEXT ");
            strBuilder.Append("   , reference_number_03 TEXT ");
            strBuilder.Append("   , additional_text_01 TEXT ");
            strBuilder.Append("   , additional_text_02 TEXT ");
            strBuilder.Append("   , additional_text_03 TEXT ");
            strBuilder.Append("   , created_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("   , created_branch_code TEXT ");
            strBuilder.Append("   , created_environment TEXT ");
            strBuilder.Append("   , imported_at TEXT ");
            strBuilder.Append("   , registered_at TEXT ");
            strBuilder.Append("   , registered_user TEXT ");
            strBuilder.Append("   , updated_at TEXT ");
            strBuilder.Append("   , updated_user TEXT ");
            // Same nine key columns in the same order as the earlier multi-line key. Lookups that
            // filter on the construction triple use the leading part of the key.
            strBuilder.Append("   , CONSTRAINT tw_construction_tree_temp_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 作業履歴情報一時テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" DROP TABLE IF EXISTS tw_working_history_temp ");
            // Dropping tw_working_history_temp discards every day-level row it held; the
            // definition below has the same columns as the earlier plain CREATE.
            createTable.Add(strBuilder.ToString());

            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_temp ( ");
            strBuilder.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , branch_code TEXT NOT NULL ");
            strBuilder.Append("   , construction_code TEXT NOT NULL ");
            strBuilder.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , receiver_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , reporter_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , working_year_month TEXT NOT NULL ");
            // row_number defaults to 1, as before, so inserts that omit it under the same key
            // prefix collide on the key below.
            strBuilder.Append("   , row_number INTEGER default 1 NOT NULL ");
            strBuilder.Append("   , kyosai_worker_code TEXT ");
            strBuilder.Append("   , technician_id TEXT ");
            strBuilder.Append("   , last_name TEXT ");
            strBuilder.Append("   , first_name TEXT ");
            strBuilder.Append("   , date_01_input_type TEXT ");
            strBuilder.Append("   , date_01 INTEGER ");
            strBuilder.Append("   , date_02_input_type TEXT ");
            strBuilder.Append("   , date_02 INTEGER ");
            strBuilder.Append("   , date_03_input_type TEXT ");
            strBuilder.Append("   , date_03 INTEGER ");
            strBuilder.Append("   , date_04_input_type TEXT ");
            strBuilder.Append("   , date_04 INTEGER ");
            strBuilder.Append("   , date_05_input_type TEXT ");
            strBuilder.Append("   , date_05 INTEGER ");
            strBuilder.Append("   , date_06_input_type TEXT ");
            strBuilder.Append("   , date_06 INTEGER ");
            strBuilder.Append("   , date_07_input_type TEXT ");
            strBuilder.Append("   , date_07 INTEGER ");
            strBuilder.Append("   , date_08_input_type TEXT ");
            strBuilder.Append("   , date_08 INTEGER ");
            strBuilder.Append("   , date_09_input_type TEXT ");
            strBuilder.Append("   , date_09 INTEGER ");
            strBuilder.Append("   , date_10_input_type TEXT ");
            strBuilder.Append("   , date_10 INTEGER ");
            strBuilder.Append("   , date_11_input_type TEXT ");
            strBuilder.Append("   , date_11 INTEGER ");
            strBuilder.Append("   , date_12_input_type TEXT ");
            strBuilder.Append("   , date_12 INTEGER ");
            strBuilder.Append("   , date_13_input_type TEXT ");
            strBuilder.Append("   , date_13 INTEGER ");
            strBuilder.Append("   , date_14_input_type TEXT ");
            strBuilder.Append("   , date_14 INTEGER ");
            strBuilder.Append("   , date_15_input_type TEXT ");
            strBuilder.Append("   , date_15 INTEGER ");
            strBuilder.Append("   , date_16_input_type TEXT ");
            strBuilder.Append("   , date_16 INTEGER ");
            strBuilder.Append("   , date_17_input_type TEXT ");
            strBuilder.Append("   , date_17 INTEGER ");
            strBuilder.Append("   , date_18_input_type TEXT ");
            strBuilder.Append("   , date_18 INTEGER ");
            strBuilder.Append("   , date_19_input_type TEXT ");
            strBuilder.Append("   , date_19 INTEGER ");
            strBuilder.Append("   , date_20_input_type TEXT ");
            strBuilder.Append("   , date_20 INTEGER ");
            strBuilder.Append("   , date_21_input_type TEXT ");
            strBuilder.Append("   , date_21 INTEGER ");
            strBuilder.Append("   , date_22_input_type TEXT ");
            strBuilder.Append("   , date_22 INTEGER ");
            strBuilder.Append("   , date_23_input_type TEXT ");
            strBuilder.Append("   , date_23 INTEGER ");
            strBuilder.Append("   , date_24_input_type TEXT ");
            strBuilder.Append("   , date_24 INTEGER ");
            strBuilder.Append("   , date_25_input_type TEXT ");
            strBuilder.Append("   , date_25 INTEGER ");
            strBuilder.Append("   , date_26_input_type TEXT ");
            strBuilder.Append("   , date_26 INTEGER ");
            strBuilder.Append("   , date_27_input_type TEXT ");
            strBuilder.Append("   , date_27 INTEGER ");
            strBuilder.Append("   , date_28_input_type TEXT ");
            strBuilder.Append("   , date_28 INTEGER ");
            strBuilder.Append("   , date_29_input_type TEXT ");
            strBuilder.Append("   , date_29 INTEGER ");
            strBuilder.Append("   , date_30_input_type TEXT ");
            strBuilder.Append("   , date_30 INTEGER ");
            strBuilder.Append("   , date_31_input_type TEXT ");
            strBuilder.Append("   , date_31 INTEGER ");
            strBuilder.Append("   , additional_text_01 TEXT ");
            strBuilder.Append("   , additional_text_02 TEXT ");
            strBuilder.Append("   , additional_text_03 TEXT ");
            strBuilder.Append("   , registered_at TEXT ");
            strBuilder.Append("   , registered_user TEXT ");
            strBuilder.Append("   , updated_at TEXT ");
            strBuilder.Append("   , updated_user TEXT ");
            // Fifteen-column key: the construction triple, the first, upper, own, receiver and
            // reporter pairs, then working_year_month and row_number, in that order.
            strBuilder.Append("   , CONSTRAINT tw_working_history_temp_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month,row_number) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 作業履歴情報月報一時テーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" DROP TABLE IF EXISTS tw_working_history_monthly_temp ");
            // Drops tw_working_history_monthly_temp and its rows before the wider definition below
            // is created.
            createTable.Add(strBuilder.ToString());

            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_monthly_temp ( ");
            strBuilder.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , branch_code TEXT NOT NULL ");
            strBuilder.Append("   , construction_code TEXT NOT NULL ");
            strBuilder.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , receiver_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , reporter_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            strBuilder.Append("   , row_number INTEGER NOT NULL ");
            strBuilder.Append("   , kyosai_worker_code TEXT ");
            strBuilder.Append("   , technician_id TEXT ");
            strBuilder.Append("   , last_name TEXT ");
            strBuilder.Append("   , first_name TEXT ");
            strBuilder.Append("   , position_code TEXT ");
            strBuilder.Append("   , input_type TEXT ");
            strBuilder.Append("   , total_stamps INTEGER ");
            strBuilder.Append("   , adjustment_days INTEGER ");
            // memo, ccus_working_history_import_flg, api_system_item_01 and api_system_item_02
            // appear only in this definition of tw_working_history_monthly_temp. All are nullable
            // TEXT, so inserts written against the earlier shape still fit this table.
            strBuilder.Append("   , memo TEXT ");
            strBuilder.Append("   , ccus_working_history_import_flg TEXT ");
            strBuilder.Append("   , api_system_item_01 TEXT ");
            strBuilder.Append("   , api_system_item_02 TEXT ");
            strBuilder.Append("   , additional_text_01 TEXT ");
            strBuilder.Append("   , additional_text_02 TEXT ");
            strBuilder.Append("   , additional_text_03 TEXT ");
            strBuilder.Append("   , registered_at TEXT ");
            strBuilder.Append("   , registered_user TEXT ");
            strBuilder.Append("   , updated_at TEXT ");
            strBuilder.Append("   , updated_user TEXT ");
            // The key is unchanged from the earlier definition; only the four new columns above
            // differ.
            strBuilder.Append("   , CONSTRAINT tw_working_history_monthly_temp_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,row_number) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // 入力方式の切り替え用工事ツリーテーブル
            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" DROP TABLE IF EXISTS tw_input_style_construction_tree ");
            // Last drop/create pair: tw_input_style_construction_tree is rebuilt empty with the
            // same definition as before.
            createTable.Add(strBuilder.ToString());

            strBuilder = new StringBuilder();
            //
            strBuilder.Append(" CREATE TABLE IF NOT EXISTS tw_input_style_construction_tree ( ");
            strBuilder.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , branch_code TEXT NOT NULL ");
            strBuilder.Append("   , construction_code TEXT NOT NULL ");
            strBuilder.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , first_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , upper_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            strBuilder.Append("   , own_branch_code TEXT NOT NULL ");
            strBuilder.Append("   , first_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("   , upper_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("   , own_kyosai_keiyaku_name TEXT NOT NULL ");
            strBuilder.Append("   , remarks_to_receptor TEXT ");
            strBuilder.Append("   , reference_number_01 TEXT ");
            strBuilder.Append("   , reference_number_02 TEXT ");
            strBuilder.Append("   , reference_number_03 TEXT ");
            strBuilder.Append("   , additional_text_01 TEXT ");
            strBuilder.Append("   , additional_text_02 TEXT ");
            strBuilder.Append("   , additional_text_03 TEXT ");
            strBuilder.Append("   , created_kyosai_keiyaku_code TEXT ");
            strBuilder.Append("   , created_branch_code TEXT ");
            strBuilder.Append("   , created_environment TEXT ");
            strBuilder.Append("   , imported_at TEXT ");
            strBuilder.Append("   , registered_at TEXT ");
            strBuilder.Append("   , registered_user TEXT ");
            strBuilder.Append("   , updated_at TEXT ");
            strBuilder.Append("   , updated_user TEXT ");
            // Same nine-column key as tw_construction_tree_temp, which keeps rows copyable between
            // the two tables.
            strBuilder.Append("   , CONSTRAINT tw_input_style_construction_tree_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code) ");
            strBuilder.Append(" ) ");
            createTable.Add(strBuilder.ToString());

            // Returns 43 statements: 25 CREATE TABLE IF NOT EXISTS, 6 plain CREATE TABLE and 6
            // DROP/CREATE pairs. Nothing is executed here, and every call yields the same text.
            return createTable;
        }

        #endregion
    }
}
