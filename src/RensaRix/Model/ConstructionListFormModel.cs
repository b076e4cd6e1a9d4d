/*
 * Backs a construction list: it searches constructions by a free-text pattern scoped to one
 * company, counts data tied to one construction, and deletes a construction row. Each method takes
 * the caller's DbControl, binds named SQLiteParameter values, fetches its statement from
 * ConstructionListFormSql, and returns the result of QuerySelect or ExecuteQueryOne. A
 * construction is keyed by contract code, branch code and construction code. The count and delete
 * methods read these from the map entries kyosai_keiyaku_code, branch_code and construction_code.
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
    public class ConstructionListFormModel : BaseModel
    {
        #region 変数

        /// <summary>
        /// 入力用プロパティ
        /// </summary>
        public HashMap Map { get; set; }

        #endregion 変数

        #region DB処理

        //-----------------------------------------------------------------------------
        // SQL実行処理
        //-----------------------------------------------------------------------------

        /// <summary>
        /// 工事検索
        /// </summary>
        public DataTable SearchConstructionList(DbControl dbControl, string filterWord, string hiddenRecordFilterMode, string kyosaiKeiyakuCode, string branchCode)
        {
            // 検索用の文字列
            string filterWordForSearch = "%";

            // An empty filter gives "%", and otherwise "road" becomes "%road%". A null filter is
            // not equal to "", so it becomes "%%".
            if (filterWord != "")
            {
                filterWordForSearch = filterWordForSearch + filterWord + "%";
            }

            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();
            // Ten entries carry the name @filterWord in all: nine here and one at the end of the
            // list. Each has the identical pattern, so whichever entry binds, the value is the
            // same.
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@hiddenRecordFilterMode", hiddenRecordFilterMode));
            // A fixed construction code is bound as @ownConstructionCode and does not come from
            // the caller.
            sqlParameterList.Add(new SQLiteParameter("@ownConstructionCode", "00000000000000000000"));
            // This is a hyphen-free copy of the pattern, so "%12-34%" is bound as "%1234%".
            sqlParameterList.Add(new SQLiteParameter("@filterWordForKyosaiKeiyakuCode", filterWordForSearch.Replace("-", string.Empty)));
            // The company key narrows the search to one contract and branch. Both values arrive as
            // plain arguments, not through the map.
            sqlParameterList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameterList.Add(new SQLiteParameter("@branchCode", branchCode));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            string sql = ConstructionListFormSql.GetSqlSearchConstruction();

            return dbControl.QuerySelect(sql, sqlParameterList.ToArray());
        }

        /// <summary>
        /// 工事に紐付くデータの件数を取得する。
        /// </summary>
        public int GetCountOfRelationalDataToConstruction(DbControl dbControl, HashMap map)
        {
            // The three parts of the construction key are read from the map and each is bound to
            // its own parameter.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");
            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();
            sqlParameterList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameterList.Add(new SQLiteParameter("@branchCode", branchCode));
            sqlParameterList.Add(new SQLiteParameter("@constructionCode", constructionCode));
            string sql = ConstructionListFormSql.GetSqlSelectRelationOfConstruction();
            DataTable dt = dbControl.QuerySelect(sql, sqlParameterList.ToArray());
            Int32 returnCount = 0;
            // The count is the first cell of the first row after BrisaTra.Util.DbNullToZero, or 0
            // when no row comes back.
            if (0 < dt.Rows.Count)
            {
                returnCount = BrisaTra.Util.DbNullToZero(dt.Rows[0][0]);
            }

            return returnCount;
        }

        //-----------------------------------------------------------------------------
        // アップデートクエリ
        //-----------------------------------------------------------------------------

        /// <summary>
        /// 工事取消処理
        /// </summary>
        public int DeleteConstructionPhysically(DbControl dbControl, HashMap map)
        {
            dbControl.GetConnection();

            // Reads the same three key parts as the count method, so the map used to check related
            // data can be passed here unchanged.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");

            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();

            sqlParameterList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            sqlParameterList.Add(new SQLiteParameter("@branchCode", branchCode));
            sqlParameterList.Add(new SQLiteParameter("@constructionCode", constructionCode));

            string sql = ConstructionListFormSql.GetSqlDeleteConstructionPhysically();
            // The ExecuteQueryOne result is returned without any check, for the caller to inspect.
            return dbControl.ExecuteQueryOne(sql, sqlParameterList.ToArray());
        }

        #endregion DB処理
    }
}
