/*
 * Drives the data migration screen: it checks a chosen source path, reports what it found, and
 * then converts the source's databases into the current layout on background threads.
 * EventConfirmMigrationData and EventRunMigration each start a worker thread. Every outcome goes
 * back to the form as an event number through EventDelegation. Migration is a chain of steps that
 * each return 20 on success, and the first other code stops the chain and is sent with the failure
 * event. The steps share state through CurrentCondition, above all CurrentDbControl, which
 * AttachDb replaces and opens before each batch of inserts. They also share the _model instance,
 * whose FileVersion decides which conversion steps run.
 */
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Ver2201;
using RensaRix.Model.Ver2201.Sql;
using NLog;
using SqliteController;
using static SqliteController.DbControl;
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;


namespace RensaRix.ViewModel.Ver2201
{
    /// <summary>
    /// データ移行画面のViewModel
    /// </summary>
    public class Migration2201FormViewModel : BaseViewModel
    {
        #region イベント用の番号
        // 正常
        public const int EventNoError = 1;

        // 選択されたファイルが存在しない
        public const int EventNoFileExists = 12;

        // 選択されたファイルの名前が不正
        public const int EventFileNameError = 13;

        // 選択されたファイルのバージョンが不正
        public const int EventFileVersionError = 14;

        // 選択されたファイルのフォルダ構造が不正
        public const int EventFileAndFolderStructureError = 15;

        // 想定外のエラー
        public const int EventGeneralError = 999;

        // 読み込み中のプログレスバー表示
        public const int EventShowProgressBarOnLoading = 101;

        // 移行中のプログレスバー表示
        public const int EventShowProgressBarOnMigrating = 102;

        // 移行中のプログレスバー表示
        public const int EventShowProgressBarOnMigratingTo2103 = 103;

        // 移行中のプログレスバー表示
        public const int EventShowProgressBarOnMigratingTo2201 = 104;

        // 削除中のプログレスバー表示
        public const int EventShowProgressBarOnDeletingFiles = 105;

        // 移行成功
        public const int MigrationSuccess = 80;

        // 移行失敗
        public const int MigrationFailure = 90;

        // データ削除失敗
        public const int DeletionFailure = 91;

        // 移行とデータ削除終了
        public const int MigrationAndDeletionEnd = 99;

        #endregion

        #region メンバ

        /// <summary>
        /// メッセージキーと
        /// メッセージ内容の
        /// ハッシュマップ
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// Filled by ConfirmMigrationData from _model so a handler can read them: 01 holds the file
        /// version (also set when the version check fails), 02 the registered company name, 03 the
        /// latest date and time, and 04 the total file size.
        /// </summary>
        public string InformationValue01;

        public string InformationValue02;

        public string InformationValue03;

        public string InformationValue04;

        public string InformationValue05;

        /// <summary>
        /// Only read here in the closing log line of MigrateData, on success and on failure alike.
        /// </summary>
        public DateTime MigrationStartDateTime;

        #endregion

        #region スレッド

        /// <summary>
        /// Holds whichever worker thread was started last; both EventConfirmMigrationData and
        /// EventRunMigration store their thread in this field.
        /// </summary>
        Thread _confirmThread;

        #endregion

        #region フォームのプロパティ

        /// <summary>
        /// フォーム
        /// </summary>
        public Form Form { private get; set; }

        #endregion

        #region モデル

        /// <summary>
        /// Shared by the confirm and migrate threads. GetMigrationDataInformation fills its
        /// FileVersion, RegisteredCompanyName, LatestDateTime, TotalFileSize and TotalFileSizeByte,
        /// which later steps read back.
        /// </summary>
        Migration2201FormModel _model;

        /// <summary>
        /// Static logger for the migration steps; each catch block below logs a heading line and
        /// then the exception itself.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #endregion

        #region メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Migration2201FormViewModel()
        {
            // 初期化
            Map = new HashMap();
            // One model instance lives as long as this object, so values gathered on one worker
            // thread stay visible to the next.
            _model = new Migration2201FormModel();
        }

        /// <summary>
        /// データ移行を確認するときのメソッド
        /// </summary>
        public void EventConfirmMigrationData(string filePath)
        {
            // The check runs off the UI thread, so this call returns at once and the caller learns
            // the outcome only through the event numbers that ConfirmMigrationData raises.
            _confirmThread = new Thread(() => ConfirmMigrationData(filePath));
            // Background threads do not keep the process alive, so closing the application ends a
            // running check or migration.
            _confirmThread.IsBackground = true;
            _confirmThread.Start();
        }


        /// <summary>
        /// データ移行を実行するときのメソッド
        /// </summary>
        public void EventRunMigration(string filePath)
        {
            // Same pattern as the confirm path, but the work is MigrateData. MigrateData does not
            // repeat the name and version checks, only the information gathering, so this expects
            // a path that has already passed confirmation.
            _confirmThread = new Thread(() => MigrateData(filePath));
            _confirmThread.IsBackground = true;
            _confirmThread.Start();
        }
        /// <summary>
        /// Returns the path of the first dropped item, following a shortcut to its target; any
        /// further dropped items are ignored.
        /// </summary>
        public string GetFilePathWithFileDrop(DragEventArgs e)
        {
            // FileDrop data is an array of full paths, and indexing [0] assumes that at least one
            // item was dropped.
            string GetFilePath = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
            string extension = System.IO.Path.GetExtension(GetFilePath);
            string filePath = "";

            // The comparison is exact and case-sensitive, so only a lower-case ".lnk" extension is
            // treated as a shortcut.
            if (".lnk" == extension)
            {
                //  リンク先の場合

                //  Type取得
                Type t = Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8"));

                //  WshShellのインスタンス作成
                var objShell = new IWshRuntimeLibrary.WshShell();

                //  ショートカットファイルを READ モードで開く
                var shortcut = (IWshRuntimeLibrary.IWshShortcut)objShell.CreateShortcut(GetFilePath);

                // CreateShortcut on an existing .lnk path loads that shortcut, so TargetPath is
                // the path it points to.
                var targetAbsolutePath = shortcut.TargetPath;

                filePath = targetAbsolutePath.ToString();
            }
            else
            {

                // Any other item, file or folder, is returned unchanged.
                filePath = GetFilePath;
            }


            return filePath;
        }

        /// <summary>
        /// データ移行確認のメソッド
        /// </summary>
        /// <param name="filePath"></param>
        private void ConfirmMigrationData(string filePath)
        {
            // Versions the source may carry. The same four markers later choose the conversion
            // steps in MigrateData: 2201 gets both conversions, 2207 and 2303 only the 2201 one,
            // and 2308 none.
            string[] DATABASE_VERSION_ARRAY = new string[] { "2201", "2207", "2303", "2308" };

            // 移行対象のIndexファイルの所在地
            string migrationTargetIndexDbFilePath = @"appdata\index\index.sqlite3";

            // indexファイルを指定した場所にコピーする
            int error = _model.IndexDbFileCopy(filePath
                                        , "就労実績報告作成ツール.exe" // 就労実績報告ツールの実行ファイルがコピーしようとしているフォルダにあるかどうかを確認
                                        , migrationTargetIndexDbFilePath
                                        , CurrentCondition.IndexDbFilePath);
            // The model's codes use 1 for success. Whether the copy succeeded is kept apart from
            // error, because the version check below overwrites error while the copied index still
            // has to be handed back.
            bool indexCopied = error == 1;

            if (error == 1)
            {
                // アクセス対象DBを開く
                CurrentCondition.CurrentDbControl.OpenDb("");

                // The version check reads through the current db control, which is opened just for
                // this call and closed right after it.
                error = _model.VersionCheck(CurrentCondition.CurrentDbControl, DATABASE_VERSION_ARRAY);

                // データベースを閉じる
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            // IndexDbFileReturn runs whenever the copy succeeded, even after a failed version
            // check.
            if (indexCopied)
            {
                // indexファイルを取得できるか確認する
                int errorReturn = _model.IndexDbFileReturn(filePath, CurrentCondition.IndexDbFilePath);
                // Only a still-successful result is replaced, so the first failure wins. Example:
                // VersionCheck returns 13 and IndexDbFileReturn returns 1, so error stays 13 and
                // the version error is raised.
                if (error == 1)
                {
                    error = errorReturn;
                }
            }

            if (error != 1)
            {
                // Model codes map to this class's event numbers: 11 to EventNoFileExists (12), 12
                // to EventFileNameError (13), and 13 to EventFileVersionError (14).
                switch (error)
                {
                    //ファイルが存在しないとき
                    case 11:
                        this.EventDelegation(EventNoFileExists);
                        break;
                    //ファイルの名前が不正なとき
                    case 12:
                        this.EventDelegation(EventFileNameError);
                        break;
                    //バージョンが不正の場合
                    case 13:
                        // The version found is stored before the event is raised, so a handler of
                        // EventFileVersionError can already read it from InformationValue01.
                        InformationValue01 = _model.FileVersion;
                        this.EventDelegation(EventFileVersionError);
                        break;
                    // Any other failing code, including one returned by IndexDbFileReturn or by
                    // the copy itself, is reported as a missing file.
                    default:
                        this.EventDelegation(EventNoFileExists);
                        break;
                }
            }
            else
            {
                //indexファイルの値を取得できるか確認する
                this.EventDelegation(EventShowProgressBarOnLoading);
                // Waits half a second after the loading event before gathering begins; only this
                // worker thread is paused.
                Thread.Sleep(500);

                // 移行用の情報を取得する
                bool getVersion = _model.GetMigrationDataInformation(filePath
                                                                , @"app\system\f45.exe"
                                                                , @"appdata\setting\setting.xml"
                                                                , @"appdata\index");

                // These are copied whether or not gathering succeeded; the success flag only
                // chooses which event follows.
                InformationValue01 = _model.FileVersion;
                InformationValue02 = _model.RegisteredCompanyName;
                InformationValue03 = _model.LatestDateTime;
                InformationValue04 = _model.TotalFileSize;

                // A false result is reported as a file and folder structure error, not through the
                // numbered model codes used above.
                if (getVersion)
                {
                    this.EventDelegation(EventNoError);
                }
                else
                {
                    this.EventDelegation(EventFileAndFolderStructureError);
                }
            }
        }

        #endregion

        #region データ移行処理

        /// <summary>
        /// データ移行処理
        /// </summary>
        /// <param name="filePath"></param>
        private void MigrateData(string filePath)
        {
            // Shows the migrating progress, then re-reads the source information, so FileVersion
            // and the byte total come from this path even if confirmation read another one.
            this.EventDelegation(EventShowProgressBarOnMigrating);
            Thread.Sleep(500);

            // 移行用の情報を取得する
            bool success = _model.GetMigrationDataInformation(filePath
                                                            , @"app\system\f45.exe"
                                                            , @"appdata\setting\setting.xml"
                                                            , @"appdata\index");

            // Read before the success check, but it is only used when gathering succeeded, as the
            // size argument of RunMigration.
            long totalFileSizeByte = _model.TotalFileSizeByte;

            // A failed gathering raises MigrationFailure with no code argument and skips the final
            // log lines.
            if (!success)
            {
                this.EventDelegation(MigrationFailure);
                return;
            }

            NLogger.Info("ファイルコピー開始");
            // This result starts the success chain, so anything other than 20 stops the later
            // steps.
            int result = _model.RunMigration(filePath, CurrentCondition.AppDataDirectory, CurrentCondition.LocalTopDirectory, totalFileSizeByte);
            NLogger.Info("データ移行開始");

            // 2201
            if (result == 20 && _model.FileVersion.Contains("2201"))
            {
                // FileVersion is matched with Contains, so any version string holding "2201" takes
                // this first conversion, and the 2201 step below then follows as well.
                this.EventDelegation(EventShowProgressBarOnMigratingTo2103);

                NLogger.Info("データ移行開始（2010から2103）");
                result = MigrationTo2103();
                NLogger.Info("データ移行終了（2010から2103）");
            }

            // A 2201 source reaches this only if the 2103 conversion returned 20, while 2207 and
            // 2303 enter directly. Example: FileVersion "2303" skips the step above and runs
            // MigrationTo2201 with the second pair of log texts.
            if (result == 20 && ((_model.FileVersion.Contains("2201")) || (_model.FileVersion.Contains("2207")) || (_model.FileVersion.Contains("2303"))))
            {
                // 移行中のプログレスバー表示
                this.EventDelegation(EventShowProgressBarOnMigratingTo2201);
                if (_model.FileVersion.Contains("2201") || _model.FileVersion.Contains("2207"))
                {
                    NLogger.Info("データ移行開始（2103から2201）");
                }
                else
                {
                    NLogger.Info("データ移行開始（2108から2201）");
                }

                // The log texts differ by version, but the same MigrationTo2201 runs for 2201,
                // 2207 and 2303.
                result = MigrationTo2201();

                if (_model.FileVersion.Contains("2201") || _model.FileVersion.Contains("2207"))
                {
                    NLogger.Info("データ移行終了（2103から2201）");
                }
                else
                {
                    NLogger.Info("データ移行終了（2108から2201）");
                }
            }
            else if (result == 20 && _model.FileVersion.Contains("2308"))
            {
                // A 2308 source gets no conversion: only the start and end lines are logged, and
                // result keeps the value from RunMigration. A version matching none of the markers
                // passes both branches with result unchanged as well.
                NLogger.Info("データ移行開始（2201から2201）");
                NLogger.Info("データ移行終了（2201から2201）");
            }

            // Settings are updated only after every conversion returned 20; a failure here returns
            // MigrationFailure (90) as the result code.
            if (result == 20)
            {
                result = UpdateSettingXml();
            }

            // Unregistered database files are removed last; a failure here gives DeletionFailure
            // (91).
            if (result == 20)
            {
                result = DbFilesDelete();
            }

            if (result == 20)
            {
                NLogger.Info("データ移行正常終了 " + "データ移行開始日時：" + MigrationStartDateTime.ToString());
                this.EventDelegation(MigrationSuccess);
                return;
            }

            NLogger.Error("データ移行異常終了 " + "データ移行開始日時：" + MigrationStartDateTime.ToString());
            // The failing step's code goes along as text. Example: DbFilesDelete fails, so result
            // is 91 and the form gets event 90 with "91"; a failed company conversion sends "27".
            this.EventDelegation(MigrationFailure, result.ToString());
        }
        #endregion

        /// <summary>
        /// Version2103に変換
        /// </summary>
        /// <returns></returns>
        private int MigrationTo2103()
        {
            // エラー
            int result = 20;

            // Order is index, companies, constructions. Each later step runs only on 20, and the
            // first other code (26, 27 or 28) is returned.
            result = MigrationIndexTo2103();

            if (result == 20)
            {
                result = MigrationCompanyTo2103();
            }

            if (result == 20)
            {
                result = MigrationConstructionTo2103();
            }

            return result;
        }

        /// <summary>
        /// Version3で新規に利用するIndex（案件・施工体系関係）を作成
        /// </summary>
        /// <returns></returns>
        private int MigrationIndexTo2103()
        {
            // Rebuilds the index in two passes. The old data is first copied into a temporary
            // database, then the index file is deleted, recreated with the 2103 schema and filled.
            // Any exception returns 26; otherwise the result is 20.
            try
            {
                // エラー
                int result = 20;


                var model = new RensaRix.Model.InitializeDatabaseModel();
                var migrationModel = new RensaRix.Model.Ver2201.MigrationTo2103Model();

                #region Index移行（テンポラリ）

                // 一時的に使用するdbファイルの削除
                CurrentCondition.TemporaryDbPassword = "";
                // The temporary path is cleared with BrisaTra.Util.DeleteFile and its password set
                // to empty before the temp schema is created there.
                BrisaTra.Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);

                // 一時的なdbファイルを作成
                var sqlCreateTableForIndexTemp = MigrationTo2103Sql.GetSqlCreateTableForIndexTemp();

                model.InitializeDatabase(sqlCreateTableForIndexTemp
                                         , CurrentCondition.TemporaryDbFilePath
                                         , CurrentCondition.TemporaryDbPassword
                                         , false
                                         , CreateDbModeEnum.Normal);
                // The temp pass runs while the old index file is still in place; the index file is
                // deleted only after this pass and the close below.
                InsertIndexTempVersion2103(migrationModel);

                // 一時的なdbファイルを閉じる
                CurrentCondition.CurrentDbControl.CloseDb("");

                #endregion

                #region Index移行（本番）

                // 使用するdbファイルを削除
                BrisaTra.Util.DeleteFile(CurrentCondition.IndexDbFilePath);

                // データベースを新規で作成
                var sqlCreateTableForIndex = MigrationTo2103Sql.GetSqlCreateTableForIndex();

                // The index is recreated at the same path and with the same password using the
                // 2103 index schema; the fourth argument is true here but false for the temp file.
                model.InitializeDatabase(sqlCreateTableForIndex
                                         , CurrentCondition.IndexDbFilePath
                                         , CurrentCondition.IndexDbPassword
                                         , true
                                         , CreateDbModeEnum.Normal);
                InsertIndexVersion2103(migrationModel);


                #endregion

                return result;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error("Index移行処理エラー");
                NLogger.Error(e);
                // 26 identifies an index failure in the failure event of MigrateData.
                return 26;
            }
        }

        /// <summary>
        /// Version3で新規に利用するCompanyを作成
        /// </summary>
        /// <returns></returns>
        private int MigrationCompanyTo2103()
        {
            // For each registered company this builds and fills a temp database, recreates and
            // fills the company database at CompanyDbFilePath, and then strips the old company
            // folder of everything but .sqlite3 files. Any exception ends the whole loop and
            // returns 27.
            try
            {
                // エラー
                int result = 20;

                var model = new RensaRix.Model.InitializeDatabaseModel();
                var migrationModel = new RensaRix.Model.Ver2201.MigrationTo2103Model();

                // Indexをアタッチ
                AttachDb();

                #region Default用のCompanyを作成

                // 使用するdbファイルのパスワードを初期化
                CurrentCondition.DefaultCompanyDbPassword = "";

                // データベースを新規で作成
                var sqlCreateTableForCompany = MigrationTo2103Sql.GetSqlCreateTableForCompany();

                // The default company database is created first with an empty password, in
                // FourceToCreateAndNoBackup mode rather than Normal.
                model.InitializeDatabase(sqlCreateTableForCompany
                                         , CurrentCondition.DefaultCompanyDbFilePath
                                         , CurrentCondition.DefaultCompanyDbPassword
                                         , false
                                         , CreateDbModeEnum.FourceToCreateAndNoBackup);

                #endregion

                // 登録されている協力会社ファイルを検索
                var companyTable = _model.SearchCompanyFile(CurrentCondition.CurrentDbControl);

                // companyTable is an in-memory DataTable read once before the loop, so closing the
                // database at the top of each pass does not disturb the iteration. An empty table
                // leaves only the default database.
                foreach (DataRow companyRow in companyTable.Rows)
                {
                    // 元のCompanyファイルをデタッチ
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    #region 施工体系table新規作成

                    // 一時的に使用するdbファイルの削除
                    CurrentCondition.TemporaryDbPassword = "";
                    // Each pass clears and recreates the temp database, the same way as in the
                    // index step.
                    BrisaTra.Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);

                    var sqlCreateTableForCompanyTemp = MigrationTo2103Sql.GetSqlCreateTableForCompanyTemp();

                    model.InitializeDatabase(sqlCreateTableForCompanyTemp
                                             , CurrentCondition.TemporaryDbFilePath
                                             , CurrentCondition.TemporaryDbPassword
                                             , false
                                             , CreateDbModeEnum.Normal);

                    #endregion

                    // 現場用のCurrentConditionを施工体系登録画面のユーザーマスターデータで上書き
                    CurrentCondition.SetConstructionMainInformation(
                        companyRow["kyosai_keiyaku_code"].ToString()
                        , companyRow["branch_code"].ToString()
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , "");

                    // Registered and reporting codes are both set from this row, and all of
                    // CurrentCondition is set before the temp fill and before CompanyDbFilePath is
                    // read below.
                    CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode = companyRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.RegisteredCompanyBranchCode = companyRow["branch_code"].ToString();
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = companyRow["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = companyRow["branch_code"].ToString();

                    InsertCompanyTempVersion2103(migrationModel);

                    // 一時的なdbファイルを閉じる
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    #region Version3 Company作成

                    // 使用するdbファイルを削除
                    BrisaTra.Util.DeleteFile(CurrentCondition.CompanyDbFilePath);

                    var sqlCreateTableForCompany2 = MigrationTo2103Sql.GetSqlCreateTableForCompany();

                    // The old company database file is deleted and recreated with the 2103 company
                    // schema before InsertCompanyVersion2103 fills it.
                    model.InitializeDatabase(sqlCreateTableForCompany2
                                             , CurrentCondition.CompanyDbFilePath
                                             , CurrentCondition.CompanyDbPassword
                                             , false
                                             , CreateDbModeEnum.Normal);
                    InsertCompanyVersion2103(migrationModel);

                    // 元Company.dbを削除する
                    var folderPath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, companyRow["folder_name"].ToString());
                    // This is the class's own DeleteFile, not BrisaTra.Util.DeleteFile: it keeps
                    // .sqlite3 files and removes all others under the row's folder_name folder. A
                    // missing folder throws and ends the step with 27.
                    DeleteFile(folderPath);

                    #endregion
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
        /// Version3で新規に利用するConstructionを作成
        /// </summary>
        /// <returns></returns>
        private int MigrationConstructionTo2103()
        {
            // Same shape as the company step, run per registered construction with the
            // working-history schema; any exception returns 28.
            try
            {
                // エラー
                int result = 20;

                var model = new RensaRix.Model.InitializeDatabaseModel();
                var migrationModel = new RensaRix.Model.Ver2201.MigrationTo2103Model();

                // Indexをアタッチ
                AttachDb();

                #region Default用のConstructionを作成

                // 使用するdbファイルのパスワードを初期化
                CurrentCondition.DefaultConstructionDbPassword = "";

                // データベースを新規で作成
                var sqlCreateTableForWorkingHistory = MigrationTo2103Sql.GetSqlCreateTableForWorkingHistory();

                // The default construction database is created before the loop with an empty
                // password in FourceToCreateAndNoBackup mode.
                model.InitializeDatabase(sqlCreateTableForWorkingHistory
                                         , CurrentCondition.DefaultConstructionDbFilePath
                                         , CurrentCondition.DefaultConstructionDbPassword
                                         , false
                                         , CreateDbModeEnum.FourceToCreateAndNoBackup);

                #endregion

                // 登録されている施工体系ファイルを検索
                var constructionTable = _model.SearchConstructionFile(CurrentCondition.CurrentDbControl);

                // Rows come from SearchConstructionFile and are read into memory once before the
                // loop; no rows leaves only the default database.
                foreach (DataRow constructionRow in constructionTable.Rows)
                {

                    // 元のConstructionファイルをデタッチ
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    #region テンポラリ施工体系table新規作成

                    // 一時的に使用するdbファイルの削除
                    CurrentCondition.TemporaryDbPassword = "";
                    BrisaTra.Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);

                    var sqlCreateTableForConstructionTemp = MigrationTo2103Sql.GetSqlCreateTableForConstructionTemp();

                    model.InitializeDatabase(sqlCreateTableForConstructionTemp
                                             , CurrentCondition.TemporaryDbFilePath
                                             , CurrentCondition.TemporaryDbPassword
                                             , false
                                             , CreateDbModeEnum.Normal);

                    #endregion

                    // 現場用のCurrentConditionを施工体系登録画面のユーザーマスターデータで上書き
                    CurrentCondition.SetConstructionMainInformation(
                        constructionRow["contractor_kyosai_keiyaku_code"].ToString()
                        , constructionRow["contractor_branch_code"].ToString()
                        , constructionRow["construction_code"].ToString()
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , "");

                    // Contractor codes and construction_code go into
                    // SetConstructionMainInformation, while the reporter columns set only the
                    // reporting company codes.
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = constructionRow["reporter_kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = constructionRow["reporter_branch_code"].ToString();

                    InsertConstructionTempVersion2103(migrationModel);

                    // 一時的なdbファイルを閉じる
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    #region Version3 Construc作成

                    // 使用するdbファイルを削除
                    BrisaTra.Util.DeleteFile(CurrentCondition.ConstructionDbFilePath);

                    var sqlCreateTableForWorkingHistory2 = MigrationTo2103Sql.GetSqlCreateTableForWorkingHistory();

                    model.InitializeDatabase(sqlCreateTableForWorkingHistory2
                                             , CurrentCondition.ConstructionDbFilePath
                                             , CurrentCondition.ConstructionDbPassword
                                             , false
                                             , CreateDbModeEnum.Normal);

                    InsertConstructionVersion2103(migrationModel);

                    // 元Construction.dbを削除する
                    var folderPath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, constructionRow["folder_name"].ToString());
                    // Strips the old construction folder of non-.sqlite3 files; a missing folder
                    // throws and ends the step with 28.
                    DeleteFile(folderPath);
                    #endregion
                }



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

        #region 各テーブルデータ作成__2103

        /// <summary>
        /// Temp pass for the index. It attaches first so that the six inserts below run, in this
        /// order, through the control that AttachDb has just set and opened.
        /// </summary>
        private void InsertIndexTempVersion2103(RensaRix.Model.Ver2201.MigrationTo2103Model model)
        {
            AttachDb();

            // 施工会社情報を作成
            model.InsertCompanyFileTemp(CurrentCondition.CurrentDbControl);

            // 下請会社情報を作成
            model.InsertConstructionFileTemp(CurrentCondition.CurrentDbControl);

            //// 工事履歴を作成
            model.InsertActionHistoryTemp(CurrentCondition.CurrentDbControl);

            //// 施工事業所マスタを作成
            model.InsertCompanyTemp(CurrentCondition.CurrentDbControl);

            //// システム設定を作成
            model.InsertSystemSettingTemp(CurrentCondition.CurrentDbControl);

            //// 送受信履歴を作成
            model.InsertIoFilesHistoryTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Counterpart of the temp pass that writes the index rows through the non-temp Insert
        /// methods after a fresh attach.
        /// </summary>
        private void InsertIndexVersion2103(RensaRix.Model.Ver2201.MigrationTo2103Model model)
        {
            AttachDb();

            // 施工会社情報を作成
            model.InsertCompanyFile(CurrentCondition.CurrentDbControl);

            // 下請会社情報を作成
            model.InsertConstructionFile(CurrentCondition.CurrentDbControl);

            //// 工事履歴を作成
            model.InsertActionHistory(CurrentCondition.CurrentDbControl);

            //// 施工事業所マスタを作成
            model.InsertCompany(CurrentCondition.CurrentDbControl);

            //// システム設定を作成
            model.InsertSystemSetting(CurrentCondition.CurrentDbControl);

            //// 送受信履歴を作成
            model.InsertIoFilesHistory(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Temp pass for a company: construction rows first, then worker rows.
        /// </summary>
        private void InsertCompanyTempVersion2103(RensaRix.Model.Ver2201.MigrationTo2103Model model)
        {
            AttachDb();

            // 施工体系を作成
            model.InsertConstructionTemp(CurrentCondition.CurrentDbControl);

            // 作業員更新情報を作成
            model.InsertWorkerTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Final company pass, with the same two inserts in the same order as the temp pass.
        /// </summary>
        private void InsertCompanyVersion2103(RensaRix.Model.Ver2201.MigrationTo2103Model model)
        {
            AttachDb();

            // 施工体系を作成
            model.InsertConstruction(CurrentCondition.CurrentDbControl);

            // 作業員更新情報を作成
            model.InsertWorker(CurrentCondition.CurrentDbControl);

        }

        /// <summary>
        /// Temp pass for a construction with seven inserts; the final pass below repeats them in
        /// the same order.
        /// </summary>
        private void InsertConstructionTempVersion2103(RensaRix.Model.Ver2201.MigrationTo2103Model model)
        {
            AttachDb();

            // 工事情報・作業員情報を作成
            model.InsertConstructionAndWorkerTemp(CurrentCondition.CurrentDbControl);

            // 施工体系情報を作成
            model.InsertConstructionTreeTemp(CurrentCondition.CurrentDbControl);

            // 月別情報を作成
            model.InsertMonthlyTemp(CurrentCondition.CurrentDbControl);

            // 就労実績月次を作成
            model.InsertWorkingHistoryMonthlyTemp(CurrentCondition.CurrentDbControl);

            // 就労実績情報を作成
            model.InsertWorkingHistoryTemp(CurrentCondition.CurrentDbControl);

            // 就労実績差分を作成
            model.InsertWorkingHistoryDifferenceTemp(CurrentCondition.CurrentDbControl);

            // 証明年報情報を作成
            model.InsertCertificateReportTemp(CurrentCondition.CurrentDbControl);

        }

        /// <summary>
        /// Final construction pass through MigrationTo2103Model, matching the temp pass call for
        /// call.
        /// </summary>
        private void InsertConstructionVersion2103(RensaRix.Model.Ver2201.MigrationTo2103Model model)
        {
            AttachDb();

            // 工事情報・作業員情報を作成
            model.InsertConstructionAndWorker(CurrentCondition.CurrentDbControl);

            // 施工体系情報を作成
            model.InsertConstructionTree(CurrentCondition.CurrentDbControl);

            // 月別情報を作成
            model.InsertMonthly(CurrentCondition.CurrentDbControl);

            // 就労実績月次を作成
            model.InsertWorkingHistoryMonthly(CurrentCondition.CurrentDbControl);

            // 就労実績情報を作成
            model.InsertWorkingHistory(CurrentCondition.CurrentDbControl);

            // 就労実績差分を作成
            model.InsertWorkingHistoryDifference(CurrentCondition.CurrentDbControl);

            // 証明年報情報を作成
            model.InsertCertificateReport(CurrentCondition.CurrentDbControl);
        }
        #endregion



        #region データ追加

        /// <summary>
        /// Version2201に変換
        /// </summary>
        private int MigrationTo2201()
        {
            // エラー
            int result = 20;

            // index2201
            result = MigrationIndexTo2201();

            // construction2201
            if (result == 20)
            {
                // Only index and construction are converted for 2201, with no company step, and
                // the construction step runs only after the index step returned 20.
                result = MigrationConstructionTo2201();
            }

            return result;
        }

        /// <summary>
        /// Version4で利用するIndex（案件・施工体系関係）を作成
        /// </summary>
        /// <returns></returns>
        private int MigrationIndexTo2201()
        {
            // Unlike the 2103 index step, nothing is deleted or copied first: the index is
            // initialised at its existing path with the InitializeDatabaseSql schema in Normal
            // mode.
            try
            {
                // エラー
                int result = 20;

                // モデル
                var model = new RensaRix.Model.InitializeDatabaseModel();

                // SQL
                var sqlCreateTableForIndex = RensaRix.Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForIndex();

                // データベースを新規で作成する
                var createTableResult = model.InitializeDatabase(
                    sqlCreateTableForIndex
                    , CurrentCondition.IndexDbFilePath
                    , CurrentCondition.IndexDbPassword
                    , true
                    , CreateDbModeEnum.Normal);
                // An Error result from InitializeDatabase gives 26, the same code as a thrown
                // exception.
                if (createTableResult == RensaRix.Model.InitializeDatabaseModel.InitializeDatabaseResult.Error)
                {
                    result = 26;
                }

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
        /// Version4で利用するConstructionを作成
        /// </summary>
        /// <returns></returns>
        private int MigrationConstructionTo2201()
        {
            // Same loop as the 2103 construction step, but the temp schema comes from
            // Migration2201FormSql and the rows are written through _model, including the Tr
            // tables. Any exception returns 28.
            try
            {
                // エラー
                int result = 20;

                var model = new RensaRix.Model.InitializeDatabaseModel();

                // Indexをアタッチ
                AttachDb();

                #region Default用のConstructionを作成

                // 使用するdbファイルのパスワードを初期化
                CurrentCondition.DefaultConstructionDbPassword = "";

                // データベースを新規で作成
                var sqlCreateTableForWorkingHistory = RensaRix.Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();

                model.InitializeDatabase(sqlCreateTableForWorkingHistory
                                         , CurrentCondition.DefaultConstructionDbFilePath
                                         , CurrentCondition.DefaultConstructionDbPassword
                                         , false
                                         , CreateDbModeEnum.FourceToCreateAndNoBackup);

                #endregion

                // 登録されている施工体系ファイルを検索
                var constructionTable = _model.SearchConstructionFile(CurrentCondition.CurrentDbControl);

                foreach (DataRow constructionRow in constructionTable.Rows)
                {
                    // 元のConstructionファイルをデタッチ
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    #region テンポラリ施工体系table新規作成

                    // 一時的に使用するdbファイルの削除
                    CurrentCondition.TemporaryDbPassword = "";
                    BrisaTra.Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);

                    // The temp file uses the 2201 form schema, while the final file below uses the
                    // working-history schema from InitializeDatabaseSql.
                    var sqlCreateTableForConstructionTemp = RensaRix.Model.Ver2201.Sql.Migration2201FormSql.GetSqlCreateTableForConstructionTemp();

                    model.InitializeDatabase(sqlCreateTableForConstructionTemp
                                             , CurrentCondition.TemporaryDbFilePath
                                             , CurrentCondition.TemporaryDbPassword
                                             , false
                                             , CreateDbModeEnum.Normal);

                    #endregion

                    // 現場用のCurrentConditionを施工体系登録画面のユーザーマスターデータで上書き
                    CurrentCondition.SetConstructionMainInformation(
                        constructionRow["contractor_kyosai_keiyaku_code"].ToString()
                        , constructionRow["contractor_branch_code"].ToString()
                        , constructionRow["construction_code"].ToString()
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , "");

                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = constructionRow["reporter_kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = constructionRow["reporter_branch_code"].ToString();

                    // The temp pass runs under the CurrentCondition values that were set from this
                    // row just above.
                    InsertConstructionTempVersion2201();

                    // 一時的なdbファイルを閉じる
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    #region Version4 Construc作成

                    // 使用するdbファイルを削除
                    BrisaTra.Util.DeleteFile(CurrentCondition.ConstructionDbFilePath);

                    var sqlCreateTableForWorkingHistory2 = RensaRix.Model.Sql.InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();

                    model.InitializeDatabase(sqlCreateTableForWorkingHistory2
                                             , CurrentCondition.ConstructionDbFilePath
                                             , CurrentCondition.ConstructionDbPassword
                                             , false
                                             , CreateDbModeEnum.Normal);

                    InsertConstructionVersion2201();

                    // 元Construction.dbを削除する
                    var folderPath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, constructionRow["folder_name"].ToString());
                    DeleteFile(folderPath);
                    #endregion
                }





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
        /// 2201 temp pass: the seven inserts of the 2103 pass plus five Tr inserts, all through
        /// _model on the control that AttachDb sets.
        /// </summary>
        private void InsertConstructionTempVersion2201()
        {
            AttachDb();

            // 工事情報・作業員情報を作成
            _model.InsertConstructionAndWorkerTemp(CurrentCondition.CurrentDbControl);

            // 施工体系情報を作成
            _model.InsertConstructionTreeTemp(CurrentCondition.CurrentDbControl);

            // 月別情報を作成
            _model.InsertMonthlyTemp(CurrentCondition.CurrentDbControl);

            // 就労実績月次を作成
            _model.InsertWorkingHistoryMonthlyTemp(CurrentCondition.CurrentDbControl);

            // 就労実績情報を作成
            _model.InsertWorkingHistoryTemp(CurrentCondition.CurrentDbControl);

            // 就労実績差分を作成
            _model.InsertWorkingHistoryDifferenceTemp(CurrentCondition.CurrentDbControl);

            // 証明年報情報を作成
            _model.InsertCertificateReportTemp(CurrentCondition.CurrentDbControl);

            // 下請振替_振替元工事借り受け保存を利用テーブルに作成
            _model.InsertTrProrateOriginationConstructionSaveTemp(CurrentCondition.CurrentDbControl);

            // 下請振替_振替先工事提供保存を利用テーブルに作成
            _model.InsertTrProrateDestinationConstructionSaveTemp(CurrentCondition.CurrentDbControl);

            // 下請振替_選択済一次会社保存を利用テーブルに作成
            _model.InsertTrSelectedFirstCompanySaveTemp(CurrentCondition.CurrentDbControl);

            // 下請振替_履歴を作成
            _model.InsertTrProrateHistoryTemp(CurrentCondition.CurrentDbControl);

            // 下請工事証明年報を作成
            _model.InsertTrConstructionCertificateReportTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// Final 2201 pass, running its twelve inserts in the same order as the temp pass.
        /// </summary>
        private void InsertConstructionVersion2201()
        {
            AttachDb();

            // 工事情報・作業員情報を作成
            _model.InsertConstructionAndWorker(CurrentCondition.CurrentDbControl);

            // 施工体系情報を作成
            _model.InsertConstructionTree(CurrentCondition.CurrentDbControl);

            // 月別情報を作成
            _model.InsertMonthly(CurrentCondition.CurrentDbControl);

            // 就労実績月次を作成
            _model.InsertWorkingHistoryMonthly(CurrentCondition.CurrentDbControl);

            // 就労実績情報を作成
            _model.InsertWorkingHistory(CurrentCondition.CurrentDbControl);

            // 就労実績差分を作成
            _model.InsertWorkingHistoryDifference(CurrentCondition.CurrentDbControl);

            // 証明年報情報を作成
            _model.InsertCertificateReport(CurrentCondition.CurrentDbControl);

            // 下請振替_振替元工事借り受け保存を利用テーブルに作成
            _model.InsertTrProrateOriginationConstructionSave(CurrentCondition.CurrentDbControl);

            // 下請振替_振替先工事提供保存を利用テーブルに作成
            _model.InsertTrProrateDestinationConstructionSave(CurrentCondition.CurrentDbControl);

            // 下請振替_選択済一次会社保存を利用テーブルに作成
            _model.InsertTrSelectedFirstCompanySave(CurrentCondition.CurrentDbControl);

            // 下請振替_履歴を作成
            _model.InsertTrProrateHistory(CurrentCondition.CurrentDbControl);

            // 下請工事証明年報を作成
            _model.InsertTrConstructionCertificateReport(CurrentCondition.CurrentDbControl);
        }


        #endregion

        #region 追加の共通メソッド

        /// <summary>
        /// データベースをアタッチする
        /// </summary>
        private void AttachDb()
        {
            // Replaces CurrentDbControl with the control that AttachDbControl returns for
            // CurrentDbFilePath and CurrentDbPassword, then opens it. Every Insert helper calls
            // this first because they all write through CurrentDbControl.
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl
                                                                , CurrentCondition.CurrentDbFilePath
                                                                , CurrentCondition.CurrentDbPassword
                                                                , false);

            // データベースを開く
            CurrentCondition.CurrentDbControl.OpenDb("");
        }

        /// <summary>
        /// Deletes every file under path, in all subfolders, whose extension is not exactly
        /// ".sqlite3"; the folders themselves stay.
        /// </summary>
        private void DeleteFile(string path)
        {
            string[] files = Directory.GetFiles(path, "*", SearchOption.AllDirectories);

            for (int i = 0; i < files.Length; i++)
            {
                string fpath = files[i];

                var extension = Path.GetExtension(fpath);

                // The extension match is exact and case-sensitive. Example: "a.sqlite3" is kept,
                // while "a.sqlite3-journal" has the extension ".sqlite3-journal" and is deleted.
                if (!extension.Equals(".sqlite3"))
                {
                    File.Delete(fpath);
                }
            }
        }
        #endregion

        #region Version3DbFileDelete

        /// <summary>
        /// 不要なDbファイルの削除
        /// </summary>
        /// <returns></returns>
        private int DbFilesDelete()
        {
            // エラー
            int result = 20;

            // Opens the current control, then cleans companies before constructions; an exception
            // from either pass returns DeletionFailure (91).
            try
            {
                // データベースを開く
                CurrentCondition.CurrentDbControl.OpenDb("");

                #region データベースファイルの削除

                // 協力会社データベース
                CompanyDbFileDelete();

                // 施工体系データベース
                ConstructionDbFileDelete();

                // データベースを閉じる
                CurrentCondition.CurrentDbControl.CloseDb("");

                #endregion

            }
            catch (Exception)
            {
                result = DeletionFailure;
            }

            return result;
        }

        /// <summary>
        /// 不要な協力会社データベースファイルを削除する
        /// </summary>
        private void CompanyDbFileDelete()
        {
            // 検索するファイル名
            var searchFileName = "default";

            // 協力会社　下請会社一覧を取得
            var companyTable = _model.SearchCompanyFile(CurrentCondition.CurrentDbControl);

            // 協力会社フォルダ直下にあるデータベースファイル
            string[] companyFiles = Directory.GetFiles(CurrentCondition.CompaniesDirectoryPath, "*", SearchOption.AllDirectories);

            // Only paths that do not contain "default" anywhere are candidates. The test is a
            // case-sensitive substring match on the full path, so a folder whose name holds
            // "default" protects every file below it.
            foreach (string companyFile in companyFiles)
            {
                // 取得したデータベースファイルがデフォルトファイル以外
                if (!companyFile.Contains(searchFileName))
                {
                    // 協力会社ファイルにファイルパスが登録されているか確認する
                    var isFileExist = false;
                    foreach (DataRow row in companyTable.Rows)
                    {
                        var registerFolder = row["FOLDER_NAME"].ToString();
                        var registerFileName = row["FILE_NAME"].ToString();
                        var registerPath = Path.Combine(registerFolder, registerFileName);
                        // Each registered file's full path is built from CompaniesDirectoryPath,
                        // FOLDER_NAME and FILE_NAME and compared exactly. Example: FOLDER_NAME "A"
                        // with FILE_NAME "b.sqlite3" keeps CompaniesDirectoryPath\A\b.sqlite3.
                        var filePath = Path.Combine(CurrentCondition.CompaniesDirectoryPath, registerPath);
                        
                        // 取得したデータベースファイルが登録されている場合処理を抜けてそのままにしておく
                        if (companyFile.Equals(filePath))
                        {
                            isFileExist = true;
                            break;
                        }
                    }

                    // 協力会社ファイルに登録されていないため削除する
                    if (!isFileExist)
                    {

                        // A file not registered in the index is deleted, whatever its extension.
                        File.Delete(companyFile);

                        // 親フォルダが空になった場合フォルダも削除
                        var parentPath = Path.GetDirectoryName(companyFile);
                        // The emptiness check is recursive, so a folder is removed only when no
                        // file is left anywhere below it, and no later entry of companyFiles can
                        // lie inside a removed folder. A file directly under
                        // CompaniesDirectoryPath has that directory as its parent.
                        string[] leftoverFiles = Directory.GetFiles(parentPath, "*", SearchOption.AllDirectories);
                        if (leftoverFiles.Length == 0)
                        {
                            // Any empty subfolders left in it are removed along with it.
                            Directory.Delete(parentPath, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 不要な施工体系データベースファイルを削除する
        /// </summary>
        private void ConstructionDbFileDelete()
        {
            // 検索するファイル名
            var searchFileName = "default";

            // 施工体系　下請会社一覧を取得
            var companyTable = _model.SearchConstructionFile(CurrentCondition.CurrentDbControl);

            // 施工体系フォルダ直下にあるデータベースファイル
            string[] companyFiles = Directory.GetFiles(CurrentCondition.ConstructionsDirectoryPath, "*", SearchOption.AllDirectories);

            // Same cleanup as CompanyDbFileDelete, over ConstructionsDirectoryPath and the rows of
            // SearchConstructionFile; companyTable and companyFiles hold construction data here.
            foreach (string companyFile in companyFiles)
            {
                // 取得したデータベースファイルがデフォルトファイル以外
                if (!companyFile.Contains(searchFileName))
                {
                    // 施工体系ファイルにファイルパスが登録されているか確認する
                    var isFileExist = false;
                    foreach (DataRow row in companyTable.Rows)
                    {
                        var registerFolder = row["FOLDER_NAME"].ToString();
                        var registerFileName = row["FILE_NAME"].ToString();
                        var registerPath = Path.Combine(registerFolder, registerFileName);
                        // Compared exactly, case included, against
                        // ConstructionsDirectoryPath\FOLDER_NAME\FILE_NAME, and any "default" path
                        // was already skipped above.
                        var filePath = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, registerPath);

                        // 取得したデータベースファイルが登録されている場合処理を抜けてそのままにしておく
                        if (companyFile.Equals(filePath))
                        {
                            isFileExist = true;
                            break;
                        }
                    }

                    // 施工体系ファイルに登録されていないため削除する
                    if (!isFileExist)
                    {

                        File.Delete(companyFile);

                        // 親フォルダが空になった場合フォルダも削除
                        var parentPath = Path.GetDirectoryName(companyFile);
                        string[] leftoverFiles = Directory.GetFiles(parentPath, "*", SearchOption.AllDirectories);
                        if (leftoverFiles.Length == 0)
                        {
                            // The recursive flag also removes empty subfolders, and the file check
                            // above has already shown that none of them hold files.
                            Directory.Delete(parentPath, true);
                        }
                    }
                }
            }
        }
        #endregion

        #region Version3SettingXmlUpdate

        /// <summary>
        /// Version4設定XML更新
        /// </summary>
        /// <returns></returns>
        private int UpdateSettingXml()
        {
            // エラー
            int result = 20;

            // A false return from SaveXmlFile or any exception gives MigrationFailure (90);
            // otherwise the result is 20.
            try
            {
                var applicationSetting = ReadSettingXml();

                // ログ出力を3に設定し60日でローテート
                applicationSetting.DebugLogLevel = "3";
                // The debug level is stored as the string "3" and the rotation as the number 60,
                // so these settings are written the same way for every migrated source.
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

        #endregion
    }
}
