/*
 * Builds SQLite ATTACH and DETACH statement lists for a set of database files, looks up named DML
 * statements in the DmlSqls dictionary, and picks the fixed master-data parameter builder for a
 * table name. The attach builder reads dbPathList, dbNameList and passwordList at the same index,
 * so the other two lists must be at least as long as dbPathList. GetDmlSql fills DmlSqls through
 * DefineSql the first time it finds it null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data.OleDb;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// DB関連の定義Class
    /// 設計書の記載の通りに作成する
    /// </summary>
    public partial class InitializeDatabaseSql
    {

        /// <summary>
        /// 複数db取得のSQLコマンドを取得
        /// Attach 
        /// </summary>
        /// <returns>SQLコマンド</returns>
        public static List<string> GetSqlCreateAttachCommandList(List<string> dbPathList, List<string> dbNameList,List<string> passwordList)
        {
            List<string> listSql = new List<string>();
            StringBuilder sqlCommand = new StringBuilder();

            //検索対象db数分ループしてとsqlコマンド作成
            int cnt = dbPathList.Count;
            for (int i = 0; i < cnt; ++i)
            {
                // A fresh builder for each database means every list entry holds exactly one
                // ATTACH statement.
                sqlCommand = new StringBuilder();
                //パスワード文字列が空ならアタッチコマンド作成、そうでないならデコードアタッチコマンド作成
                // 2016/10/27 デコードアタッチ修正
                if (string.IsNullOrEmpty(passwordList[i]))
                {
                    // With no password, the path is double-quoted and attached under the alias
                    // from dbNameList.
                    sqlCommand.Append(" ATTACH \"");
                    sqlCommand.Append(EscapeQuoted(dbPathList[i], "\""));
                    sqlCommand.Append("\" AS ");
                    sqlCommand.Append(dbNameList[i]);
                }
                else
                {
                    // With a password, the path and key become single-quoted literals, and the
                    // alias is always [Protected] rather than dbNameList[i].
                    sqlCommand.Append(" ATTACH DATABASE '");
                    sqlCommand.Append(EscapeQuoted(dbPathList[i], "'"));
                    sqlCommand.Append("' AS [Protected] KEY '");
                    sqlCommand.Append(EscapeQuoted(passwordList[i], "'"));
                    sqlCommand.Append("'");
                }
                listSql.Add(sqlCommand.ToString());
            }

            return listSql;
        }

        /// <summary>
        /// 引用符で囲む値の中の引用符を二重化する
        /// </summary>
        private static string EscapeQuoted(string value, string quote)
        {
            // A null value is returned unchanged. Otherwise each quote is doubled, so the path a"b
            // with quote " becomes a""b and cannot end the literal early.
            if (value == null)
            {
                return value;
            }
            return value.Replace(quote, quote + quote);
        }

        /// <summary>
        /// 複数db取得のDetachSQLコマンドを取得
        /// </summary>
        public static List<string> GetSqlCreateDetachhCommandList(List<string> dbNameList)
        {
            List<string> listSql = new List<string>();
            StringBuilder sqlCommand = new StringBuilder();

            //検索対象db数分ループしてとsqlコマンド作成
            int cnt = dbNameList.Count;
            for (int i = 0; i < cnt; ++i)
            {
                sqlCommand = new StringBuilder();
                // The alias is appended as is, with no quoting or escaping.
                sqlCommand.Append(" DETACH ");
                sqlCommand.Append(dbNameList[i]);

                listSql.Add(sqlCommand.ToString());
            }

            return listSql;
        }

        /// <summary>
        /// 引数で受けた情報SQLDictionaryから情報取得し、SQL文を返却
        /// </summary>
        public static string GetDmlSql(string sqlId)
        {
            string ret = "";
            // The dictionary is built only on first use.
            if (DmlSqls == null)
            {
                DefineSql();
            }

            // An empty id returns "" without a lookup.
            if (sqlId == "")
            {
                return ret;
            }

            try
            {
                // An unknown id makes the indexer throw KeyNotFoundException. It is logged here,
                // and the caller gets "" instead of an exception.
                ret = DmlSqls[sqlId];
            }
            catch (Exception e)
            {
                NLogger.Error("sqlId = " + sqlId);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
            }

            return ret;
        }

        #region 定数値定義（m_system_setting_code,m_querytemplate_node_attribute_code）
        /// <summary>
        /// マスターデータSQLLight登録用パラメータクラスを作成
        /// </summary>
        public static SqliteTableData CreateFixedMasterDataParameters(string tableName)
        {
            // Only these two table names are handled. Any other name returns null.
            switch (tableName)
            {
                case "m_classification_code":
                    //分類テーブルマスタ
                    return CreateParametersMClassificationCode();
                case "m_system_setting_code":
                    //システム設定
                    return CreateParametersMSystemSettingCode();
            }
            return null;
        }


        #endregion



    }
}
