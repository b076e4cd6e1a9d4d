/*
 * Moves data from an older install into the current databases on background threads, and reports
 * each stage as a numeric code through EventDelegation. The form first calls
 * EventConfirmMigrationData to check the chosen path and read its summary into the
 * InformationValue fields. It then calls EventRunMigration, and may call EventRunDeleteOldFiles to
 * remove the old folder. Migration runs RunMigration on the model and then rebuilds the index,
 * company and construction databases in that order: for each one, a temporary database is filled
 * first, then a freshly created target. The steps share state through the static CurrentCondition
 * and through the list of monthly-closing construction codes that the company step builds and the
 * construction step reads; AttachDb reopens CurrentCondition's database control before every batch
 * of model inserts.
 */
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2010;
using RensaRix.Model.Ver2010.Sql;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2010
{
    /// <summary>
    /// One instance serves a whole session: the same _model, Map and monthly code list are used by
    /// every background stage it starts.
    /// </summary>
    public class Migration2010FormViewModel : BaseViewModel
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Public codes passed to EventDelegation; 1 is also the success value returned by
        /// FileCheck, so ConfirmMigrationData compares FileCheck's result against it.
        /// </summary>
        public const int EventNoError = 1;
        public const int EventNoFileExists = 12;
        public const int EventFileNameError = 13;
        public const int EventFileVersionError = 14;
        public const int EventFileAndFolderStructureError = 15;
        /// <summary>
        /// Progress codes, raised at the start of each long stage; each is followed by a 500 ms
        /// pause before the work begins.
        /// </summary>
        public const int EventShowProgressBarOnLoading = 101;
        public const int EventShowProgressBarOnMigrating = 102;
        public const int EventShowProgressBarOnDeletingFiles = 103;
        /// <summary>
        /// Outcome codes for migration and deletion; MigrationFailure may be sent with the failing
        /// result code as text.
        /// </summary>
        public const int MigrationSuccess = 80;
        public const int MigrationFailure = 90;
        public const int DeletionFailure = 91;
        public const int MigrationAndDeletionEnd = 99;

        /// <summary>
        /// Sole element of the array passed to FileCheck in ConfirmMigrationData.
        /// </summary>
        private const string firstVersion = "2002";
        private const string execName = "就労実績報告作成ツール.exe";
        /// <summary>
        /// Relative paths handed to the model together with the chosen file path.
        /// </summary>
        private const string compressExecFilePath = "app\\system\\f45.exe";
        private const string indexSettingFilePath = "appdata\\setting\\setting.xml";
        private const string indexDirectoryPath = "appdata\\index";
        /// <summary>
        /// Pause in milliseconds after each progress event, before the stage's work starts.
        /// </summary>
        private const int EventWaitMillsecond01 = 500;

        /// <summary>
        /// Internal result codes. 20 means a stage succeeded. 11 to 13 come back from FileCheck and
        /// are mapped to the public codes 12 to 14. 26 to 28 mark which database rebuild threw;
        /// they reach the form as the text attached to MigrationFailure.
        /// </summary>
        private const int ResultSuccess = 20;
        private const int ResultFromFileCheckNoFileExists = 11;
        private const int ResultFromFileCheckFileNameError = 12;
        private const int ResultFromFileCheckFileVersionError = 13;
        private const int ResultFromMigratingIndex = 26;
        private const int ResultFromMigratingCompany = 27;
        private const int ResultFromMigratingConstruction = 28;

        /// <summary>
        /// Summary values copied from the model after a check: version, registered company name,
        /// latest date-time and total size, in that order. On a version error only the first is
        /// set.
        /// </summary>
        public string InformationValue01;
        public string InformationValue02;
        public string InformationValue03;
        public string InformationValue04;

        /// <summary>
        /// Construction codes of monthly-closing sites, without duplicates. MigrationCompany
        /// gathers them across every company, and the construction inserts read them to choose how
        /// working history is written.
        /// </summary>
        private List<string> monthlyConstructionList;
        private List<string> monthlyConstructionCutOffDateList;

        /// <summary>
        /// 処理別のスレッドハンドラ
        /// </summary>
        private System.Threading.Thread _confirmThread;

        /// <summary>
        /// モデル
        /// </summary>
        private Migration2010FormModel _model;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Migration2010FormViewModel()
        {
            // Map must exist before any caller puts parameters into it; the model is created once
            // and reused by all stages.
            Map = new HashMap();
            _model = new Migration2010FormModel();
        }

        /// <summary>
        /// フォーム
        /// </summary>
        public Form Form { private get; set; }

        /// <summary>
        /// 確認イベント
        /// </summary>
        public void EventConfirmMigrationData(string filePath)
        {
            // Each Event method replaces _confirmThread with a new background thread. The work
            // never blocks the UI thread and does not keep the process alive when the form closes;
            // nothing here waits for an earlier thread.
            _confirmThread = new System.Threading.Thread(() => ConfirmMigrationData(filePath))
            {
                IsBackground = true
            };

            _confirmThread.Start();
        }

        /// <summary>
        /// 移行開始イベント
        /// </summary>
        public void EventRunMigration(string filePath)
        {
            // Runs MigrateData off the UI thread; its outcome arrives only through EventDelegation
            // codes.
            _confirmThread = new System.Threading.Thread(() => MigrateData(filePath))
            {
                IsBackground = true
            };

            _confirmThread.Start();
        }

        /// <summary>
        /// 旧ファイル削除イベント
        /// </summary>
        public void EventRunDeleteOldFiles(string filePath)
        {
            // Runs DeleteFiles off the UI thread, using the same path the check and migration
            // used.
            _confirmThread = new System.Threading.Thread(() => DeleteFiles(filePath))
            {
                IsBackground = true
            };

            _confirmThread.Start();
        }

        /// <summary>
        /// パラメータ
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// マウスドラッグ：フォルダファイルパス取得
        /// </summary>
        public string GetFilePathWithFileDrop(DragEventArgs e)
        {

            // Only the first dropped item is used; the cast expects the drop to carry file paths.
            string selectedPath = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];

            //拡張子
            string selectedExtension = Path.GetExtension(selectedPath);

            // A dropped shortcut is resolved to its target through the Windows Script Host. The
            // comparison is exact, so only a lowercase ".lnk" extension is resolved.
            if (".lnk" == selectedExtension)
            {
                IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                selectedPath = ((IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(selectedPath)).TargetPath;
            }

            return selectedPath;
        }

        /// <summary>
        /// 確認処理
        /// </summary>
        private void ConfirmMigrationData(string filePath)
        {
            // FileCheck takes an array of accepted values; here it holds only firstVersion.
            string[] compressedFileSizeList = new string[1];
            compressedFileSizeList[0] = firstVersion;

            //実行ファイルなどのチェック
            var errorValue = _model.FileCheck(
                filePath, execName, compressExecFilePath, compressedFileSizeList
            );

            // Any result other than 1 stops the check after one error event. The model's version
            // is stored in InformationValue01 only for the version error, and unknown codes fall
            // back to EventNoFileExists.
            if (errorValue != EventNoError)
            {
                switch (errorValue)
                {
                    case ResultFromFileCheckNoFileExists:
                        EventDelegation(EventNoFileExists);
                        break;

                    case ResultFromFileCheckFileNameError:
                        EventDelegation(EventFileNameError);
                        break;

                    case ResultFromFileCheckFileVersionError:

                        InformationValue01 = _model.FileVersion;
                        EventDelegation(EventFileVersionError);
                        break;

                    default:
                        EventDelegation(EventNoFileExists);
                        break;
                }

                return;
            }

            // The loading event is sent before the slow read, so progress is shown while
            // GetMigrationDataInformation runs.
            EventDelegation(EventShowProgressBarOnLoading);
            System.Threading.Thread.Sleep(EventWaitMillsecond01);

            // ファイルデータ取得 ----------
            bool result = _model.GetMigrationDataInformation(
                filePath, compressExecFilePath, true, indexSettingFilePath, indexDirectoryPath
            );

            // The four values are copied whether or not the read succeeded.
            InformationValue01 = _model.FileVersion;
            InformationValue02 = _model.RegisteredCompanyName;
            InformationValue03 = _model.LatestDateTime;
            InformationValue04 = _model.TotalFileSize;

            // A failed read is reported as the folder-structure error 15.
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
        /// 移行処理を実行
        /// </summary>
        private void MigrateData(string filePath)
        {
            // The folder is read again here instead of reusing the check's result, so migration
            // works from the model's state at this moment.
            EventDelegation(EventShowProgressBarOnMigrating);
            System.Threading.Thread.Sleep(EventWaitMillsecond01);

            // ファイルデータ取得 ----------
            bool result = _model.GetMigrationDataInformation(
                filePath, compressExecFilePath, true, indexSettingFilePath, indexDirectoryPath
            );

            // The total size in bytes from this fresh read is passed to RunMigration.
            var totalFileSizeByte = _model.TotalFileSizeByte;

            if (!result)
            {
                EventDelegation(MigrationFailure);
                return;
            }

            // 移行処理実行
            int resultCode = _model.RunMigration(filePath,
                CurrentCondition.AppDataDirectory, CurrentCondition.LocalTopDirectory, totalFileSizeByte);

            // Stages run strictly in order, and each runs only if everything before it returned
            // 20; the first code other than 20 passes through unchanged. Example: if
            // MigrationCompany throws, resultCode becomes 27, MigrationConstruction is skipped and
            // MigrationFailure is sent with "27".
            if (resultCode == ResultSuccess)
            {
                resultCode = MigrationIndex();
            }

            if (resultCode == ResultSuccess)
            {
                resultCode = MigrationCompany();
            }

            if (resultCode == ResultSuccess)
            {
                resultCode = MigrationConstruction();
            }

            if (resultCode == ResultSuccess)
            {
                EventDelegation(MigrationSuccess);
                return;
            }
            // The text is either RunMigration's own code or 26, 27 or 28 from the rebuild stages.
            EventDelegation(MigrationFailure, resultCode.ToString());
        }

        /// <summary>
        /// Rebuilds the index database in two passes. First a fresh temporary database with the
        /// temp index schema is filled from the current database. Then the index database file is
        /// deleted, recreated with its real schema and filled. Any exception in either pass is
        /// logged and turned into code 26.
        /// </summary>
        private int MigrationIndex()
        {
            int resultCode;

            try
            {
                // resultCode starts at success and is changed only by the catch.
                resultCode = ResultSuccess;

                InitializeDatabaseModel initializeDatabaseModel =
                    new InitializeDatabaseModel();

                // The temporary database is recreated with an empty password after its old file is
                // removed.
                CurrentCondition.TemporaryDbPassword = "";
                Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                List<string> indexTempSql =
                    Migration2010FormSql.GetSqlCreateTableForIndexTemp();

                initializeDatabaseModel.InitializeDatabase(
                    indexTempSql,
                    CurrentCondition.TemporaryDbFilePath,
                    CurrentCondition.TemporaryDbPassword, false);

                // InsertIndexTemp reattaches and opens the current database before its four temp
                // inserts.
                InsertIndexTemp();

                // The current connection is closed before the index file is deleted and recreated;
                // InsertIndex reattaches it.
                CurrentCondition.CurrentDbControl.CloseDb("");
                Util.DeleteFile(CurrentCondition.IndexDbFilePath);
                List<string> indexSql =
                    InitializeDatabaseSql.GetSqlCreateTableForIndex();

                initializeDatabaseModel.InitializeDatabase(
                    indexSql,
                    CurrentCondition.IndexDbFilePath,
                    CurrentCondition.IndexDbPassword, true);

                InsertIndex();
            }
            catch (Exception e)
            {
                // ログ情報
                Console.WriteLine(e);
                NLogger.Error("Index移行処理エラー");
                NLogger.Error(e);

                resultCode = ResultFromMigratingIndex;
            }
            return resultCode;
        }

        /// <summary>
        /// Rebuilds company data. It creates the default company database, then handles each row
        /// from SearchCompanyFile in turn: it fills a fresh temporary database, records that
        /// company's monthly-closing sites, recreates the company database and fills it. Any
        /// exception is logged and returned as 27, and the loop stops at the company that failed.
        /// </summary>
        private int MigrationCompany()
        {
            int resultCode;

            try
            {
                resultCode = ResultSuccess;

                //一時ファイル(index)を準備
                InitializeDatabaseModel initializeDatabaseModel =
                    new InitializeDatabaseModel();

                CompanyFormViewModel companyFormViewModel =
                    new CompanyFormViewModel();

                // The monthly code list is reset here, once per migration. MigrationConstruction
                // reads it, so that method must run after this one.
                monthlyConstructionList = new List<string>();

                //一時ファイル(index)下準備
                AttachDb();
                // The default company database is created with an empty password, forced creation
                // and no backup.
                CurrentCondition.DefaultCompanyDbPassword = "";

                List<string> companySql =
                    InitializeDatabaseSql.GetSqlCreateTableForCompany();

                initializeDatabaseModel.InitializeDatabase(
                    companySql,
                    CurrentCondition.DefaultCompanyDbFilePath,
                    CurrentCondition.DefaultCompanyDbPassword,
                    false,
                    DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);

                //一時ファイル(index)検索(検索結果がない場合はぬける)
                foreach (DataRow company in _model.SearchCompanyFile(CurrentCondition.CurrentDbControl).Rows)
                {
                    //一時ファイル(index)下準備
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // Each company starts from an empty temporary database; the connection is
                    // closed just before this, so the file can be deleted.
                    CurrentCondition.TemporaryDbPassword = "";
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);
                    List<string> companyTempSql =
                        Migration2010FormSql.GetSqlCreateTableForCompanyTemp();

                    initializeDatabaseModel.InitializeDatabase(
                        companyTempSql,
                        CurrentCondition.TemporaryDbFilePath,
                        CurrentCondition.TemporaryDbPassword, false);

                    //CurrentConditionへ現場基本情報をセット
                    CurrentCondition.SetConstructionMainInformation(
                        company["kyosai_keiyaku_code"].ToString(),
                        company["branch_code"].ToString(), "", "", "", "", "", "", "", "", "", "", "", "");

                    // The registered and reporting company are both set to this company's codes;
                    // the inserts that follow read them from CurrentCondition.
                    CurrentCondition.RegisteredCompanyKyosaiKeiyakuCode = company["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.RegisteredCompanyBranchCode = company["branch_code"].ToString();
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = company["kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = company["branch_code"].ToString();

                    //データ登録
                    InsertCompanyTemp();

                    //月締現場のリストを作成
                    SetMonthlyConstructionList();

                    //一時ファイルとときもとのファイルのindexを紐づけ、その1で登録したテーブルを検索
                    //一時ファイル下準備
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // The company database file is deleted and recreated for every company row
                    // before InsertCompany fills it.
                    Util.DeleteFile(CurrentCondition.CompanyDbFilePath);
                    List<string> sql =
                        InitializeDatabaseSql.GetSqlCreateTableForCompany();
                    initializeDatabaseModel.InitializeDatabase(
                        sql,
                        CurrentCondition.CompanyDbFilePath,
                        CurrentCondition.CompanyDbPassword, false);

                    InsertCompany();

                    //自社情報の作成
                    string companyType = company["company_type"].ToString();

                    // Only company types "1" and "3" get an own construction, created through
                    // CompanyFormViewModel after its Map is filled with this company's values.
                    if (companyType.Equals("1")
                        || companyType.Equals("3"))
                    {
                        //自社現場情報作成
                        companyFormViewModel.Map.Put("kyosai_keiyaku_code",
                            company["kyosai_keiyaku_code"].ToString());
                        companyFormViewModel.Map.Put("branch_code",
                            company["branch_code"].ToString());
                        // The branch business code is the branch code with "0000" in front; branch
                        // code "001" becomes "0000001".
                        companyFormViewModel.Map.Put("branch_business_code",
                            "0000"
                            + company["branch_code"].ToString());
                        companyFormViewModel.Map.Put("corporate_number",
                            "");
                        companyFormViewModel.Map.Put("kyosai_keiyaku_name",
                            company["kyosai_keiyaku_name"].ToString());
                        companyFormViewModel.Map.Put("company_name_alias",
                            company["company_name_alias"].ToString());
                        companyFormViewModel.Map.Put("cutoff_date",
                            company["cutoff_date"].ToString());

                        companyFormViewModel.CreateOwnConstruction(1,
                            "");
                    }

                    //一時ファイル(company)の削除
                    string path = Path.Combine(CurrentCondition.CompaniesDirectoryPath,
                        company["folder_name"].ToString());
                    // Removes every file under this company's folder except .sqlite3 files;
                    // folders are kept.
                    DeleteFile(path);
                }
            }
            catch (Exception e)
            {
                // ログ情報
                Console.WriteLine(e);
                NLogger.Error("Company移行処理エラー");
                NLogger.Error(e);

                resultCode = ResultFromMigratingCompany;
            }

            return resultCode;
        }

        /// <summary>
        /// Rebuilds construction working histories, one row at a time from SearchConstructionFile.
        /// For each row it fills a temporary database, recreates the construction database, fills
        /// it, then cleans up the folder. Exceptions are logged and returned as 28.
        /// </summary>
        private int MigrationConstruction()
        {
            int resultCode;

            try
            {
                resultCode = ResultSuccess;
                //一時ファイル(index)を準備
                InitializeDatabaseModel initializeDatabaseModel =
                    new InitializeDatabaseModel();
                AttachDb();

                // The default construction database is created with an empty password, forced
                // creation and no backup.
                CurrentCondition.DefaultConstructionDbPassword = "";

                List<string> constructionSql =
                    InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();

                initializeDatabaseModel.InitializeDatabase(
                    constructionSql,
                    CurrentCondition.DefaultConstructionDbFilePath,
                    CurrentCondition.DefaultConstructionDbPassword,
                    false,
                    DbControl.CreateDbModeEnum.FourceToCreateAndNoBackup);

                //一時ファイル(index)検索(検索結果がない場合はぬける)
                foreach (DataRow construction
                    in _model.SearchConstructionFile(CurrentCondition.CurrentDbControl).Rows)
                {
                    //一時ファイル下準備
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // Each construction starts from an empty temporary database, after the
                    // connection is closed so the file can be removed.
                    CurrentCondition.TemporaryDbPassword = "";
                    Util.DeleteFile(CurrentCondition.TemporaryDbFilePath);

                    List<string> constructionTempSql =
                        Migration2010FormSql.GetSqlCreateTableForConstructionTemp();

                    initializeDatabaseModel.InitializeDatabase(
                        constructionTempSql,
                        CurrentCondition.TemporaryDbFilePath,
                        CurrentCondition.TemporaryDbPassword, false);

                    //CurrentConditionへ現場基本情報をセット
                    CurrentCondition.SetConstructionMainInformation(
                        construction["contractor_kyosai_keiyaku_code"].ToString(),
                        construction["contractor_branch_code"].ToString(),
                        construction["construction_code"].ToString(),
                        "", "", "", "", "", "", "", "", "", "", "");

                    // Only the reporting company is taken from this row; the registered company
                    // values stay as the company step last set them.
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = construction["reporter_kyosai_keiyaku_code"].ToString();
                    CurrentCondition.ReportingCompanyBranchCode = construction["reporter_branch_code"].ToString();

                    //データ登録
                    InsertConstructionTemp();

                    //一時ファイルとときもとのファイルのindexを紐づけ、その1で登録したテーブルを検索
                    //一時ファイル下準備
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // The construction database file is deleted and recreated for every
                    // construction row before InsertConstruction fills it.
                    Util.DeleteFile(CurrentCondition.ConstructionDbFilePath);
                    List<string> sql =
                        InitializeDatabaseSql.GetSqlCreateTableForWorkingHistory();
                    initializeDatabaseModel.InitializeDatabase(
                        sql,
                        CurrentCondition.ConstructionDbFilePath,
                        CurrentCondition.ConstructionDbPassword, false);

                    InsertConstruction();

                    //一時ファイル(construction)の削除
                    string path = Path.Combine(CurrentCondition.ConstructionsDirectoryPath,
                        construction["folder_name"].ToString());
                    // Removes every file under this construction's folder except .sqlite3 files.
                    DeleteFile(path);
                }
            }
            catch (Exception e)
            {
                // ログ情報
                Console.WriteLine(e);
                NLogger.Error("Construction移行処理エラー");
                NLogger.Error(e);

                resultCode = ResultFromMigratingConstruction;
            }

            return resultCode;
        }

        /// <summary>
        /// ファイルを削除
        /// </summary>
        private void DeleteFiles(string filePath)
        {
            // Deletes the whole folder that contains filePath, not just the file. Success sends
            // 99; a false return or any exception sends 91.
            EventDelegation(EventShowProgressBarOnDeletingFiles);

            System.Threading.Thread.Sleep(EventWaitMillsecond01);
            try
            {

                if (Util.DeleteDirectory(Path.GetDirectoryName(filePath)))
                {
                    EventDelegation(MigrationAndDeletionEnd);
                    return;
                }
            }
            catch (Exception)
            {
                // 何もしない

            }

            EventDelegation(DeletionFailure);
        }

        /// <summary>
        /// Reattaches CurrentCondition's database control to its current file and opens it. Every
        /// insert batch calls this because the stages close the connection before deleting and
        /// recreating files.
        /// </summary>
        private void AttachDb()
        {
            CurrentCondition.CurrentDbControl = AttachDbControl(
                            CurrentCondition.CurrentDbControl,
                            CurrentCondition.CurrentDbFilePath,
                            CurrentCondition.CurrentDbPassword, false);
            CurrentCondition.CurrentDbControl.OpenDb("");
        }

        private void InsertIndexTemp()
        {
            // The temp and final index inserts cover the same four tables in the same order.
            AttachDb();
            _model.InsertCompanyFileTemp(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionFileTemp(CurrentCondition.CurrentDbControl);
            _model.InsertActionHistoryTemp(CurrentCondition.CurrentDbControl);
            _model.InsertCompanyTemp(CurrentCondition.CurrentDbControl);
        }

        private void InsertIndex()
        {
            AttachDb();
            _model.InsertCompanyFile(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionFile(CurrentCondition.CurrentDbControl);
            _model.InsertActionHistory(CurrentCondition.CurrentDbControl);
            _model.InsertCompany(CurrentCondition.CurrentDbControl);
        }

        private void InsertCompanyTemp()
        {
            // Worker and construction temp rows for the company currently set in CurrentCondition.
            AttachDb();
            _model.InsertConstructionTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkerTemp(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 月締め現場リストを作成する
        /// </summary>
        private void SetMonthlyConstructionList()
        {
            // Adds each construction code from SearchMonthlyConstruction that is not yet in the
            // list, so codes stay unique across all companies.
            foreach (DataRow monthlyConstruction
                in _model.SearchMonthlyConstruction(CurrentCondition.CurrentDbControl).Rows)
            {
                if (!monthlyConstructionList.Contains(monthlyConstruction["construction_code"].ToString()))
                {
                    monthlyConstructionList.Add(monthlyConstruction["construction_code"].ToString());
                }
            }
        }

        /// <summary>
        /// 協力会社のマイグレーションデータを挿入する
        /// </summary>
        private void InsertCompany()
        {
            // Fills the recreated company database with construction and worker rows.
            AttachDb();
            _model.InsertConstruction(CurrentCondition.CurrentDbControl);
            _model.InsertWorker(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 現場のマイグレーションデータを挿入する
        /// </summary>
        private void InsertConstructionTemp()
        {
            // Plain working-history temp rows are inserted only for constructions outside the
            // monthly list. Monthly ones are rebuilt later by AddWorkingHistory from the monthly
            // temp data.
            AttachDb();
            _model.InsertConstructionAndWorkerTemp(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionTreeTemp(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryMonthlyTemp(CurrentCondition.CurrentDbControl);
            if (!monthlyConstructionList.Contains(CurrentCondition.SelectedConstructionCode))
            {
                _model.InsertWorkingHistoryTemp(CurrentCondition.CurrentDbControl, monthlyConstructionList, monthlyConstructionCutOffDateList);
            }
        }

        private void InsertConstruction()
        {
            AttachDb();
            _model.InsertConstructionAndWorker(CurrentCondition.CurrentDbControl);
            _model.InsertConstructionTree(CurrentCondition.CurrentDbControl);
            _model.InsertWorkingHistoryMonthly(CurrentCondition.CurrentDbControl);

            // For monthly-closing constructions, per-day rows are generated from stamp totals by
            // AddWorkingHistory; other constructions go through InsertWorkingHistory.
            if (monthlyConstructionList.Contains(CurrentCondition.SelectedConstructionCode))
            {
                AddWorkingHistory();
            }
            else
            {
                _model.InsertWorkingHistory(CurrentCondition.CurrentDbControl);
            }
        }

        /// <summary>
        /// 月毎締で作業履歴の一時テーブルから取得したデータを作業履歴テーブルに追加する
        /// </summary>
        private void AddWorkingHistory()
        {
            // For every monthly row, spreads its total_stamps over the days of its closing period.
            // The day counts go into working-history rows keyed by month: a new row is inserted,
            // or the matching worker's existing row is updated.
            DataTable workingHistoryMonthly = _model.SearchWorkingHistoryMonthly(CurrentCondition.CurrentDbControl);
            string oldKyoskaiKeiyakuCode = string.Empty;
            string oldBranchCode = string.Empty;
            string oldConstructionCode = string.Empty;
            string oldFirstKyosaiKeiyakuCode = string.Empty;
            string oldFirstBranchCode = string.Empty;
            string oldUpperKyosaiKeiyakuCode = string.Empty;
            string oldUpperBranchCode = string.Empty;
            string oldOwnKyosaiKeiyakuCode = string.Empty;
            string oldOwnBranchCode = string.Empty;
            string oldReceiverKyosaiKeiyakuCode = string.Empty;
            string oldReceiverBranchCode = string.Empty;
            string oldReporterKyosaiKeiyakuCode = string.Empty;
            string oldReporterBranchCode = string.Empty;
            // Worker sequence number used when searching and inserting rows. It is reset to 1 for
            // each monthly row and raised while a different worker already holds that number.
            int kyosaiWorkerCodeNumber = 1;

            // Day-of-month buckets for the month being written, indexed 1 to 31; index 0 is never
            // filled.
            List<string> monthlyList = InitializationMonthlyList(new List<string>());
            DateTime targetWorkYearMonthCutoffDate = default(DateTime);
            DateTime targetWorkYearMonthStartDate = default(DateTime);
            DateTime targetWorkYearMonthEndDate = default(DateTime);
            DateTime targetWorkDate = default(DateTime);

            for (int workingHistoryMonthlyIndex = 0;
                workingHistoryMonthlyIndex < workingHistoryMonthly.Rows.Count;
                workingHistoryMonthlyIndex++)
            {
                DataRow workingHistoryMonthlyRow =
                    workingHistoryMonthly.Rows[workingHistoryMonthlyIndex];
                string kyosaiKeiyakuCode =
                    workingHistoryMonthlyRow["kyosai_keiyaku_code"].ToString();
                string branchCode =
                    workingHistoryMonthlyRow["branch_code"].ToString();
                string constructionCode =
                    workingHistoryMonthlyRow["construction_code"].ToString();
                string firstKyosaiKeiyakuCode =
                    workingHistoryMonthlyRow["first_kyosai_keiyaku_code"].ToString();
                string firstBranchCode =
                    workingHistoryMonthlyRow["first_branch_code"].ToString();
                string upperKyosaiKeiyakuCode =
                    workingHistoryMonthlyRow["upper_kyosai_keiyaku_code"].ToString();
                string upperBranchCode =
                    workingHistoryMonthlyRow["upper_branch_code"].ToString();
                string ownKyosaiKeiyakuCode =
                    workingHistoryMonthlyRow["own_kyosai_keiyaku_code"].ToString();
                string ownBranchCode =
                    workingHistoryMonthlyRow["own_branch_code"].ToString();
                string receiverKyosaiKeiyakuCode =
                    workingHistoryMonthlyRow["receiver_kyosai_keiyaku_code"].ToString();
                string receiverBranchCode =
                    workingHistoryMonthlyRow["receiver_branch_code"].ToString();
                string reporterKyosaiKeiyakuCode =
                    workingHistoryMonthlyRow["reporter_kyosai_keiyaku_code"].ToString();
                string reporterBranchCode =
                    workingHistoryMonthlyRow["reporter_branch_code"].ToString();
                string workingYearMonthCutoffDate =
                    workingHistoryMonthlyRow["working_year_month_cutoff_date"].ToString();

                // After this block the old values equal the current row's values; they are then
                // used as the key to look up the construction.
                if (oldKyoskaiKeiyakuCode != kyosaiKeiyakuCode
                    || oldBranchCode != branchCode
                    || oldConstructionCode != constructionCode
                    || oldFirstKyosaiKeiyakuCode != firstKyosaiKeiyakuCode
                    || oldFirstBranchCode != firstBranchCode
                    || oldUpperKyosaiKeiyakuCode != upperKyosaiKeiyakuCode
                    || oldUpperBranchCode != upperBranchCode
                    || oldOwnKyosaiKeiyakuCode != ownKyosaiKeiyakuCode
                    || oldOwnBranchCode != ownBranchCode
                    || oldReceiverKyosaiKeiyakuCode != receiverKyosaiKeiyakuCode
                    || oldReceiverBranchCode != receiverBranchCode
                    || oldReporterKyosaiKeiyakuCode != reporterKyosaiKeiyakuCode
                    || oldReporterBranchCode != reporterBranchCode)
                {
                    oldKyoskaiKeiyakuCode = kyosaiKeiyakuCode;
                    oldBranchCode = branchCode;
                    oldConstructionCode = constructionCode;
                    oldFirstKyosaiKeiyakuCode = firstKyosaiKeiyakuCode;
                    oldFirstBranchCode = firstBranchCode;
                    oldUpperKyosaiKeiyakuCode = upperKyosaiKeiyakuCode;
                    oldUpperBranchCode = upperBranchCode;
                    oldOwnKyosaiKeiyakuCode = ownKyosaiKeiyakuCode;
                    oldOwnBranchCode = ownBranchCode;
                    oldReceiverKyosaiKeiyakuCode = receiverKyosaiKeiyakuCode;
                    oldReceiverBranchCode = receiverBranchCode;
                    oldReporterKyosaiKeiyakuCode = reporterKyosaiKeiyakuCode;
                    oldReporterBranchCode = reporterBranchCode;
                }

                kyosaiWorkerCodeNumber = 1;
                HashMap hashMap = new HashMap();
                hashMap.Put("kyosai_keiyaku_code", oldKyoskaiKeiyakuCode);
                hashMap.Put("branch_code", oldBranchCode);
                hashMap.Put("construction_code", oldConstructionCode);

                // Row 0 of the result supplies the construction's cutoff setting and its starting
                // and completion dates.
                DataTable constructionData = _model.GetConstructionDataOne(
                    CurrentCondition.CurrentDbControl, hashMap);

                // total_stamps must parse as an integer; it is the number of day stamps to spread
                // over the period.
                int totalStamps = int.Parse(workingHistoryMonthlyRow["total_stamps"].ToString());

                // The cutoff is parsed as yyyyMMdd, and the period starts the day after the
                // cutoff, one month earlier. Example: a cutoff on 20 May gives 21 May minus one
                // month, which is 21 April.
                targetWorkYearMonthCutoffDate = DateTime.ParseExact(workingYearMonthCutoffDate, "yyyyMMdd", null);
                targetWorkYearMonthCutoffDate = targetWorkYearMonthCutoffDate.Date;
                targetWorkYearMonthStartDate = targetWorkYearMonthCutoffDate.AddDays(1).AddMonths(-1);

                // 月締で入力した現場
                if (constructionData.Rows[0]["cutoff_date"].ToString() != "99")
                {
                    // 締日が３０日だった場合
                    if (targetWorkYearMonthCutoffDate.Day == 30)
                    {
                        // These adjustments apply only when cutoff_date is not "99". A 30th cutoff
                        // that follows a 31-day month moves the start back onto the 31st. Example:
                        // cutoff 30 June gives 1 July minus a month, which is 1 June; the day
                        // before is 31 May, so the start becomes 31 May.
                        if (targetWorkYearMonthStartDate.AddDays(-1).Day == 31)
                        {
                            targetWorkYearMonthStartDate = targetWorkYearMonthStartDate.AddDays(-1);
                        }
                    }

                    // 移行後の月締が３０日だった場合
                    if (targetWorkYearMonthCutoffDate.Day == 30 && targetWorkYearMonthStartDate.Day == 30)
                    {
                        // When AddMonths clamps onto the 30th, the start moves forward a day.
                        // Example: cutoff 30 May gives 31 May minus a month, clamped to 30 April.
                        // The day before is the 29th, so the earlier check leaves it, and this
                        // step makes the start 1 May.
                        targetWorkYearMonthStartDate = targetWorkYearMonthStartDate.AddDays(1);
                    }
                }

                // The starting date must be in yyyyMMdd form. An empty completion date leaves the
                // period open up to DateTime.MaxValue.
                DateTime constructionStartDate =
                    DateTime.ParseExact(
                        constructionData.Rows[0]["construction_starting_date"].ToString()
                        , "yyyyMMdd", null);
                string constructionCompletionDateString =
                    constructionData.Rows[0]["construction_completion_date"].ToString();

                DateTime tempConstructionCompletionDate = DateTime.MaxValue;
                if (!string.IsNullOrEmpty(constructionCompletionDateString))
                {
                    tempConstructionCompletionDate =
                        DateTime.ParseExact(constructionCompletionDateString, "yyyyMMdd", null);
                }

                // Both branches end at the last day of the month in which the period starts.
                // Example: cutoff 20 May with start 21 April: the months differ, so 21 May becomes
                // 1 May minus a day, which is 30 April. Cutoff 31 May with start 1 May: the months
                // match, so 30 June becomes 1 June minus a day, which is 31 May.
                if (targetWorkYearMonthCutoffDate.Month == targetWorkYearMonthStartDate.Month)
                {
                    // 月をまたがない
                    targetWorkYearMonthEndDate = targetWorkYearMonthCutoffDate.AddMonths(1);
                }
                else
                {
                    // 月をまたぐ
                    targetWorkYearMonthEndDate = targetWorkYearMonthStartDate.AddMonths(1);
                }

                // 終了日を月末日にする
                targetWorkYearMonthEndDate = new DateTime(targetWorkYearMonthEndDate.Year, targetWorkYearMonthEndDate.Month, 1);
                targetWorkYearMonthEndDate = targetWorkYearMonthEndDate.AddDays(-1);

                // スタンプ埋め作業日
                targetWorkDate = targetWorkYearMonthStartDate;
                // targetDay tracks the calendar day of targetWorkDate and is the bucket index in
                // tempMonthlyList.
                int targetWorkDateData = targetWorkYearMonthStartDate.Day;
                int targetDay = int.Parse(targetWorkDateData.ToString());
                List<string> tempMonthlyList = InitializationMonthlyList(new List<string>());

                // 工数分
                for (int totalStampsIndex = 1; totalStampsIndex <= totalStamps; totalStampsIndex++)
                {
                    // 対象日が締日を超えた場合
                    if (targetWorkDate > targetWorkYearMonthCutoffDate)
                    {
                        //対象日と日を同じに設定
                        targetWorkDateData = targetWorkYearMonthStartDate.Day;
                        // Past the cutoff the walk wraps back to the period start, so stamps
                        // beyond one pass add to days already counted.
                        targetDay = int.Parse(targetWorkDateData.ToString());
                        //表示月日の月を変更
                        targetWorkDate = targetWorkYearMonthStartDate;
                    }

                    // 日曜日または、表示月が施工期間内でなかった場合
                    if (targetWorkDate.DayOfWeek == DayOfWeek.Sunday
                        || targetWorkDate < constructionStartDate
                        || targetWorkDate > tempConstructionCompletionDate)
                    {
                        // Sundays and days outside the construction period get no stamp.
                        // Decrementing the index means the stamp moves to a later day instead of
                        // being lost.
                        tempMonthlyList[targetDay] = null;
                        totalStampsIndex--;
                    }
                    else
                    {
                        if (tempMonthlyList.Count - 1 < targetDay)
                        {
                            tempMonthlyList[targetDay] = "1";
                        }
                        else
                        {
                            // An empty bucket counts as 0 through NullToZero, so each stamp adds
                            // 1. Example: 30 stamps over a period with 26 eligible days give 1 to
                            // every eligible day on the first pass; after the wrap, the first 4
                            // eligible days get a second stamp.
                            tempMonthlyList[targetDay] =
                                (int.Parse(NullToZero(tempMonthlyList[targetDay])) + 1).ToString();
                        }
                    }
                    // 次の日にち
                    targetWorkDate = targetWorkDate.AddDays(1);
                    targetWorkDateData = targetWorkDate.Day;

                    // 対象日が１日だった場合
                    if (int.Parse(targetWorkDateData.ToString()) == 1)
                    {
                        // targetDay restarts at 1 on the first of a month, so it keeps matching
                        // the calendar day as the walk crosses into the next month.
                        targetDay = 1;
                    }
                    else
                    {
                        targetDay = targetDay + 1;
                    }
                }

                // Second pass: walks 31 consecutive days from the period start and copies each
                // day's bucket into monthlyList by day of month. dayForInsert is the period's
                // starting day.
                targetWorkDate = targetWorkYearMonthStartDate.AddDays(-1);
                int dayForInsert =
                    targetWorkDate.AddDays(1).Day;

                for (int monthlyListIndex = 1; monthlyListIndex < tempMonthlyList.Count; monthlyListIndex++)
                {
                    //startDateを次の日にする
                    targetWorkDate = targetWorkDate.AddDays(1);
                    targetWorkDateData = targetWorkDate.Day;
                    int addMonthlyListIndex = int.Parse(targetWorkDateData.ToString());
                    monthlyList[addMonthlyListIndex] =
                        tempMonthlyList[addMonthlyListIndex];

                    // On the last day of the start month, the buckets gathered so far are written
                    // under that month; later days go into the next month's row written after this
                    // loop.
                    if (targetWorkDate == targetWorkYearMonthEndDate)
                    {
                        bool found = true;
                        string kyosaiWorkerCode = workingHistoryMonthlyRow["kyosai_worker_code"].ToString();

                        // Searches by worker sequence number. No row means a new one is inserted.
                        // A row for the same kyosai_worker_code is updated, with dayForInsert
                        // passed along. A row owned by another worker raises the number by one and
                        // the search repeats.
                        while (found)
                        {
                            DataTable workingHistory = _model.ExistsWorkingHistory(
                                CurrentCondition.CurrentDbControl,
                                workingHistoryMonthlyRow,
                                kyosaiWorkerCodeNumber,
                                targetWorkDate.ToString("yyyyMM"));

                            // 見つからなかった場合
                            if (workingHistory.Rows.Count == 0)
                            {
                                _model.InsertWorkingHistoryForMonthly(
                                    CurrentCondition.CurrentDbControl,
                                    workingHistoryMonthlyRow,
                                    kyosaiWorkerCodeNumber,
                                    targetWorkDate.ToString("yyyyMM"),
                                    monthlyList);

                                // Reset to 32 empty buckets after writing, so the following
                                // month's days start clean.
                                monthlyList = InitializationMonthlyList(monthlyList);
                                found = false;
                            }
                            else if (kyosaiWorkerCode == workingHistory.Rows[0]["kyosai_worker_code"].ToString())
                            {
                                _model.UpdateWorkingHistoryForMonthly(
                                    CurrentCondition.CurrentDbControl,
                                    workingHistoryMonthlyRow,
                                    kyosaiWorkerCodeNumber,
                                    targetWorkDate.ToString("yyyyMM"),
                                    monthlyList, dayForInsert);

                                monthlyList = InitializationMonthlyList(monthlyList);
                                found = false;
                            }
                            else
                            {
                                kyosaiWorkerCodeNumber++;
                            }
                        }
                    }
                }

                // Writes the days after the start month's end, under the month of the last walked
                // day. This happens only when no row exists yet for that month and worker number.
                if (_model.ExistsWorkingHistory(
                    CurrentCondition.CurrentDbControl,
                    workingHistoryMonthlyRow,
                    kyosaiWorkerCodeNumber,
                    targetWorkDate.ToString("yyyyMM")).Rows.Count == 0)
                {
                    _model.InsertWorkingHistoryForMonthly(
                        CurrentCondition.CurrentDbControl,
                        workingHistoryMonthlyRow,
                        kyosaiWorkerCodeNumber,
                        targetWorkDate.ToString("yyyyMM"),
                        monthlyList);

                    monthlyList = InitializationMonthlyList(monthlyList);
                }
            }
        }

        /// <summary>
        /// Ignores the list it receives and returns a new list of 32 nulls, indices 0 to 31, so
        /// callers must use the returned list.
        /// </summary>
        private List<string> InitializationMonthlyList(List<string> monthlyList)
        {
            monthlyList = new List<string>();

            for (int i = 0; i <= 31; i++)
            {
                monthlyList.Add(null);
            }
            return monthlyList;
        }

        /// <summary>
        /// Turns null or empty into "0" so a bucket count can be parsed.
        /// </summary>
        private String NullToZero(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                value = "0";
            }
            return value;
        }

        /// <summary>
        /// ファイルの削除
        /// </summary>
        private void DeleteFile(string path)
        {
            // Lists files in path and every subfolder. A missing folder throws, and the calling
            // stage's catch turns that into its failure code.
            string[] files = Directory.GetFiles(path, "*", System.IO.SearchOption.AllDirectories);

            for (int fileIndex = 0; fileIndex < files.Length; fileIndex++)
            {
                string file = files[fileIndex];
                string extension = Path.GetExtension(file);

                // The comparison is exact, so only files ending in lowercase ".sqlite3" are kept.
                if (!".sqlite3".Equals(extension))
                {
                    File.Delete(file);
                }
            }
        }
    }
}
