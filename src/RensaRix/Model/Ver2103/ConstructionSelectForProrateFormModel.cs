/*
 * Searches construction records for the selection form by turning the user's filter text into a
 * LIKE pattern. It binds that pattern with the hidden-record mode and the contract, branch, site
 * and own construction codes as named SQLite parameters. It then runs the SQL supplied by
 * ConstructionSelectForProrateFormSql through the given DbControl and returns the rows as a
 * DataTable.
 */
using RensaRix.Common;
using RensaRix.Model.Ver2103.Sql;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using SqliteController;
using ExcelCreateTools;
using RensaRix.ViewModel;
using NLogger = NLog.LogManager;
using BrisaTra;

namespace RensaRix.Model.Ver2103
{
    /// <summary>
    /// 現場選択フォームで使用する
    /// </summary>
    public class ConstructionSelectForProrateFormModel : BaseModel
    {
        /// <summary>
        /// 工事を検索する
        /// </summary>
        /// <param name="dbControl">SqliteController.DbControl</param>
        /// <param name="filterWord">絞り込み対象文字列</param>
        /// <returns>DataTable</returns>
        public DataTable SearchConstruction(DbControl dbControl, string filterWord, string hiddenRecordFilterMode, 
                                    string kyosaiKeiyakuCode, string branchCode, string siteId, string ownConstructionCode)
        {
            // ワイルドカードを付与
            string filterWordWild = "%";

            // An empty filter leaves the pattern as "%", which matches every value; a null filter
            // also passes this check, and concatenating it yields "%%", which matches everything
            // too.
            if (filterWord != "")
            {
                // Wraps the text on both sides, so "abc" becomes "%abc%" and matches it anywhere
                // in the column.
                filterWordWild += filterWord + "%";
            }

            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@filterWord", filterWordWild),
                new SQLiteParameter("@hiddenRecordFilterMode", hiddenRecordFilterMode),
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@siteId", siteId),
                new SQLiteParameter("@ownConstructionCode", ownConstructionCode)
            };

            var sql = ConstructionSelectForProrateFormSql.GetSqlSearchConstruction();

            return dbControl.QuerySelect(sql, parameters.ToArray());
        }
    }
}
