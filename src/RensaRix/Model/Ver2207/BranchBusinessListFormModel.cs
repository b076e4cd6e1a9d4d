/*
 * Gives the branch business list screen its database calls. Each method pulls its keys from the
 * HashMap, binds them as named SQLite parameters, takes statement text from
 * BranchBusinessListFormSql and passes both to DbControl. The three searches return the DataTable
 * from QuerySelect, and the delete returns the int from ExecuteQueryOne. The class holds no
 * fields, so calls share no state and can run in any order on the DbControl they are given.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SqliteController;
using RensaRix.Define;
using RensaRix.Model.Ver2207.Sql;

namespace RensaRix.Model.Ver2207
{
    public class BranchBusinessListFormModel : BaseModel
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
            // The names @kyosaiKeiyakuCode and @branchCode must match the placeholders in the text
            // from GetSqlSearchBranchBusiness.
            var sqliteParamList = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode)
                ,new SQLiteParameter("@branchCode", branchCode)
            };
            var sql = BranchBusinessListFormSql.GetSqlSearchBranchBusiness();
            return dbControl.QuerySelect(sql, sqliteParamList.ToArray());
        }

        /// <summary>
        /// Searches companies by kyosai_keiyaku_code alone, so it binds a single parameter.
        /// </summary>
        public DataTable SearchCompany(DbControl dbControl, HashMap map)
        {
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var sqliteParamList = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode)
            };
            var sql = BranchBusinessListFormSql.GetSqlSearchCompany();
            return dbControl.QuerySelect(sql, sqliteParamList.ToArray());
        }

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
            // Unlike the construction search in BranchBusinessAndConstructionFormModel, this one
            // always uses the same statement text, whatever branch_business_code holds.
            var sql = BranchBusinessListFormSql.GetSqlSearchConstruction();
            return dbControl.QuerySelect(sql, sqliteParamList.ToArray());
        }
        /// <summary>
        /// Deletes a branch business identified by kyosai_keiyaku_code and branch_business_code. It
        /// does not read branch_code, and it returns the int from ExecuteQueryOne to the caller
        /// unchanged.
        /// </summary>
        public int DeleteBranchBusinessPhysically(DbControl dbControl, HashMap map)
        {
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchBusinessCode = map.Get("branch_business_code");
            var sqliteParamList = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode)
                ,new SQLiteParameter("@branchBusinessCode", branchBusinessCode)
            };
            var sql = BranchBusinessListFormSql.GetSqlDeleteBranchBusinessPhysically();
            return dbControl.ExecuteQueryOne(sql, sqliteParamList.ToArray());
        }
    }
}
