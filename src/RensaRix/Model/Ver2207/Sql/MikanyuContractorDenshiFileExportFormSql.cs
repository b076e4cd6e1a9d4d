/*
 * Builds SQL text for the screen that exports electronic files about contractors, and each method
 * returns a new string from its own StringBuilder with no shared state. Two queries list candidate
 * constructions for selection. One checks the construction tree for other companies under a
 * first-tier company. Three produce export content as a label row joined by UNION ALL to data
 * rows, so a single query gives both the column titles and the values. The last looks up a
 * company's branch business name. Parameters are spelled in snake_case in some queries and
 * camelCase in others, so each binding must use its own query's spelling.
 */
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// 未納入事業者情報電子ファイル出力画面SQL群
    /// </summary>
    public class MikanyuContractorDenshiFileExportFormSql
    {

        /// <summary>
        /// 就労報告時工事取得SQL文を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchConstructionForWorkingReport()
        {
            // Lists the constructions that can be picked for a working report. The list is
            // narrowed by electronic application status, branch business, an overlapping period
            // and several fixed status values, and it also returns ready-made display columns.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     const.construction_code ");
            sb.Append("     , const.construction_name ");
            sb.Append("     , const.construction_name_alias ");
            sb.Append("     , const.cutoff_date ");
            sb.Append("     , const.registered_at ");
            sb.Append("     , const.construction_starting_date ");
            sb.Append("     , const.construction_completion_date ");
            sb.Append("     , const.report_type ");

            // 表示がメインなので、加工した値もここで返す
            sb.Append("     , CASE WHEN const.construction_name_alias <> '' THEN const.construction_name_alias ");
            // When the alias is NULL, the test NULL <> '' yields NULL rather than true, so the
            // ELSE branch is taken and the plain construction name is shown. Only an alias that is
            // neither NULL nor empty replaces the name.
            sb.Append("       ELSE const.construction_name END AS construction_name_disp ");
            // A stored '99' shows as 月末 and any other value gets 日 appended, so '20' becomes
            // '20日'. A NULL cutoff_date gives NULL, because concatenating with NULL yields NULL.
            sb.Append("     , CASE const.cutoff_date WHEN '99' THEN '月末' ELSE const.cutoff_date || '日' END AS cutoff_date_disp ");

            // Adds an empty column named selected, so each row carries that column with no value
            // set by the query.
            sb.Append("     , null AS selected ");
            sb.Append("     , const.multiple_construction_aggregation_status ");
            // Only '0' maps to 対象外; every other value, including NULL, falls to ELSE and shows
            // 代表工事. Rows with '2' never reach this point because the WHERE clause removes them.
            sb.Append("     , CASE const.multiple_construction_aggregation_status WHEN '0' THEN '対象外' ELSE '代表工事' END AS multiple_construction_aggregation_status_display ");

            sb.Append("     , const.kyosai_keiyaku_code ");
            sb.Append("     , const.branch_code ");
            // Uses application_construction_code when it holds text, and falls back to
            // construction_code when it is NULL or empty. The same expression appears in the other
            // queries that output a construction code.
            sb.Append("     , CASE ");
            sb.Append("           WHEN IFNULL(const.application_construction_code, '') = '' ");
            sb.Append("               THEN const.construction_code ");
            sb.Append("               ELSE const.application_construction_code ");
            sb.Append("     END AS application_construction_code ");
            sb.Append(" FROM ");
            sb.Append("     tm_construction as const ");
            // The join is LEFT, but the corporate_number test in the WHERE clause turns a missing
            // company row into an empty string and rejects it. In effect, only constructions that
            // have a matching company with a corporate number are returned.
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_company as company ");
            sb.Append("     ON const.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sb.Append("     AND const.branch_code = company.branch_code ");
            sb.Append(" WHERE ");
            sb.Append("     const.electronic_application_status = @electronic_application_status ");
            // The construction's start is compared to @construction_completion_date and its end to
            // @construction_starting_date. This is an overlap test: for a period from the 1st to
            // the 31st, a construction running from the 15th of the previous month to the 10th is
            // kept, because it starts before the period ends and ends after the period starts.
            sb.Append("     AND const.construction_starting_date <= @construction_completion_date ");
            sb.Append("     AND ( const.construction_completion_date >= @construction_starting_date ");
            // A NULL or empty completion date counts as still running, so such a construction
            // passes once its start is inside or before the period.
            sb.Append("         OR COALESCE(const.construction_completion_date, '') = '' ) ");
            sb.Append("     AND const.branch_business_code = @branch_business_code ");
            // If multiple_construction_aggregation_status is NULL, the != comparison yields NULL
            // and the row is dropped as well.
            sb.Append("     AND const.multiple_construction_aggregation_status != '2' ");
            sb.Append("     AND const.construction_status = '1' ");
            sb.Append("     AND const.prime_first_batch_csv_import_status = '2' ");
            sb.Append("     AND COALESCE(company.corporate_number, '') != '' ");
            // Results come oldest first by registration timestamp.
            sb.Append(" ORDER BY ");
            sb.Append("     const.registered_at ");

            return sb.ToString();
        }

        /// <summary>
        /// 工事情報取得SQL文を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchConstructionForConstructionInfo()
        {
            // Returns the same columns and filters as GetSqlSearchConstructionForWorkingReport,
            // except that there is no period test. Constructions of any date that meet the other
            // conditions are listed.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     const.construction_code ");
            sb.Append("     , const.construction_name ");
            sb.Append("     , const.construction_name_alias ");
            sb.Append("     , const.cutoff_date ");
            sb.Append("     , const.registered_at ");
            sb.Append("     , const.construction_starting_date ");
            sb.Append("     , const.construction_completion_date ");
            sb.Append("     , const.report_type ");

            // 表示がメインなので、加工した値もここで返す
            sb.Append("     , CASE WHEN const.construction_name_alias <> '' THEN const.construction_name_alias ");
            sb.Append("       ELSE const.construction_name END AS construction_name_disp ");
            sb.Append("     , CASE const.cutoff_date WHEN '99' THEN '月末' ELSE const.cutoff_date || '日' END AS cutoff_date_disp ");

            sb.Append("     , null AS selected ");
            sb.Append("     , const.multiple_construction_aggregation_status ");
            sb.Append("     , CASE const.multiple_construction_aggregation_status WHEN '0' THEN '対象外' ELSE '代表工事' END AS multiple_construction_aggregation_status_display ");
            sb.Append("     , const.kyosai_keiyaku_code ");
            sb.Append("     , const.branch_code ");
            sb.Append("     , CASE ");
            sb.Append("           WHEN IFNULL(const.application_construction_code, '') = '' ");
            sb.Append("               THEN const.construction_code ");
            sb.Append("               ELSE const.application_construction_code ");
            sb.Append("     END AS application_construction_code ");
            sb.Append(" FROM ");
            sb.Append("     tm_construction as const ");
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_company as company ");
            sb.Append("     ON const.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sb.Append("     AND const.branch_code = company.branch_code ");
            sb.Append(" WHERE ");
            sb.Append("     const.electronic_application_status = @electronic_application_status ");
            sb.Append("     AND const.branch_business_code = @branch_business_code ");
            sb.Append("     AND const.multiple_construction_aggregation_status != '2' ");
            sb.Append("     AND const.construction_status = '1' ");
            sb.Append("     AND const.prime_first_batch_csv_import_status = '2' ");
            sb.Append("     AND COALESCE(company.corporate_number, '') != '' ");
            sb.Append(" ORDER BY ");
            sb.Append("     const.registered_at ");

            return sb.ToString();
        }

        /// <summary>
        /// 一次下請け企業取得SQL文を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlFirstCompany()
        {
            // Finds tree rows for one construction whose first-tier company is the given pair,
            // leaving out the row where the company is that first-tier company itself. An empty
            // result means no other company sits under it in that construction's tree.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     first_kyosai_keiyaku_code ");
            sb.Append("     , first_branch_code ");
            sb.Append(" FROM ");
            sb.Append("     tr_construction_tree ");
            sb.Append(" WHERE ");
            // A row counts as another company when either code differs. For example, the same
            // kyosai_keiyaku_code with a different branch_code is kept. @firstKyosaiKeiyakuCode
            // and @firstBranchCode are each used twice and bound once.
            sb.Append("     (kyosai_keiyaku_code != @firstKyosaiKeiyakuCode ");
            sb.Append("     OR branch_code != @firstBranchCode) ");
            sb.Append("     AND construction_code = @constructionCode ");
            sb.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sb.Append("     AND first_branch_code = @firstBranchCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績明細ﾌｧｲﾙヘッダSQL文を取得します。
        /// </summary>
        /// <returns></returns>
        public static string GetSQLWorkingHistoryReportHeader()
        {
            // Produces the header part of the working history file: a row of Japanese column
            // titles followed by one data row per construction that matches the three-part key.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // The aliases are the same 21 names that GetSQLWorkingHistoryReportStatement uses, so
            // both queries yield rows of one shape. The titles and values match by position, not
            // by alias: for example, the title 報告日 sits in the column named kyosai_worker_code.
            sb.Append("     'レコード区分' as record_type ");
            sb.Append("     , 'ファイルID' as working_history_item_id ");
            sb.Append("     , '掛金拠出_共済契約者番号' as first_kyosai_keiyaku_code ");
            sb.Append("     , '掛金拠出_支店事業コード' as first_corporate_number ");
            sb.Append("     , '工事コード' as first_kyosai_keiyaku_name ");
            sb.Append("     , '現場コード' as kyosai_keiyaku_code ");
            sb.Append("     , '報告日' as kyosai_worker_code ");
            sb.Append("     , '報告期間_開始' as last_name ");
            sb.Append("     , '報告期間_終了' as first_name ");
            sb.Append("     , '作成日時' as total_stamps ");
            sb.Append("     , 'ファイルバージョン' as remarks ");
            sb.Append("     , '掛金拠出者事業者ID' as ext_01 ");
            sb.Append("     , '掛金拠出者事務受託フラグ' as ext_02 ");
            sb.Append("     , '拡張項目3' as ext_03 ");
            sb.Append("     , '拡張項目4' as ext_04 ");
            sb.Append("     , '拡張項目5' as ext_05 ");
            sb.Append("     , '拡張項目6' as ext_06 ");
            sb.Append("     , '拡張項目7' as ext_07 ");
            sb.Append("     , '拡張項目8' as ext_08 ");
            sb.Append("     , '拡張項目9' as ext_09 ");
            sb.Append("     , '拡張項目10' as ext_10 ");
            // UNION ALL keeps the title row and the data row as they are, with no duplicate
            // removal. Column names come from the first SELECT.
            sb.Append(" UNION ALL ");
            sb.Append(" SELECT ");
            // Record type '1' marks the header data row. File id, reporting date, period start and
            // end, and creation time are all passed in as parameters, not read from tables.
            sb.Append("     '1' ");
            sb.Append("     , @FileId ");
            sb.Append("     , company.kyosai_keiyaku_code ");
            sb.Append("     , const.branch_business_code ");
            sb.Append("     , CASE ");
            sb.Append("           WHEN IFNULL(const.application_construction_code, '') = '' ");
            sb.Append("               THEN const.construction_code ");
            sb.Append("               ELSE const.application_construction_code ");
            sb.Append("     END AS construction_code ");
            sb.Append("     , const.site_id ");
            sb.Append("     , @ReportingDate ");
            sb.Append("     , @ReportStartDate ");
            sb.Append("     , @ReportEndDate ");
            sb.Append("     , @CreatedAt ");
            // The file version comes from the tm_system_setting row for SYSTEM, VERSION and
            // DENSHI_SHUUROU_FILE. If that row is absent, the LEFT JOIN leaves this column NULL.
            sb.Append("     , system.value ");
            sb.Append("     , company.ccus_company_id ");
            // These nine empty strings fill ext_02 to ext_10, keeping the row at 21 columns to
            // match the title row.
            sb.Append("     , '' ");
            sb.Append("     , '' ");
            sb.Append("     , '' ");
            sb.Append("     , '' ");
            sb.Append("     , '' ");
            sb.Append("     , '' ");
            sb.Append("     , '' ");
            sb.Append("     , '' ");
            sb.Append("     , '' ");
            sb.Append(" FROM ");
            sb.Append("     tm_construction as const ");
            // The company is joined on the @first_kyosai_keiyaku_code and @first_branch_code
            // parameters, not on construction columns. Its codes therefore describe the first-tier
            // company passed in, and a missing company leaves those columns NULL without dropping
            // the row.
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_company as company ");
            sb.Append("         ON company.kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sb.Append("         AND company.branch_code = @first_branch_code ");
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_system_setting as system ");
            sb.Append("         ON system.user_name = 'SYSTEM' ");
            sb.Append("         AND system.category_code = 'VERSION' ");
            sb.Append("         AND system.system_code = 'DENSHI_SHUUROU_FILE' ");
            sb.Append(" WHERE ");
            sb.Append("     const.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sb.Append("     AND const.branch_code = @branch_code ");
            sb.Append("     AND const.construction_code = @construction_code ; ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労実績明細ﾌｧｲﾙ入力実績完了一覧SQL文を取得します。
        /// </summary>
        /// <returns></returns>
        public static string GetSQLWorkingHistoryReportStatement()
        {
            // Produces the detail part of the working history file: the same 21 titled columns,
            // then one row per worker monthly record of the construction for the given month
            // cutoff.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     'レコード区分' as record_type ");
            sb.Append("     , '就労実績明細ID' as working_history_item_id ");
            sb.Append("     , '一次下請_共済契約者番号' as first_kyosai_keiyaku_code ");
            sb.Append("     , '一次下請_法人コード' as first_corporate_number ");
            sb.Append("     , '一次下請_共済契約者名' as first_kyosai_keiyaku_name ");
            sb.Append("     , '所属_共済契約者番号' as kyosai_keiyaku_code ");
            sb.Append("     , '被共済者番号' as kyosai_worker_code ");
            sb.Append("     , '被共済者氏名（セイ）' as last_name ");
            sb.Append("     , '被共済者氏名（メイ）' as first_name ");
            sb.Append("     , '就労日数' as total_stamps ");
            sb.Append("     , '備考' as remarks ");
            sb.Append("     , '一次下請事業者ID' as ext_01 ");
            sb.Append("     , '所属事業者ID' as ext_02 ");
            sb.Append("     , '所属事業者事務受託フラグ' as ext_03 ");
            sb.Append("     , '技能者ID' as ext_04 ");
            sb.Append("     , 'CCUS取得フラグ' as ext_05 ");
            sb.Append("     , '所属事業者共済契約者名' as ext_06 ");
            sb.Append("     , '拡張項目7' as ext_07 ");
            sb.Append("     , '拡張項目8' as ext_08 ");
            sb.Append("     , '拡張項目9' as ext_09 ");
            sb.Append("     , '拡張項目10' as ext_10 ");
            sb.Append(" UNION ALL ");
            sb.Append(" SELECT ");
            // Record type '2' marks detail rows, and the detail id column is left empty.
            sb.Append("     '2' ");
            sb.Append("     , '' ");
            sb.Append("     , monthly.own_kyosai_keiyaku_code ");
            sb.Append("     , own_company.corporate_number ");
            sb.Append("     , own_company.kyosai_keiyaku_name ");
            sb.Append("     , monthly.own_kyosai_keiyaku_code ");
            sb.Append("     , monthly.kyosai_worker_code ");
            // The name from tm_worker is preferred. When there is no worker row, or its name is
            // NULL, the name stored on the monthly record is used instead.
            sb.Append("     , CASE WHEN worker.last_name is null THEN monthly.last_name ELSE worker.last_name END as last_name");
            sb.Append("     , CASE WHEN worker.first_name is null THEN monthly.first_name ELSE worker.first_name END as first_name");
            sb.Append("     , monthly.total_stamps ");
            // Remarks come only from tm_worker, so this column is NULL when the worker row is
            // missing.
            sb.Append("     , worker.remarks ");
            sb.Append("     , own_company.ccus_company_id as ext_01 ");
            sb.Append("     , own_company.ccus_company_id as ext_02 ");
            // ext_03 is '0' when the monthly row's company and branch equal its own company and
            // branch, and '1' otherwise, including when either side is NULL.
            sb.Append("     , CASE WHEN monthly.kyosai_keiyaku_code = monthly.own_kyosai_keiyaku_code AND monthly.branch_code = monthly.own_branch_code THEN '0' ELSE '1' END as ext_03 ");
            // The technician id is written only for input_type '2' or '7'; any other type, or
            // NULL, gives an empty string.
            sb.Append("      , CASE WHEN monthly.input_type = '2' OR monthly.input_type = '7' THEN monthly.technician_id ELSE '' END as ext_04 ");
            // ext_05 is '1' only for input_type '2'.
            sb.Append("     , CASE WHEN monthly.input_type = '2' THEN '1' ELSE '0' END as ext_05 ");
            sb.Append("     , own_company.kyosai_keiyaku_name as ext_06 ");
            sb.Append("     , '' ");
            sb.Append("     , '' ");
            sb.Append("     , '' ");
            sb.Append("     , '' ");
            sb.Append(" FROM ");
            // The parentheses group the joins left to right: the construction is joined to its
            // monthly records, then to each worker, then to the worker's own company.
            sb.Append(" ( ( tm_construction const ");
            sb.Append(" LEFT JOIN ");
            sb.Append("     tr_working_history_monthly as monthly ");
            sb.Append("         ON const.kyosai_keiyaku_code = monthly.kyosai_keiyaku_code ");
            sb.Append("         AND const.branch_code = monthly.branch_code ");
            sb.Append("         AND const.construction_code = monthly.construction_code ");
            sb.Append(" ) LEFT JOIN ");
            sb.Append("       tm_worker as worker ");
            sb.Append("           ON monthly.own_kyosai_keiyaku_code = worker.kyosai_keiyaku_code ");
            sb.Append("           AND monthly.kyosai_worker_code = worker.kyosai_worker_code ");
            sb.Append(" ) LEFT JOIN ");
            sb.Append("       tm_company as own_company ");
            sb.Append("           ON monthly.own_kyosai_keiyaku_code = own_company.kyosai_keiyaku_code ");
            sb.Append("           AND monthly.own_branch_code = own_company.branch_code ");
            sb.Append(" WHERE ");
            sb.Append("     const.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sb.Append("     AND const.branch_code = @branch_code ");
            sb.Append("     AND const.construction_code = @construction_code ");
            // These conditions on monthly columns reject rows where the LEFT JOIN found no monthly
            // record. In effect, only constructions with monthly records for that cutoff produce
            // detail rows.
            sb.Append("     AND monthly.working_year_month_cutoff_date = @working_year_month_cutoff_date ");
            // Rows whose total_stamps is zero or NULL are left out, so workers with no counted
            // days do not appear.
            sb.Append("     AND monthly.total_stamps > 0 ");

            return sb.ToString();
        }

        /// <summary>
        /// 工事情報ﾌｧｲﾙSQL文を取得します。
        /// </summary>
        /// <returns></returns>
        public static string GetSQLConstructionInfo()
        {
            // Produces the construction information file as a title row plus data rows with 26
            // columns each. Values are output raw, so a cutoff_date of '99' stays '99' here rather
            // than becoming 月末.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     '共済契約者番号' as kyosai_keiyaku_code ");
            sb.Append("     , '支店事業コード' as branch_business_code ");
            sb.Append("     , '工事コード' as construction_code ");
            sb.Append("     , '共済契約者名' as kyosai_keiyaku_name ");
            sb.Append("     , '工事名' as construction_name ");
            sb.Append("     , 'データ区分' as data_type ");
            sb.Append("     , '報告方式' as report_type ");
            sb.Append("     , '事業コード' as business_code ");
            sb.Append("     , '発注者名' as owner_name ");
            sb.Append("     , '受注者名' as contractor_name ");
            sb.Append("     , '受注者種別' as contractor_type ");
            sb.Append("     , '工事開始日' as construction_starting_date ");
            sb.Append("     , '工事完了日' as construction_completion_date ");
            sb.Append("     , '締日' as cutoff_date ");
            sb.Append("     , '締日月区分' as cutoff_date_month_type ");
            sb.Append("     , '工事名略称' as construction_name_alias ");
            sb.Append("     , '工事会社名別名' as company_name_alias ");
            sb.Append("     , '郵便番号' as post_code ");
            sb.Append("     , '都道府県' as prefecture ");
            sb.Append("     , '住所1' as address_1 ");
            sb.Append("     , '住所2' as address_2 ");
            sb.Append("     , '住所3' as address_3 ");
            sb.Append("     , '電話番号' as tel ");
            sb.Append("     , '現場コード' as site_id ");
            sb.Append("     , 'JV名' as jv_name ");
            sb.Append("     , '公共／民間区分' as construction_status ");
            sb.Append(" UNION ALL ");
            sb.Append(" SELECT ");
            sb.Append("     company.kyosai_keiyaku_code ");
            sb.Append("     , const.branch_business_code ");
            sb.Append("     , CASE ");
            sb.Append("           WHEN IFNULL(const.application_construction_code, '') = '' ");
            sb.Append("               THEN const.construction_code ");
            sb.Append("               ELSE const.application_construction_code ");
            sb.Append("     END AS construction_code ");
            sb.Append("     , company.kyosai_keiyaku_name ");
            sb.Append("     , const.construction_name ");
            sb.Append("     , const.data_type ");
            sb.Append("     , const.report_type ");
            // The column titled 事業コード is filled from the company's ccus_company_id, because titles
            // and values line up by position.
            sb.Append("     , company.ccus_company_id ");
            sb.Append("     , const.owner_name ");
            sb.Append("     , const.contractor_name ");
            sb.Append("     , const.contractor_type ");
            sb.Append("     , const.construction_starting_date ");
            sb.Append("     , const.construction_completion_date ");
            sb.Append("     , const.cutoff_date ");
            sb.Append("     , const.cutoff_date_month_type ");
            sb.Append("     , const.construction_name_alias ");
            sb.Append("     , const.company_name_alias ");
            sb.Append("     , const.post_code ");
            sb.Append("     , const.prefecture ");
            sb.Append("     , const.address_1 ");
            sb.Append("     , const.address_2 ");
            sb.Append("     , const.address_3 ");
            sb.Append("     , const.tel ");
            sb.Append("     , const.site_id ");
            sb.Append("     , const.jv_name ");
            sb.Append("     , const.construction_status ");
            sb.Append(" FROM ");
            sb.Append("     tm_construction as const ");
            // As in the header query, the company comes from the first-tier parameters, and the
            // construction comes from the three-part key.
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_company as company ");
            sb.Append("         ON company.kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sb.Append("         AND company.branch_code = @first_branch_code ");
            sb.Append(" WHERE ");
            sb.Append("     const.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sb.Append("     AND const.branch_code = @branch_code ");
            sb.Append("     AND const.construction_code = @construction_code ");

            return sb.ToString();
        }

        /// <summary>
        /// 支店事業コード名称マスタ取得SQL文を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchBranchBusiness()
        {
            // Returns the branch business code of one company, identified by kyosai_keiyaku_code
            // and branch_code, together with its name from tm_branch_business.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     company.branch_business_code ");
            sb.Append("     , branch.branch_business_name ");
            sb.Append(" FROM ");
            sb.Append("     tm_company as company ");
            // The name is matched on kyosai_keiyaku_code and branch_business_code. When no master
            // row exists, the LEFT JOIN still returns the code, with a NULL name.
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_branch_business as branch ");
            sb.Append("         ON company.kyosai_keiyaku_code = branch.kyosai_keiyaku_code ");
            sb.Append("         AND company.branch_business_code = branch.branch_business_code ");
            sb.Append(" WHERE ");
            sb.Append("    company.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND company.branch_code = @branchCode ");

            return sb.ToString();
        }
    }
}
