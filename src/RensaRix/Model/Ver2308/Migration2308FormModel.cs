/*
 * Validates a selected migration file and the folder beside it, then moves that folder's user data
 * into the local install. It also checks the data's recorded version, swaps in a new index
 * database while keeping a backup, and confirms the copy by comparing total byte sizes.
 * GetMigrationDataInformation fills the public properties from a source folder, and RunMigration
 * then compares those figures with a second instance pointed at the destination. IndexDbFileCopy
 * leaves a "退避_" backup that IndexDbFileReturn restores and then deletes, so the two work as a
 * pair. Most remaining methods each run one fixed SQL text from Migration2308FormSql through the
 * caller's DbControl.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows;
using RensaRix.Define;
using SqliteController;
using BrisaTra;
using RensaRix.Model.Ver2308.Sql;
using Microsoft.VisualBasic.FileIO;
using NLog;

namespace RensaRix.Model.Ver2308
{
    /// <summary>
    /// Holds the figures read from a data folder in public properties, and reports results as
    /// integer status codes. Success is 1 (NoError) for the file and version steps and 20
    /// (MigrationSuccess) for the migration steps. Selection and version failures are 11 to 13,
    /// migration failures are 21 to 28, and 999 is the general error. Only VersionCheck and
    /// GetMigrationDataInformation write the properties, so read them after one of those calls.
    /// </summary>
    public class Migration2308FormModel : BaseModel
    {
        /// <summary>
        /// NLogger設定
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 処理成功
        /// </summary>
        public const int NoError = 1;
        /// <summary>
        /// 一般的エラー
        /// </summary>
        public const int GeneralError = 999;
        /// <summary>
        /// ファイル選択がされていない
        /// </summary>
        public const int NoFileExists = 11;
        /// <summary>
        /// ファイル名エラー
        /// </summary>
        public const int FileNameError = 12;
        /// <summary>
        /// 選択したファイルのバージョンエラー
        /// </summary>
        public const int FileVersionError = 13;
        /// <summary>
        /// 処理成功
        /// </summary>
        public const int MigrationSuccess = 20;
        /// <summary>
        /// 移行処理 存在確認エラー
        /// </summary>
        public const int MigrationErrorRequiredFileDeficiency = 21;
        /// <summary>
        /// 移行処理 移行先ユーザフォルダ内のファイル削除に失敗
        /// </summary>
        public const int MigrationErrorCreatedLocalFolderDeletion = 22;
        /// <summary>
        /// 移行処理 ファイル構成確認エラー
        /// </summary>
        public const int MigrationErrorFileAndDirectoryStructure = 23;
        /// <summary>
        /// 移行処理 ファイルサイズ確認エラー
        /// </summary>
        public const int MigrationErrorFileSize = 24;
        /// <summary>
        /// 移行処理 一般的なエラー
        /// </summary>
        public const int MigrationErrorUnexpected = 25;
        /// <summary>
        /// 移行処理 移行先ユーザフォルダ内のインデックスファイル上書きエラー
        /// </summary>
        public const int MigrationErrorIndex = 26;
        /// <summary>
        /// 企業ファイルのレコード数 不一致
        /// </summary>
        public const int MigrationErrorCompany = 27;
        /// <summary>
        /// 工事ファイルのレコード数 不一致
        /// </summary>
        public const int MigrationErrorConstruction = 28;


        /// <summary>
        /// 選択したデータファイルのバージョン
        /// </summary>
        public string FileVersion { get; set; }
        /// <summary>
        /// 共済契約名
        /// </summary>
        public string RegisteredCompanyName { get; set; }
        /// <summary>
        /// データファイルのタイムスタンプ
        /// </summary>
        public string LatestDateTime { get; set; }
        /// <summary>
        /// 視検データフォルダのファイルサイズ合計
        /// </summary>
        public string TotalFileSize { get; set; }
        /// <summary>
        /// 視検データフォルダのファイルサイズ合計
        /// </summary>
        public long TotalFileSizeByte { get; set; }

        /// <summary>
        /// 視検データのバージョン
        /// </summary>
        public string ApplicationVersion { get; set; }


        /// <summary>
        /// インデックスファイルのコピー
        /// </summary>
        /// <returns></returns>
        public int IndexDbFileCopy(string filePath, string fileName, string sourceIndexDbFilePath, string destIndexFilePath)
        {
            // ファイル選択がされていない
            if (!File.Exists(filePath))
            {
                // File.Exists returns false for a null or empty path and for a directory, so each
                // of these is reported as "no file selected" before anything is copied.
                return Migration2308FormModel.NoFileExists;
            }

            //選択したファイルが移行用ファイルではない 
            if (String.Compare(Path.GetFileName(filePath), fileName, StringComparison.Ordinal) != 0)
            {
                // Only the file name part is compared, and the comparison is ordinal, so it is
                // case-sensitive. For example, "Tool.EXE" against an expected "Tool.exe" gives
                // FileNameError.
                return Migration2308FormModel.FileNameError;
            }

            // 移行用インデックスファイル
            var sourceIndexFilePath = Path.Combine(Path.GetDirectoryName(filePath), sourceIndexDbFilePath);

            // The source index path is resolved relative to the folder of the selected file, so
            // the selected file and the migration index must sit in the same extracted tree.
            try
            {
                // 退避
                var sWork = "退避_" + Path.GetFileName(destIndexFilePath);
                // Backs up the current index before overwriting it. It writes "退避_<name>" beside
                // the destination, replacing any earlier backup. For example,
                // ...\index\index.sqlite3 is copied to ...\index\退避_index.sqlite3. If the
                // destination does not exist, this copy throws and the source is never copied.
                File.Copy(destIndexFilePath, Path.Combine(Path.GetDirectoryName(destIndexFilePath), sWork), true);
                // 上書
                File.Copy(sourceIndexFilePath, destIndexFilePath, true);
            }
            catch (Exception err)
            {
                // Any failure here, such as a missing source index or a locked destination,
                // reaches this point. If the overwrite fails, the backup written above stays in
                // place.
                Console.WriteLine(err);
                // The error goes only to the console, not to NLog, and the caller just sees
                // GeneralError (999).
                return Migration2308FormModel.GeneralError;
            }

            // Returned only after both the backup and the overwrite have completed.
            return Migration2308FormModel.NoError;
        }

        /// <summary>
        /// Reads the first row of the system-setting query and stores its database_version and
        /// application_version. It then accepts the data if database_version contains any of the
        /// given version strings. The properties stay set even when the check fails.
        /// </summary>
        public int VersionCheck(DbControl dbControl, string[] fileVersions)
        {
            try
            {
                // SQL情報取得
                var strSql = Migration2308FormSql.SearchTmSystemSetting();
                // The version query takes no placeholders, so an empty parameter array is passed.
                var parmeters = new List<SQLiteParameter>();
                var dt = dbControl.QuerySelect(strSql, parmeters.ToArray());
                // An empty settings table is treated as an unusable file version rather than as an
                // exception.
                if (dt.Rows.Count == 0)
                {
                    return Migration2308FormModel.FileVersionError;
                }

                // バージョン取得
                FileVersion = dt.Rows[0]["database_version"].ToString();
                // Only the first row is read. Any further rows returned by the query are ignored.
                ApplicationVersion = dt.Rows[0]["application_version"].ToString();


                //indexFile
                var lIndexFileExists = false;
                // The match is by substring, not equality. A stored "2.3.1" is accepted by a
                // candidate "2.3", and an empty fileVersions array never matches.
                foreach (var fileVersion in fileVersions)
                {
                    if (FileVersion.Contains(fileVersion))
                    {
                        // The first match is enough, so the order of the candidates does not
                        // change the result.
                        lIndexFileExists = true;
                        break;
                    }
                }

                //index
                if (!lIndexFileExists)
                {
                    // FileVersion and ApplicationVersion keep the values just read, even though
                    // the version is rejected.
                    return Migration2308FormModel.FileVersionError;
                }


            }
            catch (Exception err)
            {
                // A missing column or a database error lands here and is reported as GeneralError,
                // not as a version mismatch.
                Console.WriteLine(err);
                return Migration2308FormModel.GeneralError;
            }

            return Migration2308FormModel.NoError;
        }

        /// <summary>
        /// インデックスファイルを戻す
        /// </summary>
        /// <returns></returns>
        public int IndexDbFileReturn(string filePath, string destIndexFilePath)
        {
            // 移行用インデックスファイル
            var sourceDirectory = Path.GetDirectoryName(filePath);

            // Restores the index from the "退避_" copy that IndexDbFileCopy made in the destination
            // folder.
            try
            {
                // 退避
                var sWork = "退避_" + Path.GetFileName(destIndexFilePath);

                // Rebuilds the same backup name as IndexDbFileCopy. The two naming rules must stay
                // identical, or the restore will look for a file that does not exist.
                var sFileName = Path.Combine(Path.GetDirectoryName(destIndexFilePath), sWork);
                // Overwrites the current index with the backup. If no backup exists, this throws
                // and the method returns GeneralError.
                File.Copy(sFileName, destIndexFilePath, true);
                // The backup is deleted only after the restore copy has succeeded, so a failed
                // restore keeps the backup for another attempt.
                File.Delete(sFileName);
            }
            catch (Exception err)
            {
                // Restore and delete failures are reported only to the console.
                Console.WriteLine(err);
                return Migration2308FormModel.GeneralError;
            }

            return Migration2308FormModel.NoError;
        }


        /// <summary>
        /// 移行するデータファイルの情報
        /// </summary>
        public bool GetMigrationDataInformation(string filePath,
            string f45RelationalPath,
            string settingXmlRelationalPath,
            string indexDirRelationalPath
            )
        {
            // Gathers the figures shown for a candidate data folder. On success it sets
            // RegisteredCompanyName, LatestDateTime, TotalFileSizeByte and TotalFileSize and
            // returns true. On any exception it blanks them, along with FileVersion, and returns
            // false, so callers test the bool rather than catching anything.
            try
            {
                // 移行するデータが保存されているフォルダ情報を取得
                var sourceDirectory = Path.GetDirectoryName(filePath);

                // 存在確認
                if (!ConfirmFilesAndDirectoriesExistence(sourceDirectory))
                {
                    // Throwing routes a missing-file result through the catch below, so the
                    // properties are reset in one place.
                    throw new Exception("ファイルとフォルダ―の存在チェックでエラーが発生しました。");
                }

                // 設定ファイルの「共済共済契約者名」を取得する
                var registeredCompanyName = "";
                // The company name is the RegisteredCompanyKyosaiKeiyakuName value of the object
                // read from the settings XML. Its path is relative to the folder of the selected
                // file.
                registeredCompanyName = ApplicationSettingOperation.ReadXmlFile(Path.Combine(sourceDirectory, settingXmlRelationalPath)).RegisteredCompanyKyosaiKeiyakuName;
                RegisteredCompanyName = registeredCompanyName;

                //データ更新日時
                //インデックスフォルダ内のファイルの最終更新日時を利用する
                var fileInfo = new DirectoryInfo(Path.Combine(sourceDirectory, indexDirRelationalPath)).GetFiles("*.*");

                // Starts at DateTime.MinValue, so any real write time replaces it. If the folder
                // has no files, MinValue itself is what gets formatted.
                DateTime dateTime = default(DateTime);

                foreach (FileInfo fileInst in fileInfo)
                {
                    //フルパスでファイルを指定する
                    var lastUpdateTime = File.GetLastWriteTime(fileInst.FullName);

                    // Keeps the latest write time, which is in local time. For example, files
                    // written at 09:00 and 17:30 leave 17:30.
                    if (dateTime.CompareTo(lastUpdateTime) < 0)
                    {
                        dateTime = lastUpdateTime;
                    }

                }

                // Short date plus long time in the current culture, so the text differs between
                // machines with different regional settings.
                string resultDateTime = dateTime.ToShortDateString() + " " + dateTime.ToLongTimeString();
                LatestDateTime = resultDateTime;

                // ファイルサイズ取得 ----------
                var userDataFolder = new DirectoryInfo(Path.Combine(sourceDirectory, "appdata"));
                // The size always comes from the fixed "appdata" subfolder, not from the relative
                // paths passed in, and it includes every nested subfolder.
                TotalFileSizeByte = GetDirSize(userDataFolder);
                // Integer division truncates. For example, 1,536 bytes gives 1 KB and anything
                // under 1,024 bytes gives 0.
                var userSize = TotalFileSizeByte / 1024;
                // The "#,0" format adds thousand separators, so 1234567 becomes "1,234,567"
                // followed by the kilobyte label.
                TotalFileSize = userSize.ToString("#,0") + "（キロバイト）";

                return true;
            }
            catch (Exception err)
            {
                // ApplicationVersion is not cleared here and keeps whatever VersionCheck last
                // stored.
                FileVersion = "";
                RegisteredCompanyName = "";
                LatestDateTime = "";
                TotalFileSize = "";
                TotalFileSizeByte = 0;

                // The cause is written only to the console, and the caller sees only false.
                Console.WriteLine(err);
                return false;
            }
        }


        /// <summary>
        /// Replaces the destination folder with the source "appdata" folder, then re-reads the
        /// result and compares its byte total with totalFileSizeByte. The source is checked before
        /// anything is deleted, so a bad source leaves the destination untouched. Once the delete
        /// has run, any later failure leaves the destination partly or wholly empty.
        /// </summary>
        public int RunMigration(
            string filePath,
            string destinationDirectory,
            string localTopDirectory,
            long totalFileSizeByte)
        {
            try
            {
                // 移行するデータが保存されているフォルダ情報を取得
                var sourceDirectory = Path.GetDirectoryName(filePath);
                // Only this subfolder is copied. The destination receives its contents directly,
                // not an "appdata" folder inside it.
                var sourceUserDataFolder = Path.Combine(sourceDirectory, "appdata");

                // APPディレクトリー、APPディレクトリー存在確認
                if (!ConfirmFilesAndDirectoriesExistence(sourceDirectory))
                {
                    // Returns before the delete, so nothing at the destination has been changed
                    // yet.
                    return Migration2308FormModel.MigrationErrorRequiredFileDeficiency;
                }

                // ファイルを削除
                if (!Util.DeleteDirectory(destinationDirectory))
                {
                    // Util.DeleteDirectory reports failure by returning false. In that case the
                    // copy is skipped and code 22 is returned.
                    return Migration2308FormModel.MigrationErrorCreatedLocalFolderDeletion;
                }

                // フォルダーのコピー
                FileSystem.CopyDirectory(sourceUserDataFolder, destinationDirectory, UIOption.AllDialogs, UICancelOption.DoNothing);

                // 移行先の移行配置フォルダより再状態取得し、
                // 移行対象のファイルが移行されているかどうかを確認する
                var localFilePath = Path.Combine(localTopDirectory, "就労実績報告作成ツール.exe");
                // FileSystem.CopyDirectory above uses UIOption.AllDialogs, which shows the Windows
                // progress and error dialogs. UICancelOption.DoNothing means a user cancel raises
                // no exception, so a cancelled or partial copy is caught only by the checks below.
                // A fresh instance is used so that the re-read does not overwrite this object's
                // properties.
                var obj = new Migration2308FormModel();
                // The exe path is used only for its directory. The check reads
                // localTopDirectory\appdata, so it verifies this copy only when
                // destinationDirectory is that same folder.
                var getMigrationDataInformation = obj.GetMigrationDataInformation(localFilePath,
                    "app\\system\\f45.exe",
                    "appdata\\setting\\setting.xml",
                    "appdata\\index"
                );

                // Starts at success and is downgraded by the first failing check.
                var lReturn = Migration2308FormModel.MigrationSuccess;
                // A structure failure takes precedence, so the size comparison is reached only
                // when the required files exist at the destination.
                if (!getMigrationDataInformation)
                {
                    NLogger.Error("構成確認エラー");
                    lReturn = Migration2308FormModel.MigrationErrorFileAndDirectoryStructure;
                }
                else if (totalFileSizeByte != obj.TotalFileSizeByte)
                {
                    // Requires exact byte equality. For example, a source total of 10,240 bytes
                    // against 10,239 bytes at the destination gives MigrationErrorFileSize.
                    NLogger.Error("ファイルサイズエラー");
                    lReturn = Migration2308FormModel.MigrationErrorFileSize;
                }


                // Returns 20, 23 or 24 from the checks above.
                return lReturn;
            }
            catch (Exception err)
            {
                // Any exception from the copy or the checks is logged to the console and to NLog
                // and reported as MigrationErrorUnexpected (25).
                Console.WriteLine(err);
                NLogger.Error("移行処理エラー");
                NLogger.Error(err);
                return Migration2308FormModel.MigrationErrorUnexpected;
            }

        }

        /// <summary>
        /// システム設定反映
        /// </summary>
        public void UpdateSystemSetting(DbControl dbControl,
            string updateSql,
            string[][] data,
            string[] parametersNameForSql,
            int[] parameterOrderForInsertSql,
            int[] parameterOrderForUpdateSql
        )
        {
            // 完了値をSQL発行用配列データへセットする
            var parameters = new List<SQLiteParameter>();
            // Collects one parameter array per data row, and all of them are sent in a single call
            // at the end.
            var parameterSets = new List<SQLiteParameter[]>();
            // Each row must have at least two columns, because column 1 is read before anything
            // else. A shorter row throws IndexOutOfRangeException.
            for (var rowIndex = 0; rowIndex < data.Length; rowIndex++)
            {
                // Rows whose column 1 is exactly "PROPERTY" (ordinal, case-sensitive) are skipped.
                // UpdateSystemSettingProperty writes a row with that category code separately. A
                // null column 1 throws.
                if (data[rowIndex][1].Equals("PROPERTY"))
                {
                    continue;
                }

                // 初期化
                parameters.Clear();
                // データ取得
                for (var columnIndex = 0; columnIndex < parameterOrderForUpdateSql.Length; columnIndex++)
                {
                    // The same index selects both the parameter name and the row value. For
                    // example, order {3, 0} gives name[3] = row[3] followed by name[0] = row[0],
                    // so the names must line up with the data columns.
                    var parameter = new SQLiteParameter(parametersNameForSql[parameterOrderForUpdateSql[columnIndex]], data[rowIndex][parameterOrderForUpdateSql[columnIndex]]);

                    parameters.Add(parameter);
                }

                // ToArray produces a new array, so the Clear on the next row does not wipe the
                // parameters already stored.
                parameterSets.Add(parameters.ToArray());
            }

            // If every row was skipped or data is empty, an empty list of parameter sets is
            // passed.
            dbControl.ExecuteQuery(updateSql, parameterSets);
        }





        /// <summary>
        /// 外部テーブル取込処理時 会社 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertCompanyFileTemp(DbControl dbControl)
        {
            // Runs its SQL with an empty parameter array, so the statement can contain no
            // placeholders. It has no try/catch, so a database error propagates to the caller.
            var strSql = Migration2308FormSql.InsertTrCompanyFileTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 外部テーブル取込処理時 工事 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionFileTemp(DbControl dbControl)
        {
            // Same shape as the other Insert methods: a fixed statement, no parameters, and errors
            // left to the caller.
            var strSql = Migration2308FormSql.InsertTrConstructionFileTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 外部テーブル取込処理時 操作履歴 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertActionHistoryTemp(DbControl dbControl)
        {
            // Has no return value. Whether rows were written must be checked by the caller, for
            // example with a Search method.
            var strSql = Migration2308FormSql.InsertTrActionHistoryTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 会社 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertCompanyTemp(DbControl dbControl)
        {
            // Writes the company rows with the statement InsertTmCompanyTemp provides. The source
            // and target tables are fixed entirely in that SQL text.
            var strSql = Migration2308FormSql.InsertTmCompanyTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 システム設定 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertSystemSettingTemp(DbControl dbControl)
        {
            // Runs without a catch, so an exception here stops whatever sequence the caller is
            // running.
            var strSql = Migration2308FormSql.InsertTmSystemSettingTemp();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 外部ファイル取込状況履歴 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertIoFilesHistoryTemp(DbControl dbControl)
        {
            // The statement reads no values from this object, so the result depends only on the
            // current contents of the database behind dbControl.
            var strSql = Migration2308FormSql.InsertTrIoFilesHistoryTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 共済業務対象外確認 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertBranchBusinessTemp(DbControl dbControl)
        {
            // Like the other Temp methods, this has a counterpart without the Temp suffix that
            // runs a separate statement.
            var strSql = Migration2308FormSql.InsertTmBranchBusinessTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }


        /// <summary>
        /// 取込処理時 会社 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertCompanyFile(DbControl dbControl)
        {
            // Runs InsertTrCompanyFile with no parameters. Any constraint error from duplicate
            // rows propagates out.
            var strSql = Migration2308FormSql.InsertTrCompanyFile();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 工事 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionFile(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrConstructionFile();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }


        /// <summary>
        /// 取込処理時 操作履歴 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertActionHistory(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrActionHistory();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }



        /// <summary>
        /// 取込処理時 会社 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertCompany(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTmCompany();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }







        /// <summary>
        /// 取込処理時 システム設定 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertSystemSetting(DbControl dbControl)
        {
            // Writes system settings through a fixed statement. UpdateSystemSetting and
            // UpdateSystemSettingProperty change values afterwards with their own SQL.
            var strSql = Migration2308FormSql.InsertTmSystemSetting();
            var parameters = new List<SQLiteParameter>();
            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 外部ファイル取込状況履歴 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertIoFilesHistory(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrIoFilesHistory();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 共済業務対象外確認 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertBranchBusiness(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTmBranchBusiness();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }







        /// <summary>
        /// Writes the run mode as the RUN_MODE entry under the PROPERTY category, stamped with the
        /// current time and the Windows user name. It returns 20 on success or 26 on any failure.
        /// </summary>
        public int UpdateSystemSettingProperty(DbControl dbControl, bool bRunMode)
        {
            try
            {

                var strSql = Migration2308FormSql.UpdateSystemSettingProperty();

                var dtNow = DateTime.Now;
                // The timestamp is local time in the form yyyyMMddHHmmss. For example, 14:05:09
                // ends the string with "140509", so values sort correctly as text.
                var strNow = dtNow.ToString("yyyyMMddHHmmss");
                // The updater recorded is the current Windows account, while @userName is always
                // the fixed "SYSTEM".
                var UserName = System.Environment.UserName;


                // false gives NormalMode and true gives CcusMode. The value is stored as the enum
                // member's name text, not as its number.
                var lMode = bRunMode == false
                    ? ApplicationConstants.RunMode.NormalMode.ToString()
                    : ApplicationConstants.RunMode.CcusMode.ToString();

                var parmeters = new List<SQLiteParameter>();
                // These names must match the placeholders in the UpdateSystemSettingProperty SQL,
                // or SQLite binds them as null.
                parmeters.Add(new SQLiteParameter("@userName", "SYSTEM"));
                parmeters.Add(new SQLiteParameter("@categoryCode", "PROPERTY"));
                parmeters.Add(new SQLiteParameter("@systemCode", "RUN_MODE"));
                parmeters.Add(new SQLiteParameter("@value", lMode));
                parmeters.Add(new SQLiteParameter("@updatedAt", strNow));
                parmeters.Add(new SQLiteParameter("@updatedUser", UserName));

                // Any update error is caught below.
                dbControl.ExecuteQuery(strSql, parmeters.ToArray());

            }
            catch (Exception err)
            {
                Console.WriteLine(err);
                NLogger.Error("移行処理エラー");
                NLogger.Error(err);
                NLogger.Error(err.StackTrace);
                // Every failure in this method is reported as MigrationErrorIndex (26), after
                // being logged with its stack trace.
                return Migration2308FormModel.MigrationErrorIndex;

            }

            // Success here is 20 (MigrationSuccess), not 1 (NoError), so callers must compare
            // against the matching constant.
            return Migration2308FormModel.MigrationSuccess;

        }





        /// <summary>
        /// 取込処理時 工事 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTmConstructionTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 作業員 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkerTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTmWorkerTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 インポートヘッダー テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryImportHeaderTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrWorkingHistoryImportHeaderTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 インポート明細 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryImportDetailTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrWorkingHistoryImportDetailTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }




        /// <summary>
        /// 取込処理時 工事 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstruction(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTmConstruction();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 作業員 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorker(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTmWorker();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }


        /// <summary>
        /// 取込処理時 インポートヘッダー テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryImportHeader(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrWorkingHistoryImportHeader();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 取込処理時 インポート明細 テーブルを登録
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryImportDetail(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrWorkingHistoryImportDetail();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }



        /// <summary>
        /// 工事従事者一時ファイル保存
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionAndWorkerTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrConstructionAndWorkerTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }


        /// <summary>
        /// 作業員就労一時ファイル保存
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionTreeTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrConstructionTreeTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }





        /// <summary>
        /// 就労実績月別テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertMonthlyTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrMonthlyTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///作業履歴月別テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryMonthlyTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrWorkingHistoryMonthlyTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 就労実績テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrWorkingHistoryTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///算定結果テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryDifferenceTemp(DbControl dbControl)
        {
            // Uses the Tw-prefixed statement from Migration2308FormSql, unlike most neighbours,
            // which use Tr or Tm.
            var strSql = Migration2308FormSql.InsertTwWorkingHistoryDifferenceTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///共済証紙テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertCertificateReportTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrCertificateReportTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///按分元現場保存テーブル(都道府県市区町村ID保存テーブル)
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrProrateOriginationConstructionSaveTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrProrateOriginationConstructionSaveTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///按分先現場保存テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrProrateDestinationConstructionSaveTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrProrateDestinationConstructionSaveTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }


        /// <summary>
        ///協定会社選択保存テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrSelectedFirstCompanySaveTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrSelectedFirstCompanySaveTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///按分履歴テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrProrateHistoryTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrProrateHistoryTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///工事共済証紙テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrConstructionCertificateReportTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrConstructionCertificateReportTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///複数工事集計テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrMultipleConstructionAggregationTemp(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrMultipleConstructionAggregationTemp();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }



        /// <summary>
        /// 工事従事者表示
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionAndWorker(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrConstructionAndWorker();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }


        /// <summary>
        /// 作業員就労表示
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertConstructionTree(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrConstructionTree();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }




        /// <summary>
        /// 就労実績月別テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertMonthly(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrMonthly();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///作業履歴月別テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryMonthly(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrWorkingHistoryMonthly();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// 就労実績テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistory(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrWorkingHistory();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///算定結果テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkingHistoryDifference(DbControl dbControl)
        {
            // Uses the Tw-prefixed statement, matching InsertWorkingHistoryDifferenceTemp above.
            var strSql = Migration2308FormSql.InsertTwWorkingHistoryDifference();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }


        /// <summary>
        ///共済証紙テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertCertificateReport(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrCertificateReport();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///按分元現場保存テーブル(都道府県市区町村ID保存テーブル)
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrProrateOriginationConstructionSave(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrProrateOriginationConstructionSave();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///按分先現場保存テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrProrateDestinationConstructionSave(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrProrateDestinationConstructionSave();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }


        /// <summary>
        ///協定会社選択保存テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrSelectedFirstCompanySave(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrSelectedFirstCompanySave();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///按分履歴テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrProrateHistory(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrProrateHistory();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///工事共済証紙テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrConstructionCertificateReport(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrConstructionCertificateReport();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        ///複数工事集計テーブル
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTrMultipleConstructionAggregation(DbControl dbControl)
        {
            // Fixed statement with no parameters, and errors go to the caller.
            var strSql = Migration2308FormSql.InsertTrMultipleConstructionAggregation();
            var parameters = new List<SQLiteParameter>();

            dbControl.ExecuteQuery(strSql, parameters.ToArray());
        }

        /// <summary>
        /// Returns every row of the SearchTrCompanyFile query as a DataTable. There are no
        /// parameters or filters, so row counts can be compared before and after an insert.
        /// </summary>
        public DataTable SearchCompanyFile(DbControl dbControl)
        {
            var strSql = Migration2308FormSql.SearchTrCompanyFile();
            var parameters = new List<SQLiteParameter>();

            return dbControl.QuerySelect(strSql, parameters.ToArray());
        }

        /// <summary>
        /// Same unfiltered pattern, for the SearchTrConstruction query.
        /// </summary>
        public DataTable SearchConstruction(DbControl dbControl)
        {
            var strSql = Migration2308FormSql.SearchTrConstruction();
            var parameters = new List<SQLiteParameter>();
            return dbControl.QuerySelect(strSql, parameters.ToArray());
        }

        /// <summary>
        /// Same unfiltered pattern, for the SearchTrConstructionFile query.
        /// </summary>
        public DataTable SearchConstructionFile(DbControl dbControl)
        {
            var strSql = Migration2308FormSql.SearchTrConstructionFile();
            var parameters = new List<SQLiteParameter>();

            return dbControl.QuerySelect(strSql, parameters.ToArray());
        }




        /// <summary>
        /// Adds the byte length of every file in the folder and then recurses into each subfolder.
        /// For example, 100 bytes here plus 50 bytes in a child folder totals 150. An unreadable
        /// folder throws, and GetMigrationDataInformation turns that into false.
        /// </summary>
        private static long GetDirSize(DirectoryInfo dirInfo)
        {
            long dirSize = 0;

            // ディレクトリ内のファイルサイズの合計値を求める
            foreach (FileInfo fileInfo in dirInfo.GetFiles())
            {
                // FileInfo.Length is the file's own size, not the disk space it occupies.
                dirSize += fileInfo.Length;
            }
            // ディレクトリ内のフォルダを再帰処理（フォルダ内のファイルサイズの合計値を再帰処理）
            foreach (DirectoryInfo subInfo in dirInfo.GetDirectories())
            {
                // The recursion depth equals the folder nesting depth.
                dirSize += GetDirSize(subInfo);
            }

            // An empty tree gives 0.
            return dirSize;
        }


        //展開したディレクトリ選択チェック
        private bool ConfirmFilesAndDirectoriesExistence(string topDirectory)
        {
            // The sub-paths are fixed relative to topDirectory. A null topDirectory makes
            // Path.Combine throw, and the callers catch that.
            var indexPath = Path.Combine(topDirectory, "appdata\\index");

            var indexFilePath = Path.Combine(indexPath, "index.sqlite3");
            var currentFilePath = Path.Combine(indexPath, "current.sqlite3");
            var temporaryFilePath = Path.Combine(indexPath, "temporary.sqlite3");

            var xmlPath = Path.Combine(topDirectory, "appdata\\setting\\setting.xml");

            // All four files must exist: the three SQLite files under appdata\index and the
            // settings XML. Evaluation stops at the first missing one.
            if (
                (File.Exists(indexFilePath) == false) ||
                (File.Exists(currentFilePath) == false) ||
                (File.Exists(temporaryFilePath) == false) ||
                (File.Exists(xmlPath) == false))
            {
                // Returns false for any missing file. Folders are not checked separately, because
                // a missing folder also means its files are missing.
                return false;
            }

            return true;
        }





    }
}
