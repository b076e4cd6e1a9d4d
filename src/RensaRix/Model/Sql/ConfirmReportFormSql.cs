/*
 * Builds SQL text, one static method per statement, for two areas. The first is the monthly report
 * table tr_monthly. The second is the work tables behind the worker status report: clear the
 * header, statement and footer tables; copy statement rows from tw_working_history; insert a
 * header row that counts those statement rows; then attach QR image paths and add one footer row
 * per page. Every method returns a fresh string with named @ parameters that the caller must bind,
 * and no state is kept between calls. The header insert reads the statement table's row count, so
 * its total is right only after the tables were cleared and the statement insert has run.
 */
using System.Text;

namespace RensaRix.Model.Sql {
    public class ConfirmReportFormSql {

        #region tr_monthlyテーブルCRUD

        /// <summary>
        /// tr_monthlyテーブル取得
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectMonthlyReport() {
            // Each appended fragment starts with a space, and an AND at the end of a fragment is
            // followed by the next fragment's leading spaces, so tokens stay apart when the pieces
            // are joined. Dropping a leading space would fuse words such as AND with the next
            // column name.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("    * ");
            sb.Append(" FROM tr_monthly ");
            // These ten equality conditions form the row key that GetSqlUpdateMonthlyReportOne
            // repeats. Since all of them must match, the query returns the rows for one exact
            // combination of codes and cutoff date, or nothing.
            sb.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode AND");
            sb.Append("     branch_code = @branchCode AND");
            sb.Append("     construction_code = @constructionCode AND");
            sb.Append("     first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode AND");
            sb.Append("     first_branch_code = @firstBranchCode AND");
            sb.Append("     upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode AND");
            sb.Append("     upper_branch_code = @upperBranchCode AND");
            sb.Append("     own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND");
            // The own branch value is bound under the name @ownBrandCode here and in the insert
            // and update, so a caller must add a parameter with exactly that name.
            sb.Append("     own_branch_code = @ownBrandCode AND");
            sb.Append("     working_year_month_cutoff_date = @workingYearMonthCutoffDate");
            return sb.ToString();
        }

        /// <summary>
        /// tr_monthlyテーブルデータセット
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertMonthlyReportOne() {
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO ");
            sb.Append("     tr_monthly ");
            sb.Append(" ( ");
            sb.Append("     kyosai_keiyaku_code, ");
            sb.Append("     branch_code, ");
            sb.Append("     construction_code, ");
            sb.Append("     first_kyosai_keiyaku_code, ");
            sb.Append("     first_branch_code, ");
            sb.Append("     upper_kyosai_keiyaku_code, ");
            sb.Append("     upper_branch_code, ");
            sb.Append("     own_kyosai_keiyaku_code, ");
            sb.Append("     own_branch_code, ");
            sb.Append("     working_year_month_cutoff_date, ");
            sb.Append("     reporting_date_01, ");
            sb.Append("     reporting_date_02, ");
            sb.Append("     reporting_date_03, ");
            sb.Append("     reporting_date_04, ");
            sb.Append("     reference_number_01, ");
            sb.Append("     reference_number_02, ");
            sb.Append("     reference_number_03, ");
            sb.Append("     reference_number_04, ");
            sb.Append("     registered_at, ");
            sb.Append("     registered_user, ");
            sb.Append("     updated_at, ");
            sb.Append("     updated_user ");
            // Values follow the column list position by position, so a column added above needs
            // its parameter at the same position below.
            sb.Append(" ) VALUES ( ");
            sb.Append("     @kyosaiKeiyakuCode, ");
            sb.Append("     @branchCode, ");
            sb.Append("     @constructionCode, ");
            sb.Append("     @firstKyosaiKeiyakuCode, ");
            sb.Append("     @firstBranchCode, ");
            sb.Append("     @upperKyosaiKeiyakuCode, ");
            sb.Append("     @upperBranchCode, ");
            sb.Append("     @ownKyosaiKeiyakuCode, ");
            sb.Append("     @ownBrandCode, ");
            sb.Append("     @workingYearMonthCutoffDate, ");
            sb.Append("     @reportingDate01, ");
            sb.Append("     @reportingDate02, ");
            sb.Append("     @reportingDate03, ");
            sb.Append("     @reportingDate04, ");
            sb.Append("     @referenceNumber01, ");
            sb.Append("     @referenceNumber02, ");
            sb.Append("     @referenceNumber03, ");
            sb.Append("     @referenceNumber04, ");
            // registered_at and updated_at are not taken from parameters. Both are filled from the
            // database's current local time as 14-digit text in year, month, day, hour, minute,
            // second order, so a new row starts with both stamps set.
            sb.Append("     strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sb.Append("     @registeredUser, ");
            sb.Append("     strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sb.Append("     @updatedUser ");
            sb.Append(" ) ");
            return sb.ToString();
        }

        /// <summary>
        /// tr_monthlyテーブル更新
        /// </summary>
        /// <returns></returns>
        public static string GetSqlUpdateMonthlyReportOne() {
            StringBuilder sb = new StringBuilder();

            sb.Append(" UPDATE ");
            sb.Append("     tr_monthly ");
            // Only the four reporting dates, the four reference numbers and the update stamp and
            // user change. The key columns, registered_at and registered_user keep the values
            // written by the insert.
            sb.Append(" SET ");
            sb.Append("     reporting_date_01 = @reportingDate01, ");
            sb.Append("     reporting_date_02 = @reportingDate02, ");
            sb.Append("     reporting_date_03 = @reportingDate03, ");
            sb.Append("     reporting_date_04 = @reportingDate04, ");
            sb.Append("     reference_number_01 = @referenceNumber01, ");
            sb.Append("     reference_number_02 = @referenceNumber02, ");
            sb.Append("     reference_number_03 = @referenceNumber03, ");
            sb.Append("     reference_number_04 = @referenceNumber04, ");
            // updated_at is refreshed from the database clock in the same format as the insert, so
            // the caller supplies only @updatedUser for the audit columns.
            sb.Append("     updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sb.Append("     updated_user = @updatedUser ");
            // The WHERE clause repeats the select's ten key conditions. When no row has that key,
            // nothing changes and no row is inserted.
            sb.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode AND");
            sb.Append("     branch_code = @branchCode AND");
            sb.Append("     construction_code = @constructionCode AND");
            sb.Append("     first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode AND");
            sb.Append("     first_branch_code = @firstBranchCode AND");
            sb.Append("     upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode AND");
            sb.Append("     upper_branch_code = @upperBranchCode AND");
            sb.Append("     own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND");
            sb.Append("     own_branch_code = @ownBrandCode AND");
            sb.Append("     working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            return sb.ToString();
        }
        #endregion

        #region 就労状況届関連テーブルのDELETE
        /// <summary>
        /// 就労状況届に関連するテーブルのデータを全件削除するSQL（就労状況届ヘッダー）
        /// </summary>
        /// <returns></returns>
        public static string GetSQLDeleteWorkerReportByConstructionHeader() {
            StringBuilder sb = new StringBuilder();
            // No WHERE clause, so every row of the header work table is removed and rows from an
            // earlier report do not remain beside new ones.
            sb.Append(" DELETE FROM ");
            sb.Append("    tw_worker_report_by_construction_header ");
            return sb.ToString();
        }

        /// <summary>
        /// 就労状況届に関連するテーブルのデータを全件削除するSQL（就労状況届本文）
        /// </summary>
        /// <returns></returns>
        public static string GetSQLDeleteWorkerReportByConstructionStatement() {
            StringBuilder sb = new StringBuilder();
            // Empties the whole statement work table; run it before the statement insert, since
            // the header's total count reads every row left in this table.
            sb.Append(" DELETE FROM ");
            sb.Append("    tw_worker_report_by_construction_statement ");
            return sb.ToString();
        }

        /// <summary>
        /// 就労状況届に関連するテーブルのデータを全件削除するSQL（就労状況届フッダー）
        /// </summary>
        /// <returns></returns>
        public static string GetSQLDeleteWorkerReportFooter() {
            StringBuilder sb = new StringBuilder();
            // Empties the whole footer work table, so page rows from an earlier report are not
            // kept.
            sb.Append(" DELETE FROM ");
            sb.Append("    tw_worker_report_footer ");
            return sb.ToString();
        }
        #endregion

        #region 就労状況届本文SELECT(就労履歴データから取得)
        /// <summary>
        /// 就労状況届出データ（就労状況届出本文）を就労履歴データから取得して登録するSQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertWorkerReportByConstructionStatement() {
            // Copies one statement row for each tw_working_history row whose row_type is 'N', and
            // tags all of them with the same @hashCode supplied by the caller.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO ");
            sb.Append("    tw_worker_report_by_construction_statement( ");
            sb.Append("            hash_code ");
            sb.Append("            , row_number ");
            sb.Append("            , kyosai_keiyaku_code ");
            sb.Append("            , kyosai_worker_code ");
            sb.Append("            , last_name ");
            sb.Append("            , first_name ");
            sb.Append("            , employer_kyosai_keiyaku_code ");
            sb.Append("            , employer_kyosai_keiyaku_name ");
            sb.Append("    ) ");
            sb.Append("    SELECT ");
            sb.Append("        @hashCode as hash_code ");
            // display_row_number becomes row_number. The statement select orders by it, and
            // GetSqlUpdateWorkerReportStatement uses it with hash_code to target a single row.
            sb.Append("        , history.display_row_number as row_number ");
            sb.Append("        , history.kyosai_keiyaku_code as kyosai_keiyaku_code ");
            // Hyphens are removed, so a stored code like 12-345 is written as 12345. The same
            // stripping is applied to the own company code below.
            sb.Append("        , replace(history.kyosai_worker_code, '-', '') as kyosai_worker_code ");
            sb.Append("        , history.last_name as last_name ");
            sb.Append("        , history.first_name as first_name ");
            sb.Append("        , replace(history.own_kyosai_keiyaku_code, '-', '') as employer_kyosai_keiyaku_code ");
            sb.Append("        , comp.kyosai_keiyaku_name as employer_kyosai_keiyaku_name ");
            sb.Append("    FROM ");
            sb.Append("        tw_working_history as history ");
            // The join compares the hyphen-free own code and the own branch with tm_company.
            // Because it is a left join, a worker whose employer has no company row is still
            // copied, with a NULL employer name.
            sb.Append("        left join tm_company as comp ");
            sb.Append("            ON replace(history.own_kyosai_keiyaku_code, '-', '') = comp.kyosai_keiyaku_code ");
            sb.Append("            AND history.own_branch_code = comp.branch_code ");
            sb.Append("    WHERE ");
            // Rows of any other row_type are left out and never reach the report.
            sb.Append("        history.row_type = 'N' ");
            sb.Append("    ORDER BY ");
            sb.Append("        history.display_row_number ");
            return sb.ToString();
        }
        #endregion

        #region 就労状況届ヘッダー部SELECT(就労履歴データと会社登録データから取得
        /// <summary>
        /// 就労状況届出データ（就労状況届出ヘッダー）を就労履歴データから取得するSQL
        /// 1データのみを取得する前提
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertWorkerReportByConstructionHeader() {
            // Header rows come from tm_company rows matching @contractorKyosaiKeiyakuCode and
            // @contractorBranchCode, so with no match nothing is inserted. Most values come
            // straight from parameters; only the total count, the contractor name and the
            // contractor branch business code are read from tables.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO ");
            sb.Append("    tw_worker_report_by_construction_header ( ");
            sb.Append("            hash_code ");
            sb.Append("            , create_date ");
            sb.Append("            , kyosai_keiyaku_code ");
            sb.Append("            , kyosai_keiyaku_name ");
            sb.Append("            , branch_business_code ");
            sb.Append("            , kyosai_keiyaku_total_count ");
            sb.Append("            , contractor_kyosai_keiyaku_code ");
            sb.Append("            , contractor_kyosai_keiyaku_name ");
            sb.Append("            , contractor_branch_business_code ");
            sb.Append("            , construction_code ");
            sb.Append("            , construction_name ");
            sb.Append("    ) ");
            // ここは会社登録と工事データから取得
            sb.Append("    SELECT ");
            sb.Append("        @hashCode as hash_code ");
            sb.Append("        , @createDate as create_date ");
            sb.Append("        , @kyosaiKeiyakuCode as kyosai_keiyaku_code ");
            sb.Append("        , @kyosaiKeiyakuName as kyosai_keiyaku_name ");
            sb.Append("        , @branchBusinessCode as branch_business_code ");
            sb.Append("        , statement.count as kyosai_keiyaku_total_count ");
            sb.Append("        , @contractorKyosaiKeiyakuCode as contractor_kyosai_keiyaku_code ");
            sb.Append("        , contractorComp.kyosai_keiyaku_name as contractor_kyosai_keiyaku_name ");
            sb.Append("        , const.branch_business_code as contractor_branch_business_code ");
            sb.Append("        , @constructionCode as construction_code ");
            sb.Append("        , @constructionName as construction_name ");
            sb.Append("    FROM ");
            sb.Append("        tm_company as contractorComp ");
            sb.Append("        left join ");
            // The subquery always yields exactly one row, with COUNT(*) being 0 when the statement
            // table is empty. The join has no ON clause, so each company row is paired with that
            // single count without adding rows. The count covers every row in the table, not only
            // the current hash code.
            sb.Append("            (SELECT ");
            sb.Append("                COUNT(*) as count ");
            sb.Append("            FROM ");
            sb.Append("                tw_worker_report_by_construction_statement) as statement ");
            sb.Append("    LEFT JOIN ");
            // A construction row matches on the contractor's code and branch, and on
            // @constructionCode in either construction_code or application_construction_code. With
            // no match, the header row is still written with a NULL contractor branch business
            // code; with two matches, two header rows are written.
            sb.Append("        tm_construction AS const ");
            sb.Append("            ON const.kyosai_keiyaku_code = contractorComp.kyosai_keiyaku_code ");
            sb.Append("            AND const.branch_code = contractorComp.branch_code ");
            sb.Append("            AND (const.construction_code = @constructionCode ");
            sb.Append("            OR const.application_construction_code = @constructionCode) ");
            sb.Append("    WHERE ");
            sb.Append("        @contractorKyosaiKeiyakuCode = contractorComp.kyosai_keiyaku_code ");
            sb.Append("        AND @contractorBranchCode = contractorComp.branch_code ");
            return sb.ToString();
        }

        /// <summary>
        /// 就労状況届出データ（就労状況届出ヘッダー）を取得するSQL
        /// 1データのみ取得する前提
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectWorkerReportByConstructionHeader() {
            StringBuilder sb = new StringBuilder();
            // No filter: every header row is returned. This is a single row only when the table
            // was cleared and one header was inserted.
            sb.Append(" SELECT ");
            sb.Append("     * ");
            sb.Append(" FROM ");
            sb.Append("     tw_worker_report_by_construction_header ");
            return sb.ToString();
        }

        /// <summary>
        /// 就労状況届出データ（就労状況届出本文）を取得するSQL
        /// 指定なし
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectWorkerReportByConstructionStatement() {
            StringBuilder sb = new StringBuilder();
            // Rows come back in row_number order, which is the display order copied from the
            // working history.
            sb.Append(" SELECT ");
            sb.Append("     * ");
            sb.Append(" FROM ");
            sb.Append("     tw_worker_report_by_construction_statement ");
            sb.Append(" ORDER BY ");
            sb.Append("     row_number ");
            return sb.ToString();
        }
        #endregion

        #region 就労状況届ヘッダー部訂正
        /// <summary>
        /// 就労状況届出データ（就労状況届出ヘッダー）のQRコード訂正SQL
        /// ハッシュコードで指定
        /// </summary>
        /// <returns></returns>
        public static string GetSqlUpdateWorkerReportByConstructionHeader() {
            StringBuilder sb = new StringBuilder();
            // Sets the header QR image path on the header rows carrying @hashCode; all other
            // columns keep their inserted values.
            sb.Append(" UPDATE ");
            sb.Append("     tw_worker_report_by_construction_header ");
            sb.Append(" SET ");
            sb.Append("     header_qr_image_path = @headerQrImagePath ");
            sb.Append(" WHERE ");
            sb.Append("     hash_code = @hashCode ");
            return sb.ToString();
        }
        #endregion

        #region 就労状況届本文部訂正
        /// <summary>
        /// 就労状況届出データ（就労状況届出本文）の更新SQL
        /// ハッシュコードと行数で指定
        /// 指定したカラムを更新（QR）
        /// </summary>
        /// <returns></returns>
        public static string GetSqlUpdateWorkerReportStatement() {
            StringBuilder sb = new StringBuilder();
            // hash_code together with row_number selects one statement row, so each worker's QR
            // path needs its own execution.
            sb.Append(" UPDATE ");
            sb.Append("     tw_worker_report_by_construction_statement ");
            sb.Append(" SET ");
            sb.Append("     worker_qr_image_path = @workerQrImagePath ");
            sb.Append(" WHERE ");
            sb.Append("     hash_code = @hashCode ");
            sb.Append("     AND row_number = @rowNumber ");
            return sb.ToString();
        }
        #endregion

        #region 就労状況届フッター部Insert
        /// <summary>
        /// 就労状況届出データ（就労状況届出フッダー）のInsertSQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertWorkerReportByConstructionFooter() {
            StringBuilder sb = new StringBuilder();
            // Each call adds one footer row keyed by hash code and page number, so a report with
            // three pages needs three executions.
            sb.Append(" INSERT INTO ");
            sb.Append("    tw_worker_report_footer ( ");
            sb.Append("        hash_code ");
            sb.Append("        , page_number ");
            sb.Append("        , page_qr_image_path ");
            sb.Append("    ) VALUES ( ");
            sb.Append("        @hashCode ");
            sb.Append("        , @pageNumber ");
            sb.Append("       , @pageQrImagePath ");
            sb.Append("    )");
            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// tr工事毎日労働者数取得SQL
        /// </summary>
        /// <param name="kyosaiKeiyakuCode">共済契約CD</param>
        /// <param name="branchCode">支店CD</param>
        /// <param name="firstKyosaiKeiyakuCode">一次下請業者共済契約CD</param>
        /// <param name="firstBranchCode">一次下請業者支店CD</param>
        /// <param name="ownKyosaiKeiyakuCode">自社共済契約CD</param>
        /// <param name="ownBranchCode">自社支店CD</param>
        /// <returns></returns>
        public static string GetSqlSelectTrWorkingHistoryMonthly(string kyosaiKeiyakuCode, string branchCode, string firstKyosaiKeiyakuCode, string firstBranchCode, string ownKyosaiKeiyakuCode, string ownBranchCode) {
            // Sums total_stamps over one construction's tr_working_history_monthly rows for a
            // given receiver, reporter and cutoff date. SUM gives NULL rather than 0 when no row
            // matches, so the caller sees a null total in that case.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     SUM(total_stamps) as total_stamps ");
            sb.Append(" FROM ");
            sb.Append("     tr_working_history_monthly ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            sb.Append("     AND construction_code = @constructionCode ");
            // The first-subcontractor filter is added only when the first company and the own
            // company differ, compared as 'code,branch' strings. First A/01 and own A/01 both give
            // 'A,01', so the filter is left out and every first subcontractor is summed. AB/1 and
            // A/B1 stay distinct as 'AB,1' and 'A,B1'. Null arguments concatenate as empty text,
            // so two null pairs compare equal. When the filter is omitted, @firstKyosaiKeiyakuCode
            // and @firstBranchCode need not be bound.
            if (firstKyosaiKeiyakuCode + "," + firstBranchCode != ownKyosaiKeiyakuCode + "," + ownBranchCode) {
                sb.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
                sb.Append("     AND first_branch_code = @firstBranchCode ");
            }
            // These conditions are always present, so the receiver, reporter and @cutoffDateYmd
            // parameters must always be bound. @constructionCode must be bound too, even though it
            // is not a method argument.
            sb.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sb.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sb.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sb.Append("     AND reporter_branch_code = @reporterBranchCode ");
            sb.Append("     AND working_year_month_cutoff_date = @cutoffDateYmd ");
            return sb.ToString();
        }
    }
}
