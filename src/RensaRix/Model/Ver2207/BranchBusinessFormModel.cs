/*
 * Reads and writes branch and business-office records in SQLite, taking every input from a HashMap
 * whose string keys become named SQL parameters. Each method gets its statement text from
 * BranchBusinessFormSql and runs it on the DbControl passed in, so the caller supplies the
 * database access. The two Check methods turn a select into a bool by testing whether any row came
 * back. The insert and update methods bind the same five values, and UpdateCompany binds the codes
 * that tie a company to a branch business.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using RensaRix.Define;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207.Sql;

namespace RensaRix.Model.Ver2207
{
    public class BranchBusinessFormModel
    {
        public HashMap Map { get; set; }


        /// <summary>
        /// SQL取得結果を返す
        /// </summary>
        /// <param name="map">共栄契約コード、支社・事業所コード、支社・事業所</param>
        /// <returns></returns>
        public DataTable GetBranchBusiness(SqliteController.DbControl dbControl, HashMap map)
        {
            // These map keys must match the ones the caller stored, and the parameter names below
            // must match the placeholders in the select SQL.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string branchBusinessCode = map.Get("branch_business_code");

            //パラメータのオブジェクト作成
            List<SQLiteParameter> lsParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@branchBusinessCode", branchBusinessCode)
            };

            string sql = BranchBusinessFormSql.GetSqlSelectBranchBusines();
            // The table is returned as it comes back. An empty table means no match, and the
            // caller decides how to handle that.
            return dbControl.QuerySelect(sql, lsParams.ToArray());
        }

        /// <summary>
        /// 支社・事業所コードが存在するかを調べる
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        public bool CheckExistsRecordBranchBusinessCode(SqliteController.DbControl dbControl, HashMap map)
        {
            // Unlike GetBranchBusiness, this does not read branch_code. Existence is checked only
            // by the contract code and the branch business code.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchBusinessCode = map.Get("branch_business_code");

            List<SQLiteParameter> lsParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchBusinessCode", branchBusinessCode)
            };

            string sql = BranchBusinessFormSql.GetSqlSearchRecordBranchBusinessCode();
            // Only the row count matters here. Two matching rows give true just as one does, and
            // zero rows gives false.
            if (dbControl.QuerySelect(sql, lsParams.ToArray()).Rows.Count == 0)
            {
                //支社・事業所コードが存在しない場合
                return false;
            }

            return true;

        }

        /// <summary>
        /// Returns true when the default-select query finds no row for the three codes, and false
        /// when it finds one or more. This is the reverse of CheckExistsRecordBranchBusinessCode,
        /// where an empty result gives false.
        /// </summary>
        public bool CheckBranchBusinessCodeIsDefaultSelect(SqliteController.DbControl dbControl, HashMap map)
        {
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string branchBusinessCode = map.Get("branch_business_code");

            List<SQLiteParameter> lsParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@branchBusinessCode", branchBusinessCode)
            };

            string sql = BranchBusinessFormSql.GetSqlSearchRecordDefaultSelect();
            if (dbControl.QuerySelect(sql, lsParams.ToArray()).Rows.Count == 0)
            {
                //支社・事業所コードが他の企業の支社・事業所コードとかぶっていない場合
                return true;
            }

            return false;
        }


        /// <summary>
        /// 支社・事業所登録
        /// </summary>
        public void InsertBranchBusiness(SqliteController.DbControl dbControl, HashMap map)
        {
            //パラメータのオブジェクト作成
            List<SQLiteParameter> lsParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchBusinessCode", map.Get("branch_business_code")),
                new SQLiteParameter("@branchBusinessName", map.Get("branch_business_name")),
                new SQLiteParameter("@validityStatus", map.Get("validity_status")),
                new SQLiteParameter("@userName", map.Get("USER_NAME"))
            };


            // The user name is read from the upper-case key USER_NAME, while the record fields use
            // lower-case snake-case keys. A map that lacks this exact key binds no proper user.
            string sql = BranchBusinessFormSql.GetSqlInsertBranchBusiness();
            dbControl.ExecuteQueryOne(sql, lsParams.ToArray());
        }

        /// <summary>
        /// 支社・事業所更新
        /// </summary>
        public void UpdateBranchBusiness(SqliteController.DbControl dbControl, HashMap map)
        {
            //パラメータのオブジェクト作成
            List<SQLiteParameter> lsParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchBusinessCode", map.Get("branch_business_code")),
                new SQLiteParameter("@branchBusinessName", map.Get("branch_business_name")),
                new SQLiteParameter("@validityStatus", map.Get("validity_status")),
                new SQLiteParameter("@userName", map.Get("USER_NAME"))
            };


            // The five values bound here are the same as in InsertBranchBusiness, so one prepared
            // map can be passed to either method.
            string sql = BranchBusinessFormSql.GetSqlUpdateBranchBusiness();
            dbControl.ExecuteQueryOne(sql, lsParams.ToArray());
        }

        /// <summary>
        /// 企業情報更新
        /// </summary>
        public void UpdateCompany(SqliteController.DbControl dbControl, HashMap map)
        {
            //パラメータのオブジェクト作成
            List<SQLiteParameter> lsParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@branchBusinessCode", map.Get("branch_business_code")),
                new SQLiteParameter("@userName", map.Get("USER_NAME"))
            };


            // This binds branch_code together with branch_business_code and the user name, but not
            // branch_business_name or validity_status.
            string sql = BranchBusinessFormSql.GetSqlUpdateCompany();
            dbControl.ExecuteQueryOne(sql, lsParams.ToArray());
        }

    }

}
