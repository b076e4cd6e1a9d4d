/*
 * Holds the application's shared session state in one process-wide instance: base folders, SQLite
 * file paths built from them, database control objects with their passwords, the registered and
 * reporting company, the selected construction with its contractor, first-tier and upper
 * companies, and assorted settings. Path properties are recomputed on every read from the base
 * folders and ApplicationCommon folder names, so those folders must be set before any path is
 * read. Screens fill the selection through the Initialize and Set methods. They can push the
 * reporting and selection fields into one of three static slots and restore them once.
 */
using System.Collections.Generic;
using RensaRix.Define;
using RensaRix.Define.Ver2010;
using RensaRix.ViewModel;
using NLog;
using SqliteController;

namespace RensaRix.Common
{
    /// <summary>
    /// Shared state object reached through GetInstance. The constructor is private, so the only
    /// instances are the singleton and the snapshots the Save methods create.
    /// </summary>
    public class CurrentCondition
    {
        // ローカルの親フォルダー（CaldaVan）のパス
        public string LocalTopDirectory { get; set; }

        // サーバの親フォルダー（CaldaVan）のパス
        public string ServerTopDirectory { get; set; }

        /// <summary>
        /// Plain setting with no derived paths built on it in this class.
        /// </summary>
        public string AppDataDirectory { get; set; }

        // フォルダのパス
        public string CompaniesDirectoryPath
        {
            // Path.Combine throws ArgumentNullException when ServerTopDirectory is still null, so
            // this and every sibling folder property needs the server folder assigned before the
            // first read.
            get { return System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetCompaniesDirecotryPath()); }
        }

        public string ConstructionsDirectoryPath
        {
            get { return System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetConstructionsDirecotryPath()); }
        }

        public string ImportDirectoryPath
        {
            get { return System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetImportDirectoryPath()); }
        }

        public string ExportDirectoryPath
        {
            get { return System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetExportDirectoryPath()); }
        }

        public string TemporaryDirectoryPath
        {
            get { return System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetTemporaryDirectoryPath()); }
        }

        public string LogDirectoryPath
        {
            get { return System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetLogDirectoryPath()); }
        }

        public string SettingDirectoryPath
        {
            get { return System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetSettingDirectoryPath()); }
        }

        public string PostCodeDirectoryPath
        {
            get
            {
                var path = System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetPostCodeDirectoryPath());
                // Each read of this property writes a debug log entry, including the read made by
                // GetAllValues.
                NLogger.Debug("PostCodeDirectoryPath = " + path);
                return path;
            }
        }

        // 事務所データベースフィアファイルのパス
        public string OfficeDirectoryPath
        {
            get
            {
                // Like PostCodeDirectoryPath, this logs the combined path on every read.
                var path = System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetOfficeDirectoryPath());
                NLogger.Debug("OfficeDirectoryPath = " + path);
                return path;
            }
        }

        public string CurrentDbFilePath
        {
            // Unlike every other database path, this one is built from LocalTopDirectory, so the
            // current database lives on the local machine. For example, with a local top of "L"
            // and an index folder of "I", the result is "L\I\current.sqlite3".
            get { return System.IO.Path.Combine(System.IO.Path.Combine(LocalTopDirectory, ApplicationCommon.GetIndexDirecotryPath()), "current.sqlite3"); }
        }

        // カレントDBパスワード
        public string CurrentDbPassword { get; set; }

        // カレントデータベースのコントロールオブジェクト
        public DbControl CurrentDbControl { get; set; }



        /// <summary>
        /// Password and control for the index database. They are set by callers; this class only
        /// stores them and reports them in GetAllValues.
        /// </summary>
        public string IndexDbPassword { get; set; }

        public DbControl IndexDbControl { get; set; }

        public string IndexDbFilePath
        {
            // The index database sits in the same index folder name as current.sqlite3, but under
            // the server folder instead of the local one.
            get { return System.IO.Path.Combine(System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetIndexDirecotryPath()), "index.sqlite3"); }
        }

        public string DefaultCompanyDbPassword { get; set; }

        public DbControl DefaultCompanyDbControl { get; set; }

        public string DefaultCompanyDbFilePath
        {
            // This is the same file CompanyDbFilePath falls back to when no company file can be
            // resolved.
            get { return System.IO.Path.Combine(System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetCompaniesDirecotryPath()), "_defaultCompany.sqlite3"); }
        }


        public string DefaultConstructionDbPassword { get; set; }

        public DbControl DefaultConstructionDbControl { get; set; }

        public string DefaultConstructionDbFilePath
        {
            // This is the same file ConstructionDbFilePath falls back to when no construction is
            // selected.
            get { return System.IO.Path.Combine(System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetConstructionsDirecotryPath()), "_defaultConstruction.sqlite3"); }
        }

        public string CompanyDbPassword { get; set; }

        public DbControl CompanyDbControl { get; set; }

        public string CompanyDbFilePath
        {
            get
            {
                // Resolution starts from the server companies folder and ends with either the
                // default company file or a per-company subfolder and file name.
                var basePath = System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetCompaniesDirecotryPath());

                // The fallback is decided by RegisteredCompanyKyosaiKeiyakuCode, while the lookup
                // below uses the Reporting company code and branch. With a server folder of "S"
                // and a companies folder of "C", an empty registered code gives
                // "S\C\_defaultCompany.sqlite3".
                if (string.IsNullOrEmpty(RegisteredCompanyKyosaiKeiyakuCode))
                {
                    basePath = System.IO.Path.Combine(basePath, "_defaultCompany.sqlite3");
                    System.Console.WriteLine("CurrentCondition.CompanyDbFilePath => null");
                    return basePath;
                }

                System.Console.WriteLine("CurrentCondition.CompanyDbFilePath: ReportingCompanyKyosaiKeiyakuCode = " + ReportingCompanyKyosaiKeiyakuCode);
                string dir;
                // BaseViewModel supplies both the file name and, through the out parameter, the
                // subfolder under the companies folder. A new view model is created on every read
                // of this property.
                var fileName = new BaseViewModel().
                    GetCompanyDbFileName(ReportingCompanyKyosaiKeiyakuCode, ReportingCompanyBranchCode, out dir);
                // If the lookup finds no file name, the default company file is returned instead
                // of a bare folder path.
                if (string.IsNullOrEmpty(fileName))
                {
                    basePath = System.IO.Path.Combine(basePath, "_defaultCompany.sqlite3");
                    return basePath;
                }

                // Both parts are appended in order: folder first, then file name, giving
                // "S\C\<dir>\<fileName>".
                basePath = System.IO.Path.Combine(basePath, dir);
                basePath = System.IO.Path.Combine(basePath, fileName);

                return basePath;
            }
        }

        public string ConstructionDbPassword { get; set; }

        public DbControl ConstructionDbControl { get; set; }

        public string ConstructionDbFilePath
        {
            get
            {
                var basePath = System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetConstructionsDirecotryPath());

                // An empty or null SelectedConstructionCode means nothing is selected, so the
                // default construction file under the constructions folder is returned.
                if (string.IsNullOrEmpty(SelectedConstructionCode))
                {
                    basePath = System.IO.Path.Combine(basePath, @"_defaultConstruction.sqlite3");
                    return basePath;
                }

                string dir;
                // 工事番号（案件番号）で工事を読んでいるため、自社が元請でも下請けでも工事データベースファイル名は変わらない
                var fileName = new BaseViewModel().GetConstructionDbFileName(ReportingCompanyKyosaiKeiyakuCode, ReportingCompanyBranchCode, SelectedContractorKyosaiKeiyakuCode, SelectedContractorBranchCode, SelectedConstructionCode, out dir);
                // There is no empty-name fallback here. An empty fileName makes Path.Combine
                // return basePath unchanged, so the result would end at the folder.
                basePath = System.IO.Path.Combine(basePath, dir);
                basePath = System.IO.Path.Combine(basePath, fileName);

                return basePath;
            }
        }


        public string TemporaryDbPassword { get; set; }

        public DbControl TemporaryDbControl { get; set; }

        public string TemporaryDbFilePath
        {
            // The temporary database shares the server-side index folder with index.sqlite3.
            get { return System.IO.Path.Combine(System.IO.Path.Combine(ServerTopDirectory, ApplicationCommon.GetIndexDirecotryPath()), "temporary.sqlite3"); }
        }

        /// <summary>
        /// Read from the operating system on each access, not stored, and not affected by save or
        /// load.
        /// </summary>
        public string UserName => System.Environment.UserName;

        // 実行モード
        public ApplicationConstants.RunMode RunMode { get; set; }

        // ダウンロードした会社名
        public string RegisteredCompanyKyosaiKeiyakuCode { get; set; }

        // ダウンロードした支店コード
        public string RegisteredCompanyBranchCode { get; set; }

        // ダウンロードした営業所コード
        public string RegisteredCompanyBranchBusinessCode { get; set; }
        /// <summary>
        /// The Registered* values describe the company set up on this installation.
        /// InitializeCompanyInformation copies them into the Reporting* values.
        /// </summary>
        public string RegisteredCompanyCorporateNumber { get; set; }

        public string RegisteredCompanyKyosaiKeiyakuName { get; set; }
        public string RegisteredCompanyCompanyNameAlias { get; set; }
        public string RegisteredCompanyCompanyType { get; set; }

        public string RegisteredCompanyRegisteredAt { get; set; }


        // 報告書を提出する会社の協済契約番号
        public string ReportingCompanyKyosaiKeiyakuCode { get; set; }
        // 報告書を提出する会社の支店コード
        public string ReportingCompanyBranchCode { get; set; }
        // 報告書を提出する会社の営業所コード
        public string ReportingCompanyBranchBusinessCode { get; set; }
        /// <summary>
        /// The Reporting* values are the company a report is made for. They start as a copy of the
        /// registered company and can be replaced by the SetConstructionAll methods.
        /// </summary>
        public string ReportingCompanyCorporateNumber { get; set; }

        public string ReportingCompanyKyosaiKeiyakuName { get; set; }
        public string ReportingCompanyCompanyNameAlias { get; set; }

        /// <summary>
        /// ログインユーザーの選択した工事業者（ライン化選択）の時に使われる / 契約者の会社情報
        /// </summary>
        /// <value></value>
        public string SelectedContractorKyosaiKeiyakuCode { get; private set; }

        /// <summary>
        /// The Selected* setters are private, so only the Initialize and Set methods of this class
        /// can change them. The electronic application status, the icon and the cutoff date are the
        /// exceptions; they also have public setters.
        /// </summary>
        public string SelectedContractorBranchCode { get; private set; }
        public string SelectedContractorKyosaiKeiyakuName { get; private set; }
        public string SelectedContractorCompanyNameAlias { get; private set; }


        /// <summary>
        /// ログインユーザーの選択した工事（ライン化選択）の時に使われる / 契約者の現場情報
        /// </summary>
        /// <value></value>
        public string SelectedConstructionCode { get; private set; }

        /// <summary>
        /// Construction details filled by SetConstructionMainInformation. The start and completion
        /// dates are stored after passing through FormatDateTimeStringChanger with slashes on.
        /// </summary>
        public string SelectedConstructionName { get; private set; }
        public string SelectedConstructionNameAlias { get; private set; }
        public string SelectedConstructionCompanyNameAlias { get; private set; }
        public string SelectedConstructionStartingDate { get; private set; }
        public string SelectedConstructionCompletionDate { get; private set; }
        public string SelectedConstructionCutoffDay { get; private set; }
        public string SelectedConstructionReportType { get; private set; }
        public string SelectedConstructionElectronicApplicationStatus { get; set; }
        public string SelectedConstructionIcon { get; set; }

        // ログインユーザーの選択した締日（ライン化選択）の時に使われる
        public string SelectedCutoffDateYmd { get; set; }

        // ログインユーザーの選択した編集対象工事コード ログインユーザーの工事ではないコード
        public string SelectedApplicationConstructionCode { get; private set; }

        /// <summary>
        /// ログインユーザーの選択した工事（ライン化選択）の時に使われる / １次下請けの会社情報
        /// </summary>
        /// <value></value>
        public string SelectedFirstKyosaiKeiyakuCode { get; private set; }
        /// <summary>
        /// First-tier subcontractor details. Only SetConstructionAllInformation and its
        /// partial-update variant set them to non-empty values.
        /// </summary>
        public string SelectedFirstBranchCode { get; private set; }
        public string SelectedFirstKyosaiKeiyakuName { get; private set; }
        public string SelectedFirstCompanyNameAlias { get; private set; }

        /// <summary>
        /// ログインユーザーの選択した工事（ライン化選択）の時に使われる / 上位企業の会社情報
        /// </summary>
        /// <value></value>
        public string SelectedUpperKyosaiKeiyakuCode { get; private set; }
        /// <summary>
        /// Upper company details, filled by the same two methods as the first-tier fields.
        /// </summary>
        public string SelectedUpperBranchCode { get; private set; }
        public string SelectedUpperKyosaiKeiyakuName { get; private set; }
        public string SelectedUpperCompanyNameAlias { get; private set; }


        // 下請け代行入力で使う
        public string CcusStampCircleDecoration { get; set; }

        // 下請け代行入力で使う
        public string PasswordChange { get; set; }

        // 設定情報_機能設定で使う
        public string CanReportByRegisteredCompany { get; set; }

        // 設定情報_機能設定で使う
        public int LogRotation { get; set; }
        // 設定情報_機能設定で使う 開発用
        public int DebugLogRotation { get; set; }

        /// <summary>
        /// These settings are reported by GetAllValues, but nothing in this class reads them
        /// otherwise.
        /// </summary>
        public string DebugLogLevel { get; set; }

        public string OutputDirPath { get; set; }
        public string InputDirPath { get; set; }

        // 環境アクセスチェック結果をもつインスタンス
        public AccessCheck AccessCheckInstance { get; set; }

        // バックアップ日付
        public string LastBackUpDate { get; set; }

        // デフォルトメニュー
        public string SelectedMenuType { get; set; }

        // ウィンドウの大きさ
        public int WindowSizeWidth { get; set; }

        /// <summary>
        /// Window size and maximize state are plain stored settings; save and load do not copy
        /// them.
        /// </summary>
        public int WindowSizeHeight { get; set; }

        // ウィンドウの最大化
        public bool WindowSizeMaximize { get; set; }


        // Singleton
        private static CurrentCondition MyInstance = new CurrentCondition();

        private CurrentCondition()
        {
            // Every instance, including each snapshot made by a Save method, builds its own
            // AccessCheck. Snapshots only take part in CopyValues, which does not copy this field.
            AccessCheckInstance = new AccessCheck();
        }

        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        public static CurrentCondition GetInstance()
        {
            // Always the same object. Callers that hold it see each change made through any other
            // reference.
            return MyInstance;
        }

        /// <summary>
        /// First of three independent save slots. Each slot holds at most one snapshot, and a new
        /// save replaces it.
        /// </summary>
        private static CurrentCondition SavedInstance = null;

        // インスタンスを保存しておく
        public void SaveInstance()
        {
            // The slot is assigned a fresh instance first, and then the current values are copied
            // into it. The snapshot is always taken from the singleton, whichever instance the
            // method is called on.
            CopyValues(MyInstance, (SavedInstance = new CurrentCondition()));
        }

        private static CurrentCondition SavedInstance2 = null;

        // インスタンスを保存しておく
        public void SaveInstance2()
        {
            // Same as SaveInstance, but into the second slot, so a second screen transition can be
            // saved without overwriting the first.
            CopyValues(MyInstance, (SavedInstance2 = new CurrentCondition()));
        }

        private static CurrentCondition SavedInstance3 = null;

        // インスタンスを保存しておく
        public void SaveInstance3()
        {
            // Third slot, independent of the other two.
            CopyValues(MyInstance, (SavedInstance3 = new CurrentCondition()));
        }

        // メニュー画面から入力画面に切り替えるとき
        // インスタンスを取り出す
        public bool LoadInstance()
        {
            // Returns false and leaves the current state untouched when nothing was saved, or when
            // the slot was already loaded.
            if (SavedInstance == null)
            {
                return false;
            }
            else
            {
                // Copies the snapshot back into the singleton, then clears the slot, so each save
                // can be restored once. A second LoadInstance without a new SaveInstance returns
                // false.
                CopyValues(SavedInstance, MyInstance);
                SavedInstance = null;
                return true;
            }
        }

        public bool LoadInstance2()
        {
            // Same one-shot restore as LoadInstance, using only the second slot.
            if (SavedInstance2 == null)
            {
                return false;
            }
            else
            {
                CopyValues(SavedInstance2, MyInstance);
                SavedInstance2 = null;
                return true;
            }
        }

        public bool LoadInstance3()
        {
            // Same one-shot restore as LoadInstance, using only the third slot.
            if (SavedInstance3 == null)
            {
                return false;
            }
            else
            {
                CopyValues(SavedInstance3, MyInstance);
                SavedInstance3 = null;
                return true;
            }
        }

        /// <summary>
        /// 保存のための複製メソッド
        /// LoadInstance で取り出したあとは SavedInstance と SavedInstance2 を NULL に初期化している
        /// 万が一のために 新たに追加したメンバがあれば必ず追加すること
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        private void CopyValues(CurrentCondition from, CurrentCondition to)
        {
            // 以下の内容が画面間のパススルー、若しくは画面遷移後に更新される要素
            to.ReportingCompanyKyosaiKeiyakuCode = from.ReportingCompanyKyosaiKeiyakuCode;
            // Only the reporting company fields and the selection fields are copied. Paths,
            // database controls, passwords, registered company fields and settings are neither
            // saved nor restored; they keep whatever the singleton currently holds.
            to.ReportingCompanyBranchCode = from.ReportingCompanyBranchCode;
            to.ReportingCompanyBranchBusinessCode = from.ReportingCompanyBranchBusinessCode;
            to.ReportingCompanyCorporateNumber = from.ReportingCompanyCorporateNumber;
            to.ReportingCompanyKyosaiKeiyakuName = from.ReportingCompanyKyosaiKeiyakuName;
            to.ReportingCompanyCompanyNameAlias = from.ReportingCompanyCompanyNameAlias;
            to.SelectedContractorKyosaiKeiyakuCode = from.SelectedContractorKyosaiKeiyakuCode;
            to.SelectedContractorBranchCode = from.SelectedContractorBranchCode;
            to.SelectedContractorKyosaiKeiyakuName = from.SelectedContractorKyosaiKeiyakuName;
            to.SelectedContractorCompanyNameAlias = from.SelectedContractorCompanyNameAlias;
            to.SelectedConstructionCode = from.SelectedConstructionCode;
            to.SelectedConstructionName = from.SelectedConstructionName;
            to.SelectedConstructionNameAlias = from.SelectedConstructionNameAlias;
            to.SelectedConstructionStartingDate = from.SelectedConstructionStartingDate;
            to.SelectedConstructionCompletionDate = from.SelectedConstructionCompletionDate;
            to.SelectedConstructionCutoffDay = from.SelectedConstructionCutoffDay;
            to.SelectedConstructionReportType = from.SelectedConstructionReportType;
            // SelectedConstructionCompanyNameAlias and SelectedCutoffDateYmd are not in this list,
            // so a load leaves their current values as they are.
            to.SelectedConstructionElectronicApplicationStatus = from.SelectedConstructionElectronicApplicationStatus;
            to.SelectedConstructionIcon = from.SelectedConstructionIcon;
            to.SelectedFirstKyosaiKeiyakuCode = from.SelectedFirstKyosaiKeiyakuCode;
            to.SelectedFirstBranchCode = from.SelectedFirstBranchCode;
            to.SelectedFirstKyosaiKeiyakuName = from.SelectedFirstKyosaiKeiyakuName;
            to.SelectedFirstCompanyNameAlias = from.SelectedFirstCompanyNameAlias;
            to.SelectedUpperKyosaiKeiyakuCode = from.SelectedUpperKyosaiKeiyakuCode;
            to.SelectedUpperBranchCode = from.SelectedUpperBranchCode;
            to.SelectedUpperKyosaiKeiyakuName = from.SelectedUpperKyosaiKeiyakuName;
            to.SelectedUpperCompanyNameAlias = from.SelectedUpperCompanyNameAlias;
            // Because this runs inside the class, it can assign the private setters of another
            // instance; that is how snapshots are filled and read back.
            to.SelectedApplicationConstructionCode = from.SelectedApplicationConstructionCode;
        }

        public Dictionary<string, string> GetAllValues()
        {
            // Keys are the property names, each added once. Dictionary.Add throws
            // ArgumentException on a repeated key, so a new entry needs a name not already used.
            var result = new Dictionary<string, string>();
            result.Add("LocalTopDirectory", LocalTopDirectory);
            result.Add("ServerTopDirectory", ServerTopDirectory);
            result.Add("CompaniesDirectoryPath", CompaniesDirectoryPath);
            result.Add("ConstructionsDirectoryPath", ConstructionsDirectoryPath);
            result.Add("ImportDirectoryPath", ImportDirectoryPath);
            result.Add("ExportDirectoryPath", ExportDirectoryPath);
            result.Add("TemporaryDirectoryPath", TemporaryDirectoryPath);
            result.Add("LogDirectoryPath", LogDirectoryPath);
            result.Add("SettingDirectoryPath", SettingDirectoryPath);
            // Reading the derived path properties here runs their getters. That writes the debug
            // logs and, for the company and construction paths, runs the BaseViewModel lookups and
            // console output.
            result.Add("PostCodeDirectoryPath", PostCodeDirectoryPath);
            result.Add("CurrentDbFilePath", CurrentDbFilePath);
            // Password strings are placed into the result exactly as stored.
            result.Add("CurrentDbPassword", CurrentDbPassword);
            // Control objects are reduced to "Connected" or "NoConnection" by ShowConnection
            // rather than described in detail.
            result.Add("CurrentDbControl", ShowConnection(CurrentDbControl));
            result.Add("IndexDbPassword", IndexDbPassword);
            result.Add("IndexDbFilePath", IndexDbFilePath);
            result.Add("IndexDbControl", ShowConnection(IndexDbControl));
            result.Add("DefaultCompanyDbPassword", DefaultCompanyDbPassword);
            result.Add("DefaultCompanyDbFilePath", DefaultCompanyDbFilePath);
            result.Add("DefaultCompanyDbControl", ShowConnection(DefaultCompanyDbControl));
            result.Add("DefaultConstructionDbPassword", DefaultConstructionDbPassword);
            result.Add("DefaultConstructionDbFilePath", DefaultConstructionDbFilePath);
            result.Add("DefaultConstructionDbControl", ShowConnection(DefaultConstructionDbControl));
            result.Add("CompanyDbPassword", CompanyDbPassword);
            // Evaluated at call time, so the path reflects the current reporting company and
            // selection.
            result.Add("CompanyDbFilePath", CompanyDbFilePath);
            result.Add("CompanyDbControl", ShowConnection(CompanyDbControl));
            result.Add("ConstructionDbPassword", ConstructionDbPassword);
            result.Add("ConstructionDbFilePath", ConstructionDbFilePath);
            result.Add("ConstructionDbControl", ShowConnection(ConstructionDbControl));
            result.Add("TemporaryDbPassword", TemporaryDbPassword);
            result.Add("TemporaryDbFilePath", TemporaryDbFilePath);
            result.Add("TemporaryDbControl", ShowConnection(TemporaryDbControl));
            result.Add("UserName", UserName);
            result.Add("RegisteredCompanyKyosaiKeiyakuCode", RegisteredCompanyKyosaiKeiyakuCode);
            result.Add("RegisteredCompanyBranchCode", RegisteredCompanyBranchCode);
            result.Add("RegisteredCompanyBranchBusinessCode", RegisteredCompanyBranchBusinessCode);
            result.Add("RegisteredCompanyCorporateNumber", RegisteredCompanyCorporateNumber);
            result.Add("RegisteredCompanyKyosaiKeiyakuName", RegisteredCompanyKyosaiKeiyakuName);
            result.Add("RegisteredCompanyCompanyNameAlias", RegisteredCompanyCompanyNameAlias);
            result.Add("RegisteredCompanyCompanyType", RegisteredCompanyCompanyType);
            result.Add("RegisteredCompanyRegisteredAt", RegisteredCompanyRegisteredAt);
            result.Add("ReportingCompanyKyosaiKeiyakuCode", ReportingCompanyKyosaiKeiyakuCode);
            result.Add("ReportingCompanyBranchCode", ReportingCompanyBranchCode);
            result.Add("ReportingCompanyBranchBusinessCode", ReportingCompanyBranchBusinessCode);
            result.Add("ReportingCompanyCorporateNumber", ReportingCompanyCorporateNumber);
            result.Add("ReportingCompanyKyosaiKeiyakuName", ReportingCompanyKyosaiKeiyakuName);
            result.Add("ReportingCompanyCompanyNameAlias", ReportingCompanyCompanyNameAlias);
            result.Add("SelectedContractorKyosaiKeiyakuCode", SelectedContractorKyosaiKeiyakuCode);
            result.Add("SelectedContractorBranchCode", SelectedContractorBranchCode);
            result.Add("SelectedContractorKyosaiKeiyakuName", SelectedContractorKyosaiKeiyakuName);
            result.Add("SelectedContractorCompanyNameAlias", SelectedContractorCompanyNameAlias);
            result.Add("SelectedConstructionCode", SelectedConstructionCode);
            result.Add("SelectedConstructionName", SelectedConstructionName);
            result.Add("SelectedConstructionNameAlias", SelectedConstructionNameAlias);
            result.Add("SelectedConstructionCompanyNameAlias", SelectedConstructionCompanyNameAlias);
            result.Add("SelectedConstructionStartingDate", SelectedConstructionStartingDate);
            result.Add("SelectedConstructionCompletionDate", SelectedConstructionCompletionDate);
            result.Add("SelectedConstructionCutoffDay", SelectedConstructionCutoffDay);
            result.Add("SelectedConstructionElectronicApplicationStatus", SelectedConstructionElectronicApplicationStatus);
            result.Add("SelectedConstructionIcon", SelectedConstructionIcon);
            result.Add("SelectedFirstKyosaiKeiyakuCode", SelectedFirstKyosaiKeiyakuCode);
            result.Add("SelectedFirstBranchCode", SelectedFirstBranchCode);
            result.Add("SelectedFirstKyosaiKeiyakuName", SelectedFirstKyosaiKeiyakuName);
            result.Add("SelectedFirstCompanyNameAlias", SelectedFirstCompanyNameAlias);
            result.Add("SelectedUpperKyosaiKeiyakuCode", SelectedUpperKyosaiKeiyakuCode);
            result.Add("SelectedUpperBranchCode", SelectedUpperBranchCode);
            result.Add("SelectedUpperKyosaiKeiyakuName", SelectedUpperKyosaiKeiyakuName);
            result.Add("SelectedUpperCompanyNameAlias", SelectedUpperCompanyNameAlias);
            result.Add("CcusStampCircleDecoration", CcusStampCircleDecoration);
            result.Add("PasswordChange", PasswordChange);
            result.Add("CanReportByRegisteredCompany", CanReportByRegisteredCompany);
            // The integer settings are converted with ToString; string values that are null are
            // stored as null entries.
            result.Add("LogRotation", LogRotation.ToString());
            result.Add("DebugLogRotation", DebugLogRotation.ToString());
            result.Add("DebugLogLevel", DebugLogLevel);
            result.Add("SelectedApplicationConstructionCode", SelectedApplicationConstructionCode);

            // SelectedCutoffDateYmd, the window settings, AccessCheckInstance, RunMode and the I/O
            // folder paths are not included in the result.
            return result;
        }

        public void InitializeCompanyInformation()
        {
            // Resets the reporting company to the registered company, field by field. For example,
            // after a line selection switched the reporting code to another company, this puts the
            // registered code and branch back.
            ReportingCompanyKyosaiKeiyakuCode = RegisteredCompanyKyosaiKeiyakuCode;
            ReportingCompanyBranchCode = RegisteredCompanyBranchCode;
            ReportingCompanyBranchBusinessCode = RegisteredCompanyBranchBusinessCode;
            ReportingCompanyCorporateNumber = RegisteredCompanyCorporateNumber;
            ReportingCompanyKyosaiKeiyakuName = RegisteredCompanyKyosaiKeiyakuName;
            ReportingCompanyCompanyNameAlias = RegisteredCompanyCompanyNameAlias;

            // Switching the reporting company also drops the current construction selection,
            // because the selection belonged to the previous context.
            InitializeConstructionInformation();
        }

        // 現場の情報を初期化(全てブランクにする）
        public void InitializeConstructionInformation()
        {
            // Uses empty strings rather than null, so later equality checks such as
            // IsThisCompanyPrimeContracterOnSelectedConstruction compare against "".
            // ConstructionDbFilePath treats the empty code as no selection. SelectedCutoffDateYmd
            // and the Reporting fields are left as they are.
            SelectedConstructionCode = "";
            SelectedConstructionName = "";
            SelectedConstructionNameAlias = "";
            SelectedConstructionCompanyNameAlias = "";
            SelectedConstructionStartingDate = "";
            SelectedConstructionCompletionDate = "";
            SelectedApplicationConstructionCode = "";
            SelectedConstructionCutoffDay = "";
            SelectedConstructionReportType = "";
            SelectedConstructionElectronicApplicationStatus = "";
            SelectedConstructionIcon = "";
            SelectedContractorKyosaiKeiyakuCode = "";
            SelectedContractorBranchCode = "";
            SelectedContractorKyosaiKeiyakuName = "";
            SelectedContractorCompanyNameAlias = "";
            SelectedFirstKyosaiKeiyakuCode = "";
            SelectedFirstBranchCode = "";
            SelectedFirstKyosaiKeiyakuName = "";
            SelectedFirstCompanyNameAlias = "";
            SelectedUpperKyosaiKeiyakuCode = "";
            SelectedUpperBranchCode = "";
            SelectedUpperKyosaiKeiyakuName = "";
            SelectedUpperCompanyNameAlias = "";
        }

        public void SetConstructionMainInformation(
            string primaryKyosaiKeiyakuCode,
            string primaryBranchCode,
            string constructionCode,
            string primaryKyosaiKeiyakuName,
            string primaryKyoasaiKeiyakuNameAlias,
            string constructionName,
            string constructionNameAlias,
            string startingDate,
            string completionDate,
            string cutoffDay,
            string reportType,
            string electronicApplicationStatus,
            string icon,
            string applicationConstructionCode
            )
        {
            // Clearing first means the first-tier, upper and construction company alias fields
            // become "" whenever only the main information is set. SetConstructionAllInformation
            // then refills the first-tier and upper fields.
            InitializeConstructionInformation();

            // Each null argument is stored as "", so after this call none of the fields it sets is
            // null.
            SelectedContractorKyosaiKeiyakuCode = primaryKyosaiKeiyakuCode ?? "";
            SelectedContractorBranchCode = primaryBranchCode ?? "";
            SelectedConstructionCode = constructionCode ?? "";
            SelectedContractorKyosaiKeiyakuName = primaryKyosaiKeiyakuName ?? "";
            SelectedContractorCompanyNameAlias = primaryKyoasaiKeiyakuNameAlias ?? "";
            SelectedConstructionName = constructionName ?? "";
            SelectedConstructionNameAlias = constructionNameAlias ?? "";
            // Null dates are turned into "" before formatting, and the stored value is whatever
            // FormatDateTimeStringChanger returns with slashes on.
            SelectedConstructionStartingDate = BrisaTra.Util.FormatDateTimeStringChanger(startingDate ?? "", isSlashOn: true);
            SelectedConstructionCompletionDate = BrisaTra.Util.FormatDateTimeStringChanger(completionDate ?? "", isSlashOn: true);
            SelectedConstructionCutoffDay = cutoffDay ?? "";
            SelectedConstructionReportType = reportType ?? "";
            SelectedConstructionElectronicApplicationStatus = electronicApplicationStatus ?? "";
            SelectedConstructionIcon = icon ?? "";
            SelectedApplicationConstructionCode = applicationConstructionCode ?? "";
        }

        public void SetConstructionAllInformation(
            string primaryKyosaiKeiyakuCode,
            string primaryBranchCode,
            string constructionCode,
            string primaryKyosaiKeiyakuName,
            string primaryKyoasaiKeiyakuNameAlias,
            string constructionName,
            string constructionNameAlias,
            string startingDate,
            string completionDate,
            string cutoffDay,
            string reportType,
            string firstKyosaiKeiyakuCode,
            string firstBranchCode,
            string firstKyosaiKeiyakuName,
            string firstKyoasaiKeiyakuNameAlias,
            string upperKyosaiKeiyakuCode,
            string upperBranchCode,
            string upperKyosaiKeiyakuName,
            string upperKyoasaiKeiyakuNameAlias,
            string electronicApplicationStatus,
            string icon,
            string applicationConstructionCode,
            string reportingCompanyKyosaiKeiyakuCode = "",
            string reportingCompanyBranchCode = "",
            string selectedCutoffDateYmd = ""
            )
        {

            // Delegates the shared fields, and the clearing of the old selection, to
            // SetConstructionMainInformation before adding the first-tier and upper companies.
            SetConstructionMainInformation(
            primaryKyosaiKeiyakuCode,
            primaryBranchCode,
            constructionCode,
            primaryKyosaiKeiyakuName,
            primaryKyoasaiKeiyakuNameAlias,
            constructionName,
            constructionNameAlias,
            startingDate,
            completionDate,
            cutoffDay,
            reportType,
            electronicApplicationStatus,
            icon,
            applicationConstructionCode
            );

            // These assignments must follow the main call, because that call resets these fields
            // to "" through InitializeConstructionInformation.
            SelectedFirstKyosaiKeiyakuCode = firstKyosaiKeiyakuCode ?? "";
            SelectedFirstBranchCode = firstBranchCode ?? "";
            SelectedFirstKyosaiKeiyakuName = firstKyosaiKeiyakuName ?? "";
            SelectedFirstCompanyNameAlias = firstKyoasaiKeiyakuNameAlias ?? "";
            SelectedUpperKyosaiKeiyakuCode = upperKyosaiKeiyakuCode ?? "";
            SelectedUpperBranchCode = upperBranchCode ?? "";
            SelectedUpperKyosaiKeiyakuName = upperKyosaiKeiyakuName ?? "";
            SelectedUpperCompanyNameAlias = upperKyoasaiKeiyakuNameAlias ?? "";

            // Only an exact empty string, the default, skips the change. A null code is not equal
            // to "" and is written through. The branch code is copied whatever its value, so
            // passing a code without a branch sets the branch to "".
            if (reportingCompanyKyosaiKeiyakuCode != "")
            {
                ReportingCompanyKyosaiKeiyakuCode = reportingCompanyKyosaiKeiyakuCode;
                ReportingCompanyBranchCode = reportingCompanyBranchCode;
            }

            // Unlike the company fields, the cutoff date is always overwritten. Omitting it sets
            // the date to "".
            SelectedCutoffDateYmd = selectedCutoffDateYmd ?? "";
        }

        public void SetConstructionAllInformationForUpdatePartially(
            string primaryKyosaiKeiyakuCode = null,
            string primaryBranchCode = null,
            string constructionCode = null,
            string primaryKyosaiKeiyakuName = null,
            string primaryKyoasaiKeiyakuNameAlias = null,
            string constructionName = null,
            string constructionNameAlias = null,
            string startingDate = null,
            string completionDate = null,
            string cutoffDay = null,
            string reportType = null,
            string firstKyosaiKeiyakuCode = null,
            string firstBranchCode = null,
            string firstKyosaiKeiyakuName = null,
            string firstKyoasaiKeiyakuNameAlias = null,
            string upperKyosaiKeiyakuCode = null,
            string upperBranchCode = null,
            string upperKyosaiKeiyakuName = null,
            string upperKyoasaiKeiyakuNameAlias = null,
            string electronicApplicationStatus = null,
            string icon = null,
            string applicationConstructionCode = null,
            string reportingCompanyKyosaiKeiyakuCode = null,
            string reportingCompanyBranchCode = null,
            string selectedCutoffDateYmd = null
        )
        {
            // Null means keep the current value for each argument, so a caller can name only the
            // fields it changes, for example just icon. Nothing is cleared first, unlike the full
            // setter.
            SelectedContractorKyosaiKeiyakuCode = primaryKyosaiKeiyakuCode ?? SelectedContractorKyosaiKeiyakuCode;
            SelectedContractorBranchCode = primaryBranchCode ?? SelectedContractorBranchCode;
            SelectedConstructionCode = constructionCode ?? SelectedConstructionCode;
            SelectedContractorKyosaiKeiyakuName = primaryKyosaiKeiyakuName ?? SelectedContractorKyosaiKeiyakuName;
            SelectedContractorCompanyNameAlias = primaryKyoasaiKeiyakuNameAlias ?? SelectedContractorCompanyNameAlias;
            SelectedConstructionName = constructionName ?? SelectedConstructionName;
            SelectedConstructionNameAlias = constructionNameAlias ?? SelectedConstructionNameAlias;
            // Even when no new date is passed, the current stored date is sent through
            // FormatDateTimeStringChanger again and the result is stored.
            SelectedConstructionStartingDate = BrisaTra.Util.FormatDateTimeStringChanger(startingDate ?? SelectedConstructionStartingDate, isSlashOn: true);
            SelectedConstructionCompletionDate = BrisaTra.Util.FormatDateTimeStringChanger(completionDate ?? SelectedConstructionCompletionDate, isSlashOn: true);
            SelectedConstructionCutoffDay = cutoffDay ?? SelectedConstructionCutoffDay;
            SelectedConstructionReportType = reportType ?? SelectedConstructionReportType;
            SelectedConstructionElectronicApplicationStatus = electronicApplicationStatus ?? SelectedConstructionElectronicApplicationStatus;
            SelectedConstructionIcon = icon ?? SelectedConstructionIcon;
            SelectedApplicationConstructionCode = applicationConstructionCode ?? SelectedApplicationConstructionCode;

            SelectedFirstKyosaiKeiyakuCode = firstKyosaiKeiyakuCode ?? SelectedFirstKyosaiKeiyakuCode;
            SelectedFirstBranchCode = firstBranchCode ?? SelectedFirstBranchCode;
            SelectedFirstKyosaiKeiyakuName = firstKyosaiKeiyakuName ?? SelectedFirstKyosaiKeiyakuName;
            SelectedFirstCompanyNameAlias = firstKyoasaiKeiyakuNameAlias ?? SelectedFirstCompanyNameAlias;
            SelectedUpperKyosaiKeiyakuCode = upperKyosaiKeiyakuCode ?? SelectedUpperKyosaiKeiyakuCode;
            SelectedUpperBranchCode = upperBranchCode ?? SelectedUpperBranchCode;
            SelectedUpperKyosaiKeiyakuName = upperKyosaiKeiyakuName ?? SelectedUpperKyosaiKeiyakuName;
            SelectedUpperCompanyNameAlias = upperKyoasaiKeiyakuNameAlias ?? SelectedUpperCompanyNameAlias;

            // The reporting company changes only when both code and branch are supplied, so the
            // pair is never updated half-way.
            if (reportingCompanyKyosaiKeiyakuCode != null && reportingCompanyBranchCode != null)
            {
                ReportingCompanyKyosaiKeiyakuCode = reportingCompanyKyosaiKeiyakuCode;
                ReportingCompanyBranchCode = reportingCompanyBranchCode;
            }

            // A null argument keeps the current cutoff date. Passing "" clears it.
            SelectedCutoffDateYmd = selectedCutoffDateYmd ?? SelectedCutoffDateYmd;
        }

        public void SetSelectedCutoffDateYmd(string selectedCutoffDateYmd)
        {
            // Stores the value as given, including null, unlike the Set methods above, which
            // replace null with "".
            SelectedCutoffDateYmd = selectedCutoffDateYmd;
        }

        public void ResetSelectedCutoffDateYmd()
        {
            // Clears the cutoff date to an empty string rather than null.
            SelectedCutoffDateYmd = string.Empty;
        }

        public bool IsThisCompanyPrimeContracterOnSelectedConstruction()
        {
            // Both the code and the branch must match; the comparison is ordinal string equality.
            // For example, reporting ("A", "1") against contractor ("A", "2") gives false. After
            // InitializeConstructionInformation the contractor fields are "", so the result is
            // true only if both reporting fields are also "".
            if (ReportingCompanyKyosaiKeiyakuCode == SelectedContractorKyosaiKeiyakuCode && ReportingCompanyBranchCode == SelectedContractorBranchCode)
            {
                return true;
            }
            return false;
        }

        private static string ShowConnection(object obj)
        {
            // Only checks whether a control object has been assigned, not whether its database
            // connection is open.
            return obj != null ? "Connected" : "NoConnection";
        }
    }
}
