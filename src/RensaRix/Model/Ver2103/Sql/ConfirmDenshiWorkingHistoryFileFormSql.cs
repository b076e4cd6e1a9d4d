/*
 * Builds the SQL text used when confirming electronic working-history files. Every method is
 * static, takes no arguments and only returns a new string; none of them runs anything against the
 * database. Two work tables are involved: tw_working_history_report_header and
 * tw_working_history_report_statement. There are statements to empty them and parameterized
 * INSERTs to fill them, and the reads only see what those inserts stored. The remaining queries
 * read the file-version setting and the tm_company and tm_construction masters, either joined to
 * the work tables or listed on their own.
 */
using System.Text;

namespace RensaRix.Model.Ver2103.Sql
{
    /// <summary>
    /// 電子就労履歴確認フォーム用SQLクラスです。
    /// </summary>
    public class ConfirmDenshiWorkingHistoryFileFormSql
    {
        /// <summary>
        /// 就労履歴システム退避の削除文を取得します。
        /// </summary>
        /// <returns>就労履歴システム退避の削除文</returns>
        public static string GetSQLDeleteWorkingHistoryReportHeader()
        {
            // Every fragment starts with a space, so the joined text keeps keywords and
            // identifiers apart without any separator logic; any new fragment needs the same
            // leading space.
            StringBuilder sql = new StringBuilder();

            // There is no WHERE clause, so running this removes every header row, whatever its
            // file_id, not just the rows of one file.
            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tw_working_history_report_header ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労履歴システム退避明細の削除文を取得します。
        /// </summary>
        /// <returns>就労履歴システム退避明細の削除文</returns>
        public static string GetSQLDeleteWorkingHistoryReportStatement()
        {
            StringBuilder sql = new StringBuilder();

            // This also has no WHERE clause and empties the whole statement table. The detail
            // query joins this table to the header table on file_id and class_seq, so clearing
            // only one of the two can leave rows that still match.
            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tw_working_history_report_statement ");

            return sql.ToString();
        }

        /// <summary>
        /// 電子就労履歴情報ファイルのバージョン取得SQLを取得します。
        /// </summary>
        /// <returns>電子就労履歴情報ファイルのバージョン取得SQL</returns>
        public static string GetSQLSelectVersionOfDenshiShuurouFile()
        {
            StringBuilder sql = new StringBuilder();

            // Only the value column is returned. The result holds zero rows when no setting
            // matches and more than one row if several share these three keys.
            sql.Append(" SELECT ");
            sql.Append("    value ");
            sql.Append(" FROM ");
            sql.Append("    tm_system_setting system ");
            sql.Append(" WHERE ");
            // All three filters are fixed literals, so this query takes no parameters.
            sql.Append("    system.user_name = 'SYSTEM' ");
            sql.Append("    AND system.category_code = 'VERSION' ");
            sql.Append("    AND system.system_code = 'DENSHI_SHUUROU_FILE' ");

            return sql.ToString();
        }

        /// <summary>
        /// 電子就労履歴報告ファイル情報明細退避へのINSERT文を取得します。
        /// </summary>
        /// <returns>電子就労履歴報告ファイル情報明細退避へのINSERT文</returns>
        public static string GetSQLInsertWorkingHistoryReportHeader()
        {
            StringBuilder sql = new StringBuilder();

            // The 25 columns listed here pair by position with the 25 named parameters below.
            // Adding or removing a column means changing both lists at the same position. The
            // caller must supply every parameter under exactly these Pascal-case names.
            sql.Append(" INSERT ");
            sql.Append(" INTO tw_working_history_report_header( ");
            sql.Append("    file_id ");
            sql.Append("    , class_seq ");
            sql.Append("    , record_type ");
            sql.Append("    , kyosai_keiyaku_code ");
            sql.Append("    , branch_business_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , site_id ");
            sql.Append("    , report_date ");
            sql.Append("    , reference_starting_date ");
            sql.Append("    , reference_completion_date ");
            sql.Append("    , create_date ");
            sql.Append("    , file_version ");
            sql.Append("    , extended_item_1 ");
            sql.Append("    , extended_item_2 ");
            sql.Append("    , extended_item_3 ");
            sql.Append("    , extended_item_4 ");
            sql.Append("    , extended_item_5 ");
            sql.Append("    , extended_item_6 ");
            sql.Append("    , extended_item_7 ");
            sql.Append("    , extended_item_8 ");
            sql.Append("    , extended_item_9 ");
            sql.Append("    , extended_item_10 ");
            sql.Append("    , class_code ");
            sql.Append("    , message_id ");
            sql.Append("    , message ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            // file_id and class_seq are the two columns the detail query uses to join statement
            // rows to this header row.
            sql.Append("    @FileId ");
            sql.Append("    , @ClassSeq ");
            sql.Append("    , @RecordType ");
            sql.Append("    , @KyosaiKeiyakuCode ");
            sql.Append("    , @BranchBusinessCode ");
            sql.Append("    , @ConstructionCode ");
            sql.Append("    , @SiteId ");
            sql.Append("    , @ReportDate ");
            sql.Append("    , @ReferenceStartingDate ");
            sql.Append("    , @ReferenceCompletionDate ");
            sql.Append("    , @CreateDate ");
            sql.Append("    , @FileVersion ");
            // The ten extended_item columns map one to one onto ExtendedItem_1 to ExtendedItem_10,
            // with the underscore kept in the parameter name.
            sql.Append("    , @ExtendedItem_1 ");
            sql.Append("    , @ExtendedItem_2 ");
            sql.Append("    , @ExtendedItem_3 ");
            sql.Append("    , @ExtendedItem_4 ");
            sql.Append("    , @ExtendedItem_5 ");
            sql.Append("    , @ExtendedItem_6 ");
            sql.Append("    , @ExtendedItem_7 ");
            sql.Append("    , @ExtendedItem_8 ");
            sql.Append("    , @ExtendedItem_9 ");
            sql.Append("    , @ExtendedItem_10 ");
            sql.Append("    , @ClassCode ");
            sql.Append("    , @MessageId ");
            sql.Append("    , @Message ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 電子就労履歴報告ファイル明細情報明細退避へのINSERT文を取得します。
        /// </summary>
        /// <returns>電子就労履歴報告ファイル明細情報明細退避へのINSERT文</returns>
        public static string GetSQLInsertWorkingHistoryReportStatement()
        {
            StringBuilder sql = new StringBuilder();

            // This is the same pattern as the header insert but with 26 columns and 26 parameters,
            // paired by position.
            sql.Append(" INSERT ");
            sql.Append(" INTO tw_working_history_report_statement( ");
            sql.Append("    file_id ");
            sql.Append("    , working_history_item_id ");
            sql.Append("    , class_seq ");
            sql.Append("    , record_type ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_corporate_number ");
            sql.Append("    , first_kyosai_keiyaku_name ");
            sql.Append("    , kyosai_keiyaku_code ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");
            sql.Append("    , total_stamps ");
            sql.Append("    , remarks ");
            sql.Append("    , extended_item_1 ");
            sql.Append("    , extended_item_2 ");
            sql.Append("    , extended_item_3 ");
            sql.Append("    , extended_item_4 ");
            sql.Append("    , extended_item_5 ");
            sql.Append("    , extended_item_6 ");
            sql.Append("    , extended_item_7 ");
            sql.Append("    , extended_item_8 ");
            sql.Append("    , extended_item_9 ");
            sql.Append("    , extended_item_10 ");
            sql.Append("    , class_code ");
            sql.Append("    , message_id ");
            sql.Append("    , message ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            // file_id and class_seq must match an existing header row for this statement to be
            // counted in the detail query, because that query uses an INNER JOIN.
            sql.Append("    @FileId ");
            sql.Append("    , @WorkingHistoryItemId ");
            sql.Append("    , @ClassSeq ");
            sql.Append("    , @RecordType ");
            sql.Append("    , @FirstKyosaiKeiyakuCode ");
            sql.Append("    , @FirstCorporateNumber ");
            sql.Append("    , @FirstKyosaiKeiyakuName ");
            sql.Append("    , @KyosaiKeiyakuCode ");
            sql.Append("    , @KyosaiWorkerCode ");
            sql.Append("    , @LastName ");
            sql.Append("    , @FirstName ");
            // total_stamps is the value the detail query adds up into Nissu.
            sql.Append("    , @TotalStamps ");
            sql.Append("    , @Remarks ");
            sql.Append("    , @ExtendedItem_1 ");
            sql.Append("    , @ExtendedItem_2 ");
            sql.Append("    , @ExtendedItem_3 ");
            sql.Append("    , @ExtendedItem_4 ");
            sql.Append("    , @ExtendedItem_5 ");
            sql.Append("    , @ExtendedItem_6 ");
            sql.Append("    , @ExtendedItem_7 ");
            sql.Append("    , @ExtendedItem_8 ");
            sql.Append("    , @ExtendedItem_9 ");
            sql.Append("    , @ExtendedItem_10 ");
            sql.Append("    , @ClassCode ");
            sql.Append("    , @MessageId ");
            sql.Append("    , @Message ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// ディレクトリ情報ファイル明細退避 1行目を取得するSQLを取得する
        /// </summary>
        /// <returns>ディレクトリ退避 1行目を取得するSQL</returns>
        public static string GetSqlSelectHeaderOne()
        {
            StringBuilder sql = new StringBuilder();

            // All header columns are returned for rows whose class_seq is 1. The filter does not
            // limit file_id, so if the table holds several files, one row per file can come back.
            sql.Append(" SELECT ");
            sql.Append("    * ");
            sql.Append(" FROM ");
            sql.Append("    tw_working_history_report_header ");
            sql.Append(" WHERE ");
            sql.Append("    class_seq = 1 ");

            return sql.ToString();
        }

        /// <summary>
        /// 明細情報DTを取得するSQLを取得する
        /// </summary>
        /// <returns>明細情報DTを取得するSQL</returns>
        public static string GetSqlSelectDetailDt()
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            // An empty literal is returned under the report_date name instead of the header's own
            // report_date, so the column exists in the result but is always blank.
            sql.Append("    '' AS report_date ");
            // Ninzu and Nissu come from the grouped subquery aliased base below. They are not
            // stored columns.
            sql.Append("    , base.Ninzu ");
            sql.Append("    , base.Nissu ");
            sql.Append("    , base.kyosai_keiyaku_code ");
            sql.Append("    , base.branch_business_code ");
            sql.Append("    , cmpny.kyosai_keiyaku_name ");
            sql.Append("    , base.site_id ");
            sql.Append("    , base.construction_code ");
            sql.Append("    , cnstruct.construction_name ");
            sql.Append("    , cnstruct.jv_name ");
            sql.Append("    , base.reference_starting_date ");
            sql.Append("    , base.reference_completion_date ");
            sql.Append(" FROM ");
            sql.Append("    ( ");
            // Header rows are grouped by the six selected header columns. Each header is joined to
            // its statement rows on file_id and class_seq. Example: one group with three statement
            // rows whose total_stamps are 5, 10 and 2 gives Ninzu 3 and Nissu 17. Headers with no
            // statement rows drop out because of the INNER JOIN. Two headers with the same six
            // values merge into one group.
            sql.Append("        SELECT ");
            sql.Append("            head.kyosai_keiyaku_code ");
            sql.Append("            , head.branch_business_code ");
            sql.Append("            , head.site_id ");
            sql.Append("            , head.construction_code ");
            sql.Append("            , head.reference_starting_date ");
            sql.Append("            , head.reference_completion_date ");
            sql.Append("            , count(*) AS Ninzu ");
            // SUM skips NULL total_stamps. If every value in a group is NULL, Nissu is NULL rather
            // than 0.
            sql.Append("            , sum(detail.total_stamps) AS Nissu ");
            sql.Append("        FROM ");
            sql.Append("            tw_working_history_report_header head ");
            sql.Append("            INNER JOIN tw_working_history_report_statement detail ");
            sql.Append("                ON head.file_id = detail.file_id ");
            sql.Append("                AND head.class_seq = detail.class_seq ");
            sql.Append("        GROUP BY ");
            sql.Append("            head.kyosai_keiyaku_code ");
            sql.Append("            , head.branch_business_code ");
            sql.Append("            , head.site_id ");
            sql.Append("            , head.construction_code ");
            sql.Append("            , head.reference_starting_date ");
            sql.Append("            , head.reference_completion_date ");
            sql.Append("    ) base ");

            // For each pair of kyosai_keiyaku_code and branch_business_code, the smallest
            // branch_code is chosen and then joined back to tm_company to read that branch's name.
            // Example: branches 002 and 001 under the same pair give the name stored for 001.
            // Because this is a LEFT JOIN, base rows with no company keep NULL in
            // kyosai_keiyaku_name.
            sql.Append("    LEFT JOIN ( ");
            sql.Append("        SELECT ");
            sql.Append("            company.kyosai_keiyaku_code ");
            sql.Append("            , company.branch_code ");
            sql.Append("            , company.branch_business_code ");
            sql.Append("            , company.kyosai_keiyaku_name ");
            sql.Append("        FROM ");
            sql.Append("            ( ");
            sql.Append("                SELECT ");
            sql.Append("                    tm_company.kyosai_keiyaku_code ");
            sql.Append("                    , Min(tm_company.branch_code) AS branch_code ");
            sql.Append("                    , tm_company.branch_business_code ");
            sql.Append("                FROM ");
            sql.Append("                    tm_company ");
            sql.Append("                GROUP BY ");
            sql.Append("                    tm_company.kyosai_keiyaku_code ");
            sql.Append("                    , tm_company.branch_business_code ");
            sql.Append("            ) base ");
            sql.Append("            LEFT JOIN tm_company company ");
            sql.Append("                ON base.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sql.Append("                AND base.branch_code = company.branch_code ");
            sql.Append("                AND base.branch_business_code = company.branch_business_code ");
            sql.Append("    ) cmpny ");
            // The match uses only kyosai_keiyaku_code and branch_business_code, which are the same
            // two columns the inner grouping used. That grouping leaves one chosen branch per
            // pair.
            sql.Append("        ON base.kyosai_keiyaku_code = cmpny.kyosai_keiyaku_code ");
            sql.Append("        AND base.branch_business_code = cmpny.branch_business_code ");

            // The smallest branch_code is chosen for each combination of kyosai_keiyaku_code,
            // branch_business_code and construction_code. The query then joins back to
            // tm_construction on all four columns to read construction_name and jv_name for that
            // branch.
            sql.Append("    LEFT JOIN ( ");
            sql.Append("        SELECT ");
            sql.Append("            cnst.kyosai_keiyaku_code ");
            sql.Append("            , cnst.branch_code ");
            sql.Append("            , cnst.construction_code ");
            sql.Append("            , cnst.branch_business_code ");
            sql.Append("            , cnst.construction_name ");
            sql.Append("            , cnst.jv_name ");
            sql.Append("            , cnst.application_construction_code ");
            sql.Append("        FROM ");
            sql.Append("            ( ");
            sql.Append("                SELECT ");
            sql.Append("                    tm_construction.kyosai_keiyaku_code ");
            sql.Append("                    , Min(tm_construction.branch_code) AS branch_code ");
            sql.Append("                    , tm_construction.branch_business_code ");
            sql.Append("                    , tm_construction.construction_code ");
            sql.Append("                    , tm_construction.application_construction_code ");
            sql.Append("                FROM ");
            sql.Append("                    tm_construction ");
            sql.Append("                GROUP BY ");
            sql.Append("                    tm_construction.kyosai_keiyaku_code ");
            sql.Append("                    , tm_construction.branch_business_code ");
            sql.Append("                    , tm_construction.construction_code ");
            sql.Append("            ) base ");
            sql.Append("            LEFT JOIN tm_construction cnst ");
            sql.Append("                ON base.kyosai_keiyaku_code = cnst.kyosai_keiyaku_code ");
            sql.Append("                AND base.branch_code = cnst.branch_code ");
            sql.Append("                AND base.branch_business_code = cnst.branch_business_code ");
            sql.Append("                AND base.construction_code = cnst.construction_code ");
            sql.Append("    ) cnstruct ");
            // The construction is matched through the branch_code chosen on the company side, not
            // a value from base. When the company join found nothing, cmpny.branch_code is NULL,
            // so construction_name and jv_name are NULL too.
            sql.Append("        ON cmpny.kyosai_keiyaku_code = cnstruct.kyosai_keiyaku_code ");
            sql.Append("        AND cmpny.branch_code = cnstruct.branch_code ");
            // A base construction_code can match either a construction_code or an
            // application_construction_code. When it matches more than one cnstruct row, the base
            // row appears once per match.
            sql.Append("        AND (base.construction_code = cnstruct.construction_code ");
            sql.Append("        OR base.construction_code = cnstruct.application_construction_code) ");

            // The statement has no ORDER BY, so the row order is whatever the database returns.
            return sql.ToString();
        }

        /// <summary>
        /// 総括情報DT 会社コード一覧を取得するSQLを取得する
        /// </summary>
        /// <returns>会社コード一覧を取得するSQL</returns>
        public static string GetSqlCompanyList()
        {
            StringBuilder sql = new StringBuilder();

            // Every tm_company row is returned, with no filter, sorted by kyosai_keiyaku_code and
            // then branch_code.
            sql.Append(" SELECT ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , corporate_number ");
            sql.Append("    , data_type ");
            sql.Append("    , company_type ");
            sql.Append("    , kyosai_keiyaku_name ");
            sql.Append("    , company_name_alias ");
            sql.Append("    , branch_business_code ");
            sql.Append("    , ccus_company_id ");
            sql.Append(" FROM ");
            sql.Append("    tm_company ");
            sql.Append(" ORDER BY ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");

            return sql.ToString();
        }

        /// <summary>
        /// 総括情報DT 工事コード一覧を取得するSQLを取得する
        /// </summary>
        /// <returns>工事コード一覧を取得するSQL</returns>
        public static string GetSqlConstructionList()
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            // Here commas come at the end of each fragment, unlike the leading commas elsewhere in
            // this class. The last column has no comma, so removing it means also removing the
            // comma on the line before.
            sql.Append("   construction.kyosai_keiyaku_code, ");
            sql.Append("   construction.branch_code, ");
            sql.Append("   company.kyosai_keiyaku_name, ");
            sql.Append("   construction.construction_code, ");
            sql.Append("   construction.construction_name, ");
            sql.Append("   construction.construction_name_alias, ");
            sql.Append("   construction.business_code, ");
            sql.Append("   company.branch_business_code, ");
            sql.Append("   construction.owner_name, ");
            sql.Append("   construction.contractor_name, ");
            sql.Append("   construction.contractor_type, ");
            sql.Append("   construction.report_type, ");
            sql.Append("   construction.construction_starting_date, ");
            sql.Append("   construction.construction_completion_date, ");
            sql.Append("   construction.cutoff_date, ");
            sql.Append("   construction.record_status, ");
            sql.Append("   construction.construction_status, ");
            sql.Append("   construction.electronic_application_status, ");
            sql.Append("   construction.site_id, ");
            sql.Append("   construction.jv_name, ");
            sql.Append("   construction.additional_text_01, ");
            sql.Append("   construction.additional_text_02, ");
            sql.Append("   construction.additional_text_03, ");
            sql.Append("   company.company_name_alias, ");
            // tm_company and tm_construction both have a company_name_alias column. The
            // construction one is renamed so that both can appear in the same result.
            sql.Append("   construction.company_name_alias as construction_company_name_alias, ");
            sql.Append("   construction.post_code, ");
            sql.Append("   construction.prefecture, ");
            sql.Append("   construction.address_1, ");
            sql.Append("   construction.address_2, ");
            sql.Append("   construction.address_3, ");
            sql.Append("   construction.tel, ");
            sql.Append("   construction.fax, ");
            sql.Append("   construction.contact_mail_address, ");
            sql.Append("   construction.contact_department, ");
            sql.Append("   construction.contact_position, ");
            sql.Append("   construction.contact_person_name, ");
            // branch_business_code from company is selected a second time under this alias, so
            // both result columns hold the same value.
            sql.Append("   company.branch_business_code as branch_business_code_OF_COMPANY, ");
            sql.Append("   construction.jv_status, ");
            sql.Append("   construction.site_id_sub_number ");
            sql.Append(" FROM tm_construction AS construction ");
            // This is an outer join, so construction rows without a matching company row on both
            // kyosai_keiyaku_code and branch_code are kept, with NULL in the company columns.
            sql.Append("   LEFT OUTER JOIN tm_company AS company ON construction.kyosai_keiyaku_code = company.kyosai_keiyaku_code AND construction.branch_code = company.branch_code ");
            // These parameter names are lower camel case, unlike the insert parameters. The
            // fragment has no trailing space, so the next fragment's leading spaces are what keep
            // the tokens apart.
            sql.Append(" WHERE construction.kyosai_keiyaku_code = @kyosaiKeiyakuCode");
            // Together with the line above, this limits the result to one company branch,
            // identified by the code and branch pair the caller passes in.
            sql.Append("   AND construction.branch_code = @branchCode");

            return sql.ToString();
        }
    }
}
