/*
 * Provides the main menu's folder and data helpers. It finds the application's top folder from the
 * executable folder and creates the working subfolders under it. It also runs read-only SQLite
 * queries for action history, same-construction records and construction trees. The folder helpers
 * catch exceptions, print them to the console and report failure as an empty string or false. The
 * query methods take their SQL text from the Sql classes, bind named parameters and let query
 * errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using BrisaTra;

namespace RensaRix.Model
{

    /// <summary>
    /// 元請け業務を実施するメインメニューフォームのModel
    /// </summary>
    public class MainMenuFormModel : BaseModel
    {

        /// <summary>
        /// 最上のフォルダを取得する
        /// </summary>
        /// <returns></returns>
        public string GetTopDirectory()
        {
            var topDirectory = "";
            try
            {
                // Climbs two levels above the executable folder, so an executable folder
                // X\bin\Debug gives X. If either parent is missing, the null-conditional chain
                // ends in null and the result is an empty string.
                topDirectory = new DirectoryInfo(CommonTools.GetExecDirPath()).Parent?.Parent?.FullName ?? "";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // An empty string is the failure value, the same value returned for a path with
                // fewer than two parents.
                return "";
            }
            return topDirectory;
        }

        /// <summary>
        /// アプリケーションとして必要な作業フォルダを作成する
        /// </summary>
        /// <param name="topDirectory">アプリケーションで管理するトップのフォルダパス</param>
        /// <returns>取得結果</returns>
        public bool CreateDirectories(string topDirectory)
        {
            try
            {
                foreach (var directory in Common.ApplicationCommon.GetDirectories())
                {
                    // Each relative name is placed under topDirectory. DirectoryInfo.Create also
                    // builds any missing intermediate folders and does nothing for a folder that
                    // already exists, so repeated calls succeed.
                    new DirectoryInfo(Path.Combine(topDirectory, directory)).Create();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The loop stops at the first folder that fails, and folders created before it are
                // left in place.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 操作履歴を取得する
        /// </summary>
        /// <param name="dbControl">SQLiteコネクションコントローラ</param>
        /// <returns>操作履歴に関する情報のDataTable</returns>
        public DataTable GetActionHistory(SqliteController.DbControl dbControl)
        {
            var sql = Sql.CommonSql.GetSqlSelectActionHistory();
            return dbControl.QuerySelect(sql);
        }

        /// <summary>
        /// 元請同一工事を情報を工事コード単位で取得する
        /// </summary>
        /// <param name="dbControl">SQLiteコネクションコントローラ</param>
        /// <param name="constructionCode">工事コード</param>
        /// <returns>元請同一工事に関する情報のDataTable</returns>
        public DataTable GetSameConstruction(SqliteController.DbControl dbControl, string constructionCode)
        {
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@constructionCode", constructionCode)
            };
            var sql = Sql.MainMenuFormSql.GetSqlConstructionDataByCode();
            // Only the one @constructionCode value is bound, so the SQL must use exactly that
            // placeholder name.
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }

        /// <summary>
        /// 選択中の工事一覧ツリーを取得する（下請同一工事を取得するため工事コードのみ検索条件とした）
        /// </summary>
        public DataTable GetDtConstructionTree(SqliteController.DbControl dbControl, Define.HashMap map)
        {
            // Values are read from the map by snake_case column keys and bound to camelCase
            // placeholders, so a renamed map key must be renamed here too.
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code"))
            };
            var sql = Sql.MainMenuFormSql.GetSqlSelectConstructionTree();
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }

        /// <summary>
        /// 選択中の工事一覧ツリーを取得する
        /// </summary>
        public DataTable GetDtConstructionTreeAll(SqliteController.DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode)
            };
            var sql = Sql.MainMenuFormSql.GetSqlSelectConstructionTreeAll();
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }
    }
}
