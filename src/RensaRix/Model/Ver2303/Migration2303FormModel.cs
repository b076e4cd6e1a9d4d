/*
 * Moves data from an older installation of the tool into the current one and checks the result.
 * VersionCheck reads the database and application versions from the system setting table into
 * properties. GetMigrationDataInformation puts the registered company name, the latest write time
 * in the index folder and the byte size of the appdata tree into further properties, and clears
 * them on failure. RunMigration deletes the destination folder, copies the old appdata tree into
 * it, then reruns GetMigrationDataInformation on a fresh instance to compare the copied size with
 * a size passed in. IndexDbFileCopy and IndexDbFileReturn swap an index database in and back out
 * through a backup file, and the other public methods run fixed SQL from Migration2303FormSql
 * through a DbControl.
 */
using RensaRix.Model.Ver2303.Sql;
using Microsoft.VisualBasic.FileIO;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Util = BrisaTra.Util;

namespace RensaRix.Model.Ver2303
{
    public class Migration2303FormModel : BaseModel
    {
        #region static readonly
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        #endregion

        #region プロパティ変数
        /// <summary>
        /// Success for the file and version checks is 1, not 0; RunMigration reports through the
        /// separate 2x range, where success is 20.
        /// </summary>
        public const int NoError = 1;
        public const int GeneralError = 999;
        public const int NoFileExists = 11;
        public const int FileNameError = 12;
        public const int FileVersionError = 13;

        public const int MigrationSuccess = 20;
        public const int MigrationErrorRequiredFileDeficiency = 21;
        public const int MigrationErrorCreatedLocalFolderDeletion = 22;
        public const int MigrationErrorFileAndDirectoryStructure = 23;
        public const int MigrationErrorFileSize = 24;
        public const int MigrationErrorUnexpected = 25;

        public const int MigrationErrorIndex = 26;
        public const int MigrationErrorCompany = 27;
        public const int MigrationErrorConstruction = 28;

        /// <summary>
        /// Set by VersionCheck from the database_version column, and reset to an empty string when
        /// GetMigrationDataInformation fails.
        /// </summary>
        public string FileVersion { get; set; }
        /// <summary>
        /// RegisteredCompanyName, LatestDateTime, TotalFileSize and TotalFileSizeByte are filled
        /// only by a successful GetMigrationDataInformation call and reset to empty or 0 when it
        /// fails.
        /// </summary>
        public string RegisteredCompanyName { get; set; }
        public string LatestDateTime { get; set; }
        public string TotalFileSize { get; set; }
        public long TotalFileSizeByte { get; set; }
        /// <summary>
        /// Set by VersionCheck from the application_version column.
        /// </summary>
        public string ApplicationVersion { get; set; }
        #endregion

        /// <summary>
        /// コピーを実施
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <param name="sourceIndexDbFilePath"></param>
        /// <param name="destIndexFilePath"></param>
        /// <returns></returns>
        public int IndexDbFileCopy(string filePath, string fileName, string sourceIndexDbFilePath, string destIndexFilePath)
        {
            // The checks run in order: a missing file gives 11 before the name is compared, and
            // only a file whose name matches fileName exactly (ordinal, so case-sensitive) reaches
            // the copy.
            if (!File.Exists(filePath))
            {
                return NoFileExists;
            }

            string path = Path.GetFileName(filePath);
            if (string.Compare(path, fileName, StringComparison.Ordinal) != 0)
            {
                return FileNameError;
            }
            // sourceIndexDbFilePath is relative to the folder holding filePath; for example
            // filePath C:\old\tool.exe with appdata\index\index.sqlite3 gives
            // C:\old\appdata\index\index.sqlite3.
            string indexDbFilePath = Path.Combine(Path.GetDirectoryName(filePath), sourceIndexDbFilePath);

            try
            {
                // The current destination file is first saved beside itself under the 退避_ prefix,
                // overwriting any earlier backup, so that IndexDbFileReturn can put it back; if
                // the destination does not exist this first copy throws and the source is never
                // copied.
                var destFileName = "退避_" + Path.GetFileName(destIndexFilePath);
                File.Copy(destIndexFilePath, Path.Combine(Path.GetDirectoryName(destIndexFilePath), destFileName), true);
                File.Copy(indexDbFilePath, destIndexFilePath, true);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Any IO failure, including an absent source index file, ends as GeneralError with
                // only a console trace.
                return GeneralError;
            }
            return NoError;
        }

        /// <summary>
        /// バージョンチェック
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="fileVersions"></param>
        /// <returns></returns>
        public int VersionCheck(DbControl dbControl, string[] fileVersions)
        {
            try
            {
                // The query takes no parameters, and only the first row of its result is read, so
                // extra rows are ignored.
                string sql = Migration2303FormSql.SearchTmSystemSetting();
                var parameters = new List<SQLiteParameter>();
                var dt = dbControl.QuerySelect(sql, parameters.ToArray());

                if (dt.Rows.Count == 0)
                {
                    return FileVersionError;
                }
                // Both properties are assigned before the version test, so they hold the database
                // values even when 13 is returned.
                FileVersion = dt.Rows[0]["database_version"].ToString();
                ApplicationVersion = dt.Rows[0]["application_version"].ToString();

                bool check = false;
                foreach (var version in fileVersions)
                {
                    // A partial match is enough: Contains accepts a stored version such as "2.3.1"
                    // when fileVersions lists "2.3", and the loop stops at the first hit.
                    if (FileVersion.Contains(version))
                    {
                        check = true;
                        break;
                    }
                }

                if (!check)
                {
                    return FileVersionError;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return GeneralError;
            }
            return NoError;
        }

        /// <summary>
        /// 退避した旧CSインデックスファイルの復元
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="destIndexFilePath"></param>
        /// <returns></returns>
        public int IndexDbFileReturn(string filePath, string destIndexFilePath)
        {
            string directoryName = Path.GetDirectoryName(filePath);

            try
            {
                // This reverses IndexDbFileCopy: the 退避_ backup is copied back over the
                // destination file and then deleted; if no backup exists the copy throws and
                // GeneralError is returned with the destination unchanged.
                var destFileName = "退避_" + Path.GetFileName(destIndexFilePath);
                File.Copy(Path.Combine(Path.GetDirectoryName(destIndexFilePath), destFileName), destIndexFilePath, true);
                File.Delete(Path.Combine(Path.GetDirectoryName(destIndexFilePath), destFileName));
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return GeneralError;
            }
            return NoError;
        }

        /// <summary>
        /// 移行対象のデータ情報を取得
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="f45RelationalPath"></param>
        /// <param name="settingXmlRelationalPath"></param>
        /// <param name="indexDirRelationalPath"></param>
        /// <returns></returns>
        public bool GetMigrationDataInformation(string filePath, string f45RelationalPath, string settingXmlRelationalPath, string indexDirRelationalPath)
        {
            try
            {
                //ファイルパス
                string directoryName = Path.GetDirectoryName(filePath);

                //移行対象のファイルとフォルダ―の存在チェック
                if (!ConfirmFilesAndDirectoriesExistence(directoryName))
                {
                    // Throwing here sends a missing required file into the same catch as any other
                    // failure, which clears the properties and returns false.
                    throw new Exception("ファイルとフォルダ―の存在チェックでエラーが発生しました。");
                }

                //設定ファイルから、登録された会社名を取得
                string registeredCompanyName = RensaRix.Define.ApplicationSettingOperation.ReadXmlFile(Path.Combine(directoryName, settingXmlRelationalPath)).RegisteredCompanyKyosaiKeiyakuName;
                RegisteredCompanyName = registeredCompanyName;

                //最新の取込を行った日時を取得
                FileInfo[] fileInfos = new System.IO.DirectoryInfo(Path.Combine(directoryName, indexDirRelationalPath)).GetFiles("*.*");
                // The value starts at DateTime's default (year 1), so any real file time replaces
                // it; with an empty index folder, that default is what gets formatted.
                var latestDateTime = new DateTime();
                foreach (var fileInfo in fileInfos)
                {
                    var lastWriteTime = File.GetLastWriteTime(fileInfo.FullName);
                    if(latestDateTime.CompareTo(lastWriteTime) < 0)
                    {
                        latestDateTime = lastWriteTime;
                    }
                }
                // The text is the short date, one space, then the long time, both in the current
                // culture's format.
                string latestDateTimeStr = latestDateTime.ToShortDateString() + $" " + latestDateTime.ToLongTimeString();
                LatestDateTime = latestDateTimeStr;

                //データベースファイルのサイズを計算する
                DirectoryInfo dirInfo = new System.IO.DirectoryInfo(Path.Combine(directoryName, "appdata"));
                // Counts every file under appdata at any depth through GetDirSize; a folder that
                // cannot be read throws into the catch below.
                TotalFileSizeByte = GetDirSize(dirInfo);

                //キロバイトに変換
                long kilobyte = TotalFileSizeByte / 1024;
                // Integer division drops the remainder before formatting, so 1,536,100 bytes
                // become 1500 and show as "1,500（キロバイト）".
                TotalFileSize = kilobyte.ToString("#,0") + $"（キロバイト）";

                return true;
            }
            catch(Exception e)
            {
                // FileVersion, which VersionCheck set, is cleared here too, while
                // ApplicationVersion keeps its value.
                FileVersion = "";
                RegisteredCompanyName = "";
                LatestDateTime = "";
                TotalFileSize = "";
                TotalFileSizeByte = 0;

                Console.WriteLine(e);
                return false;
            }
        }

        /// <summary>
        /// 移行処理
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="destinationDirectory"></param>
        /// <param name="localTopDirectory"></param>
        /// <param name="totalFileSizeByte"></param>
        /// <returns></returns>
        public int RunMigration(string filePath, string destinationDirectory, string localTopDirectory, long totalFileSizeByte)
        {
            try
            {
                //ファイルパス
                string directoryName = Path.GetDirectoryName(filePath);
                // The whole appdata folder of the old installation is what gets copied and later
                // measured.
                string inDirectory = Path.Combine(directoryName, "appdata");

                //移行対象のファイルとフォルダ―の存在チェック
                //移行対象のデータが無いときは、この時点で移行処理終了
                if (!ConfirmFilesAndDirectoriesExistence(directoryName))
                {
                    // Returning before the delete leaves the destination untouched when the old
                    // installation lacks any of the four required files.
                    return MigrationErrorRequiredFileDeficiency;
                }

                // 「ローカルフォルダの最上位フォルダ」直下に存在する「作成ツールのローカルフォルダ」をすべて削除する。
                if (!Util.DeleteDirectory(destinationDirectory))
                {
                    // The destination is emptied before copying; if the deletion reports failure,
                    // nothing is copied.
                    return MigrationErrorCreatedLocalFolderDeletion;
                }

                //旧CSツールから「ローカルフォルダの最上位フォルダ」直下にある「作成ツールのローカルフォルダ」のファイルを移行する
                //メッセージボックスが出力される
                FileSystem.CopyDirectory(
                    inDirectory,
                    destinationDirectory,
                    UIOption.AllDialogs,
                    UICancelOption.DoNothing);

                //新CSツールの構成確認、サイズチェック
                string topDirectory = Path.Combine(localTopDirectory, "就労実績報告作成ツール.exe");
                // A separate instance does the recheck, so this instance's properties keep the
                // values read from the old installation.
                Migration2303FormModel model = new Migration2303FormModel();
                // The recheck reads localTopDirectory\appdata, so the structure and size checks
                // see the copied files only if destinationDirectory is that same folder.
                bool fileAndDirectoryStructure = model.GetMigrationDataInformation(topDirectory, @"app\system\f45.exe" , @"appdata\setting\setting.xml", @"appdata\index");

                //移行結果によって、終了コードを返却する
                int result;
                // A failed recheck takes priority over a size mismatch; otherwise the byte total
                // must equal totalFileSizeByte exactly for MigrationSuccess.
                if (!fileAndDirectoryStructure)
                {
                    NLogger.Error("構成確認エラー");
                    result = MigrationErrorFileAndDirectoryStructure;
                }
                else if (totalFileSizeByte != model.TotalFileSizeByte)
                {
                    NLogger.Error("ファイルサイズエラー");
                    result = MigrationErrorFileSize;
                }
                else
                {
                    result = MigrationSuccess;
                }
                return result;
            }
            catch(Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error("移行処理エラー");
                NLogger.Error(e);
                // Any exception from the delete, the copy or the path handling ends here as 25 and
                // is logged with its details.
                return MigrationErrorUnexpected;
            }
        }

        /// <summary>
        /// Builds one parameter array per data row and passes all of them to a single ExecuteQuery
        /// call with updateSql. Rows whose second column is "PROPERTY" are skipped. For every other
        /// row, each index k in parameterOrderForUpdateSql adds a parameter named
        /// parametersNameForSql[k] with value data[i][k]; with order {0, 2}, a row {"A", "X", "B"}
        /// binds names[0] to "A" and names[2] to "B". Every row needs at least two columns and a
        /// non-null second column, or an exception reaches the caller.
        /// </summary>
        public void UpdateSystemSetting(DbControl dbControl, string updateSql, string[][] data, string[] parametersNameForSql, int[] parameterOrderForInsertSql, int[] parameterOrderForUpdateSql)
        {
            // SQLを実行するためのリストを作成
            List<SQLiteParameter> sqliteParameters = new List<SQLiteParameter>();

            // SQLのパラメータ情報を設定するリストを作成
            List<SQLiteParameter[]> paramList = new List<SQLiteParameter[]>();

            //データの数だけ繰り返す
            for (int i = 0, length = data.Length; i < length; i++)
            {
                // 取り込み用のデータ行だったら
                if (!data[i][1].Equals("PROPERTY"))
                {
                    // The list is reused between rows; ToArray below copies its contents, so
                    // clearing it does not change arrays already added.
                    sqliteParameters.Clear();
                    // 更新用SQLのパラメータ設定
                    for (int j = 0, length2 = parameterOrderForUpdateSql.Length; j < length2; j++)
                    {
                        SQLiteParameter sqliteParameter = new SQLiteParameter(parametersNameForSql[parameterOrderForUpdateSql[j]], data[i][parameterOrderForUpdateSql[j]]);
                        sqliteParameters.Add(sqliteParameter);
                    }
                    // パラメータリストを設定
                    paramList.Add(sqliteParameters.ToArray());
                }
            }

            // SQL実行
            dbControl.ExecuteQuery(updateSql, paramList);
        }

        /// <summary>
        /// Runs a fixed parameterless query from Migration2303FormSql and returns the table as
        /// read; no exception is caught here.
        /// </summary>
        public DataTable SearchCompanyFile(DbControl dbControl)
        {
            var strSql = Migration2303FormSql.SearchTrCompanyFile();
            var parameters = new List<SQLiteParameter>();
            return dbControl.QuerySelect(strSql, parameters.ToArray());
        }

        public void InsertConstructionTemp(DbControl dbControl)
        {
            // Each insert method below has the same shape: one fixed statement from
            // Migration2303FormSql run with an empty parameter array, so any error from dbControl
            // reaches the caller.
            var strSql = Migration2303FormSql.InsertTmConstructionTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        public void InsertWorkerTemp(DbControl dbControl)
        {
            var strSql = Migration2303FormSql.InsertTmWorkerTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        public void InsertWorkingHistoryImportHeaderTemp(DbControl dbControl)
        {
            var strSql = Migration2303FormSql.InsertTrWorkingHistoryImportHeaderTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        public void InsertWorkingHistoryImportDetailTemp(DbControl dbControl)
        {
            var strSql = Migration2303FormSql.InsertTrWorkingHistoryImportDetailTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        public void InsertConstruction(DbControl dbControl)
        {
            var strSql = Migration2303FormSql.InsertTmConstruction();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        public void InsertWorker(DbControl dbControl)
        {
            var strSql = Migration2303FormSql.InsertTmWorker();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        public void InsertWorkingHistoryImportHeader(DbControl dbControl)
        {
            var strSql = Migration2303FormSql.InsertTrWorkingHistoryImportHeader();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        public void InsertWorkingHistoryImportDetail(DbControl dbControl)
        {
            var strSql = Migration2303FormSql.InsertTrWorkingHistoryImportDetail();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        public DataTable SearchConstructionFile(DbControl dbControl)
        {
            var strSql = Migration2303FormSql.SearchTrConstructionFile();
            var parameters = new List<SQLiteParameter>();
            return dbControl.QuerySelect(strSql, parameters.ToArray());
        }

        /// <summary>
        /// ディレクトリ内のファイルのサイズを再起的に計算する
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <returns></returns>
        private static long GetDirSize(DirectoryInfo dirInfo)
        {
            // Sums the file lengths in this folder, then adds each subfolder's total by recursion,
            // so a tree of any depth is covered; exceptions from GetFiles or GetDirectories reach
            // the caller.
            long size = 0;

            //カレントディレクトリのファイルのサイズを取得
            FileInfo[] fileInfos = dirInfo.GetFiles();
            foreach (FileInfo fileInfo in fileInfos)
            {
                size += fileInfo.Length;
            }

            //サブフォルダのファイルのサイズを取得
            DirectoryInfo[] dirInfos = dirInfo.GetDirectories();
            foreach (DirectoryInfo dirInfoChild in dirInfos)
            {
                size += GetDirSize(dirInfoChild);
            }

            return size;
        }
        #region 非公開メソッド
        /// <summary>
        /// ファイルとフォルダ―の存在チェック
        /// </summary>
        /// <param name="topDirectory"></param>
        /// <returns></returns>
        private bool ConfirmFilesAndDirectoriesExistence(string topDirectory)
        {
            // The four paths are built relative to the folder passed in; index.sqlite3,
            // current.sqlite3, temporary.sqlite3 and setting.xml must all exist for true, and no
            // other files or folders are checked.
            string migrationFolder = Path.Combine(topDirectory, @"appdata\index");
            string indexFilePath = Path.Combine(migrationFolder, @"index.sqlite3");
            string currentFile = Path.Combine(migrationFolder, @"current.sqlite3");
            string temporaryFile = Path.Combine(migrationFolder, @"temporary.sqlite3");

            string settingXmlPath = Path.Combine(topDirectory, @"appdata\setting\setting.xml");

            if(!File.Exists(indexFilePath) ||
               !File.Exists(currentFile) ||
               !File.Exists(temporaryFile) ||
               !File.Exists(settingXmlPath))
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
