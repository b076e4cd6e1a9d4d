/*
 * Looks up the branch business list for the selection screen: kyosai_keiyaku_code and branch_code
 * from the HashMap are bound as @kyosaiKeiyakuCode and @branchCode and run with
 * BranchBusinessSelectFormSql's search text through DbControl.QuerySelect.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SqliteController;
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207.Sql;

namespace RensaRix.Model.Ver2207
{
    public class BranchBusinessSelectFormModel : BaseModel
    {
        /// <summary>
        /// 支店事業所一覧検索sql
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable SearchBranchBusinessList(DbControl dbControl, HashMap map)
        {
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var sqliteParamList = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode)
                ,new SQLiteParameter("@branchCode", branchCode)
            };
            // This method binds the same parameters as SearchBranchBusinessList in
            // BranchBusinessListFormModel and differs from it only in where the SQL text comes
            // from.
            var sql = BranchBusinessSelectFormSql.GetSqlSearchBranchBusiness();
            return dbControl.QuerySelect(sql, sqliteParamList.ToArray());
        }
    }
}
