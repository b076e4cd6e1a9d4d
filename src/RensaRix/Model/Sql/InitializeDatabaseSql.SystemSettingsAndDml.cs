/*
 * Builds the seed data and DML text used to initialize the SQLite tables for classifications and
 * system settings. CreateParametersMSystemSettingCode packs the default tm_system_setting rows
 * together with their SQL parameter names and two index orders. DefineSql builds four statements
 * and stores them in DmlSqls under the keys C0001, C0002, U0001 and U0002. The parameter names in
 * the settings rows match the placeholders of C0002 (insert) and U0002 (update), and the two index
 * orders follow the order in which those placeholders appear in each statement.
 */
using RensaRix.Define;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// DB作成、初期データ作成SQL
    /// </summary>
    public partial class InitializeDatabaseSql
    {
        #region 静的フィールド

        /// <summary>
        /// NLogロガー
        /// </summary>
        private static Logger NLogger = LogManager.GetCurrentClassLogger();

        #endregion 静的フィールド

        #region 静的メソッド

        #region Excel情報

        /// <summary>
        /// 柿落帳票ツールパラメータ
        /// </summary>
        /// <returns>テーブル情報</returns>
        private static SqliteTableData CreateParametersMSystemSettingCode()
        {
            // 登録データ定義
            string[] columnsName = new string[]
            {
                "user_name",
                "category_code",
                "system_code",
                "value",
                "updated_at",
                "updated_user"
            };

            // Shared version value for most VERSION rows. A few rows use their own literals
            // instead, such as "2303", "2207", "20230831", "2103" and "1.1".
            var defaultTextVersion = "2308";
            // Gives a 14-digit local timestamp with fixed-width fields, so its text order matches
            // its time order.
            var dateTimeFormat = "yyyyMMddHHmmss";
            // The OS login name is only used as updated_user. The user_name column of every row
            // below is the literal "SYSTEM".
            var userName = Environment.UserName;
            // Evaluated once, so all 19 rows carry the same timestamp rather than drifting while
            // the array is built.
            var updatedAt = DateTime.Now.ToString(dateTimeFormat);
            var updatedUser = userName;
            // The declared size 19 must equal the number of row initializers or the code will not
            // compile, so adding a row means raising it. Each row is in columnsName order:
            // user_name, category_code, system_code, value, updated_at, updated_user. Eighteen
            // rows use category VERSION; RUN_MODE alone uses PROPERTY, with the value
            // "NormalMode". The system_code is the enum member's name, so renaming a member
            // changes the stored key.
            string[][] parametersData = new string[19][]
                {
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.APPLICATION.ToString(),
                    defaultTextVersion,
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.DATABASE.ToString(),
                    defaultTextVersion,
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.CONSTRUCTION.ToString(),
                    defaultTextVersion,
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.WORK_HISTORY.ToString(),
                    defaultTextVersion,
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.EXCEL_FORMAT_5.ToString(),
                    "2303",
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.EXCEL_FORMAT_JIMU.ToString(),
                    "2207",
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.BACKUP.ToString(),
                    defaultTextVersion,
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.SHARE_DATA_C.ToString(),
                    defaultTextVersion,
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.SHARE_DATA_H.ToString(),
                    defaultTextVersion,
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.OFFICE_FILE.ToString(),
                    "20230831",
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.WEB_IF_C_H.ToString(),
                    "2103",
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.WEB_IF_E_W.ToString(),
                    "2103",
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.DENSHI_SHUUROU_FILE.ToString(),
                    "1.1",
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.PRIME_BATCH_CSV.ToString(),
                    "1.1",
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.FIRST_BATCH_CSV.ToString(),
                    "1.1",
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.CCUS_WORKING_HISTORY_CSV.ToString(),
                    "1.1",
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.DOKUJI_BATCH_CSV.ToString(),
                    "1.1",
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "PROPERTY",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.RUN_MODE.ToString(),
                    "NormalMode",
                    updatedAt,
                    updatedUser,
                },
                new string[]{
                    "SYSTEM",
                    "VERSION",
                    RensaRix.Define.ColumnNameConstants.SystemCodeEnum.EXCEL_FORMAT_IKKATSU.ToString(),
                    "2303",
                    updatedAt,
                    updatedUser,
                }
            };

            // パラメータ設定
            string[] parametersNameForSql = new string[]
            {
                "@userName",
                "@categoryCode",
                "@systemCode",
                "@value",
                "@updatedAt",
                "@updatedUser",
            };

            // クエリ実行順序設定(0はインデックス番号)
            var parameterOrderForInsertSql = new int[] { 0, 1, 2, 3, 4, 5 };
            // クエリ実行順序設定(0はインデックス番号)
            var parameterOrderForUpdateSql = new int[] { 3, 4, 5, 0, 1, 2 };

            // ParameterOrderForInsertSql {0..5} follows the placeholder order of C0002 unchanged.
            // ParameterOrderForUpdateSql {3,4,5,0,1,2} follows U0002, where the SET values come
            // first and the key columns come after. For example, position 0 of that order takes
            // index 3, which is @value with "2308" for the APPLICATION row. Position 3 takes index
            // 0, which is @userName with "SYSTEM".
            var result = new SqliteTableData()
            {
                TableName = "tm_system_setting",
                ColumnsName = columnsName,
                Data = parametersData,
                ParametersNameForSql = parametersNameForSql,
                ParameterOrderForInsertSql = parameterOrderForInsertSql,
                ParameterOrderForUpdateSql = parameterOrderForUpdateSql,
            };
            // Only the description is returned; this method runs no SQL.
            return result;
        }
        #endregion Excel情報

        #region DML用SQL文定義

        /// <summary>
        /// 更新用SQL文定義
        /// </summary>
        private static void DefineSql()
        {
            // Dictionary.Add throws on a duplicate key, so each statement key must be unique.
            Dictionary<string, string> sqls = new Dictionary<string, string>();
            var builder = new StringBuilder();

            #region データ登録(区分)

            var sql1 = "C0001";
            // A fresh builder for each statement stops one statement's text from being appended
            // onto the previous one.
            builder = new StringBuilder();
            // Each fragment starts with a space so tokens stay separated when joined. INSERT OR
            // IGNORE makes SQLite skip a row that breaks a uniqueness or primary-key constraint
            // instead of raising an error. That lets the seed run again without failing, and an
            // existing row keeps its current values.
            builder.Append("INSERT OR IGNORE INTO tm_classification (");
            builder.Append(" category_code");
            builder.Append(" , class_code");
            builder.Append(" , class_name");
            builder.Append(" , sort_number");
            builder.Append(" ) VALUES (");
            builder.Append(" @categoryCode");
            builder.Append(" , @classCode");
            builder.Append(" , @className");
            builder.Append(" , @sortNumber");
            builder.Append(" )");
            sqls.Add(sql1, builder.ToString());

            #endregion データ登録(区分)

            #region データ登録(システム設定)

            // C0002 leaves an existing settings row untouched, so changing its value goes through
            // U0002, which matches on the same three key columns.
            var sql2 = "C0002";
            builder = new StringBuilder();
            // The placeholder order here is userName, categoryCode, systemCode, value, updatedAt,
            // updatedUser, the same as parametersNameForSql and the insert order.
            builder.Append("INSERT OR IGNORE INTO tm_system_setting( ");
            builder.Append("        user_name ");
            builder.Append("        , category_code ");
            builder.Append("        , system_code ");
            builder.Append("        , value ");
            builder.Append("        , updated_at ");
            builder.Append("        , updated_user ");
            builder.Append("    ) ");
            builder.Append("    VALUES ( ");
            builder.Append("        @userName ");
            builder.Append("        , @categoryCode ");
            builder.Append("        , @systemCode ");
            builder.Append("        , @value ");
            builder.Append("        , @updatedAt ");
            builder.Append("        , @updatedUser ");
            builder.Append("    ) ");
            sqls.Add(sql2, builder.ToString());

            #endregion データ登録(システム設定)

            #region データ更新(区分)

            var sql3 = "U0001";
            builder = new StringBuilder();
            // Rows are matched on the pair category_code and class_code.
            builder.Append(" UPDATE tm_classification ");
            builder.Append(" SET class_name = @className");
            builder.Append(" , sort_number = @sortNumber");
            builder.Append(" WHERE");
            builder.Append("     category_code = @categoryCode");
            builder.Append("     AND class_code = @classCode");
            // This condition limits the update to rows whose name differs. A row that already has
            // the same class_name is not touched, even if its sort_number differs. Under SQL
            // comparison rules a NULL class_name also fails to match, because the != test gives
            // NULL.
            builder.Append("     AND class_name != @className");
            sqls.Add(sql3, builder.ToString());

            #endregion データ更新(区分)

            #region システム設定更新

            var sql4 = "U0002";
            builder = new StringBuilder();
            // The placeholders appear in the order value, updatedAt, updatedUser, userName,
            // categoryCode, systemCode, which is what ParameterOrderForUpdateSql lists.
            builder.Append("UPDATE tm_system_setting ");
            builder.Append("    SET ");
            builder.Append("        value = @value ");
            builder.Append("        , updated_at = @updatedAt ");
            builder.Append("        , updated_user = @updatedUser ");
            builder.Append("    WHERE ");
            // The key is user_name, category_code and system_code together. For the seed rows that
            // is "SYSTEM", the category, and the enum name.
            builder.Append("        user_name = @userName ");
            builder.Append("        AND category_code = @categoryCode ");
            builder.Append("        AND system_code = @systemCode ");
            sqls.Add(sql4, builder.ToString());

            #endregion システム設定更新

            // Replaces the whole static DmlSqls map, so any statement not defined above is absent
            // after this call.
            DmlSqls = sqls;
        }

        #endregion DML用SQL文定義

        #endregion 静的メソッド
    }
}
