/*
 * Searches constructions by a free-text pattern without limiting them to a company. It fetches its
 * statement from ConstructionSelectFormSql and returns the QuerySelect rows. The pattern rules
 * match ConstructionListFormModel.SearchConstructionList: "%" for an empty word and "%word%"
 * otherwise, with a hyphen-free copy bound under a second name.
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
    public class ConstructionSelectFormModel:BaseModel
    {
        /// <summary>
        /// 工事検索
        /// </summary>
        public DataTable SearchConstruction(DbControl dbControl, string filterWord, string hiddenRecordFilterMode)
        {
            // 検索用の文字列
            string filterWordForSearch = "%";

            if (filterWord != "")
            {
                filterWordForSearch = filterWordForSearch + filterWord + "%";
            }


            List<SQLiteParameter> sqlParameterList = new List<SQLiteParameter>();
            // Six @filterWord entries carry the same pattern. That is fewer than the list search's
            // ten, and no company key is bound at all.
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@filterWord", filterWordForSearch));
            sqlParameterList.Add(new SQLiteParameter("@hiddenRecordFilterMode", hiddenRecordFilterMode));
            sqlParameterList.Add(new SQLiteParameter("@ownConstructionCode", "00000000000000000000"));
            // Hyphens are stripped from the pattern for this parameter, so "%A-1%" becomes "%A1%".
            sqlParameterList.Add(new SQLiteParameter("@filterWordForKyosaiKeiyakuCode", filterWordForSearch.Replace("-", string.Empty)));

            string sql = ConstructionSelectFormSql.GetSqlSearchConstruction();

            return dbControl.QuerySelect(sql, sqlParameterList.ToArray());
        }
    }
}
