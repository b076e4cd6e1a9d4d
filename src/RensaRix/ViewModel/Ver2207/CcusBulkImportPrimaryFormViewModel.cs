/*
 * Sets up the shared CCUS bulk import view model for the primary file kind. The constructor picks
 * the primary model, zip name and _isPrime true. The overrides fill the form labels, build complex
 * data with file type 0 and record history under codes "65" and "66". SetOwnWorkingExistsMark
 * temporarily switches CurrentCondition to the construction matching a CSV site ID, when the
 * reporting company already has it. It then marks, for each own company in the construction info,
 * whether working history exists. Finally it restores the saved condition. Because that switch
 * touches shared global state, the save/load pair must always wrap it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel.Ver2010;

namespace RensaRix.ViewModel.Ver2207
{
    public class CcusBulkImportPrimaryFormViewModel : BaseCcusBulkImportViewModel
    {
        /// <summary>
        /// _isPrime true and ReportZipNamePrimary are the settings that mark this as the primary
        /// kind for the base class.
        /// </summary>
        public CcusBulkImportPrimaryFormViewModel()
        {
            _model = new CcusBulkImportPrimaryFormModel();
            _reportZipName = ReportZipNamePrimary;
            _isPrime = true;
        }

        public override void DisplayFileInformation(Form ccusBulkForm)
        {
            // Throws InvalidCastException unless the form passed in is a
            // CcusBulkImportPrimaryForm.
            var form = (CcusBulkImportPrimaryForm)ccusBulkForm;
            form.uiLabelFileCreationDateTime.Text = _model.FileCreationDateTimeString;

            this.SetLabelCount(form.uiLabelCountCompany, "11");
            this.SetLabelCount(form.uiLabelCountConstruction, "21");
            this.SetLabelCount(form.uiLabelCountTree, "31");
            this.SetLabelCount(form.uiLabelCountWorking, "41");
            this.SetLabelCount(form.uiLabelCountUnknown, string.Empty);

            this.SetLabelStatus(form.uiLabelStatusCompany, "11");
            this.SetLabelStatus(form.uiLabelStatusConstruction, "21");
            this.SetLabelStatus(form.uiLabelStatusTree, "31");
            this.SetLabelStatus(form.uiLabelStatusWorking, "41");
            this.SetLabelStatus(form.uiLabelStatusUnknown, string.Empty);

            form.uiLabelFileCreationDateTime.Visible = true;
            form.uiLabelInformation01Title.Visible = true;
            form.uiLabelInformation02Title.Visible = true;
            form.uiLabelInformation03Title.Visible = true;
            form.uiLabelInformation04Title.Visible = true;
            form.uiLabelInformation05Title.Visible = true;
            form.uiLabelInformation06Title.Visible = true;
            form.uiLabelInformation07Title.Visible = true;
            form.uiLabelInformation08Title.Visible = true;

            form.uiLabelCountCompany.Visible = true;
            form.uiLabelCountConstruction.Visible = true;
            form.uiLabelCountTree.Visible = true;
            form.uiLabelCountWorking.Visible = true;
            form.uiLabelCountUnknown.Visible = true;
        }

        public override CorporateNumberComplexData InitializeComplexData()
        {
            // CcusFileType 0 is the primary kind's value. The other properties are filled exactly
            // as in the non-primary version.
            var comData = new CorporateNumberComplexData(BulkAllData)
            {
                CcusFileType = 0,
                ReporterKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                ReporterBranchCode = CurrentCondition.ReportingCompanyBranchCode,
                WorkingYearMonth = _model.TargetYearMonth,
                FileHash = GetFileHash(),
                ReporterCcusCompanyID = GetCcusCompanyIdbyReportingCompany(),
                ReporterKyosaiKeiyakuName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName
            };
            InitializeComplexDataCompletionByDb(comData);
            return comData;
        }

        /// <summary>
        /// Writes "○" or "-" into OwnWorkingExistsMark of constInfo01's OwnInfoList entries and
        /// returns nothing. Entries whose company cannot be resolved, and every entry when the site
        /// is not found, keep their previous mark.
        /// </summary>
        public void SetOwnWorkingExistsMark(CcusConstructionCsvData construction, MultiFirstCompanyConstructionInfo constInfo01)
        {
            try
            {
                // マーク判定、ステータス再取得なしで上書きする
                CurrentCondition.SaveInstance();
                // A short first session checks whether the site ID exists as a construction under
                // the reporting company. It is closed before the condition switch so that the
                // later calls start without this connection open.
                CurrentCondition.CurrentDbControl.OpenDb();
                var conTable = _model.GetDtConstructionByConstructionCode(
                    CurrentCondition.CurrentDbControl, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode, construction.SiteId);
                CurrentCondition.CurrentDbControl.CloseDb();

                // 工事が既存にあればCurrentConditionを変更
                if (0 < conTable.Rows.Count)
                {
                    // The construction code is the CSV site ID, and the contractor fields from the
                    // CSV take the place of the reporting company in the switched condition.
                    var constructionCode = construction.SiteId;
                    var contractorKyosaiKeiyakuCode = construction.GetContractorKyosaiKeiyakuCodeForDb();
                    var contractorBranchCode = construction.ContractorBranchCode;
                    var contractorKyosaiKeiyakuName = construction.ContractorKyosaiKeiyakuName;
                    var constructionFolderName = string.Empty;
                    var constructionName = construction.ConstructionName;
                    var constructionCorpName = string.Empty;
                    var constructionStartingDate = construction.ConstructionStartingDate;
                    var constructionCompletionDate = construction.ConstructionCompletionDate;
                    // These are fixed literals passed to SetConstructionMainInformation, together
                    // with the empty folder and corporate names.
                    var outputRange = "99";
                    var selfConstructionFlg = "1";
                    var ccusSiteFlg = "Y";

                    // Iconが現在「なし」になっているため、システム提供以外は元のIconから修正しない形でかまわない
                    // 施工体系図、下請契約書作成での上書き対策はここでは行わなくてよい
                    // 少なくともView表示は「現在表示しているもの」から取得
                    ChangeConstructionConnection(contractorKyosaiKeiyakuCode, contractorBranchCode, constructionCode);
                    // Both values are read after ChangeConstructionConnection, using the same
                    // three codes, so they come from the construction being switched to.
                    var ioIconNo = GetSelectedConstructionIcon(contractorKyosaiKeiyakuCode, contractorBranchCode, constructionCode, false);
                    var applicationCode = GetSelectedApplicationConstructionCode(contractorKyosaiKeiyakuCode, contractorBranchCode, constructionCode, false);

                    CurrentCondition.SetConstructionMainInformation(contractorKyosaiKeiyakuCode, contractorBranchCode,
                        constructionCode, contractorKyosaiKeiyakuName, constructionFolderName,
                        constructionName, constructionCorpName,
                        constructionStartingDate, constructionCompletionDate, outputRange,
                        selfConstructionFlg, ccusSiteFlg, ioIconNo, applicationCode);
                    // Runs after the main information is set, then the switched condition is
                    // persisted by ChangeAttachFileAndSaveToXml.
                    SetConstructionInfoToCurrentConditionCore();
                    ChangeAttachFileAndSaveToXml();

                    // マーク判定
                    CurrentCondition.CurrentDbControl.OpenDb();

                    // Each own CCUS company ID is matched against the bulk company CSV list.
                    // FirstOrDefault yields null when there is no match, and that entry is
                    // skipped.
                    foreach (var ownInfo02 in constInfo01.OwnInfoList)
                    {
                        var ownCompany = BulkAllData.CompanyCsvDataList.Where(x => x.CcusCompanyId == ownInfo02.OwnCcusCompanyId).Select(x => x.GetKyosaiKeiyakuCodeForDb()).FirstOrDefault();
                        if (ownCompany != null)
                        {
                            var hasData = _model.HasWorkingHistoryByOwnCompany(
                                CurrentCondition.CurrentDbControl, construction, ownCompany);
                            // For example, an entry whose company has working history for this
                            // construction gets "○", and one without gets "-".
                            ownInfo02.OwnWorkingExistsMark = hasData ? "○" : "-";
                        }
                    }

                    CurrentCondition.CurrentDbControl.CloseDb();
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged. Marks set before the exception stay in place, and
                // the caller is not told anything went wrong.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
            }
            finally
            {
                // Runs on every path, including when the connection is already closed by the inner
                // CloseDb calls.
                CurrentCondition.CurrentDbControl.CloseDb();

                // Restores the condition saved at the start, then persists it, so the temporary
                // switch does not remain after the method ends.
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }

        }

        protected override void AddActionHistory()
        {
            // The action history uses the primary-specific helper with the file creation date.
            AddActionHistoryCcusBulkImportPrimary(_model.FileCreationDateTimeString);
        }

        protected override void CreateImportHistory()
        {
            var form = new IoFileHistoryFormViewModel();
            form.Map.Put("REPORT_START_DATE", $@"CCUS作成日:{_model.FileCreationDateTimeString}");
            // "65" is the primary import history code, paired with the creation date put in Map
            // just before.
            form.ImportFileHistory(
                "65",
                new[] { ZipFileFullPath });
        }


        protected override void CreateExportHisory(string zipFullPath)
        {
            var form = new IoFileHistoryFormViewModel();
            // "66" is the primary export history code.
            form.ExportFileHistory(
                "66", new[] { zipFullPath });
        }
    }
}
