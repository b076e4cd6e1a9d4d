/*
 * Inspects an older installation of the reporting tool chosen by the user and copies its appdata
 * folder into a local installation. FileCheck checks the selected executable's name and the
 * version of a related file. GetMigrationDataInformation fills the display properties from that
 * installation: version, registered company name, latest index write time and total size.
 * RunMigration copies the data, then rescans the copy with a fresh instance and compares its byte
 * total with the value gathered earlier. Both GetMigrationDataInformation and RunMigration require
 * the four files tested by ConfirmFilesAndDirectoriesExistence, and the two search methods run
 * fixed queries from Migration2108FormSql.
 */
using RensaRix.Define;
using RensaRix.Model.Ver2108.Sql;
using RensaRix.Properties;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using BrisaTra;

namespace RensaRix.Model.Ver2108 {
    /// <summary>
    /// 移行処理画面モデルクラス
    /// </summary>
    public class Migration2108FormModel : BaseModel {
        /// <summary>エラーなし</summary>
        public const int NoError = 1;
        /// <summary>一般エラー</summary>
        public const int GeneralError = 999;
        /// <summary>ファイルなし</summary>
        public const int NoFileExists = 11;
        /// <summary>ファイル名エラー</summary>
        public const int FileNameError = 12;
        /// <summary>ファイルバージョンエラー</summary>
        public const int FileVersionError = 13;
        /// <summary>移行成功</summary>
        public const int MigrationSuccess = 20;
        /// <summary>移行エラー(必要ファイル不足)</summary>
        public const int MigrationErrorRequiredFileDeficiency = 21;
        /// <summary>移行エラー(作成済ローカルフォルダ削除)</summary>
        public const int MigrationErrorCreatedLocalFolderDeletion = 22;
        /// <summary>移行エラー(ファイルとフォルダ構成)</summary>
        public const int MigrationErrorFileAndDirectoryStructure = 23;
        /// <summary>移行エラー(ファイルサイズ)</summary>
        public const int MigrationErrorFileSize = 24;
        /// <summary>移行エラー(予期せぬエラー)</summary>
        public const int MigrationErrorUnexpected = 25;
        /// <summary>移行エラー(index)</summary>
        public const int MigrationErrorIndex = 26;
        /// <summary>移行エラー(会社)</summary>
        public const int MigrationErrorCompany = 27;

        /// <summary>プロパティ設定</summary>
        public HashMap Map { get; set; }
        /// <summary>ファイルバージョン</summary>
        public string FileVersion { get; set; }
        /// <summary>自社名称</summary>
        public string RegisteredCompanyName { get; set; }
        /// <summary>最新更新日時</summary>
        public string LatestDateTime { get; set; }
        /// <summary>総ファイルサイズ</summary>
        public string TotalFileSize { get; set; }
        /// <summary>総ファイルサイズ
        /// 数字をバイトで扱う。
        /// </summary>
        public long TotalFileSizeByte { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Migration2108FormModel() {
            // Map is created here so it is never null on a new instance.
            this.Map = new HashMap();
        }

        /// <summary>
        /// ファイル検査
        /// </summary>
        /// <param name="filePath">Ver移行7の就労実績報告作成ツールのファイルパス</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="relationalFilePath">検査ファイルへの相対的なパス</param>
        /// <param name="fileVersions">検査ファイルバージョン</param>
        /// <returns></returns>
        public int FileCheck(string filePath, string fileName, string relationalFilePath, string[] fileVersions) {
            //ファイルの存在チェック
            if (!File.Exists(filePath)) {
                // Checked first, so a missing file is reported as NoFileExists before its name or
                // version are looked at.
                return NoFileExists;
            }

            //ファイル名チェック
            if (string.Compare(Path.GetFileName(filePath), fileName, StringComparison.Ordinal) != 0) {
                // The name must match fileName exactly under ordinal comparison, so a name that
                // differs only in letter case returns FileNameError.
                return FileNameError;
            }

            //ファイルの存在チェック
            string fileVersionCheckPath = Path.Combine(Path.GetDirectoryName(filePath), relationalFilePath);

            // Any exception in the version lookup ends as GeneralError. Examples are a missing
            // file at fileVersionCheckPath, or a file without version data, whose null FileVersion
            // makes Contains throw.
            try {
                //f45.exeのファイルバージョン番号チェック
                bool flg = false;
                foreach (string fileVersionUse in fileVersions) {
                    var fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(fileVersionCheckPath);
                    // FileVersion is stored before the comparison, so it holds the file's actual
                    // version even when FileVersionError is returned, and the caller can display
                    // the rejected version.
                    this.FileVersion = fileVersionInfo.FileVersion; //対象ファイルのバージョン番号
                    if (fileVersionInfo.FileVersion.Contains(fileVersionUse)) {
                        flg = true;
                        break;
                    }
                }
                if (!flg) {
                    return FileVersionError;
                }
            } catch (Exception e) {
                Console.WriteLine(e);
                return GeneralError;
            }

            return NoError;
        }

        /// <summary>
        /// 移行するデータの情報を検索
        /// </summary>
        /// <param name="filePath">Ver移行7の就労実績報告作成ツールのファイルパス</param>
        /// <param name="f45RelationalPath">f45ファイルへの相対的なパス</param>
        /// <param name="isCheckF45">f45の存在チェックをするか否か</param>
        /// <param name="settingXmlRelationalPath">設定xmlへの相対的なパス</param>
        /// <param name="indexDirRelationalPath">index用ディレクトリへの相対的なパス</param>
        /// <returns>処理可否</returns>
        public bool GetMigrationDataInformation(string filePath, string f45RelationalPath, bool isCheckF45, string settingXmlRelationalPath, string indexDirRelationalPath) {
            // Every failure inside, including a missing required file, becomes a false return
            // after the display properties are reset to empty values.
            try {
                string oldTopDirectory = Path.GetDirectoryName(filePath);

                //ファイルバージョン取得
                if (isCheckF45) {
                    // When isCheckF45 is false, FileVersion is left as it was; RunMigration passes
                    // false so its rescan never reads the f45 file.
                    var fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(oldTopDirectory, f45RelationalPath));
                    this.FileVersion = fileVersionInfo.FileVersion;
                }

                //構成の検証
                if (!this.ConfirmFilesAndDirectoriesExistence(oldTopDirectory)) {
                    // Thrown rather than returned so the catch below clears the properties the
                    // same way as for any other failure.
                    throw new Exception("ファイルとフォルダ―の存在チェックでエラーが発生しました。");
                }

                // 設定ファイルから自社名を取得
                string registeredCompanyKyosaiKeiyakuName = ApplicationSettingOperation.ReadXmlFile(Path.Combine(oldTopDirectory, settingXmlRelationalPath)).RegisteredCompanyKyosaiKeiyakuName;
                this.RegisteredCompanyName = registeredCompanyKyosaiKeiyakuName;

                //index配下ファイルから、DB最新更新日時を取得。
                var di = new DirectoryInfo(Path.Combine(oldTopDirectory, indexDirRelationalPath));
                // Only files directly in the index folder are scanned, not its subfolders.
                FileInfo[] files = di.GetFiles("*.*");

                // Starts at DateTime's minimum value so the first file's write time always
                // replaces it; the loop keeps the latest one.
                DateTime LastWriteDate = new DateTime();
                foreach (FileInfo file in files) {
                    var dtLastWrite = System.IO.File.GetLastWriteTime(file.FullName);
                    if (LastWriteDate.CompareTo(dtLastWrite) < 0) {
                        LastWriteDate = dtLastWrite;
                    }
                }

                //最終更新日時の取得
                var latestDateTime = LastWriteDate.ToShortDateString() + " " + LastWriteDate.ToLongTimeString();
                // Built with the current culture's short date and long time patterns, so the text
                // depends on the machine's regional settings.
                this.LatestDateTime = latestDateTime;

                //総ファイルサイズの取得
                var di2 = new DirectoryInfo(Path.Combine(oldTopDirectory, "appdata"));
                // Recursive byte total of the whole appdata folder, kept as a number so
                // RunMigration's caller can pass it back for comparison after copying.
                this.TotalFileSizeByte = GetDirSize(di2);
                // Integer division truncates, so 1,536 bytes gives 1 and 1,023 bytes gives 0.
                var totalFileSize = this.TotalFileSizeByte / 1024; // KB単位。
                // The "#,0" format adds group separators, so 2,048,000 bytes becomes "2,000"
                // followed by the unit label.
                this.TotalFileSize = totalFileSize.ToString("#,0") + "（キロバイト）";

                return true;
            } catch (Exception e) {
                //初期値に戻す
                this.FileVersion = "";
                this.RegisteredCompanyName = "";
                this.LatestDateTime = "";
                this.TotalFileSize = "";
                this.TotalFileSizeByte = 0;
                Console.WriteLine(e);
                return false;
            }
        }

        /// <summary>
        /// 移行処理を実行
        /// </summary>
        /// <param name="filePath">Ver移行7の就労実績報告作成ツールのファイルパス</param>
        /// <param name="destinationDirectory">コピー先のフォルダ</param>
        /// <param name="localTopDirectory">ローカルでv2移行本番稼働させるフォルダ</param>
        /// <param name="totalFileSizeByte">総ファイルサイズ(取込・作成確認時と移行時で値が結果異なった場合の情報を欠損しないようにする為)</param>
        public int RunMigration(string filePath, string destinationDirectory, string localTopDirectory, long totalFileSizeByte) {
            // Each failure maps to its own return code, and an exception anywhere below, including
            // during the copy, yields MigrationErrorUnexpected.
            try {
                // 移行対象の最上位のパス
                string oldTopDirectory = Path.GetDirectoryName(filePath);
                // ディレクトリをコピーする（appdata）
                string originalAppDataDirectory = Path.Combine(oldTopDirectory, "appdata");

                // 構成の検証
                if (!this.ConfirmFilesAndDirectoriesExistence(oldTopDirectory)) {
                    // Checked before anything is deleted, so an incomplete source leaves the
                    // destination untouched.
                    return MigrationErrorRequiredFileDeficiency;
                }

                // 移行先のフォルダを削除
                if (!BrisaTra.Util.DeleteDirectory(destinationDirectory)) {
                    // Removing the destination first means files from an earlier run do not remain
                    // alongside the new copy; a false result stops before copying.
                    return MigrationErrorCreatedLocalFolderDeletion;
                }

                // ディレクトリのコピー。
                FileSystem.CopyDirectory(originalAppDataDirectory, destinationDirectory, UIOption.AllDialogs, UICancelOption.DoNothing);

                // 移行処理実行後の新アプリケーションの検証
                int result = MigrationSuccess;
                // The rescan uses only the directory of this path, so it examines
                // localTopDirectory\appdata and the executable need not exist. The check therefore
                // verifies the copy only when destinationDirectory is that folder.
                string newExecutablePath = Path.Combine(localTopDirectory, "就労実績報告作成ツール.exe");
                // A separate instance is used so this model's display properties, which still
                // describe the source, are not overwritten.
                Migration2108FormModel executionCheck = new Migration2108FormModel();
                // Passing false skips the f45 version read, while the same four required files and
                // the appdata size are checked at the new location.
                bool check = executionCheck.GetMigrationDataInformation(newExecutablePath, "app\\system\\f45.exe", false, "appdata\\setting\\setting.xml", "appdata\\index");
                if (!check) {
                    NLogger.Error("構成確認エラー");
                    result = MigrationErrorFileAndDirectoryStructure;
                } else if (totalFileSizeByte != executionCheck.TotalFileSizeByte) {
                    // Reached only when the structure check passed, so a structure error takes
                    // precedence. The comparison uses the caller's value from the earlier scan, so
                    // files that changed in the source after that scan also count as a mismatch.
                    NLogger.Error("ファイルサイズエラー");
                    result = MigrationErrorFileSize;
                }

                return result;
            } catch (Exception e) {
                Console.WriteLine(e);
                NLogger.Error("移行処理エラー");
                NLogger.Error(e);
                return MigrationErrorUnexpected;
            }
        }


        /// <summary>
        /// 出力ファイルパス情報取得
        /// </summary>
        /// <param name="dbControl">参照DB</param>
        /// <returns></returns>
        public DataTable SearchCompanyFile(DbControl dbControl) {

            // 選択検索SQL文取得
            string sql = Migration2108FormSql.SearchTrCompanyFile();

            // バインド変数リスト作成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // SQL実行
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        /// <summary>
        /// Same pattern as SearchCompanyFile: the query has no placeholders, so an empty parameter
        /// array is passed and every row of tr_construction_file comes back as folder_name and
        /// file_name.
        /// </summary>
        public DataTable SearchConstructionFile(DbControl dbControl) {
            // 選択検索SQL文取得
            string sql = Migration2108FormSql.SearchTrConstructionFile();

            // バインド変数リスト作成
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // SQL実行
            return dbControl.QuerySelect(sql, paramList.ToArray());

        }

        /// <summary>
        /// ディレクトリ内のファイルとディレクトリの総サイズを返すメソッド
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <returns></returns>
        private static long GetDirSize(DirectoryInfo dirInfo) {
            // Sums the file lengths in this folder, then recurses into each subfolder. An empty
            // tree gives 0, and an exception from an unreadable subfolder propagates, which
            // GetMigrationDataInformation turns into false.
            long size = 0;
            // フォルダ内のファイル数分ループ
            foreach (FileInfo fileInfo in dirInfo.GetFiles()) {
                // 再帰はせずに、ファイルのサイズだけ加算していく
                size += fileInfo.Length;
            }
            // 再帰が必要なので、フォルダの数分ループ
            foreach (DirectoryInfo d in dirInfo.GetDirectories()) {
                // 再帰的に呼び出し、帰ってきた戻り値を加算していく
                size += GetDirSize(d);
            }

            return size;
        }

        /// <summary>
        /// 移行実行可否を判定する。
        /// </summary>
        /// <param name="topDirectory">移行対象の最上位のパス</param>
        /// <returns>移行実行可否(ファイルとフォルダーが揃っていればtrue、１つでも欠けていればfalse)</returns>
        private bool ConfirmFilesAndDirectoriesExistence(string topDirectory) {

            // ファイルの存在チェック
            string index = Path.Combine(topDirectory, "appdata\\index");
            // Only these four files are tested; the folders are covered by the files' paths, and
            // file contents are not examined.
            string indexFile = Path.Combine(index, "index.sqlite3");
            string currentFile = Path.Combine(index, "current.sqlite3");
            string temporaryFile = Path.Combine(index, "temporary.sqlite3");
            string settingXml = Path.Combine(topDirectory, "appdata\\setting\\setting.xml");
            if (!File.Exists(indexFile) || !File.Exists(currentFile) || !File.Exists(temporaryFile) || !File.Exists(settingXml)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Class-level logger used by RunMigration to record check failures and unexpected
        /// exceptions.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
    }
}
