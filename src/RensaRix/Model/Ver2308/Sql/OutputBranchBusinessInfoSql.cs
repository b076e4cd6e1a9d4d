/*
 * Builds parameterised SELECT statements against tm_branch_business, each returned as a
 * one-element list for the caller to execute. Both read the same six columns and differ only in
 * how narrowly the WHERE clause filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2308.Sql
{
    /// <summary>
    /// 専門工事情報出力用SQLを格納
    /// </summary>
    public class OutputBranchBusinessInfoSql
    {
        /// <summary>
        /// 専門工事情報(選択時点)テーブルを取得
        /// </summary>
        /// <returns>専門工事情報テーブル</returns>
        public static List<String> GetSelectBranchBusinessForConstructor()
        {

            List<String> sqlList = new List<String>();

            StringBuilder sb = new StringBuilder();

            sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("  kyosai_keiyaku_code  ");
            sb.Append("  ,branch_business_code  ");
            sb.Append("  ,branch_business_name  ");                         //専門工事の名称
            sb.Append("  ,validity_status   ");     //専門工事ステータス
            sb.Append("  ,registered_at   ");       //登録タイムスタンプ
            sb.Append("  ,updated_at    ");         //更新タイムスタンプ
            sb.Append("  FROM  tm_branch_business   ");

            // The caller must bind both parameters. Matching contract code and branch business
            // code together returns the rows for that one pair, and none if it is absent.
            sb.Append("  WHERE kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("       branch_business_code = @branch_business_code ");

            sqlList.Add(sb.ToString());

            return sqlList;

        }

        /// <summary>
        /// 専門工事情報(選択時点)テーブルを取得
        /// </summary>
        /// <returns>専門工事情報テーブル</returns>
        public static List<String> GetSelectBranchBusinessForHistory()
        {

            List<String> sqlList = new List<String>();

            StringBuilder sb = new StringBuilder();

            sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("  kyosai_keiyaku_code  ");
            sb.Append("  ,branch_business_code  ");
            sb.Append("  ,branch_business_name  ");                         //専門工事の名称
            sb.Append("  ,validity_status   ");     //専門工事ステータス
            sb.Append("  ,registered_at   ");       //登録タイムスタンプ
            sb.Append("  ,updated_at    ");         //更新タイムスタンプ
            sb.Append("  FROM  tm_branch_business   ");

            // Only the contract code is bound here, so every branch business row of that contract
            // is returned. With no ORDER BY the row order is not fixed.
            sb.Append("  WHERE kyosai_keiyaku_code = @kyosai_keiyaku_code  ");

            sqlList.Add(sb.ToString());

            return sqlList;

        }


    }
}
