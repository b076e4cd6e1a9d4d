/*
 * Checks, summarizes and copies the data folder of an older installation, and runs the SQL steps
 * that move its records into tables. FileCheck validates a chosen executable by existence, exact
 * name and version text. GetMigrationDataInformation fills the display properties: version,
 * registered company name, newest index-file time and the appdata byte total. RunMigration copies
 * appdata to a new place, then re-reads the copy with a fresh instance and compares its byte total
 * with the one passed in, which is the value TotalFileSizeByte holds after a successful summary.
 * Results come back as the int codes below; the remaining methods bind values and run statements
 * from Migration2010FormSql through DbControl.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using RensaRix.Define;
using RensaRix.Model.Ver2010.Sql;
using Microsoft.VisualBasic.FileIO;
using SqliteController;
using BrisaTra;
using Encoding = System.Text.Encoding;

namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// 移行ツールフォームクラス
    /// </summary>
    public class Migration2010FormModel : BaseModel
    {
        /// <summary>ロガー</summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>エラーなし</summary>
        public const int NoError = 1;
        /// <summary>エラーあり</summary>
        public const int GeneralError = 999;

        /// <summary>ファイルエラー・存在しない</summary>
        public const int NoFileExists = 11;
        /// <summary>ファイルエラー・名称間違い</summary>
        public const int FileNameError = 12;
        /// <summary>ファイルエラー・バージョン間違い</summary>
        public const int FileVersionError = 13;

        /// <summary>移行成功</summary>
        public const int MigrationSuccess = 20;
        /// <summary>移行エラー・必須ファイル不足</summary>
        public const int MigrationErrorRequiredFileDeficiency = 21;
        /// <summary>移行エラー・移行先にフォルダがあり削除に失敗</summary>
        public const int MigrationErrorCreatedLocalFolderDeletion = 22;
        /// <summary>移行エラー・ファイルまたはフォルダ―構成エラー</summary>
        public const int MigrationErrorFileAndDirectoryStructure = 23;
        /// <summary>移行エラー・ファイルサイズ異常</summary>
        public const int MigrationErrorFileSize = 24;
        /// <summary>移行エラー・不明なエラー</summary>
        public const int MigrationErrorUnexpected = 25;
        /// <summary>移行エラー・モデルからデータベースへの変換に失敗</summary>
        public const int MigrationErrorIndex = 26;
        /// <summary>移行エラー・会社情報データを登録できなかった</summary>
        public const int MigrationErrorCompany = 27;
        /// <summary>移行エラー・月次情報データを登録できなかった</summary>
        public const int MigrationErrorConstruction = 28;

        /// <summary>マップ</summary>
        public HashMap Map { get; set; }

        /// <summary>ファイルバージョン</summary>
        public string FileVersion { get; set; }
        /// <summary>登録会社名</summary>
        public string RegisteredCompanyName { get; set; }
        /// <summary>最新日</summary>
        public string LatestDateTime { get; set; }
        /// <summary>合計サイズ</summary>
        public string TotalFileSize { get; set; }
        /// <summary>合計バイト数</summary>
        public long TotalFileSizeByte { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Migration2010FormModel()
        {
            // Map is created here so callers get a non-null value; none of the methods in this
            // class read or write it.
            Map = new HashMap();
        }

        /// <summary>
        /// 旧ファイル存在チェック
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <param name="relationalFilePath"></param>
        /// <param name="fileVersions"></param>
        /// <returns></returns>
        public int FileCheck(string filePath, string fileName, string relationalFilePath, string[] fileVersions)
        {
            // ファイルの存在チェック
            if (!File.Exists(filePath))
            {
                // The checks run in a fixed order and stop at the first failure, so a missing file
                // reports 11 even if its name would also be wrong.
                return NoFileExists;
            }

            // ファイル名の存在チェック
            if (string.Compare(Path.GetFileName(filePath), fileName, StringComparison.Ordinal) != 0)
            {
                // The comparison is ordinal, so it is exact and case-sensitive: a path ending in
                // "App.exe" fails against an expected "app.exe" and returns 12.
                return FileNameError;
            }

            // バージョン情報を確認してチェック
            var checkPath = Path.Combine(Path.GetDirectoryName(filePath), relationalFilePath);
            // The version is read from a sibling file given relative to the checked file's folder,
            // not from the checked file itself; a missing file or unreadable version ends in the
            // catch below.
            try
            {
                // If fileVersions is empty the loop never runs, this stays false and the method
                // returns FileVersionError without touching FileVersion.
                var fileVersionOk = false;
                // Each pass re-reads the same file's version, and FileVersion is overwritten every
                // time, so after the loop it holds the version that was last read even when the
                // match failed.
                foreach (var fileVersion in fileVersions)
                {
                    var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(checkPath);
                    FileVersion = versionInfo.FileVersion;

                    // ファイルバージョンが含まれているかの確認
                    if (versionInfo.FileVersion.Contains(fileVersion))
                    {
                        fileVersionOk = true;
                        break;
                    }
                }
                if (!fileVersionOk)
                {
                    // None of the expected strings occurred in the version text; FileVersion keeps
                    // the text that was read so the caller can show what was found.
                    return FileVersionError;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Any exception here, such as the version file not existing, is printed to the
                // console only and collapsed into 999, so the cause is not passed to the caller.
                return GeneralError;
            }

            // NoError is 1, not 0; callers must compare against the constant.
            return NoError;
        }

        /// <summary>
        /// 移行データ情報を取得する
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="f45RelationalPath"></param>
        /// <param name="isCheckF45"></param>
        /// <param name="settingXmlRelationalPath"></param>
        /// <param name="indexDirRelationalPath"></param>
        /// <returns></returns>
        public bool GetMigrationDataInformation(string filePath, string f45RelationalPath, bool isCheckF45, string settingXmlRelationalPath, string indexDirRelationalPath)
        {
            // Every failure in this method, including the explicit throw below, lands in one catch
            // that clears all five display properties, so the caller never sees a partial summary.
            try
            {
                // Only the folder of filePath is used; the file itself need not exist, which
                // RunMigration relies on when it passes a path to an executable inside the copy.
                var topDirectory = Path.GetDirectoryName(filePath);

                // F45.exeのファイル・バージョンを取得
                if (isCheckF45)
                {
                    // Skipped when isCheckF45 is false, and then FileVersion keeps whatever value
                    // it already had unless the catch below clears it.
                    var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(topDirectory, f45RelationalPath));
                    FileVersion = versionInfo.FileVersion;
                }

                // ファイルとフォルダ―の存在チェック
                if (!ConfirmFilesAndDirectoriesExistence(topDirectory))
                {
                    // A missing required file is turned into an exception on purpose so that it
                    // goes through the same reset-and-return-false path as I/O errors.
                    throw new Exception("ファイルとフォルダ―の存在チェックでエラーが発生しました。");
                }

                // 登録会社名
                var readSettingValues = ApplicationSettingOperation.ReadXmlFile(
                    Path.Combine(topDirectory, settingXmlRelationalPath));
                // The company name comes from the settings XML given relative to the top folder;
                // reading it happens only after the existence check has confirmed the default
                // setting.xml location.
                var companyName = readSettingValues.RegisteredCompanyKyosaiKeiyakuName;
                RegisteredCompanyName = companyName;

                // インデックスファイル群のディレクトリ情報を指定
                var defaultDirectory = new DirectoryInfo(Path.Combine(topDirectory, indexDirRelationalPath));

                // 最終更新日
                FileInfo[] indexFiles = defaultDirectory.GetFiles("*.*");
                // The search starts from DateTime's minimum value, so if the index folder has no
                // files the shown time is that minimum, formatted in the current culture.
                var resultDateTime = default(DateTime);
                foreach (var aFile in indexFiles)
                {
                    // GetFiles("*.*") lists only the top level of the index folder; files in
                    // subfolders do not count toward the newest time. Times are local write times.
                    var lastWriteTim = File.GetLastWriteTime(aFile.FullName);
                    if (resultDateTime.CompareTo(lastWriteTim) < 0)
                    {
                        // The strict less-than keeps the first of several files with identical
                        // times; only a later time replaces the current maximum.
                        resultDateTime = lastWriteTim;
                    }
                }
                // Date and time are joined with a space using the current culture's short-date and
                // long-time formats, so the text differs between machines.
                LatestDateTime = resultDateTime.ToShortDateString() + " " + resultDateTime.ToLongTimeString();

                // 移行対象に関するディレクトリ情報を指定
                var targetDirInfo = new DirectoryInfo(Path.Combine(topDirectory, @"appdata"));
                // The size is always taken from the fixed "appdata" folder under the top
                // directory, counting every file in every subfolder, regardless of
                // indexDirRelationalPath.
                var totalFileSizeByte = GetDirSize(targetDirInfo);

                // ファイル・サイズ
                TotalFileSizeByte = totalFileSizeByte;
                // Integer division truncates toward zero: 1,536,000 bytes gives 1500, shown as
                // "1,500（キロバイト）", and anything under 1024 bytes shows as "0".
                var totalFileSize = totalFileSizeByte / 1024;
                TotalFileSize = totalFileSize.ToString("#,0") + @"（キロバイト）";
            }
            catch (Exception e)
            {
                // These resets keep the properties consistent with the false result, so a form
                // bound to them shows blanks instead of stale values from an earlier call.
                FileVersion = "";
                RegisteredCompanyName = "";
                LatestDateTime = "";
                TotalFileSize = "";
                TotalFileSizeByte = 0;
                Console.WriteLine(e);
                return false;
            }

            // True means every property above was filled from the files on disk in this call,
            // apart from FileVersion when isCheckF45 was false.
            return true;
        }

        /// <summary>
        /// 移行を実施する
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="destinationDirectory"></param>
        /// <param name="localTopDirectory"></param>
        /// <param name="totalFileSizeByte"></param>
        /// <returns></returns>
        public int RunMigration(string filePath, string destinationDirectory, string localTopDirectory, long totalFileSizeByte)
        {
            // Return codes: 21 missing source files, 22 destination could not be cleared, 23 the
            // copy fails the structure check, 24 byte totals differ, 25 any exception, 20 success.
            try
            {

                // The source top folder is derived from the selected file path in the same way as
                // in GetMigrationDataInformation, so both methods look at the same appdata folder.
                var topDirectory = Path.GetDirectoryName(filePath);

                // 移行対象に関するディレクトリ情報を指定
                var originalDirectory = Path.Combine(topDirectory, @"appdata");

                // ファイルとフォルダ―の存在チェック
                if (!ConfirmFilesAndDirectoriesExistence(topDirectory))
                {
                    // The source is re-checked here, because files may have changed since the
                    // summary was taken.
                    return MigrationErrorRequiredFileDeficiency;
                }

                // 移行先にフォルダが存在していたら削除する
                if (!Util.DeleteDirectory(destinationDirectory))
                {
                    // The destination is cleared before copying so that leftover files cannot add
                    // to the byte total compared later.
                    return MigrationErrorCreatedLocalFolderDeletion;
                }

                // フォルダ・コピー
                FileSystem.CopyDirectory(originalDirectory, destinationDirectory, UIOption.AllDialogs, UICancelOption.DoNothing);

                // フォルダ構成確認，ファイルチェック
                var newFilePath = Path.Combine(localTopDirectory, @"就労実績報告作成ツール.exe");
                // A separate instance is used so that this object's display properties, which
                // describe the source, are not overwritten by the copy's values.
                var model = new Migration2010FormModel();
                // The check looks at localTopDirectory\appdata, so it only reflects the copy when
                // destinationDirectory is that folder. Passing false skips reading the
                // executable's version.
                var doCheck = model.GetMigrationDataInformation(newFilePath, @"app\system\f45.exe", false,
                    @"appdata\setting\setting.xml", @"appdata\index");
                // A failed structure check wins over a size mismatch: if doCheck is false the
                // copy's TotalFileSizeByte is 0 after the reset and the size is not compared.
                var result = MigrationSuccess;
                if (doCheck == false)
                {
                    NLogger.Error(@"構成確認エラー");
                    result = MigrationErrorFileAndDirectoryStructure;
                }
                else if (totalFileSizeByte != model.TotalFileSizeByte)
                {
                    NLogger.Error(@"ファイルサイズエラー");
                    result = MigrationErrorFileSize;
                }
                // Error results are logged through NLog only with a short message; the caller
                // decides what to show.
                return result;
            }
            catch (Exception e)
            {
                // Exceptions from the delete, the copy or the check all end up here and are
                // written both to the console and to the NLog log, with the full exception.
                Console.WriteLine(e);
                NLogger.Error(@"移行処理エラー");
                NLogger.Error(e);
                return MigrationErrorUnexpected;
            }
        }

        /// <summary>
        /// 提携データ一時テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertCompanyFileTemp(DbControl dbControl)
        {
            // Each of these wrappers takes a fixed statement from Migration2010FormSql and runs it
            // on the given connection; nothing in this class opens, commits or closes it.
            var query = Migration2010FormSql.InsertTrCompanyFileTemp();

            // The parameter list is empty, so the statement is run with no values bound from here.
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }
        
        /// <summary>
        /// 現場データ一時テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionFileTemp(DbControl dbControl)
        {
            // Same pattern as InsertCompanyFileTemp: the fixed statement from Migration2010FormSql
            // runs on the caller's connection with no bound values.
            var query = Migration2010FormSql.InsertTrConstructionFileTemp();

            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// アクション履歴データ一時テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertActionHistoryTemp(DbControl dbControl)
        {
            // Same pattern: fixed statement, caller's connection, no bound values.
            var query = Migration2010FormSql.InsertTrActionHistoryTemp();

            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 会社設定項目データ一時テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertCompanyTemp(DbControl dbControl)
        {
            // Same pattern: fixed statement, caller's connection, no bound values.
            var query = Migration2010FormSql.InsertTmCompanyTemp();

            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 提携データテーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertCompanyFile(DbControl dbControl)
        {
            // Same pattern as the temporary-table insert above it, but with the statement for the
            // regular table.
            var query = Migration2010FormSql.InsertTrCompanyFile();

            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 現場データテーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionFile(DbControl dbControl)
        {
            // Same pattern: fixed statement, caller's connection, no bound values.
            var query = Migration2010FormSql.InsertTrConstructionFile();

            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }
        
        /// <summary>
        /// アクション履歴テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertActionHistory(DbControl dbControl)
        {
            // Same pattern: fixed statement, caller's connection, no bound values.
            var query = Migration2010FormSql.InsertTrActionHistory();

            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 会社設定項目データテーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertCompany(DbControl dbControl)
        {
            // Same pattern: fixed statement, caller's connection, no bound values.
            var query = Migration2010FormSql.InsertTmCompany();

            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 提携データ検索
        /// </summary>
        /// <param name="dbControl"></param>
        public DataTable SearchCompanyFile(DbControl dbControl)
        {
            // The search methods return whatever DataTable DbControl.QuerySelect produces for the
            // fixed statement; the caller reads its columns.
            var query = Migration2010FormSql.SearchTrCompanyFile();

            var parameters = new List<SQLiteParameter>();
            return dbControl.QuerySelect(query, parameters.ToArray());
        }
        
        /// <summary>
        /// 月次別現場情報データ一時テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionTemp(DbControl dbControl)
        {
            // SQLクエリ作成
            var query = Migration2010FormSql.InsertTmConstructionTemp();

            // SQLパラメータリスト
            var parameters = new List<SQLiteParameter>();
            // Same pattern as the other inserts: fixed statement, caller's connection, no bound
            // values.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 工事作業者者データ一時テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkerTemp(DbControl dbControl)
        {
            // SQLクエリ作成
            var query = Migration2010FormSql.InsertTmWorkerTemp();

            // SQLパラメータリスト
            var parameters = new List<SQLiteParameter>();
            // Same pattern: fixed statement, caller's connection, no bound values.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 月次別現場情報データテーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstruction(DbControl dbControl)
        {
            var query = Migration2010FormSql.InsertTmConstruction();

            var parameters = new List<SQLiteParameter>();
            // Same pattern: fixed statement, caller's connection, no bound values.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 現場管理月次情報を検索
        /// </summary>
        /// <param name="dbControl"></param>
        public DataTable SearchMonthlyConstruction(DbControl dbControl)
        {
            var query = Migration2010FormSql.SearchMonthlyConstruction();

            var parameters = new List<SQLiteParameter>();
            // Same pattern as SearchCompanyFile: fixed statement, no bound values, result returned
            // as a DataTable.
            return dbControl.QuerySelect(query, parameters.ToArray());
        }

        /// <summary>
        /// 工事作業者者テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorker(DbControl dbControl)
        {
            var query = Migration2010FormSql.InsertTmWorker();

            var parameters = new List<SQLiteParameter>();
            // Same pattern: fixed statement, caller's connection, no bound values.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 現場データを検索
        /// <param name="dbControl"></param>
        /// </summary>
        public DataTable SearchConstructionFile(DbControl dbControl)
        {
            var query = Migration2010FormSql.SearchTrConstructionFile();

            var parameters = new List<SQLiteParameter>();
            // Same pattern as SearchCompanyFile: fixed statement, no bound values, result returned
            // as a DataTable.
            return dbControl.QuerySelect(query, parameters.ToArray());
        }
 
        /// <summary>
        /// 現場&作業者情報日次明細データ一時テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionAndWorkerTemp(DbControl dbControl)
        {
            var query = Migration2010FormSql.InsertTrConstructionAndWorkerTemp();

            var parameters = new List<SQLiteParameter>();
            // Same pattern: fixed statement, caller's connection, no bound values.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 現場&下請け情報日次明細データ一時テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionTreeTemp(DbControl dbControl)
        {
            var query = Migration2010FormSql.InsertTrConstructionTreeTemp();

            var parameters = new List<SQLiteParameter>();
            // Same pattern: fixed statement, caller's connection, no bound values.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 作業者月次明細データ一時テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryMonthlyTemp(DbControl dbControl)
        {
            var query = Migration2010FormSql.InsertTrWorkingHistoryMonthlyTemp();

            var parameters = new List<SQLiteParameter>();
            // Same pattern: fixed statement, caller's connection, no bound values.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 作業者日次明細データ一時テーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="monthlyConstructionList"></param>
        /// <param name="monthlyConstructionCutOffDateList"></param>
        public void InsertWorkingHistoryTemp(DbControl dbControl, List<string> monthlyConstructionList, List<string> monthlyConstructionCutOffDateList)
        {
            var query = Migration2010FormSql.InsertTrWorkingHistoryTemp();

            var parameters = new List<SQLiteParameter>();
            // The statement is run with an empty parameter array; neither list argument is bound
            // into it here.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 現場&作業者情報日次明細データテーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionAndWorker(DbControl dbControl)
        {
            var query = Migration2010FormSql.InsertTrConstructionAndWorker();

            var parameters = new List<SQLiteParameter>();
            // Same pattern: fixed statement, caller's connection, no bound values.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 現場&下請け情報日次明細データテーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionTree(DbControl dbControl)
        {
            var query = Migration2010FormSql.InsertTrConstructionTree();

            var parameters = new List<SQLiteParameter>();
            // Same pattern: fixed statement, caller's connection, no bound values.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 作業者月次明細データテーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryMonthly(DbControl dbControl)
        {
            var query = Migration2010FormSql.InsertTrWorkingHistoryMonthly();

            var parameters = new List<SQLiteParameter>();
            // Same pattern: fixed statement, caller's connection, no bound values.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 作業者日次明細データテーブル追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistory(DbControl dbControl)
        {
            var query = Migration2010FormSql.InsertTrWorkingHistory();

            var parameters = new List<SQLiteParameter>();
            // Same pattern: fixed statement, caller's connection, no bound values.
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 作業者月次明細データを検索
        /// </summary>
        /// <param name="dbControl"></param>
        public DataTable SearchWorkingHistoryMonthly(DbControl dbControl)
        {
            var query = Migration2010FormSql.SearchWorkingHistoryMonthly();

            var parameters = new List<SQLiteParameter>();
            // Same pattern as the other searches; its rows supply the DataRow passed to the three
            // row-level methods below, which read columns such as kyosai_keiyaku_code, input_type
            // and last_name by name.
            return dbControl.QuerySelect(query, parameters.ToArray());
        }

        /// <summary>
        /// 作業者月次明細データを登録
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="row"></param>
        /// <param name="rowNo"></param>
        /// <param name="workingYearMonth"></param>
        /// <param name="stampList"></param>
        public void InsertWorkingHistoryForMonthly(DbControl dbControl, DataRow row, int rowNo, string workingYearMonth, List<string> stampList)
        {
            // The statement is fixed and every value is bound below, so the parameter names here
            // must match the placeholders in Migration2010FormSql exactly.
            var query = Migration2010FormSql.InsertTrWorkingHistoryForMonthly();

            // Each row value goes through ToString(), so a DBNull column is stored as an empty
            // string, not NULL; a missing column name throws before anything is run. The first
            // fifteen entries are the row key shared with ExistsWorkingHistory and
            // UpdateWorkingHistoryForMonthly.
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@branch_code", row["branch_code"].ToString()),   
                new SQLiteParameter("@construction_code", row["construction_code"].ToString()),   
                new SQLiteParameter("@first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@first_branch_code", row["first_branch_code"].ToString()),   
                new SQLiteParameter("@upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@upper_branch_code", row["upper_branch_code"].ToString()),   
                new SQLiteParameter("@own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@own_branch_code", row["own_branch_code"].ToString()),    
                new SQLiteParameter("@receiver_kyosai_keiyaku_code", row["receiver_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@receiver_branch_code", row["receiver_branch_code"].ToString()),    
                new SQLiteParameter("@reporter_kyosai_keiyaku_code", row["reporter_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@reporter_branch_code", row["reporter_branch_code"].ToString()),   
                new SQLiteParameter("@working_year_month", workingYearMonth),                   
                new SQLiteParameter("@row_number", rowNo),    
                new SQLiteParameter("@kyosai_worker_code", row["kyosai_worker_code"].ToString()), 
                new SQLiteParameter("@technician_id", row["technician_id"].ToString()),
                new SQLiteParameter("@last_name", row["last_name"].ToString()),
                new SQLiteParameter("@first_name", row["first_name"].ToString()),
                new SQLiteParameter("@date_01_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_01", stampList[1]),                          
                new SQLiteParameter("@date_02_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_02", stampList[2]),                          
                new SQLiteParameter("@date_03_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_03", stampList[3]),                          
                new SQLiteParameter("@date_04_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_04", stampList[4]),                          
                new SQLiteParameter("@date_05_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_05", stampList[5]),                          
                new SQLiteParameter("@date_06_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_06", stampList[6]),                          
                new SQLiteParameter("@date_07_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_07", stampList[7]),                          
                new SQLiteParameter("@date_08_input_type", row["input_type"].ToString()), 
                new SQLiteParameter("@date_08", stampList[8]),                          
                new SQLiteParameter("@date_09_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_09", stampList[9]),                          
                new SQLiteParameter("@date_10_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_10", stampList[10]),                          
                new SQLiteParameter("@date_11_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_11", stampList[NoFileExists]),                          
                new SQLiteParameter("@date_12_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_12", stampList[FileNameError]),                          
                new SQLiteParameter("@date_13_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_13", stampList[FileVersionError]),                          
                new SQLiteParameter("@date_14_input_type", row["input_type"].ToString()), 
                new SQLiteParameter("@date_14", stampList[14]),                          
                new SQLiteParameter("@date_15_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_15", stampList[15]),                          
                new SQLiteParameter("@date_16_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_16", stampList[16]),                          
                new SQLiteParameter("@date_17_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_17", stampList[17]),                          
                new SQLiteParameter("@date_18_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_18", stampList[18]),                          
                new SQLiteParameter("@date_19_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_19", stampList[19]),                          
                new SQLiteParameter("@date_20_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_20", stampList[MigrationSuccess]),   
                new SQLiteParameter("@date_21_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_21", stampList[MigrationErrorRequiredFileDeficiency]),    
                new SQLiteParameter("@date_22_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_22", stampList[MigrationErrorCreatedLocalFolderDeletion]),    
                new SQLiteParameter("@date_23_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_23", stampList[MigrationErrorFileAndDirectoryStructure]),   
                new SQLiteParameter("@date_24_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_24", stampList[MigrationErrorFileSize]),   
                new SQLiteParameter("@date_25_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_25", stampList[MigrationErrorUnexpected]),   
                new SQLiteParameter("@date_26_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_26", stampList[MigrationErrorIndex]), 
                new SQLiteParameter("@date_27_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_27", stampList[MigrationErrorCompany]), 
                new SQLiteParameter("@date_28_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_28", stampList[MigrationErrorConstruction]), 
                new SQLiteParameter("@date_29_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_29", stampList[29]), 
                new SQLiteParameter("@date_30_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_30", stampList[30]), 
                new SQLiteParameter("@date_31_input_type", row["input_type"].ToString()),
                new SQLiteParameter("@date_31", stampList[31]),
                new SQLiteParameter("@additional_text_01", ""), 
                new SQLiteParameter("@additional_text_02", ""), 
                new SQLiteParameter("@additional_text_03", ""),
                new SQLiteParameter("@registered_at", DateTime.Now.ToString("yyyyMMddHHmmss")),
                new SQLiteParameter("@registered_user", @"Version2010"),
            };
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 作業者月次明細データの存在を確認
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="row"></param>
        /// <param name="rowNo"></param>
        /// <param name="workingYearMonth"></param>
        public DataTable ExistsWorkingHistory(DbControl dbControl, DataRow row, int rowNo, string workingYearMonth)
        {
            // The returned DataTable is not interpreted here; the caller decides from its rows
            // whether to insert or to update.
            var query = Migration2010FormSql.ExistsWorkingHistory();

            // These fifteen keys must stay identical to the ones in InsertWorkingHistoryForMonthly
            // and UpdateWorkingHistoryForMonthly, or the existence check would look at a different
            // row than the one being written.
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@branch_code", row["branch_code"].ToString()),  
                new SQLiteParameter("@construction_code", row["construction_code"].ToString()),   
                new SQLiteParameter("@first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@first_branch_code", row["first_branch_code"].ToString()),   
                new SQLiteParameter("@upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@upper_branch_code", row["upper_branch_code"].ToString()),   
                new SQLiteParameter("@own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@own_branch_code", row["own_branch_code"].ToString()),    
                new SQLiteParameter("@receiver_kyosai_keiyaku_code", row["receiver_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@receiver_branch_code", row["receiver_branch_code"].ToString()),    
                new SQLiteParameter("@reporter_kyosai_keiyaku_code", row["reporter_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@reporter_branch_code", row["reporter_branch_code"].ToString()),   
                new SQLiteParameter("@working_year_month", workingYearMonth),                   
                new SQLiteParameter("@row_number", rowNo),    
            };
            return dbControl.QuerySelect(query, parameters.ToArray());
        }

        /// <summary>
        /// 作業者月次明細データを更新
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="row"></param>
        /// <param name="rowNo"></param>
        /// <param name="workingYearMonth"></param>
        /// <param name="stampList"></param>
        /// <param name="startIndex"></param>
        public void UpdateWorkingHistoryForMonthly(DbControl dbControl, DataRow row, int rowNo, string workingYearMonth, List<string> stampList, int startIndex)
        {
            // The stamp values and startIndex are given to the SQL builder, so they shape the
            // statement text itself; only the row key below is bound as parameters.
            var query = Migration2010FormSql.UpdateTrWorkingHistoryForMonthly(stampList, startIndex);

            // The same fifteen key values as ExistsWorkingHistory select the row to update, with
            // DBNull columns becoming empty strings through ToString().
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@branch_code", row["branch_code"].ToString()),  
                new SQLiteParameter("@construction_code", row["construction_code"].ToString()),   
                new SQLiteParameter("@first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@first_branch_code", row["first_branch_code"].ToString()),   
                new SQLiteParameter("@upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@upper_branch_code", row["upper_branch_code"].ToString()),   
                new SQLiteParameter("@own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@own_branch_code", row["own_branch_code"].ToString()),    
                new SQLiteParameter("@receiver_kyosai_keiyaku_code", row["receiver_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@receiver_branch_code", row["receiver_branch_code"].ToString()),    
                new SQLiteParameter("@reporter_kyosai_keiyaku_code", row["reporter_kyosai_keiyaku_code"].ToString()),                 
                new SQLiteParameter("@reporter_branch_code", row["reporter_branch_code"].ToString()),   
                new SQLiteParameter("@working_year_month", workingYearMonth),                   
                new SQLiteParameter("@row_number", rowNo),    
            };
            dbControl.ExecuteQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 合計サイズ
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <returns></returns>
        private static long GetDirSize(DirectoryInfo dirInfo)
        {
            // The total is the sum of every file length in this folder and, by recursion, in every
            // subfolder: two files of 100 and 200 bytes plus a subfolder holding 50 bytes give
            // 350.
            long size = 0;
            // GetFiles with no pattern lists all files, hidden ones included; an unreadable folder
            // throws, which the callers' catch blocks handle.
            var files = dirInfo.GetFiles();
            foreach (FileInfo file in files)
            {
                size += file.Length;
            }
            var dirs = dirInfo.GetDirectories();
            foreach (var dir in dirs)
            {
                // Recursion goes as deep as the folder tree does; each level adds its own files
                // first and then each subfolder's total.
                size += GetDirSize(dir);
            }
            return size;
        }

        /// <summary>
        /// ファイル・フォルダーの存在チェック
        /// </summary>
        /// <param name="topDirectory"></param>
        /// <returns></returns>
        private bool ConfirmFilesAndDirectoriesExistence(string topDirectory)
        {
            var indexDirectory = Path.Combine(topDirectory, @"appdata\index");
            var indexFilePath = Path.Combine(indexDirectory, @"index.sqlite3");
            var currentFilePath = Path.Combine(indexDirectory, @"current.sqlite3");
            var temporaryFilePath = Path.Combine(indexDirectory, @"temporary.sqlite3");
            var xmlFilePath = Path.Combine(topDirectory, @"appdata\setting\setting.xml");
            // Only existence is tested; an empty or damaged file passes, and other files or
            // folders under appdata are not checked.
            if (!File.Exists(indexFilePath) ||
                !File.Exists(currentFilePath) ||
                !File.Exists(temporaryFilePath) ||
                !File.Exists(xmlFilePath))
            {
                // One missing file is enough to fail; callers turn this into an exception or into
                // MigrationErrorRequiredFileDeficiency.
                return false;
            }
            return true;
        }
    }
}
