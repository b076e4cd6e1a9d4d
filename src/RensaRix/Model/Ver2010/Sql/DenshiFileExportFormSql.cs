/*
 * Builds parameterized SQL text for the electronic file export and returns it as a string; the
 * caller binds the @ parameters and runs it. The export queries put a literal header row and the
 * data rows into one result with UNION ALL, so the header labels and the data travel together. The
 * other queries search constructions and masters, or clear, fill, adjust and read work tables used
 * for proration and for merging report lines. Every method is static, builds its own StringBuilder
 * and shares no state. The queries on one work table depend on each other, though: whatever the
 * INSERT methods wrote since the last DELETE is what the matching SELECT reads back.
 */
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace RensaRix.Model.Ver2010.Sql {
    /// <summary>
    /// Holds static query builders only, with no fields and no instance state. Each call returns
    /// freshly built text, so calling methods in any order or from several places gives the same
    /// string for the same arguments.
    /// </summary>
    public class DenshiFileExportFormSql
    {

        /// <summary>
        /// 作業報告書用工事検索クエリ
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchConstructionForWorkingReport(){
            // Lists the constructions of one contract and branch whose period overlaps the
            // requested report period, with display columns added for a selection list. Six
            // parameters must be bound: @kyosai_keiyaku_code, @branch_code,
            // @electronic_application_status, @construction_starting_date,
            // @construction_completion_date and @branch_business_code.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT const.construction_code ");
            sb.Append("      , const.construction_name ");
            sb.Append("      , const.construction_name_alias ");
            sb.Append("      , const.cutoff_date ");
            sb.Append("      , const.registered_at ");
            sb.Append("      , construction_starting_date ");
            sb.Append("      , construction_completion_date ");
            sb.Append("      , report_type ");
            // If the alias is NULL, the test NULL <> '' is not true, so the ELSE branch runs. A
            // NULL alias and an empty alias both fall back to construction_name; only a non-empty
            // alias replaces it.
            sb.Append("      , CASE WHEN const.construction_name_alias <> '' THEN const.construction_name_alias ");
            sb.Append("        ELSE const.construction_name END AS construction_name_disp ");
            // Turns the stored cutoff day into a label: '99' becomes '月末', and any other value
            // gets '日' appended, so '20' becomes '20日'. A NULL cutoff_date yields NULL, because
            // concatenating NULL gives NULL.
            sb.Append("      , CASE const.cutoff_date WHEN '99' THEN '月末' ELSE const.cutoff_date || '日' END AS cutoff_date_disp ");
            // Adds a selection column that this query always fills with NULL, so the consumer of
            // the result has a column it can set for each row.
            sb.Append("      , null AS selected ");
            sb.Append("      , const.multiple_construction_aggregation_status ");
            // '0' is labelled '対象外' and every other value is labelled '代表工事'. Rows with '2' are
            // filtered out further down, so this label never has to describe them.
            sb.Append("      , CASE const.multiple_construction_aggregation_status WHEN '0' THEN '対象外' ELSE '代表工事' END AS multiple_construction_aggregation_status_display ");
            sb.Append("      , CASE ");
            // IFNULL turns a NULL application code into '', so a NULL code and an empty code both
            // fall back to the internal construction_code. Only a non-empty application code is
            // reported under this alias.
            sb.Append("            WHEN IFNULL(const.application_construction_code, '') = '' ");
            sb.Append("                THEN const.construction_code ");
            sb.Append("                ELSE const.application_construction_code ");
            sb.Append("      END AS application_construction_code ");
            sb.Append(" FROM tm_construction const  ");
            sb.Append(" WHERE const.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sb.Append("   AND const.branch_code = @branch_code ");
            sb.Append("   AND const.electronic_application_status = @electronic_application_status ");
            // 工事の間で対象年月の範囲に被っているものを選択する場合
            sb.Append("   AND const.construction_starting_date <= @construction_completion_date ");
            // Together with the preceding condition this is an interval-overlap test: the
            // construction must start no later than the period ends, and end no earlier than the
            // period starts. A NULL completion date makes the >= comparison NULL rather than true,
            // which is why the OR on the next line is needed.
            sb.Append("   AND ( const.construction_completion_date >= @construction_starting_date ");
            // COALESCE folds NULL and '' into one case, so a construction with either kind of
            // blank completion date is treated as open-ended and passes whenever its start date is
            // within reach.
            sb.Append("       OR COALESCE(const.construction_completion_date, '') = '' ) ");
            sb.Append("   AND const.branch_business_code = @branch_business_code ");
            // Drops every construction whose aggregation status is '2'. Only status '0' and the
            // other values labelled above come back to the list.
            sb.Append("   AND const.multiple_construction_aggregation_status != '2' ");
            // Sorts by registration time so the list keeps a stable order across runs. Rows with
            // equal registered_at have no tie-breaker.
            sb.Append(" ORDER BY const.registered_at ; ");
            return sb.ToString();
        }

        /// <summary>
        /// 工事情報ファイル用工事検索クエリ
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchConstructionForConstructionInfo(){
            // Uses the same select list and the same derived columns as the work-report search,
            // but has no period-overlap filter. Every matching construction of the contract,
            // branch, status and branch business is returned. Any column change to one of the two
            // searches has to be copied to the other, or the two result shapes drift apart.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT const.construction_code ");
            sb.Append("      , const.construction_name ");
            sb.Append("      , const.construction_name_alias ");
            sb.Append("      , const.cutoff_date ");
            sb.Append("      , const.registered_at ");
            sb.Append("      , construction_starting_date ");
            sb.Append("      , construction_completion_date ");
            sb.Append("      , report_type ");
            sb.Append("      , CASE WHEN const.construction_name_alias <> '' THEN const.construction_name_alias ");
            sb.Append("        ELSE const.construction_name END AS construction_name_disp ");
            sb.Append("      , CASE const.cutoff_date WHEN '99' THEN '月末' ELSE const.cutoff_date || '日' END AS cutoff_date_disp ");
            sb.Append("      , null AS selected ");
            sb.Append("      , const.multiple_construction_aggregation_status ");
            sb.Append("      , CASE const.multiple_construction_aggregation_status WHEN '0' THEN '対象外' ELSE '代表工事' END AS multiple_construction_aggregation_status_display ");
            sb.Append("      , CASE ");
            sb.Append("            WHEN IFNULL(const.application_construction_code, '') = '' ");
            sb.Append("                THEN const.construction_code ");
            sb.Append("                ELSE const.application_construction_code ");
            sb.Append("      END AS application_construction_code ");
            sb.Append(" FROM tm_construction const  ");
            sb.Append(" WHERE const.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sb.Append("   AND const.branch_code = @branch_code ");
            sb.Append("   AND const.electronic_application_status = @electronic_application_status ");
            sb.Append("   AND const.branch_business_code = @branch_business_code ");
            sb.Append("   AND const.multiple_construction_aggregation_status != '2' ");
            sb.Append(" ORDER BY const.registered_at ; ");
            return sb.ToString();
        }

        /// <summary>
        /// 就労実績報告ファイルのヘッダ行
        /// </summary>
        /// <returns></returns>
        public static string GetSQLWorkingHistoryReportHeader()
        {
            // Builds the header block of the work-history report file: a row of literal labels
            // followed by one data row with record type '1'. The result's column names come from
            // the aliases in the first SELECT. Those aliases reuse the detail-file names (for
            // example 'ファイルID' is aliased working_history_item_id), so code that reads columns by
            // name sees those aliases, not the label meanings.
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT 'レコード区分' as record_type ");
            strSQL.Append("      , 'ファイルID' as working_history_item_id ");
            strSQL.Append("      , '掛金拠出_共済契約者番号' as first_kyosai_keiyaku_code ");
            strSQL.Append("      , '掛金拠出_支店事業コード' as first_corporate_number ");
            strSQL.Append("      , '工事コード' as first_kyosai_keiyaku_name ");
            strSQL.Append("      , '現場コード' as kyosai_keiyaku_code ");
            strSQL.Append("      , '報告日' as kyosai_worker_code ");
            strSQL.Append("      , '報告期間_開始' as last_name ");
            strSQL.Append("      , '報告期間_終了' as first_name ");
            strSQL.Append("      , '作成日時' as total_stamps ");
            strSQL.Append("      , 'ファイルバージョン' as remarks ");
            strSQL.Append("      , '掛金拠出者事業者ID' as ext_01 ");
            strSQL.Append("      , '掛金拠出者事務受託フラグ' as ext_02 ");
            strSQL.Append("      , '拡張項目3' as ext_03 ");
            strSQL.Append("      , '拡張項目4' as ext_04 ");
            strSQL.Append("      , '拡張項目5' as ext_05 ");
            strSQL.Append("      , '拡張項目6' as ext_06 ");
            strSQL.Append("      , '拡張項目7' as ext_07 ");
            strSQL.Append("      , '拡張項目8' as ext_08 ");
            strSQL.Append("      , '拡張項目9' as ext_09 ");
            strSQL.Append("      , '拡張項目10' as ext_10 ");

            // UNION ALL requires both SELECTs to have the same number of columns, here 21 each.
            // Any column added to the label row needs a matching value below, and the other way
            // round.
            strSQL.Append(" UNION ALL ");
            // The data row carries record type '1'. The detail queries in this class use '2' for
            // their rows.
            strSQL.Append(" SELECT '1' ");            
            // @FileId, @ReportingDate, @ReportStartDate, @ReportEndDate and @CreatedAt are copied
            // into the row as given. The query neither formats nor checks them, so the caller
            // decides their text form.
            strSQL.Append("      , @FileId ");
            strSQL.Append("      , company.kyosai_keiyaku_code ");
            strSQL.Append("      , const.branch_business_code ");
            // Applies the same application-code fallback as the searches, so this header reports
            // the same code that the construction list displayed.
            strSQL.Append("      , CASE ");
            strSQL.Append("            WHEN IFNULL(const.application_construction_code, '') = '' ");
            strSQL.Append("                THEN const.construction_code ");
            strSQL.Append("                ELSE const.application_construction_code ");
            strSQL.Append("        END AS construction_code ");
            strSQL.Append("      , const.site_id ");
            strSQL.Append("      , @ReportingDate ");
            strSQL.Append("      , @ReportStartDate ");
            strSQL.Append("      , @ReportEndDate ");
            strSQL.Append("      , @CreatedAt ");
            // Comes from the LEFT JOIN to the settings table further down. It is NULL when no
            // matching 'SYSTEM'/'VERSION'/'DENSHI_SHUUROU_FILE' row exists.
            strSQL.Append("      , system.value ");
            strSQL.Append("      , company.ccus_company_id ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append(" FROM tm_construction const ");
            // An INNER JOIN, so if the construction's contract and branch have no tm_company row,
            // the data row disappears and only the label row comes back.
            strSQL.Append(" INNER JOIN tm_company company ");
            strSQL.Append(" ON const.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            strSQL.Append(" AND const.branch_code = company.branch_code ");
            // This join is not linked to the construction at all; it matches on constant keys
            // only. Each matching settings row produces its own copy of the data row, so more than
            // one match would repeat the header data.
            strSQL.Append(" LEFT JOIN tm_system_setting system ");
            strSQL.Append(" ON system.user_name = 'SYSTEM' ");
            strSQL.Append(" AND system.category_code = 'VERSION' ");
            strSQL.Append(" AND system.system_code = 'DENSHI_SHUUROU_FILE' ");
            // Restricts to one construction by contract, branch and construction code. Each
            // construction row matching all three gives one data row.
            strSQL.Append(" WHERE const.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            strSQL.Append(" AND const.branch_code = @branch_code ");
            strSQL.Append(" AND const.construction_code = @construction_code ; ");

            return strSQL.ToString();
        }


        /// <summary>
        /// 就労実績明細ファイル出力SQL
        /// </summary>
        /// <returns></returns>
        public static string GetSQLWorkingHistoryReportStatement(bool isDiffRegistered)
        {
            // Builds the detail file of work history for one construction and one cutoff month: a
            // label row, then one record-type '2' row per worker line in
            // tr_working_history_monthly with stamps above zero. When isDiffRegistered is true,
            // only lines that also have a row in tw_working_history_difference are exported. Both
            // the label row and the data rows have 22 columns.
            StringBuilder strSQL = new StringBuilder();

            // CSVヘッダー
            strSQL.Append(" SELECT 'レコード区分' as record_type ");
            strSQL.Append("      , '就労実績明細ID' as working_history_item_id ");
            strSQL.Append("      , '一次下請_共済契約者番号' as first_kyosai_keiyaku_code ");
            strSQL.Append("      , '一次下請_法人コード' as first_corporate_number ");
            strSQL.Append("      , '一次下請_共済契約者名' as first_kyosai_keiyaku_name ");
            strSQL.Append("      , '所属_共済契約者番号' as kyosai_keiyaku_code ");
            strSQL.Append("      , '被共済者番号' as kyosai_worker_code ");
            strSQL.Append("      , '被共済者氏名（セイ）' as last_name ");
            strSQL.Append("      , '被共済者氏名（メイ）' as first_name ");
            strSQL.Append("      , '就労日数' as total_stamps ");
            strSQL.Append("      , '備考' as remarks ");
            strSQL.Append("      , '一次下請_支店コード' as first_branch_code ");

            strSQL.Append("      , '一次下請事業者ID' as ext_01 ");
            strSQL.Append("      , '所属事業者ID' as ext_02 ");
            strSQL.Append("      , '所属事業者事務受託フラグ' as ext_03 ");
            strSQL.Append("      , '技能者ID' as ext_04 ");
            strSQL.Append("      , 'CCUS取得フラグ' as ext_05 ");
            strSQL.Append("      , '所属事業者共済契約者名' as ext_06 ");
            strSQL.Append("      , '拡張項目7' as ext_07 ");
            strSQL.Append("      , '拡張項目8' as ext_08 ");
            strSQL.Append("      , '拡張項目9' as ext_09 ");
            strSQL.Append("      , '拡張項目10' as ext_10 ");

            // 就労実績明細
            strSQL.Append(" UNION ALL ");
            // Record type '2' marks detail rows. The item ID is left blank in this query.
            strSQL.Append(" SELECT '2' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , monthly.first_kyosai_keiyaku_code ");
            strSQL.Append("      , company.corporate_number ");
            strSQL.Append("      , company.kyosai_keiyaku_name ");
            strSQL.Append("      , monthly.own_kyosai_keiyaku_code ");
            strSQL.Append("      , monthly.kyosai_worker_code ");
            // Prefers the name stored in the worker master. The monthly copy is used when the LEFT
            // JOIN finds no worker or the master name is NULL.
            strSQL.Append("      , CASE WHEN worker.last_name is null THEN monthly.last_name ELSE worker.last_name END as last_name");
            strSQL.Append("      , CASE WHEN worker.first_name is null THEN monthly.first_name ELSE worker.first_name END as first_name");
            strSQL.Append("      , monthly.total_stamps ");
            strSQL.Append("      , worker.remarks ");
            strSQL.Append("      , monthly.first_branch_code ");
            // ext_01 is blank when the first-tier subcontractor is the construction's own contract
            // and branch. For example, if kyosai_keiyaku_code and first_kyosai_keiyaku_code match
            // and branch_code and first_branch_code match, the result is ''; otherwise the
            // first-tier company's CCUS ID is used, or NULL if there is no company row.
            strSQL.Append("      , CASE WHEN monthly.kyosai_keiyaku_code = monthly.first_kyosai_keiyaku_code AND monthly.branch_code = monthly.first_branch_code THEN '' ELSE company.ccus_company_id END as ext_01 ");
            strSQL.Append("      , own_company.ccus_company_id as ext_02 ");
            // '0' when the worker's own company is the construction's contract and branch, '1'
            // when the worker belongs to any other company. The label row names this column
            // '所属事業者事務受託フラグ'.
            strSQL.Append("      , CASE WHEN monthly.kyosai_keiyaku_code = monthly.own_kyosai_keiyaku_code AND monthly.branch_code = monthly.own_branch_code THEN '0' ELSE '1' END as ext_03 ");
            // The technician ID is output only for input types '2' and '7'; every other input type
            // gets ''.
            strSQL.Append("      , CASE WHEN monthly.input_type = '2' OR monthly.input_type = '7' THEN monthly.technician_id ELSE '' END as ext_04 ");

            // Only input type '2' sets the flag to '1'. Type '7' still exports a technician ID one
            // column earlier, but its flag here is '0'.
            strSQL.Append("      , CASE WHEN monthly.input_type = '2' THEN '1' ELSE '0' END as ext_05 ");
            strSQL.Append("      , own_company.kyosai_keiyaku_name as ext_06 ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append(" FROM ");

            // Opens an extra parenthesis that only the ") INNER JOIN" in the later
            // isDiffRegistered block closes. Both branches test the same flag, so the two must
            // change together or the SQL becomes unbalanced.
            if (isDiffRegistered)
            {
                strSQL.Append(" ( ");
            }

            // Each join is wrapped in its own parentheses. The three opening brackets here are
            // closed one at a time by the ")" before each following join, which keeps the joins
            // strictly left to right.
            strSQL.Append(" ( ( ( tm_construction const ");
            // Written as a LEFT JOIN, but the WHERE clause tests monthly columns, and those are
            // NULL when there is no match. A construction without monthly rows for the cutoff
            // therefore returns no data rows, only the label row.
            strSQL.Append(" LEFT JOIN tr_working_history_monthly monthly ");
            strSQL.Append("        ON const.kyosai_keiyaku_code = monthly.kyosai_keiyaku_code ");
            strSQL.Append("       AND const.branch_code = monthly.branch_code ");
            strSQL.Append("       AND const.construction_code = monthly.construction_code ");
            strSQL.Append(" ) LEFT JOIN tm_company company ");
            strSQL.Append("          ON monthly.first_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            strSQL.Append("          AND monthly.first_branch_code = company.branch_code ");
            strSQL.Append(" ) LEFT JOIN tm_worker worker ");
            strSQL.Append("          ON monthly.own_kyosai_keiyaku_code = worker.kyosai_keiyaku_code ");
            strSQL.Append("          AND monthly.kyosai_worker_code = worker.kyosai_worker_code ");
            strSQL.Append(" ) LEFT JOIN tm_company own_company ");
            strSQL.Append("          ON monthly.own_kyosai_keiyaku_code = own_company.kyosai_keiyaku_code ");
            strSQL.Append("          AND monthly.own_branch_code = own_company.branch_code ");

            if (isDiffRegistered)
            {
                // 差分登録済みの場合
                strSQL.Append(" ) INNER JOIN tw_working_history_difference diff");
                // Matches a difference row on all fifteen key columns of the monthly line. A
                // monthly line without an exact match on every key is not exported. Two difference
                // rows with the same key would export the line twice.
                strSQL.Append("  ON monthly.kyosai_keiyaku_code = diff.kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.branch_code = diff.branch_code ");
                strSQL.Append(" AND monthly.construction_code = diff.construction_code ");
                strSQL.Append(" AND monthly.first_kyosai_keiyaku_code = diff.first_kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.first_branch_code = diff.first_branch_code ");
                strSQL.Append(" AND monthly.upper_kyosai_keiyaku_code = diff.upper_kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.upper_branch_code = diff.upper_branch_code ");
                strSQL.Append(" AND monthly.own_kyosai_keiyaku_code = diff.own_kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.own_branch_code = diff.own_branch_code ");
                strSQL.Append(" AND monthly.receiver_kyosai_keiyaku_code = diff.receiver_kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.receiver_branch_code = diff.receiver_branch_code ");
                strSQL.Append(" AND monthly.reporter_kyosai_keiyaku_code = diff.reporter_kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.reporter_branch_code = diff.reporter_branch_code ");
                strSQL.Append(" AND monthly.working_year_month_cutoff_date = diff.working_year_month_cutoff_date ");
                strSQL.Append(" AND monthly.kyosai_worker_code = diff.kyosai_worker_code ");
            }

            // Needs @kyosai_keiyaku_code, @branch_code, @construction_code and
            // @working_year_month_cutoff_date, in both the plain and the difference variant.
            strSQL.Append(" WHERE const.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            strSQL.Append("   AND const.branch_code = @branch_code ");
            strSQL.Append("   AND const.construction_code = @construction_code ");
            strSQL.Append("   AND monthly.working_year_month_cutoff_date = @working_year_month_cutoff_date ");
            // Filters out lines whose stamp total is zero or NULL, since NULL > 0 is not true.
            strSQL.Append("   AND monthly.total_stamps > 0 ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 就労実績明細ファイル出力SQL(割増対応)
        /// </summary>
        /// <returns></returns>
        public static string GetSQLWorkingHistoryReportStatementForSpecialFileSplit(bool isDiffRegistered, List<int> targetDayColumnList)
        {
            // Builds the same detail file, but takes each line's stamp count from a sum over
            // selected day columns of tr_working_history instead of the monthly total, and adds
            // adjustment_days as a 23rd column. targetDayColumnList picks which day columns are
            // summed. isDiffRegistered adds the same difference filter as the plain variant.
            StringBuilder strSQL = new StringBuilder();

            // CSVヘッダー
            strSQL.Append(" SELECT 'レコード区分' as record_type ");
            strSQL.Append("      , '就労実績明細ID' as working_history_item_id ");
            strSQL.Append("      , '一次下請_共済契約者番号' as first_kyosai_keiyaku_code ");
            strSQL.Append("      , '一次下請_法人コード' as first_corporate_number ");
            strSQL.Append("      , '一次下請_共済契約者名' as first_kyosai_keiyaku_name ");
            strSQL.Append("      , '所属_共済契約者番号' as kyosai_keiyaku_code ");
            strSQL.Append("      , '被共済者番号' as kyosai_worker_code ");
            strSQL.Append("      , '被共済者氏名（セイ）' as last_name ");
            strSQL.Append("      , '被共済者氏名（メイ）' as first_name ");
            strSQL.Append("      , '就労日数' as total_stamps ");
            strSQL.Append("      , '備考' as remarks ");
            strSQL.Append("      , '一次下請_支店コード' as first_branch_code ");

            strSQL.Append("      , '一次下請事業者ID' as ext_01 ");
            strSQL.Append("      , '所属事業者ID' as ext_02 ");
            strSQL.Append("      , '所属事業者事務受託フラグ' as ext_03 ");
            strSQL.Append("      , '技能者ID' as ext_04 ");
            strSQL.Append("      , 'CCUS取得フラグ' as ext_05 ");
            strSQL.Append("      , '所属事業者共済契約者名' as ext_06 ");
            strSQL.Append("      , '拡張項目7' as ext_07 ");
            strSQL.Append("      , '拡張項目8' as ext_08 ");
            strSQL.Append("      , '拡張項目9' as ext_09 ");
            strSQL.Append("      , '拡張項目10' as ext_10 ");
            // The label row carries the literal text 'adjustment_days' so that the column count
            // stays at 23 to match the data rows.
            strSQL.Append("      , 'adjustment_days' as adjustment_days ");

            // 就労実績明細
            strSQL.Append(" UNION ALL ");
            strSQL.Append(" SELECT '2' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , monthly.first_kyosai_keiyaku_code ");
            strSQL.Append("      , company.corporate_number ");
            strSQL.Append("      , company.kyosai_keiyaku_name ");
            strSQL.Append("      , monthly.own_kyosai_keiyaku_code ");
            strSQL.Append("      , monthly.kyosai_worker_code ");
            strSQL.Append("      , CASE WHEN worker.last_name is null THEN monthly.last_name ELSE worker.last_name END as last_name");
            strSQL.Append("      , CASE WHEN worker.first_name is null THEN monthly.first_name ELSE worker.first_name END as first_name");
            // Uses the sum computed in the trHistry subquery. The monthly table is still used for
            // the names, flags and keys.
            strSQL.Append("      , trHistry.total_stamps ");
            strSQL.Append("      , worker.remarks ");
            strSQL.Append("      , monthly.first_branch_code ");
            strSQL.Append("      , CASE WHEN monthly.kyosai_keiyaku_code = monthly.first_kyosai_keiyaku_code AND monthly.branch_code = monthly.first_branch_code THEN '' ELSE company.ccus_company_id END as ext_01 ");
            strSQL.Append("      , own_company.ccus_company_id as ext_02 ");
            strSQL.Append("      , CASE WHEN monthly.kyosai_keiyaku_code = monthly.own_kyosai_keiyaku_code AND monthly.branch_code = monthly.own_branch_code THEN '0' ELSE '1' END as ext_03 ");
            // Unlike the plain variant, ext_04 here is the technician ID for every input type, not
            // only '2' and '7'.
            strSQL.Append("      , monthly.technician_id as ext_04 ");
            strSQL.Append("      , CASE WHEN monthly.input_type = '2' THEN '1' ELSE '0' END as ext_05 ");
            strSQL.Append("      , own_company.kyosai_keiyaku_name as ext_06 ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , '' ");
            strSQL.Append("      , monthly.adjustment_days ");
            strSQL.Append(" FROM ");

            if (isDiffRegistered)
            {
                // Has the same pairing as the plain variant: this extra "(" is closed only by the
                // ") INNER JOIN" added when isDiffRegistered is true.
                strSQL.Append(" ( ");
            }

            strSQL.Append(" ( ( ( tm_construction const ");
            strSQL.Append(" LEFT JOIN tr_working_history_monthly monthly ");
            strSQL.Append("        ON const.kyosai_keiyaku_code = monthly.kyosai_keiyaku_code ");
            strSQL.Append("       AND const.branch_code = monthly.branch_code ");
            strSQL.Append("       AND const.construction_code = monthly.construction_code ");
            strSQL.Append(" ) LEFT JOIN tm_company company ");
            strSQL.Append("          ON monthly.first_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            strSQL.Append("          AND monthly.first_branch_code = company.branch_code ");
            strSQL.Append(" ) LEFT JOIN tm_worker worker ");
            strSQL.Append("          ON monthly.own_kyosai_keiyaku_code = worker.kyosai_keiyaku_code ");
            strSQL.Append("          AND monthly.kyosai_worker_code = worker.kyosai_worker_code ");
            strSQL.Append(" ) LEFT JOIN tm_company own_company ");
            strSQL.Append("          ON monthly.own_kyosai_keiyaku_code = own_company.kyosai_keiyaku_code ");
            strSQL.Append("          AND monthly.own_branch_code = own_company.branch_code ");

            if (isDiffRegistered)
            {
                // 差分登録済みの場合
                strSQL.Append(" ) INNER JOIN tw_working_history_difference diff");
                strSQL.Append("  ON monthly.kyosai_keiyaku_code = diff.kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.branch_code = diff.branch_code ");
                strSQL.Append(" AND monthly.construction_code = diff.construction_code ");
                strSQL.Append(" AND monthly.first_kyosai_keiyaku_code = diff.first_kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.first_branch_code = diff.first_branch_code ");
                strSQL.Append(" AND monthly.upper_kyosai_keiyaku_code = diff.upper_kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.upper_branch_code = diff.upper_branch_code ");
                strSQL.Append(" AND monthly.own_kyosai_keiyaku_code = diff.own_kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.own_branch_code = diff.own_branch_code ");
                strSQL.Append(" AND monthly.receiver_kyosai_keiyaku_code = diff.receiver_kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.receiver_branch_code = diff.receiver_branch_code ");
                strSQL.Append(" AND monthly.reporter_kyosai_keiyaku_code = diff.reporter_kyosai_keiyaku_code ");
                strSQL.Append(" AND monthly.reporter_branch_code = diff.reporter_branch_code ");
                strSQL.Append(" AND monthly.working_year_month_cutoff_date = diff.working_year_month_cutoff_date ");
                strSQL.Append(" AND monthly.kyosai_worker_code = diff.kyosai_worker_code ");
            }

            // 対象日の合計をサブクエリから取得するための結合条件追加            
            strSQL.Append("    LEFT JOIN ( ");

            // The subquery returns the fourteen key columns and working_year_month, plus one
            // summed column. Only the key columns are used in the ON clause below; the month is
            // filtered inside the subquery.
            strSQL.Append("        SELECT ");
            strSQL.Append("            kyosai_keiyaku_code ");
            strSQL.Append("            , branch_code ");
            strSQL.Append("            , construction_code ");
            strSQL.Append("            , first_kyosai_keiyaku_code ");
            strSQL.Append("            , first_branch_code ");
            strSQL.Append("            , upper_kyosai_keiyaku_code ");
            strSQL.Append("            , upper_branch_code ");
            strSQL.Append("            , own_kyosai_keiyaku_code ");
            strSQL.Append("            , own_branch_code ");
            strSQL.Append("            , receiver_kyosai_keiyaku_code ");
            strSQL.Append("            , receiver_branch_code ");
            strSQL.Append("            , reporter_kyosai_keiyaku_code ");
            strSQL.Append("            , reporter_branch_code ");
            strSQL.Append("            , working_year_month ");
            strSQL.Append("            , kyosai_worker_code ");

            // 対象日の合計
            for (int i = 0; i < targetDayColumnList.Count; i++)
            {
                // {0:D2} pads the day to two digits, so 5 becomes date_05 and 12 stays date_12. An
                // empty list emits no term, and the alias then lands on kyosai_worker_code, which
                // breaks the later join on trHistry.kyosai_worker_code. Callers must pass at least
                // one day, and a null list throws when Count is read.
                strSQL.Append(string.Format("            {1} COALESCE(date_{0:D2}, 0) ", targetDayColumnList[i], i == 0 ? "," : "+"));
            }

            strSQL.Append("              AS total_stamps ");

            strSQL.Append("        FROM ");
            strSQL.Append("            tr_working_history ");
            strSQL.Append("        WHERE ");
            // Uses a separate parameter, @working_year_month, besides
            // @working_year_month_cutoff_date, so the caller must bind both.
            strSQL.Append("            working_year_month = @working_year_month ");

            strSQL.Append("    ) AS trHistry ");
            // Joins on the fourteen key columns, not on the month. Each tr_working_history row for
            // the key within the filtered month adds its own copy of the monthly line.
            strSQL.Append("        ON monthly.kyosai_keiyaku_code = trHistry.kyosai_keiyaku_code ");
            strSQL.Append("        AND monthly.branch_code = trHistry.branch_code ");
            strSQL.Append("        AND monthly.construction_code = trHistry.construction_code ");
            strSQL.Append("        AND monthly.first_kyosai_keiyaku_code = trHistry.first_kyosai_keiyaku_code ");
            strSQL.Append("        AND monthly.first_branch_code = trHistry.first_branch_code ");
            strSQL.Append("        AND monthly.upper_kyosai_keiyaku_code = trHistry.upper_kyosai_keiyaku_code ");
            strSQL.Append("        AND monthly.upper_branch_code = trHistry.upper_branch_code ");
            strSQL.Append("        AND monthly.own_kyosai_keiyaku_code = trHistry.own_kyosai_keiyaku_code ");
            strSQL.Append("        AND monthly.own_branch_code = trHistry.own_branch_code ");
            strSQL.Append("        AND monthly.receiver_kyosai_keiyaku_code = trHistry.receiver_kyosai_keiyaku_code ");
            strSQL.Append("        AND monthly.receiver_branch_code = trHistry.receiver_branch_code ");
            strSQL.Append("        AND monthly.reporter_kyosai_keiyaku_code = trHistry.reporter_kyosai_keiyaku_code ");
            strSQL.Append("        AND monthly.reporter_branch_code = trHistry.reporter_branch_code ");
            strSQL.Append("        AND monthly.kyosai_worker_code = trHistry.kyosai_worker_code ");

            strSQL.Append(" WHERE const.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            strSQL.Append("   AND const.branch_code = @branch_code ");
            strSQL.Append("   AND const.construction_code = @construction_code ");
            strSQL.Append("   AND monthly.working_year_month_cutoff_date = @working_year_month_cutoff_date ");
            // A line with no matching trHistry row has a NULL sum and is dropped, so the LEFT JOIN
            // acts like an inner join here. Lines whose selected days add up to 0 are dropped as
            // well.
            strSQL.Append("   AND trHistry.total_stamps > 0 ");

            return strSQL.ToString();
        }


        /// <summary>
        /// 就労実績明細ファイル出力SQL(prorate_resultテーブルを参照)
        /// </summary>
        /// <returns></returns>
        public static string GetSQLWorkingHistoryReportStatementFromProrateResult()
        {
            // Builds the detail file from the proration result table tw_prorate_result for one
            // destination construction. It has the same 22-column label row as the monthly-based
            // detail file. Names, stamps and the CCUS flag are taken as stored in the proration
            // rows, not recomputed from the monthly table.
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT ");
            strSQL.Append("    'レコード区分' as record_type ");
            strSQL.Append("    , '就労実績明細ID' as working_history_item_id ");
            strSQL.Append("    , '一次下請_共済契約者番号' as first_kyosai_keiyaku_code ");
            strSQL.Append("    , '一次下請_法人コード' as first_corporate_number ");
            strSQL.Append("    , '一次下請_共済契約者名' as first_kyosai_keiyaku_name ");
            strSQL.Append("    , '所属_共済契約者番号' as kyosai_keiyaku_code ");
            strSQL.Append("    , '被共済者番号' as kyosai_worker_code ");
            strSQL.Append("    , '被共済者氏名（セイ）' as last_name ");
            strSQL.Append("    , '被共済者氏名（メイ）' as first_name ");
            strSQL.Append("    , '就労日数' as total_stamps ");
            strSQL.Append("    , '備考' as remarks ");
            strSQL.Append("    , '一次下請_支店コード' as first_branch_code ");
            strSQL.Append("    , '一次下請事業者ID' as ext_01 ");
            strSQL.Append("    , '所属事業者ID' as ext_02 ");
            strSQL.Append("    , '所属事業者事務受託フラグ' as ext_03 ");
            strSQL.Append("    , '技能者ID' as ext_04 ");
            strSQL.Append("    , 'CCUS取得フラグ' as ext_05 ");
            strSQL.Append("    , '所属事業者共済契約者名' as ext_06 ");
            strSQL.Append("    , '拡張項目7' as ext_07 ");
            strSQL.Append("    , '拡張項目8' as ext_08 ");
            strSQL.Append("    , '拡張項目9' as ext_09 ");
            strSQL.Append("    , '拡張項目10' as ext_10 ");

            strSQL.Append(" UNION ALL ");
            strSQL.Append(" SELECT ");
            strSQL.Append("    '2' ");
            strSQL.Append("    , '' ");
            strSQL.Append("    , prorate.first_kyosai_keiyaku_code ");
            strSQL.Append("    , first_company.corporate_number ");
            strSQL.Append("    , first_company.kyosai_keiyaku_name ");
            strSQL.Append("    , prorate.own_kyosai_keiyaku_code ");
            strSQL.Append("    , prorate.kyosai_worker_code ");
            strSQL.Append("    , prorate.last_name ");
            strSQL.Append("    , prorate.first_name ");
            // The exported stamp count is the prorated amount, not the worker's original total.
            strSQL.Append("    , prorate.prorate_result_stamps as total_stamps ");
            strSQL.Append("    , worker.remarks ");
            strSQL.Append("    , prorate.first_branch_code ");
            // Unlike the monthly-based query, ext_01 is never blanked here: it is always the
            // first-tier company's CCUS ID, or NULL when there is no company row.
            strSQL.Append("    , first_company.ccus_company_id as ext_01 ");
            strSQL.Append("    , own_company.ccus_company_id as ext_02 ");
            strSQL.Append("    , CASE ");
            // '0' when the destination contract and branch equal the worker's own contract and
            // branch, otherwise '1'. The comparison is made against the proration destination, not
            // the originating construction.
            strSQL.Append("        WHEN prorate.prorate_destination_kyosai_keiyaku_code = prorate.own_kyosai_keiyaku_code ");
            strSQL.Append("        AND prorate.prorate_destination_branch_code = prorate.own_branch_code ");
            strSQL.Append("            THEN '0' ");
            strSQL.Append("        ELSE '1' ");
            strSQL.Append("        END as ext_03 ");
            strSQL.Append("      , CASE WHEN prorate.input_type_monthly = '2' OR prorate.input_type_monthly = '7' THEN prorate.technician_id ELSE '' END as ext_04 ");
            // Copies the flag stored with the proration result instead of deriving it from the
            // input type.
            strSQL.Append("    , prorate.ccus_import_flg as ext_05 ");
            strSQL.Append("    , own_company.kyosai_keiyaku_name as ext_06 ");
            strSQL.Append("    , '' ");
            strSQL.Append("    , '' ");
            strSQL.Append("    , '' ");
            strSQL.Append("    , '' ");
            strSQL.Append(" FROM ");
            strSQL.Append("    tw_prorate_result as prorate ");
            strSQL.Append("    LEFT JOIN tm_company company ");
            strSQL.Append("        ON prorate.prorate_destination_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            strSQL.Append("        AND prorate.prorate_destination_branch_code = company.branch_code ");
            // The worker row is found under the destination contract code, so remarks come from
            // that contract's worker master. If no such row exists, remarks is NULL.
            strSQL.Append("    LEFT JOIN tm_worker worker ");
            strSQL.Append("        ON prorate.prorate_destination_kyosai_keiyaku_code = worker.kyosai_keiyaku_code ");
            strSQL.Append("        AND prorate.kyosai_worker_code = worker.kyosai_worker_code ");
            strSQL.Append("    LEFT JOIN tm_company own_company ");
            strSQL.Append("        ON prorate.own_kyosai_keiyaku_code = own_company.kyosai_keiyaku_code ");
            strSQL.Append("        AND prorate.own_branch_code = own_company.branch_code ");
            strSQL.Append("    LEFT JOIN tm_company first_company ");
            strSQL.Append("        ON prorate.first_kyosai_keiyaku_code = first_company.kyosai_keiyaku_code ");
            strSQL.Append("        AND prorate.first_branch_code = first_company.branch_code ");
            strSQL.Append(" WHERE ");
            // Needs @prorateDestinationKyosaiKeiyakuCode, @prorateDestinationBranchCode and
            // @prorateDestinationConstructionCode. Rows with zero or NULL prorated stamps are left
            // out.
            strSQL.Append("    prorate_destination_kyosai_keiyaku_code = @prorateDestinationKyosaiKeiyakuCode ");
            strSQL.Append("    AND prorate_destination_branch_code = @prorateDestinationBranchCode ");
            strSQL.Append("    AND prorate_destination_construction_code = @prorateDestinationConstructionCode ");
            strSQL.Append("    AND prorate_result_stamps > 0 ");

            return strSQL.ToString();
        }
        /// <summary>
        /// 就労実績明細ファイル出力SQL(prorate_result_wk2テーブルを参照)
        /// </summary>
        /// <returns></returns>
        public static string GetSQLWorkingHistoryReportStatementFromProrateResultWk2()
        {
            // Is the same query as the tw_prorate_result version but reads tw_prorate_result_wk2,
            // the table filled by GetSqlInsertProrateResultWk2. The two must be kept
            // column-for-column in step so both export paths produce the same file layout.
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT ");
            strSQL.Append("    'レコード区分' as record_type ");
            strSQL.Append("    , '就労実績明細ID' as working_history_item_id ");
            strSQL.Append("    , '一次下請_共済契約者番号' as first_kyosai_keiyaku_code ");
            strSQL.Append("    , '一次下請_法人コード' as first_corporate_number ");
            strSQL.Append("    , '一次下請_共済契約者名' as first_kyosai_keiyaku_name ");
            strSQL.Append("    , '所属_共済契約者番号' as kyosai_keiyaku_code ");
            strSQL.Append("    , '被共済者番号' as kyosai_worker_code ");
            strSQL.Append("    , '被共済者氏名（セイ）' as last_name ");
            strSQL.Append("    , '被共済者氏名（メイ）' as first_name ");
            strSQL.Append("    , '就労日数' as total_stamps ");
            strSQL.Append("    , '備考' as remarks ");
            strSQL.Append("    , '一次下請_支店コード' as first_branch_code ");
            strSQL.Append("    , '一次下請事業者ID' as ext_01 ");
            strSQL.Append("    , '所属事業者ID' as ext_02 ");
            strSQL.Append("    , '所属事業者事務受託フラグ' as ext_03 ");
            strSQL.Append("    , '技能者ID' as ext_04 ");
            strSQL.Append("    , 'CCUS取得フラグ' as ext_05 ");
            strSQL.Append("    , '所属事業者共済契約者名' as ext_06 ");
            strSQL.Append("    , '拡張項目7' as ext_07 ");
            strSQL.Append("    , '拡張項目8' as ext_08 ");
            strSQL.Append("    , '拡張項目9' as ext_09 ");
            strSQL.Append("    , '拡張項目10' as ext_10 ");

            strSQL.Append(" UNION ALL ");
            strSQL.Append(" SELECT ");
            strSQL.Append("    '2' ");
            strSQL.Append("    , '' ");
            strSQL.Append("    , prorate.first_kyosai_keiyaku_code ");
            strSQL.Append("    , first_company.corporate_number ");
            strSQL.Append("    , first_company.kyosai_keiyaku_name ");
            strSQL.Append("    , prorate.own_kyosai_keiyaku_code ");
            strSQL.Append("    , prorate.kyosai_worker_code ");
            strSQL.Append("    , prorate.last_name ");
            strSQL.Append("    , prorate.first_name ");
            strSQL.Append("    , prorate.prorate_result_stamps as total_stamps ");
            strSQL.Append("    , worker.remarks ");
            strSQL.Append("    , prorate.first_branch_code ");
            strSQL.Append("    , first_company.ccus_company_id as ext_01 ");
            strSQL.Append("    , own_company.ccus_company_id as ext_02 ");
            strSQL.Append("    , CASE ");
            strSQL.Append("        WHEN prorate.prorate_destination_kyosai_keiyaku_code = prorate.own_kyosai_keiyaku_code ");
            strSQL.Append("        AND prorate.prorate_destination_branch_code = prorate.own_branch_code ");
            strSQL.Append("            THEN '0' ");
            strSQL.Append("        ELSE '1' ");
            strSQL.Append("        END as ext_03 ");
            strSQL.Append("      , CASE WHEN prorate.input_type_monthly = '2' OR prorate.input_type_monthly = '7' THEN prorate.technician_id ELSE '' END as ext_04 ");
            strSQL.Append("    , prorate.ccus_import_flg as ext_05 ");
            strSQL.Append("    , own_company.kyosai_keiyaku_name as ext_06 ");
            strSQL.Append("    , '' ");
            strSQL.Append("    , '' ");
            strSQL.Append("    , '' ");
            strSQL.Append("    , '' ");
            strSQL.Append(" FROM ");
            strSQL.Append("    tw_prorate_result_wk2 as prorate ");
            strSQL.Append("    LEFT JOIN tm_company company ");
            strSQL.Append("        ON prorate.prorate_destination_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            strSQL.Append("        AND prorate.prorate_destination_branch_code = company.branch_code ");
            strSQL.Append("    LEFT JOIN tm_worker worker ");
            strSQL.Append("        ON prorate.prorate_destination_kyosai_keiyaku_code = worker.kyosai_keiyaku_code ");
            strSQL.Append("        AND prorate.kyosai_worker_code = worker.kyosai_worker_code ");
            strSQL.Append("    LEFT JOIN tm_company own_company ");
            strSQL.Append("        ON prorate.own_kyosai_keiyaku_code = own_company.kyosai_keiyaku_code ");
            strSQL.Append("        AND prorate.own_branch_code = own_company.branch_code ");
            strSQL.Append("    LEFT JOIN tm_company first_company ");
            strSQL.Append("        ON prorate.first_kyosai_keiyaku_code = first_company.kyosai_keiyaku_code ");
            strSQL.Append("        AND prorate.first_branch_code = first_company.branch_code ");
            strSQL.Append(" WHERE ");
            strSQL.Append("    prorate_destination_kyosai_keiyaku_code = @prorateDestinationKyosaiKeiyakuCode ");
            strSQL.Append("    AND prorate_destination_branch_code = @prorateDestinationBranchCode ");
            strSQL.Append("    AND prorate_destination_construction_code = @prorateDestinationConstructionCode ");
            strSQL.Append("    AND prorate_result_stamps > 0 ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 工事情報ファイル出力SQL
        /// </summary>
        /// <returns></returns>
        public static string GetSQLConstructionInfo()
        {
            // Builds the construction information file for one construction: a 26-column label row
            // and one data row from tm_construction. Both SELECTs must keep the same column count
            // and order.
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT '共済契約者番号' as kyosai_keiyaku_code ");
            strSQL.Append("      , '支店事業コード' as branch_business_code ");
            strSQL.Append("      , '工事コード' as construction_code ");
            strSQL.Append("      , '共済契約者名' as kyosai_keiyaku_name ");
            strSQL.Append("      , '工事名' as construction_name ");
            strSQL.Append("      , 'データ区分' as data_type ");
            strSQL.Append("      , '報告方式' as report_type ");
            strSQL.Append("      , '事業コード' as business_code ");
            strSQL.Append("      , '発注者名' as owner_name ");
            strSQL.Append("      , '受注者名' as contractor_name ");
            strSQL.Append("      , '受注者種別' as contractor_type ");
            strSQL.Append("      , '工事開始日' as construction_starting_date ");
            strSQL.Append("      , '工事完了日' as construction_completion_date ");
            strSQL.Append("      , '締日' as cutoff_date ");
            strSQL.Append("      , '締日月区分' as cutoff_date_month_type ");
            strSQL.Append("      , '工事名略称' as construction_name_alias ");
            strSQL.Append("      , '工事会社名別名' as company_name_alias ");
            strSQL.Append("      , '郵便番号' as post_code ");
            strSQL.Append("      , '都道府県' as prefecture ");
            strSQL.Append("      , '住所1' as address_1 ");
            strSQL.Append("      , '住所2' as address_2 ");
            strSQL.Append("      , '住所3' as address_3 ");
            strSQL.Append("      , '電話番号' as tel ");
            strSQL.Append("      , '現場コード' as site_id ");
            strSQL.Append("      , 'JV名' as jv_name ");
            strSQL.Append("      , '公共／民間区分' as construction_status ");

            strSQL.Append(" UNION ALL ");
            strSQL.Append(" SELECT const.kyosai_keiyaku_code ");
            strSQL.Append("      , const.branch_business_code ");
            // Reports the application code when it is non-empty and falls back to
            // construction_code otherwise, matching the search queries.
            strSQL.Append("      , CASE ");
            strSQL.Append("            WHEN IFNULL(const.application_construction_code, '') = '' ");
            strSQL.Append("                THEN const.construction_code ");
            strSQL.Append("                ELSE const.application_construction_code ");
            strSQL.Append("        END AS construction_code ");
            strSQL.Append("      , const.kyosai_keiyaku_name ");
            strSQL.Append("      , const.construction_name ");
            strSQL.Append("      , const.data_type ");
            strSQL.Append("      , const.report_type ");
            // The '事業コード' column is filled with the company's CCUS ID from tm_company, not with a
            // field of the construction row.
            strSQL.Append("      , company.ccus_company_id ");
            strSQL.Append("      , const.owner_name ");
            strSQL.Append("      , const.contractor_name ");
            strSQL.Append("      , const.contractor_type ");
            strSQL.Append("      , const.construction_starting_date ");
            strSQL.Append("      , const.construction_completion_date ");
            strSQL.Append("      , const.cutoff_date ");
            strSQL.Append("      , const.cutoff_date_month_type ");
            strSQL.Append("      , const.construction_name_alias ");
            strSQL.Append("      , const.company_name_alias ");
            strSQL.Append("      , const.post_code ");
            strSQL.Append("      , const.prefecture ");
            strSQL.Append("      , const.address_1 ");
            strSQL.Append("      , const.address_2 ");
            strSQL.Append("      , const.address_3 ");
            strSQL.Append("      , const.tel ");
            strSQL.Append("      , const.site_id ");
            strSQL.Append("      , const.jv_name ");
            strSQL.Append("      , const.construction_status ");
            strSQL.Append(" FROM tm_construction const ");
            // Uses a LEFT JOIN, so a construction without a company row still produces its data
            // row, with NULL in the column above.
            strSQL.Append(" LEFT JOIN tm_company company ");
            strSQL.Append("  ON const.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            strSQL.Append(" AND const.branch_code = company.branch_code ");
            strSQL.Append(" WHERE const.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            strSQL.Append(" AND const.branch_code = @branch_code ");
            strSQL.Append(" AND const.construction_code = @construction_code ; ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 掛金拠出ファイル出力用就労実績差分情報削除処理
        /// </summary>
        /// <returns></returns>
        public static string GetSQLDeleteWorkingHistoryDifference()
        {
            // Removes the difference rows of one construction and cutoff month, the same key that
            // GetSQLWorkingHistoryReportStatement filters on when isDiffRegistered is true.
            // Difference rows of other months stay.
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" DELETE ");
            strSQL.Append(" FROM ");
            strSQL.Append("    tw_working_history_difference ");
            strSQL.Append(" WHERE ");
            strSQL.Append("    kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            strSQL.Append("    AND branch_code = @branch_code ");
            strSQL.Append("    AND construction_code = @construction_code ");
            strSQL.Append("    AND working_year_month_cutoff_date = @working_year_month_cutoff_date ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 工事情報検索(存在確認)
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchTmConstruction()
        {
            // Returns whole construction rows for the given contract, branch and code. An empty
            // result means the construction does not exist.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            strSQL.Append("   *  ");
            strSQL.Append(" FROM tm_construction ");
            strSQL.Append(" WHERE kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            strSQL.Append("   AND branch_code = @branch_code ");
            strSQL.Append("   AND construction_code = @construction_code ; ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 全文配賦結果ワーク削除(prorate_result_wk2)
        /// </summary>
        /// <returns></returns>
        public static string GetSqlDeleteAllProrateResultWk2()
        {
            // Has no WHERE clause, so it empties tw_prorate_result_wk2 for every construction, not
            // just one.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" DELETE ");
            strSQL.Append(" FROM ");
            strSQL.Append("    tw_prorate_result_wk2 ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 配賦候補工事ワーク削除(prorate_destination_construction_wk2)
        /// </summary>
        /// <returns></returns>
        public static string GetSqlDeleteTwProrateDestinationConstructionWk2()
        {
            // Also has no WHERE clause: it clears the whole candidate work table before
            // GetSqlInsertTwProrateDestinationConstructionWk2FromOriginal refills it.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" DELETE ");
            strSQL.Append(" FROM ");
            strSQL.Append("    tw_prorate_destination_construction_wk2 ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 配賦候補工事ワークUPDATE(prorate_destination_construction_wk2)
        /// 件数計算用に配賦候補工事情報を一度入力する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertTwProrateDestinationConstructionWk2FromOriginal()
        {
            // Copies one originating construction's candidate rows into the wk2 work table. There
            // is no target column list, so the fourteen selected columns fill the work table's
            // columns strictly by position; their order must match the table definition.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" INSERT ");
            strSQL.Append(" INTO tw_prorate_destination_construction_wk2 ");
            strSQL.Append(" SELECT ");
            // ワークには申請用工事コードの列がないため、ワークの列だけを選ぶ
            strSQL.Append("    row_number ");
            strSQL.Append("    , prorate_origination_kyosai_keiyaku_code ");
            strSQL.Append("    , prorate_origination_branch_code ");
            strSQL.Append("    , prorate_origination_construction_code ");
            strSQL.Append("    , prorate_destination_kyosai_keiyaku_code ");
            strSQL.Append("    , prorate_destination_branch_code ");
            strSQL.Append("    , prorate_destination_kyosai_keiyaku_name ");
            strSQL.Append("    , prorate_destination_construction_code ");
            strSQL.Append("    , prorate_destination_construction_name ");
            strSQL.Append("    , construction_starting_date ");
            strSQL.Append("    , construction_completion_date ");
            strSQL.Append("    , prorate_ratio ");
            strSQL.Append("    , input_prorate_stamps ");
            strSQL.Append("    , display_order ");
            strSQL.Append(" FROM ");
            strSQL.Append("    tw_prorate_destination_construction ");
            strSQL.Append(" WHERE ");
            // Copies only candidates of the originating construction given by the three
            // @prorateOrigination parameters. Rows that are already in the work table are not
            // removed here.
            strSQL.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            strSQL.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            strSQL.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 配賦候補工事ワークUPDATE(prorate_destination_construction_wk2)
        /// input_prorate_stampsを更新する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlUpdateTwProrateDestinationConstructionWk2()
        {
            // Subtracts @value from the remaining stamps of one origin and destination pair. For
            // example, 10 with @value 3 leaves 7. Each call subtracts again, nothing stops the
            // result going below zero, and a NULL value stays NULL.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" UPDATE tw_prorate_destination_construction_wk2 ");
            strSQL.Append(" SET ");
            strSQL.Append("    input_prorate_stamps = input_prorate_stamps - @value ");
            strSQL.Append(" WHERE ");
            strSQL.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            strSQL.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            strSQL.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");
            strSQL.Append("    AND prorate_destination_kyosai_keiyaku_code = @prorateDestinationKyosaiKeiyakuCode ");
            strSQL.Append("    AND prorate_destination_branch_code = @prorateDestinationBranchCode ");
            strSQL.Append("    AND prorate_destination_construction_code = @prorateDestinationConstructionCode ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 配賦工事別技能者人日の配賦結果を保存するテーブルにINSERTする処理
        /// INSERT(origination_kyosai_worker_stamps)
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertOriginationKyosaiWorkerStampsWk2()
        {
            // Inserts one prorated stamp line into
            // tw_prorate_origination_kyosai_worker_stamps_wk2. The explicit list of 29 columns is
            // matched one-to-one, in order, by the VALUES list, so a column and its parameter must
            // be added or removed together.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" INSERT ");
            strSQL.Append(" INTO tw_prorate_origination_kyosai_worker_stamps_wk2( ");
            strSQL.Append("    seq_number ");
            strSQL.Append("    , prorate_origination_kyosai_keiyaku_code ");
            strSQL.Append("    , prorate_origination_branch_code ");
            strSQL.Append("    , prorate_origination_construction_code ");
            strSQL.Append("    , first_kyosai_keiyaku_code ");
            strSQL.Append("    , first_branch_code ");
            strSQL.Append("    , upper_kyosai_keiyaku_code ");
            strSQL.Append("    , upper_branch_code ");
            strSQL.Append("    , own_kyosai_keiyaku_code ");
            strSQL.Append("    , own_branch_code ");
            strSQL.Append("    , receiver_kyosai_keiyaku_code ");
            strSQL.Append("    , receiver_branch_code ");
            strSQL.Append("    , reporter_kyosai_keiyaku_code ");
            strSQL.Append("    , reporter_branch_code ");
            strSQL.Append("    , working_year_month_cutoff_date ");
            strSQL.Append("    , row_number ");
            strSQL.Append("    , kyosai_worker_code ");
            strSQL.Append("    , prorate_destination_kyosai_keiyaku_code ");
            strSQL.Append("    , prorate_destination_branch_code ");
            strSQL.Append("    , prorate_destination_construction_code ");
            strSQL.Append("    , technician_id ");
            strSQL.Append("    , last_name ");
            strSQL.Append("    , first_name ");
            strSQL.Append("    , first_ccus_company_id ");
            strSQL.Append("    , own_ccus_company_id ");
            strSQL.Append("    , business_consign_flg ");
            strSQL.Append("    , ccus_import_flg ");
            strSQL.Append("    , total_stamps ");
            strSQL.Append("    , input_type_monthly ");
            strSQL.Append(" ) ");
            strSQL.Append(" VALUES ( ");
            strSQL.Append("    @seqNumber ");
            strSQL.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            strSQL.Append("    , @prorateOriginationBranchCode ");
            strSQL.Append("    , @prorateOriginationConstructionCode ");
            strSQL.Append("    , @firstKyosaiKeiyakuCode ");
            strSQL.Append("    , @firstBranchCode ");
            strSQL.Append("    , @upperKyosaiKeiyakuCode ");
            strSQL.Append("    , @upperBranchCode ");
            strSQL.Append("    , @ownKyosaiKeiyakuCode ");
            strSQL.Append("    , @ownBranchCode ");
            strSQL.Append("    , @receiverKyosaiKeiyakuCode ");
            strSQL.Append("    , @receiverBranchCode ");
            strSQL.Append("    , @reporterKyosaiKeiyakuCode ");
            strSQL.Append("    , @reporterBranchCode ");
            strSQL.Append("    , @workingYearMonthCutoffDate ");
            strSQL.Append("    , @rowNumber ");
            strSQL.Append("    , @kyosaiWorkerCode ");
            strSQL.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            strSQL.Append("    , @prorateDestinationBranchCode ");
            strSQL.Append("    , @prorateDestinationConstructionCode ");
            strSQL.Append("    , @technicianId ");
            strSQL.Append("    , @lastName ");
            strSQL.Append("    , @firstName ");
            strSQL.Append("    , @firstCcusCompanyId");
            strSQL.Append("    , @ownCcusCompanyId");
            strSQL.Append("    , @businessConsignFlg ");
            strSQL.Append("    , @ccusImportFlg ");
            strSQL.Append("    , @totalStamps ");
            strSQL.Append("    , @inputTypeMonthly ");
            strSQL.Append(" ) ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 配賦工事別技能者人日の配賦結果を保存するテーブルにINSERT
        /// INSERT(tw_prorate_result_wk2)
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertProrateResultWk2()
        {
            // Writes the same 29-column shape into tw_prorate_result_wk2, with
            // prorate_result_stamps in place of total_stamps.
            // GetSQLWorkingHistoryReportStatementFromProrateResultWk2 later reads these rows back.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" INSERT ");
            strSQL.Append(" INTO tw_prorate_result_wk2( ");
            strSQL.Append("    seq_number ");
            strSQL.Append("    , prorate_origination_kyosai_keiyaku_code ");
            strSQL.Append("    , prorate_origination_branch_code ");
            strSQL.Append("    , prorate_origination_construction_code ");
            strSQL.Append("    , first_kyosai_keiyaku_code ");
            strSQL.Append("    , first_branch_code ");
            strSQL.Append("    , upper_kyosai_keiyaku_code ");
            strSQL.Append("    , upper_branch_code ");
            strSQL.Append("    , own_kyosai_keiyaku_code ");
            strSQL.Append("    , own_branch_code ");
            strSQL.Append("    , receiver_kyosai_keiyaku_code ");
            strSQL.Append("    , receiver_branch_code ");
            strSQL.Append("    , reporter_kyosai_keiyaku_code ");
            strSQL.Append("    , reporter_branch_code ");
            strSQL.Append("    , working_year_month_cutoff_date ");
            strSQL.Append("    , row_number ");
            strSQL.Append("    , kyosai_worker_code ");
            strSQL.Append("    , prorate_destination_kyosai_keiyaku_code ");
            strSQL.Append("    , prorate_destination_branch_code ");
            strSQL.Append("    , prorate_destination_construction_code ");
            strSQL.Append("    , technician_id ");
            strSQL.Append("    , last_name ");
            strSQL.Append("    , first_name ");
            strSQL.Append("    , first_ccus_company_id ");
            strSQL.Append("    , own_ccus_company_id ");
            strSQL.Append("    , business_consign_flg ");
            strSQL.Append("    , ccus_import_flg ");
            strSQL.Append("    , prorate_result_stamps ");
            strSQL.Append("    , input_type_monthly ");
            strSQL.Append(" ) ");
            strSQL.Append(" VALUES ( ");
            strSQL.Append("    @seqNumber ");
            strSQL.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            strSQL.Append("    , @prorateOriginationBranchCode ");
            strSQL.Append("    , @prorateOriginationConstructionCode ");
            strSQL.Append("    , @firstKyosaiKeiyakuCode ");
            strSQL.Append("    , @firstBranchCode ");
            strSQL.Append("    , @upperKyosaiKeiyakuCode ");
            strSQL.Append("    , @upperBranchCode ");
            strSQL.Append("    , @ownKyosaiKeiyakuCode ");
            strSQL.Append("    , @ownBranchCode ");
            strSQL.Append("    , @receiverKyosaiKeiyakuCode ");
            strSQL.Append("    , @receiverBranchCode ");
            strSQL.Append("    , @reporterKyosaiKeiyakuCode ");
            strSQL.Append("    , @reporterBranchCode ");
            strSQL.Append("    , @workingYearMonthCutoffDate ");
            strSQL.Append("    , @rowNumber ");
            strSQL.Append("    , @kyosaiWorkerCode ");
            strSQL.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            strSQL.Append("    , @prorateDestinationBranchCode ");
            strSQL.Append("    , @prorateDestinationConstructionCode ");
            strSQL.Append("    , @technicianId ");
            strSQL.Append("    , @lastName ");
            strSQL.Append("    , @firstName ");
            strSQL.Append("    , @firstCcusCompanyId ");
            strSQL.Append("    , @ownCcusCompanyId ");
            strSQL.Append("    , @businessConsignFlg ");
            strSQL.Append("    , @ccusImportFlg ");
            strSQL.Append("    , @prorateResultStamps ");
            strSQL.Append("    , @inputTypeMonthly ");
            strSQL.Append(" ) ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 配賦計算時に使用する配賦候補工事ワークから一時情報を取得(prorate_destination_construction_wk2)
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectTwDestinationConstructionTempWk2()
        {
            // Reads every candidate row of the wk2 work table with no filter, so it returns
            // whatever the last delete and insert left there.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            strSQL.Append("    row_number ");
            strSQL.Append("    , prorate_destination_branch_code ");
            strSQL.Append("    , prorate_destination_construction_code ");
            strSQL.Append("    , prorate_destination_construction_name ");
            strSQL.Append("    , construction_starting_date ");
            strSQL.Append("    , construction_completion_date ");
            strSQL.Append("    , prorate_ratio ");
            strSQL.Append("    , input_prorate_stamps ");
            strSQL.Append("    , display_order ");
            strSQL.Append("    , prorate_origination_kyosai_keiyaku_code ");
            strSQL.Append("    , prorate_origination_branch_code ");
            strSQL.Append("    , prorate_origination_construction_code ");
            strSQL.Append("    , prorate_destination_kyosai_keiyaku_code ");
            strSQL.Append("    , prorate_destination_kyosai_keiyaku_name ");
            strSQL.Append(" FROM ");
            strSQL.Append("    tw_prorate_destination_construction_wk2 ");
            strSQL.Append(" ORDER BY ");
            // A NULL display_order sorts as 10000, which puts rows without an order after those
            // with orders 1, 2, 3 and so on. Rows with equal order are then sorted by originating
            // branch and construction code.
            strSQL.Append("    CASE WHEN display_order IS NULL THEN 10000 ELSE display_order END ");
            strSQL.Append("    , prorate_origination_branch_code ");
            strSQL.Append("    , prorate_origination_construction_code ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 支店事業名を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchBranchBusiness()
        {
            // Returns the company's branch business code with its name. The LEFT JOIN gives a NULL
            // name when tm_branch_business has no matching row.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            strSQL.Append("     company.branch_business_code ");
            strSQL.Append("     , branch.branch_business_name ");
            strSQL.Append(" FROM ");
            strSQL.Append("     tm_company as company ");
            strSQL.Append(" LEFT JOIN ");
            strSQL.Append("     tm_branch_business as branch ");
            strSQL.Append("         ON company.kyosai_keiyaku_code = branch.kyosai_keiyaku_code ");
            strSQL.Append("         AND company.branch_business_code = branch.branch_business_code ");
            strSQL.Append(" WHERE ");

            // パラメータ
            strSQL.Append("    company.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            strSQL.Append("    AND company.branch_code = @branchCode ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 建設業退職金共済加入工事名寄せ情報を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchMultipleConstructionAggregation()
        {
            // Lists the construction codes recorded for one contractor construction, identified by
            // three parameters. Each member construction comes back as its own row.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            strSQL.Append("     contractor_kyosai_keiyaku_code ");
            strSQL.Append("     , contractor_branch_code ");
            strSQL.Append("     , contractor_construction_code ");
            strSQL.Append("     , construction_code ");
            strSQL.Append(" FROM ");
            strSQL.Append("     tr_multiple_construction_aggregation ");
            strSQL.Append(" WHERE ");

            // パラメータ
            strSQL.Append("    contractor_kyosai_keiyaku_code = @contractorKyosaiKeiyakuCode ");
            strSQL.Append("    AND contractor_branch_code = @contractorBranchCode ");
            strSQL.Append("    AND contractor_construction_code = @contractorConstructionCode ");

            return strSQL.ToString();
        }

        /// <summary>
        /// 作業報告書情報テーブルの全件削除クエリ
        /// </summary>
        /// <returns></returns>
        public static string GetSQLDeleteWorkingHistoryReportStatement()
        {
            // Has no WHERE clause, so it empties tw_working_history_report_statement completely.
            // The merge query below reads everything that table holds.
            StringBuilder sb = new StringBuilder();
            sb.Append(" DELETE FROM ");
            sb.Append("     tw_working_history_report_statement ");
            return sb.ToString();
        }

        /// <summary>
        /// 作業報告書情報テーブルのINSERT文
        /// </summary>
        /// <returns></returns>
        public static string GetSQLInsertWorkingHistoryReportStatement()
        {
            // Stores one report line in tw_working_history_report_statement. class_seq,
            // extended_item_9 and extended_item_10 are always ''. @ext07 and @ext08 land in
            // extended_item_7 and extended_item_8. The merge query reads extended_item_7 back as
            // the first-tier branch code and uses the smallest extended_item_8 per worker to
            // choose the technician ID.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT ");
            sb.Append("     INTO tw_working_history_report_statement( ");
            sb.Append("         file_id ");
            sb.Append("         , working_history_item_id ");
            sb.Append("         , class_seq ");
            sb.Append("         , first_kyosai_keiyaku_code ");
            sb.Append("         , first_corporate_number ");
            sb.Append("         , first_kyosai_keiyaku_name ");
            sb.Append("         , kyosai_keiyaku_code ");
            sb.Append("         , kyosai_worker_code ");
            sb.Append("         , last_name ");
            sb.Append("         , first_name ");
            sb.Append("         , total_stamps ");
            sb.Append("         , remarks ");
            sb.Append("         , extended_item_1 ");
            sb.Append("         , extended_item_2 ");
            sb.Append("         , extended_item_3 ");
            sb.Append("         , extended_item_4 ");
            sb.Append("         , extended_item_5 ");
            sb.Append("         , extended_item_6 ");
            sb.Append("         , extended_item_7 ");
            sb.Append("         , extended_item_8 ");
            sb.Append("         , extended_item_9 ");
            sb.Append("         , extended_item_10 ");
            sb.Append("     ) VALUES ( ");
            sb.Append("         @fileId ");
            sb.Append("         , @workingHistoryItemId ");
            sb.Append("         , '' ");
            sb.Append("         , @firstKyosaiKeiyakuCode ");
            // @corporateNumber fills first_corporate_number and @ownKyosaiKeiyakuCode fills
            // kyosai_keiyaku_code. The parameter names differ from the column names.
            sb.Append("         , @corporateNumber ");
            sb.Append("         , @kyosaiKeiyakuName ");
            sb.Append("         , @ownKyosaiKeiyakuCode ");
            sb.Append("         , @kyosaiWorkerCode ");
            sb.Append("         , @lastName ");
            sb.Append("         , @firstName ");
            sb.Append("         , @totalStamps ");
            sb.Append("         , @remarks ");
            sb.Append("         , @ext01 ");
            sb.Append("         , @ext02 ");
            sb.Append("         , @ext03 ");
            sb.Append("         , @ext04 ");
            sb.Append("         , @ext05 ");
            sb.Append("         , @ext06 ");
            sb.Append("         , @ext07 ");
            sb.Append("         , @ext08 ");
            sb.Append("         , '' ");
            sb.Append("         , '' ");
            sb.Append("     )");
            return sb.ToString();
        }

        /// <summary>
        /// 就労実績報告ファイルのデータを取得するSQL文
        /// </summary>
        /// <returns></returns>
        public static string GetSQLSelectWorkingHistoryForBeingSet()
        {
            // Returns the monthly-based detail values without a label row and without the
            // difference filter, plus first_branch_code and const.construction_code at the end. It
            // uses camel-case parameter names instead of the underscore names of the similar
            // export query.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     monthly.first_kyosai_keiyaku_code ");
            sb.Append("     , company.corporate_number ");
            sb.Append("     , company.kyosai_keiyaku_name ");
            sb.Append("     , monthly.own_kyosai_keiyaku_code ");
            sb.Append("     , monthly.kyosai_worker_code ");
            sb.Append("     , CASE WHEN worker.last_name is null THEN monthly.last_name ELSE worker.last_name END as last_name ");
            sb.Append("     , CASE WHEN worker.first_name is null THEN monthly.first_name ELSE worker.first_name END as first_name ");
            sb.Append("     , monthly.total_stamps ");
            sb.Append("     , worker.remarks ");
            // Applies the same blanking, own-company, technician and CCUS-flag rules as
            // GetSQLWorkingHistoryReportStatement, so rows read here carry the same ext values as
            // that export.
            sb.Append("     , CASE WHEN monthly.kyosai_keiyaku_code = monthly.first_kyosai_keiyaku_code AND monthly.branch_code = monthly.first_branch_code THEN '' ELSE company.ccus_company_id END as ext_01 ");
            sb.Append("     , own_company.ccus_company_id as ext_02 ");
            sb.Append("     , CASE WHEN monthly.kyosai_keiyaku_code = monthly.own_kyosai_keiyaku_code AND monthly.branch_code = monthly.own_branch_code THEN '0' ELSE '1' END as ext_03 ");
            sb.Append("     , CASE WHEN monthly.input_type = '2' OR monthly.input_type = '7' THEN monthly.technician_id ELSE '' END as ext_04 ");
            sb.Append("     , CASE WHEN monthly.input_type = '2' THEN '1' ELSE '0' END as ext_05 ");
            sb.Append("     , own_company.kyosai_keiyaku_name as ext_06 ");
            sb.Append("     , monthly.first_branch_code ");
            sb.Append("     , const.construction_code ");
            sb.Append(" FROM ");
            sb.Append(" ( ( ( tm_construction const ");
            sb.Append(" LEFT JOIN tr_working_history_monthly monthly ");
            sb.Append("        ON const.kyosai_keiyaku_code = monthly.kyosai_keiyaku_code ");
            sb.Append("       AND const.branch_code = monthly.branch_code ");
            sb.Append("       AND const.construction_code = monthly.construction_code ");
            sb.Append(" ) LEFT JOIN tm_company company ");
            sb.Append("          ON monthly.first_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sb.Append("          AND monthly.first_branch_code = company.branch_code ");
            sb.Append(" ) LEFT JOIN tm_worker worker ");
            sb.Append("          ON monthly.own_kyosai_keiyaku_code = worker.kyosai_keiyaku_code ");
            sb.Append("          AND monthly.kyosai_worker_code = worker.kyosai_worker_code ");
            sb.Append(" ) LEFT JOIN tm_company own_company ");
            sb.Append("          ON monthly.own_kyosai_keiyaku_code = own_company.kyosai_keiyaku_code ");
            sb.Append("          AND monthly.own_branch_code = own_company.branch_code ");
            sb.Append(" WHERE const.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("   AND const.branch_code = @branchCode ");
            sb.Append("   AND const.construction_code = @constructionCode ");
            sb.Append("   AND monthly.working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sb.Append("   AND monthly.total_stamps > 0 ");
            return sb.ToString();
        }

        /// <summary>
        /// 就労実績明細ファイル出力SQL(作業報告書情報テーブルを参照)
        /// </summary>
        /// <returns></returns>
        public static string GetSQLWorkingHistoryReportStatementFromWorkingHistoryReportStatement()
        {
            // Merges the stored report lines into one line per first-tier contract, own contract
            // and worker code, summing their stamps. It writes the usual label row but moves
            // first_branch_code to the last column. Columns that are not aggregated (names,
            // remarks, ext_01, ext_02, ext_06 and the branch) come from one row of each group, not
            // from a chosen one.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     'レコード区分' as record_type ");//0
            sb.Append("     , '就労実績明細ID' as working_history_item_id ");//1
            sb.Append("     , '一次下請_共済契約者番号' as first_kyosai_keiyaku_code ");//2
            sb.Append("     , '一次下請_法人コード' as first_corporate_number ");//3
            sb.Append("     , '一次下請_共済契約者名' as first_kyosai_keiyaku_name ");//4
            sb.Append("     , '所属_共済契約者番号' as kyosai_keiyaku_code ");//5
            sb.Append("     , '被共済者番号' as kyosai_worker_code ");//6
            sb.Append("     , '被共済者氏名（セイ）' as last_name ");//7
            sb.Append("     , '被共済者氏名（メイ）' as first_name ");//8
            sb.Append("     , '就労日数' as total_stamps ");//9
            sb.Append("     , '備考' as remarks ");//10
            sb.Append("     , '一次下請事業者ID' as ext_01 ");//11
            sb.Append("     , '所属事業者ID' as ext_02 ");//12
            sb.Append("     , '所属事業者事務受託フラグ' as ext_03 ");//13
            sb.Append("     , '技能者ID' as ext_04 ");//14
            sb.Append("     , 'CCUS取得フラグ' as ext_05 ");//15
            sb.Append("     , '所属事業者共済契約者名' as ext_06 ");//16
            sb.Append("     , '拡張項目7' as ext_07 ");//17
            sb.Append("     , '拡張項目8' as ext_08 ");//18
            sb.Append("     , '拡張項目9' as ext_09 ");//19
            sb.Append("     , '拡張項目10' as ext_10 ");//20
            sb.Append("     , '一次下請_支店コード' as first_branch_code ");//21

            sb.Append(" UNION ALL ");
            sb.Append(" SELECT ");
            sb.Append("     '2' as record_type ");
            sb.Append("     , '' as working_history_item_id ");
            sb.Append("     , base.first_kyosai_keiyaku_code as first_kyosai_keiyaku_code ");
            sb.Append("     , base.first_corporate_number as first_corporate_number ");
            sb.Append("     , base.first_kyosai_keiyaku_name as first_kyosai_keiyaku_name ");
            sb.Append("     , base.kyosai_keiyaku_code as kyosai_keiyaku_code ");
            sb.Append("     , base.kyosai_worker_code as kyosai_worker_code ");
            sb.Append("     , base.last_name as last_name ");
            sb.Append("     , base.first_name as first_name ");
            // Each of the ext3, ext4 and ext5 subqueries is grouped by the same worker key as the
            // outer query, so each joins at most one row per base row. The sum is therefore not
            // multiplied by the joins.
            sb.Append("     , SUM(base.total_stamps) as total_stamps ");
            sb.Append("     , base.remarks as remarks ");
            sb.Append("     , base.extended_item_1 as ext_01 ");
            sb.Append("     , base.extended_item_2 as ext_02 ");
            // ext3 only exists when some row of the group has '0', so a single '0' anywhere makes
            // the merged flag '0'. For example, rows '1' and '0' give '0', and rows '1' and '1'
            // give '1'.
            sb.Append("     , CASE WHEN ext3.extended_item_3 = '0' THEN ext3.extended_item_3 ELSE '1' END as ext_03 ");
            // Comes from the row or rows with the smallest extended_item_8 for the worker. If
            // several rows share that smallest value, the grouping in ext4 keeps one of them.
            sb.Append("     , ext4.extended_item_4 as ext_04 ");
            // A '1' in any row of the group wins. Otherwise the value comes from the arbitrary
            // base row, so mixed non-'1' values in one group give no set result.
            sb.Append("     , CASE WHEN ext5.extended_item_5 = '1' THEN ext5.extended_item_5 ELSE base.extended_item_5 END as ext_05 ");
            sb.Append("     , base.extended_item_6 as ext_06 ");
            sb.Append("     , '' as ext_07 ");
            sb.Append("     , '' as ext_08 ");
            sb.Append("     , '' as ext_09 ");
            sb.Append("     , '' as ext_10 ");
            // Reads the value stored in extended_item_7 back as the first-tier branch code.
            sb.Append("     , base.extended_item_7 as first_branch_code ");
            sb.Append(" FROM ");
            sb.Append("     tw_working_history_report_statement as base ");
            sb.Append(" LEFT JOIN ");
            sb.Append("     ( SELECT ");
            sb.Append("         ext.extended_item_4 ");
            sb.Append("         , ext.first_kyosai_keiyaku_code ");
            sb.Append("         , ext.kyosai_keiyaku_code ");
            sb.Append("         , ext.kyosai_worker_code ");
            sb.Append("     FROM ");
            sb.Append("         tw_working_history_report_statement as ext ");
            sb.Append("     INNER JOIN ");
            sb.Append("         ( SELECT ");
            // Finds the smallest extended_item_8 per worker key. NULL values are ignored by MIN,
            // and a group whose values are all NULL has no match in the join below.
            sb.Append("             min(extended_item_8) as extended_item_8 ");
            sb.Append("             , first_kyosai_keiyaku_code ");
            sb.Append("             , kyosai_keiyaku_code ");
            sb.Append("             , kyosai_worker_code ");
            sb.Append("         FROM ");
            sb.Append("             tw_working_history_report_statement ");
            sb.Append("         GROUP BY ");
            sb.Append("             first_kyosai_keiyaku_code ");
            sb.Append("             , kyosai_keiyaku_code ");
            sb.Append("             , kyosai_worker_code ");
            sb.Append("         ) as min_construction ");
            sb.Append("         ON ext.first_kyosai_keiyaku_code = min_construction.first_kyosai_keiyaku_code ");
            sb.Append("         AND ext.kyosai_keiyaku_code = min_construction.kyosai_keiyaku_code ");
            sb.Append("         AND ext.kyosai_worker_code = min_construction.kyosai_worker_code ");
            sb.Append("         AND ext.extended_item_8 = min_construction.extended_item_8 ");
            sb.Append("         GROUP BY ");
            sb.Append("             ext.first_kyosai_keiyaku_code ");
            sb.Append("             , ext.kyosai_keiyaku_code ");
            sb.Append("             , ext.kyosai_worker_code ) as ext4 ");
            sb.Append("     ON base.first_kyosai_keiyaku_code = ext4.first_kyosai_keiyaku_code ");
            sb.Append("     AND base.kyosai_keiyaku_code = ext4.kyosai_keiyaku_code ");
            sb.Append("     AND base.kyosai_worker_code = ext4.kyosai_worker_code ");
            sb.Append(" LEFT JOIN ");
            sb.Append("     ( SELECT ");
            sb.Append("         extended_item_3 ");
            sb.Append("         , first_kyosai_keiyaku_code ");
            sb.Append("         , kyosai_keiyaku_code ");
            sb.Append("         , kyosai_worker_code ");
            sb.Append("     FROM ");
            sb.Append("         tw_working_history_report_statement ");
            sb.Append("     WHERE ");
            // Keeps only '0' rows and then groups them, so ext3 holds at most one row per worker
            // key and only for workers with at least one '0'.
            sb.Append("         extended_item_3 = '0' ");
            sb.Append("     GROUP BY ");
            sb.Append("         first_kyosai_keiyaku_code ");
            sb.Append("         , kyosai_keiyaku_code ");
            sb.Append("         , kyosai_worker_code ");
            sb.Append("     ) as ext3 ");
            sb.Append("     ON base.first_kyosai_keiyaku_code = ext3.first_kyosai_keiyaku_code ");
            sb.Append("     AND base.kyosai_keiyaku_code = ext3.kyosai_keiyaku_code ");
            sb.Append("     AND base.kyosai_worker_code = ext3.kyosai_worker_code ");
            sb.Append(" LEFT JOIN ");
            sb.Append("     ( SELECT ");
            sb.Append("         extended_item_5 ");
            sb.Append("         , first_kyosai_keiyaku_code ");
            sb.Append("         , kyosai_keiyaku_code ");
            sb.Append("         , kyosai_worker_code ");
            sb.Append("     FROM ");
            sb.Append("         tw_working_history_report_statement ");
            sb.Append("     WHERE ");
            // Same pattern as ext3: at most one row per worker key, present only when some row has
            // '1'.
            sb.Append("         extended_item_5 = '1' ");
            sb.Append("     GROUP BY ");
            sb.Append("         first_kyosai_keiyaku_code ");
            sb.Append("         , kyosai_keiyaku_code ");
            sb.Append("         , kyosai_worker_code ");
            sb.Append("     ) as ext5 ");
            sb.Append("     ON base.first_kyosai_keiyaku_code = ext5.first_kyosai_keiyaku_code ");
            sb.Append("     AND base.kyosai_keiyaku_code = ext5.kyosai_keiyaku_code ");
            sb.Append("     AND base.kyosai_worker_code = ext5.kyosai_worker_code ");
            // The group key leaves out first_branch_code, so lines that differ only in first-tier
            // branch are merged into one output line.
            sb.Append(" GROUP BY ");
            sb.Append("     base.first_kyosai_keiyaku_code ");
            sb.Append("     , base.kyosai_keiyaku_code ");
            sb.Append("     , base.kyosai_worker_code ");
            sb.Append(" HAVING ");
            // total_stamps here is the summed alias, so a worker whose merged stamps add up to
            // zero or less is dropped after summing.
            sb.Append("     total_stamps > 0 ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績明細出力時の技能者IDSQL取得処理
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchWorkerFromWorkingHistoryMonthly()
        {
            // Lists each distinct own contract, worker code and technician ID for one construction
            // and cutoff month, limited to lines with stamps above zero and input type '2' or '7'.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT DISTINCT ");
            sb.Append("     own_kyosai_keiyaku_code "); // 所属共済
            sb.Append("     , kyosai_worker_code "); // 技能者コード
            // COALESCE turns a NULL technician ID into '', so NULL and empty collapse into one
            // DISTINCT row. A worker with two different non-empty IDs still appears twice.
            sb.Append("     , COALESCE(technician_id, '') AS technician_id "); // 技能者ID
            sb.Append(" FROM ");
            sb.Append("     tr_working_history_monthly ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            sb.Append("     AND construction_code = @constructionCode ");
            sb.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sb.Append("     AND total_stamps > 0 ");
            sb.Append("     AND (input_type = '2' OR input_type = '7') ");

            return sb.ToString();
        }
    }
}
