using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// 指定データ形式CSV取込時に使用するSQL
    /// </summary>
    class GetDesignatedFormatCsvSql
    {
        #region 作業実績管理(tr_working_history)
        /// <summary>
        /// 作業員作業時間集計表(月gr)の一時テーブルを作成し、内容を削除する
        /// </summary>
        /// <returns>SQL文の配列</returns>
        public static List<string> CreateTmpWorkingHistoryMonthly()
        {
            // Returns two statements that are meant to run in list order on one connection. The
            // CREATE makes the temporary table only if it is absent, and the DELETE then empties
            // it, so a second import on the same connection starts with no rows from the first. If
            // the statements were run on different connections, the DELETE and every later
            // statement would not find the table.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            // The table declares no primary key and no unique constraint, so rows that repeat
            // every key column can sit side by side. A REPLACE INTO aimed at this table therefore
            // never meets a conflict and acts as a plain insert. Repeated worker rows are caught
            // only by the cnt9 count in GetSqlRelationCheckFormat4.
            sb.Append(" CREATE TEMPORARY TABLE IF NOT EXISTS TMP_tr_working_history_monthly ( ");
            // The thirteen code columns, together with the cutoff-date column and row_number
            // further down, are NOT NULL. An insert whose value for any of them is null fails with
            // a constraint error instead of storing a partial row.
            sb.Append("     kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,branch_code TEXT not null ");
            sb.Append("    ,construction_code TEXT not null ");
            sb.Append("    ,first_kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,first_branch_code TEXT not null ");
            sb.Append("    ,upper_kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,upper_branch_code TEXT not null ");
            sb.Append("    ,own_kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,own_branch_code TEXT not null ");
            sb.Append("    ,receiver_kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,receiver_branch_code TEXT not null ");
            sb.Append("    ,reporter_kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,reporter_branch_code TEXT not null ");
            sb.Append("    ,working_year_month_cutoff_date TEXT not null ");
            // row_number has no default here, unlike the daily table, so every insert must give it
            // a value. ReplaceTmpWorkingHistoryMonthly binds @row_number for it, and
            // RegistTmpWorkingHistoryMonthlyFromTmpWorkingHistory copies it from the daily table,
            // where a default of 1 keeps it from being null.
            sb.Append("    ,row_number INTEGER not null ");
            sb.Append("    ,kyosai_worker_code TEXT ");
            sb.Append("    ,last_name TEXT ");
            sb.Append("    ,first_name TEXT ");
            sb.Append("    ,technician_id TEXT ");
            sb.Append("    ,input_type TEXT ");
            sb.Append("    ,total_stamps INTEGER ");
            sb.Append("    ,additional_text_01 TEXT ");
            sb.Append("    ,additional_text_02 TEXT ");
            sb.Append("    ,additional_text_03 TEXT ");
            sb.Append("    ,registered_at TEXT ");
            sb.Append("    ,registered_user TEXT ");
            sb.Append("    ,updated_at TEXT ");
            sb.Append("    ,updated_user TEXT ");
            sb.Append("    );");
            listSql.Add(sb.ToString());

            // 一時テーブルの内容を削除
            sb.Length = 0;
            // Setting Length to 0 empties the builder before it is reused. Without that step the
            // DELETE text would be appended to the CREATE text, and the second list entry would
            // hold both statements.
            sb.Append(" DELETE FROM TMP_tr_working_history_monthly ");
            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 作業員日次工数報告の一時テーブルを作成し、内容を削除する
        /// </summary>
        /// <returns>SQL文の配列</returns>
        public static List<string> CreateTmpWorkingHistory()
        {
            // Follows the same create-then-empty pattern as CreateTmpWorkingHistoryMonthly, this
            // time for the daily layout. The caller must run both returned statements, in order,
            // on the connection used by the later daily statements.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" CREATE TEMPORARY TABLE IF NOT EXISTS TMP_tr_working_history ( ");
            sb.Append("     kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,branch_code TEXT not null ");
            sb.Append("    ,construction_code TEXT not null ");
            sb.Append("    ,first_kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,first_branch_code TEXT not null ");
            sb.Append("    ,upper_kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,upper_branch_code TEXT not null ");
            sb.Append("    ,own_kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,own_branch_code TEXT not null ");
            sb.Append("    ,receiver_kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,receiver_branch_code TEXT not null ");
            sb.Append("    ,reporter_kyosai_keiyaku_code TEXT not null ");
            sb.Append("    ,reporter_branch_code TEXT not null ");
            // The staged working_year_month is kept exactly as given. Comparisons against stored
            // rows take SUBSTR(..., 1, 6) of it, so this column may hold a longer value such as
            // YYYYMMDD while the stored table holds YYYYMM.
            sb.Append("    ,working_year_month TEXT not null ");
            // The default of 1 applies to every row written by ReplaceTmpWorkingHistory, because
            // that insert leaves row_number out. Staged daily rows therefore all carry row_number
            // 1 unless some other statement sets the column.
            sb.Append("    ,row_number INTEGER default 1 not null ");
            sb.Append("    ,kyosai_worker_code TEXT ");
            sb.Append("    ,technician_id TEXT ");
            sb.Append("    ,last_name TEXT ");
            sb.Append("    ,first_name TEXT ");
            // Each day has an input-type column and a value column. The staging insert fills only
            // the values and leaves every date_NN_input_type NULL. The statements that write the
            // stored table put the literal '6' into the input types and do not read these staged
            // ones.
            sb.Append("    ,date_01_input_type TEXT ");
            sb.Append("    ,date_01 INTEGER ");
            sb.Append("    ,date_02_input_type TEXT ");
            sb.Append("    ,date_02 INTEGER ");
            sb.Append("    ,date_03_input_type TEXT ");
            sb.Append("    ,date_03 INTEGER ");
            sb.Append("    ,date_04_input_type TEXT ");
            sb.Append("    ,date_04 INTEGER ");
            sb.Append("    ,date_05_input_type TEXT ");
            sb.Append("    ,date_05 INTEGER ");
            sb.Append("    ,date_06_input_type TEXT ");
            sb.Append("    ,date_06 INTEGER ");
            sb.Append("    ,date_07_input_type TEXT ");
            sb.Append("    ,date_07 INTEGER ");
            sb.Append("    ,date_08_input_type TEXT ");
            sb.Append("    ,date_08 INTEGER ");
            sb.Append("    ,date_09_input_type TEXT ");
            sb.Append("    ,date_09 INTEGER ");
            sb.Append("    ,date_10_input_type TEXT ");
            sb.Append("    ,date_10 INTEGER ");
            sb.Append("    ,date_11_input_type TEXT ");
            sb.Append("    ,date_11 INTEGER ");
            sb.Append("    ,date_12_input_type TEXT ");
            sb.Append("    ,date_12 INTEGER ");
            sb.Append("    ,date_13_input_type TEXT ");
            sb.Append("    ,date_13 INTEGER ");
            sb.Append("    ,date_14_input_type TEXT ");
            sb.Append("    ,date_14 INTEGER ");
            sb.Append("    ,date_15_input_type TEXT ");
            sb.Append("    ,date_15 INTEGER ");
            sb.Append("    ,date_16_input_type TEXT ");
            sb.Append("    ,date_16 INTEGER ");
            sb.Append("    ,date_17_input_type TEXT ");
            sb.Append("    ,date_17 INTEGER ");
            sb.Append("    ,date_18_input_type TEXT ");
            sb.Append("    ,date_18 INTEGER ");
            sb.Append("    ,date_19_input_type TEXT ");
            sb.Append("    ,date_19 INTEGER ");
            sb.Append("    ,date_20_input_type TEXT ");
            sb.Append("    ,date_20 INTEGER ");
            sb.Append("    ,date_21_input_type TEXT ");
            sb.Append("    ,date_21 INTEGER ");
            sb.Append("    ,date_22_input_type TEXT ");
            sb.Append("    ,date_22 INTEGER ");
            sb.Append("    ,date_23_input_type TEXT ");
            sb.Append("    ,date_23 INTEGER ");
            sb.Append("    ,date_24_input_type TEXT ");
            sb.Append("    ,date_24 INTEGER ");
            sb.Append("    ,date_25_input_type TEXT ");
            sb.Append("    ,date_25 INTEGER ");
            sb.Append("    ,date_26_input_type TEXT ");
            sb.Append("    ,date_26 INTEGER ");
            sb.Append("    ,date_27_input_type TEXT ");
            sb.Append("    ,date_27 INTEGER ");
            sb.Append("    ,date_28_input_type TEXT ");
            sb.Append("    ,date_28 INTEGER ");
            sb.Append("    ,date_29_input_type TEXT ");
            sb.Append("    ,date_29 INTEGER ");
            sb.Append("    ,date_30_input_type TEXT ");
            sb.Append("    ,date_30 INTEGER ");
            sb.Append("    ,date_31_input_type TEXT ");
            sb.Append("    ,date_31 INTEGER ");
            sb.Append("    ,additional_text_01 TEXT ");
            sb.Append("    ,additional_text_02 TEXT ");
            sb.Append("    ,additional_text_03 TEXT ");
            sb.Append("    ,registered_at TEXT ");
            sb.Append("    ,registered_user TEXT ");
            sb.Append("    ,updated_at TEXT ");
            sb.Append("    ,updated_user TEXT ");
            sb.Append("    );");
            listSql.Add(sb.ToString());

            // 一時テーブルの内容を削除
            sb.Length = 0;
            // The table is emptied because CREATE ... IF NOT EXISTS keeps any rows left on the
            // connection from an earlier run. Without this step, old rows would be counted, merged
            // and registered again.
            sb.Append(" DELETE FROM TMP_tr_working_history ");
            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 作業員日次工数報告の登録処理
        /// 作業員日次工数報告を作業実績管理に作成する
        /// </summary>
        /// <returns>SQL文の配列</returns>
        public static List<string> ReplaceTmpWorkingHistory()
        {
            // Returns an insert followed by a name update. Both use the same parameter names, so
            // one set of bound values can serve both statements, and they must run in that order
            // because the update looks for the row the insert has just added.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            // 作業実績管理に登録
            sb.Append(" INSERT INTO TMP_tr_working_history( ");
            // row_number, technician_id, the input types, the additional texts and the user
            // columns are left out of this insert. They take the table defaults, which is 1 for
            // row_number and NULL for the rest.
            sb.Append("    kyosai_keiyaku_code");
            sb.Append("    ,branch_code");
            sb.Append("    ,construction_code");
            sb.Append("    ,first_kyosai_keiyaku_code");
            sb.Append("    ,first_branch_code");
            sb.Append("    ,upper_kyosai_keiyaku_code");
            sb.Append("    ,upper_branch_code");
            sb.Append("    ,own_kyosai_keiyaku_code");
            sb.Append("    ,own_branch_code");
            sb.Append("    ,receiver_kyosai_keiyaku_code");
            sb.Append("    ,receiver_branch_code");
            sb.Append("    ,reporter_kyosai_keiyaku_code");
            sb.Append("    ,reporter_branch_code");
            sb.Append("    ,working_year_month");
            sb.Append("    ,kyosai_worker_code");
            sb.Append("    ,last_name");
            sb.Append("    ,first_name");
            // All thirty-one day values come from parameters. A day bound as NULL stays NULL, and
            // RegistTmpWorkingHistoryMonthlyFromTmpWorkingHistory adds the days with +, so one
            // NULL day gives that row a NULL total_stamps.
            sb.Append("    ,date_01");
            sb.Append("    ,date_02");
            sb.Append("    ,date_03");
            sb.Append("    ,date_04");
            sb.Append("    ,date_05");
            sb.Append("    ,date_06");
            sb.Append("    ,date_07");
            sb.Append("    ,date_08");
            sb.Append("    ,date_09");
            sb.Append("    ,date_10");
            sb.Append("    ,date_11");
            sb.Append("    ,date_12");
            sb.Append("    ,date_13");
            sb.Append("    ,date_14");
            sb.Append("    ,date_15");
            sb.Append("    ,date_16");
            sb.Append("    ,date_17");
            sb.Append("    ,date_18");
            sb.Append("    ,date_19");
            sb.Append("    ,date_20");
            sb.Append("    ,date_21");
            sb.Append("    ,date_22");
            sb.Append("    ,date_23");
            sb.Append("    ,date_24");
            sb.Append("    ,date_25");
            sb.Append("    ,date_26");
            sb.Append("    ,date_27");
            sb.Append("    ,date_28");
            sb.Append("    ,date_29");
            sb.Append("    ,date_30");
            sb.Append("    ,date_31");
            sb.Append("    ,registered_at");
            sb.Append("    ,updated_at");
            sb.Append(" ) VALUES(");
            // Values are matched to the column list by position. The list above has fifty columns
            // and this one has fifty parameters, and adding a column to one list without the other
            // shifts every later value into the wrong column.
            sb.Append("    @kyosai_keiyaku_code");
            sb.Append("    ,@branch_code");
            sb.Append("    ,@construction_code");
            sb.Append("    ,@first_kyosai_keiyaku_code");
            sb.Append("    ,@first_branch_code");
            sb.Append("    ,@upper_kyosai_keiyaku_code");
            sb.Append("    ,@upper_branch_code");
            sb.Append("    ,@own_kyosai_keiyaku_code");
            sb.Append("    ,@own_branch_code");
            sb.Append("    ,@receiver_kyosai_keiyaku_code");
            sb.Append("    ,@receiver_branch_code");
            sb.Append("    ,@reporter_kyosai_keiyaku_code");
            sb.Append("    ,@reporter_branch_code");
            sb.Append("    ,@working_year_month");
            sb.Append("    ,@kyosai_worker_code");
            sb.Append("    ,@last_name");
            sb.Append("    ,@first_name");
            sb.Append("    ,@date_01");
            sb.Append("    ,@date_02");
            sb.Append("    ,@date_03");
            sb.Append("    ,@date_04");
            sb.Append("    ,@date_05");
            sb.Append("    ,@date_06");
            sb.Append("    ,@date_07");
            sb.Append("    ,@date_08");
            sb.Append("    ,@date_09");
            sb.Append("    ,@date_10");
            sb.Append("    ,@date_11");
            sb.Append("    ,@date_12");
            sb.Append("    ,@date_13");
            sb.Append("    ,@date_14");
            sb.Append("    ,@date_15");
            sb.Append("    ,@date_16");
            sb.Append("    ,@date_17");
            sb.Append("    ,@date_18");
            sb.Append("    ,@date_19");
            sb.Append("    ,@date_20");
            sb.Append("    ,@date_21");
            sb.Append("    ,@date_22");
            sb.Append("    ,@date_23");
            sb.Append("    ,@date_24");
            sb.Append("    ,@date_25");
            sb.Append("    ,@date_26");
            sb.Append("    ,@date_27");
            sb.Append("    ,@date_28");
            sb.Append("    ,@date_29");
            sb.Append("    ,@date_30");
            sb.Append("    ,@date_31");
            sb.Append("    ,@registered_at");
            sb.Append("    ,@updated_at");
            sb.Append(" );");
            listSql.Add(sb.ToString());

            // 作業員の姓と名を更新
            sb.Length = 0;
            // The names written by the insert are replaced with those held in tm_worker. When
            // tm_worker has no matching row, the subquery returns no row and SQLite sets both
            // names to NULL, overwriting the names that were just inserted.
            sb.Append(" UPDATE TMP_tr_working_history ");
            sb.Append(" SET (");
            sb.Append("      last_name");
            sb.Append("     ,first_name");
            sb.Append(" ) = (");
            sb.Append("   SELECT ");
            sb.Append("      tmw.last_name AS last_name");
            sb.Append("     ,tmw.first_name AS first_name");
            // Workers are looked up under @own_kyosai_keiyaku_code rather than the main contract
            // code, so tm_worker is keyed by the own company together with the worker code.
            sb.Append("   FROM tm_worker tmw");
            sb.Append("   WHERE");
            sb.Append("         tmw.kyosai_keiyaku_code = @own_kyosai_keiyaku_code ");
            sb.Append("     AND tmw.kyosai_worker_code = @kyosai_worker_code ");
            sb.Append(" )");
            // The WHERE clause leaves out the receiver and reporter codes and the month. One
            // execution therefore updates every staged row for this worker under the first nine
            // codes, including rows for other months.
            sb.Append(" WHERE");
            sb.Append("       kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sb.Append("   AND branch_code = @branch_code");
            sb.Append("   AND construction_code = @construction_code");
            sb.Append("   AND first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code");
            sb.Append("   AND first_branch_code = @first_branch_code");
            sb.Append("   AND upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code");
            sb.Append("   AND upper_branch_code = @upper_branch_code");
            sb.Append("   AND own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code");
            sb.Append("   AND own_branch_code = @own_branch_code");
            sb.Append("   AND kyosai_worker_code = @kyosai_worker_code ");
            sb.Append(" ;");
            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 作業員作業時間集計表(月gr)の登録処理
        /// 作業員作業時間集計表(月gr)を作業実績管理に作成する
        /// </summary>
        /// <returns>SQL文の配列</returns>
        public static List<string> ReplaceTmpWorkingHistoryMonthly()
        {
            // Returns the monthly counterpart of ReplaceTmpWorkingHistory: an insert from
            // parameters, then a name refresh from tm_worker that uses the same parameter names.
            // The two statements must run in this order.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO TMP_tr_working_history_monthly( ");
            // technician_id, the three additional texts and both user columns are left out, so
            // they stay NULL in the staged row. row_number must be bound, because the monthly
            // table gives it no default.
            sb.Append("    kyosai_keiyaku_code");
            sb.Append("    ,branch_code");
            sb.Append("    ,construction_code");
            sb.Append("    ,first_kyosai_keiyaku_code");
            sb.Append("    ,first_branch_code");
            sb.Append("    ,upper_kyosai_keiyaku_code");
            sb.Append("    ,upper_branch_code");
            sb.Append("    ,own_kyosai_keiyaku_code");
            sb.Append("    ,own_branch_code");
            sb.Append("    ,receiver_kyosai_keiyaku_code");
            sb.Append("    ,receiver_branch_code");
            sb.Append("    ,reporter_kyosai_keiyaku_code");
            sb.Append("    ,reporter_branch_code");
            sb.Append("    ,kyosai_worker_code");
            sb.Append("    ,last_name");
            sb.Append("    ,first_name");
            sb.Append("    ,working_year_month_cutoff_date");
            sb.Append("    ,total_stamps");
            sb.Append("    ,input_type");
            sb.Append("    ,row_number");
            sb.Append("    ,registered_at");
            sb.Append("    ,updated_at");
            sb.Append(" ) VALUES(");
            sb.Append("    @kyosai_keiyaku_code");
            sb.Append("    ,@branch_code");
            sb.Append("    ,@construction_code");
            sb.Append("    ,@first_kyosai_keiyaku_code");
            sb.Append("    ,@first_branch_code");
            sb.Append("    ,@upper_kyosai_keiyaku_code");
            sb.Append("    ,@upper_branch_code");
            sb.Append("    ,@own_kyosai_keiyaku_code");
            sb.Append("    ,@own_branch_code");
            sb.Append("    ,@receiver_kyosai_keiyaku_code");
            sb.Append("    ,@receiver_branch_code");
            sb.Append("    ,@reporter_kyosai_keiyaku_code");
            sb.Append("    ,@reporter_branch_code");
            sb.Append("    ,@kyosai_worker_code");
            sb.Append("    ,@last_name");
            sb.Append("    ,@first_name");
            sb.Append("    ,@working_year_month_cutoff_date");
            sb.Append("    ,@total_stamps");
            sb.Append("    ,@input_type");
            sb.Append("    ,@row_number");
            sb.Append("   ,@registered_at");
            sb.Append("   ,@updated_at");
            sb.Append(" );");
            listSql.Add(sb.ToString());

            // 作業員の姓と名を更新
            sb.Length = 0;
            // The name refresh works the same way as in the daily version. Names become NULL when
            // tm_worker has no row for this own contract code and worker code. The update reaches
            // every staged monthly row for the worker under the first nine codes, whatever the
            // cutoff date.
            sb.Append(" UPDATE TMP_tr_working_history_monthly");
            sb.Append(" SET (");
            sb.Append("    last_name");
            sb.Append("   ,first_name");
            sb.Append(" ) = (");
            sb.Append("   SELECT ");
            sb.Append("      tmw.last_name AS last_name");
            sb.Append("     ,tmw.first_name AS first_name");
            sb.Append("   FROM tm_worker tmw");
            sb.Append("   WHERE");
            sb.Append("         tmw.kyosai_keiyaku_code = @own_kyosai_keiyaku_code ");
            sb.Append("     AND tmw.kyosai_worker_code = @kyosai_worker_code ");
            sb.Append(" )");
            sb.Append(" WHERE");
            sb.Append("       kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sb.Append("   AND branch_code = @branch_code");
            sb.Append("   AND construction_code = @construction_code");
            sb.Append("   AND first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code");
            sb.Append("   AND first_branch_code = @first_branch_code");
            sb.Append("   AND upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code");
            sb.Append("   AND upper_branch_code = @upper_branch_code");
            sb.Append("   AND own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code");
            sb.Append("   AND own_branch_code = @own_branch_code");
            sb.Append("   AND kyosai_worker_code = @kyosai_worker_code ");
            sb.Append(" ;");
            listSql.Add(sb.ToString());


            return listSql;
        }

        /// <summary>
        /// 一時テーブルと一致する作業員作業時間集計表(月gr)の最大登録・更新日時を取得する
        /// </summary>
        /// <returns>SQL文の配列</returns>
        public static List<string> SelectMaxUpdateFromTemporaryInfo4()
        {
            // Finds the latest registered_at or updated_at among stored monthly rows that match
            // any staged row on the thirteen codes, the worker code and the cutoff date. The
            // result is a single row with one column, max_date.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT");
            // The outer MAX picks the larger of the two inner results. MAX ignores NULL, so when
            // only one of the two timestamps is set for the matched rows, that one is returned.
            sb.Append("     MAX(max_date) AS max_date");
            sb.Append(" FROM (");
            sb.Append("     SELECT");
            // These are text columns, so MAX compares them as strings. The result is the latest
            // time only if every stored value uses one fixed-width format that sorts in time
            // order.
            sb.Append("         MAX(registered_at) AS max_date");
            sb.Append("     FROM tr_working_history_monthly trw");
            // EXISTS tests each stored row once, however many staged rows match it, so several
            // matching staged rows cannot repeat a stored row. When no stored row matches, both
            // inner MAX values and the final result are NULL.
            sb.Append("     WHERE EXISTS (");
            sb.Append("         SELECT *");
            sb.Append("         FROM TMP_tr_working_history_monthly tmp");
            sb.Append("         WHERE");
            sb.Append("             tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code AND");
            sb.Append("             tmp.branch_code = trw.branch_code AND");
            sb.Append("             tmp.construction_code = trw.construction_code AND");
            sb.Append("             tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code AND");
            sb.Append("             tmp.first_branch_code = trw.first_branch_code AND");
            sb.Append("             tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code AND");
            sb.Append("             tmp.upper_branch_code = trw.upper_branch_code AND");
            sb.Append("             tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code AND");
            sb.Append("             tmp.own_branch_code = trw.own_branch_code AND");
            sb.Append("             tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code AND");
            sb.Append("             tmp.receiver_branch_code = trw.receiver_branch_code AND");
            sb.Append("             tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code AND");
            sb.Append("             tmp.reporter_branch_code = trw.reporter_branch_code AND");
            sb.Append("             tmp.kyosai_worker_code = trw.kyosai_worker_code AND");
            sb.Append("             tmp.working_year_month_cutoff_date = trw.working_year_month_cutoff_date");
            sb.Append("     )");
            // UNION ALL keeps both single-row results even when they are equal, which is all the
            // outer MAX needs. The statement always returns exactly one row, because every level
            // is an aggregate without GROUP BY.
            sb.Append("     UNION ALL SELECT");
            sb.Append("         MAX(updated_at) AS max_date");
            sb.Append("     FROM tr_working_history_monthly trw");
            sb.Append("     WHERE EXISTS (");
            sb.Append("         SELECT *");
            sb.Append("         FROM TMP_tr_working_history_monthly tmp");
            sb.Append("         WHERE");
            sb.Append("             tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code AND");
            sb.Append("             tmp.branch_code = trw.branch_code AND");
            sb.Append("             tmp.construction_code = trw.construction_code AND");
            sb.Append("             tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code AND");
            sb.Append("             tmp.first_branch_code = trw.first_branch_code AND");
            sb.Append("             tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code AND");
            sb.Append("             tmp.upper_branch_code = trw.upper_branch_code AND");
            sb.Append("             tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code AND");
            sb.Append("             tmp.own_branch_code = trw.own_branch_code AND");
            sb.Append("             tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code AND");
            sb.Append("             tmp.receiver_branch_code = trw.receiver_branch_code AND");
            sb.Append("             tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code AND");
            sb.Append("             tmp.reporter_branch_code = trw.reporter_branch_code AND");
            sb.Append("             tmp.kyosai_worker_code = trw.kyosai_worker_code AND");
            sb.Append("             tmp.working_year_month_cutoff_date = trw.working_year_month_cutoff_date");
            sb.Append("     )");
            sb.Append(" )");
            sb.Append(";");
            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 一時テーブルと一致する作業員日次工数報告の最大登録・更新日時を取得する
        /// </summary>
        /// <returns>SQL文の配列</returns>
        public static List<string> SelectMaxUpdateFromTemporaryInfo5()
        {
            // Same latest-timestamp query as SelectMaxUpdateFromTemporaryInfo4, but run against
            // the daily tables. The month is matched by prefix rather than by equality.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT");
            sb.Append("     MAX(max_date) AS max_date");
            sb.Append(" FROM (");
            sb.Append("     SELECT");
            sb.Append("         MAX(registered_at) AS max_date");
            sb.Append("     FROM tr_working_history trw");
            sb.Append("     WHERE EXISTS (");
            sb.Append("         SELECT *");
            sb.Append("         FROM TMP_tr_working_history tmp");
            sb.Append("         WHERE");
            sb.Append("             tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code AND");
            sb.Append("             tmp.branch_code = trw.branch_code AND");
            sb.Append("             tmp.construction_code = trw.construction_code AND");
            sb.Append("             tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code AND");
            sb.Append("             tmp.first_branch_code = trw.first_branch_code AND");
            sb.Append("             tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code AND");
            sb.Append("             tmp.upper_branch_code = trw.upper_branch_code AND");
            sb.Append("             tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code AND");
            sb.Append("             tmp.own_branch_code = trw.own_branch_code AND");
            sb.Append("             tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code AND");
            sb.Append("             tmp.receiver_branch_code = trw.receiver_branch_code AND");
            sb.Append("             tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code AND");
            sb.Append("             tmp.reporter_branch_code = trw.reporter_branch_code AND");
            sb.Append("             tmp.kyosai_worker_code = trw.kyosai_worker_code AND");
            // Only the first six characters of the staged month are compared. A staged YYYYMMDD
            // value therefore matches the stored row whose working_year_month is YYYYMM, and a
            // staged value shorter than six characters matches only a stored value of exactly that
            // text.
            sb.Append("             SUBSTR(tmp.working_year_month,1,6) = trw.working_year_month");
            sb.Append("     )");
            sb.Append("     UNION ALL SELECT");
            sb.Append("         MAX(updated_at) AS max_date");
            sb.Append("     FROM tr_working_history trw");
            sb.Append("     WHERE EXISTS (");
            sb.Append("         SELECT *");
            sb.Append("         FROM TMP_tr_working_history tmp");
            sb.Append("         WHERE");
            sb.Append("             tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code AND");
            sb.Append("             tmp.branch_code = trw.branch_code AND");
            sb.Append("             tmp.construction_code = trw.construction_code AND");
            sb.Append("             tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code AND");
            sb.Append("             tmp.first_branch_code = trw.first_branch_code AND");
            sb.Append("             tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code AND");
            sb.Append("             tmp.upper_branch_code = trw.upper_branch_code AND");
            sb.Append("             tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code AND");
            sb.Append("             tmp.own_branch_code = trw.own_branch_code AND");
            sb.Append("             tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code AND");
            sb.Append("             tmp.receiver_branch_code = trw.receiver_branch_code AND");
            sb.Append("             tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code AND");
            sb.Append("             tmp.reporter_branch_code = trw.reporter_branch_code AND");
            sb.Append("             tmp.kyosai_worker_code = trw.kyosai_worker_code AND");
            sb.Append("             SUBSTR(tmp.working_year_month,1,6) = trw.working_year_month");
            sb.Append("     )");
            sb.Append(" )");
            sb.Append(";");
            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 作業員作業時間集計表(月gr)を登録する
        /// </summary>
        /// <returns>SQL文の配列</returns>
        public static List<string> ReplaceWorkingHistoryMonthly()
        {
            // Writes one monthly row whose every column comes from a parameter, with nothing read
            // from the staged table. The caller must bind all twenty-eight values, including
            // row_number, which this statement does not compute.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_monthly( ");
            sb.Append("     kyosai_keiyaku_code");                          // 共済契約者コード
            sb.Append("    ,branch_code");                                  // 枝番
            sb.Append("    ,construction_code");                            // 工事現場コード
            sb.Append("    ,first_kyosai_keiyaku_code");                    // 一次下請契約者コード
            sb.Append("    ,first_branch_code");                            // 一次下請契約者枝番
            sb.Append("    ,upper_kyosai_keiyaku_code");                    // 元請共済契約者コード
            sb.Append("    ,upper_branch_code");                            // 元請共済契約者枝番
            sb.Append("    ,own_kyosai_keiyaku_code");                      // 自社共済契約者コード
            sb.Append("    ,own_branch_code");                              // 自社枝番
            sb.Append("    ,receiver_kyosai_keiyaku_code");                 // 受注者
            sb.Append("    ,receiver_branch_code");                         // 受注者
            sb.Append("    ,reporter_kyosai_keiyaku_code");                 // 発注者
            sb.Append("    ,reporter_branch_code");                         // 発注者
            sb.Append("    ,working_year_month_cutoff_date");               // 対象年月締日(集計年月)
            sb.Append("    ,row_number");                                   // 行番号
            sb.Append("    ,kyosai_worker_code");                           // 共済労働者コード
            sb.Append("    ,technician_id");                                // 技能者ＩＤ
            sb.Append("    ,last_name");                                    // 氏
            sb.Append("    ,first_name");                                   // 名
            sb.Append("    ,input_type");                                   // 入力区分
            sb.Append("    ,total_stamps");                                 // 総印部数
            sb.Append("    ,additional_text_01");                           // 付属情報１
            sb.Append("    ,additional_text_02");                           // 付属情報２
            sb.Append("    ,additional_text_03");                           // 付属情報３
            sb.Append("    ,registered_at");                                // 登録日時
            sb.Append("    ,registered_user");                              // 登録者
            sb.Append("    ,updated_at");                                   // 修正日時
            sb.Append("    ,updated_user");                                 // 修正者
            sb.Append(" ) VALUES(");
            sb.Append("    @kyosai_keiyaku_code");
            sb.Append("    ,@branch_code");
            sb.Append("    ,@construction_code");
            sb.Append("    ,@first_kyosai_keiyaku_code");
            sb.Append("    ,@first_branch_code");
            sb.Append("    ,@upper_kyosai_keiyaku_code");
            sb.Append("    ,@upper_branch_code");
            sb.Append("    ,@own_kyosai_keiyaku_code");
            sb.Append("    ,@own_branch_code");
            sb.Append("    ,@receiver_kyosai_keiyaku_code");
            sb.Append("    ,@receiver_branch_code");
            sb.Append("    ,@reporter_kyosai_keiyaku_code");
            sb.Append("    ,@reporter_branch_code");
            sb.Append("    ,@working_year_month_cutoff_date");
            sb.Append("    ,@row_number");
            sb.Append("    ,@kyosai_worker_code");
            sb.Append("    ,@technician_id");
            sb.Append("    ,@last_name");
            sb.Append("    ,@first_name");
            sb.Append("    ,@input_type");
            sb.Append("    ,@total_stamps");
            sb.Append("    ,@additional_text_01");
            sb.Append("    ,@additional_text_02");
            sb.Append("    ,@additional_text_03");
            sb.Append("    ,@registered_at");
            sb.Append("    ,@registered_user");
            sb.Append("    ,@updated_at");
            sb.Append("    ,@updated_user");
            sb.Append(" );");
            listSql.Add(sb.ToString());

            return listSql;
        }


        /// <summary>
        /// 一時テーブル用の作業員日次工数報告を取得する
        /// </summary>
        /// <returns>SQL文</returns>
        public static string SelectTrWorkingHistory()
        {
            // Returns a plain string rather than a list, and is meant for one staged row at a
            // time. The result holds the key columns and row_number of any stored daily row with
            // the same fifteen codes, month and worker; an empty result means no such row is
            // stored.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     kyosai_keiyaku_code ");
            sb.Append("     , branch_code ");
            sb.Append("     , construction_code ");
            sb.Append("     , first_kyosai_keiyaku_code ");
            sb.Append("     , first_branch_code ");
            sb.Append("     , upper_kyosai_keiyaku_code ");
            sb.Append("     , upper_branch_code ");
            sb.Append("     , own_kyosai_keiyaku_code ");
            sb.Append("     , own_branch_code ");
            sb.Append("     , receiver_kyosai_keiyaku_code ");
            sb.Append("     , receiver_branch_code ");
            sb.Append("     , reporter_kyosai_keiyaku_code ");
            sb.Append("     , reporter_branch_code ");
            sb.Append("     , working_year_month ");
            // row_number is returned with the key. A caller that updates the matched row can keep
            // its existing numbering instead of taking a new number.
            sb.Append("     , row_number ");
            sb.Append("     , kyosai_worker_code ");
            sb.Append(" FROM ");
            sb.Append("     tr_working_history ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sb.Append("     AND branch_code = @branch_code ");
            sb.Append("     AND construction_code = @construction_code ");
            sb.Append("     AND first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sb.Append("     AND first_branch_code = @first_branch_code ");
            sb.Append("     AND upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code ");
            sb.Append("     AND upper_branch_code = @upper_branch_code ");
            sb.Append("     AND own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code ");
            sb.Append("     AND own_branch_code = @own_branch_code ");
            sb.Append("     AND receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sb.Append("     AND receiver_branch_code = @receiver_branch_code ");
            sb.Append("     AND reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            sb.Append("     AND reporter_branch_code = @reporter_branch_code ");
            // The parameter may carry a longer value such as YYYYMMDD; only its first six
            // characters are compared with the stored YYYYMM month.
            sb.Append("     AND working_year_month = SUBSTR(@working_year_month, 1, 6) ");
            sb.Append("     AND kyosai_worker_code = @kyosai_worker_code ");

            return sb.ToString();
        }

        /// <summary>
        /// 一時テーブル用の作業員日次工数報告を登録する
        /// </summary>
        /// <returns>SQL文</returns>
        public static string InsertWorkingHistory()
        {
            // Inserts one stored daily row straight from parameters. The month parameter is cut to
            // six characters, and every day's input type is fixed to '6'.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history( ");
            sb.Append("     kyosai_keiyaku_code");                          // 共済契約者コード
            sb.Append("     , branch_code");                                // 枝番
            sb.Append("     , construction_code");                          // 工事現場コード
            sb.Append("     , first_kyosai_keiyaku_code");                  // 一次下請契約者コード
            sb.Append("     , first_branch_code");                          // 一次下請契約者枝番
            sb.Append("     , upper_kyosai_keiyaku_code");                  // 元請共済契約者コード
            sb.Append("     , upper_branch_code");                          // 元請共済契約者枝番
            sb.Append("     , own_kyosai_keiyaku_code");                    // 自社共済契約者コード
            sb.Append("     , own_branch_code");                            // 自社枝番
            sb.Append("     , receiver_kyosai_keiyaku_code");               // 受注者
            sb.Append("     , receiver_branch_code");                       // 受注者
            sb.Append("     , reporter_kyosai_keiyaku_code");               // 発注者
            sb.Append("     , reporter_branch_code");                       // 発注者
            sb.Append("     , working_year_month");                         // 対象年月
            sb.Append("     , row_number");                                 // 行番号
            sb.Append("     , kyosai_worker_code");                         // 共済労働者コード
            sb.Append("     , technician_id");                              // 技能者ＩＤ
            sb.Append("     , last_name");                                  // 姓
            sb.Append("     , first_name");                                 // 名
            sb.Append("     , date_01_input_type");                         // 01日入力区分(情報_01～31)
            sb.Append("     , date_01");                                    // 01日            (情報_01～31)
            sb.Append("     , date_02_input_type");                         // 02日入力区分(情報_01～31)
            sb.Append("     , date_02");                                    // 02日            (情報_01～31)
            sb.Append("     , date_03_input_type");                         // 03日入力区分(情報_01～31)
            sb.Append("     , date_03");                                    // 03日            (情報_01～31)
            sb.Append("     , date_04_input_type");                         // 04日入力区分(情報_01～31)
            sb.Append("     , date_04");                                    // 04日            (情報_01～31)
            sb.Append("     , date_05_input_type");                         // 05日入力区分(情報_01～31)
            sb.Append("     , date_05");                                    // 05日            (情報_01～31)
            sb.Append("     , date_06_input_type");                         // 06日入力区分(情報_01～31)
            sb.Append("     , date_06");                                    // 06日            (情報_01～31)
            sb.Append("     , date_07_input_type");                         // 07日入力区分(情報_01～31)
            sb.Append("     , date_07");                                    // 07日            (情報_01～31)
            sb.Append("     , date_08_input_type");                         // 08日入力区分(情報_01～31)
            sb.Append("     , date_08");                                    // 08日            (情報_01～31)
            sb.Append("     , date_09_input_type");                         // 09日入力区分(情報_01～31)
            sb.Append("     , date_09");                                    // 09日            (情報_01～31)
            sb.Append("     , date_10_input_type");                         // 10日入力区分(情報_01～31)
            sb.Append("     , date_10");                                    // 10日            (情報_01～31)
            sb.Append("     , date_11_input_type");                         // 11日入力区分(情報_01～31)
            sb.Append("     , date_11");                                    // 11日            (情報_01～31)
            sb.Append("     , date_12_input_type");                         // 12日入力区分(情報_01～31)
            sb.Append("     , date_12");                                    // 12日            (情報_01～31)
            sb.Append("     , date_13_input_type");                         // 13日入力区分(情報_01～31)
            sb.Append("     , date_13");                                    // 13日            (情報_01～31)
            sb.Append("     , date_14_input_type");                         // 14日入力区分(情報_01～31)
            sb.Append("     , date_14");                                    // 14日            (情報_01～31)
            sb.Append("     , date_15_input_type");                         // 15日入力区分(情報_01～31)
            sb.Append("     , date_15");                                    // 15日            (情報_01～31)
            sb.Append("     , date_16_input_type");                         // 16日入力区分(情報_01～31)
            sb.Append("     , date_16");                                    // 16日            (情報_01～31)
            sb.Append("     , date_17_input_type");                         // 17日入力区分(情報_01～31)
            sb.Append("     , date_17");                                    // 17日            (情報_01～31)
            sb.Append("     , date_18_input_type");                         // 18日入力区分(情報_01～31)
            sb.Append("     , date_18");                                    // 18日            (情報_01～31)
            sb.Append("     , date_19_input_type");                         // 19日入力区分(情報_01～31)
            sb.Append("     , date_19");                                    // 19日            (情報_01～31)
            sb.Append("     , date_20_input_type");                         // 20日入力区分(情報_01～31)
            sb.Append("     , date_20");                                    // 20日            (情報_01～31)
            sb.Append("     , date_21_input_type");                         // 21日入力区分(情報_01～31)
            sb.Append("     , date_21");                                    // 21日            (情報_01～31)
            sb.Append("     , date_22_input_type");                         // 22日入力区分(情報_01～31)
            sb.Append("     , date_22");                                    // 22日            (情報_01～31)
            sb.Append("     , date_23_input_type");                         // 23日入力区分(情報_01～31)
            sb.Append("     , date_23");                                    // 23日            (情報_01～31)
            sb.Append("     , date_24_input_type");                         // 24日入力区分(情報_01～31)
            sb.Append("     , date_24");                                    // 24日            (情報_01～31)
            sb.Append("     , date_25_input_type");                         // 25日入力区分(情報_01～31)
            sb.Append("     , date_25");                                    // 25日            (情報_01～31)
            sb.Append("     , date_26_input_type");                         // 26日入力区分(情報_01～31)
            sb.Append("     , date_26");                                    // 26日            (情報_01～31)
            sb.Append("     , date_27_input_type");                         // 27日入力区分(情報_01～31)
            sb.Append("     , date_27");                                    // 27日            (情報_01～31)
            sb.Append("     , date_28_input_type");                         // 28日入力区分(情報_01～31)
            sb.Append("     , date_28");                                    // 28日            (情報_01～31)
            sb.Append("     , date_29_input_type");                         // 29日入力区分(情報_01～31)
            sb.Append("     , date_29");                                    // 29日            (情報_01～31)
            sb.Append("     , date_30_input_type");                         // 30日入力区分(情報_01～31)
            sb.Append("     , date_30");                                    // 30日            (情報_01～31)
            sb.Append("     , date_31_input_type");                         // 31日入力区分(情報_01～31)
            sb.Append("     , date_31");                                    // 31日            (情報_01～31)
            sb.Append("     , additional_text_01");                         // 付属情報１
            sb.Append("     , additional_text_02");                         // 付属情報２
            sb.Append("     , additional_text_03");                         // 付属情報３
            sb.Append("     , registered_at");                              // 登録日時
            sb.Append("     , registered_user");                            // 登録者
            sb.Append("     , updated_at");                                 // 修正日時
            sb.Append("     , updated_user");                               // 修正者
            sb.Append(" ) VALUES (");
            sb.Append("     @kyosai_keiyaku_code");                         // 共済契約者コード
            sb.Append("     , @branch_code");                               // 枝番
            sb.Append("     , @construction_code");                         // 工事現場コード
            sb.Append("     , @first_kyosai_keiyaku_code");                 // 一次下請契約者コード
            sb.Append("     , @first_branch_code");                         // 一次下請契約者枝番
            sb.Append("     , @upper_kyosai_keiyaku_code");                 // 元請共済契約者コード
            sb.Append("     , @upper_branch_code");                         // 元請共済契約者枝番
            sb.Append("     , @own_kyosai_keiyaku_code");                   // 自社共済契約者コード
            sb.Append("     , @own_branch_code");                           // 自社枝番
            sb.Append("     , @receiver_kyosai_keiyaku_code");              // 受注者
            sb.Append("     , @receiver_branch_code");                      // 受注者
            sb.Append("     , @reporter_kyosai_keiyaku_code");              // 発注者
            sb.Append("     , @reporter_branch_code");                      // 発注者
            // The value is stored cut to six characters. This is the form that the SUBSTR
            // comparisons elsewhere and the direct comparison in
            // UpdateDataFromTmpWorkingForWorkingHistory expect to find in tr_working_history.
            sb.Append("     , SUBSTR(@working_year_month, 1, 6)");          // 対象年月
            sb.Append("     , @row_number");                                // 行番号
            sb.Append("     , @kyosai_worker_code");                        // 共済労働者コード
            sb.Append("     , @technician_id");                             // 技能者ID
            sb.Append("     , @last_name");                                 // 氏
            sb.Append("     , @first_name");                                // 名
            // Every day's input type is the literal '6' rather than a parameter, so this statement
            // cannot record a different input type for any day. The same literal is written by
            // both update statements for the daily table.
            sb.Append("     , '6'");                                        // 01日入力区分
            sb.Append("     , @date_01");                                   // 01日
            sb.Append("     , '6'");                                        // 02日入力区分
            sb.Append("     , @date_02");                                   // 02日
            sb.Append("     , '6'");                                        // 03日入力区分
            sb.Append("     , @date_03");                                   // 03日
            sb.Append("     , '6'");                                        // 04日入力区分
            sb.Append("     , @date_04");                                   // 04日
            sb.Append("     , '6'");                                        // 05日入力区分
            sb.Append("     , @date_05");                                   // 05日
            sb.Append("     , '6'");                                        // 06日入力区分
            sb.Append("     , @date_06");                                   // 06日
            sb.Append("     , '6'");                                        // 07日入力区分
            sb.Append("     , @date_07");                                   // 07日
            sb.Append("     , '6'");                                        // 08日入力区分
            sb.Append("     , @date_08");                                   // 08日
            sb.Append("     , '6'");                                        // 09日入力区分
            sb.Append("     , @date_09");                                   // 09日
            sb.Append("     , '6'");                                        // 10日入力区分
            sb.Append("     , @date_10");                                   // 10日
            sb.Append("     , '6'");                                        // 11日入力区分
            sb.Append("     , @date_11");                                   // 11日
            sb.Append("     , '6'");                                        // 12日入力区分
            sb.Append("     , @date_12");                                   // 12日
            sb.Append("     , '6'");                                        // 13日入力区分
            sb.Append("     , @date_13");                                   // 13日
            sb.Append("     , '6'");                                        // 14日入力区分
            sb.Append("     , @date_14");                                   // 14日
            sb.Append("     , '6'");                                        // 15日入力区分
            sb.Append("     , @date_15");                                   // 15日
            sb.Append("     , '6'");                                        // 16日入力区分
            sb.Append("     , @date_16");                                   // 16日
            sb.Append("     , '6'");                                        // 17日入力区分
            sb.Append("     , @date_17");                                   // 17日
            sb.Append("     , '6'");                                        // 18日入力区分
            sb.Append("     , @date_18");                                   // 18日
            sb.Append("     , '6'");                                        // 19日入力区分
            sb.Append("     , @date_19");                                   // 19日
            sb.Append("     , '6'");                                        // 20日入力区分
            sb.Append("     , @date_20");                                   // 20日
            sb.Append("     , '6'");                                        // 21日入力区分
            sb.Append("     , @date_21");                                   // 21日
            sb.Append("     , '6'");                                        // 22日入力区分
            sb.Append("     , @date_22");                                   // 22日
            sb.Append("     , '6'");                                        // 23日入力区分
            sb.Append("     , @date_23");                                   // 23日
            sb.Append("     , '6'");                                        // 24日入力区分
            sb.Append("     , @date_24");                                   // 24日
            sb.Append("     , '6'");                                        // 25日入力区分
            sb.Append("     , @date_25");                                   // 25日
            sb.Append("     , '6'");                                        // 26日入力区分
            sb.Append("     , @date_26");                                   // 26日
            sb.Append("     , '6'");                                        // 27日入力区分
            sb.Append("     , @date_27");                                   // 27日
            sb.Append("     , '6'");                                        // 28日入力区分
            sb.Append("     , @date_28");                                   // 28日
            sb.Append("     , '6'");                                        // 29日入力区分
            sb.Append("     , @date_29");                                   // 29日
            sb.Append("     , '6'");                                        // 30日入力区分
            sb.Append("     , @date_30");                                   // 30日
            sb.Append("     , '6'");                                        // 31日入力区分
            sb.Append("     , @date_31");                                   // 31日
            sb.Append("     , @additional_text_01");                        // 付属情報１
            sb.Append("     , @additional_text_02");                        // 付属情報２
            sb.Append("     , @additional_text_03");                        // 付属情報３
            sb.Append("     , @registered_at");                             // 登録日時
            sb.Append("     , @registered_user");                           // 登録者
            sb.Append("     , @updated_at");                                // 修正日時
            sb.Append("     , @updated_user");                              // 修正者
            // No trailing semicolon is added. The text holds a single statement and is returned as
            // a string, not as a list.
            sb.Append(" ) ");

            return sb.ToString();
        }

        /// <summary>
        /// 作業員日次工数報告を一時テーブルから更新(作業員作業時間集計表(月gr)向け)
        /// </summary>
        /// <returns>SQL文</returns>
        public static List<string> UpdateDataFromTmpWorkingForWorkingHistoryMonthly()
        {
            // Rewrites stored monthly rows from staged rows that already have a counterpart in
            // tr_working_history_monthly. Staged rows with no counterpart drop out of the inner
            // join, and GetInsertDatasFromTmpWorkingHistoryMonthly is the query that finds those.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            // REPLACE INTO inserts each selected row and, when the row breaks a uniqueness
            // constraint on the target table, first deletes the conflicting stored row. Any column
            // this select does not fill from the old row is lost in that replacement.
            sb.Append(" REPLACE INTO tr_working_history_monthly");               // 作業員作業時間集計表(月gr)
            sb.Append(" ( ");
            sb.Append("    kyosai_keiyaku_code");                          // 共済契約者コード
            sb.Append("   ,branch_code");                                // 枝番
            sb.Append("   ,construction_code");                          // 工事現場コード
            sb.Append("   ,first_kyosai_keiyaku_code");                  // 一次下請契約者コード
            sb.Append("   ,first_branch_code");                          // 一次下請契約者枝番
            sb.Append("   ,upper_kyosai_keiyaku_code");                  // 元請共済契約者コード
            sb.Append("   ,upper_branch_code");                          // 元請共済契約者枝番
            sb.Append("   ,own_kyosai_keiyaku_code");                    // 自社共済契約者コード
            sb.Append("   ,own_branch_code");                            // 自社枝番
            sb.Append("   ,receiver_kyosai_keiyaku_code");               // 受注者
            sb.Append("   ,receiver_branch_code");                       // 受注者
            sb.Append("   ,reporter_kyosai_keiyaku_code");               // 発注者
            sb.Append("   ,reporter_branch_code");                       // 発注者
            sb.Append("   ,working_year_month_cutoff_date");             // 対象年月締日(集計年月)
            sb.Append("   ,row_number");                                 // 行番号
            sb.Append("   ,kyosai_worker_code");                         // 共済労働者コード
            sb.Append("   ,technician_id");                              // 技能者ＩＤ
            sb.Append("   ,last_name");                                  // 氏
            sb.Append("   ,first_name");                                 // 名
            sb.Append("   ,input_type");                                 // 入力区分
            sb.Append("   ,total_stamps");                               // 総印部数
            sb.Append("   ,additional_text_01");                         // 付属情報１
            sb.Append("   ,additional_text_02");                         // 付属情報２
            sb.Append("   ,additional_text_03");                         // 付属情報３
            sb.Append("   ,registered_at");                              // 登録日時
            sb.Append("   ,registered_user");                            // 登録者
            sb.Append("   ,updated_at");                                 // 修正日時
            sb.Append("   ,updated_user");                               // 修正者
            sb.Append(" ) ");
            sb.Append(" SELECT ");
            // Values come from two sources. The key codes, total_stamps, additional_text_02 and
            // _03, and the timestamps and user columns come from the staged row. row_number,
            // technician_id, the names, input_type and additional_text_01 come from the stored
            // row, which keeps its numbering and names.
            sb.Append("     tmp.kyosai_keiyaku_code");                          // 共済契約者コード
            sb.Append("    ,tmp.branch_code");                                // 枝番
            sb.Append("    ,tmp.construction_code");                          // 工事現場コード
            sb.Append("    ,tmp.first_kyosai_keiyaku_code");                  // 一次下請契約者コード
            sb.Append("    ,tmp.first_branch_code");                          // 一次下請契約者枝番
            sb.Append("    ,tmp.upper_kyosai_keiyaku_code");                  // 元請共済契約者コード
            sb.Append("    ,tmp.upper_branch_code");                          // 元請共済契約者枝番
            sb.Append("    ,tmp.own_kyosai_keiyaku_code");                    // 自社共済契約者コード
            sb.Append("    ,tmp.own_branch_code");                            // 自社枝番
            // The receiver and reporter codes are taken from the stored row. The join requires
            // them to equal the staged values, so either source gives the same result.
            sb.Append("    ,trw.receiver_kyosai_keiyaku_code");               // 受注者
            sb.Append("    ,trw.receiver_branch_code");                       // 受注者
            sb.Append("    ,trw.reporter_kyosai_keiyaku_code");               // 発注者
            sb.Append("    ,trw.reporter_branch_code");                       // 発注者
            sb.Append("    ,tmp.working_year_month_cutoff_date AS working_year_month_cutoff_date");             // 対象年月締日(集計年月)
            sb.Append("    ,trw.row_number");                                 // 行番号
            sb.Append("    ,tmp.kyosai_worker_code");                         // 共済労働者コード
            sb.Append("    ,trw.technician_id");                              // 技能者ＩＤ
            sb.Append("    ,trw.last_name");                                  // 氏
            sb.Append("    ,trw.first_name");                                 // 名
            sb.Append("    ,trw.input_type");                                 // 入力区分
            sb.Append("    ,tmp.total_stamps");                              // 総印部数
            sb.Append("    ,trw.additional_text_01");                         // 付属情報１
            sb.Append("    ,tmp.additional_text_02");                         // 付属情報２
            sb.Append("    ,tmp.additional_text_03");                         // 付属情報３
            // registered_at and registered_user come from the staged row as well, so the replaced
            // row carries the values bound during staging rather than the original registration
            // values.
            sb.Append("    ,tmp.registered_at");                              // 登録日時
            sb.Append("    ,tmp.registered_user");                            // 登録者
            sb.Append("    ,tmp.updated_at");                                 // 修正日時
            sb.Append("    ,tmp.updated_user");                               // 修正者
            sb.Append(" FROM TMP_tr_working_history_monthly tmp");
            sb.Append(" INNER JOIN tr_working_history_monthly trw");            // 作業員作業時間集計表(月gr)
            // This join includes first_kyosai_keiyaku_code and first_branch_code, so a stored row
            // matches only when those two codes are equal as well.
            sb.Append(" ON tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code");
            sb.Append(" AND tmp.branch_code = trw.branch_code");
            sb.Append(" AND tmp.construction_code = trw.construction_code");
            sb.Append(" AND tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code");
            sb.Append(" AND tmp.first_branch_code = trw.first_branch_code");
            sb.Append(" AND tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code");
            sb.Append(" AND tmp.upper_branch_code = trw.upper_branch_code");
            sb.Append(" AND tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code");
            sb.Append(" AND tmp.own_branch_code = trw.own_branch_code");
            sb.Append(" AND tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code");
            sb.Append(" AND tmp.receiver_branch_code = trw.receiver_branch_code");
            sb.Append(" AND tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code");
            sb.Append(" AND tmp.reporter_branch_code = trw.reporter_branch_code");
            sb.Append(" AND tmp.kyosai_worker_code = trw.kyosai_worker_code");
            // The cutoff date must match exactly, so a staged row whose cutoff date differs from
            // the stored one is not updated here and is treated as a new row by
            // GetInsertDatasFromTmpWorkingHistoryMonthly.
            sb.Append(" AND tmp.working_year_month_cutoff_date = trw.working_year_month_cutoff_date");
            sb.Append(" ;");
            listSql.Add(sb.ToString());

            return listSql;
        }
        /// <summary>
        /// 作業員日次工数報告を一時テーブルから更新（作業員日次工数報告向け）
        /// </summary>
        /// <returns>SQL文</returns>
        public static List<string> UpdateDataFromTmpWorkingForWorkingHistory()
        {
            // Overwrites all thirty-one day values and input types of one stored daily row and
            // changes updated_at. registered_at and the user columns keep their stored values. The
            // day values come from parameters, not from the staged table.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" UPDATE tr_working_history SET ");
            // Every day column is set, including days after the end of a short month. A day bound
            // as NULL therefore clears the stored value for that day.
            sb.Append("     date_01_input_type = '6' ");                // [０１日入力区分]
            sb.Append("     , date_01 = @date_01 ");                    // [０１日]
            sb.Append("     , date_02_input_type = '6' ");              // [０２日入力区分]
            sb.Append("     , date_02 = @date_02 ");                    // [０２日]
            sb.Append("     , date_03_input_type = '6' ");              // [０３日入力区分]
            sb.Append("     , date_03 = @date_03 ");                    // [０３日]
            sb.Append("     , date_04_input_type = '6' ");              // [０４日入力区分]
            sb.Append("     , date_04 = @date_04 ");                    // [０４日]
            sb.Append("     , date_05_input_type = '6' ");              // [０５日入力区分]
            sb.Append("     , date_05 = @date_05 ");                    // [０５日]
            sb.Append("     , date_06_input_type = '6' ");              // [０６日入力区分]
            sb.Append("     , date_06 = @date_06 ");                    // [０６日]
            sb.Append("     , date_07_input_type = '6' ");              // [０７日入力区分]
            sb.Append("     , date_07 = @date_07 ");                    // [０７日]
            sb.Append("     , date_08_input_type = '6' ");              // [０８日入力区分]
            sb.Append("     , date_08 = @date_08 ");                    // [０８日]
            sb.Append("     , date_09_input_type = '6' ");              // [０９日入力区分]
            sb.Append("     , date_09 = @date_09 ");                    // [０９日]
            sb.Append("     , date_10_input_type = '6' ");              // [１０日入力区分]
            sb.Append("     , date_10 = @date_10 ");                    // [１０日]
            sb.Append("     , date_11_input_type = '6' ");              // [１１日入力区分]
            sb.Append("     , date_11 = @date_11 ");                    // [１１日]
            sb.Append("     , date_12_input_type = '6' ");              // [１２日入力区分]
            sb.Append("     , date_12 = @date_12 ");                    // [１２日]
            sb.Append("     , date_13_input_type = '6' ");              // [１３日入力区分]
            sb.Append("     , date_13 = @date_13 ");                    // [１３日]
            sb.Append("     , date_14_input_type = '6' ");              // [１４日入力区分]
            sb.Append("     , date_14 = @date_14 ");                    // [１４日]
            sb.Append("     , date_15_input_type = '6' ");              // [１５日入力区分]
            sb.Append("     , date_15 = @date_15 ");                    // [１５日]
            sb.Append("     , date_16_input_type = '6' ");              // [１６日入力区分]
            sb.Append("     , date_16 = @date_16 ");                    // [１６日]
            sb.Append("     , date_17_input_type = '6' ");              // [１７日入力区分]
            sb.Append("     , date_17 = @date_17 ");                    // [１７日]
            sb.Append("     , date_18_input_type = '6' ");              // [１８日入力区分]
            sb.Append("     , date_18 = @date_18 ");                    // [１８日]
            sb.Append("     , date_19_input_type = '6' ");              // [１９日入力区分]
            sb.Append("     , date_19 = @date_19 ");                    // [１９日]
            sb.Append("     , date_20_input_type = '6' ");              // [２０日入力区分]
            sb.Append("     , date_20 = @date_20 ");                    // [２０日]
            sb.Append("     , date_21_input_type = '6' ");              // [２１日入力区分]
            sb.Append("     , date_21 = @date_21 ");                    // [２１日]
            sb.Append("     , date_22_input_type = '6' ");              // [２２日入力区分]
            sb.Append("     , date_22 = @date_22 ");                    // [２２日]
            sb.Append("     , date_23_input_type = '6' ");              // [２３日入力区分]
            sb.Append("     , date_23 = @date_23 ");                    // [２３日]
            sb.Append("     , date_24_input_type = '6' ");              // [２４日入力区分]
            sb.Append("     , date_24 = @date_24 ");                    // [２４日]
            sb.Append("     , date_25_input_type = '6' ");              // [２５日入力区分]
            sb.Append("     , date_25 = @date_25 ");                    // [２５日]
            sb.Append("     , date_26_input_type = '6' ");              // [２６日入力区分]
            sb.Append("     , date_26 = @date_26 ");                    // [２６日]
            sb.Append("     , date_27_input_type = '6' ");              // [２７日入力区分]
            sb.Append("     , date_27 = @date_27 ");                    // [２７日]
            sb.Append("     , date_28_input_type = '6' ");              // [２８日入力区分]
            sb.Append("     , date_28 = @date_28 ");                    // [２８日]
            sb.Append("     , date_29_input_type = '6' ");              // [２９日入力区分]
            sb.Append("     , date_29 = @date_29 ");                    // [２９日]
            sb.Append("     , date_30_input_type = '6' ");              // [３０日入力区分]
            sb.Append("     , date_30 = @date_30 ");                    // [３０日]
            sb.Append("     , date_31_input_type = '6' ");              // [３１日入力区分]
            sb.Append("     , date_31 = @date_31 ");                    // [３１日]
            sb.Append("     , updated_at = @updated_at ");              // [修正日時]
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosai_keiyaku_code ");      // [共済契約者コード]
            sb.Append("     AND branch_code = @branch_code ");                  // [枝番]
            sb.Append("     AND construction_code = @construction_code ");      // [工事現場コード]
            sb.Append("     AND first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");      // [一次下請契約者コード]
            sb.Append("     AND first_branch_code = @first_branch_code ");      // [一次下請契約者枝番]
            sb.Append("     AND upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code ");      // [元請共済契約者コード]
            sb.Append("     AND upper_branch_code = @upper_branch_code ");      // [元請共済契約者枝番]
            sb.Append("     AND own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code ");      // [自社共済契約者コード]
            sb.Append("     AND own_branch_code = @own_branch_code ");          // [自社枝番]
            sb.Append("     AND receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");      // [受注者]
            sb.Append("     AND receiver_branch_code = @receiver_branch_code ");                  // [受注者]
            sb.Append("     AND reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");      // [発注者]
            sb.Append("     AND reporter_branch_code = @reporter_branch_code ");                  // [発注者]
            // The month is compared directly, without SUBSTR, unlike SelectTrWorkingHistory and
            // InsertWorkingHistory. The caller must bind the six-character YYYYMM form; an
            // eight-character value matches no row written by InsertWorkingHistory.
            sb.Append("     AND working_year_month = @working_year_month ");      // [対象年月]
            sb.Append("     AND kyosai_worker_code = @kyosai_worker_code ");    // [共済労働者コード]

            listSql.Add(sb.ToString());

            return listSql;
        }


        /// <summary>
        /// 作業員日次工数報告を一時テーブルから更新（作業員日次工数報告向け）
        /// カットオフ日が99以外で更新
        /// </summary>
        /// <param name="cutoffDate">締日(7～8文字目が日)</param>
        /// <param name="lastDate">最終日(空の場合は締日までを更新)</param>
        /// <returns>SQL文</returns>
        public static List<string> UpdateDataFromTmpWorkingForWorkingHistoryCutoffDateNot99(string cutoffDate, string lastDate = "")
        {
            // Characters seven and eight of cutoffDate are read as the day. For YYYYMMDD text
            // whose last two characters are 20 this gives 20. A string shorter than eight
            // characters throws ArgumentOutOfRangeException, and characters that are not digits
            // throw FormatException.
            int iCutoffDate = int.Parse(cutoffDate.Substring(6, 2).TrimEnd());

            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" UPDATE tr_working_history SET ");
            // updated_at is written first so that each day clause added by the loops can begin
            // with a comma. If a loop adds nothing, the statement is still valid and changes only
            // updated_at.
            sb.Append("     updated_at = @updated_at ");                    // [修正日時]

            // 締日までの日付で更新する（最終日指定時は締日の翌日から最終日までの日付で更新する）
            if (lastDate.Equals(""))
            {
                // With no lastDate, the day columns from 1 through the cutoff day are set. With a
                // cutoff of 20, date_01 to date_20 are rewritten and date_21 to date_31 keep their
                // stored values.
                for (int i = 1; i <= iCutoffDate; i++)
                {
                    // Days 1 to 9 need a leading zero so that the text matches the column names.
                    // Day 5 becomes date_05 and @date_05, and day 12 becomes date_12 with no
                    // padding.
                    if (i <= 9)
                    {
                        sb.Append("    , date_0" + i.ToString() + "_input_type = '6' ");                // [日入力区分]
                        sb.Append("    , date_0" + i.ToString() + " = @date_0" + i.ToString() + " ");    // [日]
                    }
                    else
                    {
                        sb.Append("    , date_" + i.ToString() + "_input_type = '6' ");                // [日入力区分]
                        sb.Append("    , date_" + i.ToString() + " = @date_" + i.ToString() + " ");    // [日]
                    }
                }
            }
            else
            {
                // lastDate must parse as an integer, or int.Parse throws FormatException. The
                // value marks the last day column to rewrite.
                int iLastDate = int.Parse(lastDate);
                // Only the days after the cutoff are rewritten. With a cutoff of 20 and lastDate
                // "31", date_21 to date_31 are set. With lastDate at or below the cutoff, the loop
                // adds nothing and only updated_at changes.
                for (int i = iCutoffDate + 1; i <= iLastDate; i++)
                {
                    if (i <= 9)
                    {
                        sb.Append("    , date_0" + i.ToString() + "_input_type = '6' ");                // [日入力区分]
                        sb.Append("    , date_0" + i.ToString() + " = @date_0" + i.ToString() + " ");    // [日]
                    }
                    else
                    {
                        sb.Append("    , date_" + i.ToString() + "_input_type = '6' ");                // [日入力区分]
                        sb.Append("    , date_" + i.ToString() + " = @date_" + i.ToString() + " ");    // [日]
                    }
                }
            }
            // The WHERE clause is the same as in UpdateDataFromTmpWorkingForWorkingHistory, so
            // @working_year_month must again be the six-character form for a stored row to match.
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosai_keiyaku_code ");      // [共済契約者コード]
            sb.Append("     AND branch_code = @branch_code ");                  // [枝番]
            sb.Append("     AND construction_code = @construction_code ");      // [工事現場コード]
            sb.Append("     AND first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");      // [一次下請契約者コード]
            sb.Append("     AND first_branch_code = @first_branch_code ");      // [一次下請契約者枝番]
            sb.Append("     AND upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code ");      // [元請共済契約者コード]
            sb.Append("     AND upper_branch_code = @upper_branch_code ");      // [元請共済契約者枝番]
            sb.Append("     AND own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code ");      // [自社共済契約者コード]
            sb.Append("     AND own_branch_code = @own_branch_code ");          // [自社枝番]
            sb.Append("     AND receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");      // [受注者]
            sb.Append("     AND receiver_branch_code = @receiver_branch_code ");                  // [受注者]
            sb.Append("     AND reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");      // [発注者]
            sb.Append("     AND reporter_branch_code = @reporter_branch_code ");                  // [発注者]
            sb.Append("     AND working_year_month = @working_year_month ");      // [対象年月]
            sb.Append("     AND kyosai_worker_code = @kyosai_worker_code ");    // [共済労働者コード]

            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 作業員日次工数報告の最大行番号を取得する
        /// SQL文内の使用テーブル、列名は作業員作業時間集計表(月gr)用
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> GetRowNumberFromWorkingHistoryMonthly()
        {
            // Returns the highest stored row_number in each thirteen-code group that also appears
            // among the staged monthly rows. The worker and the cutoff date are not part of the
            // join or the grouping, so the maximum covers every worker and month under those
            // codes.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     MAX(trw.row_number) AS Row_Number");
            sb.Append(" FROM tr_working_history_monthly trw ");
            // A stored row that matches several staged rows appears once for each of them after
            // the inner join. That leaves MAX unchanged, but staged rows must exist for the query
            // to return anything.
            sb.Append(" INNER JOIN TMP_tr_working_history_monthly tmpm");
            sb.Append(" ON  trw.kyosai_keiyaku_code = tmpm.kyosai_keiyaku_code");
            sb.Append(" AND trw.branch_code = tmpm.branch_code ");
            sb.Append(" AND trw.construction_code = tmpm.construction_code ");
            sb.Append(" AND trw.first_kyosai_keiyaku_code = tmpm.first_kyosai_keiyaku_code ");
            sb.Append(" AND trw.first_branch_code = tmpm.first_branch_code ");
            sb.Append(" AND trw.upper_kyosai_keiyaku_code = tmpm.upper_kyosai_keiyaku_code ");
            sb.Append(" AND trw.upper_branch_code = tmpm.upper_branch_code");
            sb.Append(" AND trw.own_kyosai_keiyaku_code = tmpm.own_kyosai_keiyaku_code ");
            sb.Append(" AND trw.own_branch_code = tmpm.own_branch_code");
            sb.Append(" AND trw.receiver_kyosai_keiyaku_code = tmpm.receiver_kyosai_keiyaku_code ");
            sb.Append(" AND trw.receiver_branch_code = tmpm.receiver_branch_code");
            sb.Append(" AND trw.reporter_kyosai_keiyaku_code = tmpm.reporter_kyosai_keiyaku_code ");
            sb.Append(" AND trw.reporter_branch_code = tmpm.reporter_branch_code");
            // GROUP BY returns one row per thirteen-code combination found. When no stored row
            // matches, the result has no rows at all rather than one NULL row, so the caller must
            // handle an empty result.
            sb.Append(" GROUP BY ");
            sb.Append("     trw.kyosai_keiyaku_code");          // 共済契約者コード
            sb.Append("    ,trw.branch_code");                  // 枝番
            sb.Append("    ,trw.construction_code");            // 工事現場コード
            sb.Append("    ,trw.first_kyosai_keiyaku_code");    // 一次下請契約者コード
            sb.Append("    ,trw.first_branch_code");            // 一次下請契約者枝番
            sb.Append("    ,trw.upper_kyosai_keiyaku_code");    // 元請共済契約者コード
            sb.Append("    ,trw.upper_branch_code");            // 元請共済契約者枝番
            sb.Append("    ,trw.own_kyosai_keiyaku_code");      // 自社共済契約者コード
            sb.Append("    ,trw.own_branch_code");              // 自社枝番
            sb.Append("    ,trw.receiver_kyosai_keiyaku_code"); // 受注者共済契約者コード
            sb.Append("    ,trw.receiver_branch_code");         // 受注者枝番
            sb.Append("    ,trw.reporter_kyosai_keiyaku_code"); // 発注者共済契約者コード
            sb.Append("    ,trw.reporter_branch_code");         // 発注者枝番
            sb.Append(" ;");
            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 作業員日次工数報告の最大行番号を取得する
        /// SQL文内の使用テーブル、列名は作業員日次工数報告用
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> GetRowNumberFromWorkingHistory()
        {
            // Daily counterpart of GetRowNumberFromWorkingHistoryMonthly, with the same grouping.
            // The month is not part of the join either, so the maximum row_number spans every
            // stored month under the matched codes.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     MAX(trw.row_number) AS Row_Number");
            sb.Append(" FROM tr_working_history trw ");
            sb.Append(" INNER JOIN TMP_tr_working_history tmpm");
            sb.Append(" ON  trw.kyosai_keiyaku_code = tmpm.kyosai_keiyaku_code");
            sb.Append(" AND trw.branch_code = tmpm.branch_code ");
            sb.Append(" AND trw.construction_code = tmpm.construction_code ");
            sb.Append(" AND trw.first_kyosai_keiyaku_code = tmpm.first_kyosai_keiyaku_code ");
            sb.Append(" AND trw.first_branch_code = tmpm.first_branch_code ");
            sb.Append(" AND trw.upper_kyosai_keiyaku_code = tmpm.upper_kyosai_keiyaku_code ");
            sb.Append(" AND trw.upper_branch_code = tmpm.upper_branch_code");
            sb.Append(" AND trw.own_kyosai_keiyaku_code = tmpm.own_kyosai_keiyaku_code ");
            sb.Append(" AND trw.own_branch_code = tmpm.own_branch_code");
            sb.Append(" AND trw.receiver_kyosai_keiyaku_code = tmpm.receiver_kyosai_keiyaku_code ");
            sb.Append(" AND trw.receiver_branch_code = tmpm.receiver_branch_code");
            sb.Append(" AND trw.reporter_kyosai_keiyaku_code = tmpm.reporter_kyosai_keiyaku_code ");
            sb.Append(" AND trw.reporter_branch_code = tmpm.reporter_branch_code");
            sb.Append(" GROUP BY ");
            sb.Append("     trw.kyosai_keiyaku_code");          // 共済契約者コード
            sb.Append("    ,trw.branch_code");                  // 枝番
            sb.Append("    ,trw.construction_code");            // 工事現場コード
            sb.Append("    ,trw.first_kyosai_keiyaku_code");    // 一次下請契約者コード
            sb.Append("    ,trw.first_branch_code");            // 一次下請契約者枝番
            sb.Append("    ,trw.upper_kyosai_keiyaku_code");    // 元請共済契約者コード
            sb.Append("    ,trw.upper_branch_code");            // 元請共済契約者枝番
            sb.Append("    ,trw.own_kyosai_keiyaku_code");      // 自社共済契約者コード
            sb.Append("    ,trw.own_branch_code");              // 自社枝番
            sb.Append("    ,trw.receiver_kyosai_keiyaku_code"); // 受注者共済契約者コード
            sb.Append("    ,trw.receiver_branch_code");         // 受注者枝番
            sb.Append("    ,trw.reporter_kyosai_keiyaku_code"); // 発注者共済契約者コード
            sb.Append("    ,trw.reporter_branch_code");         // 発注者枝番
            sb.Append(" ;");
            listSql.Add(sb.ToString());

            return listSql;
        }


        /// <summary>
        /// 作業実績管理に登録するデータを一時テーブルから取得する(作業員作業時間集計表(月gr)向け)
        /// SQL文内の使用テーブル、列名は作業員作業時間集計表(月gr)用
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> GetInsertDatasFromTmpWorkingHistoryMonthly()
        {
            // Picks the staged monthly rows that have no stored counterpart. These are the rows
            // that need new inserts, as opposed to the ones handled by
            // UpdateDataFromTmpWorkingForWorkingHistoryMonthly.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT  ");
            sb.Append("     tbl1.kyosai_keiyaku_code");          // 共済契約者コード
            sb.Append("    ,tbl1.branch_code");                  // 枝番
            sb.Append("    ,tbl1.construction_code");            // 工事現場コード
            sb.Append("    ,tbl1.first_kyosai_keiyaku_code");    // 一次下請契約者コード
            sb.Append("    ,tbl1.first_branch_code");            // 一次下請契約者枝番
            sb.Append("    ,tbl1.upper_kyosai_keiyaku_code");    // 元請共済契約者コード
            sb.Append("    ,tbl1.upper_branch_code");            // 元請共済契約者枝番
            sb.Append("    ,tbl1.own_kyosai_keiyaku_code");      // 自社共済契約者コード
            sb.Append("    ,tbl1.own_branch_code");              // 自社枝番
            sb.Append("    ,tbl1.receiver_kyosai_keiyaku_code"); // 受注者共済契約者コード
            sb.Append("    ,tbl1.receiver_branch_code");         // 受注者枝番
            sb.Append("    ,tbl1.reporter_kyosai_keiyaku_code"); // 発注者共済契約者コード
            sb.Append("    ,tbl1.reporter_branch_code");         // 発注者枝番
            sb.Append("    ,tbl1.working_year_month_cutoff_date");          // 集計年月('年月')
            sb.Append("    ,tbl1.kyosai_worker_code");          // 共済労働者コード
            sb.Append("    ,tbl1.last_name");                   // 姓
            sb.Append("    ,tbl1.first_name");                  // 名
            sb.Append("    ,tbl1.total_stamps");                // 総印部数
            sb.Append(" FROM  ");
            sb.Append(" ( ");
            sb.Append("     SELECT ");
            // The stored row's contract code is selected as a marker. After the left join it
            // equals the staged code, which is NOT NULL, whenever a stored row matched; it can
            // only be NULL when no stored row matched.
            sb.Append("     trw.kyosai_keiyaku_code AS target_kyosai_code");
            sb.Append("    ,tmp.kyosai_keiyaku_code AS kyosai_keiyaku_code ");          // 共済契約者コード
            sb.Append("    ,tmp.branch_code AS branch_code");                  // 枝番
            sb.Append("    ,tmp.construction_code AS construction_code");            // 工事現場コード
            sb.Append("    ,tmp.first_kyosai_keiyaku_code AS first_kyosai_keiyaku_code");    // 一次下請契約者コード
            sb.Append("    ,tmp.first_branch_code AS first_branch_code");            // 一次下請契約者枝番
            sb.Append("    ,tmp.upper_kyosai_keiyaku_code AS upper_kyosai_keiyaku_code");    // 元請共済契約者コード
            sb.Append("    ,tmp.upper_branch_code AS upper_branch_code");            // 元請共済契約者枝番
            sb.Append("    ,tmp.own_kyosai_keiyaku_code AS own_kyosai_keiyaku_code");      // 自社共済契約者コード
            sb.Append("    ,tmp.own_branch_code AS own_branch_code");              // 自社枝番
            sb.Append("    ,tmp.receiver_kyosai_keiyaku_code AS receiver_kyosai_keiyaku_code"); // 受注者共済契約者コード
            sb.Append("    ,tmp.receiver_branch_code AS receiver_branch_code");         // 受注者枝番
            sb.Append("    ,tmp.reporter_kyosai_keiyaku_code AS reporter_kyosai_keiyaku_code"); // 発注者共済契約者コード
            sb.Append("    ,tmp.reporter_branch_code AS reporter_branch_code");         // 発注者枝番
            sb.Append("    ,tmp.working_year_month_cutoff_date AS working_year_month_cutoff_date");          // 集計年月('年月')
            sb.Append("    ,tmp.kyosai_worker_code AS kyosai_worker_code");          // 共済労働者コード
            sb.Append("    ,tmp.last_name AS last_name");                   // 姓
            sb.Append("    ,tmp.first_name AS first_name");                  // 名
            sb.Append("    ,tmp.total_stamps AS total_stamps");                // 総印部数
            sb.Append("     FROM TMP_tr_working_history_monthly tmp");
            // The left join uses the same fifteen columns as the update join in
            // UpdateDataFromTmpWorkingForWorkingHistoryMonthly. Each staged row therefore falls
            // into exactly one of the two statements.
            sb.Append("     LEFT JOIN tr_working_history_monthly trw");
            sb.Append("     ON tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code");
            sb.Append("     AND tmp.branch_code = trw.branch_code");
            sb.Append("     AND tmp.construction_code = trw.construction_code");
            sb.Append("     AND tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code");
            sb.Append("     AND tmp.first_branch_code = trw.first_branch_code");
            sb.Append("     AND tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code");
            sb.Append("     AND tmp.upper_branch_code = trw.upper_branch_code");
            sb.Append("     AND tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code");
            sb.Append("     AND tmp.own_branch_code = trw.own_branch_code");
            sb.Append("     AND tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code");
            sb.Append("     AND tmp.receiver_branch_code = trw.receiver_branch_code");
            sb.Append("     AND tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code");
            sb.Append("     AND tmp.reporter_branch_code = trw.reporter_branch_code");
            sb.Append("     AND tmp.kyosai_worker_code = trw.kyosai_worker_code");
            sb.Append("     AND tmp.working_year_month_cutoff_date = trw.working_year_month_cutoff_date");
            sb.Append(" ) tbl1");
            // Keeping only the NULL markers turns the left join into an anti-join. For example, if
            // three staged rows are given and one matches a stored row, the two unmatched rows are
            // returned.
            sb.Append(" WHERE tbl1.target_kyosai_code IS NULL;");
            listSql.Add(sb.ToString());

            return listSql;

        }

        /// <summary>
        /// 作業実績管理に登録するデータを一時テーブルから取得する(作業員日次工数報告向け)
        /// SQL文内の使用テーブル、列名は作業員日次工数報告用
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> GetDatasFromTmpWorkingHistory()
        {
            // Returns each staged daily row with its thirty-one day values. The left join to
            // stored rows neither filters the result nor adds any columns.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT  ");
            sb.Append("     tbl1.kyosai_keiyaku_code");          // 共済契約者コード
            sb.Append("    ,tbl1.branch_code");                  // 枝番
            sb.Append("    ,tbl1.construction_code");            // 工事現場コード
            sb.Append("    ,tbl1.first_kyosai_keiyaku_code");    // 一次下請契約者コード
            sb.Append("    ,tbl1.first_branch_code");            // 一次下請契約者枝番
            sb.Append("    ,tbl1.upper_kyosai_keiyaku_code");    // 元請共済契約者コード
            sb.Append("    ,tbl1.upper_branch_code");            // 元請共済契約者枝番
            sb.Append("    ,tbl1.own_kyosai_keiyaku_code");      // 自社共済契約者コード
            sb.Append("    ,tbl1.own_branch_code");              // 自社枝番
            sb.Append("    ,tbl1.receiver_kyosai_keiyaku_code"); // 受注者共済契約者コード
            sb.Append("    ,tbl1.receiver_branch_code");         // 受注者枝番
            sb.Append("    ,tbl1.reporter_kyosai_keiyaku_code"); // 発注者共済契約者コード
            sb.Append("    ,tbl1.reporter_branch_code");         // 発注者枝番
            sb.Append("    ,tbl1.working_year_month");          // 集計年月('年月')
            sb.Append("    ,tbl1.kyosai_worker_code");          // 共済労働者コード
            sb.Append("    ,tbl1.last_name");                   // 姓
            sb.Append("    ,tbl1.first_name");                  // 名
            sb.Append("    ,tbl1.date_01");                     // 01日
            sb.Append("    ,tbl1.date_02");                     // 02日
            sb.Append("    ,tbl1.date_03");                     // 03日
            sb.Append("    ,tbl1.date_04");                     // 04日
            sb.Append("    ,tbl1.date_05");                     // 05日
            sb.Append("    ,tbl1.date_06");                     // 06日
            sb.Append("    ,tbl1.date_07");                     // 07日
            sb.Append("    ,tbl1.date_08");                     // 08日
            sb.Append("    ,tbl1.date_09");                     // 09日
            sb.Append("    ,tbl1.date_10");                     // 10日
            sb.Append("    ,tbl1.date_11");                     // 11日
            sb.Append("    ,tbl1.date_12");                     // 12日
            sb.Append("    ,tbl1.date_13");                     // 13日
            sb.Append("    ,tbl1.date_14");                     // 14日
            sb.Append("    ,tbl1.date_15");                     // 15日
            sb.Append("    ,tbl1.date_16");                     // 16日
            sb.Append("    ,tbl1.date_17");                     // 17日
            sb.Append("    ,tbl1.date_18");                     // 18日
            sb.Append("    ,tbl1.date_19");                     // 19日
            sb.Append("    ,tbl1.date_20");                     // 20日
            sb.Append("    ,tbl1.date_21");                     // 21日
            sb.Append("    ,tbl1.date_22");                     // 22日
            sb.Append("    ,tbl1.date_23");                     // 23日
            sb.Append("    ,tbl1.date_24");                     // 24日
            sb.Append("    ,tbl1.date_25");                     // 25日
            sb.Append("    ,tbl1.date_26");                     // 26日
            sb.Append("    ,tbl1.date_27");                     // 27日
            sb.Append("    ,tbl1.date_28");                     // 28日
            sb.Append("    ,tbl1.date_29");                     // 29日
            sb.Append("    ,tbl1.date_30");                     // 30日
            sb.Append("    ,tbl1.date_31");                     // 31日
            sb.Append(" FROM  ");
            sb.Append(" ( ");
            sb.Append("     SELECT ");
            sb.Append("     tmp.kyosai_keiyaku_code AS kyosai_keiyaku_code ");          // 共済契約者コード
            sb.Append("    ,tmp.branch_code AS branch_code");                  // 枝番
            sb.Append("    ,tmp.construction_code AS construction_code");            // 工事現場コード
            sb.Append("    ,tmp.first_kyosai_keiyaku_code AS first_kyosai_keiyaku_code");    // 一次下請契約者コード
            sb.Append("    ,tmp.first_branch_code AS first_branch_code");            // 一次下請契約者枝番
            sb.Append("    ,tmp.upper_kyosai_keiyaku_code AS upper_kyosai_keiyaku_code");    // 元請共済契約者コード
            sb.Append("    ,tmp.upper_branch_code AS upper_branch_code");            // 元請共済契約者枝番
            sb.Append("    ,tmp.own_kyosai_keiyaku_code AS own_kyosai_keiyaku_code");      // 自社共済契約者コード
            sb.Append("    ,tmp.own_branch_code AS own_branch_code");              // 自社枝番
            sb.Append("    ,tmp.receiver_kyosai_keiyaku_code AS receiver_kyosai_keiyaku_code"); // 受注者共済契約者コード
            sb.Append("    ,tmp.receiver_branch_code AS receiver_branch_code");         // 受注者枝番
            sb.Append("    ,tmp.reporter_kyosai_keiyaku_code AS reporter_kyosai_keiyaku_code"); // 発注者共済契約者コード
            sb.Append("    ,tmp.reporter_branch_code AS reporter_branch_code");         // 発注者枝番
            sb.Append("    ,tmp.kyosai_worker_code AS kyosai_worker_code");          // 共済労働者コード
            sb.Append("    ,tmp.working_year_month AS working_year_month");          // 集計年月('年月')
            sb.Append("    ,tmp.last_name AS last_name");                   // 姓
            sb.Append("    ,tmp.first_name AS first_name");                  // 名
            sb.Append("    ,tmp.date_01");                      // 01日
            sb.Append("    ,tmp.date_02");                      // 02日
            sb.Append("    ,tmp.date_03");                      // 03日
            sb.Append("    ,tmp.date_04");                      // 04日
            sb.Append("    ,tmp.date_05");                      // 05日
            sb.Append("    ,tmp.date_06");                      // 06日
            sb.Append("    ,tmp.date_07");                      // 07日
            sb.Append("    ,tmp.date_08");                      // 08日
            sb.Append("    ,tmp.date_09");                      // 09日
            sb.Append("    ,tmp.date_10");                      // 10日
            sb.Append("    ,tmp.date_11");                      // 11日
            sb.Append("    ,tmp.date_12");                      // 12日
            sb.Append("    ,tmp.date_13");                      // 13日
            sb.Append("    ,tmp.date_14");                      // 14日
            sb.Append("    ,tmp.date_15");                      // 15日
            sb.Append("    ,tmp.date_16");                      // 16日
            sb.Append("    ,tmp.date_17");                      // 17日
            sb.Append("    ,tmp.date_18");                      // 18日
            sb.Append("    ,tmp.date_19");                      // 19日
            sb.Append("    ,tmp.date_20");                      // 20日
            sb.Append("    ,tmp.date_21");                      // 21日
            sb.Append("    ,tmp.date_22");                      // 22日
            sb.Append("    ,tmp.date_23");                      // 23日
            sb.Append("    ,tmp.date_24");                      // 24日
            sb.Append("    ,tmp.date_25");                      // 25日
            sb.Append("    ,tmp.date_26");                      // 26日
            sb.Append("    ,tmp.date_27");                      // 27日
            sb.Append("    ,tmp.date_28");                      // 28日
            sb.Append("    ,tmp.date_29");                      // 29日
            sb.Append("    ,tmp.date_30");                      // 30日
            sb.Append("    ,tmp.date_31");                      // 31日
            // With no WHERE on the stored side, every staged row appears at least once. A staged
            // row that matches several stored rows appears once for each match.
            sb.Append("     FROM TMP_tr_working_history tmp");
            sb.Append("     LEFT JOIN tr_working_history trw");
            sb.Append("     ON tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code");
            sb.Append("     AND tmp.branch_code = trw.branch_code");
            sb.Append("     AND tmp.construction_code = trw.construction_code");
            sb.Append("     AND tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code");
            sb.Append("     AND tmp.first_branch_code = trw.first_branch_code");
            sb.Append("     AND tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code");
            sb.Append("     AND tmp.upper_branch_code = trw.upper_branch_code");
            sb.Append("     AND tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code");
            sb.Append("     AND tmp.own_branch_code = trw.own_branch_code");
            sb.Append("     AND tmp.receiver_kyosai_keiyaku_code = trw.receiver_kyosai_keiyaku_code");
            sb.Append("     AND tmp.receiver_branch_code = trw.receiver_branch_code");
            sb.Append("     AND tmp.reporter_kyosai_keiyaku_code = trw.reporter_kyosai_keiyaku_code");
            sb.Append("     AND tmp.reporter_branch_code = trw.reporter_branch_code");
            sb.Append("     AND tmp.kyosai_worker_code = trw.kyosai_worker_code");
            // The month is matched by its first six characters, as in the other daily comparisons,
            // so a staged YYYYMMDD value pairs with stored YYYYMM rows.
            sb.Append("     AND SUBSTR(tmp.working_year_month,1,6) = trw.working_year_month");
            sb.Append(" ) tbl1");
            listSql.Add(sb.ToString());

            return listSql;

        }

        /// <summary>
        /// 一時テーブルから取り込み情報を取得する
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> GetRegistInfoFromTmpWorkingHistory()
        {
            // Returns one row with three counts taken over the left join of staged and stored
            // daily rows. summary counts the joined rows, update_data counts those that found a
            // stored row, and input_data is the difference.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // COUNT of a column skips NULLs. With five staged rows of which three each match one
            // stored row, this gives summary 5, update_data 3 and input_data 2. A staged row that
            // matches two stored rows adds 2 to both summary and update_data.
            sb.Append("     COUNT(tbl1.tmp_kyosai_code) AS summary");
            sb.Append("    ,COUNT(tbl1.kyosai_code) AS update_data");
            sb.Append(",(COUNT(tbl1.tmp_kyosai_code) - COUNT(tbl1.kyosai_code)) AS input_data");
            sb.Append(" FROM ");
            sb.Append(" (");
            sb.Append(" SELECT");
            sb.Append("     tmp.kyosai_keiyaku_code AS tmp_kyosai_code");
            sb.Append("    ,trw.kyosai_keiyaku_code AS kyosai_code");
            sb.Append(" FROM TMP_tr_working_history tmp");
            sb.Append(" LEFT JOIN tr_working_history trw");
            // This join uses the nine contract codes, the worker and the month prefix, but not the
            // receiver or reporter codes. Stored rows that differ only in those codes still count
            // as matches here.
            sb.Append(" ON tmp.kyosai_keiyaku_code = trw.kyosai_keiyaku_code");
            sb.Append(" AND tmp.branch_code = trw.branch_code");
            sb.Append(" AND tmp.construction_code = trw.construction_code");
            sb.Append(" AND tmp.first_kyosai_keiyaku_code = trw.first_kyosai_keiyaku_code");
            sb.Append(" AND tmp.first_branch_code = trw.first_branch_code");
            sb.Append(" AND tmp.upper_kyosai_keiyaku_code = trw.upper_kyosai_keiyaku_code");
            sb.Append(" AND tmp.upper_branch_code = trw.upper_branch_code ");
            sb.Append(" AND tmp.own_kyosai_keiyaku_code = trw.own_kyosai_keiyaku_code");
            sb.Append(" AND tmp.own_branch_code = trw.own_branch_code");
            sb.Append(" AND tmp.kyosai_worker_code = trw.kyosai_worker_code");
            sb.Append(" AND SUBSTR(tmp.working_year_month, 1, 6) = trw.working_year_month");
            sb.Append(" ) tbl1;");
            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 一時テーブルの作業員共済労働者コードが作業員にない場合の件数を取得する
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> GetCountNotExistsWorkerCodeFromTmpWorkingHistory()
        {
            // Counts the distinct worker codes in the staged daily rows that have no tm_worker
            // entry under their own contract code. A result of 0 means every staged worker was
            // found.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // DISTINCT counts a missing worker once, however many of the staged rows name it. A
            // NULL worker code passes NOT EXISTS, because NULL never equals anything, but COUNT
            // skips NULL, so it adds nothing.
            sb.Append("    COUNT(DISTINCT tmp.kyosai_worker_code) AS ExistsCount");
            sb.Append(" FROM TMP_tr_working_history tmp");
            sb.Append(" WHERE NOT EXISTS");
            sb.Append(" (");
            sb.Append("    SELECT *");
            sb.Append("    FROM tm_worker tmw");
            sb.Append("    WHERE tmp.own_kyosai_keiyaku_code = tmw.kyosai_keiyaku_code");
            sb.Append("    AND tmp.kyosai_worker_code = tmw.kyosai_worker_code");
            sb.Append(" )");
            sb.Append(" ;");
            listSql.Add(sb.ToString());
            return listSql;
        }

        /// <summary>
        /// 一時テーブルの工事現場コードが工事現場情報にない場合の件数を取得する
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> GetCountNotExistsConstructCodeFromTmpWorkingHistory()
        {
            // Counts the distinct construction codes in the staged daily rows that have no
            // tm_construction entry under the same contract and branch codes.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // The same code missing under two different contract or branch pairs is counted once,
            // because only the code itself is made distinct. The alias ExistsCount is the same one
            // used by GetCountNotExistsWorkerCodeFromTmpWorkingHistory.
            sb.Append("    COUNT(DISTINCT tmp.construction_code) AS 'ExistsCount'");
            sb.Append(" FROM TMP_tr_working_history tmp");
            sb.Append(" WHERE NOT EXISTS");
            sb.Append(" (");
            sb.Append("    SELECT *");
            sb.Append("    FROM tm_construction tmc");
            sb.Append("    WHERE tmp.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code");
            sb.Append("    AND tmp.branch_code = tmc.branch_code");
            sb.Append("    AND tmp.construction_code = tmc.construction_code");
            sb.Append(" )");
            sb.Append(" ;");
            listSql.Add(sb.ToString());
            return listSql;
        }

        /// <summary>
        /// 一時テーブル内の作業員の出面登録データで読み込んだ工事現場コードの数をカウント取得する
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> SelectCountConstructKindInTmpWorking()
        {
            // Counts how many different construction codes the staged daily rows contain. An empty
            // table gives 0.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT");
            sb.Append("     COUNT(distinct construction_code) AS Num_Of_Type");
            sb.Append(" FROM TMP_tr_working_history");
            sb.Append(";");

            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 工事現場コードが工事現場情報に存在するかを取得する
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> CheckExistsConstructCode()
        {
            // Checks one contract, branch and construction combination given by parameters against
            // tm_construction.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT");
            sb.Append("     CASE ");
            // COUNT without GROUP BY always yields exactly one row, so the caller always reads
            // 'Exists' or 'NotExists' and never an empty result.
            sb.Append("         WHEN COUNT(construction_code) > 0 THEN 'Exists'");
            sb.Append("         ELSE 'NotExists'");
            sb.Append("     END AS This_Construct_Code");
            sb.Append(" FROM tm_construction ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosai_keiyaku_code ");      // [共済契約者コード]
            sb.Append("     AND branch_code = @branch_code ");                  // [枝番]
            sb.Append("     AND construction_code = @construction_code ");      // [工事現場コード]
            sb.Append(";");

            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 工事現場情報から締日情報と工期を取得する
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> GetCutOffInfoFromConstruction()
        {
            // Returns the cutoff fields and construction period of the tm_construction row for the
            // bound contract, branch and construction codes. No row comes back when the code is
            // not registered, so the caller must handle an empty result.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT");
            sb.Append("     cutoff_date");                      // 締日
            sb.Append("     ,cutoff_date_month_type");          // 締日月区分
            sb.Append("     ,construction_starting_date");      // 工期開始日
            sb.Append("     ,construction_completion_date");    // 工期終了日
            sb.Append(" FROM tm_construction ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosai_keiyaku_code ");      // [共済契約者コード]
            sb.Append("     AND branch_code = @branch_code ");                  // [枝番]
            sb.Append("     AND construction_code = @construction_code ");      // [工事現場コード]
            sb.Append(";");

            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 作業員日次工数報告の一時テーブルの内容を削除する
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> ClearTmpWorkingHistory()
        {
            // Empties the staged daily table without dropping it. The table must already exist on
            // this connection, created by CreateTmpWorkingHistory, or SQLite reports that there is
            // no such table.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" DELETE FROM TMP_tr_working_history; ");

            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 作業員日次工数報告の一時テーブルから作業員作業時間集計表(月gr)の一時テーブルへ登録する
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> RegistTmpWorkingHistoryMonthlyFromTmpWorkingHistory()
        {
            // Copies every staged daily row into the staged monthly table, turning its thirty-one
            // day values into one total.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            // The staged monthly table has no unique constraint, so REPLACE INTO never finds a
            // conflict here. Each run adds one monthly row per daily row, and running it twice
            // doubles the rows.
            sb.Append(" REPLACE INTO TMP_tr_working_history_monthly");
            sb.Append(" ( ");
            sb.Append("    kyosai_keiyaku_code");                          // 共済契約者コード
            sb.Append("   ,branch_code");                                // 枝番
            sb.Append("   ,construction_code");                          // 工事現場コード
            sb.Append("   ,first_kyosai_keiyaku_code");                  // 一次下請契約者コード
            sb.Append("   ,first_branch_code");                          // 一次下請契約者枝番
            sb.Append("   ,upper_kyosai_keiyaku_code");                  // 元請共済契約者コード
            sb.Append("   ,upper_branch_code");                          // 元請共済契約者枝番
            sb.Append("   ,own_kyosai_keiyaku_code");                    // 自社共済契約者コード
            sb.Append("   ,own_branch_code");                            // 自社枝番
            sb.Append("   ,receiver_kyosai_keiyaku_code");               // 受注者
            sb.Append("   ,receiver_branch_code");                       // 受注者
            sb.Append("   ,reporter_kyosai_keiyaku_code");               // 発注者
            sb.Append("   ,reporter_branch_code");                       // 発注者
            sb.Append("   ,working_year_month_cutoff_date");             // 対象年月締日(集計年月)
            sb.Append("   ,row_number");                                 // 行番号
            sb.Append("   ,kyosai_worker_code");                         // 共済労働者コード
            sb.Append("   ,technician_id");                              // 技能者ＩＤ
            sb.Append("   ,last_name");                                  // 氏
            sb.Append("   ,first_name");                                 // 名
            sb.Append("   ,input_type");                                 // 入力区分
            sb.Append("   ,total_stamps");                               // 総印部数
            sb.Append("   ,additional_text_01");                         // 付属情報１
            sb.Append("   ,additional_text_02");                         // 付属情報２
            sb.Append("   ,additional_text_03");                         // 付属情報３
            sb.Append("   ,registered_at");                              // 登録日時
            sb.Append("   ,registered_user");                            // 登録者
            sb.Append("   ,updated_at");                                 // 修正日時
            sb.Append("   ,updated_user");                               // 修正者
            sb.Append(" ) ");
            sb.Append(" SELECT ");
            sb.Append("     tmp.kyosai_keiyaku_code");
            sb.Append("    ,tmp.branch_code");
            sb.Append("    ,tmp.construction_code");
            sb.Append("    ,tmp.first_kyosai_keiyaku_code");
            sb.Append("    ,tmp.first_branch_code");
            sb.Append("    ,tmp.upper_kyosai_keiyaku_code");
            sb.Append("    ,tmp.upper_branch_code");
            sb.Append("    ,tmp.own_kyosai_keiyaku_code");
            sb.Append("    ,tmp.own_branch_code");
            sb.Append("    ,tmp.receiver_kyosai_keiyaku_code");
            sb.Append("    ,tmp.receiver_branch_code");
            sb.Append("    ,tmp.reporter_kyosai_keiyaku_code");
            sb.Append("    ,tmp.reporter_branch_code");
            // The daily month is copied unchanged into the cutoff-date column. Any later
            // comparison with stored cutoff dates sees the staged month exactly as it was written.
            sb.Append("    ,tmp.working_year_month AS working_year_month_cutoff_date");
            sb.Append("    ,tmp.row_number");
            sb.Append("    ,tmp.kyosai_worker_code");
            sb.Append("    ,tmp.technician_id");
            sb.Append("    ,tmp.last_name");
            sb.Append("    ,tmp.first_name");
            // Every copied row gets input_type '1', a fixed literal that no parameter can change.
            sb.Append("    ,'1'");                                       // 入力区分
            // The days are added with + rather than SUM. With days 1 to 3 holding 1 and the rest
            // 0, the total is 3. If any one day is NULL, the whole total is NULL, because
            // arithmetic with NULL yields NULL.
            sb.Append("    ,(tmp.date_01 + tmp.date_02 + tmp.date_03 + tmp.date_04 + tmp.date_05 + ");
            sb.Append("      tmp.date_06 + tmp.date_07 + tmp.date_08 + tmp.date_09 + tmp.date_10 + ");
            sb.Append("      tmp.date_11 + tmp.date_12 + tmp.date_13 + tmp.date_14 + tmp.date_15 + ");
            sb.Append("      tmp.date_16 + tmp.date_17 + tmp.date_18 + tmp.date_19 + tmp.date_20 + ");
            sb.Append("      tmp.date_21 + tmp.date_22 + tmp.date_23 + tmp.date_24 + tmp.date_25 + ");
            sb.Append("      tmp.date_26 + tmp.date_27 + tmp.date_28 + tmp.date_29 + tmp.date_30 + tmp.date_31) AS total_stamps");
            sb.Append("    ,tmp.additional_text_01");
            sb.Append("    ,tmp.additional_text_02");
            sb.Append("    ,tmp.additional_text_03");
            sb.Append("    ,tmp.registered_at");
            sb.Append("    ,tmp.registered_user");
            sb.Append("    ,tmp.updated_at");
            sb.Append("    ,tmp.updated_user");
            sb.Append(" FROM TMP_tr_working_history tmp");
            sb.Append(";");

            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 作業員ごとのレコード件数が何通りあるかをカウントする
        /// SQL文内の使用テーブル、列名は作業員日次工数報告用
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> GetDifferentRecordCountFromTmpWorkingHistory()
        {
            // Reads the stored table tr_working_history, not the staged table.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     COUNT(*) AS COUNT_KIND");
            sb.Append(" FROM");
            sb.Append(" (");
            sb.Append("     SELECT ");
            // tbl2 has one row per distinct row count, which is two rows for the values 2, 2 and
            // 1. COUNT(*) without GROUP BY then turns tbl2 into a single row holding that number.
            sb.Append("         COUNT(*) ");
            sb.Append("     FROM");
            sb.Append("     (");
            sb.Append("         SELECT ");
            sb.Append("             COUNT(tbl1.val1) ");
            sb.Append("         FROM");
            sb.Append("         (");
            // The innermost query gives, for each worker code, the number of stored rows. For
            // workers A with 2 rows, B with 2 and C with 1, it yields 2, 2 and 1.
            sb.Append("              SELECT ");
            sb.Append("                  kyosai_worker_code, ");
            sb.Append("                  COUNT(*) AS val1 ");
            sb.Append("              FROM tr_working_history ");
            sb.Append("              GROUP BY kyosai_worker_code");
            sb.Append("          ) tbl1");
            sb.Append("          GROUP BY tbl1.val1");
            sb.Append("      ) tbl2");
            sb.Append(" )");
            sb.Append(";");
            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 一時テーブルの作業員日次工数報告データを工事現場・年月ごとに日別集計し、工期と合わせて取得
        /// SQL文内の使用テーブル、列名は作業員日次工数報告用
        /// </summary>
        /// <returns>SQLの配列</returns>
        public static List<string> GetTempWorkingHistoryStamps()
        {
            // Sums each day column over the staged daily rows for each contract, branch,
            // construction and month, and adds that construction's start and completion dates.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     b.construction_starting_date ");
            sb.Append("     , b.construction_completion_date ");
            sb.Append("     , a.* ");
            sb.Append(" FROM ( ");
            sb.Append("     SELECT ");
            sb.Append("         kyosai_keiyaku_code ");
            sb.Append("         , branch_code ");
            sb.Append("         , construction_code ");
            sb.Append("         , working_year_month ");
            // SUM skips NULL days. A day that is NULL in every row of a group sums to NULL rather
            // than 0.
            sb.Append("         , SUM(date_01) AS date_01 ");
            sb.Append("         , SUM(date_02) AS date_02 ");
            sb.Append("         , SUM(date_03) AS date_03 ");
            sb.Append("         , SUM(date_04) AS date_04 ");
            sb.Append("         , SUM(date_05) AS date_05 ");
            sb.Append("         , SUM(date_06) AS date_06 ");
            sb.Append("         , SUM(date_07) AS date_07 ");
            sb.Append("         , SUM(date_08) AS date_08 ");
            sb.Append("         , SUM(date_09) AS date_09 ");
            sb.Append("         , SUM(date_10) AS date_10 ");
            sb.Append("         , SUM(date_11) AS date_11 ");
            sb.Append("         , SUM(date_12) AS date_12 ");
            sb.Append("         , SUM(date_13) AS date_13 ");
            sb.Append("         , SUM(date_14) AS date_14 ");
            sb.Append("         , SUM(date_15) AS date_15 ");
            sb.Append("         , SUM(date_16) AS date_16 ");
            sb.Append("         , SUM(date_17) AS date_17 ");
            sb.Append("         , SUM(date_18) AS date_18 ");
            sb.Append("         , SUM(date_19) AS date_19 ");
            sb.Append("         , SUM(date_20) AS date_20 ");
            sb.Append("         , SUM(date_21) AS date_21 ");
            sb.Append("         , SUM(date_22) AS date_22 ");
            sb.Append("         , SUM(date_23) AS date_23 ");
            sb.Append("         , SUM(date_24) AS date_24 ");
            sb.Append("         , SUM(date_25) AS date_25 ");
            sb.Append("         , SUM(date_26) AS date_26 ");
            sb.Append("         , SUM(date_27) AS date_27 ");
            sb.Append("         , SUM(date_28) AS date_28 ");
            sb.Append("         , SUM(date_29) AS date_29 ");
            sb.Append("         , SUM(date_30) AS date_30 ");
            sb.Append("         , SUM(date_31) AS date_31 ");
            sb.Append("     FROM ");
            sb.Append("         TMP_tr_working_history ");
            sb.Append("     GROUP BY ");
            sb.Append("         kyosai_keiyaku_code, branch_code, construction_code, working_year_month ");
            sb.Append(" ) AS a ");
            // The left join keeps groups whose construction code is not registered, with NULL
            // start and completion dates. The alias is written as B but used as b, which works
            // because SQLite identifiers ignore case.
            sb.Append(" LEFT OUTER JOIN tm_construction AS B ON (a.kyosai_keiyaku_code = b.kyosai_keiyaku_code AND a.branch_code = b.branch_code AND a.construction_code = b.construction_code) ");

            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 一時テーブルのデータの更新
        /// </summary>
        /// <param name="iCutOffDay">締切日</param>
        /// <returns>SQLの配列</returns>
        public static List<string> UpdateTmpWorkingHistoryDateField(int iCutOffDay)
        {
            // Merges pairs of staged daily rows that share a worker code and month. The row whose
            // cutoff-day column is not -99 receives its own values up to the cutoff and the other
            // row's values after it. DeleteDuplicateRecordFromTmpWorkingHistory removes the other
            // row, so it must run after this update.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            // The caller binds @cutoff_date_number, @kyosai_worker_code and @working_year_month.
            // iCutOffDay only picks which day column the -99 tests look at, and it is independent
            // of @cutoff_date_number.
            sb.Append(" UPDATE TMP_tr_working_history");
            sb.Append(" SET ");
            sb.Append(" ( ");
            sb.Append("     date_01");
            sb.Append("    ,date_02");
            sb.Append("    ,date_03");
            sb.Append("    ,date_04");
            sb.Append("    ,date_05");
            sb.Append("    ,date_06");
            sb.Append("    ,date_07");
            sb.Append("    ,date_08");
            sb.Append("    ,date_09");
            sb.Append("    ,date_10");
            sb.Append("    ,date_11");
            sb.Append("    ,date_12");
            sb.Append("    ,date_13");
            sb.Append("    ,date_14");
            sb.Append("    ,date_15");
            sb.Append("    ,date_16");
            sb.Append("    ,date_17");
            sb.Append("    ,date_18");
            sb.Append("    ,date_19");
            sb.Append("    ,date_20");
            sb.Append("    ,date_21");
            sb.Append("    ,date_22");
            sb.Append("    ,date_23");
            sb.Append("    ,date_24");
            sb.Append("    ,date_25");
            sb.Append("    ,date_26");
            sb.Append("    ,date_27");
            sb.Append("    ,date_28");
            sb.Append("    ,date_29");
            sb.Append("    ,date_30");
            sb.Append("    ,date_31");
            // The row-value subquery is not tied to the row being updated; its rows are fixed by
            // the bound worker and month. If the join returns several rows, SQLite uses the first,
            // and every updated row gets the same values.
            sb.Append(" ) = (");
            sb.Append(" SELECT");
            sb.Append("    CASE ");
            // Days up to the bound number come from tbl2 and later days come from tbl1. With 20
            // bound, date_01 to date_20 take tbl2 values and date_21 to date_31 take tbl1 values.
            // The ELSE branch is reached only when both comparisons give NULL, as with a NULL
            // parameter.
            sb.Append("     WHEN  (1 <= @cutoff_date_number) THEN tbl2.date_01 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 1) THEN tbl1.date_01 + 0");
            sb.Append("     ELSE tbl2.date_01 + 0 ");
            sb.Append("    END AS date_01");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (2 <= @cutoff_date_number) THEN tbl2.date_02 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 2) THEN tbl1.date_02 + 0");
            sb.Append("     ELSE tbl2.date_02 + 0");
            sb.Append("    END AS date_02");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (3 <= @cutoff_date_number) THEN tbl2.date_03 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 3) THEN tbl1.date_03 + 0");
            sb.Append("     ELSE tbl2.date_03 + 0");
            sb.Append("    END AS date_03");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (4 <= @cutoff_date_number) THEN tbl2.date_04 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 4) THEN tbl1.date_04 + 0");
            sb.Append("     ELSE tbl2.date_04 + 0");
            sb.Append("    END AS date_04");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (5 <= @cutoff_date_number) THEN tbl2.date_05 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 5) THEN tbl1.date_05 + 0");
            sb.Append("     ELSE tbl1.date_05 + 0");
            sb.Append("    END AS date_05");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (6 <= @cutoff_date_number) THEN tbl2.date_06 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 6) THEN tbl1.date_06 + 0");
            sb.Append("     ELSE tbl2.date_06 + 0");
            sb.Append("    END AS date_06");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (7 <= @cutoff_date_number) THEN tbl2.date_07 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 7) THEN tbl1.date_07 + 0");
            sb.Append("     ELSE tbl2.date_07 + 0");
            sb.Append("    END AS date_07");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (8 <= @cutoff_date_number) THEN tbl2.date_08 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 8) THEN tbl1.date_08 + 0");
            sb.Append("     ELSE tbl2.date_08 + 0");
            sb.Append("    END AS date_08");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (9 <= @cutoff_date_number) THEN tbl2.date_09 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 9) THEN tbl1.date_09 + 0");
            sb.Append("     ELSE tbl2.date_09 + 0");
            sb.Append("    END AS date_09");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (10 <= @cutoff_date_number) THEN tbl2.date_10 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 10) THEN tbl1.date_10 + 0");
            sb.Append("     ELSE tbl2.date_10 + 0");
            sb.Append("    END AS date_10");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (11 <= @cutoff_date_number) THEN tbl2.date_11 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 11) THEN tbl1.date_11 + 0");
            sb.Append("     ELSE tbl2.date_11 + 0");
            sb.Append("    END AS date_11");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (12 <= @cutoff_date_number) THEN tbl2.date_12 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 12) THEN tbl1.date_12 + 0");
            sb.Append("     ELSE tbl2.date_12 + 0");
            sb.Append("    END AS date_12");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (13 <= @cutoff_date_number) THEN tbl2.date_13 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 13) THEN tbl1.date_13 + 0");
            sb.Append("     ELSE tbl2.date_13 + 0");
            sb.Append("    END AS date_13");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (14 <= @cutoff_date_number) THEN tbl2.date_14 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 14) THEN tbl1.date_14 + 0");
            sb.Append("     ELSE tbl2.date_14 + 0");
            sb.Append("    END AS date_14");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (15 <= @cutoff_date_number) THEN tbl2.date_15 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 15) THEN tbl1.date_15 + 0");
            sb.Append("     ELSE tbl2.date_15 + 0");
            sb.Append("    END AS date_15");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (16 <= @cutoff_date_number) THEN tbl2.date_16 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 16) THEN tbl1.date_16 + 0");
            sb.Append("     ELSE tbl2.date_16 + 0");
            sb.Append("    END AS date_16");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (17 <= @cutoff_date_number) THEN tbl2.date_17 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 17) THEN tbl1.date_17 + 0");
            sb.Append("     ELSE tbl2.date_17 + 0");
            sb.Append("    END AS date_17");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (18 <= @cutoff_date_number) THEN tbl2.date_18 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 18) THEN tbl1.date_18 + 0");
            sb.Append("     ELSE tbl2.date_18 + 0");
            sb.Append("    END AS date_18");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (19 <= @cutoff_date_number) THEN tbl2.date_19 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 19) THEN tbl1.date_19 + 0");
            sb.Append("     ELSE tbl2.date_19 + 0");
            sb.Append("    END AS date_19");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (20 <= @cutoff_date_number) THEN tbl2.date_20 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 20) THEN tbl1.date_20 + 0");
            sb.Append("     ELSE tbl2.date_20 + 0");
            sb.Append("    END AS date_20");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (21 <= @cutoff_date_number) THEN tbl2.date_21 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 21) THEN tbl1.date_21 + 0");
            sb.Append("     ELSE tbl2.date_21 + 0");
            sb.Append("    END AS date_21");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (22 <= @cutoff_date_number) THEN tbl2.date_22 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 22) THEN tbl1.date_22 + 0");
            sb.Append("     ELSE tbl2.date_22 + 0");
            sb.Append("    END AS date_22");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (23 <= @cutoff_date_number) THEN tbl2.date_23 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 23) THEN tbl1.date_23 + 0");
            sb.Append("     ELSE tbl2.date_23 + 0");
            sb.Append("    END AS date_23");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (24 <= @cutoff_date_number) THEN tbl2.date_24 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 24) THEN tbl1.date_24 + 0");
            sb.Append("     ELSE tbl2.date_24 + 0");
            sb.Append("    END AS date_24");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (25 <= @cutoff_date_number) THEN tbl2.date_25 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 25) THEN tbl1.date_25 + 0");
            sb.Append("     ELSE tbl2.date_25 + 0");
            sb.Append("    END AS date_25");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (26 <= @cutoff_date_number) THEN tbl2.date_26 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 26) THEN tbl1.date_26 + 0");
            sb.Append("     ELSE tbl1.date_26 + 0");
            sb.Append("    END AS date_26");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (27 <= @cutoff_date_number) THEN tbl2.date_27 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 27) THEN tbl1.date_27 + 0");
            sb.Append("     ELSE tbl2.date_27 + 0");
            sb.Append("    END AS date_27");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (28 <= @cutoff_date_number) THEN tbl2.date_28 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 28) THEN tbl1.date_28 + 0");
            sb.Append("     ELSE tbl2.date_28 + 0");
            sb.Append("    END AS date_28");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (29 <= @cutoff_date_number) THEN tbl2.date_29 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 29) THEN tbl1.date_29 + 0");
            sb.Append("     ELSE tbl2.date_29 + 0");
            sb.Append("    END AS date_29");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (30 <= @cutoff_date_number) THEN tbl2.date_30 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 30) THEN tbl1.date_30 + 0");
            sb.Append("     ELSE tbl2.date_30 + 0");
            sb.Append("    END AS date_30");
            sb.Append("   ,CASE ");
            sb.Append("     WHEN  (31 <= @cutoff_date_number) THEN tbl2.date_31 + 0");
            sb.Append("     WHEN  (@cutoff_date_number < 31) THEN tbl1.date_31 + 0");
            sb.Append("     ELSE tbl2.date_31 + 0");
            sb.Append("    END AS date_31");
            sb.Append(" FROM");
            sb.Append(" (");
            // tbl1 holds the rows of duplicated worker-month pairs whose cutoff-day column is -99,
            // and they supply the days after the cutoff.
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM TMP_tr_working_history ");
            // Worker code and month are joined with a comma to form one key for the IN test. A
            // worker W1 in month M gives 'W1,M'. A NULL worker code or month makes the key NULL,
            // so such rows never pass the test.
            sb.Append("     WHERE kyosai_worker_code || ',' || working_year_month");
            sb.Append("     IN(");
            sb.Append("         SELECT tmp.kyosai_worker_code || ',' || tmp.working_year_month");
            sb.Append("         FROM TMP_tr_working_history tmp");
            sb.Append("         GROUP BY tmp.kyosai_worker_code, tmp.working_year_month");
            // Only pairs with more than one staged row take part, so a worker with a single row
            // for the month is never changed by this statement.
            sb.Append("         HAVING COUNT(*) > 1 ");
            sb.Append("        )");
            // The switch turns the cutoff day into a column name: iCutOffDay 20 gives case 19,
            // which is date_20. Outside 1 to 31 no case matches and no -99 test is added, so tbl1
            // takes every row of the duplicated pairs.
            switch (iCutOffDay - 1)
            {
                case 0:
                    sb.Append("     AND date_01 = -99");
                    break;
                case 1:
                    sb.Append("     AND date_02 = -99");
                    break;
                case 2:
                    sb.Append("     AND date_03 = -99");
                    break;
                case 3:
                    sb.Append("     AND date_04 = -99");
                    break;
                case 4:
                    sb.Append("     AND date_05 = -99");
                    break;
                case 5:
                    sb.Append("     AND date_06 = -99");
                    break;
                case 6:
                    sb.Append("     AND date_07 = -99");
                    break;
                case 7:
                    sb.Append("     AND date_08 = -99");
                    break;
                case 8:
                    sb.Append("     AND date_09 = -99");
                    break;
                case 9:
                    sb.Append("     AND date_10 = -99");
                    break;
                case 10:
                    sb.Append("     AND date_11 = -99");
                    break;
                case 11:
                    sb.Append("     AND date_12 = -99");
                    break;
                case 12:
                    sb.Append("     AND date_13 = -99");
                    break;
                case 13:
                    sb.Append("     AND date_14 = -99");
                    break;
                case 14:
                    sb.Append("     AND date_15 = -99");
                    break;
                case 15:
                    sb.Append("     AND date_16 = -99");
                    break;
                case 16:
                    sb.Append("     AND date_17 = -99");
                    break;
                case 17:
                    sb.Append("     AND date_18 = -99");
                    break;
                case 18:
                    sb.Append("     AND date_19 = -99");
                    break;
                case 19:
                    sb.Append("     AND date_20 = -99");
                    break;
                case 20:
                    sb.Append("     AND date_21 = -99");
                    break;
                case 21:
                    sb.Append("     AND date_22 = -99");
                    break;
                case 22:
                    sb.Append("     AND date_23 = -99");
                    break;
                case 23:
                    sb.Append("     AND date_24 = -99");
                    break;
                case 24:
                    sb.Append("     AND date_25 = -99");
                    break;
                case 25:
                    sb.Append("     AND date_26 = -99");
                    break;
                case 26:
                    sb.Append("     AND date_27 = -99");
                    break;
                case 27:
                    sb.Append("     AND date_28 = -99");
                    break;
                case 28:
                    sb.Append("     AND date_29 = -99");
                    break;
                case 29:
                    sb.Append("     AND date_30 = -99");
                    break;
                case 30:
                    sb.Append("     AND date_31 = -99");
                    break;
            }
            sb.Append(" ) tbl1");
            sb.Append(" INNER JOIN ");
            // tbl2 holds the rows of the same duplicated pairs whose cutoff-day column is not -99,
            // and they supply the days up to the cutoff. A NULL in that column fails both tests,
            // so that row joins neither side.
            sb.Append(" (");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM TMP_tr_working_history");
            sb.Append("     WHERE kyosai_worker_code || ',' || working_year_month");
            sb.Append("     IN(");
            sb.Append("         SELECT tmp2.kyosai_worker_code || ',' || tmp2.working_year_month");
            sb.Append("         FROM TMP_tr_working_history tmp2");
            sb.Append("         GROUP BY tmp2.kyosai_worker_code, tmp2.working_year_month");
            sb.Append("         HAVING COUNT(*) > 1 ");
            sb.Append("        )");
            switch (iCutOffDay - 1)
            {
                case 0:
                    sb.Append("     AND date_01 <> -99");
                    break;
                case 1:
                    sb.Append("     AND date_02 <> -99");
                    break;
                case 2:
                    sb.Append("     AND date_03 <> -99");
                    break;
                case 3:
                    sb.Append("     AND date_04 <> -99");
                    break;
                case 4:
                    sb.Append("     AND date_05 <> -99");
                    break;
                case 5:
                    sb.Append("     AND date_06 <> -99");
                    break;
                case 6:
                    sb.Append("     AND date_07 <> -99");
                    break;
                case 7:
                    sb.Append("     AND date_08 <> -99");
                    break;
                case 8:
                    sb.Append("     AND date_09 <> -99");
                    break;
                case 9:
                    sb.Append("     AND date_10 <> -99");
                    break;
                case 10:
                    sb.Append("     AND date_11 <> -99");
                    break;
                case 11:
                    sb.Append("     AND date_12 <> -99");
                    break;
                case 12:
                    sb.Append("     AND date_13 <> -99");
                    break;
                case 13:
                    sb.Append("     AND date_14 <> -99");
                    break;
                case 14:
                    sb.Append("     AND date_15 <> -99");
                    break;
                case 15:
                    sb.Append("     AND date_16 <> -99");
                    break;
                case 16:
                    sb.Append("     AND date_17 <> -99");
                    break;
                case 17:
                    sb.Append("     AND date_18 <> -99");
                    break;
                case 18:
                    sb.Append("     AND date_19 <> -99");
                    break;
                case 19:
                    sb.Append("     AND date_20 <> -99");
                    break;
                case 20:
                    sb.Append("     AND date_21 <> -99");
                    break;
                case 21:
                    sb.Append("     AND date_22 <> -99");
                    break;
                case 22:
                    sb.Append("     AND date_23 <> -99");
                    break;
                case 23:
                    sb.Append("     AND date_24 <> -99");
                    break;
                case 24:
                    sb.Append("     AND date_25 <> -99");
                    break;
                case 25:
                    sb.Append("     AND date_26 <> -99");
                    break;
                case 26:
                    sb.Append("     AND date_27 <> -99");
                    break;
                case 27:
                    sb.Append("     AND date_28 <> -99");
                    break;
                case 28:
                    sb.Append("     AND date_29 <> -99");
                    break;
                case 29:
                    sb.Append("     AND date_30 <> -99");
                    break;
                case 30:
                    sb.Append("     AND date_31 <> -99");
                    break;
            }
            sb.Append(" ) tbl2");
            // Rows are paired by worker and month only. A pair with one row on each side yields
            // one joined row, while more rows on either side yield every combination, of which the
            // subquery takes the first.
            sb.Append(" ON  tbl1.kyosai_worker_code = tbl2.kyosai_worker_code");
            sb.Append(" AND tbl1.working_year_month = tbl2.working_year_month");
            sb.Append(" WHERE tbl1.kyosai_worker_code || ',' || tbl1.working_year_month");
            sb.Append("     IN(");
            sb.Append("         SELECT tmp3.kyosai_worker_code || ',' || tmp3.working_year_month");
            sb.Append("         FROM TMP_tr_working_history tmp3");
            sb.Append("         GROUP BY tmp3.kyosai_worker_code, tmp3.working_year_month");
            sb.Append("         HAVING COUNT(*) > 1 ");
            sb.Append("        )");
            // The subquery is narrowed to the single worker and month bound by the caller. The
            // statement is therefore executed once per pair listed by
            // GetWorkingYearMonthFromTmpWorkingHistory.
            sb.Append(" AND tbl1.kyosai_worker_code = @kyosai_worker_code ");
            sb.Append(" AND tbl1.working_year_month = @working_year_month ");
            sb.Append(")");
            // The outer WHERE picks which rows get the values. It picks the rows of the bound pair
            // whose cutoff-day column is not -99, which are the tbl2 rows, so a row that is not
            // -99 is overwritten with the merged values.
            sb.Append("WHERE ");
            sb.Append("    TMP_tr_working_history.kyosai_worker_code || ','  || TMP_tr_working_history.working_year_month ");
            sb.Append("     IN (");
            sb.Append("         SELECT tmp4.kyosai_worker_code || ',' || tmp4.working_year_month");
            sb.Append("         FROM TMP_tr_working_history tmp4");
            sb.Append("         GROUP BY tmp4.kyosai_worker_code, tmp4.working_year_month");
            sb.Append("         HAVING COUNT(*) > 1 ");
            sb.Append("        )");
            sb.Append(" AND TMP_tr_working_history.kyosai_worker_code = @kyosai_worker_code ");
            sb.Append(" AND TMP_tr_working_history.working_year_month = @working_year_month ");

            // This switch maps the cutoff day to the same column as the two above. If iCutOffDay
            // is out of range, nothing is added here, and every row of the bound duplicated pair
            // is overwritten.
            switch (iCutOffDay - 1)
            {
                case 0:
                    sb.Append("     AND TMP_tr_working_history.date_01 <> -99");
                    break;
                case 1:
                    sb.Append("     AND TMP_tr_working_history.date_02 <> -99");
                    break;
                case 2:
                    sb.Append("     AND TMP_tr_working_history.date_03 <> -99");
                    break;
                case 3:
                    sb.Append("     AND TMP_tr_working_history.date_04 <> -99");
                    break;
                case 4:
                    sb.Append("     AND TMP_tr_working_history.date_05 <> -99");
                    break;
                case 5:
                    sb.Append("     AND TMP_tr_working_history.date_06 <> -99");
                    break;
                case 6:
                    sb.Append("     AND TMP_tr_working_history.date_07 <> -99");
                    break;
                case 7:
                    sb.Append("     AND TMP_tr_working_history.date_08 <> -99");
                    break;
                case 8:
                    sb.Append("     AND TMP_tr_working_history.date_09 <> -99");
                    break;
                case 9:
                    sb.Append("     AND TMP_tr_working_history.date_10 <> -99");
                    break;
                case 10:
                    sb.Append("     AND TMP_tr_working_history.date_11 <> -99");
                    break;
                case 11:
                    sb.Append("     AND TMP_tr_working_history.date_12 <> -99");
                    break;
                case 12:
                    sb.Append("     AND TMP_tr_working_history.date_13 <> -99");
                    break;
                case 13:
                    sb.Append("     AND TMP_tr_working_history.date_14 <> -99");
                    break;
                case 14:
                    sb.Append("     AND TMP_tr_working_history.date_15 <> -99");
                    break;
                case 15:
                    sb.Append("     AND TMP_tr_working_history.date_16 <> -99");
                    break;
                case 16:
                    sb.Append("     AND TMP_tr_working_history.date_17 <> -99");
                    break;
                case 17:
                    sb.Append("     AND TMP_tr_working_history.date_18 <> -99");
                    break;
                case 18:
                    sb.Append("     AND TMP_tr_working_history.date_19 <> -99");
                    break;
                case 19:
                    sb.Append("     AND TMP_tr_working_history.date_20 <> -99");
                    break;
                case 20:
                    sb.Append("     AND TMP_tr_working_history.date_21 <> -99");
                    break;
                case 21:
                    sb.Append("     AND TMP_tr_working_history.date_22 <> -99");
                    break;
                case 22:
                    sb.Append("     AND TMP_tr_working_history.date_23 <> -99");
                    break;
                case 23:
                    sb.Append("     AND TMP_tr_working_history.date_24 <> -99");
                    break;
                case 24:
                    sb.Append("     AND TMP_tr_working_history.date_25 <> -99");
                    break;
                case 25:
                    sb.Append("     AND TMP_tr_working_history.date_26 <> -99");
                    break;
                case 26:
                    sb.Append("     AND TMP_tr_working_history.date_27 <> -99");
                    break;
                case 27:
                    sb.Append("     AND TMP_tr_working_history.date_28 <> -99");
                    break;
                case 28:
                    sb.Append("     AND TMP_tr_working_history.date_29 <> -99");
                    break;
                case 29:
                    sb.Append("     AND TMP_tr_working_history.date_30 <> -99");
                    break;
                case 30:
                    sb.Append("     AND TMP_tr_working_history.date_31 <> -99");
                    break;
            }

            sb.Append(";");


            listSql.Add(sb.ToString());
            return listSql;
        }

        /// <summary>
        /// 一時テーブルの作業員日次工数報告データのうち、重複しているレコードで締切日の値が-99のものを削除する
        /// </summary>
        /// <param name="iCutOffDay">締切日</param>
        /// <returns>SQLの配列</returns>
        public static List<string> DeleteDuplicateRecordFromTmpWorkingHistory(int iCutOffDay)
        {
            // Removes, across all workers at once, the staged rows of duplicated worker-month
            // pairs whose cutoff-day column is -99. It must run after
            // UpdateTmpWorkingHistoryDateField, which still reads those rows as tbl1.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            // A pair in which every row has -99 at the cutoff day loses all its rows. A pair with
            // a single row is never touched, because the IN test needs more than one row.
            sb.Append(" DELETE FROM TMP_tr_working_history");
            sb.Append(" WHERE kyosai_worker_code || ',' || working_year_month");
            sb.Append("     IN(");
            sb.Append("         SELECT kyosai_worker_code || ',' || working_year_month");
            sb.Append("         FROM TMP_tr_working_history");
            sb.Append("         GROUP BY kyosai_worker_code, working_year_month");
            sb.Append("         HAVING COUNT(*) > 1 ");
            sb.Append("        )");
            // iCutOffDay 1 gives case 0, which is date_01. Outside 1 to 31 no condition is added,
            // so every row of every duplicated pair is deleted.
            switch (iCutOffDay - 1)
            {
                case 0:
                    sb.Append("     AND TMP_tr_working_history.date_01 = -99");
                    break;
                case 1:
                    sb.Append("     AND TMP_tr_working_history.date_02 = -99");
                    break;
                case 2:
                    sb.Append("     AND TMP_tr_working_history.date_03 = -99");
                    break;
                case 3:
                    sb.Append("     AND TMP_tr_working_history.date_04 = -99");
                    break;
                case 4:
                    sb.Append("     AND TMP_tr_working_history.date_05 = -99");
                    break;
                case 5:
                    sb.Append("     AND TMP_tr_working_history.date_06 = -99");
                    break;
                case 6:
                    sb.Append("     AND TMP_tr_working_history.date_07 = -99");
                    break;
                case 7:
                    sb.Append("     AND TMP_tr_working_history.date_08 = -99");
                    break;
                case 8:
                    sb.Append("     AND TMP_tr_working_history.date_09 = -99");
                    break;
                case 9:
                    sb.Append("     AND TMP_tr_working_history.date_10 = -99");
                    break;
                case 10:
                    sb.Append("     AND TMP_tr_working_history.date_11 = -99");
                    break;
                case 11:
                    sb.Append("     AND TMP_tr_working_history.date_12 = -99");
                    break;
                case 12:
                    sb.Append("     AND TMP_tr_working_history.date_13 = -99");
                    break;
                case 13:
                    sb.Append("     AND TMP_tr_working_history.date_14 = -99");
                    break;
                case 14:
                    sb.Append("     AND TMP_tr_working_history.date_15 = -99");
                    break;
                case 15:
                    sb.Append("     AND TMP_tr_working_history.date_16 = -99");
                    break;
                case 16:
                    sb.Append("     AND TMP_tr_working_history.date_17 = -99");
                    break;
                case 17:
                    sb.Append("     AND TMP_tr_working_history.date_18 = -99");
                    break;
                case 18:
                    sb.Append("     AND TMP_tr_working_history.date_19 = -99");
                    break;
                case 19:
                    sb.Append("     AND TMP_tr_working_history.date_20 = -99");
                    break;
                case 20:
                    sb.Append("     AND TMP_tr_working_history.date_21 = -99");
                    break;
                case 21:
                    sb.Append("     AND TMP_tr_working_history.date_22 = -99");
                    break;
                case 22:
                    sb.Append("     AND TMP_tr_working_history.date_23 = -99");
                    break;
                case 23:
                    sb.Append("     AND TMP_tr_working_history.date_24 = -99");
                    break;
                case 24:
                    sb.Append("     AND TMP_tr_working_history.date_25 = -99");
                    break;
                case 25:
                    sb.Append("     AND TMP_tr_working_history.date_26 = -99");
                    break;
                case 26:
                    sb.Append("     AND TMP_tr_working_history.date_27 = -99");
                    break;
                case 27:
                    sb.Append("     AND TMP_tr_working_history.date_28 = -99");
                    break;
                case 28:
                    sb.Append("     AND TMP_tr_working_history.date_29 = -99");
                    break;
                case 29:
                    sb.Append("     AND TMP_tr_working_history.date_30 = -99");
                    break;
                case 30:
                    sb.Append("     AND TMP_tr_working_history.date_31 = -99");
                    break;
            }
            sb.Append(";");


            listSql.Add(sb.ToString());
            return listSql;
        }

        /// <summary>
        /// 一時テーブルの作業員日次工数報告データの日付カラムの値を書き換える
        /// </summary>
        /// <param name="iCutOffDay">締切日</param>
        /// <returns>SQLの配列</returns>
        public static List<string> ModifyDateColumnFromTmpWorkingHistory(int iCutOffDay)
        {
            // After the merge and the delete, sets the cutoff-day column to 0 wherever it still
            // holds -99. By then these are mostly rows that had no partner for the same worker and
            // month.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb.Append(" UPDATE TMP_tr_working_history");
            // The same cutoff-day mapping is applied twice, once to pick the column set to 0 and
            // once to pick the column tested. iCutOffDay 15 yields UPDATE TMP_tr_working_history
            // SET date_15 = 0 WHERE date_15 = -99.
            switch (iCutOffDay - 1)
            {
                case 0:
                    sb.Append(" SET date_01 = 0");
                    break;
                case 1:
                    sb.Append(" SET date_02 = 0");
                    break;
                case 2:
                    sb.Append(" SET date_03 = 0");
                    break;
                case 3:
                    sb.Append(" SET date_04 = 0");
                    break;
                case 4:
                    sb.Append(" SET date_05 = 0");
                    break;
                case 5:
                    sb.Append(" SET date_06 = 0");
                    break;
                case 6:
                    sb.Append(" SET date_07 = 0");
                    break;
                case 7:
                    sb.Append(" SET date_08 = 0");
                    break;
                case 8:
                    sb.Append(" SET date_09 = 0");
                    break;
                case 9:
                    sb.Append(" SET date_10 = 0");
                    break;
                case 10:
                    sb.Append(" SET date_11 = 0");
                    break;
                case 11:
                    sb.Append(" SET date_12 = 0");
                    break;
                case 12:
                    sb.Append(" SET date_13 = 0");
                    break;
                case 13:
                    sb.Append(" SET date_14 = 0");
                    break;
                case 14:
                    sb.Append(" SET date_15 = 0");
                    break;
                case 15:
                    sb.Append(" SET date_16 = 0");
                    break;
                case 16:
                    sb.Append(" SET date_17 = 0");
                    break;
                case 17:
                    sb.Append(" SET date_18 = 0");
                    break;
                case 18:
                    sb.Append(" SET date_19 = 0");
                    break;
                case 19:
                    sb.Append(" SET date_20 = 0");
                    break;
                case 20:
                    sb.Append(" SET date_21 = 0");
                    break;
                case 21:
                    sb.Append(" SET date_22 = 0");
                    break;
                case 22:
                    sb.Append(" SET date_23 = 0");
                    break;
                case 23:
                    sb.Append(" SET date_24 = 0");
                    break;
                case 24:
                    sb.Append(" SET date_25 = 0");
                    break;
                case 25:
                    sb.Append(" SET date_26 = 0");
                    break;
                case 26:
                    sb.Append(" SET date_27 = 0");
                    break;
                case 27:
                    sb.Append(" SET date_28 = 0");
                    break;
                case 28:
                    sb.Append(" SET date_29 = 0");
                    break;
                case 29:
                    sb.Append(" SET date_30 = 0");
                    break;
                case 30:
                    sb.Append(" SET date_31 = 0");
                    break;
            }
            sb.Append(" WHERE ");

            // For iCutOffDay outside 1 to 31, neither switch adds text, and the statement has no
            // SET clause and no condition after WHERE.
            switch (iCutOffDay - 1)
            {
                case 0:
                    sb.Append(" date_01 = -99");
                    break;
                case 1:
                    sb.Append(" date_02 = -99");
                    break;
                case 2:
                    sb.Append(" date_03 = -99");
                    break;
                case 3:
                    sb.Append(" date_04 = -99");
                    break;
                case 4:
                    sb.Append(" date_05 = -99");
                    break;
                case 5:
                    sb.Append(" date_06 = -99");
                    break;
                case 6:
                    sb.Append(" date_07 = -99");
                    break;
                case 7:
                    sb.Append(" date_08 = -99");
                    break;
                case 8:
                    sb.Append(" date_09 = -99");
                    break;
                case 9:
                    sb.Append(" date_10 = -99");
                    break;
                case 10:
                    sb.Append(" date_11 = -99");
                    break;
                case 11:
                    sb.Append(" date_12 = -99");
                    break;
                case 12:
                    sb.Append(" date_13 = -99");
                    break;
                case 13:
                    sb.Append(" date_14 = -99");
                    break;
                case 14:
                    sb.Append(" date_15 = -99");
                    break;
                case 15:
                    sb.Append(" date_16 = -99");
                    break;
                case 16:
                    sb.Append(" date_17 = -99");
                    break;
                case 17:
                    sb.Append(" date_18 = -99");
                    break;
                case 18:
                    sb.Append(" date_19 = -99");
                    break;
                case 19:
                    sb.Append(" date_20 = -99");
                    break;
                case 20:
                    sb.Append(" date_21 = -99");
                    break;
                case 21:
                    sb.Append(" date_22 = -99");
                    break;
                case 22:
                    sb.Append(" date_23 = -99");
                    break;
                case 23:
                    sb.Append(" date_24 = -99");
                    break;
                case 24:
                    sb.Append(" date_25 = -99");
                    break;
                case 25:
                    sb.Append(" date_26 = -99");
                    break;
                case 26:
                    sb.Append(" date_27 = -99");
                    break;
                case 27:
                    sb.Append(" date_28 = -99");
                    break;
                case 28:
                    sb.Append(" date_29 = -99");
                    break;
                case 29:
                    sb.Append(" date_30 = -99");
                    break;
                case 30:
                    sb.Append(" date_31 = -99");
                    break;
            }
            sb.Append(";");


            listSql.Add(sb.ToString());
            return listSql;
        }

        /// <summary>
        /// 作業員の出面データ内に、集計年月（作業員日次工数報告では作業年月）として何年何月のデータがあるかを取得する
        /// </summary>
        /// <param name="iCutOffDay">締切日</param>
        /// <returns>SQL配列</returns>
        public static List<string> GetWorkingYearMonthFromTmpWorkingHistory(int iCutOffDay)
        {
            // Lists the worker and month of each staged row that belongs to a duplicated pair and
            // is not -99 at the cutoff day. The two columns match the two parameters that
            // UpdateTmpWorkingHistoryDateField binds for each merge.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("    kyosai_worker_code");
            sb.Append("   ,working_year_month");
            sb.Append(" FROM TMP_tr_working_history");
            // A pair appears once for each qualifying row, so a pair with two rows that are not
            // -99 is listed twice.
            sb.Append(" WHERE kyosai_worker_code || ',' || working_year_month");
            sb.Append("     IN(");
            sb.Append("         SELECT tmp4.kyosai_worker_code || ',' || tmp4.working_year_month");
            sb.Append("         FROM TMP_tr_working_history tmp4");
            sb.Append("         GROUP BY tmp4.kyosai_worker_code, tmp4.working_year_month");
            sb.Append("         HAVING COUNT(*) > 1 ");
            sb.Append("        )");
            // iCutOffDay 10 gives case 9, which tests date_10. Out of range, the test is dropped
            // and every row of every duplicated pair is listed.
            switch (iCutOffDay - 1)
            {
                case 0:
                    sb.Append("     AND TMP_tr_working_history.date_01 <> -99");
                    break;
                case 1:
                    sb.Append("     AND TMP_tr_working_history.date_02 <> -99");
                    break;
                case 2:
                    sb.Append("     AND TMP_tr_working_history.date_03 <> -99");
                    break;
                case 3:
                    sb.Append("     AND TMP_tr_working_history.date_04 <> -99");
                    break;
                case 4:
                    sb.Append("     AND TMP_tr_working_history.date_05 <> -99");
                    break;
                case 5:
                    sb.Append("     AND TMP_tr_working_history.date_06 <> -99");
                    break;
                case 6:
                    sb.Append("     AND TMP_tr_working_history.date_07 <> -99");
                    break;
                case 7:
                    sb.Append("     AND TMP_tr_working_history.date_08 <> -99");
                    break;
                case 8:
                    sb.Append("     AND TMP_tr_working_history.date_09 <> -99");
                    break;
                case 9:
                    sb.Append("     AND TMP_tr_working_history.date_10 <> -99");
                    break;
                case 10:
                    sb.Append("     AND TMP_tr_working_history.date_11 <> -99");
                    break;
                case 11:
                    sb.Append("     AND TMP_tr_working_history.date_12 <> -99");
                    break;
                case 12:
                    sb.Append("     AND TMP_tr_working_history.date_13 <> -99");
                    break;
                case 13:
                    sb.Append("     AND TMP_tr_working_history.date_14 <> -99");
                    break;
                case 14:
                    sb.Append("     AND TMP_tr_working_history.date_15 <> -99");
                    break;
                case 15:
                    sb.Append("     AND TMP_tr_working_history.date_16 <> -99");
                    break;
                case 16:
                    sb.Append("     AND TMP_tr_working_history.date_17 <> -99");
                    break;
                case 17:
                    sb.Append("     AND TMP_tr_working_history.date_18 <> -99");
                    break;
                case 18:
                    sb.Append("     AND TMP_tr_working_history.date_19 <> -99");
                    break;
                case 19:
                    sb.Append("     AND TMP_tr_working_history.date_20 <> -99");
                    break;
                case 20:
                    sb.Append("     AND TMP_tr_working_history.date_21 <> -99");
                    break;
                case 21:
                    sb.Append("     AND TMP_tr_working_history.date_22 <> -99");
                    break;
                case 22:
                    sb.Append("     AND TMP_tr_working_history.date_23 <> -99");
                    break;
                case 23:
                    sb.Append("     AND TMP_tr_working_history.date_24 <> -99");
                    break;
                case 24:
                    sb.Append("     AND TMP_tr_working_history.date_25 <> -99");
                    break;
                case 25:
                    sb.Append("     AND TMP_tr_working_history.date_26 <> -99");
                    break;
                case 26:
                    sb.Append("     AND TMP_tr_working_history.date_27 <> -99");
                    break;
                case 27:
                    sb.Append("     AND TMP_tr_working_history.date_28 <> -99");
                    break;
                case 28:
                    sb.Append("     AND TMP_tr_working_history.date_29 <> -99");
                    break;
                case 29:
                    sb.Append("     AND TMP_tr_working_history.date_30 <> -99");
                    break;
                case 30:
                    sb.Append("     AND TMP_tr_working_history.date_31 <> -99");
                    break;
            }
            // Rows are sorted by worker and then month, so rows for the same pair come out next to
            // each other.
            sb.Append(" ORDER BY kyosai_worker_code,working_year_month");
            sb.Append(";");

            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 整合性チェック用SQL(作業員作業時間集計表(月gr))を返す
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlRelationCheckFormat4()
        {
            // Returns nine counts in a single row for the staged monthly table. Each UNION ALL
            // branch fills one count and puts 0 in the other eight, so the outer SUM places each
            // count in its own column.
            StringBuilder sql = new StringBuilder();

            // With an empty staged table every branch counts 0, so the row is all zeros, never
            // NULLs.
            sql.Append(" SELECT ");
            sql.Append("     SUM(cnt1) AS cnt1, SUM(cnt2) AS cnt2, SUM(cnt3) AS cnt3, SUM(cnt4) AS cnt4 ");
            sql.Append("     , SUM(cnt5) AS cnt5 , SUM(cnt6) AS cnt6, SUM(cnt7) AS cnt7, SUM(cnt8) AS cnt8 ");
            sql.Append("     , SUM(cnt9) AS cnt9 ");
            sql.Append(" FROM ( ");

            // cnt1 counts staged rows whose main contract and branch codes have no tm_company
            // entry.
            sql.Append("     SELECT COUNT(*) AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history_monthly AS t1 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tm_company AS c1 ");
            sql.Append("         WHERE ");
            sql.Append("             t1.kyosai_keiyaku_code = c1.kyosai_keiyaku_code ");
            sql.Append("             AND t1.branch_code = c1.branch_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            // cnt2 counts staged rows whose contract, branch and construction codes have no
            // tm_construction entry.
            sql.Append("     SELECT 0 AS cnt1, COUNT(*) AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history_monthly AS t2 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tm_construction AS c2 ");
            sql.Append("         WHERE ");
            sql.Append("             t2.kyosai_keiyaku_code = c2.kyosai_keiyaku_code ");
            sql.Append("             AND t2.branch_code = c2.branch_code ");
            sql.Append("             AND t2.construction_code = c2.construction_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            // cnt3 and cnt4 apply the same tm_company test to the first-tier and upper contract
            // codes. A row missing both adds 1 to each count.
            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, COUNT(*) AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history_monthly AS t3 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tm_company AS c3 ");
            sql.Append("         WHERE ");
            sql.Append("             t3.first_kyosai_keiyaku_code = c3.kyosai_keiyaku_code ");
            sql.Append("             AND t3.first_branch_code = c3.branch_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, COUNT(*) AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history_monthly AS t4 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tm_company AS c4 ");
            sql.Append("         WHERE ");
            sql.Append("             t4.upper_kyosai_keiyaku_code = c4.kyosai_keiyaku_code ");
            sql.Append("             AND t4.upper_branch_code = c4.branch_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            // cnt5 applies the tm_company test to the own contract and branch codes.
            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, COUNT(*) AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history_monthly AS t5 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tm_company AS c5 ");
            sql.Append("         WHERE ");
            sql.Append("             t5.own_kyosai_keiyaku_code = c5.kyosai_keiyaku_code ");
            sql.Append("             AND t5.own_branch_code = c5.branch_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            // cnt6 counts staged rows whose construction, own company and worker combination has
            // no tr_construction_and_worker entry, matched on six columns.
            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, COUNT(*) AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history_monthly AS t6 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tr_construction_and_worker AS c6 ");
            sql.Append("         WHERE ");
            sql.Append("             t6.kyosai_keiyaku_code = c6.kyosai_keiyaku_code ");
            sql.Append("             AND t6.branch_code = c6.branch_code ");
            sql.Append("             AND t6.construction_code = c6.construction_code ");
            sql.Append("             AND t6.own_kyosai_keiyaku_code = c6.own_kyosai_keiyaku_code ");
            sql.Append("             AND t6.own_branch_code = c6.own_branch_code ");
            sql.Append("             AND t6.kyosai_worker_code = c6.kyosai_worker_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            // cnt7 counts staged rows whose contract chain has no tr_construction_tree entry,
            // matched on the nine codes from the main contract down to the own branch.
            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, COUNT(*) AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history_monthly AS t7 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tr_construction_tree AS c7 ");
            sql.Append("         WHERE ");
            sql.Append("             t7.kyosai_keiyaku_code = c7.kyosai_keiyaku_code ");
            sql.Append("             AND t7.branch_code = c7.branch_code ");
            sql.Append("             AND t7.construction_code = c7.construction_code ");
            sql.Append("             AND t7.first_kyosai_keiyaku_code = c7.first_kyosai_keiyaku_code ");
            sql.Append("             AND t7.first_branch_code = c7.first_branch_code ");
            sql.Append("             AND t7.upper_kyosai_keiyaku_code = c7.upper_kyosai_keiyaku_code ");
            sql.Append("             AND t7.upper_branch_code = c7.upper_branch_code ");
            sql.Append("             AND t7.own_kyosai_keiyaku_code = c7.own_kyosai_keiyaku_code ");
            sql.Append("             AND t7.own_branch_code = c7.own_branch_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            // cnt8 is a count of combinations rather than errors. It counts the distinct contract,
            // branch, construction and cutoff-date combinations; rows for one construction site
            // and one cutoff date give 1.
            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, COUNT(*) AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM ( ");
            sql.Append("         SELECT DISTINCT kyosai_keiyaku_code, branch_code, construction_code, working_year_month_cutoff_date ");
            sql.Append("         FROM TMP_tr_working_history_monthly");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            // cnt9 counts groups that hold more than one row, not the rows in them. Two workers
            // with three rows each give 2.
            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, COUNT(*) AS cnt9 ");
            sql.Append("     FROM ( ");
            sql.Append("         SELECT kyosai_worker_code, COUNT(*) ");
            sql.Append("         FROM TMP_tr_working_history_monthly ");
            // The monthly grouping leaves out the cutoff date and own_branch_code. A worker staged
            // for two cutoff dates under the same codes therefore counts as a repeat.
            sql.Append("         GROUP BY kyosai_keiyaku_code, branch_code, construction_code, own_kyosai_keiyaku_code, kyosai_worker_code ");
            sql.Append("         HAVING COUNT(*) > 1 ");
            sql.Append("     ) ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 整合性チェック用SQL(作業員日次工数報告)を返す
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlRelationCheckFormat5()
        {
            // Daily counterpart of GetSqlRelationCheckFormat4. The first seven counts are the same
            // master-table tests, applied to TMP_tr_working_history.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("     SUM(cnt1) AS cnt1, SUM(cnt2) AS cnt2, SUM(cnt3) AS cnt3, SUM(cnt4) AS cnt4 ");
            sql.Append("     , SUM(cnt5) AS cnt5 , SUM(cnt6) AS cnt6, SUM(cnt7) AS cnt7, SUM(cnt8) AS cnt8 ");
            sql.Append("     , SUM(cnt9) AS cnt9 ");
            sql.Append(" FROM ( ");

            sql.Append("     SELECT COUNT(*) AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history AS t1 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tm_company AS c1 ");
            sql.Append("         WHERE ");
            sql.Append("             t1.kyosai_keiyaku_code = c1.kyosai_keiyaku_code ");
            sql.Append("             AND t1.branch_code = c1.branch_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            sql.Append("     SELECT 0 AS cnt1, COUNT(*) AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history AS t2 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tm_construction AS c2 ");
            sql.Append("         WHERE ");
            sql.Append("             t2.kyosai_keiyaku_code = c2.kyosai_keiyaku_code ");
            sql.Append("             AND t2.branch_code = c2.branch_code ");
            sql.Append("             AND t2.construction_code = c2.construction_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, COUNT(*) AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history AS t3 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tm_company AS c3 ");
            sql.Append("         WHERE ");
            sql.Append("             t3.first_kyosai_keiyaku_code = c3.kyosai_keiyaku_code ");
            sql.Append("             AND t3.first_branch_code = c3.branch_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, COUNT(*) AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history AS t4 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tm_company AS c4 ");
            sql.Append("         WHERE ");
            sql.Append("             t4.upper_kyosai_keiyaku_code = c4.kyosai_keiyaku_code ");
            sql.Append("             AND t4.upper_branch_code = c4.branch_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, COUNT(*) AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history AS t5 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tm_company AS c5 ");
            sql.Append("         WHERE ");
            sql.Append("             t5.own_kyosai_keiyaku_code = c5.kyosai_keiyaku_code ");
            sql.Append("             AND t5.own_branch_code = c5.branch_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, COUNT(*) AS cnt6, 0 AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history AS t6 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tr_construction_and_worker AS c6 ");
            sql.Append("         WHERE ");
            sql.Append("             t6.kyosai_keiyaku_code = c6.kyosai_keiyaku_code ");
            sql.Append("             AND t6.branch_code = c6.branch_code ");
            sql.Append("             AND t6.construction_code = c6.construction_code ");
            sql.Append("             AND t6.own_kyosai_keiyaku_code = c6.own_kyosai_keiyaku_code ");
            sql.Append("             AND t6.own_branch_code = c6.own_branch_code ");
            sql.Append("             AND t6.kyosai_worker_code = c6.kyosai_worker_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, COUNT(*) AS cnt7, 0 AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM TMP_tr_working_history AS t7 ");
            sql.Append("     WHERE NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tr_construction_tree AS c7 ");
            sql.Append("         WHERE ");
            sql.Append("             t7.kyosai_keiyaku_code = c7.kyosai_keiyaku_code ");
            sql.Append("             AND t7.branch_code = c7.branch_code ");
            sql.Append("             AND t7.construction_code = c7.construction_code ");
            sql.Append("             AND t7.first_kyosai_keiyaku_code = c7.first_kyosai_keiyaku_code ");
            sql.Append("             AND t7.first_branch_code = c7.first_branch_code ");
            sql.Append("             AND t7.upper_kyosai_keiyaku_code = c7.upper_kyosai_keiyaku_code ");
            sql.Append("             AND t7.upper_branch_code = c7.upper_branch_code ");
            sql.Append("             AND t7.own_kyosai_keiyaku_code = c7.own_kyosai_keiyaku_code ");
            sql.Append("             AND t7.own_branch_code = c7.own_branch_code ");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, COUNT(*) AS cnt8, 0 AS cnt9 ");
            sql.Append("     FROM ( ");
            // cnt8 here counts distinct contract, branch, construction and month combinations. It
            // uses the staged month as stored, so YYYYMMDD values that differ only in the day
            // count separately.
            sql.Append("         SELECT DISTINCT kyosai_keiyaku_code, branch_code, construction_code, working_year_month ");
            sql.Append("         FROM TMP_tr_working_history");
            sql.Append("     ) ");
            sql.Append("     UNION ALL ");

            sql.Append("     SELECT 0 AS cnt1, 0 AS cnt2, 0 AS cnt3, 0 AS cnt4, 0 AS cnt5, 0 AS cnt6, 0 AS cnt7, 0 AS cnt8, COUNT(*) AS cnt9 ");
            sql.Append("     FROM ( ");
            sql.Append("         SELECT kyosai_worker_code, COUNT(*) ");
            sql.Append("         FROM TMP_tr_working_history ");
            // Unlike the monthly check, the month is part of the grouping. A worker staged once
            // for each of two months is not counted; only repeats within one month are.
            sql.Append("         GROUP BY kyosai_keiyaku_code, branch_code, construction_code, own_kyosai_keiyaku_code, working_year_month, kyosai_worker_code ");
            sql.Append("         HAVING COUNT(*) > 1 ");
            sql.Append("     ) ");
            sql.Append(" ) ");

            return sql.ToString();
        }


        /// <summary>
        /// 実行ログ用の工事現場名と事業所名称を取得する
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetConstructAndCompanyInfoOnTmpWorkingHistory()
        {
            // Returns one row per staged daily row, with the construction name and cutoff date and
            // the names and business codes of four related companies, for use in the run log.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT tmp.construction_code ");
            sb.Append("      , cnst.construction_name ");
            // The staged month is returned under the name working_year_month_cutoff_date, so the
            // log reader can use one column name for both layouts.
            sb.Append("      , tmp.working_year_month AS working_year_month_cutoff_date ");
            sb.Append("      , cnst.cutoff_date ");
            sb.Append("      , cmpnPrm.kyosai_keiyaku_name as kyosai_keiyaku_name "); //共済契約者名称
            sb.Append("      , cmpnPrm.branch_business_code as branch_business_code "); //枝番事業所区分
            sb.Append("      , cmpnFst.kyosai_keiyaku_name as first_kyosai_keiyaku_name"); //一次下請共済契約者名称
            sb.Append("      , cmpnFst.branch_business_code as first_branch_business_code");//一次下請枝番事業所区分
            sb.Append("      , tmp.receiver_kyosai_keiyaku_code ");
            sb.Append("      , tmp.receiver_branch_code ");
            // Receiver names come from the join aliased cmpnUpp, and reporter names from the join
            // aliased cmpnOwn, as the join conditions below show.
            sb.Append("      , cmpnUpp.kyosai_keiyaku_name as receiver_kyosai_keiyaku_name");
            sb.Append("      , cmpnUpp.branch_business_code as receiver_branch_business_code");
            sb.Append("      , tmp.reporter_kyosai_keiyaku_code ");
            sb.Append("      , tmp.reporter_branch_code ");
            sb.Append("      , cmpnOwn.kyosai_keiyaku_name as reporter_kyosai_keiyaku_name");
            sb.Append("      , cmpnOwn.branch_business_code as reporter_branch_business_code");
            sb.Append(" FROM TMP_tr_working_history tmp ");
            // Every join is a left outer join, so a staged row whose construction or company is
            // not registered is still returned, with NULL in the name and code columns that depend
            // on it.
            sb.Append(" LEFT OUTER JOIN tm_construction AS cnst ON tmp.kyosai_keiyaku_code = cnst.kyosai_keiyaku_code AND tmp.branch_code = cnst.branch_code  AND tmp.construction_code = cnst.construction_code ");
            sb.Append(" LEFT OUTER JOIN tm_company AS cmpnPrm ON tmp.kyosai_keiyaku_code = cmpnPrm.kyosai_keiyaku_code AND tmp.branch_code = cmpnPrm.branch_code ");
            sb.Append(" LEFT OUTER JOIN tm_company AS cmpnFst ON tmp.first_kyosai_keiyaku_code = cmpnFst.kyosai_keiyaku_code AND tmp.first_branch_code = cmpnFst.branch_code ");
            sb.Append(" LEFT OUTER JOIN tm_company AS cmpnUpp ON tmp.receiver_kyosai_keiyaku_code = cmpnUpp.kyosai_keiyaku_code AND tmp.receiver_branch_code = cmpnUpp.branch_code ");
            sb.Append(" LEFT OUTER JOIN tm_company AS cmpnOwn ON tmp.reporter_kyosai_keiyaku_code = cmpnOwn.kyosai_keiyaku_code AND tmp.reporter_branch_code = cmpnOwn.branch_code ");

            return sb.ToString();
        }
        #endregion
    }
}
