/*
 * Builds parameterized SQLite statements for the trading-company registration screen and returns
 * them as plain strings. Nothing here opens a connection or binds values, so the caller must
 * supply every @-named parameter when it executes a statement. Each method builds its text fresh
 * with a StringBuilder on every call, and every fragment starts with a space so adjacent pieces
 * never run together. A company row is keyed by contract code plus branch code; the insert creates
 * that row and the update later finds it by the same pair. The other statements count a company's
 * construction sites, add file and work-site rows, and check whether a CCUS company ID is already
 * held under another contract code.
 */
namespace RensaRix.Model.Sql
{
    using System.Text;

    /// <summary>
    /// 取引企業登録画面用SQLクラス
    /// </summary>
    internal class CompanyFormSql
    {
        /// <summary>
        /// 施工現場情報テーブルから指定した工事現場番号のデータ件数を、取得するSQLを返します。
        /// </summary>
        /// <returns>工事現場番号にて施工現場情報テーブルを検索するSQL</returns>
        public static string GetSqlCountOwnConstruction()
        {
            // Returns one row with one count column; zero means no tm_construction row has this
            // contract, branch and site code triple, so a caller can treat the result as an
            // existence check.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("     COUNT(*) ");
            sql.Append(" FROM tm_construction AS construction ");
            // A null value bound to any of the three parameters compares as NULL and matches
            // nothing, which yields a count of 0.
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 取引企業情報テーブルに1件を登録するSQLを返します。
        /// </summary>
        /// <returns>登録SQL</returns>
        public static string GetSqlInsertCompanyOne()
        {
            // Adds one tm_company row, whose contract code and branch code are the pair the update
            // statement later matches on.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO ");
            sql.Append("     tm_company ");
            sql.Append(" ( ");
            sql.Append("     kyosai_keiyaku_code, ");
            sql.Append("     branch_code, ");
            sql.Append("     kyosai_keiyaku_name, ");
            sql.Append("     corporate_number, ");
            sql.Append("     data_type, ");
            sql.Append("     company_type, ");
            sql.Append("     record_status, ");
            sql.Append("     post_code, ");
            sql.Append("     prefecture, ");
            sql.Append("     address_1, ");
            sql.Append("     address_2, ");
            sql.Append("     address_3, ");
            sql.Append("     tel, ");
            sql.Append("     fax, ");
            sql.Append("     company_name_alias, ");
            sql.Append("     contact_mail_address, ");
            sql.Append("     contact_department, ");
            sql.Append("     contact_position, ");
            sql.Append("     contact_person_name, ");
            sql.Append("     cutoff_date, ");
            sql.Append("     data_type, ");
            sql.Append("     company_type, ");
            sql.Append("     report_type, ");
            sql.Append("     record_status, ");
            sql.Append("     branch_business_code, ");
            sql.Append("     ccus_company_id, ");
            sql.Append("     registered_at, ");
            sql.Append("     registered_user, ");
            sql.Append("     updated_at, ");
            sql.Append("     updated_user ");
            sql.Append(" ) VALUES ( ");
            sql.Append("     @kyosaiKeiyakuCode, ");
            sql.Append("     @branchCode, ");
            sql.Append("     @kyosaiKeiyakuName, ");
            sql.Append("     @corporateNumber, ");
            sql.Append("     '2', ");
            sql.Append("     @companyType, ");
            sql.Append("     @recordStatus, ");
            sql.Append("     @postCode, ");
            sql.Append("     @prefecture, ");
            sql.Append("     @address1, ");
            sql.Append("     @address2, ");
            sql.Append("     @address3, ");
            sql.Append("     @tel, ");
            sql.Append("     @fax, ");
            sql.Append("     @companyNameAlias, ");
            sql.Append("     @contactMailAddress, ");
            sql.Append("     @contactDepartment, ");
            sql.Append("     @contactPosition, ");
            sql.Append("     @contactPersonName, ");
            sql.Append("     @cutoffDate, ");
            sql.Append("     @dataType, ");
            sql.Append("     @companyType, ");
            sql.Append("     @reportType, ");
            sql.Append("     @recordStatus, ");
            sql.Append("     @branchBusinessCode, ");
            sql.Append("     @ccusCompanyId, ");
            // registered_at and updated_at are both taken from the database clock at insert time,
            // formatted by strftime as 14 digits from year down to second in local time, so plain
            // text comparison orders them chronologically.
            sql.Append("     strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            // Registration user and update user are separate parameters, so the caller binds both
            // even when they hold the same name.
            sql.Append("     @registeredUser, ");
            sql.Append("     strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sql.Append("     @updatedUser ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 取引企業情報テーブルを更新するSQLを返します。
        /// </summary>
        /// <returns>更新SQL</returns>
        public static string GetSqlUpdateCompanyOne()
        {
            // Updates the tm_company row matched by contract code and branch code; those two
            // columns appear only in the WHERE clause, so this statement never changes a company's
            // key.
            StringBuilder sql = new StringBuilder();

            sql.Append(" UPDATE ");
            sql.Append("     tm_company ");
            sql.Append(" SET ");
            sql.Append("     corporate_number = @corporateNumber, ");
            sql.Append("     kyosai_keiyaku_name = @kyosaiKeiyakuName, ");
            sql.Append("     company_type = @companyType, ");
            sql.Append("     record_status = @recordStatus, ");
            sql.Append("     post_code = @postCode, ");
            sql.Append("     prefecture = @prefecture, ");
            sql.Append("     address_1 = @address1, ");
            sql.Append("     address_2 = @address2, ");
            sql.Append("     address_3 = @address3, ");
            sql.Append("     tel = @tel, ");
            sql.Append("     fax = @fax, ");
            sql.Append("     company_name_alias = @companyNameAlias, ");
            sql.Append("     contact_mail_address = @contactMailAddress, ");
            sql.Append("     contact_department = @contactDepartment, ");
            sql.Append("     contact_position = @contactPosition, ");
            sql.Append("     contact_person_name = @contactPersonName, ");
            sql.Append("     cutoff_date = @cutoffDate, ");
            sql.Append("     data_type = @dataType, ");
            sql.Append("     company_type = @companyType, ");
            sql.Append("     report_type = @reportType, ");
            sql.Append("     record_status = @recordStatus, ");
            sql.Append("     branch_business_code = @branchBusinessCode, ");
            sql.Append("     ccus_company_id = @ccusCompanyId, ");
            // updated_at is restamped with local time on every execution, while registered_at and
            // registered_user are left out of SET and keep their insert-time values.
            sql.Append("     updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sql.Append("     updated_user = @updatedUser ");
            // This fragment ends in "AND" with no trailing space; the next fragment's leading
            // spaces keep the keyword separated from branch_code.
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode AND");
            // When no row has this contract and branch pair, the UPDATE completes with zero rows
            // affected instead of inserting one, so a caller relying on it has to check the
            // affected count.
            sql.Append("     branch_code = @branchCode");

            return sql.ToString();
        }

        /// <summary>
        /// 取引企業データフォルダテーブルの登録
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertCompanyFile()
        {
            // Records one file entry for a company under the given folder and file name; @userName
            // fills both created_user and updated_user, and both timestamps use the same
            // local-time format as the company row.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_company_file ( ");
            sql.Append("   kyosai_keiyaku_code ");
            sql.Append("   , branch_code ");
            sql.Append("   , folder_name ");
            sql.Append("   , file_name ");
            sql.Append("   , file_status ");
            sql.Append("   , created_at ");
            sql.Append("   , created_user ");
            sql.Append("   , updated_at ");
            sql.Append("   , updated_user ");
            sql.Append("  ) VALUES ( ");
            sql.Append("   @kyosaiKeiyakuCode ");
            sql.Append("   , @branchCode ");
            sql.Append("   , @folderName ");
            sql.Append("   , @fileName ");
            sql.Append("   , @fileStatus ");
            sql.Append("   , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("   , @userName ");
            sql.Append("   , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("   , @userName ");
            sql.Append("   ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 指定したCCUS事業者IDを持つレコードを検索するSQLを返します。
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlSearchRecordCcusCompanyId()
        {
            // Lists the contract codes of other companies that already carry the given CCUS
            // company ID; an empty result means no other contract code uses that ID.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append(" FROM ");
            sql.Append("     tm_company ");
            sql.Append(" WHERE ");
            sql.Append("     ccus_company_id = @ccusCompanyId ");
            // Excluding the caller's own contract code lets a company being edited keep its own
            // ID, but because branch code is not compared, other branches under the same contract
            // code are excluded too. A null @ccusCompanyId matches no rows, since = with NULL is
            // never true.
            sql.Append("     AND kyosai_keiyaku_code != @kyosaiKeiyakuCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 作業所コード情報マスタから指定した作業所コードの情報を抽出するSQLを返します。
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlSelectBranchBusines()
        {
            // Returns the matching work-site code row for a contract; an empty result means that
            // code is not yet registered under this contract.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_business_code ");
            sql.Append(" FROM ");
            sql.Append("     tm_branch_business ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_business_code = @branchBusinessCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 作業所コード情報テーブルに1件を登録するSQLを返します
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlInsertBranchBusiness()
        {
            // Adds one work-site code under a contract with the given name and validity status;
            // @userName is reused for both the registered and the updated user, and both times
            // come from the database clock.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tm_branch_business ( ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_business_code ");
            sql.Append("     , branch_business_name ");
            sql.Append("     , validity_status ");
            sql.Append("     , registered_at ");
            sql.Append("     , registered_user ");
            sql.Append("     , updated_at ");
            sql.Append("     , updated_user ");
            sql.Append(" ) VALUES ( ");
            sql.Append("     @kyosaiKeiyakuCode ");
            sql.Append("     , @branchBusinessCode ");
            sql.Append("     , @branchBusinessName ");
            sql.Append("     , @validityStatus ");
            sql.Append("     , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("     , @userName ");
            sql.Append("     , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sql.Append("     , @userName ");
            sql.Append(" )");

            return sql.ToString();
        }

        /// <summary>
        /// 施工現場情報テーブルから指定した工事現場番号のデータ件数を、取得するSQLを返します。
        /// </summary>
        /// <returns>工事現場番号にて施工現場情報テーブルを検索するSQL</returns>
        public static string GetSqlCountPrivateConstruction()
        {
            // Applies the same filter as GetSqlCountOwnConstruction without the table alias, so
            // both return the number of tm_construction rows for one contract, branch and site
            // code triple.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("     COUNT(*) ");
            sql.Append(" FROM ");
            sql.Append("     tm_construction ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");

            return sql.ToString();
        }
    }
}
