/*
 * Builds the SQLite statements for the worker registration screen, which read, insert or update
 * one tm_worker row identified by contract code and worker code. The caller binds values through
 * @-named parameters, while the insert and the update stamp their time columns from the database's
 * local clock. The read binds the worker code as @workerCode but the insert and the update use
 * @kyosaiWorkerCode, so the caller must use the right name for each statement.
 */
namespace RensaRix.Model.Sql
{
    using System.Text;

    /// <summary>
    /// 作業員登録画面用SQLクラス
    /// </summary>
    internal class WorkerFormSql
    {
        /// <summary>
        /// 登録済み作業員情報を取得するSQLを返します
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlSelectWorker()
        {
            // Returns the full stored row, including technician_id, group_01, group_02 and
            // imported_at, which the insert does not write; an empty result means no worker exists
            // with that contract and worker code.
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT ");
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
            sql.Append("FROM tm_worker ");
            sql.Append("WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode AND kyosai_worker_code = @workerCode;");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員情報を登録するSQLを返します
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlInsertWorker()
        {
            // Columns left out of this list, such as technician_id, group_01, group_02 and
            // imported_at, receive whatever the table gives an omitted column.
            StringBuilder sql = new StringBuilder();

            sql.Append("INSERT INTO ");
            sql.Append("  tm_worker ");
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
            sql.Append("  remarks, ");
            sql.Append("  additional_text_01, ");
            sql.Append("  additional_text_02, ");
            sql.Append("  additional_text_03, ");
            sql.Append("  record_status, ");
            sql.Append("  registered_at, ");
            sql.Append("  registered_user, ");
            sql.Append("  updated_at, ");
            sql.Append("  updated_user ");
            sql.Append(") VALUES (");
            sql.Append("  @kyosaiKeiyakuCode, ");
            sql.Append("  @kyosaiWorkerCode, ");
            sql.Append("  @corporateNumber, ");
            sql.Append("  @lastName, ");
            sql.Append("  @firstName, ");
            sql.Append("  @stampType, ");
            sql.Append("  @firstBookDeliveredDate, ");
            sql.Append("  @lastUpdatedDateOfBook, ");
            sql.Append("  @numberOfBook, ");
            sql.Append("  @remarks, ");
            sql.Append("  @additionalText01, ");
            sql.Append("  @additionalText02, ");
            sql.Append("  @additionalText03, ");
            sql.Append("  @recordStatus, ");
            // registered_at and updated_at come from the same strftime expression, so both hold
            // the 14-digit local time of the insert.
            sql.Append("  strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sql.Append("  @registeredUser, ");
            sql.Append("  strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sql.Append("  @updatedUser ");
            sql.Append(")");

            return sql.ToString();
        }

        /// <summary>
        /// 作業員情報を更新するSQLを返します
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlUpdateWorker()
        {
            // The key columns appear in SET but take the same parameters the WHERE clause matches
            // on, so the updated row keeps its key.
            StringBuilder sql = new StringBuilder();

            sql.Append("UPDATE ");
            sql.Append("  tm_worker ");
            sql.Append("SET ");
            sql.Append("  kyosai_keiyaku_code = @kyosaiKeiyakuCode, ");
            sql.Append("  kyosai_worker_code = @kyosaiWorkerCode, ");
            sql.Append("  corporate_number = @corporateNumber, ");
            sql.Append("  last_name = @lastName, ");
            sql.Append("  first_name = @firstName, ");
            sql.Append("  stamp_type = @stampType, ");
            // first_book_delivered_date is not in SET, so the first delivery date stays as
            // inserted while the last-updated date and the book count change.
            sql.Append("  last_updated_date_of_book = @lastUpdatedDateOfBook, ");
            sql.Append("  number_of_book = @numberOfBook, ");
            sql.Append("  remarks = @remarks, ");
            sql.Append("  additional_text_01 = @additionalText01, ");
            sql.Append("  additional_text_02 = @additionalText02, ");
            sql.Append("  additional_text_03 = @additionalText03, ");
            sql.Append("  record_status = @recordStatus, ");
            // registered_at and registered_user are also left out of SET, keeping the creation
            // details; only updated_at and updated_user are refreshed.
            sql.Append("  updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sql.Append("  updated_user = @updatedUser ");
            sql.Append("WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            // A code pair with no stored row updates nothing and raises no error, so a caller has
            // to check the affected row count.
            sql.Append("  kyosai_worker_code = @kyosaiWorkerCode");

            return sql.ToString();
        }
    }
}
