/*
 * Saves one per-user system setting value. It binds the user name, category code, system code and
 * new value, then runs SQL from RunModeSelectFormSql on the given DbControl.
 */
using System.Collections.Generic;
using System.Data.SQLite;

using RensaRix.Model.Ver2207.Sql;

namespace RensaRix.Model.Ver2207
{
    public class RunModeSelectFormModel : BaseModel
    {
        /// <summary>
        /// ユーザー別システム設定更新
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="categoryCode"></param>
        /// <param name="systemCode"></param>
        /// <param name="value"></param>
        public void UpdateTmSystemSettingValue(SqliteController.DbControl dbControl, string userName, string categoryCode, string systemCode, string value)
        {
            string sql = RunModeSelectFormSql.GetSqlReplaceSystemSettingValue();

            //パラメータのオブジェクト作成
            List<SQLiteParameter> lsParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@value", value),
                new SQLiteParameter("@userName", userName),
                new SQLiteParameter("@categoryCode", categoryCode),
                new SQLiteParameter("@systemCode", systemCode)
            };

            // The method returns nothing, so a caller cannot learn from it how the stored row was
            // affected.
            dbControl.ExecuteQuery(sql, lsParams.ToArray());
        }
    }
}
