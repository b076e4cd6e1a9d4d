/*
 * Builds SQL statements as plain strings for the data-sharing form: each public static method
 * appends fragments to a fresh StringBuilder and returns the text, keeps no state between calls
 * and never touches a database itself. The statements use SQLite syntax such as INSERT OR IGNORE,
 * CREATE TABLE IF NOT EXISTS and TEXT columns. Their named @ parameters must be bound with exactly
 * the spelling used here, and that spelling switches between snake_case and camelCase from method
 * to method. Several methods form sequences over work tables: the tw_ file tables are cleared,
 * filled and then copied into their tr_ counterparts, while the TMP_ tables are created, cleared,
 * filled from tm_construction or tm_worker, read back, written through paired update and insert
 * statements, and dropped. Line feeds in company addresses become the literal token '#013' when
 * read, and that token turns back into a line feed for two additional-text columns when a site row
 * is inserted.
 */
using System.Text;

namespace RensaRix.Model.Ver2010.Sql
{
    /// <summary>
    /// データ共有連絡票SQLクラス
    /// </summary>
    class DataSharingFormSql
    {
        /// <summary>
        /// 作業所IDの件数SQL取得
        /// 作業所ファイル情報取得用パラメータは使用者権限テーブルと作業所ファイル情報テーブルをReporter登録&契約者登録にて紐付けする必要があるため固定で実装
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlConstructionFileInfo()
        {
            // Returns every column of each tr_construction_file row whose reporter company and
            // branch codes equal the two bound values. No contractor or site code narrows the
            // match, so a reporter with files for several sites gets all of them. Both parameters
            // are camelCase, while GetSqlSelectConstructionFile names the same columns in
            // snake_case, so a parameter set built for one will not bind to the other.
            StringBuilder result = new StringBuilder();
            result.Append(" SELECT ");
            result.Append("     * ");
            result.Append(" FROM tr_construction_file ");
            result.Append(" WHERE ");
            // Each fragment carries its own leading and trailing spaces. If two neighbouring
            // fragments both lost them, the parameter name here would run into the next keyword
            // and become @reporterKyosaiKeiyakuCodeAND.
            result.Append("     reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            result.Append("     AND reporter_branch_code = @reporterBranchCode ");
            return result.ToString();
        }

        /// <summary>
        /// 企業情報の件数SQL取得
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSelectCompanyConstructor()
        {
            // There is no WHERE clause, so the statement returns every tm_company row. It returns
            // the 23 listed columns in the order written, so a reader that fetches values by
            // position depends on that order staying the same.
            StringBuilder result = new StringBuilder();
            // SELECT
            result.Append(" SELECT ");
            result.Append("     kyosai_keiyaku_code ");
            result.Append("     , branch_code ");
            result.Append("     , corporate_number ");
            result.Append("     , data_type ");
            result.Append("     , company_type ");
            result.Append("     , kyosai_keiyaku_name ");
            result.Append("     , post_code ");
            result.Append("     , prefecture ");
            // REPLACE swaps each line feed (char(10)) in the address for the literal text '#013',
            // so a stored "Tower A", line feed, "Room 5" comes back as "Tower A#013Room 5". Only
            // line feeds are changed, and a carriage return stays as it is. The AS aliases restore
            // the original column names, so readers that look up address_1 by name still find it.
            result.Append("     , REPLACE(address_1, char(10), '#013') AS address_1 ");
            result.Append("     , REPLACE(address_2, char(10), '#013') AS address_2 ");
            result.Append("     , REPLACE(address_3, char(10), '#013') AS address_3 ");
            result.Append("     , tel ");
            result.Append("     , fax ");
            result.Append("     , contact_mail_address ");
            result.Append("     , contact_department ");
            result.Append("     , contact_position ");
            result.Append("     , contact_person_name ");
            result.Append("     , cutoff_date ");
            result.Append("     , cutoff_date_month_type ");
            result.Append("     , registered_at ");
            result.Append("     , updated_at ");
            result.Append("     , branch_business_code ");
            result.Append("     , ccus_company_id ");
            result.Append(" FROM ");
            result.Append("     tm_company ");
            return result.ToString();
        }

        /// <summary>
        /// 作業所情報登録SQL取得
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string InsertConstruction()
        {
            // Inserts one tm_construction row from 44 parameters, each the column name with an @
            // prefix. Columns that TMP_tm_construction lists but this statement does not are
            // construction_name_alias, multiple_construction_aggregation_status, registered_user
            // and updated_user. They receive whatever default the table defines, or NULL.
            StringBuilder result = new StringBuilder();
            // INSERT
            result.Append(" INSERT INTO tm_construction( ");
            result.Append("     kyosai_keiyaku_code ");
            result.Append("     , branch_code ");
            result.Append("     , construction_code ");
            result.Append("     , kyosai_keiyaku_name ");
            result.Append("     , construction_name ");
            result.Append("     , data_type ");
            result.Append("     , report_type ");
            result.Append("     , application_construction_code ");
            result.Append("     , business_code ");
            result.Append("     , branch_business_code ");
            result.Append("     , owner_name ");
            result.Append("     , contractor_name ");
            result.Append("     , contractor_type ");
            result.Append("     , construction_starting_date ");
            result.Append("     , construction_completion_date ");
            result.Append("     , cutoff_date ");
            result.Append("     , cutoff_date_month_type ");
            result.Append("     , company_name_alias ");
            result.Append("     , post_code ");
            result.Append("     , prefecture ");
            result.Append("     , address_1 ");
            result.Append("     , address_2 ");
            result.Append("     , address_3 ");
            result.Append("     , tel ");
            result.Append("     , fax ");
            result.Append("     , contact_mail_address ");
            result.Append("     , contact_department ");
            result.Append("     , contact_position ");
            result.Append("     , contact_person_name ");
            result.Append("     , additional_text_01 ");
            result.Append("     , additional_text_02 ");
            result.Append("     , additional_text_03 ");
            result.Append("     , record_status ");
            result.Append("     , construction_status ");
            result.Append("     , electronic_application_status ");
            result.Append("     , site_id ");
            result.Append("     , site_id_sub_number ");
            result.Append("     , jv_name ");
            result.Append("     , jv_status ");
            result.Append("     , designated_format_import_status ");
            result.Append("     , prime_first_batch_csv_import_status ");
            result.Append("     , imported_at ");
            result.Append("     , registered_at ");
            result.Append("     , updated_at ");
            result.Append(" ) VALUES( ");
            // Values are bound under snake_case names identical to the column names.
            // GetSqlInsertTmConstruction writes the same table with camelCase names, so parameter
            // sets cannot be swapped between the two statements.
            result.Append("     @kyosai_keiyaku_code ");
            result.Append("     , @branch_code ");
            result.Append("     , @construction_code ");
            result.Append("     , @kyosai_keiyaku_name ");
            result.Append("     , @construction_name ");
            result.Append("     , @data_type ");
            result.Append("     , @report_type ");
            result.Append("     , @application_construction_code ");
            result.Append("     , @business_code ");
            result.Append("     , @branch_business_code ");
            result.Append("     , @owner_name ");
            result.Append("     , @contractor_name ");
            result.Append("     , @contractor_type ");
            result.Append("     , @construction_starting_date ");
            result.Append("     , @construction_completion_date ");
            result.Append("     , @cutoff_date ");
            result.Append("     , @cutoff_date_month_type ");
            result.Append("     , @company_name_alias ");
            result.Append("     , @post_code ");
            result.Append("     , @prefecture ");
            result.Append("     , @address_1 ");
            result.Append("     , @address_2 ");
            result.Append("     , @address_3 ");
            result.Append("     , @tel ");
            result.Append("     , @fax ");
            result.Append("     , @contact_mail_address ");
            result.Append("     , @contact_department ");
            result.Append("     , @contact_position ");
            result.Append("     , @contact_person_name ");
            result.Append("     , @additional_text_01 ");
            // Decodes the '#013' token back into a line feed, the reverse of the REPLACE in
            // GetSelectCompanyConstructor: a bound "first#013second" is stored as "first", a line
            // feed, then "second". Only additional_text_02 and _03 are decoded. additional_text_01
            // and every other value, the address columns included, are stored exactly as bound. A
            // NULL parameter stays NULL, because REPLACE on NULL yields NULL.
            result.Append("     , REPLACE(@additional_text_02, '#013', CHAR(10)) ");
            result.Append("     , REPLACE(@additional_text_03, '#013', CHAR(10)) ");
            result.Append("     , @record_status ");
            result.Append("     , @construction_status ");
            result.Append("     , @electronic_application_status ");
            result.Append("     , @site_id ");
            result.Append("     , @site_id_sub_number ");
            result.Append("     , @jv_name ");
            result.Append("     , @jv_status ");
            result.Append("     , @designated_format_import_status ");
            result.Append("     , @prime_first_batch_csv_import_status ");
            result.Append("     , @imported_at ");
            result.Append("     , @registered_at ");
            result.Append("     , @updated_at ");
            result.Append(");");
            return result.ToString();
        }

        /// <summary>
        /// 作業所ツリー情報登録SQL取得
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string InsertConstructiontree()
        {
            // Adds one tr_construction_tree row that ties a site, given by its first three key
            // columns, to three company/branch pairs labelled first, upper and own. The row also
            // holds those pairs' names, three reference numbers, three free texts and the creating
            // company/branch. Parameters are snake_case and match the column names one for one. No
            // '#013' decoding is applied to the additional texts here, so any such token in them
            // is stored literally.
            StringBuilder result = new StringBuilder();
            // INSERT
            result.Append(" INSERT INTO tr_construction_tree( ");
            result.Append("     kyosai_keiyaku_code ");
            result.Append("     , branch_code ");
            result.Append("     , construction_code ");
            result.Append("     , first_kyosai_keiyaku_code ");
            result.Append("     , first_branch_code ");
            result.Append("     , upper_kyosai_keiyaku_code ");
            result.Append("     , upper_branch_code ");
            result.Append("     , own_kyosai_keiyaku_code ");
            result.Append("     , own_branch_code ");
            result.Append("     , first_kyosai_keiyaku_name ");
            result.Append("     , upper_kyosai_keiyaku_name ");
            result.Append("     , own_kyosai_keiyaku_name ");
            result.Append("     , remarks_to_receptor ");
            result.Append("     , reference_number_01 ");
            result.Append("     , reference_number_02 ");
            result.Append("     , reference_number_03 ");
            result.Append("     , additional_text_01 ");
            result.Append("     , additional_text_02 ");
            result.Append("     , additional_text_03 ");
            result.Append("     , created_kyosai_keiyaku_code ");
            result.Append("     , created_branch_code ");
            result.Append("     , imported_at ");
            result.Append("     , registered_at ");
            result.Append("     , updated_at ");
            result.Append(" ) VALUES( ");
            result.Append("     @kyosai_keiyaku_code ");
            result.Append("     , @branch_code ");
            result.Append("     , @construction_code ");
            result.Append("     , @first_kyosai_keiyaku_code ");
            result.Append("     , @first_branch_code ");
            result.Append("     , @upper_kyosai_keiyaku_code ");
            result.Append("     , @upper_branch_code ");
            result.Append("     , @own_kyosai_keiyaku_code ");
            result.Append("     , @own_branch_code ");
            result.Append("     , @first_kyosai_keiyaku_name ");
            result.Append("     , @upper_kyosai_keiyaku_name ");
            result.Append("     , @own_kyosai_keiyaku_name ");
            result.Append("     , @remarks_to_receptor ");
            result.Append("     , @reference_number_01 ");
            result.Append("     , @reference_number_02 ");
            result.Append("     , @reference_number_03 ");
            result.Append("     , @additional_text_01 ");
            result.Append("     , @additional_text_02 ");
            result.Append("     , @additional_text_03 ");
            result.Append("     , @created_kyosai_keiyaku_code ");
            result.Append("     , @created_branch_code ");
            result.Append("     , @imported_at ");
            result.Append("     , @registered_at ");
            result.Append("     , @updated_at ");
            result.Append(");");
            return result.ToString();
        }

        /// <summary>
        /// 作業所ツリー情報検索SQL取得
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string SearchConstructionTree()
        {
            // Looks up tree rows by exact equality on all nine code columns that
            // InsertConstructiontree fills first, so a returned row means that exact
            // site-and-chain link is already stored. Because '=' against NULL is never true in
            // SQL, binding NULL for any of the nine parameters returns no rows, even for a stored
            // row that holds NULL in the same column.
            StringBuilder result = new StringBuilder();
            // SELECT
            result.Append(" SELECT ");
            result.Append("     * ");
            result.Append(" FROM ");
            result.Append("     tr_construction_tree ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            result.Append("     AND branch_code = @branch_code ");
            result.Append("     AND construction_code = @construction_code ");
            result.Append("     AND first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            result.Append("     AND first_branch_code = @first_branch_code ");
            result.Append("     AND upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code ");
            result.Append("     AND upper_branch_code = @upper_branch_code ");
            result.Append("     AND own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code ");
            result.Append("     AND own_branch_code = @own_branch_code ");
            result.Append(";");
            return result.ToString();
        }

        /// <summary>
        /// 企業情報更新
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string UpdateTmCompany()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // UPDATE
            result.Append(" UPDATE tm_company SET ");
            // Overwrites the contact and registration details of the one company row keyed by
            // kyosai_keiyaku_code and branch_code. data_type, company_type, record_status,
            // registered_at and registered_user are not in the SET list, so they keep their stored
            // values. A key that matches no row changes nothing and raises no error.
            result.Append("     corporate_number = @corporateNumber ");
            result.Append("     , kyosai_keiyaku_name = @kyosaiKeiyakuName ");
            result.Append("     , post_code = @postCode ");
            result.Append("     , prefecture = @prefecture ");
            result.Append("     , address_1 = @address1 ");
            result.Append("     , address_2 = @address2 ");
            result.Append("     , address_3 = @address3 ");
            result.Append("     , tel = @tel ");
            result.Append("     , fax = @fax ");
            result.Append("     , contact_mail_address = @contactMailAddress ");
            result.Append("     , contact_department = @contactDepartment ");
            result.Append("     , contact_position = @contactPosition ");
            result.Append("     , contact_person_name = @contactPersonName ");
            result.Append("     , cutoff_date = @cutoffDate ");
            result.Append("     , cutoff_date_month_type = @cutoffDateMonthType ");
            result.Append("     , branch_business_code = @branchBusinessCode ");
            result.Append("     , ccus_company_id = @ccusCompanyId ");
            // Parameter names are camelCase and reuse those of InsertTmCompany, so one parameter
            // set can feed either statement. The insert needs five more parameters: dataType,
            // companyType, recordStatus, registeredAt and registeredUser.
            result.Append("     , imported_at = @importedAt ");
            result.Append("     , updated_at = @updatedAt ");
            result.Append("     , updated_user = @updatedUser ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND branch_code = @branchCode ");

            return result.ToString();
        }

        /// <summary>
        /// 企業情報登録
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string InsertTmCompany()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // INSERT
            result.Append(" INSERT INTO tm_company( ");
            // Adds one tm_company row from 27 camelCase parameters. It is a plain INSERT without
            // OR IGNORE, so a constraint conflict aborts the statement with an error instead of
            // being skipped as in InsertBranchBusiness.
            result.Append("     kyosai_keiyaku_code ");
            result.Append("    , branch_code ");
            result.Append("    , corporate_number ");
            result.Append("    , data_type ");
            result.Append("    , company_type ");
            result.Append("    , kyosai_keiyaku_name ");
            result.Append("    , post_code ");
            result.Append("    , prefecture ");
            result.Append("    , address_1 ");
            result.Append("    , address_2 ");
            result.Append("    , address_3 ");
            result.Append("    , tel ");
            result.Append("    , fax ");
            result.Append("    , contact_mail_address ");
            result.Append("    , contact_department ");
            result.Append("    , contact_position ");
            result.Append("    , contact_person_name ");
            result.Append("    , cutoff_date ");
            result.Append("    , cutoff_date_month_type ");
            result.Append("    , record_status ");
            result.Append("    , branch_business_code ");
            result.Append("    , ccus_company_id ");
            result.Append("    , imported_at ");
            result.Append("    , registered_at ");
            result.Append("    , registered_user ");
            result.Append("    , updated_at ");
            result.Append("    , updated_user ");
            result.Append(" ) VALUES( ");
            // The VALUES list follows the column list position by position. A new column needs its
            // parameter added at the same position, or later values land in the wrong columns.
            result.Append("     @kyosaiKeiyakuCode ");
            result.Append("    , @branchCode ");
            result.Append("    , @corporateNumber ");
            result.Append("    , @dataType ");
            result.Append("    , @companyType ");
            result.Append("    , @kyosaiKeiyakuName ");
            result.Append("    , @postCode ");
            result.Append("    , @prefecture ");
            result.Append("    , @address1 ");
            result.Append("    , @address2 ");
            result.Append("    , @address3 ");
            result.Append("    , @tel ");
            result.Append("    , @fax ");
            result.Append("    , @contactMailAddress ");
            result.Append("    , @contactDepartment ");
            result.Append("    , @contactPosition ");
            result.Append("    , @contactPersonName ");
            result.Append("    , @cutoffDate ");
            result.Append("    , @cutoffDateMonthType ");
            result.Append("    , @recordStatus ");
            result.Append("    , @branchBusinessCode ");
            result.Append("    , @ccusCompanyId ");
            result.Append("    , @importedAt ");
            result.Append("    , @registeredAt ");
            result.Append("    , @registeredUser ");
            result.Append("    , @updatedAt ");
            result.Append("    , @updatedUser ");
            result.Append(" ) ");

            return result.ToString();
        }

        /// <summary>
        /// 企業ファイル(テンポラリー)情報削除SQL
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlDeleteCompanyFileTemp()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // There is no WHERE clause, so this empties tw_company_file completely, whatever
            // company or branch each row belongs to. On an already empty table it deletes nothing
            // and raises no error.
            result.Append(" DELETE FROM tw_company_file ");
            return result.ToString();
        }

        /// <summary>
        /// 企業ファイル(テンポラリー)情報登録SQL
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlInsertCompanyFileTemp()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Records one company file in the work table: its folder and file names, a file_status
            // value and created/updated stamps, all bound from camelCase parameters. Rows build up
            // across calls until GetSqlDeleteCompanyFileTemp clears the table.
            result.Append(" INSERT INTO tw_company_file ( ");
            result.Append("   kyosai_keiyaku_code ");
            result.Append("   , branch_code ");
            result.Append("   , folder_name ");
            result.Append("   , file_name ");
            result.Append("   , file_status ");
            result.Append("   , created_at ");
            result.Append("   , created_user ");
            result.Append("   , updated_at ");
            result.Append("   , updated_user ");
            result.Append("  ) VALUES ( ");
            result.Append("   @kyosaiKeiyakuCode ");
            result.Append("   , @branchCode ");
            result.Append("   , @folderName ");
            result.Append("   , @fileName ");
            result.Append("   , @fileStatus ");
            result.Append("   , @createdAt ");
            result.Append("   , @createdUser ");
            result.Append("   , @updatedAt ");
            result.Append("   , @updatedUser ");
            result.Append("   ) ");
            return result.ToString();
        }

        /// <summary>
        /// 作業所ファイル(テンポラリー)情報削除SQL
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlDeleteConstructionFileTemp()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Like the company-file clear above, this has no filter and removes every row of
            // tw_construction_file. Afterwards GetSqlSelectConstructionFileTemp returns nothing
            // and GetSqlInsertConstructionFileFromTemp copies nothing until new rows are inserted.
            result.Append(" DELETE FROM tw_construction_file ");
            return result.ToString();
        }

        /// <summary>
        /// 作業所ファイル(テンポラリー)情報登録SQL
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlInsertConstructionFileTemp()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Adds one file row to tw_construction_file, identified by reporter company/branch,
            // contractor company/branch and construction_code.
            // GetSqlInsertConstructionFileFromTemp later filters on these same five columns, but
            // binds them under snake_case names instead of the camelCase names used here.
            result.Append(" INSERT INTO tw_construction_file ( ");
            result.Append("   reporter_kyosai_keiyaku_code ");
            result.Append("   , reporter_branch_code ");
            result.Append("   , contractor_kyosai_keiyaku_code ");
            result.Append("   , contractor_branch_code ");
            result.Append("   , construction_code ");
            result.Append("   , folder_name ");
            result.Append("   , file_name ");
            result.Append("   , file_status ");
            result.Append("   , created_at ");
            result.Append("   , created_user ");
            result.Append("   , updated_at ");
            result.Append("   , updated_user ");
            result.Append("  ) VALUES ( ");
            result.Append("   @reporterKyosaiKeiyakuCode ");
            result.Append("   , @reporterBranchCode ");
            result.Append("   , @contractorKyosaiKeiyakuCode ");
            result.Append("   , @contractorBranchCode ");
            result.Append("   , @constructionCode ");
            result.Append("   , @folderName ");
            result.Append("   , @fileName ");
            result.Append("   , @fileStatus ");
            result.Append("   , @createdAt ");
            result.Append("   , @createdUser ");
            result.Append("   , @updatedAt ");
            result.Append("   , @updatedUser ");
            result.Append("   ) ");
            return result.ToString();
        }

        /// <summary>
        /// 作業所ファイル(テンポラリー)情報取得SQL
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlSelectConstructionFileTemp()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Reads every row of the construction-file work table without a filter, so the result
            // holds all files inserted since the last clear, for any reporter or site.
            result.Append(" SELECT ");
            result.Append("   * ");
            result.Append(" FROM ");
            // SQLite matches table names regardless of case, so tw_Construction_file refers to the
            // same table that the insert and delete statements call tw_construction_file.
            result.Append("   tw_Construction_file ");
            return result.ToString();
        }

        /// <summary>
        /// 作業所ファイルテーブル情報取得SQL
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlSelectConstructionFile()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Looks up the permanent file rows for one exact combination of reporter
            // company/branch, contractor company/branch and site code, with all five parameters in
            // snake_case. It uses the same five-column filter as
            // GetSqlInsertConstructionFileFromTemp, so the two statements pick the same key set,
            // one from the permanent table and one from the work table.
            result.Append(" SELECT ");
            result.Append("   * ");
            result.Append(" FROM ");
            result.Append("   tr_construction_file ");
            result.Append(" WHERE ");
            result.Append("     reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            result.Append("     AND reporter_branch_code = @reporter_branch_code ");
            result.Append("     AND contractor_kyosai_keiyaku_code = @contractor_kyosai_keiyaku_code ");
            result.Append("     AND contractor_branch_code = @contractor_branch_code ");
            result.Append("     AND construction_code = @construction_code ");
            return result.ToString();
        }

        /// <summary>
        /// 作業所ファイルテーブル情報登録SQL
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlInsertConstructionFileFromTemp()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Copies the work-table rows for one reporter/contractor/site combination into
            // tr_construction_file. INSERT ... SELECT * maps columns by position, not by name, so
            // both tables must have the same number of columns in the same order. If either table
            // gains or reorders a column, the copy fails or puts values into the wrong columns.
            // Rows for other keys stay in the work table, and a filter that matches nothing
            // inserts zero rows without error.
            result.Append(" INSERT INTO tr_construction_file ");
            result.Append("   SELECT ");
            result.Append("     * ");
            result.Append("   FROM ");
            result.Append("     tw_construction_file ");
            result.Append("   WHERE ");
            result.Append("     reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            result.Append("     AND reporter_branch_code = @reporter_branch_code ");
            result.Append("     AND contractor_kyosai_keiyaku_code = @contractor_kyosai_keiyaku_code ");
            result.Append("     AND contractor_branch_code = @contractor_branch_code ");
            result.Append("     AND construction_code = @construction_code ");
            return result.ToString();
        }


        /// <summary>
        /// 更新時にダウンロードした作業所そのものの情報テンポラリ(作業所情報)作成SQL
        /// </summary>
        /// <returns></returns>
        public static string GetCreateTmpTmConstruction()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Defines a 48-column snapshot table whose column order must match tm_construction,
            // because GetInsertTmpTmConstruction fills it with SELECT *, which copies by position.
            // IF NOT EXISTS makes a repeat call do nothing, so a table left from an earlier run
            // keeps its old rows until GetInitializeTmpTmConstruction clears it.
            result.Append(" CREATE TABLE IF NOT EXISTS TMP_tm_construction( ");
            result.Append("     kyosai_keiyaku_code TEXT not null ");
            result.Append("     , branch_code TEXT not null ");
            result.Append("     , construction_code TEXT not null ");
            result.Append("     , kyosai_keiyaku_name TEXT not null ");
            result.Append("     , construction_name TEXT not null ");
            // The defaults of 1 on data_type and report_type apply only when an insert leaves
            // those columns out. The SELECT * copy always supplies them, and an explicit NULL
            // there is rejected by NOT NULL rather than replaced by 1.
            result.Append("     , data_type TEXT default 1 not null ");
            result.Append("     , report_type TEXT default 1 not null ");
            result.Append("     , application_construction_code TEXT ");
            result.Append("     , business_code TEXT ");
            result.Append("     , branch_business_code TEXT ");
            result.Append("     , owner_name TEXT ");
            result.Append("     , contractor_name TEXT ");
            result.Append("     , contractor_type TEXT ");
            result.Append("     , construction_starting_date TEXT ");
            result.Append("     , construction_completion_date TEXT ");
            result.Append("     , cutoff_date TEXT ");
            result.Append("     , cutoff_date_month_type TEXT ");
            result.Append("     , construction_name_alias TEXT ");
            result.Append("     , company_name_alias TEXT ");
            result.Append("     , post_code TEXT ");
            result.Append("     , prefecture TEXT ");
            result.Append("     , address_1 TEXT ");
            result.Append("     , address_2 TEXT ");
            result.Append("     , address_3 TEXT ");
            result.Append("     , tel TEXT ");
            result.Append("     , fax TEXT ");
            result.Append("     , contact_mail_address TEXT ");
            result.Append("     , contact_department TEXT ");
            result.Append("     , contact_position TEXT ");
            result.Append("     , contact_person_name TEXT ");
            result.Append("     , additional_text_01 TEXT ");
            result.Append("     , additional_text_02 TEXT ");
            result.Append("     , additional_text_03 TEXT ");
            result.Append("     , record_status TEXT ");
            result.Append("     , construction_status TEXT ");
            result.Append("     , electronic_application_status TEXT ");
            result.Append("     , site_id TEXT ");
            // site_id_sub_number is the only INTEGER column. Every other column has TEXT affinity,
            // so SQLite stores a number copied into one of them as text.
            result.Append("     , site_id_sub_number INTEGER ");
            result.Append("     , jv_name TEXT ");
            result.Append("     , jv_status TEXT ");
            result.Append("     , designated_format_import_status TEXT ");
            result.Append("     , prime_first_batch_csv_import_status TEXT ");
            result.Append("     , multiple_construction_aggregation_status TEXT ");
            result.Append("     , imported_at TEXT ");
            result.Append("     , registered_at TEXT ");
            result.Append("     , registered_user TEXT ");
            result.Append("     , updated_at TEXT ");
            result.Append("     , updated_user TEXT ");
            // The primary key is the site's company, branch and construction codes. Copying into
            // the table again while the earlier copy's rows are still there fails at the first
            // repeated key.
            result.Append("     , CONSTRAINT TMP_tm_construction_PKC primary key (kyosai_keiyaku_code, branch_code, construction_code)) ");
            return result.ToString();
        }

        /// <summary>
        /// 更新時にダウンロードした作業員そのものの情報テンポラリ(作業員情報)作成SQL
        /// </summary>
        /// <returns></returns>
        public static string GetCreateTmpTmWorker()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Defines a 22-column snapshot of tm_worker. GetInsertTmpTmWorker also fills it
            // positionally with SELECT *, so its column order has to follow tm_worker's exactly.
            // The first eight columns are NOT NULL, so a source row with NULL in any of them, such
            // as a missing first_book_delivered_date, makes the whole copy fail.
            result.Append(" CREATE TABLE IF NOT EXISTS TMP_tm_worker( ");
            result.Append("     kyosai_keiyaku_code TEXT NOT NULL ");
            result.Append("     , kyosai_worker_code TEXT NOT NULL ");
            result.Append("     , corporate_number TEXT NOT NULL ");
            result.Append("     , last_name TEXT NOT NULL ");
            result.Append("     , first_name TEXT NOT NULL ");
            result.Append("     , stamp_type TEXT NOT NULL ");
            result.Append("     , first_book_delivered_date TEXT NOT NULL ");
            result.Append("     , last_updated_date_of_book TEXT NOT NULL ");
            result.Append("     , number_of_book TEXT default 1 ");
            result.Append("     , technician_id TEXT ");
            result.Append("     , remarks TEXT ");
            result.Append("     , additional_text_01 TEXT ");
            result.Append("     , additional_text_02 TEXT ");
            result.Append("     , additional_text_03 TEXT ");
            result.Append("     , group_01 TEXT ");
            result.Append("     , group_02 TEXT ");
            result.Append("     , record_status TEXT ");
            result.Append("     , imported_at TEXT ");
            result.Append("     , registered_at TEXT ");
            result.Append("     , registered_user TEXT ");
            result.Append("     , updated_at TEXT ");
            result.Append("     , updated_user TEXT ");
            // Workers are keyed by company code and worker code only. No branch code is part of
            // the key, so one company cannot hold the same worker code twice, even across
            // branches.
            result.Append("     , CONSTRAINT TMP_tm_worker_PKC PRIMARY KEY (kyosai_keiyaku_code, kyosai_worker_code)) ");
            return result.ToString();
        }

        /// <summary>
        /// 更新時にダウンロードした作業所そのものの情報テンポラリ(作業所情報)データ初期化SQL
        /// </summary>
        /// <returns></returns>
        public static string GetInitializeTmpTmConstruction()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Empties the site snapshot but keeps its definition. Run after
            // GetCreateTmpTmConstruction, it makes sure the next copy starts from zero rows, which
            // the primary key requires.
            result.Append(" DELETE FROM TMP_tm_construction ");
            return result.ToString();
        }

        /// <summary>
        /// 更新時にダウンロードした作業員そのものの情報テンポラリ(作業員情報)データ初期化SQL
        /// </summary>
        /// <returns></returns>
        public static string GetInitializeTmpTmWorker()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Empties the worker snapshot while keeping the table. Without this step, rows left by
            // an earlier run would collide with the next copy on the company/worker primary key.
            result.Append(" DELETE FROM TMP_tm_worker ");
            return result.ToString();
        }

        /// <summary>
        /// 更新時にダウンロードした作業所そのものの情報のデータを作業所テンポラリへInsert SQL
        /// </summary>
        /// <returns></returns>
        public static string GetInsertTmpTmConstruction()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Copies every tm_construction row, for all companies and branches, into the snapshot
            // by position. It fails if the snapshot table does not exist or already holds one of
            // the same three-part keys.
            result.Append(" INSERT INTO TMP_tm_construction ");
            result.Append("     SELECT ");
            result.Append("         * ");
            result.Append("     FROM ");
            result.Append("         tm_construction ");
            return result.ToString();
        }

        /// <summary>
        /// 更新時にダウンロードした作業員そのものの情報のデータを作業員テンポラリへInsert SQL
        /// </summary>
        /// <returns></returns>
        public static string GetInsertTmpTmWorker()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Copies every tm_worker row into the worker snapshot by position. It fails on a
            // missing table, a repeated company/worker key, or a NULL in one of the snapshot's NOT
            // NULL columns.
            result.Append(" INSERT INTO TMP_tm_worker ");
            result.Append("     SELECT ");
            result.Append("         * ");
            result.Append("     FROM ");
            result.Append("         tm_worker ");
            return result.ToString();
        }



        /// <summary>
        /// 作成したテンポラリー作業所情報テーブル取得SQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectTmpTmConstruction()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Reads the whole site snapshot with all 48 columns named in table order, so readers
            // get the same positions whether they index by name or by ordinal.
            result.Append(" SELECT ");
            result.Append("     kyosai_keiyaku_code ");
            result.Append("     , branch_code ");
            result.Append("     , construction_code ");
            result.Append("     , kyosai_keiyaku_name ");
            result.Append("     , construction_name ");
            result.Append("     , data_type ");
            result.Append("     , report_type ");
            result.Append("     , application_construction_code ");
            result.Append("     , business_code ");
            result.Append("     , branch_business_code ");
            result.Append("     , owner_name ");
            result.Append("     , contractor_name ");
            result.Append("     , contractor_type ");
            result.Append("     , construction_starting_date ");
            result.Append("     , construction_completion_date ");
            result.Append("     , cutoff_date ");
            result.Append("     , cutoff_date_month_type ");
            result.Append("     , construction_name_alias ");
            result.Append("     , company_name_alias ");
            result.Append("     , post_code ");
            result.Append("     , prefecture ");
            result.Append("     , address_1 ");
            result.Append("     , address_2 ");
            result.Append("     , address_3 ");
            result.Append("     , tel ");
            result.Append("     , fax ");
            result.Append("     , contact_mail_address ");
            result.Append("     , contact_department ");
            result.Append("     , contact_position ");
            result.Append("     , contact_person_name ");
            result.Append("     , additional_text_01 ");
            result.Append("     , additional_text_02 ");
            result.Append("     , additional_text_03 ");
            result.Append("     , record_status ");
            result.Append("     , construction_status ");
            result.Append("     , electronic_application_status ");
            result.Append("     , site_id ");
            result.Append("     , site_id_sub_number ");
            result.Append("     , jv_name ");
            result.Append("     , jv_status ");
            result.Append("     , designated_format_import_status ");
            result.Append("     , prime_first_batch_csv_import_status ");
            // multiple_construction_aggregation_status is read here but is bound by neither
            // GetSqlUpdateTmConstruction nor GetSqlInsertTmConstruction. A row written back
            // through them therefore keeps its current value on update and gets the table default
            // on insert.
            result.Append("     , multiple_construction_aggregation_status ");
            result.Append("     , imported_at ");
            result.Append("     , registered_at ");
            result.Append("     , registered_user ");
            result.Append("     , updated_at ");
            result.Append("     , updated_user ");
            result.Append(" FROM ");
            result.Append("     TMP_tm_construction ");
            return result.ToString();
        }

        /// <summary>
        /// 作業所情報一時テーブルのデータを使って更新するSQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlUpdateTmConstruction()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Rewrites every non-key column of one tm_construction row except
            // multiple_construction_aggregation_status, and matches the row by company, branch and
            // construction code. The camelCase parameter names are the same as
            // GetSqlInsertTmConstruction's, so one parameter set built from a snapshot row can run
            // either statement. An update whose key has no row changes zero rows and raises no
            // error.
            result.Append(" UPDATE ");
            result.Append("     tm_construction ");
            result.Append(" SET ");
            result.Append("     kyosai_keiyaku_name = @kyosaiKeiyakuName ");
            result.Append("     , construction_name = @constructionName ");
            result.Append("     , data_type = @dataType ");
            result.Append("     , report_type = @reportType ");
            result.Append("     , application_construction_code = @applicationConstructionCode ");
            result.Append("     , business_code = @businessCode ");
            result.Append("     , branch_business_code = @branchBusinessCode ");
            result.Append("     , owner_name = @ownerName ");
            result.Append("     , contractor_name = @contractorName ");
            result.Append("     , contractor_type = @contractorType ");
            result.Append("     , construction_starting_date = @constructionStartingDate ");
            result.Append("     , construction_completion_date = @constructionCompletionDate ");
            result.Append("     , cutoff_date = @cutoffDate ");
            result.Append("     , cutoff_date_month_type = @cutoffDateMonthType ");
            result.Append("     , construction_name_alias = @constructionNameAlias ");
            result.Append("     , company_name_alias = @companyNameAlias ");
            result.Append("     , post_code = @postCode ");
            result.Append("     , prefecture = @prefecture ");
            // Address and additional-text values are written exactly as bound. Unlike
            // InsertConstruction, no '#013' conversion happens here.
            result.Append("     , address_1 = @address1 ");
            result.Append("     , address_2 = @address2 ");
            result.Append("     , address_3 = @address3 ");
            result.Append("     , tel = @tel ");
            result.Append("     , fax = @fax ");
            result.Append("     , contact_mail_address = @contactMailAddress ");
            result.Append("     , contact_department = @contactDepartment ");
            result.Append("     , contact_position = @contactPosition ");
            result.Append("     , contact_person_name = @contactPersonName ");
            result.Append("     , additional_text_01 = @additionalText01 ");
            result.Append("     , additional_text_02 = @additionalText02 ");
            result.Append("     , additional_text_03 = @additionalText03 ");
            result.Append("     , record_status = @recordStatus ");
            result.Append("     , construction_status = @constructionStatus ");
            result.Append("     , electronic_application_status = @electronicApplicationStatus ");
            result.Append("     , site_id = @siteId ");
            result.Append("     , site_id_sub_number = @siteIdSubNumber ");
            result.Append("     , jv_name = @jvName ");
            result.Append("     , jv_status = @jvStatus ");
            result.Append("     , designated_format_import_status = @designatedFormatImportStatus ");
            result.Append("     , prime_first_batch_csv_import_status = @primeFirstBatchCsvImportStatus ");
            result.Append("     , imported_at = @importedAt ");
            result.Append("     , registered_at = @registeredAt ");
            result.Append("     , registered_user = @registeredUser ");
            result.Append("     , updated_at = @updatedAt ");
            result.Append("     , updated_user = @updatedUser ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND branch_code = @branchCode ");
            // This last fragment has no trailing space, so any clause appended after it must begin
            // with a space, or it runs into the parameter name.
            result.Append("     AND construction_code = @constructionCode");
            return result.ToString();
        }

        /// <summary>
        /// 作業所情報一時テーブルのデータを使って取り込み(新規)するSQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertTmConstruction()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();
            
            // Inserts one tm_construction row with 47 columns, which is every snapshot column
            // except multiple_construction_aggregation_status. That column is left to the table
            // default. As a plain INSERT, it fails instead of overwriting when it conflicts with a
            // key or unique constraint.
            result.Append(" INSERT INTO ");
            result.Append("     tm_construction ");
            result.Append("     ( ");
            result.Append("         kyosai_keiyaku_code ");
            result.Append("         , branch_code ");
            result.Append("         , construction_code ");
            result.Append("         , kyosai_keiyaku_name ");
            result.Append("         , construction_name ");
            result.Append("         , data_type ");
            result.Append("         , report_type ");
            result.Append("         , application_construction_code ");
            result.Append("         , business_code ");
            result.Append("         , branch_business_code ");
            result.Append("         , owner_name ");
            result.Append("         , contractor_name ");
            result.Append("         , contractor_type ");
            result.Append("         , construction_starting_date ");
            result.Append("         , construction_completion_date ");
            result.Append("         , cutoff_date ");
            result.Append("         , cutoff_date_month_type ");
            result.Append("         , construction_name_alias ");
            result.Append("         , company_name_alias ");
            result.Append("         , post_code ");
            result.Append("         , prefecture ");
            result.Append("         , address_1 ");
            result.Append("         , address_2 ");
            result.Append("         , address_3 ");
            result.Append("         , tel ");
            result.Append("         , fax ");
            result.Append("         , contact_mail_address ");
            result.Append("         , contact_department ");
            result.Append("         , contact_position ");
            result.Append("         , contact_person_name ");
            result.Append("         , additional_text_01 ");
            result.Append("         , additional_text_02 ");
            result.Append("         , additional_text_03 ");
            result.Append("         , record_status ");
            result.Append("         , construction_status ");
            result.Append("         , electronic_application_status ");
            result.Append("         , site_id ");
            result.Append("         , site_id_sub_number ");
            result.Append("         , jv_name ");
            result.Append("         , jv_status ");
            result.Append("         , designated_format_import_status ");
            result.Append("         , prime_first_batch_csv_import_status ");
            result.Append("         , imported_at ");
            result.Append("         , registered_at ");
            result.Append("         , registered_user ");
            result.Append("         , updated_at ");
            result.Append("         , updated_user ");
            // Each camelCase parameter sits at the same position as its column above, and every
            // value is stored exactly as bound.
            result.Append("     ) VALUES ( ");
            result.Append("         @kyosaiKeiyakuCode ");
            result.Append("         , @branchCode ");
            result.Append("         , @constructionCode ");
            result.Append("         , @kyosaiKeiyakuName ");
            result.Append("         , @constructionName ");
            result.Append("         , @dataType ");
            result.Append("         , @reportType ");
            result.Append("         , @applicationConstructionCode ");
            result.Append("         , @businessCode ");
            result.Append("         , @branchBusinessCode ");
            result.Append("         , @ownerName ");
            result.Append("         , @contractorName ");
            result.Append("         , @contractorType ");
            result.Append("         , @constructionStartingDate ");
            result.Append("         , @constructionCompletionDate ");
            result.Append("         , @cutoffDate ");
            result.Append("         , @cutoffDateMonthType ");
            result.Append("         , @constructionNameAlias ");
            result.Append("         , @companyNameAlias ");
            result.Append("         , @postCode ");
            result.Append("         , @prefecture ");
            result.Append("         , @address1 ");
            result.Append("         , @address2 ");
            result.Append("         , @address3 ");
            result.Append("         , @tel ");
            result.Append("         , @fax ");
            result.Append("         , @contactMailAddress ");
            result.Append("         , @contactDepartment ");
            result.Append("         , @contactPosition ");
            result.Append("         , @contactPersonName ");
            result.Append("         , @additionalText01 ");
            result.Append("         , @additionalText02 ");
            result.Append("         , @additionalText03 ");
            result.Append("         , @recordStatus ");
            result.Append("         , @constructionStatus ");
            result.Append("         , @electronicApplicationStatus ");
            result.Append("         , @siteId ");
            result.Append("         , @siteIdSubNumber ");
            result.Append("         , @jvName ");
            result.Append("         , @jvStatus ");
            result.Append("         , @designatedFormatImportStatus ");
            result.Append("         , @primeFirstBatchCsvImportStatus ");
            result.Append("         , @importedAt ");
            result.Append("         , @registeredAt ");
            result.Append("         , @registeredUser ");
            result.Append("         , @updatedAt ");
            result.Append("         , @updatedUser ");
            result.Append("     ) ");
            return result.ToString();
        }

        /// <summary>
        /// 作成したテンポラリー作業員情報テーブル取得SQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectTmpTmWorker()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Reads all 22 worker snapshot columns in table order, for every worker of every
            // company, with no filter applied.
            result.Append(" SELECT ");
            result.Append("     kyosai_keiyaku_code ");
            result.Append("     , kyosai_worker_code ");
            result.Append("     , corporate_number ");
            result.Append("     , last_name ");
            result.Append("     , first_name ");
            result.Append("     , stamp_type ");
            result.Append("     , first_book_delivered_date ");
            result.Append("     , last_updated_date_of_book ");
            result.Append("     , number_of_book ");
            result.Append("     , technician_id ");
            result.Append("     , remarks ");
            result.Append("     , additional_text_01 ");
            result.Append("     , additional_text_02 ");
            result.Append("     , additional_text_03 ");
            result.Append("     , group_01 ");
            result.Append("     , group_02 ");
            result.Append("     , record_status ");
            result.Append("     , imported_at ");
            result.Append("     , registered_at ");
            result.Append("     , registered_user ");
            result.Append("     , updated_at ");
            result.Append("     , updated_user ");
            result.Append(" FROM ");
            result.Append("     TMP_tm_worker ");
            return result.ToString();
        }

        /// <summary>
        /// 作業員情報テーブルへ更新SQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlUpdateTmWorker()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Overwrites all twenty non-key columns of the worker row keyed by company and worker
            // code, registered_at and registered_user included. The parameter names match
            // GetSqlInsertTmWorker's, so one parameter set serves both statements. A key with no
            // row changes nothing.
            result.Append(" UPDATE ");
            result.Append("     tm_worker ");
            result.Append(" SET ");
            result.Append("     corporate_number = @corporateNumber ");
            result.Append("     , last_name = @lastName ");
            result.Append("     , first_name = @firstName ");
            result.Append("     , stamp_type = @stampType ");
            result.Append("     , first_book_delivered_date = @firstBookDeliveredDate ");
            result.Append("     , last_updated_date_of_book = @lastUpdatedDateOfBook ");
            result.Append("     , number_of_book = @numberOfBook ");
            result.Append("     , technician_id = @technicianId ");
            result.Append("     , remarks = @remarks ");
            result.Append("     , additional_text_01 = @additionalText01 ");
            result.Append("     , additional_text_02 = @additionalText02 ");
            result.Append("     , additional_text_03 = @additionalText03 ");
            result.Append("     , group_01 = @group01 ");
            result.Append("     , group_02 = @group02 ");
            result.Append("     , record_status = @recordStatus ");
            result.Append("     , imported_at = @importedAt ");
            result.Append("     , registered_at = @registeredAt ");
            result.Append("     , registered_user = @registeredUser ");
            result.Append("     , updated_at = @updatedAt ");
            result.Append("     , updated_user = @updatedUser ");
            result.Append(" WHERE ");
            // The row is matched by company and worker code only, the same two columns that form
            // the snapshot's primary key; no branch code is involved.
            result.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");
            return result.ToString();
        }

        /// <summary>
        /// テンポラリー作業員テーブルを使って取り込み(新規)するSQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertTmWorker()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Inserts one tm_worker row with all 22 snapshot columns bound explicitly, so no table
            // default is used. A conflicting key makes it fail rather than update the existing
            // row.
            result.Append(" INSERT INTO ");
            result.Append("     tm_worker ");
            result.Append("     ( ");
            result.Append("         kyosai_keiyaku_code ");
            result.Append("         , kyosai_worker_code ");
            result.Append("         , corporate_number ");
            result.Append("         , last_name ");
            result.Append("         , first_name ");
            result.Append("         , stamp_type ");
            result.Append("         , first_book_delivered_date ");
            result.Append("         , last_updated_date_of_book ");
            result.Append("         , number_of_book ");
            result.Append("         , technician_id ");
            result.Append("         , remarks ");
            result.Append("         , additional_text_01 ");
            result.Append("         , additional_text_02 ");
            result.Append("         , additional_text_03 ");
            result.Append("         , group_01 ");
            result.Append("         , group_02 ");
            result.Append("         , record_status ");
            result.Append("         , imported_at ");
            result.Append("         , registered_at ");
            result.Append("         , registered_user ");
            result.Append("         , updated_at ");
            result.Append("         , updated_user ");
            result.Append("     ) VALUES ( ");
            result.Append("         @kyosaiKeiyakuCode ");
            result.Append("         , @kyosaiWorkerCode ");
            result.Append("         , @corporateNumber ");
            result.Append("         , @lastName ");
            result.Append("         , @firstName ");
            result.Append("         , @stampType ");
            result.Append("         , @firstBookDeliveredDate ");
            result.Append("         , @lastUpdatedDateOfBook ");
            result.Append("         , @numberOfBook ");
            result.Append("         , @technicianId ");
            result.Append("         , @remarks ");
            result.Append("         , @additionalText01 ");
            result.Append("         , @additionalText02 ");
            result.Append("         , @additionalText03 ");
            result.Append("         , @group01 ");
            result.Append("         , @group02 ");
            result.Append("         , @recordStatus ");
            result.Append("         , @importedAt ");
            result.Append("         , @registeredAt ");
            result.Append("         , @registeredUser ");
            result.Append("         , @updatedAt ");
            result.Append("         , @updatedUser ");
            result.Append("     ) ");
            return result.ToString();
        }

        /// <summary>
        /// 更新時にダウンロードした作業所そのものの情報テンポラリ(作業所情報)削除SQL
        /// </summary>
        /// <returns></returns>
        public static string GetDropTmpTmConstruction()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // IF EXISTS lets this run without error when the table was never created or was
            // already dropped. Dropping removes the rows and the definition, so the next
            // GetCreateTmpTmConstruction builds the table afresh.
            result.Append(" DROP TABLE IF EXISTS TMP_tm_construction ");
            return result.ToString();
        }

        /// <summary>
        /// 更新時にダウンロードした作業員そのものの情報テンポラリ(作業員情報)削除SQL
        /// </summary>
        /// <returns></returns>
        public static string GetDropTmpTmWorker()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Works like the site snapshot drop. It removes the worker snapshot and its rows, and
            // raises no error when the table is absent.
            result.Append(" DROP TABLE IF EXISTS TMP_tm_worker ");
            return result.ToString();
        }

        /// <summary>
        /// 企業ファイル情報取得
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlSelectCompanyFile()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();
            
            // Lists the folder and file names of the permanent company files for one company and
            // branch. It takes snake_case parameters, although the work-table insert binds the
            // same columns in camelCase.
            result.Append(" SELECT ");
            result.Append("     kyosai_keiyaku_code ");
            result.Append("     , branch_code ");
            result.Append("     , folder_name ");
            result.Append("     , file_name ");
            result.Append(" FROM ");
            result.Append("     tr_company_file ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            result.Append("     AND branch_code = @branch_code ");
            return result.ToString();
        }

        /// <summary>
        /// 事業所番号情報取得
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlSelectBranchBusiness()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Returns only branch_business_code for the given company and code, so a returned row
            // just confirms the pair exists; the value returned is the one bound.
            // SearchBranchBusiness uses the same filter but returns every column and expects
            // snake_case parameter names.
            result.Append(" SELECT ");
            result.Append("     branch_business_code ");
            result.Append(" FROM ");
            result.Append("     tm_branch_business ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND branch_business_code = @branchBusinessCode ");
            return result.ToString();
        }

        /// <summary>
        /// 代表作業所情報を取得
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlSelectRepresentativeConstruction()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Returns the keys of sites under the given company and branch whose
            // multiple_construction_aggregation_status is the text '1'. A site with any other
            // status, or NULL, is not returned.
            result.Append(" SELECT ");
            result.Append("     kyosai_keiyaku_code ");
            result.Append("     , branch_code ");
            result.Append("     , construction_code ");
            result.Append(" FROM ");
            result.Append("     tm_construction ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND branch_code = @branchCode ");
            result.Append("     AND multiple_construction_aggregation_status = '1' ");
            // The <> test leaves out exactly this one literal construction code. A NULL
            // construction_code would also be left out, because <> against NULL is never true.
            result.Append("     AND construction_code <> '11111111111111111111' ");
            return result.ToString();
        }

        /// <summary>
        /// 作業所履歴の有無SQL
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlWorkingHistoryExists()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Presence is read from the row count: one or more rows means working history exists
            // for the three-part site key, and zero rows means it does not.
            result.Append(" SELECT ");
            result.Append("     * ");
            result.Append(" FROM ");
            result.Append("     tr_working_history ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND branch_code = @branchCode ");
            result.Append("     AND construction_code = @constructionCode ");
            return result.ToString();
        }

        /// <summary>
        /// 作業員作業所紐付け情報の有無SQL
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlConstructionAndWorkerExists()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Uses the same three camelCase site parameters as GetSqlWorkingHistoryExists, so one
            // parameter set can run both checks. Any returned row means the site has at least one
            // worker link.
            result.Append(" SELECT ");
            result.Append("     * ");
            result.Append(" FROM ");
            result.Append("     tr_construction_and_worker ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND branch_code = @branchCode ");
            result.Append("     AND construction_code = @constructionCode ");
            return result.ToString();
        }

        /// <summary>
        /// 作業所ツリー情報の有無SQL
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlSubcontractorConstructionTreeExists()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Finds the tree rows of a site whose first company/branch pair differs from the
            // caller's own pair. With @kyosaiKeiyakuCode A and @branchCode 1, a row whose first
            // pair is A/1 is skipped, while rows with first B/1 or A/2 are returned, since one
            // differing code is enough. Each of the two parameters is used twice, once to pick the
            // site and once in the inequality.
            result.Append(" SELECT ");
            result.Append("     * ");
            result.Append(" FROM ");
            result.Append("     tr_construction_tree ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND branch_code = @branchCode ");
            result.Append("     AND construction_code = @constructionCode ");
            // If first_kyosai_keiyaku_code or first_branch_code is NULL, that inequality yields
            // NULL. Such a row is returned only when the other column differs.
            result.Append("     AND (first_kyosai_keiyaku_code != @kyosaiKeiyakuCode ");
            result.Append("     OR first_branch_code != @branchCode) ");
            return result.ToString();
        }

        /// <summary>
        /// 個別提供非該当作業所のcsvファイルが存在するか
        /// </summary>
        /// <returns></returns>
        public static string GetSqlConstructionFileInfoNotApplicable()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Lists the file rows of one reporter company and branch whose site in tm_construction
            // has multiple_construction_aggregation_status '0'. The WHERE test on const also drops
            // any file with no matching site row, because the joined status is then NULL and NULL
            // = '0' is not true.
            result.Append(" SELECT ");
            result.Append("     reporter_kyosai_keiyaku_code ");
            result.Append("     , reporter_branch_code ");
            result.Append("     , contractor_kyosai_keiyaku_code ");
            result.Append("     , contractor_branch_code ");
            // construction_code, updated_at and updated_user exist in both joined tables. They are
            // therefore qualified with tr_construction_file and aliased back to their plain names
            // for readers that look them up by name. Every other unqualified column must exist in
            // only one of the two tables, or SQLite rejects the query as ambiguous.
            result.Append("     , tr_construction_file.construction_code AS construction_code ");
            result.Append("     , folder_name ");
            result.Append("     , file_name ");
            result.Append("     , file_status ");
            result.Append("     , created_at ");
            result.Append("     , created_user ");
            result.Append("     , tr_construction_file.updated_at AS updated_at ");
            result.Append("     , tr_construction_file.updated_user AS updated_user ");
            result.Append(" FROM ");
            result.Append("    tr_construction_file ");
            result.Append(" LEFT JOIN ");
            result.Append("    tm_construction AS const ");
            result.Append("    ON ( ");
            // The join pairs the file's reporter codes with the site's own company and branch
            // codes; the contractor codes take no part in it.
            result.Append("        tr_construction_file.reporter_kyosai_keiyaku_code = const.kyosai_keiyaku_code ");
            result.Append("        AND tr_construction_file.reporter_branch_code = const.branch_code ");
            result.Append("        AND tr_construction_file.construction_code = const.construction_code ");
            result.Append("     ) ");
            result.Append(" WHERE ");
            result.Append("     reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            result.Append("     AND reporter_branch_code = @reporterBranchCode ");
            result.Append("     AND const.multiple_construction_aggregation_status = '0' ");
            return result.ToString();
        }

        /// <summary>
        /// 代表作業所情報でかつ複数作業所の被取得情報になっている作業所情報をセットで取得
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string GetSqlSelectRepresentativeConstructionAndBeingSetDataOne()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Returns the key of a single site, given its full company/branch/construction key,
            // only if its multiple_construction_aggregation_status is anything other than '0'. '1'
            // and every other non-'0' value qualify, but NULL does not, because NULL <> '0' is not
            // true. Zero rows therefore means the site is missing, or its status is '0' or NULL.
            result.Append(" SELECT ");
            result.Append("     kyosai_keiyaku_code ");
            result.Append("     , branch_code ");
            result.Append("     , construction_code ");
            result.Append(" FROM ");
            result.Append("     tm_construction ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND branch_code = @branchCode ");
            result.Append("     AND multiple_construction_aggregation_status <> '0' ");
            result.Append("     AND construction_code = @constructionCode ");
            return result.ToString();
        }

        /// <summary>
        /// 事業所番号情報検索SQL取得
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string SearchBranchBusiness()
        {
            // Returns all columns for one company/branch-business pair. Its snake_case parameter
            // names are the ones InsertBranchBusiness also uses, so the insert's parameter set can
            // drive this lookup too.
            StringBuilder result = new StringBuilder();
            // SELECT
            result.Append(" SELECT ");
            result.Append("     * ");
            result.Append(" FROM ");
            result.Append("     tm_branch_business ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            result.Append("     AND branch_business_code = @branch_business_code ");
            result.Append(";");
            return result.ToString();
        }

        /// <summary>
        /// 事業所番号情報登録SQL取得
        /// </summary>
        /// <returns>返却用SQL</returns>
        public static string InsertBranchBusiness()
        {
            StringBuilder result = new StringBuilder();
            // INSERT
            result.Append(" INSERT OR IGNORE INTO tm_branch_business( ");
            result.Append("     kyosai_keiyaku_code ");
            result.Append("     , branch_business_code ");
            result.Append("     , branch_business_name ");
            result.Append("     , validity_status ");
            result.Append("     , registered_at ");
            result.Append("     , registered_user  ");
            result.Append("     , updated_at ");
            result.Append("     , updated_user ");
            result.Append(" ) VALUES( ");
            result.Append("     @kyosai_keiyaku_code ");
            result.Append("     , @branch_business_code ");
            result.Append("     , @branch_business_name ");
            result.Append("     , @validity_status ");
            result.Append("     , @registered_at ");
            result.Append("     , @registered_user ");
            result.Append("     , @updated_at ");
            result.Append("     , @updated_user ");
            result.Append(");");
            return result.ToString();
        }

        /// <summary>
        /// 作業所コードが適用作業所コードカラムに存在する作業所情報をSELECTする。(1件でもデータが返ってきた場合アップロード中止)
        /// </summary>
        /// <returns></returns>
        public static string GetSqlConstructionCodeExistsInApplicationConstructionCode()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Looks for sites of the same company and branch that give the bound code as their
            // application_construction_code. With @constructionCode S, another site T whose
            // application code is S is returned. S's own row comes back only if it lists S as its
            // own application code.
            result.Append(" SELECT ");
            result.Append("     * ");
            result.Append(" FROM ");
            result.Append("     tm_construction ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND branch_code = @branchCode ");
            // The parameter is named @constructionCode but is compared with the
            // application_construction_code column, not with construction_code.
            result.Append("     AND application_construction_code = @constructionCode ");
            return result.ToString();
        }
        /// <summary>
        /// 登録しようとしている適用作業所コードが作業所コードカラムもしくは適用作業所コードカラムに存在するか
        /// </summary>
        /// <returns></returns>
        public static string GetSqlApplicationConstructionCodeExists()
        {
            // 戻り値
            StringBuilder result = new StringBuilder();

            // Checks a proposed application code X against both code columns within the same
            // company and branch. When site C is registered with X, any row whose
            // construction_code is X, or whose application_construction_code is X, is returned.
            // Four parameters must be bound: company, branch, the site's own code and the proposed
            // application code.
            result.Append(" SELECT ");
            result.Append("     * ");
            result.Append(" FROM ");
            result.Append("     tm_construction ");
            result.Append(" WHERE ");
            result.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND branch_code = @branchCode ");
            // The parentheses keep the OR inside the company and branch filter. Without them, OR
            // binds more loosely than AND, and a row from any company holding that application
            // code would match.
            result.Append("     AND (construction_code = @applicationConstructionCode ");
            result.Append("     OR application_construction_code = @applicationConstructionCode) ");
            // The site being registered is excluded by its full three-part key, so matching its
            // own code or application code does not count as a clash. The code match itself is
            // checked only within the caller's company and branch.
            result.Append("     AND NOT (kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            result.Append("     AND branch_code = @branchCode ");
            result.Append("     AND construction_code = @constructionCode) ");

            return result.ToString();
        }
    }
}
