/*
 * Builds the SQL that stores one tm_system_setting value, keyed by user name, category code and
 * system code.
 */
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// Run分けSQL文クラス
    /// </summary>
    public class RunModeSelectFormSql
    {
        /// <summary>
        /// システム設定結果追加用SQLを返します
        /// </summary>
        /// <returns></returns>
        public static string GetSqlReplaceSystemSettingValue()
        {
            StringBuilder sb = new StringBuilder();

            // REPLACE INTO inserts the row. If the new row conflicts with an existing one on a
            // unique or primary key, SQLite deletes the old row before inserting, so the statement
            // serves both to add and to overwrite.
            sb.Append(" REPLACE INTO tm_system_setting ( ");
            sb.Append("     user_name ");
            sb.Append("     , category_code ");
            sb.Append("     , system_code ");
            sb.Append("     , value ");
            sb.Append(" ) ");
            sb.Append(" VALUES ( ");
            sb.Append("     @userName ");
            sb.Append("     , @categoryCode ");
            sb.Append("     , @systemCode ");
            sb.Append("     , @value ");
            sb.Append(" ) ");

            return sb.ToString();
        }
    }
}
