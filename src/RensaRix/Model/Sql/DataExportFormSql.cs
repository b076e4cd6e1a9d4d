/*
 * Builds the SQL that reads tm_company's corporate_number for one contract code and branch, bound
 * as @kyosaiKeiyakuCode and @branchCode; it returns the text and executes nothing.
 */
using System.Text;

namespace RensaRix.Model.Sql {
    class DataExportFormSql {

        /// <summary>
        /// 指定した共済契約CDと支店CDの法人番号を取得するSQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlCorporateNumber() {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     corporate_number ");
            sb.Append(" FROM tm_company ");
            sb.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sb.Append("     branch_code = @branchCode ");
            return sb.ToString();
        }
    }
}
