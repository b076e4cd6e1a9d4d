/*
 * Reads and writes company records in tm_company and their related rows through a DbControl. Each
 * public method takes its inputs either from a HashMap keyed by column names or from plain
 * strings, and binds them as named SQLite parameters to statements from CompanyFormSql or
 * ConstructionFormSql. SaveRecord first looks the company up by contract code and branch code
 * through GetCompanyData from BaseModel, then chooses between the private InsertRecord and
 * UpdateRecord. The existence checks each run a count query and read the first cell of the first
 * row. No state is kept between calls, and the DbControl passed in is used as given and is not
 * opened or closed here.
 */
using RensaRix.Define;
using RensaRix.Model.Sql;

using SqliteController;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace RensaRix.Model
{
    /// <summary>
    /// 会社
    /// </summary>
    public class CompanyFormModel : BaseModel
    {
        /// <summary>
        /// tm_company 登録済みレコード確認
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public bool ConfirmRecordExistence(DbControl dbControl, HashMap map)
        {
            // The map values "kyosai_keiyaku_code" and "branch_code" together identify a company
            // here and in SaveRecord, and both go to GetCompanyData unchanged.
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var table = GetCompanyData(dbControl, kyosaiKeiyakuCode, branchCode);
            // One matching row or many counts as existing, and an empty table gives false.
            return 0 < table.Rows.Count;
        }

        /// <summary>
        /// 自社工事存在の有無
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public bool IsExistOwnConstruction(DbControl dbControl, HashMap map)
        {
            // The construction code is bound as a fixed literal of twenty zeros rather than taken
            // from the map, so this counts only constructions with that code under the given
            // contract and branch.
            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", "00000000000000000000"),
            };

            var sql = CompanyFormSql.GetSqlCountOwnConstruction();
            var table = dbControl.QuerySelect(sql, parameters.ToArray());

            // An empty result is treated the same as a count of zero.
            if (table.Rows.Count == 0)
                return false;

            // The count is read as text from the first column of the first row. A value that does
            // not parse as an integer makes int.Parse throw instead of returning false. A count of
            // 3 gives true and a count of 0 gives false.
            if (int.Parse(table.Rows[0][0].ToString()) <= 0)
                return false;

            return true;
        }



        /// <summary>
        /// tm_company レコード登録
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public bool SaveRecord(DbControl dbControl, HashMap map, int mode)
        {
            // The current row is fetched before writing, so the choice between insert and update
            // below is based on what the table holds at that moment.
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var table = GetCompanyData(dbControl, kyosaiKeiyakuCode, branchCode);

            //EXCEL取込
            //登録済み場合
            if (mode == 2 && 0 < table.Rows.Count)
            {
                // Mode 2, the Excel import path named above, never overwrites an existing company:
                // it returns false and writes nothing. Every other mode value falls through to
                // insert or update.
                return false;
            }

            // Example: mode 1 with no stored row inserts, mode 1 with one stored row updates, and
            // mode 2 with no stored row also inserts.
            if (table.Rows.Count == 0)
            {
                // Exactly one affected row is required. A count of zero or more than one raises an
                // Exception instead of returning false, so callers must catch it.
                if (1 != InsertRecord(dbControl, map))
                    throw new Exception("Error insert tm_company.");
            }
            else
            {
                // The update follows the same one-row rule: touching zero rows or several rows
                // throws, just as the insert does.
                if (1 != UpdateRecord(dbControl, map))
                    throw new Exception("Error update tm_company.");
            }
            // True means a row was written. False is returned only in the mode 2 case above.
            return true;
        }

        /// <summary>
        /// tm_construction 自社工事のレコード作成
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public bool CreateOwnConstruction(DbControl dbControl, HashMap map, string version)
        {
            // Only some construction columns come from the map. The rest are bound as empty
            // strings, jvStatus is fixed at "0", and both the registering and the updating user
            // come from "USER_NAME" rather than from the "registered_user" and "updated_user" keys
            // that InsertRecord uses.
            var parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@kyosaiKeiyakuName", map.Get("kyosai_keiyaku_name")),
                new SQLiteParameter("@constructionName", map.Get("construction_name")),
                new SQLiteParameter("@dataType", map.Get("data_type")),
                new SQLiteParameter("@reportType", map.Get("report_type")),
                new SQLiteParameter("@businessCode", ""),
                new SQLiteParameter("@branchBusinessCode", map.Get("branch_business_code")),
                new SQLiteParameter("@ownerName", ""),
                new SQLiteParameter("@contractorName", ""),
                new SQLiteParameter("@contractorType", ""),
                new SQLiteParameter("@constructionStartingDate", map.Get("construction_starting_date")),
                new SQLiteParameter("@constructionCompletionDate", ""),
                new SQLiteParameter("@cutoffDate", map.Get("cutoff_date")),
                new SQLiteParameter("@cutoffDateMonthType", ""),
                new SQLiteParameter("@constructionNameAlias", ""),
                new SQLiteParameter("@constructionCompanyNameAlias", ""),
                new SQLiteParameter("@postCode", ""),
                new SQLiteParameter("@prefecture", ""),
                new SQLiteParameter("@address1", ""),
                new SQLiteParameter("@address2", ""),
                new SQLiteParameter("@address3", ""),
                new SQLiteParameter("@tel", map.Get("tel")),
                new SQLiteParameter("@fax", map.Get("fax")),
                new SQLiteParameter("@contactMailAddress", ""),
                new SQLiteParameter("@contactDepartment", ""),
                new SQLiteParameter("@contactPosition", ""),
                new SQLiteParameter("@contactPersonName", ""),
                new SQLiteParameter("@additionalText01", ""),
                new SQLiteParameter("@additionalText02", ""),
                new SQLiteParameter("@additionalText03", ""),
                new SQLiteParameter("@recordStatus", map.Get("record_status")),
                new SQLiteParameter("@constructionStatus", map.Get("construction_status")),
                new SQLiteParameter("@electronicApplicationStatus", map.Get("electronic_application_status")),
                new SQLiteParameter("@siteId", ""),
                new SQLiteParameter("@jvName", ""),
                new SQLiteParameter("@jvStatus", "0"),
                new SQLiteParameter("@multipleConstructionAggregationStatus", map.Get("multiple_construction_aggregation_status")),
                new SQLiteParameter("@importedAt", ""),
                new SQLiteParameter("@registeredUser", map.Get("USER_NAME")),
                new SQLiteParameter("@updatedUser", map.Get("USER_NAME")),
                new SQLiteParameter("@applicationConstructionCode", map.Get("application_construction_code"))
            };
            var sql = string.Empty;
            // The statement is chosen by a substring test on the version text. Any version string
            // that contains "2207" anywhere uses GetSqlInsertConstructionOne2207, and every other
            // string uses the default insert. A null version makes Contains throw.
            if (version.Contains("2207"))
            {
                sql = ConstructionFormSql.GetSqlInsertConstructionOne2207();
            }
            else
            {
                sql = ConstructionFormSql.GetSqlInsertConstructionOne();
            }

            // Success means exactly one row was inserted. Any other count returns false rather
            // than throwing, which differs from SaveRecord.
            return dbControl.ExecuteQueryOne(sql, parameters.ToArray()) == 1;
        }

        /// <summary>
        /// tm_company_file レコード作成
        /// </summary>
        /// <param name="dbControl">dbControl</param>
        /// <param name="kyosaiKeiyakuCode">共済契約コード</param>
        /// <param name="branchCode">枝番コード</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="userName">ユーザー名</param>
        public int CreateCompanyInformation(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string folderName, string fileName, string userName)
        {
            // The file status is always bound as "1". The other values are taken as given,
            // including folderName, which is bound as @folderName.
            var parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@folderName", folderName),
                new SQLiteParameter("@fileName", fileName),
                new SQLiteParameter("@fileStatus", "1"),
                new SQLiteParameter("@userName", userName)
            };
            var sql = CompanyFormSql.GetSqlInsertCompanyFile();
            // The raw affected-row count is returned, so the caller decides what a value other
            // than 1 means.
            return dbControl.ExecuteQueryOne(sql, parameters.ToArray());
        }


        /// <summary>
        /// ccus連携元会社IDの存在確認
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="ccusCompanyId"></param>
        /// <returns></returns>
        public bool CheckExistsRecordCcusCompanyId(DbControl dbControl, string kyosaiKeiyakuCode, string ccusCompanyId)
        {
            // Unlike the other lookups, this one is scoped only by contract code and the external
            // company id, with no branch code, so a match on any branch under the contract counts.
            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@ccusCompanyId", ccusCompanyId),
            };

            var sql = CompanyFormSql.GetSqlSearchRecordCcusCompanyId();
            var table = dbControl.QuerySelect(sql, parameters.ToArray());

            // This reads the count the same way as the other checks: no rows, or a count of zero
            // or less, gives false.
            if (table.Rows.Count == 0)
                return false;

            // A first cell that is not numeric makes int.Parse throw here too.
            if (int.Parse(table.Rows[0][0].ToString()) <= 0)
                return false;

            return true;
        }

        /// <summary>
        /// 支店業種情報取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable GetBranchBusiness(DbControl dbControl, HashMap map)
        {
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchBusinessCode = map.Get("branch_business_code");

            // Both values come from the map under "kyosai_keiyaku_code" and
            // "branch_business_code". The branch code plays no part in this lookup.
            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchBusinessCode", branchBusinessCode)
            };

            var sql = CompanyFormSql.GetSqlSelectBranchBusines();
            var table = dbControl.QuerySelect(sql, parameters.ToArray());

            // The table is returned as the query produced it. An empty table means no branch
            // business row matched, and callers must check Rows themselves.
            return table;
        }

        /// <summary>
        /// 支店業種情報登録
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public void InsertBranchBusiness(DbControl dbControl, HashMap map)
        {
            // The user name for this insert comes from "USER_NAME", the same key that
            // CreateOwnConstruction uses.
            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchBusinessCode", map.Get("branch_business_code")),
                new SQLiteParameter("@branchBusinessName", map.Get("branch_business_name")),
                new SQLiteParameter("@validityStatus", map.Get("validity_status")),
                new SQLiteParameter("@userName", map.Get("USER_NAME"))
            };

            var sql = CompanyFormSql.GetSqlInsertBranchBusiness();

            // The affected-row count from ExecuteQueryOne is discarded, so callers get no count
            // back from this method.
            dbControl.ExecuteQueryOne(sql, parameters.ToArray());

            return;
        }

        /// <summary>
        /// 民間工事存在の有無
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public bool IsExistPrivateConstruction(DbControl dbControl, HashMap map)
        {
            // Unlike IsExistOwnConstruction, the construction code here comes from the map's
            // "construction_code" value, so the same count pattern checks one specific
            // construction.
            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code"))
            };

            var sql = CompanyFormSql.GetSqlCountPrivateConstruction();
            var table = dbControl.QuerySelect(sql, parameters.ToArray());

            if (table.Rows.Count == 0)
                return false;

            // A positive count gives true. A first cell that is not numeric makes int.Parse throw.
            if (int.Parse(table.Rows[0][0].ToString()) <= 0)
                return false;

            return true;
        }

        /// <summary>
        /// tm_company レコード登録
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        int InsertRecord(DbControl dbControl, HashMap map)
        {
            // This is called only from SaveRecord, when no row matches the contract and branch
            // codes. The keys and every company column come from the map, with "registered_user"
            // and "updated_user" supplying the user columns.
            var parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@kyosaiKeiyakuName", map.Get("kyosai_keiyaku_name")),
                new SQLiteParameter("@corporateNumber", map.Get("corporate_number")),
                new SQLiteParameter("@dataType", map.Get("data_type")),
                new SQLiteParameter("@companyType", map.Get("company_type")),
                new SQLiteParameter("@recordStatus", map.Get("record_status")),
                new SQLiteParameter("@postCode", map.Get("post_code")),
                new SQLiteParameter("@prefecture", map.Get("prefecture")),
                new SQLiteParameter("@address1", map.Get("address_1")),
                new SQLiteParameter("@address2", map.Get("address_2")),
                new SQLiteParameter("@address3", map.Get("address_3")),
                new SQLiteParameter("@tel", map.Get("tel")),
                new SQLiteParameter("@fax", map.Get("fax")),
                new SQLiteParameter("@companyNameAlias", map.Get("company_name_alias")),
                new SQLiteParameter("@contactMailAddress", map.Get("contact_mail_address")),
                new SQLiteParameter("@contactDepartment", map.Get("contact_department")),
                new SQLiteParameter("@contactPosition", map.Get("contact_position")),
                new SQLiteParameter("@contactPersonName", map.Get("contact_person_name")),
                new SQLiteParameter("@cutoffDate", map.Get("cutoff_date")),
                new SQLiteParameter("@dataType", map.Get("data_type")),
                new SQLiteParameter("@companyType", map.Get("company_type")),
                new SQLiteParameter("@reportType", map.Get("report_type")),
                new SQLiteParameter("@recordStatus", map.Get("record_status")),
                new SQLiteParameter("@branchBusinessCode", map.Get("branch_business_code")),
                new SQLiteParameter("@ccusCompanyId", map.Get("ccus_company_id")),
                new SQLiteParameter("@registeredUser", map.Get("registered_user")),
                new SQLiteParameter("@updatedUser", map.Get("updated_user"))
            };
            var sql = CompanyFormSql.GetSqlInsertCompanyOne();
            // The count is returned so that SaveRecord can check it against 1.
            return dbControl.ExecuteQueryOne(sql, parameters.ToArray());
        }

        /// <summary>
        /// tm_company レコード更新
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        int UpdateRecord(DbControl dbControl, HashMap map)
        {
            // The contract and branch codes are bound as the row keys, and the other values become
            // the new column contents. No registered_user value is bound here, only updated_user.
            var parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@corporateNumber", map.Get("corporate_number")),
                new SQLiteParameter("@kyosaiKeiyakuName", map.Get("kyosai_keiyaku_name")),
                new SQLiteParameter("@companyType", map.Get("company_type")),
                new SQLiteParameter("@recordStatus", map.Get("record_status")),
                new SQLiteParameter("@postCode", map.Get("post_code")),
                new SQLiteParameter("@prefecture", map.Get("prefecture")),
                new SQLiteParameter("@address1", map.Get("address_1")),
                new SQLiteParameter("@address2", map.Get("address_2")),
                new SQLiteParameter("@address3", map.Get("address_3")),
                new SQLiteParameter("@tel", map.Get("tel")),
                new SQLiteParameter("@fax", map.Get("fax")),
                new SQLiteParameter("@companyNameAlias", map.Get("company_name_alias")),
                new SQLiteParameter("@contactMailAddress", map.Get("contact_mail_address")),
                new SQLiteParameter("@contactDepartment", map.Get("contact_department")),
                new SQLiteParameter("@contactPosition", map.Get("contact_position")),
                new SQLiteParameter("@contactPersonName", map.Get("contact_person_name")),
                new SQLiteParameter("@dataType", map.Get("data_type")),
                new SQLiteParameter("@cutoffDate", map.Get("cutoff_date")),
                new SQLiteParameter("@companyType", map.Get("company_type")),
                new SQLiteParameter("@reportType", map.Get("report_type")),
                new SQLiteParameter("@recordStatus", map.Get("record_status")),
                new SQLiteParameter("@branchBusinessCode", map.Get("branch_business_code")),
                new SQLiteParameter("@ccusCompanyId", map.Get("ccus_company_id")),
                new SQLiteParameter("@updatedUser", map.Get("updated_user")),
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code"))
            };
            var sql = CompanyFormSql.GetSqlUpdateCompanyOne();
            // This is called only from SaveRecord after a row was found for the same keys, and the
            // returned count decides whether SaveRecord throws.
            return dbControl.ExecuteQueryOne(sql, parameters.ToArray());
        }
    }
}
