/*
 * Base data-access layer for the report-output tool. Each query method packs caller values, often
 * read by fixed key from a HashMap, into named SQLiteParameter objects, takes SQL text from a
 * static SQL class, and hands both to the DbControl it is given. It returns the DataTable, a
 * parsed number or string, or nothing. The class keeps no connection or state of its own, so the
 * caller owns the DbControl and decides when it is opened and closed. Outside the database it
 * empties a temporary work folder (ClearWorkSpace with the recursive DirectoryDelete) and turns
 * yyyymmdd construction dates into period lists (CalculatePeriod with YmdStr2DateStr).
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using System.Data;
using System.Data.SQLite;
using System.IO;

using BrisaTra;
using SqliteController;

using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;

#endregion

namespace RensaRix.Model
{
    /// <summary>
    /// Excel帳票出力ツールデータ層基底クラスです。
    /// </summary>
    public class BaseModel
    {
        #region 定数定義

        /// <summary>
        /// File-name pieces for derived classes to concatenate into output names: two extensions,
        /// the "_" connector, and role labels written in full-width parentheses. They are static
        /// readonly, not const, so derived classes read them at run time.
        /// </summary>
        protected static readonly string FileNameExtentionXlsx = ".xlsx";
        protected static readonly string FileNameExtentionPdf = ".pdf";
        protected static readonly string FileNameConnector = "_";
        /// <summary>
        /// Role labels for the parties in a report. Each already carries its own full-width
        /// brackets, so callers append it as is and add no extra parentheses.
        /// </summary>
        protected static readonly string FileNamePrime = "（元請）";
        protected static readonly string FileNameReporter = "（報告元）";
        protected static readonly string FileNameDistributor = "（配布元）";
        protected static readonly string FileNameSubmissionDest = "（提出先）";
        protected static readonly string FileNameDistributionDest = "（配布先）";
        protected static readonly string FileNameTerm = "（期間）";

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 動作モード
        /// </summary>
        public const string DeleteFile = "DeleteFile";

        /// <summary>
        /// 作業フォルダの削除
        /// </summary>
        /// <param name="currentCondition"></param>
        /// <param name="ClearSubFolder"></param>
        /// <returns></returns>
        public bool ClearWorkSpace(CurrentCondition currentCondition, bool ClearSubFolder = true)
        {
            // Stays false unless the work folder exists and every deletion below completes. A
            // false result means either "nothing to clear" or "stopped partway"; callers cannot
            // tell which.
            bool result = false;
            try
            {
                // When the folder is missing, nothing is touched and the method returns false
                // without an error.
                if (Directory.Exists(currentCondition.TemporaryDirectoryPath))
                {
                    //直下のファイルを削除
                    foreach (string fileName in Directory.GetFiles(currentCondition.TemporaryDirectoryPath))
                    {
                        // Resetting attributes to Normal first matters because File.Delete throws
                        // on a read-only file. That exception would land in the catch below and
                        // stop the clear.
                        File.SetAttributes(fileName, FileAttributes.Normal);
                        File.Delete(fileName);
                    }
                    // With ClearSubFolder false, only files directly in the work folder are
                    // removed, and every subfolder with its contents stays in place.
                    if (ClearSubFolder)
                    {
                        //直下のフォルダを取得
                        foreach (string subDir in Directory.GetDirectories(currentCondition.TemporaryDirectoryPath))
                        {
                            //フォルダ内のファイルを削除
                            File.SetAttributes(subDir, FileAttributes.Normal);
                            // Files directly in the subfolder are removed here. DirectoryDelete
                            // then repeats the file pass, recurses into nested folders, and
                            // removes the subfolder itself.
                            foreach (string subFileName in Directory.GetFiles(subDir))
                            {
                                File.SetAttributes(subFileName, FileAttributes.Normal);
                                File.Delete(subFileName);
                            }

                            //フォルダ丸ごと削除
                            DirectoryDelete(subDir);
                        }
                    }
                    // 処理終了
                    result = true;
                }
            }
            catch (Exception)
            {
                // 障害時 後続処理(読込)を実行させるため、処理続行
            }
            // Any exception from the deletions is swallowed, so the work folder can be left half
            // cleared. Files deleted before the failure stay deleted and the result stays false.
            return result;
        }

        /// <summary>
        /// 会社情報を抽出します。
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <returns></returns>
        public DataTable GetCompanyData(DbControl dbControl, String kyosaiKeiyakuCode, String branchCode)
        {
            // The parameter names must match the placeholders in the SQL that CommonSql returns.
            // The two codes together pick out one company.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
            };

            string sql = CommonSql.GetSqlSelectCompanyOne();
            // The SQL text and the parameter array are passed to DbControl, and its DataTable goes
            // back to the caller unchanged.
            return dbControl.QuerySelectOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 会社情報を抽出します。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable GetCcusCompanyId(DbControl dbControl, HashMap map)
        {
            // The company codes are read from the map under the snake_case keys
            // "kyosai_keiyaku_code" and "branch_code", so callers must fill the map with exactly
            // these keys.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
            };

            string sql = CommonSql.GetSqlCcusCompanyId();
            // Runs through QuerySelectOne, like GetCompanyData. The two differ in where the codes
            // come from and in which SQL text is used.
            return dbControl.QuerySelectOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 登録済会社情報を抽出します。
        /// </summary>
        public DataTable GetRegisteredCompanyData(DbControl dbControl)
        {
            // Takes no parameters, so the SQL runs as is against all registered companies.
            string sql = CommonSql.GetSqlSelectRegisteredCompany();
            return dbControl.QuerySelect(sql);
        }

        /// <summary>
        /// 処理履歴のデータ件数を抽出します。
        /// </summary>
        public DataTable GetActionHistoryCount(DbControl dbControl)
        {
            // Takes no parameters. The caller reads the count out of the returned table.
            string sql = CommonSql.GetSqlSelectActionHistoryCount();
            return dbControl.QuerySelect(sql);
        }

        /// <summary>
        /// 処理履歴を登録します。
        /// </summary>
        public void RotateActionHistory(DbControl dbControl, String userName, String actionCode, String errorType, String content, Boolean isRotate)
        {
            // The same four parameters serve both statements, so the update SQL and the insert SQL
            // must both accept these names.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@userName", userName),
                new SQLiteParameter("@actionCode", actionCode),
                new SQLiteParameter("@errorType", errorType),
                new SQLiteParameter("@content", content),
            };

            String sql = "";
            // isRotate picks the statement. With true, the update SQL from CommonSql is used; with
            // false, a new history row is inserted with the insert SQL.
            if (isRotate)
            {
                sql = CommonSql.GetSqlUpdateActionHistory();
            }
            else
            {
                sql = CommonSql.GetSqlInsertActionHistory();
            }
            // The int that ExecuteQueryOne returns is discarded here, so callers get no count of
            // affected rows.
            dbControl.ExecuteQueryOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 工事情報を１件取得する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map">共済契約者番号・支部枝番・工事番号</param>
        /// <returns >工事情報</returns>
        public DataTable GetConstructionDataOne(DbControl dbControl, HashMap map)
        {
            // Needs three keys: the contract code, the branch code and the construction code.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
            };

            var sql = CommonSql.GetSqlSearchConstruction();
            return dbControl.QuerySelectOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 現在のノードの一つ下を取得します。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable GetConstructionTreeFirst(DbControl dbControl, HashMap map)
        {
            // Binds the own_* keys as @own* parameters. Together with the prime contract, branch
            // and construction codes, they tell the tree query which node to start from.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
            };

            var sql = CommonSql.GetSqlSelectConstructionTreeFirst();
            // Uses QuerySelect rather than QuerySelectOne, because a node can have several rows
            // below it.
            return dbControl.QuerySelect(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 工事ツリーの情報を取得します。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable GetConstructionTreeData(DbControl dbControl, HashMap map)
        {
            // Adds the first_* keys to the own_* keys, so the tree query is narrowed by both the
            // first-level company and the current company.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
            };

            var sql = CommonSql.GetSqlSearchConstructionTree();
            return dbControl.QuerySelect(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 工事ツリーの下位の情報を取得します。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable GetConstructionTreeLower(DbControl dbControl, HashMap map)
        {
            // The map's own_* values are bound to @upperKyosaiKeiyakuCode and @upperBranchCode.
            // The current node therefore acts as the upper company of the rows fetched, which is
            // how this reaches one level lower.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("own_branch_code")),
            };

            var sql = CommonSql.GetSqlSearchConstructionTreeLower();
            return dbControl.QuerySelect(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 工事ツリーの情報を取得します。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable GetConstructionTreeDataOne(DbControl dbControl, HashMap map)
        {
            // Uses the full nine-value key: prime contract and branch, construction code, and the
            // first, upper and own company codes. Together they identify one tree node.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
            };

            var sql = CommonSql.GetSqlSearchConstructionTreeOne();
            return dbControl.QuerySelectOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 工事ツリーの件数を取得します。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public Int32 GetConstructionTreeCount(DbControl dbControl, HashMap map)
        {
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
            };

            // Counts tree rows that match the same five values that GetConstructionTreeFirst uses.
            var sql = CommonSql.GetSqlConfirmConstructionTree();
            DataTable dt = dbControl.QuerySelect(sql, listSqlParameter.ToArray());
            // An empty result counts as zero instead of failing on Rows[0].
            if (dt.Rows.Count == 0) return 0;
            Int32 count = 0;
            // The first cell is parsed as text. A DBNull cell converts to an empty string and a
            // non-numeric value fails TryParse; both give 0, and "3" gives 3.
            if (!Int32.TryParse(dt.Rows[0][0].ToString(), out count)) return 0;
            return count;
        }

        /// <summary>
        /// 登録済み工事書とその工事の元請社員を取得します
        /// </summary>
        /// <param name="primeKyosaiKeiyakuCode">元請共済契約者番号</param>
        /// <param name="primeBranchCode">元請支部枝番</param>
        /// <param name="constructionCode">工事番号</param>
        /// <returns></returns>
        public DataTable GetConstructionAndWorker(DbControl dbControl, string primeKyosaiKeiyakuCode, string primeBranchCode, string firstKyosaiKeiyakuCode, string firstBranchCode, string upperKyosaiKeiyakuCode, string upperBranchCode, string ownKyosaiKeiyakuCode, string ownBranchCode, string constructionCode)
        {
            // Unlike the other methods, the parameter names here are snake_case
            // (@kyosai_keiyaku_code and so on), so the SQL must use the same names. The prime
            // company codes are bound to the plain contract and branch parameters.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>() {
                new SQLiteParameter("@kyosai_keiyaku_code",primeKyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code",primeBranchCode),
                new SQLiteParameter("@construction_code",constructionCode),
                new SQLiteParameter("@first_kyosai_keiyaku_code",firstKyosaiKeiyakuCode),
                new SQLiteParameter("@first_branch_code",firstBranchCode),
                new SQLiteParameter("@upper_kyosai_keiyaku_code",upperKyosaiKeiyakuCode),
                new SQLiteParameter("@upper_branch_code",upperBranchCode),
                new SQLiteParameter("@own_kyosai_keiyaku_code",ownKyosaiKeiyakuCode),
                new SQLiteParameter("@own_branch_code",ownBranchCode),
            };

            // The SQL name is spelled GetSQL with capitals, unlike the other CommonSql getters.
            var sql = CommonSql.GetSQLSearchRegisteredWorker();
            return dbControl.QuerySelect(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 会社情報のファイル出力情報を取得します
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map">共済契約者番号・支部枝番</param>
        /// <returns></returns>
        public DataTable GetCompanyFileInfo(DbControl dbControl, HashMap map)
        {
            // 共済契約者番号。
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // 支部枝番。
            string branchCode = map.Get("branch_code");

            // The map values are read into locals first. The query is then keyed only on the
            // company, with no construction code.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
            };

            var sql = CommonSql.GetSqlCompanyFileInfo();
            return dbControl.QuerySelectOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 施工体制ファイル出力情報を取得します。
        /// </summary>
        /// <returns></returns>
        public DataTable GetConstructionFileInfo(DbControl dbControl, HashMap map)
        {
            // 報告元。
            string reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            // The reporter keys are PascalCase ("ReporterKyosaiKeiyakuCode", "ReporterBranchCode")
            // while the contractor and construction keys are snake_case, so the map must carry
            // both spellings.
            string reporterBranchCode = map.Get("ReporterBranchCode");
            // 工事番号
            string constructionCode = map.Get("construction_code");
            // 契約者。
            string contractorKyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // The contractor is taken from the map's plain contract and branch keys and is bound
            // to the @contractor* parameters.
            string contractorBranchCode = map.Get("branch_code");

            // The reporter, contractor and construction code together pick out the construction
            // file record. DeleteConstructionDbFileInformation uses the same five parameters.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode),
                new SQLiteParameter("@reporterBranchCode", reporterBranchCode),
                new SQLiteParameter("@contractorKyosaiKeiyakuCode", contractorKyosaiKeiyakuCode),
                new SQLiteParameter("@contractorBranchCode", contractorBranchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
            };

            // Goes through QuerySelectOne, like the company file lookup.
            var sql = CommonSql.GetSqlConstructionFileInfo ();
            return dbControl.QuerySelectOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 施工体制情報を作成します。
        /// </summary>
        /// <param name="reportingCompanyKyosaiKeiyakuCode">報告元共済契約者番号</param>
        /// <param name="reportingCompanyBranchCode">報告元支部枝番</param>
        /// <param name="constractorKyosaiKeiyakuCode">契約者共済契約者番号</param>
        /// <param name="constractorBranchCode">契約者支部枝番</param>
        /// <param name="constructionCode">工事番号</param>
        /// <param name="folderName">フォルダ名</param>
        /// <param name="fileName">ファイル名</param>
        /// <returns>登録件数</returns>
        public int CreateConstructionInformation(DbControl dbControl, string reportingCompanyKyosaiKeiyakuCode, string reportingCompanyBranchCode, string constractorKyosaiKeiyakuCode, string constractorBranchCode, string constructionCode, string folderName, string fileName, string userName)
        {
            // @fileStatus is always bound to "1" here, so every record this inserts starts with
            // that status whatever the caller passes.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", reportingCompanyKyosaiKeiyakuCode),
                new SQLiteParameter("@reporterBranchCode", reportingCompanyBranchCode),
                new SQLiteParameter("@contractorKyosaiKeiyakuCode", constractorKyosaiKeiyakuCode),
                new SQLiteParameter("@contractorBranchCode", constractorBranchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@folderName", folderName),
                new SQLiteParameter("@fileName", fileName),
                new SQLiteParameter("@fileStatus", "1"),
                new SQLiteParameter("@userName", userName),
            };
            // The SQL comes from ConstructionFormSql rather than CommonSql. The int from
            // ExecuteQueryOne is returned as the registration count.
            var sql = ConstructionFormSql .GetSqlInsertConstructionFile();
            return dbControl.ExecuteQueryOne(sql, listSqlParameter.ToArray());
        }
        /// <summary>
        /// 会社情報のファイル出力情報を削除します
        /// </summary>
        /// <param name="map"></param>
        /// <param name="dbControl"></param>
        public void DeleteCompanyDbFileInformation(DbControl dbControl, HashMap map)
        {
            // 共済契約者番号。
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // 支部枝番。
            string branchCode = map.Get("branch_code");
            // FileOperationCode
            string fileOperationCode = map.Get("FileOperationCode");

            // Only the contract code and branch code are bound, so the delete targets the company
            // file information of that one company.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
            };
            // The result of the delete is not returned, so callers cannot see how many rows were
            // removed.
            var sql = CommonSql .GetSqlDeleteCompanyFileInformation();
            dbControl.ExecuteQueryOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 施工体制情報のファイル出力情報を削除します。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map">報告元・契約者の共済契約者番号と支部枝番、工事番号</param>
        public void DeleteConstructionDbFileInformation(DbControl dbControl, HashMap map)
        {
            // 報告元共済契約者番号。
            string reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            // 報告元支部枝番。
            string reporterBranchCode = map.Get("ReporterBranchCode");
            // 契約者共済契約者番号。
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // 契約者支部枝番。
            string branchCode = map.Get("branch_code");
            // 工事番号。
            string constructionCode = map.Get("construction_code");
            // FileOperationCode
            string fileOperationCode = map.Get("FileOperationCode");
            // The same five values as GetConstructionFileInfo, so a map used to read a
            // construction file record can be passed here unchanged to delete it.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                        new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode),
                        new SQLiteParameter("@reporterBranchCode", reporterBranchCode),
                        new SQLiteParameter("@contractorKyosaiKeiyakuCode", kyosaiKeiyakuCode),
                        new SQLiteParameter("@contractorBranchCode", branchCode),
                        new SQLiteParameter("@constructionCode", constructionCode),
                    };
            // As with the company delete, the result of ExecuteQueryOne is discarded.
            var sql = CommonSql .GetSqlDeleteConstructionFileInformation();
            dbControl.ExecuteQueryOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 前月の締め日を取得します。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map">共済契約者番号・支部枝番・工事番号</param>
        /// <returns></returns>
        public DataTable GetLastWorkingHistoryCutoffDate(DbControl dbControl, HashMap map)
        {
            // Reads the three keys into locals and binds them by the camelCase parameter names.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");

            // Here the SQL is fetched before the parameters are built. The order has no effect
            // because nothing runs until QuerySelect.
            var sql = CommonSql.GetSqlLastWorkingHistoryCutoffDate();
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
            };
            return dbControl.QuerySelect(sql, listSqlParameter.ToArray());
        }
        #region TreeView_会社選択チェック処理
        /// <summary>
        /// 会社選択チェック処理。
        /// </summary>
        /// <param name="constructionCode">工事番号</param>
        /// <param name="kyosaiKeiyakuCode">共済契約者番号</param>
        /// <param name="branchCode">支部枝番</param>
        /// <param name="firstKyosaiKeiyakuCode">次共済契約者番号</param>
        /// <param name="firstBranchCode">次支部枝番</param>
        /// <param name="upperKyosaiKeiyakuCode">上位共済契約者番号</param>
        /// <param name="upperBranchCode">上位支部枝番</param>
        /// <param name="ownKyosaiKeiyakuCode">対象共済契約者番号</param>
        /// <param name="ownBranchCode">対象支部枝番</param>
        /// <returns>選択可能ならtrue</returns>
        public bool CheckSelectionAvailability(DbControl dbControl, HashMap map)
        {
            // All nine tree values are read up front; every one of them is bound below.
            string constructionCode = map.Get("construction_code");
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");
            string upperKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            string upperBranchCode = map.Get("upper_branch_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");
            // The SQL comes from WorkingHistorySql, not CommonSql.
            var sql = WorkingHistorySql.GetSqlCheckSelectionAvailability();
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode),
                new SQLiteParameter("@firstBranchCode", firstBranchCode),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode),
                new SQLiteParameter("@upperBranchCode", upperBranchCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode),
            };
            // Only the first cell of the first row is used.
            var dataTable = dbControl.QuerySelect(sql, listSqlParameter.ToArray());
            // Starts at zero so that an empty result means "not selectable".
            Int32 resultValue = 0;
            if (0 < dataTable.Rows.Count)
            {
                // DbNullToZero turns the cell into an Int32, so a NULL count gives 0 and false,
                // and any positive value such as 2 gives true.
                resultValue = BrisaTra.Util.DbNullToZero(dataTable.Rows[0][0]);
            }
            // 登録済みか？
            return resultValue > 0;
        }
        #endregion
        /// <summary>
        /// 分類一覧を取得する
        /// </summary>
        /// <returns>分類一覧</returns>
        public DataTable GetSqlClassificationList(DbControl dbControl)
        {
            // Takes no parameters; the whole classification list is returned.
            var sql = CommonSql.GetSqlSelectClassificationList();
            return dbControl.QuerySelect(sql);
        }

        /// <summary>
        /// 法人番号を取得する
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <returns></returns>
        public DataTable GetCorporateNumber(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode)
        {
            // Takes the company codes directly rather than from a map. The result feeds
            // SelectReporterCode-style choices between a corporate number and a contract code.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
            };

            var sql = CommonSql.GetSqlCorporateNumber();
            return dbControl.QuerySelectOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 一次下請会社情報を取得
        /// </summary>
        public static DataTable GetFirstCompanyInformation(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode,
            string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // Static, so callers can use it without an instance. The same five parameters serve
            // both query variants.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode),
            };

            string queryString = string.Empty;
            // When the prime company and the own company are the same (both codes equal), the
            // query for all first-level companies is used, and otherwise the narrower one. The
            // single & evaluates both comparisons, but the boolean result is the same as with &&.
            if (kyosaiKeiyakuCode == ownKyosaiKeiyakuCode & branchCode == ownBranchCode)
            {
                queryString = WorkingHistoryFormSql.GetSqlAllFirstCompanyInformation();
            }
            else
            {
                queryString = WorkingHistoryFormSql.GetSqlFirstCompanyInformation();
            }
            // The two query texts must both accept the five parameters above.
            return dbControl.QuerySelect(queryString, listSqlParameter.ToArray());
        }

        /// <summary>
        /// 上位法人情報取得
        /// </summary>
        public static DataTable GetUpperCompanyInformation(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode,
            string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // Binds the same five parameters as GetFirstCompanyInformation, but always uses the
            // upper-company query.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode),
            };

            var queryString = WorkingHistoryFormSql.GetSqlUpperCompanyInformation();
            // Returns every matching row through QuerySelect.
            return dbControl.QuerySelect(queryString, listSqlParameter.ToArray());
        }
        
        /// <summary>
        /// 期間を計算する
        /// </summary>
        /// <param name="constructionStartingDate">対象工事情報の着工年月日</param>
        /// <param name="constructionCompletionDate">対象工事情報の竣工年月日</param>
        /// <param name="cutoffDay">締め日</param>
        /// <param name="firstDaysList">対象期間の最初の日付リスト</param>
        /// <param name="lastDaysList">対象期間の最後の日付リスト</param>
        public static void CalculatePeriod(string constructionStartingDate, string constructionCompletionDate, string cutoffDay,
                                             out List<string> firstDaysList, out List<string> lastDaysList)
        {
            // Both lists are created before any check, so the out parameters are never null, even
            // on the early return.
            firstDaysList = new List<string>();
            lastDaysList = new List<string>();
            // A missing start date or cutoff day gives two empty lists. A missing completion date
            // is handled below instead.
            if (String.IsNullOrEmpty(constructionStartingDate) || String.IsNullOrEmpty(cutoffDay))
            {
                // The caller gets the empty lists created above.
                return;
            }

            //着工年月日と竣工年月日をyyyymmdd形式からyyyy/mm/dd形式にする
            string fDate = YmdStr2DateStr(constructionStartingDate);
            // A completion date that is empty or null comes back from YmdStr2DateStr as an empty
            // string.
            string lDate = YmdStr2DateStr(constructionCompletionDate);
            // An empty completion date is replaced by the current date and time formatted by
            // Util.FormatDateTimeFromDateTime. The period then runs up to now.
            if (lDate == "") lDate = BrisaTra.Util.FormatDateTimeFromDateTime(DateTime.Now);

            // The dictionary holds the cutoff dates between the start and end dates, relative to
            // today. Each entry pairs a period's last day (Key) with its first day (Value).
            var dic = ApplicationCommon.GetCutoffDateListForDropDownList(DateTime.Today, cutoffDay,
                                    fDate, lDate, true);
            foreach (var  item in dic )
            {
                // Value goes to firstDaysList and Key goes to lastDaysList, so index i in both
                // lists describes the same period, in the order the dictionary enumerates.
                firstDaysList.Add(item.Value);
                lastDaysList.Add(item.Key);
            }
        }

        /// <summary>
        /// ccus情報を取得します。
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <returns></returns>
        public DataTable GetCcusInformation(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode,
        string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // Binds the same five values as the first and upper company lookups.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode),
            };

            var sql = CommonSql.GetSqlCcusInformation();
            // Every matching CCUS row is returned through QuerySelect.
            return dbControl.QuerySelect(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// TrWorkingHistory_Month_Monthlyを更新します。
        /// </summary>
        public void UpdateTrWorkingHistoryMonthlyInputType(DbControl dbControl, HashMap map)
        {
            // Sixteen values identify one monthly row. They include the receiver and reporter
            // companies, the cutoff date and row_number, plus the updating user. The reporter keys
            // use the PascalCase spelling.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get ("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")),
                new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")),
                new SQLiteParameter("@reporterBranchCode", map.Get("ReporterBranchCode")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@rowNumber", map.Get("row_number")),
                new SQLiteParameter("@updateduser", map.Get("updated_user")),
            };

            // Tracks whether an @updatedAt parameter was added, so that the SQL variant chosen
            // below matches the parameter list.
            bool isUpdateTimeStmap = false;
            // An empty or missing updated_at skips the timestamp parameter altogether.
            if(!string.IsNullOrEmpty(map.Get("updated_at")))
            {
                // The flag and the extra parameter must always change together. SQL built with
                // true would reference @updatedAt, and with false it would not.
                isUpdateTimeStmap = true;
                // 画面に表示していたTimeStampを参照
                listSqlParameter.Add(new SQLiteParameter("@updatedAt", map.Get("updated_at")));
            }

            // CommonSql builds the statement text according to whether the timestamp is present.
            string sql = CommonSql.GetSqlUpdateTrWorkingHistoryMonthlyInputType(isUpdateTimeStmap);
            dbControl.ExecuteQueryOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// TrWorkingHistory_Month_Monthlyを更新します。
        /// </summary>
        public void UpdateTrWorkingHistoryMonthlyInputTypeWithWorkerCode(DbControl dbControl, HashMap map)
        {
            // 更新用のパラメータ作成
            List<SQLiteParameter> listSqlParameterForUpdate = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get ("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")),
                new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")),
                new SQLiteParameter("@reporterBranchCode", map.Get("ReporterBranchCode")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")),
                new SQLiteParameter("@technicianId", map.Get("technician_id")),
                new SQLiteParameter("@updateduser", map.Get("updated_user")),
            };

            // Unlike UpdateTrWorkingHistoryMonthlyInputType, this keys the row on
            // kyosai_worker_code instead of row_number, also binds technician_id, and never adds
            // an updated_at parameter.
            string sqlForUpdate = CommonSql.GetSqlUpdateTrWorkingHistoryMonthlyInputTypeWithWorkerCode();
            dbControl.ExecuteQueryOne(sqlForUpdate, listSqlParameterForUpdate.ToArray());
        }

        /// <summary>
        /// プロレート履歴を抽出
        /// </summary>
        public DataTable GetProrateHistoryDataOne(DbControl dbControl, HashMap map)
        {
            // Needs only the prime contract, branch and construction code.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
            };

            // Goes through QuerySelectOne.
            var sql = CommonSql.GetSqlSearchProrateHistory();
            return dbControl.QuerySelectOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        /// TrWorkingHistory_Month_Monthlyの件数を取得する。
        /// </summary>
        /// <returns>件数</returns>
        public int GetCcusWorkingHistory(DbControl dbControl, HashMap map)
        {
            // Counts by the prime contract, branch and construction code only, not by the tree
            // position.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get ("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
            };

            var sql = CommonSql.GetSqlSearchCcusWorkingHistory();
            int resNum = 0;
            // Expects the result to have a first row with a column named "COUNT". If the value
            // does not parse, resNum stays 0.
            int.TryParse(dbControl.QuerySelectOne(sql, listSqlParameter.ToArray()).Rows[0]["COUNT"].ToString(), out resNum);
            return resNum;
        }

        /// <summary>
        /// サーバーに保存されている版本を取得する。
        /// </summary>
        /// <param name="systemCode">システムコード</param>
        /// <returns>版本</returns>
        public string GetSystemSettingVersion(DbControl dbControl, string systemCode)
        {
            // The method returns value, which starts as an empty string, when no setting row
            // exists.
            string value = string.Empty;
            // The user name and category are fixed, so the version is always read from the
            // "SYSTEM" user's "VERSION" entry for the given system code.
            string userName = "SYSTEM";
            string categoryCode = "VERSION";

            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@userName", userName),
                new SQLiteParameter("@categoryCode", categoryCode),
                new SQLiteParameter("@systemCode", systemCode),
            };

            var sql = CommonSql.GetSqlSelectSystemSettingRecord();
            var dt = dbControl.QuerySelect(sql, listSqlParameter.ToArray());
            // With no matching row, the empty string is returned.
            if (dt.Rows.Count < 1) return value;

            // Only the first row's VALUE column is used, converted to text.
            value = dt.Rows[0]["VALUE"].ToString();
            return value;
        }

        /// <summary>
        /// サーバーに保存されてある詳細設定を取得する
        /// </summary>
        /// <param name="systemCode">システムコード</param>
        public string GetSystemSettingProperty(DbControl dbControl, string systemCode)
        {
            // Reads the same settings table as GetSystemSettingVersion, but under the "PROPERTY"
            // category.
            string userName = "SYSTEM";
            string categoryCode = "PROPERTY";

            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@userName", userName),
                new SQLiteParameter("@categoryCode", categoryCode),
                new SQLiteParameter("@systemCode", systemCode),
            };

            var sql = CommonSql.GetSqlSelectSystemSettingRecord();
            var dt = dbControl.QuerySelect(sql, listSqlParameter.ToArray());
            // With no matching row, the text of RunMode.NormalMode is returned, so callers always
            // get a mode string.
            if (dt.Rows.Count < 1) return ApplicationConstants.RunMode.NormalMode.ToString();

            // Otherwise the first row's VALUE column is returned as text.
            return dt.Rows[0]["VALUE"].ToString();
        }       

        /// <summary>
        /// ccus就労実績をインポート済みに更新する
        /// </summary>
        /// <param name="map"></param>
        /// <param name="dbControl"></param>
        public void UpdateCcusWorkingHistoryImportFlg(DbControl dbControl,HashMap map,CcusWorkingHistoryImportFlgUpdateAction action)
        {
            // The same key set as the monthly input-type update, with kyosai_worker_code in place
            // of row_number.
            List<SQLiteParameter> listSqlParameter = new List<SQLiteParameter>(){
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get ("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")),
                new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")),
                new SQLiteParameter("@reporterBranchCode", map.Get("ReporterBranchCode")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")),
                new SQLiteParameter("@updateduser", map.Get("updated_user")),
            };

            // sql starts empty and is filled by the switch from the action.
            string sql = string.Empty;
            switch (action)
            {
                // Manual entry, Excel5Import and IkkatsuExcelImport all use the To1C statement.
                case CcusWorkingHistoryImportFlgUpdateAction.Manual:
                case CcusWorkingHistoryImportFlgUpdateAction.Excel5Import:
                case CcusWorkingHistoryImportFlgUpdateAction.IkkatsuExcelImport:
                    sql = CommonSql.GetSqlUpdateCcusWorkingHistoryImportFlgTo1C();
                    break;
                // DokujiBulkImport alone uses the To1B statement.
                case CcusWorkingHistoryImportFlgUpdateAction.DokujiBulkImport:
                    sql = CommonSql.GetSqlUpdateCcusWorkingHistoryImportFlgTo1B();
                    break;
                // Both CCUS CSV imports use the To1A statement. All six enum members are handled
                // by the switch.
                case CcusWorkingHistoryImportFlgUpdateAction.CcusWorkingHistoryCsvImport:
                case CcusWorkingHistoryImportFlgUpdateAction.CcusBulkImport:
                    sql = CommonSql.GetSqlUpdateCcusWorkingHistoryImportFlgTo1A();
                    break;
            }

            // The same parameter array goes to whichever statement was picked, so all three SQL
            // texts must accept these names.
            dbControl.ExecuteQueryOne(sql, listSqlParameter.ToArray());
        }

        /// <summary>
        ///  ccus就労実績のインポートフラグを更新する種別
        /// </summary>
        public enum CcusWorkingHistoryImportFlgUpdateAction
        {
            // 手入力
            Manual,
            // Excel5Import
            Excel5Import,
            // 個別一括Excelインポート
            DokujiBulkImport,
            // CCUS就労実績csvインポート
            CcusWorkingHistoryCsvImport,
            // CCUS一括申請csvインポート
            CcusBulkImport,
            // Excel5・4年度一括Excelインポート
            IkkatsuExcelImport
        }

        /// <summary>
        /// 遷移前と後の就労実績リストに差があるかチェックする
        /// </summary>
        public bool HasDifferenceWorkingHistoryByEditBeforeAfter(
            List<string> workingHistoryBeforeList, List<string> workingHistoryAfterList)
        {
            // Each entry is reduced to "has a value": non-empty and not "0". So null, "" and "0"
            // count the same, and "3" and "5" count the same.
            var before = workingHistoryBeforeList.Select(x => !string.IsNullOrEmpty(x) && x != "0").ToArray();
            // Example: before ["0","2",""] and after ["","7","0"] both become [false,true,false],
            // so no difference is reported. Lists of different lengths always compare as
            // different.
            var after = workingHistoryAfterList.Select(x => !string.IsNullOrEmpty(x) && x != "0").ToArray();
            // 要素ごとに比較して一つでも異なるならば差ありとする
            return !((IStructuralEquatable)before).Equals(after, StructuralComparisons.StructuralEqualityComparer);
        }

        #endregion

        #region 内部メソッド
        /// <summary>
        /// A corporate number that is not null or empty wins. Otherwise the contract code is
        /// returned; with corporateNumber "" the contract code comes back.
        /// </summary>
        protected static string SelectReporterCode(string kyosaiKeiyakuCode, string corporateNumber)
        {
            if (!String.IsNullOrEmpty(corporateNumber))
            {
                // 法人番号があったら法人番号を使用する
                return corporateNumber;
            }
            return kyosaiKeiyakuCode;
        }
        /// <summary>
        /// ディレクトリを中身ごと削除
        /// </summary>
        /// <param name="targetDirectoryPath">削除対象のフォルダのパス</param>
        private void DirectoryDelete(String targetDirectoryPath)
        {
            //ファイルを削除
            string[] fileNames = Directory.GetFiles(targetDirectoryPath);
            // Attributes are reset before each delete, so read-only files do not stop the removal.
            foreach (string fileName in fileNames)
            {
                File.SetAttributes(fileName, FileAttributes.Normal);
                File.Delete(fileName);
            }

            //サブディレクトリも、再帰を使用して削除
            string[] directoryNames = Directory.GetDirectories(targetDirectoryPath);
            // Recursion empties each child folder before it is removed. Directory.Delete with
            // false needs an empty folder and throws on a folder that still has contents.
            foreach (string directoryName in directoryNames)
            {
                // Each call deletes its own folder at the end, so the removal works from the
                // deepest level upward.
                DirectoryDelete(directoryName);
            }
            //自身を削除する
            Directory.Delete(targetDirectoryPath, false);
        }

        /// <summary>
        /// yyyymmddから日付型に変換する
        /// </summary>
        /// <param name="ymdStr">yyyymmdd</param>
        /// <returns>yyyy/mm/dd</returns>
        private static string YmdStr2DateStr(String ymdStr)
        {
            // Null or empty input gives "". CalculatePeriod relies on this to spot a missing
            // completion date.
            if (String.IsNullOrEmpty(ymdStr))
            {
                return "";
            }
            // The catch returns "" if the replacement throws.
            try
            {
                // The \b anchors mean only a standalone run of exactly eight digits is rewritten,
                // so "20230415" becomes "2023/04/15". Input such as "2023-04-15" or nine digits is
                // returned unchanged. The digits are not checked as a date, so "20231399" becomes
                // "2023/13/99".
                string result = Regex.Replace(ymdStr, @"\b(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})\b", @"${year}/${month}/${day}");
                return result;
            }
            catch (Exception)
            {
                // On failure the caller gets the same "" as for empty input, so the two cases
                // cannot be told apart.
                return "";
            }
        }
        #endregion
    }
}
