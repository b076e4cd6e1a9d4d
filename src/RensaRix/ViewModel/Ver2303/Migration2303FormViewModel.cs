/*
 * Drives the data migration screen: it checks a folder chosen by the user, then copies that
 * folder's data into the local application folders and upgrades the SQLite databases one stage at
 * a time. Checking and migrating each run on a background thread started by the public Event
 * methods. Outcomes go back to the screen as integer codes through EventDelegation, and the
 * InformationValue fields are filled before the code is sent. Migration chains up to three stages,
 * chosen by substrings of the source file version and each gated on the previous one returning 20.
 * It then rewrites the settings file and removes leftover files. All database work goes through
 * the shared CurrentCondition state, whose current database control is re-attached and opened
 * before each batch of inserts and closed before files are deleted or recreated.
 */
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2207.Sql;
using RensaRix.Model.Ver2303.Sql;
using SqliteController;
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;

namespace RensaRix.ViewModel.Ver2303
{
    /// <summary>
    /// データ移行画面ViewModelクラス
    /// </summary>
    public class Migration2303FormViewModel : BaseViewModel
    {
        #region 処理コード

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(エラーなし)
        /// </summary>
        public const int EventNoError = 1;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(ファイル存在なし)
        /// </summary>
        public const int EventNoFileExists = 12;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(ファイル名エラー)
        /// </summary>
        public const int EventFileNameError = 13;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(ファイルバージョンエラー)
        /// </summary>
        public const int EventFileVersionError = 14;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(エラー発生)
        /// </summary>
        public const int EventFileAndFolderStructureError = 15;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(エラー発生)
        /// </summary>
        public const int EventGeneralError = 999;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(ロード時)
        /// </summary>
        public const int EventShowProgressBarOnLoading = 101;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(移行時)
        /// </summary>
        public const int EventShowProgressBarOnMigrating = 102;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(移行時2201)
        /// </summary>
        public const int EventShowProgressBarOnMigratingTo2201 = 103;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(移行時2207)
        /// </summary>
        public const int EventShowProgressBarOnMigratingTo2207 = 104;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(移行時2303)
        /// </summary>
        public const int EventShowProgressBarOnMigratingTo2303 = 105;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(移行成功)
        /// </summary>
        public const int MigrationSuccess = 80;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(移行成功 誤施工コードチェック用)
        /// </summary>
        public const int MigrationSuccessWithPrivateConstructionCode = 81;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(移行失敗)
        /// </summary>
        public const int MigrationFailure = 90;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(旧ファイルの削除失敗)
        /// </summary>
        public const int DeletionFailure = 91;

        /// <summary>
        /// 処理コードで使用する制御フラグを表す定数(ファイル移動に失敗)
        /// </summary>
        public const int CopyFailure = 92;

        #endregion

        #region 定数

        /// <summary>
        /// ログ出力用クラス
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// バージョン(2207)
        /// </summary>
        private const string ApplicationVersionIs2207 = "2207";

        /// <summary>
        /// バージョン(2303)
        /// </summary>
        private const string ApplicationVersionIs2303 = "2303";

        /// <summary>
        /// 移行前バージョンメッセージ(前のバージョン)
        /// </summary>
        private const string FromApplicationVersionIsOlderThan2207
            = "前のバージョンが対象なので、バージョンアップは通常版への移行となります。";

        /// <summary>
        /// 移行前バージョンメッセージ(2303)
        /// </summary>
        private const string FromApplicationVersionIs2303 = "通常版が選択されています。";

        /// <summary>
        /// 移行前バージョンメッセージ(2303A)
        /// </summary>
        private const string FromApplicationVersionIs2303A = "元請・一次下請作業方式版が選択されています。";

        #endregion

        #region フィールド

        /// <summary>
        /// ファイルバージョン
        /// 値:情報バリュー用
        /// </summary>
        public string InformationValue01;

        /// <summary>
        /// 登録名
        /// 値:情報バリュー用
        /// </summary>
        public string InformationValue02;

        /// <summary>
        /// 作成日時
        /// 値:情報バリュー用
        /// </summary>
        public string InformationValue03;

        /// <summary>
        /// ファイル総容量
        /// 値:情報バリュー用
        /// </summary>
        public string InformationValue04;

        /// <summary>
        /// 移行前バージョンメッセージ
        /// </summary>
        public string InformationValue05;

        /// <summary>
        /// データ移行開始日時
        /// ログ出力用
        /// </summary>
        public DateTime MigrationStartDateTime;

        #endregion

        #region プライベートフィールド

        /// <summary>
        /// 検証スレッド
        /// </summary>
        private System.Threading.Thread _confirmThread;

        /// <summary>
        /// データ移行画面用Modelクラス
        /// </summary>
        private Model.Ver2303.Migration2303FormModel _model;

        /// <summary>
        /// 誤った会社コードの施工案件の有無
        /// </summary>
        private bool _hasPrivateConstructionCode;

        #endregion

        #region 公開プロパティ

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Migration2303FormViewModel()
        {
            // One model instance serves both the check and the migration. In MigrateData,
            // GetMigrationDataInformation refreshes its FileVersion and TotalFileSizeByte, and the
            // later stage choices read those values. The same instance also runs the 2303 searches
            // and inserts.
            _model = new Model.Ver2303.Migration2303FormModel();
        }

        #endregion

        #region イベント

        /// <summary>
        /// 移行データの検証の呼出し
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public void EventConfirmMigrationData(string filePath)
        {
            //プログレスバー用のスレッド
            _confirmThread = new System.Threading.Thread(() => ConfirmMigrationData(filePath));
            // Background threads do not keep the process alive, so closing the application ends a
            // check still in progress. The result reaches the screen only through EventDelegation
            // calls made on this worker thread, not through a return value.
            _confirmThread.IsBackground = true;
            // Start returns at once. The InformationValue fields are written later by the worker,
            // so they are only meaningful after the screen has received a code from
            // EventDelegation.
            _confirmThread.Start();
        }

        /// <summary>
        /// データ移行の実行
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public void EventRunMigration(string filePath)
        {
            //プログレスバー用のスレッド
            _confirmThread = new System.Threading.Thread(() => MigrateData(filePath));
            // The same field is reused, so after this call it refers to the migration thread, not
            // to any earlier check thread.
            _confirmThread.IsBackground = true;
            _confirmThread.Start();
        }

        /// <summary>
        /// ファイルドロップによるパスの取得
        /// </summary>
        /// <param name="e">イベント引数</param>
        public string GetFilePathWithFileDrop(System.Windows.Forms.DragEventArgs e)
        {
            //ファイルパスを取得
            string targetFilePath = ((string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop))[0];

            //ドロップしたファイルの拡張子の取得
            string extension = System.IO.Path.GetExtension(targetFilePath);

            //ショートカットの場合、参照先のパスも確認する
            string dropFilePath;
            // The comparison is ordinal and case-sensitive. A shortcut whose extension is written
            // in capitals, such as "X.LNK", is not resolved, and its own path is returned
            // unchanged.
            if (".lnk".Equals(extension)) {
                //Windowsショートカットの操作ライブラリ
                IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                // Under Windows Script Host, CreateShortcut on an existing .lnk path loads that
                // shortcut's settings. Nothing is written unless Save is called, so the dropped
                // shortcut is only read here.
                IWshRuntimeLibrary.IWshShortcut shortCut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(targetFilePath);
                // The target the shortcut points to replaces the shortcut path. Later steps
                // receive this target, not the .lnk file.
                dropFilePath = shortCut.TargetPath.ToString();
            } else {
                dropFilePath = targetFilePath;
            }

            // Only the first entry of the dropped list is used; any further dropped items are
            // ignored. No existence or type check is done, so the returned path goes to the check
            // and migration steps exactly as dropped or resolved.
            return dropFilePath;
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// データ移行処理に使用するファイルパスについて検証を実施する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        private void ConfirmMigrationData(string filePath)
        {
            // These are the versions that VersionCheck is given to accept. A source reporting
            // "2308" passes the check, and MigrateData then runs no database stage for it.
            string[] versions = new string[]{"2201", ApplicationVersionIs2207, ApplicationVersionIs2303, "2308"};

            //ファイルバージョン取得
            string localPathOfFile = Path.Combine("appdata", "index", "index.sqlite3");
            // The source's index database is copied into CurrentCondition.IndexDbFilePath so it
            // can be opened for the version check. EventNoError means success; any other code
            // skips the checks below and goes to the mapping switch.
            int resultCode = _model.IndexDbFileCopy(filePath, "就労実績報告作成ツール.exe", localPathOfFile, CurrentCondition.IndexDbFilePath);
            // The copy outcome is kept separately because resultCode is overwritten by
            // VersionCheck. The copied file must still be handed back by IndexDbFileReturn even
            // when the version check fails.
            bool indexCopied = resultCode == EventNoError;

            //作業方式フラグ(true:element_switch.xml有り)
            bool hasElementSwitchXmlFile = false;

            if (resultCode == EventNoError) {
                // CurrentCondition.CurrentDbControlへのCurrentCondition.IndexDbFilePathの設定と
                // CurrentCondition.CurrentDbControl.OpenDb()はIndexDbFileCopy()では行われないので、ここで行う
                CurrentCondition.CurrentDbControl.OpenDb();
                // VersionCheck reads the freshly copied index through the shared control, which
                // must be open at this point. Its result replaces the copy result, so a rejected
                // version is reported even though the copy itself worked.
                resultCode = _model.VersionCheck(CurrentCondition.CurrentDbControl, versions);
                // The flag is read while the database is still open. It only decides which message
                // goes into InformationValue05 further down.
                hasElementSwitchXmlFile = IsRunModeCcus(true);
                // The control is closed before IndexDbFileReturn works on the same file.
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            if (indexCopied) {
                // Runs whenever the copy succeeded. A failed version check keeps its own code;
                // otherwise a failure here goes through the same code mapping as the earlier steps.
                int returnCode = _model.IndexDbFileReturn(filePath, CurrentCondition.IndexDbFilePath);
                // Example: if the version check returned 13 and the return step also fails, 13 is
                // kept and a version error is shown. If the version check returned EventNoError
                // and the return step fails with some code, that code is the one mapped below.
                if (resultCode == EventNoError) {
                    resultCode = returnCode;
                }
            }

            // Reached with any code other than EventNoError from the copy, the version check or
            // the return step. Each branch notifies the screen and ends the thread without showing
            // the progress bar.
            if (resultCode != EventNoError) {

                // The model's numbers are translated into this view model's constants: 11 becomes
                // EventNoFileExists (12), 12 becomes EventFileNameError (13), and 13 becomes
                // EventFileVersionError (14). Any other code, including one from
                // IndexDbFileReturn, is reported as EventNoFileExists. The numbers overlap but
                // mean different things on each side.
                switch (resultCode) {
                    case 11:
                        EventDelegation(EventNoFileExists);
                        return;
                    case 12:
                        EventDelegation(EventFileNameError);
                        return;
                    case 13:
                        // The detected file version is stored before the code is sent, so the
                        // screen can show which version was rejected.
                        InformationValue01 = _model.FileVersion;
                        EventDelegation(EventFileVersionError);
                        return;
                    default:
                        EventDelegation(EventNoFileExists);
                        return;
                }
            }

            //--プログレスバー表示用(開始)--------------------------------------------------
            EventDelegation(EventShowProgressBarOnLoading);
            // The half-second pause gives the screen time to show the progress bar before the
            // folder check starts. It delays every successful check by 500 ms.
            System.Threading.Thread.Sleep(500);
            //--プログレスバー表示用(終了)--------------------------------------------------

            //フォルダとファイルの検証
            bool confirmFolderAndFile = _model.GetMigrationDataInformation(filePath, Path.Combine("app", "system", "f45.exe"),
                Path.Combine("appdata", "setting", "setting.xml"), Path.Combine("appdata", "index"));

            // The information fields are filled whether or not the folder check passed, so the
            // screen has them for both EventNoError and EventFileAndFolderStructureError.
            InformationValue01 = _model.FileVersion;
            InformationValue02 = _model.RegisteredCompanyName;
            InformationValue03 = _model.LatestDateTime;
            InformationValue04 = _model.TotalFileSize;
            // The message for sources older than 2207 is the default, and it is only overridden
            // below.
            InformationValue05 = FromApplicationVersionIsOlderThan2207;

            // This is an exact comparison, unlike the Contains tests in MigrateData. Example:
            // ApplicationVersion "2207" with the flag set gives the 2303A message, "2303" without
            // the flag gives the standard message, and "2201" keeps the older-version message.
            if (_model.ApplicationVersion == ApplicationVersionIs2207
                || _model.ApplicationVersion == ApplicationVersionIs2303) {
                InformationValue05 = FromApplicationVersionIs2303;
                if (hasElementSwitchXmlFile) {
                    InformationValue05 = FromApplicationVersionIs2303A;
                }
            }

            //ファイルの検証が出来たら以降の処理は停止する
            if (confirmFolderAndFile) {
                // Success is reported only after all five information fields are set.
                EventDelegation(EventNoError);
                return;
            }

            // The information fields are already set even though the folder structure was
            // rejected, so the screen can show them next to the error.
            EventDelegation(EventFileAndFolderStructureError);
        }

        /// <summary>
        /// データ移行の実施
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        private void MigrateData(string filePath)
        {
            //--プログレスバー表示用(開始)------------------------------------------
            EventDelegation(EventShowProgressBarOnMigrating);
            // The same half-second pause lets the migration progress bar appear before the
            // blocking folder check and file copy.
            System.Threading.Thread.Sleep(500);
            //--プログレスバー表示用(終了)------------------------------------------
            
            //フォルダとファイルの検証
            bool confirmFolderAndFile = _model.GetMigrationDataInformation(filePath, Path.Combine("app", "system", "f45.exe"),
                Path.Combine("appdata", "setting", "setting.xml"), Path.Combine("appdata", "index"));

            //合計ファイルサイズ（単位 Byte）
            long totalFileSizeByte = _model.TotalFileSizeByte;

            //検証に失敗したら処理を終了する
            if (!confirmFolderAndFile) {
                // The folder check is run again here rather than relying on the earlier check, so
                // a folder that changed since then is caught. The screen receives MigrationFailure
                // (90) with "15" as its detail text, and no file is copied.
                EventDelegation(MigrationFailure, EventFileAndFolderStructureError.ToString());

                NLogger.Info("ファイルチェックエラー");
                return;
            }
                       
            //ファイルの移動処理
            NLogger.Info("ファイルコピー開始");
            // The byte total measured by the check just above is passed in with the source and
            // destination folders. The model signals a successful copy with 20; any other value is
            // treated below as a copy failure.
            int result = _model.RunMigration(filePath, CurrentCondition.AppDataDirectory, CurrentCondition.LocalTopDirectory, totalFileSizeByte);

            //設定情報を付け替えた後でもファイルバージョンの確認は行えるように一時保持しておく
            ApplicationSetting tmpSetting = new ApplicationSetting();

            // Only on a successful copy is tmpSetting replaced by the settings read from file. On
            // failure it stays a new ApplicationSetting, which is never applied because the
            // re-application near the end is skipped for CopyFailure.
            if (result == 20) {
                NLogger.Info("データ移行開始");
                //設定情報の付替
                tmpSetting = ReadSettingXml();

                SetCurrentConditionFromXmlFile(tmpSetting);
                // CurrentCondition is updated from the read settings and saved before the database
                // stages, which take all their paths and passwords from CurrentCondition.
                CurrentCondition.SaveInstance();
            } else {
                NLogger.Info("ファイルコピー失敗");
                result = CopyFailure;
            }

            //2201の処理
            if (result == 20 && _model.FileVersion.Contains("2201")) {

                // Stage selection by substring, traced: a FileVersion containing "2201" runs the
                // 2201, 2207 and 2303 stages in turn. "2207" runs the 2207 and 2303 stages, "2303"
                // runs only the 2303 stage, and "2308" runs none.
                EventDelegation(EventShowProgressBarOnMigratingTo2201);

                NLogger.Info("データ移行開始（2108から2201）");
                // A non-20 result here (28 on an exception) skips every later stage, the settings
                // update and the cleanup, because each of those checks for 20.
                result = MigrationTo2201();
                NLogger.Info("データ移行終了（2108から2201）");
            }

            //2207の処理
            if (result == 20) {
                // The 2207 stage returns the first failure among its index (26), company (27) and
                // construction (28) steps.
                if (_model.FileVersion.Contains("2201") || _model.FileVersion.Contains("2207")) {

                    EventDelegation(EventShowProgressBarOnMigratingTo2207);

                    NLogger.Info("データ移行開始（2201から2207）");
                    result = MigrationTo2207();
                    NLogger.Info("データ移行終了（2201から2207）");
                }
            }

            //2303の処理
            if (result == 20) {
                // The 2303 stage upgrades only the index and company databases. It returns 26 or
                // 28 on an exception.
                if(_model.FileVersion.Contains("2201") || _model.FileVersion.Contains("2207") || _model.FileVersion.Contains("2303")) {
                    EventDelegation(EventShowProgressBarOnMigratingTo2303);

                    NLogger.Info("データ移行開始（2207から2303）");
                    result = MigrationTo2303();
                    NLogger.Info("データ移行終了（2207から2303）");
                } else if (_model.FileVersion.Contains("2308")) {
                    //2308の処理
                    NLogger.Info("データ移行開始（2303から2303）");
                    // For a 2308 source only these two log lines are written and result stays 20,
                    // so the settings update and cleanup still run. A version matching none of the
                    // four substrings also keeps 20 and reaches the same steps.
                    NLogger.Info("データ移行終了（2303から2303）");
                }
            }

            if (result == 20) {
                // UpdateSettingXml returns 20 or MigrationFailure (90), and only 20 lets the
                // cleanup run.
                result = UpdateSettingXml();
            }

            // DbFilesDelete returns 20 or DeletionFailure (91).
            if (result == 20) {
                //旧ファイルの削除処理
                result = DbFilesDelete();
            }

            // 現行実行ファイルの情報は引き継がないように、設定情報を再設定する
            if (result != CopyFailure) {
                // This also runs for every failure after a successful copy, for example 26, 28, 90
                // or 91. It re-applies the settings read right after the copy and saves them.
                SetCurrentConditionFromXmlFile(tmpSetting);

                // Saved whenever the copy succeeded, so the settings file reflects the re-applied
                // values on both success and later failure.
                SaveXmlFileFromCurrentCondition();
            }

            // Final dispatch: 20 reports success, CopyFailure reports itself, and every other code
            // (26, 27, 28, 90 or 91) is sent as MigrationFailure with the code as text. For
            // example, a construction stage exception reaches the screen as code 90 with detail
            // "28".
            switch (result) {
                case 20:
                    NLogger.Info("データ移行正常終了 データ移行開始日時：" + MigrationStartDateTime.ToString());
                    // The flag is set only during the 2207 company step. For a source that skips
                    // that stage, it keeps whatever value an earlier run on this instance left,
                    // which is false on a fresh instance.
                    if (_hasPrivateConstructionCode == true) {
                        EventDelegation(MigrationSuccessWithPrivateConstructionCode);
                    } else {
                        EventDelegation(MigrationSuccess);
                    }
                    break;
                case CopyFailure:
                    // A copy failure is logged at Info level, while the other failures below are
                    // logged at Error level.
                    NLogger.Info("データ移行異常終了 データ移行開始日時：" + MigrationStartDateTime.ToString());
                    EventDelegation(CopyFailure);
                    break;
                default:
                    NLogger.Error("データ移行異常終了 データ移行開始日時：" + MigrationStartDateTime.ToString());
                    EventDelegation(MigrationFailure, result.ToString());
                    break;
            }
        }

        /// <summary>
        /// 設定DB 2201:2108から2201への移行
        /// </summary>
        /// <returns>処理コード</returns>
        private int MigrationTo2201()
        {
            //施工管理DB 2108から2201への移行
            return MigrationConstructionTo2201();
        }

        /// <summary>
        /// 施工管理DB 2108から2201への移行
        /// </summary>
        /// <returns>処理コード</returns>
        private int MigrationConstructionTo2201()
        {
            // Any exception in this stage returns 28. Construction files rebuilt for earlier rows
            // stay as they are.
            try {
                //正常終了フラグ
                int result = 20;

                //施工管理DBの初期化用クラス
                Model.InitializeDatabaseModel initializeDatabaseModel = new Model.InitializeDatabaseModel();

                //施工管理DB 施工情報取得
                Model.Ver2207.MigrationTo2201Model to2201Model = new Model.Ver2207.MigrationTo2201Model();
                // The current database is opened to read the list of construction files before
                // anything is rebuilt.
                AttachDb();

                CurrentCondition.DefaultConstructionDbPassword = "";
                System.Collections.Generic.List<string> strSql = MigrationTo2201Sql.GetSqlCreateTableForConstruction();
                // The default construction database is created again with an empty password in
                // forced mode, ahead of the per-construction loop.
                initializeDatabaseModel.InitializeDatabase(strSql, CurrentCondition.DefaultConstructionDbFilePath, CurrentCondition.DefaultConstructionDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);

                //旧バージョン施工管理DB所属
                foreach (DataRow constructionDataRow in to2201Model.SearchConstructionFile(CurrentCondition.CurrentDbControl).Rows) {
                    //ファイルを閉じる
                    CurrentCondition.CurrentDbControl.CloseDb();

                    //テーブル初期化用クラス
                    CurrentCondition.TemporaryDbPassword = "";
                    // The temporary database is deleted and recreated for each row, so rows copied
                    // for the previous construction are not carried into the next one.
                    BrisaTra.Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    System.Collections.Generic.List<string> strSqlForConstructionTemp = MigrationTo2201Sql.GetSqlCreateTableForConstructionTemp();
                    initializeDatabaseModel.InitializeDatabase(strSqlForConstructionTemp, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.Normal);

                    //施工管理DB取得
                    CurrentCondition.SetConstructionMainInformation(
                        constructionDataRow["contractor_kyosai_keiyaku_code"].ToString(),
                        constructionDataRow["contractor_branch_code"].ToString(),
                        constructionDataRow["construction_code"].ToString(),
                        "",
                        "",//契約日
                        "",
                        "",
                        "",
                        "",
                        "", //id_system
                        "", //id_user
                        "",
                        "",
                        "");

                    // The reporting company codes come from the row's reporter columns, which can
                    // differ from the contractor codes passed to SetConstructionMainInformation
                    // above.
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = constructionDataRow["reporter_kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = constructionDataRow["reporter_branch_code"].ToString();

                    //施工管理DBのTEMP登録
                    InsertConstructionTempVersion2201(to2201Model);

                    //ファイルを閉じる
                    CurrentCondition.CurrentDbControl.CloseDb();

                    //旧施工管理DBのファイルの削除
                    BrisaTra.Util.DeleteFile(CurrentCondition.ConstructionDbFilePath);

                    //次バージョン施工管理DB
                    System.Collections.Generic.List<string> strSqlForConstruction = MigrationTo2201Sql.GetSqlCreateTableForConstruction();
                    initializeDatabaseModel.InitializeDatabase(strSqlForConstruction, CurrentCondition.ConstructionDbFilePath, CurrentCondition.ConstructionDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.Normal);

                    // The old file has been deleted and recreated with the new schema, and is now
                    // filled by the second insert pass. The temporary inserts ran while the old
                    // file still existed.
                    InsertConstructionVersion2201(to2201Model);

                    string filePath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, constructionDataRow["folder_name"].ToString());
                    // DeleteFile removes every file under the construction's folder except those
                    // ending in ".sqlite3", and leaves the folders themselves in place.
                    DeleteFile(filePath);
                }

                return result;
            } catch (Exception ex) {
                Console.WriteLine(ex);
                NLogger.Error("Construction移行処理エラー");
                NLogger.Error(ex);
                // This code surfaces in MigrateData as MigrationFailure with detail "28".
                return 28;
            }
        }

        /// <summary>
        /// 施工管理DB登録処理(Temp)
        /// </summary>
        /// <param name="to2201Model">1.03⇒2207のデータ移行用Modelクラス</param>
        private void InsertConstructionTempVersion2201(Model.Ver2207.MigrationTo2201Model to2201Model)
        {
            // The control is re-attached from CurrentCondition's current path and password before
            // the twelve temporary inserts, so they use whatever database CurrentCondition points
            // to at this moment.
            AttachDb();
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
        /// 施工管理DB登録処理
        /// </summary>
        /// <param name="to2201Model">1.03⇒2207のデータ移行用Modelクラス</param>
        private void InsertConstructionVersion2201(Model.Ver2207.MigrationTo2201Model to2201Model)
        {
            //施工管理DB_作業員情報
            AttachDb();
            // These are the same twelve tables in the same order as the temporary pass, now using
            // the non-temporary insert methods.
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

        /// <summary>
        /// 設定・統合DB 2201:2108から2207への移行
        /// </summary>
        /// <returns>処理コード</returns>
        private int MigrationTo2207()
        {
            // The steps run index, then company, then construction; the first non-20 result ends
            // the chain. Example: if the company step returns 27, construction is skipped and 27
            // is returned.
            int result = 20;

            //設定DB 2201から2207への移行
            result = MigrationIndexTo2207();
            if (result == 20) {
                result = MigrationCompanyTo2207();
            }

            //施工管理DB 2201から2207への移行
            if (result == 20) {
                result = MigrationConstructionTo2207();
            }

            return result;
        }

        /// <summary>
        /// 設定DB 2201から2207への移行
        /// </summary>
        /// <returns>処理コード</returns>
        private int MigrationIndexTo2207()
        {
            try {
                //正常終了
                int result = 20;

                //施工管理DBの初期化用クラス
                Model.InitializeDatabaseModel initializeDatabaseModel = new Model.InitializeDatabaseModel();

                //統合DBのモデルクラス生成
                Model.Ver2303.MigrationTo2207Model to2207Model = new Model.Ver2303.MigrationTo2207Model();

                //設定DB_TEMP用登録
                CurrentCondition.TemporaryDbPassword = "";
                // The temporary file is removed first so the temporary tables are created on an
                // empty database.
                BrisaTra.Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                System.Collections.Generic.List<string> strSqlForIndexTemp = MigrationTo2207Sql.GetSqlCreateTableForIndexTemp();
                initializeDatabaseModel.InitializeDatabase(strSqlForIndexTemp, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.Normal);
                // The index rows are copied to the temporary database while the old index file
                // still exists; it is deleted only after this call.
                InsertIndexTempVersion2207(to2207Model);

                //ファイルを閉じる
                CurrentCondition.CurrentDbControl.CloseDb();

                //旧設定DBのファイルの削除
                BrisaTra.Util.DeleteFile(CurrentCondition.IndexDbFilePath);

                //次バージョン設定DB
                System.Collections.Generic.List<string> strSqlForIndex = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForIndex();
                // The index database is recreated with its own password. This is the only
                // InitializeDatabase call here with true as the fourth argument.
                initializeDatabaseModel.InitializeDatabase(strSqlForIndex, CurrentCondition.IndexDbFilePath, CurrentCondition.IndexDbPassword, true, SqliteController.DbControl.CreateDbModeEnum.Normal);

                //施工管理DB登録
                InsertIndexVersion2207(to2207Model);

                return result;
            } catch (Exception ex) {
                Console.WriteLine(ex);
                NLogger.Error("Index移行処理エラー");
                NLogger.Error(ex);
                // Any exception in the index step returns 26, which stops the company and
                // construction steps.
                return 26;
            }
        }

        /// <summary>
        /// 統合DB 2201:2108から2207への移行
        /// </summary>
        /// <returns>処理コード</returns>
        private int MigrationCompanyTo2207()
        {
            try {
                //正常終了
                int result = 20;

                //施工管理DBの初期化用クラス
                Model.InitializeDatabaseModel initializeDatabaseModel = new Model.InitializeDatabaseModel();

                //統合DBのモデルクラス生成
                CompanyFormViewModel companyFormViewModel = new CompanyFormViewModel();
                // The company form view model is created once and reused for every company row.
                // Its Map entries are overwritten each time before CreatePrivateConstruction is
                // called.
                Model.Ver2303.MigrationTo2207Model to2207Model = new Model.Ver2303.MigrationTo2207Model();

                //統合DBのファイル取得
                AttachDb();

                CurrentCondition.DefaultCompanyDbPassword = "";
                System.Collections.Generic.List<string> strSql = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForCompany();
                // The default company database is created again in forced mode with an empty
                // password before the loop.
                initializeDatabaseModel.InitializeDatabase(strSql, CurrentCondition.DefaultCompanyDbFilePath, CurrentCondition.DefaultCompanyDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);

                DataTable companyFileDataTable = to2207Model.SearchCompanyFile(CurrentCondition.CurrentDbControl);
                // The flag is reset once per run of this step. Inside the loop it only ever
                // becomes true, so a single company with matching constructions sets it for the
                // whole migration.
                _hasPrivateConstructionCode = false;
                foreach (DataRow companyFileDataRow in companyFileDataTable.Rows) {
                    //ファイルを閉じる
                    CurrentCondition.CurrentDbControl.CloseDb();

                    //統合DB_TEMP用登録
                    CurrentCondition.TemporaryDbPassword = "";
                    BrisaTra.Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    System.Collections.Generic.List<string> strSqlForCompanyTemp = MigrationTo2207Sql.GetSqlCreateTableForCompanyTemp();
                    initializeDatabaseModel.InitializeDatabase(strSqlForCompanyTemp, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.Normal);

                    //個社DB取得
                    CurrentCondition.SetConstructionMainInformation(
                        companyFileDataRow["kyosai_keiyaku_code"].ToString(),
                        companyFileDataRow["branch_code"].ToString(),
                        "",
                        "",
                        "",//契約日
                        "",
                        "",
                        "",
                        "", //バージョン
                        "", //id_system
                        "", //id_user
                        "",
                        "",
                        "");

                    CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode = companyFileDataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.RegisteredCompanyBranchCode = companyFileDataRow["branch_code"].ToString();
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = companyFileDataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = companyFileDataRow["branch_code"].ToString();

                    string branchBusinessCode = companyFileDataRow["branch_business_code"].ToString();

                    //統合DBのTEMP登録
                    InsertCompanyTempVersion2207(to2207Model, branchBusinessCode);

                    // This search runs after the temporary inserts and before the old company file
                    // is deleted.
                    if (to2207Model.SearchConstruction(CurrentCondition.CurrentDbControl).Rows.Count > 0) {
                        _hasPrivateConstructionCode = true;
                    }

                    //ファイルを閉じる
                    CurrentCondition.CurrentDbControl.CloseDb();

                    //旧統合DBのファイルの削除
                    BrisaTra.Util.DeleteFile(CurrentCondition.CompanyDbFilePath);

                    //次バージョン統合DB
                    System.Collections.Generic.List<string> strSqlForCompany = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForCompany();
                    // The company file is recreated with the current schema and filled from the
                    // temporary copy just below.
                    initializeDatabaseModel.InitializeDatabase(strSqlForCompany, CurrentCondition.CompanyDbFilePath, CurrentCondition.CompanyDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.Normal);

                    //統合DB登録
                    InsertCompanyVersion2207(to2207Model);

                    //法人番号が未設定の企業の場合、誤施工コード用の施工案件を作成する
                    string company_type = companyFileDataRow["company_type"].ToString();
                    // Only company types "1" and "3" are considered. Example: a type "3" row with
                    // an empty or DBNull corporate_number gets an extra construction case, because
                    // DBNull converts to an empty string; a type "2" row never does.
                    if (company_type.Equals("1") || company_type.Equals("3")) {
                        if (String.IsNullOrEmpty(companyFileDataRow["corporate_number"].ToString())) {
                            companyFormViewModel.Map.Put("kyosai_keiyaku_code", companyFileDataRow["kyosai_keiyaku_code"].ToString());
                            companyFormViewModel.Map.Put("branch_code", companyFileDataRow["branch_code"].ToString());
                            companyFormViewModel.Map.Put("branch_business_code", companyFileDataRow["branch_business_code"].ToString());
                            companyFormViewModel.Map.Put("kyosai_keiyaku_name", companyFileDataRow["kyosai_keiyaku_name"].ToString());
                            companyFormViewModel.Map.Put("cutoff_date", companyFileDataRow["cutoff_date"].ToString());
                            // The construction case is created after the new company database has
                            // been filled, so it is added to the upgraded data.
                            companyFormViewModel.CreatePrivateConstruction(1, "2308");
                        }
                    }

                    string filePath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, companyFileDataRow["folder_name"].ToString());
                    // Non-database files under each company folder are removed. If the folder is
                    // missing, Directory.GetFiles throws and the whole step returns 27.
                    DeleteFile(filePath);
                }

                return result;
            } catch (Exception ex) {
                Console.WriteLine(ex);
                NLogger.Error("Company移行処理エラー");
                NLogger.Error(ex);
                // This code surfaces in MigrateData as MigrationFailure with detail "27".
                return 27;
            }
        }

        /// <summary>
        /// 施工管理DB 2201:2108から2207への移行
        /// </summary>
        /// <returns>処理コード</returns>
        private int MigrationConstructionTo2207()
        {
            try {
                //正常終了
                int result = 20;

                //施工管理DBの初期化用クラス
                Model.InitializeDatabaseModel initializeDatabaseModel = new Model.InitializeDatabaseModel();

                //施工管理DB 施工情報取得
                Model.Ver2303.MigrationTo2207Model to2207Model = new Model.Ver2303.MigrationTo2207Model();
                AttachDb();

                CurrentCondition.DefaultConstructionDbPassword = "";
                System.Collections.Generic.List<string> strSql = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();
                // Both the default and the per-construction databases use the working-history
                // schema in this stage, unlike the 2201 stage.
                initializeDatabaseModel.InitializeDatabase(strSql, CurrentCondition.DefaultConstructionDbFilePath, CurrentCondition.DefaultConstructionDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);

                //旧バージョン施工管理DB所属
                foreach (DataRow constructionDataRow in to2207Model.SearchConstructionFile(CurrentCondition.CurrentDbControl).Rows) {
                    //ファイルを閉じる
                    CurrentCondition.CurrentDbControl.CloseDb();

                    //テーブル初期化用クラス
                    CurrentCondition.TemporaryDbPassword = "";
                    BrisaTra.Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    System.Collections.Generic.List<string> strSqlForConstructionTemp = MigrationTo2207Sql.GetSqlCreateTableForConstructionTemp();
                    initializeDatabaseModel.InitializeDatabase(strSqlForConstructionTemp, CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.Normal);

                    //施工管理DB取得
                    CurrentCondition.SetConstructionMainInformation(
                        constructionDataRow["contractor_kyosai_keiyaku_code"].ToString(),
                        constructionDataRow["contractor_branch_code"].ToString(),
                        constructionDataRow["construction_code"].ToString(),
                        "",
                        "",//契約日
                        "",
                        "",
                        "",
                        "",
                        "", //id_system
                        "", //id_user
                        "",
                        "",
                        "");
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = constructionDataRow["reporter_kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = constructionDataRow["reporter_branch_code"].ToString();

                    //施工管理DBのTEMP登録
                    InsertConstructionTempVersion2207(to2207Model);

                    //ファイルを閉じる
                    CurrentCondition.CurrentDbControl.CloseDb();

                    //旧施工管理DBのファイルの削除
                    BrisaTra.Util.DeleteFile(CurrentCondition.ConstructionDbFilePath);

                    //次バージョン施工管理DB
                    System.Collections.Generic.List<string> strSqlForConstruction = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();
                    // The recreated construction file takes its password from
                    // CurrentCondition.ConstructionDbPassword, while the default database above
                    // was given an empty one.
                    initializeDatabaseModel.InitializeDatabase(strSqlForConstruction, CurrentCondition.ConstructionDbFilePath, CurrentCondition.ConstructionDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.Normal);

                    InsertConstructionVersion2207(to2207Model);

                    string filePath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, constructionDataRow["folder_name"].ToString());
                    DeleteFile(filePath);
                }

                return result;
            } catch (Exception ex) {
                Console.WriteLine(ex);
                NLogger.Error("Construction移行処理エラー");
                NLogger.Error(ex);
                // Any exception returns 28, the same code as the 2201 construction stage.
                return 28;
            }
        }

        /// <summary>
        /// 設定DB登録処理(Temp)
        /// </summary>
        /// <param name="to2207Model">1.03⇒2207のデータ移行用Modelクラス</param>
        private void InsertIndexTempVersion2207(Model.Ver2303.MigrationTo2207Model to2207Model)
        {
            // Six index tables are staged. The non-temporary pass below copies the same six in the
            // same order and then adds the branch offices.
            AttachDb();
            to2207Model.InsertCompanyFileTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertConstructionFileTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertActionHistoryTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertCompanyTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertSystemSettingTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertIoFilesHistoryTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 設定DB登録処理
        /// </summary>
        /// <param name="to2207Model">1.03⇒2207のデータ移行用Modelクラス</param>
        private void InsertIndexVersion2207(Model.Ver2303.MigrationTo2207Model to2207Model)
        {
            //施工管理DB_作業員情報
            AttachDb();
            // After these six inserts, InsertBranchBusiness reads the companies just written and
            // derives the office rows from them.
            to2207Model.InsertCompanyFile(CurrentCondition.CurrentDbControl);
            to2207Model.InsertConstructionFile(CurrentCondition.CurrentDbControl);
            to2207Model.InsertActionHistory(CurrentCondition.CurrentDbControl);
            to2207Model.InsertCompany(CurrentCondition.CurrentDbControl);
            to2207Model.InsertSystemSetting(CurrentCondition.CurrentDbControl);
            to2207Model.InsertIoFilesHistory(CurrentCondition.CurrentDbControl);
            //事業所情報の登録。すべての事業所をインサート
            InsertBranchBusiness(to2207Model);
        }

        /// <summary>
        /// 事業所情報の登録
        /// </summary>
        /// <param name="to2207Model">1.03⇒2207のデータ移行用Modelクラス</param>
        private void InsertBranchBusiness(Model.Ver2303.MigrationTo2207Model to2207Model)
        {
            //企業情報を検索
            foreach (DataRow personDataRow in to2207Model.SearchCompany(CurrentCondition.CurrentDbControl).Rows) {
                //本店登録用
                HashMap paramMap = new HashMap();
                // Each company always gets a head office row with code "0000000".
                paramMap.Put("kyosai_keiyaku_code", personDataRow["kyosai_keiyaku_code"].ToString());
                paramMap.Put("branch_business_code", "0000000");
                paramMap.Put("branch_business_name", "（本店）");
                paramMap.Put("validity_status", "1");
                //検索チェック用
                SetUserNameInMap(paramMap);
                //事業所情報を登録する
                to2207Model.InsertBranchBusiness(CurrentCondition.CurrentDbControl, paramMap);

                //枝番（未設定）登録用
                if (!"0000000".Equals(personDataRow["branch_business_code"].ToString())) {
                    // A second row is added only when the company's own branch code is not
                    // "0000000". Example: a company with "0000012" gets two rows, and one with
                    // "0000000" gets only the head office row.
                    HashMap paramMap2 = new HashMap();
                    paramMap2.Put("kyosai_keiyaku_code", personDataRow["kyosai_keiyaku_code"].ToString());
                    paramMap2.Put("branch_business_code", personDataRow["branch_business_code"].ToString());
                    paramMap2.Put("branch_business_name", "（未設定）");
                    paramMap2.Put("validity_status", "1");
                    //検索チェック用
                    SetUserNameInMap(paramMap2);
                    //事業所情報を登録する
                    to2207Model.InsertBranchBusiness(CurrentCondition.CurrentDbControl, paramMap2);
                }
            }
        }

        /// <summary>
        /// 統合DB登録処理(Temp)
        /// </summary>
        /// <param name="to2207Model">1.03⇒2207のデータ移行用Modelクラス</param>
        /// <param name="branchBusinessCode">枝番コード</param>
        private void InsertCompanyTempVersion2207(Model.Ver2303.MigrationTo2207Model to2207Model, string branchBusinessCode)
        {
            AttachDb();
            // The branch business code from the company file row is passed only to the
            // construction temporary insert; the other three inserts take no row value.
            to2207Model.InsertConstructionTemp(CurrentCondition.CurrentDbControl, branchBusinessCode);
            to2207Model.InsertWorkerTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertWorkingHistoryImportHeaderTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertWorkingHistoryImportDetailTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 統合DB登録処理
        /// </summary>
        /// <param name="to2207Model">1.03⇒2207のデータ移行用Modelクラス</param>
        private void InsertCompanyVersion2207(Model.Ver2303.MigrationTo2207Model to2207Model)
        {
            //対象者DB_作業員情報
            AttachDb();
            // These are the same four tables as the temporary pass, in the same order.
            to2207Model.InsertConstruction(CurrentCondition.CurrentDbControl);
            to2207Model.InsertWorker(CurrentCondition.CurrentDbControl);
            to2207Model.InsertWorkingHistoryImportHeader(CurrentCondition.CurrentDbControl);
            to2207Model.InsertWorkingHistoryImportDetail(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 施工管理DB登録処理(Temp)
        /// </summary>
        /// <param name="to2207Model">1.03⇒2207のデータ移行用Modelクラス</param>
        private void InsertConstructionTempVersion2207(Model.Ver2303.MigrationTo2207Model to2207Model)
        {
            // This is the 2207 counterpart of the 2201 temporary pass, covering the same twelve
            // tables through the 2207 model.
            AttachDb();
            to2207Model.InsertConstructionAndWorkerTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertConstructionTreeTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertMonthlyTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertWorkingHistoryMonthlyTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertWorkingHistoryTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertWorkingHistoryDifferenceTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertCertificateReportTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertTrProrateOriginationConstructionSaveTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertTrProrateDestinationConstructionSaveTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertTrSelectedFirstCompanySaveTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertTrProrateHistoryTemp(CurrentCondition.CurrentDbControl);
            to2207Model.InsertTrConstructionCertificateReportTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 施工管理DB登録処理
        /// </summary>
        /// <param name="to2207Model">1.03⇒2207のデータ移行用Modelクラス</param>
        private void InsertConstructionVersion2207(Model.Ver2303.MigrationTo2207Model to2207Model)
        {
            //施工管理DB_作業員情報
            AttachDb();
            // These twelve inserts mirror the temporary pass above, table for table.
            to2207Model.InsertConstructionAndWorker(CurrentCondition.CurrentDbControl);
            to2207Model.InsertConstructionTree(CurrentCondition.CurrentDbControl);
            to2207Model.InsertMonthly(CurrentCondition.CurrentDbControl);
            to2207Model.InsertWorkingHistoryMonthly(CurrentCondition.CurrentDbControl);
            to2207Model.InsertWorkingHistory(CurrentCondition.CurrentDbControl);
            to2207Model.InsertWorkingHistoryDifference(CurrentCondition.CurrentDbControl);
            to2207Model.InsertCertificateReport(CurrentCondition.CurrentDbControl);
            to2207Model.InsertTrProrateOriginationConstructionSave(CurrentCondition.CurrentDbControl);
            to2207Model.InsertTrProrateDestinationConstructionSave(CurrentCondition.CurrentDbControl);
            to2207Model.InsertTrSelectedFirstCompanySave(CurrentCondition.CurrentDbControl);
            to2207Model.InsertTrProrateHistory(CurrentCondition.CurrentDbControl);
            to2207Model.InsertTrConstructionCertificateReport(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 設定DB 2207:2201から2303への移行
        /// </summary>
        /// <returns>処理コード</returns>
        private int MigrationTo2303()
        {
            // There is no construction step at this stage. The index step's failure (26) skips the
            // company step.
            int result = 20;

            //設定DB 2207から2303への移行
            result = MigrationIndexTo2303();

            //統合DB 2207から2303への移行
            if (result == 20) {
                result = MigrationCompanyTo2303();
            }

            return result;
        }

        /// <summary>
        /// 設定DB 2207から2303への移行
        /// </summary>
        /// <returns>処理コード</returns>
        private int MigrationIndexTo2303()
        {
            try {
                //正常終了
                int result = 20;

                // Unlike the 2207 stage, the index database is updated in place here and not
                // deleted and rebuilt.
                AttachDb();

                string sql = InitializeDatabaseSql.GetDmlSql("U0002");
                // The fixed master data for the system setting codes supplies the rows, the
                // parameter names and two separate order arrays. UpdateSystemSetting receives all
                // of them together with the SQL text.
                SqliteTableData sqliteTableData = InitializeDatabaseSql.CreateFixedMasterDataParameters("m_system_setting_code");
                string[][] data = sqliteTableData.Data;
                string[] parametersNameForSql = sqliteTableData.ParametersNameForSql;
                int[] parameteOrdedrForInsertSql = sqliteTableData.ParameterOrderForInsertSql;
                int[] parameteOrdedrForUpdateSql = sqliteTableData.ParameterOrderForUpdateSql;

                // The statement and the data are run through the 2303 model against the open index
                // database.
                _model.UpdateSystemSetting(CurrentCondition.CurrentDbControl, sql, data, parametersNameForSql, parameteOrdedrForInsertSql, parameteOrdedrForUpdateSql);

                //ファイルを閉じる
                CurrentCondition.CurrentDbControl.CloseDb();

                return result;
            } catch (Exception ex) {
                Console.WriteLine(ex);
                NLogger.Error("Index移行処理エラー");
                NLogger.Error(ex);
                // This code surfaces in MigrateData as MigrationFailure with detail "26".
                return 26;
            }
        }

        /// <summary>
        /// 統合DB 2207から2303への移行
        /// </summary>
        /// <returns>処理コード</returns>
        private int MigrationCompanyTo2303()
        {
            try {
                //正常終了
                int result = 20;

                //施工管理DBの初期化用クラス
                Model.InitializeDatabaseModel initializeDatabaseModel = new Model.InitializeDatabaseModel();

                //統合DBのモデルクラス生成
                CompanyFormViewModel companyFormViewModel = new CompanyFormViewModel();

                //統合DBのファイル取得
                AttachDb();

                CurrentCondition.DefaultCompanyDbPassword = "";
                System.Collections.Generic.List<string> strSql = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForCompany();
                initializeDatabaseModel.InitializeDatabase(strSql, CurrentCondition.DefaultCompanyDbFilePath, CurrentCondition.DefaultCompanyDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);

                // Company files are read through the 2303 model, so this step neither checks for
                // constructions nor creates the extra construction cases that the 2207 company
                // step adds.
                DataTable companyFileDataTable = _model.SearchCompanyFile(CurrentCondition.CurrentDbControl);
                foreach (DataRow companyFileDataRow in companyFileDataTable.Rows) {
                    //ファイルを閉じる
                    CurrentCondition.CurrentDbControl.CloseDb();

                    //統合DB_TEMP用登録
                    CurrentCondition.TemporaryDbPassword = "";
                    BrisaTra.Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    System.Collections.Generic.List<string> strSqlForCompanyTemp = 
                        RensaRix.Model.Ver2303.Sql.Migration2303FormSql.GetSqlCreateTableForCompanyTemp();
                    // The temporary schema here comes from the 2303 SQL class, not the 2207 one.
                    initializeDatabaseModel.InitializeDatabase(strSqlForCompanyTemp, CurrentCondition.TemporaryDbFilePath, 
                        CurrentCondition.TemporaryDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.Normal);

                    //個社DB取得
                    CurrentCondition.SetConstructionMainInformation(
                        companyFileDataRow["kyosai_keiyaku_code"].ToString(),
                        companyFileDataRow["branch_code"].ToString(),
                        "",
                        "",
                        "",//契約日
                        "",
                        "",
                        "",
                        "", //バージョン
                        "", //id_system
                        "", //id_user
                        "",
                        "",
                        "");

                    CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode = companyFileDataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.RegisteredCompanyBranchCode = companyFileDataRow["branch_code"].ToString();
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = companyFileDataRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = companyFileDataRow["branch_code"].ToString();

                    //統合DBのTEMP登録
                    InsertCompanyTempVersion2303();

                    //ファイルを閉じる
                    CurrentCondition.CurrentDbControl.CloseDb();

                    //旧統合DBのファイルの削除
                    BrisaTra.Util.DeleteFile(CurrentCondition.CompanyDbFilePath);

                    //次バージョン統合DB
                    System.Collections.Generic.List<string> strSqlForCompany = Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForCompany();
                    // Each company file is rebuilt with the current company schema, and then
                    // filled from the temporary copy.
                    initializeDatabaseModel.InitializeDatabase(strSqlForCompany, CurrentCondition.CompanyDbFilePath, CurrentCondition.CompanyDbPassword, false, SqliteController.DbControl.CreateDbModeEnum.Normal);

                    //統合DB登録
                    InsertCompanyVersion2303();

                    string filePath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, companyFileDataRow["folder_name"].ToString());
                    // Non-database files under the company folder are removed. A missing folder
                    // makes the step return 28.
                    DeleteFile(filePath);
                }

                return result;
            } catch (Exception ex) {
                Console.WriteLine(ex);
                NLogger.Error("Construction移行処理エラー");
                NLogger.Error(ex);
                // Any exception in this company step returns 28, not 27 as in the 2207 company
                // step.
                return 28;
            }
        }

        /// <summary>
        /// 統合DB登録処理(Temp)
        /// </summary>
        private void InsertCompanyTempVersion2303()
        {
            // The control is re-attached and opened before these four temporary inserts run
            // through the shared model.
            AttachDb();
            _model.InsertConstructionTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkerTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryImportHeaderTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryImportDetailTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 統合DB登録処理
        /// </summary>
        private void InsertCompanyVersion2303()
        {
            //対象者DB_作業員情報
            AttachDb();
            // The same four tables as the temporary pass are written into the recreated company
            // database.
            _model.InsertConstruction(CurrentCondition.CurrentDbControl);
            _model.InsertWorker(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryImportHeader(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryImportDetail(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// FileController.DbControlをアタッチ
        /// </summary>
        private void AttachDb()
        {
            //施工管理DBの初期化用クラス
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);
            // Every insert batch starts here. The control is rebuilt from CurrentCondition's
            // current path and password at call time, then opened. Callers close it themselves
            // before deleting or recreating files.
            CurrentCondition.CurrentDbControl.OpenDb();
        }

        /// <summary>
        /// ファイルの削除処理
        /// </summary>
        /// <param name="path">削除対象パス</param>
        private void DeleteFile(string path)
        {
            // The listing is recursive and throws if the folder does not exist; callers turn that
            // into their stage's error code.
            string[] allFilePaths = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
            for (int i = 0; i < allFilePaths.Length; i++) {
                //絶対パスの取得
                string filePath = allFilePaths[i];

                //ファイルの拡張子を取得
                string fileExtension = Path.GetExtension(filePath);

                // The extension check is ordinal and case-sensitive. Example: "a.sqlite3" is kept,
                // while "a.SQLITE3" and "a.xml" are deleted. Folders are never removed here.
                if (!".sqlite3".Equals(fileExtension)) {
                    //ファイルを削除する
                    File.Delete(filePath);
                }
            }
        }

        /// <summary>
        /// 不要なファイルを削除する
        /// </summary>
        private int DbFilesDelete()
        {
            // Any exception in either cleanup pass turns the result into DeletionFailure (91).
            int result = 20;

            try {
                // The index database is opened so both passes can read the file tables that say
                // which database files are current.
                CurrentCondition.CurrentDbControl.OpenDb();

                //統合DBの不要ファイルを削除する
                CompanyDbFileDelete();

                //施工管理DBの不要ファイルを削除する
                ConstructionDbFileDelete();

                CurrentCondition.CurrentDbControl.CloseDb();
            } catch (Exception) {
                result = DeletionFailure;
            }

            return result;
        }

        /// <summary>
        /// 統合DBファイルの削除処理
        /// </summary>
        private void CompanyDbFileDelete()
        {
            // The test is a plain substring check on the full path, so any path with "default"
            // anywhere in a folder or file name is skipped and never deleted.
            string existsFolderName = "default";
            //統合DBの過去ファイルの情報を取得
            DataTable companyFileDataTable = _model.SearchCompanyFile(CurrentCondition.CurrentDbControl);

            //統合DBフォルダの下にあるすべてのファイルを探索する
            string[] allFilePaths = Directory.GetFiles(CurrentCondition.CompaniesDirectoryPath, "*", SearchOption.AllDirectories);
            // Each file is compared against every row, so the work grows with the number of files
            // times the number of rows.
            foreach (var filePath in allFilePaths) {
                //デフォルトファイル以外のファイルを探索対象とする
                if (!filePath.Contains(existsFolderName)) {
                    //ファイルが現行ファイルであるかを判定
                    bool existsFile = false;
                    // A file is kept only if its full path equals CompaniesDirectoryPath combined
                    // with a row's folder and file name, compared ordinally. Example: a row with
                    // folder "c01" and file "x.sqlite3" keeps <companies>\c01\x.sqlite3, and every
                    // other file in that folder is deleted.
                    foreach (DataRow fileDataRow in companyFileDataTable.Rows) {
                        //フォルダ名
                        string folderName = fileDataRow["FOLDER_NAME"].ToString();
                        //ファイル名
                        string fileName = fileDataRow["FILE_NAME"].ToString();
                        //フォルダとファイル名を合わせた相対フォルダ
                        string fileNameIncludePath = Path.Combine(folderName, fileName);
                        //絶対パスによるファイルパスの取得
                        string targetFilePath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, fileNameIncludePath);

                        //削除対象ファイルが現行ファイルであるか確認
                        if (filePath.Equals(targetFilePath)) {
                            existsFile = true;
                            break;
                        }
                    }

                    //移行前のファイルだった場合は、ファイルの中身を削除する
                    if (!existsFile) {
                        //ファイルを削除する
                        File.Delete(filePath);

                        //空のフォルダの削除を行う
                        string folderPath = Path.GetDirectoryName(filePath);
                        // The folder is removed only once no file is left in it or below it;
                        // empty subfolders are removed along with it.
                        if (Directory.GetFiles(folderPath, "*", SearchOption.AllDirectories).Length == 0) {
                            // The recursive delete also removes any empty subfolders. A later path
                            // in the list cannot point inside this folder, because the folder held
                            // no files when it was deleted.
                            Directory.Delete(folderPath, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 施工管理DBファイルの削除処理
        /// </summary>
        private void ConstructionDbFileDelete()
        {
            // The same "default" substring rule as the company pass keeps any path containing that
            // word.
            string existsFolderName = "default";
            //過去ファイルの情報を取得
            DataTable constructionFileDataTable = _model.SearchConstructionFile(CurrentCondition.CurrentDbControl);

            //施工管理DBフォルダの下にあるすべてのファイルを探索する
            string[] allFilePaths = Directory.GetFiles(CurrentCondition.ConstructionsDirectoryPath, "*", SearchOption.AllDirectories);
            // The list is taken once before deleting, so removing files and folders does not
            // change which paths are visited.
            foreach (var filePath in allFilePaths) {
                //デフォルトファイル以外のファイルを探索対象とする
                if (!filePath.Contains(existsFolderName)) {
                    //ファイルが現行ファイルであるかを判定
                    bool existsFile = false;
                    // Only files that match a row's folder and file name joined onto
                    // ConstructionsDirectoryPath are kept; every other file is deleted.
                    foreach (DataRow fileDataRow in constructionFileDataTable.Rows) {
                        //フォルダ名
                        string folderName = fileDataRow["FOLDER_NAME"].ToString();

                        //ファイル名
                        string fileName = fileDataRow["FILE_NAME"].ToString();

                        //フォルダとファイル名を合わせた相対フォルダ
                        string fileNameIncludePath = Path.Combine(folderName, fileName);

                        //絶対パスによるファイルパスの取得
                        string targetFilePath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, fileNameIncludePath);

                        //削除対象ファイルが現行ファイルであるか確認
                        if (filePath.Equals(targetFilePath)) {
                            existsFile = true;
                            break;
                        }
                    }

                    //移行前のファイルだった場合は、ファイルの中身を削除する
                    if (!existsFile) {
                        //ファイルを削除する
                        File.Delete(filePath);

                        //空のフォルダの削除を行う
                        string folderPath = Path.GetDirectoryName(filePath);
                        // The folder is deleted only when no file remains in it or below it, and
                        // empty subfolders are deleted with it.
                        if (Directory.GetFiles(folderPath, "*", SearchOption.AllDirectories).Length == 0) {
                            Directory.Delete(folderPath, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// setting.xmlファイルの更新処理
        /// </summary>
        private int UpdateSettingXml()
        {
            // The method returns 20, or MigrationFailure (90) when the save reports false or
            // anything throws.
            int result = 20;

            //設定ファイルを更新する
            try {
                // 現行実行ファイルの情報ではなく、移行前の実行ファイルの情報も引き継ぐので、直接読み込む
                ApplicationSetting setting = ReadSettingXml();

                // Only these two values are changed; every other setting read from the file is
                // written back as read.
                setting.DebugLogLevel = "3";
                setting.LogRotation = 60;

                //設定ファイルを更新する
                bool resultWriteXml = SaveXmlFile(setting);
                if (!resultWriteXml) {
                    result = MigrationFailure;
                }
            } catch (Exception) {
                result = MigrationFailure;
            }

            return result;
        }

        #endregion
    }
}
