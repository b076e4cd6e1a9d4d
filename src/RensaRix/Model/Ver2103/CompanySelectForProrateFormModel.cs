/*
 * Searches companies for the prorating selection screen. It builds a wildcard pattern from the
 * filter word and picks one of two queries by JV status. The JV query also filters by branch code,
 * and the other query does not.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using RensaRix.Define;
using RensaRix.Model.Ver2103.Sql;
using BrisaTra;
using SqliteController;

namespace RensaRix.Model.Ver2103
{
    /// <summary>
    /// [6050]企業選択（按分）フォームのモデルクラスです
    /// </summary>
    public class CompanySelectForProrateFormModel : BaseModel
    {
        /// <summary>
        /// 絞り込んだ企業情報を検索する
        /// </summary>
        /// <param name="dbControl">DBコントローラインスタンス</param>
        /// <param name="filteringWord">絞込ワード</param>
        /// <param name="hiddenRecordFilterMode">非表示レコード絞込モード</param>
        /// <param name="jvStatus">JV区分</param>
        /// <param name="kyosaiKeiyakuCode">共済契約者コード</param>
        /// <param name="branchCode">支店コード</param>
        /// <returns>DataTable</returns>
        public DataTable SearchCompany(DbControl dbControl, string filteringWord, string hiddenRecordFilterMode, string jvStatus,
            string kyosaiKeiyakuCode, string branchCode)
        {

            // 絞込ワードが空でないなら、絞込ワードの前後に%をつける
            string filterWord = "%";
            // An empty filter word leaves the pattern as "%". A word such as "ab" becomes "%ab%".
            // A null word is not equal to "", so it produces "%%".
            if (filteringWord != "")
            {
                filterWord = filterWord + filteringWord + "%";
            }

            //JV情報であれば
            if (jvStatus == "1")
            {
                //SQL作成及び必要なパラメータ
                List<SQLiteParameter> sqlParamList = new List<SQLiteParameter>();
                // Taken only when jvStatus is exactly "1". This branch alone binds branchCode.
                sqlParamList.Add(new SQLiteParameter("@filterWord", filterWord));
                sqlParamList.Add(new SQLiteParameter("@hiddenRecordFilterMode", hiddenRecordFilterMode));
                sqlParamList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
                sqlParamList.Add(new SQLiteParameter("@branchCode", branchCode));
                // Contract-code matching uses the pattern with hyphens removed. For example,
                // "%12-34%" becomes "%1234%".
                sqlParamList.Add(new SQLiteParameter("@filterWordForKyosaiKeiyakuCode", filterWord.Replace("-", string.Empty)));
                string sql = CompanySelectForProrateFormSql.GetSqlSearchCompanyForJvConstruction();
                DataTable dt = dbControl.QuerySelect(sql, sqlParamList.ToArray());

                return dt;
            }
            else
            {
                //SQL作成及び必要なパラメータ
                List<SQLiteParameter> sqlParamList = new List<SQLiteParameter>();
                // Any jvStatus other than "1", including null, lands here. The non-JV query gets
                // the same parameters except branchCode.
                sqlParamList.Add(new SQLiteParameter("@filterWord", filterWord));
                sqlParamList.Add(new SQLiteParameter("@hiddenRecordFilterMode", hiddenRecordFilterMode));
                sqlParamList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
                sqlParamList.Add(new SQLiteParameter("@filterWordForKyosaiKeiyakuCode", filterWord.Replace("-", string.Empty)));
                string sql = CompanySelectForProrateFormSql.GetSqlSearchCompanyForNotJv();
                DataTable dt = dbControl.QuerySelect(sql, sqlParamList.ToArray());

                return dt;
            }
        }

    }
}
