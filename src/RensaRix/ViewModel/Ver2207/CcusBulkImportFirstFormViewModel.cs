/*
 * Sets up the shared CCUS bulk import view model for the non-primary ("First") file kind and
 * supplies its kind-specific pieces. The constructor picks the model, report zip name and a false
 * _isPrime flag. The overrides then fill the form's creation date, count and status labels, and
 * build the complex data with file type 1. They also record action, import and export history
 * under this kind's own codes. The base class calls these overrides; their order is not set here.
 */
using System.Windows.Forms;
using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel.Ver2010;

namespace RensaRix.ViewModel.Ver2207
{
    public class CcusBulkImportFirstFormViewModel : BaseCcusBulkImportViewModel
    {
        /// <summary>
        /// These three fields are what separate this kind from the primary view model, which uses
        /// its own model, ReportZipNamePrimary and _isPrime true.
        /// </summary>
        public CcusBulkImportFirstFormViewModel()
        {
            _model = new CcusBulkImportFirstFormModel();
            _reportZipName = ReportZipNameFirst;
            _isPrime = false;
        }

        public override void DisplayFileInformation(Form ccusBulkForm)
        {
            // The cast throws InvalidCastException if the base passes any form other than
            // CcusBulkImportFirstForm.
            var form = (CcusBulkImportFirstForm)ccusBulkForm;
            form.uiLabelFileCreationDateTime.Text = _model.FileCreationDateTimeString;

            // The codes "11", "21", "31" and "41" select which records each label reports. The
            // empty string feeds the label for records under none of them.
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

            // The labels are made visible only after their text has been filled.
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
            // The only value that differs from the primary version is CcusFileType 1, against 0
            // there. The other properties come from the reporting company in CurrentCondition and
            // from the model.
            var comData = new CorporateNumberComplexData(BulkAllData)
            {
                CcusFileType = 1,
                ReporterKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                ReporterBranchCode = CurrentCondition.ReportingCompanyBranchCode,
                WorkingYearMonth = _model.TargetYearMonth,
                FileHash = GetFileHash(),
                ReporterCcusCompanyID = GetCcusCompanyIdbyReportingCompany(),
                ReporterKyosaiKeiyakuName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName
            };
            // Runs after the initializer, so database values are added to the object built from
            // the file and the current condition.
            InitializeComplexDataCompletionByDb(comData);
            return comData;
        }


        protected override void AddActionHistory()
        {
            AddActionHistoryCcusBulkImportFirst(_model.FileCreationDateTimeString);
        }

        protected override void CreateImportHistory()
        {
            var form = new IoFileHistoryFormViewModel();
            // The CCUS creation date is written into the history with a fixed Japanese prefix.
            form.Map.Put("REPORT_START_DATE", $@"CCUS作成日:{_model.FileCreationDateTimeString}");
            // "67" is this kind's import history code. The primary kind uses "65".
            form.ImportFileHistory(
                "67",
                new[] { ZipFileFullPath });
        }

        protected override void CreateExportHisory(string zipFullPath)
        {
            var form = new IoFileHistoryFormViewModel();
            // "68" is this kind's export history code, against "66" for the primary kind.
            form.ExportFileHistory(
                "68", new[] { zipFullPath });
        }
    }
}
