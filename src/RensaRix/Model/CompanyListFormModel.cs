/*
 * Runs the database reads and deletes behind a company list: a pattern search over companies,
 * counts of data tied to one company, lookups of stored database file paths, and removal of a
 * company row or of the file-path records registered for a reporter. Every method takes the
 * caller's DbControl and builds a list of named SQLiteParameter values. It then fetches the
 * statement text from CompanyListFormSql and returns what QuerySelect, ExecuteQueryOne or
 * ExecuteQuery gives back. The class keeps no fields of its own, so the methods share nothing but
 * the DbControl passed in. Where a company is named, its key is read from the map entries
 * kyosai_keiyaku_code and branch_code.
 */
using RensaRix.Define;
using RensaRix.Model.Sql;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace RensaRix.Model
{
    public class CompanyListFormModel:BaseModel
    {
        #region DB処理
        /// <summary>
        /// 工務店検索
        /// </summary>
        public DataTable SearchCompany(DbControl dbControl, string filteringWord, string hiddenRecordFilterMode, string onlySelectableCompany
            )
        {
            // 検索用の文字列
            string filterWordForSearch = "%";

            // An empty filter leaves the bare "%" wildcard. Otherwise the word is wrapped on both
            // sides, so "ABC" becomes "%ABC%". A null filteringWord is not equal to "", so it is
            // concatenated as empty and gives "%%".
            if (filteringWord != "")
            {
                filterWordForSearch = filterWordForSearch + filteringWord + "%";
            }

            string onlySelectableCompanyCondition = "";
            // Any non-empty value, whatever its text, is reduced to the flag "Y". An empty value
            // leaves the condition as an empty string.
            if (onlySelectableCompany != "")
            {
                onlySelectableCompanyCondition = "Y";
            }

            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));

            // hiddenRecordFilterMode is passed through unchanged.
            sqlParameterList.Add(new SQLiteParameter("@hiddenRecordFilterMode", hiddenRecordFilterMode));
            sqlParameterList.Add(new SQLiteParameter("@onlySelectable", onlySelectableCompanyCondition));
            // The same pattern is bound a second time with every hyphen removed, so a search typed
            // as "12-34" is also bound as "%1234%".
            sqlParameterList.Add(new SQLiteParameter("@filterWordForKyosaiKeiyakuCode", filterWordForSearch.Replace("-", string.Empty)));
            string sql = CompanyListFormSql.GetSqlSearchCompanyAll();

            // The rows are returned exactly as QuerySelect yields them, with no further filtering
            // here.
            return dbControl.QuerySelect(sql, sqlParameterList.ToArray());
        }
        /// <summary>
        /// 工務店に紐付くデータの件数を取得する。
        /// </summary>
        public int GetCountOfRelationalDataToCompany(DbControl dbControl, HashMap map)
        {
            // The company is identified by the pair of contract code and branch code taken from
            // the map.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");

            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();

            sqlParameterList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameterList.Add(new SQLiteParameter("@branchCode", branchCode));
            // Two fixed construction codes are bound alongside the company key as literal values,
            // not read from the map.
            sqlParameterList.Add(new SQLiteParameter("@constructionCode", "00000000000000000000"));
            sqlParameterList.Add(new SQLiteParameter("@constructionCode2", "11111111111111111111"));

            string sql = CompanyListFormSql.GetSqlSelectRelationOfCompany();
            DataTable dt = dbControl.QuerySelect(sql, sqlParameterList.ToArray());

            Int32 returnCount = 0;

            // Only the first column of the first row is read, and the cell goes through
            // BrisaTra.Util.DbNullToZero rather than a direct cast. With no rows the method
            // returns 0.
            if (0 < dt.Rows.Count)
            {
                returnCount = BrisaTra.Util.DbNullToZero(dt.Rows[0][0]);
            }

            return returnCount;
        }
        /// <summary>
        /// 工務店に紐付くデータの件数を取得する。（工事毎台帳）
        /// </summary>
        public int GetCountOfRelationalDataToCompanyEveryConstruction(DbControl dbControl, HashMap map)
        {
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");

            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();

            // Unlike GetCountOfRelationalDataToCompany, no fixed construction codes are bound
            // here, only the company key.
            sqlParameterList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameterList.Add(new SQLiteParameter("@branchCode", branchCode));

            string sql = CompanyListFormSql.GetSqlSelectRelationOfCompanyEveryConstruction();
            DataTable dt = dbControl.QuerySelect(sql, sqlParameterList.ToArray());

            Int32 returnCount = 0;

            // The count is read the same way as in the other count method: the first cell of the
            // first row, or 0 when the result is empty.
            if (0 < dt.Rows.Count)
            {
                returnCount = BrisaTra.Util.DbNullToZero(dt.Rows[0][0]);
            }

            return returnCount;
        }




        /// <summary>
        /// Returns the stored construction database path rows for the same two fixed construction
        /// codes used by the company count. Unlike the other lookups, it takes no map and no
        /// company key.
        /// </summary>
        public DataTable SelectConstructionDbFilePath(DbControl dbControl)
        {
            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();
            sqlParameterList.Add(new SQLiteParameter("@constructionCode", "00000000000000000000"));
            sqlParameterList.Add(new SQLiteParameter("@constructionCode2", "11111111111111111111"));
            string sql = CompanyListFormSql.GetSqlSelectConstructionPath();
            return dbControl.QuerySelect(sql, sqlParameterList.ToArray());
        }






        /// <summary>
        /// 工務店取消処理
        /// </summary>
        public int DeleteCompanyPhysically(DbControl dbControl, HashMap map)
        {
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");

            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();

            sqlParameterList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameterList.Add(new SQLiteParameter("@branchCode", branchCode));

            string sql = CompanyListFormSql.GetSqlDeleteCompanyPhysically();
            // The integer from ExecuteQueryOne is passed back unchanged. This method does not
            // check it, so the caller must.
            return dbControl.ExecuteQueryOne(sql, sqlParameterList.ToArray());
        }
        #endregion
        #region　DB処理


        /// <summary>
        /// DBファイル情報取得処理
        /// </summary>
        public DataTable SelectCompanyDbFilePath(DbControl dbControl, HashMap map)
        {
            // Reads the same two map keys as the count and delete methods, so a map built for one
            // of them can be passed here too.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();

            sqlParameterList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameterList.Add(new SQLiteParameter("@branchCode", branchCode));

            string sql = CompanyListFormSql.GetSqlSelectCompanyPath();

            return dbControl.QuerySelect(sql, sqlParameterList.ToArray());
        }

        /// <summary>
        /// 指定した、報告社の保存されているDBのファイルパスが登録されている台帳分のレコードを取得する。
        /// </summary>
        public DataTable GetConstructionFileInfoByReporter(DbControl dbControl, HashMap map)
        {

            // The same map keys are used, but they are bound under reporter parameter names.
            // GetConstructionFileInfoByReporter and DeleteConstructionFileInfoByReporter share
            // this binding, so one map can be used to read the rows and then remove them.
            var reporterKyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var reporterBranchCode = map.Get("branch_code"); 
            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();

            sqlParameterList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            sqlParameterList.Add(new SQLiteParameter("@reporterBranchCode", reporterBranchCode));

            string sql = CompanyListFormSql.GetSqlConstructionFileInfoByReporter();

            return dbControl.QuerySelect(sql, sqlParameterList.ToArray());
        }

        /// <summary>
        /// 指定した、報告社の保存されているDBのファイルパスが登録されている台帳分のレコードを削除する。
        /// </summary>
        public void DeleteConstructionFileInfoByReporter(DbControl dbControl, HashMap map)
        {

            var reporterKyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var reporterBranchCode = map.Get("branch_code");
            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();

            sqlParameterList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            sqlParameterList.Add(new SQLiteParameter("@reporterBranchCode", reporterBranchCode));

            string sql = CompanyListFormSql.DeleteSqlConstructionFileInfoByReporter();

            // Whatever ExecuteQuery returns is not passed on, and the method returns nothing.
            dbControl.ExecuteQuery(sql, sqlParameterList.ToArray());
        }

        #endregion
    }
}
