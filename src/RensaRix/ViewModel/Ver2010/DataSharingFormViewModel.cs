/*
 * 帳票作成アプリ(RensaRix2010) プロセス管理 情報共有画面ビューモデルクラス
 */

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using static RensaRix.Define.ColumnNameConstants;
using RensaRix.Define.Ver2010;
using RensaRix.Model.Ver2010;
using SqliteController;
using NLog;
using BrisaTra;
using ManipulateCSV.DataMapper;
using RensaRix.Model;

namespace RensaRix.ViewModel.Ver2010
{
    class DataSharingFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared by every instance. The worker threads write exception messages and stack traces
        /// here instead of rethrowing, so a failure shows in the log while the caller sees only a
        /// return code or an event.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
        #region EvntHandle定数

        // 正常
        public const int Success = 0;
        // UI描画完了
        public const int EventFileGenerationDone = 1;
        // チェック時のプログレス画面の形成
        public const int EventShowProgressBarOnCheckData = 2;
        // 取込時のプログレス画面の形成
        public const int EventShowProgressBarOnImportData = 3;
        //正常にファイルチェック
        public const int EventCheckFileDone = 210;
        //ファイルチェックエラー
        public const int ErrorCheckFile = 209;
        //正常にファイル取込
        public const int EventImportFileDone = 211;
        //エラーしてファイル取込
        public const int ErrorImportFile = 212;
        //ファイル出力エラー
        public const int ErrorOutputFile = 3006;
        //ファイル出力の対象フォルダにアクセス権限なし
        public const int ErrorFolderPermissionError = 3009;
        // ファイル出力対象データがゼロ件
        public const int ErrorNothingTargetData = 7013;
        //プログレス 工事共有
        public const int EventShowProgressBarOnCreateConstructionZip = 101;
        //プログレス 工事の就労実績
        public const int EventShowProgressBarOnCreateWorkingHistoryZip = 102;

        #endregion

        #region 定数
        // 工事・就労ｴｸｽポート用フォルダの選択画面でエクスポート先として禁止しているフォルダ
        //（%appdata%\RensaRix）（%localappdata%\RensaRix）
        private readonly string _envTempFolderPathKnAppAndSubFolder = ApplicationCommon.GetEnvTemporaryFolderPath(isIncludeSubFolder: true);
        // 【情報共有画面（つかう）】
        public const int ErrorExportFolder = 101; // 　選択不可フォルダの選択
        /// <summary>
        /// OutputFile puts these 101–107 codes in rc and sends them only as the text argument of
        /// the ErrorOutputFile event. So they never travel as event codes, even though 101 and 102
        /// match the progress event numbers.
        /// </summary>
        public const int ErrorExportFileNameExisted = 102; // 　ファイル上書きキャンセル
        public const int ErrorZipFileFail = 103;		      //　ZIP出力に失敗
        public const int ErrorGetCompanyDataFail = 104;       // 　会社情報取得に失敗
        public const int ErrorGetConstructionDataFail = 105; // 　工事情報データ取得に失敗 
        public const int ErrorCouldNotWrite = 106; // 　ファイル読み書きパーミッション [-]
        public const int ErrorDifferConstructionReporter = 107; // 工事報告者が異なる

        /// <summary>
        /// GetVersionCheckErrorMessageCode turns the raw version results 1, 5, 6 and 7 into these
        /// four codes, and LoadData2 passes them to the view unchanged.
        /// </summary>
        public const int ErrorNothingVersion = 5000; // インポートファイルのバージョンが切替日前
        public const int ErrorFileVersionNeedUpgrade = 5001; // ファイルのバージョンアップが必要
        public const int ErrorAppVersionNeedUpgrade = 5004; // システムのバージョンアップが必要
        public const int ErrorNoData = 5005; // データ無し
        // 情報取込みエラーコード
        public const int ErrorFilenameOrFileTypesIllegal = 6001; // 「ファイルの拡張子・ファイル名・ファイル形式」が不適合
        /// <summary>
        /// LoadZipData returns this itself when the archive opens without a password although one
        /// was entered. LoadData2 also folds the codes 7006 and 4002 into it.
        /// </summary>
        public const int ErrorFailedToDecompressionZipFile = 6002; // ZIPファイルの「解凍やひらき」に失敗
        /// <summary>
        /// This is the default for any failure code LoadData2 does not list. It is also the direct
        /// result when summary.xml in the work folder cannot be read.
        /// </summary>
        public const int ErrorFileContentIllegal = 6003; // 「ファイルの中身」が正規の情報共有ファイルでなかった
        /// <summary>
        /// LoadData2 sets this for any file whose extension, compared in upper case, is not .ZIP,
        /// before anything is unzipped.
        /// </summary>
        public const int ErrorSelectedFileIsZipTypeNot = 6004; // 選択したファイルがzip形式ではない
        /// <summary>
        /// ImportData sets this when the Map holds an empty FILE_NAME. It then reaches the view as
        /// the text argument of ErrorImportFile, and the finally block skips the session restore.
        /// </summary>
        public const int WarnFileNotFound = 6005; // 取り込むファイルを選択してください。
		
        /// <summary>
        /// LoadZipData returns this when either reporter code in the summary differs from the
        /// current reporting company codes by ordinal string comparison.
        /// </summary>
        public const int ErrorNotMatchReportingCompany = 7001; // 選択中報告者名と異なる
        /// <summary>
        /// Unlike most check failures, LoadData raises these two codes as events of their own
        /// rather than as the argument of ErrorCheckFile.
        /// </summary>
        public const int ErrorFileIsNormal = 8001; //CCUS版で通常版のファイルを取込
        public const int ErrorFileIsCcus = 8002;  //通常版でCCUS版のファイルを取込

        //  支店コードがDBに存在しない
        public const int ErrorNotExistsBranchBusinessCode = 9001;
        //  SCで登録されている工事 を１つでも既に取込されていたら警告
        public const int ErrorExistsApplicationConstructionCode = 9002;
        /// <summary>
        /// CompanyFileCopy rebuilds this list with the company, branch and construction codes of
        /// every construction row it refused for a duplicate application code. ConstructionFileCopy
        /// reads the list to skip those files, so it needs CompanyFileCopy to have run first, as
        /// ImportData arranges.
        /// </summary>
        private List<HashMap> _applicationConstructionCodeIsRegistered;
        //#28469 「インポート」または「エクスポート」ボタンのクリックで、データ共有ファイルと認識できない場合は、エラーを追加
        private static readonly int iErrorFalseClearWorkSpace = 9001;
        /// <summary>
        /// Like the other private codes here, 7005, 7008, 9007 and 9008 fall into the default case
        /// of LoadData2 and are shown as ErrorFileContentIllegal.
        /// </summary>
        private static readonly int iErrorExistsCsvFile = 7005;
        private static readonly int iErrorNothingData = 7008;
        private static readonly int iErrorContentConfirm = 9007;
        private static readonly int iErrorExistsTargetFile = 9008;
        // チェックファイル名
        private static readonly string stCheckFileName = "CheckFile.dat";
        // サマリーファイル名
        private static readonly string stSummaryFileName = "SummaryFile.csv";
        // 会社情報ファイル名
        private static readonly string stCompanyFileName = "会社情報.csv";
        // 工事情報ファイル名
        private static readonly string stConstractFileName = "工事情報.csv";
        // 工事別施工体系ファイル名
        private static readonly string stConstractTree = "工事別施工体系情報.csv";
        // 支店事業情報ファイル
        private static readonly string stBranchBussiness = "支店事業情報.csv";

        //Exportデフォルトのファイル名
        private static readonly string stConstructionExportZipFileNameTop = "工事情報共有ファイル_";
        /// <summary>
        /// An export zip name is built in this order: this prefix or the construction one, the
        /// sanitised company code, "_", the sanitised branch code, "_", then a yyyyMMddHHmmss time
        /// stamp. GetSummary strips the underscore from the prefix to display the file kind.
        /// </summary>
        private static readonly string stWorkingHistoryExportZipFileNameTop = "就労実績情報共有ファイル_";
        /// <summary>
        /// Appended to the built name to form both the zip file name and the path checked for
        /// existence in the target folder. The work folder uses the name without it.
        /// </summary>
        private static readonly string stExtensionZip = ".zip";
        #endregion
        // MVVM View側で参照可能にするモデル変数
        public Form Form { private get; set; }

        /// <summary>
        /// Holds every database query and the CSV, XML, summary and zip writers. This class only
        /// orders the calls and manages the connection and session around them.
        /// </summary>
        private readonly DataSharingFormModel _model;

        /// <summary>
        /// Each Event method overwrites this with a new background thread and starts it. A
        /// background thread does not keep the process alive, and its result reaches the view only
        /// through EventDelegation.
        /// </summary>
        private Thread _outputThread;

        /// <summary>
        /// 出力対象工事コードリスト
        /// </summary>
        private List<string> _constructionList;

        /// <summary>
        /// Static, so shared by all instances. LoadZipData recreates it for each unzip attempt and
        /// later uses the last instance to delete the extracted file.
        /// </summary>
        private static GetConstructInfoFromCsvModel _ZipConstruction;

        /// <summary>
        /// Static and shared. LoadZipData fills it during the check, ImportData replaces it from
        /// the same summary.xml, and the finally block of ImportData reads its OperationType.
        /// </summary>
        private static SummaryXmlForExport _SummaryXml;

        /// <summary>
        /// The constructor points the CSV and tamper helpers at the temporary directory.
        /// EventLoadData and EventImportData rebuild them on the app-data work folder before
        /// starting their threads. The archiver keeps its directory but is given full paths at each
        /// extraction.
        /// </summary>
        private ManipulateCSV.CsvManipulator _objManipulateCsv;
        private ZipFileArchiver.ZipFileArchive _objZipFileArchiver;
        private TamperProof.TamperProofer _objTamperProof;

        /// <summary>
        /// Filled through the out parameters of GetCsvData while the check runs, and read later by
        /// ImportData. An import therefore only has data after a successful check on the same
        /// instance.
        /// </summary>
        private List<CompanyInfoCsv> _objCompanyInfo;
        private List<ConstructionInfoCsv> _objConstractorInfo;
        private List<ConstructionTreeCsv> _objConstructionTree;
        private List<BranchBusinessInfoCsv> _objBranchBusinessInfo;

        // 作業プロセス 制御プロパティ生成
        public HashMap Map { get; }

        /// <summary>
        /// 出力処理区分
        /// </summary>
        public string OutputOperationType { get; set; }
        /// <summary>
        /// パスワード
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 出力先フォルダ
        /// </summary>
        public string FolderName { get; set; }

        #region エクスポートと就労実績情報選択した時の工事Cコード
        /// <summary>
        /// エクスポートと就労実績情報選択した時の第一工事Cコード
        /// </summary>
        public string ConstructionCode1 { get; set; }
        /// <summary>
        /// エクスポートと就労実績情報選択した時の第二工事Cコード
        /// </summary>
        public string ConstructionCode2 { get; set; }
        /// <summary>
        /// エクスポートと就労実績情報選択した時の第三工事Cコード
        /// </summary>
        public string ConstructionCode3 { get; set; }
        /// <summary>
        /// エクスポートと就労実績情報選択した時の第四工事Cコード
        /// </summary>
        public string ConstructionCode4 { get; set; }
        /// <summary>
        /// エクスポートと就労実績情報選択した時の第五工事Cコード
        /// </summary>
        public string ConstructionCode5 { get; set; }


        /// <summary>
        /// 取込ファイルの処理区分
        /// </summary>
        public string OperationType { get; set; }
        #endregion


        /// <summary>
        /// インポート工事コードリスト
        /// </summary>
        public List<string> ConstcutrionList { get; set; } 

        /// <summary>
        /// 工事情報新規挿入件数
        /// </summary>
        public int InsertConstructionCount { get; set; } 

        /// <summary>
        /// 工事情報＋同時取込就労情報更新決要時に支店事業CDが存在しないため、総務必要事業所の単独指定に変更した件数
        /// </summary>
        public int ChangeBranchBusinessCodeCount { get; set; }

        /// <summary>
        /// 工事の代表・設定有無
        /// </summary>
        public bool RepresentativeLink { get; set; }

        /// <summary>
        /// 工事情報取り込みNG件数
        /// </summary>
        public int UptakeNgCount { get; set; }

        /// <summary>
        /// 工事情報取り込み成功フラグ
        /// </summary>
        public bool ImportConstruction { get; set; }


        /// <summary>
        /// 応用工事コードの重複があったか
        /// </summary>
        public bool ApplicationConstructionCodeExists { get; set; }

        #region コンストラクタ
        /// <summary>
        /// クラスコンストラクタ
        /// </summary>
        public DataSharingFormViewModel() : base()
        {
            // Creates the model and the shared Map, then the zip, tamper and Shift-JIS CSV helpers
            // on CurrentCondition.TemporaryDirectoryPath, the folder under which the export builds
            // its work folder.
            _model = new DataSharingFormModel();
            this.Map = new HashMap();
             
            _objZipFileArchiver = new ZipFileArchiver.ZipFileArchive(CurrentCondition.TemporaryDirectoryPath);
            _objTamperProof = new TamperProof.TamperProofer(CurrentCondition.TemporaryDirectoryPath);
            // 工事情報・就労実績情報インポート/エクスポート機能で使用している 一時作業WS
            _objManipulateCsv = new ManipulateCSV.CsvManipulator(CurrentCondition.TemporaryDirectoryPath, "shift-jis", true, false);
        }
        #endregion
       

        /// <summary>
        /// ＤＢに処理対象工事のCコードがあるかの判断
        /// </summary>
        /// <returns></returns>
        public bool IsExistSameConstruction(string constructionCode)
        {
            // A null or empty code returns false without touching the database.
            if (constructionCode == null || constructionCode == "")
            {
                return false;
            }

            // When the current company database is the file named _defaultCompany.sqlite3, the
            // method answers false without running a query.
            if (Path.GetFileName(CurrentCondition.CompanyDbFilePath) == "_defaultCompany.sqlite3")
            {
                return false;
            }

            DataTable dt;
            try
            {
                // Opened here and closed in finally, so every return path, including the early
                // returns inside try, releases the connection.
                CurrentCondition.CurrentDbControl.OpenDb("");

                dt = this._model.GetConstruction(CurrentCondition.CurrentDbControl, constructionCode);
                
                if (dt.Rows.Count == 0)
                {
                    return false;
                }

                // Only a hit stores the result table in Map under DataTableObject1, so callers
                // read it right after a true result. A false result leaves any earlier table in
                // place.
                this.Map.Put("DataTableObject1", dt);

                return true;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as false, the same answer given for a
                // missing construction.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }

        /// <summary>
        /// 情報共有エクスポートフォルダ保存設定
        /// </summary>
        /// <param name="outputDirPath"></param>
        public void UpdateCurrentConditionForExport(string outputDirPath)
        {
            // Keeps the chosen folder in the session and writes it out through
            // ChangeAttachFileAndSaveToXml, so the next export can start from there.
            CurrentCondition.OutputDirPath = outputDirPath;
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 情報共有インポートフォルダ保存設定
        /// </summary>
        /// <param name="inputDirPath"></param>
        public void UpdateCurrentConditionForImport(string inputDirPath)
        {
            // The argument is a file path and only its directory is stored. For example,
            // C:\in\share.zip stores C:\in. Nothing is saved when that directory does not exist.
            string dirPath = Path.GetDirectoryName(inputDirPath);
            if (!Directory.Exists(dirPath))
            {
                return;
            }

            CurrentCondition.InputDirPath = dirPath;
            ChangeAttachFileAndSaveToXml();
        }

        #region エクスポート/インポート 共通


        #region イベントハンドル

        #region EventOutputFile:Zip/Csv出力イベント

        /// <summary>
        /// Zip/Csv出力イベント
        /// </summary>
        public void EventOutputFile()
        {
            // The call returns at once. OutputFile reports progress and the result from the worker
            // thread through EventDelegation.
            _outputThread = new Thread(OutputFile);
            _outputThread.IsBackground = true;
            _outputThread.Start();
        }

        #endregion

        #region EventLoadData:情報チェックイベント

        /// <summary>
        /// 情報チェックイベント
        /// </summary>
        public void EventLoadData()
        {
            // Repoints the tamper checker and CSV reader at the app-data work folder, where
            // LoadZipData unpacks the file, before the check thread starts.
            _objTamperProof = new TamperProof.TamperProofer(_envTempFolderPathKnAppAndSubFolder);
            // 工事情報・就労実績情報インポート/エクスポート機能で使用している 一時作業WS
            _objManipulateCsv = new ManipulateCSV.CsvManipulator(_envTempFolderPathKnAppAndSubFolder, "shift-jis", true, false);

            _outputThread = new Thread(LoadData);
            _outputThread.IsBackground = true;
            _outputThread.Start();
        }
        #endregion

        #region EventImportData:データ取込イベント

        /// <summary>
        /// データ取込イベント
        /// </summary>
        public void EventImportData()
        {
            // The import reads the summary and the lists left by the check, so the helpers are
            // pointed at the same work folder as in EventLoadData.
            _objTamperProof = new TamperProof.TamperProofer(_envTempFolderPathKnAppAndSubFolder);
            _objManipulateCsv = new ManipulateCSV.CsvManipulator(_envTempFolderPathKnAppAndSubFolder, "shift-jis", true, false);

            _outputThread = new Thread(ImportData);
            _outputThread.IsBackground = true;
            _outputThread.Start();
        }

        #endregion

        #endregion

        #region パスワードの取得する（password_save_flagがtrueの場合のみ有効）
        /// <summary>
        /// パスワードの取得する（password_save_flagがtrueの場合のみ有効）
        /// </summary>
        public string LoadPassword()
        {
            // With the EachTime setting the stored password is never read. An empty string is
            // returned without opening the database.
            String pw = "";
            if ("EachTime" == CurrentCondition.PasswordChange)
            {
                return pw;
            }

            // Same key as SavePassword, so the two calls pair up per user name.
            String key = "DataSharing";
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                string passwordsaveFlag = null;
                // The save flag from the model is not looked at here; whatever password the model
                // returns is passed on. Any exception leaves the empty string.
                pw = this._model.GetPassword(CurrentCondition.CurrentDbControl, CurrentCondition.UserName, key, out passwordsaveFlag);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            return pw;
        }
        #endregion

        #region パスワードの保存する（password_save_flagがtrueの場合のみ有効）
        /// <summary>
        /// パスワードの保存する（password_save_flagがtrueの場合のみ有効）
        /// </summary>
        public void SavePassword(string password)
        {
           // Writes inside a transaction. On an exception the transaction is rolled back, and the
           // caller gets no sign of the failure apart from the log.
           String key = "DataSharing";
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();
                this._model.SavePassword(CurrentCondition.CurrentDbControl, CurrentCondition.UserName, key, password);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);                NLogger.Error(e.Message);                NLogger.Error(e.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }
		#endregion

	    /// <summary>
	    /// 指定フォルダに書き込み権限があるか
	    /// </summary>
	    /// <param name="folderPath"></param>
	    /// <returns></returns>
	    public bool HasWritePermission(string folderPath)
		{
			// For a folder that cannot be written, the ErrorFolderPermissionError event is raised
			// here before false is returned, so callers need not raise it again.
			bool canWrite = CanWriteFile(folderPath);
			if (canWrite == false)
			{
				EventDelegation(ErrorFolderPermissionError);
				return false; 
			}

			return canWrite; 
		}


		#region 選択した工事に代表工事または設定中の工事が含まれるか
        /// <summary>
        /// 選択した工事に、代表工事または設定中の工事が含まれるか
        /// </summary>
        /// <returns></returns>
        public bool CheckSelectedRepresentativeOrBeingSet()
        {
            // Gathers the non-empty codes among ConstructionCode1 to ConstructionCode5 and looks
            // each one up under the current reporting company and branch.
            bool isExistRepresentativeOrBeingSet = false;

            try
            {
                List<string> constructionCodeList = new List<string>();
                if (!String.IsNullOrEmpty(ConstructionCode1))
                {
                    constructionCodeList.Add(ConstructionCode1);
                }

                if (!String.IsNullOrEmpty(ConstructionCode2))
                {
                    constructionCodeList.Add(ConstructionCode2);
                }

                if (!String.IsNullOrEmpty(ConstructionCode3))
                {
                    constructionCodeList.Add(ConstructionCode3);
                }

                if (!String.IsNullOrEmpty(ConstructionCode4))
                {
                    constructionCodeList.Add(ConstructionCode4);
                }

                if (!String.IsNullOrEmpty(ConstructionCode5))
                {
                    constructionCodeList.Add(ConstructionCode5);
                }


                CurrentCondition.CurrentDbControl.OpenDb("");

                foreach (String constructionCode in constructionCodeList)
                {
                    HashMap map = new HashMap();
                    map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                    map.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                    map.Put("construction_code", constructionCode);

                    DataTable beingSetDatatable = this._model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, map);
                    // Codes with no row are skipped. The first row whose
                    // multiple_construction_aggregation_status is anything but "0" ends the loop
                    // with true; for example, statuses "0" then "2" give true at the second code.
                    if (beingSetDatatable.Rows.Count != 0 && beingSetDatatable.Rows[0]["multiple_construction_aggregation_status"].ToString() != "0")
                    {
                        isExistRepresentativeOrBeingSet = true;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            // An exception before any match leaves false, so a failed lookup reads the same as
            // "none selected".
            return isExistRepresentativeOrBeingSet;
        }
        #endregion


        /// <summary>
        /// 報告者が代表工事であるか取得
        /// </summary>
        public bool CheckContainsRepresentative()
        {
            // True when SearchRepresentativeConstruction finds at least one row for the current
            // reporting company and branch. No rows, or any exception, gives false.
            bool isExistRepresentativeConstruction = false;

            // 対象工事に設定された代表者工事を取得し、
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                HashMap map = new HashMap();
                map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                map.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);

                DataTable constructionRep = this._model.SearchRepresentativeConstruction(CurrentCondition.CurrentDbControl, map);
                if (constructionRep.Rows.Count == 0)
                {
                    isExistRepresentativeConstruction = false;
                }
                else
                {
                    isExistRepresentativeConstruction = true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            return isExistRepresentativeConstruction;
        }

        /// <summary>
        /// 報告者が代表工事や設定フラグの関係工事であるか取得
        /// </summary>
        public bool CheckSelectedRepresentativeOrBeingSetDataOne(String constructionCode)
        {
            // Same pattern for one construction: any row from
            // SearchRepresentativeConstructionAndBeingSetDataOne gives true, while no row or an
            // exception gives false.
            bool isExistRepresentativeOrBeingSet = false;

            // 対象工事に設定された代表者工事を取得し、
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");

                HashMap map = new HashMap();
                map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                map.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                map.Put("construction_code", constructionCode);

                DataTable beingSetDatatable = this._model.SearchRepresentativeConstructionAndBeingSetDataOne(CurrentCondition.CurrentDbControl, map);
                if (beingSetDatatable.Rows.Count == 0)
                {
                    isExistRepresentativeOrBeingSet = false;
                }
                else
                {
                    isExistRepresentativeOrBeingSet = true;
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            return isExistRepresentativeOrBeingSet;
        }

        #region OutputFileスレッド

        #region OutputFile:Zip/Csv出力

        /// <summary>
        /// Zip/Csv出力
        /// </summary>
        private void OutputFile()
		{
			// Start time for the one-second minimum that the finally block enforces before raising
			// the result event.
			DateTime start = DateTime.Now;//開始時間

			String strOutputOperationType = this.OutputOperationType;

			// Any type other than ShareConstruction, including an unknown one, shows the working
			// history progress bar.
			if (strOutputOperationType == "ShareConstruction")
			{
				EventDelegation(EventShowProgressBarOnCreateConstructionZip);
			}
			else
			{
				EventDelegation(EventShowProgressBarOnCreateWorkingHistoryZip);
			}

            
			// This map carries the reporter, the selected first and upper companies, the password
			// and the output folder into _model.SetProperty. The reporter codes are stored twice,
			// under the own_ keys and the PRIME_CONTRACTOR_ keys.
			HashMap map = new HashMap();
			map.Put("ExportPath", CurrentCondition.ExportDirectoryPath);
            map.Put("OutputOperationType", this.OutputOperationType);
            map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            map.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
            map.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.ReportingCompanyBranchCode);
            map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
            map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
            map.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
            map.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
            map.Put("password", this.Password);

            // 請負会社
            map.Put("FOLDER_NAME", FolderName);
            // The contractor and construction chosen on the list screen, taken from the session at
            // the moment the thread runs.
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            map.Put("construction_name", CurrentCondition.SelectedConstructionName);

            // Rebuilt on every export from the five code properties, skipping empty ones.
            // CheckConstructionReporter, CreateConstructionList and CreateConstructionTreeList all
            // walk this list.
            _constructionList = new List<string>();
            if (!String.IsNullOrEmpty(this.ConstructionCode1))
            {
                _constructionList.Add(this.ConstructionCode1);
            }

            if (!String.IsNullOrEmpty(this.ConstructionCode2))
            {
                _constructionList.Add(this.ConstructionCode2);
            }

            if (!String.IsNullOrEmpty(this.ConstructionCode3))
            {
                _constructionList.Add(this.ConstructionCode3);
            }

            if (!String.IsNullOrEmpty(this.ConstructionCode4))
            {
                _constructionList.Add(this.ConstructionCode4);
            }

            if (!String.IsNullOrEmpty(this.ConstructionCode5))
            {
                _constructionList.Add(this.ConstructionCode5);
            }


            // 実行結果コード
            int rc = 0;
 
            // Every return inside try still runs finally, so each exit closes the database and
            // raises exactly one result event.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");

                //対象建設業か
                if (strOutputOperationType == "ShareConstruction")
                {
                    //報告者、エクスポートConstruction一緒か調べる

                    if (CheckConstructionReporter(CurrentCondition.CurrentDbControl) == false)
                    {
                        // Only the construction export checks that every selected construction
                        // belongs to the current reporter.
                        rc = ErrorDifferConstructionReporter;
                        return;
                    }
                }

                // Uses the plain check, so no permission event is raised here. The failure reaches
                // the view as ErrorOutputFile with 106.
                if (HasWritePermissionOnDir(FolderName) == false)
                {
                    rc = ErrorCouldNotWrite;
                    return;
                }

                // A case-insensitive substring test. With AppDataDirectory set to C:\App, both
                // C:\App and c:\app\out are refused as export targets.
                if (this.FolderName.ToUpper().Contains(CurrentCondition.AppDataDirectory.ToUpper()))
                {
                    rc = ErrorExportFolder;
                    return;
                }

                // CSVファイル生成
                DateTime now = DateTime.Now;
                // Resolution is one second, so two exports by the same reporter within one second
                // produce the same name, and the second one stops at the existence check.
                string strNow = now.ToString("yyyyMMddHHmmss");//年月時分秒
                string strKyousaKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
                string strBranchCode = map.Get("own_branch_code");

                // For any other operation type the name stays empty, neither create method below
                // runs, and rc stays 0.
                string strFileName = "";
                if (strOutputOperationType == "ShareConstruction")
                {
                    strFileName = stConstructionExportZipFileNameTop +
                        Util.RemoveProhibitFilePathCharSupportingSqlite(strKyousaKeiyakuCode)
                        + "_" + Util.RemoveProhibitFilePathCharSupportingSqlite(strBranchCode)
                        + "_" + strNow;
                }
                else if (strOutputOperationType == "ShareHistory")
                {
                    strFileName = stWorkingHistoryExportZipFileNameTop +
                        Util.RemoveProhibitFilePathCharSupportingSqlite(strKyousaKeiyakuCode)
                        + "_" + Util.RemoveProhibitFilePathCharSupportingSqlite(strBranchCode)
                        + "_" + strNow;
                }

                // パスを作る処理
                //Zipファイル作成用 一時作業ファイルのパス
                string outputTempFolder = System.IO.Path.Combine(CurrentCondition.TemporaryDirectoryPath, strFileName);
                //zipファイル名
                String stZipFileName = strFileName + stExtensionZip;

                // An existing zip with this name is never overwritten. The export stops with 102
                // before the work folder is touched.
                String stZipFileFullPath = Path.Combine(this.FolderName, stZipFileName);
                if (File.Exists(stZipFileFullPath))
                {
                    rc = ErrorExportFileNameExisted;
                    return;
                }
               
                // チェックファイル削除
                this._model.ClearWorkSpace();

                // 作業フォルダを生成
                Directory.CreateDirectory(outputTempFolder);

                // CSVファイル生成
                this._model.SetProperty(map, _constructionList);

                // Dispatches on the same type string used for the name above. Both paths write
                // into outputTempFolder, created just before, and return 0 or a code that ends up
                // as the text of ErrorOutputFile.
                if (strOutputOperationType == "ShareConstruction")
                {
                    // 工事情報の共有
                    rc = CreateConstructionZipFile(stZipFileName, outputTempFolder);
                }
                else if (strOutputOperationType == "ShareHistory")
                {
                    // 就労実績情報の共有
                    rc = CreateWorkingHistoryZipFile(stZipFileName, outputTempFolder);
                }
            }
            catch (Exception e)
            {
                // Any exception, including those thrown from the create methods, becomes rc -1.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                rc = -1;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
                // Pads the run to one second. After 300 ms the thread sleeps 700 ms; after 1500 ms
                // the difference is negative and it does not sleep.
                const int intWaitMillisec = 1000;
                DateTime now = DateTime.Now;
                TimeSpan span = now.Subtract(start);
                int wait = intWaitMillisec - (int)span.TotalMilliseconds;
                if (0 < wait)
                    Thread.Sleep(wait);
                // A result of 0 raises EventFileGenerationDone. Every other code, including -1,
                // raises ErrorOutputFile with the code as text.
                if(rc == 0)
                    EventDelegation(EventFileGenerationDone);
                else
                    EventDelegation(ErrorOutputFile, rc.ToString());
                
            }
		}

		/// <summary>
        /// 工事情報との報告者とインポートConstructionの報告者一緒か調べる
        /// </summary>
        private bool CheckConstructionReporter(SqliteController.DbControl dbControl)
        {
            // Returns true for an empty list. Returns false as soon as a listed code has no row,
            // or its row's company or branch code differs from the reporter's under case-sensitive
            // string Equals.
            bool blnRet = true;
            string own_kyosai_keiyaku_code = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string own_branch_code = CurrentCondition.ReportingCompanyBranchCode;
            foreach (string constructionCode in _constructionList)
            {
                if(!String.IsNullOrEmpty(constructionCode))
                {
                    DataTable dtConstruction = this._model.GetConstruction(dbControl, constructionCode);
                    if (dtConstruction.Rows.Count == 0)
                    {
                        blnRet = false;
                        break;
                    }
                    // Only the first row is compared, so further rows for the same code are not
                    // checked.
                    string kyosai_keiyaku_code = dtConstruction.Rows[0]["kyosai_keiyaku_code"].ToString();
                    string branch_code = dtConstruction.Rows[0]["branch_code"].ToString();

                    if (! own_kyosai_keiyaku_code.Equals(kyosai_keiyaku_code) || ! own_branch_code.Equals(branch_code))
                    {
                        blnRet = false;
                        break;
                    }
                 }
             }
            return blnRet;
        }
        /// <summary>
        /// 工事情報共有ファイルのZIP生成
        /// </summary>
        /// <param name="stZipFileName">stZipFileName:ファイル名</param>
        /// <param name="outputTempFolder">出力作業フォルダ</param>
        /// <returns></returns>
        private int CreateConstructionZipFile(string stZipFileName, string outputTempFolder)
        {
            // Runs inside the connection OutputFile opened, and returns 0 or the first failing
            // code from the model.
            int rt = 0;

			// Saves the session before CreateConstructionTreeList repoints CurrentCondition at
			// each selected construction in turn.
			CurrentCondition.SaveInstance();

			// The branch list is derived from the construction list, so the construction list is
			// built first.
			List<ConstructionInfoCsv> lstConstruction = CreateConstructionList();
			List<ConstructionTreeCsv> lstConstructionTree = CreateConstructionTreeList();
			List<BranchBusinessInfoCsv> lstBranchBusiness = CreateBranchBusinessListForCnstructor(lstConstruction);

            // The tree step leaves the connection on the last construction's database. It is
            // closed, LoadCurrentConditionAndAttach runs, and the connection is opened again
            // before the CSV files are written.
            CurrentCondition.CurrentDbControl.CloseDb("");
            // 工事一覧選択した工事のDBAttach
            LoadCurrentConditionAndAttach();
            CurrentCondition.CurrentDbControl.OpenDb("");

            // （共有用）工事情報ファイル作成
            string stCharCode = "shift_jis";

            // Writes the construction, tree and branch business CSV files into the work folder. A
            // nonzero result ends the export with that code.
            rt = _model.CreateConstructionCsvFile(stCharCode, true, false, lstConstruction, lstConstructionTree, lstBranchBusiness, outputTempFolder);
            if (rt != 0)
            {
                return rt;
            }
            
            // Summaryファイル作成            
            bool isRunModeCcus = false;
            // The CCUS mode goes into the summary. LoadZipData on the receiving side refuses files
            // whose mode differs from its own.
            if (IsRunModeCcus(false))
            {
                isRunModeCcus = true;
            }
            // A failed summary is reported by translating the model's SummaryResult through
            // GetVersionCheckErrorMessageCode.
            if (!_model.GenerateSummaryFile(OutputOperationType, new SummaryXmlForExport(), outputTempFolder, isRunModeCcus))
            {
                return GetVersionCheckErrorMessageCode(_model.SummaryResult);
            }

            // ZIPファイル生成
            rt = _model.ExecuteOutputZipFileToConstructionInfoConstractor(stCharCode, stZipFileName, outputTempFolder);

            // The zip step's result is returned as is.
            return rt;
        }

        /// <summary>
        /// Maps 1 to ErrorNothingVersion, 7 to ErrorNoData, 5 to ErrorFileVersionNeedUpgrade and 6
        /// to ErrorAppVersionNeedUpgrade. Any other value, 0 included, returns 0, which callers
        /// treat as success. For example, a version check answer of "6" parses to 6 and returns
        /// 5004.
        /// </summary>
        private int GetVersionCheckErrorMessageCode(int checkVersionCode)
        {
            if (checkVersionCode == int.Parse("1")) { return ErrorNothingVersion; } //"バージョン情報が取得できませんでした"
            if (checkVersionCode == int.Parse("7")) { return ErrorNoData; } // "有効なデータが1件もありません"
            if (checkVersionCode == int.Parse("5")) { return ErrorFileVersionNeedUpgrade; } // ファイルのバージョンアップが必要です
            if (checkVersionCode == int.Parse("6")) { return ErrorAppVersionNeedUpgrade; } //"アプリケーションのバージョンアップが必要です"
            return 0;
        }

        /// <summary>
        /// 共有用工事情報リストの作成
        /// </summary>
        private List<ConstructionInfoCsv> CreateConstructionList()
        {
            // Takes only the first record returned for each non-empty code. An empty result makes
            // the indexing throw, which OutputFile turns into rc -1.
            List<ConstructionInfoCsv> lstConstruction = new List<ConstructionInfoCsv>();
            foreach (string constructionCode in _constructionList)
            {
                if (!String.IsNullOrEmpty(constructionCode))
                {
                    var constuctFile = _model.GetConstructionInfoForDataSharing(CurrentCondition.CurrentDbControl, constructionCode);
                    lstConstruction.Add(constuctFile[0]);
                }
            }
            return lstConstruction;
        }

        /// <summary>
        /// 共有用工事別施工体系情報リストの作成
        /// </summary>
        private List<ConstructionTreeCsv> CreateConstructionTreeList()
        {
            // 工事別施工体系情報ファイル
            List<ConstructionTreeCsv> lstConstructionTree = new List<ConstructionTreeCsv>();
            // For each code, the connection is closed, the session is set to that construction
            // with only the reporter codes filled, and the construction database is attached and
            // opened. Its tree rows are then appended.
            foreach (string constructionCode in _constructionList)
            {
                if (!String.IsNullOrEmpty(constructionCode))
                {
                    // 設定変更
                    CurrentCondition.CurrentDbControl.CloseDb("");
                    // The other eleven values are passed as empty strings.
                    CurrentCondition.SetConstructionMainInformation(CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode,
                     constructionCode, "", "", "", "", "", "", "", "", "", "", "");

                    // AttachDbControl returns the control that replaces CurrentDbControl, so later
                    // calls in this loop and in the caller use the attached database.
                    CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);

                    CurrentCondition.CurrentDbControl.OpenDb("");
                    List<ConstructionTreeCsv> tree = this._model.GetConstructionTreeForDataSharing(CurrentCondition.CurrentDbControl, constructionCode);
                    foreach (ConstructionTreeCsv info in tree)
                    {
                        lstConstructionTree.Add(info);
                    }
                }
            }
            // The connection is left open on the last construction's database;
            // CreateConstructionZipFile closes it.
            return lstConstructionTree;
        }
        /// <summary>
        /// 就労実績情報共有ファイルのZIP生成
        /// </summary>
        /// <param name="stZipFileName">ファイル名</param>
        /// <param name="outputTempFolder">出力作業フォルダ</param>
        /// <returns>0:OK　それ以外NG</returns>
        private int CreateWorkingHistoryZipFile(string stZipFileName, string outputTempFolder)
        {
            // Uses the connection OutputFile opened. Writes the company and construction file XML,
            // the company and branch business CSV, the summary, and finally the zip, stopping at
            // the first nonzero code.
            int rt = 0;

            // 会社ファイル管理.xml作る
            HashMap map = new HashMap();
            // The same reporter map drives both the company file lookup and the construction file
            // lookup.
            map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
            // ImportData later reads these file lists back as 会社ファイル管理.xml and 工事ファイル管理.xml from
            // the unpacked folder.
            var dtCompanyFileInfo = this._model.GetCompanyFileInfo(CurrentCondition.CurrentDbControl, map);
            this._model.CreateCompanyXml(dtCompanyFileInfo, outputTempFolder);

            // 工事ファイル管理.xml作る
            var dtConstructionFileInfo = this._model.GetConstructionFileInfoForDataSharing(CurrentCondition.CurrentDbControl, map);
            this._model.CreateConstructionXml(dtConstructionFileInfo, outputTempFolder);

            // （共有用）会社情報ファイル
            List<CompanyInfoCsv> lstCompany = this._model.GetCompanyInfoForDataSharing(
                CurrentCondition.CurrentDbControl);
            string stCharCode = "shift_jis";
            // Shift-JIS, the same character code the check passes when reading the files back.
            rt = this._model.CreateCompanyCsvFile(stCharCode, true, false, lstCompany, outputTempFolder);
            if (rt != 0)
            {
                return rt;
            }

            // （共有用）支店事業情報ファイル
            List<BranchBusinessInfoCsv> lstBranchBusiness = CreateBranchBusinessListForHistory();
            rt = this._model.CreateBranchBusinessCsvFile(stCharCode, true, false, lstBranchBusiness, outputTempFolder);
            if (rt != 0)
            {
                // Only this step logs its failing code before returning it.
                NLogger.Info("CreateBranchBusinessCsvFile result:"+rt);
                return rt;
            }
            // Summaryファイル作成
            bool isRunModeCcus = false;
            if(IsRunModeCcus(false))
            {
                isRunModeCcus = true;
            }

            // As in the construction export, summary failures are translated through
            // GetVersionCheckErrorMessageCode.
            if (!_model.GenerateSummaryFile(OutputOperationType, new SummaryXmlForExport(), outputTempFolder, isRunModeCcus))
            {
                return GetVersionCheckErrorMessageCode(_model.SummaryResult);
            }
            // ZIPファイル生成
            rt = this._model.ExecuteOutputZipFileToConstructionInfoConstractor(stCharCode, stZipFileName, outputTempFolder);
            // Uses the same zip method as the construction export.
            return rt;
        }

        /// <summary>
        /// 工事情報単独出力
        /// 支店事業情報（ConstrutorBranchBusinessCsv）の作成
        /// 工事情報の支店事業を参照
        /// </summary>
        /// <returns>支店事業情報</returns>
        private List<BranchBusinessInfoCsv> CreateBranchBusinessListForCnstructor(List<ConstructionInfoCsv> lstConstruction)
        {
            // Adds one entry per construction whose branch_business_code is set, taking the first
            // record found for it. Two constructions with the same code give two entries; a
            // construction with no code adds none.
            List<BranchBusinessInfoCsv> infoCsvs = new List<BranchBusinessInfoCsv>();
            foreach (ConstructionInfoCsv consInfo in lstConstruction)
            {
                // 支店事業コードが入っている場合のみ
                if (!string.IsNullOrEmpty(consInfo.branch_business_code))
                {
                    List<ManipulateCSV.DataMapper.BranchBusinessInfoCsv> branchInfo = this._model.GetBranchBusinessInfoForDataSharingConstructor(
                        CurrentCondition.CurrentDbControl, consInfo.branch_business_code);
                    infoCsvs.Add(branchInfo[0]);
                }
            }
            return infoCsvs;
        }
        /// <summary>
        /// 就労実績情報で同時に取込する工事の支店事業（BranchBusinessCsv）を作成
        /// ※工事情報は作成しない
        /// </summary>
        /// <returns>支店事業情報</returns>
        private List<BranchBusinessInfoCsv> CreateBranchBusinessListForHistory()
        {
            // Copies every record the model returns for the working history export. Unlike the
            // construction variant, it does not depend on the selected codes.
            List<BranchBusinessInfoCsv> infoCsvs = new List<BranchBusinessInfoCsv>();
            this._model.GetBranchBusinessInfoForDataSharingHistory(CurrentCondition.CurrentDbControl).ForEach(
                data =>
                {
                    infoCsvs.Add(data);
                });
            return infoCsvs;
        }

        #endregion

        #endregion

        /// <summary>
        /// LoadData:情報チェック
        /// </summary>
        private void LoadData()
        {
            // Start time for the one-second pad applied before the result event.
            DateTime start = DateTime.Now;//開始時間
            int returnCode = 0;

            try
            {
                //プログレス画面形成
                EventDelegation(EventShowProgressBarOnCheckData);

                // The check runs inside one transaction. It is committed whenever LoadData2
                // returns without throwing, whatever code it returns.
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();
                returnCode = LoadData2(CurrentCondition.CurrentDbControl);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (System.Data.SQLite.SQLiteException e)
            {                
                 // SQLite errors and all other exceptions are handled alike: logged, rolled back
                 // and reported as ErrorCheckFile.
                 NLogger.Error(e.Message);
                 NLogger.Error(e.StackTrace);
                 CurrentCondition.CurrentDbControl.RollbackTransaction();
                 returnCode = ErrorCheckFile;                
            }
            catch (Exception e)
            {
                
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                CurrentCondition.CurrentDbControl.RollbackTransaction();
                returnCode = ErrorCheckFile;
            }
            finally
            {
                // Closes before the one-second pad; a run of 200 ms waits another 800 ms.
                CurrentCondition.CurrentDbControl.CloseDb("");

                const int intWaitMillisec = 1000;
                DateTime now = DateTime.Now;
                TimeSpan span = now.Subtract(start);
                int wait = intWaitMillisec - (int)span.TotalMilliseconds;
                if (0 < wait)
                    Thread.Sleep(wait);
                if (returnCode == Success)
                    EventDelegation(EventCheckFileDone);
                else
                {
                    // The non-short-circuit | evaluates both comparisons but gives the same answer
                    // as ||. These two mode mismatches are raised as their own events; every other
                    // failure is raised as ErrorCheckFile with the code as text.
                    if (returnCode == ErrorFileIsNormal |
                        returnCode == ErrorFileIsCcus)
                    {
                        EventDelegation(returnCode);
                    }
                    else
                    {
                        EventDelegation(ErrorCheckFile, returnCode.ToString());
                    }
                }

            }
        }

        /// <summary>
        ///LoadData2:本処理
        /// </summary>
        private int LoadData2(SqliteController.DbControl dbControl)
        {
            int rt = 0;
            // The view puts the chosen file path into Map before starting the check.
            String txtPath = this.Map.Get("FILE_NAME");
            // With no file chosen, the five display values are cleared and 0 is returned, so the
            // view still receives EventCheckFileDone.
            if ("" == txtPath)
            {
                // 引数存在チェック
                Map.Put("INFORMATION_01_VALUE", ""); //ファイル名称
                Map.Put("INFORMATION_02_VALUE", ""); //ファイルバージョン
                Map.Put("INFORMATION_03_VALUE", ""); //報告者アプリ区分
                Map.Put("INFORMATION_04_VALUE", ""); //作成日時
                Map.Put("INFORMATION_05_VALUE", ""); //ファイルサイズ
                return rt;
            }

            // 文字コードセットを作成
            String charCode = "shift_jis";

            string extension = Path.GetExtension(txtPath);     
            // Compared in upper case, so .zip, .Zip and .ZIP are all accepted.
            if (extension.ToUpper() == ".ZIP")    //　拡張子がzipの時
            {
                rt = LoadZipData(ref dbControl, txtPath, charCode);
                if (0 == rt)
                {
                    // A zip that unpacks and passes the checks is still refused if its summary
                    // names neither known operation type.
                    if(_SummaryXml.OperationType != "ShareConstruction" &&
                        _SummaryXml.OperationType != "ShareHistory")
                    {
                        rt = ErrorFilenameOrFileTypesIllegal;
                    }
                }
                else
                {
                    // Folds the many codes that the unzip and content checks can return into the
                    // few the view knows.
                    switch (rt)
                    {
                        // 7006, 4002 and 6002 all become ErrorFailedToDecompressionZipFile.
                        case 7006:
                        case 4002:
                        case ErrorFailedToDecompressionZipFile:
                            rt = ErrorFailedToDecompressionZipFile; // zipファイルの解凍に失敗
                            break;
                        case 5002:
                            rt = ErrorFilenameOrFileTypesIllegal; // 取込めないファイルタイプまたはファイル名
                            break;
                        // Version, reporter and mode results keep their own codes so the view can
                        // show a specific message.
                        case ErrorNothingVersion:
                        case ErrorFileVersionNeedUpgrade:
                        case ErrorAppVersionNeedUpgrade:
                        case ErrorNoData:
                        case ErrorNotMatchReportingCompany:
                        case ErrorFileIsNormal:
                        case ErrorFileIsCcus:
                            break; // そのまま返却
                        // Everything else, such as tamper or CSV reader results, becomes
                        // ErrorFileContentIllegal.
                        default:
                            rt = ErrorFileContentIllegal; // 正規のファイルではない
                            break;
                    }
                }
            }
            else // 上記以外
            {
                // No unzip is tried for other extensions.
                rt = ErrorSelectedFileIsZipTypeNot; // zipファイルではない
            }

            return rt;
        }

        #region 作業フォルダ内の削除処理
        /// <summary>
        /// 作業フォルダ内の全ファイル、全ディレクトリの削除
        /// </summary>
        /// <param name="path"></param>
        private void Remove(string path)
        {
            // Empties the folder without removing it, and leaves a missing folder alone. A
            // read-only file makes FileInfo.Delete throw, which LoadData reports as
            // ErrorCheckFile.
            if (Directory.Exists(path))
            { 
                DirectoryInfo di = new DirectoryInfo(path);

                //ディレクトリ以外の全ファイル、全ディレクトリの削除
                foreach (FileInfo fi in di.GetFiles())
                {
                    fi.Delete();
                }

                foreach (DirectoryInfo dirInfo in di.GetDirectories())
                {
                    // Subfolders are removed recursively with their contents.
                    dirInfo.Delete(true);
                } 
            }
        }
        #endregion

        #region Zipデータインポート
        /// <summary>
        /// Zipデータインポート
        /// </summary>
        private int LoadZipData(ref SqliteController.DbControl dbControl, string fileName, string encoding)
        {
            // Unzips into the work folder, reads and validates the summary, then checks the
            // extracted content. Returns 0 or the first failing code.
            int returnCode = 0;

            const bool headerConv = true; //テーブルヘッダー名をGlobalに変換する

            // Cleared first so a failed check leaves no operation type from an earlier file; it is
            // set again only at the end.
            OperationType = string.Empty;

            // Each check starts from an empty work folder, which is created when absent.
            Remove(_envTempFolderPathKnAppAndSubFolder);//作業フォルダ内の削除

            String stWorkingDirectory = _envTempFolderPathKnAppAndSubFolder;
            if (!Directory.Exists(stWorkingDirectory))
            {
                Directory.CreateDirectory(stWorkingDirectory);
            }

            // The password the user typed, carried in Map; String.Empty means none was entered.
            String password = this.Map.Get("password");
            _ZipConstruction = new GetConstructInfoFromCsvModel(fileName, string.Empty, encoding, headerConv, false);
            string retFileNameFullPath; 
            // The first attempt always uses no password.
            returnCode = _ZipConstruction.ExecuteUnzip(fileName, _envTempFolderPathKnAppAndSubFolder, string.Empty, encoding, out retFileNameFullPath);
            if (returnCode != 0)
            {
                // On failure, a second attempt is made with the entered password, but only if one
                // was given. If that attempt also fails, its code is returned unchanged.
                if (string.Empty != password)
                {
                    //zipファイル解凍実行(パスワードあり)
                    _ZipConstruction = new GetConstructInfoFromCsvModel(
                        fileName, 
                        password, 
                        encoding,
                        headerConv,
                        false);

                    returnCode = _ZipConstruction.ExecuteUnzip(fileName, _envTempFolderPathKnAppAndSubFolder, password, encoding, out retFileNameFullPath); 

                    if (returnCode != 0)
                    {
                        return returnCode;
                    }
                }
                else
                {
                    return returnCode; // zipファイルの解凍に失敗
                }
            }
            else
            {
                // A file that opens without a password while one was entered is refused with 6002.
                // For example, checking an unprotected export with any password fails.
                if (string.Empty != password)
                {
                    returnCode = ErrorFailedToDecompressionZipFile;   // 想定外の場合
                    return returnCode;  // zipファイルの解凍に失敗
                }
            }

            // サマリーファイルの読み込み
            _SummaryXml = GetSummaryForLoad(fileName);
            // ReadXmlFile2 reported an error, so the file is not taken as a sharing file.
            if (_SummaryXml == null)
            {
                return ErrorFileContentIllegal; // 正規のファイルではない
            }

            // バージョンチェック
            string systemCode = "";
            // Only the two known types get a version check. Any other type skips it and is refused
            // later by LoadData2.
            if (_SummaryXml.OperationType == "ShareConstruction")
            {
                systemCode = SystemCodeEnum.SHARE_DATA_C.ToString();
            }
            else if (_SummaryXml.OperationType == "ShareHistory")
            {
                systemCode = SystemCodeEnum.SHARE_DATA_H.ToString();
            }
            if (!string.IsNullOrEmpty(systemCode))
            {
                // VersionCompare answers with a numeric string. "0" passes; anything else is
                // parsed and translated. A non-numeric answer would make Int32.Parse throw and end
                // as ErrorCheckFile.
                string vCheck = VersionCheck.VersionCompare(dbControl, _SummaryXml, systemCode);
                if (!"0".Equals(vCheck))
                {
                    return GetVersionCheckErrorMessageCode(Int32.Parse(vCheck)); // 0 以外は判定エラー
                }
            }

            // 報告者ファイルから取得した企業コード、事業所コードが、ログイン情報の企業コード、事業所コードと一致しているか
            if (CurrentCondition.ReportingCompanyKyosaiKeiyakuCode != _SummaryXml.ReportKyosaiKeiyakuCode
                || CurrentCondition.ReportingCompanyBranchCode != _SummaryXml.ReportBranchCode)
            {
                // 選択中報告者名と異なる
                returnCode = ErrorNotMatchReportingCompany;
                // The reporter check runs before the mode check, so a file from another reporter
                // in the other mode reports the reporter mismatch.
                return returnCode;
            }

            //通常/CCUS判定
            if(IsRunModeCcus(false))
            {
                // CCUS版
                if (_SummaryXml.IsRunModeCcus != "CCUS") 
                {
                    //エラー
                    returnCode = ErrorFileIsNormal;
                    // The CCUS build accepts only summaries marked exactly "CCUS".
                    return returnCode;
                }
            }
            else
            {
                // 通常版
                if (_SummaryXml.IsRunModeCcus == "CCUS")
                {
                    //エラー
                    returnCode = ErrorFileIsCcus;
                    // The normal build refuses only summaries marked "CCUS"; any other mark is
                    // accepted.
                    return returnCode;
                }
            }

            // The file extracted by ExecuteUnzip is removed before the content checks unpack the
            // archive again into the cleared work folder.
            _ZipConstruction.DeleteZip(retFileNameFullPath);

            //中身確認
            if (_SummaryXml.OperationType == "ShareConstruction")
            {
                // The content check again tries without a password first. If that fails and a
                // password was entered, it tries again with the password, and the second result
                // replaces the first.
                returnCode = ExecuteContentConfirm(fileName, encoding, _SummaryXml.OperationType, "");
                if (returnCode != 0)
                {
                    if (!string.Empty.Equals(password))
                    { 
                        returnCode = ExecuteContentConfirm(fileName, encoding, _SummaryXml.OperationType, password);
                    }
                }
            }
            else
            {
                // Every type other than ShareConstruction takes the company file path, including
                // types that LoadData2 rejects afterwards.
                returnCode = ExecuteReadCsvFile(fileName, encoding, _SummaryXml.OperationType, "");
                if (returnCode != 0)
                {
                    if (!string.Empty.Equals(password))
                    {
                        returnCode = ExecuteReadCsvFile(fileName, encoding, _SummaryXml.OperationType, password);
                    }
                }
            }

            // Set even when the content check failed, as long as the summary was read.
            OperationType = _SummaryXml.OperationType;

            return returnCode;
        }
        #endregion
        #region サマリー情報/画面取得処理

        /// <summary>
        /// サマリー情報取得
        /// </summary>
        private SummaryXmlForExport GetSummary(string fileName = "")
        {
            // Used by ImportData. Reads the summary.xml left in the work folder by the last check,
            // with no error flag, and refills the five display values in Map.
            CurrentCondition.GetInstance();
			SummaryXmlForExport summaryXmlInstance = SummaryXmlForExportOperation.ReadXmlFile(
				Path.Combine(_envTempFolderPathKnAppAndSubFolder, "summary.xml"));

            // Map保存
            string stType = (summaryXmlInstance.OperationType == "ShareConstruction" ? stConstructionExportZipFileNameTop.Replace("_","") : stWorkingHistoryExportZipFileNameTop.Replace("_",""));

            //ファイル名称
            this.Map.Put("INFORMATION_01_VALUE", stType);
            //ファイルバージョン
            this.Map.Put("INFORMATION_02_VALUE", summaryXmlInstance.Version);
            //報告者アプリ区分
            this.Map.Put("INFORMATION_03_VALUE", summaryXmlInstance.Information02Value);
            //作成日時
            string strCreateDate = Util.FormatDateTimeStringChangerLong(summaryXmlInstance.CreateDate, true);
            // The raw summary date is reformatted by Util.FormatDateTimeStringChangerLong before
            // display.
            this.Map.Put("INFORMATION_04_VALUE", strCreateDate);

            //ファイルサイズ
            if (String.IsNullOrEmpty(fileName))
            {
                // ImportData passes an empty name, so the size shown after the check is blanked on
                // import.
                this.Map.Put("INFORMATION_05_VALUE", "");

            }
            else
            {
                // Integer division truncates to whole kilobytes. For example, 1,234,567 bytes
                // gives 1205, shown as "1,205（キロバイト）" with the current culture's group separator;
                // files under 1,024 bytes show 0.
                long size = new FileInfo(fileName).Length / 1024;
                string strFileSizeKb = size.ToString("#,0") + "（キロバイト）";
                this.Map.Put("INFORMATION_05_VALUE", strFileSizeKb);
            }
            return summaryXmlInstance;
        }
        /// <summary>
        /// Fills the same display values as GetSummary, but reads with ReadXmlFile2 and returns
        /// null when it flags an error. LoadZipData turns that null into ErrorFileContentIllegal.
        /// </summary>
        private SummaryXmlForExport GetSummaryForLoad(string fileName)
        {
            bool errorFlag;
            SummaryXmlForExport summaryXmlInstance = SummaryXmlForExportOperation.ReadXmlFile2(Path.Combine(_envTempFolderPathKnAppAndSubFolder, "summary.xml"),out errorFlag);
            if (errorFlag) {
                // A null return leaves the five Map values untouched.
                return null;
            }

            // Map保存
            string stType = (summaryXmlInstance.OperationType == "ShareConstruction" ? stConstructionExportZipFileNameTop.Replace("_", "") : stWorkingHistoryExportZipFileNameTop.Replace("_", ""));

            //ファイル名称
            this.Map.Put("INFORMATION_01_VALUE", stType);
            //ファイルバージョン
            this.Map.Put("INFORMATION_02_VALUE", summaryXmlInstance.Version);
            //報告者アプリ区分
            this.Map.Put("INFORMATION_03_VALUE", summaryXmlInstance.Information02Value);
            //作成日時
            string strCreateDate = Util.FormatDateTimeStringChangerLong(summaryXmlInstance.CreateDate, true);
            this.Map.Put("INFORMATION_04_VALUE", strCreateDate);

            //ファイルサイズ
            if (String.IsNullOrEmpty(fileName))
            {
                this.Map.Put("INFORMATION_05_VALUE", "");

            }
            else
            {
                // The size shown is that of the chosen zip, not of the extracted files.
                long size = new FileInfo(fileName).Length / 1024;
                string strFileSizeKb = size.ToString("#,0") + "（キロバイト）";
                this.Map.Put("INFORMATION_05_VALUE", strFileSizeKb);
            }
            return summaryXmlInstance;
        }
        #endregion

        //Zip中身確認
        public int ExecuteContentConfirm(string fileName, string stCharCode, string oprerationCode, string  password)
        {
            //エラー発生時の戻り値
            Int32 iRet = 0;

            // A copy of the zip is extracted into the emptied work folder and the expected files
            // are checked. The copy is then deleted, the tamper check runs, and the three CSV
            // files are read. iRet stays 0, so iRet < x means only positive codes count as
            // failures; a negative code passes.
            try
            {
                //指定したファイルが存在する場合
                if (File.Exists(fileName))
                {
                    //作業フォルダを空にする
                    if (_model.ClearWorkSpaceKnApp(_envTempFolderPathKnAppAndSubFolder))
                    {
                        //ファイルを作業フォルダにコピーする
                        string stWorkFile = Path.GetFileName(fileName);

                        // The copy overwrites any file of that name, so the chosen file itself is
                        // never extracted in place.
                        File.Copy(fileName, Path.Combine(_envTempFolderPathKnAppAndSubFolder, stWorkFile), true);

                        //Zip解凍用クラスを使用してファイルを展開する
                        int iRetExtract = _objZipFileArchiver.ExecuteExtrace(
                            Path.Combine(_envTempFolderPathKnAppAndSubFolder, stWorkFile),
                            _envTempFolderPathKnAppAndSubFolder,
                            password,
                            stCharCode);
                        // A positive extract code is returned as is.
                        if (iRet < iRetExtract)
                        {
                            return iRetExtract;
                        }

                        //展開したファイルが揃っているか
                        if (!ExistsCsvFile(oprerationCode))
                        {
                            // Extraction succeeded, but a required CSV, summary or check file is
                            // missing.
                            return iErrorExistsCsvFile;
                        }

                        //作業フォルダにコピーしたファイルを削除
                        File.SetAttributes(Path.Combine(_envTempFolderPathKnAppAndSubFolder, stWorkFile), FileAttributes.Normal);
                        // Resetting the attribute lets a read-only copy be deleted, so only the
                        // extracted files remain for the checks below.
                        File.Delete(Path.Combine(_envTempFolderPathKnAppAndSubFolder, stWorkFile));

                        //改竄防止による改竄チェック  (Summaryファイルとcheck.dat)
                        int iRetTamper = _objTamperProof.ExamineTamper(stSummaryFileName, stCharCode, password);
                        // The tamper check uses the same password as the extraction. A positive
                        // result stops before any CSV is read.
                        if (iRet < iRetTamper)
                        {
                            return iRetTamper;
                        }

                        //工事情報ファイル
                        int iRetConstruction = GetConstructionData();
                        // The three reads fill _objConstractorInfo, _objConstructionTree and
                        // _objBranchBusinessInfo for ImportData, in this order, stopping at the
                        // first positive code.
                        if (iRet < iRetConstruction)
                        {
                            return iRetConstruction;
                        }

                        //工事別施工体系ファイル
                        int iRetConstructionTree = GetConstructionTreeData();
                        if (iRet < iRetConstructionTree)
                        {
                            return iRetConstructionTree;
                        }

                        //支店事業情報ファイル
                        int iRetBranchBusiness = GetBranchBusinessData();
                        if (iRet < iRetBranchBusiness)
                        {
                            NLogger.Info("GetBranchBusinessData() iRetBranchBusiness:" + iRetBranchBusiness);
                            return iRetBranchBusiness;
                        }
                    }
                    else
                    {
                        // ClearWorkSpaceKnApp returned false, so nothing was extracted.
                        iRet = iErrorFalseClearWorkSpace; //一時作業フォルダ内の削除処理にてエラー発生
                        return iRet;
                    }
                }
                else
                {
                    //指定したファイルが存在しない場合
                    iRet = iErrorExistsTargetFile;
                    return iRet;
                }
            }
            catch (System.Exception)
            {
                // Any exception from copying, extracting or reading becomes 9007, and the original
                // error is not kept.
                iRet = iErrorContentConfirm;
                return iRet;
            }

            // Reached only after all reads succeed, so it returns 0.
            return iRet;
        }

        //工事情報ファイル
        private int GetConstructionData()
        {
            // Returns a positive reader code unchanged, and 7008 when the file has no rows. The
            // list stays in _objConstractorInfo either way.
            int iRet = 0;

            int code = _objManipulateCsv.GetCsvData<ConstructionInfoCsv, ConstructionInfoMapper>(stConstractFileName, out _objConstractorInfo, false);
            if (iRet < code)
            {
                return code;
            }

            //工事情報ファイルが取得出来ない時はエラー
            if (_objConstractorInfo.Count() == 0)
            {
                iRet = iErrorNothingData;
                return iRet;
            }

            //対象データが無い時はエラー
            if (_objConstractorInfo.OrderBy(comp => comp.kyosai_keiyaku_code).Count() == 0)
            {
                iRet = ErrorNothingTargetData;
                return iRet;
            }

            return iRet;
        }

        //工事別施工体系ファイル
        private int GetConstructionTreeData() 
        {
            // Same rule for the tree file: a positive reader code is passed on, and an empty list
            // gives 7008.
            int iRet = 0;

            int code = _objManipulateCsv.GetCsvData<ConstructionTreeCsv, ConstructionTreeMapper>(stConstractTree, out _objConstructionTree, false);
            if (iRet < code)
            {
                return code;
            }
            //工事別施工体系ファイルが取得出来ない時はエラー
            if (_objConstructionTree.Count() == 0)
            {
                iRet = iErrorNothingData;
                return iRet;
            }
            return iRet;
        }

        /// <summary>
        /// Same rule for 支店事業情報.csv, with both failures logged at info level. Both content checks
        /// use it.
        /// </summary>
        private int GetBranchBusinessData()
        {
            int iRet = 0;

            int code = _objManipulateCsv.GetCsvData<BranchBusinessInfoCsv, BranchBusinessMapper>(stBranchBussiness, out _objBranchBusinessInfo, false);
            if (iRet < code)
            {
                NLogger.Info("iRtBranchBusiness:" + code);
                return code;
            }
            //支店事業情報ファイルが取得出来ない時はエラー
            if (_objBranchBusinessInfo.Count() == 0)
            {
                NLogger.Info("_objBranchBusinessInfo:0");
                iRet = iErrorNothingData;
                return iRet;
            }
            return iRet;
        }



        //Zip実行(CSVファイル読込)
        private int ExecuteReadCsvFile(string fileName, string stCharCode, string operationCode, string password)
        {
            //エラー発生時の戻り値
            Int32 iRet = 0;

            // Company-file variant of ExecuteContentConfirm. It runs the same extraction, file and
            // tamper steps, then reads the company CSV and the branch business CSV instead of the
            // construction files.
            try
            {
                //指定したファイルが存在する場合
                if (File.Exists(fileName))
                {
                    //作業フォルダを空にする
                    if (_model.ClearWorkSpaceKnApp(_envTempFolderPathKnAppAndSubFolder))
                    {
                        //ファイルを作業フォルダにコピーする
                        string stWorkFile = Path.GetFileName(fileName);

                        // Overwrites any earlier copy in the work folder.
                        File.Copy(fileName, Path.Combine(_envTempFolderPathKnAppAndSubFolder, stWorkFile), true);

						//Zip解凍用クラスを使用してファイルを展開する
						int iRetExtract = _objZipFileArchiver.ExecuteExtrace(
                            Path.Combine(_envTempFolderPathKnAppAndSubFolder, stWorkFile), 
                            _envTempFolderPathKnAppAndSubFolder, 
                            password, 
                            stCharCode);
                        // Positive extract codes are returned as is.
                        if (iRet < iRetExtract)
                        {
                            return iRetExtract;
                        }

                        //展開したファイルが揃っているか
                        if (!ExistsCsvFile(operationCode))
                        {
                            // ExistsCsvFile receives the summary's operation type, so a history
                            // file needs the company CSV, summary and check files.
                            return iErrorExistsCsvFile;
                        }

                        //作業フォルダにコピーしたファイルを削除
                        File.SetAttributes(Path.Combine(_envTempFolderPathKnAppAndSubFolder, stWorkFile), FileAttributes.Normal);
                        // The copied archive is deleted, after clearing read-only, before the
                        // tamper check.
                        File.Delete(Path.Combine(_envTempFolderPathKnAppAndSubFolder, stWorkFile));

                        //改竄防止による改竄チェック　　(Summaryファイルとcheck.dat)
                        int iRetTamper = _objTamperProof.ExamineTamper(stSummaryFileName, stCharCode, password);
                        // A positive tamper result stops before the company data is read.
                        if (iRet < iRetTamper)
                        {
                            return iRetTamper;
                        }

                        //会社情報ファイル
						int iRetCompany = _objManipulateCsv.GetCsvData<CompanyInfoCsv, CompanyInfoMapper>(stCompanyFileName, out _objCompanyInfo, false);
                        // Unlike the construction reads, a positive reader code here is replaced
                        // by 7008 rather than passed on.
                        if (iRet < iRetCompany)
                        {
                            //会社情報ファイルが取得出来ない時はエラー
                            return iErrorNothingData;
                        }

                        // An empty company file gives ErrorNothingTargetData, which LoadData2 then
                        // shows as ErrorFileContentIllegal.
                        if (_objCompanyInfo.Count() == 0)
                        {
                            iRet = ErrorNothingTargetData;
                            return iRet;
                        }

                        //支店事業情報ファイル
                        int iRetBranchBusiness = GetBranchBusinessData();

                        // The branch business file is required here too; its codes pass through
                        // GetBranchBusinessData.
                        if (iRet < iRetBranchBusiness)
                        {
                            NLogger.Info("GetBranchBusinessData() iRetBranchBusiness:" + iRetBranchBusiness);
                            return iRetBranchBusiness;
                        }
                    }
                    else
                    {
                        // The work folder could not be cleared.
                        iRet = iErrorFalseClearWorkSpace; //一時作業フォルダ内の削除処理にてエラー発生
                        return iRet;
                    }
                }
                else
                {
                    // File.Exists was false for the chosen path.
                    iRet = iErrorExistsTargetFile; //指定したファイルが存在しない場合
                    return iRet;
                }

            }
            catch (System.Exception)
            {
                // Any exception maps to 9007.
                iRet = iErrorContentConfirm;
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// 展開したファイルが処理区分に応じて揃っているか
        /// </summary>
        private bool ExistsCsvFile(string operetionCode)
        {
            // ShareConstruction needs 工事情報.csv, 工事別施工体系情報.csv, SummaryFile.csv and CheckFile.dat.
            // Every other type needs 会社情報.csv, SummaryFile.csv and CheckFile.dat. The branch
            // business CSV is not tested here, and any exception yields false.
            bool exists = false;

            try
            {
                if (operetionCode == "ShareConstruction")
                {
                    // 工事情報、工事別施工体系、サマリー、チェックファイル
                    if (File.Exists(Path.Combine(_envTempFolderPathKnAppAndSubFolder, stConstractFileName))
                        && File.Exists(Path.Combine(_envTempFolderPathKnAppAndSubFolder, stConstractTree))
                        && File.Exists(Path.Combine(_envTempFolderPathKnAppAndSubFolder, stSummaryFileName))
                        && File.Exists(Path.Combine(_envTempFolderPathKnAppAndSubFolder, stCheckFileName)))
                    {
                        exists = true;
                    }
                }
                else
                {
                    // 会社情報、サマリー、チェックファイル
                    if (File.Exists(Path.Combine(_envTempFolderPathKnAppAndSubFolder, stCompanyFileName))
                        && File.Exists(Path.Combine(_envTempFolderPathKnAppAndSubFolder, stSummaryFileName))
                        && File.Exists(Path.Combine(_envTempFolderPathKnAppAndSubFolder, stCheckFileName)))
                    {
                        exists = true;
                    }
                }
            }
            catch (System.Exception)
            {
            }

            return exists;
        }

        #region 指定フォルダが書き込み可能かどうかのチェック
        /// <summary>
        /// 指定フォルダが書き込み可能かどうかのチェック
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool HasWritePermissionOnDir(string path)
        {
            // Unlike HasWritePermission, this raises no event; OutputFile reports the failure
            // through its own code.
            return CanWriteFile(path);
        }

        #endregion

        #region ImportDataスレッド

        /// <summary>
        /// ImportData:データインポートスレッド
        /// </summary>
        private void ImportData()
        {
            // Start time for the one-second pad before the result event.
            DateTime start = DateTime.Now;//開始時間

            Int32 rc = 0;	// 実行結果
            String txtPath = "";
            // Results of a previous import are reset so the view reads only this run's outcome.
            ConstcutrionList = new List<string>();
            ImportConstruction = false;
            ApplicationConstructionCodeExists = false;

            try
            {
                // An empty file name sets rc to the warning and stops processing. The rc value
                // decides which event is raised at the end.
                txtPath = this.Map.Get("FILE_NAME");

                // 引数存在チェック
                if ("" == txtPath)
                {
                    // An empty name stops before any session change, which is why the finally
                    // block skips restoring the session for this code.
                    rc = WarnFileNotFound;
                    return;
                }

                // Progress is shown only once a file name is present.
                EventDelegation(EventShowProgressBarOnImportData);

                CurrentCondition.CurrentDbControl.OpenDb("");

                // サマリー情報取得・Map保存
                _SummaryXml = GetSummary(String.Empty);
                // The summary comes from the work folder the check filled, not from the zip again,
                // so the import relies on the check that ran last.
                OperationType = _SummaryXml.OperationType; 

                // 本処理
                if (_SummaryXml.OperationType == "ShareConstruction")
                {
                    // The loop repoints the session at each imported construction; the finally
                    // block restores this snapshot with LoadInstance.
                    CurrentCondition.SaveInstance();
                    // 対象工事は可変なので、取り込んだ工事数分繰り返し行う
                    List<string> constructionCodeList = new List<string>{
                            _SummaryXml.ConstructionCode1, _SummaryXml.ConstructionCode2, _SummaryXml.ConstructionCode3, _SummaryXml.ConstructionCode4, _SummaryXml.ConstructionCode5
                    };
                    // Takes up to five codes from the summary and skips empty ones. Each
                    // construction is imported in its own transaction.
                    foreach (String constructionCode in constructionCodeList)
                    {
                        if (!String.IsNullOrEmpty(constructionCode))
                        {
                            //取込処理　用　工事DB　変更

                            SqliteController.DbControl dbControl = CurrentCondition.CurrentDbControl;

                            // 応用工事コードの重複がある工事は取り込まない
                            if (CheckApplicationConstructionCodeInConstructionImport(dbControl, constructionCode))
                            {
                                // A construction whose code collides with an application
                                // construction code is skipped, not failed. If nothing else is
                                // imported, the finally block raises
                                // ErrorExistsApplicationConstructionCode instead of success.
                                ApplicationConstructionCodeExists = true;
                                continue;
                            }

                            // False means the summary's keys are empty or the construction has no
                            // row in the current database. The session is then built from the
                            // summary, and a new construction database is created.
                            if (!ChangeDbAttachAndWriteSettingXml(ref dbControl, _SummaryXml, constructionCode))//データベース　変更する
                            {
                                // Read before SetConstructionAllInformation changes the session,
                                // so CreateConstructionDbFile receives both the values as they
                                // were and the target values.
                                string targetKyosaiKeiyakuCode = _SummaryXml.PrimaryKyosaiKeiyakuCode;
                                string targetBranchCode = _SummaryXml.PrimaryBranchCode;
                                // ワーク
                                string currentKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;   // 現行企業コード
                                string currentBranchCode = CurrentCondition.ReportingCompanyBranchCode;   			  // 現行事業所コード

                                // Session fields come from the summary; fields with no column are
                                // passed as empty strings.
                                CurrentCondition.SetConstructionAllInformation(
                                    _SummaryXml.PrimaryKyosaiKeiyakuCode, 
                                    _SummaryXml.PrimaryBranchCode, 
                                    constructionCode,                                   // 取り込む工事情報の値を使用
                                    _SummaryXml.PrimaryKyosaiKeiyakuName,
                                    "",                                                 // テーブルに存在しないため消去
                                    _SummaryXml.ConstructionName, 
                                    "",     // 「工事名称カナ」は、テーブルに存在しないため消去
                                    _SummaryXml.ConstructionStartingDate, 
                                    _SummaryXml.ConstructionCompletionDate,
                                    _SummaryXml.CutoffDay, 
                                    _SummaryXml.ReportType, 
                                    _SummaryXml.FirstKyosaiKeiyakuCode,
                                    _SummaryXml.FirstBranchCode,
                                    "", 
                                    "", 
                                    "", 
                                    "", 
                                    "", 
                                    "", 
                                    "",
                                    "",
                                    "",
                                    "",
                                    "",
                                    ""
                                );

                                // 工事DBが存在しない場合、工事情報DBを作成し、テーブル等を作成する
                                if (!CreateConstructionDbFile(currentKyosaiKeiyakuCode, currentBranchCode, targetKyosaiKeiyakuCode, targetBranchCode, constructionCode))
                                {
                                    // Raised as an exception so the shared catch rolls back and
                                    // reports ErrorImportFile.
                                    string stErrorMessage = "工事情報DBを作成できませんでした。";
                                    NLogger.Error(stErrorMessage);
                                    throw new Exception(stErrorMessage);
                                }
							    // Persists the new attach target before the connection is reopened
							    // below.
							    ChangeAttachFileAndSaveToXml();
                            }

                            // Opened per construction because the attach step above closes the
                            // connection.
                            CurrentCondition.CurrentDbControl.OpenDb("");

                            // Each construction commits separately, so constructions imported
                            // before a failing one stay in the database.
                            CurrentCondition.CurrentDbControl.BeginTransaction();

                            List<String> lstConstructionCode;
                            // The lists read during the check are passed whole, together with the
                            // construction code. The out list replaces ConstcutrionList, so after
                            // the loop it holds only the last imported construction's result.
                            this._model.InsertConstructionInfo(CurrentCondition.CurrentDbControl, constructionCode, _objConstractorInfo, _objConstructionTree, _objBranchBusinessInfo, CurrentCondition.UserName, out lstConstructionCode);

                            // 次に進む
                            ConstcutrionList = lstConstructionCode;
                            CurrentCondition.CurrentDbControl.CommitTransaction();
                            // Set once any construction commits; the finally block reads it
                            // together with ApplicationConstructionCodeExists.
                            ImportConstruction = true;
                        }
                    }
                }
                else
                {
                    // 会社ファイル管理XMLから会社Fileリストを取得（ファイルは複数存在）
                    List<CompanyFileInfomation> lstCompanyFile = CompanyFileXmlForExportOperation.ReadXmlFile(
                    Path.Combine(_envTempFolderPathKnAppAndSubFolder, "会社ファイル管理.xml")).companyFiles;

                    // Company info and both file lists go into one transaction. The file copies
                    // that follow run after the commit.
                    CurrentCondition.CurrentDbControl.BeginTransaction();

                    // Writes the company rows read during the check under the current user.
                    this._model.InsertCompanyInfo(CurrentCondition.CurrentDbControl, _objCompanyInfo, CurrentCondition.UserName); 

                    // 会社ファイル一時テーブルに格納
                    this._model.InsertCompanyFileTemp(CurrentCondition.CurrentDbControl, lstCompanyFile);

                    // 工事ファイル管理XML
                    List<ConstructionFileInfomation> lstConstructionFile = ConstructionFileXmlForExportOperation.ReadXmlFile(Path.Combine(_envTempFolderPathKnAppAndSubFolder, "工事ファイル管理.xml")).constructionFiles;

                    // 工事ファイル一時テーブルに格納
                    this._model.InsertConstructionFileTemp(CurrentCondition.CurrentDbControl, lstConstructionFile, _SummaryXml);

                    // From here on, a failure no longer undoes the inserted company and file rows,
                    // because CompanyFileCopy and ConstructionFileCopy run after the commit.
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                    
                    // 会社情報のファイルコピー
                    CompanyFileCopy(lstCompanyFile);
                    // 工事情報のファイルコピー
                    ConstructionFileCopy();

                    // 代表・設定フラグのチェック
                    RepresentativeLink = CheckForRepresentativeLink();
                }
            }
            catch (SQLiteException e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // Rolls back whatever transaction is open. On the construction path that is only
                // the current construction.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                rc = ErrorImportFile;
            }
            catch (System.Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                CurrentCondition.CurrentDbControl.RollbackTransaction();
                rc = ErrorImportFile;
            }
            finally
            {
                // Closes before restoring, since the session may still point at an imported
                // construction's database.
                CurrentCondition.CurrentDbControl.CloseDb("");

                // 工事情報D/Bに変更したので、セッションとattach先を戻す
                if (rc != WarnFileNotFound && _SummaryXml.OperationType == "ShareConstruction")
                {
                    // Skipped for the empty-file case, where the session was not changed.
                    // Otherwise the session is restored for every construction import, including
                    // failed ones.
                    CurrentCondition.LoadInstance();
                    ChangeAttachFileAndSaveToXml();
                }

                // Same one-second pad as the other worker threads.
                const int intWaitMillisec = 1000;
                DateTime now = DateTime.Now;
                TimeSpan span = now.Subtract(start);
                int wait = intWaitMillisec - (int)span.TotalMilliseconds;
                if (0 < wait)
                    Thread.Sleep(wait);

                // 工事取込：応用工事コード重複の場合の特殊処理
                if (rc == 0 &&
                    _SummaryXml.OperationType == "ShareConstruction")
                {
                    // 取込処理がない場合、正常終了させない
                    if ( ImportConstruction == false && ApplicationConstructionCodeExists )
                    {
                        // Nothing was imported and at least one construction was skipped for a
                        // duplicate code; rc is still 0.
                        EventDelegation(ErrorExistsApplicationConstructionCode);
                    }
                    else
                    {
                        // Success, including the case where some constructions were skipped but
                        // others were imported.
                        EventDelegation(EventImportFileDone);
                    }
                }
                else if (rc == 0)
                {
                    // The working history import succeeded.
                    EventDelegation(EventImportFileDone);
                }
                else if (rc == ErrorNotExistsBranchBusinessCode)
                {
                    EventDelegation(ErrorNotExistsBranchBusinessCode);
                }
                else
                {
                    // Every other failure, including WarnFileNotFound, is raised as
                    // ErrorImportFile with its code as text.
                    EventDelegation(ErrorImportFile, rc.ToString());
                }
            }

            // インポート履歴　登録する
            if(rc != 0){
                // History is written only when rc is 0, which includes the case reported as
                // ErrorExistsApplicationConstructionCode.
                return;
            }

            IoFileHistoryFormViewModel history = new IoFileHistoryFormViewModel();
            string shareattribute = "";
            switch (_SummaryXml.OperationType)
            {
                case "ShareConstruction":
                    {
                        // One two-character attribute per type; any other type leaves it empty.
                        shareattribute = "41"; // １桁目：４　２桁目：１
                        break;
                    }
                case "ShareHistory":
                    {
                        shareattribute = "42"; // １桁目：４　２桁目：２
                        break;
                    }
            }
			// Records the imported zip path together with the summary it carried.
			history.ImportFileHistory(shareattribute, new[]{txtPath}, _SummaryXml);
        }

        #endregion

        /// <summary>
        /// ファイル 取込みセッション及びDBの取得処理
        /// </summary>
        /// <param name="constructionCode">工事コード</param>
        /// <returns></returns>
        private bool ChangeDbAttachAndWriteSettingXml(ref SqliteController.DbControl dbControl, SummaryXmlForExport xml, String constructionCode)
        {
            // Tests the summary's own ConstructionCode rather than the constructionCode argument,
            // plus both primary codes. Any empty one gives false.
            if ( xml.ConstructionCode == "" || xml.PrimaryKyosaiKeiyakuCode == "" || xml.PrimaryBranchCode == "")
	        {
                return false;
            }

            HashMap map = new HashMap();
            map.Put("kyosai_keiyaku_code", xml.PrimaryKyosaiKeiyakuCode);
            map.Put("branch_code", xml.PrimaryBranchCode);
            map.Put("construction_code", constructionCode);
            // Looked up in the database currently attached; no row returns false, and the caller
            // takes the creation path.
            DataTable dt = this._model.GetConstructionDataOne(dbControl, map);
            if (dt.Rows.Count < 1)
            {
                return false;
            }

            DataRow row = dt.Rows[0];

            // Read before the session is overwritten, using the same primary codes and
            // construction code.
            string applicationConstructionCode = GetSelectedApplicationConstructionCode(xml.PrimaryKyosaiKeiyakuCode, xml.PrimaryBranchCode, constructionCode, false);
            
            // Names, dates and statuses come from the existing row, with DBNull turned into empty
            // strings. The first-company codes come from the summary.
            CurrentCondition.SetConstructionAllInformation(
                    xml.PrimaryKyosaiKeiyakuCode,
                    xml.PrimaryBranchCode,
                    constructionCode, // 取り込む工事情報の値を使用
                    Util.DbNullToStringEmpty(row["kyosai_keiyaku_name"]),
                    Util.DbNullToStringEmpty(row["company_name_alias"]),
                    Util.DbNullToStringEmpty(row["construction_name"]),
                    Util.DbNullToStringEmpty(row["construction_name_alias"]),
                    Util.DbNullToStringEmpty(row["construction_starting_date"]),
                    Util.DbNullToStringEmpty(row["construction_completion_date"]),
                    Util.DbNullToStringEmpty(row["cutoff_date"]),
                    Util.DbNullToStringEmpty(row["report_type"]),
                    xml.FirstKyosaiKeiyakuCode,
                    xml.FirstBranchCode,
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    Util.DbNullToStringEmpty(row["electronic_application_status"]), 
                    GetSelectedConstructionIcon(xml.PrimaryKyosaiKeiyakuCode, xml.PrimaryBranchCode, constructionCode, false),
                    applicationConstructionCode,
                    "", "", ""
                    );

            // The passed control is closed and the attach target rewritten. The new
            // CurrentDbControl is then opened and handed back through ref.
            dbControl.CloseDb("");
            ChangeAttachFileAndSaveToXml();
            
            dbControl = CurrentCondition.CurrentDbControl;
            dbControl.OpenDb("");
            return true;
        }

        /// <summary>
        /// 会社情報のファイルコピー
        /// </summary>
        private void CompanyFileCopy(List<CompanyFileInfomation> list)
        {
            // The registered company file of the first listed company decides where backups go. An
            // empty list throws here.
            HashMap param = new HashMap();
            param.Put("kyosai_keiyaku_code", list[0].KyosaiKeiyakuCode);
            param.Put("branch_code", list[0].BranchCode);
            DataTable dt = this._model.SearchCompanyFile(CurrentCondition.CurrentDbControl, param);
            // 一時テーブルを作る
            this._model.CreateTemporaryTable(CurrentCondition.CurrentDbControl);

            // The counters and the skipped list are reset once per import, not once per file.
            InsertConstructionCount = 0;
            ChangeBranchBusinessCodeCount = 0;
            _applicationConstructionCodeIsRegistered = new List<HashMap>() ;

            // For each file, the company file at its registered path is swapped for the imported
            // one just long enough for InsertTemporaryTable to load it. The original is then put
            // back. The connection is closed around each swap because files are being copied.
            foreach (CompanyFileInfomation file in list)
            {
                // 空にする
                this._model.InitializeTemporaryTable(CurrentCondition.CurrentDbControl);
                // ファイル操作のため、一旦DBを閉じる
                CurrentCondition.CurrentDbControl.CloseDb("");
                // 展開先の作業フォルダ
                String extractFileNamePath = _envTempFolderPathKnAppAndSubFolder;
                String relativePath = System.IO.Path.Combine("appdata", "companies");
                // 取込前の会社ファイルをバックアップする
                string backupTargetFileFolder = System.IO.Path.Combine(CurrentCondition.ServerTopDirectory, relativePath, dt.Rows[0]["FOLDER_NAME"].ToString());
                // The backup sits next to the registered file, named with a short time-stamp
                // prefix.
                string backupTargetFileNamePath = System.IO.Path.Combine(backupTargetFileFolder, dt.Rows[0]["FILE_NAME"].ToString());
                String backupFileName = ApplicationCommon.GetNowYmdhmsShort() + "_" + dt.Rows[0]["FILE_NAME"].ToString();
                string backupBeforePath = System.IO.Path.Combine(backupTargetFileFolder, backupFileName);
                // Overwrites any earlier backup of the same name. The next copy brings in the
                // imported file through CombineWithinFolder, which refuses package folder or file
                // names that resolve outside the unpacked companies folder.
                File.Copy(backupTargetFileNamePath, backupBeforePath, true);
                //会社情報を会社ファイル置き場へ入れる
                File.Copy(CombineWithinFolder(System.IO.Path.Combine(extractFileNamePath, relativePath), file.FolderName, file.FileName), backupTargetFileNamePath, true);
                CurrentCondition.CurrentDbControl.OpenDb("");
                // 一時テーブルに格納
                this._model.InsertTemporaryTable(CurrentCondition.CurrentDbControl);
                CurrentCondition.CurrentDbControl.CloseDb("");
                // 復元
                File.Copy(backupBeforePath, backupTargetFileNamePath, true);
                // The backup is deleted only after the original is copied back. An exception in
                // between leaves the imported file at the registered path and the backup on disk.
                Util.DeleteFile(backupBeforePath);
                CurrentCondition.CurrentDbControl.OpenDb("");
                // Runs for every file, always with the first file's company code.
                BranchBusinessCopy(list[0].KyosaiKeiyakuCode);
                // ＴＭＰ工事
                foreach (DataRow row in this._model.SelectTmpTmConstruction(CurrentCondition.CurrentDbControl).Rows)
                {
                    String multiple_construction_aggregation_status = row["multiple_construction_aggregation_status"].ToString();
                    // Only rows with aggregation status "0" are merged; representative or
                    // being-set constructions are left as they are.
                    if ("0" != multiple_construction_aggregation_status)
                    {
                        continue;
                    }
                    // A duplicate application code skips the row and records its keys, so
                    // ConstructionFileCopy skips its files too.
                    if(CheckApplicationConstructionCodeInWorkingHistoryImport(row))
                    {
                        ApplicationConstructionCodeExists = true;

                        // 取り込まなかった工事として保持
                        HashMap item = new HashMap();
                        item.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"]);
                        item.Put("branch_code", row["branch_code"]);
                        item.Put("construction_code", row["construction_code"]);
                        _applicationConstructionCodeIsRegistered.Add(item);
                        continue;
                    }

                    bool result;
                    // A true result adds to ChangeBranchBusinessCodeCount. Every merged row adds
                    // to InsertConstructionCount, whether it was updated or inserted.
                    this._model.UpdateOrInsertTmConstruction(CurrentCondition.CurrentDbControl, row, out result);
                    if (result)
                    {
                        ChangeBranchBusinessCodeCount++;
                    }
                    InsertConstructionCount++;
                }
                // ＴＭＰ作業員
                foreach (DataRow row in this._model.SelectTmpTmWorker(CurrentCondition.CurrentDbControl).Rows)
                {
                    // All worker rows are merged with no filter.
                    this._model.UpdateOrInsertTmWorker(CurrentCondition.CurrentDbControl, row);
                }
            }
            // 一時テーブルを削除する
            this._model.DropTemporaryTable(CurrentCondition.CurrentDbControl);
        }

        /// <summary>
        /// 工事情報のファイルコピー
        /// </summary>
        private void ConstructionFileCopy()
        {
            // リストの取得
            DataTable dataTable = this._model.SearchConstructionFileTemp(CurrentCondition.CurrentDbControl);
            // Walks the temporary construction file list. It skips constructions refused in
            // CompanyFileCopy and, among already registered files, representative or being-set
            // ones. The rest are copied from the unpacked folder into the constructions folder.
            UptakeNgCount = 0;

            // リストをループ
            foreach (DataRow row in dataTable.Rows)
            {
                // 取り込まなかった工事に該当があったらスルーする。
                bool skip = false;
                // This skip list was built by CompanyFileCopy earlier in the same import.
                foreach (var item in _applicationConstructionCodeIsRegistered)
                {
                    string kyosai_keiyaku_code = item.Get("kyosai_keiyaku_code");
                    string branch_code = item.Get("branch_code");
                    string construction_code = item.Get("construction_code");
                    if (kyosai_keiyaku_code.Equals(row["contractor_kyosai_keiyaku_code"]) &&
                        branch_code.Equals(row["contractor_branch_code"]) &&
                        construction_code.Equals(row["construction_code"]))
                    {
                        skip = true;
                        break;
                    }
                }
                if (!skip)
                {
                    // 工事ファイルの登録
                    HashMap param = new HashMap();
                    param.Put("ReporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"].ToString());
                    param.Put("ReporterBranchCode", row["reporter_branch_code"].ToString());
                    param.Put("contractor_kyosai_keiyaku_code", row["contractor_kyosai_keiyaku_code"].ToString());
                    param.Put("contractor_branch_code", row["contractor_branch_code"].ToString());
                    param.Put("construction_code", row["construction_code"].ToString());
                    // With no registered row, a new file entry is inserted, and the file goes to
                    // the path named in the package.
                    DataTable confileInfoDt = this._model.SearchConstructionFile(CurrentCondition.CurrentDbControl, param);

                    // 工事定義ファイルリストが存在しない場合は新規登録
                    if (confileInfoDt.Rows.Count < 1)
                    {
                        // 工事ファイルのインサート
                        this._model.InsertConstructionFileFromTemp(CurrentCondition.CurrentDbControl, param);
                    }
                    else
                    {
                        // 代表工事または設定中の工事の場合はスルー
                        HashMap map = new HashMap();
                        map.Put("kyosai_keiyaku_code", row["reporter_kyosai_keiyaku_code"].ToString());
                        map.Put("branch_code", row["reporter_branch_code"].ToString());
                        map.Put("construction_code", row["construction_code"].ToString());

                        DataTable beingSetDatatable = this._model.SearchRepresentativeConstructionAndBeingSetDataOne(CurrentCondition.CurrentDbControl, map);
                        // An existing construction that is representative or being set keeps its
                        // file; the skip is counted in UptakeNgCount and logged.
                        if (beingSetDatatable.Rows.Count != 0)
                        {
                            UptakeNgCount++;                             NLogger.Info(String.Format("取り込みNG KyosaiKeiyakuCode = {0}：BranchCode = {1}：ConstructionCode = {2}",
                                 map.Get("kyosai_keiyaku_code"), 
                                 map.Get("branch_code"), 
                                 map.Get("construction_code"))); 
                            continue;
                        }
                    }

                    // 展開先の作業フォルダ
                    String extractFileNamePath = _envTempFolderPathKnAppAndSubFolder;
                    String relativePath = System.IO.Path.Combine("appdata", "constructions");
                    // The source path is checked to stay inside the unpacked constructions folder.
                    String tmpFileNamePath = CombineWithinFolder(
                        System.IO.Path.Combine(extractFileNamePath, relativePath),
                        row["FOLDER_NAME"].ToString(), 
                        row["FILE_NAME"].ToString());

                    //更新する工事情報ファイルを保存するフルパス
                    String targetFileNamePath = string.Empty;
                    // New entries use the package's folder and file names under
                    // ServerTopDirectory, checked the same way, and the folder is created when
                    // needed. Existing entries overwrite the file at their registered path.
                    if (confileInfoDt.Rows.Count < 1)
                    {
                        targetFileNamePath = CombineWithinFolder(
                            System.IO.Path.Combine(CurrentCondition.ServerTopDirectory, relativePath),
                            row["FOLDER_NAME"].ToString(),
                            row["FILE_NAME"].ToString());
                        string directoryPath = System.IO.Path.GetDirectoryName(targetFileNamePath);
                        if (!System.IO.Directory.Exists(directoryPath))
                        {
                            System.IO.Directory.CreateDirectory(directoryPath);
                        }
                    }
                    else
                    {
                        targetFileNamePath = System.IO.Path.Combine(
                            CurrentCondition.ServerTopDirectory, 
                            relativePath, 
                            confileInfoDt.Rows[0]["FOLDER_NAME"].ToString(),
                            confileInfoDt.Rows[0]["FILE_NAME"].ToString());
                    }

                    //更新する工事情報ファイルを工事ファイル置き場に入れる
                    File.Copy(tmpFileNamePath, targetFileNamePath, true);                    
                }
            }
            
        }

        /// <summary>
        /// 工事情報のファイルに存在する支店事業情報が、支店事業テーブルに存在するか調べる
        /// </summary>
        /// <returns></returns>
        private bool CheckBranchBusinessCodeExistsForConstruction(string constructionCode)
        {
            // Every row for the given code must have its company and branch business pair in the
            // branch business table. The first miss returns false, and no rows returns true.
            bool ret = true;
            foreach (ConstructionInfoCsv file in _objConstractorInfo.Where(cons => cons.construction_code == constructionCode).OrderBy(comp => comp.kyosai_keiyaku_code))
            {
                HashMap param = new HashMap();
                param.Put("kyosai_keiyaku_code", file.kyosai_keiyaku_code);
                param.Put("branch_business_code", file.branch_business_code);

                // 指定企業コード＆指定事業所コードが取得出来なかった場合はリターン
                if (this._model.SearchBranchBusiness(CurrentCondition.CurrentDbControl, param).Rows.Count == 0)
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// 会社ファイル一時テーブルに格納されたFileが支店事業のテーブルに存在するか調べる
        /// 存在しないFileが格納された時点でfalseを返却する
        /// </summary>
        /// <returns></returns>
        private bool CheckBranchBusinessCodeExistsForWorkingHistory(List<CompanyFileInfomation> list)
        {
            // Loads each imported company file into the temporary table with the same backup, swap
            // and restore sequence as CompanyFileCopy. It then checks the branch business code of
            // every temporary construction row.
            bool ret = true;
            HashMap param = new HashMap();
            param.Put("kyosai_keiyaku_code", list[0].KyosaiKeiyakuCode);
            param.Put("branch_code", list[0].BranchCode);
            DataTable dt = this._model.SearchCompanyFile(CurrentCondition.CurrentDbControl, param);
            // 一時テーブルを破棄する
            this._model.DropTemporaryTable(CurrentCondition.CurrentDbControl);
            // 一時テーブルを生成する
            this._model.CreateTemporaryTable(CurrentCondition.CurrentDbControl);
            foreach (CompanyFileInfomation file in list)
            {
                // 空にする
                this._model.InitializeTemporaryTable(CurrentCondition.CurrentDbControl);
                // ファイル操作のため、一旦DBを閉じる
                CurrentCondition.CurrentDbControl.CloseDb("");
                // 会社ファイル置き場
                string relativePath = System.IO.Path.Combine("appdata", "companies");
                // 取込前の会社ファイルをバックアップする
                string backupTargetFileFolder = System.IO.Path.Combine(CurrentCondition.ServerTopDirectory, relativePath, dt.Rows[0]["FOLDER_NAME"].ToString());
                string backupTargetFileNamePath = System.IO.Path.Combine(backupTargetFileFolder, dt.Rows[0]["FILE_NAME"].ToString());
                String backupFileName = ApplicationCommon.GetNowYmdhmsShort() + "_" + dt.Rows[0]["FILE_NAME"].ToString();
                string backupBeforePath = System.IO.Path.Combine(backupTargetFileFolder, backupFileName);
                File.Copy(backupTargetFileNamePath, backupBeforePath, true);
                //会社情報を会社ファイル置き場へ入れる
                File.Copy(CombineWithinFolder(System.IO.Path.Combine(_envTempFolderPathKnAppAndSubFolder, relativePath), file.FolderName, file.FileName), backupTargetFileNamePath, true);
                CurrentCondition.CurrentDbControl.OpenDb("");
                // 一時テーブルに格納
                this._model.InsertTemporaryTable(CurrentCondition.CurrentDbControl);
                CurrentCondition.CurrentDbControl.CloseDb("");
                // 復元
                File.Copy(backupBeforePath, backupTargetFileNamePath, true);
                Util.DeleteFile(backupBeforePath);
                CurrentCondition.CurrentDbControl.OpenDb("");

                // ＴＭＰ工事
                foreach (DataRow row in this._model.SelectTmpTmConstruction(CurrentCondition.CurrentDbControl).Rows)
                {
                    HashMap map = new HashMap();
                    map.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"]);
                    map.Put("branch_business_code", row["branch_business_code"]);
                    // 指定企業コード＆指定事業所コードが取得出来なかった場合はリターン
                    if (this._model.SearchBranchBusiness(CurrentCondition.CurrentDbControl, map).Rows.Count == 0)
                    {
                        // The first missing pair stops the inner loop, and the check below stops
                        // the outer one.
                        ret = false;
                        break;
                    }
                }
                if(!ret)
                {
                    break;
                }
            }

            // 一時テーブルを削除する
            this._model.DropTemporaryTable(CurrentCondition.CurrentDbControl);

            // The temporary table is dropped on both outcomes before returning.
            return ret;
        }

        /// <summary>
        /// 工事の代表設定チェック
        /// </summary>
        private bool CheckForRepresentativeLink()
        {
            // Saves the session and lists the reporter's representative constructions. For each
            // one it attaches that construction's database and runs three queries; the first query
            // that returns any row makes the result true.
            bool check = false;
            try
            {
                CurrentCondition.SaveInstance();
                CurrentCondition.CurrentDbControl.OpenDb("");
                // 代表工事の検索
                HashMap param = new HashMap();
                param.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                param.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                DataTable dt = this._model.SearchRepresentativeConstruction(CurrentCondition.CurrentDbControl, param);
                // Closed before the loop because each iteration attaches a different database.
                CurrentCondition.CurrentDbControl.CloseDb("");

                // 代表工事をループする
                foreach (DataRow dr in dt.Rows)
                {
                    // 代表工事の情報を取得
                    CurrentCondition.SetConstructionMainInformation(CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode, Util.DbNullToStringEmpty(dr["construction_code"]),
                     "", "", "", "", "", "", "", "", "", "", "");
                    // Same attach sequence as CreateConstructionTreeList.
                    CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);
                    CurrentCondition.CurrentDbControl.OpenDb("");

                    // 就労実績に報告者のチェック
                    HashMap map = new HashMap();
                    map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                    map.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                    map.Put("construction_code", Util.DbNullToStringEmpty(dr["construction_code"]));

                    if (this._model.IsWorkingHistoryExists(CurrentCondition.CurrentDbControl, map).Rows.Count > 0)
                    {
                        check = true;
                        break;
                    }

                    // 工事・作業員に報告者のチェック
                    if (this._model.IsConstructionAndWorkerExists(CurrentCondition.CurrentDbControl, map).Rows.Count > 0)
                    {
                        check = true;
                        break;
                    }

                    // 「工事別施工体系情報」の下請のチェック
                    if (this._model.IsSubcontractorConstructionTreeExists(CurrentCondition.CurrentDbControl, map).Rows.Count > 0)
                    {
                        check = true;
                        break;
                    }
                    // Reached only when none of the three queries hit. On a hit, the break leaves
                    // closing to the finally block.
                    CurrentCondition.CurrentDbControl.CloseDb("");
                }
               
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
            }
            finally
            {
                // The session and attach target are restored whether or not an exception occurred,
                // since the loop left the session on a representative construction.
                CurrentCondition.CurrentDbControl.CloseDb("");

                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }

            // An exception returns whatever was found before it, normally false.
            return check;
        }

        /// <summary>
        /// 支店事業情報の登録
        /// </summary>
        private void BranchBusinessCopy(string kyousaikeiyakucode)
        {
            // Inserts the branch business rows read during the check, under the given company code
            // and the current user.
            this._model.InsertBranchBusinessInfo(CurrentCondition.CurrentDbControl, kyousaikeiyakucode, _objBranchBusinessInfo, CurrentCondition.UserName);
        }

        /// <summary>
        /// フォルダ名・ファイル名を結合し、結果が基準フォルダ内に収まることを確認する
        /// </summary>
        private static string CombineWithinFolder(string baseFolder, string folderName, string fileName)
        {
            // Example: base C:\w\companies with folder .. and file x resolves to C:\w\x. That path
            // does not start with C:\w\companies\, so an IOException is thrown.
            string combined = System.IO.Path.Combine(baseFolder, folderName, fileName);
            // The added separator keeps C:\w\companies2 from matching the base C:\w\companies. An
            // empty base means the current directory.
            string basePath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                + System.IO.Path.DirectorySeparatorChar;
            string fullPath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(combined) ? "." : combined);
            // The comparison is ordinal and case-insensitive. A rooted folder or file name makes
            // Path.Combine drop the base, and this test also catches that.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("指定されたパスがフォルダの外を指しています: " + combined);
            }
            return combined;
        }

        // 取込む工事情報ファイルの工事情報について、工事Cの重複（応用工事コード込み）が無いかチェックする
        private bool CheckApplicationConstructionCodeInConstructionImport(SqliteController.DbControl dbControl, string constructionCode)
        {
            // True when the code, or its application construction code, collides with existing
            // data.
            bool hasCode = false;
            try
            {
                // hasCode is reassigned for each matching row, so the value returned is the one
                // computed for the last row visited.
                foreach (ConstructionInfoCsv consInfo in _objConstractorInfo.Where(comp => comp.construction_code == constructionCode).OrderBy(comp => comp.kyosai_keiyaku_code))
                {
                    HashMap map = new HashMap();
                    map.Put("kyosai_keiyaku_code", consInfo.kyosai_keiyaku_code);
                    map.Put("branch_code", consInfo.branch_code);
                    map.Put("construction_code", consInfo.construction_code);
                    map.Put("application_construction_code", consInfo.application_construction_code);

                    // 重複条件検索を行ってヒットしたらエラー
                    hasCode = this._model.CheckConstructionCodeExistsInApplicationConstructionCode(dbControl, map);
                
                    // A row with no application code ends the loop after the first query only.
                    if (String.IsNullOrEmpty(consInfo.application_construction_code))
                    {
                        break;
                    }

                    if (!hasCode)
                    {
                        hasCode = this._model.CheckApplicationConstructionCode(dbControl, map);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Logged to the console and rethrown; ImportData's catch turns it into
                // ErrorImportFile.
                throw;
            }

            return hasCode;
        }

        // 取込む就労実績の工事について、工事Cの重複（応用工事コード込み）が無いかチェックする
        private bool CheckApplicationConstructionCodeInWorkingHistoryImport(DataRow row)
        {
            // Same two-step test, applied to one temporary construction row from CompanyFileCopy.
            bool hasCode = false;

            try
            {
                HashMap map = new HashMap();
                map.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"]);
                map.Put("branch_code", row["branch_code"]);
                map.Put("construction_code", row["construction_code"]);
                map.Put("application_construction_code", row["application_construction_code"]);

                // 重複条件検索を行ってヒットしたらエラー
                hasCode = this._model.CheckConstructionCodeExistsInApplicationConstructionCode(CurrentCondition.CurrentDbControl, map);

                // Without an application code, only the first query counts.
                if (String.IsNullOrEmpty(row["application_construction_code"].ToString()))
                {
                    return hasCode;
                }

                if (!hasCode)
                {
                    hasCode = this._model.CheckApplicationConstructionCode(CurrentCondition.CurrentDbControl, map);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Rethrown; CompanyFileCopy has no catch of its own, so ImportData reports
                // ErrorImportFile.
                throw;
            }

            return hasCode;
        }
        #endregion
    }
}
