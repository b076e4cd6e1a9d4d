using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Ver2010;
using NLog;
using SqliteController;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2010
{
    /// <summary>
    /// ファイル出力用フォーム画面のデータへの入出力処理を行うクラスです。
    /// </summary>
    class ConstructionDeploymentFormViewModel : BaseViewModel
    {
        // ---定数
        public const int EventFileGenerationDone = 1;               // ファイル生成完了時イベントコード
        /// <summary>
        /// Raised at the start of the run and again after the site ID prompt is answered Yes, to
        /// show the progress dialog.
        /// </summary>
        public const int EventShowProgressBarOnConstructionZip = 2; // 他社工事報Zipファイルの場合
        /// <summary>
        /// Declared with new, so inside this class and through this type these names resolve to
        /// these values rather than to any inherited member of the same name.
        /// </summary>
        public new const int EventShownProgressBar = 10;           // 進捗ダイアログ表示
        public new const int EventShownProgressBarMessage = 11;    // 進捗ダイアログメッセージ表示
        public new const int EventCloseProgressBar = 12;            // 進捗ダイアログ終了

        /// <summary>
        /// ErrorOutputFile is raised by ConstructionDeployment, with the code as text, for any
        /// final result it does not treat as success or as already handled.
        /// </summary>
        public const int ErrorOutputFile = 3006;                    // ファイル出力エラー
        public const int ErrorDbError = 9900;                       // DBエラー
        public const int UnexpectedError = 9999;                    // 予期せぬエラー

        public const string OutputOperationTypeConstructionReport = "constructionReport";
        public const int WarnTamperproofError = 3081;
        public const int WarnUnidentifiedFileFormat = 3082;
        public const int WarnInvalidPassword = 3054;                // 解凍時のパスワードエラー
        public const int WarnFileNotFound = 3055;                   // ファイル無しエラー
        public const int WarnImportError = 3998;                    // 取込エラー(原因不明)
        /// <summary>
        /// 8002 and 8004 are results that ImportData2 receives from the import step and forwards as
        /// events with the same number.
        /// </summary>
        public const int WarnNoConstructionTreeDataFound = 8002;
        public const int WarnInComplateRefrectionToConstruction = 8004;
        /// <summary>
        /// 4002 also arrives from LoadZipData as a result, where LoadData2 handles it the same way
        /// as 7006.
        /// </summary>
        public const int InfoImportDone = 4002;
        public const int InfoConfirmedOk = 4001;
        public const int ErrorNoDataInSummaryXml = 9903;
        /// <summary>
        /// Stored as the final result when the user declines the site ID prompt, so the closing
        /// switch raises no event.
        /// </summary>
        public const int ClickDialogNo = 4003;                      // 確認メッセージでNoをクリック

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        // ---定数
        private const string ImportTypeConstructionZip = "constructionZip";

        // ---public変数
        public HashMap Map { get; set; }
        /// <summary>
        /// Holds the first and upper company chosen on the form; ConstructionDeployment copies its
        /// first_* and upper_* entries into the generation parameters.
        /// </summary>
        public HashMap SelectedCompaniesMap { get; set; }

        // ---private変数
        private static SummaryXmlForExport SummaryXml = null;
        /// <summary>
        /// Runs the queries and the file generation; its _fileNmae names the generated package that
        /// the import steps read and that the finally block of ConstructionDeployment deletes.
        /// </summary>
        private readonly ConstructionDeploymentFormModel _model = null;
        /// <summary>
        /// Static like SummaryXml, so it is shared by every instance; LoadZipData replaces it for
        /// each company, and ImportData2 and the Execute wrappers call into that same object
        /// afterwards.
        /// </summary>
        private static GetConstructInfoFromCsvModel ZipConstruction = null;
        /// <summary>
        /// The worker is marked as a background thread, so it does not keep the process alive once
        /// all foreground threads end.
        /// </summary>
        private Thread _outputThread = null;
        /// <summary>
        /// Set by ImportData2 when the user chooses to continue despite a site ID mismatch; when
        /// the import then succeeds, it triggers UpdateTrWorkingHistoryMonthly.
        /// </summary>
        private bool _updateTrWorkingHistoryMonthlyFlg = false;

        // ---コンストラクタ
        public ConstructionDeploymentFormViewModel()
        {
            // Map collects the three own_* company slots filled by the form, the password read by
            // LoadZipData, and the INFORMATION_* pairs written by GetSummary.
            Map = new HashMap();
            SelectedCompaniesMap = new HashMap();
            _model = new ConstructionDeploymentFormModel();
        }

        // ---public関数

        /// <summary>
        /// 初期表示する企業情報(先行登録)の取得
        /// </summary>
        public List<HashMap> GetFirstCompanyInformation()
        {
            var dataRowList = new List<HashMap>();
            // The connection is open only around the query; the rows are converted after CloseDb,
            // so the loop does no database work.
            CurrentCondition.CurrentDbControl.OpenDb("");
            // The query is keyed by CurrentCondition's selected contractor and construction and by
            // the reporting company.
            DataTable companyInfoDt = _model.GetFirstCompanyInformation(CurrentCondition.CurrentDbControl, CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode, CurrentCondition.SelectedConstructionCode, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
            CurrentCondition.CurrentDbControl.CloseDb("");

            foreach (DataRow dr in companyInfoDt.Rows)
            {
                var hashMap = new HashMap();
                hashMap.Put("first_kyosai_keiyaku_code", dr["first_kyosai_keiyaku_code"].ToString());
                hashMap.Put("first_branch_code", dr["first_branch_code"].ToString());
                hashMap.Put("first_kyosai_keiyaku_name", dr["first_kyosai_keiyaku_name"].ToString());
                // Column names are kept as keys except company_name_alias, which becomes
                // firstCompanyNameAlias; GetUpperCompanyInformation stores the same column as
                // upperCompanyNameAlias.
                hashMap.Put("firstCompanyNameAlias", dr["company_name_alias"].ToString());
                hashMap.Put("corporate_number", dr["corporate_number"].ToString());
                dataRowList.Add(hashMap);
            }
            return dataRowList;
        }

        /// <summary>
        /// 初期表示する企業情報(上位会社)の取得
        /// </summary>
        public List<HashMap> GetUpperCompanyInformation()
        {
            var dataRowList = new List<HashMap>();
            CurrentCondition.CurrentDbControl.OpenDb("");
            DataTable companyInfoDt = _model.GetUpperCompanyInformation(CurrentCondition.CurrentDbControl, CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode, CurrentCondition.SelectedConstructionCode, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
            CurrentCondition.CurrentDbControl.CloseDb("");

            foreach (DataRow dr in companyInfoDt.Rows)
            {
                var hashMap = new HashMap();
                hashMap.Put("upper_kyosai_keiyaku_code", dr["upper_kyosai_keiyaku_code"].ToString());
                hashMap.Put("upper_branch_code", dr["upper_branch_code"].ToString());
                hashMap.Put("upper_kyosai_keiyaku_name", dr["upper_kyosai_keiyaku_name"].ToString());
                // Same conversion as the first-company list, with company_name_alias stored as
                // upperCompanyNameAlias.
                hashMap.Put("upperCompanyNameAlias", dr["company_name_alias"].ToString());
                hashMap.Put("corporate_number", dr["corporate_number"].ToString());
                dataRowList.Add(hashMap);
            }
            return dataRowList;
        }

        /// <summary>
        /// 代理店情報の取得
        /// </summary>
        public List<HashMap> GetAllAgencyData()
        {
            var dataRowList = new List<HashMap>();
            CurrentCondition.CurrentDbControl.OpenDb("");
            // The filter map carries the selected contractor, the construction and the reporting
            // company, plus company_type 4, to the model query.
            var map = new HashMap();
            map.Put("SelectedContractorKyosaiKeiyakuCode", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("SelectedContractorBranchCode", CurrentCondition.SelectedContractorBranchCode);
            map.Put("SelectedConstructionCode", CurrentCondition.SelectedConstructionCode);
            map.Put("ReporterKyosaiKeiyakuCode", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("ReporterBranchCode", CurrentCondition.ReportingCompanyBranchCode);
            map.Put("company_type", "4");
            DataTable agencyInfoDt = _model.GetAllAgencyData(CurrentCondition.CurrentDbControl, map);
            CurrentCondition.CurrentDbControl.CloseDb("");
            foreach (DataRow dr in agencyInfoDt.Rows)
            {
                // The variable is reassigned for each row, so every list entry is a fresh HashMap
                // and the filter map is not returned.
                map = new HashMap();
                map.Put("kyosai_keiyaku_code", dr["kyosai_keiyaku_code"].ToString());
                map.Put("branch_code", dr["branch_code"].ToString());
                map.Put("corporate_number", dr["corporate_number"].ToString());
                map.Put("branch_business_code", dr["branch_business_code"].ToString());
                map.Put("kyosai_keiyaku_name", dr["kyosai_keiyaku_name"].ToString());
                map.Put("company_name_alias", dr["company_name_alias"].ToString());
                dataRowList.Add(map);
            }
            return dataRowList;
        }

        /// <summary>
        /// 工事施工体系図(構成マスタ情報テーブル)の取得
        /// </summary>
        public bool FindConstructionTree(string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // データベースからの検索
            var baseModel = new BaseModel();
            // Any exception is logged and reported as false, the same as zero rows, and finally
            // closes the connection on both paths.
            try
            {
                var map = new HashMap();
                map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
                map.Put("branch_code", branchCode);
                map.Put("construction_code", constructionCode);
                map.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
                map.Put("own_branch_code", ownBranchCode);
                CurrentCondition.CurrentDbControl.OpenDb("");
                int count = baseModel.GetConstructionTreeCount(CurrentCondition.CurrentDbControl, map);
                // Example: a count of 2 gives true, and a count of 0 gives false.
                return (0 < count) ? true : false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }

        /// <summary>
        /// ファイル配展処理開始
        /// </summary>
        public void EventConstructionDeployment()
        {
            // The work runs off the UI thread and reports back only through EventDelegation; each
            // call creates and starts another thread.
            _outputThread = new Thread(new ThreadStart(ConstructionDeployment));
            _outputThread.IsBackground = true;
            _outputThread.Start();
        }

        /// <summary>
        /// 取得した会社情報を作成した一時mapから削除
        /// </summary>
        public void ClearSelectedCompanyInfoFromMap()
        {
            // Emptying the three code slots makes ConstructionDeployment skip them, because it
            // only adds a company whose own_kyosai_keiyaku_codeN is non-empty.
            Map.Put("own_kyosai_keiyaku_code1", string.Empty);
            Map.Put("own_branch_code1", string.Empty);
            Map.Put("own_kyosai_keiyaku_name1", string.Empty);
            Map.Put("own_kyosai_keiyaku_code2", string.Empty);
            Map.Put("own_branch_code2", string.Empty);
            Map.Put("own_kyosai_keiyaku_name2", string.Empty);
            Map.Put("own_kyosai_keiyaku_code3", string.Empty);
            Map.Put("own_branch_code3", string.Empty);
            Map.Put("own_kyosai_keiyaku_name3", string.Empty);
        }

        // ---private関数

        private void ConstructionDeployment()
        {
            // The start time lets the finally block pad the whole run to at least one second.
            System.DateTime ts = System.DateTime.Now;
            string tempDir = System.IO.Path.GetTempPath();

            EventDelegation(EventShowProgressBarOnConstructionZip);
            int ret = 0;

            // Parameters for GenerateFile: the export path, the reporting company, the selected
            // construction and contractor, the first and upper companies from
            // SelectedCompaniesMap, and the system temp path as FOLDER_NAME.
            HashMap map = new HashMap();
            map.Put("ExportPath", CurrentCondition.ExportDirectoryPath);
            map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            map.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            map.Put("construction_name", CurrentCondition.SelectedConstructionName);
            map.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);
            map.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            map.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
            map.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
            map.Put("first_kyosai_keiyaku_code", SelectedCompaniesMap.Get("first_kyosai_keiyaku_code"));
            map.Put("first_branch_code", SelectedCompaniesMap.Get("first_branch_code"));
            map.Put("first_kyosai_keiyaku_name", SelectedCompaniesMap.Get("first_kyosai_keiyaku_name"));
            map.Put("upper_kyosai_keiyaku_code", SelectedCompaniesMap.Get("upper_kyosai_keiyaku_code"));
            map.Put("upper_branch_code", SelectedCompaniesMap.Get("upper_branch_code"));
            map.Put("upper_kyosai_keiyaku_name", SelectedCompaniesMap.Get("upper_kyosai_keiyaku_name"));
            map.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
            map.Put("report_type", CurrentCondition.SelectedConstructionReportType);
            map.Put("FOLDER_NAME", tempDir);
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            // 会社情報一時Map作成
            var ownCompaniesMap = new List<HashMap>();
            // Only filled slots become entries, in slot order 1 to 3; with all three empty, the
            // list is empty, the loop below does nothing and only generation runs.
            if (!string.IsNullOrEmpty(Map.Get("own_kyosai_keiyaku_code1")))
            {
                var mapCompany1 = new HashMap();
                mapCompany1.Put("kyosai_keiyaku_code", Map.Get("own_kyosai_keiyaku_code1"));
                mapCompany1.Put("branch_code", Map.Get("own_branch_code1"));
                mapCompany1.Put("kyosai_keiyaku_name", Map.Get("own_kyosai_keiyaku_name1"));
                ownCompaniesMap.Add(mapCompany1);
            }
            if (!string.IsNullOrEmpty(Map.Get("own_kyosai_keiyaku_code2")))
            {
                var mapCompany2 = new HashMap();
                mapCompany2.Put("kyosai_keiyaku_code", Map.Get("own_kyosai_keiyaku_code2"));
                mapCompany2.Put("branch_code", Map.Get("own_branch_code2"));
                mapCompany2.Put("kyosai_keiyaku_name", Map.Get("own_kyosai_keiyaku_name2"));
                ownCompaniesMap.Add(mapCompany2);
            }
            if (!string.IsNullOrEmpty(Map.Get("own_kyosai_keiyaku_code3")))
            {
                var mapCompany3 = new HashMap();
                mapCompany3.Put("kyosai_keiyaku_code", Map.Get("own_kyosai_keiyaku_code3"));
                mapCompany3.Put("branch_code", Map.Get("own_branch_code3"));
                mapCompany3.Put("kyosai_keiyaku_name", Map.Get("own_kyosai_keiyaku_name3"));
                ownCompaniesMap.Add(mapCompany3);
            }

            try
            {
                // 現状態保存
                CurrentCondition.SaveInstance();
                // The state saved just above is restored by LoadInstance in the finally block,
                // because the company loop overwrites the construction and reporting company in
                // CurrentCondition; here the first and upper values are read from Map rather than
                // SelectedCompaniesMap.
                CurrentCondition.SetConstructionAllInformation(
                    CurrentCondition.SelectedContractorKyosaiKeiyakuCode,
                    CurrentCondition.SelectedContractorBranchCode,
                    CurrentCondition.SelectedConstructionCode,
                    CurrentCondition.SelectedContractorKyosaiKeiyakuName,
                    CurrentCondition.SelectedContractorCompanyNameAlias,
                    CurrentCondition.SelectedConstructionName,
                    CurrentCondition.SelectedConstructionNameAlias,
                    CurrentCondition.SelectedConstructionStartingDate,
                    CurrentCondition.SelectedConstructionCompletionDate,
                    CurrentCondition.SelectedConstructionCutoffDay,
                    CurrentCondition.SelectedConstructionReportType,
                    Map.Get("first_kyosai_keiyaku_code"),
                    Map.Get("first_branch_code"),
                    Map.Get("first_kyosai_keiyaku_name"),
                    "",
                    Map.Get("upper_kyosai_keiyaku_code"),
                    Map.Get("upper_branch_code"),
                    Map.Get("upper_kyosai_keiyaku_name"),
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""
                    );

                // データベース接続
                EventDelegation(EventShownProgressBarMessage, "OpenDB");
                // Generation runs in its own transaction, which is committed before any import
                // starts.
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // データ取得
                EventDelegation(EventShownProgressBarMessage, "Start Generation");
                // report_type is re-read from the construction row and replaces the value taken
                // from CurrentCondition; if the query returns no row, Rows[0] throws and the catch
                // sets ret to -1.
                string reportType = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, map).Rows[0]["report_type"].ToString();
                map.Put("report_type", reportType);
                // A nonzero result rolls back and returns; the finally block still runs and raises
                // ErrorOutputFile with that code unless it is one of the codes the switch ignores.
                ret = _model.GenerateFile(CurrentCondition.CurrentDbControl, map);
                if (ret != 0)
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                    return;
                }

                CurrentCondition.CurrentDbControl.CommitTransaction();
                CurrentCondition.CurrentDbControl.CloseDb("");


                // Each ImportData call overwrites this flag, so after the loop it holds the value
                // from the latest company that reached ImportData.
                bool siteIdDefferenceFlg = false;
                foreach (HashMap mapUp in ownCompaniesMap)
                {
                    string upKyosaiKeiyakuCode = mapUp.Get("kyosai_keiyaku_code");
                    string upBranchCode = mapUp.Get("branch_code");
                    string upKyosaiKeiyakuName = mapUp.Get("kyosai_keiyaku_name");

                    // The loop points CurrentCondition at each chosen company in turn, so the
                    // following attach and the company values passed by the import wrappers refer
                    // to that company.
                    CurrentCondition.SetConstructionMainInformation(
                        upKyosaiKeiyakuCode,
                        upBranchCode,
                        CurrentCondition.SelectedConstructionCode,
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

                    // 会社情報設定
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = upKyosaiKeiyakuCode;
                    CurrentCondition.ReportingCompanyBranchCode = upBranchCode;
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuName = upKyosaiKeiyakuName;

                    // アタッチファイルのパス変更と、DBオブジェクト取得
                    CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);

                    // データベース接続
                    CurrentCondition.CurrentDbControl.OpenDb("");
                    CurrentCondition.CurrentDbControl.BeginTransaction();

                    // データ取得
                    ret = LoadData2(CurrentCondition.CurrentDbControl);
                    // 7015, 7016 and 7017 are the cases where LoadData2 has already shown a
                    // company-specific warning; the whole run stops there and the remaining
                    // companies are skipped.
                    if (ret == 7015)
                    {
                        CurrentCondition.CurrentDbControl.RollbackTransaction();
                        return;
                    }
                    else if (ret == 7016)
                    {
                        CurrentCondition.CurrentDbControl.RollbackTransaction();
                        return;
                    }
                    else if (ret == 7017)
                    {
                        CurrentCondition.CurrentDbControl.RollbackTransaction();
                        return;
                    }
                    // Any other result commits the transaction begun inside LoadZipData, which may
                    // be on the control that ChangeDbAttachAndWriteSettingXml switched to.
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // Only a clean check (0) is imported; 7008 skips this company and the loop
                    // moves on, leaving ret at 7008, so if the last company ends that way the
                    // final switch raises ErrorOutputFile with 7008 unless the site ID flag is
                    // set.
                    if (ret == 0)
                    {
                        ImportData(out siteIdDefferenceFlg);
                    }
                }

                // A declined site ID prompt ends the run with ClickDialogNo, which the final
                // switch treats as already handled.
                if (siteIdDefferenceFlg)
                {
                    ret = ClickDialogNo;
                    return;
                }
                EventDelegation(EventShownProgressBarMessage, "Transaction Done");
            }
            catch (Exception ex)
            {
                // Any exception rolls back the current control and sets ret to -1, which the final
                // switch reports as ErrorOutputFile.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                ret = -1;
            }
            finally
            {
                // The generated package is deleted on every path: after a generation failure,
                // after an exception, and after the imports.
                if (File.Exists(_model._fileNmae))
                {
                    File.Delete(_model._fileNmae);
                }
                CurrentCondition.CurrentDbControl.CloseDb("");
                // Restoring the saved state and re-attaching the database returns CurrentCondition
                // to the company and construction that were active before the run.
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();

                // ちょっと待つ
                int normalDuration = 1000;
                DateTime te = System.DateTime.Now;
                TimeSpan tsResult = te.Subtract(ts);
                // Example: a run of 300 ms gives 1000 - 300 = 700 ms of sleep; a run of 1500 ms is
                // capped at 1000, which gives 0 and no sleep.
                int waitTime = normalDuration - (int)Math.Min(tsResult.TotalMilliseconds, normalDuration);
                if (0 < waitTime)
                {
                    System.Threading.Thread.Sleep(waitTime);
                }

                // イベント発行
                switch (ret)
                {
                    // Only 0 reports completion to the form.
                    case 0:
                        EventDelegation(EventFileGenerationDone);
                        break;
                        // 想定内(Nothing To Do)
                    case ClickDialogNo:
                    case 7015:
                    case 7016:
                    case 7017:
                        break;
                    // Any other code, including -1 from the catch, is raised as ErrorOutputFile
                    // with the code as text.
                    default:
                        // 想定外エラー
                        EventDelegation(ErrorOutputFile, ret.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// ZIP形式の工事情報ファイルを取込み、取込結果を確認する
        /// </summary>
        /// <param name="dbControl"></param>
        private int LoadData2(DbControl dbControl)
        {
            int retValue = 0;

            // CSVファイルの存在を確認
            string fileName = _model._fileNmae;
            // The package read here is the same file that ConstructionDeployment deletes at the
            // end; its text is read as shift_jis.
            string encoding = "shift_jis";
            retValue = LoadZipData(ref dbControl, fileName, encoding);
            // A clean unzip is accepted only when the summary's OperationType is Construction; any
            // other type shows W0134 and becomes 7008.
            if (retValue == 0)
            {
                switch (SummaryXml.OperationType)
                {
                    case "Construction":
                        break;
                    default:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0134");
                        retValue = 7008;    // 1取込である => 想定外の操作方法
                        break;
                }
            }
            else if (retValue == 7006 || retValue == InfoImportDone)
            {
                // 7006 and InfoImportDone (4002) from LoadZipData both show W0136 and become 7008.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0136");
                retValue = 7008;    // 2取込である => 想定外の操作方法
            }
            else if (retValue == 5002)
            {
                // 5002 shows W0134 and becomes 7008.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0134");
                retValue = 7008;    // 3取込である => 想定外の操作方法
            }
            else if (retValue == 7015)
            {
                // For 7015, the progress dialog is closed before two warnings are shown: E0033,
                // with %1 replaced by the reporting company's code, branch and name, and then
                // W0281. The code passes through unchanged.
                EventDelegation(EventCloseProgressBar);
                string warningMessage = ApplicationCommon.GetMessageString("E0033");
                string companyInfo = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + " " + CurrentCondition.ReportingCompanyBranchCode + " " + CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
                ApplicationCommon.MessageBoxWarningOkOnly(warningMessage.Replace("%1", companyInfo));
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0281");
                retValue = 7015;
            }
            else if (retValue == 7016)
            {
                // Same pattern as 7015, with W0304 as the second warning.
                EventDelegation(EventCloseProgressBar);
                string warningMessage = ApplicationCommon.GetMessageString("E0033");
                string companyInfo = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + " " + CurrentCondition.ReportingCompanyBranchCode + " " + CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
                ApplicationCommon.MessageBoxWarningOkOnly(warningMessage.Replace("%1", companyInfo));
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0304");
                retValue = 7016;
            }
            else if (retValue == 7017)
            {
                // Same pattern as 7015, with W0501 as the second warning.
                EventDelegation(EventCloseProgressBar);
                string warningMessage = ApplicationCommon.GetMessageString("E0033");
                string companyInfo = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + " " + CurrentCondition.ReportingCompanyBranchCode + " " + CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
                ApplicationCommon.MessageBoxWarningOkOnly(warningMessage.Replace("%1", companyInfo));
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0501");
                retValue = 7017;
            }
            else
            {
                // Any other code, such as ErrorNoDataInSummaryXml or an unlisted unzip result,
                // shows W0135 and becomes 7008.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0135");
                retValue = 7008;    // 4取込である => 想定外の操作方法
            }

            // 取り込み結果のMessageBoxを出す
            CheckResultAndFireEvent(retValue, fileName);

            // ConstructionDeployment stops the run on 7015, 7016 and 7017 and imports only on 0.
            return retValue;
        }

        /// <summary>
        /// zip形式の他社工事情報ファイルの取込み
        /// </summary>
        private int LoadZipData(ref DbControl dbControl, string fileName, string encoding)
        {
            int ret = 0;

            // 指定されたZIPファイルを解凍して、一時フォルダに展開する
            string password = Map.Get("password");
            // The password comes from Map; a new instance replaces the shared static one for each
            // company.
            ZipConstruction = new GetConstructInfoFromCsvModel(fileName, password, encoding, true, false);
            string tempZipDir;
            // The package is unzipped into CurrentCondition.TemporaryDirectoryPath and the
            // extraction folder comes back in tempZipDir; a nonzero code returns at once, before
            // SummaryXml is refreshed.
            ret = ZipConstruction.ExecuteUnzip(fileName, CurrentCondition.TemporaryDirectoryPath, password, encoding, out tempZipDir);

            if (ret != 0)
            {
                return ret;
            }

            // GetSummary also copies the summary's information pairs into Map; a null or empty
            // ConstructionCode returns ErrorNoDataInSummaryXml, which LoadData2 turns into 7008.
            SummaryXml = GetSummary();
            if (string.IsNullOrEmpty(SummaryXml.ConstructionCode))
            {
                // summary.xmlがない。もしくは、ConstructionCodeがない。
                ret = ErrorNoDataInSummaryXml;
                return ret;
            }

            // ロールバックオブジェクト分離
            CurrentCondition.CurrentDbControl.CommitTransaction();

            #region DB変更処理
            // 現在の会社の工事コード等と解凍したsummary.xmlに含まれる工事コード等の照合
            ChangeDbAttachAndWriteSettingXml(ref dbControl, SummaryXml);
            #endregion

            // ロールバックオブジェクト分離
            CurrentCondition.CurrentDbControl.BeginTransaction();

            // 解凍先ディレクトリを削除
            ZipConstruction.DeleteZip(tempZipDir);
            #region 解凍ファイルをDBに格納
            // 解凍ファイルをDBに格納(工事情報取込処理)
            if (SummaryXml.OperationType == "Construction")
            {
                // Content confirmation runs only for Construction packages, on a new instance
                // built from the same arguments; for other types ret stays 0 and LoadData2 rejects
                // the type.
                ZipConstruction = new GetConstructInfoFromCsvModel(fileName, password, encoding, true, false);
                ret = ZipConstruction.ExecuteContentConfirm(CurrentCondition.CurrentDbControl);
            }
            #endregion

            // Before this point the caller's transaction was committed, the database was switched
            // to the construction named in the summary, and a new transaction was begun on
            // CurrentCondition.CurrentDbControl; the caller commits or rolls back that new
            // transaction.
            return ret;
        }

        /// <summary>
        /// 取り込み結果のメッセージボックスを表示
        /// </summary>
        /// <param name="result">取込結果</param>
        /// <param name="fileName">ファイル名</param>
        private void CheckResultAndFireEvent(int result, string fileName)
        {
            // Maps a LoadData2 result to a form event. LoadData2 only passes 0, 7008, 7015, 7016
            // or 7017, so from there 0 gives InfoConfirmedOk, 7016 has no case and falls to the
            // default branch, and the other three raise nothing.
            switch (result)
            {
                case 0:
                    // 取込が完了
                    EventDelegation(InfoConfirmedOk);
                    break;
                // 4002 is raised as WarnInvalidPassword.
                case 4002:
                    // 指定されたパスワードが正しくありません。
                    EventDelegation(WarnInvalidPassword);
                    break;
                case 5003:
                    // 改ざん
                    EventDelegation(WarnTamperproofError);
                    break;
                case ErrorNoDataInSummaryXml:
                    // 改ざん
                    EventDelegation(WarnTamperproofError);
                    break;
                case 7005:
                    // 識別
                    EventDelegation(WarnUnidentifiedFileFormat);
                    break;
                case 7013:
                    // 取込エラー
                    EventDelegation(WarnImportError);
                    break;
                case 7008:
                case 7015:
                case 7017:
                    // 通知済み
                    break;
                // Any unlisted code raises WarnTamperproofError and logs the file name.
                default:
                    // 改ざん
                    EventDelegation(WarnTamperproofError);
                    NLogger.Warn("想定外のファイル形式でした。ファイル名：" + fileName);
                    break;
            }
        }

        /// <summary>
        /// ZipファイルをExportしたコピー元会社が登録した概要情報の取得
        /// </summary>
        private SummaryXmlForExport GetSummary()
        {
            // The path is fixed to summary.xml in the temporary directory, so this reads whatever
            // the last unzip left there.
            string summaryPath = System.IO.Path.Combine(CurrentCondition.GetInstance().TemporaryDirectoryPath, "summary.xml");
            SummaryXmlForExport summaryObject = SummaryXmlForExportOperation.ReadXmlFile(summaryPath);

            // Reportの概要情報参照パラメータ追加
            Map.Put("INFORMATION_01_TITLE", summaryObject.Information01Title);
            Map.Put("INFORMATION_01_VALUE", summaryObject.Information01Value);
            Map.Put("INFORMATION_02_TITLE", summaryObject.Information02Title);
            Map.Put("INFORMATION_02_VALUE", summaryObject.Information02Value);
            Map.Put("INFORMATION_03_TITLE", summaryObject.Information03Title);
            Map.Put("INFORMATION_03_VALUE", summaryObject.Information03Value);
            Map.Put("INFORMATION_04_TITLE", summaryObject.Information04Title);
            Map.Put("INFORMATION_04_VALUE", summaryObject.Information04Value);
            Map.Put("INFORMATION_05_TITLE", summaryObject.Information05Title);
            Map.Put("INFORMATION_05_VALUE", summaryObject.Information05Value);
            Map.Put("INFORMATION_06_TITLE", summaryObject.Information06Title);
            Map.Put("INFORMATION_06_VALUE", summaryObject.Information06Value);
            Map.Put("INFORMATION_07_TITLE", summaryObject.Information07Title);
            Map.Put("INFORMATION_07_VALUE", summaryObject.Information07Value);
            Map.Put("INFORMATION_08_TITLE", summaryObject.Information08Title);
            Map.Put("INFORMATION_08_VALUE", summaryObject.Information08Value);
            Map.Put("INFORMATION_09_TITLE", summaryObject.Information09Title);
            Map.Put("INFORMATION_09_VALUE", summaryObject.Information09Value);
            Map.Put("INFORMATION_10_TITLE", summaryObject.Information10Title);
            Map.Put("INFORMATION_10_VALUE", summaryObject.Information10Value);

            return summaryObject;
        }

        /// <summary>
        /// summary.xmlから取得した工事情報でDBを切り替え
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="xml"></param>
        private bool ChangeDbAttachAndWriteSettingXml(ref DbControl dbControl, SummaryXmlForExport xml)
        {
            // 値が存在するか
            if (xml.ConstructionCode == "" ||
                xml.PrimaryKyosaiKeiyakuCode == "" ||
                xml.PrimaryBranchCode == "")
            {
                // An empty string in any of the three key fields ends here with false and leaves
                // the connection and CurrentCondition as they were.
                return (false);
            }

            // DB切り替えに向けた現在のDBへの移動と工事名を表示するための工事情報取得
            var map = new HashMap();
            map.Put("kyosai_keiyaku_code", xml.PrimaryKyosaiKeiyakuCode);
            map.Put("branch_code", xml.PrimaryBranchCode);
            map.Put("construction_code", xml.ConstructionCode);
            // The construction must already exist in the current database; no row gives false,
            // which ImportData treats as a cue to create the database file.
            DataTable constructionDt = _model.GetConstructionDataOne(dbControl, map);
            if (constructionDt.Rows.Count < 1)
            {
                return (false);
            }
            // Names and dates come from the row and the first company comes from the summary; the
            // remaining fields are blanked.
            DataRow drCon = constructionDt.Rows[0];
            CurrentCondition.SetConstructionAllInformation(
                xml.PrimaryKyosaiKeiyakuCode,
                xml.PrimaryBranchCode,
                xml.ConstructionCode,
                Util.DbNullToStringEmpty(drCon["kyosai_keiyaku_name"]),
                Util.DbNullToStringEmpty(drCon["company_name_alias"]),
                Util.DbNullToStringEmpty(drCon["construction_name"]),
                Util.DbNullToStringEmpty(drCon["construction_name_alias"]),
                Util.DbNullToStringEmpty(drCon["construction_starting_date"]),
                Util.DbNullToStringEmpty(drCon["construction_completion_date"]),
                Util.DbNullToStringEmpty(drCon["cutoff_date"]),
                Util.DbNullToStringEmpty(drCon["report_type"]),
                xml.FirstKyosaiKeiyakuCode,
                xml.FirstBranchCode,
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

            //  Connincを閉じる
            dbControl.CloseDb("");

            // アタッチファイルのパス変更と、DBオブジェクト取得
            ChangeAttachFileAndSaveToXml();    // DB切り替え
            // dbControl is a ref parameter, so the caller's variable is replaced by the control
            // CurrentCondition holds after ChangeAttachFileAndSaveToXml, and that control is open
            // on return.
            dbControl = CurrentCondition.CurrentDbControl;

            // Connection オープン
            dbControl.OpenDb("");
            return (true);
        }

        /// <summary>
        /// 工事情報DB作成(summaryXml読込から工事情報の取得からDB作成～DBアタッチまで)
        /// </summary>
        private void CreateDbFileFromSummaryXml()
        {
            // The database file is keyed by the reporting company plus the summary's primary
            // company, branch and construction code; on failure the concatenated key is logged and
            // CurrentCondition is left unchanged.
            if (!new BaseViewModel().CreateConstructionDbFile(CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                                                CurrentCondition.ReportingCompanyBranchCode,
                                                SummaryXml.PrimaryKyosaiKeiyakuCode,
                                                SummaryXml.PrimaryBranchCode,
                                                SummaryXml.ConstructionCode))
            {
                string key = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + CurrentCondition.ReportingCompanyBranchCode +
                    SummaryXml.PrimaryKyosaiKeiyakuCode + SummaryXml.PrimaryBranchCode + SummaryXml.ConstructionCode;
                NLogger.Error("工事情報DBを作成できませんでした。 key = " + key);
                return;
            }

            // After creation, CurrentCondition is pointed at the summary's construction and the
            // attachment is re-targeted to it.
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
                "",
                "",
                ""
                );

            // アタッチファイルのパス変更と、DBオブジェクト取得
            ChangeAttachFileAndSaveToXml();    // DB切り替え
        }


        /// <summary>
        /// Zipファイル取込
        /// アタッチファイルのパスを書き換え、取込み(外部ファイル--CSV、他者工事---ZIP)
        /// </summary>
        /// <param name="siteIdDefferenceFlg"></param>
        private bool ImportData(out bool siteIdDefferenceFlg)
        {
            string importType = "";
            bool res = false;
            string fileName = "";
            string ext = "";
            bool nextOperationIsAbrt = false;
            bool alreadyMessaged = false;
            // These starting values are the results for the early exit when no file name is set.
            siteIdDefferenceFlg = false;
            try
            {
                //-CSVファイルか、ZIPファイルか
                fileName = _model._fileNmae;
                // An empty name raises WarnFileNotFound and returns without opening the database.
                if (fileName == "")
                {
                    EventDelegation(WarnFileNotFound);
                    return nextOperationIsAbrt;
                }
                // Example: package.zip gives .ZIP and goes through the database switch below;
                // data.csv skips it and only re-attaches the current database.
                ext = System.IO.Path.GetExtension(fileName).ToUpper();
                if (ext != ".CSV")
                {
                    // アタッチファイルのパスを書き換え
                    CurrentCondition.CurrentDbControl.OpenDb("");
                    var dbControl = CurrentCondition.CurrentDbControl;

                    #region DB移動処理
                    // The summary is read again from the temporary directory, which refreshes
                    // SummaryXml and the INFORMATION_* entries in Map.
                    SummaryXml = GetSummary();
                    // When the switch fails, the construction is set up from the summary and its
                    // database file is created under the reporting company; a failed creation
                    // throws and ends in the generic catch.
                    if (!ChangeDbAttachAndWriteSettingXml(ref dbControl, SummaryXml))
                    {
                        // 工事のDBファイルが見つからない場合は作成する
                        string orgKeiyakuCode = SummaryXml.PrimaryKyosaiKeiyakuCode;
                        string orgBranchCode = SummaryXml.PrimaryBranchCode;
                        string constructionCode = SummaryXml.ConstructionCode;
                        string constructionName = SummaryXml.ConstructionName;
                        string currentCompanyCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
                        string currentBranchCode = CurrentCondition.ReportingCompanyBranchCode;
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
                            "",
                            "",
                            "",
                            "",
                            "",
                            ""
                            );
                        if (!CreateConstructionDbFile(currentCompanyCode,
                                                currentBranchCode,
                                                orgKeiyakuCode,
                                                orgBranchCode,
                                                constructionCode))
                        {
                            string warningMessage = "工事情報DBを作成できませんでした。";
                            NLogger.Error(warningMessage);
                            throw new Exception(warningMessage);
                        }

                        // A history entry records the newly created construction by name.
                        AddActionHistorySaveNewConstruction(constructionName, null);
                    }
                    #endregion
                    CurrentCondition.CurrentDbControl.CloseDb("");
                }

                // アタッチファイルのパスを書き換え
                if (!ChangeAttachFileAndSaveToXml())
                {
                    string warningMessage = "工事情報DBに接続できませんでした。";
                    NLogger.Error(warningMessage);
                    throw new Exception(warningMessage);
                }

                // データベース接続
                CurrentCondition.CurrentDbControl.OpenDb("");
                // The import runs in one transaction, committed when ImportData2 returns true and
                // rolled back otherwise.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // 工事情報ファイル取込み
                res = ImportData2(CurrentCondition.CurrentDbControl, ext, out importType, out nextOperationIsAbrt, out alreadyMessaged, out siteIdDefferenceFlg);

                if (res == true) {
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                } else {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                }
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                // A SQLite error rolls back and raises ErrorDbError; other exceptions raise
                // UnexpectedError without a rollback, and finally closes the connection in every
                // case.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(ErrorDbError);

            }
            catch (System.Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                EventDelegation(UnexpectedError);
            }
            finally
            {
                // データベース切断
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            // From here every return yields false; ConstructionDeployment reads only the out flag,
            // which is true only when the user declined the site ID prompt.
            if (siteIdDefferenceFlg)
            {
                siteIdDefferenceFlg = true;
                return (false);
            }

            // A failed import stops before any follow-up database creation or completion message.
            if (!res)
            {
                return (siteIdDefferenceFlg);
            }

            // 他社工事報Zipから工事情報DB作成
            if (importType == ImportTypeConstructionZip)
            {
                // After a successful ZIP import, the database file for the summary's construction
                // is created and attached.
                CreateDbFileFromSummaryXml();
            }

            // 完了
            if (!alreadyMessaged)
            {
                // Skipped when ImportData2 has already raised
                // WarnInComplateRefrectionToConstruction.
                EventDelegation(InfoImportDone);
            }
            return (siteIdDefferenceFlg);
        }

        /// <summary>
        /// ファイルパスを条件にデータベースからデータ取得、データインポート
        /// マスターデータテーブルの更新
        /// </summary>
        /// <param name="fileExt">拡張子</param>
        /// <param name="importType">取込みファイルのファイル形態</param>
        private bool ImportData2(DbControl dbControl, string fileExt, out string importType, out bool nextOperationIsAbrt, out bool alreadyMessaged, out bool siteIdDefferenceFlg)
        {
            // 戻り値作成
            importType = "";

            // 各種フラグ
            nextOperationIsAbrt = false;
            alreadyMessaged = false;
            var retValue = 0;
            siteIdDefferenceFlg = false;
            // Reset on each call, so an earlier company's confirmation does not carry over to the
            // next company.
            _updateTrWorkingHistoryMonthlyFlg = false;

            // ________________________________________________________________
            // ユーザビリティ要望対応
            // 外部ファイル取込時に指定されたSiteID と、実際のSiteIDが相違する場合は、
            // 警告を出し、中止する
            if (!ZipConstruction.CHeckSiteIdDefference(dbControl))
            {
                // On a site ID mismatch the progress dialog is closed and C0055 is asked as a
                // yes/no question, with %1 replaced by the reporting company's code, branch and
                // name; No sets siteIdDefferenceFlg and returns false, so ImportData rolls back.
                EventDelegation(EventCloseProgressBar);

                // 処理続行指示
                _updateTrWorkingHistoryMonthlyFlg = true;
                string warningMessage = ApplicationCommon.GetMessageString("C0055");
                string companyInfo = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + " " + CurrentCondition.ReportingCompanyBranchCode + " " + CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
                if (ApplicationCommon.MessageBoxQuestionYesNo(null, warningMessage.Replace("%1", companyInfo)) == DialogResult.No)
                {
                    siteIdDefferenceFlg = true;
                    return (false);
                }

                // Yes reopens the progress dialog and continues, with the monthly working-history
                // update marked to run after a successful import.
                EventDelegation(EventShowProgressBarOnConstructionZip);
            }
            // ________________________________________________________________

            // ________________________________________________________________
            // XMLファイルを解凍し、一時的なテーブルにデータを展開
            retValue = CreateTemporaryZipTypeConstruction(dbControl);

            // The temporary tables are filled first, and ImportZipTypeConstruction reads them only
            // when that step returns 0.
            if (retValue == 0)
            {
                // 一時的なテーブルのデータ取り込み
                retValue = ImportZipTypeConstruction(dbControl);
                if (retValue == 0)
                {
                    importType = ImportTypeConstructionZip;
                }
                // Result 8004 is raised as a warning, marked as already messaged, and then handled
                // as success.
                if (retValue == WarnInComplateRefrectionToConstruction)
                {
                    EventDelegation(WarnInComplateRefrectionToConstruction);
                    alreadyMessaged = true;
                    retValue = 0;
                    importType = ImportTypeConstructionZip;
                }
            }

            // Any other nonzero result is logged and raises WarnImportError; 8002 raises its own
            // event first.
            if (retValue != 0)
            {
                if (retValue == WarnNoConstructionTreeDataFound)
                {
                    EventDelegation(WarnNoConstructionTreeDataFound);
                }
                NLogger.Info("ExecuteFetchData returned = " + retValue.ToString());
                EventDelegation(WarnImportError);
                return (false);
            }
            else
            {
                // Runs only after a confirmed site ID mismatch and a successful import, inside the
                // transaction that ImportData commits.
                if (_updateTrWorkingHistoryMonthlyFlg)
                {
                    HashMap map = new HashMap();
                    map.Put("updated_user", CurrentCondition.UserName);
                    ZipConstruction.UpdateTrWorkingHistoryMonthly(dbControl, map);
                }
            }
            return (true);
        }

        /// <summary>
        /// zipファイルの解凍を行い、解凍ファイルのデータを一時的なテーブルに展開します。
        /// （一時的なテーブルはデータベースに存在する。）
        /// </summary>
        /// <returns>成否判定</returns>
        private int CreateTemporaryZipTypeConstruction(DbControl dbControl)
        {
            // Both wrappers pass the reporting company that ConstructionDeployment set for the
            // current loop company to the ZipConstruction instance created by LoadZipData.
            string companyCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string branchCode = CurrentCondition.ReportingCompanyBranchCode;
            string companyName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
            return ZipConstruction.ExecuteFetchTemporaryData(dbControl, companyCode, branchCode, companyName);
        }

        /// <summary>
        /// 新しく作成した一時テーブルからデータを取り出し、インポートを行います。
        /// </summary>
        private int ImportZipTypeConstruction(DbControl dbControl)
        {
            // ImportData2 treats 0 and WarnInComplateRefrectionToConstruction as success and any
            // other result from this call as a failure.
            string companyCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string branchCode = CurrentCondition.ReportingCompanyBranchCode;
            string companyName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
            return ZipConstruction.ExecuteFetchData(dbControl, companyCode, branchCode, companyName);
        }
    }
}
