/*
 * Runs application startup in a fixed order. It takes a lock file and checks that an existing
 * current database matches the application's major version. It then shows a modal starting dialog
 * while a background thread creates the working directories and the company, construction-history,
 * temporary, index and current databases, and syncs registered company data into the settings XML.
 * Progress and failure are reported as the numeric codes defined here through EventDelegation, and
 * the delegate methods use ViewForm.Invoke to reach the dialog on its UI thread. Once the dialog
 * closes, InitialCheck reads the thread's result flag, runs first-launch registration if no
 * company exists, and opens the menu form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Sql;
using RensaRix.View;
using RensaRix.View.Ver2002;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel.Ver2108;
using RensaRix.View.Helper;
using RensaRix.View.Ver2108;
using RensaRix.View.Ver2308;
using RensaRix.ViewModel.Ver2308;

namespace RensaRix.ViewModel
{
    public class InitializeFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Progress codes passed to EventDelegation as each startup stage begins;
        /// InfoFinishingSystemCheck is sent only after every stage has succeeded.
        /// </summary>
        public const int InfoStartingSystemCheck = 1;
        public const int InfoFinishingSystemCheck = 2;
        public const int InfoStartingDirectoryCheck = 3;
        public const int InfoStartingIndexDbCheck = 4;
        public const int InfoStartingDefaultCompanyDbCheck = 5;
        public const int InfoStartingConstructionDbCheck = 6;
        public const int InfoStartingTemporaryDbCheck = 7;
        public const int InfoStartingCurrentDbCheck = 8;

        /// <summary>
        /// Failure codes passed to EventDelegation just before CheckSystemEnvironment returns
        /// false. ErrorDirectoryCreation covers three cases: an empty top directory, failed
        /// directory creation, and an over-long executable path.
        /// </summary>
        public const int ErrorDirectoryCreation = 11;
        public const int ErrorIndexDbCreation = 12;
        public const int ErrorDefaultCompanyDbCreation = 13;
        public const int ErrorDefaultWorkingHistoryDbCreation = 14;
        public const int ErrorTemporaryDbCreation = 15;
        public const int ErrorCurrentDbCreation = 16;
        public const int ErrorCurrentDbConnection = 17;

        private readonly MainMenuFormModel _model;
        /// <summary>
        /// Runs ViewThread while InitialCheck is blocked in the starting dialog's ShowDialog.
        /// </summary>
        private Thread _startingThread;
        private StartingForm _startingForm;
        private readonly StartingFormViewModel _viewModelStarting;
        /// <summary>
        /// Set to true by the initialization thread only when CheckSystemEnvironment succeeds, and
        /// read by InitialCheck after the dialog returns; any failure leaves it false, and the
        /// process then exits.
        /// </summary>
        private bool _systemEnvironmentStatus;

        /// <summary>
        /// Owner for the dialogs, and the control whose thread runs the Invoke calls in the
        /// delegate region, so it must be set before InitialCheck or those methods are used.
        /// </summary>
        public Form ViewForm { private get; set; }

        public InitializeFormViewModel()
        {
            _viewModelStarting = new StartingFormViewModel();
            _model = new MainMenuFormModel();
        }

        /// <summary>
        /// 初期画面を表示する
        /// </summary>
        public void InitialCheck()
        {
            // CreateLockFile returns a status string. "0000" continues, "2002" shows E0030 and any
            // other value shows E0031; both error cases end the process with exit code 1.
            string retCreateLocFile = CurrentCondition.AccessCheckInstance.CreateLockFile();
            if (retCreateLocFile != "0000")
            {
                if (retCreateLocFile == "2002")
                {
                    ApplicationCommon.MessageBoxErrorWithMessageId("E0030");
                    Environment.Exit(1);
                }
                else
                {
                    ApplicationCommon.MessageBoxErrorWithMessageId("E0031");
                    Environment.Exit(1);
                }
            }

            // DBに記載されているバージョンとアプリケーションファイルのバージョンが違う場合はエラー。
            if (!CheckDbpplicationVersionAndpplicationFile())
            {
                // The version check returns true when no directory or current database exists yet,
                // so only an existing database whose version differs, or an exception during the
                // check, ends startup here.
                ApplicationCommon.MessageBoxErrorWithMessageId("E0034");
                Environment.Exit(1);
            }

            // The view model is attached before the thread starts, so progress messages sent from
            // CheckSystemEnvironment already have a dialog to update.
            _startingForm = new StartingForm();
            _startingForm.SetViewModel(_viewModelStarting);
            // As a background thread it does not keep the process alive if the UI exits first.
            _startingThread = new Thread(ViewThread) { IsBackground = true };
            _startingThread.Start();
            // Blocks until the starting form is closed through CloseStartingForm, which the
            // initialization work reaches through EventDelegation.
            _startingForm.ShowDialog(ViewForm);
            // False here means CheckSystemEnvironment returned false or never finished, so startup
            // cannot continue.
            if (!_systemEnvironmentStatus)
            {
                Environment.Exit(1);
            }

            // 会社情報が登録されていない
            if (!IsThereRegisteredCompany())
            {
                // Because && short-circuits, the migration form appears only when the
                // first-opening form did not return true. The process exits only when migration
                // was not cancelled (MigrateData true); a cancelled migration falls through to
                // company registration.
                if (!ShowFirstOpeningForm() && MigrateData(ViewForm))
                {
                    Environment.Exit(1);
                }

                //２．７．０
                //初めて起動時、実行モード選択を表示
                var runModeSelectForm = new RunModeSelectForm();
                runModeSelectForm.StartPosition = FormStartPosition.CenterScreen;
                runModeSelectForm.ShowDialog(ViewForm);
                // 閉じたら破棄する（破棄されずに残ると、Mono ではファイナライザーが親子関係を外すときに落ちる）。
                // 画面の FormClosed で破棄すると、待機ダイアログの中で閉じたとき ShowDialog が戻らない
                runModeSelectForm.Dispose();

                // "InitialStarting" = "Y" in the form's map marks this as the first-launch
                // registration.
                var form = new CompanyForm();
                form.Map.Put("InitialStarting", "Y");
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog(ViewForm);

                // If the company form closed without a company being saved, the lock file is
                // released (E0018 if that returns anything but "0000") and the process exits.
                if (!IsThereRegisteredCompany())
                {
                    if (CurrentCondition.AccessCheckInstance.CloseLockFile() != "0000") ApplicationCommon.MessageBoxErrorWithMessageId("E0018");

                    Environment.Exit(1);
                }
            }

            //２．１．８ 
            MenuTypeSelectForm.MenuMode menuMode = MenuTypeSelectForm.MenuMode.FirstTime;
            // showFlg stays true only when no menu type has been saved ("1" is normal, "2" is
            // easy); any other stored value keeps FirstTime and lets ShowFormSwitch show the
            // selection.
            var showFlg = true;
            //メニュータイプが選択済みの場合、初画面不要
            if (CurrentCondition.SelectedMenuType == "1")
            {
                menuMode = MenuTypeSelectForm.MenuMode.NormalMenu;
                showFlg = false;
            }
            else if (CurrentCondition.SelectedMenuType == "2")
            {
                menuMode = MenuTypeSelectForm.MenuMode.EasyMenu;
                showFlg = false;
            }

            // CCUS mode always forces the normal menu without asking. The saved type is
            // overwritten unless it is already "1"; FirstTime already implies it is not "1".
            // Example: stored "2" is saved as normal, and showFlg becomes false.
            if (IsRunModeCcus(true))
            {
                if (menuMode == MenuTypeSelectForm.MenuMode.FirstTime || CurrentCondition.SelectedMenuType != "1")
                {
                    (new MenuTypeSelectFormViewModel()).SaveMenuType(MenuTypeSelectForm.MenuMode.NormalMenu);
                }
                menuMode = MenuTypeSelectForm.MenuMode.NormalMenu;
                showFlg =false;
            }
            
            // The chosen mode is passed in the constructor, and ShowFormSwitch receives ViewForm
            // as the current form together with showFlg.
            var newForm = new MenuTypeSelectForm(menuMode);
            newForm.StartPosition = FormStartPosition.CenterScreen;
            FormHandling.GetInstance().ShowFormSwitch(ViewForm, newForm, showFlg);
        }                          

        /// <summary>
        /// フォルダとファイルをチェックする
        /// </summary>
        /// <returns>ステータス</returns>
        public bool CheckSystemEnvironment()
        {
            //起動処理中
            EventDelegation(InfoStartingSystemCheck);

            //ディレクトリをチェックする
            EventDelegation(InfoStartingDirectoryCheck);

            //ディレクトリを作る
            string topDirectory = _model.GetTopDirectory();
            // An empty top directory cannot hold any of the files that follow, so it counts as a
            // directory error.
            if (topDirectory.Equals(""))
            {
                //エラーメッセージ
                EventDelegation(ErrorDirectoryCreation);
                return false;
            }

            if (!_model.CreateDirectories(topDirectory))
            {
                //エラーメッセージ
                EventDelegation(ErrorDirectoryCreation);
                return false;
            }

            //ローカルを特定するために、バックアップデータの作業ディレクトリにローカルの場所を入れておく
            CurrentCondition.LocalTopDirectory = topDirectory;

            //サーバーディレクトリの作成
            CurrentCondition.ServerTopDirectory = topDirectory;
            // Local and server top directories are both set to the same local path, and the
            // appdata folder sits under it; later database paths are read from CurrentCondition.
            CurrentCondition.AppDataDirectory = Path.Combine(topDirectory, "appdata");

            // The settings are read first because the logger configuration needs their
            // DebugLogLevel.
            var applicationSetting = ReadSettingXml();
            CommonTools.CreateNLoggerConfig(applicationSetting.DebugLogLevel, CurrentCondition.LogDirectoryPath);
            string execDirPath = CommonTools.GetExecDirPath();
            int exLen = execDirPath.Length;
            // The limit is 100 characters of string length, although the log message labels it as
            // bytes. Example: a 101-character executable directory is logged and fails startup
            // with ErrorDirectoryCreation.
            if (100 < exLen)
            {
                NLogger.Error("FilePathMaxByte = {0}, byteCount = {1}\n{2}", 100, exLen, execDirPath);
                //エラーメッセージ
                EventDelegation(ErrorDirectoryCreation);
                return false;
            }

            //ＤＢファイルを作る。
            var model = new InitializeDatabaseModel();

            //２．１.８
            //0.SE個別インデックス情報DBを作る

            //-----１．６．８
            //暗号化用のパスワード空文字に設定
            //当該DB暗号化プログラムで必要になる時のみ、パスワード情報を取得
            CurrentCondition.IndexDbPassword = "";

            //1.会社情報と工事情報と当該情報DBを作る
            EventDelegation(InfoStartingDefaultCompanyDbCheck);

            //-----１．６．８
            //暗号化用のパスワード空文字に設定
            //当該DB暗号化プログラムで必要になる時のみ、パスワード情報を取得
            CurrentCondition.DefaultCompanyDbPassword = "";

            // The databases are built in this order: company, construction history, temporary,
            // index, current. Each step returns at its first Error result, so later databases are
            // not touched after a failure.
            List<string> tableFormatListCompany = InitializeDatabaseSql.GetSqlCreateTableForCompany();
            InitializeDatabaseModel.InitializeDatabaseResult rtnCompany =
                model.InitializeDatabase(tableFormatListCompany
                , CurrentCondition.DefaultCompanyDbFilePath, CurrentCondition.DefaultCompanyDbPassword);

            if (rtnCompany == InitializeDatabaseModel.InitializeDatabaseResult.Error)
            {
                //エラーメッセージ
                EventDelegation(ErrorDefaultCompanyDbCreation);
                return false;
            }

            //2.施工実績DBを作る
            EventDelegation(InfoStartingConstructionDbCheck);

            //-----１．６．８
            //暗号化用のパスワード空文字に設定
            //当該DB暗号化プログラムで必要になる時のみ、パスワード情報を取得
            CurrentCondition.DefaultConstructionDbPassword = "";

            List<string> tableFormatListWorkingHistory = InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();
            InitializeDatabaseModel.InitializeDatabaseResult rtnWorkingHistory
                = model.InitializeDatabase(tableFormatListWorkingHistory
                    , CurrentCondition.DefaultConstructionDbFilePath, CurrentCondition.DefaultConstructionDbPassword);

            if (rtnWorkingHistory == InitializeDatabaseModel.InitializeDatabaseResult.Error)
            {
                //エラーメッセージ
                EventDelegation(ErrorDefaultWorkingHistoryDbCreation);
                return false;
            }

            //3.一時保管DBを作る
            EventDelegation(InfoStartingTemporaryDbCheck);

            //-----１．６．８
            //暗号化用のパスワード空文字に設定
            //当該DB暗号化プログラムで必要になる時のみ、パスワード情報を取得
            CurrentCondition.TemporaryDbPassword = "";

            // The temporary database file is deleted first, so InitializeDatabase rebuilds it from
            // scratch on every start.
            Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);

            List<string> tableFormatListWorkingHistoryTemporary = InitializeDatabaseSql.GetSqlCreateTableForWorkingHistoryTemporary();
            InitializeDatabaseModel.InitializeDatabaseResult rtnWorkingHistoryTemporary =
                model.InitializeDatabase(tableFormatListWorkingHistoryTemporary
                , CurrentCondition.TemporaryDbFilePath, CurrentCondition.TemporaryDbPassword);

            if (rtnWorkingHistoryTemporary == InitializeDatabaseModel.InitializeDatabaseResult.Error)
            {
                //エラーメッセージ
                EventDelegation(ErrorTemporaryDbCreation);
                return false;
            }

            //2.SE個別インデックス情報DBを作る       ←　テーブルが増えない想定の為、作業の最後に実施
            EventDelegation(InfoStartingIndexDbCheck);
            // The index database is handled last, after the company and construction-history
            // results are known.
            List<string> tableFormatListIndexDb = InitializeDatabaseSql.GetSqlCreateTableForIndex();

            //２．１.８
            SqliteController.DbControl.CreateDbModeEnum createDbMode = SqliteController.DbControl.CreateDbModeEnum.Normal;
            // If either the company or the construction-history database reported
            // SuccessWithUpdateTable, the index database is created with ForceToCreate; otherwise
            // Normal mode is used.
            if (rtnCompany == InitializeDatabaseModel.InitializeDatabaseResult.SuccessWithUpdateTable ||
                rtnWorkingHistory == InitializeDatabaseModel.InitializeDatabaseResult.SuccessWithUpdateTable)
            {
                createDbMode = SqliteController.DbControl.CreateDbModeEnum.ForceToCreate;
            }

            InitializeDatabaseModel.InitializeDatabaseResult rtnIndex
                = model.InitializeDatabase(tableFormatListIndexDb
                , CurrentCondition.IndexDbFilePath, CurrentCondition.IndexDbPassword
                , true, createDbMode);

            if (rtnIndex == InitializeDatabaseModel.InitializeDatabaseResult.Error)
            {
                //エラーメッセージ
                EventDelegation(ErrorIndexDbCreation);
                return false;
            }

            // Environment temporary files and folders are removed only once the index database has
            // succeeded.
            ApplicationCommon.DeleteEnvTemporaryFilesAndFolders();

            //4.現場情報DB（現場選択保存用のDBを作る）
            EventDelegation(InfoStartingCurrentDbCheck);

            //-----１．６．８
            //暗号化用のパスワード空文字に設定
            //当該DB暗号化プログラムで必要になる時のみ、パスワード情報を取得
            CurrentCondition.CurrentDbPassword = "";

            // The current database uses its own initializer, which returns a bool instead of an
            // InitializeDatabaseResult.
            if (!model.InitializeCurrentDatabase(CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword))
            {
                //エラーメッセージ
                EventDelegation(ErrorCurrentDbCreation);
                return false;
            }

            //4.現場情報DBへの接続チェック
            EventDelegation(InfoStartingCurrentDbCheck);

            // AttachDbControl receives the existing control, the path and the password, and its
            // result replaces CurrentCondition.CurrentDbControl.
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);

            bool rtnCheck;
            // This is a test open only. CloseDb in finally runs even if OpenDb threw, and the
            // exception is logged and turned into rtnCheck = false.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                rtnCheck = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                rtnCheck = false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            if (rtnCheck == false)
            {
                //エラーメッセージ
                EventDelegation(ErrorCurrentDbConnection);
                return false;
            }

            string getRegeisteredKyosaiKeiyakuCode, getRegeisteredBranchCode,
                    getRegeisteredBranchBusinessCode, getRegeisteredCorporateNumber,
                    getRegeisteredKyosaiKeiyakuName, getRegeisteredCompanyNameAlias,
                    getRegeisteredCompanyType, getRegeisteredRegisteredAt;

            // When a registered company is found, its eight fields are compared with the settings.
            // Any single difference copies all eight and saves the XML; when they all match,
            // nothing is written.
            if (GetRegeisteredCompany(
                out getRegeisteredKyosaiKeiyakuCode,
                out getRegeisteredBranchCode,
                out getRegeisteredBranchBusinessCode,
                out getRegeisteredCorporateNumber,
                out getRegeisteredKyosaiKeiyakuName,
                out getRegeisteredCompanyNameAlias,
                out getRegeisteredCompanyType,
                out getRegeisteredRegisteredAt))
            {
                if (applicationSetting.RegisteredCompanyKyosaiKeiyakuCode != getRegeisteredKyosaiKeiyakuCode
                    || applicationSetting.RegisteredCompanyBranchCode != getRegeisteredBranchCode
                    || applicationSetting.RegisteredCompanyBranchBusinessCode != getRegeisteredBranchBusinessCode
                    || applicationSetting.RegisteredCompanyCorporateNumber != getRegeisteredCorporateNumber
                    || applicationSetting.RegisteredCompanyKyosaiKeiyakuName != getRegeisteredKyosaiKeiyakuName
                    || applicationSetting.RegisteredCompanyCompanyNameAlias != getRegeisteredCompanyNameAlias
                    || applicationSetting.RegisteredCompanyCompanyType != getRegeisteredCompanyType
                    || applicationSetting.RegisteredCompanyRegisteredAt != getRegeisteredRegisteredAt)
                {
                    applicationSetting.RegisteredCompanyKyosaiKeiyakuCode = getRegeisteredKyosaiKeiyakuCode;
                    applicationSetting.RegisteredCompanyBranchCode = getRegeisteredBranchCode;
                    applicationSetting.RegisteredCompanyBranchBusinessCode = getRegeisteredBranchBusinessCode;
                    applicationSetting.RegisteredCompanyCorporateNumber = getRegeisteredCorporateNumber;
                    applicationSetting.RegisteredCompanyKyosaiKeiyakuName = getRegeisteredKyosaiKeiyakuName;
                    applicationSetting.RegisteredCompanyCompanyNameAlias = getRegeisteredCompanyNameAlias;
                    applicationSetting.RegisteredCompanyCompanyType = getRegeisteredCompanyType;
                    applicationSetting.RegisteredCompanyRegisteredAt = getRegeisteredRegisteredAt;

                    //提出者会社情報が未登録時、当該会社情報を設定する 
                    if (applicationSetting.ReportingCompanyKyosaiKeiyakuCode == "" ||
                        applicationSetting.ReportingCompanyBranchCode == ""
                       )
                    {
                        applicationSetting.ReportingCompanyKyosaiKeiyakuCode = getRegeisteredKyosaiKeiyakuCode;
                        applicationSetting.ReportingCompanyBranchCode = getRegeisteredBranchCode;
                        applicationSetting.ReportingCompanyBranchBusinessCode = getRegeisteredBranchBusinessCode;
                        applicationSetting.ReportingCompanyCorporateNumber = getRegeisteredCorporateNumber;
                        applicationSetting.ReportingCompanyKyosaiKeiyakuName = getRegeisteredKyosaiKeiyakuName;
                        applicationSetting.ReportingCompanyCompanyNameAlias = getRegeisteredCompanyNameAlias;
                    }

                    SaveXmlFile(applicationSetting);
                }
            }

            // Runs whether or not the XML was rewritten, so CurrentCondition always reflects the
            // settings in memory.
            SetCurrentConditionFromXmlFile(applicationSetting);

            // The control is attached again after the settings have been applied to
            // CurrentCondition.
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);

            //二重処理になっているがどの画面でも共通で利用する情報のため、ここでセットしておく
            InitializeClassificationInfoList();


            //２．１．８（追加）
            //当日操作ログの開始登録を行う
            AddActionHistoryStartApplication("S", null);

            // True is reached only after every database step and the connection test have
            // succeeded.
            return true;
        }

        /// <summary>
        /// 初期化のスレッド終了処理
        /// </summary>
        public void EventEndOfInitialThread()
        {
            //起動処理完了
            EventDelegation(InfoFinishingSystemCheck);
        }

        /// <summary>
        /// 登録されている会社情報があるかチェック
        /// </summary>
        /// <returns>会社情報があるか</returns>
        public bool IsThereRegisteredCompany()
        {
            // Any exception, including a failed open, is logged and yields false, the same as an
            // empty result.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");

                var model = new BaseModel();
                DataTable dtRegeisteredCompany = model.GetRegisteredCompanyData(CurrentCondition.CurrentDbControl);
                CurrentCondition.CurrentDbControl.CloseDb("");

                // One or more rows in the registered-company query count as registered.
                if (0 < dtRegeisteredCompany.Rows.Count)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }

            return false;
        }

        /// <summary>
        /// 初回起動確認を表示する
        /// </summary>
        /// <returns>ステータス</returns>
        public bool ShowFirstOpeningForm()
        {
            var firstOpeningForm = new FirstOpeningForm();
            firstOpeningForm.StartPosition = FormStartPosition.CenterScreen;

            var map = new HashMap();
            firstOpeningForm.Map = map;
            firstOpeningForm.ShowDialog();

            // Defaults to true, so if the form stored no "InitialRegistration" value, or the
            // lookup or bool cast throws, the method returns true.
            var result = true;

            try
            {
                result = (bool)map.GetObject("InitialRegistration");
            }
            catch (Exception)
            {
            }

            if (result)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the migration dialog and returns false when the map's "CancelMigration" is true,
        /// or when the lookup or cast throws (the default stays true). It returns true only when
        /// the value is false.
        /// </summary>
        public bool MigrateData(Form frm)
        {
            var migration2308Form = new Migration2308Form();
            migration2308Form.StartPosition = FormStartPosition.CenterScreen;

            var map = new HashMap();
            migration2308Form.Map = map;
            migration2308Form.ShowDialog(frm);
            // 閉じたら破棄する（移行後はすぐ終了するので、画面の FormClosed からの破棄が間に合わずファイナライザーで落ちる）
            migration2308Form.Dispose();

            var result = true;

            try
            {
                result = (bool)map.GetObject("CancelMigration");
            }
            catch (Exception)
            {
            }

            if (result)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 施工情報を現場条件にセットする
        /// </summary>
        public void SetConstructionInfoToCurrentCondition()
        {
            SetConstructionInfoToCurrentConditionCore();
        }

        /// <summary>
        /// 按分元工事と按分先工事のどちらかの判定
        /// </summary>
        /// <returns>ステータス</returns>
        public bool IsProrateDestinationConstruction()
        {
            //現場条件をセットしていることが前提条件
            DataRow dr = GetDataRowConstructionDataOne();

            // A construction counts as a prorate destination when site_id_sub_number is 1 or more
            // (DBNull counts as zero) or jv_status is "2". Example: sub number 0 with jv_status
            // "1" returns false.
            if (1 <= dr["site_id_sub_number"].DbNullToZero())
            {
                return true;
            }

            if (dr["jv_status"].ToString() == "2")
            {
                return true;
            }

            return false;
        }

        #region UpdateMessage
        /// <summary>
        /// Each method in this region forwards straight to the starting dialog's view model, which
        /// owns the displayed text.
        /// </summary>
        public void UpdateMessageStarting()
        {
            _viewModelStarting.UpdateMessageStarting();
        }

        public void UpdateMessageDirectoryCheck()
        {
            _viewModelStarting.UpdateMessageDirectoryCheck();
        }

        public void UpdateMessageIndexDbCheck()
        {
            _viewModelStarting.UpdateMessageIndexDbCheck();
        }

        public void UpdateMessageCompanyDbCheck()
        {
            _viewModelStarting.UpdateMessageCompanyDbCheck();
        }

        public void UpdateMessageConstructionDbCheck()
        {
            _viewModelStarting.UpdateMessageConstructionDbCheck();
        }

        public void UpdateMessageTemporaryDbCheck()
        {
            _viewModelStarting.UpdateMessageTemporaryDbCheck();
        }

        public void UpdateMessageCurrentDbCheck()
        {
            _viewModelStarting.UpdateMessageCurrentDbCheck();
        }

        public void UpdateMessageFinishing()
        {
            _viewModelStarting.UpdateMessageFinishing();
        }

        #endregion

        #region delegate
        public void CloseStartingForm()
        {
            // Invoke runs the delegate on the thread that owns ViewForm's handle and waits for it
            // to finish, so this can be called from the initialization thread.
            ViewForm.Invoke(new MethodInvoker(CloseStartingFormDelegate));
        }

        public void CantStart()
        {
            // The error message is shown over the starting form first; the form is closed
            // afterwards, letting InitialCheck continue to its exit.
            ViewForm.Invoke(new MethodInvoker(CantStartDelegate));
            CloseStartingForm();
        }

        /// <summary>
        /// Returns the lock file's status string; "0000" means success elsewhere in this class.
        /// </summary>
        public string CloseLockFile()
        {
            return CurrentCondition.AccessCheckInstance.CloseLockFile();
        }

        public void ShowMessageOnStartingForm()
        {
            // Shows E0001 over the starting form on the UI thread, without closing it.
            ViewForm.Invoke(new MethodInvoker(ShowMessageOnStartingFormDelegate));
        }
        #endregion

        #region private

        /// <summary>
        /// 施工管理データから、画面表示用の分類を生成し、保持する
        /// </summary>
        private void InitializeClassificationInfoList()
        {
            // On failure the previous ClassificationInfoList is left unchanged. The database is
            // closed in finally whether or not the query succeeded.
            try
            {
                var model = new BaseModel();
                CurrentCondition.CurrentDbControl.OpenDb("");

                IEnumerable<DataRow> sqlClassificationList = model.GetSqlClassificationList(CurrentCondition.CurrentDbControl).AsEnumerable();

                // Each row's category_code, class_code and class_name are read as strings into one
                // ClassificationInfo, keeping the query's row order.
                CommonViewHelper.ClassificationInfoList = sqlClassificationList.Select(x => new CommonViewHelper.ClassificationInfo()
                {
                    CategoryCode = x.Field<string>("category_code"),
                    ClassCode = x.Field<string>("class_code"),
                    ClassName = x.Field<string>("class_name")
                }).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }

        /// <summary>
        /// 初期化スレッド
        /// </summary>
        private void ViewThread()
        {
            try
            {
                // Waits 100 ms before the checks begin.
                Thread.Sleep(100);
                // A false result leaves _systemEnvironmentStatus false and sends no finishing
                // message.
                if (CheckSystemEnvironment())
                {
                    // 初期化OK
                    // （起動中画面を閉じると ShowDialog の後でこれを読むので、閉じる前に立てる）
                    _systemEnvironmentStatus = true;

                    EventEndOfInitialThread();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // The exception is written to the console and rethrown unchanged.
                throw;
            }
        }

        /// <summary>
        /// DBに記載されているバージョンとアプリケーションファイルのバージョンをチェックする
        /// </summary>
        /// <returns>ステータス</returns>
        private bool CheckDbpplicationVersionAndpplicationFile()
        {
            // Returns true, letting startup continue, when there is no top directory, the
            // directories cannot be created, or no current database file exists yet. It returns
            // false on a version mismatch or any exception.
            try
            {
                //ディレクトリをチェックする
                string topDirectory = _model.GetTopDirectory();
                if (topDirectory.Equals(""))
                {
                    return true;
                }

                if (!_model.CreateDirectories(topDirectory))
                {
                    return true;
                }

                //ローカルを特定するために、バックアップデータの作業ディレクトリにローカルの場所を入れておく
                CurrentCondition.LocalTopDirectory = topDirectory;

                //サーバーディレクトリの作成
                CurrentCondition.ServerTopDirectory = topDirectory;
                // These CurrentCondition values are the same ones CheckSystemEnvironment sets
                // again later.
                CurrentCondition.AppDataDirectory = Path.Combine(topDirectory, "appdata");

                // 現場情報DBがない場合は終了。
                if (!File.Exists(CurrentCondition.CurrentDbFilePath))
                {
                    return true;
                }

                var model = new BaseModel();
                
                CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);

                //DBからバージョンの取得
                CurrentCondition.CurrentDbControl.OpenDb("");
                // The stored version is the system setting row for the APPLICATION code.
                string sqlVersion = model.GetSystemSettingVersion(CurrentCondition.CurrentDbControl, ColumnNameConstants.SystemCodeEnum.APPLICATION.ToString());
                CurrentCondition.CurrentDbControl.CloseDb("");

                //アプリケーションからバージョンの取得
                string appVersion = ApplicationCommon.GetProductVersion();
                string appVersion1 = "";
                if (!string.IsNullOrEmpty(appVersion))
                {
                    appVersion1 = appVersion.Split('.')[0];
                }  

                //同じではない場合はエラー
                if (sqlVersion != appVersion1)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);

                return false;
            }
            
            return true;
        }        

        /// <summary>
        /// Runs on the UI thread through CloseStartingForm; once the starting form closes,
        /// ShowDialog in InitialCheck returns.
        /// </summary>
        private void CloseStartingFormDelegate()
        {
            _startingForm.CloseForm();
        }

        private void CantStartDelegate()
        {
            ApplicationCommon.MessageBoxErrorWithMessageId(_startingForm, "E0003");
        }

        private void ShowMessageOnStartingFormDelegate()
        {
            ApplicationCommon.MessageBoxErrorWithMessageId(_startingForm, "E0001");
        }

        #endregion

    }
}
