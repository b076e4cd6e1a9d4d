/*
 * Builds SQL text, using SQLite features such as rowid, || and strftime. The statements load and
 * reshape the work table tw_working_history for one construction and cutoff period, and one of
 * them inserts a row into the monthly history table. Each method is static and returns a new
 * string; callers bind the named @ parameters, and C# arguments shape the text only in the create
 * statement and the zero-stamp update. State passes between statements only through tables: the
 * create statement loads 'N' detail rows, later updates recount stamps and flag errors,
 * Reports02–04 add total and subtotal rows, 04A–04F build a sort key in
 * kyosai_worker_code_display, and tw_sequencer turns that key into row numbers.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RensaRix.Model.Sql
{
  /// <summary>
  /// 作業履歴を取得するためのSQL文をまとめたクラス
  /// </summary>
  class WorkingHistorySql
  {
    /// <summary>
    /// 一時テーブルの作業履歴を削除する
    /// </summary>
    /// <returns></returns>
    public static string GetSqlDeleteWorkingHistoryForTemporary()
    {
      // Has no WHERE clause, so it empties the whole work table;
      // GetSqlCreateWorkingHistoryForDisplay only appends, so without this step a new load would
      // sit beside the rows of an earlier one.
      var sb = new StringBuilder();
      sb.Append(" DELETE FROM tw_working_history ");

      return sb.ToString();
    }

    /// <summary>
    /// 表示用一時テーブルの作業履歴を削除する
    /// </summary>
    /// <returns></returns>
    public static string GetSqlDeleteSequencer()
    {
      // Empties tw_sequencer entirely. Reports07 and Reports09 only append row_ids, and Reports08
      // and Reports10 look numbers up by row_id, so entries left from an earlier pass would sit
      // beside the new ones; clear it before each numbering pass.
      var sb = new StringBuilder();
      sb.Append(" DELETE FROM tw_sequencer ");

      return sb.ToString();
    }

    /// <summary>
    /// SQL(作業履歴一時登録)を生成する
    /// </summary>
    /// <returns>生成したSQL文</returns>
    public static string GetSqlCreateWorkingHistoryForDisplay(
      List<string> columnDisplayList,
      string kyosaiKeiyakuCode, string branchCode,
      string firstKyosaiKeiyakuCode, string firstBranchCode,
      string upperKyosaiKeiyakuCode, string upperBranchCode,
      string ownKyosaiKeiyakuCode, string ownBranchCode)
    {
      // j counts the date slots filled from real day columns; the padding loop further down starts
      // at j, so filled and padded slots together reach date_31.
      int i = 0;
      int j = 0;
      // An empty list skips both day loops, so all 31 date slots are padded with blanks and zero
      // stamps. A non-empty list is read at indexes 0 to 61, so it must then hold at least 62
      // entries: 0–30 for days of the first month (alias a) and 31–61 for days of the second month
      // (alias b); an entry of "" hides that day.
      bool isExistDisplay = 0 != columnDisplayList.Count;

      var sb = new StringBuilder();
      // The SELECT below fills this column list strictly by position, not by alias, so any column
      // added here needs a value at the same place in the SELECT, including in the generated day
      // section.
      sb.Append(" INSERT INTO tw_working_history( ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");
      sb.Append("   , construction_code ");
      sb.Append("   , first_kyosai_keiyaku_code ");
      sb.Append("   , first_branch_code ");
      sb.Append("   , upper_kyosai_keiyaku_code ");
      sb.Append("   , upper_branch_code ");
      sb.Append("   , own_kyosai_keiyaku_code ");
      sb.Append("   , own_branch_code ");
      sb.Append("   , cutoff_date ");
      sb.Append("   , row_number_monthly ");
      sb.Append("   , row_number_1 ");
      sb.Append("   , row_number_2 ");
      sb.Append("   , display_order ");
      sb.Append("   , row_type ");
      sb.Append("   , row_error_status ");
      sb.Append("   , row_edit_status ");
      sb.Append("   , kyosai_worker_code ");
      sb.Append("   , kyosai_worker_code_display ");
      sb.Append("   , kyosai_worker_code_order ");
      sb.Append("   , technician_id ");
      sb.Append("   , last_name ");
      sb.Append("   , first_name ");
      sb.Append("   , position_code ");
      sb.Append("   , position_name ");
      sb.Append("   , construction_name ");
      sb.Append("   , prime_company_name ");
      sb.Append("   , first_company_name ");
      sb.Append("   , upper_company_name ");
      sb.Append("   , own_company_name ");
      sb.Append("   , remarks ");
      sb.Append("   , summary_stamps ");
      sb.Append("   , adjustment_days ");
      sb.Append("   , memo ");
      sb.Append("   , input_type_monthly ");
      // Thirty-one slots of four columns each (ymd, input type, stamps, display text) follow. The
      // slot number is the order of display, not necessarily the source day, because the loops
      // below fill slots in sequence from whichever day columns the list enables.
      sb.Append("   , date_01_ymd ");
      sb.Append("   , date_01_input_type ");
      sb.Append("   , date_01_stamps ");
      sb.Append("   , date_01_display ");
      sb.Append("   , date_02_ymd ");
      sb.Append("   , date_02_input_type ");
      sb.Append("   , date_02_stamps ");
      sb.Append("   , date_02_display ");
      sb.Append("   , date_03_ymd ");
      sb.Append("   , date_03_input_type ");
      sb.Append("   , date_03_stamps ");
      sb.Append("   , date_03_display ");
      sb.Append("   , date_04_ymd ");
      sb.Append("   , date_04_input_type ");
      sb.Append("   , date_04_stamps ");
      sb.Append("   , date_04_display ");
      sb.Append("   , date_05_ymd ");
      sb.Append("   , date_05_input_type ");
      sb.Append("   , date_05_stamps ");
      sb.Append("   , date_05_display ");
      sb.Append("   , date_06_ymd ");
      sb.Append("   , date_06_input_type ");
      sb.Append("   , date_06_stamps ");
      sb.Append("   , date_06_display ");
      sb.Append("   , date_07_ymd ");
      sb.Append("   , date_07_input_type ");
      sb.Append("   , date_07_stamps ");
      sb.Append("   , date_07_display ");
      sb.Append("   , date_08_ymd ");
      sb.Append("   , date_08_input_type ");
      sb.Append("   , date_08_stamps ");
      sb.Append("   , date_08_display ");
      sb.Append("   , date_09_ymd ");
      sb.Append("   , date_09_input_type ");
      sb.Append("   , date_09_stamps ");
      sb.Append("   , date_09_display ");
      sb.Append("   , date_10_ymd ");
      sb.Append("   , date_10_input_type ");
      sb.Append("   , date_10_stamps ");
      sb.Append("   , date_10_display ");
      sb.Append("   , date_11_ymd ");
      sb.Append("   , date_11_input_type ");
      sb.Append("   , date_11_stamps ");
      sb.Append("   , date_11_display ");
      sb.Append("   , date_12_ymd ");
      sb.Append("   , date_12_input_type ");
      sb.Append("   , date_12_stamps ");
      sb.Append("   , date_12_display ");
      sb.Append("   , date_13_ymd ");
      sb.Append("   , date_13_input_type ");
      sb.Append("   , date_13_stamps ");
      sb.Append("   , date_13_display ");
      sb.Append("   , date_14_ymd ");
      sb.Append("   , date_14_input_type ");
      sb.Append("   , date_14_stamps ");
      sb.Append("   , date_14_display ");
      sb.Append("   , date_15_ymd ");
      sb.Append("   , date_15_input_type ");
      sb.Append("   , date_15_stamps ");
      sb.Append("   , date_15_display ");
      sb.Append("   , date_16_ymd ");
      sb.Append("   , date_16_input_type ");
      sb.Append("   , date_16_stamps ");
      sb.Append("   , date_16_display ");
      sb.Append("   , date_17_ymd ");
      sb.Append("   , date_17_input_type ");
      sb.Append("   , date_17_stamps ");
      sb.Append("   , date_17_display ");
      sb.Append("   , date_18_ymd ");
      sb.Append("   , date_18_input_type ");
      sb.Append("   , date_18_stamps ");
      sb.Append("   , date_18_display ");
      sb.Append("   , date_19_ymd ");
      sb.Append("   , date_19_input_type ");
      sb.Append("   , date_19_stamps ");
      sb.Append("   , date_19_display ");
      sb.Append("   , date_20_ymd ");
      sb.Append("   , date_20_input_type ");
      sb.Append("   , date_20_stamps ");
      sb.Append("   , date_20_display ");
      sb.Append("   , date_21_ymd ");
      sb.Append("   , date_21_input_type ");
      sb.Append("   , date_21_stamps ");
      sb.Append("   , date_21_display ");
      sb.Append("   , date_22_ymd ");
      sb.Append("   , date_22_input_type ");
      sb.Append("   , date_22_stamps ");
      sb.Append("   , date_22_display ");
      sb.Append("   , date_23_ymd ");
      sb.Append("   , date_23_input_type ");
      sb.Append("   , date_23_stamps ");
      sb.Append("   , date_23_display ");
      sb.Append("   , date_24_ymd ");
      sb.Append("   , date_24_input_type ");
      sb.Append("   , date_24_stamps ");
      sb.Append("   , date_24_display ");
      sb.Append("   , date_25_ymd ");
      sb.Append("   , date_25_input_type ");
      sb.Append("   , date_25_stamps ");
      sb.Append("   , date_25_display ");
      sb.Append("   , date_26_ymd ");
      sb.Append("   , date_26_input_type ");
      sb.Append("   , date_26_stamps ");
      sb.Append("   , date_26_display ");
      sb.Append("   , date_27_ymd ");
      sb.Append("   , date_27_input_type ");
      sb.Append("   , date_27_stamps ");
      sb.Append("   , date_27_display ");
      sb.Append("   , date_28_ymd ");
      sb.Append("   , date_28_input_type ");
      sb.Append("   , date_28_stamps ");
      sb.Append("   , date_28_display ");
      sb.Append("   , date_29_ymd ");
      sb.Append("   , date_29_input_type ");
      sb.Append("   , date_29_stamps ");
      sb.Append("   , date_29_display ");
      sb.Append("   , date_30_ymd ");
      sb.Append("   , date_30_input_type ");
      sb.Append("   , date_30_stamps ");
      sb.Append("   , date_30_display ");
      sb.Append("   , date_31_ymd ");
      sb.Append("   , date_31_input_type ");
      sb.Append("   , date_31_stamps ");
      sb.Append("   , date_31_display ");
      sb.Append("   , registered_at ");
      sb.Append("   , difference_flg ");
      sb.Append(" ) ");
      // Each result row is one worker from the base subquery, widened with names, position,
      // company names, monthly totals and day values through the joins below; every join is LEFT,
      // so a worker with no monthly record still yields a row with zero counts and blank days.
      sb.Append(" SELECT ");
      sb.Append("   base.kyosai_keiyaku_code ");
      sb.Append("   , base.branch_code ");
      sb.Append("   , base.construction_code ");
      // When wh1 holds no monthly record for the worker, the first and upper company codes fall
      // back to the bound parameter values.
      sb.Append("   , COALESCE(wh1.first_kyosai_keiyaku_code, @firstKyosaiKeiyakuCode) AS first_kyosai_keiyaku_code ");
      sb.Append("   , COALESCE(wh1.first_branch_code, @firstBranchCode) AS first_branch_code ");
      sb.Append("   , COALESCE(wh1.upper_kyosai_keiyaku_code, @upperKyosaiKeiyakuCode) AS upper_kyosai_keiyaku_code ");
      sb.Append("   , COALESCE(wh1.upper_branch_code, @upperBranchCode) AS upper_branch_code ");
      sb.Append("   , base.own_kyosai_keiyaku_code ");
      sb.Append("   , base.own_branch_code ");
      // cutoff_date is the bound @cutoffDateYmd on every loaded row; the summary inserts later use
      // cutoff_date '99999999' to mark their own rows, which this value is expected not to equal.
      sb.Append("   , @cutoffDateYmd AS cutoff_date ");
      // Missing monthly, first-month or second-month records give a row number of 0 instead of
      // NULL.
      sb.Append("   , COALESCE(monthly_1.row_number, 0) AS row_number_monthly ");
      sb.Append("   , COALESCE(a.row_number, 0) AS row_number_1 ");
      sb.Append("   , COALESCE(b.row_number, 0) AS row_number_2 ");
      // display_order is the tm_worker rowid when the worker is in the master, else '9' followed
      // by the contract code; GetSqlUpdateWorkingHistoryForReports10 later replaces it with a
      // sequencer number on every row.
      sb.Append("  , CASE ");
      sb.Append("    WHEN wk1.kyosai_worker_code IS NOT NULL ");
      sb.Append("      THEN wk1.rowid ");
      sb.Append("    ELSE '9' || base.kyosai_keiyaku_code ");
      sb.Append("    END AS display_order ");
      // 'N' marks a detail row, which is what most later updates and counts filter on;
      // row_error_status starts as 'N' until GetSqlUpdateWorkingHistoryForRowErrorStatus
      // recomputes it.
      sb.Append("   , 'N' AS row_type ");
      sb.Append("   , 'N' AS row_error_status ");
      // row_edit_status is 'R' when a record for either month has a non-zero row number, otherwise
      // 'C'. A missing record gives NULL, the != test is then not true and the case falls through,
      // so no record in a and none in b yields 'C'.
      sb.Append("   , CASE ");
      sb.Append("       WHEN a.row_number != 0 ");
      sb.Append("           THEN 'R' ");
      sb.Append("       ELSE CASE ");
      sb.Append("           WHEN b.row_number != 0 ");
      sb.Append("               THEN 'R' ");
      sb.Append("           ELSE 'C' ");
      sb.Append("           END ");
      sb.Append("       END AS row_edit_status ");
      sb.Append("   , base.kyosai_worker_code ");
      // Inserts a hyphen after the second character, e.g. worker code 1234567890 becomes
      // 12-34567890. Reports04A–04F later overwrite this column with a sort key.
      sb.Append("   , SUBSTR(base.kyosai_worker_code, 1, 2) || '-' || SUBSTR(base.kyosai_worker_code, 3) AS kyosai_worker_code_display ");
      // Builds a sort key of one length for both code lengths: a 10-character code 1234567890
      // becomes 11234567890, and a 9-character code 123456789 becomes 00123456789. As '0' sorts
      // before '1', codes of any length other than 10 come first when Reports07 and Reports09
      // order by this column.
      sb.Append("   , CASE ");
      sb.Append("     WHEN LENGTH(base.kyosai_worker_code) = 10 ");
      sb.Append("       THEN '1' || base.kyosai_worker_code ");
      sb.Append("       ELSE '00' || base.kyosai_worker_code ");
      sb.Append("     END AS kyosai_worker_code_order ");
      // technician_id comes only from the current period's monthly record and is NULL when there
      // is none.
      sb.Append("   , name1.technician_id ");
      // Names from tm_worker (wk1) take priority; the monthly record's name (name1) is used only
      // when the master value is NULL, and last and first name are judged separately.
      sb.Append("   , CASE ");
      sb.Append("     WHEN wk1.last_name IS NULL ");
      sb.Append("       THEN name1.last_name ");
      sb.Append("     ELSE wk1.last_name ");
      sb.Append("     END AS last_name ");
      sb.Append("   , CASE ");
      sb.Append("     WHEN wk1.first_name IS NULL ");
      sb.Append("       THEN name1.first_name ");
      sb.Append("     ELSE wk1.first_name ");
      sb.Append("     END AS first_name ");
      // Position code and its name from tm_classification default to empty text when there is no
      // monthly record or no classification entry.
      sb.Append("   , COALESCE(monthly_1.position_code, '') AS position_code ");
      sb.Append("   , COALESCE(classification.class_name, '') AS position_name ");
      // construction_name stays NULL when tm_construction has no matching row.
      sb.Append("   , construction.construction_name ");
      // @kyosaiKeiyakuName fills prime_company_name by position; the caller must bind it, as the
      // method has no argument for it.
      sb.Append("   , @kyosaiKeiyakuName ");
      // Each company name falls back to the company code when tm_company has no row or an empty
      // name; that code is taken from wh1, so with no name and no monthly record the value is
      // NULL. The AS aliases have no effect, since the INSERT maps these three values by position
      // to first_company_name, upper_company_name and own_company_name.
      sb.Append("   , CASE WHEN COALESCE(wh1_first_company.kyosai_keiyaku_name, '') != '' THEN wh1_first_company.kyosai_keiyaku_name ELSE wh1.first_kyosai_keiyaku_code END AS upper_kyosai_keiyaku_name");
      sb.Append("   , CASE WHEN COALESCE(wh1_upper_company.kyosai_keiyaku_name, '') != '' THEN wh1_upper_company.kyosai_keiyaku_name ELSE wh1.upper_kyosai_keiyaku_code END AS upper_kyosai_keiyaku_name");
      sb.Append("   , CASE WHEN COALESCE(wh1_own_company.kyosai_keiyaku_name, '') != '' THEN wh1_own_company.kyosai_keiyaku_name ELSE wh1.own_kyosai_keiyaku_code END AS own_kyosai_keiyaku_name");
      // remarks come from tm_worker and are NULL when the worker is not in the master.
      sb.Append("   , wk1.remarks ");
      // Totals and adjustment days default to 0, and input type to empty text, when the worker has
      // no monthly record for this cutoff.
      sb.Append("   , COALESCE(monthly_1.total_stamps, 0) AS summary_stamps ");
      sb.Append("   , COALESCE(monthly_1.adjustment_days, 0) AS adjustment_days ");
      // memo is not defaulted, so it stays NULL without a monthly record.
      sb.Append("   , monthly_1.memo ");
      sb.Append("   , COALESCE(monthly_1.input_type, '') AS input_type_monthly ");

      string tmpDayStr;
      if (isExistDisplay)
      {
        // First-month slots: list index i shows day i + 1 from alias a, so index 0 is date_01 and
        // index 30 is date_31.
        for (i = 0; 31 > i; i++)
        {
          if ("" == columnDisplayList[i])
          {
            continue;
          }

          // D2 pads the day to two digits so the text names an existing column, e.g. i = 4 gives
          // "05" and the column a.date_05.
          tmpDayStr = string.Format("{0:D2}", i + 1);
          // The ymd value is working_year_month concatenated with the day column's value, and the
          // input-type slot is always empty text.
          sb.Append("   , a.working_year_month || a.date_" + tmpDayStr);
          sb.Append("   , '' ");
          // The stamps slot takes the raw day value. The display slot turns NULL or 0 into empty
          // text and otherwise shows the value as text; the || '' forces a text comparison, so an
          // integer 0 equals '0'.
          sb.Append("   , a.date_" + tmpDayStr);
          sb.Append("   , CASE WHEN COALESCE(a.date_" + tmpDayStr + ", '0') || '' = '0' THEN '' ELSE '' || a.date_" + tmpDayStr + " END ");

          // Moves to the next target slot; slots are filled in list order, so with only days 21–31
          // of a enabled, those days land in slots 01–11.
          j++;
        }

        // Second-month slots: index i shows day i - 30 from alias b, e.g. index 33 gives date_03.
        // These continue after the enabled first-month days, so with days 21–31 of a and 1–20 of b
        // enabled, b.date_01 goes to slot 12 and b.date_20 to slot 31.
        for (i = 31; 62 > i; i++)
        {
          if ("" == columnDisplayList[i])
          {
            continue;
          }

          tmpDayStr = string.Format("{0:D2}", i + 1 - 31);
          sb.Append("   , b.working_year_month || b.date_" + tmpDayStr);
          sb.Append("   , '' ");
          sb.Append("   , b.date_" + tmpDayStr);
          sb.Append("   , CASE WHEN COALESCE(b.date_" + tmpDayStr + ", '0') || '' = '0' THEN '' ELSE '' || b.date_" + tmpDayStr + " END ");

          j++;
        }
      }

      // Fills each remaining slot up to the 31st with empty ymd, empty input type, zero stamps and
      // empty display text, so the value count matches the column list; with an empty list j is 0
      // and all 31 slots are filled here.
      for (i = j; 31 > i; i++)
      {
        sb.Append("   , '' ");
        sb.Append("   , '' ");
        sb.Append("   , 0  ");
        sb.Append("   , '' ");
      }

      // registered_at comes from tm_worker and is NULL when the worker is not in the master.
      sb.Append("  , wk1.registered_at ");
      // difference_flg is '1' when tw_working_history_difference holds a row matching the monthly
      // record on every key column and the cutoff date, else '0'; with no monthly record the join
      // has nothing to match on, so the flag is '0'.
      sb.Append("  , CASE ");
      sb.Append("    WHEN dif.kyosai_keiyaku_code IS NULL ");
      sb.Append("      THEN '0' ");
      sb.Append("    ELSE '1' ");
      sb.Append("    END AS difference_flg ");
      sb.Append(" FROM ");
      // base lists the workers to show. The first branch holds workers assigned to the
      // construction under the bound own company; the second holds every worker with a monthly
      // record for this construction at any cutoff date. UNION drops exact duplicates, so a worker
      // present in both with the same codes and cutoff date yields one row.
      sb.Append("   ( ");
      sb.Append("     SELECT ");
      sb.Append("       s.kyosai_keiyaku_code ");
      sb.Append("       , s.branch_code ");
      sb.Append("       , s.construction_code ");
      // Assigned workers have no monthly codes of their own, so their first and upper codes come
      // from the bound parameters; they can then still meet wh1 on the full key when a matching
      // monthly record exists.
      sb.Append("       , @firstKyosaiKeiyakuCode AS first_kyosai_keiyaku_code ");
      sb.Append("       , @firstBranchCode AS first_branch_code ");
      sb.Append("       , @upperKyosaiKeiyakuCode AS upper_kyosai_keiyaku_code ");
      sb.Append("       , @upperBranchCode AS upper_branch_code ");
      sb.Append("       , s.own_kyosai_keiyaku_code ");
      sb.Append("       , s.own_branch_code ");
      sb.Append("       , s.kyosai_worker_code ");
      sb.Append("       , @cutoffDateYmd AS working_year_month_cutoff_date ");
      sb.Append("     FROM ");
      sb.Append("       tr_construction_and_worker AS s");
      sb.Append("     LEFT JOIN tm_worker AS t ");
      sb.Append("       ON s.kyosai_keiyaku_code = t.kyosai_keiyaku_code AND s.kyosai_worker_code = t.kyosai_worker_code ");
      sb.Append("     WHERE ");
      // Only workers assigned under the bound own company pair enter through this branch.
      sb.Append("       s.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
      sb.Append("       AND s.branch_code = @branchCode ");
      sb.Append("       AND s.construction_code = @constructionCode ");
      sb.Append("       AND s.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
      sb.Append("       AND s.own_branch_code = @ownBranchCode ");
      sb.Append("     UNION ");
      // Monthly workers from other cutoff dates also enter base here; the outer WHERE on
      // working_year_month_cutoff_date then keeps only the current cutoff.
      sb.Append("     SELECT DISTINCT ");
      sb.Append("       kyosai_keiyaku_code ");
      sb.Append("       , branch_code ");
      sb.Append("       , construction_code ");
      sb.Append("       , first_kyosai_keiyaku_code ");
      sb.Append("       , first_branch_code ");
      sb.Append("       , upper_kyosai_keiyaku_code ");
      sb.Append("       , upper_branch_code ");
      sb.Append("       , own_kyosai_keiyaku_code ");
      sb.Append("       , own_branch_code ");
      sb.Append("       , kyosai_worker_code ");
      sb.Append("       , working_year_month_cutoff_date ");
      sb.Append("     FROM ");
      sb.Append("       tr_working_history_monthly ");
      sb.Append("     WHERE ");
      sb.Append("       kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
      sb.Append("       AND branch_code = @branchCode ");
      sb.Append("       AND construction_code = @constructionCode ");
      // The first-company filter is added only when the caller's contract/branch pair differs from
      // its own pair and the first-company pair also differs from the own pair. E.g. contract A
      // branch 1, own B 2, first C 3: "A,1" and "C,3" both differ from "B,2", so only rows of
      // first company C 3 are read; if first equals own, rows of all first companies are read. The
      // same test guards five more subqueries below and must stay identical in all of them.
      if ((kyosaiKeiyakuCode + "," + branchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode)
       && (firstKyosaiKeiyakuCode + "," + firstBranchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode))
      {
        sb.Append("       AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
        sb.Append("       AND first_branch_code = @firstBranchCode ");
      }
      // Receiver and reporter codes are not method arguments; the caller binds them, and they
      // narrow every monthly and history subquery to the same route.
      sb.Append("       AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
      sb.Append("       AND receiver_branch_code = @receiverBranchCode ");
      sb.Append("       AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
      sb.Append("       AND reporter_branch_code = @reporterBranchCode ");
      sb.Append("     ORDER BY kyosai_worker_code ");
      sb.Append("   ) AS base ");
      // wh1 is one distinct monthly record per worker key, regardless of cutoff date. It supplies
      // the first and upper codes and the worker key that monthly_1, a and b join on; the join on
      // all keys against base keeps only the first/upper pair that base holds.
      sb.Append("   LEFT JOIN ( ");
      sb.Append("     SELECT DISTINCT ");
      sb.Append("       kyosai_keiyaku_code ");
      sb.Append("       , branch_code ");
      sb.Append("       , construction_code ");
      sb.Append("       , first_kyosai_keiyaku_code ");
      sb.Append("       , first_branch_code ");
      sb.Append("       , upper_kyosai_keiyaku_code ");
      sb.Append("       , upper_branch_code ");
      sb.Append("       , own_kyosai_keiyaku_code ");
      sb.Append("       , own_branch_code ");
      sb.Append("       , kyosai_worker_code ");
      // The names are NULL here, so DISTINCT yields one row per key even when names differ between
      // cutoff dates.
      sb.Append("       , NULL AS technician_id ");
      sb.Append("       , NULL AS last_name ");
      sb.Append("       , NULL AS first_name ");
      sb.Append("     FROM ");
      sb.Append("       tr_working_history_monthly ");
      sb.Append("     WHERE ");
      sb.Append("       kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
      sb.Append("       AND branch_code = @branchCode ");
      sb.Append("       AND construction_code = @constructionCode ");
      if ((kyosaiKeiyakuCode + "," + branchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode)
       && (firstKyosaiKeiyakuCode + "," + firstBranchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode))
      {
        sb.Append("       AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
        sb.Append("       AND first_branch_code = @firstBranchCode ");
      }
      sb.Append("       AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
      sb.Append("       AND receiver_branch_code = @receiverBranchCode ");
      sb.Append("       AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
      sb.Append("       AND reporter_branch_code = @reporterBranchCode ");
      sb.Append("   ) AS wh1 ON base.kyosai_keiyaku_code = wh1.kyosai_keiyaku_code ");
      sb.Append("       AND base.branch_code = wh1.branch_code ");
      sb.Append("       AND base.construction_code = wh1.construction_code ");
      sb.Append("       AND base.first_kyosai_keiyaku_code = wh1.first_kyosai_keiyaku_code ");
      sb.Append("       AND base.first_branch_code = wh1.first_branch_code ");
      sb.Append("       AND base.upper_kyosai_keiyaku_code = wh1.upper_kyosai_keiyaku_code ");
      sb.Append("       AND base.upper_branch_code = wh1.upper_branch_code ");
      sb.Append("       AND base.own_kyosai_keiyaku_code = wh1.own_kyosai_keiyaku_code ");
      sb.Append("       AND base.own_branch_code = wh1.own_branch_code ");
      sb.Append("       AND base.kyosai_worker_code = wh1.kyosai_worker_code ");
      // name1 repeats wh1 for the current cutoff date only, keeping technician id and names, so
      // these values come from this period's record.
      sb.Append("   LEFT JOIN ( ");
      sb.Append("     SELECT DISTINCT ");
      sb.Append("       kyosai_keiyaku_code ");
      sb.Append("       , branch_code ");
      sb.Append("       , construction_code ");
      sb.Append("       , first_kyosai_keiyaku_code ");
      sb.Append("       , first_branch_code ");
      sb.Append("       , upper_kyosai_keiyaku_code ");
      sb.Append("       , upper_branch_code ");
      sb.Append("       , own_kyosai_keiyaku_code ");
      sb.Append("       , own_branch_code ");
      sb.Append("       , kyosai_worker_code ");
      sb.Append("       , technician_id ");
      sb.Append("       , last_name ");
      sb.Append("       , first_name ");
      sb.Append("     FROM ");
      sb.Append("       tr_working_history_monthly ");
      sb.Append("     WHERE ");
      sb.Append("       kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
      sb.Append("       AND branch_code = @branchCode ");
      sb.Append("       AND construction_code = @constructionCode ");
      if ((kyosaiKeiyakuCode + "," + branchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode)
       && (firstKyosaiKeiyakuCode + "," + firstBranchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode))
      {
        sb.Append("       AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
        sb.Append("       AND first_branch_code = @firstBranchCode ");
      }
      sb.Append("       AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
      sb.Append("       AND receiver_branch_code = @receiverBranchCode ");
      sb.Append("       AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
      sb.Append("       AND reporter_branch_code = @reporterBranchCode ");
      // Without the cutoff filter, a worker whose names differ between periods could produce
      // several name1 rows, and so several output rows.
      sb.Append("       AND working_year_month_cutoff_date = @cutoffDateYmd ");
      sb.Append("   ) AS name1 ON base.kyosai_keiyaku_code = name1.kyosai_keiyaku_code ");
      sb.Append("       AND base.branch_code = name1.branch_code ");
      sb.Append("       AND base.construction_code = name1.construction_code ");
      sb.Append("       AND base.first_kyosai_keiyaku_code = name1.first_kyosai_keiyaku_code ");
      sb.Append("       AND base.first_branch_code = name1.first_branch_code ");
      sb.Append("       AND base.upper_kyosai_keiyaku_code = name1.upper_kyosai_keiyaku_code ");
      sb.Append("       AND base.upper_branch_code = name1.upper_branch_code ");
      sb.Append("       AND base.own_kyosai_keiyaku_code = name1.own_kyosai_keiyaku_code ");
      sb.Append("       AND base.own_branch_code = name1.own_branch_code ");
      sb.Append("       AND base.kyosai_worker_code = name1.kyosai_worker_code ");
      // tm_worker is keyed by the own company's contract code, not the construction's, together
      // with the worker code.
      sb.Append("   LEFT JOIN tm_worker AS wk1 ");
      sb.Append("     ON base.own_kyosai_keiyaku_code = wk1.kyosai_keiyaku_code ");
      sb.Append("     AND base.kyosai_worker_code = wk1.kyosai_worker_code ");
      // Construction name lookup on contract, branch and construction code; no match leaves
      // construction_name NULL.
      sb.Append("   LEFT JOIN tm_construction AS construction ");
      sb.Append("     ON base.kyosai_keiyaku_code = construction.kyosai_keiyaku_code ");
      sb.Append("     AND base.branch_code = construction.branch_code ");
      sb.Append("     AND base.construction_code = construction.construction_code ");

      // tm_company is joined three times, once per company role, each time on contract code and
      // branch code taken from base.
      sb.Append("   LEFT JOIN tm_company AS wh1_first_company ");
      sb.Append("     ON base.first_kyosai_keiyaku_code = wh1_first_company.kyosai_keiyaku_code ");
      sb.Append("     AND base.first_branch_code = wh1_first_company.branch_code ");

      sb.Append("   LEFT JOIN tm_company AS wh1_upper_company ");
      sb.Append("     ON base.upper_kyosai_keiyaku_code = wh1_upper_company.kyosai_keiyaku_code ");
      sb.Append("     AND base.upper_branch_code = wh1_upper_company.branch_code ");

      sb.Append("   LEFT JOIN tm_company AS wh1_own_company ");
      sb.Append("     ON base.own_kyosai_keiyaku_code = wh1_own_company.kyosai_keiyaku_code ");
      sb.Append("     AND base.own_branch_code = wh1_own_company.branch_code ");
      // monthly_1 is the worker's monthly record for the current cutoff date. The subquery already
      // fixes contract, branch and construction, so the ON clause matches only the worker and
      // company keys.
      sb.Append("   LEFT JOIN ( ");
      sb.Append("     SELECT ");
      sb.Append("       * ");
      sb.Append("     FROM ");
      sb.Append("       tr_working_history_monthly ");
      sb.Append("     WHERE ");
      sb.Append("       kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
      sb.Append("       AND branch_code = @branchCode ");
      sb.Append("       AND construction_code = @constructionCode ");
      if ((kyosaiKeiyakuCode + "," + branchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode)
       && (firstKyosaiKeiyakuCode + "," + firstBranchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode))
      {
        sb.Append("       AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
        sb.Append("       AND first_branch_code = @firstBranchCode ");
      }
      sb.Append("       AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
      sb.Append("       AND receiver_branch_code = @receiverBranchCode ");
      sb.Append("       AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
      sb.Append("       AND reporter_branch_code = @reporterBranchCode ");
      sb.Append("       AND working_year_month_cutoff_date = @cutoffDateYmd ");
      sb.Append("   ) AS monthly_1 ");
      // The join goes through wh1, not base, so when wh1 is NULL every monthly_1, a and b column
      // is NULL and the COALESCE defaults in the SELECT take over.
      sb.Append("     ON wh1.kyosai_worker_code = monthly_1.kyosai_worker_code ");
      sb.Append("     AND wh1.first_kyosai_keiyaku_code = monthly_1.first_kyosai_keiyaku_code ");
      sb.Append("     AND wh1.first_branch_code = monthly_1.first_branch_code ");
      sb.Append("     AND wh1.upper_kyosai_keiyaku_code = monthly_1.upper_kyosai_keiyaku_code ");
      sb.Append("     AND wh1.upper_branch_code = monthly_1.upper_branch_code ");
      sb.Append("     AND wh1.own_kyosai_keiyaku_code = monthly_1.own_kyosai_keiyaku_code ");
      sb.Append("     AND wh1.own_branch_code = monthly_1.own_branch_code ");

      // Only classification rows of category 'position_code' are considered, so class codes of
      // other categories never supply a position name.
      sb.Append("    LEFT JOIN tm_classification AS classification ");
      sb.Append("        ON ( ");
      sb.Append("            classification.category_code = 'position_code' ");
      sb.Append("            AND monthly_1.position_code = classification.class_code ");
      sb.Append("        ) ");

      // a is the daily history for @workingYearMonth1; its date_01 to date_31 columns feed the
      // first-month slots and row_number_1.
      sb.Append("   LEFT JOIN ( ");
      sb.Append("     SELECT ");
      sb.Append("       * ");
      sb.Append("     FROM ");
      sb.Append("       tr_working_history ");
      sb.Append("     WHERE ");
      sb.Append("       kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
      sb.Append("       AND branch_code = @branchCode ");
      sb.Append("       AND construction_code = @constructionCode ");
      if ((kyosaiKeiyakuCode + "," + branchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode)
       && (firstKyosaiKeiyakuCode + "," + firstBranchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode))
      {
        sb.Append("       AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
        sb.Append("       AND first_branch_code = @firstBranchCode ");
      }
      sb.Append("       AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
      sb.Append("       AND receiver_branch_code = @receiverBranchCode ");
      sb.Append("       AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
      sb.Append("       AND reporter_branch_code = @reporterBranchCode ");
      sb.Append("       AND working_year_month = @workingYearMonth1 ");
      sb.Append("   ) AS a ");
      sb.Append("     ON wh1.kyosai_worker_code = a.kyosai_worker_code ");
      sb.Append("     AND wh1.first_kyosai_keiyaku_code = a.first_kyosai_keiyaku_code ");
      sb.Append("     AND wh1.first_branch_code = a.first_branch_code ");
      sb.Append("     AND wh1.upper_kyosai_keiyaku_code = a.upper_kyosai_keiyaku_code ");
      sb.Append("     AND wh1.upper_branch_code = a.upper_branch_code ");
      sb.Append("     AND wh1.own_kyosai_keiyaku_code = a.own_kyosai_keiyaku_code ");
      sb.Append("     AND wh1.own_branch_code = a.own_branch_code ");
      sb.Append("   LEFT JOIN ( ");
      sb.Append("     SELECT ");
      sb.Append("       * ");
      sb.Append("     FROM ");
      sb.Append("       tr_working_history ");
      sb.Append("     WHERE ");
      sb.Append("       kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
      sb.Append("       AND branch_code = @branchCode ");
      sb.Append("       AND construction_code = @constructionCode ");
      if ((kyosaiKeiyakuCode + "," + branchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode)
       && (firstKyosaiKeiyakuCode + "," + firstBranchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode))
      {
        sb.Append("       AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
        sb.Append("       AND first_branch_code = @firstBranchCode ");
      }
      sb.Append("       AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
      sb.Append("       AND receiver_branch_code = @receiverBranchCode ");
      sb.Append("       AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
      sb.Append("       AND reporter_branch_code = @reporterBranchCode ");
      // b is the daily history for @workingYearMonth2. When both months are equal, the comparison
      // is made against the literal 'none' instead, so the same month is not joined a second time
      // as b.
      sb.Append("       AND working_year_month = CASE ");
      sb.Append("         WHEN @workingYearMonth1 = @workingYearMonth2 ");
      sb.Append("           THEN 'none' ");
      sb.Append("         ELSE @workingYearMonth2 ");
      sb.Append("         END ");
      sb.Append("   ) AS b ");
      sb.Append("     ON wh1.kyosai_worker_code = b.kyosai_worker_code ");
      sb.Append("     AND wh1.first_kyosai_keiyaku_code = b.first_kyosai_keiyaku_code ");
      sb.Append("     AND wh1.first_branch_code = b.first_branch_code ");
      sb.Append("     AND wh1.upper_kyosai_keiyaku_code = b.upper_kyosai_keiyaku_code ");
      sb.Append("     AND wh1.upper_branch_code = b.upper_branch_code ");
      sb.Append("     AND wh1.own_kyosai_keiyaku_code = b.own_kyosai_keiyaku_code ");
      sb.Append("     AND wh1.own_branch_code = b.own_branch_code ");

      // The difference table is matched on every key column of the monthly record, including
      // receiver, reporter and cutoff date, so only an exact match sets difference_flg.
      sb.Append("  LEFT JOIN tw_working_history_difference AS dif ");
      sb.Append("    ON monthly_1.kyosai_keiyaku_code = dif.kyosai_keiyaku_code ");
      sb.Append("    AND monthly_1.branch_code = dif.branch_code ");
      sb.Append("    AND monthly_1.construction_code = dif.construction_code ");
      sb.Append("    AND monthly_1.first_kyosai_keiyaku_code = dif.first_kyosai_keiyaku_code ");
      sb.Append("    AND monthly_1.first_branch_code = dif.first_branch_code ");
      sb.Append("    AND monthly_1.upper_kyosai_keiyaku_code = dif.upper_kyosai_keiyaku_code ");
      sb.Append("    AND monthly_1.upper_branch_code = dif.upper_branch_code ");
      sb.Append("    AND monthly_1.own_kyosai_keiyaku_code = dif.own_kyosai_keiyaku_code ");
      sb.Append("    AND monthly_1.own_branch_code = dif.own_branch_code ");
      sb.Append("    AND monthly_1.receiver_kyosai_keiyaku_code = dif.receiver_kyosai_keiyaku_code ");
      sb.Append("    AND monthly_1.receiver_branch_code = dif.receiver_branch_code ");
      sb.Append("    AND monthly_1.reporter_kyosai_keiyaku_code = dif.reporter_kyosai_keiyaku_code ");
      sb.Append("    AND monthly_1.reporter_branch_code = dif.reporter_branch_code ");
      sb.Append("    AND monthly_1.working_year_month_cutoff_date = dif.working_year_month_cutoff_date ");
      sb.Append("    AND monthly_1.kyosai_worker_code = dif.kyosai_worker_code ");


      // Keeps only base rows for the current cutoff. The assignment branch carries @cutoffDateYmd,
      // so assigned workers always pass; monthly workers pass only when they have a record for
      // this cutoff.
      sb.Append(" WHERE ");
      sb.Append("   base.working_year_month_cutoff_date = @cutoffDateYmd ");

      return sb.ToString();
    }

    /// <summary>
    /// 作業履歴一時表を削除するSQL文を作成する。
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetDeleteTwWorkingHistoryWk2()
    {
      var sb = new StringBuilder();

      // Empties the snapshot table so that the following copy from tw_working_history does not add
      // to rows from an earlier pass.
      sb.Append(" DELETE FROM tw_working_history_wk2 ");

      return sb.ToString();
    }

    /// <summary>
    /// 作業履歴一時表Wk2に元表作業履歴を登録するSQL文を作成する。
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlInsertTwWorkingHistoryWk2FromOriginal()
    {
      var sb = new StringBuilder();

      // Copies every row, summary rows included. SELECT * with no column list matches columns by
      // position, so both tables need the same columns in the same order.
      sb.Append(" INSERT ");
      sb.Append(" INTO tw_working_history_wk2 ");
      sb.Append(" SELECT ");
      sb.Append("    * ");
      sb.Append(" FROM ");
      sb.Append("    tw_working_history ");

      return sb.ToString();
    }

    /// <summary>
    /// 作業履歴一時表から集計行を削除するSQL文を作成する。
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlDeleteTwWorkingHistorySummaryRows()
    {
      var sb = new StringBuilder();

      // Removes every row whose row_type is not 'N', i.e. the 'T', 'S1', 'S3' and 'S4' rows added
      // by the Reports inserts; a row with a NULL row_type is not matched and stays.
      sb.Append(" DELETE ");
      sb.Append(" FROM ");
      sb.Append("    tw_working_history ");
      sb.Append(" WHERE ");
      sb.Append("    row_type <> 'N' ");

      return sb.ToString();
    }

    /// <summary>
    /// 作業履歴一時表Wk2から作業履歴一時表に登録するSQL文を作成する。
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlInsertTwWorkingHistoryFromWk2()
    {
      var sb = new StringBuilder();

      // Copies back only the detail rows of the snapshot; if tw_working_history still holds those
      // detail rows at that point, each one appears twice.
      sb.Append(" INSERT ");
      sb.Append(" INTO tw_working_history ");
      sb.Append(" SELECT ");
      sb.Append("    * ");
      sb.Append(" FROM ");
      sb.Append("    tw_working_history_wk2 ");
      sb.Append(" WHERE ");
      sb.Append("    row_type = 'N' ");

      return sb.ToString();
    }

    /// <summary>
    /// 作業履歴一時表から、0打刻の項目を削除するSQL文を作成する。
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateTwWorkingHistoryZeroStampsByDayList(List<int> clearDayList)
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      sb.Append(" SET ");
      // Builds one assignment per listed day, with a comma before every entry except the first:
      // [3, 15] gives date_03_stamps = 0 , date_15_stamps = 0. The list needs at least one entry,
      // as otherwise SET is followed directly by WHERE, and each value must be 1–31 to name an
      // existing column.
      for (int i = 0; clearDayList.Count > i; i++)
      {
        string strComma = i != 0 ? "," : string.Empty;
        sb.Append(String.Format("    {1} date_{0:D2}_stamps = 0 ", clearDayList[i], strComma));
      }
      sb.Append(" WHERE ");
      // Only detail rows change; summary rows keep their stamp sums.
      sb.Append("    row_type = 'N' ");

      return sb.ToString();
    }

    /// <summary>
    /// 作業履歴一時表に合計打刻のを集計するSQL文を作成する。
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateTwWorkingHistorySummaryStamps()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      sb.Append(" SET ");
      sb.Append("  summary_stamps = 0 ");
      // Produces summary_stamps = 0 + date_01_stamps + … + date_31_stamps for detail rows. Any
      // NULL day makes the whole sum NULL, as with any SQL arithmetic. Adjustment days are added
      // separately by GetUpdateTwWorkingHistoryApplyAdjustmentDays.
      for (int i = 1; 32 > i; i++)
      {
        sb.Append(String.Format("   + date_{0:D2}_stamps ", i));
      }
      sb.Append(" WHERE ");
      sb.Append("    row_type = 'N' ");

      return sb.ToString();
    }

    /// <summary>
    /// 作業履歴一時表から補正日数を0にするSQL文を作成する。
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetUpdateTwWorkingHistoryClearAdjustmentDays()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      sb.Append(" SET ");
      // When this runs before GetUpdateTwWorkingHistoryApplyAdjustmentDays, that later step adds 0
      // to each detail row's total.
      sb.Append("    adjustment_days = 0 ");
      sb.Append(" WHERE ");
      sb.Append("    row_type = 'N' ");

      return sb.ToString();
    }

    /// <summary>
    /// 作業履歴一時表の合計打刻に補正日数を足し込むSQL文を作成する。
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetUpdateTwWorkingHistoryApplyAdjustmentDays()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      sb.Append(" SET ");
      // COALESCE turns a NULL total or adjustment into 0: a total of 12 with adjustment 3 gives
      // 15, and a NULL total with adjustment 2 gives 2. Each run adds the adjustment again, so
      // this step belongs once after GetSqlUpdateTwWorkingHistorySummaryStamps, which recomputes
      // the total from the days.
      sb.Append("    summary_stamps = COALESCE(summary_stamps, 0) + COALESCE(adjustment_days, 0) ");
      sb.Append(" WHERE ");
      sb.Append("    row_type = 'N' ");

      return sb.ToString();
    }

    /// <summary>
    /// 一時テーブルから一次会社以外の作業者を削除する
    /// </summary>
    /// <returns></returns>
    public static string GetSqlFilterWorkingHistoryForFirstCompany()
    {
      var sb = new StringBuilder();
      // Removes every row whose first contract/branch pair is not the bound pair, including
      // summary rows that already carry the '~~~~~~~'/'999' markers.
      sb.Append(" DELETE FROM tw_working_history ");
      sb.Append(" WHERE NOT(first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
      sb.Append("       AND first_branch_code = @firstBranchCode ) ");

      return sb.ToString();
    }

    /// <summary>
    /// 一時テーブルから自社以外の作業者を削除する
    /// </summary>
    /// <returns></returns>
    public static string GetSqlDeleteNotOwnWorkers()
    {
      var sb = new StringBuilder();
      // Same rule for the own company: only rows of the bound own pair remain, and placeholder
      // summary rows are removed as well.
      sb.Append(" DELETE FROM tw_working_history ");
      sb.Append(" WHERE NOT(own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
      sb.Append("   AND own_branch_code = @ownBranchCode) ");

      return sb.ToString();
    }

    /// <summary>
    /// 作業履歴一時表の行エラー状態を更新するSQL文を作成する。
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForRowErrorStatus()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      sb.Append(" SET ");
      // The parenthesized column set takes its value from a correlated subquery, and the WHERE on
      // rowid ties each row to its own values; with no outer WHERE, summary rows are graded too.
      sb.Append(" (row_error_status) ");
      sb.Append(" = ");
      sb.Append(" ( ");
      sb.Append(" SELECT ");
      sb.Append("     CASE ");
      // The CASE is tested in order: any day above 3 gives 'E2'; otherwise a total above 30 gives
      // 'W2'; otherwise any day above 1 gives 'W1'; else 'N'. E.g. days of at most 2 with a total
      // of 31 give 'W2', and a single day of 4 gives 'E2' whatever the total. A NULL day matches
      // no WHEN.
      for (int i = 1; 31 >= i; i++)
      {
        sb.Append(string.Format("         WHEN 3 < date_{0:D2}_stamps THEN 'E2' ", i));
      }
      // Placed after all 31 'E2' tests and before the 'W1' tests, so an error outranks the total
      // warning, which outranks the single-day warning.
      sb.Append("         WHEN 30 < summary_stamps THEN 'W2' ");
      for (int i = 1; 31 >= i; i++)
      {
        sb.Append(string.Format("         WHEN 1 < date_{0:D2}_stamps THEN 'W1' ", i));
      }
      sb.Append("         ELSE 'N' ");
      sb.Append("         END AS row_error_status ");
      sb.Append(" FROM tw_working_history AS b ");
      sb.Append(" WHERE tw_working_history.rowid = b.rowid ");
      sb.Append(" ) ");

      return sb.ToString();
    }

    // --------------------------
    // 作業履歴の存在チェック
    // --------------------------
    /// <summary>
    /// 作業履歴が存在するかチェックする
    /// </summary>
    /// <returns></returns>
    public static string GetSqlCountOfWorkingHistoryDataForDisplay()
    {
      var sb = new StringBuilder();

      // Counts rows with a positive total; summary rows present at that time count as well, so the
      // result is above 0 as soon as any row has stamps.
      sb.Append(" SELECT COUNT(*) FROM tw_working_history ");
      sb.Append(" WHERE 0 < summary_stamps ");

      return sb.ToString();
    }

    // --------------------------
    // 作業者数
    // --------------------------
    /// <summary>
    /// 表示対象の作業者数を取得する
    /// </summary>
    /// <returns></returns>
    public static string GetSqlCountOfWorkersForDisplay()
    {
      var sb = new StringBuilder();

      // Counts detail rows only; total and subtotal rows are excluded by row_type.
      sb.Append(" SELECT COUNT(*) FROM tw_working_history ");
      sb.Append(" WHERE row_type = 'N' ");

      return sb.ToString();
    }

    // --------------------------
    // 取得一時表UPDATE処理
    // --------------------------
    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports01()
    {
      var sb = new StringBuilder();

      // Removes rows whose total and adjustment are both 0, on every row type; a NULL in either
      // column makes the test not true, so such rows stay.
      sb.Append(" DELETE FROM tw_working_history ");
      sb.Append(" WHERE summary_stamps = 0 ");
      sb.Append("   AND adjustment_days = 0 ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports02()
    {
      var sb = new StringBuilder();

      // Appends one 'T' total row per construction, summing the non-summary rows.
      sb.Append(" INSERT INTO tw_working_history ( ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");
      sb.Append("   , construction_code ");
      sb.Append("   , first_kyosai_keiyaku_code ");
      sb.Append("   , first_branch_code ");
      sb.Append("   , upper_kyosai_keiyaku_code ");
      sb.Append("   , upper_branch_code ");
      sb.Append("   , own_kyosai_keiyaku_code ");
      sb.Append("   , own_branch_code ");
      sb.Append("   , cutoff_date ");
      sb.Append("   , kyosai_worker_code_display ");
      sb.Append("   , row_number_monthly ");
      sb.Append("   , row_number_1 ");
      sb.Append("   , row_number_2 ");
      sb.Append("   , row_type ");
      sb.Append("   , first_company_name ");
      sb.Append("   , own_company_name ");
      sb.Append("   , summary_stamps ");
      sb.Append("   , date_01_stamps ");
      sb.Append("   , date_02_stamps ");
      sb.Append("   , date_03_stamps ");
      sb.Append("   , date_04_stamps ");
      sb.Append("   , date_05_stamps ");
      sb.Append("   , date_06_stamps ");
      sb.Append("   , date_07_stamps ");
      sb.Append("   , date_08_stamps ");
      sb.Append("   , date_09_stamps ");
      sb.Append("   , date_10_stamps ");
      sb.Append("   , date_11_stamps ");
      sb.Append("   , date_12_stamps ");
      sb.Append("   , date_13_stamps ");
      sb.Append("   , date_14_stamps ");
      sb.Append("   , date_15_stamps ");
      sb.Append("   , date_16_stamps ");
      sb.Append("   , date_17_stamps ");
      sb.Append("   , date_18_stamps ");
      sb.Append("   , date_19_stamps ");
      sb.Append("   , date_20_stamps ");
      sb.Append("   , date_21_stamps ");
      sb.Append("   , date_22_stamps ");
      sb.Append("   , date_23_stamps ");
      sb.Append("   , date_24_stamps ");
      sb.Append("   , date_25_stamps ");
      sb.Append("   , date_26_stamps ");
      sb.Append("   , date_27_stamps ");
      sb.Append("   , date_28_stamps ");
      sb.Append("   , date_29_stamps ");
      sb.Append("   , date_30_stamps ");
      sb.Append("   , date_31_stamps ");
      sb.Append("   , adjustment_days ");
      sb.Append(" )  ");
      sb.Append(" SELECT ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");
      sb.Append("   , construction_code ");
      // The codes '~~~~~~~' with branch '999' and cutoff '99999999' are fixed markers; '~' sorts
      // after digits and letters in byte order, and each summary insert skips cutoff '99999999',
      // so totals are never added into totals.
      sb.Append("   , '~~~~~~~' AS first_kyosai_keiyaku_code ");
      sb.Append("   , '999' AS first_branch_code ");
      sb.Append("   , '~~~~~~~' AS upper_kyosai_keiyaku_code ");
      sb.Append("   , '999' AS upper_branch_code ");
      sb.Append("   , '~~~~~~~' own_kyosai_keiyaku_code ");
      sb.Append("   , '999' AS own_branch_code ");
      sb.Append("   , '99999999' AS cutoff_date ");
      sb.Append("   , '9' AS kyosai_worker_code_display ");
      // row_number_monthly and row_number_2 carry the count of rows summed, and row_number_1 is
      // -1; five detail rows for one construction give counts of 5.
      sb.Append("   , COUNT(*) AS row_number_monthly ");
      sb.Append("   , - 1 AS row_number_1 ");
      sb.Append("   , COUNT(*) AS row_number_2 ");
      sb.Append("   , 'T' AS row_type ");
      sb.Append("   , '' AS first_company_name ");
      sb.Append("   , '' AS own_company_name ");
      // SUM skips NULL values, and a column that is NULL in every row of the group sums to NULL.
      sb.Append("   , SUM(summary_stamps) ");
      sb.Append("   , SUM(date_01_stamps) ");
      sb.Append("   , SUM(date_02_stamps) ");
      sb.Append("   , SUM(date_03_stamps) ");
      sb.Append("   , SUM(date_04_stamps) ");
      sb.Append("   , SUM(date_05_stamps) ");
      sb.Append("   , SUM(date_06_stamps) ");
      sb.Append("   , SUM(date_07_stamps) ");
      sb.Append("   , SUM(date_08_stamps) ");
      sb.Append("   , SUM(date_09_stamps) ");
      sb.Append("   , SUM(date_10_stamps) ");
      sb.Append("   , SUM(date_11_stamps) ");
      sb.Append("   , SUM(date_12_stamps) ");
      sb.Append("   , SUM(date_13_stamps) ");
      sb.Append("   , SUM(date_14_stamps) ");
      sb.Append("   , SUM(date_15_stamps) ");
      sb.Append("   , SUM(date_16_stamps) ");
      sb.Append("   , SUM(date_17_stamps) ");
      sb.Append("   , SUM(date_18_stamps) ");
      sb.Append("   , SUM(date_19_stamps) ");
      sb.Append("   , SUM(date_20_stamps) ");
      sb.Append("   , SUM(date_21_stamps) ");
      sb.Append("   , SUM(date_22_stamps) ");
      sb.Append("   , SUM(date_23_stamps) ");
      sb.Append("   , SUM(date_24_stamps) ");
      sb.Append("   , SUM(date_25_stamps) ");
      sb.Append("   , SUM(date_26_stamps) ");
      sb.Append("   , SUM(date_27_stamps) ");
      sb.Append("   , SUM(date_28_stamps) ");
      sb.Append("   , SUM(date_29_stamps) ");
      sb.Append("   , SUM(date_30_stamps) ");
      sb.Append("   , SUM(date_31_stamps)  ");
      sb.Append("   , SUM(adjustment_days) ");
      sb.Append(" FROM ");
      sb.Append("   tw_working_history  ");
      // Excludes rows already inserted by any summary statement, so only detail rows enter the
      // sums.
      sb.Append(" WHERE cutoff_date != '99999999' ");
      sb.Append(" GROUP BY ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");
      sb.Append("   , construction_code ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする(代表用)
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports02ForRepresentative()
    {
      var sb = new StringBuilder();

      sb.Append(" INSERT INTO tw_working_history ( ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");
      sb.Append("   , construction_code ");
      sb.Append("   , first_kyosai_keiyaku_code ");
      sb.Append("   , first_branch_code ");
      sb.Append("   , upper_kyosai_keiyaku_code ");
      sb.Append("   , upper_branch_code ");
      sb.Append("   , own_kyosai_keiyaku_code ");
      sb.Append("   , own_branch_code ");
      sb.Append("   , cutoff_date ");
      sb.Append("   , kyosai_worker_code_display ");
      sb.Append("   , row_number_monthly ");
      sb.Append("   , row_number_1 ");
      sb.Append("   , row_number_2 ");
      sb.Append("   , row_type ");
      sb.Append("   , first_company_name ");
      sb.Append("   , own_company_name ");
      sb.Append("   , summary_stamps ");
      sb.Append("   , date_01_stamps ");
      sb.Append("   , date_02_stamps ");
      sb.Append("   , date_03_stamps ");
      sb.Append("   , date_04_stamps ");
      sb.Append("   , date_05_stamps ");
      sb.Append("   , date_06_stamps ");
      sb.Append("   , date_07_stamps ");
      sb.Append("   , date_08_stamps ");
      sb.Append("   , date_09_stamps ");
      sb.Append("   , date_10_stamps ");
      sb.Append("   , date_11_stamps ");
      sb.Append("   , date_12_stamps ");
      sb.Append("   , date_13_stamps ");
      sb.Append("   , date_14_stamps ");
      sb.Append("   , date_15_stamps ");
      sb.Append("   , date_16_stamps ");
      sb.Append("   , date_17_stamps ");
      sb.Append("   , date_18_stamps ");
      sb.Append("   , date_19_stamps ");
      sb.Append("   , date_20_stamps ");
      sb.Append("   , date_21_stamps ");
      sb.Append("   , date_22_stamps ");
      sb.Append("   , date_23_stamps ");
      sb.Append("   , date_24_stamps ");
      sb.Append("   , date_25_stamps ");
      sb.Append("   , date_26_stamps ");
      sb.Append("   , date_27_stamps ");
      sb.Append("   , date_28_stamps ");
      sb.Append("   , date_29_stamps ");
      sb.Append("   , date_30_stamps ");
      sb.Append("   , date_31_stamps ");
      sb.Append("   , adjustment_days ");
      sb.Append(" )  ");
      sb.Append(" SELECT ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");
      // Grand total: construction_code is the fixed label 総合計 and grouping is by contract and
      // branch only, so one 'T' row spans all constructions of each contract/branch pair.
      sb.Append("   , '総合計' AS construction_code ");
      sb.Append("   , '~~~~~~~' AS first_kyosai_keiyaku_code ");
      sb.Append("   , '999' AS first_branch_code ");
      sb.Append("   , '~~~~~~~' AS upper_kyosai_keiyaku_code ");
      sb.Append("   , '999' AS upper_branch_code ");
      sb.Append("   , '~~~~~~~' own_kyosai_keiyaku_code ");
      sb.Append("   , '999' AS own_branch_code ");
      sb.Append("   , '99999999' AS cutoff_date ");
      sb.Append("   , '9' AS kyosai_worker_code_display ");
      sb.Append("   , COUNT(*) AS row_number_monthly ");
      sb.Append("   , - 1 AS row_number_1 ");
      sb.Append("   , COUNT(*) AS row_number_2 ");
      sb.Append("   , 'T' AS row_type ");
      sb.Append("   , '' AS first_company_name ");
      sb.Append("   , '' AS own_company_name ");
      sb.Append("   , SUM(summary_stamps) ");
      sb.Append("   , SUM(date_01_stamps) ");
      sb.Append("   , SUM(date_02_stamps) ");
      sb.Append("   , SUM(date_03_stamps) ");
      sb.Append("   , SUM(date_04_stamps) ");
      sb.Append("   , SUM(date_05_stamps) ");
      sb.Append("   , SUM(date_06_stamps) ");
      sb.Append("   , SUM(date_07_stamps) ");
      sb.Append("   , SUM(date_08_stamps) ");
      sb.Append("   , SUM(date_09_stamps) ");
      sb.Append("   , SUM(date_10_stamps) ");
      sb.Append("   , SUM(date_11_stamps) ");
      sb.Append("   , SUM(date_12_stamps) ");
      sb.Append("   , SUM(date_13_stamps) ");
      sb.Append("   , SUM(date_14_stamps) ");
      sb.Append("   , SUM(date_15_stamps) ");
      sb.Append("   , SUM(date_16_stamps) ");
      sb.Append("   , SUM(date_17_stamps) ");
      sb.Append("   , SUM(date_18_stamps) ");
      sb.Append("   , SUM(date_19_stamps) ");
      sb.Append("   , SUM(date_20_stamps) ");
      sb.Append("   , SUM(date_21_stamps) ");
      sb.Append("   , SUM(date_22_stamps) ");
      sb.Append("   , SUM(date_23_stamps) ");
      sb.Append("   , SUM(date_24_stamps) ");
      sb.Append("   , SUM(date_25_stamps) ");
      sb.Append("   , SUM(date_26_stamps) ");
      sb.Append("   , SUM(date_27_stamps) ");
      sb.Append("   , SUM(date_28_stamps) ");
      sb.Append("   , SUM(date_29_stamps) ");
      sb.Append("   , SUM(date_30_stamps) ");
      sb.Append("   , SUM(date_31_stamps)  ");
      sb.Append("   , SUM(adjustment_days) ");
      sb.Append(" FROM ");
      sb.Append("   tw_working_history  ");
      sb.Append(" WHERE cutoff_date != '99999999' ");
      // Without construction_code in the grouping, rows of every construction of the pair are
      // added together.
      sb.Append(" GROUP BY ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports03()
    {
      var sb = new StringBuilder();

      sb.Append(" INSERT INTO tw_working_history ( ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");
      sb.Append("   , construction_code ");
      sb.Append("   , first_kyosai_keiyaku_code ");
      sb.Append("   , first_branch_code ");
      sb.Append("   , upper_kyosai_keiyaku_code ");
      sb.Append("   , upper_branch_code ");
      sb.Append("   , own_kyosai_keiyaku_code ");
      sb.Append("   , own_branch_code ");
      sb.Append("   , cutoff_date ");
      sb.Append("   , kyosai_worker_code_display ");
      sb.Append("   , row_number_monthly ");
      sb.Append("   , row_number_1 ");
      sb.Append("   , row_number_2 ");
      sb.Append("   , row_type ");
      sb.Append("   , first_company_name ");
      sb.Append("   , own_company_name ");
      sb.Append("   , summary_stamps ");
      sb.Append("   , date_01_stamps ");
      sb.Append("   , date_02_stamps ");
      sb.Append("   , date_03_stamps ");
      sb.Append("   , date_04_stamps ");
      sb.Append("   , date_05_stamps ");
      sb.Append("   , date_06_stamps ");
      sb.Append("   , date_07_stamps ");
      sb.Append("   , date_08_stamps ");
      sb.Append("   , date_09_stamps ");
      sb.Append("   , date_10_stamps ");
      sb.Append("   , date_11_stamps ");
      sb.Append("   , date_12_stamps ");
      sb.Append("   , date_13_stamps ");
      sb.Append("   , date_14_stamps ");
      sb.Append("   , date_15_stamps ");
      sb.Append("   , date_16_stamps ");
      sb.Append("   , date_17_stamps ");
      sb.Append("   , date_18_stamps ");
      sb.Append("   , date_19_stamps ");
      sb.Append("   , date_20_stamps ");
      sb.Append("   , date_21_stamps ");
      sb.Append("   , date_22_stamps ");
      sb.Append("   , date_23_stamps ");
      sb.Append("   , date_24_stamps ");
      sb.Append("   , date_25_stamps ");
      sb.Append("   , date_26_stamps ");
      sb.Append("   , date_27_stamps ");
      sb.Append("   , date_28_stamps ");
      sb.Append("   , date_29_stamps ");
      sb.Append("   , date_30_stamps ");
      sb.Append("   , date_31_stamps ");
      sb.Append("   , adjustment_days ");
      sb.Append(" )  ");
      sb.Append(" SELECT ");
      sb.Append("   tw.kyosai_keiyaku_code ");
      sb.Append("   , tw.branch_code ");
      sb.Append("   , tw.construction_code ");
      sb.Append("   , tw.first_kyosai_keiyaku_code ");
      sb.Append("   , tw.first_branch_code ");
      // Appends one subtotal per construction and first company; upper codes become the
      // construction's contract/branch and own codes become the first company, so the own columns
      // of this row name the first company.
      sb.Append("   , tw.kyosai_keiyaku_code AS upper_kyosai_keiyaku_code ");
      sb.Append("   , tw.branch_code AS upper_branch_code ");
      sb.Append("   , tw.first_kyosai_keiyaku_code AS own_kyosai_keiyaku_code ");
      sb.Append("   , tw.first_branch_code AS own_branch_code ");
      sb.Append("   , '99999999' AS cutoff_date ");
      // The display key starts as a fixed 11-character value before the 04 steps run.
      sb.Append("   , '19999999999' AS kyosai_worker_code_display ");
      sb.Append("   , COUNT(*) AS row_number_monthly ");
      sb.Append("   , - 1 AS row_number_1 ");
      sb.Append("   , COUNT(*) AS row_number_2 ");
      // row_type is 'S4' when the construction's contract/branch equals the row's own pair, else
      // 'S3'; 04C later extends the key of 'S3' rows only.
      sb.Append("   , CASE WHEN tw.kyosai_keiyaku_code = tw.own_kyosai_keiyaku_code AND tw.branch_code = tw.own_branch_code THEN 'S4' ELSE 'S3' END AS row_type ");

      // first_company_name is NULL when tm_company has no row for the first company.
      sb.Append("   , frstCmpn.kyosai_keiyaku_name AS first_company_name ");

      sb.Append("   , '' AS own_company_name ");
      sb.Append("   , SUM(summary_stamps) ");
      sb.Append("   , SUM(date_01_stamps) ");
      sb.Append("   , SUM(date_02_stamps) ");
      sb.Append("   , SUM(date_03_stamps) ");
      sb.Append("   , SUM(date_04_stamps) ");
      sb.Append("   , SUM(date_05_stamps) ");
      sb.Append("   , SUM(date_06_stamps) ");
      sb.Append("   , SUM(date_07_stamps) ");
      sb.Append("   , SUM(date_08_stamps) ");
      sb.Append("   , SUM(date_09_stamps) ");
      sb.Append("   , SUM(date_10_stamps) ");
      sb.Append("   , SUM(date_11_stamps) ");
      sb.Append("   , SUM(date_12_stamps) ");
      sb.Append("   , SUM(date_13_stamps) ");
      sb.Append("   , SUM(date_14_stamps) ");
      sb.Append("   , SUM(date_15_stamps) ");
      sb.Append("   , SUM(date_16_stamps) ");
      sb.Append("   , SUM(date_17_stamps) ");
      sb.Append("   , SUM(date_18_stamps) ");
      sb.Append("   , SUM(date_19_stamps) ");
      sb.Append("   , SUM(date_20_stamps) ");
      sb.Append("   , SUM(date_21_stamps) ");
      sb.Append("   , SUM(date_22_stamps) ");
      sb.Append("   , SUM(date_23_stamps) ");
      sb.Append("   , SUM(date_24_stamps) ");
      sb.Append("   , SUM(date_25_stamps) ");
      sb.Append("   , SUM(date_26_stamps) ");
      sb.Append("   , SUM(date_27_stamps) ");
      sb.Append("   , SUM(date_28_stamps) ");
      sb.Append("   , SUM(date_29_stamps) ");
      sb.Append("   , SUM(date_30_stamps) ");
      sb.Append("   , SUM(date_31_stamps)  ");
      sb.Append("   , SUM(adjustment_days) ");
      sb.Append(" FROM ");
      sb.Append("   tw_working_history AS tw ");

      sb.Append("   LEFT JOIN tm_company AS frstCmpn ON tw.first_kyosai_keiyaku_code = frstCmpn.kyosai_keiyaku_code AND tw.first_branch_code = frstCmpn.branch_code ");

      // Skipping cutoff '99999999' leaves out 'T' rows and earlier subtotals, so only detail rows
      // are summed.
      sb.Append(" WHERE tw.cutoff_date != '99999999' ");
      sb.Append(" GROUP BY ");
      sb.Append("   tw.kyosai_keiyaku_code ");
      sb.Append("   , tw.branch_code ");
      sb.Append("   , tw.construction_code ");
      sb.Append("   , tw.first_kyosai_keiyaku_code ");
      sb.Append("   , tw.first_branch_code ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports04()
    {
      var sb = new StringBuilder();

      sb.Append(" INSERT INTO tw_working_history ( ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");
      sb.Append("   , construction_code ");
      sb.Append("   , first_kyosai_keiyaku_code ");
      sb.Append("   , first_branch_code ");
      sb.Append("   , upper_kyosai_keiyaku_code ");
      sb.Append("   , upper_branch_code ");
      sb.Append("   , own_kyosai_keiyaku_code ");
      sb.Append("   , own_branch_code ");
      sb.Append("   , cutoff_date ");
      sb.Append("   , row_number_monthly ");
      sb.Append("   , row_number_1 ");
      sb.Append("   , row_number_2 ");
      sb.Append("   , row_type ");
      sb.Append("   , first_company_name ");
      sb.Append("   , own_company_name ");
      sb.Append("   , summary_stamps ");
      sb.Append("   , date_01_stamps ");
      sb.Append("   , date_02_stamps ");
      sb.Append("   , date_03_stamps ");
      sb.Append("   , date_04_stamps ");
      sb.Append("   , date_05_stamps ");
      sb.Append("   , date_06_stamps ");
      sb.Append("   , date_07_stamps ");
      sb.Append("   , date_08_stamps ");
      sb.Append("   , date_09_stamps ");
      sb.Append("   , date_10_stamps ");
      sb.Append("   , date_11_stamps ");
      sb.Append("   , date_12_stamps ");
      sb.Append("   , date_13_stamps ");
      sb.Append("   , date_14_stamps ");
      sb.Append("   , date_15_stamps ");
      sb.Append("   , date_16_stamps ");
      sb.Append("   , date_17_stamps ");
      sb.Append("   , date_18_stamps ");
      sb.Append("   , date_19_stamps ");
      sb.Append("   , date_20_stamps ");
      sb.Append("   , date_21_stamps ");
      sb.Append("   , date_22_stamps ");
      sb.Append("   , date_23_stamps ");
      sb.Append("   , date_24_stamps ");
      sb.Append("   , date_25_stamps ");
      sb.Append("   , date_26_stamps ");
      sb.Append("   , date_27_stamps ");
      sb.Append("   , date_28_stamps ");
      sb.Append("   , date_29_stamps ");
      sb.Append("   , date_30_stamps ");
      sb.Append("   , date_31_stamps ");
      sb.Append("   , adjustment_days ");
      sb.Append(" )  ");
      // Appends one 'S1' subtotal per construction, first company and own company, with both row
      // numbers at -1 and row_number_monthly as the count of summed rows.
      // kyosai_worker_code_display is not inserted, so these rows get their sort key only from
      // 04A–04F.
      sb.Append(" SELECT ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");
      sb.Append("   , construction_code ");
      sb.Append("   , first_kyosai_keiyaku_code ");
      sb.Append("   , first_branch_code ");
      sb.Append("   , upper_kyosai_keiyaku_code ");
      sb.Append("   , upper_branch_code ");
      sb.Append("   , own_kyosai_keiyaku_code ");
      sb.Append("   , own_branch_code ");
      sb.Append("   , '99999999' AS cutoff_date ");
      sb.Append("   , COUNT(*) AS row_number_monthly ");
      sb.Append("   , - 1 AS row_number_1 ");
      sb.Append("   , - 1 AS row_number_2 ");
      sb.Append("   , 'S1' AS row_type ");
      sb.Append("   , '' AS first_company_name ");
      sb.Append("   , own_company_name ");
      sb.Append("   , SUM(summary_stamps) ");
      sb.Append("   , SUM(date_01_stamps) ");
      sb.Append("   , SUM(date_02_stamps) ");
      sb.Append("   , SUM(date_03_stamps) ");
      sb.Append("   , SUM(date_04_stamps) ");
      sb.Append("   , SUM(date_05_stamps) ");
      sb.Append("   , SUM(date_06_stamps) ");
      sb.Append("   , SUM(date_07_stamps) ");
      sb.Append("   , SUM(date_08_stamps) ");
      sb.Append("   , SUM(date_09_stamps) ");
      sb.Append("   , SUM(date_10_stamps) ");
      sb.Append("   , SUM(date_11_stamps) ");
      sb.Append("   , SUM(date_12_stamps) ");
      sb.Append("   , SUM(date_13_stamps) ");
      sb.Append("   , SUM(date_14_stamps) ");
      sb.Append("   , SUM(date_15_stamps) ");
      sb.Append("   , SUM(date_16_stamps) ");
      sb.Append("   , SUM(date_17_stamps) ");
      sb.Append("   , SUM(date_18_stamps) ");
      sb.Append("   , SUM(date_19_stamps) ");
      sb.Append("   , SUM(date_20_stamps) ");
      sb.Append("   , SUM(date_21_stamps) ");
      sb.Append("   , SUM(date_22_stamps) ");
      sb.Append("   , SUM(date_23_stamps) ");
      sb.Append("   , SUM(date_24_stamps) ");
      sb.Append("   , SUM(date_25_stamps) ");
      sb.Append("   , SUM(date_26_stamps) ");
      sb.Append("   , SUM(date_27_stamps) ");
      sb.Append("   , SUM(date_28_stamps) ");
      sb.Append("   , SUM(date_29_stamps) ");
      sb.Append("   , SUM(date_30_stamps) ");
      sb.Append("   , SUM(date_31_stamps)  ");
      sb.Append("   , SUM(adjustment_days) ");
      sb.Append(" FROM ");
      sb.Append("   tw_working_history AS a ");
      sb.Append(" WHERE cutoff_date != '99999999' ");
      sb.Append(" GROUP BY ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");
      sb.Append("   , construction_code ");
      sb.Append("   , first_kyosai_keiyaku_code ");
      sb.Append("   , first_branch_code  ");
      sb.Append("   , own_kyosai_keiyaku_code ");
      sb.Append("   , own_branch_code ");
      // own_company_name is grouped too, so two different names for the same own pair would give
      // two subtotal rows.
      sb.Append("   , own_company_name ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports04A()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      // Marks rows where the construction's contract/branch equals the own pair with key '0'; 04D,
      // 04E and 04F skip keys equal to '0'.
      sb.Append(" SET kyosai_worker_code_display = '0' ");
      sb.Append(" WHERE kyosai_keiyaku_code = own_kyosai_keiyaku_code ");
      sb.Append("   AND branch_code = own_branch_code ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports04B()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      // Sets the key to '1+' first contract '+' first branch, e.g. first C branch 3 gives '1+C+3'.
      // The test is on technician_id, not on the key, so it also replaces a '0' set by 04A
      // whenever technician_id is not '0'; a NULL technician_id counts as '' and is updated.
      sb.Append(" SET kyosai_worker_code_display = '1+' || first_kyosai_keiyaku_code || '+' || first_branch_code ");
      sb.Append(" WHERE COALESCE(technician_id, '') != '0' ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports04C()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      // Extends the keys of 'S3' rows, e.g. '1+C+3' becomes '1+C+3+9999999+999'; a NULL key stays
      // NULL, since || with NULL gives NULL.
      sb.Append(" SET kyosai_worker_code_display = kyosai_worker_code_display || '+9999999+999' ");
      sb.Append(" WHERE ROW_TYPE = 'S3' ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports04D()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      // Appends '+1' where the first company is the own company, e.g. '1+C+3' becomes '1+C+3+1'.
      sb.Append(" SET kyosai_worker_code_display = kyosai_worker_code_display || '+1' ");
      sb.Append(" WHERE COALESCE(kyosai_worker_code_display, '') != '0' ");
      sb.Append("   AND first_kyosai_keiyaku_code = own_kyosai_keiyaku_code ");
      sb.Append("   AND first_branch_code = own_branch_code ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports04E()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      // Appends '+2+' and the own pair where first equals upper in both codes, e.g. first C 3,
      // upper C 3, own D 4 turns '1+C+3' into '1+C+3+2+D+4'.
      sb.Append(" SET kyosai_worker_code_display = kyosai_worker_code_display || '+2+' || own_kyosai_keiyaku_code || '+' || own_branch_code ");
      sb.Append(" WHERE COALESCE(kyosai_worker_code_display, '') != '0' ");
      sb.Append("   AND first_kyosai_keiyaku_code = upper_kyosai_keiyaku_code ");
      sb.Append("   AND first_branch_code = upper_branch_code ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports04F()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      // Covers the other pairs: first and upper differ in contract code, or share it but differ in
      // branch. With upper E 5 and own D 4 the key becomes '1+C+3+3+D+4'. Together with 04E, each
      // row with non-NULL codes and a key other than '0' gets exactly one of '+2' or '+3'.
      sb.Append(" SET kyosai_worker_code_display = kyosai_worker_code_display || '+3+' || own_kyosai_keiyaku_code || '+' || own_branch_code ");
      sb.Append(" WHERE COALESCE(kyosai_worker_code_display, '') != '0' ");
      sb.Append("   AND (first_kyosai_keiyaku_code != upper_kyosai_keiyaku_code ");
      sb.Append("   OR (first_kyosai_keiyaku_code = upper_kyosai_keiyaku_code AND first_branch_code != upper_branch_code)) ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports05()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      // Reformats codes on every row: an own contract code starting with '100' gets a hyphen after
      // three characters, otherwise after two, e.g. 1001234 becomes 100-1234 and 2512345 becomes
      // 25-12345; the marker '~~~~~~~' becomes '~~-~~~~~'. Worker codes get a hyphen after two
      // characters. Each run inserts another hyphen, so it must run once per load.
      sb.Append(" SET own_kyosai_keiyaku_code = ");
      sb.Append("         CASE WHEN SUBSTR(own_kyosai_keiyaku_code, 1, 3) = '100' THEN SUBSTR(own_kyosai_keiyaku_code, 1, 3) || '-' || SUBSTR(own_kyosai_keiyaku_code, 4) ");
      sb.Append("         ELSE SUBSTR(own_kyosai_keiyaku_code, 1, 2) || '-' || SUBSTR(own_kyosai_keiyaku_code, 3) END ");
      sb.Append("     , kyosai_worker_code = SUBSTR(kyosai_worker_code, 1, 2) || '-' || SUBSTR(kyosai_worker_code, 3) ");
      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports06()
    {
      var sb = new StringBuilder();

      sb.Append(" UPDATE tw_working_history ");
      sb.Append(" SET  ");
      // Rebuilds each day's display text on every row from the current stamps: NULL and 0 become
      // empty text and any other value is kept, so stamps 2 show as 2 and 0 shows blank.
      sb.Append("   date_01_display = CASE WHEN date_01_stamps IS NULL THEN '' WHEN date_01_stamps = 0 THEN '' ELSE date_01_stamps END ");
      sb.Append("   , date_02_display = CASE WHEN date_02_stamps IS NULL THEN '' WHEN date_02_stamps = 0 THEN '' ELSE date_02_stamps END ");
      sb.Append("   , date_03_display = CASE WHEN date_03_stamps IS NULL THEN '' WHEN date_03_stamps = 0 THEN '' ELSE date_03_stamps END ");
      sb.Append("   , date_04_display = CASE WHEN date_04_stamps IS NULL THEN '' WHEN date_04_stamps = 0 THEN '' ELSE date_04_stamps END ");
      sb.Append("   , date_05_display = CASE WHEN date_05_stamps IS NULL THEN '' WHEN date_05_stamps = 0 THEN '' ELSE date_05_stamps END ");
      sb.Append("   , date_06_display = CASE WHEN date_06_stamps IS NULL THEN '' WHEN date_06_stamps = 0 THEN '' ELSE date_06_stamps END ");
      sb.Append("   , date_07_display = CASE WHEN date_07_stamps IS NULL THEN '' WHEN date_07_stamps = 0 THEN '' ELSE date_07_stamps END ");
      sb.Append("   , date_08_display = CASE WHEN date_08_stamps IS NULL THEN '' WHEN date_08_stamps = 0 THEN '' ELSE date_08_stamps END ");
      sb.Append("   , date_09_display = CASE WHEN date_09_stamps IS NULL THEN '' WHEN date_09_stamps = 0 THEN '' ELSE date_09_stamps END ");
      sb.Append("   , date_10_display = CASE WHEN date_10_stamps IS NULL THEN '' WHEN date_10_stamps = 0 THEN '' ELSE date_10_stamps END ");
      sb.Append("   , date_11_display = CASE WHEN date_11_stamps IS NULL THEN '' WHEN date_11_stamps = 0 THEN '' ELSE date_11_stamps END ");
      sb.Append("   , date_12_display = CASE WHEN date_12_stamps IS NULL THEN '' WHEN date_12_stamps = 0 THEN '' ELSE date_12_stamps END ");
      sb.Append("   , date_13_display = CASE WHEN date_13_stamps IS NULL THEN '' WHEN date_13_stamps = 0 THEN '' ELSE date_13_stamps END ");
      sb.Append("   , date_14_display = CASE WHEN date_14_stamps IS NULL THEN '' WHEN date_14_stamps = 0 THEN '' ELSE date_14_stamps END ");
      sb.Append("   , date_15_display = CASE WHEN date_15_stamps IS NULL THEN '' WHEN date_15_stamps = 0 THEN '' ELSE date_15_stamps END ");
      sb.Append("   , date_16_display = CASE WHEN date_16_stamps IS NULL THEN '' WHEN date_16_stamps = 0 THEN '' ELSE date_16_stamps END ");
      sb.Append("   , date_17_display = CASE WHEN date_17_stamps IS NULL THEN '' WHEN date_17_stamps = 0 THEN '' ELSE date_17_stamps END ");
      sb.Append("   , date_18_display = CASE WHEN date_18_stamps IS NULL THEN '' WHEN date_18_stamps = 0 THEN '' ELSE date_18_stamps END ");
      sb.Append("   , date_19_display = CASE WHEN date_19_stamps IS NULL THEN '' WHEN date_19_stamps = 0 THEN '' ELSE date_19_stamps END ");
      sb.Append("   , date_20_display = CASE WHEN date_20_stamps IS NULL THEN '' WHEN date_20_stamps = 0 THEN '' ELSE date_20_stamps END ");
      sb.Append("   , date_21_display = CASE WHEN date_21_stamps IS NULL THEN '' WHEN date_21_stamps = 0 THEN '' ELSE date_21_stamps END ");
      sb.Append("   , date_22_display = CASE WHEN date_22_stamps IS NULL THEN '' WHEN date_22_stamps = 0 THEN '' ELSE date_22_stamps END ");
      sb.Append("   , date_23_display = CASE WHEN date_23_stamps IS NULL THEN '' WHEN date_23_stamps = 0 THEN '' ELSE date_23_stamps END ");
      sb.Append("   , date_24_display = CASE WHEN date_24_stamps IS NULL THEN '' WHEN date_24_stamps = 0 THEN '' ELSE date_24_stamps END ");
      sb.Append("   , date_25_display = CASE WHEN date_25_stamps IS NULL THEN '' WHEN date_25_stamps = 0 THEN '' ELSE date_25_stamps END ");
      sb.Append("   , date_26_display = CASE WHEN date_26_stamps IS NULL THEN '' WHEN date_26_stamps = 0 THEN '' ELSE date_26_stamps END ");
      sb.Append("   , date_27_display = CASE WHEN date_27_stamps IS NULL THEN '' WHEN date_27_stamps = 0 THEN '' ELSE date_27_stamps END ");
      sb.Append("   , date_28_display = CASE WHEN date_28_stamps IS NULL THEN '' WHEN date_28_stamps = 0 THEN '' ELSE date_28_stamps END ");
      sb.Append("   , date_29_display = CASE WHEN date_29_stamps IS NULL THEN '' WHEN date_29_stamps = 0 THEN '' ELSE date_29_stamps END ");
      sb.Append("   , date_30_display = CASE WHEN date_30_stamps IS NULL THEN '' WHEN date_30_stamps = 0 THEN '' ELSE date_30_stamps END ");
      sb.Append("   , date_31_display = CASE WHEN date_31_stamps IS NULL THEN '' WHEN date_31_stamps = 0 THEN '' ELSE date_31_stamps END ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports07()
    {
      var sb = new StringBuilder();

      // Adds the rowid of each detail row to tw_sequencer in output order: by the key from
      // 04A–04F, then own company, cutoff date and worker-code order.
      sb.Append(" INSERT INTO tw_sequencer ");
      sb.Append("   (row_id) ");
      sb.Append(" SELECT rowid ");
      sb.Append(" FROM tw_working_history ");
      sb.Append(" WHERE ");
      sb.Append("   row_type = 'N' ");
      // The ORDER BY sets the order in which row_ids reach tw_sequencer; Reports08 reads the
      // matching rownum back from there.
      sb.Append(" ORDER BY ");
      sb.Append("   kyosai_worker_code_display, own_kyosai_keiyaku_code, own_branch_code, cutoff_date, kyosai_worker_code_order ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports08()
    {
      var sb = new StringBuilder();

      // Copies each detail row's rownum from tw_sequencer into display_row_number by matching
      // row_id to the row's rowid; a detail row without an entry gets NULL. It relies on Reports07
      // having run on an emptied sequencer.
      sb.Append(" UPDATE tw_working_history ");
      sb.Append(" SET ");
      sb.Append("   (display_row_number) ");
      sb.Append("   =  ");
      sb.Append("   ( ");
      sb.Append("     SELECT rownum  ");
      sb.Append("     FROM tw_sequencer ");
      sb.Append("     WHERE tw_working_history.rowid = tw_sequencer.row_id ");
      sb.Append("   ) ");
      sb.Append(" WHERE ");
      sb.Append("   row_type = 'N' ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports09()
    {
      var sb = new StringBuilder();

      // Like Reports07 but over every row, with row_type as the second sort key: under one display
      // key, 'N' sorts before 'S1', 'S3', 'S4' and 'T' in text order, so detail rows come before
      // subtotals. If Reports07 ran before, the sequencer must be emptied in between, as each
      // detail row would otherwise have two entries.
      sb.Append(" INSERT INTO tw_sequencer ");
      sb.Append("   (row_id) ");
      sb.Append(" SELECT rowid ");
      sb.Append(" FROM tw_working_history ");
      sb.Append(" ORDER BY ");
      sb.Append("   kyosai_worker_code_display, row_type, own_kyosai_keiyaku_code, own_branch_code, cutoff_date, kyosai_worker_code_order ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業履歴一時表」をUPDATEする
    /// </summary>
    /// <returns>作成したSQL文</returns>
    public static string GetSqlUpdateWorkingHistoryForReports10()
    {
      var sb = new StringBuilder();

      // Overwrites display_order on every row, replacing the rowid or '9'-prefixed value from the
      // create statement with the sequencer's rownum; a row with no entry gets NULL.
      sb.Append(" UPDATE tw_working_history ");
      sb.Append("   SET ");
      sb.Append("   (display_order) ");
      sb.Append("   =  ");
      sb.Append("   ( ");
      sb.Append("     SELECT rownum  ");
      sb.Append("     FROM tw_sequencer ");
      sb.Append("     WHERE tw_working_history.rowid = tw_sequencer.row_id ");
      sb.Append("   ) ");

      return sb.ToString();
    }

    /// <summary>
    /// 「作業者選択可能チェック」のSQLを作成する
    /// </summary>
    public static string GetSqlCheckSelectionAvailability()
    {
      var sb = new StringBuilder();
      // Counts tr_construction_tree rows that match all nine key parts; 0 means this combination
      // of construction, contract, first, upper and own company is not registered.
      sb.Append("SELECT COUNT (construction_code) ");
      sb.Append("FROM tr_construction_tree ");
      sb.Append("WHERE construction_code = @constructionCode ");
      sb.Append("  AND kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
      sb.Append("  AND branch_code = @branchCode ");
      sb.Append("  AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
      sb.Append("  AND first_branch_code = @firstBranchCode ");
      sb.Append("  AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
      sb.Append("  AND upper_branch_code = @upperBranchCode ");
      sb.Append("  AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
      sb.Append("  AND own_branch_code = @ownBranchCode;");
      return sb.ToString();
    }

    /// @brief 作業履歴の月別テーブルに、１行を登録するSQLを生成する。
    /// 
    /// @return 生成したSQL文
    public static string GetSqlInsertWorkingHistoryMonthly()
    {
      var sb = new StringBuilder();

      // Inserts one monthly row; every value is bound by the caller except registered_at.
      sb.Append(" INSERT INTO tr_working_history_monthly ( ");
      sb.Append("   kyosai_keiyaku_code ");
      sb.Append("   , branch_code ");
      sb.Append("   , construction_code ");
      sb.Append("   , first_kyosai_keiyaku_code ");
      sb.Append("   , first_branch_code ");
      sb.Append("   , upper_kyosai_keiyaku_code ");
      sb.Append("   , upper_branch_code ");
      sb.Append("   , own_kyosai_keiyaku_code ");
      sb.Append("   , own_branch_code ");
      sb.Append("   , receiver_kyosai_keiyaku_code ");
      sb.Append("   , receiver_branch_code ");
      sb.Append("   , reporter_kyosai_keiyaku_code ");
      sb.Append("   , reporter_branch_code ");
      sb.Append("   , working_year_month_cutoff_date ");
      sb.Append("   , row_number ");
      sb.Append("   , kyosai_worker_code ");
      sb.Append("   , technician_id ");
      sb.Append("   , last_name ");
      sb.Append("   , first_name ");
      sb.Append("   , position_code ");
      sb.Append("   , input_type ");
      sb.Append("   , total_stamps ");
      sb.Append("   , adjustment_days ");
      sb.Append("   , memo ");
      sb.Append("   , ccus_working_history_import_flg ");
      sb.Append("   , registered_at ");
      sb.Append("   , registered_user ");
      sb.Append("   ) VALUES ( ");
      sb.Append("   @kyosaiKeiyakuCode ");
      sb.Append("   , @branchCode ");
      sb.Append("   , @constructionCode ");
      sb.Append("   , @firstKyosaiKeiyakuCode ");
      sb.Append("   , @firstBranchCode ");
      sb.Append("   , @upperKyosaiKeiyakuCode ");
      sb.Append("   , @upperBranchCode ");
      sb.Append("   , @ownKyosaiKeiyakuCode ");
      sb.Append("   , @ownBranchCode ");
      sb.Append("   , @receiverKyosaiKeiyakuCode ");
      sb.Append("   , @receiverBranchCode ");
      sb.Append("   , @reporterKyosaiKeiyakuCode ");
      sb.Append("   , @reporterBranchCode ");
      sb.Append("   , @workingYearMonthCutoffDate ");
      sb.Append("   , @rowNumberMonthly ");
      sb.Append("   , @kyosaiWorkerCode ");
      sb.Append("   , @technicianId ");
      sb.Append("   , @lastName ");
      sb.Append("   , @firstName ");
      sb.Append("   , @positionCode ");
      sb.Append("   , @inputType ");
      sb.Append("   , @totalStamps ");
      sb.Append("   , @adjustmentDays ");
      sb.Append("   , @memo ");
      sb.Append("   , @ccusWorkingHistoryImportFlg ");
      // registered_at is produced by the database from local time as fourteen digits of year,
      // month, day, hour, minute and second with no separators.
      sb.Append("   , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
      sb.Append("   , @registeredUser ");
      sb.Append("   ) ");

      return sb.ToString();
    }
  }
}
