/*
 * Runs a two-phase import of a transmission file into the construction databases. LoadData runs
 * LoadData2 on a background thread to unpack and check the file and to fill Map with summary lines
 * for a confirmation screen. ImportData later runs ImportData2, which loads temporary tables,
 * upserts the data and records action and file history. Both phases report only through
 * EventDelegation codes and, in LoadData2, the MessageCode string, and most result paths wait
 * until at least one second has passed. The phases share state through static fields: the
 * ZipConstruction, ZipWorkingHistory and SummaryXml set while loading a ZIP are what the import
 * phase reads, so a ZIP import expects a confirmation run to have happened first. Each phase opens
 * CurrentCondition.CurrentDbControl and works inside a transaction, committing before and
 * beginning again after each switch of the attached construction database.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Model;
using RensaRix.Define;

namespace RensaRix.ViewModel
{
    #region ファイルインポート用ビューモデル
    /// <summary>
    /// Expects FILE_NAME, and password for protected archives, in Map, and FunctionType set, before
    /// LoadData or ImportData is called. Results reach the view only through EventDelegation, so a
    /// caller must react to the codes below rather than to return values.
    /// </summary>
    public class DataImportFormViewModel : BaseViewModel
    {
        #region メッセージコードの定数定義

        // 改ざん検知
        public const int WarnTamperproofError = 3081;
        // ファイル形式未確認
        public const int WarnUnidentifiedFileFormat = 3082;

        //登録済みの保険関係にインポートしようとした場合
        public const int WarnNoPrimaryCompanyDataFound = 308201;
        //現場が工事情報マスタに存在しないため現場マスタを伝送して取込するよう注意する。
        public const int WarnNoConstructionRecordFound = 308202;
        //一次会社の現場情報が登録されていません。一次会社をあらかじめ登録して伝送ファイルよりお取込ください。
        public const int WarnNoFirstCompanyDataFound = 308203;
        //受信ファイルの上部情報と一致する、上部の会社情報がありません。上部会社をあらかじめ登録して伝送してください。
        public const int WarnNoUpperCompanyDataFound = 308204;
        //受信ファイルの自社情報と一致する、自社の会社情報がありません。所属会社が正しく登録されているか、ご確認してください。
        public const int WarnNoOwnCompanyDataFound = 308205;
        //現場マスタに下請会社の作業員情報がありません。再度現場情報を確認し、伝送してください。
        public const int WarnNoWorkerDataFoundInConstruction = 308206;
        //現場情報がありません。対象となる現場が表示されているか確認し、一覧で選択してください。
        public const int WarnNoConstructionTreeRecordFound = 308207;
        //工種が複数です。工事サマリー取込以外の操作を行いたい場合、事前に工事サマリー情報を取込んでください。
        public const int WarnConstructionDataEquality = 308208;
        //就労履歴の作業年月日が管理されている日付の範囲外です。月締日が一致している就労データを作成してください。
        public const int WarnOutOfRangeWorkingHistoryDate = 308209;

        /// <summary>
        /// Last of the 3082xx family. LoadCsvData raises each of these codes unchanged as the event
        /// when CheckDataRelation returns it, so the returned code and the shown warning are the
        /// same number.
        /// </summary>
        public const int WarnWorkerDuplication = 308210;

        // データ型不一致
        public const int WarnDataTypeError = 3083;
        // 取込元ファイルのパスワード不正エラー
        public const int WarnInvalidPassword = 3054;
        // 取込元ファイルが存在しない
        public const int WarnFileNotFound = 3055;
        // 現在値と工事サマリの施工会社が異なる
        public const int WarnUpperCompanyIsNotMatchToSelectedCompany = 3056;
        // 未確認ファイル形式エラー
        public const int WarnUnidentifiedFileType = 3999;
        // インポートエラー
        public const int WarnImportError = 3998;

        // 工事データなし
        public const int WarnNoConstructionDataFound = 8001;
        // 建物業データなし
        public const int WarnNoConstructionTreeDataFound = 8002;
        // 工事への反映が不完全
        public const int WarnInComplateRefrectionToConstruction = 8004;
        // 作業員データなし
        public const int WarnNoWorkerDataFound = 8005;
        // 就労履歴データなし
        public const int WarnNoHistoryDataFound = 8006;

        /* CSVエラー */
        // CSVファイルデータ型不正エラー
        public const int WarnFileDataFormatErrorInCsv = 8012;
        // 前回取込の月次とファイルの日次が異なる
        public const int WarnDifferentReportTypeCsvIsFormat4 = 8013;
        // 前回取込の日次とファイルの月次が異なる
        public const int WarnDifferentReportTypeCsvIsFormat5 = 8014;
        // 前回取込の締日とファイルの締日が異なる
        public const int WarnDifferentCutoffDateInCsv = 8018;
        // 工事データの締日が2101年を超えている
        public const int WarnOutOfRangeCutOffDate = 8019;

        // 正常に取込完了
        public const int InfoImportDone = 4002;
        // 正常終了
        public const int InfoConfirmedOk = 4001;
        // DBエラー
        public const int ErrorDbError = 9900;
        // 想定外のエラー
        public const int UnexpectedError = 9999;
        // サマリファイルからデータ取得できなかった（正常終了扱い）
        public const int ErrorNoDataInSummaryXml = 9903;
        // 取込済みデータより伝送ファイルの方が古い（正常終了扱い）
        public const int CheckOldDateUpdate = 2025;
        // 1つ以上の工種取込の場合(データなし)
        public const int ErrorNothingVersion = 5000;
        // 新システムで作成されたファイル形式が古い
        public const int ErrorFileVersionNeedUpgrade = 5001;
        // 取込先システムで、読み込むファイルの形式が古い
        public const int ErrorAppVersionNeedUpgrade = 5004;
        // コンテンツにデータ無し(ヘッダーのみ)。setup.xmlも取込チェックを行う
        public const int ErrorNoData = 5005;
        // 工事サマリに設定されている月締日と実際の伝送ファイルデータの月締日が異なる場合
        public const int WarnWorkingYearMonthCutoffDate = 8020;
        #endregion

        #region 取込方法を示す定数定義
        /// <summary>
        /// ImportData2 sets fileType to one of these after a successful upsert. The value chooses
        /// which action-history entry is written, and ImportTypeConstructionZip also triggers the
        /// rebuild of the construction database from the summary.
        /// </summary>
        private const string ImportTypeConstructionZip = "constructionZip";
        private const string ImportTypeWorkingHistoryZip = "workingHistoryZip";
        private const string ImportTypeWorkingHistoryOriginalCsv = "workingHistoryOriginalCsv";
        #endregion

        #region 進捗バーの表示を指令するための予約番号定義
        /// <summary>
        /// Event numbers passed to EventDelegation next to the message constants above, so the view
        /// tells them apart by value. 3000 and 3001 start the confirm and import progress displays.
        /// 3002 is raised when CHeckSiteIdDefference returns false. 3003 asks the view to show the
        /// message named in MessageCode.
        /// </summary>
        public const int EventShownProgressBarConfirm = 3000;
        public const int EventShownProgressBarImporting = 3001;
        public const int EventSiteIdCheck = 3002;
        public const int EventShownWarningMessage = 3003;
        #endregion

        /// <summary>
        /// Receives the exception messages and stack traces from both phases, the DB-creation
        /// failures and the unexpected-format warning in CheckResultAndFireEvent.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Runs the single-construction, construction-tree and company lookups used by the checks
        /// and by the file-history step.
        /// </summary>
        private readonly DataImportFormModel _model;

        #region プロパティ
        // SumarryXMLの内容
        private static GetConstructInfoFromCsvModel ZipConstruction = null;
        /// <summary>
        /// These fields are static, so they are shared by every instance of this view model.
        /// LoadZipData assigns ZipConstruction and ZipWorkingHistory, and ImportData2 uses whatever
        /// the last confirmation run left here to fill the temporary tables and upsert.
        /// ZipWorkingHistory stays null unless a working-history ZIP was confirmed.
        /// </summary>
        private static GetWorkingHistoryInfoModel ZipWorkingHistory = null;
        /// <summary>
        /// GetSummary assigns this in LoadZipData and again in ImportData2. The FunctionType 2
        /// branch of the file history replaces it through an out parameter. Its OperationType
        /// decides which import path runs.
        /// </summary>
        private static SummaryXmlForExport SummaryXml;
        /// <summary>
        /// Created in LoadCsvData. CheckDataRelation, CreateTemporaryCsvWithOriginalFormat,
        /// CheckTemporaryDateCsvWithOriginalFormat, ImportCsvWithOriginalFormat and the
        /// FunctionType 2 file history all read this same instance.
        /// </summary>
        private GetDesignatedFormatCsvModel _csvOriginalFormat;
        /// <summary>
        /// Carries the FILE_NAME and password inputs and the ten INFORMATION_xx_TITLE /
        /// INFORMATION_xx_VALUE pairs that the confirmation screen shows.
        /// </summary>
        public HashMap Map { get; set; }
        public Form Form { get; set; }
        /// <summary>
        /// Filled just before EventShownWarningMessage is raised and cleared at the start of
        /// LoadData2, so the view should read it only on that event.
        /// </summary>
        public string MessageCode { get; set; }
        #endregion

        /// <summary>
        /// In LoadData2, 3 expects a working-history ZIP and 4 a construction ZIP. In ImportData2,
        /// 2, 3 and 4 select file-history processing types "13", "12" and "11".
        /// </summary>
        public int FunctionType;

        // 出力される自社
        private string _reporterKyosaiKeiyakuCode;
        private string _reporterBranchCode;
        // 上部会社
        private string _receiverKyosaiKeiyakuCode;
        /// <summary>
        /// CreateTemporaryZipTypeWorkingHistory fills both pairs: the reporter from the reporting
        /// company and the receiver from the first construction-tree row. ImportData2 reads the
        /// receiver pair back when it writes the FunctionType 3 file history, so that step depends
        /// on a working-history temporary load earlier in the same run.
        /// </summary>
        private string _receiverBranchCode;

        /// <summary>
        /// 取込先の工事の工事名
        /// </summary>
        private string _constructionName = "";

        /// <summary>
        /// スレッドを格納する変数です
        /// </summary>
        private Thread _Thread;

        /// <summary>
        /// Reset to false on each LoadZipData call. It becomes true only when the version
        /// comparison returns "8". Every archive model built afterwards copies it into its
        /// ImportVersionDifferent flag.
        /// </summary>
        private bool _importVersionDifferent = false;

        /// <summary>
        /// 工事サマリの月次締日 ⇒伝送ファイル側の工事情報と締日が異なっていたら取込不可となるため
        /// </summary>
        public string NextWorkingYearMonthCutoffDate { get; set; }

        /// <summary>
        /// Only Map and _model are per instance. The static archive models and summary keep their
        /// values from earlier runs.
        /// </summary>
        public DataImportFormViewModel()
        {
            Map = new HashMap();
            _model = new DataImportFormModel();
        }

        /// <summary>
        /// Returns at once and runs LoadData2 on a background thread, so it does not keep the
        /// process alive. Each call replaces _Thread, and nothing here waits for or stops an
        /// earlier thread.
        /// </summary>
        public void LoadData()
        {
            _Thread = new Thread(LoadData2);
            _Thread.IsBackground = true;
            _Thread.Start();
        }

        /// <summary>
        /// The two flags are captured by the lambda, so the values at call time are the ones
        /// ImportData2 sees. It runs as a background thread like LoadData.
        /// </summary>
        public void ImportData(bool oldDateCheckFlg, bool siteIdCheckFlg)
        {
            _Thread = new Thread(() => ImportData2(oldDateCheckFlg, siteIdCheckFlg));
            _Thread.IsBackground = true;
            _Thread.Start();
        }

        #region LoadData周辺
        /// <summary>
        /// サマリファイルの情報から工事DBを作成して、
        /// 工事全体設定XMLに工事DBのファイルパスを書き込みます。
        /// </summary>
        private void CreateDbFileFromSummaryXml()
        {
            BaseViewModel baseViewModel = new BaseViewModel();
            string constructionDbFileFullPath;

            // 工事情報DBファイル作成
            if (!baseViewModel.CreateConstructionDbFile(
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                    CurrentCondition.ReportingCompanyBranchCode,
                    SummaryXml.PrimaryKyosaiKeiyakuCode,
                    SummaryXml.PrimaryBranchCode,
                    SummaryXml.ConstructionCode
                ))
            {
                // On failure the five codes are concatenated only to label the log entry. The
                // method then returns without touching CurrentCondition. It returns nothing, so
                // ImportData2 continues after it either way.
                constructionDbFileFullPath = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode
                                             + CurrentCondition.ReportingCompanyBranchCode
                                             + SummaryXml.PrimaryKyosaiKeiyakuCode
                                             + SummaryXml.PrimaryBranchCode
                                             + SummaryXml.ConstructionCode;

                NLogger.Error("工事情報DBを作成できませんでした。 key = " + constructionDbFileFullPath);
                return;
            }

            //申請建設業コードは去年の値を再利用するので、このタイミングで適切な値を入れる
            string selectedApplicationConstructionCode = GetSelectedApplicationConstructionCode(SummaryXml.PrimaryKyosaiKeiyakuCode, SummaryXml.PrimaryBranchCode, SummaryXml.ConstructionCode, false);

            // Copies the summary's construction details into CurrentCondition, passing empty alias
            // fields. The icon and application construction code are looked up with the same
            // primary company, branch and construction codes.
            CurrentCondition.SetConstructionMainInformation(
                SummaryXml.PrimaryKyosaiKeiyakuCode,
                SummaryXml.PrimaryBranchCode,
                SummaryXml.ConstructionCode,
                SummaryXml.PrimaryKyosaiKeiyakuName,
                "",
                SummaryXml.ConstructionName,
                "",
                SummaryXml.ConstructionStartingDate,
                SummaryXml.ConstructionCompletionDate,
                SummaryXml.CutoffDay,
                SummaryXml.ReportType,
                SummaryXml.ElectronicApplicationStatus,
                GetSelectedConstructionIcon(SummaryXml.PrimaryKyosaiKeiyakuCode, SummaryXml.PrimaryBranchCode, SummaryXml.ConstructionCode, false),
                selectedApplicationConstructionCode);

            // Runs only after CurrentCondition has been set from the summary, so the attach works
            // with the new construction's values.
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// Takes the directory part of the given path, so a file path gives its containing folder.
        /// A folder that does not exist leaves InputDirPath unchanged and skips the re-attach.
        /// </summary>
        public void UpdateCurrentCondition(string inputDirPath)
        {
            var directoryPath = Path.GetDirectoryName(inputDirPath);
            if (!Directory.Exists(directoryPath))
            {
                return;
            }

            CurrentCondition.InputDirPath = directoryPath;
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 工事選択されてない場合はパラメータにnullを渡すこと
        /// </summary>
        private void LoadData2()
        {
            // Stays 0 unless a ZIP load returns a code. A FunctionType other than 3 or 4 keeps it
            // at 0 all the way to CheckResultAndFireEvent.
            int result = 0;

            try
            {
                // An empty FILE_NAME clears all ten title/value pairs so the confirmation screen
                // shows nothing. The method then returns before any progress event or database
                // open. The finally block still runs CloseDb.
                string filePath = Map.Get("FILE_NAME");

                //Q-話① ファイルが未指定の場合に備えて...
                if (filePath == "")
                {
                    Map.Put("INFORMATION_01_TITLE", "");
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
                    return;
                }

                // Start time for the one-second minimum. Each wait below sleeps 1000 minus the
                // elapsed milliseconds: a check that took 350 ms sleeps 650 ms, while one that
                // took 1200 ms gives -200 and does not sleep.
                DateTime dt_Start = DateTime.Now;
                int sleep_Wait_Time = 0;

                #region プログレスバー表示
                // Cleared so that a code left from an earlier run is not shown alongside this
                // run's progress display.
                MessageCode = string.Empty;
                EventDelegation(EventShownProgressBarConfirm);
                #endregion

                // Every exit from the try after this point either rolls back or commits, and the
                // finally block closes the database. LoadZipData commits and begins again
                // internally around the attach, so work before that point is already committed.
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // The encoding is passed to every model that reads the archive contents. The
                // extension is upper-cased so that .zip and .ZIP compare equal.
                const string encoding = "shift_jis";
                string ext = Path.GetExtension(filePath).ToUpper();

                // FunctionType values other than 3 and 4 match no case and fall through with
                // result still 0.
                switch (FunctionType)
                {
                    case 3:
                        if (ext == ".ZIP")
                        {
                            result = LoadZipData(CurrentCondition.CurrentDbControl, filePath, encoding);
                            if (result == 0)
                            {
                                // A ZIP that loaded cleanly but whose summary OperationType is not
                                // WorkingHistory is rejected with W0134, the same code given to a
                                // non-ZIP file.
                                if (SummaryXml.OperationType != "WorkingHistory")
                                {
                                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                                    sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(dt_Start)).TotalMilliseconds;
                                    if (0 < sleep_Wait_Time)
                                    {
                                        Thread.Sleep(sleep_Wait_Time);
                                    }

                                    MessageCode = "W0134";
                                    EventDelegation(EventShownWarningMessage);
                                    return;
                                }
                            }
                            else
                            {
                                // Rolling back discards what LoadZipData wrote after its last
                                // BeginTransaction. Anything it committed before switching the
                                // attached database stays.
                                CurrentCondition.CurrentDbControl.RollbackTransaction();
                                sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(dt_Start)).TotalMilliseconds;
                                if (0 < sleep_Wait_Time)
                                {
                                    Thread.Sleep(sleep_Wait_Time);
                                }

                                // Maps LoadZipData's result to a view message code. A password
                                // typed for an archive that opened without one returns 3054 and
                                // becomes W0054. An upper company differing from the reporting
                                // company returns 3056 and becomes W0322. Codes not listed fall to
                                // W0135, including 8001 and 8002, for which LoadZipData has
                                // already raised its own event.
                                if (result == 7006 || result == InfoImportDone)
                                {
                                    MessageCode = "W0136";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == 5002)
                                {
                                    MessageCode = "W0134";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == ErrorNoData)
                                {
                                    MessageCode = "E0027";  
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == ErrorNothingVersion)
                                {
                                    MessageCode = "E0020";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == ErrorFileVersionNeedUpgrade)
                                {
                                    MessageCode = "E0028";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == ErrorAppVersionNeedUpgrade)
                                {
                                    MessageCode = "E0029";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == 9016)
                                {
                                    MessageCode = "W0280";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == WarnUpperCompanyIsNotMatchToSelectedCompany)
                                {
                                    MessageCode = "W0322";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == WarnInvalidPassword)
                                {
                                    MessageCode = "W0054";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else
                                {
                                    MessageCode = "W0135";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                return;
                            }
                        }
                        else
                        {
                            // With FunctionType 3, any extension other than ZIP is refused with
                            // W0134 without opening the file.
                            CurrentCondition.CurrentDbControl.RollbackTransaction();
                            sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(dt_Start)).TotalMilliseconds;
                            if (0 < sleep_Wait_Time)
                            {
                                Thread.Sleep(sleep_Wait_Time);
                            }

                            MessageCode = "W0134";
                            EventDelegation(EventShownWarningMessage);
                            return;
                        }
                        break;
                    // Mirrors case 3 but expects a construction archive.
                    case 4:
                        if (ext == ".ZIP")
                        {
                            result = LoadZipData(CurrentCondition.CurrentDbControl, filePath, encoding);
                            if (result == 0)
                            {
                                // Any OperationType other than Construction in the summary gets
                                // W0134, matching the wrong-extension case below.
                                if (SummaryXml.OperationType != "Construction")
                                {
                                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                                    sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(dt_Start)).TotalMilliseconds;
                                    if (0 < sleep_Wait_Time)
                                    {
                                        Thread.Sleep(sleep_Wait_Time);
                                    }

                                    MessageCode = "W0134";
                                    EventDelegation(EventShownWarningMessage);
                                    return;
                                }
                            }
                            else
                            {
                                CurrentCondition.CurrentDbControl.RollbackTransaction();
                                sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(dt_Start)).TotalMilliseconds;
                                if (0 < sleep_Wait_Time)
                                {
                                    Thread.Sleep(sleep_Wait_Time);
                                }

                                // Same mapping as case 3 plus 7014, 7015, 7016 and 7017. There are
                                // no entries for 9016 or 3056, so those fall to W0135 here.
                                if (result == 7006 || result == InfoImportDone)
                                {
                                    MessageCode = "W0136";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == 5002)
                                {
                                    MessageCode = "W0134";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == 7014)
                                {
                                    MessageCode = "E0023";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == ErrorNoData)
                                {
                                    MessageCode = "E0027";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == ErrorNothingVersion)
                                {
                                    MessageCode = "E0020";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == ErrorFileVersionNeedUpgrade)
                                {
                                    MessageCode = "E0028";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == ErrorAppVersionNeedUpgrade)
                                {
                                    MessageCode = "E0029";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == 7015)
                                {
                                    MessageCode = "W0281";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == 7016)
                                {
                                    MessageCode = "W0304";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == WarnInvalidPassword)
                                {
                                    MessageCode = "W0054";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else if (result == 7017)
                                {
                                    MessageCode = "W0501";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                else
                                {
                                    MessageCode = "W0135";
                                    EventDelegation(EventShownWarningMessage);
                                }
                                return;
                            }
                        }
                        else
                        {
                            CurrentCondition.CurrentDbControl.RollbackTransaction();
                            sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(dt_Start)).TotalMilliseconds;
                            if (0 < sleep_Wait_Time)
                            {
                                Thread.Sleep(sleep_Wait_Time);
                            }

                            MessageCode = "W0134";
                            EventDelegation(EventShownWarningMessage);
                            return;
                        }
                        break;
                }

                // Reached only with result 0, either from a ZIP of the expected type or from a
                // FunctionType outside 3 and 4. CheckResultAndFireEvent therefore raises
                // InfoConfirmedOk, and that event goes out before the commit.
                sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(dt_Start)).TotalMilliseconds;
                if (0 < sleep_Wait_Time)
                {
                    Thread.Sleep(sleep_Wait_Time);
                }
                CheckResultAndFireEvent(result, filePath);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (SQLiteException ex)
            {
                // Each exception type rolls back and raises one code. Work that LoadZipData
                // committed before the attach is not undone by this rollback.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(ErrorDbError);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(UnexpectedError);
            }
            finally
            {
                // Also runs on the empty-file return, which never opened the database.
                CurrentCondition.CurrentDbControl.CloseDb();
            }

        }

        /// <summary>
        /// その他形式を、原本読み込みCSV取込を行い就労対策システムで取込む。
        /// </summary>
        /// <param name="fileName"> 取込ファイルの絶対パス </param>
        /// <returns> SummaryXmlできなかった場合は、1 </returns>
        private int LoadCsvData(SqliteController.DbControl dbcontrol, string fileName, string encoding)
        {
            // The instance created here stays in _csvOriginalFormat for the relation checks, the
            // temporary load and the FunctionType 2 file history.
            _csvOriginalFormat = new GetDesignatedFormatCsvModel(fileName, encoding, true, false);

            // Only reportTotalCountDaily is filled, from the parsed row count. isFormat4 keeps its
            // initial false for the whole method, so the monthly branch below cannot be chosen.
            int reportTotalCountMonthly = 0;
            int reportTotalCountDaily = 0;
            int csvDataCount = 0;
            string selectedCommandType = "形式エラー";
            bool isFormat4 = false;
            bool isFormat5 = false;

            // Placeholder display: if an early return happens, the confirmation screen shows 形式エラー
            // with a count of 0.
            Map.Put("INFORMATION_01_TITLE", "業務種別");
            Map.Put("INFORMATION_02_TITLE", "種別");
            Map.Put("INFORMATION_03_TITLE", "件数");
            Map.Put("INFORMATION_04_TITLE", "");
            Map.Put("INFORMATION_05_TITLE", "");
            Map.Put("INFORMATION_06_TITLE", "");
            Map.Put("INFORMATION_07_TITLE", "");
            Map.Put("INFORMATION_08_TITLE", "");
            Map.Put("INFORMATION_09_TITLE", "");
            Map.Put("INFORMATION_10_TITLE", "");
            Map.Put("INFORMATION_01_VALUE", "就労報告 独自様式");
            Map.Put("INFORMATION_02_VALUE", selectedCommandType);
            Map.Put("INFORMATION_03_VALUE", csvDataCount.ToString());
            Map.Put("INFORMATION_04_VALUE", "");
            Map.Put("INFORMATION_05_VALUE", "");
            Map.Put("INFORMATION_06_VALUE", "");
            Map.Put("INFORMATION_07_VALUE", "");
            Map.Put("INFORMATION_08_VALUE", "");
            Map.Put("INFORMATION_09_VALUE", "");
            Map.Put("INFORMATION_10_VALUE", "");

            #region テンポラリデータ登録
            // Fixed placeholder codes are assigned before reading.
            // CreateTemporaryCsvWithOriginalFormat later replaces the reporter with the reporting
            // company and the receiver with each upper company in turn.
            _csvOriginalFormat.ReceiverKyosaiKeiyakuCode = "tempReceiverKyosaiKeiyakuCode";
            _csvOriginalFormat.ReceiverBranchCode = "tempReceiverBranchCode";
            _csvOriginalFormat.ReporterKyosaiKeiyakuCode = "tempReporterKyosaiKeiyakuCode";
            _csvOriginalFormat.ReporterBranchCode = "tempReporterBranchCode";
            // Reads the file as kind "5". The switch turns known failure codes into the event
            // shown to the user and returns 1. 8026 is returned unchanged with no event, and codes
            // not listed, including 0, continue as success.
            int result = _csvOriginalFormat.ExecuteReadCsvFile("5", CurrentCondition.CurrentDbControl);
            switch (result)
            {
                case 6001:
                case 6002:
                    EventDelegation(WarnUnidentifiedFileFormat);
                    return 1;
                // The raised event can differ from the incoming code: 8004 raises
                // WarnNoHistoryDataFound and 8013 raises WarnNoWorkerDataFound.
                case WarnInComplateRefrectionToConstruction:
                    EventDelegation(WarnNoHistoryDataFound);
                    return 1;
                case WarnFileDataFormatErrorInCsv:
                    EventDelegation(WarnFileDataFormatErrorInCsv);
                    return 1;
                case 8013:
                    EventDelegation(WarnNoWorkerDataFound);
                    return 1;
                // 8015 raises WarnNoConstructionDataFound. 8025, like 6001 and 6002, raises the
                // unidentified-format warning.
                case 8015:
                    EventDelegation(WarnNoConstructionDataFound);
                    return 1;
                case WarnDifferentCutoffDateInCsv:
                    EventDelegation(WarnDifferentCutoffDateInCsv);
                    return 1;
                case WarnOutOfRangeCutOffDate:
                    EventDelegation(WarnOutOfRangeCutOffDate);
                    return 1;
                case 8025:
                    EventDelegation(WarnUnidentifiedFileFormat);
                    return 1;
                case 8026:
                    return result;
                case 8027:
                    // The next cutoff date is copied into the public property before the event is
                    // raised, so the view can show it with WarnWorkingYearMonthCutoffDate.
                    NextWorkingYearMonthCutoffDate = _csvOriginalFormat.NextWorkingYearMonthCutoffDate;
                    EventDelegation(WarnWorkingYearMonthCutoffDate);
                    return 1;
            }
            result = 0;
            #endregion

            #region 絶対確認判定(現状入れていない)

            if (result == 0)
            {
                // isFormat5 is true only when CsvDataCount parses as an int. "12" gives true and
                // 12, while "" or "12件" gives false and leaves the count at 0, which later ends in
                // WarnUnidentifiedFileFormat.
                isFormat5 = int.TryParse(_csvOriginalFormat.CsvDataCount, out reportTotalCountDaily);
            }
            // The codes read from the CSV are packed into a SummaryXmlForExport so that the same
            // attach routine used for ZIP summaries can select the construction.
            string tempKyosaiKeiyakuCode = _csvOriginalFormat.ResultKyosaiKeiyakuCode;
            string tempBranchCode = _csvOriginalFormat.ResultBranchCode;
            string tempConstructionCode = _csvOriginalFormat.ResultConstructionCode;
            string tempFirstKyosaiKeiyakuCode = _csvOriginalFormat.ResultFirstKyosaiKeiyakuCode;
            string tempFirstBranchCode = _csvOriginalFormat.ResultFirstBranchCode;
            SummaryXmlForExport item = new SummaryXmlForExport();
            item.ConstructionCode = tempConstructionCode;
            item.PrimaryKyosaiKeiyakuCode = tempKyosaiKeiyakuCode;
            item.PrimaryBranchCode = tempBranchCode;
            item.FirstKyosaiKeiyakuCode = tempFirstKyosaiKeiyakuCode;
            item.FirstBranchCode = tempFirstBranchCode;
            // 読み込みデータの各IDを切替
            CurrentCondition.CurrentDbControl.CommitTransaction();
            // The attach closes the connection and replaces dbcontrol through ref, so the open
            // transaction is committed first and a new one begun on the re-attached connection.
            bool changeConstructionControl = ChangeDbAttachAndWriteSettingXml(ref dbcontrol, item);
            CurrentCondition.CurrentDbControl.BeginTransaction();

            // False when any of the three codes is empty or no matching construction row is
            // registered.
            if (!changeConstructionControl)
            {
                EventDelegation(WarnNoConstructionDataFound);
                return 1;
            }

            #endregion

            #region 月次日次検証
            // 月次日次取込時の確認処理
            if (!(!isFormat4 & !isFormat5))
            {
                // The outer test passes when either flag is set. The branches pick monthly only
                // when isFormat4 alone is true and daily only when isFormat5 alone is true. Both
                // true leaves 形式エラー and a count of 0. With isFormat5 true and a count of 12, this
                // gives 日次 and 12.
                if (!(isFormat4 == isFormat5) & isFormat4)
                {
                    // 月次
                    csvDataCount = reportTotalCountMonthly;
                    selectedCommandType = "月次";
                }
                else if (!(isFormat4 == isFormat5) & isFormat5)
                {
                    // 日次
                    csvDataCount = reportTotalCountDaily;
                    selectedCommandType = "日次";
                }
            }
            #endregion

            #region 確認画面データ設定

            // Rewrites the display with the resolved type and count, replacing the placeholders
            // set at the top.
            Map.Put("INFORMATION_01_TITLE", "業務種別");
            Map.Put("INFORMATION_02_TITLE", "種別");
            Map.Put("INFORMATION_03_TITLE", "件数");
            Map.Put("INFORMATION_04_TITLE", "");
            Map.Put("INFORMATION_05_TITLE", "");
            Map.Put("INFORMATION_06_TITLE", "");
            Map.Put("INFORMATION_07_TITLE", "");
            Map.Put("INFORMATION_08_TITLE", "");
            Map.Put("INFORMATION_09_TITLE", "");
            Map.Put("INFORMATION_10_TITLE", "");
            Map.Put("INFORMATION_01_VALUE", "就労報告 独自様式");
            Map.Put("INFORMATION_02_VALUE", selectedCommandType);
            Map.Put("INFORMATION_03_VALUE", csvDataCount.ToString());
            Map.Put("INFORMATION_04_VALUE", "");
            Map.Put("INFORMATION_05_VALUE", "");
            Map.Put("INFORMATION_06_VALUE", "");
            Map.Put("INFORMATION_07_VALUE", "");
            Map.Put("INFORMATION_08_VALUE", "");
            Map.Put("INFORMATION_09_VALUE", "");
            Map.Put("INFORMATION_10_VALUE", "");
            #endregion

            #region 情報を共通部分に保存

            // Queries through dbcontrol, which after the attach above is the re-attached
            // connection. The row supplies the name kept for the action history and the
            // report_type checked next.
            DataTable dtConstruction = GetConstructionData(dbcontrol, tempKyosaiKeiyakuCode, tempBranchCode, tempConstructionCode);
            if (dtConstruction.Rows.Count < 1)
            {
                EventDelegation(WarnNoConstructionDataFound);
                return 1;
            }
            _constructionName = Util.DbNullToStringEmpty(dtConstruction.Rows[0]["construction_name"]);
            var reportType = Util.DbNullToStringEmpty(dtConstruction.Rows[0]["report_type"]);
            // Because isFormat4 stays false here, only the report_type "2" check can reject the
            // file.
            if (reportType == "1" & isFormat4) // 月次契約区分
            {
                EventDelegation(WarnDifferentReportTypeCsvIsFormat4);
                return 1;
            }
            if (reportType == "2" & isFormat5) // 日次契約区分
            {
                EventDelegation(WarnDifferentReportTypeCsvIsFormat5);
                return 1;
            }

            // No upper company for the selected construction tree means there is nobody to
            // attribute the rows to, so the check stops before the relation step.
            var dtConstructionTree = GetConstructionTreeUpperCompanies(dbcontrol);
            if (dtConstructionTree.Rows.Count < 1)
            {
                EventDelegation(WarnNoConstructionTreeDataFound);
                return 1;
            }

            // Still 形式エラー only when the row count did not parse, because the daily branch above is
            // the only one that changes it.
            if (selectedCommandType == "形式エラー")
            {
                EventDelegation(WarnUnidentifiedFileFormat);
                return 1;
            }
            // Every listed 3082xx code is raised as its own event and returns 1. A 1 from a failed
            // temporary-data step, or any unlisted code, matches no case and reaches the final
            // return 0.
            int relationResult = CheckDataRelation(dbcontrol, isFormat4);
            switch (relationResult)
            {
                case WarnNoPrimaryCompanyDataFound:
                    EventDelegation(WarnNoPrimaryCompanyDataFound);
                    return 1;
                case WarnNoConstructionRecordFound:
                    EventDelegation(WarnNoConstructionRecordFound);
                    return 1;
                case WarnNoFirstCompanyDataFound:
                    EventDelegation(WarnNoFirstCompanyDataFound);
                    return 1;
                case WarnNoUpperCompanyDataFound:
                    EventDelegation(WarnNoUpperCompanyDataFound);
                    return 1;
                case WarnNoOwnCompanyDataFound:
                    EventDelegation(WarnNoOwnCompanyDataFound);
                    return 1;
                case WarnNoWorkerDataFoundInConstruction:
                    EventDelegation(WarnNoWorkerDataFoundInConstruction);
                    return 1;
                case WarnNoConstructionTreeRecordFound:
                    EventDelegation(WarnNoConstructionTreeRecordFound);
                    return 1;
                case WarnConstructionDataEquality:
                    EventDelegation(WarnConstructionDataEquality);
                    return 1;
                case WarnOutOfRangeWorkingHistoryDate:
                    EventDelegation(WarnOutOfRangeWorkingHistoryDate);
                    return 1;
                case WarnWorkerDuplication:
                    EventDelegation(WarnWorkerDuplication);
                    return 1;
            }

            #endregion

            // 0 means every check passed and Map holds the final confirmation values.
            return 0;
        }

        /// <summary>
        /// 取込を行う建物業データと、Wガイドシステムのデータが一致しているか確認する。
        /// </summary>
        /// <returns> 一致率が100%であれば、0を返します。 </returns>
        private int CheckDataRelation(SqliteController.DbControl dbControl, bool isFormat4)
        {
            // Builds the temporary data from FILE_NAME for each upper company first. Any non-zero
            // result from that step, including 8002 for an empty tree, is reduced to 1.
            string fileName = Map.Get("FILE_NAME");

            // テンポラリデータ作成
            if (CreateTemporaryCsvWithOriginalFormat(dbControl, fileName) != 0)
            {
                return 1;
            }

            // Tells the CSV model which kind to compare: "4" when monthly, otherwise "5".
            if (isFormat4)
            {
                _csvOriginalFormat.ProcKindType = "4";
            }
            else
            {
                _csvOriginalFormat.ProcKindType = "5";
            }
            // 比較
            int result = _csvOriginalFormat.CheckDataRelation(dbControl);
            // The day-link check runs only when the first comparison returns 0, so the result is
            // the first non-zero code of the two, or 0 when both pass.
            if (result != 0)
            {
                return result;
            }

            // 日数紐付けチェック
            result = _csvOriginalFormat.CheckDataRelation2(dbControl);

            return result;
        }

        /// <summary>
        /// ZIPファイルを解凍・解析して、工事サマリXMLファイルを元に作成した工事情報DBファイルパスを
        /// 工事全体設定XMLファイルに書き込みます。
        /// （解凍と工事情報DB取得とTEMPORARYへの工事情報DB書き込み。工事情報表示用のDB書き込みとファイル展開は別）
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private int LoadZipData(SqliteController.DbControl dbControl, string fileName, string encoding)
        {
            // Starts as the unzip result and later becomes the content-check result, which the
            // caller maps to a message.
            int result = 0;
            // An empty string means no password was entered. It is compared with string.Empty, not
            // null.
            string zipPassword = Map.Get("password");
            
            //ZIP解凍
            ZipConstruction = new GetConstructInfoFromCsvModel(fileName, string.Empty, encoding, isConfirm: true);
            string unzippedDirPath;
            // The first attempt always uses no password, so unprotected archives open without one.
            result = ZipConstruction.ExecuteUnzip(fileName, CurrentCondition.TemporaryDirectoryPath, string.Empty, encoding, out unzippedDirPath);
            if (result != 0)
            {
                // A failed plain unzip is retried with the entered password. If no password was
                // entered, the unzip code is returned as is.
                if (!string.Empty.Equals(zipPassword))
                {
                    ZipConstruction = new GetConstructInfoFromCsvModel(fileName, zipPassword, encoding, isConfirm: true);
                    result = ZipConstruction.ExecuteUnzip(fileName, CurrentCondition.TemporaryDirectoryPath, zipPassword, encoding, out unzippedDirPath);
                    if (result != 0)
                    {
                        return result;
                    }
                }
                else
                {
                    return result;
                }
            }
            else
            {
                // An archive that opened without a password while one was entered is rejected with
                // 3054. LoadData2 shows this as W0054.
                if (!string.Empty.Equals(zipPassword))
                {
                    result = WarnInvalidPassword;
                    return result;
                }
            }

            /** サマリファイルの解析 **/
            SummaryXml = GetSummary();
            // summary.xml is read from the temporary directory, which also fills Map. A summary
            // without a construction code returns 9903.
            if (string.IsNullOrEmpty(SummaryXml.ConstructionCode))
            {
                result = ErrorNoDataInSummaryXml;
                return result;
            }

            /** 改定したバージョン確認を行う **/
            string proc_kind_type = "";
            // Only Construction and WorkingHistory get a kind. Any other OperationType leaves
            // proc_kind_type empty and skips the version check.
            if (SummaryXml.OperationType == "Construction")
            {
                proc_kind_type = RensaRix.Define.ColumnNameConstants.SystemCodeEnum.CONSTRUCTION.ToString();
            }
            else if (SummaryXml.OperationType == "WorkingHistory")
            {
                proc_kind_type = RensaRix.Define.ColumnNameConstants.SystemCodeEnum.WORK_HISTORY.ToString();
            }
            // Reset here so a "8" result from an earlier file does not carry into this one.
            _importVersionDifferent = false;
            if (!string.IsNullOrEmpty(proc_kind_type))
            {
                //バージョンの比較結果を取得
                string VersionCheckResult = VersionCheck.VersionCompare(dbControl, SummaryXml, proc_kind_type);
                // "0" and "8" continue. "7" returns 5005, "1" returns 5000, "5" returns 5001 and
                // "6" returns 5004. For example, "5" becomes ErrorFileVersionNeedUpgrade, which
                // LoadData2 shows as E0028.
                if (!"0".Equals(VersionCheckResult) && !"8".Equals(VersionCheckResult))
                {
                    //読込できないまたはバージョン違いのパターンの場合処理終了
                    int errCode = 0;
                    switch (VersionCheckResult)
                    {
                        case "7":
                            errCode = ErrorNoData;
                            break;
                        case "1":
                            errCode = ErrorNothingVersion;
                            break;
                        case "5":
                            errCode = ErrorFileVersionNeedUpgrade;
                            break;
                        case "6":
                            errCode = ErrorAppVersionNeedUpgrade;

                            break;
                    }
                    return errCode;
                }
                else if ("8".Equals(VersionCheckResult))
                {
                    //場合によっては、読込処理を行います
                    _importVersionDifferent = true;
                }
            }

            // 工事全体設定XMLに解答後の工事情報DBファイルを書き込む
            CurrentCondition.CurrentDbControl.CommitTransaction();
            // Same commit, attach and begin sequence as LoadCsvData, because the attach closes the
            // connection and swaps dbControl through ref. A false result is only acted on in the
            // WorkingHistory branch.
            bool changeConstructionControl = ChangeDbAttachAndWriteSettingXml(ref dbControl, SummaryXml);
            CurrentCondition.CurrentDbControl.BeginTransaction();
            
            // The extracted files are deleted once the summary has been read. The later content
            // checks are built from fileName, not from this directory.
            ZipConstruction.DeleteZip(unzippedDirPath);

            #region 取込コンテンツ確認

            if (SummaryXml.OperationType == "Construction")
            {
                // A fresh model is built for the content check, starting without a password and
                // carrying the version-difference flag.
                ZipConstruction = new GetConstructInfoFromCsvModel(fileName, string.Empty, encoding, isConfirm: true);
                if (_importVersionDifferent)
                {
                    ZipConstruction.ImportVersionDifferent = true;
                }
                else
                {
                    ZipConstruction.ImportVersionDifferent = false;
                }
                result = ZipConstruction.ExecuteContentConfirm(CurrentCondition.CurrentDbControl);

                // Retried with the entered password only when the plain check failed. The retry's
                // result replaces the first one.
                if (result != 0 && !string.Empty.Equals(zipPassword))
                {
                    ZipConstruction = new GetConstructInfoFromCsvModel(
                        fileName, zipPassword, encoding, isConfirm: true);
                    if (_importVersionDifferent)
                    {
                        ZipConstruction.ImportVersionDifferent = true;
                    }
                    else
                    {
                        ZipConstruction.ImportVersionDifferent = false;
                    }
                    result = ZipConstruction.ExecuteContentConfirm(
                            CurrentCondition.CurrentDbControl);
                }
            }

            // A working-history file is accepted only after three checks: its construction is
            // already registered, its upper company is the reporting company, and the construction
            // tree has upper companies.
            if (SummaryXml.OperationType == "WorkingHistory")
            {
                //工事情報取込チェックを追加
                if (!changeConstructionControl)
                {
                    // This path raises WarnNoConstructionDataFound here and also returns it, and
                    // LoadData2 then shows W0135 for the same code.
                    EventDelegation(WarnNoConstructionDataFound);
                    return WarnNoConstructionDataFound;
                }

                // 工事全体設定XMLに上部会社が含まれているか確認
                if (SummaryXml.UpperKyosaiKeiyakuCode != CurrentCondition.ReportingCompanyKyosaiKeiyakuCode
                    || SummaryXml.UpperBranchCode != CurrentCondition.ReportingCompanyBranchCode)
                {
                    // Compares the summary's upper company with the reporting company, both code
                    // and branch. Any difference returns 3056.
                    return WarnUpperCompanyIsNotMatchToSelectedCompany;
                }

                // 建物業テーブルに会社情報が存在するか確認
                DataTable dtConstructionTree = GetConstructionTreeUpperCompanies(dbControl);
                // Without upper companies there is no receiver for the history rows. The event is
                // raised here and the code is also returned.
                if (dtConstructionTree.Rows.Count < 1)
                {
                    EventDelegation(WarnNoConstructionTreeDataFound);
                    return WarnNoConstructionTreeDataFound;
                }

                // Builds the model that ImportData2 later uses. It reads with no password first
                // and retries with the entered one when that fails.
                ZipWorkingHistory = new GetWorkingHistoryInfoModel(fileName, string.Empty, encoding, isConfirm: true);
                if (_importVersionDifferent)
                {
                    ZipWorkingHistory.ImportVersionDifferent = true;
                }
                else
                {
                    ZipWorkingHistory.ImportVersionDifferent = false;
                }
                result = ZipWorkingHistory.ExecuteReadCsvFile(dbControl);
                if (result != 0 && !string.Empty.Equals(zipPassword))
                {
                    ZipWorkingHistory = new GetWorkingHistoryInfoModel(fileName, zipPassword, encoding, isConfirm: true);
                    if (_importVersionDifferent)
                    {
                        ZipWorkingHistory.ImportVersionDifferent = true;
                    }
                    else
                    {
                        ZipWorkingHistory.ImportVersionDifferent = false;
                    }
                    result = ZipWorkingHistory.ExecuteReadCsvFile(dbControl);
                }
                // CutoffDay is set after reading, from the construction currently selected in
                // CurrentCondition.
                ZipWorkingHistory.CutoffDay = CurrentCondition.SelectedConstructionCutoffDay;
            }
            #endregion

            // 0 only when the content check or working-history read passed. Construction and
            // working-history files otherwise return that step's code.
            return result;
        }

        private void CheckResultAndFireEvent(int result, string fileName)
        {
            // Translates a result code into the event raised. 0 gives InfoConfirmedOk. 4002 raises
            // WarnInvalidPassword. 5003, 9903 and unlisted codes raise WarnTamperproofError, with
            // unlisted codes also logged with the file name. 7005 raises the unidentified-format
            // warning and 7013 WarnImportError. 7008 raises nothing.
            switch (result)
            {
                case 0:
                    EventDelegation(InfoConfirmedOk);
                    break;
                case WarnInvalidPassword:
                    EventDelegation(WarnInvalidPassword);
                    break;
                case InfoImportDone:
                    EventDelegation(WarnInvalidPassword);
                    break;
                case ErrorNothingVersion:
                    EventDelegation(ErrorNothingVersion);
                    break;
                case ErrorFileVersionNeedUpgrade:
                    EventDelegation(ErrorFileVersionNeedUpgrade);
                    break;
                case 5003:
                    EventDelegation(WarnTamperproofError);
                    break;
                case ErrorAppVersionNeedUpgrade:
                    EventDelegation(ErrorAppVersionNeedUpgrade);
                    break;
                case ErrorNoData:
                    EventDelegation(ErrorNoData);
                    break;
                case 7005:
                    EventDelegation(WarnUnidentifiedFileFormat);
                    break;
                case 7008:
                    break;
                case 7013:
                    EventDelegation(WarnImportError);
                    break;
                case ErrorNoDataInSummaryXml:
                    EventDelegation(WarnTamperproofError);
                    break;
                default:
                    EventDelegation(WarnTamperproofError);
                    NLogger.Warn("想定外のファイル形式でした。ファイル名：" + fileName);
                    break;
            }
        }

        /// <summary>
        /// サマリファイルを読み込みます
        /// </summary>
        /// <returns></returns>
        private SummaryXmlForExport GetSummary()
        {
            // Reads summary.xml from the temporary directory and copies its ten title/value pairs
            // into Map. The confirmation screen therefore shows whatever the archive's summary
            // declares.
            SummaryXmlForExport xml = SummaryXmlForExportOperation.ReadXmlFile(Path.Combine(RensaRix.Common.CurrentCondition.GetInstance().TemporaryDirectoryPath, "summary.xml"));
            Map.Put("INFORMATION_01_TITLE", xml.Information01Title);
            Map.Put("INFORMATION_01_VALUE", xml.Information01Value);
            Map.Put("INFORMATION_02_TITLE", xml.Information02Title);
            Map.Put("INFORMATION_02_VALUE", xml.Information02Value);
            Map.Put("INFORMATION_03_TITLE", xml.Information03Title);
            Map.Put("INFORMATION_03_VALUE", xml.Information03Value);
            Map.Put("INFORMATION_04_TITLE", xml.Information04Title);
            Map.Put("INFORMATION_04_VALUE", xml.Information04Value);
            Map.Put("INFORMATION_05_TITLE", xml.Information05Title);
            Map.Put("INFORMATION_05_VALUE", xml.Information05Value);
            Map.Put("INFORMATION_06_TITLE", xml.Information06Title);
            Map.Put("INFORMATION_06_VALUE", xml.Information06Value);
            Map.Put("INFORMATION_07_TITLE", xml.Information07Title);
            Map.Put("INFORMATION_07_VALUE", xml.Information07Value);
            Map.Put("INFORMATION_08_TITLE", xml.Information08Title);
            Map.Put("INFORMATION_08_VALUE", xml.Information08Value);
            Map.Put("INFORMATION_09_TITLE", xml.Information09Title);
            Map.Put("INFORMATION_09_VALUE", xml.Information09Value);
            Map.Put("INFORMATION_10_TITLE", xml.Information10Title);
            Map.Put("INFORMATION_10_VALUE", xml.Information10Value);
            return xml;
        }

        /// <summary>
        /// （！！検証前！！）既存形式CSVを共通テンポラリ形式CSVに変換する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private int CreateTemporaryCsvWithOriginalFormat(SqliteController.DbControl dbControl, string fileName)
        {
            // Returns 8002 when there are no upper companies. Otherwise the reporter is the
            // reporting company and one temporary fetch runs per upper company.
            DataTable dtConstructionTree = GetConstructionTreeUpperCompanies(dbControl);
            if (dtConstructionTree.Rows.Count < 1)
            {
                return WarnNoConstructionTreeDataFound;
            }

            // 自社に同じ
            _csvOriginalFormat.ReporterKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            _csvOriginalFormat.ReporterBranchCode = CurrentCondition.ReportingCompanyBranchCode;

            foreach (DataRow dr in dtConstructionTree.Rows)
            {
                _csvOriginalFormat.ReceiverKyosaiKeiyakuCode = dr["upper_kyosai_keiyaku_code"].ToString();
                _csvOriginalFormat.ReceiverBranchCode = dr["upper_branch_code"].ToString();
                // The fetch result is not checked, so the method returns 0 once the loop ends.
                _csvOriginalFormat.ExecuteFetchTemporaryData(dbControl, fileName);
            }

            return 0;
        }
        #endregion

        #region ImportData周辺
        /// <summary>
        /// 本取込
        /// </summary>
        private void ImportData2(bool oldDateCheckFlg, bool siteIdCheckFlg)
        {
            string fileType = "";
            int result = 0;
            string filePath = "";
            string ext = "";
            // Set when the construction upsert returned 8004. The warning has then already been
            // shown, and the final InfoImportDone is suppressed.
            bool isWarnFileDataFormatErrorInCsvOfZipContent = false;

            DateTime startTime = DateTime.Now;
            int sleep_Wait_Time = 0;

            #region プログレスバー表示
            // The progress display is requested before the try, so even the empty-file and failure
            // paths show it first.
            EventDelegation(EventShownProgressBarImporting);
            #endregion

            try
            {
                // An empty FILE_NAME waits out the second and reports WarnFileNotFound without
                // opening the database.
                filePath = Map.Get("FILE_NAME");
                if (filePath == "")
                {
                    sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(startTime)).TotalMilliseconds;
                    if (0 < sleep_Wait_Time)
                    {
                        Thread.Sleep(sleep_Wait_Time);
                    }
                    EventDelegation(WarnFileNotFound);
                    return;
                }

                ext = Path.GetExtension(filePath).ToUpper();

                // For anything but CSV, the summary in the temporary directory decides whether the
                // construction is already registered or must be created.
                if (ext != ".CSV")
                {
                    CurrentCondition.CurrentDbControl.OpenDb();

                    SqliteController.DbControl db = CurrentCondition.CurrentDbControl;
                    // Re-reads summary.xml and refreshes Map and the static SummaryXml before the
                    // attach.
                    SummaryXml = GetSummary();
                    // A failed attach, whether from empty codes or no registered construction, is
                    // treated as a new construction built from the summary.
                    if (!ChangeDbAttachAndWriteSettingXml(ref db, SummaryXml))
                    {
                        var kyosaiKeiyakuCode = SummaryXml.PrimaryKyosaiKeiyakuCode;
                        var branchCode = SummaryXml.PrimaryBranchCode;
                        var constructionCode = SummaryXml.ConstructionCode;
                        // Holds the summary's ConstructionName, which is passed to the
                        // new-construction history entry below.
                        var kyosaiKeiyakuName = SummaryXml.ConstructionName;

                        var myCompanyCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
                        var myBranchCode = CurrentCondition.ReportingCompanyBranchCode;

                        //申請建設業コードは去年の値を再利用するので、このタイミングで適切な値を入れる
                        string selectedApplicationConstructionCode = GetSelectedApplicationConstructionCode(kyosaiKeiyakuCode, branchCode, constructionCode, false);

                        // Fills CurrentCondition from the summary with empty aliases and optional
                        // fields. This happens before the DB file is created, because the attach
                        // below works from these values.
                        CurrentCondition.SetConstructionAllInformation(
                            SummaryXml.PrimaryKyosaiKeiyakuCode,
                            SummaryXml.PrimaryBranchCode,
                           SummaryXml.ConstructionCode,
                           SummaryXml.PrimaryKyosaiKeiyakuName,
                           "",
                           SummaryXml.ConstructionName,
                           "",
                           SummaryXml.ConstructionStartingDate,
                           SummaryXml.ConstructionCompletionDate,
                           SummaryXml.CutoffDay,
                           SummaryXml.ReportType,
                           SummaryXml.FirstKyosaiKeiyakuCode,
                           SummaryXml.FirstBranchCode,
                           "",
                           "",
                           "",
                           "",
                           "",
                           "",
                           SummaryXml.ElectronicApplicationStatus,
                           GetSelectedConstructionIcon(kyosaiKeiyakuCode, branchCode, constructionCode, false),
                           selectedApplicationConstructionCode,
                            "", "", "");

                        // Failure is turned into an exception so the outer catch rolls back and
                        // raises UnexpectedError.
                        if (!CreateConstructionDbFile(myCompanyCode, myBranchCode, kyosaiKeiyakuCode,
                                branchCode, constructionCode))
                        {
                            string err = "工事情報DBを作成できませんでした。";
                            NLogger.Error(err);
                            throw new Exception(err);
                        }

                        // The new-construction history entry is written only when both checks were
                        // requested.
                        if (oldDateCheckFlg & siteIdCheckFlg)
                        {
                            //新規取込の場合は警告を出さない
                            AddActionHistorySaveNewConstruction(kyosaiKeiyakuName, null);
                        }
                    }

                    // Closed here because the attach below and the transaction that follows use a
                    // fresh open.
                    CurrentCondition.CurrentDbControl.CloseDb();
                }

                // Attaches the construction now named in CurrentCondition. Failure is raised as an
                // exception, ending in UnexpectedError.
                if (!ChangeAttachFileAndSaveToXml())
                {
                    string err = "工事情報DBに接続できませんでした。";
                    NLogger.Error(err);
                    throw new Exception(err);
                }

                // Opens the connection and starts the transaction. Each early exit below first
                // rolls it back and closes the database.
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();

                /** 変換の実行 **/
                if (ext != ".CSV" & ext != ".ZIP")
                {
                    // Extensions other than CSV and ZIP are refused only after the attach, with
                    // WarnUnidentifiedFileType.
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                    CurrentCondition.CurrentDbControl.CloseDb();
                    sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(startTime)).TotalMilliseconds;
                    if (0 < sleep_Wait_Time)
                    {
                        Thread.Sleep(sleep_Wait_Time);
                    }
                    EventDelegation(WarnUnidentifiedFileType);
                    return;
                }

                if (ext == ".ZIP")
                {
                    // Set only when site-ID checking is off. It makes the monthly working-history
                    // rows be refreshed after the construction upsert.
                    bool isUpperKyosaiKeiyakuConstructionLoaded = false;
                    if (SummaryXml.OperationType == "Construction")
                    {
                        // With siteIdCheckFlg set, a false CHeckSiteIdDefference result stops the
                        // import and raises EventSiteIdCheck so the view can ask again.
                        if (siteIdCheckFlg)
                        {
                            // 工事取込＆新たに現場コードが付与された報告会社の場合は新たに工事情報を作成するので、チェックする必要はない
                            if (!ZipConstruction.CHeckSiteIdDefference(CurrentCondition.CurrentDbControl))
                            {
                                CurrentCondition.CurrentDbControl.RollbackTransaction();
                                CurrentCondition.CurrentDbControl.CloseDb();

                                sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(startTime)).TotalMilliseconds;
                                if (0 < sleep_Wait_Time)
                                {
                                    Thread.Sleep(sleep_Wait_Time);
                                }
                                EventDelegation(EventSiteIdCheck);
                                return;
                            }
                        }
                        else
                        {
                            isUpperKyosaiKeiyakuConstructionLoaded = true;
                        }

                        // 一時テーブルのロード 工事データ
                        result = CreateTemporaryZipTypeConstruction(CurrentCondition.CurrentDbControl);
                        // The temporary tables are filled from the ZipConstruction that the
                        // confirmation phase left in the static field.
                        if (result == 0)
                        {
                            if (oldDateCheckFlg)
                            {
                                // 一時テーブルの日付確認
                                int CheckResult = CheckTemporaryDateZipTypeConstruction(CurrentCondition.CurrentDbControl);
                                // A non-zero date check means the file is older than data already
                                // loaded. The import is rolled back and reported as
                                // CheckOldDateUpdate (2025).
                                if (CheckResult != 0)
                                {
                                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                                    CurrentCondition.CurrentDbControl.CloseDb();
                                    sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(startTime)).TotalMilliseconds;
                                    if (0 < sleep_Wait_Time)
                                    {
                                        Thread.Sleep(sleep_Wait_Time);
                                    }
                                    EventDelegation(CheckOldDateUpdate);
                                    return;
                                }
                            }
                            // 工事データのインサート・アップデート
                            result = ImportZipTypeConstruction(CurrentCondition.CurrentDbControl);
                            // 0 marks the upsert as complete. Any other code except 8004 leaves
                            // fileType empty and is handled by the failure block below.
                            if (result == 0)
                            {
                                fileType = ImportTypeConstructionZip;
                            }
                            else if (result == WarnInComplateRefrectionToConstruction)
                            {
                                // 8004 is reported to the user but treated as success: result is
                                // reset to 0 and the construction path continues. The flag then
                                // suppresses InfoImportDone at the end.
                                sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(startTime)).TotalMilliseconds;
                                if (0 < sleep_Wait_Time)
                                {
                                    Thread.Sleep(sleep_Wait_Time);
                                }
                                EventDelegation(WarnInComplateRefrectionToConstruction);
                                isWarnFileDataFormatErrorInCsvOfZipContent = true;
                                result = 0;
                                fileType = ImportTypeConstructionZip;
                            }

                            //工事情報を取込んだら、工事情報を更新を再度行って、
                            //工事と就労情報とのデータの整合性を取る
                            if (isUpperKyosaiKeiyakuConstructionLoaded)
                            {
                                // The refresh runs inside the same transaction, so a later
                                // rollback also undoes it.
                                var dict = new HashMap();
                                dict.Put("updated_user", CurrentCondition.UserName);
                                ZipConstruction.UpdateTrWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, dict);
                            }
                        }
                    }

                    if (SummaryXml.OperationType == "WorkingHistory")
                    {
                        // 一時テーブルのロード
                        result = CreateTemporaryZipTypeWorkingHistory(CurrentCondition.CurrentDbControl);
                        // Loads temporary rows for every upper company, stamped with one shared
                        // time. This also records the receiver used by the FunctionType 3 file
                        // history.
                        if (result == 0)
                        {
                            if (oldDateCheckFlg)
                            {
                                // 一時テーブルの日付確認
                                int CheckResult = CheckTemporaryDateZipTypeWorkingHistory(CurrentCondition.CurrentDbControl);
                                if (CheckResult != 0)
                                {
                                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                                    CurrentCondition.CurrentDbControl.CloseDb();
                                    sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(startTime)).TotalMilliseconds;
                                    if (0 < sleep_Wait_Time)
                                    {
                                        Thread.Sleep(sleep_Wait_Time);
                                    }
                                    EventDelegation(CheckOldDateUpdate);
                                    return;
                                }
                            }
                            // 工事データのインサート・アップデート
                            result = ImportZipTypeWorkingHistory(CurrentCondition.CurrentDbControl);
                            // Only a full success sets fileType. Any error code stays in result
                            // for the failure block.
                            if (result == 0)
                            {
                                fileType = ImportTypeWorkingHistoryZip;
                            }
                        }
                    }
                }
                // Any failure rolls back, closes and waits out the second. 8002 shows its own
                // warning first, and every failure then raises WarnImportError.
                if (result != 0)
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                    CurrentCondition.CurrentDbControl.CloseDb();

                    sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(startTime)).TotalMilliseconds;
                    if (0 < sleep_Wait_Time)
                    {
                        Thread.Sleep(sleep_Wait_Time);
                    }

                    if (result == WarnNoConstructionTreeDataFound)
                    {
                        EventDelegation(WarnNoConstructionTreeDataFound);
                    }

                    // Logs the numeric code so the failure can be traced after the generic
                    // message.
                    NLogger.Info("ExecuteFetchData returned = " + result);
                    EventDelegation(WarnImportError);
                    return;
                }

                //（！！検証前！！）CSV取込の場合は、以下ブロックを通ることはない。
                if (fileType == ImportTypeConstructionZip)
                {
                    // A construction import is committed first, then the construction DB and
                    // CurrentCondition are rebuilt from the summary and re-attached. A new
                    // transaction is opened for the action history.
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                    CurrentCondition.CurrentDbControl.CloseDb();
                    CreateDbFileFromSummaryXml();
                    SetConstructionInfoToCurrentConditionCore();
                    ChangeAttachFileAndSaveToXml();

                    CurrentCondition.CurrentDbControl.OpenDb();
                    CurrentCondition.CurrentDbControl.BeginTransaction();
                }

                // The action history records the construction name for the kind of import done. A
                // CSV run leaves fileType empty and writes no entry.
                switch (fileType)
                {
                    case ImportTypeConstructionZip:
                        AddActionHistoryImportConstructionInformation(CurrentCondition.SelectedConstructionName, CurrentCondition.CurrentDbControl);
                        break;
                    case ImportTypeWorkingHistoryZip:
                        AddActionHistoryImportWorkingHistory(CurrentCondition.SelectedConstructionName, CurrentCondition.CurrentDbControl);
                        break;
                    case ImportTypeWorkingHistoryOriginalCsv: //（！！検証前！！）運用上はあり得ない
                        AddActionHistoryImportCsvOfOriginalFormat(_constructionName, CurrentCondition.CurrentDbControl);
                        break;
                }

                // Commits the import and any action history together, then closes before
                // GetCompanyInfo opens the database again on its own.
                CurrentCondition.CurrentDbControl.CommitTransaction();
                CurrentCondition.CurrentDbControl.CloseDb();

                #region ファイル作成履歴（独自形式）データ作成

                // Builds the file-history record. The fields stay empty strings unless
                // FunctionType 2 or 3 fills them.
                string processingtype = "";
                var files = new List<string>();
                #region ファイル名

                files.Add(Map.Get("FILE_NAME"));
                #endregion
                string reportStartDate = "";
                string reportEndDate = "";
                string primaryCompanyCode = "";
                string primaryBranchCode = "";
                string primaryBranchBusinessCode = "";
                string primaryKyosaiName = "";
                string firstCompanyCode = "";
                string firstBranchCode = "";
                string firstBranchBusinessCode = "";
                string firstKyosaiName = "";
                string upperCompanyCode = "";
                string upperBranchCode = "";
                string upperBranchBusinessCode = "";
                string upperKyosaiName = "";
                HashMap fileMap = new HashMap();

                // Always 0 at this point, because every non-zero result returned above, so the
                // file history is always written.
                if (result == 0)
                {
                    switch (FunctionType)
                    {
                        // The CSV model supplies the period and company fields and replaces
                        // SummaryXml through the out parameter.
                        case 2:
                            processingtype = "13";
                            //csv作成
                            _csvOriginalFormat.GetFileHistoryInfo(ref fileMap, out SummaryXml);
                            reportStartDate = fileMap.Get("REPORT_START_DATE");
                            reportEndDate = fileMap.Get("REPORT_END_DATE");
                            primaryCompanyCode = fileMap.Get("primary_kyosai_keiyaku_code");
                            primaryBranchCode = fileMap.Get("primary_branch_code");
                            primaryBranchBusinessCode = fileMap.Get("primary_branch_business_code");
                            primaryKyosaiName = fileMap.Get("primary_kyosai_keiyaku_name");
                            firstCompanyCode = fileMap.Get("first_kyosai_keiyaku_code");
                            firstBranchCode = fileMap.Get("first_branch_code");
                            firstBranchBusinessCode = fileMap.Get("first_branch_business_code");
                            firstKyosaiName = fileMap.Get("first_kyosai_keiyaku_name");
                            upperCompanyCode = fileMap.Get("receiver_kyosai_keiyaku_code");
                            upperBranchCode = fileMap.Get("receiver_branch_code");
                            upperBranchBusinessCode = fileMap.Get("receiver_branch_business_code");
                            upperKyosaiName = fileMap.Get("receiver_kyosai_keiyaku_name");

                            break;
                        case 3:
                            processingtype = "12";
                            // WorkingYearMonth plus "01" gives the first day of the month, for
                            // example "202404"+"01"; characters 6 and 7 of
                            // WorkingYearMonthCutoffDate (yyyyMMdd) give the cutoff day.
                            var cutoffDateStart = BrisaTra.Util.FormatDateTimeFromString(ZipWorkingHistory.WorkingYearMonth + "01", false);
                            var cutoffDay = int.Parse(ZipWorkingHistory.WorkingYearMonthCutoffDate.Substring(6, 2));

                            DateTime StartDateSelectedCutoffDate;
                            DateTime EndDateSelectedCutoffDate;
                            // GetCutoffDate turns the month start and the cutoff day into the
                            // reporting period, formatted as yyyy/MM/dd.
                            BrisaTra.Util.GetCutoffDate(cutoffDateStart.Value, cutoffDay, out StartDateSelectedCutoffDate, out EndDateSelectedCutoffDate);

                            reportStartDate = StartDateSelectedCutoffDate.ToString("yyyy/MM/dd");
                            reportEndDate = EndDateSelectedCutoffDate.ToString("yyyy/MM/dd");
                            primaryCompanyCode = ZipWorkingHistory.PrimaryKyosaiKeiyakuCode;
                            primaryBranchCode = ZipWorkingHistory.PrimaryBranchCode;
                            // Each company's name and business code are looked up by code and
                            // branch, and stay empty when the company is not found.
                            GetCompanyInfo(primaryCompanyCode, primaryBranchCode, out primaryKyosaiName, out primaryBranchBusinessCode);

                            firstCompanyCode = ZipWorkingHistory.FirstKyosaiKeiyakuCode;
                            firstBranchCode = ZipWorkingHistory.FirstBranchCode;
                            GetCompanyInfo(firstCompanyCode, firstBranchCode, out firstKyosaiName, out firstBranchBusinessCode);

                            // Uses the receiver stored by CreateTemporaryZipTypeWorkingHistory
                            // from the first construction-tree row.
                            upperCompanyCode = _receiverKyosaiKeiyakuCode;
                            upperBranchCode = _receiverBranchCode;
                            GetCompanyInfo(upperCompanyCode, upperBranchCode, out upperKyosaiName, out upperBranchBusinessCode);
                            break;
                        // Only the processing type is set, so the dates and company fields are
                        // recorded empty. Other FunctionType values leave processingtype empty as
                        // well.
                        case 4:
                            processingtype = "11";
                            break;
                    }
                    // A separate file-history view model receives the collected fields, the file
                    // path and the entered password. SummaryXml is passed as it stands after the
                    // switch.
                    var instance = new ViewModel.Ver2010.IoFileHistoryFormViewModel();
                    instance.Map.Put("REPORT_START_DATE", reportStartDate);
                    instance.Map.Put("REPORT_END_DATE", reportEndDate);
                    instance.Map.Put("primary_kyosai_keiyaku_code", primaryCompanyCode);
                    instance.Map.Put("primary_branch_code", primaryBranchCode);
                    instance.Map.Put("primary_branch_business_code", primaryBranchBusinessCode);
                    instance.Map.Put("primary_kyosai_keiyaku_name", primaryKyosaiName);
                    instance.Map.Put("first_kyosai_keiyaku_code", firstCompanyCode);
                    instance.Map.Put("first_branch_code", firstBranchCode);
                    instance.Map.Put("first_branch_business_code", firstBranchBusinessCode);
                    instance.Map.Put("first_kyosai_keiyaku_name", firstKyosaiName);
                    instance.Map.Put("receiver_kyosai_keiyaku_code", upperCompanyCode);
                    instance.Map.Put("receiver_branch_code", upperBranchCode);
                    instance.Map.Put("receiver_branch_business_code", upperBranchBusinessCode);
                    instance.Map.Put("receiver_kyosai_keiyaku_name", upperKyosaiName);
                    instance.Map.Put("password", Map.Get("password"));

                    //出力時点での形式に合わせ、サマリ情報を渡している。
                    instance.ImportFileHistory(processingtype, files.ToArray(), SummaryXml);
                }

                #endregion

                // 進捗バーを1秒表示する 
                sleep_Wait_Time = 1000 - (int)(DateTime.Now.Subtract(startTime)).TotalMilliseconds;
                // Waits out the rest of the one-second display before the final event.
                if (0 < sleep_Wait_Time)
                {
                    Thread.Sleep(sleep_Wait_Time);
                }
                // InfoImportDone is skipped after the 8004 warning so the user sees one message.
                if (!isWarnFileDataFormatErrorInCsvOfZipContent)
                {
                    EventDelegation(InfoImportDone);
                }
            }
            catch (SQLiteException ex)
            {
                // Both catches roll back and close, then raise ErrorDbError for SQLite failures
                // and UnexpectedError for everything else. Thrown messages about DB creation or
                // attach end here too.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                CurrentCondition.CurrentDbControl.CloseDb();
                EventDelegation(ErrorDbError);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                CurrentCondition.CurrentDbControl.CloseDb();
                EventDelegation(UnexpectedError);
            }
        }

        /// <summary>
        /// 既存形式CSVを共通テンポラリCSV形式に変換したデータの最終更新日とファイルの最終更新日を
        /// 比較して、ファイルのほうが古い場合は"1"を取込元ファイルのほうが古い場合は"0"を返す
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private int CheckTemporaryDateCsvWithOriginalFormat(SqliteController.DbControl dbControl, string fileName)
        {
            // テンポラリ作成済みの場合
            long tempDate = _csvOriginalFormat.CheckFetchTemporaryData(dbControl);

            // The file's last write time is formatted as yyyyMMddHHmmss, a 14-digit number whose
            // fields run from year down to second. Numeric order therefore matches time order when
            // compared with the temporary data's value.
            DateTime lastUpdateDateFile = File.GetLastWriteTime(fileName);
            // Returns 1 when the temporary data is newer than the file, and 0 when it is older or
            // equal.
            if (long.Parse(lastUpdateDateFile.ToString("yyyyMMddHHmmss")) < tempDate)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// UPSERT型
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private int ImportCsvWithOriginalFormat(SqliteController.DbControl dbControl, string fileName)
        {
            // Returns 8002 when the tree has no upper companies. Otherwise the reporter is the
            // reporting company and one upsert runs per upper company.
            DataTable dtConstructionTree = GetConstructionTreeUpperCompanies(dbControl);
            if (dtConstructionTree.Rows.Count < 1)
            {
                return WarnNoConstructionTreeDataFound;
            }

            // 自社に同じ
            _csvOriginalFormat.ReporterKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            _csvOriginalFormat.ReporterBranchCode = CurrentCondition.ReportingCompanyBranchCode;
            foreach (DataRow dr in dtConstructionTree.Rows)
            {
                _csvOriginalFormat.ReceiverKyosaiKeiyakuCode = dr["upper_kyosai_keiyaku_code"].ToString();
                _csvOriginalFormat.ReceiverBranchCode = dr["upper_branch_code"].ToString();
                // ExecuteFetchData's result is not read, so the method reports 0 once every row
                // has been processed.
                _csvOriginalFormat.ExecuteFetchData(dbControl, fileName);
            }

            return 0;
        }

        /// <summary>
        /// 既存形式ZIPファイル内のテンポラリデータ作成
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        private int CreateTemporaryZipTypeConstruction(SqliteController.DbControl dbControl)
        {
            // The reporting company is passed as the primary company, name included, for the
            // temporary construction load.
            string primaryCompanyCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string primaryBranchCode = CurrentCondition.ReportingCompanyBranchCode;
            string primaryBranchName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
            int result = ZipConstruction.ExecuteFetchTemporaryData(dbControl, primaryCompanyCode, primaryBranchCode, primaryBranchName);
            return result;
        }
        /// <summary>
        /// 既存形式ZIPファイル内のテンポラリ作成済みの場合、サマリの作成日時から判断して
        /// 作成日時の方が前だったらエラーを返す
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        private int CheckTemporaryDateZipTypeConstruction(SqliteController.DbControl dbControl)
        {
            // A null CreateDate in the summary returns 1, which ImportData2 reports as
            // CheckOldDateUpdate.
            long tempDate = ZipConstruction.CheckFetchTemporaryData(dbControl);
            if (SummaryXml.CreateDate == null)
            {
                return 1;
            }
            // CreateDate is parsed with long.Parse, so non-numeric text throws and ends in
            // UnexpectedError. A summary date below the temporary data's value returns 1.
            if (long.Parse(SummaryXml.CreateDate) < tempDate)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// 既存形式ZIPファイル内のデータのアップサート型
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        private int ImportZipTypeConstruction(SqliteController.DbControl dbControl)
        {
            // Uses the same reporting-company arguments as the temporary load, so the upsert
            // matches the rows just staged.
            string primaryCompanyCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string primaryBranchCode = CurrentCondition.ReportingCompanyBranchCode;
            string primaryBranchName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
            int result = ZipConstruction.ExecuteFetchData(dbControl, primaryCompanyCode, primaryBranchCode, primaryBranchName);

            return result;
        }

        /// <summary>
        /// 既存形式ZIPファイル内のテンポラリデータ作成
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        private int CreateTemporaryZipTypeWorkingHistory(SqliteController.DbControl dbControl)
        {
            int result = 0;
            // Returns 8002 when there is no upper company, before any temporary rows are written.
            DataTable dtConstructionTree = GetConstructionTreeUpperCompanies(dbControl);
            if (dtConstructionTree.Rows.Count < 1)
            {
                return WarnNoConstructionTreeDataFound;
            }

            string primaryCompanyCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string primaryBranchCode = CurrentCondition.ReportingCompanyBranchCode;
            // A single timestamp, taken once before the loop, marks every temporary row written in
            // this call.
            DateTime createDate = DateTime.Now;
            string saveDataStr = createDate.ToString("yyyyMMddHHmmss");
            foreach (DataRow drTree in dtConstructionTree.Rows)
            {
                string upperCompanyCode = drTree["upper_kyosai_keiyaku_code"].ToString();
                string upperBranchCode = drTree["upper_branch_code"].ToString();
                // The loop stops at the first failing row and result keeps that row's return.
                result = ZipWorkingHistory.ExecuteFetchTemporaryData(dbControl, primaryCompanyCode, primaryBranchCode,
                                                                     upperCompanyCode, upperBranchCode, saveDataStr);
                if (result != 0)
                {
                    break;
                }
            }

            // Runs after the loop whatever result holds. The receiver is always taken from the
            // first tree row, even when the loop stopped on a later one.
            _reporterKyosaiKeiyakuCode = primaryCompanyCode;
            _reporterBranchCode = primaryBranchCode;
            _receiverKyosaiKeiyakuCode = dtConstructionTree.Rows[0]["upper_kyosai_keiyaku_code"].ToString();
            _receiverBranchCode = dtConstructionTree.Rows[0]["upper_branch_code"].ToString();
            return result;
        }
        /// <summary>
        /// 既存形式ZIPファイル内のテンポラリ作成済みの場合、サマリの作成日時から判断して
        /// 未取込データ（作成日時の方が前）だったらエラーを返す
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        private int CheckTemporaryDateZipTypeWorkingHistory(SqliteController.DbControl dbControl)
        {
            // Same rule as the construction check: a missing or older summary CreateDate returns
            // 1.
            long tempDate = ZipWorkingHistory.CheckFetchTemporaryData(dbControl);
            if (SummaryXml.CreateDate == null)
            {
                return 1;
            }
            if (long.Parse(SummaryXml.CreateDate) < tempDate)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// 既存形式ZIPファイル内のテンポラリデータの取込 UPSERT型
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        private int ImportZipTypeWorkingHistory(SqliteController.DbControl dbControl)
        {
            int result = 0;
            // Upserts once per upper company. The loop stops at the first non-zero result, and
            // that code is returned.
            DataTable dtConstructionTree = GetConstructionTreeUpperCompanies(dbControl);
            if (dtConstructionTree.Rows.Count < 1)
            {
                return WarnNoConstructionTreeDataFound;
            }

            string primaryCompanyCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string primaryBranchCode = CurrentCondition.ReportingCompanyBranchCode;
            foreach (DataRow drTree in dtConstructionTree.Rows)
            {
                string upperCompanyCode = drTree["upper_kyosai_keiyaku_code"].ToString();
                string upperBranchCode = drTree["upper_branch_code"].ToString();
                result = ZipWorkingHistory.ExecuteFetchData(dbControl, primaryCompanyCode, primaryBranchCode,
                                                                     upperCompanyCode, upperBranchCode);
                if (result != 0)
                {
                    break;
                }
            }
            return result;
        }
        #endregion

        #region 取込検証用関数

        /// <summary>
        /// 対象現場のDBを参照する状態にする。
        /// また、サマリXMLファイルを元に工事全体設定XMLを上書きします
        /// 同時に、工事情報DBを参照して工事DBカレントコンディションに各工事情報を上書き設定します
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        private bool ChangeDbAttachAndWriteSettingXml(ref SqliteController.DbControl dbControl, SummaryXmlForExport xml)
        {

            // Any empty code returns false before querying, and callers treat false as an
            // unregistered construction.
            if (xml.ConstructionCode == "" || xml.PrimaryKyosaiKeiyakuCode == "" || xml.PrimaryBranchCode == "")
            {
                return false;
            }

            var hash = new HashMap();
            hash.Put("kyosai_keiyaku_code", xml.PrimaryKyosaiKeiyakuCode);
            hash.Put("branch_code", xml.PrimaryBranchCode);
            hash.Put("construction_code", xml.ConstructionCode);

            //※※ 取り込もうとしているデータと一致する工事が登録されているか確認 ※※
            DataTable data = _model.GetConstructionDataOne(dbControl, hash);
            // Selects only a construction that is already registered. No row returns false without
            // touching CurrentCondition or the connection.
            if (data.Rows.Count < 1)
            {
                return false;
            }
            DataRow parents = data.Rows[0];
            var markCategory = Util.DbNullToStringEmpty(parents["report_type"]);

            //申請建設業コードは去年の値を再利用するので、このタイミングで適切な値を入れる
            string selectedApplicationConstructionCode = GetSelectedApplicationConstructionCode(xml.PrimaryKyosaiKeiyakuCode, xml.PrimaryBranchCode, xml.ConstructionCode, false);

            // The codes and first company come from the summary. The names, dates, cutoff date,
            // report type and application status come from the registered row, so the database
            // wins over the file for those fields.
            CurrentCondition.SetConstructionAllInformation(
                xml.PrimaryKyosaiKeiyakuCode,
                xml.PrimaryBranchCode,
                xml.ConstructionCode,
                Util.DbNullToStringEmpty(parents["kyosai_keiyaku_name"]),
                Util.DbNullToStringEmpty(parents["company_name_alias"]),
                Util.DbNullToStringEmpty(parents["construction_name"]),
                Util.DbNullToStringEmpty(parents["construction_name_alias"]),
                Util.DbNullToStringEmpty(parents["construction_starting_date"]),
                Util.DbNullToStringEmpty(parents["construction_completion_date"]),
                Util.DbNullToStringEmpty(parents["cutoff_date"]),
                markCategory,
                xml.FirstKyosaiKeiyakuCode,
                xml.FirstBranchCode,
                "",
                "",
                "",
                "",
                "",
                "",
                Util.DbNullToStringEmpty(parents["electronic_application_status"]),
                GetSelectedConstructionIcon(xml.PrimaryKyosaiKeiyakuCode, xml.PrimaryBranchCode, xml.ConstructionCode, false),
                selectedApplicationConstructionCode, "", "", "");

            // The passed connection is closed and the new construction attached. The caller's
            // variable is then replaced through ref with CurrentCondition.CurrentDbControl and
            // opened, without a transaction, so callers start their own afterwards.
            dbControl.CloseDb();
            ChangeAttachFileAndSaveToXml();

            dbControl = CurrentCondition.CurrentDbControl;
            dbControl.OpenDb();

            return true;

        }

        /// <summary>
        /// 工事情報から、工事施工会社の上部会社情報を取得して返す
        /// 登録されていないかったら、reportingからの情報を返す
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        private DataTable GetConstructionTreeUpperCompanies(SqliteController.DbControl dbControl)
        {
            // Keys the tree query on the selected construction and on the reporting company as own
            // company.
            var hash = new HashMap();
            hash.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            hash.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            hash.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            var firstKyosaiKeiyakuCode = CurrentCondition.SelectedFirstKyosaiKeiyakuCode;
            var firstBranchCode = CurrentCondition.SelectedFirstBranchCode;

            // When the selected contractor is the reporting company itself, the reporting
            // company's codes are used as the first company instead of the selected first-company
            // codes.
            if (CurrentCondition.SelectedContractorKyosaiKeiyakuCode == CurrentCondition.ReportingCompanyKyosaiKeiyakuCode
            && CurrentCondition.SelectedContractorBranchCode == CurrentCondition.ReportingCompanyBranchCode)
            {
                firstKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
                firstBranchCode = CurrentCondition.ReportingCompanyBranchCode;
            }

            hash.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
            hash.Put("first_branch_code", firstBranchCode);

            hash.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            hash.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);

            DataTable dtConstructionTree = _model.GetConstructionTreeData(dbControl, hash);
            return dtConstructionTree;
        }

        /// <summary>
        /// 法人コード・事業コード・工事コードより、工事情報を取得して返す
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <param name="constructionCode"></param>
        /// <returns></returns>
        private DataTable GetConstructionData(SqliteController.DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            // Wraps the single-construction lookup with the same three keys that
            // ChangeDbAttachAndWriteSettingXml uses.
            var hash = new HashMap();
            hash.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            hash.Put("branch_code", branchCode);
            hash.Put("construction_code", constructionCode);
            return _model.GetConstructionDataOne(dbControl, hash);
        }
        #endregion

        /// <summary>
        /// 法人コード・事業コードより、会社の協会契約名と事業所番号を取得する。
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"> 会社コード </param>
        /// <param name="branchCode"> 事業店番コード </param>
        /// <param name="kyosaiKeiyakuName"> 協会契約名 </param>
        /// <param name="branchBusinessCode"> 事業所番号 </param>
        private void GetCompanyInfo(string kyosaiKeiyakuCode, string branchCode, out string kyosaiKeiyakuName, out string branchBusinessCode)
        {
            // Both outputs default to empty strings, which is what callers get when no company row
            // matches.
            kyosaiKeiyakuName = "";
            branchBusinessCode = "";

            // Opens and closes the database itself, so it must be called while the connection is
            // closed, as ImportData2 does after its final commit.
            CurrentCondition.CurrentDbControl.OpenDb();
            DataTable dataTable = _model.GetCompanyData(CurrentCondition.CurrentDbControl, kyosaiKeiyakuCode, branchCode);
            if (dataTable.Rows.Count > 0)
            {
                kyosaiKeiyakuName = Util.DbNullToStringEmpty(dataTable.Rows[0]["kyosai_keiyaku_name"]);
                branchBusinessCode = Util.DbNullToStringEmpty(dataTable.Rows[0]["branch_business_code"]);
            }

            CurrentCondition.CurrentDbControl.CloseDb();
        }
    }
    #endregion
}
