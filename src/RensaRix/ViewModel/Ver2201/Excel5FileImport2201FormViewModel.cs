/*
 * Imports a form 5 (様式第5号) Excel workbook into the local SQLite database in two stages. LoadData
 * is the first stage. It checks the file named in Map["FILE_NAME"] and compares its format
 * version. It then lets the model parse and validate the file, and fills a HashMap of titled
 * summary values plus the reporter, first-tier and upper company lists for the screen. ImportData
 * is the second stage and reads the model state LoadData left behind: it creates construction-tree
 * rows when absent, upserts every temporary row in one transaction, then records an import history
 * entry. Results reach the screen through EventDelegation codes and message boxes; LoadData,
 * ImportData and SearchImportSituation each open and close CurrentCondition.CurrentDbControl
 * themselves.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2010;
using RensaRix.Model.Ver2201;
using RensaRix.ViewModel.Ver2010;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2201
{
    /// <summary>
    /// 改正民法対応(令和2年)対応 様式第5号 1次下請業者情報
    /// </summary>
    public class Excel5FileImport2201FormViewModel : BaseViewModel
    {
        /// <summary>
        /// NLogger
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 法人番号例外
        /// </summary>
        public static readonly string CorporateNumberExistence = "CorporateNumberExistence";

        //-------------------------------------------
        // 処理結果
        //-------------------------------------------
        /// <summary>ファイルが見つかりません</summary>      
        public const int WarnFileNotFound = 3055;

        /// <summary>インポート可能なファイルが見つかりません</summary>      
        public const int WarnUnidentifiedFileType = 3999;

        /// <summary>取込が完了しました</summary>      
        public const int InfoImportDone = 4002;

        /// <summary>対象の元請会社は読込できました</summary>      
        public const int InfoConfirmedOk = 4001;

        /// <summary>処理に失敗しました。
        /// 操作を終了して、最初からやり直してください。</summary>      
        public const int ErrorDbError = 9900;

        /// <summary>想定外のエラーが発生しました。
        /// ソフトの基本動作に大きな支障があるので、
        /// システム管理者に連絡してください。</summary>      
        public const int UnexpectedError = 9999;

        /// <summary>旧フォーマットです。
        /// 正常にインポートできませんので、
        /// このフォーマットのExcel5ファイルは使用しないでください。</summary>      
        public const int CheckOldDateUpdate = 2025;

        /// <summary>Excelうまく開けません。
        /// ファイルを開いているExcelソフトを閉じて、
        /// もう一度操作しなおしてください。</summary>      
        public const int ErrorVersionCheck = 9904;

        /// <summary>取り込むファイルの様式が記載されていないか、様式が異なるため取り込めません。</summary>      
        public const int ErrorNothingVersion = 5000;

        /// <summary>ファイルバージョンが古いため取り込めません。ファイルをダウンロードしなおして入力して下さい。</summary>      
        public const int ErrorFileVersionNeedUpgrade = 5001;

        /// <summary>現在のアプリのバージョンが古いため取り込めません。新しいソフトをダウンロードしてください。</summary>      
        public const int ErrorAppVersionNeedUpgrade = 5002;

        /// <summary>現在のアプリのバージョンより6回前のバージョン以前はファイルを取込できません</summary>      
        public const int ErrorNoData = 5003;

        /// <summary>Excelの処理中にエラーが発生しました。ファイルバージョンが古いため取り込めません。最新ファイルをダウンロードしなおして入力して下さい。</summary>      
        public const int ErrorFileVersionNotFound = 5101;

        /// <summary>取込状況の会社初回取り込み時の文言</summary>      
        public const string ImportSituationFirstConstructionTree = "初めて取り込む施工体制です";
        /// <summary>取込状況の初回取り込み時の文言</summary>      
        public const string ImportSituationFirstWorkingHistory = "対象年月で初めて取り込みます";
        /// <summary>取込状況の上書き取り込み時の文言</summary>      
        public const string ImportSituationExistsWorkingHistory = "既に対象年月で取り込み済です";
        /// <summary>一次会社と上位会社で同じ業者を指定した場合</summary>      
        public const string UpperCopmanyEqualityFirstCompany = "一次会社で選択した会社と同じ会社になります";

        /// <summary>Model</summary>
        private readonly Excel5FileImport2201FormModel _model;


        /// <summary>
        /// 様式５号から取り込んだ情報。
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// 報告会社リスト
        /// </summary>
        public List<HashMap> ReporterList { get; set; }

        /// <summary>
        /// 一次会社リスト
        /// </summary>
        public List<HashMap> FirstList { get; set; }

        /// <summary>
        /// 上位会社リスト
        /// </summary>
        public List<HashMap> UpperList { get; set; }

        /// <summary>
        /// 法人判定フラグ
        /// </summary>
        public bool CorporationFlg { get; set; }

        //画面遷移
        /// <summary>元請契約コード</summary>
        private string _primaryKyosaiKeiyakuCode = "";

        /// <summary>元請支店コード</summary>
        private string _primaryBranchCode = "";

        /// <summary>一次契約コード</summary>
        private string _firstKyosaiKeiyakuCode = "";

        /// <summary>一次支店コード</summary>
        private string _firstBranchCode = "";

        /// <summary>報告会社契約コード</summary>
        private string _receiverKyosaiKeiyakuCode = "";

        /// <summary>報告会社支店コード</summary>
        private string _receiverBranchCode = "";

        /// <summary>元請契約社名</summary>
        private string _primaryKyosaiKeiyakuName = "";

        /// <summary>一次契約社名</summary>
        private string _firstKyosaiKeiyakuName = "";

        /// <summary>報告会社社名</summary>
        private string _receiverKyosaiKeiyakuName = "";

        /// <summary>報告対象開始日</summary>
        private string _reportStartDate = "";

        /// <summary>報告対象終了日</summary>
        private string _reportEndDate = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Excel5FileImport2201FormViewModel()
        {
            // Map is the shared input bag: the screen puts FILE_NAME in it, and LoadData2,
            // ImportData and ImportData2 all read that key from here.
            Map = new HashMap();
            // One model instance is kept for the life of the view model, so ImportData2 and
            // SearchImportSituation read the WorkingYearMonth values on the same model that
            // LoadData2 filled.
            _model = new Excel5FileImport2201FormModel();

            // The lists start empty so the screen can bind to them before any file is loaded.
            ReporterList = new List<HashMap>();
            FirstList = new List<HashMap>();
            UpperList = new List<HashMap>();
        }

        /// <summary>
        /// 初期状態の取得
        /// </summary>
        /// <param name="returnMap">画面に返す値</param>
        /// <returns>エラーコード</returns>
        public int LoadData(out HashMap returnMap)
        {
            // The out parameter aliases the caller's variable. If LoadData2 throws, the caller
            // therefore sees whatever map LoadData2 last assigned, not necessarily this one.
            returnMap  = new HashMap();
            returnMap.Put(CorporateNumberExistence, "N");
            // The lists are replaced, not cleared, so lists from an earlier file are dropped. In
            // the corporation case LoadData2 appends to this fresh FirstList.
            ReporterList = new List<HashMap>();
            FirstList = new List<HashMap>();
            UpperList = new List<HashMap>();
            // Stays 0 when an exception is caught, so the caller gets 0 while the error code goes
            // out through EventDelegation.
            int code = 0;

            try
            {
                // The transaction wraps LoadData2 so any database work it and the model do commits
                // or rolls back as one unit.
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // LoadData2's code is passed back unchanged, whether 0, 7008, a version code or
                // the model's validation result.
                code = LoadData2(CurrentCondition.CurrentDbControl, out returnMap);

                // Reached even when LoadData2 returned a nonzero code, because validation failures
                // are returned, not thrown.
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (System.Data.SQLite.SQLiteException SEx)
            {
                // SQLite failures are caught ahead of the general handler so they report
                // ErrorDbError instead of UnexpectedError; both handlers roll back first.
                NLogger.Error(SEx.Message);
                NLogger.Error(SEx.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(ErrorDbError);
            }
            catch (System.Exception Ex)
            {
                NLogger.Error(Ex.Message);
                NLogger.Error(Ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(UnexpectedError);
            }
            finally
            {
                // Runs on every path, including the early returns inside LoadData2, so the
                // connection is closed after each load.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            return code;
        }

        /// <summary>
        /// 様式5号の取り込み。
        /// </summary>
        /// <param name="oldDateCheckFLG">旧フォーマット取り込みチェック判定可否</param>
        /// <param name="map">渡すHashMap</param>
        /// <returns>成功判定</returns>
        public bool ImportData(bool oldDateCheckFLG,HashMap map)
        {
            // result stays false unless ImportData2 completes, and it gates the commit, the
            // history entry and the completion message.
            bool result = false;
            string filename = "";
            bool rt = false;
            try
            {
                // The empty-name and extension checks run before any database work, so a rejected
                // name never opens a transaction.
                filename = Map.Get("FILE_NAME");
                if (filename == "")
                {
                    //オープンするファイルが未指定の場合
                    EventDelegation(WarnFileNotFound);
                    return rt;
                }
                // ToUpper makes the check case-insensitive: "a.xlsx" and "a.XLSX" pass, while
                // ".xls" or a name without an extension is rejected.
                if (Path.GetExtension(filename).ToUpper() != ".XLSX")
                {
                    //ファイル拡張子チェック
                    EventDelegation(WarnUnidentifiedFileType);
                    return false;
                }

                // One transaction covers every construction-tree insert and row upsert, so a
                // failure on any row also undoes the rows already written.
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();

                result = ImportData2(CurrentCondition.CurrentDbControl, map);

                // ImportData2 returns false when an upsert reports a positive code; that case is
                // rolled back here and no event is raised at this point.
                if (result)
                {
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                }
                else
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                }
            }
            catch (System.Data.SQLite.SQLiteException SEx)
            {
                // A database exception rolls back and reports ErrorDbError; result stays false, so
                // no history entry is written.
                NLogger.Error(SEx.Message);
                NLogger.Error(SEx.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(ErrorDbError);
            }
            catch (System.Exception Ex)
            {
                // Any other exception reports UnexpectedError and likewise leaves result false.
                NLogger.Error(Ex.Message);
                NLogger.Error(Ex.StackTrace);
                EventDelegation(UnexpectedError);
            }
            finally
            {
                // The connection is closed before the history entry is made, so that step runs
                // outside this transaction.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            // Stops on any failure, so the history entry and InfoImportDone are only produced
            // after a commit.
            if (!result)
            {
                return rt;
            }
            string typeCode = "";
            List<string> fileList = new List<string>();
            if (result)
            {
                // The history entry lists the single imported file and is passed the type code
                // "14" together with the company codes, names and report period that ImportData2
                // saved in the fields.
                fileList.Add(Map.Get("FILE_NAME"));
                typeCode = "14";
                IoFileHistoryFormViewModel ioFileHistoryModel = new IoFileHistoryFormViewModel();
                //不要要素追加
                ioFileHistoryModel.Map.Put("primary_kyosai_keiyaku_code", _primaryKyosaiKeiyakuCode);
                // If the last ImportData2 read no temporary rows, these fields keep their previous
                // values, which are empty strings on a new instance.
                ioFileHistoryModel.Map.Put("primary_branch_code", _primaryBranchCode);
                ioFileHistoryModel.Map.Put("first_kyosai_keiyaku_code", _firstKyosaiKeiyakuCode);
                ioFileHistoryModel.Map.Put("first_branch_code", _firstBranchCode);
                ioFileHistoryModel.Map.Put("receiver_kyosai_keiyaku_code", _receiverKyosaiKeiyakuCode);
                ioFileHistoryModel.Map.Put("receiver_branch_code", _receiverBranchCode);
                ioFileHistoryModel.Map.Put("primary_kyosai_keiyaku_name", _primaryKyosaiKeiyakuName);
                ioFileHistoryModel.Map.Put("first_kyosai_keiyaku_name", _firstKyosaiKeiyakuName);
                ioFileHistoryModel.Map.Put("receiver_kyosai_keiyaku_name", _receiverKyosaiKeiyakuName);
                ioFileHistoryModel.Map.Put("REPORT_START_DATE", _reportStartDate);
                ioFileHistoryModel.Map.Put("REPORT_END_DATE", _reportEndDate);
                ioFileHistoryModel.ImportFileHistory(typeCode, fileList.ToArray(), null);
            }
            // Completion is announced only after the history call returns.
            EventDelegation(InfoImportDone);

            return rt;
        }

        /// <summary>
        /// カレント情報、取り込みディレクトリを
        /// Excel5ファイルを置いているディレクトリに変更する。
        /// Excel5ファイルを置いているディレクトリの情報は設定ファイルに保存する。
        /// </summary>
        /// <param name="inputDirPath">モデルの元請取込ディレクトリパス</param>
        public void UpdateCurrentCondition(string inputDirPath)
        {
            // ディレクトリを取得
            string dirPath = Path.GetDirectoryName(inputDirPath);

            // ディレクトリが存在しない場合は離脱
            if (!Directory.Exists(dirPath)) return;

            // カレント情報を変更
            CurrentCondition.InputDirPath = dirPath;

            // 添付ファイルを移動して設定ファイルを保存する
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 取込状況の検索
        /// </summary>
        /// <param name="map">map</param>
        /// <param name="returnMap">画面に返す値</param>
        public void SearchImportSituation(HashMap map, out HashMap returnMap)
        {

            // Fills only INFORMATION_08_VALUE, the import-situation text, using the same two-step
            // lookup LoadData2 performs at its end.
            returnMap = new HashMap();

            try
            {
                // Only lookups are done here, so the database is opened without BeginTransaction.
                CurrentCondition.CurrentDbControl.OpenDb("");

                //判定に必要な情報
                //カレント元請会社の情報
                map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                // The caller's map is changed in place. The contractor and construction keys are
                // overwritten, and the reporter and cut-off keys are added in the second step.
                map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                //施工体制の情報が登録されているか
                DataTable dt = _model.SearchConstructionTree(CurrentCondition.CurrentDbControl, map);
                // No construction-tree row means this structure has never been imported, so the
                // monthly lookup is skipped.
                if (dt.Rows.Count == 0)
                {
                    returnMap.Put("INFORMATION_08_VALUE", ImportSituationFirstConstructionTree);
                }
                else
                {
                    //カレント対象年月の情報が登録されているか
                    map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                    map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
                    // The cut-off comes from the model's WorkingYearMonth2, so the answer reflects
                    // the file last parsed by LoadData2 on this instance.
                    map.Put("working_year_month_cutoff_date", BrisaTra.Util.FormatDateTimeStringChanger(_model.WorkingYearMonth2, false));


                    DataTable dt2 = _model.SearchWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, map);
                    // Zero monthly rows gives the first-import text; one or more rows give the
                    // already-imported text.
                    if (dt2.Rows.Count == 0)
                    {
                        returnMap.Put("INFORMATION_08_VALUE", ImportSituationFirstWorkingHistory);
                    }
                    else
                    {
                        returnMap.Put("INFORMATION_08_VALUE", ImportSituationExistsWorkingHistory);
                    }
                }
            }
            catch (System.Exception Ex)
            {
                NLogger.Error(Ex.Message);
                NLogger.Error(Ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(UnexpectedError);
            }
            finally
            {
                // Runs even when a lookup throws, in which case returnMap has no
                // INFORMATION_08_VALUE.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }

        /// <summary>
        /// 初期状態の取得2
        /// </summary>
        /// <param name="dbControl">dbControl</param>
        /// <param name="returnMap">返却用のマップ</param>
        /// <returns>エラーコード</returns>
        private int LoadData2(DbControl dbControl, out HashMap returnMap)
        {
            // code is what the caller receives on the empty-name, extension, version and
            // corporation-company exits. After a failed validation the model's own result is
            // returned instead.
            int code = 0;

            string filename = Map.Get("FILE_NAME");

            // ImportForForm5 replaces this map through its out parameter, so the "N" flag set here
            // reaches the caller only on the exits before that call.
            returnMap = new HashMap();
            returnMap.Put(CorporateNumberExistence, "N");

            //ファイルが指定されていないか
            if (filename == "")
            {
                //オープンするファイルが未指定の場合
                //表示用の情報を空にしておく
                Map.Put("INFORMATION_01_TITLE", "");
                // With no file, all ten title/value pairs are blanked in Map, the view model's own
                // property, while returnMap keeps only the flag.
                Map.Put("INFORMATION_02_TITLE", "");
                Map.Put("INFORMATION_03_TITLE", "");
                Map.Put("INFORMATION_04_TITLE", "");
                Map.Put("INFORMATION_05_TITLE", "");
                Map.Put("INFORMATION_06_TITLE", "");
                Map.Put("INFORMATION_07_TITLE", "");
                Map.Put("INFORMATION_08_TITLE", "");
                Map.Put("INFORMATION_09_TITLE", "");
                Map.Put("INFORMATION_10_TITLE", "");
                Map.Put("INFORMATION_01_VALUE", "");
                Map.Put("INFORMATION_02_VALUE", "");
                Map.Put("INFORMATION_03_VALUE", "");
                Map.Put("INFORMATION_04_VALUE", "");
                Map.Put("INFORMATION_05_VALUE", "");
                Map.Put("INFORMATION_06_VALUE", "");
                Map.Put("INFORMATION_07_VALUE", "");
                Map.Put("INFORMATION_08_VALUE", "");
                Map.Put("INFORMATION_09_VALUE", "");
                Map.Put("INFORMATION_10_VALUE", "");

                // WarnFileNotFound is raised although code stays 0, so the caller gets 0 for this
                // case.
                EventDelegation(WarnFileNotFound);

                return code;
            }

            //カレント報告会社の情報
            Map.Put("ReporterKyosaiKeiyakuCode", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            // The current reporting company is put into Map before Map is handed to
            // ImportForForm5.
            Map.Put("ReporterBranchCode", CurrentCondition.ReportingCompanyBranchCode);

            //ファイル拡張子チェック
            if (Path.GetExtension(filename).ToUpper() != ".XLSX")
            {
                EventDelegation(WarnUnidentifiedFileType);
                // 7008 is the failure code this method uses for checks it handles itself. Here the
                // check is an extension other than .xlsx.
                code = 7008;
                return code;
            }

            //バージョンでの事前チェック
            string checkResult = VersionCheck.ExcelVersionCompare(dbControl, filename, "EXCEL_FORMAT_5");
            // ExcelVersionCompare returns "0" for an accepted EXCEL_FORMAT_5 version; any other
            // string is mapped to a screen code below.
            if (checkResult != "0")
            {
                //想定エラー
                switch (checkResult)
                {
                    // "7" and "900" both map to ErrorNoData, and "101" to "103" share
                    // ErrorFileVersionNotFound.
                    case "7":
                        code = ErrorNoData;
                        break;
                    case "1":
                        code = ErrorNothingVersion;
                        break;

                    case "5":
                        code = ErrorFileVersionNeedUpgrade;
                        break;
                    case "6":
                        code = ErrorAppVersionNeedUpgrade;
                        break;
                    case "101":
                    case "102":
                    case "103":
                        code = ErrorFileVersionNotFound;
                        break;
                    case "900":
                        code = ErrorNoData;
                        break;
                    // An unlisted result leaves code at 0, so 0 is delegated and returned while
                    // loading still stops here.
                    default:
                        break;
                }

                // The mapped code is both sent to the screen and returned.
                EventDelegation(code);
                return code;
            }

            // ImportInitialize runs before the prime contractor codes are assigned, so those two
            // values are set when ImportForForm5 runs.
            _model.ImportInitialize();
            _model.PrimeKyosaiKeiyakuCode = CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
            _model.PrimeBranchCode = CurrentCondition.SelectedContractorBranchCode;

            //バリデーション
            code = 0;
            int importResult;
            bool isDiffrenceWorkingYearMonth;
            bool isDiffrenceWorkingYearMonth2;
            bool isCorporation;
            // ImportForForm5 parses and validates the workbook using Map. Its isCorporation output
            // decides below how the first-tier and upper lists are built.
            importResult = _model.ImportForForm5(ref dbControl, Map, out returnMap, out isDiffrenceWorkingYearMonth, out isDiffrenceWorkingYearMonth2, out isCorporation);
            // code is 0 here, so any positive result is handled as a failure, while zero or a
            // negative value continues.
            if (code < importResult)
            {
                // エラーメッセージ
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorNoConstructionCodeFound)
                {
                    // Each recognised result shows its own warning message ID and most also set
                    // code to 7008. Once this block ends, though, the method returns importResult
                    // itself.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0164");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorConstructionCodeEquality)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0165");
                    code = 7008;
                }

                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorDifferenceSiteId)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0280");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorNoOwnKyosaiKeiyakuCodeFound)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0350");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorNoPrimeKyosaiKeiyakuCodeFound)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0351");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorNoFirstKyosaiKeiyakuCodeFound)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0168");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorNoConsructionTreeFoundPF)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0169");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorNoConsructionTreeFoundFO)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0170");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorOwnKyosaiKeiyakuCodeEquality)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0171");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorKyosaiWorkerCodeEquality)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0172");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorCutoffDayReportingDateEquality)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0173");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorDateStampIsNotNumeric)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0174");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorDateStampIsInvalid)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0175");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorDateStampsSumEquality)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0176");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorConsignorNotAgreed)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0177");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorNoConstructionAndWorkerFound)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0192");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorReportingDateIsInvalid)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0193");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorReportingDateIsFuture)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0194");
                    code = 7008;
                }
                if (importResult == 8004)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0179");
                    code = 7008;
                }
                // 8006 and 8008 set code but show no message here.
                if (importResult == 8006)
                {
                    code = 7008;
                }
                if (importResult == 8008)
                {
                    code = 7008;
                }
                // 9001 and ErrorReportingDayExcessOrDeficien show a warning without setting code.
                // They still end the load, because the block returns importResult.
                if (importResult == 9001)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0248");
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorReportingDayExcessOrDeficien)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0310");
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorKyosaiWorkerCodeIllegal)
                {
                    // ErrorNoFirstKyosaiKeiyakuCodeFound and
                    // ErrorNoJimuFisrtKyosaiKeiyakuCodeFound below both show W0168.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0034");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorNoUpperKyosaiKeiyakuCodeFound)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0328");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorDateStampsSumIsInvalid)
                {
                    // W0330 and W0329 are not shown by ID. Their message text is fetched and
                    // formatted with two numbers substituted into its placeholders.
                    ApplicationCommon.MessageBoxWarningOkOnly(string.Format(ApplicationCommon.GetMessageString("W0330"), new object[] { 0, 312 }));
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorAdjustmentDaysIsInvalid)
                {
                    ApplicationCommon.MessageBoxWarningOkOnly(string.Format(ApplicationCommon.GetMessageString("W0329"), new object[] { -93, 312 }));
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorNotEmptyFirstKyosaiKeiyakuCode)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0333");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorNoJimuFisrtKyosaiKeiyakuCodeFound)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0168");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorPrimeWorkingHistoryNotReporter)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0332");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorCanNotSetUpperIsPrime)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0345");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorCanNotSetSameUpperAndReporter)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0346");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorLastNameIsInvalid)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0354");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorFirstNameIsInvalid)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0355");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorFirstOrUpperIsCorporation)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0356");
                    code = 7008;
                }
                // ErrorPrimeIsCorporation and ErrorOwnIsCorporation share one message, W0357.
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorPrimeIsCorporation || importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorOwnIsCorporation)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0357");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorHashUnmatch)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0408");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorTechnicianIdIsInvalid)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0450");
                    code = 7008;
                }
                if (importResult == Model.Ver2201.Excel5FileImport2201FormModel.ErrorReportingCompanyNotPrimeAndFirst)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0504");
                    code = 7008;
                }
                // A positive result that matches none of the checks above also returns here,
                // without any message.
                return importResult;
            }
            else
            {
                // 法人判定の保存
                CorporationFlg = isCorporation;

                //モデル情報をhashに格納する
                returnMap.Put("INFORMATION_01_TITLE", "元請会社");
                // Titles 01 to 08 are set. Values 02 and 04 are not set in this method, and value
                // 03 is set only in the corporation case below.
                returnMap.Put("INFORMATION_02_TITLE", "一次会社");
                returnMap.Put("INFORMATION_03_TITLE", "提出先会社");
                returnMap.Put("INFORMATION_04_TITLE", "報告元会社");
                returnMap.Put("INFORMATION_05_TITLE", "対象年月");
                returnMap.Put("INFORMATION_06_TITLE", "延べ日数");
                returnMap.Put("INFORMATION_07_TITLE", "延べ人数");
                returnMap.Put("INFORMATION_08_TITLE", "取込状況");
                // The prime contractor's code is shown with hyphens inserted, combined with its
                // branch code and name.
                returnMap.Put("INFORMATION_01_VALUE", ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(_model.PrimeKyosaiKeiyakuCode), _model.PrimeBranchCode, _model.PrimeKyosaiKeiyakuName, string.Empty, false));
                // Keeps the first seven characters, so a yyyy/MM/dd value becomes yyyy/MM. A
                // shorter string throws, and LoadData reports that as UnexpectedError.
                returnMap.Put("INFORMATION_05_VALUE", _model.WorkingYearMonth2.Substring(0, 7));
                // 日付スタンプ数
                DataTable importTable = _model.SearchTempInputStyleWorkingHistory(dbControl);
                int summaryStamps = 0;
                foreach (DataRow dr in importTable.Rows)
                {
                    summaryStamps += BrisaTra.Util.DbNullToZero(dr["summary_stamps"].ToString());
                }
                returnMap.Put("INFORMATION_06_VALUE", summaryStamps.ToString() + " 日");
                returnMap.Put("INFORMATION_07_VALUE", importTable.Rows.Count.ToString() + " 人");
            }


            //判定に必要な値を検索条件としてセットする
            HashMap searchMap = new HashMap();

            // Unlike SearchImportSituation, the first-tier, upper and reporter keys come from the
            // codes the model parsed from the file, not from CurrentCondition.
            searchMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            searchMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            searchMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            searchMap.Put("first_kyosai_keiyaku_code", _model.FirstKyosaiKeiyakuCode);
            searchMap.Put("first_branch_code", _model.FirstBranchCode);
            searchMap.Put("upper_kyosai_keiyaku_code", _model.UpperKyosaiKeiyakuCode);
            searchMap.Put("upper_branch_code", _model.UpperBranchCode);
            searchMap.Put("ReporterKyosaiKeiyakuCode", _model.OwnKyosaiKeiyakuCode);
            searchMap.Put("ReporterBranchCode", _model.OwnBranchCode);


            //施工体制の情報が登録されているか
            DataTable dt = _model.SearchConstructionTree(dbControl, searchMap);
            // No construction-tree row means first import of this structure, and the monthly
            // lookup is skipped.
            if (dt.Rows.Count == 0)
            {
                returnMap.Put("INFORMATION_08_VALUE", ImportSituationFirstConstructionTree);
            }
            else
            {
                //カレント対象年月の情報が登録されているか
                searchMap.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                // The monthly check uses CurrentCondition's reporting company, while
                // ReporterKyosaiKeiyakuCode above uses the file's own company.
                searchMap.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
                searchMap.Put("working_year_month_cutoff_date", BrisaTra.Util.FormatDateTimeStringChanger(_model.WorkingYearMonth2, false));


                DataTable dt2 = _model.SearchWorkingHistoryMonthly(dbControl, searchMap);
                if (dt2.Rows.Count == 0)
                {
                    // Zero monthly rows gives the first-import text; any match gives the
                    // already-imported text.
                    returnMap.Put("INFORMATION_08_VALUE", ImportSituationFirstWorkingHistory);
                }
                else
                {
                    returnMap.Put("INFORMATION_08_VALUE", ImportSituationExistsWorkingHistory);
                }
            }

            // The reporter list always comes from the model; the first-tier and upper lists depend
            // on isCorporation.
            ReporterList = _model.ReporterList;
            if (!isCorporation)
            {
                // 一次
                FirstList = _model.FirstList;
                // These assignments share the model's list objects instead of copying them.
                UpperList = _model.UpperList;
            }
            else
            {
                // 法人は一次/上位の会社を固定で設定する
                DataTable dt3 = _model.SearchCorporationCompany(dbControl);
                // For a corporation both lists come from SearchCorporationCompany. With no rows
                // the load ends with W0358 and 7008 before InfoConfirmedOk, and FirstList and
                // UpperList stay as the empty lists LoadData created.
                if (dt3.Rows.Count == 0)
                {
                    //所属会社が見つかりません。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0358");
                    code = 7008;
                    return code;
                }
                foreach (DataRow dr in dt3.Rows)
                {
                    // Each company row becomes a map with the same five keys copied as strings.
                    HashMap map = new HashMap();

                    map.Put("kyosai_keiyaku_code", dr["kyosai_keiyaku_code"].ToString());
                    map.Put("branch_code", dr["branch_code"].ToString());
                    map.Put("kyosai_keiyaku_name", dr["kyosai_keiyaku_name"].ToString());
                    map.Put("company_name_alias", dr["company_name_alias"].ToString());
                    map.Put("corporate_number", dr["corporate_number"].ToString());

                    FirstList.Add(map);
                }

                // UpperList now refers to the same list object as FirstList, so adding to or
                // removing from either one changes both.
                UpperList = FirstList;
                // In place of a submitting company, 03 shows that the upper company is the one
                // chosen as first-tier company.
                returnMap.Put("INFORMATION_03_VALUE", UpperCopmanyEqualityFirstCompany);
            }

            // Raised only when every step above passed.
            EventDelegation(InfoConfirmedOk);

            return code;
        }

        /// <summary>
        /// 様式５号の取り込み。
        /// </summary>
        /// <param name="dbControl">dbControl</param>
        /// <param name="map">HashMap</param>
        /// <returns>成功判定</returns>
        private bool ImportData2(DbControl dbControl, HashMap map)
        {
            string filename = Map.Get("FILE_NAME");
            int code = 0;

            // Reporting company, user name and selected contractor values are written into the
            // caller's map, which the model's search, insert and upsert calls then receive.
            map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            map.Put("USER_NAME", CurrentCondition.UserName);

            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            map.Put("kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);

            DataTable dt = _model.SearchConstructionTree(dbControl, map);
            // An existing row is left as it is; only a missing one is inserted.
            if (dt.Rows.Count == 0)
            {
                // 見つかんなかったらデフォルト登録（一次登録の前に行うこと）
                _model.InsertConstructionTree(dbControl, map);
            }

            // The first-tier row is handled only when the caller's map names a reporter whose code
            // or branch differs from the selected contractor. When both match, the reporter is the
            // prime contractor and no first-tier lookup is done.
            if (!CurrentCondition.SelectedContractorKyosaiKeiyakuCode.Equals(map.Get("ReporterKyosaiKeiyakuCode")) || !CurrentCondition.SelectedContractorBranchCode.Equals(map.Get("ReporterBranchCode")))
            {
                // 元請と報告元が異なるとき(一次登録)
                DataTable dt2 = _model.SearchConstructionTreeOfFirst(dbControl, map);
                if (dt2.Rows.Count == 0)
                {
                    // 見つかんなかったらデフォルト登録（一次登録の前に行うこと）
                    _model.InsertConstructionTreeOfFirst(dbControl, map);
                }
            }

            // The rows to write are the temporary rows from parsing. If there are none, nothing is
            // upserted and the method still returns true.
            DataTable dt3 = _model.SearchTempInputStyleWorkingHistory(dbControl);

            //出力するレコードの一括更新日時セット。
            DateTime dtnow = DateTime.Now;
            // One 14-digit yyyyMMddHHmmss timestamp is taken before the loop, so every row gets
            // the same registered_at and updated_at.
            String syscurrDateTime = dtnow.ToString("yyyyMMddHHmmss");
            map.Put("registered_at", syscurrDateTime);
            map.Put("updated_at", syscurrDateTime);

            foreach (DataRow dr in dt3.Rows)
            {
                // dbControl is passed by ref. The first positive code stops the loop and returns
                // false, and ImportData then rolls back the rows already written.
                code = _model.UpsertRecord(ref dbControl, dr, map);
                if (code > 0)
                {
                    return false;
                }
            }

            // The history fields are refreshed only when at least one row was processed.
            if (dt3.Rows.Count > 0)
            {
                // 取込履歴用の情報を保持する
                _primaryKyosaiKeiyakuCode = CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
                _primaryBranchCode = CurrentCondition.SelectedContractorBranchCode;
                // The first-tier code, branch and name come from the caller's map; the prime and
                // receiver values come from CurrentCondition.
                _firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
                _firstBranchCode = map.Get("first_branch_code");
                _receiverKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
                _receiverBranchCode = CurrentCondition.ReportingCompanyBranchCode;
                _primaryKyosaiKeiyakuName = CurrentCondition.SelectedContractorKyosaiKeiyakuName;
                _firstKyosaiKeiyakuName = map.Get("first_kyosai_keiyaku_name");
                _receiverKyosaiKeiyakuName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
                // Slashes are removed, so a yyyy/MM/dd value becomes yyyyMMdd.
                _reportStartDate = _model.WorkingYearMonth1.Replace("/", "");
                _reportEndDate = _model.WorkingYearMonth2.Replace("/", "");
            }

            return true;
        }
    }
}
