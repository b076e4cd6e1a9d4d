/*
 * Builds the two fixed SELECT statements that Migration2108FormModel runs to list the folder_name
 * and file_name pairs in tr_company_file and tr_construction_file. Neither statement has a WHERE
 * clause or placeholders, so each returns the whole table.
 */
using NLog;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2108.Sql {
    public class Migration2108FormSql {
        /// <summary>DML.sql</summary>
        private static Dictionary<string, string> DmlSqls;

        /// <summary>Nlog用ロガー</summary>
        private static NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 会社名称の情報を検索するSQL文取得
        /// </summary>
        /// <returns></returns>
        public static string SearchTrCompanyFile() {
            // The leading and trailing spaces on each fragment keep tokens apart when the pieces
            // are joined.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     folder_name ");
            sql.Append("     , file_name ");
            sql.Append(" FROM ");
            sql.Append("     tr_company_file ");
            return sql.ToString();
        }

        /// <summary>
        /// 工事名称の情報を検索するSQL文取得
        /// </summary>
        /// <returns></returns>
        public static string SearchTrConstructionFile() {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     folder_name ");
            sql.Append("     , file_name ");
            sql.Append(" FROM ");
            sql.Append("     tr_construction_file ");
            return sql.ToString();
        }
    }
}
