using System;
using System.Collections.Generic;
using System.Text;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// A class with no fields and only static methods, so it is used without an instance, and each
    /// call builds its own StringBuilder, so calls share nothing. It has no access modifier, so C#
    /// makes it internal and it is visible only inside its own assembly.
    /// </summary>
    class GetWorkingHistoryInfoSql
    {
        /// <summary>
        /// 作婓ｨ梧夃蜉門･晈搨帷裳帶坒蛯
        /// </summary>
        /// <returns name="sql">坨檛積帴尥崏二侫ｦ弸悙囙拉彴悙探準</returns>
        public static List<string> CreateTmpWorkingHistory()
        {
            // Holds the statements for the caller to run in order. This method adds one, but the
            // list type matches InitializeTmpTables, which returns several, so every statement
            // source here can be handled the same way.
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            // Each appended fragment starts with spaces and most also end with one, so joining
            // them never fuses two SQL tokens. A new fragment has to keep its leading space,
            // because some fragments here end with no trailing space.
            innerSb = new StringBuilder();
            // IF NOT EXISTS makes a repeat call on the same connection do nothing. For the same
            // reason, a column added here never reaches a table that an earlier call already
            // created. A TEMPORARY table in SQLite is visible only to the connection that created
            // it and is dropped when that connection closes, so creating, filling and merging must
            // all happen on one connection.
            innerSb.Append(" CREATE TEMPORARY TABLE IF NOT EXISTS TMP_tr_working_history ( ");
            // The thirteen code columns through reporter_branch_code, plus working_year_month, are
            // NOT NULL. An insert that leaves one of them out or binds NULL is rejected, and no
            // staged row is written.
            innerSb.Append("     kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , branch_code TEXT not null ");
            innerSb.Append("     , construction_code TEXT not null ");
            innerSb.Append("     , first_kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , first_branch_code TEXT not null");
            innerSb.Append("     , upper_kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , upper_branch_code TEXT not null ");
            innerSb.Append("     , own_kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , own_branch_code TEXT not null ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , receiver_branch_code TEXT not null ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , reporter_branch_code TEXT not null ");
            // ReplaceTmpWorkingHistory stores only the first six characters of its bound value
            // here. SelectTmpWorkingHistoryByWorkingYearMonth and the daily update compare this
            // column as text with =, so the value bound there must have that same six-character
            // form to match.
            innerSb.Append("     , working_year_month TEXT not null ");
            // The staging insert leaves row_number out, so every staged row starts at 1.
            // UpdateTmpWorkingHistoryRowNumber then overwrites it with rowid before
            // InsertWorkingHistoryFromTmp adds the offset. If that update is skipped, every merged
            // row gets 1 + @maxRowNumber.
            innerSb.Append("     , row_number INTEGER default 1 not null ");
            innerSb.Append("     , kyosai_worker_code TEXT ");
            innerSb.Append("     , technician_id TEXT ");
            innerSb.Append("     , last_name TEXT ");
            innerSb.Append("     , first_name TEXT ");
            // There are thirty-one pairs, date_01 through date_31, named with two digits. The
            // dynamic builders produce the same names with {0:D2}, so a dateList entry must be
            // between 1 and 31 to name a column that exists. The _input_type columns are never
            // written by the staging inserts and stay NULL.
            innerSb.Append("     , date_01_input_type TEXT ");
            innerSb.Append("     , date_01 INTEGER ");
            innerSb.Append("     , date_02_input_type TEXT ");
            innerSb.Append("     , date_02 INTEGER ");
            innerSb.Append("     , date_03_input_type TEXT ");
            innerSb.Append("     , date_03 INTEGER ");
            innerSb.Append("     , date_04_input_type TEXT ");
            innerSb.Append("     , date_04 INTEGER ");
            innerSb.Append("     , date_05_input_type TEXT ");
            innerSb.Append("     , date_05 INTEGER ");
            innerSb.Append("     , date_06_input_type TEXT ");
            innerSb.Append("     , date_06 INTEGER ");
            innerSb.Append("     , date_07_input_type TEXT ");
            innerSb.Append("     , date_07 INTEGER ");
            innerSb.Append("     , date_08_input_type TEXT ");
            innerSb.Append("     , date_08 INTEGER ");
            innerSb.Append("     , date_09_input_type TEXT ");
            innerSb.Append("     , date_09 INTEGER ");
            innerSb.Append("     , date_10_input_type TEXT ");
            innerSb.Append("     , date_10 INTEGER ");
            innerSb.Append("     , date_11_input_type TEXT ");
            innerSb.Append("     , date_11 INTEGER ");
            innerSb.Append("     , date_12_input_type TEXT ");
            innerSb.Append("     , date_12 INTEGER ");
            innerSb.Append("     , date_13_input_type TEXT ");
            innerSb.Append("     , date_13 INTEGER ");
            innerSb.Append("     , date_14_input_type TEXT ");
            innerSb.Append("     , date_14 INTEGER ");
            innerSb.Append("     , date_15_input_type TEXT ");
            innerSb.Append("     , date_15 INTEGER ");
            innerSb.Append("     , date_16_input_type TEXT ");
            innerSb.Append("     , date_16 INTEGER ");
            innerSb.Append("     , date_17_input_type TEXT ");
            innerSb.Append("     , date_17 INTEGER ");
            innerSb.Append("     , date_18_input_type TEXT ");
            innerSb.Append("     , date_18 INTEGER ");
            innerSb.Append("     , date_19_input_type TEXT ");
            innerSb.Append("     , date_19 INTEGER ");
            innerSb.Append("     , date_20_input_type TEXT ");
            innerSb.Append("     , date_20 INTEGER ");
            innerSb.Append("     , date_21_input_type TEXT ");
            innerSb.Append("     , date_21 INTEGER ");
            innerSb.Append("     , date_22_input_type TEXT ");
            innerSb.Append("     , date_22 INTEGER ");
            innerSb.Append("     , date_23_input_type TEXT ");
            innerSb.Append("     , date_23 INTEGER ");
            innerSb.Append("     , date_24_input_type TEXT ");
            innerSb.Append("     , date_24 INTEGER ");
            innerSb.Append("     , date_25_input_type TEXT ");
            innerSb.Append("     , date_25 INTEGER ");
            innerSb.Append("     , date_26_input_type TEXT ");
            innerSb.Append("     , date_26 INTEGER ");
            innerSb.Append("     , date_27_input_type TEXT ");
            innerSb.Append("     , date_27 INTEGER ");
            innerSb.Append("     , date_28_input_type TEXT ");
            innerSb.Append("     , date_28 INTEGER ");
            innerSb.Append("     , date_29_input_type TEXT ");
            innerSb.Append("     , date_29 INTEGER ");
            innerSb.Append("     , date_30_input_type TEXT ");
            innerSb.Append("     , date_30 INTEGER ");
            innerSb.Append("     , date_31_input_type TEXT ");
            innerSb.Append("     , date_31 INTEGER ");
            // These three free-text columns go through REPLACE(...,'#013','') when they are copied
            // into tr_working_history or read back out. REPLACE removes every occurrence of that
            // literal five-character text and leaves the rest of the value in place.
            innerSb.Append("     , additional_text_01 TEXT ");
            innerSb.Append("     , additional_text_02 TEXT ");
            innerSb.Append("     , additional_text_03 TEXT ");
            // Timestamps are stored as TEXT. The strftime pattern used in this class writes
            // fourteen digits, year through second, so string comparison orders such values by
            // time only when all of them share that width and format.
            innerSb.Append("     , registered_at TEXT ");
            innerSb.Append("     , registered_user TEXT ");
            innerSb.Append("     , updated_at TEXT ");
            innerSb.Append("     , updated_user TEXT ");
            // The table has no primary key or unique constraint, so the same fifteen-column key
            // can be staged more than once without an error. Anything that relies on staged keys
            // being unique has to enforce it before the insert.
            innerSb.Append(" ) ");
            sql.Add(innerSb.ToString());

            // Returns the one-item list. Running the statement again on the same connection leaves
            // the table and its rows unchanged.
            return sql;
        }

        /// <summary>
        /// 作婓ｨ梧夃蜉門･晈搨帷裳帶坒蛯
        /// </summary>
        /// <returns name="sql">坨檛積帴尥崏二侫ｦ弸悙囙拉彴悙探準</returns>
        public static List<string> CreateTmpWorkingHistoryMonthly()
        {
            // Follows the same pattern as CreateTmpWorkingHistory: one CREATE statement in a
            // one-item list, with nothing run here.
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            // Holds one row per worker and cutoff period, where the daily table has one column per
            // day. IF NOT EXISTS makes a second call on the same connection do nothing, and the
            // table disappears with that connection.
            innerSb.Append(" CREATE TEMPORARY TABLE IF NOT EXISTS TMP_tr_working_history_monthly ( ");
            innerSb.Append("     kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , branch_code TEXT not null ");
            innerSb.Append("     , construction_code TEXT not null ");
            innerSb.Append("     , first_kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , first_branch_code TEXT not null ");
            innerSb.Append("     , upper_kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , upper_branch_code TEXT not null ");
            innerSb.Append("     , own_kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , own_branch_code TEXT not null ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , receiver_branch_code TEXT not null ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , reporter_branch_code TEXT not null ");
            // This takes the place of working_year_month in the daily table. The monthly update,
            // SelectMaxRowNumberFromWorkingHistoryMonthly and the ORDER BY in
            // SelectWorkingYearMonthFromTmpWorkingHistoryMonthly all compare or sort it as text.
            innerSb.Append("     , working_year_month_cutoff_date TEXT not null ");
            // Unlike the daily table, this row_number has no default. Every insert must supply a
            // non-null value; otherwise the NOT NULL constraint rejects the row.
            // ReplaceTmpWorkingHistoryMonthly always binds @row_number for this reason.
            innerSb.Append("     , row_number INTEGER not null ");
            innerSb.Append("     , kyosai_worker_code TEXT ");
            innerSb.Append("     , technician_id TEXT ");
            innerSb.Append("     , last_name TEXT ");
            innerSb.Append("     , first_name TEXT ");
            innerSb.Append("     , position_code TEXT ");
            innerSb.Append("     , input_type TEXT ");
            // total_stamps and adjustment_days are the only INTEGER payload columns. With INTEGER
            // affinity, a bound numeric string such as '12' is stored as the integer 12, while
            // other non-key values are kept as TEXT.
            innerSb.Append("     , total_stamps INTEGER ");
            innerSb.Append("     , adjustment_days INTEGER ");
            innerSb.Append("     , memo TEXT ");
            // ccus_working_history_import_flg and the two api_system_item columns pass unchanged
            // through the staging insert, SelectTmpWorkingHistoryMonth and both monthly merge
            // statements. No statement in this class transforms them.
            innerSb.Append("     , ccus_working_history_import_flg TEXT ");
            innerSb.Append("     , api_system_item_01 TEXT ");
            innerSb.Append("     , api_system_item_02 TEXT ");
            innerSb.Append("     , additional_text_01 TEXT ");
            innerSb.Append("     , additional_text_02 TEXT ");
            innerSb.Append("     , additional_text_03 TEXT ");
            innerSb.Append("     , registered_at TEXT ");
            innerSb.Append("     , registered_user TEXT ");
            innerSb.Append("     , updated_at TEXT ");
            innerSb.Append("     , updated_user TEXT ");
            // Like the daily staging table, this one has no key. Staging the same worker and
            // cutoff twice keeps both rows, and SelectWorkingYearMonthFromTmpWorkingHistoryMonthly
            // returns the cutoff value once for each of them.
            innerSb.Append(" ) ");
            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 作婓ｨ梧夃蜉門･晈贒賖裳帶坒蛯
        /// </summary>
        /// <returns name="sql">坨檛積帴尥崏二侫ｦ弸悙囙拉彴悙探準</returns>
        public static List<string> CreateTmpWorker()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            // Unlike the two working-history staging tables, this table declares a primary key. A
            // second row with the same pair of codes makes a plain INSERT fail instead of adding a
            // duplicate.
            innerSb.Append(" CREATE TEMPORARY TABLE IF NOT EXISTS TMP_tm_worker ( ");
            innerSb.Append("     kyosai_keiyaku_code TEXT not null ");
            innerSb.Append("     , kyosai_worker_code TEXT not null ");
            // Eight columns, kyosai_keiyaku_code through last_updated_date_of_book, are NOT NULL.
            // A staged worker needs all eight, and the rest may be left out or NULL.
            innerSb.Append("     , corporate_number TEXT not null ");
            innerSb.Append("     , last_name TEXT not null ");
            innerSb.Append("     , first_name TEXT not null ");
            innerSb.Append("     , stamp_type TEXT not null ");
            innerSb.Append("     , first_book_delivered_date TEXT not null ");
            innerSb.Append("     , last_updated_date_of_book TEXT not null ");
            // Leaving number_of_book out of an insert stores 1. Binding an explicit NULL stores
            // NULL, because a column default applies only when the insert omits the column, and
            // this column allows NULL.
            innerSb.Append("     , number_of_book INTEGER default 1 ");
            innerSb.Append("     , technician_id TEXT ");
            innerSb.Append("     , remarks TEXT ");
            innerSb.Append("     , additional_text_01 TEXT ");
            innerSb.Append("     , additional_text_02 TEXT ");
            innerSb.Append("     , additional_text_03 TEXT ");
            innerSb.Append("     , group_01 TEXT ");
            innerSb.Append("     , group_02 TEXT ");
            // The same default rule applies here: omitting record_status gives 'Y', which is the
            // same literal the company merges below write into tm_company.record_status.
            innerSb.Append("     , record_status TEXT default 'Y' ");
            innerSb.Append("     , imported_at TEXT ");
            innerSb.Append("     , registered_at TEXT ");
            innerSb.Append("     , registered_user TEXT ");
            innerSb.Append("     , updated_at TEXT ");
            innerSb.Append("     , updated_user TEXT ");
            // The key is the pair (kyosai_keiyaku_code, kyosai_worker_code). One worker code can
            // therefore appear under several contract codes, but only once under each.
            innerSb.Append("     , CONSTRAINT TMP_tm_worker_PKC primary key ( ");
            innerSb.Append("           kyosai_keiyaku_code ");
            innerSb.Append("           , kyosai_worker_code ");
            innerSb.Append("       ) ");
            innerSb.Append(" ) ");
            // Returns the one-item list. This statement creates the worker staging table and
            // nothing else.
            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 作婓ｨ梧夃蜉門･晈搨帷裳帶坒僜耀傕罰
        /// </summary>
        /// <remarks>
        /// 耀傕罰7L
        /// </remarks>
        /// <returns name="sql">坨檛積耀傕罰7L</returns>
        public static List<string> ReplaceTmpWorkingHistoryMonthly()
        {
            // Despite the name, this builds a plain INSERT, not INSERT OR REPLACE. Because the
            // monthly staging table has no key, each execution adds a row, even for a key already
            // staged.
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            // The statement names 32 columns and binds 32 placeholders in the same order.
            // registered_user and updated_user are left out and stay NULL in the staged row.
            innerSb.Append(" INSERT INTO TMP_tr_working_history_monthly( ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            innerSb.Append("     , working_year_month_cutoff_date ");
            innerSb.Append("     , row_number ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            innerSb.Append("     , first_name ");
            innerSb.Append("     , position_code ");
            innerSb.Append("     , input_type ");
            innerSb.Append("     , total_stamps ");
            innerSb.Append("     , adjustment_days ");
            innerSb.Append("     , memo ");
            innerSb.Append("     , ccus_working_history_import_flg ");
            innerSb.Append("     , api_system_item_01 ");
            innerSb.Append("     , api_system_item_02 ");
            innerSb.Append("     , additional_text_01 ");
            innerSb.Append("     , additional_text_02 ");
            innerSb.Append("     , additional_text_03 ");
            innerSb.Append("     , registered_at ");
            innerSb.Append("     , updated_at ");
            innerSb.Append(" ) VALUES( ");
            // Placeholders here use snake_case names that copy the column names. The target-table
            // statements use camelCase, so the caller must follow each statement's own spelling or
            // the parameter stays unbound.
            innerSb.Append("     @kyosai_keiyaku_code ");
            innerSb.Append("     , @branch_code ");
            innerSb.Append("     , @construction_code ");
            innerSb.Append("     , @first_kyosai_keiyaku_code ");
            innerSb.Append("     , @first_branch_code ");
            innerSb.Append("     , @upper_kyosai_keiyaku_code ");
            innerSb.Append("     , @upper_branch_code ");
            innerSb.Append("     , @own_kyosai_keiyaku_code ");
            innerSb.Append("     , @own_branch_code ");
            innerSb.Append("     , @receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , @receiver_branch_code ");
            innerSb.Append("     , @reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , @reporter_branch_code ");
            innerSb.Append("     , @working_year_month_cutoff_date ");
            // @row_number must be non-null, because the monthly staging column is NOT NULL and has
            // no default.
            innerSb.Append("     , @row_number ");
            innerSb.Append("     , @kyosai_worker_code ");
            innerSb.Append("     , @technician_id ");
            innerSb.Append("     , @last_name ");
            innerSb.Append("     , @first_name ");
            innerSb.Append("     , @position_code ");
            innerSb.Append("     , @input_type ");
            innerSb.Append("     , @total_stamps ");
            innerSb.Append("     , @adjustment_days ");
            innerSb.Append("     , @memo ");
            innerSb.Append("     , @ccus_working_history_import_flg ");
            innerSb.Append("     , @api_system_item_01 ");
            innerSb.Append("     , @api_system_item_02 ");
            innerSb.Append("     , @additional_text_01 ");
            innerSb.Append("     , @additional_text_02 ");
            innerSb.Append("     , @additional_text_03 ");
            // When @registered_at is bound as NULL, COALESCE stores the current local time as
            // fourteen digits, year through second, from strftime('%Y%m%d%H%M%S', ...). Any
            // non-null bound value is stored exactly as given.
            innerSb.Append("     , COALESCE(@registered_at,strftime('%Y%m%d%H%M%S',datetime('now','localtime'))) ");
            // updated_at follows the same rule on its own, so one row can carry a supplied
            // registration time and a generated update time.
            innerSb.Append("     , COALESCE(@updated_at,strftime('%Y%m%d%H%M%S',datetime('now','localtime'))) ");
            innerSb.Append(" ) ");
            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Returns one row with one column, max_date: the latest registered_at or updated_at among
        /// target rows that have a staged counterpart. Sub-selects that match nothing give NULL,
        /// the outer MAX ignores those NULLs, and the result is NULL only when no target row
        /// matches at all.
        /// </summary>
        public static List<string> SelectMaxUpdateFromTemporaryInfo()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            // Six sub-selects feed the outer MAX through UNION ALL. UNION ALL keeps repeated
            // values instead of removing them, which cannot change a maximum. For example, the
            // values NULL, X, NULL, Y, NULL, NULL with Y greater than X give Y.
            innerSb.Append(" SELECT ");
            innerSb.Append("     MAX(max_date) AS max_date ");
            innerSb.Append(" FROM ( ");
            innerSb.Append("     SELECT ");
            // MAX over TEXT compares strings character by character. Two fourteen-digit stamps
            // therefore compare in time order, but a value in another format or width would be
            // ranked by its characters, not by the time it names.
            innerSb.Append("         MAX(registered_at) AS max_date ");
            innerSb.Append("     FROM tr_construction_tree trc ");
            // EXISTS keeps only tr_construction_tree rows whose nine key columns all equal some
            // TMP_tr_construction_tree row. Because the test is plain =, a NULL in any key column
            // on either side never matches.
            innerSb.Append("     WHERE EXISTS ( ");
            innerSb.Append("         SELECT * ");
            innerSb.Append("         FROM TMP_tr_construction_tree tmptr ");
            innerSb.Append("         WHERE ");
            innerSb.Append("             trc.kyosai_keiyaku_code = tmptr.kyosai_keiyaku_code AND ");
            innerSb.Append("             trc.branch_code = tmptr.branch_code AND ");
            innerSb.Append("             trc.construction_code = tmptr.construction_code AND ");
            innerSb.Append("             trc.first_kyosai_keiyaku_code = tmptr.first_kyosai_keiyaku_code AND ");
            innerSb.Append("             trc.first_branch_code = tmptr.first_branch_code AND ");
            innerSb.Append("             trc.upper_kyosai_keiyaku_code = tmptr.upper_kyosai_keiyaku_code AND ");
            innerSb.Append("             trc.upper_branch_code = tmptr.upper_branch_code AND ");
            innerSb.Append("             trc.own_kyosai_keiyaku_code = tmptr.own_kyosai_keiyaku_code AND ");
            innerSb.Append("             trc.own_branch_code = tmptr.own_branch_code ");
            innerSb.Append("     ) ");
            // This second branch uses the same nine-column filter as the first but takes
            // updated_at, so an updated row counts even if it was registered earlier than another
            // row.
            innerSb.Append("     UNION ALL SELECT ");
            innerSb.Append("         MAX(updated_at) AS max_date ");
            innerSb.Append("     FROM tr_construction_tree trc ");
            innerSb.Append("     WHERE EXISTS ( ");
            innerSb.Append("         SELECT * ");
            innerSb.Append("         FROM TMP_tr_construction_tree tmptr ");
            innerSb.Append("         WHERE ");
            innerSb.Append("             trc.kyosai_keiyaku_code = tmptr.kyosai_keiyaku_code AND ");
            innerSb.Append("             trc.branch_code = tmptr.branch_code AND ");
            innerSb.Append("             trc.construction_code = tmptr.construction_code AND ");
            innerSb.Append("             trc.first_kyosai_keiyaku_code = tmptr.first_kyosai_keiyaku_code AND ");
            innerSb.Append("             trc.first_branch_code = tmptr.first_branch_code AND ");
            innerSb.Append("             trc.upper_kyosai_keiyaku_code = tmptr.upper_kyosai_keiyaku_code AND ");
            innerSb.Append("             trc.upper_branch_code = tmptr.upper_branch_code AND ");
            innerSb.Append("             trc.own_kyosai_keiyaku_code = tmptr.own_kyosai_keiyaku_code AND ");
            innerSb.Append("             trc.own_branch_code = tmptr.own_branch_code ");
            innerSb.Append("     ) ");
            innerSb.Append("     UNION ALL SELECT ");
            innerSb.Append("         MAX(registered_at) AS max_date ");
            innerSb.Append("     FROM tr_working_history trw ");
            // The working-history match uses fifteen columns: the nine construction-tree codes,
            // the receiver and reporter code pairs, kyosai_worker_code and working_year_month. A
            // staged row that differs in any one of them finds no target row here.
            innerSb.Append("     WHERE EXISTS ( ");
            innerSb.Append("         SELECT * ");
            innerSb.Append("         FROM TMP_tr_working_history tmp ");
            innerSb.Append("         WHERE ");
            innerSb.Append("             tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.branch_code = trw.branch_code AND ");
            innerSb.Append("             tmp.construction_code = trw.construction_code AND ");
            innerSb.Append("             tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.first_branch_code = trw.first_branch_code AND ");
            innerSb.Append("             tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.upper_branch_code = trw.upper_branch_code AND ");
            innerSb.Append("             tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.own_branch_code = trw.own_branch_code AND ");
            innerSb.Append("             tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.receiver_branch_code = trw.receiver_branch_code AND ");
            innerSb.Append("             tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.reporter_branch_code = trw.reporter_branch_code AND ");
            innerSb.Append("             tmp.kyosai_worker_code = trw.kyosai_worker_code AND ");
            innerSb.Append("             tmp.working_year_month = trw.working_year_month ");
            innerSb.Append("     ) ");
            innerSb.Append("     UNION ALL SELECT ");
            innerSb.Append("         MAX(updated_at) AS max_date ");
            innerSb.Append("     FROM tr_working_history trw ");
            innerSb.Append("     WHERE EXISTS ( ");
            innerSb.Append("         SELECT * ");
            innerSb.Append("         FROM TMP_tr_working_history tmp ");
            innerSb.Append("         WHERE ");
            innerSb.Append("             tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.branch_code = trw.branch_code AND ");
            innerSb.Append("             tmp.construction_code = trw.construction_code AND ");
            innerSb.Append("             tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.first_branch_code = trw.first_branch_code AND ");
            innerSb.Append("             tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.upper_branch_code = trw.upper_branch_code AND ");
            innerSb.Append("             tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.own_branch_code = trw.own_branch_code AND ");
            innerSb.Append("             tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.receiver_branch_code = trw.receiver_branch_code AND ");
            innerSb.Append("             tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.reporter_branch_code = trw.reporter_branch_code AND ");
            innerSb.Append("             tmp.kyosai_worker_code = trw.kyosai_worker_code AND ");
            innerSb.Append("             tmp.working_year_month = trw.working_year_month ");
            innerSb.Append("     ) ");
            // The two monthly branches use the same fifteen-column match, with
            // working_year_month_cutoff_date taking the place of working_year_month.
            innerSb.Append("     UNION ALL SELECT ");
            innerSb.Append("         MAX(registered_at) AS max_date ");
            innerSb.Append("     FROM tr_working_history_monthly trw ");
            innerSb.Append("     WHERE EXISTS ( ");
            innerSb.Append("         SELECT * ");
            innerSb.Append("         FROM TMP_tr_working_history_monthly tmp ");
            innerSb.Append("         WHERE ");
            innerSb.Append("             tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.branch_code = trw.branch_code AND ");
            innerSb.Append("             tmp.construction_code = trw.construction_code AND ");
            innerSb.Append("             tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.first_branch_code = trw.first_branch_code AND ");
            innerSb.Append("             tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.upper_branch_code = trw.upper_branch_code AND ");
            innerSb.Append("             tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.own_branch_code = trw.own_branch_code AND ");
            innerSb.Append("             tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.receiver_branch_code = trw.receiver_branch_code AND ");
            innerSb.Append("             tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.reporter_branch_code = trw.reporter_branch_code AND ");
            innerSb.Append("             tmp.kyosai_worker_code = trw.kyosai_worker_code AND ");
            // The cutoff column is compared as text, so a staged value matches only a target value
            // spelled character for character the same.
            innerSb.Append("             tmp.working_year_month_cutoff_date = trw.working_year_month_cutoff_date ");
            innerSb.Append("     ) ");
            innerSb.Append("     UNION ALL SELECT ");
            innerSb.Append("         MAX(updated_at) AS max_date ");
            innerSb.Append("     FROM tr_working_history_monthly trw ");
            innerSb.Append("     WHERE EXISTS ( ");
            innerSb.Append("         SELECT * ");
            innerSb.Append("         FROM TMP_tr_working_history_monthly tmp ");
            innerSb.Append("         WHERE ");
            innerSb.Append("             tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.branch_code = trw.branch_code AND ");
            innerSb.Append("             tmp.construction_code = trw.construction_code AND ");
            innerSb.Append("             tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.first_branch_code = trw.first_branch_code AND ");
            innerSb.Append("             tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.upper_branch_code = trw.upper_branch_code AND ");
            innerSb.Append("             tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.own_branch_code = trw.own_branch_code AND ");
            innerSb.Append("             tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.receiver_branch_code = trw.receiver_branch_code AND ");
            innerSb.Append("             tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code AND ");
            innerSb.Append("             tmp.reporter_branch_code = trw.reporter_branch_code AND ");
            innerSb.Append("             tmp.kyosai_worker_code = trw.kyosai_worker_code AND ");
            innerSb.Append("             tmp.working_year_month_cutoff_date = trw.working_year_month_cutoff_date ");
            innerSb.Append("     ) ");
            // The derived table in FROM has no alias. SQLite accepts this, and the outer query
            // refers only to max_date, which every branch names through its own AS.
            innerSb.Append(" ) ");
            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Copies staged companies into tm_company, but only when no existing row has the same
        /// kyosai_keiyaku_code and branch_code. Rows that already exist are the subject of
        /// UpdateCompanyInfoFromTmp instead.
        /// </summary>
        public static List<string> InsertCompanyInfoFromTmp()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            // No column list follows tm_company, so the 31 selected values fill the table's
            // columns strictly by position. Adding, removing or reordering a tm_company column
            // shifts every value after that point.
            innerSb.Append(" INSERT INTO tm_company ");
            innerSb.Append(" SELECT ");
            innerSb.Append("     tmpc.kyosai_keiyaku_code ");
            innerSb.Append("     , tmpc.branch_code ");
            innerSb.Append("     , tmpc.corporate_number ");
            // data_type and company_type are fixed literals, not values from the staged row.
            // UpdateCompanyInfoFromTmp changes only rows whose company_type is '4', so rows
            // inserted here fall inside that update.
            innerSb.Append("     , '1' AS data_type ");
            innerSb.Append("     , '4' AS company_type ");
            innerSb.Append("     , tmpc.kyosai_keiyaku_name ");
            innerSb.Append("     , tmpc.post_code ");
            innerSb.Append("     , tmpc.prefecture ");
            // REPLACE strips every occurrence of the literal text '#013' from each address line. A
            // NULL address stays NULL, because SQLite's replace returns NULL when any of its
            // arguments is NULL.
            innerSb.Append("     , REPLACE(tmpc.address_1,'#013','') AS address_1 ");
            innerSb.Append("     , REPLACE(tmpc.address_2,'#013','') AS address_2 ");       // #2002
            innerSb.Append("     , REPLACE(tmpc.address_3,'#013','') AS address_3 ");       // #2002
            innerSb.Append("     , tmpc.tel ");
            innerSb.Append("     , tmpc.fax ");
            innerSb.Append("     , tmpc.contact_mail_address ");
            innerSb.Append("     , tmpc.contact_department ");
            innerSb.Append("     , tmpc.contact_position ");
            innerSb.Append("     , tmpc.contact_person_name ");
            innerSb.Append("     , tmpc.report_type ");
            innerSb.Append("     , tmpc.cutoff_date ");
            innerSb.Append("     , tmpc.cutoff_date_month_type ");
            innerSb.Append("     , tmpc.company_name_alias ");
            // record_status is always written as 'Y', whatever the staging row holds, and the
            // update writes the same literal.
            innerSb.Append("     , 'Y' AS record_status ");
            innerSb.Append("     , tmpc.effective_date ");
            innerSb.Append("     , tmpc.effective_date_termination ");
            innerSb.Append("     , tmpc.branch_business_code ");
            innerSb.Append("     , tmpc.ccus_company_id ");
            // This unnamed current-time value sits between ccus_company_id and registered_at, the
            // slot UpdateCompanyInfoFromTmp fills as imported_at. In this insert it records the
            // merge time rather than a staged value.
            innerSb.Append("     , strftime('%Y%m%d%H%M%S',datetime('now','localtime')) ");
            innerSb.Append("     , tmpc.registered_at ");
            innerSb.Append("     , tmpc.registered_user ");
            innerSb.Append("     , tmpc.updated_at ");
            innerSb.Append("     , tmpc.updated_user ");
            // LEFT JOIN followed by IS NULL keeps only staged rows with no existing company under
            // the same two codes. A staged row that did match gets a non-null
            // tmc.kyosai_keiyaku_code and is dropped.
            innerSb.Append(" FROM TMP_tm_company tmpc ");
            innerSb.Append(" LEFT JOIN tm_company tmc ");
            innerSb.Append(" ON tmpc.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code AND ");
            innerSb.Append("    tmpc.branch_code = tmc.branch_code ");
            innerSb.Append(" WHERE ");
            // The test is on a join column, so it is NULL only when the join found nothing. Two
            // staged rows sharing a key with no existing company are both selected, and whether
            // the second insert succeeds depends on tm_company's own constraints.
            innerSb.Append("     tmc.kyosai_keiyaku_code IS NULL ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Overwrites existing tm_company rows from the staged row with the same two codes. It uses
        /// SQLite's row-value form SET (columns) = (SELECT ...), which fills every listed column
        /// from one correlated subquery.
        /// </summary>
        public static List<string> UpdateCompanyInfoFromTmp()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            innerSb.Append(" UPDATE tm_company ");
            // The 27 names in this list pair by position with the 27 expressions in the subquery
            // below. The two lists must keep the same length and order, or values land in the
            // wrong columns or the statement is rejected.
            innerSb.Append("     SET ( ");
            // The two key columns are written back with the values they were matched on, so in
            // effect they do not change.
            innerSb.Append("      kyosai_keiyaku_code ");
            innerSb.Append("      , branch_code ");
            innerSb.Append("      , corporate_number ");
            innerSb.Append("      , data_type ");
            innerSb.Append("      , kyosai_keiyaku_name ");
            innerSb.Append("      , post_code ");
            innerSb.Append("      , prefecture ");
            innerSb.Append("      , address_1 ");
            innerSb.Append("      , address_2 ");
            innerSb.Append("      , address_3 ");
            innerSb.Append("      , tel ");
            innerSb.Append("      , fax ");
            innerSb.Append("      , contact_mail_address ");
            innerSb.Append("      , contact_department ");
            innerSb.Append("      , contact_position ");
            innerSb.Append("      , contact_person_name ");
            innerSb.Append("      , report_type ");
            innerSb.Append("      , cutoff_date ");
            innerSb.Append("      , cutoff_date_month_type ");
            innerSb.Append("      , record_status ");
            innerSb.Append("      , effective_date ");
            innerSb.Append("      , effective_date_termination ");
            innerSb.Append("      , branch_business_code ");
            innerSb.Append("      , ccus_company_id ");
            // company_type, company_name_alias, registered_at and registered_user are not in this
            // list and keep their current values. That differs from the insert, which does fill
            // company_name_alias.
            innerSb.Append("      , imported_at ");
            innerSb.Append("      , updated_at ");
            innerSb.Append("      , updated_user ");
            innerSb.Append("     ) = ( ");
            innerSb.Append("     SELECT ");
            innerSb.Append("          tmpc.kyosai_keiyaku_code ");
            innerSb.Append("          , tmpc.branch_code ");
            innerSb.Append("          , tmpc.corporate_number ");
            // data_type is reset to the same fixed literal the insert uses, whatever value the
            // existing row held.
            innerSb.Append("          , '1' AS data_type ");
            innerSb.Append("          , tmpc.kyosai_keiyaku_name ");
            innerSb.Append("          , tmpc.post_code ");
            innerSb.Append("          , tmpc.prefecture ");
            innerSb.Append("          , REPLACE(tmpc.address_1,'#013','') AS address_1 ");
            innerSb.Append("          , REPLACE(tmpc.address_2,'#013','') AS address_2 ");       // #2002
            innerSb.Append("          , REPLACE(tmpc.address_3,'#013','') AS address_3 ");       // #2002
            innerSb.Append("          , tmpc.tel ");
            innerSb.Append("          , tmpc.fax ");
            innerSb.Append("          , tmpc.contact_mail_address ");
            innerSb.Append("          , tmpc.contact_department ");
            innerSb.Append("          , tmpc.contact_position ");
            innerSb.Append("          , tmpc.contact_person_name ");
            innerSb.Append("          , tmpc.report_type ");
            innerSb.Append("          , tmpc.cutoff_date ");
            innerSb.Append("          , tmpc.cutoff_date_month_type ");
            innerSb.Append("          , 'Y' AS record_status ");
            innerSb.Append("          , tmpc.effective_date ");
            innerSb.Append("          , tmpc.effective_date_termination ");
            innerSb.Append("          , tmpc.branch_business_code ");
            innerSb.Append("          , tmpc.ccus_company_id ");
            // imported_at comes from the staged row here, while the insert writes the current time
            // into that position.
            innerSb.Append("          , tmpc.imported_at ");
            innerSb.Append("          , tmpc.updated_at ");
            innerSb.Append("          , tmpc.updated_user ");
            // The subquery is correlated: for each tm_company row, it finds the staged row with
            // the same two codes. If several staged rows share those codes, SQLite uses the first
            // one it returns, and the others have no effect.
            innerSb.Append("     FROM TMP_tm_company tmpc ");
            innerSb.Append("     WHERE ");
            innerSb.Append("         tm_company.kyosai_keiyaku_code = tmpc.kyosai_keiyaku_code ");
            innerSb.Append("         AND tm_company.branch_code = tmpc.branch_code ");
            innerSb.Append("     ) ");
            // Without this EXISTS, a tm_company row with no staged match would get an empty
            // subquery result, and every listed column would become NULL. The outer WHERE limits
            // the update to rows that have a match.
            innerSb.Append(" WHERE EXISTS ");
            innerSb.Append("     ( ");
            innerSb.Append("     SELECT * FROM TMP_tm_company AS tmpc2 ");
            innerSb.Append("     WHERE ");
            innerSb.Append("         tm_company.kyosai_keiyaku_code = tmpc2.kyosai_keiyaku_code ");
            innerSb.Append("         AND tm_company.branch_code = tmpc2.branch_code ");
            innerSb.Append("     ) ");
            // Only rows with company_type '4' are updated. A matching company of another type is
            // left unchanged, and InsertCompanyInfoFromTmp will not insert it either, because its
            // key already exists.
            innerSb.Append("     AND tm_company.company_type = '4' ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Inserts staged construction-tree nodes whose nine key columns do not yet exist in
        /// tr_construction_tree. Nodes that already exist are handled through
        /// UpdateConstructiontreeFromTmp, one execution per node.
        /// </summary>
        public static List<string> InsertConstructiontreeFromTmp()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            // There is no column list, so the 27 selected values fill tr_construction_tree by
            // position, and its column order must match this select exactly.
            innerSb.Append(" INSERT INTO tr_construction_tree ");
            // DISTINCT removes staged rows that are equal in all 27 selected values. Rows that
            // share a key but differ in any other column both survive it.
            innerSb.Append(" SELECT DISTINCT ");
            innerSb.Append("     tmptr.kyosai_keiyaku_code ");
            innerSb.Append("     , tmptr.branch_code ");
            innerSb.Append("     , tmptr.construction_code ");
            innerSb.Append("     , tmptr.first_kyosai_keiyaku_code ");
            innerSb.Append("     , tmptr.first_branch_code ");
            innerSb.Append("     , tmptr.upper_kyosai_keiyaku_code ");
            innerSb.Append("     , tmptr.upper_branch_code ");
            innerSb.Append("     , tmptr.own_kyosai_keiyaku_code ");
            innerSb.Append("     , tmptr.own_branch_code ");
            innerSb.Append("     , tmptr.first_kyosai_keiyaku_name ");
            innerSb.Append("     , tmptr.upper_kyosai_keiyaku_name ");
            innerSb.Append("     , tmptr.own_kyosai_keiyaku_name ");
            innerSb.Append("     , tmptr.remarks_to_receptor ");
            innerSb.Append("     , tmptr.reference_number_01 ");
            innerSb.Append("     , tmptr.reference_number_02 ");
            innerSb.Append("     , tmptr.reference_number_03 ");
            // The additional texts are stripped of the literal '#013' on the way in.
            // SelectTmpConstructiontree applies the same stripping when reading the staging table.
            innerSb.Append("     , REPLACE(tmptr.additional_text_01,'#013','') AS additional_text_01 ");
            innerSb.Append("     , REPLACE(tmptr.additional_text_02,'#013','') AS additional_text_02 ");
            innerSb.Append("     , REPLACE(tmptr.additional_text_03,'#013','') AS additional_text_03 ");
            innerSb.Append("     , tmptr.created_kyosai_keiyaku_code ");
            innerSb.Append("     , tmptr.created_branch_code ");
            innerSb.Append("     , tmptr.created_environment ");
            // imported_at and the registration columns are copied from the staged row, unlike the
            // company insert, which writes the current time.
            innerSb.Append("     , tmptr.imported_at ");
            innerSb.Append("     , tmptr.registered_at ");
            innerSb.Append("     , tmptr.registered_user ");
            innerSb.Append("     , tmptr.updated_at ");
            innerSb.Append("     , tmptr.updated_user ");
            innerSb.Append(" FROM TMP_tr_construction_tree tmptr ");
            // The LEFT JOIN on all nine keys, together with the IS NULL test below, selects only
            // staged nodes that have no counterpart yet.
            innerSb.Append(" LEFT JOIN tr_construction_tree trc ");
            innerSb.Append(" ON      tmptr.kyosai_keiyaku_code = trc.kyosai_keiyaku_code AND ");
            innerSb.Append("         tmptr.branch_code = trc.branch_code AND ");
            innerSb.Append("         tmptr.construction_code = trc.construction_code AND ");
            innerSb.Append("         tmptr.first_kyosai_keiyaku_code = trc.first_kyosai_keiyaku_code AND ");
            innerSb.Append("         tmptr.first_branch_code = trc.first_branch_code AND ");
            innerSb.Append("         tmptr.upper_kyosai_keiyaku_code = trc.upper_kyosai_keiyaku_code AND ");
            innerSb.Append("         tmptr.upper_branch_code = trc.upper_branch_code AND ");
            innerSb.Append("         tmptr.own_kyosai_keiyaku_code = trc.own_kyosai_keiyaku_code AND ");
            innerSb.Append("         tmptr.own_branch_code = trc.own_branch_code ");
            innerSb.Append(" WHERE ");
            // A staged row with NULL in any key column never joins under =, so it counts as new.
            // The insert then depends on the target table's own constraints.
            innerSb.Append("     trc.kyosai_keiyaku_code IS NULL ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Updates one existing node per execution from bound parameters. Its placeholders
        /// correspond one for one to the columns SelectTmpConstructiontree returns, so a row read
        /// from there supplies every value.
        /// </summary>
        public static List<string> UpdateConstructiontreeFromTmp()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            // The nine key columns appear only in WHERE, so they are never changed. registered_at
            // and registered_user are not set either.
            innerSb.Append(" UPDATE tr_construction_tree SET ");
            innerSb.Append("     first_kyosai_keiyaku_name = @firstKyosaiKeiyakuName ");
            innerSb.Append("     , upper_kyosai_keiyaku_name = @upperKyosaiKeiyakuName ");
            innerSb.Append("     , own_kyosai_keiyaku_name = @ownKyosaiKeiyakuName ");
            innerSb.Append("     , remarks_to_receptor = @remarksToReceptor ");
            innerSb.Append("     , reference_number_01 = @referenceNumber01 ");
            innerSb.Append("     , reference_number_02 = @referenceNumber02 ");
            innerSb.Append("     , reference_number_03 = @referenceNumber03 ");
            // The additional texts are stored exactly as bound. The '#013' stripping happens in
            // SelectTmpConstructiontree, so values bound from any other source keep that text.
            innerSb.Append("     , additional_text_01 = @additionalText01 ");
            innerSb.Append("     , additional_text_02 = @additionalText02 ");
            innerSb.Append("     , additional_text_03 = @additionalText03 ");
            innerSb.Append("     , created_kyosai_keiyaku_code = @createdKyosaiKeiyakuCode ");
            innerSb.Append("     , created_branch_code = @createdBranchCode ");
            innerSb.Append("     , created_environment = @createdEnvironment ");
            innerSb.Append("     , imported_at = @importedAt ");
            innerSb.Append("     , updated_at = @updatedAt ");
            innerSb.Append("     , updated_user = @updatedUser ");
            // If no row has all nine keys, the statement changes nothing and raises no error.
            innerSb.Append(" WHERE ");
            innerSb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            innerSb.Append("     AND branch_code = @branchCode ");
            innerSb.Append("     AND construction_code = @constructionCode ");
            innerSb.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            innerSb.Append("     AND first_branch_code = @firstBranchCode ");
            innerSb.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            innerSb.Append("     AND upper_branch_code = @upperBranchCode ");
            innerSb.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            innerSb.Append("     AND own_branch_code = @ownBranchCode ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Returns one row holding the largest row_number in all of tr_working_history. There is no
        /// filter, so the numbering offset applies across the whole table, and on an empty table
        /// the value is NULL.
        /// </summary>
        public static List<string> SelectMaxRowNumberFromWorkingHistory()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            innerSb.Append(" SELECT ");
            // The column has no alias, so it is read by position. For example, stored numbers 1 to
            // 40 give 40, and staged rows numbered 1, 2 and 3 then become 41, 42 and 43 in
            // InsertWorkingHistoryFromTmp.
            innerSb.Append("   MAX(row_number) ");
            innerSb.Append(" FROM tr_working_history ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Numbers the staged daily rows by copying SQLite's rowid into row_number. rowid values
        /// are unique within the table, so every staged row gets its own number.
        /// </summary>
        public static List<string> UpdateTmpWorkingHistoryRowNumber()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            // This must run after the staging inserts and before InsertWorkingHistoryFromTmp. Each
            // run rewrites every row from rowid, so running it twice gives the same result.
            innerSb.Append(" UPDATE TMP_tr_working_history ");
            // After InitializeTmpTables has emptied the table, new rowids start again at 1,
            // because SQLite normally chooses one more than the largest rowid present. Rows
            // inserted in sequence therefore get 1, 2, 3 and so on.
            innerSb.Append(" SET row_number = rowid ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        public static List<string> InsertWorkingHistoryFromTmp()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            // The explicit list of 88 column names pairs by position with the 88 select
            // expressions. Columns of tr_working_history that are not named here take their table
            // defaults.
            innerSb.Append(" INSERT INTO tr_working_history ");
            innerSb.Append("   ( ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            innerSb.Append("     , working_year_month ");
            innerSb.Append("     , row_number ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            innerSb.Append("     , first_name ");
            innerSb.Append("     , date_01_input_type ");
            innerSb.Append("     , date_01 ");
            innerSb.Append("     , date_02_input_type ");
            innerSb.Append("     , date_02 ");
            innerSb.Append("     , date_03_input_type ");
            innerSb.Append("     , date_03 ");
            innerSb.Append("     , date_04_input_type ");
            innerSb.Append("     , date_04 ");
            innerSb.Append("     , date_05_input_type ");
            innerSb.Append("     , date_05 ");
            innerSb.Append("     , date_06_input_type ");
            innerSb.Append("     , date_06 ");
            innerSb.Append("     , date_07_input_type ");
            innerSb.Append("     , date_07 ");
            innerSb.Append("     , date_08_input_type ");
            innerSb.Append("     , date_08 ");
            innerSb.Append("     , date_09_input_type ");
            innerSb.Append("     , date_09 ");
            innerSb.Append("     , date_10_input_type ");
            innerSb.Append("     , date_10 ");
            innerSb.Append("     , date_11_input_type ");
            innerSb.Append("     , date_11 ");
            innerSb.Append("     , date_12_input_type ");
            innerSb.Append("     , date_12 ");
            innerSb.Append("     , date_13_input_type ");
            innerSb.Append("     , date_13 ");
            innerSb.Append("     , date_14_input_type ");
            innerSb.Append("     , date_14 ");
            innerSb.Append("     , date_15_input_type ");
            innerSb.Append("     , date_15 ");
            innerSb.Append("     , date_16_input_type ");
            innerSb.Append("     , date_16 ");
            innerSb.Append("     , date_17_input_type ");
            innerSb.Append("     , date_17 ");
            innerSb.Append("     , date_18_input_type ");
            innerSb.Append("     , date_18 ");
            innerSb.Append("     , date_19_input_type ");
            innerSb.Append("     , date_19 ");
            innerSb.Append("     , date_20_input_type ");
            innerSb.Append("     , date_20 ");
            innerSb.Append("     , date_21_input_type ");
            innerSb.Append("     , date_21 ");
            innerSb.Append("     , date_22_input_type ");
            innerSb.Append("     , date_22 ");
            innerSb.Append("     , date_23_input_type ");
            innerSb.Append("     , date_23 ");
            innerSb.Append("     , date_24_input_type ");
            innerSb.Append("     , date_24 ");
            innerSb.Append("     , date_25_input_type ");
            innerSb.Append("     , date_25 ");
            innerSb.Append("     , date_26_input_type ");
            innerSb.Append("     , date_26 ");
            innerSb.Append("     , date_27_input_type ");
            innerSb.Append("     , date_27 ");
            innerSb.Append("     , date_28_input_type ");
            innerSb.Append("     , date_28 ");
            innerSb.Append("     , date_29_input_type ");
            innerSb.Append("     , date_29 ");
            innerSb.Append("     , date_30_input_type ");
            innerSb.Append("     , date_30 ");
            innerSb.Append("     , date_31_input_type ");
            innerSb.Append("     , date_31 ");
            innerSb.Append("     , additional_text_01 ");
            innerSb.Append("     , additional_text_02 ");
            innerSb.Append("     , additional_text_03 ");
            innerSb.Append("     , registered_at ");
            innerSb.Append("     , registered_user ");
            innerSb.Append("     , updated_at ");
            innerSb.Append("     , updated_user ");
            innerSb.Append("   ) ");
            innerSb.Append(" SELECT ");
            innerSb.Append("     tmp.kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.branch_code ");
            innerSb.Append("     , tmp.construction_code ");
            innerSb.Append("     , tmp.first_kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.first_branch_code ");
            innerSb.Append("     , tmp.upper_kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.upper_branch_code ");
            innerSb.Append("     , tmp.own_kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.own_branch_code ");
            innerSb.Append("     , tmp.receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.receiver_branch_code ");
            innerSb.Append("     , tmp.reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.reporter_branch_code ");
            innerSb.Append("     , tmp.working_year_month ");
            // @maxRowNumber is the value read with SelectMaxRowNumberFromWorkingHistory: a staged
            // row numbered 2 with an offset of 40 is stored as 42. A NULL offset makes the sum
            // NULL, so the caller has to bind a number even when the target table is empty.
            innerSb.Append("     , tmp.row_number + @maxRowNumber ");
            innerSb.Append("     , tmp.kyosai_worker_code ");
            innerSb.Append("     , tmp.technician_id ");
            innerSb.Append("     , tmp.last_name ");
            innerSb.Append("     , tmp.first_name ");
            // Every day's input type is written as the fixed text '6', whatever the staged
            // _input_type column holds. The staging inserts never fill that column.
            innerSb.Append("     , '6' ");
            // Trace of the CASE: -99 becomes 0, and any other value goes through + 0, which in
            // SQLite turns numeric text such as '8' into 8. A NULL fails the = test, reaches ELSE
            // and stays NULL, because NULL + 0 is NULL.
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_01 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_01 + 0 ");
            innerSb.Append("       END AS date_01 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_02 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_02 + 0 ");
            innerSb.Append("       END AS date_02 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_03 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_03 + 0 ");
            innerSb.Append("       END AS date_03 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_04 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_04 + 0 ");
            innerSb.Append("       END AS date_04 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_05 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_05 + 0 ");
            innerSb.Append("       END AS date_05 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_06 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_06 + 0 ");
            innerSb.Append("       END AS date_06 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("       WHEN  (tmp.date_07 = -99) THEN 0 ");
            innerSb.Append("       ELSE tmp.date_07 + 0 ");
            innerSb.Append("       END AS date_07 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_08 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_08 + 0 ");
            innerSb.Append("       END AS date_08 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_09 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_09 + 0 ");
            innerSb.Append("       END AS date_09 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_10 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_10 + 0 ");
            innerSb.Append("       END AS date_10 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_11 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_11 + 0 ");
            innerSb.Append("       END AS date_11 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_12 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_12 + 0 ");
            innerSb.Append("       END AS date_12 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_13 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_13 + 0 ");
            innerSb.Append("       END AS date_13 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_14 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_14 + 0 ");
            innerSb.Append("       END AS date_14 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_15 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_15 + 0 ");
            innerSb.Append("       END AS date_15 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_16 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_16 + 0 ");
            innerSb.Append("       END AS date_16 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_17 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_17 + 0 ");
            innerSb.Append("       END AS date_17 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_18 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_18 + 0 ");
            innerSb.Append("       END AS date_18 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_19 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_19 + 0 ");
            innerSb.Append("       END AS date_19 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_20 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_20 + 0 ");
            innerSb.Append("       END AS date_20 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_21 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_21 + 0 ");
            innerSb.Append("       END AS date_21 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_22 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_22 + 0 ");
            innerSb.Append("       END AS date_22 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_23 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_23 + 0 ");
            innerSb.Append("       END AS date_23 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_24 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_24 + 0 ");
            innerSb.Append("       END AS date_24 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_25 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_25 + 0 ");
            innerSb.Append("       END AS date_25 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_26 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_26 + 0 ");
            innerSb.Append("       END AS date_26 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_27 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_27 + 0 ");
            innerSb.Append("       END AS date_27 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_28 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_28 + 0 ");
            innerSb.Append("       END AS date_28 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_29 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_29 + 0 ");
            innerSb.Append("       END AS date_29 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_30 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_30 + 0 ");
            innerSb.Append("       END AS date_30 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_31 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_31 + 0 ");
            innerSb.Append("       END AS date_31 ");
            // The three free texts are stripped of the literal '#013' before storage, the same as
            // in the construction-tree insert.
            innerSb.Append("     , REPLACE(tmp.additional_text_01,'#013','') AS additional_text_01 ");
            innerSb.Append("     , REPLACE(tmp.additional_text_02,'#013','') AS additional_text_02 ");
            innerSb.Append("     , REPLACE(tmp.additional_text_03,'#013','') AS additional_text_03 ");
            // The audit columns are copied as staged. ReplaceTmpWorkingHistory never sets the user
            // columns, so they arrive NULL unless something else filled them.
            innerSb.Append("     , tmp.registered_at ");
            innerSb.Append("     , tmp.registered_user ");
            innerSb.Append("     , tmp.updated_at ");
            innerSb.Append("     , tmp.updated_user ");
            innerSb.Append(" FROM TMP_tr_working_history AS tmp ");
            // NOT EXISTS skips staged rows whose fifteen key columns all match an existing row.
            // UpdateWorkingHistoryFromTmpByWorkingYearMonth matches existing rows on those same
            // fifteen columns.
            innerSb.Append(" WHERE NOT EXISTS ( ");
            innerSb.Append("   SELECT * FROM tr_working_history AS trw ");
            innerSb.Append("   WHERE tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.branch_code = trw.branch_code ");
            innerSb.Append("     AND tmp.construction_code = trw.construction_code ");
            innerSb.Append("     AND tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.first_branch_code = trw.first_branch_code ");
            innerSb.Append("     AND tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.upper_branch_code = trw.upper_branch_code ");
            innerSb.Append("     AND tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.own_branch_code = trw.own_branch_code ");
            innerSb.Append("     AND tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.receiver_branch_code = trw.receiver_branch_code ");
            innerSb.Append("     AND tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.reporter_branch_code = trw.reporter_branch_code ");
            innerSb.Append("     AND tmp.working_year_month = trw.working_year_month ");
            innerSb.Append("     AND tmp.kyosai_worker_code = trw.kyosai_worker_code ");
            innerSb.Append("   ) ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Reads the largest row_number among monthly rows for one construction node and cutoff
        /// date. Receiver, reporter and worker are not in the filter, so every worker under that
        /// node and date shares one sequence.
        /// </summary>
        public static List<string> SelectMaxRowNumberFromWorkingHistoryMonthly()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            innerSb.Append(" SELECT ");
            // The alias lets the result be read by the name row_number. The query still returns
            // one row when nothing matches, with NULL as its value.
            innerSb.Append("     MAX(row_number) AS row_number ");
            innerSb.Append(" FROM tr_working_history_monthly ");
            // The repeated name is a table alias equal to the table's own name, so the unqualified
            // columns in WHERE resolve to that table.
            innerSb.Append("     tr_working_history_monthly ");
            innerSb.Append(" WHERE ");
            innerSb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            innerSb.Append("     AND branch_code = @branchCode ");
            innerSb.Append("     AND construction_code = @constructionCode ");
            innerSb.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            innerSb.Append("     AND first_branch_code = @firstBranchCode ");
            innerSb.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            innerSb.Append("     AND upper_branch_code = @upperBranchCode ");
            innerSb.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            innerSb.Append("     AND own_branch_code = @ownBranchCode ");
            // The cutoff value is compared as text and must be spelled exactly as stored.
            innerSb.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Inserts one monthly row per execution from camelCase parameters. The statement has no
        /// existence check, so a key that already exists is either added again or rejected,
        /// depending on tr_working_history_monthly's constraints.
        /// </summary>
        public static List<string> InsertWorkingHistoryMonthlyFromTmp()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            innerSb.Append(" INSERT INTO tr_working_history_monthly ( ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            innerSb.Append("     , working_year_month_cutoff_date ");
            innerSb.Append("     , row_number ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            innerSb.Append("     , first_name ");
            innerSb.Append("     , position_code ");
            innerSb.Append("     , input_type ");
            innerSb.Append("     , total_stamps ");
            innerSb.Append("     , adjustment_days ");
            innerSb.Append("     , memo ");
            innerSb.Append("     , ccus_working_history_import_flg ");
            innerSb.Append("     , api_system_item_01 ");
            innerSb.Append("     , api_system_item_02 ");
            innerSb.Append("     , additional_text_01 ");
            innerSb.Append("     , additional_text_02 ");
            innerSb.Append("     , additional_text_03 ");
            innerSb.Append("     , registered_at ");
            innerSb.Append("     , registered_user ");
            innerSb.Append("     , updated_at ");
            innerSb.Append("     , updated_user ");
            // There are 34 columns and 34 placeholders, matched by position. @registeredAt and
            // @updatedAt are stored as bound, with none of the current-time fallback the staging
            // insert's COALESCE provides.
            innerSb.Append(" ) VALUES ( ");
            innerSb.Append("     @kyosaiKeiyakuCode ");
            innerSb.Append("     , @branchCode ");
            innerSb.Append("     , @constructionCode ");
            innerSb.Append("     , @firstKyosaiKeiyakuCode ");
            innerSb.Append("     , @firstBranchCode ");
            innerSb.Append("     , @upperKyosaiKeiyakuCode ");
            innerSb.Append("     , @upperBranchCode ");
            innerSb.Append("     , @ownKyosaiKeiyakuCode ");
            innerSb.Append("     , @ownBranchCode ");
            innerSb.Append("     , @receiverKyosaiKeiyakuCode ");
            innerSb.Append("     , @receiverBranchCode ");
            innerSb.Append("     , @reporterKyosaiKeiyakuCode ");
            innerSb.Append("     , @reporterBranchCode ");
            innerSb.Append("     , @workingYearMonthCutoffDate ");
            // @rowNumber is supplied by the caller. SelectMaxRowNumberFromWorkingHistoryMonthly
            // returns the current highest number for the same node and cutoff date, or NULL when
            // there is none.
            innerSb.Append("     , @rowNumber ");
            innerSb.Append("     , @kyosaiWorkerCode ");
            innerSb.Append("     , @technicianId ");
            innerSb.Append("     , @lastName ");
            innerSb.Append("     , @firstName ");
            innerSb.Append("     , @positionCode ");
            innerSb.Append("     , @inputType ");
            innerSb.Append("     , @totalStamps ");
            innerSb.Append("     , @adjustmentDays ");
            innerSb.Append("     , @memo ");
            innerSb.Append("     , @ccusWorkingHistoryImportFlg ");
            innerSb.Append("     , @apiSystemItem01 ");
            innerSb.Append("     , @apiSystemItem02 ");
            innerSb.Append("     , @additionalText01 ");
            innerSb.Append("     , @additionalText02 ");
            innerSb.Append("     , @additionalText03 ");
            // Both user columns are bound here, though the monthly staging insert never fills
            // them, so values read from the staging table are NULL.
            innerSb.Append("     , @registeredAt ");
            innerSb.Append("     , @registeredUser ");
            innerSb.Append("     , @updatedAt ");
            innerSb.Append("     , @updatedUser ");
            innerSb.Append(" ) ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Updates one monthly row per execution, matched on fifteen key columns that include
        /// kyosai_worker_code and working_year_month_cutoff_date. The key columns and row_number
        /// are never changed.
        /// </summary>
        public static List<string> UpdateWorkingHistoryMonthlyFromTmp()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            innerSb.Append(" UPDATE tr_working_history_monthly SET ");
            // There is no trailing space after @technicianId. The next fragment's leading spaces
            // keep the two tokens apart.
            innerSb.Append("     technician_id = @technicianId");
            innerSb.Append("     , last_name = @lastName ");
            innerSb.Append("     , first_name = @firstName ");
            innerSb.Append("     , position_code = @positionCode ");
            innerSb.Append("     , input_type = @inputType ");
            innerSb.Append("     , total_stamps = @totalStamps ");
            innerSb.Append("     , adjustment_days = @adjustmentDays ");
            innerSb.Append("     , memo = @memo ");
            innerSb.Append("     , ccus_working_history_import_flg = @ccusWorkingHistoryImportFlg ");
            innerSb.Append("     , api_system_item_01 = @apiSystemItem01 ");
            innerSb.Append("     , api_system_item_02 = @apiSystemItem02 ");
            innerSb.Append("     , additional_text_01 = @additionalText01 ");
            innerSb.Append("     , additional_text_02 = @additionalText02 ");
            innerSb.Append("     , additional_text_03 = @additionalText03 ");
            // updated_at comes from the bound parameter here, while the daily update computes it
            // in the database with strftime.
            innerSb.Append("     , updated_at = @updatedAt ");
            innerSb.Append("     , updated_user = @updatedUser ");
            // If no row has all fifteen key values, nothing changes and no error is raised. The
            // statement never falls back to inserting.
            innerSb.Append(" WHERE ");
            innerSb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            innerSb.Append("     AND branch_code = @branchCode ");
            innerSb.Append("     AND construction_code = @constructionCode ");
            innerSb.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            innerSb.Append("     AND first_branch_code = @firstBranchCode ");
            innerSb.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            innerSb.Append("     AND upper_branch_code = @upperBranchCode ");
            innerSb.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            innerSb.Append("     AND own_branch_code = @ownBranchCode ");
            innerSb.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            innerSb.Append("     AND receiver_branch_code = @receiverBranchCode ");
            innerSb.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            innerSb.Append("     AND reporter_branch_code = @reporterBranchCode ");
            innerSb.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            innerSb.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 作婓ｨ梧夃蜉門･晈搨帷裳帶坒僜耀傕罰
        /// </summary>
        /// <remarks>
        /// 耀傕罰7L
        /// </remarks>
        /// <returns name="sql">坨檛積耀傕罰7L</returns>
        public static List<string> ReplaceTmpWorkingHistory()
        {
            // Stages one daily row per execution into TMP_tr_working_history as a plain INSERT.
            // row_number is left out, so the row takes the default 1 until
            // UpdateTmpWorkingHistoryRowNumber runs.
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            // The insert names 54 columns: no row_number, no _input_type columns and no user
            // columns. Each column left out takes its default, or NULL where there is none.
            innerSb.Append(" INSERT INTO TMP_tr_working_history( ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            innerSb.Append("     , working_year_month ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            innerSb.Append("     , first_name ");
            innerSb.Append("     , date_01 ");
            innerSb.Append("     , date_02 ");
            innerSb.Append("     , date_03 ");
            innerSb.Append("     , date_04 ");
            innerSb.Append("     , date_05 ");
            innerSb.Append("     , date_06 ");
            innerSb.Append("     , date_07 ");
            innerSb.Append("     , date_08 ");
            innerSb.Append("     , date_09 ");
            innerSb.Append("     , date_10 ");
            innerSb.Append("     , date_11 ");
            innerSb.Append("     , date_12 ");
            innerSb.Append("     , date_13 ");
            innerSb.Append("     , date_14 ");
            innerSb.Append("     , date_15 ");
            innerSb.Append("     , date_16 ");
            innerSb.Append("     , date_17 ");
            innerSb.Append("     , date_18 ");
            innerSb.Append("     , date_19 ");
            innerSb.Append("     , date_20 ");
            innerSb.Append("     , date_21 ");
            innerSb.Append("     , date_22 ");
            innerSb.Append("     , date_23 ");
            innerSb.Append("     , date_24 ");
            innerSb.Append("     , date_25 ");
            innerSb.Append("     , date_26 ");
            innerSb.Append("     , date_27 ");
            innerSb.Append("     , date_28 ");
            innerSb.Append("     , date_29 ");
            innerSb.Append("     , date_30 ");
            innerSb.Append("     , date_31 ");
            innerSb.Append("     , additional_text_01 ");
            innerSb.Append("     , additional_text_02 ");
            innerSb.Append("     , additional_text_03 ");
            innerSb.Append("     , registered_at ");
            innerSb.Append("     , updated_at ");
            innerSb.Append(" ) VALUES( ");
            innerSb.Append("     @kyosai_keiyaku_code ");
            innerSb.Append("     , @branch_code ");
            innerSb.Append("     , @construction_code ");
            innerSb.Append("     , @first_kyosai_keiyaku_code ");
            innerSb.Append("     , @first_branch_code ");
            innerSb.Append("     , @upper_kyosai_keiyaku_code ");
            innerSb.Append("     , @upper_branch_code ");
            innerSb.Append("     , @own_kyosai_keiyaku_code ");
            innerSb.Append("     , @own_branch_code ");
            innerSb.Append("     , @receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , @receiver_branch_code ");
            innerSb.Append("     , @reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , @reporter_branch_code ");
            // SUBSTR(...,1,6) keeps the first six characters of the bound text: 'ABCDEFGH' is
            // stored as 'ABCDEF', and a shorter value is kept whole. A NULL stays NULL and is then
            // rejected by the NOT NULL column.
            innerSb.Append("     , SUBSTR(@working_year_month,1,6) ");
            innerSb.Append("     , @kyosai_worker_code ");
            innerSb.Append("     , @technician_id ");
            innerSb.Append("     , @last_name ");
            innerSb.Append("     , @first_name ");
            // Day values are stored as bound, including -99. The conversion of -99 to 0 happens
            // only when rows are read back out or copied into tr_working_history.
            innerSb.Append("     , @date_01 ");
            innerSb.Append("     , @date_02 ");
            innerSb.Append("     , @date_03 ");
            innerSb.Append("     , @date_04 ");
            innerSb.Append("     , @date_05 ");
            innerSb.Append("     , @date_06 ");
            innerSb.Append("     , @date_07 ");
            innerSb.Append("     , @date_08 ");
            innerSb.Append("     , @date_09 ");
            innerSb.Append("     , @date_10 ");
            innerSb.Append("     , @date_11 ");
            innerSb.Append("     , @date_12 ");
            innerSb.Append("     , @date_13 ");
            innerSb.Append("     , @date_14 ");
            innerSb.Append("     , @date_15 ");
            innerSb.Append("     , @date_16 ");
            innerSb.Append("     , @date_17 ");
            innerSb.Append("     , @date_18 ");
            innerSb.Append("     , @date_19 ");
            innerSb.Append("     , @date_20 ");
            innerSb.Append("     , @date_21 ");
            innerSb.Append("     , @date_22 ");
            innerSb.Append("     , @date_23 ");
            innerSb.Append("     , @date_24 ");
            innerSb.Append("     , @date_25 ");
            innerSb.Append("     , @date_26 ");
            innerSb.Append("     , @date_27 ");
            innerSb.Append("     , @date_28 ");
            innerSb.Append("     , @date_29 ");
            innerSb.Append("     , @date_30 ");
            innerSb.Append("     , @date_31 ");
            innerSb.Append("     , @additional_text_01 ");
            innerSb.Append("     , @additional_text_02 ");
            innerSb.Append("     , @additional_text_03 ");
            // registered_at and updated_at are stored as bound, without the COALESCE fallback that
            // ReplaceTmpWorkingHistoryMonthly applies. A NULL stays NULL, since these columns
            // allow it.
            innerSb.Append("     , @registered_at ");
            innerSb.Append("     , @updated_at ");
            innerSb.Append(" ) ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 作婓ｨ梧夃蜉門･晈搨帷裳帶坒幃睲軎僩僥乕僽儖廳晹
        /// </summary>
        /// <param name="bIsMonthly">掱寢搨醸倰巓揤偡傞応崌茂true傪巓愙帵捠忢堦庴偽傟偵奀奜巓揤偡傞応崌偼false傪巓愙帵捠慜揔焃傪巓揤偡傞</param>
        /// <returns></returns>
        public static List<string> InitializeTmpTables(bool bIsMonthly)
        {
            List<string> returnValue = new List<string>();

            // Returns the DELETE statements in the order they should run: five when bIsMonthly is
            // false, and four when it is true, because the daily staging table is then kept.
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();

            // 夃蜉暘夋笪弴僥乕僽儖偺僨乕僞俓屻偺営旛偱棊偲偝偢嬤偔偺僯乕僘偵崌懼偨傑傑偲偟偰偍偔
            innerSb.Append(" DELETE FROM TMP_tm_company; ");
            // Each statement ends in a semicolon and is a separate list item, so each can run on
            // its own. DELETE without WHERE empties the table, and it fails if the table was never
            // created on this connection.
            returnValue.Add(innerSb.ToString());

            // Setting Length to 0 clears the builder, so each list item holds exactly one
            // statement. Without the reset, each later item would repeat every DELETE before it.
            innerSb.Length = 0;
            innerSb.Append(" DELETE FROM TMP_tm_construction; ");
            returnValue.Add(innerSb.ToString());

            innerSb.Length = 0;
            innerSb.Append(" DELETE FROM TMP_tr_construction_tree; ");
            returnValue.Add(innerSb.ToString());

            innerSb.Length = 0;
            // Passing true leaves TMP_tr_working_history and its staged daily rows untouched.
            // Passing false empties that table as well.
            if (!bIsMonthly)
            {
                innerSb.Append(" DELETE FROM TMP_tr_working_history; ");
                returnValue.Add(innerSb.ToString());
            }

            innerSb.Length = 0;
            // The monthly staging table is emptied in both modes. This reset runs even when the
            // branch above was skipped, which is harmless because Length is already 0.
            innerSb.Append(" DELETE FROM TMP_tr_working_history_monthly; ");
            returnValue.Add(innerSb.ToString());

            // The list always starts with the company, construction and construction-tree staging
            // tables, in that order.
            return returnValue;
        }

        /// <summary>
        /// Unlike the other methods, this returns the string itself rather than a list. The query
        /// reads site_id from tm_construction for one contract, branch and construction code: no
        /// row if none matches, or several if those three codes are not unique there.
        /// </summary>
        public static string GetSqlSelectTmConstructionByConstructionCode()
        {
            StringBuilder innerSb = new StringBuilder();
            innerSb.Append(" SELECT ");
            innerSb.Append("     site_id ");
            innerSb.Append(" FROM ");
            innerSb.Append("     tm_construction ");
            innerSb.Append(" WHERE ");
            innerSb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            innerSb.Append("     AND branch_code = @branchCode ");
            innerSb.Append("     AND construction_code = @constructionCode ");

            return innerSb.ToString();
        }

        /// <summary>
        /// Reads every staged construction-tree row, with the three additional texts stripped of
        /// '#013'. Its columns correspond one for one to the parameters of
        /// UpdateConstructiontreeFromTmp.
        /// </summary>
        public static List<string> SelectTmpConstructiontree()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            innerSb.Append(" SELECT ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , first_kyosai_keiyaku_name ");
            innerSb.Append("     , upper_kyosai_keiyaku_name ");
            innerSb.Append("     , own_kyosai_keiyaku_name ");
            innerSb.Append("     , remarks_to_receptor ");
            innerSb.Append("     , reference_number_01 ");
            innerSb.Append("     , reference_number_02 ");
            innerSb.Append("     , reference_number_03 ");
            // The aliases keep the cleaned columns under their original names, so a reader that
            // looks columns up by name sees the same names as in the table.
            innerSb.Append("     , REPLACE(additional_text_01,'#013','') AS additional_text_01 ");
            innerSb.Append("     , REPLACE(additional_text_02,'#013','') AS additional_text_02 ");
            innerSb.Append("     , REPLACE(additional_text_03,'#013','') AS additional_text_03 ");
            innerSb.Append("     , created_kyosai_keiyaku_code ");
            innerSb.Append("     , created_branch_code ");
            innerSb.Append("     , created_environment ");
            // registered_at and registered_user are not read, matching the update, which never
            // sets them.
            innerSb.Append("     , imported_at ");
            innerSb.Append("     , updated_at ");
            innerSb.Append("     , updated_user ");
            innerSb.Append(" FROM ");
            // With no WHERE or ORDER BY, every staged row is returned in whatever order SQLite
            // produces.
            innerSb.Append("     TMP_tr_construction_tree ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 揔焃搊榐偱巊偆廤寁擭寧偺傒傪庢摼偡傞僗僋儕僾僩
        /// </summary>
        /// <returns name="sql">廤寁擭寧偺僨乕僞暘傪庢摼偡傞僗僋儕僾僩</returns>
        public static List<string> SelectWorkingYearMonthFromTmpWorkingHistoryMonthly()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            // Returns one row per staged monthly row, not one per distinct value. Three staged
            // rows with two distinct cutoff values give three rows.
            innerSb.Append(" SELECT ");
            innerSb.Append("     working_year_month_cutoff_date ");
            innerSb.Append(" FROM ");
            innerSb.Append("     TMP_tr_working_history_monthly ");
            innerSb.Append(" ORDER BY ");
            // ORDER BY sorts the TEXT values character by character, so ascending order is
            // chronological only when every value has the same format and width.
            innerSb.Append("     working_year_month_cutoff_date ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 掱寢搨僟僀儎儕乕夃蜉梡惈偺僨乕僞庢摼僗僋儕僾僩
        /// </summary>
        /// <param name="dateList">day_01乣day_31偺婎抲偲側傞0乣31僗僩儕乕僋丒儕僗僩</param>
        /// <param name="byWorkingYearMonth">抲付倗悢暘偱僼傿儖僞偡傞応崌偼true傪巓愙偡傞偙偲</param>
        /// <returns>僟僀儎儕乕夃蜉僾儘僙僗偺DB怑嶌梡僗僋儕僾僩</returns>
        public static List<string> SelectTmpWorkingHistoryByWorkingYearMonth(List<int> dateList, bool byWorkingYearMonth)
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            // The key and name columns are always selected. Day columns follow only for the
            // entries in dateList, in list order.
            innerSb.Append(" SELECT ");
            innerSb.Append("     kyosai_keiyaku_code ");
            // These fragments have no trailing space and rely on the next fragment's leading
            // spaces to keep tokens apart.
            innerSb.Append("     , branch_code");
            innerSb.Append("     , construction_code");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            innerSb.Append("     , working_year_month ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            // The day columns appended next are the only part of the select list that changes
            // between calls. Everything before and after is fixed text.
            innerSb.Append("     , first_name ");
            // 婅傪0埨奺偵乮0乣31乯
            foreach (int i in dateList)
            {
                // 婅傪敪孮偟偨応崌偼妉海慏丄偝偢偱偖傜偮偔応崌愝掕杒巇條偵崌偣偰掲奐敪孮偵偡傞
                string casese = String.Format("     , CASE           WHEN  (date_{0:D2} = -99) THEN 0           ELSE date_{0:D2} + 0       END AS date_{0:D2} ", i, i, i);
                innerSb.Append(casese);
            }
            // The three free texts are stripped of '#013' on the way out, so values read here can
            // be bound straight into the daily update.
            innerSb.Append("     , REPLACE(additional_text_01,'#013','') AS additional_text_01 ");
            innerSb.Append("     , REPLACE(additional_text_02,'#013','') AS additional_text_02 ");
            innerSb.Append("     , REPLACE(additional_text_03,'#013','') AS additional_text_03 ");
            innerSb.Append(" FROM ");
            innerSb.Append("     TMP_tr_working_history ");

            // With true, only one month is read and @workingYearMonth must be bound. It is
            // compared with the six-character value stored by ReplaceTmpWorkingHistory, so it must
            // use that form. With false, every staged month is returned.
            if (byWorkingYearMonth)
            {
                innerSb.Append(" WHERE ");
                // The value is compared as text with =, so a bound value of a different length
                // never matches.
                innerSb.Append("     working_year_month = @workingYearMonth ");
            }

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 掱寢搨僯乕僘夃蜉梡惈偺僨乕僞庢摼僗僋儕僾僩
        /// </summary>
        /// <param name="dateList">day_01乣day_31偺婎抲偲側傞0乣31僗僩儕乕僋丒儕僗僩</param>
        /// <returns>僟僀儎儕乕夃蜉僾儘僙僗偺DB怑嶌梡僗僋儕僾僩</returns>
        public static List<string> UpdateWorkingHistoryFromTmpByWorkingYearMonth(List<int> dateList)
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            // Updates one existing daily row per execution. Day columns not in dateList keep their
            // stored values.
            innerSb.Append(" UPDATE tr_working_history SET ");
            innerSb.Append("     technician_id = @technicianId");
            innerSb.Append("     , last_name = @lastName ");
            innerSb.Append("     , first_name = @firstName ");
            // 婅傪0埨奺偵乮0乣31乯
            foreach (int i in dateList)
            {
                // For i = 3 this appends date_03_input_type = @date03InputType and date_03 =
                // @date03. The caller binds one pair of parameters per list entry, and an entry
                // outside 1 to 31 names a column that does not exist.
                string formatType = String.Format("   , date_{0:D2}_input_type = @date{1:D2}InputType ", i, i);
                string formatValue = String.Format("   , date_{0:D2} = @date{1:D2} ", i, i);
                innerSb.Append(formatType);
                // Each day adds its type before its value. Order within SET does not change the
                // result, since every assignment reads the row's values from before the update.
                innerSb.Append(formatValue);
            }
            innerSb.Append("     , additional_text_01 = @additionalText01 ");
            innerSb.Append("     , additional_text_02 = @additionalText02 ");
            innerSb.Append("     , additional_text_03 = @additionalText03 ");
            // updated_at is computed by the database at execution time, in the same fourteen-digit
            // local-time text used elsewhere. updated_user is not set by this statement.
            innerSb.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // The fifteen key columns match the existence test in InsertWorkingHistoryFromTmp, so
            // a staged row is handled either by that insert or by this update.
            innerSb.Append(" WHERE ");
            innerSb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            innerSb.Append("     AND branch_code = @branchCode ");
            innerSb.Append("     AND construction_code = @constructionCode ");
            innerSb.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            innerSb.Append("     AND first_branch_code = @firstBranchCode ");
            innerSb.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            innerSb.Append("     AND upper_branch_code = @upperBranchCode ");
            innerSb.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            innerSb.Append("     AND own_branch_code = @ownBranchCode ");
            innerSb.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            innerSb.Append("     AND receiver_branch_code = @receiverBranchCode ");
            innerSb.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            innerSb.Append("     AND reporter_branch_code = @reporterBranchCode ");
            // @workingYearMonth must use the six-character form that the staging insert stores, or
            // the row is not found.
            innerSb.Append("     AND working_year_month = @workingYearMonth ");
            innerSb.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 揔焃娭楢幚應偺揔慖僷僞乕儞庢摼僗僋儕僾僩
        /// </summary>
        public static List<string> SelectTmpWorkingHistoryMonth()
        {
            // Reads every staged monthly row with exactly the columns
            // UpdateWorkingHistoryMonthlyFromTmp binds. It does not include row_number,
            // registered_at or registered_user, which InsertWorkingHistoryMonthlyFromTmp also
            // binds.
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            innerSb.Append(" SELECT ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            // The cutoff column, together with the thirteen codes and kyosai_worker_code, gives
            // the caller all fifteen values the monthly update matches on.
            innerSb.Append("     , working_year_month_cutoff_date ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            innerSb.Append("     , first_name ");
            innerSb.Append("     , position_code ");
            innerSb.Append("     , input_type ");
            innerSb.Append("     , total_stamps ");
            innerSb.Append("     , adjustment_days ");
            innerSb.Append("     , memo ");
            innerSb.Append("     , ccus_working_history_import_flg ");
            innerSb.Append("     , api_system_item_01 ");
            innerSb.Append("     , api_system_item_02 ");
            // The free texts are stripped of '#013' on the way out. The monthly update stores them
            // as bound, so this is where the stripping happens on that path.
            innerSb.Append("     , REPLACE(additional_text_01,'#013','') AS additional_text_01 ");
            innerSb.Append("     , REPLACE(additional_text_02,'#013','') AS additional_text_02 ");
            innerSb.Append("     , REPLACE(additional_text_03,'#013','') AS additional_text_03 ");
            innerSb.Append("     , updated_at ");
            innerSb.Append("     , updated_user ");
            innerSb.Append(" FROM ");
            // All staged rows are returned, with no filter and no defined order.
            innerSb.Append("     TMP_tr_working_history_monthly ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 偄偮傒時暘乮儌僕儏乕儖偒傒扜梡乯
        /// </summary>
        public static List<string> ReplaceTmpWorkingHistoryForImportVersion2207()
        {
            // Builds the same INSERT text as ReplaceTmpWorkingHistory, so a column change in
            // TMP_tr_working_history has to be made in both methods.
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            innerSb.Append(" INSERT INTO TMP_tr_working_history( ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            innerSb.Append("     , working_year_month ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            innerSb.Append("     , first_name ");
            innerSb.Append("     , date_01 ");
            innerSb.Append("     , date_02 ");
            innerSb.Append("     , date_03 ");
            innerSb.Append("     , date_04 ");
            innerSb.Append("     , date_05 ");
            innerSb.Append("     , date_06 ");
            innerSb.Append("     , date_07 ");
            innerSb.Append("     , date_08 ");
            innerSb.Append("     , date_09 ");
            innerSb.Append("     , date_10 ");
            innerSb.Append("     , date_11 ");
            innerSb.Append("     , date_12 ");
            innerSb.Append("     , date_13 ");
            innerSb.Append("     , date_14 ");
            innerSb.Append("     , date_15 ");
            innerSb.Append("     , date_16 ");
            innerSb.Append("     , date_17 ");
            innerSb.Append("     , date_18 ");
            innerSb.Append("     , date_19 ");
            innerSb.Append("     , date_20 ");
            innerSb.Append("     , date_21 ");
            innerSb.Append("     , date_22 ");
            innerSb.Append("     , date_23 ");
            innerSb.Append("     , date_24 ");
            innerSb.Append("     , date_25 ");
            innerSb.Append("     , date_26 ");
            innerSb.Append("     , date_27 ");
            innerSb.Append("     , date_28 ");
            innerSb.Append("     , date_29 ");
            innerSb.Append("     , date_30 ");
            innerSb.Append("     , date_31 ");
            innerSb.Append("     , additional_text_01 ");
            innerSb.Append("     , additional_text_02 ");
            innerSb.Append("     , additional_text_03 ");
            innerSb.Append("     , registered_at ");
            innerSb.Append("     , updated_at ");
            innerSb.Append(" ) VALUES( ");
            innerSb.Append("     @kyosai_keiyaku_code ");
            innerSb.Append("     , @branch_code ");
            innerSb.Append("     , @construction_code ");
            innerSb.Append("     , @first_kyosai_keiyaku_code ");
            innerSb.Append("     , @first_branch_code ");
            innerSb.Append("     , @upper_kyosai_keiyaku_code ");
            innerSb.Append("     , @upper_branch_code ");
            innerSb.Append("     , @own_kyosai_keiyaku_code ");
            innerSb.Append("     , @own_branch_code ");
            innerSb.Append("     , @receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , @receiver_branch_code ");
            innerSb.Append("     , @reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , @reporter_branch_code ");
            // As in ReplaceTmpWorkingHistory, only the first six characters are kept, and a NULL
            // bound value is rejected by the NOT NULL column.
            innerSb.Append("     , SUBSTR(@working_year_month,1,6) ");
            innerSb.Append("     , @kyosai_worker_code ");
            innerSb.Append("     , @technician_id ");
            innerSb.Append("     , @last_name ");
            innerSb.Append("     , @first_name ");
            innerSb.Append("     , @date_01 ");
            innerSb.Append("     , @date_02 ");
            innerSb.Append("     , @date_03 ");
            innerSb.Append("     , @date_04 ");
            innerSb.Append("     , @date_05 ");
            innerSb.Append("     , @date_06 ");
            innerSb.Append("     , @date_07 ");
            innerSb.Append("     , @date_08 ");
            innerSb.Append("     , @date_09 ");
            innerSb.Append("     , @date_10 ");
            innerSb.Append("     , @date_11 ");
            innerSb.Append("     , @date_12 ");
            innerSb.Append("     , @date_13 ");
            innerSb.Append("     , @date_14 ");
            innerSb.Append("     , @date_15 ");
            innerSb.Append("     , @date_16 ");
            innerSb.Append("     , @date_17 ");
            innerSb.Append("     , @date_18 ");
            innerSb.Append("     , @date_19 ");
            innerSb.Append("     , @date_20 ");
            innerSb.Append("     , @date_21 ");
            innerSb.Append("     , @date_22 ");
            innerSb.Append("     , @date_23 ");
            innerSb.Append("     , @date_24 ");
            innerSb.Append("     , @date_25 ");
            innerSb.Append("     , @date_26 ");
            innerSb.Append("     , @date_27 ");
            innerSb.Append("     , @date_28 ");
            innerSb.Append("     , @date_29 ");
            innerSb.Append("     , @date_30 ");
            innerSb.Append("     , @date_31 ");
            innerSb.Append("     , @additional_text_01 ");
            innerSb.Append("     , @additional_text_02 ");
            innerSb.Append("     , @additional_text_03 ");
            // Both timestamps are stored as bound, with no current-time fallback.
            innerSb.Append("     , @registered_at ");
            innerSb.Append("     , @updated_at ");
            innerSb.Append(" ) ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Produces the same text as UpdateTmpWorkingHistoryRowNumber: each staged row's row_number
        /// becomes its rowid, rewriting all rows on every run.
        /// </summary>
        public static List<string> UpdateTmpWorkingHistoryRowNumberForImportVersion2207()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb.Append(" UPDATE TMP_tr_working_history ");
            // This has to run before InsertWorkingHistoryFromTmpForImportVersion2207, which adds
            // @maxRowNumber to the value set here.
            innerSb.Append(" SET row_number = rowid ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 偄偮傒時暘乮婅廳崬傒掱寢搨扜梡乯
        /// </summary>
        /// <returns></returns>
        public static List<string> ReplaceTmpWorkingHistoryMonthlyForImportVersion2207()
        {
            // Builds the same INSERT text as ReplaceTmpWorkingHistoryMonthly, including the
            // COALESCE time fallback, so schema changes to the monthly staging table must be made
            // in both methods.
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            innerSb.Append(" INSERT INTO TMP_tr_working_history_monthly( ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            innerSb.Append("     , working_year_month_cutoff_date ");
            innerSb.Append("     , row_number ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            innerSb.Append("     , first_name ");
            innerSb.Append("     , position_code ");
            innerSb.Append("     , input_type ");
            innerSb.Append("     , total_stamps ");
            innerSb.Append("     , adjustment_days ");
            innerSb.Append("     , memo ");
            innerSb.Append("     , ccus_working_history_import_flg ");
            innerSb.Append("     , api_system_item_01 ");
            innerSb.Append("     , api_system_item_02 ");
            innerSb.Append("     , additional_text_01 ");
            innerSb.Append("     , additional_text_02 ");
            innerSb.Append("     , additional_text_03 ");
            innerSb.Append("     , registered_at ");
            innerSb.Append("     , updated_at ");
            innerSb.Append(" ) VALUES( ");
            innerSb.Append("     @kyosai_keiyaku_code ");
            innerSb.Append("     , @branch_code ");
            innerSb.Append("     , @construction_code ");
            innerSb.Append("     , @first_kyosai_keiyaku_code ");
            innerSb.Append("     , @first_branch_code ");
            innerSb.Append("     , @upper_kyosai_keiyaku_code ");
            innerSb.Append("     , @upper_branch_code ");
            innerSb.Append("     , @own_kyosai_keiyaku_code ");
            innerSb.Append("     , @own_branch_code ");
            innerSb.Append("     , @receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , @receiver_branch_code ");
            innerSb.Append("     , @reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , @reporter_branch_code ");
            innerSb.Append("     , @working_year_month_cutoff_date ");
            // @row_number must be non-null, because the monthly staging column has no default.
            innerSb.Append("     , @row_number ");
            innerSb.Append("     , @kyosai_worker_code ");
            innerSb.Append("     , @technician_id ");
            innerSb.Append("     , @last_name ");
            innerSb.Append("     , @first_name ");
            innerSb.Append("     , @position_code ");
            innerSb.Append("     , @input_type ");
            innerSb.Append("     , @total_stamps ");
            innerSb.Append("     , @adjustment_days ");
            innerSb.Append("     , @memo ");
            innerSb.Append("     , @ccus_working_history_import_flg ");
            innerSb.Append("     , @api_system_item_01 ");
            innerSb.Append("     , @api_system_item_02 ");
            innerSb.Append("     , @additional_text_01 ");
            innerSb.Append("     , @additional_text_02 ");
            innerSb.Append("     , @additional_text_03 ");
            // A NULL @registered_at becomes the current local time as fourteen digits, and a
            // non-null value is stored unchanged.
            innerSb.Append("     , COALESCE(@registered_at,strftime('%Y%m%d%H%M%S',datetime('now','localtime'))) ");
            innerSb.Append("     , COALESCE(@updated_at,strftime('%Y%m%d%H%M%S',datetime('now','localtime'))) ");
            innerSb.Append(" ) ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Builds the same INSERT text as InsertCompanyInfoFromTmp: only companies whose two codes
        /// are not yet in tm_company are added.
        /// </summary>
        public static List<string> InsertCompanyInfoFromTmpForImportVersion2207()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            // Values fill tm_company's columns by position, since no column list is given, so both
            // company insert methods depend on the same column order.
            innerSb.Append(" INSERT INTO tm_company ");
            innerSb.Append(" SELECT ");
            innerSb.Append("     tmpc.kyosai_keiyaku_code ");
            innerSb.Append("     , tmpc.branch_code ");
            innerSb.Append("     , tmpc.corporate_number ");
            innerSb.Append("     , '1' AS data_type ");
            innerSb.Append("     , '4' AS company_type ");
            innerSb.Append("     , tmpc.kyosai_keiyaku_name ");
            innerSb.Append("     , tmpc.post_code ");
            innerSb.Append("     , tmpc.prefecture ");
            innerSb.Append("     , REPLACE(tmpc.address_1,'#013','') AS address_1 ");
            innerSb.Append("     , REPLACE(tmpc.address_2,'#013','') AS address_2 ");       // #2002
            innerSb.Append("     , REPLACE(tmpc.address_3,'#013','') AS address_3 ");       // #2002
            innerSb.Append("     , tmpc.tel ");
            innerSb.Append("     , tmpc.fax ");
            innerSb.Append("     , tmpc.contact_mail_address ");
            innerSb.Append("     , tmpc.contact_department ");
            innerSb.Append("     , tmpc.contact_position ");
            innerSb.Append("     , tmpc.contact_person_name ");
            innerSb.Append("     , tmpc.report_type ");
            innerSb.Append("     , tmpc.cutoff_date ");
            innerSb.Append("     , tmpc.cutoff_date_month_type ");
            innerSb.Append("     , tmpc.company_name_alias ");
            innerSb.Append("     , 'Y' AS record_status ");
            innerSb.Append("     , tmpc.effective_date ");
            innerSb.Append("     , tmpc.effective_date_termination ");
            innerSb.Append("     , tmpc.branch_business_code ");
            innerSb.Append("     , tmpc.ccus_company_id ");
            // The current time fills the slot that the update writes as imported_at.
            innerSb.Append("     , strftime('%Y%m%d%H%M%S',datetime('now','localtime')) ");
            innerSb.Append("     , tmpc.registered_at ");
            innerSb.Append("     , tmpc.registered_user ");
            innerSb.Append("     , tmpc.updated_at ");
            innerSb.Append("     , tmpc.updated_user ");
            innerSb.Append(" FROM TMP_tm_company tmpc ");
            innerSb.Append(" LEFT JOIN tm_company tmc ");
            innerSb.Append(" ON tmpc.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code AND ");
            innerSb.Append("    tmpc.branch_code = tmc.branch_code ");
            innerSb.Append(" WHERE ");
            innerSb.Append("     tmc.kyosai_keiyaku_code IS NULL ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Builds the same UPDATE text as UpdateCompanyInfoFromTmp: a row-value assignment from the
        /// matching staged row, limited to rows with a staged match and company_type '4'.
        /// </summary>
        public static List<string> UpdateCompanyInfoFromTmpForImportVersion2207()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            innerSb.Append(" UPDATE tm_company ");
            // As in UpdateCompanyInfoFromTmp, this list and the subquery below must keep the same
            // 27 entries in the same order.
            innerSb.Append("     SET ( ");
            innerSb.Append("      kyosai_keiyaku_code ");
            innerSb.Append("      , branch_code ");
            innerSb.Append("      , corporate_number ");
            innerSb.Append("      , data_type ");
            innerSb.Append("      , kyosai_keiyaku_name ");
            innerSb.Append("      , post_code ");
            innerSb.Append("      , prefecture ");
            innerSb.Append("      , address_1 ");
            innerSb.Append("      , address_2 ");
            innerSb.Append("      , address_3 ");
            innerSb.Append("      , tel ");
            innerSb.Append("      , fax ");
            innerSb.Append("      , contact_mail_address ");
            innerSb.Append("      , contact_department ");
            innerSb.Append("      , contact_position ");
            innerSb.Append("      , contact_person_name ");
            innerSb.Append("      , report_type ");
            innerSb.Append("      , cutoff_date ");
            innerSb.Append("      , cutoff_date_month_type ");
            innerSb.Append("      , record_status ");
            innerSb.Append("      , effective_date ");
            innerSb.Append("      , effective_date_termination ");
            innerSb.Append("      , branch_business_code ");
            innerSb.Append("      , ccus_company_id ");
            innerSb.Append("      , imported_at ");
            innerSb.Append("      , updated_at ");
            innerSb.Append("      , updated_user ");
            innerSb.Append("     ) = ( ");
            innerSb.Append("     SELECT ");
            innerSb.Append("          tmpc.kyosai_keiyaku_code ");
            innerSb.Append("          , tmpc.branch_code ");
            innerSb.Append("          , tmpc.corporate_number ");
            innerSb.Append("          , '1' AS data_type ");
            innerSb.Append("          , tmpc.kyosai_keiyaku_name ");
            innerSb.Append("          , tmpc.post_code ");
            innerSb.Append("          , tmpc.prefecture ");
            innerSb.Append("          , REPLACE(tmpc.address_1,'#013','') AS address_1 ");
            innerSb.Append("          , REPLACE(tmpc.address_2,'#013','') AS address_2 ");       // #2002
            innerSb.Append("          , REPLACE(tmpc.address_3,'#013','') AS address_3 ");       // #2002
            innerSb.Append("          , tmpc.tel ");
            innerSb.Append("          , tmpc.fax ");
            innerSb.Append("          , tmpc.contact_mail_address ");
            innerSb.Append("          , tmpc.contact_department ");
            innerSb.Append("          , tmpc.contact_position ");
            innerSb.Append("          , tmpc.contact_person_name ");
            innerSb.Append("          , tmpc.report_type ");
            innerSb.Append("          , tmpc.cutoff_date ");
            innerSb.Append("          , tmpc.cutoff_date_month_type ");
            innerSb.Append("          , 'Y' AS record_status ");
            innerSb.Append("          , tmpc.effective_date ");
            innerSb.Append("          , tmpc.effective_date_termination ");
            innerSb.Append("          , tmpc.branch_business_code ");
            innerSb.Append("          , tmpc.ccus_company_id ");
            innerSb.Append("          , tmpc.imported_at ");
            innerSb.Append("          , tmpc.updated_at ");
            innerSb.Append("          , tmpc.updated_user ");
            innerSb.Append("     FROM TMP_tm_company tmpc ");
            innerSb.Append("     WHERE ");
            innerSb.Append("         tm_company.kyosai_keiyaku_code = tmpc.kyosai_keiyaku_code ");
            innerSb.Append("         AND tm_company.branch_code = tmpc.branch_code ");
            innerSb.Append("     ) ");
            innerSb.Append(" WHERE EXISTS ");
            innerSb.Append("     ( ");
            innerSb.Append("     SELECT * FROM TMP_tm_company AS tmpc2 ");
            innerSb.Append("     WHERE ");
            innerSb.Append("         tm_company.kyosai_keiyaku_code = tmpc2.kyosai_keiyaku_code ");
            innerSb.Append("         AND tm_company.branch_code = tmpc2.branch_code ");
            innerSb.Append("     ) ");
            // Companies of any other company_type keep their values even when a staged row has the
            // same codes.
            innerSb.Append("     AND tm_company.company_type = '4' ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Builds the same INSERT text as InsertConstructiontreeFromTmp: distinct staged nodes
        /// whose nine keys are absent from tr_construction_tree.
        /// </summary>
        public static List<string> InsertConstructiontreeFromTmpForImportVersion2207()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            innerSb.Append(" INSERT INTO tr_construction_tree ");
            // DISTINCT compares all 27 selected values, so rows that differ only outside the key
            // still produce two inserts.
            innerSb.Append(" SELECT DISTINCT ");
            innerSb.Append("     tmptr.kyosai_keiyaku_code ");
            innerSb.Append("     , tmptr.branch_code ");
            innerSb.Append("     , tmptr.construction_code ");
            innerSb.Append("     , tmptr.first_kyosai_keiyaku_code ");
            innerSb.Append("     , tmptr.first_branch_code ");
            innerSb.Append("     , tmptr.upper_kyosai_keiyaku_code ");
            innerSb.Append("     , tmptr.upper_branch_code ");
            innerSb.Append("     , tmptr.own_kyosai_keiyaku_code ");
            innerSb.Append("     , tmptr.own_branch_code ");
            innerSb.Append("     , tmptr.first_kyosai_keiyaku_name ");
            innerSb.Append("     , tmptr.upper_kyosai_keiyaku_name ");
            innerSb.Append("     , tmptr.own_kyosai_keiyaku_name ");
            innerSb.Append("     , tmptr.remarks_to_receptor ");
            innerSb.Append("     , tmptr.reference_number_01 ");
            innerSb.Append("     , tmptr.reference_number_02 ");
            innerSb.Append("     , tmptr.reference_number_03 ");
            innerSb.Append("     , REPLACE(tmptr.additional_text_01,'#013','') AS additional_text_01 ");
            innerSb.Append("     , REPLACE(tmptr.additional_text_02,'#013','') AS additional_text_02 ");
            innerSb.Append("     , REPLACE(tmptr.additional_text_03,'#013','') AS additional_text_03 ");
            innerSb.Append("     , tmptr.created_kyosai_keiyaku_code ");
            innerSb.Append("     , tmptr.created_branch_code ");
            innerSb.Append("     , tmptr.created_environment ");
            innerSb.Append("     , tmptr.imported_at ");
            innerSb.Append("     , tmptr.registered_at ");
            innerSb.Append("     , tmptr.registered_user ");
            innerSb.Append("     , tmptr.updated_at ");
            innerSb.Append("     , tmptr.updated_user ");
            innerSb.Append(" FROM TMP_tr_construction_tree tmptr ");
            // The LEFT JOIN on the nine keys, together with IS NULL below, keeps only staged nodes
            // with no existing counterpart.
            innerSb.Append(" LEFT JOIN tr_construction_tree trc ");
            innerSb.Append(" ON      tmptr.kyosai_keiyaku_code = trc.kyosai_keiyaku_code AND ");
            innerSb.Append("         tmptr.branch_code = trc.branch_code AND ");
            innerSb.Append("         tmptr.construction_code = trc.construction_code AND ");
            innerSb.Append("         tmptr.first_kyosai_keiyaku_code = trc.first_kyosai_keiyaku_code AND ");
            innerSb.Append("         tmptr.first_branch_code = trc.first_branch_code AND ");
            innerSb.Append("         tmptr.upper_kyosai_keiyaku_code = trc.upper_kyosai_keiyaku_code AND ");
            innerSb.Append("         tmptr.upper_branch_code = trc.upper_branch_code AND ");
            innerSb.Append("         tmptr.own_kyosai_keiyaku_code = trc.own_kyosai_keiyaku_code AND ");
            innerSb.Append("         tmptr.own_branch_code = trc.own_branch_code ");
            innerSb.Append(" WHERE ");
            innerSb.Append("     trc.kyosai_keiyaku_code IS NULL ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Builds the same SELECT text as SelectTmpConstructiontree, whose columns supply every
        /// parameter of UpdateConstructiontreeFromTmpForImportVersion2207.
        /// </summary>
        public static List<string> SelectTmpConstructiontreeForImportVersion2207()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            innerSb.Append(" SELECT ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , first_kyosai_keiyaku_name ");
            innerSb.Append("     , upper_kyosai_keiyaku_name ");
            innerSb.Append("     , own_kyosai_keiyaku_name ");
            innerSb.Append("     , remarks_to_receptor ");
            innerSb.Append("     , reference_number_01 ");
            innerSb.Append("     , reference_number_02 ");
            innerSb.Append("     , reference_number_03 ");
            // The three free texts are stripped of the literal '#013' on the way out.
            innerSb.Append("     , REPLACE(additional_text_01,'#013','') AS additional_text_01 ");
            innerSb.Append("     , REPLACE(additional_text_02,'#013','') AS additional_text_02 ");
            innerSb.Append("     , REPLACE(additional_text_03,'#013','') AS additional_text_03 ");
            innerSb.Append("     , created_kyosai_keiyaku_code ");
            innerSb.Append("     , created_branch_code ");
            innerSb.Append("     , created_environment ");
            innerSb.Append("     , imported_at ");
            innerSb.Append("     , updated_at ");
            innerSb.Append("     , updated_user ");
            innerSb.Append(" FROM ");
            innerSb.Append("     TMP_tr_construction_tree ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Builds the same UPDATE text as UpdateConstructiontreeFromTmp: one node per execution,
        /// matched on nine keys, with the keys and registration columns left unchanged.
        /// </summary>
        public static List<string> UpdateConstructiontreeFromTmpForImportVersion2207()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            innerSb.Append(" UPDATE tr_construction_tree SET ");
            innerSb.Append("     first_kyosai_keiyaku_name = @firstKyosaiKeiyakuName ");
            innerSb.Append("     , upper_kyosai_keiyaku_name = @upperKyosaiKeiyakuName ");
            innerSb.Append("     , own_kyosai_keiyaku_name = @ownKyosaiKeiyakuName ");
            innerSb.Append("     , remarks_to_receptor = @remarksToReceptor ");
            innerSb.Append("     , reference_number_01 = @referenceNumber01 ");
            innerSb.Append("     , reference_number_02 = @referenceNumber02 ");
            innerSb.Append("     , reference_number_03 = @referenceNumber03 ");
            innerSb.Append("     , additional_text_01 = @additionalText01 ");
            innerSb.Append("     , additional_text_02 = @additionalText02 ");
            innerSb.Append("     , additional_text_03 = @additionalText03 ");
            innerSb.Append("     , created_kyosai_keiyaku_code = @createdKyosaiKeiyakuCode ");
            innerSb.Append("     , created_branch_code = @createdBranchCode ");
            innerSb.Append("     , created_environment = @createdEnvironment ");
            innerSb.Append("     , imported_at = @importedAt ");
            innerSb.Append("     , updated_at = @updatedAt ");
            innerSb.Append("     , updated_user = @updatedUser ");
            // If no row matches all nine keys, nothing changes.
            innerSb.Append(" WHERE ");
            innerSb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            innerSb.Append("     AND branch_code = @branchCode ");
            innerSb.Append("     AND construction_code = @constructionCode ");
            innerSb.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            innerSb.Append("     AND first_branch_code = @firstBranchCode ");
            innerSb.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            innerSb.Append("     AND upper_branch_code = @upperBranchCode ");
            innerSb.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            innerSb.Append("     AND own_branch_code = @ownBranchCode ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 揔焃搊榐偱巊偆廤寁擭寧偺傒傪庢摼偡傞僗僋儕僾僩
        /// </summary>
        /// <returns name="sql">廤寁擭寧偺僨乕僞暘傪庢摼偡傞僗僋儕僾僩</returns>
        public static List<string> SelectWorkingYearMonthFromTmpWorkingHistoryMonthlyForImportVersion2207()
        {
            // Builds the same SELECT text as SelectWorkingYearMonthFromTmpWorkingHistoryMonthly:
            // one row per staged monthly row, with duplicates kept.
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            innerSb.Append(" SELECT ");
            innerSb.Append("     working_year_month_cutoff_date ");
            innerSb.Append(" FROM ");
            innerSb.Append("     TMP_tr_working_history_monthly ");
            // The sort is by text, so it is chronological only for values of equal format and
            // width.
            innerSb.Append(" ORDER BY ");
            innerSb.Append("     working_year_month_cutoff_date ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 掱寢搨僟僀儎儕乕夃蜉梡惈偺僨乕僞庢摼僗僋儕僾僩
        /// </summary>
        /// <param name="dateList">day_01乣day_31偺婎抲偲側傞0乣31僗僩儕乕僋丒儕僗僩</param>
        /// <param name="byWorkingYearMonth">抲付倗悢暘偱僼傿儖僞偡傞応崌偼true傪巓愙偡傞偙偲</param>
        /// <returns>僟僀儎儕乕夃蜉僾儘僙僗偺DB怑嶌梡僗僋儕僾僩</returns>
        public static List<string> SelectTmpWorkingHistoryByWorkingYearMonthForImportVersion2207(List<int> dateList, bool byWorkingYearMonth)
        {
            // Builds the same SELECT text as SelectTmpWorkingHistoryByWorkingYearMonth, with day
            // columns taken from dateList and an optional one-month filter.
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            innerSb.Append(" SELECT ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code");
            innerSb.Append("     , construction_code");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            innerSb.Append("     , working_year_month ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            innerSb.Append("     , first_name ");
            // 婅傪0埨奺偵乮0乣31乯
            foreach (int i in dateList)
            {
                // 婅傪敪孮偟偨応崌偼妉海慏丄偝偢偱偖傜偮偔応崌愝掕杒巇條偵崌偣偰掲奐敪孮偵偡傞
                string casese = String.Format("     , CASE           WHEN  (date_{0:D2} = -99) THEN 0           ELSE date_{0:D2} + 0       END AS date_{0:D2} ", i, i, i);
                innerSb.Append(casese);
            }
            innerSb.Append("     , REPLACE(additional_text_01,'#013','') AS additional_text_01 ");
            innerSb.Append("     , REPLACE(additional_text_02,'#013','') AS additional_text_02 ");
            innerSb.Append("     , REPLACE(additional_text_03,'#013','') AS additional_text_03 ");
            innerSb.Append(" FROM ");
            innerSb.Append("     TMP_tr_working_history ");

            // With true, @workingYearMonth must be bound in the six-character form stored by the
            // staging insert.
            if (byWorkingYearMonth)
            {
                innerSb.Append(" WHERE ");
                innerSb.Append("     working_year_month = @workingYearMonth ");
            }

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 掱寢搨僟僀儎儕乕夃蜉庢昞帵僗僋儕僾僩
        /// </summary>
        /// <param name="dateList">day_01乣day_31偺婎抲偲側傞0乣31僗僩儕乕僋丒儕僗僩</param>
        /// <returns>僟僀儎儕乕夃蜉僾儘僙僗偺DB怑嶌梡僗僋儕僾僩</returns>
        public static List<string> UpdateWorkingHistoryFromTmpByWorkingYearMonthForImportVersion2207(List<int> dateList)
        {
            // Builds the same UPDATE text as UpdateWorkingHistoryFromTmpByWorkingYearMonth, with
            // one input-type and value pair per dateList entry.
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            innerSb.Append(" UPDATE tr_working_history SET ");
            innerSb.Append("     technician_id = @technicianId");
            innerSb.Append("     , last_name = @lastName ");
            innerSb.Append("     , first_name = @firstName ");
            // 婅傪0埨奺偵乮0乣31乯
            foreach (int i in dateList)
            {
                // For i = 12 this yields date_12_input_type = @date12InputType and date_12 =
                // @date12. The caller binds both parameters for every entry in the list.
                string formatType = String.Format("   , date_{0:D2}_input_type = @date{1:D2}InputType ", i, i);
                string formatValue = String.Format("   , date_{0:D2} = @date{1:D2} ", i, i);
                innerSb.Append(formatType);
                innerSb.Append(formatValue);
            }
            innerSb.Append("     , additional_text_01 = @additionalText01 ");
            innerSb.Append("     , additional_text_02 = @additionalText02 ");
            innerSb.Append("     , additional_text_03 = @additionalText03 ");
            // updated_at is set by the database at execution time, and updated_user keeps its old
            // value.
            innerSb.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            innerSb.Append(" WHERE ");
            innerSb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            innerSb.Append("     AND branch_code = @branchCode ");
            innerSb.Append("     AND construction_code = @constructionCode ");
            innerSb.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            innerSb.Append("     AND first_branch_code = @firstBranchCode ");
            innerSb.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            innerSb.Append("     AND upper_branch_code = @upperBranchCode ");
            innerSb.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            innerSb.Append("     AND own_branch_code = @ownBranchCode ");
            innerSb.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            innerSb.Append("     AND receiver_branch_code = @receiverBranchCode ");
            innerSb.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            innerSb.Append("     AND reporter_branch_code = @reporterBranchCode ");
            innerSb.Append("     AND working_year_month = @workingYearMonth ");
            innerSb.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Builds the same text as SelectMaxRowNumberFromWorkingHistory: one unnamed column with
        /// the table-wide maximum, or NULL for an empty table.
        /// </summary>
        public static List<string> SelectMaxRowNumberFromWorkingHistoryForImportVersion2207()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            innerSb.Append(" SELECT ");
            // The value feeds @maxRowNumber in InsertWorkingHistoryFromTmpForImportVersion2207,
            // which adds it to each staged row number.
            innerSb.Append("   MAX(row_number) ");
            innerSb.Append(" FROM tr_working_history ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Builds the same INSERT ... SELECT text as InsertWorkingHistoryFromTmp: staged daily rows
        /// with new keys are copied, their row numbers shifted and their day values normalized.
        /// </summary>
        public static List<string> InsertWorkingHistoryFromTmpForImportVersion2207()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            innerSb.Append(" INSERT INTO tr_working_history ");
            innerSb.Append("   ( ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            innerSb.Append("     , working_year_month ");
            innerSb.Append("     , row_number ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            innerSb.Append("     , first_name ");
            innerSb.Append("     , date_01_input_type ");
            innerSb.Append("     , date_01 ");
            innerSb.Append("     , date_02_input_type ");
            innerSb.Append("     , date_02 ");
            innerSb.Append("     , date_03_input_type ");
            innerSb.Append("     , date_03 ");
            innerSb.Append("     , date_04_input_type ");
            innerSb.Append("     , date_04 ");
            innerSb.Append("     , date_05_input_type ");
            innerSb.Append("     , date_05 ");
            innerSb.Append("     , date_06_input_type ");
            innerSb.Append("     , date_06 ");
            innerSb.Append("     , date_07_input_type ");
            innerSb.Append("     , date_07 ");
            innerSb.Append("     , date_08_input_type ");
            innerSb.Append("     , date_08 ");
            innerSb.Append("     , date_09_input_type ");
            innerSb.Append("     , date_09 ");
            innerSb.Append("     , date_10_input_type ");
            innerSb.Append("     , date_10 ");
            innerSb.Append("     , date_11_input_type ");
            innerSb.Append("     , date_11 ");
            innerSb.Append("     , date_12_input_type ");
            innerSb.Append("     , date_12 ");
            innerSb.Append("     , date_13_input_type ");
            innerSb.Append("     , date_13 ");
            innerSb.Append("     , date_14_input_type ");
            innerSb.Append("     , date_14 ");
            innerSb.Append("     , date_15_input_type ");
            innerSb.Append("     , date_15 ");
            innerSb.Append("     , date_16_input_type ");
            innerSb.Append("     , date_16 ");
            innerSb.Append("     , date_17_input_type ");
            innerSb.Append("     , date_17 ");
            innerSb.Append("     , date_18_input_type ");
            innerSb.Append("     , date_18 ");
            innerSb.Append("     , date_19_input_type ");
            innerSb.Append("     , date_19 ");
            innerSb.Append("     , date_20_input_type ");
            innerSb.Append("     , date_20 ");
            innerSb.Append("     , date_21_input_type ");
            innerSb.Append("     , date_21 ");
            innerSb.Append("     , date_22_input_type ");
            innerSb.Append("     , date_22 ");
            innerSb.Append("     , date_23_input_type ");
            innerSb.Append("     , date_23 ");
            innerSb.Append("     , date_24_input_type ");
            innerSb.Append("     , date_24 ");
            innerSb.Append("     , date_25_input_type ");
            innerSb.Append("     , date_25 ");
            innerSb.Append("     , date_26_input_type ");
            innerSb.Append("     , date_26 ");
            innerSb.Append("     , date_27_input_type ");
            innerSb.Append("     , date_27 ");
            innerSb.Append("     , date_28_input_type ");
            innerSb.Append("     , date_28 ");
            innerSb.Append("     , date_29_input_type ");
            innerSb.Append("     , date_29 ");
            innerSb.Append("     , date_30_input_type ");
            innerSb.Append("     , date_30 ");
            innerSb.Append("     , date_31_input_type ");
            innerSb.Append("     , date_31 ");
            innerSb.Append("     , additional_text_01 ");
            innerSb.Append("     , additional_text_02 ");
            innerSb.Append("     , additional_text_03 ");
            innerSb.Append("     , registered_at ");
            innerSb.Append("     , registered_user ");
            innerSb.Append("     , updated_at ");
            innerSb.Append("     , updated_user ");
            innerSb.Append("   ) ");
            innerSb.Append(" SELECT ");
            innerSb.Append("     tmp.kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.branch_code ");
            innerSb.Append("     , tmp.construction_code ");
            innerSb.Append("     , tmp.first_kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.first_branch_code ");
            innerSb.Append("     , tmp.upper_kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.upper_branch_code ");
            innerSb.Append("     , tmp.own_kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.own_branch_code ");
            innerSb.Append("     , tmp.receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.receiver_branch_code ");
            innerSb.Append("     , tmp.reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , tmp.reporter_branch_code ");
            innerSb.Append("     , tmp.working_year_month ");
            // With staged numbers 1 to 3 and an offset of 15, the stored numbers are 16 to 18. A
            // NULL offset makes them NULL.
            innerSb.Append("     , tmp.row_number + @maxRowNumber ");
            innerSb.Append("     , tmp.kyosai_worker_code ");
            innerSb.Append("     , tmp.technician_id ");
            innerSb.Append("     , tmp.last_name ");
            innerSb.Append("     , tmp.first_name ");
            // Each day's input type is the fixed text '6', the same literal
            // InsertWorkingHistoryFromTmp writes.
            innerSb.Append("     , '6' ");
            // The same conversion as in InsertWorkingHistoryFromTmp applies: -99 becomes 0,
            // numeric text becomes a number, and NULL stays NULL.
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_01 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_01 + 0 ");
            innerSb.Append("       END AS date_01 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_02 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_02 + 0 ");
            innerSb.Append("       END AS date_02 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_03 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_03 + 0 ");
            innerSb.Append("       END AS date_03 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_04 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_04 + 0 ");
            innerSb.Append("       END AS date_04 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_05 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_05 + 0 ");
            innerSb.Append("       END AS date_05 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_06 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_06 + 0 ");
            innerSb.Append("       END AS date_06 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("       WHEN  (tmp.date_07 = -99) THEN 0 ");
            innerSb.Append("       ELSE tmp.date_07 + 0 ");
            innerSb.Append("       END AS date_07 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_08 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_08 + 0 ");
            innerSb.Append("       END AS date_08 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_09 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_09 + 0 ");
            innerSb.Append("       END AS date_09 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_10 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_10 + 0 ");
            innerSb.Append("       END AS date_10 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_11 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_11 + 0 ");
            innerSb.Append("       END AS date_11 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_12 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_12 + 0 ");
            innerSb.Append("       END AS date_12 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_13 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_13 + 0 ");
            innerSb.Append("       END AS date_13 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_14 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_14 + 0 ");
            innerSb.Append("       END AS date_14 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_15 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_15 + 0 ");
            innerSb.Append("       END AS date_15 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_16 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_16 + 0 ");
            innerSb.Append("       END AS date_16 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_17 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_17 + 0 ");
            innerSb.Append("       END AS date_17 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_18 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_18 + 0 ");
            innerSb.Append("       END AS date_18 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_19 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_19 + 0 ");
            innerSb.Append("       END AS date_19 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_20 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_20 + 0 ");
            innerSb.Append("       END AS date_20 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_21 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_21 + 0 ");
            innerSb.Append("       END AS date_21 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_22 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_22 + 0 ");
            innerSb.Append("       END AS date_22 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_23 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_23 + 0 ");
            innerSb.Append("       END AS date_23 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_24 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_24 + 0 ");
            innerSb.Append("       END AS date_24 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_25 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_25 + 0 ");
            innerSb.Append("       END AS date_25 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_26 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_26 + 0 ");
            innerSb.Append("       END AS date_26 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_27 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_27 + 0 ");
            innerSb.Append("       END AS date_27 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_28 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_28 + 0 ");
            innerSb.Append("       END AS date_28 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_29 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_29 + 0 ");
            innerSb.Append("       END AS date_29 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_30 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_30 + 0 ");
            innerSb.Append("       END AS date_30 ");
            innerSb.Append("     , '6' ");
            innerSb.Append("     , CASE ");
            innerSb.Append("        WHEN  (tmp.date_31 = -99) THEN 0 ");
            innerSb.Append("        ELSE tmp.date_31 + 0 ");
            innerSb.Append("       END AS date_31 ");
            innerSb.Append("     , REPLACE(tmp.additional_text_01,'#013','') AS additional_text_01 ");
            innerSb.Append("     , REPLACE(tmp.additional_text_02,'#013','') AS additional_text_02 ");
            innerSb.Append("     , REPLACE(tmp.additional_text_03,'#013','') AS additional_text_03 ");
            innerSb.Append("     , tmp.registered_at ");
            innerSb.Append("     , tmp.registered_user ");
            innerSb.Append("     , tmp.updated_at ");
            innerSb.Append("     , tmp.updated_user ");
            innerSb.Append(" FROM TMP_tr_working_history AS tmp ");
            // Staged rows whose fifteen key columns already exist in tr_working_history are left
            // out and are not changed by this statement.
            innerSb.Append(" WHERE NOT EXISTS ( ");
            innerSb.Append("   SELECT * FROM tr_working_history AS trw ");
            innerSb.Append("   WHERE tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.branch_code = trw.branch_code ");
            innerSb.Append("     AND tmp.construction_code = trw.construction_code ");
            innerSb.Append("     AND tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.first_branch_code = trw.first_branch_code ");
            innerSb.Append("     AND tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.upper_branch_code = trw.upper_branch_code ");
            innerSb.Append("     AND tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.own_branch_code = trw.own_branch_code ");
            innerSb.Append("     AND tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.receiver_branch_code = trw.receiver_branch_code ");
            innerSb.Append("     AND tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code ");
            innerSb.Append("     AND tmp.reporter_branch_code = trw.reporter_branch_code ");
            innerSb.Append("     AND tmp.working_year_month = trw.working_year_month ");
            innerSb.Append("     AND tmp.kyosai_worker_code = trw.kyosai_worker_code ");
            innerSb.Append("   ) ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// 揔焃搊榐偱巊偆廤寁擭寧偺傒傪庢摼偡傞僗僋儕僾僩
        /// </summary>
        /// <returns name="sql">廤寁擭寧偺僨乕僞暘傪庢摼偡傞僗僋儕僾僩</returns>
        public static List<string> SelectTmpWorkingHistoryMonthForImportVersion2207()
        {
            // Builds the same SELECT text as SelectTmpWorkingHistoryMonth: all staged monthly rows
            // with the columns the monthly update binds.
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();

            innerSb = new StringBuilder();
            innerSb.Append(" SELECT ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            innerSb.Append("     , working_year_month_cutoff_date ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            innerSb.Append("     , first_name ");
            innerSb.Append("     , position_code ");
            innerSb.Append("     , input_type ");
            innerSb.Append("     , total_stamps ");
            innerSb.Append("     , adjustment_days ");
            innerSb.Append("     , memo ");
            innerSb.Append("     , ccus_working_history_import_flg ");
            innerSb.Append("     , api_system_item_01 ");
            innerSb.Append("     , api_system_item_02 ");
            innerSb.Append("     , REPLACE(additional_text_01,'#013','') AS additional_text_01 ");
            innerSb.Append("     , REPLACE(additional_text_02,'#013','') AS additional_text_02 ");
            innerSb.Append("     , REPLACE(additional_text_03,'#013','') AS additional_text_03 ");
            // updated_at and updated_user are read back. The monthly staging insert never fills
            // updated_user, so it is NULL here unless something else set it.
            innerSb.Append("     , updated_at ");
            innerSb.Append("     , updated_user ");
            innerSb.Append(" FROM ");
            innerSb.Append("     TMP_tr_working_history_monthly ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Builds the same UPDATE text as UpdateWorkingHistoryMonthlyFromTmp: one row per
        /// execution, matched on fifteen keys, with the keys and row_number unchanged.
        /// </summary>
        public static List<string> UpdateWorkingHistoryMonthlyFromTmpForImportVersion2207()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            innerSb.Append(" UPDATE tr_working_history_monthly SET ");
            innerSb.Append("     technician_id = @technicianId");
            innerSb.Append("     , last_name = @lastName ");
            innerSb.Append("     , first_name = @firstName ");
            innerSb.Append("     , position_code = @positionCode ");
            innerSb.Append("     , input_type = @inputType ");
            innerSb.Append("     , total_stamps = @totalStamps ");
            innerSb.Append("     , adjustment_days = @adjustmentDays ");
            innerSb.Append("     , memo = @memo ");
            innerSb.Append("     , ccus_working_history_import_flg = @ccusWorkingHistoryImportFlg ");
            innerSb.Append("     , api_system_item_01 = @apiSystemItem01 ");
            innerSb.Append("     , api_system_item_02 = @apiSystemItem02 ");
            innerSb.Append("     , additional_text_01 = @additionalText01 ");
            innerSb.Append("     , additional_text_02 = @additionalText02 ");
            innerSb.Append("     , additional_text_03 = @additionalText03 ");
            innerSb.Append("     , updated_at = @updatedAt ");
            innerSb.Append("     , updated_user = @updatedUser ");
            // If no row has all fifteen key values, nothing changes and no row is inserted.
            innerSb.Append(" WHERE ");
            innerSb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            innerSb.Append("     AND branch_code = @branchCode ");
            innerSb.Append("     AND construction_code = @constructionCode ");
            innerSb.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            innerSb.Append("     AND first_branch_code = @firstBranchCode ");
            innerSb.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            innerSb.Append("     AND upper_branch_code = @upperBranchCode ");
            innerSb.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            innerSb.Append("     AND own_branch_code = @ownBranchCode ");
            innerSb.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            innerSb.Append("     AND receiver_branch_code = @receiverBranchCode ");
            innerSb.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            innerSb.Append("     AND reporter_branch_code = @reporterBranchCode ");
            innerSb.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            innerSb.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Builds the same text as SelectMaxRowNumberFromWorkingHistoryMonthly: the highest
        /// row_number for one node and cutoff date across all workers, or NULL.
        /// </summary>
        public static List<string> SelectMaxRowNumberFromWorkingHistoryMonthlyForImportVersion2207()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            innerSb.Append(" SELECT ");
            innerSb.Append("     MAX(row_number) AS row_number ");
            innerSb.Append(" FROM tr_working_history_monthly ");
            // The alias repeats the table name, so the unqualified columns in WHERE still refer to
            // this table.
            innerSb.Append("     tr_working_history_monthly ");
            innerSb.Append(" WHERE ");
            innerSb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            innerSb.Append("     AND branch_code = @branchCode ");
            innerSb.Append("     AND construction_code = @constructionCode ");
            innerSb.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            innerSb.Append("     AND first_branch_code = @firstBranchCode ");
            innerSb.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            innerSb.Append("     AND upper_branch_code = @upperBranchCode ");
            innerSb.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            innerSb.Append("     AND own_branch_code = @ownBranchCode ");
            innerSb.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");

            sql.Add(innerSb.ToString());

            return sql;
        }

        /// <summary>
        /// Builds the same INSERT text as InsertWorkingHistoryMonthlyFromTmp: one row per execution
        /// from camelCase parameters, with no existence check in the statement.
        /// </summary>
        public static List<string> InsertWorkingHistoryMonthlyFromTmpForImportVersion2207()
        {
            List<string> sql = new List<string>();
            StringBuilder innerSb = new StringBuilder();
            innerSb = new StringBuilder();
            innerSb.Append(" INSERT INTO tr_working_history_monthly ( ");
            innerSb.Append("     kyosai_keiyaku_code ");
            innerSb.Append("     , branch_code ");
            innerSb.Append("     , construction_code ");
            innerSb.Append("     , first_kyosai_keiyaku_code ");
            innerSb.Append("     , first_branch_code ");
            innerSb.Append("     , upper_kyosai_keiyaku_code ");
            innerSb.Append("     , upper_branch_code ");
            innerSb.Append("     , own_kyosai_keiyaku_code ");
            innerSb.Append("     , own_branch_code ");
            innerSb.Append("     , receiver_kyosai_keiyaku_code ");
            innerSb.Append("     , receiver_branch_code ");
            innerSb.Append("     , reporter_kyosai_keiyaku_code ");
            innerSb.Append("     , reporter_branch_code ");
            innerSb.Append("     , working_year_month_cutoff_date ");
            innerSb.Append("     , row_number ");
            innerSb.Append("     , kyosai_worker_code ");
            innerSb.Append("     , technician_id ");
            innerSb.Append("     , last_name ");
            innerSb.Append("     , first_name ");
            innerSb.Append("     , position_code ");
            innerSb.Append("     , input_type ");
            innerSb.Append("     , total_stamps ");
            innerSb.Append("     , adjustment_days ");
            innerSb.Append("     , memo ");
            innerSb.Append("     , ccus_working_history_import_flg ");
            innerSb.Append("     , api_system_item_01 ");
            innerSb.Append("     , api_system_item_02 ");
            innerSb.Append("     , additional_text_01 ");
            innerSb.Append("     , additional_text_02 ");
            innerSb.Append("     , additional_text_03 ");
            innerSb.Append("     , registered_at ");
            innerSb.Append("     , registered_user ");
            innerSb.Append("     , updated_at ");
            innerSb.Append("     , updated_user ");
            // There are 34 placeholders, matched to the 34 columns by position. Every one must be
            // bound, and a NULL for a NOT NULL column of tr_working_history_monthly is rejected.
            innerSb.Append(" ) VALUES ( ");
            innerSb.Append("     @kyosaiKeiyakuCode ");
            innerSb.Append("     , @branchCode ");
            innerSb.Append("     , @constructionCode ");
            innerSb.Append("     , @firstKyosaiKeiyakuCode ");
            innerSb.Append("     , @firstBranchCode ");
            innerSb.Append("     , @upperKyosaiKeiyakuCode ");
            innerSb.Append("     , @upperBranchCode ");
            innerSb.Append("     , @ownKyosaiKeiyakuCode ");
            innerSb.Append("     , @ownBranchCode ");
            innerSb.Append("     , @receiverKyosaiKeiyakuCode ");
            innerSb.Append("     , @receiverBranchCode ");
            innerSb.Append("     , @reporterKyosaiKeiyakuCode ");
            innerSb.Append("     , @reporterBranchCode ");
            innerSb.Append("     , @workingYearMonthCutoffDate ");
            innerSb.Append("     , @rowNumber ");
            innerSb.Append("     , @kyosaiWorkerCode ");
            innerSb.Append("     , @technicianId ");
            innerSb.Append("     , @lastName ");
            innerSb.Append("     , @firstName ");
            innerSb.Append("     , @positionCode ");
            innerSb.Append("     , @inputType ");
            innerSb.Append("     , @totalStamps ");
            innerSb.Append("     , @adjustmentDays ");
            innerSb.Append("     , @memo ");
            innerSb.Append("     , @ccusWorkingHistoryImportFlg ");
            innerSb.Append("     , @apiSystemItem01 ");
            innerSb.Append("     , @apiSystemItem02 ");
            innerSb.Append("     , @additionalText01 ");
            innerSb.Append("     , @additionalText02 ");
            innerSb.Append("     , @additionalText03 ");
            // The registration values are stored as bound, and the statement computes no
            // current-time fallback.
            innerSb.Append("     , @registeredAt ");
            innerSb.Append("     , @registeredUser ");
            innerSb.Append("     , @updatedAt ");
            innerSb.Append("     , @updatedUser ");
            innerSb.Append(" ) ");

            sql.Add(innerSb.ToString());

            return sql;
        }
    }
}
