/*
 * View model behind the form that moves the data of an earlier installation folder into the 2308
 * layout. The work runs on background threads, and progress and results go back through
 * EventDelegation codes. ConfirmMigrationData borrows the folder's index database to check its
 * version and run mode, then fills the InformationValue fields for the confirmation screen.
 * MigrateData copies the folder's files, then upgrades them through the 2207, 2303 and 2308 steps,
 * starting at the step that FileVersion calls for. Each step sends rows through a temporary
 * database into newly created database files, with paths, passwords and the open connection shared
 * through CurrentCondition. Finally, files not listed in the rebuilt index are removed and the
 * settings file is written.
 */
using IWshRuntimeLibrary;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Ver2308;
using RensaRix.Properties;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SqliteController;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2308
{
    /// <summary>
    /// 前に作成したバージョンのデータを2308バージョンに移行する
    /// </summary>
    public class Migration2308FormViewModel : BaseViewModel
    {
        /* ログ */
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        // OK
        public const int EventNoError = 1;
        // Warning
        public const int EventNoFileExists = 12;
        /// <summary>
        /// Warning codes that ConfirmMigrationData passes to EventDelegation after mapping the
        /// model's check results. MigrateData also sends EventFileAndFolderStructureError, as the
        /// text "15", alongside MigrationFailure when the folder structure check fails before
        /// copying.
        /// </summary>
        public const int EventFileNameError = 13;
        public const int EventFileVersionError = 14;
        public const int EventFileAndFolderStructureError = 15;
        // Error
        public const int EventGeneralError = 999;
        // ProgressBar
        public const int EventShowProgressBarOnLoading = 101;
        /// <summary>
        /// Progress codes raised just before long work. 101 is raised while the confirmation data
        /// loads and 102 before the copy. 104, 105 and 106 are raised before the 2207, 2303 and
        /// 2308 schema steps in MigrateData.
        /// </summary>
        public const int EventShowProgressBarOnMigrating = 102;
        public const int EventShowProgressBarOnMigratingTo2201 = 103;
        public const int EventShowProgressBarOnMigratingTo2207 = 104;
        public const int EventShowProgressBarOnMigratingTo2303 = 105;
        public const int EventShowProgressBarOnMigratingTo2308 = 106;
        /*－－－－－－－－－－－－－－－－－－－－*/
        /* データ移行、結果 */
        /*－－－－－－－－－－－－－－－－－－－－*/
        public const int MigrationSuccess = 80;
        /// <summary>
        /// Final outcomes raised by MigrateData. The private-construction variant replaces
        /// MigrationSuccess when _hasPrivateConstructionCode is set. DeletionFailure comes from
        /// DbFilesDelete, MigrationFailure from UpdateSettingXml or the default branch, and
        /// CopyFailure marks any failed RunMigration.
        /// </summary>
        public const int MigrationSuccessWithPrivateConstructionCode = 81;
        public const int MigrationFailure = 90;
        public const int DeletionFailure = 91;
        public const int CopyFailure = 92;
        /*－－－－－－－－－－－－－－－－－－－－*/
        /* 処理結果 */
        /*－－－－－－－－－－－－－－－－－－－－*/
        private const int CompletionSuccess = 20;
        /// <summary>
        /// Codes compared with IndexDbFileCopy, VersionCheck and IndexDbFileReturn results. They
        /// form a separate range from the event codes even where the numbers coincide:
        /// CheckInvalidIndexDbFileName is 12 yet is shown as event 13, and CheckNonExistentFolder
        /// 11 becomes event 12.
        /// </summary>
        private const int CheckSuccess = 1;
        private const int CheckNonExistentFolder = 11;
        private const int CheckInvalidIndexDbFileName = 12;
        private const int CheckUnsupportedVersion = 13;
        /*－－－－－－－－－－－－－－－－－－－－*/
        /* 2207バージョン番号 */
        /*－－－－－－－－－－－－－－－－－－－－*/
        private const string ApplicationVersionIs2207 = "2207";
        /*－－－－－－－－－－－－－－－－－－－－*/
        /* 2303バージョン番号 */
        /*－－－－－－－－－－－－－－－－－－－－*/
        private const string ApplicationVersionIs2303 = "2303";
        /*－－－－－－－－－－－－－－－－－－－－*/
        /* 2308バージョン番号 */
        /*－－－－－－－－－－－－－－－－－－－－*/
        private const string ApplicationVersionIs2308 = "2308";
        /*－－－－－－－－－－－－－－－－－－－－*/
        /* 移行ファイルバージョンメッセージ */
        /*－－－－－－－－－－－－－－－－－－－－*/
        private const string FromApplicationVersionIsOlderThan2207 = "前のバージョンが対象なので、バージョンアップは通常版への移行となります。";
        /// <summary>
        /// Texts for InformationValue05. The 2303 text covers sources whose ApplicationVersion is
        /// 2207, 2303 or 2308. The 2303A text replaces it when IsRunModeCcus also reported true,
        /// and every other version keeps the older-than-2207 text set just before.
        /// </summary>
        private const string FromApplicationVersionIs2303 = "通常版が選択されています。";
        private const string FromApplicationVersionIs2303A = "元請・一次下請作業方式版が選択されています。";
        /*－－－－－－－－－－－－－－－－－－－－*/

        /*－－－－－－－－－－－－－－－－－－－－*/
        /* 画面の表示データ  */
        /*－－－－－－－－－－－－－－－－－－－－*/
        /** 情報欄APPLICATION VERSION */
        public string InformationValue01;
        /** 情報欄REGISTERED CONSTRUCTION COMPANY NAME */
        public string InformationValue02;
        /** 情報欄 LATEST DATE AND TIME */
        public string InformationValue03;
        /** 情報欄 ALL FILE SIZE */
        public string InformationValue04;
        /** 情報欄 REMARKS FOR MIGRATION */
        public string InformationValue05;

        /** データ移行開始日時 */
        public DateTime MigrationStartDateTime;
        /*－－－－－－－－－－－－－－－－－－－－*/

        /* スレッド */
        private Thread _confirmThread;

        /// <summary>
        /// Holds what GetMigrationDataInformation found about the source folder (FileVersion,
        /// sizes, company name) for the later steps to read. It also carries the 2308 inserts,
        /// while the 2207 and 2303 steps use model objects of their own.
        /// </summary>
        private Migration2308FormModel _model;

        /** 専用構築CD付きの工事ファイル有無 */
        private bool _hasPrivateConstructionCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Migration2308FormViewModel()
        {
            // A single model per view model, so ConfirmMigrationData and MigrateData read the same
            // stored folder details when run on the same instance.
            this._model = new Migration2308FormModel();
        }

        /// <summary>
        /// データ移行情報確認画面の表示
        /// </summary>
        /// <param name="filePath"></param>
        public void EventConfirmMigrationData(String filePath)
        {
            // 確認処理
            _confirmThread = new Thread(() => ConfirmMigrationData(filePath));
            // A background thread does not keep the process alive on exit. The outcome is reported
            // only through EventDelegation calls and InformationValue fields set on this worker
            // thread.
            _confirmThread.IsBackground = true;
            _confirmThread.Start();
        }

        /// <summary>
        /// データ移行処理
        /// </summary>
        /// <param name="filePath"></param>
        public void EventRunMigration(String filePath)
        {
            // 移行処理
            _confirmThread = new Thread(() => MigrateData(filePath));
            // Reuses the _confirmThread field, overwriting the reference to any earlier thread
            // without waiting for it, so a check and a migration can overlap if both are started.
            _confirmThread.IsBackground = true;
            _confirmThread.Start();
        }

        /// <summary>
        /// ファイルドロップ時に、ショートカットファイルから参照先ファイルを取得してファイルパスの文字列を返却し、
        /// ショートカットファイルではない場合はそのままファイルパスの文字列を返却する
        /// </summary>
        /// <param name="e"></param>
        public string GetFilePathWithFileDrop(DragEventArgs e)
        {
            // Only the first path of the FileDrop payload is used; any further dropped items are
            // ignored.
            string oFilePath = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
            // Path.GetExtension keeps the leading dot, and the comparison below is case-sensitive,
            // so "a.lnk" is resolved while "a.LNK" is returned unchanged.
            string extension = Path.GetExtension(oFilePath);
            // ショートカットファイルの場合
            if (".lnk".Equals(extension))
            {
                // Windows Script Host shell object, used here only to read the shortcut's target.
                WshShell wsh = new WshShell();
                // CreateShortcut on an existing .lnk path loads that shortcut rather than writing
                // a new one, and TargetPath gives the file or folder it points to.
                return ((IWshShortcut)wsh.CreateShortcut(oFilePath)).TargetPath.ToString();
            }
            else
            {
                return oFilePath;
            }
        }

        /// <summary>
        /// 確認処理
        /// </summary>
        /// <param name="filePath"></param>
        private void ConfirmMigrationData(String filePath)
        {
            // The four accepted source versions handed to VersionCheck. Any other version is
            // expected to come back as CheckUnsupportedVersion, which the switch below shows
            // together with the file's version.
            String[] allowVersion = new String[] { "2201", ApplicationVersionIs2207 , ApplicationVersionIs2303 , ApplicationVersionIs2308 };
            // Relative path handed with the chosen folder to IndexDbFileCopy; it names where the
            // index sits inside that folder.
            String indexDbTempFilePath = Path.Combine("appdata", "index", "index.sqlite3");
            // The index database of the chosen folder is copied over the current index path so
            // that the version can be read through the normal DbControl; IndexDbFileReturn below
            // restores it whenever the copy was made.
            int ret = this._model.IndexDbFileCopy(filePath, "就労実績報告作成ツール.exe", indexDbTempFilePath, CurrentCondition.IndexDbFilePath);
            // Kept apart from ret because ret is overwritten by VersionCheck, while the restore
            // below depends only on whether the copy itself succeeded.
            bool bIndexCopied = (ret == CheckSuccess);
            bool bRunMode = false;
            if (ret == CheckSuccess)
            {
                // Opens the connection on the copied index, so VersionCheck and IsRunModeCcus read
                // the chosen folder's data rather than the current installation's.
                CurrentCondition.CurrentDbControl.OpenDb("");
                ret = this._model.VersionCheck(CurrentCondition.CurrentDbControl, allowVersion);
                // Read now, while the copied index is still in place, and used later to choose the
                // InformationValue05 text.
                bRunMode = IsRunModeCcus(true);
                // Closed before the restore so that IndexDbFileReturn can replace the index file.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            if (bIndexCopied)
            {
                // The restore runs even when VersionCheck failed, so the installation's own index
                // is put back on every path where the copy was made.
                int retReturn = this._model.IndexDbFileReturn(filePath, CurrentCondition.IndexDbFilePath);
                // A restore failure is reported only when the version check passed; otherwise the
                // earlier code wins. For example, if VersionCheck returns 13 and the restore then
                // fails, the user still sees the version error.
                if (ret == CheckSuccess)
                {
                    ret = retReturn;
                }
            }
            if (ret != CheckSuccess)
            {
                // Maps check codes to screen events. Example: IndexDbFileCopy returns 11
                // (CheckNonExistentFolder), the copy flag stays false, no restore runs, and
                // EventNoFileExists is raised.
                switch (ret)
                {
                    case CheckNonExistentFolder:
                        this.EventDelegation(EventNoFileExists);
                        break;
                    case CheckInvalidIndexDbFileName:
                        this.EventDelegation(EventFileNameError);
                        break;
                    case CheckUnsupportedVersion:
                        // The rejected version is put into InformationValue01 before the event
                        // fires, so the handler can show it.
                        this.InformationValue01 = this._model.FileVersion;
                        this.EventDelegation(EventFileVersionError);
                        break;
                    // Any code not listed above, such as a value from IndexDbFileReturn, is
                    // reported as a missing file.
                    default:
                        this.EventDelegation(EventNoFileExists);
                        break;
                }
            }
            else
            {
                // 進捗バー表示
                this.EventDelegation(EventShowProgressBarOnLoading);
                // Pauses the worker for 500 ms after the progress event is raised and before the
                // model reads the folder.
                Thread.Sleep(500);
                // Same four relative paths as in MigrateData; both calls must name the same
                // executable, setting file and index folder for the check and the migration to
                // agree.
                bool retBool = this._model.GetMigrationDataInformation(filePath, Path.Combine("app", "system", "f45.exe"), Path.Combine("appdata", "setting", "setting.xml"), Path.Combine("appdata", "index"));
                // 表示項目
                this.InformationValue01 = this._model.FileVersion;
                this.InformationValue02 = this._model.RegisteredCompanyName;
                this.InformationValue03 = this._model.LatestDateTime;
                this.InformationValue04 = this._model.TotalFileSize;
                this.InformationValue05 = FromApplicationVersionIsOlderThan2207;
                // Exact matches on ApplicationVersion, not substring tests on FileVersion. A
                // source reporting 2201 falls through and keeps the older-than-2207 text.
                if ((ApplicationVersionIs2207.Equals(this._model.ApplicationVersion) || ApplicationVersionIs2303.Equals(this._model.ApplicationVersion)) || ApplicationVersionIs2308.Equals(this._model.ApplicationVersion))
                {
                    this.InformationValue05 = FromApplicationVersionIs2303;
                    // 元請・一次下請作業方式版の場合
                    if (bRunMode) 
                    {
                        this.InformationValue05 = FromApplicationVersionIs2303A;
                    }
                }
                // retBool is the result of GetMigrationDataInformation; a false value still leaves
                // the information fields set above.
                if (retBool)
                {
                    // 確認画面表示
                    this.EventDelegation(EventNoError);
                }
                else
                {
                    // エラーメッセージ表示
                    this.EventDelegation(EventFileAndFolderStructureError);
                }
            }
        }

        /// <summary>
        /// 移行処理
        /// </summary>
        /// <param name="filePath"></param>
        private void MigrateData(String filePath)
        {
            /*========================================*/
            /* データ移行 */
            /*========================================*/
            // 進捗バー表示
            this.EventDelegation(EventShowProgressBarOnMigrating);
            // Pauses 500 ms after raising the progress event before the folder is examined again.
            Thread.Sleep(500);
            // The folder is checked again here rather than relying on the confirmation pass, so
            // the migration works from its own fresh reading.
            bool retBool = this._model.GetMigrationDataInformation(filePath, Path.Combine("app", "system", "f45.exe"), Path.Combine("appdata", "setting", "setting.xml"), Path.Combine("appdata", "index"));
            // Read from the model after GetMigrationDataInformation has run for this folder, then
            // passed unchanged to RunMigration.
            long totalFileSizeByte = this._model.TotalFileSizeByte;

            // On a failed structure check nothing has been copied yet, so the method returns
            // before RunMigration. The event carries MigrationFailure with "15" as its text.
            if (retBool == false)
            {
                EventDelegation(MigrationFailure, EventFileAndFolderStructureError.ToString());
                NLogger.Info("ファイルチェックエラー");
                return;
            }

            // ファイルコピー
            NLogger.Info("ファイルコピー開始");
            // Copies the source into the application data and local top directories. Only
            // CompletionSuccess (20) counts as success; any other code is turned into CopyFailure
            // below.
            int retInt = this._model.RunMigration(filePath, CurrentCondition.AppDataDirectory, CurrentCondition.LocalTopDirectory, totalFileSizeByte);
            // Starts as a fresh object and is replaced only when the copy succeeds. On copy
            // failure the write-back further down is skipped, so this empty object is not used.
            ApplicationSetting applicationSetting = new ApplicationSetting();
            if (retInt == CompletionSuccess)
            {
                NLogger.Info("データ移行開始");
                // The settings are read after the copy and pushed into CurrentCondition, which is
                // then saved, before any schema step uses CurrentCondition's paths and passwords.
                applicationSetting = ReadSettingXml();
                SetCurrentConditionFromXmlFile(applicationSetting);
                CurrentCondition.SaveInstance();
            } 
            else
            {
                NLogger.Info("ファイルコピー失敗");
                // Every non-success code from RunMigration collapses to CopyFailure, which skips
                // all later steps and the settings write-back.
                retInt = CopyFailure;
            }
            // The steps form a chain keyed on substrings of FileVersion. A 2201 source runs the
            // 2207, 2303 and 2308 steps in order, a 2207 source starts at 2303, a 2303 source runs
            // only 2308, and a 2308 source runs none. Each step needs retInt to still be
            // CompletionSuccess.
            if ((retInt == CompletionSuccess) && (this._model.FileVersion.Contains("2201"))) {
                this.EventDelegation(EventShowProgressBarOnMigratingTo2207);
                NLogger.Info("データ移行開始（2201から2207）");
                retInt = MigrationTo2207();
                NLogger.Info("データ移行終了（2201から2207）");
            }
            if (retInt == CompletionSuccess)
            {
                // Both 2201 and 2207 sources reach this step, so a 2201 source enters it with the
                // output of MigrationTo2207.
                if ((this._model.FileVersion.Contains("2201")) || (this._model.FileVersion.Contains(ApplicationVersionIs2207)))
                {
                    this.EventDelegation(EventShowProgressBarOnMigratingTo2303);
                    NLogger.Info("データ移行開始（2207から2303）");
                    retInt = MigrationTo2303();
                    NLogger.Info("データ移行終了（2207から2303）");
                }
            }
            if (retInt == CompletionSuccess)
            {
                // Every source older than 2308 ends with this step, which rebuilds the index,
                // company and construction databases with the current schemas.
                if ((this._model.FileVersion.Contains("2201")) || (this._model.FileVersion.Contains(ApplicationVersionIs2207)) || (this._model.FileVersion.Contains(ApplicationVersionIs2303)))
                {
                    this.EventDelegation(EventShowProgressBarOnMigratingTo2308);
                    NLogger.Info("データ移行開始（2303から2308）");
                    retInt = MigrationTo2308();
                    NLogger.Info("データ移行終了（2303から2308）");
                }
            }
            if (retInt == CompletionSuccess)
            {
                // A 2308 source needs no schema change; only the log lines mark the case.
                if (this._model.FileVersion.Contains(ApplicationVersionIs2308))
                {
                    NLogger.Info("データ移行開始（2303から2303）");
                    // 何もしない
                    NLogger.Info("データ移行終了（2303から2303）");
                }
            }
            if (retInt == CompletionSuccess)
            {
                // The settings update and the orphan cleanup run only after every applicable step
                // has succeeded. A failure code from either one becomes retInt and decides the
                // event below.
                retInt = UpdateSettingXml();
            }
            if (retInt == CompletionSuccess)
            {
                retInt = DbFilesDelete();
            }
            // This runs whether or not the later migration steps succeeded, so the settings read
            // after the copy are written back on failure too; it is skipped if the copy failed.
            if (retInt != CopyFailure)
            {
                // Reapplies the settings object read right after the copy to CurrentCondition,
                // then writes the settings file from CurrentCondition; a failed copy skips both.
                SetCurrentConditionFromXmlFile(applicationSetting);
                SaveXmlFileFromCurrentCondition();
            }
            // Example: if MigrationCompanyTo2207 throws, it returns 27, the chain skips everything
            // after it, and the default branch raises MigrationFailure with "27" as text. A
            // DbFilesDelete failure arrives the same way as "91".
            switch (retInt)
            {
                case CompletionSuccess:
                    NLogger.Info("データ移行正常終了 データ移行開始日時：" + MigrationStartDateTime.ToString());
                    // Set only by MigrationCompanyTo2207, so for sources that skip that step the
                    // field keeps its earlier value, which is false on a new instance.
                    if (_hasPrivateConstructionCode)
                    {
                        EventDelegation(MigrationSuccessWithPrivateConstructionCode);
                    }
                    else
                    {
                        EventDelegation(MigrationSuccess);
                    }
                    break;
                // CopyFailure is raised as its own event without a text argument, unlike the other
                // failures.
                case CopyFailure: // ファイルコピー失敗
                    NLogger.Info("データ移行異常終了 データ移行開始日時：" + MigrationStartDateTime.ToString());
                    EventDelegation(CopyFailure);
                    break;
                default:
                    NLogger.Error("データ移行異常終了 データ移行開始日時：" + MigrationStartDateTime.ToString());
                    EventDelegation(MigrationFailure, retInt.ToString());
                    break;
            }
        }

        /// <summary>
        /// Runs the index, company and construction parts in that order and stops at the first
        /// non-success code. Each part returns its own code on an exception: 26 for the index, 27
        /// for companies, 28 for constructions.
        /// </summary>
        private int MigrationTo2207()
        {
            int ret = CompletionSuccess;
            // Index.sqlite3
            ret = MigrationIndexTo2207();
            // １．会社情報のプロラートは移行できないものとする
            // XXX.sqlite3
            if (ret == CompletionSuccess)
            {
                ret = MigrationCompanyTo2207();
            }
            // yyY.sqlite3
            if (ret == CompletionSuccess)
            {
                ret = MigrationConstructionTo2207();
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds the index in two passes. Rows go from the current database into a temporary one
        /// with the temporary schema. The index file is then deleted, recreated with the 2207 index
        /// schema and filled from that data. An exception returns 26; any file already deleted
        /// stays deleted.
        /// </summary>
        private int MigrationIndexTo2207()
        {
            int ret = CompletionSuccess;
            try
            {
                // 一時Indexの作成
                InitializeDatabaseModel initializeDatabaseModel = new InitializeDatabaseModel();
                // Version-specific model whose insert calls are used by both passes and by
                // InsertBranchBusiness.
                Model.Ver2303.MigrationTo2207Model migrationTo2207Model = new Model.Ver2303.MigrationTo2207Model();
                // Here the temporary database gets an empty password, and its old file is deleted
                // before creation, so each run starts from an empty temporary schema.
                CurrentCondition.TemporaryDbPassword = "";
                Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                // Temporary-table schema for the index pass; the final schema comes from
                // GetSqlCreateTableForIndex below.
                List<string> sqlList = Model.Ver2303.Sql.MigrationTo2207Sql.GetSqlCreateTableForIndexTemp();
                // １．テンポラリ作成、テーブルの作成
                initializeDatabaseModel.InitializeDatabase(sqlList, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                // ２．index移行処理（テンポラリにデータを登録）
                InsertIndexTempVersion2207(migrationTo2207Model);
                // Closing the connection before the old index is deleted keeps the file from being
                // held open while it is replaced.
                CurrentCondition.CurrentDbControl.CloseDb("");
                // (CurrentCondition.TemporaryDbFilePath、CurrentCondition.TemporaryDbPassword)
                // --------------------------------------------------
                // Indexの作成
                Util.DeleteFile(CurrentCondition.IndexDbFilePath);
                // The old index is deleted only after the temporary copy has been filled. An
                // exception before this point leaves the original index file untouched.
                List<string> sqlList2 = Model.Ver2303.Sql.MigrationTo2207Sql.GetSqlCreateTableForIndex();
                // １．index移行処理（業務データを登録）
                initializeDatabaseModel.InitializeDatabase(sqlList2, CurrentCondition.IndexDbFilePath, CurrentCondition.IndexDbPassword, true, DbControl.CreateDbModeEnum.Normal);
                // (CurrentCondition.IndexDbFilePath、CurrentCondition.IndexDbPassword)
                InsertIndexVersion2207(migrationTo2207Model);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error("Index移行処理エラー");
                NLogger.Error(ex);
                // The exception is logged and turned into code 26, which MigrateData forwards as
                // text with MigrationFailure.
                ret = 26;
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds the company databases, one company_file row at a time. The default company
        /// database is created first. Then, for each company, rows are inserted into a fresh
        /// temporary database, the company's database file is recreated and filled, a private
        /// construction file is created where needed, and non-.sqlite3 files in its folder are
        /// removed.
        /// </summary>
        private int MigrationCompanyTo2207()
        {
            int ret = CompletionSuccess;
            try
            {
                InitializeDatabaseModel initializeDatabaseModel = new InitializeDatabaseModel();
                // Shared by every row of the loop; its Map is filled anew before each
                // CreatePrivateConstruction call.
                CompanyFormViewModel companyViewModel = new CompanyFormViewModel();
                Model.Ver2303.MigrationTo2207Model migrationTo2207Model = new Model.Ver2303.MigrationTo2207Model();
                // ※直接、ATTACHすればいい
                AttachDb();
                //-------------------------------------------------- 建設会社の移行、からスタート
                // Indexから会社情報を読み込む
                // ※最近のDBファイルパスに直接触れてしまうので、ATTACHしたDBから直接データをTempに取込
                // XXX.sqlite3、DBを作成（パスワードを出力CurrentCondition.DefaultCompanyDbPasswordに設定）
                CurrentCondition.DefaultCompanyDbPassword = "";
                List<string> sqlList = Model.Ver2303.Sql.MigrationTo2207Sql.GetSqlCreateTableForCompany();
                // The default company database uses FourceToCreateAndNoBackup mode, while each
                // company's own file below is created in Normal mode after the old file is
                // deleted.
                initializeDatabaseModel.InitializeDatabase(sqlList, CurrentCondition.DefaultCompanyDbFilePath, CurrentCondition.DefaultCompanyDbPassword, false, DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);
                // 会社を何行を考えて、移行処理が必要？
                // index.sqlite3にあるcompany_fileから、１行ずつ処理
                DataTable dataTable = _model.SearchCompanyFile(CurrentCondition.CurrentDbControl);
                // Reset before the loop. Any company that has at least one row from
                // SearchConstruction sets it, and MigrateData uses it to pick the success event.
                _hasPrivateConstructionCode = false;
                // The rows come from the index as read through AttachDb; an empty table leaves
                // only the default company database created.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // Every row starts with the connection closed, so the temporary file can be
                    // deleted and recreated for this company.
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // yyyy.sqlite3、DBを作成（パスワードを出力CurrentCondition.TemporaryDbPasswordに設定）
                    CurrentCondition.TemporaryDbPassword = "";
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    // （CurrentCondition.TemporaryDbFilePath、CurrentCondition.TemporaryDbPassword）
                    //-------------------------------------------------- 建設会社と支店の移行（テンポラリに登録）
                    // テーブル作成
                    List<string> sqlList2 = Model.Ver2303.Sql.MigrationTo2207Sql.GetSqlCreateTableForCompanyTemp();
                    initializeDatabaseModel.InitializeDatabase(sqlList2, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                    // 業務データを登録
                    CurrentCondition.SetConstructionMainInformation(
                        dataRow["kyosai_keiyaku_code"].ToString()
                        , dataRow["branch_code"].ToString()
                        , "" // 構築CDは存在しない
                        , "","",""
                        , "", "", "", "", "", "", "", "");
                    // Registered and reporting company are both set to this row's codes. The
                    // construction loop instead takes the reporting codes from the separate
                    // reporter columns.
                    CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode = dataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.RegisteredCompanyBranchCode = dataRow["branch_code"].ToString();
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = dataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = dataRow["branch_code"].ToString();
                    // 建設会社と支店の移行
                    string branchBusinessCode = dataRow["branch_business_code"].ToString();
                    // t_companyに登録することなく、companyに登録するため、無効な会社情報が入ってしまうことを防ぐために後ろでinsert
                    InsertCompanyTempVersion2207(migrationTo2207Model, branchBusinessCode);
                    // Checked after the temporary inserts, while the connection opened by
                    // InsertCompanyTempVersion2207 is still open.
                    if (_model.SearchConstruction(CurrentCondition.CurrentDbControl).Rows.Count > 0)
                    {
                        _hasPrivateConstructionCode = true;
                    }
                    // (CurrentCondition.TemporaryDbFilePath、CurrentCondition.TemporaryDbPassword)
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    //-------------------------------------------------- 建設会社と支店の移行（本番にinsert）
                    // yyyy.sqlite3、DBを作成（パスワードを出力CurrentCondition.CompanyDbPasswordに設定）
                    Util.DeleteFile(CurrentCondition.CompanyDbFilePath);
                    // （CurrentCondition.CompanyDbFilePath、CurrentCondition.CompanyDbPassword）
                    // テーブル「t_branch_business」、「t_search_field_setting」と「t_bulk_re_entry_item_setting」を作成
                    List<string> sqlList3 = Model.Ver2303.Sql.MigrationTo2207Sql.GetSqlCreateTableForCompany();
                    // The company file is recreated from scratch after deletion, so rows from an
                    // earlier run do not mix with this one.
                    initializeDatabaseModel.InitializeDatabase(sqlList3, CurrentCondition.CompanyDbFilePath, CurrentCondition.CompanyDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                    InsertCompanyVersion2207(migrationTo2207Model);
                    //-------------------------------------------------- 会社の専用構築CD付きの工事ファイル作成
                    String companyType = dataRow["company_type"].ToString();
                    // Private construction files are made only for company_type "1" or "3" with an
                    // empty corporate_number. The row's key fields go into companyViewModel.Map,
                    // then CreatePrivateConstruction runs with 1 and the 2207 version.
                    if ("1".Equals(companyType) || "3".Equals(companyType))
                    {
                        if (String.IsNullOrEmpty(dataRow["corporate_number"].ToString()))
                        {
                            companyViewModel.Map.Put("kyosai_keiyaku_code", dataRow["kyosai_keiyaku_code"].ToString());
                            companyViewModel.Map.Put("branch_code", dataRow["branch_code"].ToString());
                            companyViewModel.Map.Put("branch_business_code", dataRow["branch_business_code"].ToString());
                            companyViewModel.Map.Put("kyosai_keiyaku_name", dataRow["kyosai_keiyaku_name"].ToString());
                            companyViewModel.Map.Put("cutoff_date", dataRow["cutoff_date"].ToString());
                            // 法人番号がない場合
                            companyViewModel.CreatePrivateConstruction(1, ApplicationVersionIs2207);
                        }
                    }
                    //-------------------------------------------------- ファイルを削除する
                    String companiesPath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, dataRow["folder_name"].ToString());
                    // Removes every non-.sqlite3 file under this company's folder_name directory;
                    // the .sqlite3 files stay in place. A missing folder makes Directory.GetFiles
                    // throw, which ends the loop with 27.
                    DeleteFile(companiesPath);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error("Company移行処理エラー");
                NLogger.Error(ex);
                // An exception ends the loop. Companies before the failing row stay migrated and
                // the later ones are not processed.
                ret = 27;
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds the construction databases, one construction_file row at a time, with the same
        /// temporary-then-final pattern as the company step. The default construction database is
        /// created first, each construction's file is recreated and filled, and non-.sqlite3 files
        /// in its folder are removed. An exception returns 28.
        /// </summary>
        private int MigrationConstructionTo2207()
        {
            int ret = CompletionSuccess;
            try
            {
                InitializeDatabaseModel initializeDatabaseModel = new InitializeDatabaseModel();
                Model.Ver2303.MigrationTo2207Model migrationTo2207Model = new Model.Ver2303.MigrationTo2207Model();
                // ※直接、ATTACHすればいい
                AttachDb();
                //-------------------------------------------------- 工事、雇用契約の移行、稼働実績の移行
                // XXX.sqlite3、DBを作成（パスワードを出力CurrentCondition.DefaultConstructionDbPasswordに設定）
                CurrentCondition.DefaultConstructionDbPassword = "";
                List<string> sqlList = Model.Ver2303.Sql.MigrationTo2207Sql.GetSqlCreateTableForWorkingHistory();
                // The default construction database uses the same working-history schema as the
                // per-construction files below, but with FourceToCreateAndNoBackup mode.
                initializeDatabaseModel.InitializeDatabase(sqlList, CurrentCondition.DefaultConstructionDbFilePath, CurrentCondition.DefaultConstructionDbPassword, false, DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);
                //index.sqlite3にあるconstruction_fileから、１行ずつ処理
                DataTable dataTable = migrationTo2207Model.SearchConstructionFile(CurrentCondition.CurrentDbControl);
                // Unlike the company loop, the rows here come from the 2207 model's
                // SearchConstructionFile, not from _model.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // Closed at the start of each row so that the temporary and construction files
                    // can be deleted and recreated.
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // yyyy.sqlite3、DBを作成（パスワードを出力CurrentCondition.TemporaryDbPasswordに設定）
                    CurrentCondition.TemporaryDbPassword = "";
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    //-------------------------------------------------- 工事、雇用契約の移行、稼働実績の移行（テンポラリに登録）
                    List<string> sqlList2 = Model.Ver2303.Sql.MigrationTo2207Sql.GetSqlCreateTableForConstructionTemp();
                    initializeDatabaseModel.InitializeDatabase(sqlList2, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                    // 業務データを登録
                    CurrentCondition.SetConstructionMainInformation(
                          dataRow["contractor_kyosai_keiyaku_code"].ToString()
                        , dataRow["contractor_branch_code"].ToString()
                        , dataRow["construction_code"].ToString()
                        , "","",""
                        , "", "", "", "", "", "", "", "");
                    // The reporting company comes from the reporter columns, so it can differ from
                    // the contractor passed to SetConstructionMainInformation above.
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = dataRow["reporter_kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = dataRow["reporter_branch_code"].ToString();
                    // 工事移行工事と就労
                    InsertConstructionTempVersion2207(migrationTo2207Model);
                    // (CurrentCondition.TemporaryDbFilePath、CurrentCondition.TemporaryDbPassword)
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    //-------------------------------------------------- 工事、雇用契約の移行、稼働実績の移行（本番にinsert）
                    // yyyy.sqlite3、DBを作成（パスワードを出力CurrentCondition.ConstructionDbPasswordに設定）
                    Util.DeleteFile(CurrentCondition.ConstructionDbFilePath);
                    // （CurrentCondition.ConstructionDbFilePath、CurrentCondition.ConstructionDbPassword）
                    // テーブル「t_working_history」を作成
                    List<string> sqlList3 = Model.Ver2303.Sql.MigrationTo2207Sql.GetSqlCreateTableForWorkingHistory();
                    // The construction file is deleted first and then created in Normal mode for
                    // this row's data.
                    initializeDatabaseModel.InitializeDatabase(sqlList3, CurrentCondition.ConstructionDbFilePath, CurrentCondition.ConstructionDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                    InsertConstructionVersion2207(migrationTo2207Model);
                    //-------------------------------------------------- ファイルを削除する
                    String constructionsPath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, dataRow["folder_name"].ToString());
                    // Clears non-.sqlite3 files under this construction's folder, keeping the
                    // database files.
                    DeleteFile(constructionsPath);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error("Construction移行処理エラー");
                NLogger.Error(ex);
                // Shares code 28 with both later construction and company steps, so the code alone
                // does not tell which of them failed.
                ret = 28;
            }
            return ret;
        }

        /// <summary>
        /// Connects through AttachDb, then copies the six index tables into the temporary database
        /// through the 2207 model. The temporary database must already exist with its tables.
        /// </summary>
        private void InsertIndexTempVersion2207(Model.Ver2303.MigrationTo2207Model migrationTo2207Model)
        {
            AttachDb();
            migrationTo2207Model.InsertCompanyFileTemp(CurrentCondition.CurrentDbControl);// テンポラリにファイルを登録
            migrationTo2207Model.InsertConstructionFileTemp(CurrentCondition.CurrentDbControl);// テンポラリにファイルを登録
            migrationTo2207Model.InsertActionHistoryTemp(CurrentCondition.CurrentDbControl);// テンポラリにファイルを登録
            migrationTo2207Model.InsertCompanyTemp(CurrentCondition.CurrentDbControl);// テンポラリにファイルを登録
            migrationTo2207Model.InsertSystemSettingTemp(CurrentCondition.CurrentDbControl);// テンポラリにファイルを登録
            migrationTo2207Model.InsertIoFilesHistoryTemp(CurrentCondition.CurrentDbControl);// テンポラリにファイルを登録
        }
        /// <summary>
        /// Fills the recreated index through the same model, then derives branch rows from the
        /// company rows, since this step has no branch table to copy.
        /// </summary>
        private void InsertIndexVersion2207(Model.Ver2303.MigrationTo2207Model migrationTo2207Model)
        {
            AttachDb();
            migrationTo2207Model.InsertCompanyFile(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertConstructionFile(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertActionHistory(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertCompany(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertSystemSetting(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertIoFilesHistory(CurrentCondition.CurrentDbControl);
            // 支店
            InsertBranchBusiness(migrationTo2207Model);
        }
        /// <summary>
        /// Adds branch rows for each company row. Every company gets a head-office row with code
        /// 0000000. A company whose own branch_business_code differs gets a second, unnamed row
        /// with that code. Example: a company with branch_business_code 0000123 gets two rows; one
        /// with 0000000 gets only the head-office row.
        /// </summary>
        private void InsertBranchBusiness(Model.Ver2303.MigrationTo2207Model migrationTo2207Model)
        {
            DataTable dataTable = migrationTo2207Model.SearchCompany(CurrentCondition.CurrentDbControl);
            foreach (DataRow dataRow in dataTable.Rows)
            {
                HashMap companyMap = new HashMap();
                companyMap.Put("kyosai_keiyaku_code", dataRow["kyosai_keiyaku_code"].ToString());
                // Fixed head-office code that is also compared against below.
                companyMap.Put("branch_business_code", "0000000");
                companyMap.Put("branch_business_name", "（本店）");
                companyMap.Put("validity_status", "1");
                // Adds the user name fields before the insert, in the same way for both rows.
                SetUserNameInMap(companyMap);
                migrationTo2207Model.InsertBranchBusiness(CurrentCondition.CurrentDbControl, companyMap);

                // Guards against a duplicate row when the company's own code is already the
                // head-office code.
                if (!"0000000".Equals(dataRow["branch_business_code"].ToString()))
                {
                    HashMap companyMap2 = new HashMap();
                    companyMap2.Put("kyosai_keiyaku_code", dataRow["kyosai_keiyaku_code"].ToString());
                    companyMap2.Put("branch_business_code", dataRow["branch_business_code"].ToString());
                    companyMap2.Put("branch_business_name", "（未設定）");
                    companyMap2.Put("validity_status", "1");
                    SetUserNameInMap(companyMap2);
                    migrationTo2207Model.InsertBranchBusiness(CurrentCondition.CurrentDbControl, companyMap2);
                }
            }
        }

        /// <summary>
        /// Connects through AttachDb, then fills the temporary company tables. branchBusinessCode
        /// from company_file is passed only to InsertConstructionTemp.
        /// </summary>
        private void InsertCompanyTempVersion2207(Model.Ver2303.MigrationTo2207Model migrationTo2207Model, string branchBusinessCode)
        {
            AttachDb();
            // テンポラリのCurrentConditionで呼び出すテーブル、CurrentCondition.ConstructionCode是未移行
            migrationTo2207Model.InsertConstructionTemp(CurrentCondition.CurrentDbControl, branchBusinessCode);
            migrationTo2207Model.InsertWorkerTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertWorkingHistoryImportHeaderTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertWorkingHistoryImportDetailTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Copies the company tables from the temporary database into the recreated company file,
        /// in the same order as the temporary pass.
        /// </summary>
        private void InsertCompanyVersion2207(Model.Ver2303.MigrationTo2207Model migrationTo2207Model)
        {
            AttachDb();
            // 新規のCurrentConditionで呼び出すテーブル、テンポラリのCurrentConditionで呼び出してもいい、構築CD未移行になる？
            migrationTo2207Model.InsertConstruction(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertWorker(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertWorkingHistoryImportHeader(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertWorkingHistoryImportDetail(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Connects through AttachDb, then fills the temporary construction tables: construction
        /// and worker, tree, monthly, working history and certificate data first, then the five Tr
        /// tables.
        /// </summary>
        private void InsertConstructionTempVersion2207(Model.Ver2303.MigrationTo2207Model migrationTo2207Model)
        {
            AttachDb();
            // テンポラリのCurrentConditionで呼び出すテーブル、CurrentCondition.ConstructionCode是未移行
            migrationTo2207Model.InsertConstructionAndWorkerTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertConstructionTreeTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertMonthlyTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertWorkingHistoryMonthlyTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertWorkingHistoryTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertWorkingHistoryDifferenceTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertCertificateReportTemp(CurrentCondition.CurrentDbControl);

            // These five Tr tables are copied after the core construction tables in both the
            // temporary and final passes.
            migrationTo2207Model.InsertTrProrateOriginationConstructionSaveTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertTrProrateDestinationConstructionSaveTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertTrSelectedFirstCompanySaveTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertTrProrateHistoryTemp(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertTrConstructionCertificateReportTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Copies the same twelve tables from the temporary database into the recreated
        /// construction file.
        /// </summary>
        private void InsertConstructionVersion2207(Model.Ver2303.MigrationTo2207Model migrationTo2207Model)
        {
            AttachDb();
            // 新規のCurrentConditionで呼び出すテーブル、テンポラリのCurrentConditionで呼び出してもいい、構築CD未移行になる？
            migrationTo2207Model.InsertConstructionAndWorker(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertConstructionTree(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertMonthly(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertWorkingHistoryMonthly(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertWorkingHistory(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertWorkingHistoryDifference(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertCertificateReport(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertTrProrateOriginationConstructionSave(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertTrProrateDestinationConstructionSave(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertTrSelectedFirstCompanySave(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertTrProrateHistory(CurrentCondition.CurrentDbControl);
            migrationTo2207Model.InsertTrConstructionCertificateReport(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Only the company databases change in this step. The index and construction files stay as
        /// the copy or the 2207 step left them.
        /// </summary>
        private int MigrationTo2303()
        {
            int ret = CompletionSuccess;
            // １．会社情報のプロラートは移行できないものとする
            // XXX.sqlite3
            if (ret == CompletionSuccess)
            {
                ret = MigrationCompanyTo2303();
            }
            /* 工事情報に関しては変更なし2023-09-08 */
            return ret;
        }

        /// <summary>
        /// Same per-company loop as MigrationCompanyTo2207, but with the 2303 schemas and model. It
        /// creates no private construction files and leaves _hasPrivateConstructionCode alone. An
        /// exception ends the loop and returns 28.
        /// </summary>
        private int MigrationCompanyTo2303()
        {
            int ret = CompletionSuccess;
            try
            {
                InitializeDatabaseModel initializeDatabaseModel = new InitializeDatabaseModel();
                new CompanyFormViewModel();
                // 直接、ATTACHする
                AttachDb();
                // Indexから会社情報を読み込む
                // XXX.sqlite3、DBを作成（パスワードを出力CurrentCondition.DefaultCompanyDbPasswordに設定）
                // メイン側のA会社を無視してテンプレ既定値で作成B会社をメイン側に移行
                CurrentCondition.DefaultCompanyDbPassword = "";
                List<string> versionSqlList = Model.Ver2308.Sql.MigrationTo2303Sql.GetSqlCreateTableForCompany();
                // The default company database is recreated with the 2303 company schema before
                // any per-company file.
                initializeDatabaseModel.InitializeDatabase(versionSqlList, CurrentCondition.DefaultCompanyDbFilePath, CurrentCondition.DefaultCompanyDbPassword, false, DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);
                // 会社を何行を考えて、移行処理が必要？
                // index.sqlite3にあるcompany_fileから、１行ずつ処理
                DataTable dataTable = _model.SearchCompanyFile(CurrentCondition.CurrentDbControl);
                // Company rows come from the index through _model, read while the connection from
                // AttachDb is open.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // Closed at the start of each row so that the temporary file can be deleted
                    // and recreated.
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // yyyy.sqlite3、DBを作成（パスワードを出力CurrentCondition.TemporaryDbPasswordに設定）
                    CurrentCondition.TemporaryDbPassword = "";
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    // （CurrentCondition.TemporaryDbFilePath、CurrentCondition.TemporaryDbPassword）
                    //-------------------------------------------------- 建設会社と支店の移行（テンポラリに登録）
                    // テーブル作成
                    List<string> sqlList2 = Model.Ver2308.Sql.MigrationTo2303Sql.GetSqlCreateTableForCompanyTemp();
                    initializeDatabaseModel.InitializeDatabase(sqlList2, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                    // 業務データを登録
                    CurrentCondition.SetConstructionMainInformation(
                        dataRow["kyosai_keiyaku_code"].ToString()
                        , dataRow["branch_code"].ToString()
                        , "" // 構築CDは存在しない
                        , "", "", ""
                        , "", "", "", "", "", "", "", "");
                    CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode = dataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.RegisteredCompanyBranchCode = dataRow["branch_code"].ToString();
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = dataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = dataRow["branch_code"].ToString();
                    // t_companyに登録することなく、companyに登録するため、無効な会社情報が入ってしまうことを防ぐために後ろでinsert
                    InsertCompanyTempVersion2303();
                    // (CurrentCondition.TemporaryDbFilePath、CurrentCondition.TemporaryDbPassword)
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    //-------------------------------------------------- 建設会社と支店の移行（本番にinsert）
                    // yyyy.sqlite3、DBを作成（パスワードを出力CurrentCondition.CompanyDbPasswordに設定）
                    Util.DeleteFile(CurrentCondition.CompanyDbFilePath);
                    // （CurrentCondition.CompanyDbFilePath、CurrentCondition.CompanyDbPassword）
                    // テーブル「t_branch_business」、「t_search_field_setting」と「t_bulk_re_entry_item_setting」を作成
                    List<string> sqlList3 = Model.Ver2308.Sql.MigrationTo2303Sql.GetSqlCreateTableForCompany();
                    initializeDatabaseModel.InitializeDatabase(sqlList3, CurrentCondition.CompanyDbFilePath, CurrentCondition.CompanyDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                    // Fills the recreated company file from the temporary tables through a new
                    // 2303 model object.
                    InsertCompanyVersion2303();
                    /* 専用構築CD付き工事ファイル作成はなし2023-09-08 */
                    //-------------------------------------------------- ファイルを削除する
                    String companiesPath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, dataRow["folder_name"].ToString());
                    // Removes non-.sqlite3 files under the company's folder, as in the 2207 step.
                    DeleteFile(companiesPath);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error("Construction移行処理エラー");
                NLogger.Error(ex);
                ret = 28;
            }
            return ret;
        }

        /// <summary>
        /// Creates a new MigrationTo2303Model on each call, then connects through AttachDb and
        /// copies the four company tables into the temporary database.
        /// </summary>
        private void InsertCompanyTempVersion2303()
        {
            Model.Ver2308.MigrationTo2303Model migrationTo2303Model = new Model.Ver2308.MigrationTo2303Model();
            AttachDb();
            // テンポラリのCurrentConditionで呼び出すテーブル、CurrentCondition.ConstructionCode是未移行
            migrationTo2303Model.InsertConstructionTemp(CurrentCondition.CurrentDbControl);
            migrationTo2303Model.InsertWorkerTemp(CurrentCondition.CurrentDbControl);
            migrationTo2303Model.InsertWorkingHistoryImportHeaderTemp(CurrentCondition.CurrentDbControl);
            migrationTo2303Model.InsertWorkingHistoryImportDetailTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Final pass for the 2303 company data, again with a model object of its own.
        /// </summary>
        private void InsertCompanyVersion2303()
        {
            Model.Ver2308.MigrationTo2303Model migrationTo2303Model = new Model.Ver2308.MigrationTo2303Model();
            AttachDb();
            // 新規のCurrentConditionで呼び出すテーブル、テンポラリのCurrentConditionで呼び出してもいい、構築CD未移行になる？
            migrationTo2303Model.InsertConstruction(CurrentCondition.CurrentDbControl);
            migrationTo2303Model.InsertWorker(CurrentCondition.CurrentDbControl);
            migrationTo2303Model.InsertWorkingHistoryImportHeader(CurrentCondition.CurrentDbControl);
            migrationTo2303Model.InsertWorkingHistoryImportDetail(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Runs the index, company and construction parts in that order and stops at the first
        /// non-success code. This is the last step for every source older than 2308.
        /// </summary>
        private int MigrationTo2308()
        {
            int ret = CompletionSuccess;
            // Index.sqlite3
            ret = MigrationIndexTo2308();
            // １．会社情報のプロラートは移行できないものとする
            // XXX.sqlite3
            if (ret == CompletionSuccess)
            {
                ret = MigrationCompanyTo2308();
            }
            // yyY.sqlite3
            if (ret == CompletionSuccess)
            {
                ret = MigrationConstructionTo2308();
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds the index through a temporary database, like the 2207 step. The final index
        /// uses the current application schema, and the system setting property is then updated
        /// from the run mode read before the rebuild. An exception returns 26.
        /// </summary>
        private int MigrationIndexTo2308()
        {
            int ret = CompletionSuccess;
            try
            {
                // 一時Indexの作成
                InitializeDatabaseModel initializeDatabaseModel = new InitializeDatabaseModel();
                CurrentCondition.TemporaryDbPassword = "";
                Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                List<string> sqlList = Model.Ver2308.Sql.Migration2308FormSql.GetSqlCreateTableForIndexTemp();
                // １．テンポラリ作成、テーブルの作成
                initializeDatabaseModel.InitializeDatabase(sqlList, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                // Read after the temporary index is created but before the old index is deleted,
                // and written back by UpdateSystemSettingProperty once the new index is filled.
                bool bRunMode = IsRunModeCcus(true);
                // ２．index移行処理（テンポラリにデータを登録）
                InsertIndexTempVersion2308();
                CurrentCondition.CurrentDbControl.CloseDb("");
                // (CurrentCondition.TemporaryDbFilePath、CurrentCondition.TemporaryDbPassword)
                // --------------------------------------------------
                // Indexの作成
                Util.DeleteFile(CurrentCondition.IndexDbFilePath);
                // The final index uses the current schema from InitializeDatabaseSql rather than a
                // migration-specific one, so it matches what a new installation creates.
                List<string> sqlList2 = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForIndex();
                // １．index移行処理（業務データを登録）
                initializeDatabaseModel.InitializeDatabase(sqlList2, CurrentCondition.IndexDbFilePath, CurrentCondition.IndexDbPassword, true, DbControl.CreateDbModeEnum.Normal);
                // (CurrentCondition.IndexDbFilePath、CurrentCondition.IndexDbPassword)
                InsertIndexVersion2308();
                // ret takes the model's return value, so MigrationTo2308 continues only when
                // UpdateSystemSettingProperty returns CompletionSuccess.
                ret = UpdateSystemSettingProperty(bRunMode);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error("Index移行処理エラー");
                NLogger.Error(ex);
                ret = 26;
            }
            return ret;
        }

        /// <summary>
        /// Reconnects through AttachDb and passes the run mode to the model; its integer result
        /// becomes the index step's result.
        /// </summary>
        private int UpdateSystemSettingProperty(bool bRunMode)
        {
            AttachDb();
            return _model.UpdateSystemSettingProperty(CurrentCondition.CurrentDbControl, bRunMode);
        }

        /// <summary>
        /// Copies seven index tables into the temporary database, including branch business, which
        /// the 2207 step built from company rows instead of copying.
        /// </summary>
        private void InsertIndexTempVersion2308()
        {
            AttachDb();
            this._model.InsertCompanyFileTemp(CurrentCondition.CurrentDbControl);         // テンポラリにファイルを登録
            this._model.InsertConstructionFileTemp(CurrentCondition.CurrentDbControl);    // テンポラリにファイルを登録
            this._model.InsertActionHistoryTemp(CurrentCondition.CurrentDbControl);       // テンポラリにファイルを登録
            this._model.InsertCompanyTemp(CurrentCondition.CurrentDbControl);             // テンポラリにファイルを登録
            this._model.InsertSystemSettingTemp(CurrentCondition.CurrentDbControl);       // テンポラリにファイルを登録
            this._model.InsertIoFilesHistoryTemp(CurrentCondition.CurrentDbControl);      // テンポラリにファイルを登録
            this._model.InsertBranchBusinessTemp(CurrentCondition.CurrentDbControl);      // テンポラリにファイルを登録
        }
        /// <summary>
        /// Fills the recreated index from the temporary tables in the same order as the temporary
        /// pass.
        /// </summary>
        private void InsertIndexVersion2308()
        {
            AttachDb();
            this._model.InsertCompanyFile(CurrentCondition.CurrentDbControl);
            this._model.InsertConstructionFile(CurrentCondition.CurrentDbControl);
            this._model.InsertActionHistory(CurrentCondition.CurrentDbControl);
            this._model.InsertCompany(CurrentCondition.CurrentDbControl);
            this._model.InsertSystemSetting(CurrentCondition.CurrentDbControl);
            this._model.InsertIoFilesHistory(CurrentCondition.CurrentDbControl);
            this._model.InsertBranchBusiness(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Per-company loop for 2308. The temporary tables use the Migration2308FormSql schema and
        /// the final files use the current InitializeDatabaseSql company schema. Inserts go through
        /// _model and non-.sqlite3 files are removed. An exception ends the loop and returns 28.
        /// </summary>
        private int MigrationCompanyTo2308()
        {
            int ret = CompletionSuccess;
            try
            {
                InitializeDatabaseModel initializeDatabaseModel = new InitializeDatabaseModel();
                CompanyFormViewModel companyViewModel = new CompanyFormViewModel();
                // 直接、ATTACHする
                AttachDb();
                // Indexから会社情報を読み込む
                // XXX.sqlite3、DBを作成（パスワードを出力CurrentCondition.DefaultCompanyDbPasswordに設定）
                CurrentCondition.DefaultCompanyDbPassword = "";
                // The default company database gets the current company schema without backup
                // before the per-company files.
                List<string> sqlList = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForCompany();
                initializeDatabaseModel.InitializeDatabase(sqlList, CurrentCondition.DefaultCompanyDbFilePath, CurrentCondition.DefaultCompanyDbPassword, false, DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);
                // 会社を何行を考えて、移行処理が必要？
                // index.sqlite3にあるcompany_fileから、１行ずつ処理
                DataTable dataTable = _model.SearchCompanyFile(CurrentCondition.CurrentDbControl);
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // Closed at the start of each row so that the temporary file can be deleted
                    // and recreated.
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // yyyy.sqlite3、DBを作成（パスワードを出力CurrentCondition.TemporaryDbPasswordに設定）
                    CurrentCondition.TemporaryDbPassword = "";
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    // （CurrentCondition.TemporaryDbFilePath、CurrentCondition.TemporaryDbPassword）
                    //-------------------------------------------------- 建設会社と支店の移行（テンポラリに登録）
                    // テーブル作成
                    List<string> sqlList2 = Model.Ver2308.Sql.Migration2308FormSql.GetSqlCreateTableForCompanyTemp();
                    initializeDatabaseModel.InitializeDatabase(sqlList2, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                    // 業務データを登録
                    CurrentCondition.SetConstructionMainInformation(
                        dataRow["kyosai_keiyaku_code"].ToString()
                        , dataRow["branch_code"].ToString()
                        , "" // 構築CDは存在しない
                        , "", "", ""
                        , "", "", "", "", "", "", "", "");
                    CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode = dataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.RegisteredCompanyBranchCode = dataRow["branch_code"].ToString();
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = dataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = dataRow["branch_code"].ToString();
                    // t_companyに登録することなく、companyに登録するため、無効な会社情報が入ってしまうことを防ぐために後ろでinsert
                    InsertCompanyTempVersion2308();
                    // (CurrentCondition.TemporaryDbFilePath、CurrentCondition.TemporaryDbPassword)
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    //-------------------------------------------------- 建設会社と支店の移行（本番にinsert）
                    // yyyy.sqlite3、DBを作成（パスワードを出力CurrentCondition.CompanyDbPasswordに設定）
                    Util.DeleteFile(CurrentCondition.CompanyDbFilePath);
                    // （CurrentCondition.CompanyDbFilePath、CurrentCondition.CompanyDbPassword）
                    // テーブル「t_branch_business」、「t_search_field_setting」と「t_bulk_re_entry_item_setting」を作成
                    List<string> sqlList3 = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForCompany();
                    initializeDatabaseModel.InitializeDatabase(sqlList3, CurrentCondition.CompanyDbFilePath, CurrentCondition.CompanyDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                    // Copies the temporary company tables into the recreated company file through
                    // _model.
                    InsertCompanyVersion2308();
                    //-------------------------------------------------- ファイルを削除する
                    String companiesPath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, dataRow["folder_name"].ToString());
                    DeleteFile(companiesPath);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error("Construction移行処理エラー");
                NLogger.Error(ex);
                ret = 28;
            }
            return ret;
        }

        /// <summary>
        /// Connects through AttachDb, then copies the four company tables into the temporary
        /// database using _model.
        /// </summary>
        private void InsertCompanyTempVersion2308()
        {
            AttachDb();
            // テンポラリのCurrentConditionで呼び出すテーブル、CurrentCondition.ConstructionCode是未移行
            this._model.InsertConstructionTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertWorkerTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertWorkingHistoryImportHeaderTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertWorkingHistoryImportDetailTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Final pass for the company tables, in the same order as the temporary pass.
        /// </summary>
        private void InsertCompanyVersion2308()
        {
            AttachDb();
            // 新規のCurrentConditionで呼び出すテーブル、テンポラリのCurrentConditionで呼び出してもいい、構築CD未移行になる？
            this._model.InsertConstruction(CurrentCondition.CurrentDbControl);
            this._model.InsertWorker(CurrentCondition.CurrentDbControl);
            this._model.InsertWorkingHistoryImportHeader(CurrentCondition.CurrentDbControl);
            this._model.InsertWorkingHistoryImportDetail(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Per-construction loop for 2308. Rows come from _model's SearchConstructionFile, the
        /// temporary tables use the 2308 temporary schema, and the final files use the current
        /// working-history schema. An exception returns 28.
        /// </summary>
        private int MigrationConstructionTo2308()
        {
            int ret = CompletionSuccess;
            try
            {
                InitializeDatabaseModel initializeDatabaseModel = new InitializeDatabaseModel();
                // 直接、ATTACHする
                AttachDb();
                //-------------------------------------------------- 工事、雇用契約の移行、稼働実績の移行
                // XXX.sqlite3、DBを作成（パスワードを出力CurrentCondition.DefaultConstructionDbPasswordに設定）
                CurrentCondition.DefaultConstructionDbPassword = "";
                List<string> sqlList = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();
                // The default construction database gets the current working-history schema
                // without backup.
                initializeDatabaseModel.InitializeDatabase(sqlList, CurrentCondition.DefaultConstructionDbFilePath, CurrentCondition.DefaultConstructionDbPassword, false, DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);
                //index.sqlite3にあるconstruction_fileから、１行ずつ処理
                DataTable dataTable = _model.SearchConstructionFile(CurrentCondition.CurrentDbControl);
                // Each construction_file row is migrated on its own, so an exception partway
                // leaves earlier constructions done and later ones untouched.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // yyyy.sqlite3、DBを作成（パスワードを出力CurrentCondition.TemporaryDbPasswordに設定）
                    CurrentCondition.TemporaryDbPassword = "";
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    //-------------------------------------------------- 工事、雇用契約の移行、稼働実績の移行（テンポラリに登録）
                    List<string> sqlList2 = Model.Ver2308.Sql.Migration2308FormSql.GetSqlCreateTableForConstructionTemp();
                    initializeDatabaseModel.InitializeDatabase(sqlList2, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                    // 業務データを登録
                    CurrentCondition.SetConstructionMainInformation(
                          dataRow["contractor_kyosai_keiyaku_code"].ToString()
                        , dataRow["contractor_branch_code"].ToString()
                        , dataRow["construction_code"].ToString()
                        , "", "", ""
                        , "", "", "", "", "", "", "", "");
                    // The reporting company comes from the reporter columns, separate from the
                    // contractor codes above.
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = dataRow["reporter_kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = dataRow["reporter_branch_code"].ToString();
                    // 工事移行工事と就労
                    InsertConstructionTempVersion2308();
                    // (CurrentCondition.TemporaryDbFilePath、CurrentCondition.TemporaryDbPassword)
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    //-------------------------------------------------- 工事、雇用契約の移行、稼働実績の移行（本番にinsert）
                    // yyyy.sqlite3、DBを作成（パスワードを出力CurrentCondition.ConstructionDbPasswordに設定）
                    Util.DeleteFile(CurrentCondition.ConstructionDbFilePath);
                    // （CurrentCondition.ConstructionDbFilePath、CurrentCondition.ConstructionDbPassword）
                    // テーブル「t_working_history」を作成
                    List<string> sqlList3 = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();
                    initializeDatabaseModel.InitializeDatabase(sqlList3, CurrentCondition.ConstructionDbFilePath, CurrentCondition.ConstructionDbPassword, false, DbControl.CreateDbModeEnum.Normal);
                    // Fills the recreated construction file from the temporary tables.
                    InsertConstructionVersion2308();
                    //-------------------------------------------------- ファイルを削除する
                    String constructionsPath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, dataRow["folder_name"].ToString());
                    // Removes non-.sqlite3 files under this construction's folder.
                    DeleteFile(constructionsPath);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error("Construction移行処理エラー");
                NLogger.Error(ex);
                ret = 28;
            }
            return ret;
        }

        /// <summary>
        /// Same tables as the 2207 construction pass, plus the multiple-construction aggregation
        /// table at the end.
        /// </summary>
        private void InsertConstructionTempVersion2308()
        {
            AttachDb();
            // テンポラリのCurrentConditionで呼び出すテーブル、CurrentCondition.ConstructionCode是未移行
            this._model.InsertConstructionAndWorkerTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertConstructionTreeTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertMonthlyTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertWorkingHistoryMonthlyTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertWorkingHistoryTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertWorkingHistoryDifferenceTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertCertificateReportTemp(CurrentCondition.CurrentDbControl);

            this._model.InsertTrProrateOriginationConstructionSaveTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertTrProrateDestinationConstructionSaveTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertTrSelectedFirstCompanySaveTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertTrProrateHistoryTemp(CurrentCondition.CurrentDbControl);
            this._model.InsertTrConstructionCertificateReportTemp(CurrentCondition.CurrentDbControl);
            // 0開始の管理番号テーブル群対応
            this._model.InsertTrMultipleConstructionAggregationTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Final pass, mirroring the temporary pass table for table, including the aggregation
        /// table.
        /// </summary>
        private void InsertConstructionVersion2308()
        {
            AttachDb();
            // 新規のCurrentConditionで呼び出すテーブル、テンポラリのCurrentConditionで呼び出してもいい、構築CD未移行になる？
            this._model.InsertConstructionAndWorker(CurrentCondition.CurrentDbControl);
            this._model.InsertConstructionTree(CurrentCondition.CurrentDbControl);
            this._model.InsertMonthly(CurrentCondition.CurrentDbControl);
            this._model.InsertWorkingHistoryMonthly(CurrentCondition.CurrentDbControl);
            this._model.InsertWorkingHistory(CurrentCondition.CurrentDbControl);
            this._model.InsertWorkingHistoryDifference(CurrentCondition.CurrentDbControl);
            this._model.InsertCertificateReport(CurrentCondition.CurrentDbControl);
            this._model.InsertTrProrateOriginationConstructionSave(CurrentCondition.CurrentDbControl);
            this._model.InsertTrProrateDestinationConstructionSave(CurrentCondition.CurrentDbControl);
            this._model.InsertTrSelectedFirstCompanySave(CurrentCondition.CurrentDbControl);
            this._model.InsertTrProrateHistory(CurrentCondition.CurrentDbControl);
            this._model.InsertTrConstructionCertificateReport(CurrentCondition.CurrentDbControl);
            // 0開始の管理番号テーブル群対応
            this._model.InsertTrMultipleConstructionAggregation(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Each Insert…Version helper and UpdateSystemSettingProperty calls this first.
        /// CurrentDbControl is replaced by AttachDbControl's result for CurrentDbFilePath and
        /// CurrentDbPassword and then opened, and the loops close it again before deleting database
        /// files.
        /// </summary>
        private void AttachDb()
        {
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);
            CurrentCondition.CurrentDbControl.OpenDb("");
        }

        /// <summary>
        /// 指定ディレクトリ配下のファイルを再帰的に削除、ただし .sqlite3を除く
        /// </summary>
        /// <param name="path"></param>
        private void DeleteFile(String path)
        {
            // Lists files in all subdirectories. Directories are left in place, and a missing path
            // makes Directory.GetFiles throw.
            String[] fileArray = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
            for (int i = 0; i < fileArray.Length; i++)
            {
                String filePath = fileArray[i];
                String extension = Path.GetExtension(filePath);
                // Case-sensitive comparison against the extension with its dot, so "data.sqlite3"
                // is kept while "data.SQLITE3" or "data.bak" is deleted.
                if (!".sqlite3".Equals(extension))
                {
                    System.IO.File.Delete(filePath);
                }
            }
        }

        /// <summary>
        /// Removes company and construction files that the rebuilt index does not list, using one
        /// opened connection for both lookups. Any exception returns DeletionFailure.
        /// </summary>
        private int DbFilesDelete()
        {
            int ret = CompletionSuccess;
            try
            {
                // Opens the connection directly, without AttachDb, so the lookups run on whatever
                // CurrentDbControl the last step left.
                CurrentCondition.CurrentDbControl.OpenDb("");
                CompanyDbFileDelete();
                ConstructionDbFileDelete();
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            catch (Exception)
            {
                // Any exception from either cleanup becomes DeletionFailure (91); files already
                // deleted stay deleted.
                ret = DeletionFailure;
            }
            return ret;
        }

        /// <summary>
        /// Deletes every file under the companies directory that matches no company_file row,
        /// skipping paths that contain "default". Example: with a row for folder A and file
        /// x.sqlite3, A\x.sqlite3 is kept, A\old.txt is deleted, and B\y.sqlite3 is deleted, after
        /// which B is removed once it holds no files.
        /// </summary>
        private void CompanyDbFileDelete()
        {
            // Matched as a substring of the full path, so a file is skipped wherever "default"
            // appears, including in a folder name.
            String defaultFileName = "default"; 
            DataTable dataTable = _model.SearchCompanyFile(CurrentCondition.CurrentDbControl);
            // The list is taken once before any deletion. A folder is removed only when it has no
            // files left, so no later entry points into a removed folder.
            String[] fileArray = Directory.GetFiles(CurrentCondition.CompaniesDirectoryPath, "*", SearchOption.AllDirectories);
            for (int i = 0; i < fileArray.Length; i++)
            {
                String fileName = fileArray[i];
                // XXX或者YYデフォルトのファイルを無視
                if (!fileName.Contains(defaultFileName))
                {
                    // shouldDelete is set when the file matches a row; the file is deleted only
                    // when it stays false.
                    bool shouldDelete = false;
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        String folderName = dataRow["FOLDER_NAME"].ToString();
                        String fileName2 = dataRow["FILE_NAME"].ToString();
                        // Both sides start from CompaniesDirectoryPath, since Directory.GetFiles
                        // returns paths prefixed with the directory as it was passed.
                        String paths = Path.Combine(folderName, fileName2);
                        String fullPath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, paths);
                        // Case-sensitive ordinal string equality, so a path that differs only in
                        // letter case counts as unlisted.
                        if (fileName.Equals(fullPath))
                        {
                            shouldDelete = true;
                            break;
                        }
                    }
                    if (!shouldDelete)
                    {
                        // index以外は削除
                        System.IO.File.Delete(fileName);
                        // The file's own folder is checked after each deletion.
                        string folderName = Path.GetDirectoryName(fileName);
                        // The parent folder is removed only once nothing remains under it,
                        // including in subfolders; any empty subfolders are removed along with it.
                        if(Directory.GetFiles(folderName, "*", SearchOption.AllDirectories).Length == 0)
                        {
                            Directory.Delete(folderName, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same matching and deletion rule as CompanyDbFileDelete, applied to the constructions
        /// directory and the construction_file rows.
        /// </summary>
        private void ConstructionDbFileDelete()
        {
            String defaultFileName = "default";
            DataTable dataTable = _model.SearchConstructionFile(CurrentCondition.CurrentDbControl);
            // The file list is taken once, before any file is deleted.
            String[] fileArray = Directory.GetFiles(CurrentCondition.ConstructionsDirectoryPath, "*", SearchOption.AllDirectories);
            for (int i = 0; i < fileArray.Length; i++)
            {
                String fileName = fileArray[i];
                // XXX或者YYデフォルトのファイルを無視
                if (!fileName.Contains(defaultFileName))
                {
                    // Set when the file matches a construction_file row; the file is removed only
                    // when it stays false.
                    bool shouldDelete = false;
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        String folderName = dataRow["FOLDER_NAME"].ToString();
                        String fileName2 = dataRow["FILE_NAME"].ToString();
                        String paths = Path.Combine(folderName, fileName2);
                        String fullPath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, paths);
                        // Exact, case-sensitive comparison of full paths built from the same
                        // directory value.
                        if (fileName.Equals(fullPath))
                        {
                            shouldDelete = true;
                            break;
                        }
                    }
                    if (!shouldDelete)
                    {
                        // index以外は削除
                        System.IO.File.Delete(fileName);
                        string folderName = Path.GetDirectoryName(fileName);
                        // The folder is deleted, with any empty subfolders, only when no file
                        // remains anywhere beneath it.
                        if (Directory.GetFiles(folderName, "*", SearchOption.AllDirectories).Length == 0)
                        {
                            Directory.Delete(folderName, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Settingファイルの更新
        /// </summary>
        private int UpdateSettingXml()
        {
            // Reads the settings file, sets two logging values and saves it again. A false result
            // from SaveXmlFile or any exception gives MigrationFailure (90).
            int ret = CompletionSuccess;

            try
            {
                ApplicationSetting applicationSetting = ReadSettingXml();
                // Both logging values are fixed here for every migrated installation, whatever the
                // source had.
                applicationSetting.DebugLogLevel = "3";
                applicationSetting.LogRotation = 60;
                // SaveXmlFile reports failure by returning false rather than throwing, so both
                // paths are handled.
                if (SaveXmlFile(applicationSetting) == false)
                {
                    ret = MigrationFailure;
                }
            }
            catch (Exception)
            {
                ret = MigrationFailure;
            }

            return ret;
        }
    }
}
