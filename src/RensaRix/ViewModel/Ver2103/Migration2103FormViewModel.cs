/*
 * Drives a form that takes data from the folder of a selected program file.
 * EventConfirmMigrationData checks the file and reads summary values, EventRunMigration copies the
 * data, and EventRunDeleteOldFiles removes that folder, each on its own background thread. Results
 * reach the form only as the public integer codes passed to EventDelegation, with details left in
 * InformationValue01–04. When the source version contains "2201", migration also rebuilds the
 * index, company and construction databases, each through a new temporary database and then a new
 * final one. All steps share the static CurrentCondition state and the single
 * Migration2103FormModel instance.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Model;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2103;
using RensaRix.Model.Ver2103.Sql;
using RensaRix.Define;
using RensaRix.Common;
using NLog;
using BrisaTra;
using SqliteController;
using IWshRuntimeLibrary;
using File = System.IO.File;

namespace RensaRix.ViewModel.Ver2103
{
    public class Migration2103FormViewModel : BaseViewModel
    {
        #region public property
        /// <summary>
        /// Codes passed to EventDelegation for the form. EventNoError also serves as the success
        /// value that ConfirmMigrationData compares against the FileCheck result.
        /// </summary>
        public const int EventNoError = 1;
        public const int EventNoFileExists = 12;
        public const int EventFileNameError = 13;
        public const int EventFileVersionError = 14;
        public const int EventFileAndFolderStructureError = 15;
        public const int EventShowProgressBarOnLoading = 101;
        public const int EventShowProgressBarOnMigrating = 102;
        public const int EventShowProgressBarOnDeletingFiles = 103;
        /// <summary>
        /// Final outcome codes. MigrateData raises MigrationSuccess or MigrationFailure, and
        /// DeleteFiles raises DeletionFailure or MigrationAndDeletionEnd.
        /// </summary>
        public const int MigrationSuccess = 80;
        public const int MigrationFailure = 90;
        public const int DeletionFailure = 91;
        public const int MigrationAndDeletionEnd = 99;

        /// <summary>
        /// Filled by ConfirmMigrationData on the worker thread before it raises its event; the form
        /// reads them after that event.
        /// </summary>
        public string InformationValue01;
        public string InformationValue02;
        public string InformationValue03;
        public string InformationValue04;

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        #endregion

        #region private valiable
        // 移行処理の戻り値
        private const int MigrationEventEnd = 20;
        /// <summary>
        /// Codes returned by the three rebuild steps when they catch an exception.
        /// MigrationEventEnd (20) means a step finished. A failing code is sent to the form as text
        /// with MigrationFailure, so for example "27" means the company step failed.
        /// </summary>
        private const int MigrationErrIndex = 26;
        private const int MigrationErrCompany = 27;
        private const int MigrationErrConstruction = 28;

        // ファイルチェックの戻り値
        private const int FileCheckFileNotExist = 11;
        /// <summary>
        /// FileCheck results mapped in ConfirmMigrationData. Any other value besides 1 falls to the
        /// default branch and is reported as EventNoFileExists.
        /// </summary>
        private const int FileCheckFileNameNotMatch = 12;
        private const int FileCheckFileVersionNotMatch = 13;

        /// <summary>
        /// Holds the most recently started worker thread; each Event* method replaces it with a new
        /// one.
        /// </summary>
        private Thread _confirmThread;
        
        // Modelインスタンス生成
        private Migration2103FormModel _model;

        // Viewのメソッドをコールする際にHashMapに処理結果メソッドを設定・取得する
        public HashMap Map { get; set; }

        /// <summary>
        /// フォーム取得（コントローラから）
        /// </summary>
        public Form Form { private get; set; }

        #endregion

        #region function

        #region internal function

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Migration2103FormViewModel()
        {
            Map = new HashMap();
            _model = new Migration2103FormModel();
        }

        #endregion

        #region public function

        /// <summary>
        /// 移行データ確認をバックグラウンドで実行
        /// </summary>
        /// <param name="filePath"></param>
        public void EventConfirmMigrationData(string filePath)
        {
            // The check runs on a background thread so the calling form thread returns at once.
            // IsBackground means this thread does not keep the process alive when the application
            // exits. EventDelegation is then called from this worker thread.
            _confirmThread = new Thread(() => ConfirmMigrationData(filePath))
            {
                IsBackground = true
            };

            _confirmThread.Start();
        }

        /// <summary>
        /// データ移行をバックグラウンドで実行
        /// </summary>
        /// <param name="filePath"></param>
        public void EventRunMigration(string filePath)
        {
            _confirmThread = new Thread(() => MigrateData(filePath))
            {
                IsBackground = true
            };

            _confirmThread.Start();
        }

        /// <summary>
        /// 旧ファイル削除をバックグラウンドで実行
        /// </summary>
        /// <param name="filePath"></param>
        public void EventRunDeleteOldFiles(string filePath)
        {
            _confirmThread = new Thread(() => DeleteFiles(filePath))
            {
                IsBackground = true
            };

            _confirmThread.Start();
        }

        /// <summary>
        /// ショートカットのファイルパスを取得する。
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public string GetFilePathWithFileDrop(DragEventArgs e)
        {
            // Only the first dropped path is used; any other dropped items are ignored.
            string fileName = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
            string extension = Path.GetExtension(fileName);

            // This is an exact, case-sensitive comparison, so only a lowercase ".lnk" extension is
            // resolved to its target.
            if (".lnk" == extension)
            {
                // CreateShortcut on an existing .lnk path loads that shortcut, and TargetPath
                // returns the path it points to.
                var shell = new WshShell();

                // ショートカットのファイルパスを取得する
                return ((IWshShortcut)shell.CreateShortcut(fileName)).TargetPath.ToString();
            }

            // A path that is not a shortcut is returned unchanged.
            return fileName;
        }

        #endregion

        #endregion

        #region private function
        /// <summary>
        /// 移行データ確認処理
        /// </summary>
        /// <param name="filePath"></param>
        private void ConfirmMigrationData(string filePath)
        {
            // このアプリケーションのバージョンを取得
            var nowVersion = new[] { "2201", "" };
            var productVersion = ApplicationCommon.GetProductVersion();

            if (!string.IsNullOrEmpty(productVersion))
            {
                var productVersionArray = productVersion.Split('.');
                nowVersion[1] = productVersionArray[0];
            }

            // The model checks the selected path against a fixed executable name, the relative
            // path app\system\f45.exe and nowVersion, and returns EventNoError (1) or one of the
            // FileCheck codes.
            var searchResult = _model.FileCheck(filePath, "就労実績報告作成ツール.exe",
                "app\\system\\f45.exe", nowVersion);

            // 対象ファイルの存在確認
            if (searchResult != EventNoError)
            {
                switch (searchResult)
                {
                    case FileCheckFileNotExist:
                        EventDelegation(EventNoFileExists);
                        break;
                    case FileCheckFileNameNotMatch:
                        EventDelegation(EventFileNameError);
                        break;
                    case FileCheckFileVersionNotMatch:
                        // On a version mismatch the model's FileVersion is copied before the event
                        // is raised, so the form can show the version that was found.
                        InformationValue01 = _model.FileVersion;
                        EventDelegation(EventFileVersionError);
                        break;
                    default:
                        EventDelegation(EventNoFileExists);
                        break;
                }

                // After any failed check, the method returns without reading migration data.
                return;
            }

            // Shows the loading progress bar, then pauses this worker thread for 500 ms before the
            // model read begins.
            EventDelegation(EventShowProgressBarOnLoading);
            Thread.Sleep(500);

            // 移行データ情報取得
            var isGetData = _model.GetMigrationDataInformation(filePath, "app\\system\\f45.exe", true
                , "appdata\\setting\\setting.xml", "appdata\\index");

            // All four values are copied whether or not the read succeeded, so after a structure
            // error the form still gets whatever the model currently holds.
            InformationValue01 = _model.FileVersion;
            InformationValue02 = _model.RegisteredCompanyName;
            InformationValue03 = _model.LatestDateTime;
            InformationValue04 = _model.TotalFileSize;

            if (isGetData)
            {
                EventDelegation(EventNoError);
            }
            else
            {
                EventDelegation(EventFileAndFolderStructureError);
            }
        }

        /// <summary>
        /// データ移行処理
        /// </summary>
        /// <param name="filePath"></param>
        private void MigrateData(string filePath)
        {
            EventDelegation(EventShowProgressBarOnMigrating);
            Thread.Sleep(500);

            // ファイルサイズ取得
            var isGetData = _model.GetMigrationDataInformation(filePath, "app\\system\\f45.exe", true
                , "appdata\\setting\\setting.xml", "appdata\\index");
            // TotalFileSizeByte is read after GetMigrationDataInformation has run on this path,
            // and is then passed to RunMigration.
            var totalFileSizeByte = _model.TotalFileSizeByte;

            // A failed read is reported as MigrationFailure with no detail code, and RunMigration
            // is never called.
            if (!isGetData)
            {
                EventDelegation(MigrationFailure);
                return;
            }

            // Copies the data from the selected path into the application's data and top
            // directories and returns MigrationEventEnd when it finishes.
            var confirmResult = _model.RunMigration(filePath, CurrentCondition.AppDataDirectory, CurrentCondition.LocalTopDirectory, totalFileSizeByte);

            // This is a substring test on the source version string; only matching sources get the
            // three database rebuilds below.
            if (_model.FileVersion.Contains("2201"))
            {
                // The steps are chained so that each runs only while the previous one returned
                // MigrationEventEnd, and the first failing code is kept. For example, if
                // MigrationIndex returns 26, the company and construction steps are skipped and
                // "26" is reported.
                if(confirmResult == MigrationEventEnd) confirmResult = this.MigrationIndex();
                if(confirmResult == MigrationEventEnd) confirmResult = this.MigrationCompany();
                if(confirmResult == MigrationEventEnd) confirmResult = this.MigrationConstruction();
            }

            if (confirmResult == MigrationEventEnd)
            {
                EventDelegation(MigrationSuccess);
            }
            else
            {
                // Also reached when RunMigration itself did not return MigrationEventEnd, whether
                // or not the version matched.
                EventDelegation(MigrationFailure, confirmResult.ToString());
            }
        }

        /// <summary>
        /// Index移行
        /// </summary>
        private int MigrationIndex()
        {
            try
            {
                // Stays MigrationEventEnd unless the catch below replaces it with
                // MigrationErrIndex.
                var iResult = MigrationEventEnd;

                var initializeModel = new InitializeDatabaseModel();

                // テンポラリ用DB生成： パスワード空
                CurrentCondition.TemporaryDbPassword = "";
                // With an empty temporary password set, the old temporary DB file is deleted and
                // the temporary index schema is created in its place.
                Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                var sqlCommandList = Migration2103FormSql.GetSqlCreateTableForIndexTemp();
                initializeModel.InitializeDatabase(sqlCommandList, CurrentCondition.TemporaryDbFilePath
                    , CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);

                // テンポラリ用DBにデータ挿入
                InsertIndexTemp();

                // 本体格納用DB生成
                CurrentCondition.CurrentDbControl.CloseDb("");
                // After the current connection is closed, the old index DB file is deleted and
                // recreated with the index schema and IndexDbPassword.
                Util.DeleteFile(CurrentCondition.IndexDbFilePath);
                sqlCommandList = InitializeDatabaseSql.GetSqlCreateTableForIndex();
                initializeModel.InitializeDatabase(sqlCommandList, CurrentCondition.IndexDbFilePath
                    , CurrentCondition.IndexDbPassword, true, DbControl.CreateDbModeEnum.Normal);

                // Fills the newly created index DB; InsertIndex reattaches the current DB before
                // inserting.
                InsertIndex();

                return iResult;
            }
            catch (Exception e)
            {
                // Any exception in this step is logged and turned into MigrationErrIndex, so
                // MigrateData receives a code instead of an exception.
                Console.WriteLine(e);
                NLogger.Error("Index移行処理エラー");
                NLogger.Error(e);

                return MigrationErrIndex;
            }
        }

        /// <summary>
        /// 支店移行
        /// </summary>
        private int MigrationCompany()
        {
            try
            {
                var iResult = MigrationEventEnd;
                var initializeModel = new InitializeDatabaseModel();
                var companyFormViewModel = new CompanyFormViewModel();

                // 本体格納用DB生成（companies）
                AttachDb();
                // The default company DB is created with an empty password in
                // FourceToCreateAndNoBackup mode before the per-company loop.
                CurrentCondition.DefaultCompanyDbPassword = "";
                var sqlCommandList = InitializeDatabaseSql.GetSqlCreateTableForCompany();
                initializeModel.InitializeDatabase(sqlCommandList, CurrentCondition.DefaultCompanyDbFilePath
                    , CurrentCondition.DefaultCompanyDbPassword, false
                    , DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);

                // CompanyフォルダからDB取得
                foreach (DataRow dr in _model.SearchCompanyFile(CurrentCondition.CurrentDbControl).Rows)
                {
                    // The rows come from a DataTable already read into memory, so closing the
                    // current DB here does not affect the loop. Each iteration starts from a
                    // closed connection.
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // テンポラリ支店DB
                    CurrentCondition.TemporaryDbPassword = "";
                    // Each company gets a fresh temporary DB with an empty password, so no data
                    // from the previous row is carried over.
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);

                    var createSql = Migration2103FormSql.GetSqlCreateTableForCompanyTemp();
                    initializeModel.InitializeDatabase(createSql, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword
                        , false, DbControl.CreateDbModeEnum.Normal);

                    // The company code and branch from the row are stored in CurrentCondition as
                    // the main, registered and reporting company. They must be set before
                    // InsertCompanyTemp and the CompanyDbFilePath reads below, which use whatever
                    // CurrentCondition holds at that point.
                    CurrentCondition.SetConstructionMainInformation(dr["kyosai_keiyaku_code"].ToString(), dr["branch_code"].ToString(), "", "", "", "", "", "", "", "", "", "", "", "");
                    CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode = dr["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.RegisteredCompanyBranchCode = dr["branch_code"].ToString();
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = dr["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = dr["branch_code"].ToString();

                    InsertCompanyTemp();    // テンポラリ用DBにデータ挿入

                    // 支店DB本体
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // The company's own DB file is deleted and recreated with the company schema
                    // and CompanyDbPassword, then filled by InsertCompany.
                    Util.DeleteFile(CurrentCondition.CompanyDbFilePath);
                    sqlCommandList = InitializeDatabaseSql.GetSqlCreateTableForCompany();
                    initializeModel.InitializeDatabase(sqlCommandList, CurrentCondition.CompanyDbFilePath
                        , CurrentCondition.CompanyDbPassword, false, DbControl.CreateDbModeEnum.Normal);

                    // DBにデータ挿入
                    InsertCompany();

                    // The row's folder_name is joined to CompaniesDirectoryPath. DeleteFile then
                    // removes every file in that folder tree except .sqlite3 files.
                    var oldDirPath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, dr["folder_name"].ToString());
                    DeleteFile(oldDirPath);
                }

                // If SearchCompanyFile returns no rows, only the default company DB is created and
                // MigrationEventEnd is still returned.
                return iResult;
            }
            catch (Exception e)
            {
                // Any exception, including one partway through the loop, is logged and returned as
                // MigrationErrCompany; rows already processed stay migrated.
                Console.WriteLine(e);
                NLogger.Error("Company移行処理エラー");
                NLogger.Error(e);

                return MigrationErrCompany;
            }
        }

        /// <summary>
        /// 工事移行
        /// </summary>
        private int MigrationConstruction()
        {
            try
            {
                var iResult = MigrationEventEnd;
                var initializeModel = new InitializeDatabaseModel();

                // 本体格納用DB生成（constructions）
                AttachDb();
                // The default construction DB is created with an empty password and the
                // working-history schema in FourceToCreateAndNoBackup mode.
                CurrentCondition.DefaultConstructionDbPassword = "";
                var sqlCommandList = InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();
                initializeModel.InitializeDatabase(sqlCommandList, CurrentCondition.DefaultConstructionDbFilePath
                    , CurrentCondition.DefaultConstructionDbPassword, false, DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);

                // constructionフォルダからDB取得
                foreach (DataRow dr in _model.SearchConstructionFile(CurrentCondition.CurrentDbControl).Rows)
                {
                    // As in the company step, the rows are already in memory, so closing the DB on
                    // each iteration does not affect the loop.
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // テンポラリ工事DB
                    CurrentCondition.TemporaryDbPassword = "";
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    var createSql_temp = Migration2103FormSql.GetSqlCreateTableForConstructionTemp();
                    initializeModel.InitializeDatabase(createSql_temp, CurrentCondition.TemporaryDbFilePath
                        , CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);

                    // The contractor company, branch and construction code come from the row. The
                    // reporting company is taken separately from the reporter columns, unlike the
                    // company step, where both come from the same columns.
                    CurrentCondition.SetConstructionMainInformation(dr["contractor_kyosai_keiyaku_code"].ToString(), dr["contractor_branch_code"].ToString(), dr["construction_code"].ToString(), "", "", "", "", "", "", "", "", "", "", "");
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = dr["reporter_kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = dr["reporter_branch_code"].ToString();

                    InsertConstructionTemp();   // テンポラリ用DBにデータ挿入

                    // 工事DB本体
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // Deletes and recreates this construction's DB with the working-history schema
                    // before InsertConstruction fills it.
                    Util.DeleteFile(CurrentCondition.ConstructionDbFilePath);
                    sqlCommandList = InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();
                    initializeModel.InitializeDatabase(sqlCommandList, CurrentCondition.ConstructionDbFilePath
                        , CurrentCondition.ConstructionDbPassword, false, DbControl.CreateDbModeEnum.Normal);

                    // DBにデータ挿入
                    InsertConstruction();

                    // Non-.sqlite3 files under the row's folder in ConstructionsDirectoryPath are
                    // removed once its data has been inserted.
                    var oldDirPath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, dr["folder_name"].ToString());
                    DeleteFile(oldDirPath);
                }

                return iResult;
            }
            catch (Exception e)
            {
                // Any exception is logged and returned as MigrationErrConstruction.
                Console.WriteLine(e);
                NLogger.Error("Construction移行処理エラー");
                NLogger.Error(e);

                return MigrationErrConstruction;
            }
        }

        /// <summary>
        /// file削除
        /// </summary>
        /// <param name="filePath"></param>
        private void DeleteFiles(string filePath)
        {
            EventDelegation(EventShowProgressBarOnDeletingFiles);
            Thread.Sleep(500);

            try
            {
                // Deletes the whole folder that contains the selected file; for example,
                // C:\old\app.exe removes C:\old. A false result and an exception both give
                // DeletionFailure.
                if (!Util.DeleteDirectory(Path.GetDirectoryName(filePath)))
                {
                    EventDelegation(DeletionFailure);
                    return;
                }
            }
            catch (Exception)
            {
                EventDelegation(DeletionFailure);
                return;
            }

            // Reached only after the directory was deleted without error.
            EventDelegation(MigrationAndDeletionEnd);
        }

        /// <summary>
        /// アタッチ処理
        /// </summary>
        private void AttachDb()
        {
            // Replaces CurrentDbControl with the result of AttachDbControl for CurrentDbFilePath
            // and its password, then opens it. Each Insert* method calls this first, because the
            // migration steps close CurrentDbControl before recreating files.
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);
            CurrentCondition.CurrentDbControl.OpenDb("");
        }

        /// <summary>
        /// データベースにテンポラリ用のデータを挿入
        /// </summary> 
        private void InsertIndexTemp()
        {
            AttachDb();

            // Runs the six temporary-table inserts in a fixed order on the freshly attached
            // connection.
            _model.InsertCompanyFileTemp(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionFileTemp(CurrentCondition.CurrentDbControl);
            _model.InsertActionHistoryTemp(CurrentCondition.CurrentDbControl);
            _model.InsertCompanyTemp(CurrentCondition.CurrentDbControl);
            _model.InsertSystemSettingTemp(CurrentCondition.CurrentDbControl);
            _model.InsertIoFilesHistoryTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// データベースにデータを挿入
        /// </summary> 
        private void InsertIndex()
        {
            AttachDb();

            // Runs the same six tables as InsertIndexTemp, in the same order, into the final index
            // DB.
            _model.InsertCompanyFile(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionFile(CurrentCondition.CurrentDbControl);
            _model.InsertActionHistory(CurrentCondition.CurrentDbControl);
            _model.InsertCompany(CurrentCondition.CurrentDbControl);
            _model.InsertSystemSetting(CurrentCondition.CurrentDbControl);
            _model.InsertIoFilesHistory(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// データベースにテンポラリ用のデータを挿入
        /// </summary> 
        private void InsertCompanyTemp()
        {
            AttachDb();

            // Runs the construction and worker inserts into the company's temporary DB.
            _model.InsertConstructionTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkerTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// データベースにデータを挿入
        /// </summary> 
        private void InsertCompany()
        {
            AttachDb();

            // Runs the final-DB counterparts of InsertCompanyTemp, in the same order.
            _model.InsertConstruction(CurrentCondition.CurrentDbControl);
            _model.InsertWorker(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// データベースにテンポラリ用のデータを挿入
        /// </summary> 
        private void InsertConstructionTemp()
        {
            AttachDb();

            // Runs the seven construction-related temporary inserts; InsertConstruction repeats
            // them in the same order for the final DB.
            _model.InsertConstructionAndWorkerTemp(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionTreeTemp(CurrentCondition.CurrentDbControl);
            _model.InsertMonthlyTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryMonthlyTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryDifferenceTemp(CurrentCondition.CurrentDbControl);
            _model.InsertCertificateReportTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// データベースにデータを挿入
        /// </summary> 
        private void InsertConstruction()
        {
            AttachDb();

            _model.InsertConstructionAndWorker(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionTree(CurrentCondition.CurrentDbControl);
            _model.InsertMonthly(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryMonthly(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistory(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryDifference(CurrentCondition.CurrentDbControl);
            _model.InsertCertificateReport(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// file削除
        /// </summary>
        /// <param name="path"></param>
        private void DeleteFile(string path)
        {
            // Lists every file under the folder recursively and deletes all except those whose
            // extension equals ".sqlite3". The comparison is ordinal, so ".SQLITE3" files are
            // deleted, and so are files with no extension. Folders themselves are left in place.
            String[] filePaths = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
            for (int i = 0; i < filePaths.Length; ++i)
            {
                string file = filePaths[i];
                String extension = Path.GetExtension(file);
                if ( !extension.Equals(".sqlite3") ) {
                    File.Delete(file);
                }
            }
        }
        #endregion
    }
}
