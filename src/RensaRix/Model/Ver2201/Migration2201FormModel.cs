/*
 * Backs a data migration screen by checking a server folder, reading summary facts from it,
 * copying its appdata folder to the local PC and checking the copy again. Failures come back as
 * the int codes declared below, not as exceptions, from IndexDbFileCopy, VersionCheck,
 * IndexDbFileReturn and RunMigration. GetMigrationDataInformation returns false instead.
 * VersionCheck and GetMigrationDataInformation fill the public properties that a caller then
 * reads. IndexDbFileCopy writes the backup that IndexDbFileReturn later restores and deletes, so a
 * restore only works after a copy made with the same destination path. Each Insert and Search
 * method runs one parameterless statement from Migration2201FormSql on a DbControl that the caller
 * supplies, and lets its exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using RensaRix.Define;
using RensaRix.Model.Ver2201.Sql;
using Microsoft.VisualBasic.FileIO;
using NLog;
using SqliteController;
using BrisaTra;

namespace RensaRix.Model.Ver2201
{
    /// <summary>
    /// Only Map is set in the constructor, so the string properties stay null and TotalFileSizeByte
    /// stays 0 until VersionCheck or GetMigrationDataInformation assigns them.
    /// </summary>
    public class Migration2201FormModel : BaseModel
    {
        /// <summary>
        /// NLOG
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        #region 定数
        //エラーコード(チェック用)
        public const int NoError = 1;
        /// <summary>
        /// Returned from the catch blocks of the file and version methods, so it stands for any
        /// exception, whether from IO or the database.
        /// </summary>
        public const int GeneralError = 999;
        public const int NoFileExists = 11;
        public const int FileNameError = 12;
        //指定したバージョンで存在しないバージョンのファイル
        public const int FileVersionError = 13;

        //サーバー上の移行で使ったもの
        public const int MigrationSuccess = 20;
        //移行前にローカルに残っているファイルのチェックでエラー
        public const int MigrationErrorRequiredFileDeficiency = 21;
        //作成済みローカルフォルダの削除でエラー
        public const int MigrationErrorCreatedLocalFolderDeletion = 22;
        //ファイルとディレクトリーの構成チェックでエラー
        public const int MigrationErrorFileAndDirectoryStructure = 23;
        //ファイルサイズの確認チェックでエラー
        public const int MigrationErrorFileSize = 24;
        //移行時の予期しないエラー
        public const int MigrationErrorUnexpected = 25;

        public const int MigrationErrorIndex = 26;
        public const int MigrationErrorCompany = 27;
        #endregion
        #region プロパティ
        /// <summary>
        /// Assigned a new HashMap in the constructor, so it is not null on a fresh instance.
        /// </summary>
        public HashMap Map { get; set; }
        public string FileVersion { get; set; }
        public string RegisteredCompanyName { get; set; }
        /// <summary>
        /// Holds the newest last-write time among the files directly under the index folder, as
        /// culture-dependent short date plus long time text.
        /// </summary>
        public string LatestDateTime { get; set; }
        /// <summary>
        /// Shows whole kilobytes with thousands separators. For example, 1,536,000 bytes becomes
        /// 1500 and is shown as "1,500（キロバイト）".
        /// </summary>
        public string TotalFileSize { get; set; }
        /// <summary>
        /// Raw byte count behind TotalFileSize. RunMigration compares this exact value between the
        /// server data and the copy.
        /// </summary>
        public long TotalFileSizeByte { get; set; }
        #endregion
        #region コンストラクタ
        public Migration2201FormModel()
        {
            this.Map = new HashMap();

        }

        /// <summary>
        /// インデックスdbファイルを、局サーバーのものに上書きする
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <param name="sourceIndexDbFilePath"></param>
        /// <param name="destIndexFilePath"></param>
        /// <returns></returns>
        public int IndexDbFileCopy(string filePath, string fileName, string sourceIndexDbFilePath, string destIndexFilePath)
        {
            //ファイル存在チェック
            if (!File.Exists(filePath))
            {
                // Existence is checked first, so a missing file returns 11 even when its name
                // would also fail the next check.
                return NoFileExists; //エラー
            }
            //ファイル名をチェック
            if (string.Compare(Path.GetFileName(filePath), fileName, StringComparison.Ordinal) != 0)
            {
                // The name comparison is ordinal and so case-sensitive. A file "Index.db" checked
                // against "index.db" returns 12.
                return FileNameError; //エラー
            }
            // The source index file is resolved relative to the folder holding filePath.
            // Path.Combine returns sourceIndexDbFilePath unchanged when it is already rooted.
            var realPath = Path.GetDirectoryName(filePath);
            var copyFilePath = Path.Combine(realPath, sourceIndexDbFilePath);

            //ファイルコピー処理
            try
            {
                // The backup sits beside the destination with a prefix. For example,
                // C:\a\index.sqlite3 is backed up to C:\a\退避_index.sqlite3, and overwrite=true
                // replaces any earlier backup. The backup is taken before the overwrite so that
                // IndexDbFileReturn can undo it. If the destination does not exist, the first Copy
                // throws before anything is overwritten.
                var bkFileName = "退避_" + Path.GetFileName(destIndexFilePath);
                //バックアップファイルを作成 前回のバックアップファイルを再作成
                File.Copy(destIndexFilePath, Path.Combine(Path.GetDirectoryName(destIndexFilePath) ?? string.Empty, bkFileName), true);
                //上書き
                File.Copy(copyFilePath, destIndexFilePath, true);
            }
            catch (Exception ex)
            {
                // If the backup succeeded but the overwrite failed, the backup file stays in place
                // and the method still returns 999.
                Console.WriteLine(ex);
                return GeneralError;//エラー
            }

            return NoError;
        }

        /// <summary>
        /// この移行ツールで対応出来るファイルのバージョンかどうかを確認
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="fileVersions"></param>
        /// <returns></returns>
        public int VersionCheck(DbControl dbControl, string[] fileVersions)
        {
            // Query failures and a null fileVersions array both end in the catch block and return
            // GeneralError.
            try
            {
                //ファイルバージョンを取得
                string sql = Migration2201FormSql.SearchTmSystemSetting();
                List<SQLiteParameter> parms = new List<SQLiteParameter>();
                DataTable table = dbControl.QuerySelect(sql, parms.ToArray());
                if (table.Rows.Count == 0)
                {
                    // No row in the settings query means no version can be read, and this is
                    // reported the same way as a version that does not match.
                    return FileVersionError;
                }
                // Only the first row's VALUE column is used. FileVersion keeps this value even
                // when no entry matches, so the caller can still display it.
                FileVersion = table.Rows[0]["VALUE"].ToString();
                var matchedFlg = false;
                foreach (var fileVersion in fileVersions)
                {
                    // The match is a substring test, not equality. A stored value of "2201.3"
                    // matches an entry of "2201", and the loop stops at the first hit.
                    if (FileVersion.Contains(fileVersion))
                    {
                        matchedFlg = true;
                        break;
                    }
                }
                if (!matchedFlg)
                {
                    return FileVersionError;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return GeneralError;//エラー
            }
            return NoError;
        }

        /// <summary>
        /// インデックスファイルを元に戻す
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="destIndexFilePath"></param>
        /// <returns></returns>
        public int IndexDbFileReturn(string filePath, string destIndexFilePath)
        {
            var realPath = Path.GetDirectoryName(filePath);

            //ファイルコピー処理
            try
            {
                // Restores from the backup written by IndexDbFileCopy for the same
                // destIndexFilePath. If that backup is missing, the Copy throws, 999 is returned
                // and the destination is left unchanged.
                var bkFileName = "退避_" + Path.GetFileName(destIndexFilePath);
                //前回のバックアップファイルを元に戻す
                File.Copy(Path.Combine(Path.GetDirectoryName(destIndexFilePath) ?? string.Empty, bkFileName), destIndexFilePath, true);
                //バックアップファイルを削除
                File.Delete(Path.Combine(Path.GetDirectoryName(destIndexFilePath) ?? string.Empty, bkFileName));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return GeneralError;//エラー
            }

            return NoError;
        }




        /// <summary>
        /// 移行データの情報を取得
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="f45RelationalPath"></param>
        /// <param name="settingXmlRelationalPath"></param>
        /// <param name="indexDirRelationalPath"></param>
        /// <returns></returns>
        public bool GetMigrationDataInformation(string filePath, string f45RelationalPath, string settingXmlRelationalPath, string indexDirRelationalPath)
        {
            // Every step can throw. Any failure clears all five properties and returns false, so
            // partial results are never left behind.
            try
            {
                // All relative paths are resolved against the folder that contains filePath. The
                // file named by filePath itself need not exist.
                var topDirectory = Path.GetDirectoryName(filePath);
                //ファイルとディレクトリーの存在確認
                if (!ConfirmFilesAndDirectoriesExistence(topDirectory))
                {
                    // Thrown rather than returned so that the missing-file case shares the catch
                    // block that resets the properties.
                    throw new Exception("ファイルとフォルダ―の存在チェックでエラーが発生しました。");
                }

                //フォームまたは共済契約者名
                var objApplicationSetting = ApplicationSettingOperation.ReadXmlFile(Path.Combine(topDirectory, settingXmlRelationalPath));
                // The company name is read from the settings XML located by
                // settingXmlRelationalPath under topDirectory.
                RegisteredCompanyName = objApplicationSetting.RegisteredCompanyKyosaiKeiyakuName;

                //インデックスファイルの更新日時を取得
                var info = new DirectoryInfo(Path.Combine(topDirectory, indexDirRelationalPath));
                // Only files directly in the index folder are read. Subfolders are not searched.
                var files = info.GetFiles("*.*");
                // new DateTime() is DateTime.MinValue. If the folder has no files, LatestDateTime
                // shows that minimum date instead of failing.
                var prev = new DateTime();
                foreach (var file in files)
                {
                    DateTime fileLastWriteTime = File.GetLastWriteTime(file.FullName);
                    // The later time replaces prev. An equal time leaves it unchanged, so the
                    // result is the maximum write time.
                    if (prev.CompareTo(fileLastWriteTime) < 0)
                    {
                        prev = fileLastWriteTime;
                    }
                }

                var time = prev.ToShortDateString() + " " + prev.ToLongTimeString();
                LatestDateTime = time;

                //total filesize
                DirectoryInfo applicationTopDirectoryInfo = new DirectoryInfo(Path.Combine(topDirectory, "appdata"));
                // The size always comes from the fixed appdata folder under topDirectory, counted
                // recursively, whatever the relative path arguments say.
                TotalFileSizeByte = GetDirSize(applicationTopDirectoryInfo);
                // Integer division truncates, so 1023 bytes shows as 0 kilobytes while
                // TotalFileSizeByte keeps the exact count.
                var intTotalFileSize = TotalFileSizeByte / 1024;
                TotalFileSize = intTotalFileSize.ToString("#,0") + "（キロバイト）";
            }
            catch (Exception ex)
            {
                // FileVersion is cleared here too, although only VersionCheck sets it.
                FileVersion = "";
                RegisteredCompanyName = "";
                LatestDateTime = "";
                TotalFileSize = "";
                TotalFileSizeByte = 0;
                Console.WriteLine(ex);
                return false;
            }
            return true;
        }






        /// <summary>
        /// 移行処理を実行
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="destinationDirectory"></param>
        /// <param name="localTopDirectory"></param>
        /// <param name="totalFileSizeByte"></param>
        /// <returns></returns>
        public int RunMigration(string filePath, string destinationDirectory, string localTopDirectory, long totalFileSizeByte)
        {
            // Returns one of the Migration* codes. Any exception, such as an IO error during the
            // delete or the copy, ends in MigrationErrorUnexpected.
            try
            {
                //管理ツールがあるサーバー上のフォルダを特定する
                var topDirectory = Path.GetDirectoryName(filePath);
                // The whole appdata folder under the server folder is what gets copied.
                var appDataDirectory = Path.Combine(topDirectory, "appdata");
                //あるかどうか確認
                if (!ConfirmFilesAndDirectoriesExistence(topDirectory))
                {
                    // The source is checked before the destination is deleted, so incomplete
                    // server data never wipes the existing local folder.
                    return MigrationErrorRequiredFileDeficiency;
                }
                //コピー先フォルダがすでに存在するなら削除
                if (!Util.DeleteDirectory(destinationDirectory))
                {
                    // Util.DeleteDirectory reporting false stops the run before any copy begins.
                    return MigrationErrorCreatedLocalFolderDeletion;
                }

                // AllDialogs shows the Windows copy progress and confirmation dialogs. With
                // UICancelOption.DoNothing a user cancel returns normally, so a partial copy is
                // judged only by the checks below.
                FileSystem.CopyDirectory(appDataDirectory, destinationDirectory, UIOption.AllDialogs, UICancelOption.DoNothing);


                //コピー直後のPC上のファイルの構成が想定する構成かどうかを確認する
                var localTopDirectory1 = Path.Combine(localTopDirectory, "就労実績報告作成ツール.exe");
                // A separate instance is used so that reading the copy does not overwrite this
                // instance's properties, which describe the server data.
                Migration2201FormModel obj = new Migration2201FormModel();
                // The exe path only supplies its directory, localTopDirectory, so the exe need not
                // exist. The check reads localTopDirectory\appdata, so destinationDirectory must
                // be that same folder for the verification to mean anything.
                var f45Exists = obj.GetMigrationDataInformation(localTopDirectory1, @"app\system\f45.exe", @"appdata\setting\setting.xml", @"appdata\index");
                //チェック結果によって返す値を調整
                var returnValue = MigrationSuccess;
                // A structure failure takes precedence, so the size comparison runs only when the
                // copied files and settings were read successfully.
                if (!f45Exists)
                {
                    NLogger.Error("構成確認エラー");
                    returnValue = MigrationErrorFileAndDirectoryStructure;
                }
                else if (totalFileSizeByte != obj.TotalFileSizeByte)
                {
                    // totalFileSizeByte is expected to be the server-side TotalFileSizeByte. Any
                    // byte difference, even one byte, fails the check.
                    NLogger.Error("ファイルサイズエラー");
                    returnValue = MigrationErrorFileSize;
                }

                return returnValue;


            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error("移行処理エラー");
                NLogger.Error(ex);
                // The exception is printed to the console and logged before the code is returned.
                return MigrationErrorUnexpected;
            }
        }

        /// <summary>
        /// Each Temp insert runs one fixed statement with an empty parameter array. Unlike the file
        /// methods, it catches nothing, so a database error reaches the caller.
        /// </summary>
        public void InsertConstructionAndWorkerTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrConstructionAndWorkerTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertConstructionTreeTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrConstructionTreeTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertMonthlyTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrMonthlyTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertWorkingHistoryMonthlyTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrWorkingHistoryMonthlyTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertWorkingHistoryTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrWorkingHistoryTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertWorkingHistoryDifferenceTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTwWorkingHistoryDifferenceTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertCertificateReportTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrCertificateReportTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }

        public void InsertTrProrateOriginationConstructionSaveTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrProrateOriginationConstructionSaveTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }

        public void InsertTrProrateDestinationConstructionSaveTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrProrateDestinationConstructionSaveTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertTrSelectedFirstCompanySaveTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrSelectedFirstCompanySaveTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertTrProrateHistoryTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrProrateHistoryTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertTrConstructionCertificateReportTemp(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrConstructionCertificateReportTemp();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }

        /// <summary>
        /// The non-Temp inserts follow the same pattern, with one parameterless statement each and
        /// exceptions left to the caller.
        /// </summary>
        public void InsertConstructionAndWorker(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrConstructionAndWorker();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertConstructionTree(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrConstructionTree();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertMonthly(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrMonthly();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertWorkingHistoryMonthly(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrWorkingHistoryMonthly();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertWorkingHistory(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrWorkingHistory();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertWorkingHistoryDifference(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTwWorkingHistoryDifference();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertCertificateReport(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrCertificateReport();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }

        public void InsertTrProrateOriginationConstructionSave(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrProrateOriginationConstructionSave();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }

        public void InsertTrProrateDestinationConstructionSave(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrProrateDestinationConstructionSave();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertTrSelectedFirstCompanySave(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrSelectedFirstCompanySave();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertTrProrateHistory(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrProrateHistory();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        public void InsertTrConstructionCertificateReport(DbControl dbControl)
        {
            var sql = Migration2201FormSql.InsertTrConstructionCertificateReport();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(sql, parms.ToArray());
        }
        #endregion



        #region データ制作メソッド

        /// <summary>
        /// Returns whatever table QuerySelect produces for the fixed company-file query, with no
        /// parameters and no error handling.
        /// </summary>
        public DataTable SearchCompanyFile(DbControl dbControl)
        {
            //共通部分のファイルから就労情報を取得
            var sql = Migration2201FormSql.SearchTrCompanyFile();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            return dbControl.QuerySelect(sql, parms.ToArray());
        }
        /// <summary>
        /// Same pattern as SearchCompanyFile, using the per-site file query.
        /// </summary>
        public DataTable SearchConstructionFile(DbControl dbControl)
        {
            //現場毎に保存した就労情報を取得                    
            var sql = Migration2201FormSql.SearchTrConstructionFile();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            return dbControl.QuerySelect(sql, parms.ToArray());
        }
        #endregion

        #region メソッド
        /// <summary>
        /// フォルダーのファイルサイズバイト数を取得
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <returns></returns>
        private static long GetDirSize(DirectoryInfo dirInfo)
        {
            // Adds the lengths of the files in this folder, then recurses into each subfolder. For
            // example, a 100-byte file plus a subfolder holding a 50-byte file gives 150. Access
            // errors propagate to the caller.
            var size = 0L;
            foreach (var fileInfo in dirInfo.GetFiles())
            {
                size += fileInfo.Length;
            }
            foreach (var directoryInfo in dirInfo.GetDirectories())
            {
                size += GetDirSize(directoryInfo);
            }
            return size;
        }


        /// <summary>
        /// 現時点で必要になるファイルのみ存在するかどうかの確認
        /// </summary>
        /// <param name="topDirectory"></param>
        /// <returns></returns>
        private bool ConfirmFilesAndDirectoriesExistence(string topDirectory)
        {
            // Only four files are required: index.sqlite3, current.sqlite3 and temporary.sqlite3
            // under appdata\index, plus appdata\setting\setting.xml. Folders are not checked on
            // their own.
            var indexDbPath = Path.Combine(topDirectory, @"appdata\index");
            var indexDbFilePath = Path.Combine(indexDbPath, "index.sqlite3");
            var indexCurrentlyDbFilePath = Path.Combine(indexDbPath, "current.sqlite3");
            var indexTemporarilyDbFilePath = Path.Combine(indexDbPath, "temporary.sqlite3");
            var settingPath = Path.Combine(topDirectory, @"appdata\setting\setting.xml");

            var filesExists = File.Exists(indexDbFilePath);
            // The && short-circuits, so checking stops at the first missing file.
            filesExists = filesExists && File.Exists(indexCurrentlyDbFilePath);
            filesExists = filesExists && File.Exists(indexTemporarilyDbFilePath);
            filesExists = filesExists && File.Exists(settingPath);
            // Returns the same value as filesExists.
            if (!filesExists)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
