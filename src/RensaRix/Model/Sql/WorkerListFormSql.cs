/*
 * Supplies parameterized SQL text for a worker master table and for three work tables that hold
 * worker roster report data, with one static method per statement. Each method builds a new string
 * on every call and keeps no state, so the methods can be called in any order. Callers run the
 * text themselves and must bind every @ name it contains. Worker statements identify rows by the
 * pair of contract code and worker code. Report work rows share a hash code, and parameter
 * spelling is camelCase in some statements and snake_case in others, so callers must match each
 * statement's names exactly.
 */
using System.Linq;
using System.Text;

namespace RensaRix.Model.Sql
{
    public class WorkerListFormSql
    {

        /// <summary>
        /// 検索用のSQLを取得する。
        /// </summary>
        public static string GetSqlSearchWorkers()
        {
            // Every fragment starts or ends with a space so that appended pieces never run
            // together; dropping that padding would merge tokens such as a column name and FROM.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("   kyosai_worker_code, "); // 共済 作業員コード
            sql.Append("   last_name, "); // 姓
            sql.Append("   first_name, "); // 名
            sql.Append("   number_of_book, "); // 手帳枚数
            sql.Append("   first_book_delivered_date, "); // 手帳初回交付日
            sql.Append("   remarks, "); // 備考
            sql.Append("   additional_text_01, "); // 追加フィールド_1
            sql.Append("   additional_text_02, "); // 追加フィールド_2
            sql.Append("   additional_text_03, "); // 追加フィールド_3
            // The raw flag is replaced by a display mark: 'Y' shows 〇, and every other value,
            // including 'N' and NULL, falls to ELSE and shows ×.
            sql.Append("   CASE WHEN record_status = 'Y' THEN '〇' ELSE '×' END AS record_status, "); // レコードステータス
            sql.Append("   registered_at, "); // 登録日
            sql.Append("   updated_at, "); // 更新日
            sql.Append("   kyosai_keiyaku_code, "); // 共済 契約コード
            sql.Append("   corporate_number, "); // 法人番号
            sql.Append("   stamp_type, "); // 印鑑種別
            sql.Append("   last_updated_date_of_book, "); // 手帳更新最終日
            sql.Append("   technician_id, "); // 技能士ID
            sql.Append("   remarks, "); // 備考
            sql.Append("   imported_at, "); // 取込年月日
            sql.Append("   registered_user, "); // 登録者
            sql.Append("   updated_user "); // 更新者
            sql.Append(" FROM tm_worker ");
            sql.Append(" WHERE ");
            // Only workers of a single contract are returned, and a NULL @kyosaiKeiyakuCode
            // matches no row because comparing with NULL is never true.
            sql.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            // @filterMode is compared as a string: '0' keeps rows whose record_status is not
            // empty, '1' keeps only 'Y', and any other value, such as '2', keeps only 'N'.
            sql.Append("   AND CASE @filterMode WHEN '0' THEN record_status != '' WHEN '1' THEN record_status = 'Y' ELSE record_status = 'N' END ");
            // The bound is inclusive, and no branch switches it off, so to include every row the
            // caller must pass a date at or before the oldest updated_at.
            sql.Append("   AND updated_at >= @filteringDate ");
            // The worker code has its own pattern parameter, while the other listed columns all
            // share @filteringWord. The SQL adds no % wildcards, so a partial match needs the
            // caller to supply them; for example, '%12%' matches the worker code 'A123'. A row
            // passes if any one of these columns matches.
            sql.Append("   AND ( kyosai_worker_code LIKE @filteringWordForKyosaiWorkerCode ");
            sql.Append("   OR last_name LIKE @filteringWord ");
            sql.Append("   OR first_name LIKE @filteringWord ");
            sql.Append("   OR additional_text_01 LIKE @filteringWord ");
            sql.Append("   OR additional_text_02 LIKE @filteringWord ");
            sql.Append("   OR additional_text_03 LIKE @filteringWord ");
            sql.Append("   OR corporate_number LIKE @filteringWord ");
            sql.Append("   OR remarks LIKE @filteringWord ");
            sql.Append("   OR technician_id LIKE @filteringWord ");
            sql.Append("   ) ");
            // The sort is ascending by registration time, so the earliest registered worker comes
            // first.
            sql.Append(" ORDER BY registered_at ");

            return sql.ToString();
        }

        /// <summary>
        /// 保存用のSQLを取得する。
        /// </summary>
        public static string GetSqlInsertWorker()
        {
            StringBuilder sql = new StringBuilder();

            // The column list and the VALUES list are paired by position, with 22 entries each in
            // the same order, so adding or moving a column means editing both lists identically.
            sql.Append("INSERT INTO tm_worker ");
            sql.Append("( ");
            sql.Append("  kyosai_keiyaku_code, ");
            sql.Append("  kyosai_worker_code, ");
            sql.Append("  corporate_number, ");
            sql.Append("  last_name, ");
            sql.Append("  first_name, ");
            sql.Append("  stamp_type, ");
            sql.Append("  first_book_delivered_date, ");
            sql.Append("  last_updated_date_of_book, ");
            sql.Append("  number_of_book, ");
            sql.Append("  technician_id, ");
            sql.Append("  remarks, ");
            sql.Append("  additional_text_01, ");
            sql.Append("  additional_text_02, ");
            sql.Append("  additional_text_03, ");
            sql.Append("  group_01, ");
            sql.Append("  group_02, ");
            sql.Append("  record_status, ");
            sql.Append("  imported_at, ");
            sql.Append("  registered_at, ");
            sql.Append("  registered_user, ");
            sql.Append("  updated_at, ");
            sql.Append("  updated_user ");
            sql.Append(") VALUES ( ");
            sql.Append("  @kyosai_keiyaku_code, ");
            sql.Append("  @kyosai_worker_code, ");
            sql.Append("  @corporate_number, ");
            sql.Append("  @last_name, ");
            sql.Append("  @first_name, ");
            sql.Append("  @stamp_type, ");
            sql.Append("  @first_book_delivered_date, ");
            sql.Append("  @last_updated_date_of_book, ");
            sql.Append("  @number_of_book, ");
            sql.Append("  @technician_id, ");
            sql.Append("  @remarks, ");
            sql.Append("  @additional_text_01, ");
            sql.Append("  @additional_text_02, ");
            sql.Append("  @additional_text_03, ");
            sql.Append("  @group_01, ");
            sql.Append("  @group_02, ");
            sql.Append("  @record_status, ");
            sql.Append("  @imported_at, ");
            sql.Append("  @registered_at, ");
            sql.Append("  @registered_user, ");
            sql.Append("  @updated_at, ");
            sql.Append("  @updated_user ");
            sql.Append(");");

            return sql.ToString();
        }

        /// <summary>
        /// 更新用のSQLを取得する。
        /// </summary>
        public static string GetSqlUpdateWorker()
        {
            StringBuilder sql = new StringBuilder();

            // Only non-key columns are set. The contract and worker codes appear only in the WHERE
            // clause, so this statement cannot change a worker's identity, and registered_at and
            // registered_user keep their stored values.
            sql.Append("UPDATE tm_worker SET ");
            sql.Append("  corporate_number = @corporate_number, ");
            sql.Append("  last_name = @last_name, ");
            sql.Append("  first_name = @first_name, ");
            sql.Append("  stamp_type = @stamp_type, ");
            sql.Append("  first_book_delivered_date = @first_book_delivered_date, ");
            sql.Append("  last_updated_date_of_book = @last_updated_date_of_book, ");
            sql.Append("  number_of_book = @number_of_book, ");
            sql.Append("  technician_id = @technician_id, ");
            sql.Append("  remarks = @remarks, ");
            sql.Append("  additional_text_01 = @additional_text_01, ");
            sql.Append("  additional_text_02 = @additional_text_02, ");
            sql.Append("  additional_text_03 = @additional_text_03, ");
            sql.Append("  group_01 = @group_01, ");
            sql.Append("  group_02 = @group_02, ");
            sql.Append("  record_status = @record_status, ");
            // imported_at is assigned to itself, so it keeps its stored value and needs no bound
            // parameter.
            sql.Append("  imported_at = imported_at, ");
            sql.Append("  updated_at = @updated_at, ");
            sql.Append("  updated_user = @updated_user ");
            // Every row whose contract code and worker code both equal the parameters is updated;
            // if none match, nothing changes and the statement still succeeds.
            sql.Append("WHERE ");
            sql.Append("  kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("  AND kyosai_worker_code = @kyosai_worker_code;");

            return sql.ToString();
        }

        /// <summary>
        /// 物理削除用のSQLを取得する。
        /// </summary>
        public static string GetSqlDeleteWorkerPhysically()
        {
            StringBuilder sql = new StringBuilder();

            // This removes rows outright rather than setting record_status. The two-code WHERE
            // clause limits it to one worker of one contract, and it uses the camelCase parameter
            // names of the search statement.
            sql.Append(" DELETE FROM ");
            sql.Append("   tm_worker ");
            sql.Append(" WHERE ");
            sql.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("   AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }
        /// <summary>
        /// 現場作業員との紐づき有無の検索用SQLを取得する
        /// </summary>
        public static string GetSqlSelectRelationOfWorker()
        {
            StringBuilder sql = new StringBuilder();

            // Two counts of tr_construction_and_worker rows for the worker are added together: one
            // where kyosai_keiyaku_code matches and one where own_kyosai_keiyaku_code matches.
            // UNION ALL keeps both counts, so a row meeting both conditions is counted twice; for
            // example, counts of 2 and 1 give cnt = 3. A result of 0 means the worker appears in
            // neither column.
            sql.Append(" SELECT SUM(cnt1) AS cnt ");
            sql.Append(" FROM ( ");
            sql.Append("     SELECT COUNT(*) AS cnt1 FROM ");
            sql.Append("       tr_construction_and_worker ");
            sql.Append("     WHERE ");
            sql.Append("           kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("       AND kyosai_worker_code = @kyosaiWorkerCode ");
            sql.Append("     UNION ALL ");
            sql.Append("     SELECT COUNT(*) AS cnt1 FROM ");
            sql.Append("       tr_construction_and_worker ");
            sql.Append("     WHERE ");
            sql.Append("          own_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("       AND kyosai_worker_code = @kyosaiWorkerCode ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員名簿ヘッダー情報をワークテーブルから削除するSQLを取得する。
        /// </summary>
        public static string GetSQLDeleteWorkerReportHeader()
        {
            StringBuilder sql = new StringBuilder();

            // With no WHERE clause, this empties the whole header work table, not only the rows of
            // one hash code.
            sql.Append("DELETE ");
            sql.Append("    FROM ");
            sql.Append("        tw_worker_report_header ");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員名簿明細をワークテーブルから削除するSQLを取得する。
        /// </summary>
        public static string GetSQLDeleteWorkerReportStatement()
        {
            StringBuilder sql = new StringBuilder();

            // This clears every detail row, whatever its hash_code, because there is no WHERE
            // clause.
            sql.Append("DELETE ");
            sql.Append("    FROM ");
            sql.Append("        tw_worker_report_statement ");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員名簿フッター情報をワークテーブルから削除するSQLを取得する。
        /// </summary>
        public static string GetSQLDeleteWorkerReportFooter()
        {
            StringBuilder sql = new StringBuilder();

            // This clears every footer row, whatever its hash_code or page, because there is no
            // WHERE clause.
            sql.Append("DELETE ");
            sql.Append("    FROM ");
            sql.Append("        tw_worker_report_footer ");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員名簿ヘッダー情報をワークテーブルに登録するSQLを取得する。
        /// </summary>
        public static string GetSqlInsertWorkerReportHeader()
        {
            StringBuilder sql = new StringBuilder();

            // The hash_code stored here is the key GetSqlUpdateWorkerReportHeader later matches.
            // @totalCount fills kyosai_keiyaku_total_count, so the parameter name differs from the
            // column name.
            sql.Append("INSERT INTO tw_worker_report_header ");
            sql.Append("( ");
            sql.Append("  hash_code, ");
            sql.Append("  create_date, ");
            sql.Append("  kyosai_keiyaku_code, ");
            sql.Append("  kyosai_keiyaku_name, ");
            sql.Append("  branch_business_code, ");
            sql.Append("  kyosai_keiyaku_total_count ");
            sql.Append(") VALUES ( ");
            sql.Append("  @hashCode, ");
            sql.Append("  @createDate, ");
            sql.Append("  @kyosaiKeiyakuCode, ");
            sql.Append("  @kyosaiKeiyakuName, ");
            sql.Append("  @branchBusinessCode, ");
            sql.Append("  @totalCount ");
            sql.Append(");");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員名簿明細をワークテーブルに登録するSQLを取得する。
        /// </summary>
        public static string GetSqlInsertWorkerReportStatement()
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("INSERT INTO tw_worker_report_statement ");
            sql.Append("( ");
            sql.Append("  hash_code, ");
            // Together with hash_code, row_number locates one detail row for
            // GetSqlUpdateWorkerReportStatement and sets the order returned by
            // GetSqlSelectWorkerReportStatement.
            sql.Append("  row_number, ");
            sql.Append("  kyosai_keiyaku_code, ");
            sql.Append("  kyosai_worker_code, ");
            sql.Append("  last_name, ");
            sql.Append("  first_name ");
            sql.Append(") VALUES ( ");
            sql.Append("  @hashCode, ");
            sql.Append("  @rowNumber, ");
            sql.Append("  @kyosaiKeiyakuCode, ");
            sql.Append("  @kyosaiWorkerCode, ");
            sql.Append("  @lastName, ");
            sql.Append("  @firstName ");
            sql.Append(");");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員名簿明細情報をワークテーブルから取得するSQLを取得する。
        /// </summary>
        public static string GetSqlSelectWorkerReportStatement()
        {
            StringBuilder sql = new StringBuilder();

            // Returns every detail row in the work table regardless of hash_code, sorted by
            // row_number in ascending order.
            sql.Append(" SELECT ");
            sql.Append("    * ");
            sql.Append(" FROM ");
            sql.Append("    tw_worker_report_statement ");
            sql.Append(" ORDER BY ");
            sql.Append("   row_number ");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員名簿ヘッダー情報をワークテーブルから取得するSQLを取得する。
        /// </summary>
        public static string GetSqlSelectWorkerReportHeader()
        {
            StringBuilder sql = new StringBuilder();

            // There is no WHERE or ORDER BY clause, so all header rows come back in an order the
            // database chooses.
            sql.Append(" SELECT ");
            sql.Append("    * ");
            sql.Append("  FROM ");
            sql.Append("    tw_worker_report_header ");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員名簿ヘッダー情報をワークテーブルを更新するSQLを取得する。
        /// </summary>
        public static string GetSqlUpdateWorkerReportHeader()
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" UPDATE ");
            sql.Append("    tw_worker_report_header ");
            sql.Append("  SET ");
            // Only the QR image path is set, a column the header insert leaves out, so this
            // affects only header rows already inserted with the same hash code.
            sql.Append("    header_qr_image_path = @headerQrImagePath ");
            sql.Append("  WHERE ");
            sql.Append("    hash_code = @hashCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員名簿明細情報をワークテーブルを更新するSQLを取得する。
        /// </summary>
        public static string GetSqlUpdateWorkerReportStatement()
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" UPDATE ");
            sql.Append("    tw_worker_report_statement ");
            sql.Append("  SET ");
            // Matching on both hash_code and row_number gives each detail row its own QR image
            // path; a row_number with no inserted row updates nothing.
            sql.Append("    worker_qr_image_path = @workerQrImagePath ");
            sql.Append("  WHERE ");
            sql.Append("    hash_code = @hashCode ");
            sql.Append("    AND row_number = @rowNumber ");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員名簿フッター情報をワークテーブルに登録するSQLを取得する。
        /// </summary>
        public static string GetSqlInsertWorkerReportFooter()
        {
            StringBuilder sql = new StringBuilder();

            // Each footer row stores one page's number and QR image path under the shared hash
            // code at insert time, whereas header and detail rows get their QR paths from a later
            // update.
            sql.Append("INSERT INTO tw_worker_report_footer ");
            sql.Append("( ");
            sql.Append("  hash_code, ");
            sql.Append("  page_number, ");
            sql.Append("  page_qr_image_path ");
            sql.Append(") VALUES ( ");
            sql.Append("  @hashCode, ");
            sql.Append("  @pageNumber, ");
            sql.Append("  @pageQrImagePath ");
            sql.Append(");");

            return sql.ToString();
        }
    }
}
