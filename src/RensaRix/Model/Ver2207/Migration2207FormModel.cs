/*
 * Checks an older installation's data and moves it into this application. It checks the source
 * files and version, copies the source's appdata folder into a local directory, then runs fixed
 * SQL steps that write rows from one set of tables into another. The file-level methods catch
 * exceptions and return the integer codes defined at the top of the class, while the SQL methods
 * let any exception from DbControl reach the caller. VersionCheck and GetMigrationDataInformation
 * store what they read in public properties for the caller to show or compare later.
 * IndexDbFileCopy leaves a backup beside the destination index database, and IndexDbFileReturn
 * restores and removes it, so the two are meant to be used as a pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using SqliteController;
using RensaRix.Define;
using RensaRix.Model.Ver2207.Sql;
using Microsoft.VisualBasic.FileIO;
using NLog;
using BrisaTra;

namespace RensaRix.Model.Ver2207
{
#pragma warning disable CS1591 //※XMLコメントの書き出しが面倒なので警告は無視する
    /// <summary>
    /// データ移行会社特定
    /// </summary>
    public class Migration2207FormModel : BaseModel
    {
        /// <summary> ロガー </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Takes no arguments; all state is set later through the properties, mainly by
        /// VersionCheck and GetMigrationDataInformation.
        /// </summary>
        public Migration2207FormModel()
        {
        }

        /// <summary> 正常</summary>
        public const int NoError = 1;

        /// <summary> 一般エラー</summary>
        public const int GeneralError = 999;

        /// <summary> ファイルが存在しない </summary>
        public const int NoFileExists = 11;

        /// <summary> ファイル名が間違っている </summary>
        public const int FileNameError = 12;

        /// <summary> ファイルのバージョンが間違っている </summary>
        public const int FileVersionError = 13;

        /// <summary> マイグレーション成功（まだ終了していない）</summary>
        public const int MigrationSuccess = 20;

        /// <summary>必須ファイルの欠損 エラー</summary>
        public const int MigrationErrorRequiredFileDeficiency = 21;

        /// <summary>作成されたローカルフォルダの削除 エラー</summary>
        public const int MigrationErrorCreatedLocalFolderDeletion = 22;

        /// <summary>ファイルとディレクトリ構成 エラー</summary>
        public const int MigrationErrorFileAndDirectoryStructure = 23;

        /// <summary>ファイルサイズ エラー</summary>
        public const int MigrationErrorFileSize = 24;

        /// <summary>予期せぬ エラー</summary>
        public const int MigrationErrorUnexpected = 25;

        /// <summary>インデックスDB入れ替え エラー</summary>
        public const int MigrationErrorIndex = 26;

        /// <summary>会社データメッセージ用 エラー</summary>
        public const int MigrationErrorCompany = 27;

        /// <summary>工事データメッセージ用 エラー</summary>
        public const int MigrationErrorConstruction = 28;

        /// <summary> 場所マスターファイルのバージョン </summary>
        public string FileVersion { set; get; }

        /// <summary> 登録会社名 </summary>
        public string RegisteredCompanyName { set; get; }

        /// <summary> 最終更新日時 </summary>
        public string LatestDateTime { set; get; }

        /// <summary> ファイル合計サイズ </summary>
        public string TotalFileSize { set; get; }

        /// <summary> ファイル合計サイズByte </summary>
        public long TotalFileSizeByte { set; get; }

        /// <summary> 現在のアプリケーションバージョン </summary>
        public string ApplicationVersion { set; get; }


        #region 移行

        /// <summary>
        /// 【移行01】【移行02】指定したテーブル名のファイルを探して、インデックスDBに記録されたパスを指定したパスのものに置き換える
        /// </summary>
        /// <param name="filePath">Exeファイルパス</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="sourceIndexDbFilePath">退避対象ファイルパス</param>
        /// <param name="destIndexFilePath">退避先ファイルパス</param>
        /// <returns>ファイルの存在</returns>
        public int IndexDbFileCopy(string filePath, string fileName, string sourceIndexDbFilePath, string destIndexFilePath)
        {
            // The existence check runs before the name check, so a missing file reports
            // NoFileExists (11) even if its name would also be wrong. NoError is 1, not 0, so
            // callers must compare against the constants rather than test for zero.
            if (!File.Exists(filePath))
            {
                return NoFileExists;
            }

            // Ordinal comparison is exact and case-sensitive. A path ending in Tool.EXE does not
            // match a fileName of Tool.exe, and the method returns FileNameError (12).
            if (String.Compare(Path.GetFileName(filePath), fileName, StringComparison.Ordinal) != 0)
            {
                return FileNameError;
            }

            // The source index database is found relative to the folder holding filePath. For
            // example, a filePath of C:\old\tool.exe and a sourceIndexDbFilePath of
            // appdata\index\index.sqlite3 give C:\old\appdata\index\index.sqlite3.
            var sourceFullDirectory = Path.GetDirectoryName(filePath);
            String targetFilePath = Path.Combine(sourceFullDirectory, sourceIndexDbFilePath);
            try
            {
                // ファイル名取得
                string fileNameConvert = "退避_" + Path.GetFileName(destIndexFilePath);
                // The current destination file is copied to a sibling with the 退避_ prefix,
                // overwriting any earlier backup. This must happen before the next copy overwrites
                // the destination, or the original contents would be lost and IndexDbFileReturn
                // would have nothing to restore. If destIndexFilePath does not exist, this copy
                // throws and the method returns GeneralError before anything is replaced.
                File.Copy(destIndexFilePath, Path.Combine(Path.GetDirectoryName(destIndexFilePath), fileNameConvert), true);

                // Overwrites the destination with the source database. If this copy fails after
                // the backup succeeded, the 退避_ file stays in place, so IndexDbFileReturn can
                // still put the original back.
                File.Copy(targetFilePath, destIndexFilePath, true);
            }
            catch (Exception e)
            {
                // Any IO or path exception is written only to the console and becomes GeneralError
                // (999), so the caller always gets a code rather than an exception.
                System.Console.WriteLine(e);
                return GeneralError;
            }

            return NoError;
        }

        /// <summary>
        /// 【移行01】【移行02】ファイルバージョンチェック
        /// </summary>
        /// <returns>ファイルの存在</returns>
        public int VersionCheck(DbControl dbControl, String[] fileVersions)
        {
            try
            {
                // The query runs on whatever connection the caller passes, so the dbControl
                // argument decides which database has its version checked.
                var sql = Migration2207FormSql.SearchTmSystemSetting();
                var parameters = new List<SQLiteParameter>();
                var unicoSystemSettingTable = dbControl.QuerySelect(sql, parameters.ToArray());
                // If the setting table has no rows, the database carries no version record. That
                // is reported as FileVersionError, the same as a mismatched version, not as a
                // general error.
                if (unicoSystemSettingTable.Rows.Count == 0)
                {
                    return FileVersionError;
                }

                // Only the first row is read. Both values are stored in properties for the caller,
                // and they stay set even when the version match below fails.
                FileVersion = unicoSystemSettingTable.Rows[0]["database_version"].ToString();
                ApplicationVersion = unicoSystemSettingTable.Rows[0]["application_version"].ToString();

                bool isExists = false;
                // Matching is by substring, not equality. With fileVersions of {"1.6", "1.7"}, a
                // database_version of "1.7.2" passes on the second entry and the loop stops. A
                // database_version of "2.0" matches neither and falls through to FileVersionError.
                // An empty fileVersions array never sets isExists, so it always fails.
                foreach (string fileVersion in fileVersions)
                {
                    if (FileVersion.Contains(fileVersion))
                    {
                        isExists = true;
                        break;
                    }
                }
                if (!isExists)
                {
                    return FileVersionError;
                }
            }
            catch (Exception e)
            {
                // A failed query or a missing column (indexing a DataRow by an unknown name
                // throws) is reported as GeneralError, which is distinct from FileVersionError.
                System.Console.WriteLine(e);
                return GeneralError;
            }

            return NoError;
        }

        /// <summary>
        /// 【移行01】【移行02】指定したテーブル名のファイルを探して、旧の設定に戻す
        /// </summary>
        /// <param name="filePath">Exeファイルパス</param>
        /// <param name="destIndexFilePath">退避先ファイルパス</param>
        /// <returns>ファイルの存在</returns>
        public int IndexDbFileReturn(string filePath, string destIndexFilePath)
        {
            var sourceFullDirectory = Path.GetDirectoryName(filePath);
            try
            {
                // ファイル名取得
                string fileName = "退避_" + Path.GetFileName(destIndexFilePath);

                // Restores the destination from the 退避_ backup that IndexDbFileCopy created in the
                // same folder. If no backup exists, the copy throws and the method returns
                // GeneralError with the destination untouched.
                File.Copy(Path.Combine(Path.GetDirectoryName(destIndexFilePath), fileName), destIndexFilePath, true);

                // The backup is deleted only after the restore copy succeeds, so a failed restore
                // keeps it for another attempt. After a successful restore the backup is gone, and
                // a second call returns GeneralError.
                File.Delete(Path.Combine(Path.GetDirectoryName(destIndexFilePath), fileName));
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e);
                return GeneralError;
            }

            return NoError;
        }

        /// <summary>
        /// 【移行01】移行先の情報取得
        /// </summary>
        /// <param name="filePath">Exeファイルパス</param>
        /// <param name="f45RelationalPath">f45ファイルのフルパス</param>
        /// <param name="settingXmlRelationalPath">Settingファイルのフルパス</param>
        /// <param name="indexDirRelationalPath">indexファイルのフルパス</param>
        /// <returns>検査成功</returns>
        public bool GetMigrationDataInformation(string filePath, string f45RelationalPath, string settingXmlRelationalPath, string indexDirRelationalPath)
        {
            try
            {
                // Every relative path is resolved against the folder that contains filePath. Only
                // the directory part of filePath is used, so the executable itself is never opened
                // here.
                var topDirectoryPath = Path.GetDirectoryName(filePath);

                // Throwing here sends the missing-file case into the same catch as every other
                // failure, which clears the properties and returns false.
                if (!ConfirmFilesAndDirectoriesExistence(topDirectoryPath))
                {
                    throw new Exception("ファイルとフォルダ―の存在チェックでエラーが発生しました。");
                }

                //Settingファイルから取得
                var setting = ApplicationSettingOperation.ReadXmlFile(Path.Combine(topDirectoryPath, settingXmlRelationalPath));

                // Only the registered company name is taken from the setting file. If ReadXmlFile
                // fails, control also lands in the catch.
                RegisteredCompanyName = setting.RegisteredCompanyKyosaiKeiyakuName;


                //インデックス最終更新日時
                DirectoryInfo indexDirectoryInfo = new DirectoryInfo(Path.Combine(topDirectoryPath, indexDirRelationalPath));
                // Only files directly inside the index folder are inspected, not its subfolders.
                // maxDT starts at DateTime.MinValue, so for an empty folder it stays at that
                // minimum and that date is what gets formatted.
                FileInfo[] files = indexDirectoryInfo.GetFiles("*.*");
                DateTime maxDT = default(DateTime);
                foreach (FileInfo file in files)
                {
                    // ファイルの最終更新日時
                    DateTime lastUpdateTime = File.GetLastWriteTime(file.FullName);
                    // Keeps the latest write time seen. For files written at 10:00 and 14:30 on
                    // the same day, maxDT ends at 14:30.
                    if (maxDT.CompareTo(lastUpdateTime) < 0)
                    {
                        maxDT = lastUpdateTime;
                    }
                }

                //DateTimeをstring型に変換
                string dateTimeString = maxDT.ToShortDateString() + " " + maxDT.ToLongTimeString();
                // The text uses the current culture's short date and long time patterns, so it
                // differs with the machine's regional settings.
                LatestDateTime = dateTimeString;

                //appdataフォルダのファイルの合計サイズを取得
                DirectoryInfo createDataDirectoryInfo = new DirectoryInfo(Path.Combine(topDirectoryPath, "appdata"));
                // The byte total covers every file under appdata, including all nested subfolders,
                // through the recursive GetDirSize. RunMigration compares this exact byte count,
                // not the rounded text.
                TotalFileSizeByte = GetDirSize(createDataDirectoryInfo);

                //データ合計サイズ(キロバイトに変換,桁数を整形)
                var totalFileSizeDecimal = TotalFileSizeByte / 1024;
                // Integer division truncates to whole kilobytes before formatting. 1,536,999 bytes
                // gives 1500 and the text 1,500（キロバイト）, and anything under 1024 bytes shows as 0.
                TotalFileSize = totalFileSizeDecimal.ToString("#,0") + "（キロバイト）";

                return true;
            }
            catch (Exception e)
            {
                // On any failure the shown values and the byte total are reset, including
                // FileVersion even though VersionCheck set it, so values from an earlier source
                // are not kept. ApplicationVersion is not reset and keeps its last value.
                FileVersion = "";
                RegisteredCompanyName = "";
                LatestDateTime = "";
                TotalFileSize = "";
                TotalFileSizeByte = 0;
                System.Console.WriteLine(e);
                return false;
            }
        }

        /// <summary>
        /// 【移行03】移行処理実行
        /// </summary>
        /// <param name="filePath">Exeファイルパス</param>
        /// <param name="destinationDirectory">作成されたローカルディレクトリ</param>
        /// <param name="localTopDirectory">コピー先ファイルパス</param>
        /// <param name="totalFileSizeByte">移行元データの合計サイズ</param>
        /// <returns>移行情報取得成功</returns>
        public int RunMigration(string filePath, string destinationDirectory, string localTopDirectory, long totalFileSizeByte)
        {
            try
            {
                //検証１～4で使う　各ファイルパス作成
                var topDirectoryPath = Path.GetDirectoryName(filePath);
                // The source's appdata folder is what gets copied. Before copying, the source's
                // required files are checked, so a source with missing files stops the run before
                // the local folder is deleted. The deletion that follows clears
                // destinationDirectory so that leftovers from an earlier attempt are not part of
                // the copy.
                var destDirectoryPath = Path.Combine(topDirectoryPath, "appdata");

                //検証１　必要なファイルが揃っているか確認
                if (!ConfirmFilesAndDirectoriesExistence(topDirectoryPath))
                {
                    // 誘導メッセージ表示 必須ファイルが不足しているため、データ移行できません。
                    return MigrationErrorRequiredFileDeficiency;
                }

                //検証２　作成されたローカルフォルダの削除
                if (!Util.DeleteDirectory(destinationDirectory))
                {
                    // 誘導メッセージ表示 フォルダ削除に失敗しました。「 ローカルパス」を確認してからリトライしてください。 
                    return MigrationErrorCreatedLocalFolderDeletion;
                }

                //検証３　ファイルとディレクトリ構成が正しいか確認
                FileSystem.CopyDirectory(destDirectoryPath, destinationDirectory, UIOption.AllDialogs, UICancelOption.DoNothing);
                    //ver1.7の実行ファイル移行先パスからファイルとディレクトリ構成を確認
                var getFile1 = Path.Combine(localTopDirectory, "就労実績報告作成ツール.exe");
                // A separate instance inspects the copy, so this instance's properties still
                // describe the source. The executable path only supplies localTopDirectory: the
                // required files and the appdata size are checked under that folder. This step
                // succeeds only if the copy placed the data at localTopDirectory\appdata.
                var migration2207FormModel1 = new Migration2207FormModel();
                    //settingファイルとindexのファイルからデータ情報を取得する
                var stat = migration2207FormModel1.GetMigrationDataInformation(getFile1, @"app\system\f45.exe", @"appdata\setting\setting.xml", @"appdata\index");
                //確認結果を成功で初期化
                int checkMigrationResult = MigrationSuccess;
                // A false result means required files are missing from the local copy, or reading
                // the setting file or measuring the folders failed. In that case the size check
                // below is skipped.
                if (!stat)
                {

                    NLogger.Error("構成確認エラー");
                    // 誘導メッセージ表示 不正なインポートファイルです。「 インポートファイルパス」を確認してからリトライしてください。 

                    checkMigrationResult = MigrationErrorFileAndDirectoryStructure;
                }
                //検証４　ファイルサイズの確認
                else if (totalFileSizeByte != migration2207FormModel1.TotalFileSizeByte)
                {
                    // Sizes must match to the byte. A source of 2,048,000 bytes against a copy of
                    // 2,047,488 bytes returns MigrationErrorFileSize (24).
                    NLogger.Error("ファイルサイズエラー");
                    // 誘導メッセージ表示 処理に失敗しました。全データを再度出力してからリトライしてください。 

                    checkMigrationResult = MigrationErrorFileSize;
                }

                // A clean run returns MigrationSuccess (20) rather than NoError (1), so callers of
                // this method must test for 20.
                return checkMigrationResult;
            }
            catch (Exception e)
            {
                // Exceptions here, including ones thrown by the directory copy, are logged and
                // returned as MigrationErrorUnexpected (25). With UICancelOption.DoNothing, a user
                // cancelling the copy dialog raises no exception, so a cancelled copy is caught
                // only by the structure and size checks.
                System.Console.WriteLine(e);
                NLogger.Error("移行処理エラー");
                NLogger.Error(e);
                return MigrationErrorUnexpected;
            }
        }

        /// <summary>
        /// 【移行04】選択物件 -> 物件一時作成
        /// </summary>
        public void InsertCompanyFileTemp(DbControl dbControl)
        {
            // Runs one fixed statement with an empty parameter array, so every value it writes
            // comes from tables already in the connected database. None of the SQL methods in this
            // class has a try/catch, so transaction handling and error handling are up to the
            // caller.
            var sql = Migration2207FormSql.InsertTrCompanyFileTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行04】選択工事 -> 工事（物件ファイルに紐づく）一時作成
        /// </summary>
        public void InsertConstructionFileTemp(DbControl dbControl)
        {       
            // Same pattern as the other 【移行04】 steps: the statement alone decides which rows are
            // written.
            var sql = Migration2207FormSql.InsertTrConstructionFileTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());

        }

        /// <summary>
        /// 【移行04】システム確定情報 -> システム確定情報一時作成
        /// </summary>
        public void InsertActionHistoryTemp(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrActionHistoryTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行04】事業所マスタ -> 事業所マスタ一時作成
        /// </summary>
        public void InsertCompanyTemp(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTmCompanyTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行04】システム確定情報 -> システム確定情報一時作成
        /// </summary>
        public void InsertSystemSettingTemp(DbControl dbControl)
        {
            // The summary repeats the one on InsertActionHistoryTemp, but this method runs the
            // system setting statement InsertTmSystemSettingTemp.
            var sql = Migration2207FormSql.InsertTmSystemSettingTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行04】選択工事ファイルを入出力履歴 -> 入出力履歴一時作成
        /// </summary>
        public void InsertIoFilesHistoryTemp(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrIoFilesHistoryTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }


        /// <summary>
        /// 【移行05】選択物件 -> 入れ替え
        /// </summary>
        public void InsertCompanyFile(DbControl dbControl)
        {
            // Each 【移行05】 method has a 【移行04】 counterpart with the same name minus Temp. Each runs
            // the statement named after it, with no parameters.
            var sql = Migration2207FormSql.InsertTrCompanyFile();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行05】選択工事 -> 入れ替え
        /// </summary>
        public void InsertConstructionFile(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrConstructionFile();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行05】システム確定情報
        /// </summary>
        public void InsertActionHistory(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrActionHistory();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行05】事業所マスタ
        /// </summary>
        public void InsertCompany(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTmCompany();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行05】システム確定情報
        /// </summary>
        public void InsertSystemSetting(DbControl dbControl)
        {
            // The summary reads システム確定情報, but this method runs InsertTmSystemSetting, the system
            // setting statement.
            var sql = Migration2207FormSql.InsertTmSystemSetting();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行05】入出力履歴
        /// </summary>
        public void InsertIoFilesHistory(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrIoFilesHistory();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】選択物件 -> 選択事業所検索
        /// </summary>
        public DataTable SearchCompany(DbControl dbControl)
        {
            var parameters = new List<SQLiteParameter>();
            var sql = Migration2207FormSql.GetSqlSeacheCompany();
            // Returns whatever the query yields. An empty table is returned as is and is not
            // treated as an error.
            var dataTable = dbControl.QuerySelect(sql, parameters.ToArray());
            return dataTable;
        }

        /// <summary>
        /// 【移行06】選択事業所検索 -> 事業所マスタ挿入
        /// </summary>
        public void InsertBranchBusiness(DbControl dbControl,HashMap map)
        {
            var sql = Migration2207FormSql.InsertTmBranchBusiness();
            var parameters = new List<SQLiteParameter>();
            // Each map key is looked up by its exact spelling: four lower-case column-style keys
            // plus USER_NAME in upper case. The map must hold these same keys for the five named
            // parameters to receive the intended values.
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@branchBusinessCode", map.Get("branch_business_code")));
            parameters.Add(new SQLiteParameter("@branchBusinessName", map.Get("branch_business_name")));
            parameters.Add(new SQLiteParameter("@validityStatus", map.Get("validity_status")));
            parameters.Add(new SQLiteParameter("@userName", map.Get("USER_NAME")));
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】選択物件 -> 工事（物件ファイルに紐づく）検索
        /// </summary>
        public DataTable SearchCompanyFile(DbControl dbControl)
        {
            var sql = Migration2207FormSql.SearchTrCompanyFile();
            var parameters = new List<SQLiteParameter>();
            // Takes no filter, so the statement itself decides which company file rows are
            // returned.
            var dataTable = dbControl.QuerySelect(sql, parameters.ToArray());
            return dataTable;
        }

        /// <summary>
        /// 【移行06】選択事業所検索 -> 工事検索
        /// </summary>
        public DataTable SearchConstruction(DbControl dbControl)
        {
            var sql = Migration2207FormSql.SearchTrConstruction();
            var parameters = new List<SQLiteParameter>();
            var dataTable = dbControl.QuerySelect(sql, parameters.ToArray());
            return dataTable;
        }

        /// <summary>
        /// 【移行06】事業所マスタ検索から工事挿入
        /// </summary>
        public void InsertConstructionTemp(DbControl dbControl, string branchBusinessCode)
        {
            var sql = Migration2207FormSql.InsertTmConstructionTemp();
            var parameters = new List<SQLiteParameter>();
            // The branch business code is the only bound value; every other value comes from the
            // statement and the tables it reads.
            parameters.Add(new SQLiteParameter("@branchBusinessCode", branchBusinessCode));
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】就労者検索から就労者挿入
        /// </summary>
        public void InsertWorkerTemp(DbControl dbControl)
        {
            
            var sql = Migration2207FormSql.InsertTmWorkerTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】就労実績入込ヘッダ検索から就労実績入込ヘッダ挿入
        /// </summary>
        public void InsertWorkingHistoryImportHeaderTemp(DbControl dbControl)
        {  
            var sql = Migration2207FormSql.InsertTrWorkingHistoryImportHeaderTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】就労実績入込補足検索から就労実績入込補足挿入
        /// </summary>
        public void InsertWorkingHistoryImportDetailTemp(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrWorkingHistoryImportDetailTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }


        /// <summary>
        /// 【移行06】事業所マスタから工事挿入
        /// </summary>
        public void InsertConstruction(DbControl dbControl)
        {
            // Unlike InsertConstructionTemp, this form takes no branch business code, so the
            // statement alone decides which construction rows are written.
            var sql = Migration2207FormSql.InsertTmConstruction();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】就労者から就労者挿入
        /// </summary>
        public void InsertWorker(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTmWorker();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }


        /// <summary>
        /// 【移行06】就労実績入込ヘッダ一時から就労実績入込ヘッダ挿入
        /// </summary>
        public void InsertWorkingHistoryImportHeader(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrWorkingHistoryImportHeader();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】就労実績入込一時から就労実績入込挿入
        /// </summary>
        public void InsertWorkingHistoryImportDetail(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrWorkingHistoryImportDetail();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】選択工事ファイル検索から工事検索
        /// </summary>
        public DataTable SearchConstructionFile(DbControl dbControl)
        {
            // Like the other searches, this returns the full DataTable, which is empty when
            // nothing matches.
            var sql = Migration2207FormSql.SearchTrConstructionFile();
            var parameters = new List<SQLiteParameter>();
            var dataTable = dbControl.QuerySelect(sql, parameters.ToArray());
            return dataTable;
        }

        /// <summary>
        /// 【移行06】工事・就労者挿入（工事ファイルに紐づく）
        /// </summary>
        public void InsertConstructionAndWorkerTemp(DbControl dbControl)
        {
            // The 【移行06】 methods that run a …Temp statement each have a matching method further
            // down that runs the statement without the Temp suffix. Both forms pass no parameters.
            var sql = Migration2207FormSql.InsertTrConstructionAndWorkerTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】工事ファイルに紐詳細情報挿入
        /// </summary>
        public void InsertConstructionTreeTemp(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrConstructionTreeTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }


        /// <summary>
        /// 【移行06】出力条件入込挿入
        /// </summary>
        public void InsertMonthlyTemp(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrMonthlyTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】就労状況確認抽出条件挿入
        /// </summary>
        public void InsertWorkingHistoryMonthlyTemp(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrWorkingHistoryMonthlyTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】就労実績挿入
        /// </summary>
        public void InsertWorkingHistoryTemp(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrWorkingHistoryTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }
        /// <summary>
        /// 【移行06】就労実績挿入(比較)
        /// </summary>
        public void InsertWorkingHistoryDifferenceTemp(DbControl dbControl)
        {
            // The statement called here begins with Tw rather than Tr. Its non-Temp counterpart,
            // InsertWorkingHistoryDifference, follows the same naming.
            var sql = Migration2207FormSql.InsertTwWorkingHistoryDifferenceTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】② 【就労実績報告書　建設業退職金共済制度用】帳票　←　「就労実績報告_建退共」帳票データファイル_就退建
        /// </summary>
        public void InsertCertificateReportTemp(DbControl dbControl)
        {
            // Copies report data by a fixed statement. The numbered marks in these summaries (②–⑥)
            // tie each method to its counterpart among the non-Temp methods below.
            var sql = Migration2207FormSql.InsertTrCertificateReportTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】③ 【按分工事保存（按分元工事）】　←　　「就労実績報告_按分工事」保存データファイル_就退建
        /// </summary>
        public void InsertTrProrateOriginationConstructionSaveTemp(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrProrateOriginationConstructionSaveTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】③ 【按分工事保存（按分先工事）】　←　　「按分工事保存データ」保存データファイル_就退建
        /// </summary>
        public void InsertTrProrateDestinationConstructionSaveTemp(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrProrateDestinationConstructionSaveTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】④ 【就労実績報告書選択第1事業所保存】　←　　「就労実績報告_選択第1事業所」保存データファイル_就退建
        /// </summary>
        public void InsertTrSelectedFirstCompanySaveTemp(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrSelectedFirstCompanySaveTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】⑤ 【按分履歴情報一時】　←　「按分履歴情報テーブル」就退建データベース
        /// </summary>
        public void InsertTrProrateHistoryTemp(DbControl dbControl)
        {
            // The statement called is InsertTrProrateHistoryTemp. Like every step here, it relies
            // entirely on the database state left by earlier steps.
            var sql = Migration2207FormSql.InsertTrProrateHistoryTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】⑥ 【按分履歴】　←　「tr_construction_certificate_reportテーブル」就退建データベース
        /// </summary>
        public void InsertTrConstructionCertificateReportTemp(DbControl dbControl)
        {
            // The summary calls this 按分履歴, but the statement run is
            // InsertTrConstructionCertificateReportTemp.
            var sql = Migration2207FormSql.InsertTrConstructionCertificateReportTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】工事・就労者挿入（工事ファイルに紐づく）
        /// </summary>
        public void InsertConstructionAndWorker(DbControl dbControl)
        {
            // Non-Temp counterpart of InsertConstructionAndWorkerTemp, running
            // InsertTrConstructionAndWorker with no parameters.
            var sql = Migration2207FormSql.InsertTrConstructionAndWorker();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】工事ファイルに紐詳細情報挿入
        /// </summary>
        public void InsertConstructionTree(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrConstructionTree();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】出力条件入込挿入
        /// </summary>
        public void InsertMonthly(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrMonthly();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】就労状況確認抽出条件挿入
        /// </summary>
        public void InsertWorkingHistoryMonthly(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrWorkingHistoryMonthly();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】就労実績挿入
        /// </summary>
        public void InsertWorkingHistory(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrWorkingHistory();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }
        /// <summary>
        /// 【移行06】就労実績挿入(比較)
        /// </summary>
        public void InsertWorkingHistoryDifference(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTwWorkingHistoryDifference();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】② 【就労実績報告書　建設業退職金共済制度用】帳票　←　「就労実績報告_建退共」帳票データファイル_就退建
        /// </summary>
        public void InsertCertificateReport(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrCertificateReport();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】③ 【按分工事保存（按分元工事）】　←　　「就労実績報告_按分工事」保存データファイル_就退建
        /// </summary>
        public void InsertTrProrateOriginationConstructionSave(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrProrateOriginationConstructionSave();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】③ 【按分工事保存（按分先工事）】　←　　「按分工事保存データ」保存データファイル_就退建
        /// </summary>
        public void InsertTrProrateDestinationConstructionSave(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrProrateDestinationConstructionSave();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】④ 【就労実績報告書選択第1事業所保存】　←　　「就労実績報告_選択第1事業所」保存データファイル_就退建
        /// </summary>
        public void InsertTrSelectedFirstCompanySave(DbControl dbControl)
        {
            var sql = Migration2207FormSql.InsertTrSelectedFirstCompanySave();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】⑤ 【按分履歴情報】　←　「tr_prorate_historyテーブル」就退建データベース
        /// </summary>
        public void InsertTrProrateHistory(DbControl dbControl)
        {
            // Non-Temp counterpart of InsertTrProrateHistoryTemp, with the same empty parameter
            // list.
            var sql = Migration2207FormSql.InsertTrProrateHistory();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 【移行06】⑥ 【按分履歴】　←　「tr_construction_certificate_reportテーブル」就退建データベース
        /// </summary>
        public void InsertTrConstructionCertificateReport(DbControl dbControl)
        {
            // Last of the SQL steps; like the rest, it lets any exception from ExecuteQuery reach
            // the caller.
            var sql = Migration2207FormSql.InsertTrConstructionCertificateReport();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// フォルダのサイズを取得する
        /// </summary>
        /// <param name="dirInfo">取得するフォルダ</param>
        /// <returns>フォルダのサイズ</returns>
        private static long GetDirSize(DirectoryInfo dirInfo)
        {
            // Adds the sizes of the files directly in dirInfo, then recurses into each subfolder.
            // A folder holding 100- and 200-byte files plus a subfolder with one 50-byte file
            // totals 350. An empty folder gives 0.
            long size = 0;

            //フォルダ内のファイルの合計サイズを求める
            FileInfo[] files = dirInfo.GetFiles();
            foreach (FileInfo file in files)
            {
                size += file.Length;
            }

            //サブフォルダの合計サイズを求める
            DirectoryInfo[] dirs = dirInfo.GetDirectories();
            foreach (DirectoryInfo dir in dirs)
            {
                // An access or IO exception from any nested folder propagates up uncaught. In
                // GetMigrationDataInformation it lands in that method's catch, and the whole
                // result becomes false.
                size += GetDirSize(dir);
            }

            return size;
        }


        /// <summary>
        /// 【移行3】必要なファイルが全部存在するかチェックする
        /// </summary>
        /// <param name="topDirectory">最上位のディレクトリパス</param>
        /// <returns>true必要なファイルが全部揃ってる</returns>
        private bool ConfirmFilesAndDirectoriesExistence(string topDirectory)
        {
            //data配下の検証１　必要なファイルのフルパスを作成 
            string dbDirectoryPath = Path.Combine(topDirectory, @"appdata\index");
            // Four files must exist: the three SQLite databases under appdata\index and
            // setting.xml under appdata\setting. Only their existence is tested; none of them is
            // opened here.
            var indexDbPath = Path.Combine(dbDirectoryPath, "index.sqlite3");
            var currentDbPath = Path.Combine(dbDirectoryPath, "current.sqlite3");
            var temporaryDbPath = Path.Combine(dbDirectoryPath, "temporary.sqlite3");
            var xmldPath = Path.Combine(topDirectory, @"appdata\setting\setting.xml");
            // The first missing file stops the remaining checks, and the result is false whichever
            // file is absent. Both GetMigrationDataInformation and RunMigration rely on this same
            // set of four files.
            if (!File.Exists(indexDbPath) ||
                !File.Exists(currentDbPath) ||
                !File.Exists(temporaryDbPath) ||
                !File.Exists(xmldPath))
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
