/*
 * Exports a summary report of work records for the selected contractor branch and construction, as
 * Excel or PDF. CheckOutputContents and HasWritePermission are checks a caller can run before
 * EventOutputFile, which starts OutputFile on a background thread. OutputFile opens the database
 * in CurrentCondition and gathers the data with GetReportContents. It flattens that data into
 * header information with CreateHeaderInfoForRport and hands it to OutputSummaryReportFileModel.
 * Progress, completion and errors are passed back through EventDelegation using the event
 * constants, and a successful file is recorded in the I/O file history.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Threading;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2103;
using RensaRix.ViewModel.Ver2010;

namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// Holds the output type and folder chosen on the form, plus the path of the last successful
    /// export. CheckOutputContents and OutputFile each open and close
    /// CurrentCondition.CurrentDbControl themselves, while GetReportContents expects it to be open
    /// already.
    /// </summary>
    public class SummaryReportExportFormViewModel : BaseViewModel
    {
        /// <summary> NLOG宣言 </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        #region 定数
        /// <summary>出力処理終了</summary>
        public const int EventFileGenerationDone = 1;

        /// <summary>出力中進捗バー表示してください</summary>
        public const int EventShownProgressBarMessage = 2;

        /// <summary>エラー（出力ファイル）</summary>
        public const int ErrorOutputFile = 3006;

        /// <summary>エラー（フォルダアクセス権限エラー）</summary>
        public const int ErrorFolderPermissionError = 3009;

        /// <summary>Excel出力</summary>
        public const string ExcelOutput = "excel";

        /// <summary>PDF出力</summary>
        public const string PdfOutput = "pdf";

        /// <summary>リモート先にEXCEL作成開始し進捗バー表示を要求する</summary>
        public const int EventShowProgressBarOnCreateExcel = 101;

        /// <summary>
        /// 確認（CCUS会社IDが空白）
        /// </summary>
        public const int ConfirmEmptyCcusCompanyId = 1001;

        /// <summary>
        /// 確認（現場ＳＹＳＩＤが空白）
        /// </summary>
        public const int ConfirmEmptySiteId = 1002;

        /// <summary>
        /// 確認（元請会社名が空白　又は　作業会社名が空白）
        /// </summary>
        public const int ConfirmEmptyOwnerOrContractor = 1003;

        /// <summary>
        /// 確認（追加情報が空白）
        /// </summary>
        public const int ConfirmEmptyAdditionalInformation = 1004;

        /// <summary>
        /// 出力前チェックの結果（画面で読む名前。確認の4つは上の Confirm 定数）
        /// </summary>
        public enum CheckResult
        {
            /// <summary>
            /// 0 is what CheckOutputContents returns when every check passes.
            /// </summary>
            None = 0,
            NotFoundWriteFolder = 1000,
            /// <summary>
            /// The remaining members take the Confirm constants' values, so an int from
            /// CheckOutputContents can be cast to this enum, for example 1002 to
            /// RequiredApplicationSiteIdNotExist.
            /// </summary>
            RequiredApplicationIdNotExist = ConfirmEmptyCcusCompanyId,
            RequiredApplicationSiteIdNotExist = ConfirmEmptySiteId,
            RequiredConstructionBusinessOwnerNotExist = ConfirmEmptyOwnerOrContractor,
            RequiredConstructionAdditionalInfomationNotExist = ConfirmEmptyAdditionalInformation
        }

        #endregion

        #region メンバ変数
        /// <summary> モデルクラス </summary>
        private readonly SummaryReportExportFormModel _model;

        /// <summary>出力処理スレッド</summary>
        private Thread _outputThread;

        #endregion

        #region プロパティ
        /// <summary> 出力種別 </summary>
        public string OutputType { set; get; }

        /// <summary>
        /// フォルダ名
        /// </summary>
        public string FolderName { set; get; }

        /// <summary>出力ファイルのフルパス</summary>
        private string _resultPath = "";

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SummaryReportExportFormViewModel()
        {
            // モデルの生成。
            _model = new SummaryReportExportFormModel();
        }
        #endregion

        #region パブリック メソッド
        /// <summary>
        /// yyyymmdd形式の日付文字列を yyyy/mm/dd形式の日付文字列に変換します
        /// </summary>
        /// <param name="ymdStr">yyyymmdd形式の文字列</param>
        /// <returns>yyyy/mm/dd形式の文字列</returns>
        public static string YmdStr2DateStr(string ymdStr)
        {
            // Null or empty input returns "" without running the regex.
            if (!string.IsNullOrEmpty(ymdStr))
            {
                try
                {
                    // Turns "20210315" into "2021/03/15". The \b boundaries mean a longer digit
                    // run such as "202103151" is not matched. Text with no match, such as
                    // "2021-03-15", is returned unchanged.
                    return Regex.Replace(ymdStr, @"\b(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})\b", "${year}/${month}/${day}");
                }
                catch (Exception)
                {
                    // Any exception from Regex.Replace yields "" instead of propagating.
                    return "";
                }
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// 出力チェック
        /// </summary>
        /// <returns>処理結果</returns>
        public int CheckOutputContents()
        {
            // result starts at 0 (pass) and is set only right before an early return, so only the
            // first failing check is reported.
            int result = 0;

            // The checks run in a fixed order: company CCUS ID, site ID, owner and contractor
            // names, then the JV address.
            try
            {
                //DBオープン
                CurrentCondition.CurrentDbControl.OpenDb();

                //部門CCUS会社IDチェック
                HashMap matching = new HashMap();
                // The company row is looked up by the selected contractor code and branch. Rows[0]
                // needs at least one row, and an empty table throws into the catch below.
                matching.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                matching.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                //部門
                string ccusCompanyId = _model.GetCompanyInfo(CurrentCondition.CurrentDbControl, matching).Rows[0]["ccus_company_id"].ToString();
                //CCUS情報測色毎出力でCCUS会社IDが空白
                if (string.Empty.Equals(ccusCompanyId))
                {
                    // An empty CCUS company ID stops the check before the construction is read.
                    result = ConfirmEmptyCcusCompanyId;
                    return result;
                }

                //工事情報取得
                HashMap hashMap = new HashMap();
                // The construction is looked up by contractor code, branch and construction code
                // together.
                hashMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                hashMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                hashMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                DataTable constructionInfo = _model.GetConstructionInfo(CurrentCondition.CurrentDbControl, hashMap);

                //現場SYSID
                string siteId = constructionInfo.Rows[0]["site_id"].ToString();
                //現場ＳＹＳＩＤが空白
                if (string.Empty.Equals(siteId))
                {
                    result = ConfirmEmptySiteId;
                    return result;
                }

                // Both the owner name and the contractor name must be non-empty. Either one
                // missing gives the same code.
                string ownerName = constructionInfo.Rows[0]["owner_name"].ToString();
                string contractorName = constructionInfo.Rows[0]["contractor_name"].ToString();
                //元請会社名が空白　又は　作業会社名が空白
                if (string.Empty.Equals(ownerName) || string.Empty.Equals(contractorName))
                {
                    result = ConfirmEmptyOwnerOrContractor;
                    return result;
                }

                // Only a JV construction ("1") needs postal code, prefecture, address 1 and
                // address 2. Address 3 is not checked, and non-JV constructions get no address
                // check here.
                if (constructionInfo.Rows[0]["jv_status"].ToString().Equals("1"))
                {
                    //郵便番号
                    string postCode = constructionInfo.Rows[0]["post_code"].ToString();
                    //都道府県
                    string prefecture = constructionInfo.Rows[0]["prefecture"].ToString();
                    //住所1
                    string address1 = constructionInfo.Rows[0]["address_1"].ToString();
                    //住所2 
                    string address2 = constructionInfo.Rows[0]["address_2"].ToString();
                    if (string.Empty.Equals(postCode) || string.Empty.Equals(prefecture) || string.Empty.Equals(address1) || string.Empty.Equals(address2))
                    {
                        result = ConfirmEmptyAdditionalInformation;
                        return result;
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, and the method goes on to return
                // result.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                //DBクローズ
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            // The finally block has already closed the database, including on the early returns.
            return result;
        }

        /// <summary>
        /// 現在条件の更新(ビュー側スレッド)
        /// </summary>
        /// <param name="outputDirPath">帳票出力先</param>
        public void UpdateCurrentCondition(string outputDirPath)
        {
            // 帳票出力先更新
            CurrentCondition.OutputDirPath = outputDirPath;

            // スレッドが違うので、設定ファイルへの反映だけを行う
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 選択フォルダの書き込み権限チェック
        /// </summary>
        /// <param name="folderPath">フォルダのパス</param>
        /// <returns>true:アクセス可能 false:アクセス不可能</returns>
        public bool HasWritePermission(string folderPath)
        {
            // On failure this raises ErrorFolderPermissionError, with its own number "3009" as the
            // text, before returning false, so callers only need the bool.
            if (!CanWriteFile(folderPath))
            {
                EventDelegation(ErrorFolderPermissionError, ErrorFolderPermissionError.ToString());
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// 出力開始処理
        /// </summary>
        public void EventOutputFile()
        {
            // Each call makes a new thread running OutputFile and replaces the earlier reference
            // without joining it.
            _outputThread = new Thread(OutputFile);
            // A background thread does not keep the process alive once the foreground threads end.
            _outputThread.IsBackground = true;
            _outputThread.Start();
        }
        #endregion

        #region private メソッド
        #region 出力時のメソッド(非同期)
        /// <summary>
        /// 出力処理
        /// </summary>
        private void OutputFile()
        {
            // The start time is used in finally to keep the run at least one second long.
            System.DateTime dtStart = System.DateTime.Now;
            //エラーコード
            int result = 0;
            // The progress bar is requested before the database opens, so it covers the whole run.
            EventDelegation(EventShowProgressBarOnCreateExcel);
            try
            {

                //DBオープン
                EventDelegation(EventShownProgressBarMessage, "OpenDB");
                CurrentCondition.CurrentDbControl.OpenDb();

                EventDelegation(EventShownProgressBarMessage, "Start Generation");

                //帳票に出力する内容を取得
                HashMap reportContents = GetReportContents();

                //出力情報
                Dictionary<string, string> headerInfo = CreateHeaderInfoForRport(reportContents);

                //出力処理
                OutputSummaryReportFileModel outputObj = new OutputSummaryReportFileModel(FolderName);
                // The same call serves both Excel and PDF, chosen by OutputType. 0 means success.
                result = outputObj.ExportForExcelFile(headerInfo, OutputType);
                if (result.Equals(0))
                {
                    // _resultPath changes only on success. Otherwise it keeps the previous run's
                    // value, which starts as "".
                    _resultPath = outputObj.ResultPath;
                }

            }
            catch (Exception ex)
            {
                // Any exception from the database, data gathering (for example an unparseable
                // date) or export becomes ErrorOutputFile, 3006.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                result = ErrorOutputFile;

            }
            finally
            {
                //DBクローズ
                EventDelegation(EventShownProgressBarMessage, "CloseDB");
                // The database is closed in finally even when the export fails.
                CurrentCondition.CurrentDbControl.CloseDb();

                // Minimum duration in milliseconds. If the run took 300 ms, sleepTime is 700 and
                // the thread sleeps. If it took 1500 ms, sleepTime is -500 and there is no sleep.
                int minTime = 1000;

                System.DateTime dtEnd = System.DateTime.Now;
                var timeSpan = dtEnd.Subtract(dtStart);
                int sleepTime = minTime - (int)timeSpan.TotalMilliseconds;
                if (sleepTime > 0)
                {
                    Thread.Sleep(sleepTime);
                }

                // Success raises EventFileGenerationDone. Any nonzero code, whether from the
                // export or 3006, goes out under ErrorOutputFile with the number as text.
                if (result.Equals(0))
                {
                    EventDelegation(EventFileGenerationDone);// 出力処理終了
                }
                else
                {
                    EventDelegation(ErrorOutputFile, result.ToString());// エラーメッセージ表示
                }
            }

            // History is written after the finally block and only on success.
            String ioDiv = "";
            IoFileHistoryFormViewModel ioFileHistoryFormViewModel;
            String[] exportfileList = new String[1];
            // A one-element list holding the path just written.
            exportfileList[0] = _resultPath;

            if (result.Equals(0))
            {
                ioFileHistoryFormViewModel = new IoFileHistoryFormViewModel();
                // The history entry is keyed by the selected contractor's code, branch and name.
                ioFileHistoryFormViewModel.Map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                ioFileHistoryFormViewModel.Map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
                ioFileHistoryFormViewModel.Map.Put("primary_kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);

                // 81 means Excel and 82 means PDF. Any other OutputType leaves ioDiv as "" and
                // still records it.
                switch (OutputType)
                {
                    case ExcelOutput:
                        ioDiv = "81";//「実績サマリー（EXCEL形式）」出力
                        break;
                    case PdfOutput:
                        ioDiv = "82";//「実績サマリー（PDF形式）」出力
                        break;
                }
                ioFileHistoryFormViewModel.ExportFileHistory(ioDiv, exportfileList);

            }
        }

        /// <summary>
        /// 帳票に出力する内容を取得
        /// </summary>
        /// <returns>実績サマリー報告書をExcelに出力する内容を返す</returns>
        private HashMap GetReportContents()
        {
            // Every value starts as "", so prefecture stays empty on the non-JV path.
            string kyosaiKeiyakuCode = "";
            string constructionName = "";
            string constructionStartingDate = "";
            string constructionCompletionDate = "";
            string ccusCompanyId = "";
            string siteId = "";
            string ownerName = "";
            string contractorName = "";
            string prefecture = "";
            string address1 = "";
            string address2 = "";
            string address3 = "";
            string workingDays = "";
            string totalCompanies = "";
            string workers = "";

            kyosaiKeiyakuCode = CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
            // The construction name and most address and name values pass through RemoveLF before
            // going into the report.
            constructionName = ApplicationCommon.RemoveLF(CurrentCondition.SelectedConstructionName);
            constructionStartingDate = CurrentCondition.SelectedConstructionStartingDate;
            constructionCompletionDate = CurrentCondition.SelectedConstructionCompletionDate;

            //支店情報取得
            HashMap hashMap = new HashMap();
            hashMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            hashMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            // companyInfo is kept because non-JV constructions take their address from this row.
            DataTable companyInfo = _model.GetCompanyInfo(CurrentCondition.CurrentDbControl, hashMap);
            ccusCompanyId = companyInfo.Rows[0]["ccus_company_id"].ToString();

            //工事情報取得
            HashMap hashMap2 = new HashMap();
            hashMap2.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            hashMap2.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            hashMap2.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            // hashMap2 is reused as the key for the three count queries below.
            DataTable constructionInfo = _model.GetConstructionInfo(CurrentCondition.CurrentDbControl, hashMap2);

            siteId = constructionInfo.Rows[0]["site_id"].ToString();
            ownerName = ApplicationCommon.RemoveLF(constructionInfo.Rows[0]["owner_name"].ToString());
            contractorName = ApplicationCommon.RemoveLF(constructionInfo.Rows[0]["contractor_name"].ToString());
            // A JV construction takes prefecture and address 1 to 3 from the construction row.
            // Otherwise the address comes from the company row and prefecture is not read.
            if (constructionInfo.Rows[0]["jv_status"].ToString().Equals("1"))
            {
                //都道府県
                prefecture = constructionInfo.Rows[0]["prefecture"].ToString();
                //住所1
                address1 = ApplicationCommon.RemoveLF(constructionInfo.Rows[0]["address_1"].ToString());
                //住所2 
                address2 = ApplicationCommon.RemoveLF(constructionInfo.Rows[0]["address_2"].ToString());
                //住所3 
                address3 = ApplicationCommon.RemoveLF(constructionInfo.Rows[0]["address_3"].ToString());
            }
            else
            {
                //住所1
                address1 = ApplicationCommon.RemoveLF(companyInfo.Rows[0]["address_1"].ToString());
                //住所2 
                address2 = ApplicationCommon.RemoveLF(companyInfo.Rows[0]["address_2"].ToString());
                //住所3 
                address3 = ApplicationCommon.RemoveLF(companyInfo.Rows[0]["address_3"].ToString());
            }

            //就業日数
            workingDays = _model.GetWorkingDays(CurrentCondition.CurrentDbControl,hashMap2).Rows[0]["WorkingDays"].ToString();

            //会社数・作業員数
            totalCompanies = _model.GetTotalCompanies(CurrentCondition.CurrentDbControl,hashMap2).Rows[0]["TotalCompanies"].ToString();
            // Counts are read as text from the first row and parsed to int further down.
            workers = _model.GetWorkers(CurrentCondition.CurrentDbControl, hashMap2).Rows[0]["Workers"].ToString();

            HashMap map = new HashMap();
            // The contractor code is stored in hyphenated form.
            map.Put("kyosai_keiyaku_code", ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(kyosaiKeiyakuCode));
            map.Put("construction_name", constructionName);
            // An empty or unparseable start date throws here. Month and day are not zero-padded,
            // so "2021/03/05" gives "2021", "3" and "5".
            map.Put("StartYear", DateTime.Parse(constructionStartingDate).Year.ToString());
            map.Put("StartMonth", DateTime.Parse(constructionStartingDate).Month.ToString());
            map.Put("StartDay", DateTime.Parse(constructionStartingDate).Day.ToString());
            // Without a completion date, the end fields and the 年月日 labels are all empty, so no
            // date or labels appear.
            if (string.Empty.Equals(constructionCompletionDate))
            {
                map.Put("EndYear", string.Empty);
                map.Put("EndMonth", string.Empty);
                map.Put("EndDay", string.Empty);

                map.Put("year", string.Empty);
                map.Put("month", string.Empty);
                map.Put("day", string.Empty);
            }
            else
            {
                map.Put("EndYear", DateTime.Parse(constructionCompletionDate).Year.ToString());
                map.Put("EndMonth", DateTime.Parse(constructionCompletionDate).Month.ToString());
                map.Put("EndDay", DateTime.Parse(constructionCompletionDate).Day.ToString());

                // The labels are filled only when there is a completion date to follow.
                map.Put("year", "年");
                map.Put("month", "月");
                map.Put("day", "日");
            }
            map.Put("ccus_company_id", ccusCompanyId);
            map.Put("site_id", siteId);
            map.Put("owner_name", ownerName);
            map.Put("contractor_name", contractorName);
            map.Put("prefecture", prefecture);
            map.Put("address_1", address1);
            map.Put("address_2", address2);
            map.Put("address_3", address3);
            // int.Parse then "#,0": 12345 becomes "12,345" under a culture that groups with
            // commas, and 0 stays "0". Non-integer text throws.
            map.Put("WorkingDays", int.Parse(workingDays).ToString("#,0"));
            map.Put("TotalCompanies", int.Parse(totalCompanies).ToString("#,0"));
            map.Put("Workers", int.Parse(workers).ToString("#,0"));

            return map;
        }
        #endregion 

        #region Excel出力用の帳票出力先を作成する
        /// <summary>
        /// 出力情報作成
        /// </summary>
        /// <param name="map">報告書に出力する内容と報告書の出力先の情報</param>
        /// <returns>出力情報</returns>
        private Dictionary<string, string> CreateHeaderInfoForRport(HashMap map)
        {
            //出力情報
            Dictionary<string, string> headerInfo = new Dictionary<string, string>
            {
                {"kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code")},
                {"construction_name", map.Get("construction_name")},
                {"StartYear", map.Get("StartYear")},
                {"StartMonth", map.Get("StartMonth")},
                {"StartDay", map.Get("StartDay")},
                {"EndYear", map.Get("EndYear")},
                {"EndMonth", map.Get("EndMonth")},
                {"EndDay", map.Get("EndDay")},
                {"year", map.Get("year")},
                {"month", map.Get("month")},
                {"day", map.Get("day")},
                {"ccus_company_id", map.Get("ccus_company_id")},
                {"site_id", map.Get("site_id")},
                {"owner_name", map.Get("owner_name")},
                {"contractor_name", map.Get("contractor_name")},
                {"Address", map.Get("prefecture") + " " + map.Get("address_1") +" "+ map.Get("address_2") + " " + map.Get("address_3")},
                {"WorkingDays", map.Get("WorkingDays")},
                {"TotalCompanies", map.Get("TotalCompanies")},
                {"Workers", map.Get("Workers")},
                {"NowYear", DateTime.Now.Year.ToString()},
                {"NowMonth", DateTime.Now.Month.ToString()},
                {"NowDay", DateTime.Now.Day.ToString()}
            };

            // Each key is copied from the map except Address, which joins prefecture and address 1
            // to 3 with single spaces. An empty prefecture gives a leading space, as in " A B C".
            // NowYear, NowMonth and NowDay take the date of the export run.
            return headerInfo;
        }
        #endregion

        #endregion
    }
}
