/*
 * Runs the site search for a branch business: it reads three codes from the HashMap, binds them as
 * SQLite parameters and passes them with statement text from BranchBusinessAndConstructionFormSql
 * to DbControl.QuerySelect, whose DataTable is returned unchanged.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using SqliteController;

namespace RensaRix.Model.Ver2207
{
    public class BranchBusinessAndConstructionFormModel : BaseModel
    {
        /// <summary>
        /// 現場情報検索sql
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable SearchConstruction(DbControl dbControl, HashMap map)
        {
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var branchBusinessCode = map.Get("branch_business_code");
            var sqliteParamList = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode)
                ,new SQLiteParameter("@branchCode", branchCode)
                ,new SQLiteParameter("@branchBusinessCode", branchBusinessCode)
            };
            var sql = string.Empty;
            // All three parameters are bound either way and only the statement text changes, so an
            // empty or null branch_business_code picks GetSqlSearchConstruction(false) and any
            // non-empty code picks the true variant.
            if (string.IsNullOrEmpty(branchBusinessCode))
            {
                sql = Sql.BranchBusinessAndConstructionFormSql.GetSqlSearchConstruction(false);
            }
            else
            {
                sql = Sql.BranchBusinessAndConstructionFormSql.GetSqlSearchConstruction(true);
            }
            return dbControl.QuerySelect(sql, sqliteParamList.ToArray());
        }
    }
}
