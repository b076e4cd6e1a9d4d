/*
 * Searches constructions by keyword and returns the matching rows as a DataTable. The filter word
 * becomes a LIKE pattern and is bound with the hidden-record mode, a fixed construction code and a
 * hyphen-free copy of the pattern. These values go to the query text from
 * ConstructionSelectForConstructionAggregationFormSql, which runs on the caller's DbControl.
 */
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using RensaRix.Model.Ver2207.Sql;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 工建集計表作成での工事選択フォーム処理クラス
    /// </summary>
    public class ConstructionSelectForConstructionAggregationFormModel : BaseModel
    {
        /// <summary>
        /// 工事選択画面-工事検索データを取得(キーワード検索)
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="filterWord"></param>
        /// <param name="hiddenRecordFilterMode"></param>
        /// <returns></returns>
        public DataTable SearchConstruction(DbControl dbControl, string filterWord, string hiddenRecordFilterMode)
        {
            // フィルター文字列作成(SQL)
            string searchWord = "%";
            // An empty filter leaves the pattern as "%", which LIKE matches against any value.
            // Otherwise the word is wrapped on both sides, so "abc" becomes "%abc%".
            if (filterWord != "")
            {
                searchWord += filterWord + "%";
                
            }
            // The contract-code parameter strips hyphens from the pattern, so "%12-34%" becomes
            // "%1234%" and typed hyphens take no part in that match.
            List<SQLiteParameter> sqlParams = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@filterWord", searchWord),
                    new SQLiteParameter("@hiddenRecordFilterMode", hiddenRecordFilterMode),
                    new SQLiteParameter("@ownConstructionCode", "00000000000000000000"),
                    new SQLiteParameter("@filterWordForKyosaiKeiyakuCode", searchWord.Replace("-", string.Empty))
                };

            string sql = ConstructionSelectForConstructionAggregationFormSql.GetSqlSearchConstruction();
            return dbControl.QuerySelect(sql, sqlParams.ToArray());
        }
    }
}
