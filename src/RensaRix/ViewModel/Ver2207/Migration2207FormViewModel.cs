/*
 * Runs a data version-up in two background passes, reporting progress and outcome through
 * EventDelegation codes. The check pass copies the chosen source's index database for a version
 * check, then restores the current one and fills the InformationValue fields for display. The
 * migration pass copies files, then rebuilds each database: rows go into a freshly created
 * temporary database, the old file is deleted and recreated with the new schema, and the rows are
 * inserted back. The 2201 stage runs before the 2207 stage, settings are then updated and
 * unregistered database files are deleted. Every step shares CurrentCondition's paths and
 * CurrentDbControl, and each stage runs only while the return code is still 20.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NLog;
using BrisaTra;
using IWshRuntimeLibrary;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2207;
using RensaRix.Model.Ver2207.Sql;
using SqliteController;

namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// バージョンアップFormのビューモデルクラスです。
    /// </summary>
    public class Migration2207FormViewModel : BaseViewModel
    {

        #region 定数

        // イベント定義
        public const int EventNoError = 1; // エラー無し
        /// <summary>
        /// Codes 11, 12 and 13 returned by the model's check steps are translated into these event
        /// numbers in ConfirmMigrationData. Any other failing code is reported as
        /// EventNoFileExists.
        /// </summary>
        public const int EventNoFileExists = 12; // 指定されたファイルが存在しない
        public const int EventFileNameError = 13; // ファイル名が違う
        public const int EventFileVersionError = 14; // AppData フォルダのバージョンが違う
        public const int EventFileAndFolderStructureError = 15; // ファイルおよびフォルダ構成が違う
        public const int EventGeneralError = 999; // 予期せぬエラー
        /// <summary>
        /// Progress events raised before each phase: 101 before the source information is read in
        /// the check pass, 102 at the start of the migration pass, 103 before the 2201 stage and
        /// 104 before the 2207 stage.
        /// </summary>
        public const int EventShowProgressBarOnLoading = 101; // バージョンアップの進捗状態を表すバーの表示
        public const int EventShowProgressBarOnMigrating = 102; // バージョンアップの進捗状態を表すバーの表示
        public const int EventShowProgressBarOnMigratingTo2201 = 103; // バージョンアップの進捗状態を表すバーの表示（2201への移行）
        public const int EventShowProgressBarOnMigratingTo2207 = 104; // バージョンアップの進捗状態を表すバーの表示（2207への移行）

        // 完了コード定義
        public const int MigrationSuccess = 80;
        /// <summary>
        /// MigrateData reports 80 or 81 on success, depending on whether any company yielded
        /// construction rows. It reports 90 for failed steps, with the step's code as detail, and
        /// 92 when the file copy does not return 20. DbFilesDelete returns 91, which then reaches
        /// the listener as a MigrationFailure detail.
        /// </summary>
        public const int MigrationSuccessWithPrivateConstructionCode = 81;
        public const int MigrationFailure = 90;
        public const int DeletionFailure = 91;
        public const int CopyFailure = 92;

        /// <summary>
        /// ConfirmMigrationData compares this value exactly with the model's ApplicationVersion,
        /// while MigrateData only checks whether FileVersion contains it.
        /// </summary>
        private const String ApplicationVersionIs2207 = "2207";
        private const String ApplicationVersionIs2207A = "2207A";

        /// <summary>
        /// Exactly one of these texts ends up in InformationValue05, chosen from the source's
        /// ApplicationVersion and the hasWorkingHistoryHeader result.
        /// </summary>
        private const String FromApplicationVersionIsOlderThan2207 = "前のバージョンが対象なので、バージョンアップは通常版への移行となります。";
        private const String FromApplicationVersionIs2207 = "通常版が選択されています。";
        private const String FromApplicationVersionIs2207A = "元請・一次下請作業方式版が選択されています。";

        #endregion
        #region 宣言
        
        /// <summary>
        /// These fields are written on the worker thread before the event is raised, so a listener
        /// should read them in its event handler. On a version error only InformationValue01 is
        /// set, and it holds the source's FileVersion.
        /// </summary>
        public string InformationValue01;
        public string InformationValue02;
        public string InformationValue03;
        public string InformationValue04;
        public string InformationValue05;

        /// <summary>
        /// 移行開始日時
        /// </summary>
        public DateTime MigrationStartDateTime;

        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger(); // NLoggerオブジェクト

        // スレッド
        private System.Threading.Thread _confirmThread; // チェックボタンが押された時の処理を振り分けるスレッド

        // Modelオブジェクト
        private Migration2207FormModel _model;
        
        /// <summary>
        /// Set only by MigrationCompanyTo2207, which resets it to false and raises it when any
        /// company database returns construction rows. It selects between the two success codes at
        /// the end of MigrateData.
        /// </summary>
        private bool _hasPrivateConstructionCode;

        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public Migration2207FormViewModel() : base()
        {
            // One model instance serves both passes. MigrateData calls GetMigrationDataInformation
            // again, so its FileVersion and size values reflect the path passed to that pass.
            this._model = new Migration2207FormModel();
        }

        /// <summary>
        /// スレッドを実行して、データ移行に必要な情報を取得するイベントです。
        /// </summary>
        public void EventConfirmMigrationData(string filePath)
        {
            // The worker is a background thread, so it does not keep the process alive on exit.
            // The method returns at once, and results arrive only through EventDelegation calls
            // made on the worker thread.
            this._confirmThread = new System.Threading.Thread(() => ConfirmMigrationData(filePath));
            this._confirmThread.IsBackground = true;
            this._confirmThread.Start();
        }

        /// <summary>
        /// スレッドを実行して、データ移行を行うイベントです。
        /// </summary>
        public void EventRunMigration(string filePath)
        {
            // Reuses the same field as the check pass, so it references only the most recently
            // started thread.
            this._confirmThread = new System.Threading.Thread(() => MigrateData(filePath));
            this._confirmThread.IsBackground = true;
            this._confirmThread.Start();
        }

        /// <summary>
        /// ドラッグしたファイルが、ショートカットファイルの場合は、ショートカット元を返します。
        /// </summary>
        public string GetFilePathWithFileDrop(DragEventArgs e)
        {
            // Only the first dropped path is used. The cast assumes the drop carries FileDrop
            // data, a string array.
            string filePath = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];

            string extension = Path.GetExtension(filePath);
            // The comparison is case-sensitive, so only a lowercase .lnk extension is resolved
            // through the shortcut object. Any other path is returned unchanged.
            if (".lnk" == extension)
            {
                WshShell shell = new WshShell();
                // Loads the existing shortcut file through the Windows Script Host COM object and
                // returns the path it points to.
                return ((IWshShortcut)shell.CreateShortcut(filePath)).TargetPath.ToString();
            }

            return filePath;
        }

        #endregion
        #region 内部処理

        /// <summary>
        /// データ移行に必要な情報を取得します。
        /// </summary>
        private void ConfirmMigrationData(string filePath)
        {
            // These version strings are handed unchanged to the model's VersionCheck, which
            // decides the result code.
            string[] unSupportedApplicationVersions = new string[] {"2201", Migration2207FormViewModel.ApplicationVersionIs2207, "2303", "2308" };
            // A relative path, so it resolves against the process's current directory. It is
            // passed together with CurrentCondition.IndexDbFilePath so the current index can be
            // put back afterwards.
            string currentIndexDbFilePath = System.IO.Path.Combine("appdata", "index", "index.sqlite3");

            // 指定ファイルと現在のindex.sqlite3ファイルのコピー（リストア用）
            int resultConfirm = _model.IndexDbFileCopy(filePath, "就労実績報告作成ツール.exe", currentIndexDbFilePath, CurrentCondition.IndexDbFilePath);

            // 指定ファイルの存在およびファイル状態等のチェック
            bool hasWorkingHistoryHeader = false;
            // Captured before resultConfirm is overwritten by VersionCheck, so the restore below
            // depends on the copy having succeeded, not on the check.
            bool indexCopied = resultConfirm == 1;
            if (resultConfirm == 1)
            {
                // The version check and IsRunModeCcus run on the database opened here, which is
                // closed again before the restore.
                CurrentCondition.CurrentDbControl.OpenDb("");
                //　指定のファイルのバージョンチェック
                resultConfirm = _model.VersionCheck(CurrentCondition.CurrentDbControl, unSupportedApplicationVersions);
                // Queried while the copied index is open. The answer is kept for choosing the
                // InformationValue05 text after the restore.
                hasWorkingHistoryHeader = IsRunModeCcus(true);
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            // 現在のindex.sqlite3ファイルを戻す（リストア用）
            if (indexCopied)
            {
                // Restoring the current index happens whenever the copy succeeded; a failed
                // version check keeps its own code for the error event.
                int resultReturn = _model.IndexDbFileReturn(filePath, CurrentCondition.IndexDbFilePath);
                // When the check passed, the restore result decides success, so a failed restore
                // code reaches the switch below.
                if (resultConfirm == 1)
                {
                    resultConfirm = resultReturn;
                }
            }

            // イベント通知
            if (resultConfirm != 1)
            {

                // Traced example: a result of 13 stores FileVersion in InformationValue01 and
                // raises EventFileVersionError (14). A result of 11 raises EventNoFileExists (12).
                // Any unlisted code also raises EventNoFileExists.
                switch (resultConfirm)
                {
                    case 11:
                        EventDelegation(Migration2207FormViewModel.EventNoFileExists);
                        break;
                    case 12:
                        EventDelegation(Migration2207FormViewModel.EventFileNameError);
                        break;
                    case 13:
                        this.InformationValue01 = _model.FileVersion;
                        EventDelegation(Migration2207FormViewModel.EventFileVersionError);
                        break;
                    default:
                        EventDelegation(Migration2207FormViewModel.EventNoFileExists);
                        break;
                }

                // Stops the pass so no source information is gathered after a failed check.
                return;
            }

            // From here on the check has passed, so the listener gets a progress event before the
            // source folder is read.
            EventDelegation(EventShowProgressBarOnLoading);
            System.Threading.Thread.Sleep(500);

            // 指定ファイルのIndexデータベースファイルからデータ移行前の情報を取得
            bool result = _model.GetMigrationDataInformation(filePath, @"app\system\f45.exe", @"appdata\setting\setting.xml", @"appdata\index");

            // 各情報をセット
            InformationValue01 = _model.FileVersion;
            InformationValue02 = _model.RegisteredCompanyName;
            InformationValue03 = _model.LatestDateTime;
            InformationValue04 = _model.TotalFileSize;
            // Example: ApplicationVersion "2207" with hasWorkingHistoryHeader true gives the 2207A
            // text. "2207" with false gives the normal-version text. Any other value keeps the
            // older-version text.
            InformationValue05 = FromApplicationVersionIsOlderThan2207;
            if (_model.ApplicationVersion == ApplicationVersionIs2207)
            {
                InformationValue05 = FromApplicationVersionIs2207;
                if (hasWorkingHistoryHeader)
                {
                    InformationValue05 = FromApplicationVersionIs2207A;
                }
            }
            // イベント通知
            if (result)
            {
                EventDelegation(EventNoError);
            }
            else
            {
                EventDelegation(EventFileAndFolderStructureError);
            }
        }

        /// <summary>
        /// 実際のデータ移行を行います。
        /// </summary>
        private void MigrateData(string filePath)
        {
            EventDelegation(EventShowProgressBarOnMigrating);
            System.Threading.Thread.Sleep(500);

            // 指定ファイルのIndexデータベースファイルからデータ移行前の情報を取得
            bool result = _model.GetMigrationDataInformation(filePath, @"app\system\f45.exe", @"appdata\setting\setting.xml", @"appdata\index");

            // Read after the call above, so the size belongs to this pass's source. It is handed
            // to RunMigration.
            long totalLongFileSize = _model.TotalFileSizeByte;

            if (!result)
            {
                // イベント通知
                EventDelegation(Migration2207FormViewModel.MigrationFailure, Migration2207FormViewModel.EventFileAndFolderStructureError.ToString());

                NLogger.Info("ファイルチェックエラー");
                return;
            }

            NLogger.Info("ファイルコピー開始");
            // 20 means the copy succeeded. Any other value is replaced by CopyFailure, so the
            // specific copy code is not reported.
            int returnCode = _model.RunMigration(filePath, CurrentCondition.AppDataDirectory, CurrentCondition.LocalTopDirectory, totalLongFileSize);
            if (returnCode == 20)
            {
                NLogger.Info("データ移行開始");
                // After the copy, the settings XML is read and applied to CurrentCondition.
                // CurrentCondition is then saved before any database is rebuilt, so later steps
                // see the copied settings.
                ApplicationSetting oldApplicationSetting = ReadSettingXml();
                SetCurrentConditionFromXmlFile(oldApplicationSetting);
                CurrentCondition.SaveInstance();
            }
            else
            {
                NLogger.Info("ファイルコピー失敗");
                returnCode = Migration2207FormViewModel.CopyFailure;
            }

            // Each following block runs only while returnCode is still 20, so the first failing
            // step's code is the one reported.
            if (returnCode == 20)
            {
                // Matching is by substring. A FileVersion containing "2201" or "2207" runs the
                // 2201 stage and then, below, the 2207 stage. One containing "2303" runs only the
                // 2207 stage.
                if (_model.FileVersion.Contains("2201") || _model.FileVersion.Contains(ApplicationVersionIs2207))
                {
                    EventDelegation(EventShowProgressBarOnMigratingTo2201);
                    if (_model.FileVersion.Contains("2201"))
                    {
                        NLogger.Info("データ移行開始（2103から2201）");
                    }
                    else
                    {
                        NLogger.Info("データ移行開始（2108から2201）");
                    }
                    // Returns 20 or 28. Any other value skips every later stage.
                    returnCode = MigrationTo2201();
                    if (_model.FileVersion.Contains("2201"))
                    {
                        NLogger.Info("データ移行終了（2103から2201）");
                    }
                    else
                    {
                        NLogger.Info("データ移行終了（2108から2201）");
                    }
                }
            }

            if (returnCode == 20)
            {
                // The 2207 stage rebuilds the index, company and construction databases in that
                // order and returns 20, 26, 27 or 28.
                if (_model.FileVersion.Contains("2201") || _model.FileVersion.Contains(ApplicationVersionIs2207) || _model.FileVersion.Contains("2303"))
                {
                    EventDelegation(EventShowProgressBarOnMigratingTo2207);
                    NLogger.Info("データ移行開始（2201から2207）");
                    returnCode = MigrationTo2207();
                    NLogger.Info("データ移行終了（2201から2207）");
                }
            }

            if (returnCode == 20)
            {
                if (_model.FileVersion.Contains("2308"))
                {
                    NLogger.Info("データ移行開始（2207から2207）");
                    NLogger.Info("データ移行終了（2207から2207）");
                }
            }

            if (returnCode == 20)
            {
                // Settings and cleanup run only after every database stage returned 20.
                returnCode = UpdateSettingXml();
            }
            if (returnCode == 20)
            {
                returnCode = DbFilesDelete();
            }

            // Runs whatever the outcome, so the current condition is reloaded even after a
            // failure, before the listener is notified.
            LoadCurrentConditionAndAttach();

            // Example: a company-stage exception yields 27, which reaches the default branch and
            // is sent as MigrationFailure with detail "27". A failed file copy yields 92 and
            // raises CopyFailure without a detail.
            switch (returnCode)
            {
                case 20:
                    NLogger.Info("データ移行正常終了 データ移行開始日時：" + MigrationStartDateTime.ToString());
                    if (this._hasPrivateConstructionCode)
                    {
                        EventDelegation(MigrationSuccessWithPrivateConstructionCode);
                    }
                    else
                    {
                        EventDelegation(MigrationSuccess);
                    }
                    break;

                case Migration2207FormViewModel.CopyFailure:
                    NLogger.Info("データ移行異常終了 データ移行開始日時：" + MigrationStartDateTime.ToString());
                    EventDelegation(CopyFailure);
                    break;

                default:
                    NLogger.Error("データ移行異常終了 データ移行開始日時：" + MigrationStartDateTime.ToString());
                    EventDelegation(Migration2207FormViewModel.MigrationFailure, returnCode.ToString());
                    break;
            }
        }

        #region runMigrationTo2201

        /// <summary>
        /// The 2201 stage consists only of the construction database rebuild.
        /// </summary>
        private int MigrationTo2201()
        {
            return MigrationConstructionTo2201();
        }

        /// <summary>
        /// Construction.dbの移行処理
        /// </summary>
        private int MigrationConstructionTo2201()
        {
            // Any exception abandons the remaining rows and returns 28. Rows already processed
            // keep their rebuilt files.
            try
            {
                // Stays 20 unless an exception is thrown. No step inside reports failure any other
                // way.
                int result = 20;
                InitializeDatabaseModel initializeDatabaseModel = new InitializeDatabaseModel();
                MigrationTo2201Model to2201Model = new MigrationTo2201Model();

                // デフォルトDb作成・オープン
                AttachDb();
                // The default-database password property is cleared before it is used to create
                // the default construction database from scratch.
                CurrentCondition.DefaultConstructionDbPassword = "";
                List<string> listCreateTable = MigrationTo2201Sql.GetSqlCreateTableForConstruction();
                initializeDatabaseModel.InitializeDatabase(listCreateTable, CurrentCondition.DefaultConstructionDbFilePath, CurrentCondition.DefaultConstructionDbPassword, false, DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);

                // 会社別就労実績報告データベースごとに処理を行う
                foreach (DataRow dataRow in to2201Model.SearchConstructionFile(CurrentCondition.CurrentDbControl).Rows)
                {
                    // デフォルトDb閉じる
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // テンポラリDB作成（ファイルを作成し直す）
                    CurrentCondition.TemporaryDbPassword = "";
                    // Deleting the temporary file first makes every row start from an empty
                    // temporary database with the 2201 temp schema.
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    List<string> listCreateTableForCompanyTemp = MigrationTo2201Sql.GetSqlCreateTableForConstructionTemp();
                    initializeDatabaseModel.InitializeDatabase(listCreateTableForCompanyTemp, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);

                    // 現場Db開く
                    CurrentCondition.SetConstructionMainInformation(dataRow["contractor_kyosai_keiyaku_code"].ToString(), dataRow["contractor_branch_code"].ToString(), dataRow["construction_code"].ToString(), "", "", "", "", "", "", "", "", "", "", "");
                    // These reporter codes, together with the contractor and construction codes
                    // set just above, are what CurrentCondition holds when the insert helpers
                    // reopen the current database.
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = dataRow["reporter_kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = dataRow["reporter_branch_code"].ToString();

                    // テンポラリDBの入力
                    InsertConstructionTempVersion2201(to2201Model);

                    // 現場Db閉じる
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // 元請会社DBを新規にして、テンポラリDBから取得した値をインサートする
                    Util.DeleteFile(CurrentCondition.ConstructionDbFilePath);
                    // The old construction file was deleted just above, so at this point its rows
                    // exist only in the temporary database. A failure before the inserts below
                    // completes leaves them there and returns 28.
                    List<string> listCreateTableForConstruction = MigrationTo2201Sql.GetSqlCreateTableForConstruction();
                    initializeDatabaseModel.InitializeDatabase(listCreateTableForConstruction, CurrentCondition.ConstructionDbFilePath, CurrentCondition.ConstructionDbPassword, false, DbControl.CreateDbModeEnum.Normal);

                    // Copies the rows saved in the temporary database into the freshly created
                    // construction database.
                    InsertConstructionVersion2201(to2201Model);

                    // Removes every non-.sqlite3 file under the construction's folder. If the
                    // folder does not exist, Directory.GetFiles throws and the stage returns 28.
                    string deleteDirectory = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, dataRow["folder_name"].ToString());
                    DeleteFile(deleteDirectory);
                }

                // Reached only when every row was rebuilt without an exception. An empty
                // construction list also returns 20.
                return result;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error("Construction移行処理エラー");
                NLogger.Error(e);
                return 28;
            }
        }

        /// <summary>
        /// テンポラリDbオープン中に実行
        /// </summary>
        private void InsertConstructionTempVersion2201(MigrationTo2201Model to2201Model)
        {
            // Reopens the current database through AttachDb, then runs the twelve temp inserts in
            // this fixed order on that connection.
            AttachDb();

            // Construction（テンポラリDb）から取得した値をインサートする
            to2201Model.InsertConstructionAndWorkerTemp(CurrentCondition.CurrentDbControl);
            to2201Model.InsertConstructionTreeTemp(CurrentCondition.CurrentDbControl);
            to2201Model.InsertMonthlyTemp(CurrentCondition.CurrentDbControl);
            to2201Model.InsertWorkingHistoryMonthlyTemp(CurrentCondition.CurrentDbControl);
            to2201Model.InsertWorkingHistoryTemp(CurrentCondition.CurrentDbControl);
            to2201Model.InsertWorkingHistoryDifferenceTemp(CurrentCondition.CurrentDbControl);
            to2201Model.InsertCertificateReportTemp(CurrentCondition.CurrentDbControl);
            to2201Model.InsertTrProrateOriginationConstructionSaveTemp(CurrentCondition.CurrentDbControl);
            to2201Model.InsertTrProrateDestinationConstructionSaveTemp(CurrentCondition.CurrentDbControl);
            to2201Model.InsertTrSelectedFirstCompanySaveTemp(CurrentCondition.CurrentDbControl);
            to2201Model.InsertTrProrateHistoryTemp(CurrentCondition.CurrentDbControl);
            to2201Model.InsertTrConstructionCertificateReportTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 元請DBオープン中に実行
        /// </summary>
        private void InsertConstructionVersion2201(MigrationTo2201Model to2201Model)
        {
            // Same pattern as the temp copy, but with the non-temp insert methods, run after the
            // construction file has been recreated.
            AttachDb();
            to2201Model.InsertConstructionAndWorker(CurrentCondition.CurrentDbControl);
            to2201Model.InsertConstructionTree(CurrentCondition.CurrentDbControl);
            to2201Model.InsertMonthly(CurrentCondition.CurrentDbControl);
            to2201Model.InsertWorkingHistoryMonthly(CurrentCondition.CurrentDbControl);
            to2201Model.InsertWorkingHistory(CurrentCondition.CurrentDbControl);
            to2201Model.InsertWorkingHistoryDifference(CurrentCondition.CurrentDbControl);
            to2201Model.InsertCertificateReport(CurrentCondition.CurrentDbControl);
            to2201Model.InsertTrProrateOriginationConstructionSave(CurrentCondition.CurrentDbControl);
            to2201Model.InsertTrProrateDestinationConstructionSave(CurrentCondition.CurrentDbControl);
            to2201Model.InsertTrSelectedFirstCompanySave(CurrentCondition.CurrentDbControl);
            to2201Model.InsertTrProrateHistory(CurrentCondition.CurrentDbControl);
            to2201Model.InsertTrConstructionCertificateReport(CurrentCondition.CurrentDbControl);
        }

        #endregion
        #region runMigrationTo2207

        /// <summary>
        /// Example: if MigrationIndexTo2207 returns 26, neither the company nor the construction
        /// rebuild runs, and 26 is returned.
        /// </summary>
        private int MigrationTo2207()
        {
            int result = 20;

            result = MigrationIndexTo2207();

            if (result == 20)
            {
                result = MigrationCompanyTo2207();
            }

            if (result == 20)
            {
                result = MigrationConstructionTo2207();
            }

            return result;
        }

        /// <summary>
        /// Index.dbの移行処理
        /// </summary>
        private int MigrationIndexTo2207()
        {
            // An exception returns 26. If it happens after the index file is deleted, the index
            // rows remain only in the temporary database.
            try
            {
                int result = 20;
                InitializeDatabaseModel initializeDatabaseModel = new InitializeDatabaseModel();

                #region index.sqlite3コピー

                // テンポラリDB作成（ファイルを作成し直す）
                CurrentCondition.TemporaryDbPassword = "";
                Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                List<string> listCreateTableForIndexTemp = Migration2207FormSql.GetSqlCreateTableForIndexTemp();
                // The temporary database is recreated with the 2207 index temp schema before the
                // current index rows are copied into it.
                initializeDatabaseModel.InitializeDatabase(listCreateTableForIndexTemp, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);

                // テンポラリDBの入力
                InsertIndexTempVersion2207();

                // CurrentDb閉じる
                CurrentCondition.CurrentDbControl.CloseDb("");

                // 古いフォーマットのIndexDBソース削除
                Util.DeleteFile(CurrentCondition.IndexDbFilePath);

                // 新しいフォーマットでindex.sqlite3を新規作成
                List<string> listCreateTableForIndex = InitializeDatabaseSql.GetSqlCreateTableForIndex();
                // Unlike the other InitializeDatabase calls here, this one passes true as the
                // fourth argument and uses the index password.
                initializeDatabaseModel.InitializeDatabase(listCreateTableForIndex, CurrentCondition.IndexDbFilePath, CurrentCondition.IndexDbPassword, true, DbControl.CreateDbModeEnum.Normal);

                // テンポラリDBから取得した値をインサートする
                InsertIndexVersion2207();

                #endregion

                return result;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error("Index移行処理エラー");
                NLogger.Error(e);
                return 26;
            }
        }

        /// <summary>
        /// Company.dbの移行処理
        /// </summary>
        private int MigrationCompanyTo2207()
        {
            // Any exception stops the loop and returns 27. Companies already processed keep their
            // rebuilt files.
            try
            {
                int result = 20;
                InitializeDatabaseModel initializeDatabaseModel = new InitializeDatabaseModel();
                // One form view model is reused for every company that needs a manually entered
                // construction number.
                var companyFormViewModel = new CompanyFormViewModel();

                // デフォルトDb作成・オープン
                AttachDb();
                CurrentCondition.DefaultCompanyDbPassword = "";
                List<string> listCreateTable = InitializeDatabaseSql.GetSqlCreateTableForCompany();
                // The default company database is recreated from scratch with the 2207 company
                // schema before the company list is read.
                initializeDatabaseModel.InitializeDatabase(listCreateTable, CurrentCondition.DefaultCompanyDbFilePath, CurrentCondition.DefaultCompanyDbPassword, false, DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);
                
                // The company list is fully loaded into a DataTable here, so closing the database
                // inside the loop does not disturb the iteration.
                DataTable companyFileTable = _model.SearchCompanyFile(CurrentCondition.CurrentDbControl);

                // Reset before the loop, so only companies processed in this run count. An empty
                // list leaves the flag false.
                _hasPrivateConstructionCode = false;

                // 会社別就労実績報告データベースごとに処理を行う
                foreach (DataRow dataRow in companyFileTable.Rows)
                {
                    // デフォルトDb閉じる
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // テンポラリDB作成（ファイルを作成し直す）
                    CurrentCondition.TemporaryDbPassword = "";
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    List<string> listCreateTableForCompanyTemp = Migration2207FormSql.GetSqlCreateTableForCompanyTemp();
                    initializeDatabaseModel.InitializeDatabase(listCreateTableForCompanyTemp, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);


                    // 会社Db開く
                    CurrentCondition.SetConstructionMainInformation(dataRow["kyosai_keiyaku_code"].ToString(), dataRow["branch_code"].ToString(), "", "", "", "", "", "", "", "", "", "", "", "");
                    // The same row codes are stored as both the registered and the reporting
                    // company before the insert helpers reopen the database.
                    CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode = dataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.RegisteredCompanyBranchCode = dataRow["branch_code"].ToString();
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = dataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = dataRow["branch_code"].ToString();

                    // テンポラリDBの入力
                    string branchBusinessCode = dataRow["branch_business_code"].ToString();
                    // The company's branch business code is passed to the construction temp
                    // insert.
                    InsertCompanyTempVersion2207(branchBusinessCode);

                    // Checked while the company database opened by the temp insert is still open,
                    // before it is closed below. One company with construction rows is enough to
                    // set the flag.
                    if (_model.SearchConstruction(CurrentCondition.CurrentDbControl).Rows.Count > 0)
                    {
                        this._hasPrivateConstructionCode = true;
                    }

                    // 会社Db閉じる
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // 元請会社DBを新規にして、テンポラリDBから取得した値をインサートする
                    Util.DeleteFile(CurrentCondition.CompanyDbFilePath);
                    List<string> listCreateTableForCompany = InitializeDatabaseSql.GetSqlCreateTableForCompany();
                    // The old company file was deleted above, so its data survives only in the
                    // temporary database until InsertCompanyVersion2207 finishes.
                    initializeDatabaseModel.InitializeDatabase(listCreateTableForCompany, CurrentCondition.CompanyDbFilePath, CurrentCondition.CompanyDbPassword, false, DbControl.CreateDbModeEnum.Normal);

                    InsertCompanyVersion2207();

                    #region 手入力工事番号登録
                    var companyType = dataRow["company_type"].ToString();
                    // Only company types "1" and "3" with an empty corporate_number are registered
                    // through CreatePrivateConstruction. The row's codes, name and cutoff date are
                    // placed in the form's Map first.
                    if (companyType.Equals("1") || companyType.Equals("3"))
                    {
                        if (string.IsNullOrEmpty(dataRow["corporate_number"].ToString()))
                        {
                            companyFormViewModel.Map.Put("kyosai_keiyaku_code", dataRow["kyosai_keiyaku_code"].ToString());
                            companyFormViewModel.Map.Put("branch_code", dataRow["branch_code"].ToString());
                            companyFormViewModel.Map.Put("branch_business_code", dataRow["branch_business_code"].ToString());
                            companyFormViewModel.Map.Put("kyosai_keiyaku_name", dataRow["kyosai_keiyaku_name"].ToString());
                            companyFormViewModel.Map.Put("cutoff_date", dataRow["cutoff_date"].ToString());
                            companyFormViewModel.CreatePrivateConstruction(1, "2308");
                        }
                    }
                    #endregion
                    
                    // Removes every non-.sqlite3 file under the company folder. A missing folder
                    // makes Directory.GetFiles throw, which returns 27.
                    string deleteDirectory = Path.Combine(CurrentCondition.CompaniesDirectoryPath, dataRow["folder_name"].ToString());
                    DeleteFile(deleteDirectory);
                }

                return result;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error("Company移行処理エラー");
                NLogger.Error(e);
                return 27;
            }
        }

        /// <summary>
        /// Construction.dbの移行処理
        /// </summary>
        private int MigrationConstructionTo2207()
        {
            // Any exception stops the loop and returns 28. Constructions already processed keep
            // their rebuilt files.
            try
            {
                int result = 20;
                InitializeDatabaseModel initializeDatabaseModel = new InitializeDatabaseModel();

                // デフォルトDb作成・オープン
                AttachDb();
                CurrentCondition.DefaultConstructionDbPassword = "";
                List<string> listCreateTable = InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();
                // The default construction database is recreated from scratch with the
                // working-history schema, which is also used below for each rebuilt construction
                // file.
                initializeDatabaseModel.InitializeDatabase(listCreateTable, CurrentCondition.DefaultConstructionDbFilePath, CurrentCondition.DefaultConstructionDbPassword, false, DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);
                
                // Loaded into memory before the loop, so each row can close and reopen the current
                // database safely.
                DataTable constructionFileTable = _model.SearchConstructionFile(CurrentCondition.CurrentDbControl);

                // 会社別就労実績報告データベースごとに処理を行う
                foreach (DataRow dataRow in constructionFileTable.Rows)
                {
                    // デフォルトDb閉じる
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // テンポラリDB作成（ファイルを作成し直す）
                    CurrentCondition.TemporaryDbPassword = "";
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    List<string> listCreateTableForCompanyTemp = Migration2207FormSql.GetSqlCreateTableForConstructionTemp();
                    // Each row gets a fresh temporary database with the 2207 construction temp
                    // schema.
                    initializeDatabaseModel.InitializeDatabase(listCreateTableForCompanyTemp, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, DbControl.CreateDbModeEnum.Normal);

                    // 現場Db開く
                    CurrentCondition.SetConstructionMainInformation(dataRow["contractor_kyosai_keiyaku_code"].ToString(), dataRow["contractor_branch_code"].ToString(), dataRow["construction_code"].ToString(), "", "", "", "", "", "", "", "", "", "", "");
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = dataRow["reporter_kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = dataRow["reporter_branch_code"].ToString();

                    // テンポラリDBの入力
                    InsertConstructionTempVersion2207();

                    // 現場Db閉じる
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // 元請会社DBを新規にして、テンポラリDBから取得した値をインサートする
                    Util.DeleteFile(CurrentCondition.ConstructionDbFilePath);
                    List<string> listCreateTableForConstruction = InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();
                    // The previous construction file was deleted just above. Its rows are now only
                    // in the temporary database until InsertConstructionVersion2207 copies them
                    // back.
                    initializeDatabaseModel.InitializeDatabase(listCreateTableForConstruction, CurrentCondition.ConstructionDbFilePath, CurrentCondition.ConstructionDbPassword, false, DbControl.CreateDbModeEnum.Normal);

                    InsertConstructionVersion2207();

                    
                    string deleteDirectory = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, dataRow["folder_name"].ToString());
                    DeleteFile(deleteDirectory);
                }

                // Stays 20 unless an exception occurs. An empty construction list also returns 20.
                return result;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error("Construction移行処理エラー");
                NLogger.Error(e);
                return 28;
            }
        }

        #region Index

        /// <summary>
        /// テンポラリDbオープン中に実行
        /// </summary>
        private void InsertIndexTempVersion2207()
        {
            // Reopens the current index through AttachDb and copies its six tables into the
            // temporary database in this order.
            AttachDb();
            // Index（テンポラリDb）から取得した値をインサートする
            _model.InsertCompanyFileTemp(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionFileTemp(CurrentCondition.CurrentDbControl);
            _model.InsertActionHistoryTemp(CurrentCondition.CurrentDbControl);
            _model.InsertCompanyTemp(CurrentCondition.CurrentDbControl);
            _model.InsertSystemSettingTemp(CurrentCondition.CurrentDbControl);
            _model.InsertIoFilesHistoryTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// カレントDbオープン中に実行
        /// </summary>
        private void InsertIndexVersion2207()
        {
            // Runs after the index file was recreated with the new schema. It copies the six
            // tables back and then adds the branch business rows.
            AttachDb();
            _model.InsertCompanyFile(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionFile(CurrentCondition.CurrentDbControl);
            _model.InsertActionHistory(CurrentCondition.CurrentDbControl);
            _model.InsertCompany(CurrentCondition.CurrentDbControl);
            _model.InsertSystemSetting(CurrentCondition.CurrentDbControl);
            _model.InsertIoFilesHistory(CurrentCondition.CurrentDbControl);
            InsertBranchBusiness();
        }

        /// <summary>
        /// For each company in the new index, inserts a head-office branch business row with code
        /// "0000000". It also inserts a "not set" row for the company's own branch_business_code.
        /// Example: a company with code "0000012" gets two rows, one with "0000000" gets only the
        /// head-office row.
        /// </summary>
        private void InsertBranchBusiness()
        {
            foreach (DataRow dataRow in _model.SearchCompany(CurrentCondition.CurrentDbControl).Rows)
            {
                // 本店
                HashMap headOfficeMap = new HashMap();
                headOfficeMap.Put("kyosai_keiyaku_code", dataRow["kyosai_keiyaku_code"].ToString());
                headOfficeMap.Put("branch_business_code", "0000000");
                headOfficeMap.Put("branch_business_name", "（本店）");
                headOfficeMap.Put("validity_status", "1");
                SetUserNameInMap(headOfficeMap);
                _model.InsertBranchBusiness(CurrentCondition.CurrentDbControl, headOfficeMap);

                // 未設定（会社テーブルのbranch_business_codeが"0000000"場合は作らない）
                if (!"0000000".Equals(dataRow["branch_business_code"].ToString()))
                {
                    HashMap unSetMap = new HashMap();
                    unSetMap.Put("kyosai_keiyaku_code", dataRow["kyosai_keiyaku_code"].ToString());
                    unSetMap.Put("branch_business_code", dataRow["branch_business_code"].ToString());
                    unSetMap.Put("branch_business_name", "（未設定）");
                    unSetMap.Put("validity_status", "1");
                    SetUserNameInMap(unSetMap);
                    _model.InsertBranchBusiness(CurrentCondition.CurrentDbControl, unSetMap);
                }
            }
        }
        #endregion

        #region Company

        /// <summary>
        /// テンポラリDbオープン中に実行
        /// </summary>
        private void InsertCompanyTempVersion2207(string branchBusinessCode)
        {
            AttachDb();
            // Construction（テンポラリDb）から取得した値をインサートする
            _model.InsertConstructionTemp(CurrentCondition.CurrentDbControl, branchBusinessCode);
            _model.InsertWorkerTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryImportHeaderTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryImportDetailTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 元請DBオープン中に実行
        /// </summary>
        private void InsertCompanyVersion2207()
        {
            AttachDb();
            _model.InsertConstruction(CurrentCondition.CurrentDbControl);
            _model.InsertWorker(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryImportHeader(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryImportDetail(CurrentCondition.CurrentDbControl);
        }
        #endregion

        #region Construction

        /// <summary>
        /// テンポラリDbオープン中に実行
        /// </summary>
        private void InsertConstructionTempVersion2207()
        {
            AttachDb();
            // Construction（テンポラリDb）から取得した値をインサートする
            _model.InsertConstructionAndWorkerTemp(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionTreeTemp(CurrentCondition.CurrentDbControl);
            _model.InsertMonthlyTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryMonthlyTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryDifferenceTemp(CurrentCondition.CurrentDbControl);
            _model.InsertCertificateReportTemp(CurrentCondition.CurrentDbControl);
            _model.InsertTrProrateOriginationConstructionSaveTemp(CurrentCondition.CurrentDbControl);
            _model.InsertTrProrateDestinationConstructionSaveTemp(CurrentCondition.CurrentDbControl);
            _model.InsertTrSelectedFirstCompanySaveTemp(CurrentCondition.CurrentDbControl);
            _model.InsertTrProrateHistoryTemp(CurrentCondition.CurrentDbControl);
            _model.InsertTrConstructionCertificateReportTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 元請DBオープン中に実行
        /// </summary>
        private void InsertConstructionVersion2207()
        {
            AttachDb();
            _model.InsertConstructionAndWorker(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionTree(CurrentCondition.CurrentDbControl);
            _model.InsertMonthly(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryMonthly(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistory(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryDifference(CurrentCondition.CurrentDbControl);
            _model.InsertCertificateReport(CurrentCondition.CurrentDbControl);
            _model.InsertTrProrateOriginationConstructionSave(CurrentCondition.CurrentDbControl);
            _model.InsertTrProrateDestinationConstructionSave(CurrentCondition.CurrentDbControl);
            _model.InsertTrSelectedFirstCompanySave(CurrentCondition.CurrentDbControl);
            _model.InsertTrProrateHistory(CurrentCondition.CurrentDbControl);
            _model.InsertTrConstructionCertificateReport(CurrentCondition.CurrentDbControl);
        }
        #endregion
        #endregion

        /// <summary>
        /// カレントDBのオープン
        /// </summary>
        private void AttachDb()
        {
            // Replaces CurrentCondition.CurrentDbControl with whatever AttachDbControl returns for
            // the current path and password, then opens it. Every insert helper starts here, so
            // its inserts run on whatever database CurrentCondition points to at that moment.
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);
            CurrentCondition.CurrentDbControl.OpenDb("");
        }

        /// <summary>
        /// ディレクトリ配下のsqlite3以外のファイルを削除します。
        /// </summary>
        private void DeleteFile(string path)
        {
            // Searches recursively and deletes only files, never folders. The extension check is
            // an exact, case-sensitive match. Example: "x/setting.xml" is deleted and
            // "x/data.sqlite3" is kept.
            string[] files = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
            foreach (string fileFullName in files)
            {
                string ext = Path.GetExtension(fileFullName);
                if (!".sqlite3".Equals(ext))
                {
                    File.Delete(fileFullName); 
                }
            }
        }
        /// <summary>
        /// Db整理
        /// </summary>
        private int DbFilesDelete()
        {
            // Returns 20 when both cleanups finish. Any exception turns the result into
            // DeletionFailure.
            int result = 20;

            try
            {
                // Both cleanups read the registered file lists from the current database opened
                // here.
                CurrentCondition.CurrentDbControl.OpenDb("");

                CompanyDbFileDelete();
                ConstructionDbFileDelete();

                CurrentCondition.CurrentDbControl.CloseDb("");

            }
            catch (Exception)
            {
                result = DeletionFailure;
            }

            return result;
        }

        /// <summary>
        /// index.sqlite3に登録されていないCompanyDbファイルを削除します。
        /// </summary>
        private void CompanyDbFileDelete()
        {
            // Any file whose full path contains this text anywhere is kept without being checked
            // against the index.
            string mainFolder = "default";

            DataTable dataTable = _model.SearchCompanyFile(CurrentCondition.CurrentDbControl);

            // companiesの中身チェック
            string[] files = Directory.GetFiles(CurrentCondition.CompaniesDirectoryPath, "*", SearchOption.AllDirectories);
            foreach (string fullName in files)
            {
                if (fullName.Contains(mainFolder))
                {
                    continue;
                }

                bool hasRecord = false;

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // Example: a row with folder "c01" and file "company.sqlite3" keeps
                    // <companies>/c01/company.sqlite3. A file in a folder with no row is deleted.
                    string folderName = dataRow["FOLDER_NAME"].ToString();
                    string fileName = dataRow["FILE_NAME"].ToString();
                    string relativePath = Path.Combine(folderName, fileName);

                    string foundFileFullPath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, relativePath);

                    // ファイルが見つかったとき
                    if (fullName.Equals(foundFileFullPath))
                    {
                        hasRecord = true;
                        break;
                    }
                }

                // ファイルは存在するのにレコードが存在しない場合はファイルとディレクトリを削除
                if (!hasRecord)
                {
                    File.Delete(fullName);
                    string directory = Path.GetDirectoryName(fullName);
                    // The parent folder is removed only when no files remain under it; empty
                    // subfolders are removed along with it.
                    if (Directory.GetFiles(directory, "*", SearchOption.AllDirectories).Length == 0)
                    {
                        Directory.Delete(directory, true);
                    }
                }
            }
        }

        /// <summary>
        /// index.sqlite3に登録されていないConstructionDbファイルを削除します。
        /// </summary>
        private void ConstructionDbFileDelete()
        {
            // Mirrors the company cleanup for the constructions directory. Paths containing this
            // text anywhere are skipped.
            string mainFolder = "default";

            DataTable dataTable = _model.SearchConstructionFile(CurrentCondition.CurrentDbControl);

            // constructionsの中身チェック
            string[] files = Directory.GetFiles(CurrentCondition.ConstructionsDirectoryPath, "*", SearchOption.AllDirectories);
            foreach (string fullName in files)
            {
                if (fullName.Contains(mainFolder))
                {
                    continue;
                }

                bool hasRecord = false;

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    string folderName = dataRow["FOLDER_NAME"].ToString();
                    string fileName = dataRow["FILE_NAME"].ToString();
                    string relativePath = Path.Combine(folderName, fileName);

                    string foundFileFullPath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, relativePath);

                    // ファイルが見つかったとき
                    if (fullName.Equals(foundFileFullPath))
                    {
                        hasRecord = true;
                        break;
                    }
                }

                // ファイルは存在するのにレコードが存在しない場合はファイルとディレクトリを削除
                if (!hasRecord)
                {
                    File.Delete(fullName);
                    string directory = Path.GetDirectoryName(fullName);
                    // Removes the parent folder only when no files remain anywhere beneath it.
                    // Empty subfolders go with it.
                    if (Directory.GetFiles(directory, "*", SearchOption.AllDirectories).Length == 0)
                    {
                        Directory.Delete(directory, true);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Reads the settings XML again, sets DebugLogLevel to "3" and LogRotation to 60, and saves
        /// it. A false save or an exception gives MigrationFailure, which skips the file cleanup.
        /// </summary>
        private int UpdateSettingXml()
        {
            int result = 20;
            try
            {
                ApplicationSetting applicationSetting = ReadSettingXml();
                applicationSetting.DebugLogLevel = "3";
                applicationSetting.LogRotation = 60;

                if (!SaveXmlFile(applicationSetting))
                {
                    result = MigrationFailure;
                }
            }
            catch (Exception)
            {
                result = MigrationFailure;
            }

            return result;
        }
    }
}
