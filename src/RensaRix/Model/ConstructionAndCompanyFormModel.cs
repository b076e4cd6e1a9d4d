/*
 * Builds SQLite parameter lists from caller-supplied keys and passes them, with SQL text from
 * ConstructionAndCompanyFormSql, to a DbControl. Together they search construction records,
 * company lists, working history and corporate numbers, and save or delete construction tree rows.
 * Searches return the DataTable from QuerySelect, and writes turn the affected-row count into a
 * bool. Most methods read keys from a HashMap argument or take strings directly. The keyword
 * search instead reads a condition map stored in the Map property under "HashMapForCondition", so
 * that entry must be set before it is called. DeleteWorkingHistory deletes monthly rows before
 * daily ones.
 */
using RensaRix.Define;
using RensaRix.Model.Sql;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace RensaRix.Model {
    /// <summary>
    /// Holds no database state of its own. Every method takes the DbControl to run against, so
    /// callers control the connection and any surrounding transaction.
    /// </summary>
    public class ConstructionAndCompanyFormModel {
        /// <summary>
        /// Shared input for the keyword search. Only SearchConstructionAndCompany reads it, and it
        /// expects a nested HashMap under the key "HashMapForCondition".
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// Map starts empty, so the caller must store the condition map in it before calling
        /// SearchConstructionAndCompany.
        /// </summary>
        public ConstructionAndCompanyFormModel() {
            Map = new HashMap();
        }

        /// <summary>
        /// 検索ボタンクリック時処理
        /// </summary>
        /// <param name="dbControl">データベースコントロールクラス</param>
        /// <returns></returns>
        public System.Data.DataTable SearchConstructionAndCompany(SqliteController.DbControl dbControl) {
            // The cast throws if the object stored under "HashMapForCondition" is not a HashMap.
            HashMap map = (HashMap)Map.GetObject("HashMapForCondition");
            string kyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string branchCode = map.Get("own_branch_code");
            string constructionCode = map.Get("construction_code");
            // The search word is wrapped for LIKE matching: "abc" becomes "%abc%" and an empty
            // word becomes "%". The same wrapped value is used for every entry below.
            string keyword = AddWildCard(map.Get("SEARCH_WORD"));

            // The list holds four entries, each named @searchWord and each carrying the same
            // wrapped keyword.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@searchWord", keyword),
                new SQLiteParameter("@searchWord", keyword),
                new SQLiteParameter("@searchWord", keyword),
                new SQLiteParameter("@searchWord", keyword)
            };
            string query = ConstructionAndCompanyFormSql.GetSqlSearchConstructionAndCompany();

            // 実行
            return dbControl.QuerySelect(query, parameters.ToArray());
        }

        /// <summary>
        /// （受領書用の）1次会社情報を検索し、一覧に表示する
        /// </summary>
        /// <param name="dbControl">データベースコントロールクラス</param>
        /// <param name="kyosaiKeiyakuCode">工事のキー：共災協約コード</param>
        /// <param name="branchCode">工事のキー：支店コード</param>
        /// <param name="constructionCode">工事のキー：工事CD</param>
        /// <param name="ownKyosaiKeiyakuCode">当社の共災協約コード</param>
        /// <param name="ownBranchCode">当社の支店コード</param>
        /// <returns></returns>
        public System.Data.DataTable SearchFirstCompanyList(SqliteController.DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode) {
            // Binds the three-part construction key (agreement code, branch code, construction
            // code) plus our own company's agreement and branch codes. SearchUpperCompanyList
            // binds exactly the same five values and differs only in the SQL it runs.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode)
            };
            // The camelCase parameter names here must match the placeholders in the SQL text
            // returned by this call.
            string query = ConstructionAndCompanyFormSql.GetSqlSearchFirstCompanyList();

            // 実行
            return dbControl.QuerySelect(query, parameters.ToArray());
        }

        /// <summary>
        /// （受領書用の）上位会社情報を検索し、一覧に表示する
        /// </summary>
        /// <param name="dbControl">データベースコントロールクラス</param>
        /// <param name="kyosaiKeiyakuCode">工事のキー：共災協約コード</param>
        /// <param name="branchCode">工事のキー：支店コード</param>
        /// <param name="constructionCode">工事のキー：工事CD</param>
        /// <param name="ownKyosaiKeiyakuCode">当社の共災協約コード</param>
        /// <param name="ownBranchCode">当社の支店コード</param>
        /// <returns></returns>
        public System.Data.DataTable SearchUpperCompanyList(SqliteController.DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode) {
            // Same five parameters as SearchFirstCompanyList. Only the query text from
            // GetSqlSearchUpperCompanyList differs.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode)
            };
            string query = ConstructionAndCompanyFormSql.GetSqlSearchUpperCompanyList();

            // 実行
            return dbControl.QuerySelect(query, parameters.ToArray());
        }

        /// <summary>
        /// 在籍情報の取得（元請以外）
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public System.Data.DataTable SearchWorkingHistoryAboutReceiverCompany(SqliteController.DbControl dbControl, HashMap map) {
            // Construction keys use snake_case map names, and reporter keys use PascalCase names
            // ("ReporterKyosaiKeiyakuCode", "ReporterBranchCode"). A caller that stores them under
            // other spellings gets whatever HashMap.Get returns for a missing key.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");
            string reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            string reporterBranchCode = map.Get("ReporterBranchCode");

            // The parameter set is identical to SearchWorkingHistoryAboutFirstCompany's. The two
            // methods differ only in the SQL they fetch.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode),
                new SQLiteParameter("@reporterBranchCode", reporterBranchCode)
            };
            string query = ConstructionAndCompanyFormSql.GetSqlSearchWorkingHistoryAboutReceiverCompany();

            // 実行
            return dbControl.QuerySelect(query, parameters.ToArray());
        }

        /// <summary>
        /// 在籍情報の取得（1次会社で検索した場合）
        /// </summary>
        /// <param name="dbControl">データベースコントロールクラス</param>
        /// <param name="map">検索に必要なキー情報</param>
        /// <returns></returns>
        public System.Data.DataTable SearchWorkingHistoryAboutFirstCompany(SqliteController.DbControl dbControl, HashMap map) {
            // Reads the same five map keys as SearchWorkingHistoryAboutReceiverCompany, so one map
            // can be passed to either method.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");
            string reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            string reporterBranchCode = map.Get("ReporterBranchCode");

            List<SQLiteParameter> parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode),
                new SQLiteParameter("@reporterBranchCode", reporterBranchCode)
            };
            string query = ConstructionAndCompanyFormSql.GetSqlSearchWorkingHistoryAboutFirstCompany();

            // 実行
            return dbControl.QuerySelect(query, parameters.ToArray());
        }

        /// <summary>
        /// 元請の在籍情報取得
        /// </summary>
        /// <param name="dbControl">データベースコントロールクラス</param>
        /// <param name="map">検索に必要なキー情報</param>
        /// <returns></returns>
        public System.Data.DataTable SearchWorkingHistoryByFirstCompany(SqliteController.DbControl dbControl, HashMap map) {
            // Only the three-part construction key is bound here, with no reporter codes. The SQL
            // comes from GetSqlSearchConstructionData, not from a working-history query.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");

            List<SQLiteParameter> parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode)
            };
            string query = ConstructionAndCompanyFormSql.GetSqlSearchConstructionData();

            // 実行
            return dbControl.QuerySelect(query, parameters.ToArray());
        }

        /// <summary>
        /// 追加／修正登録ボタンクリック時処理
        /// </summary>
        /// <param name="dbControl">データベースコントロールクラス</param>
        /// <param name="map">渡す各パラメータ保持クラス</param>
        public bool SaveRecord(SqliteController.DbControl dbControl, HashMap map) {

            // The time is taken once, so a new row's registered_at and its updated_at receive the
            // same 14-digit local timestamp string.
            DateTime now = DateTime.Now;
            string nowTime = now.ToString("yyyyMMddHHmmss");

            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");
            string upperKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            string upperBranchCode = map.Get("upper_branch_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");
            string firstKyosaiKeiyakuName = map.Get("first_kyosai_keiyaku_name");
            string upperKyosaiKeiyakuName = map.Get("upper_kyosai_keiyaku_name");
            string ownKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");
            string remarksToReceptor = map.Get("remarks_to_receptor");
            string referenceNumber01 = map.Get("reference_number_01");
            string referenceNumber02 = map.Get("reference_number_02");
            string referenceNumber03 = map.Get("reference_number_03");
            string additionalText01 = map.Get("additional_text_01");
            string additionalText02 = map.Get("additional_text_02");
            string additionalText03 = map.Get("additional_text_03");
            string createdKyosaiKeiyakuCode = map.Get("CREATED_KYOSAI_KEIYAKU_CODE");
            string createdBranchCode = map.Get("CREATED_BRANCH_CODE");
            string createdEnv = map.Get("CREATED_ENVIRONMENT");
            string importedAt = map.Get("imported_at");
            // Only an exact empty string is replaced with the current time. Any other value from
            // the map, such as the stored time of an existing row, is passed through unchanged.
            string registeredAt = map.Get("registered_at");
            // 新規で使用する
            if (registeredAt == "") {
                registeredAt = nowTime;
            }
            // USER_NAME fills both registered_user and updated_user. Because updated_at is always
            // the current time, each save restamps the update fields.
            string registeredUser = map.Get("USER_NAME");
            string updatedAt = nowTime;
            string updatedUser = map.Get("USER_NAME");

            // There are 27 snake_case parameters, one per column value read above. Their names
            // must match the placeholders in the SQL from GetSqlInsertConstructionTree.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosai_keiyaku_code", kyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", branchCode),
                new SQLiteParameter("@construction_code", constructionCode),
                new SQLiteParameter("@first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode),
                new SQLiteParameter("@first_branch_code", firstBranchCode),
                new SQLiteParameter("@upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCode),
                new SQLiteParameter("@upper_branch_code", upperBranchCode),
                new SQLiteParameter("@own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@own_branch_code", ownBranchCode),
                new SQLiteParameter("@first_kyosai_keiyaku_name", firstKyosaiKeiyakuName),
                new SQLiteParameter("@upper_kyosai_keiyaku_name", upperKyosaiKeiyakuName),
                new SQLiteParameter("@own_kyosai_keiyaku_name", ownKyosaiKeiyakuName),
                new SQLiteParameter("@remarks_to_receptor", remarksToReceptor),
                new SQLiteParameter("@reference_number_01", referenceNumber01),
                new SQLiteParameter("@reference_number_02", referenceNumber02),
                new SQLiteParameter("@reference_number_03", referenceNumber03),
                new SQLiteParameter("@additional_text_01", additionalText01),
                new SQLiteParameter("@additional_text_02", additionalText02),
                new SQLiteParameter("@additional_text_03", additionalText03),
                new SQLiteParameter("@created_kyosai_keiyaku_code", createdKyosaiKeiyakuCode),
                new SQLiteParameter("@created_branch_code", createdBranchCode),
                new SQLiteParameter("@created_environment",createdEnv),
                new SQLiteParameter("@imported_at",importedAt),
                new SQLiteParameter("@registered_at",registeredAt),
                new SQLiteParameter("@registered_user",registeredUser),
                new SQLiteParameter("@updated_at",updatedAt),
                new SQLiteParameter("@updated_user",updatedUser)
            };
            // The method returns true only when ExecuteQueryOne reports exactly 1. A result of 0
            // or any other count gives false.
            string query = ConstructionAndCompanyFormSql.GetSqlInsertConstructionTree();

            // 実行
            return dbControl.ExecuteQueryOne(query, parameters.ToArray()) == 1;
        }

        /// <summary>
        /// 削除ボタンクリック時処理
        /// </summary>
        /// <param name="dbControl">データベースコントロールクラス</param>
        /// <param name="map">渡す各パラメータ保持クラス</param>
        public bool DeleteRecord(SqliteController.DbControl dbControl, HashMap map) {

            // Rows are matched by the three-part construction key only. Company codes in the map
            // play no part in this delete.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");

            List<SQLiteParameter> parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosai_keiyaku_code", kyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", branchCode),
                new SQLiteParameter("@construction_code", constructionCode)
            };
            // The snake_case names above must match the placeholders in the SQL from
            // GetSqlDeleteConstructionTree.
            string query = ConstructionAndCompanyFormSql.GetSqlDeleteConstructionTree();

            // 実行
            int result = dbControl.ExecuteQuery(query, parameters.ToArray());
            // Returns true when at least one row was removed. Deleting a key that has no rows
            // returns false.
            return 0 < result;
        }

        /// <summary>
        /// 在籍情報の削除
        /// 追加、変更の前に削除する仕様なので、影響件数は関知しない
        /// </summary>
        /// <param name="dbControl">データベースコントロールクラス</param>
        /// <param name="map">削除に必要なキー情報</param>
        public bool DeleteWorkingHistory(SqliteController.DbControl dbControl, HashMap map) {
            // 在籍情報削除に必要な上位層の会社情報を取得
            string constructionCode = map.Get("construction_code");
            // Besides the construction key, the map must supply our own company's agreement and
            // branch codes. All five values are bound to both delete statements.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");

            List<SQLiteParameter> parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosai_keiyaku_code", kyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", branchCode),
                new SQLiteParameter("@construction_code", constructionCode),
                new SQLiteParameter("@own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@own_branch_code", ownBranchCode)
            };
            // 月次在籍情報を削除
            string deleteMonthlyQuery = ConstructionAndCompanyFormSql.GetSqlDeleteWorkingHistoryMonthly();

            // Only the monthly count is kept. The daily delete below runs next whatever this
            // returns, and its own count is discarded. A count of zero still yields true; only a
            // negative value from ExecuteQuery makes the method return false.
            int deleteWorkingHistoryMonthlyResult = dbControl.ExecuteQuery(deleteMonthlyQuery, parameters.ToArray());

            // 日別在籍情報を削除
            string deleteQuery = ConstructionAndCompanyFormSql.GetSqlDeleteWorkingHistory();
            // 月次の削除結果にかかわらず実行する
            dbControl.ExecuteQuery(deleteQuery, parameters.ToArray());

            // 月次在籍情報の削除に成功したらtrueを返す
            return 0 <= deleteWorkingHistoryMonthlyResult;
        }

        /// <summary>
        /// 法人番号を検索する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <returns></returns>
        public System.Data.DataTable SearchCorporateNumber(SqliteController.DbControl dbControl, string kyosaiKeiyakuCode, string branchCode) {
            // Binds only the two company codes. The caller receives whatever rows QuerySelect
            // returns for the corporate-number SQL, possibly none.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode)
            };
            string query = ConstructionAndCompanyFormSql.GetSqlSearchCorporateNumber();

            // 実行
            return dbControl.QuerySelect(query, parameters.ToArray());
        }

        /// <summary>
        /// 前後にワイルドカードを付けた文字列を返す。
        /// </summary>
        /// <param name="key">検索キーワード</param>
        /// <returns>ワイルドカード付きの検索キーワード</returns>
        private string AddWildCard(string key) {
            // An empty key yields a single "%", which matches any value under LIKE. A null key is
            // not equal to "", so it falls through to the format below and yields "%%".
            if (key == "") return "%";

            // Puts a wildcard on both sides so the key matches anywhere in the value, for example
            // "abc" becomes "%abc%".
            return string.Format("%{0}%", key);
        }
    }
}
