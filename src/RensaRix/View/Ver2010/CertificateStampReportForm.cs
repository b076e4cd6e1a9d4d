/*
 * Drives a WinForms screen for a certificate stamp report on the currently selected construction.
 * The constructor themes the header controls, subscribes to the view model's DelegatedEvent and
 * wires the two date pickers. Load fills the period combo, the header texts and a fresh
 * Form3AllData, and Shown starts the first report load only when today is on or after the
 * construction start date. Buttons and combo changes route into load, save, export and
 * period-change methods. Background work reports back through CallBackDelegatedEvent, which
 * switches on DelegateNumber to start further worker threads or to marshal UI updates with Invoke,
 * while _canCloseForm lets FormClosing pass only after CloseForm has dealt with unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using BrisaTra;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2010;
using RensaRix.View.Helper;
using RensaRix.View.Ver2207;
using NLog;
using RensaRix.ViewModel.Ver2207;

namespace RensaRix.View.Ver2010
{
    public partial class CertificateStampReportForm : SizableBaseForm
    {
        /// <summary>
        /// Created once in the constructor; its CurrentCondition supplies every selection the form
        /// shows, and its DelegatedEvent is the only channel through which background results
        /// return.
        /// </summary>
        private readonly CertificateStampReportFormViewModel _viewModel;
        /// <summary>
        /// Assigned in InitializeFormControls, which the constructor runs before Load, so
        /// LoadForm's SetDate calls always find it set.
        /// </summary>
        private CustomDateTimePicker _customDateTimePicker;
        /// <summary>
        /// Stays false until CloseForm decides to close; while false, FormClosing cancels every
        /// close attempt and reroutes it to CloseForm.
        /// </summary>
        private bool _canCloseForm;
        private bool _guideFlag;
        /// <summary>
        /// While true, both combo SelectedIndexChanged handlers return at once, so rebuilding or
        /// reselecting the lists does not trigger a page switch or a requery; delegate cases 1 and
        /// 3 clear it after a load finishes.
        /// </summary>
        private bool _nowFiltering;
        /// <summary>
        /// Holds the period index chosen in LoadForm, matching the combo's initial SelectedIndex.
        /// </summary>
        private int _savedIndexOfUiComboSelectableSpan;
        /// <summary>
        /// Replaced twice: LoadForm builds an empty one holding the query keys, and delegate case 1
        /// swaps in the view model's AllData. CloseForm reads its PageDataList and IsDirtyAllData.
        /// </summary>
        private Form3AllData _AllData;
        /// <summary>
        /// Set at the end of LoadForm and read in Shown; Load always fires before Shown, so the
        /// value is current when it is read.
        /// </summary>
        private bool _isStartConstruction;
        /// <summary>
        /// One-shot skip: when false, the next period combo change only resets it to true and does
        /// not requery.
        /// </summary>
        private bool _searchFlag = true;
        private bool _canSaveFlag;

        private System.ComponentModel.IContainer components;
        private Label uiTitleSeparater;
        private Label uiLabelTitle;
        private Button uiButtonManual;
        private Button uiButtonClose;
        private Button uiButtonReload;
        private Button uiButtonSelectNextMonth;
        private Button uiButtonSelectPreviousMonth;
        private Label uiLabelReportingPeriod;
        private ComboBox uiComboSelectableSpan;
        private TextBox uiTextReportingCompany;
        private Label uiLabelReportingCompany;
        private Button uiButtonExcel;
        private Button uiButtonPdf;
        private Button uiButtonSave;
        private Label label1;
        private TextBox uiTextKyosaiKeiyakuName;
        private TextBox uiTextConstructionName;
        private Label label2;
        private TextBox uiTextConstructionCode;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private TextBox uiTextKouki;
        private Label label9;
        private TextBox uiTextKyosaiKeiyakuCode;
        private Label label10;
        private TextBox uiTextKyosaiKeiyakuNameUnder;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label17;
        private Label label19;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label27;
        private Label label28;
        private Label label29;
        private Label label30;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label34;
        private ComboBox uiComboPage;
        public Label uiLabelSumAcceptance_stamps;
        public Label uiLabelSumPasting_kyosai_worker_number;
        public Label uiLabelSumPasting_stamps;
        public Label uiLabelSumPayout_stamps;
        public Label uiLabelSumPayout_kyosai_worker_number;
        /// <summary>
        /// Controls numbered 01 to 10 make up a fixed ten-line grid for each page, one control per
        /// column and line. They are public, and LoadForm hands the form itself to Form3AllData.
        /// </summary>
        public DateTimePicker uiDtAcceptance_date01;
        public TextBox uiTextAcceptance_stamps01;
        public TextBox uiTextAcceptance_stamps02;
        public TextBox uiTextAcceptance_stamps04;
        public TextBox uiTextAcceptance_stamps03;
        public TextBox uiTextAcceptance_stamps08;
        public TextBox uiTextAcceptance_stamps07;
        public TextBox uiTextAcceptance_stamps06;
        public TextBox uiTextAcceptance_stamps05;
        public TextBox uiTextAcceptance_stamps10;
        public TextBox uiTextAcceptance_stamps09;
        public DateTimePicker uiDtAcceptance_date02;
        public DateTimePicker uiDtAcceptance_date04;
        public DateTimePicker uiDtAcceptance_date03;
        public DateTimePicker uiDtAcceptance_date08;
        public DateTimePicker uiDtAcceptance_date07;
        public DateTimePicker uiDtAcceptance_date06;
        public DateTimePicker uiDtAcceptance_date05;
        public DateTimePicker uiDtAcceptance_date10;
        public DateTimePicker uiDtAcceptance_date09;
        public DateTimePicker uiDtPasting_date10;
        public DateTimePicker uiDtPasting_date09;
        public DateTimePicker uiDtPasting_date08;
        public DateTimePicker uiDtPasting_date07;
        public DateTimePicker uiDtPasting_date06;
        public DateTimePicker uiDtPasting_date05;
        public DateTimePicker uiDtPasting_date04;
        public DateTimePicker uiDtPasting_date03;
        public DateTimePicker uiDtPasting_date02;
        public DateTimePicker uiDtPasting_date01;
        public DateTimePicker uiDtPayout_date10;
        public DateTimePicker uiDtPayout_date09;
        public DateTimePicker uiDtPayout_date08;
        public DateTimePicker uiDtPayout_date07;
        public DateTimePicker uiDtPayout_date06;
        public DateTimePicker uiDtPayout_date05;
        public DateTimePicker uiDtPayout_date04;
        public DateTimePicker uiDtPayout_date03;
        public DateTimePicker uiDtPayout_date02;
        public DateTimePicker uiDtPayout_date01;
        public TextBox uiTextPasting_kyosai_worker_number10;
        public TextBox uiTextPasting_kyosai_worker_number09;
        public TextBox uiTextPasting_kyosai_worker_number08;
        public TextBox uiTextPasting_kyosai_worker_number07;
        public TextBox uiTextPasting_kyosai_worker_number06;
        public TextBox uiTextPasting_kyosai_worker_number05;
        public TextBox uiTextPasting_kyosai_worker_number04;
        public TextBox uiTextPasting_kyosai_worker_number03;
        public TextBox uiTextPasting_kyosai_worker_number02;
        public TextBox uiTextPasting_kyosai_worker_number01;
        public TextBox uiTextPasting_stamps10;
        public TextBox uiTextPasting_stamps09;
        public TextBox uiTextPasting_stamps08;
        public TextBox uiTextPasting_stamps07;
        public TextBox uiTextPasting_stamps06;
        public TextBox uiTextPasting_stamps05;
        public TextBox uiTextPasting_stamps04;
        public TextBox uiTextPasting_stamps03;
        public TextBox uiTextPasting_stamps02;
        public TextBox uiTextPasting_stamps01;
        public TextBox uiTextSubcontract_name10;
        public TextBox uiTextSubcontract_name09;
        public TextBox uiTextSubcontract_name08;
        public TextBox uiTextSubcontract_name07;
        public TextBox uiTextSubcontract_name06;
        public TextBox uiTextSubcontract_name05;
        public TextBox uiTextSubcontract_name04;
        public TextBox uiTextSubcontract_name03;
        public TextBox uiTextSubcontract_name02;
        public TextBox uiTextSubcontract_name01;
        public TextBox uiTextPayout_kyosai_worker_number10;
        public TextBox uiTextPayout_kyosai_worker_number09;
        public TextBox uiTextPayout_kyosai_worker_number08;
        public TextBox uiTextPayout_kyosai_worker_number07;
        public TextBox uiTextPayout_kyosai_worker_number06;
        public TextBox uiTextPayout_kyosai_worker_number05;
        public TextBox uiTextPayout_kyosai_worker_number04;
        public TextBox uiTextPayout_kyosai_worker_number03;
        public TextBox uiTextPayout_kyosai_worker_number02;
        public TextBox uiTextPayout_kyosai_worker_number01;
        public TextBox uiTextPayout_stamps10;
        public TextBox uiTextPayout_stamps09;
        public TextBox uiTextPayout_stamps08;
        public TextBox uiTextPayout_stamps07;
        public TextBox uiTextPayout_stamps06;
        public TextBox uiTextPayout_stamps05;
        public TextBox uiTextPayout_stamps04;
        public TextBox uiTextPayout_stamps03;
        public TextBox uiTextPayout_stamps02;
        public TextBox uiTextPayout_stamps01;
        /// <summary>
        /// Remaining stamp counts are Labels, not TextBoxes, so they display values without
        /// accepting input.
        /// </summary>
        public Label uiLabelCertificate_stamp_remaining_number10;
        public Label uiLabelCertificate_stamp_remaining_number09;
        public Label uiLabelCertificate_stamp_remaining_number08;
        public Label uiLabelCertificate_stamp_remaining_number07;
        public Label uiLabelCertificate_stamp_remaining_number06;
        public Label uiLabelCertificate_stamp_remaining_number05;
        public Label uiLabelCertificate_stamp_remaining_number04;
        public Label uiLabelCertificate_stamp_remaining_number03;
        public Label uiLabelCertificate_stamp_remaining_number02;
        public Label uiLabelCertificate_stamp_remaining_number01;
        public DateTimePicker uiDtConstruction_completion_date;
        public DateTimePicker uiDtReporting_date;
        /// <summary>
        /// The six guide labels always share one visibility, switched together by ToggleGuideLabel.
        /// </summary>
        private Label uiLabelGuide01;
        private Label uiLabelGuide02;
        private Label uiLabelGuide03;
        private Label uiLabelGuide04;
        private Label uiLabelGuide05;
        private Label uiLabelGuide06;
        /// <summary>
        /// Both totals are emptied in LoadForm rather than set to zero.
        /// </summary>
        public TextBox uiTextSumWorkers;
        public TextBox uiTextSumWorkingDay;
        /// <summary>
        /// Filled by LoadForm with the month number of the selected period's end date; edits are
        /// checked by UiTextReporting_month_Validating.
        /// </summary>
        public TextBox uiTextReporting_month;

        public CertificateStampReportForm()
        {
            // InitializeComponent must run first, because every control is referenced below; the
            // view model comes next, since the theme needs its CurrentCondition.
            this.InitializeComponent();
            this._viewModel = new CertificateStampReportFormViewModel();
            var common = this._viewModel.CurrentCondition;
            var lcs = new List<Control>();
            lcs.Add(this.uiLabelTitle);
            lcs.Add(this.uiTitleSeparater);
            lcs.Add(this.uiButtonManual);
            lcs.Add(this.uiButtonClose);
            lcs.Add(this.uiButtonExcel);
            lcs.Add(this.uiButtonPdf);
            lcs.Add(this.uiButtonReload);
            lcs.Add(this.uiButtonSelectPreviousMonth);
            lcs.Add(this.uiButtonSelectNextMonth);
            // Only these nine header controls receive the theme colours; grid and input controls
            // keep their designer colours.
            CommonViewHelper.SetThemeColorToControlList(common, lcs);
            CancelFirstFlag();
            // The event subscription is made before any load can start, so no DelegatedEvent
            // raised by this view model is missed.
            this.InitializeDelegatedAction();
            this.InitializeFormControls();
        }

        private void CertificateStampReportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.CertificateStampReportForm_Load ");
            this.LoadForm();
        }

        private void CertificateStampReportForm_Shown(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.CertificateStampReportForm_Shown ");
            // Runs after Load. If the construction has not started yet, only warning W0178 is
            // shown and no report is loaded, so the grid stays as ClearGrid left it.
            if (this._isStartConstruction)
            {
                this.LoadCertificateStampReport(true);
            }
            else
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0178");
            }
        }

        private void CertificateStampReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.CertificateStampReportForm_FormClosing ");
            // Every close, including the one requested by UiButtonClose_Click, arrives here. The
            // first pass cancels it and hands over to CloseForm; the pass after CloseForm sets
            // _canCloseForm goes through.
            if (this._canCloseForm)
            {
                return;
            }
            e.Cancel = true;
            this.CloseForm();
        }

        private void UiButtonExcel_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.UiButtonExcel_Click ");
            // The boolean selects the output kind: false here for Excel, true in UiButtonPdf_Click
            // for PDF.
            this.GenerateFile(false);
        }

        private void UiButtonPdf_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.UiButtonPdf_Click ");
            this.GenerateFile(true);
        }

        private void UiButtonReload_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.UiButtonReload_Click ");
            LoadCertificateStampReportRegetFromMonthly();
        }

        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.UiButtonSave_Click ");
            // SaveShowMessage is the mode for an explicit save; CloseForm uses SaveAndExit
            // instead.
            this.SaveRecords(CertificateStampReportFormViewModel.SaveMode.SaveShowMessage);
        }

        private void UiButtonSelectPreviousMonth_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.UiButtonSelectPreviousMonth_Click ");
            // True steps the period back, false (in the next-month handler) steps it forward.
            this.ChangeSelectableSpan(true);
        }

        private void UiButtonSelectNextMonth_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.UiButtonSelectNextMonth_Click ");
            this.ChangeSelectableSpan(false);
        }

        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.UiButtonManual_Click ");
            this.ToggleGuideLabel();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.UiButtonClose_Click ");
            // Close raises FormClosing, which routes through CloseForm, so unsaved data still gets
            // its prompt.
            this.Close();
        }

        private void UiComboPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.UiComboPage_SelectedIndexChanged ");
            if (this._nowFiltering)
            {
                return;
            }
            var UiComboPageHelper = new ComboBoxHelper(this.uiComboPage);
            // The selected key is parsed with int.Parse, so it must be numeric text; a non-numeric
            // key throws FormatException before ShowGrid is reached.
            this.ShowGrid(int.Parse(UiComboPageHelper.GetSelectedKey()));
        }
        
        #region ComboIndexChanged

        private void UiComboSelectableSpan_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReportForm.UiComboSelectableSpan_SelectedIndexChanged ");
            if (this._nowFiltering)
            {
                return;
            }
            // A false _searchFlag swallows exactly one change event and re-arms the requery for
            // the next one.
            if (!this._searchFlag)
            {
                this._searchFlag = true;
                return;
            }
            this.RequeryCertificateSpampReportWithChangeList();
        }

        #endregion

        private void UiTextReporting_month_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var thisControl = (TextBox) sender;
            // An empty month is accepted here, and any other text must match the pattern below.
            if (thisControl.Text.Length <= 0) return;
            // Accepts 1 to 9 with no leading zero, or 10 to 12. For example, "4" and "12" pass,
            // while "0", "07", "13" and " 4" fail.
            if (!Regex.IsMatch(thisControl.Text, @"^([1-9]|1[0-2])$"))
            {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "W0214");
                // Cancelling the Validating event keeps focus in the textbox until the month is
                // corrected or cleared.
                e.Cancel = true;
            }
        }

        #region InitializeDelegatedAction

        /// <summary>
        ///     ViewModelの子スレッドで処理終了後に呼ばれる。
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                this._viewModel.DelegatedEvent += this.CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                // The exception is written to debug output and then rethrown, so a failed
                // subscription makes the constructor fail.
                Debug.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Runs on the thread that raised the event, so every UI change goes through Invoke. Invoke
        /// waits for the UI method to finish, which means the steps after each Invoke run only
        /// after that UI work is complete.
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            switch (e.DelegateNumber)
            {
                case 1:
                {
                    // The view model's data replaces the form's object, and its
                    // HasCertificateReportData is copied onto it before SetData displays it.
                    this._AllData = this._viewModel.AllData;
                    this._AllData.HasCertificateReportData = this._viewModel.HasCertificateReportData;
                    this.Invoke(new MethodInvoker(this.SetData));
                    // Filtering is cleared only after SetData has returned, so combo events raised
                    // while the grid is filled are still ignored.
                    this._nowFiltering = false;
                    CommonTools.CloseWaitDialog();
                    // With no stored report the lines were built from the monthly data; I0026 tells
                    // that they match it.
                    if (!this._viewModel.HasCertificateReportData)
                    {
                        this.Invoke(new MethodInvoker(this.CloseFormFromForceDemand));
                    }

                    break;
                }
                case 2:
                {
                    //帳票データ取得
                    var thr = new Thread(this.GetSubcontractorsData)
                    {
                        IsBackground = true
                    };
                    thr.Start();
                    break;
                }
                case 3:
                {
                    //帳票データ取得後は処理を抜ける
                    CommonTools.CloseWaitDialog();
                    // The wait dialog is closed before SearchedMessage is shown, so the message is
                    // not hidden behind it.
                    this.Invoke(new MethodInvoker(this.SearchedMessage));
                    this._nowFiltering = false;
                    break;
                }

                case 11:
                {
                    // 新規データ作成
                    var thr = new Thread(this.CreateNewAllData)
                    {
                        IsBackground = true
                    };
                    thr.Start();
                    break;
                }

                // All four numbers share the post-save handling, and only the final completion
                // step differs between them.
                case 12:
                case 14:
                case 16:
                case 18:
                    //作成後（入力継続可能）
                {
                    CommonTools.CloseWaitDialog();
                    int recNum;
                    // DelegateString must parse to a positive count to be logged. For example, "3"
                    // adds a history entry, while "0", an empty string or non-numeric text adds
                    // none.
                    if (int.TryParse(e.DelegateString, out recNum) && 0 < recNum)
                    {
                        //ビジネスロジック（ログ）
                        this._viewModel.AddActionHistorySaveCertificateReport(this._viewModel.CurrentCondition.SelectedConstructionName, null);
                    }
                    this.Invoke(new MethodInvoker(this.CreateNewCompleted));
                    // The dirty flag is cleared after every save outcome in this group, so a later
                    // CloseForm closes without asking again.
                    this._AllData.IsDirtyAllData = false;
                    // Number 14 finishes a save-and-exit, 16 a quick back, and 18 a save followed
                    // by output; 12 falls to the default and refreshes the screen items from the
                    // values returned by the save.
                    switch (e.DelegateNumber)
                    {
                        case 14:
                            this.Invoke(new MethodInvoker(this.SaveAndExitCompleted));
                            break;
                        case 16:
                            this.Invoke(new MethodInvoker(this.CreateAndQuickBackCompleted));
                            break;
                        case 18:
                            this.Invoke(new MethodInvoker(this.SaveAndOutputCompleted));
                            break;
                        default:
                            //新規登録後にSPから発行された値で画面項目を一括更新
                            this.Invoke(new MethodInvoker(this.SetRefreshedDataByCreatingNewDataViaDelegate));
                            break;
                    }
                    break;
                }
                case 13:
                {
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(this.CompleteWithoutSaving));
                    break;
                }

                case 20:
                {
                    //操作ログを非同期で記録します(快速化のため、閉じる前に記録処理を実施)
                    this.Invoke(new MethodInvoker(this.AddOperationReportLog));
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(this.ExportFileCompleted));
                    break;
                }

                // Listed explicitly so that 22 does nothing instead of reaching the default error
                // message.
                case 22:
                    break;

                case 103:
                {
                    var thr = new Thread(this.RegetFromMonthlyData)
                    {
                        IsBackground = true
                    };
                    thr.Start();
                    break;
                }

                case 3006:
                {
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(this.ShowRegetFromMonthlyMessage));
                    break;
                }

                // Unlike 3006, this case leaves the wait dialog open.
                case 3009:
                {
                    this.Invoke(new MethodInvoker(this.SetRegetFromMonthlyData));
                    break;
                }

                // Any number not listed above, including an unexpected one, shows the error
                // message.
                default:
                {
                    this.Invoke(new MethodInvoker(this.ShowDelegatedErrorMessage));
                    break;
                }
            }
        }

        #endregion

        /// <summary>
        ///     画面項目用オブジェクトを初期化します。
        /// </summary>
        private void InitializeFormControls()
        {
            // One CustomDateTimePicker instance handles KeyDown, MouseDown and CloseUp for both
            // header date pickers. The grid pickers are not wired to it.
            var customDateTimePicker = new CustomDateTimePicker();
            this.uiDtConstruction_completion_date.KeyDown += customDateTimePicker.KeyDown;
            this.uiDtConstruction_completion_date.MouseDown += customDateTimePicker.MouseDown;
            this.uiDtConstruction_completion_date.CloseUp += customDateTimePicker.CloseUp;
            this.uiDtReporting_date.KeyDown += customDateTimePicker.KeyDown;
            this.uiDtReporting_date.MouseDown += customDateTimePicker.MouseDown;
            this.uiDtReporting_date.CloseUp += customDateTimePicker.CloseUp;
            this._customDateTimePicker = customDateTimePicker;
        }

        /// <summary>
        ///     画面初期化処理
        /// </summary>
        private void LoadForm()
        {
            var common = this._viewModel.CurrentCondition;

            //screen title
            this.Text = this._viewModel.GetReportingCompanyInformationWithScreenTitle("証紙貼付状況報告書", true);
            // Start and completion dates are formatted strings; they feed uiTextKouki directly and
            // are parsed again with DateTime.Parse below.
            var startingYmd = common.SelectedConstructionStartingDate.FormatDateTimeStringChanger();
            var completionYmd = common.SelectedConstructionCompletionDate.FormatDateTimeStringChanger();
            var today = DateTime.Today;
            var defaultCutoffDay = common.SelectedConstructionCutoffDay;
            //期間選択用の締め日のリスト
            this._nowFiltering = true;
            var ucsHelper = new ComboBoxHelper(this.uiComboSelectableSpan);
            ucsHelper.Clear();
            //選択可能項目
            var dicOfCutoffDateList = ApplicationCommon.GetCutoffDateListForDropDownList(today, defaultCutoffDay, startingYmd, completionYmd, false);
            foreach (var keyValuePair in dicOfCutoffDateList)
            {
                ucsHelper.Add(keyValuePair.Key, keyValuePair.Value);
            }
            //初期選択
            var cutoffDateOfMonth = today;
            if (0 < this.uiComboSelectableSpan.Items.Count)
            {
                //初期条件（現在選択されている締め日を選択する）
                var cutoffDateList = dicOfCutoffDateList.Select((item, index) => new
                {
                    fromDate = DateTime.Parse(item.Value.Split('～').First().Trim()),
                    toDate = DateTime.Parse(item.Value.Split('～').Last().Trim()),
                    Index = index
                }).ToList();
                var currentToDateYmd = BrisaTra.Util.FormatDateTimeFromString(this._viewModel.CurrentCondition.SelectedCutoffDateYmd);
                var selectedKeyIndex = 0;
                // A null or unparseable stored cutoff date falls back to today.
                var targetDateTime = currentToDateYmd ?? today;
                // The first range that contains the target date wins. If the target lies outside
                // every range, for example after all of them, the last entry is selected and its
                // end date is used.
                var item2 = cutoffDateList.Where(x => x.fromDate <= targetDateTime && targetDateTime <= x.toDate).FirstOrDefault();
                selectedKeyIndex = item2?.Index ?? cutoffDateList.Last().Index;
                this.uiComboSelectableSpan.SelectedIndex = selectedKeyIndex;
                this._savedIndexOfUiComboSelectableSpan = selectedKeyIndex;
                // When the combo has no items, cutoffDateOfMonth stays today and no index is
                // selected.
                cutoffDateOfMonth = item2?.toDate ?? cutoffDateList.Last().toDate;
            }
            this._nowFiltering = false;

            //ラベル
            this.uiTextReportingCompany.Text = !string.IsNullOrEmpty(common.ReportingCompanyCompanyNameAlias) ? common.ReportingCompanyCompanyNameAlias : common.ReportingCompanyKyosaiKeiyakuName;
            this.uiTextKyosaiKeiyakuNameUnder.Text = common.ReportingCompanyKyosaiKeiyakuName;
            this.uiTextKyosaiKeiyakuCode.Text = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(common.ReportingCompanyKyosaiKeiyakuCode, common.ReportingCompanyCorporateNumber);
            //帳票数値
            this.uiTextSumWorkers.Text = "";
            this.uiTextSumWorkingDay.Text = "";
            //テキスト
            var systemDate = cutoffDateOfMonth.Month.ToString();
            this.uiTextReporting_month.Text = systemDate;
            this.uiDtReporting_date.Value = DateTime.Today;
            //日付
            this.uiTextKyosaiKeiyakuName.Text = common.SelectedContractorKyosaiKeiyakuName;
            this.uiTextConstructionName.Text = common.SelectedConstructionName;
            // The application construction code is preferred, and the internal code is used only
            // when it is empty.
            this.uiTextConstructionCode.Text = !string.IsNullOrEmpty(common.SelectedApplicationConstructionCode)
                ? common.SelectedApplicationConstructionCode
                : common.SelectedConstructionCode;
            this.uiTextKouki.Text = $"{startingYmd}～{completionYmd}";
            //工事完了日
            this._customDateTimePicker.SetDate(this.uiDtConstruction_completion_date, DateTime.Today);
            this._customDateTimePicker.SetDate(this.uiDtConstruction_completion_date, null);
            // The completion date is shown only when it exists, differs from the selected period's
            // end date, and falls before the reporting date set to today above. A completion date
            // of today or later leaves the picker empty.
            if (completionYmd != "" &&
                DateTime.Parse(completionYmd) != cutoffDateOfMonth &&
                !(DateTime.Parse(completionYmd) >= this.uiDtReporting_date.Value))
                this._customDateTimePicker.SetDate(this.uiDtConstruction_completion_date, DateTime.Parse(completionYmd));

            //parameter
            this._AllData = new Form3AllData(this)
            {
                Kyosai_keiyaku_code = common.SelectedContractorKyosaiKeiyakuCode,
                Branch_code = common.SelectedContractorBranchCode,
                Construction_code = common.SelectedConstructionCode,
                Reporter_kyosai_keiyaku_code = common.ReportingCompanyKyosaiKeiyakuCode,
                Reporter_branch_code = common.ReportingCompanyBranchCode,
                Working_year_month_cutoff_date = cutoffDateOfMonth.ToString("yyyyMMdd"),
                Reporting_month = systemDate,
                Reporting_date = this.uiDtReporting_date.Value.ToString("yyyyMMdd")
            };

            this.ClearGrid();

            // Both dates are compared as eight-digit yyyyMMdd integers, whose numeric order
            // matches calendar order; a start date later than today marks the construction as not
            // started.
            if (int.Parse(DateTime.Today.ToString("yyyyMMdd")) <
                int.Parse(common.SelectedConstructionStartingDate.FormatDateTimeStringChanger(false)))
            {
                this._isStartConstruction = false;
            }
            else
            {
                this._isStartConstruction = true;
            }
        }

        /// <summary>
        ///     画面を閉じます。
        /// </summary>
        private void CloseForm()
        {
            // The prompt appears only when at least one page exists and data has changed;
            // otherwise the form closes straight away.
            if (0 < this._AllData.PageDataList.Count && this._AllData.IsDirtyAllData)
            {
                var dialogResult = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");

                // Cancel leaves _canCloseForm false, so the form stays open.
                if (dialogResult == DialogResult.Cancel)
                    return;
                if (dialogResult == DialogResult.Yes)
                {
                    // Yes hands over to SaveRecords and returns without closing the form here.
                    this.SaveRecords(CertificateStampReportFormViewModel.SaveMode.SaveAndExit);
                    return;
                }
            }

            // Set before CloseStackedTopForm, so a FormClosing raised for this form passes through
            // instead of entering CloseForm again.
            this._canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        ///     ガイド部分表示切替
        /// </summary>
        private void ToggleGuideLabel()
        {
            this._guideFlag = !this._guideFlag;
            // The button text names the next action: the manual prompt while the guides are
            // hidden, and the hide prompt while they are shown.
            this.uiButtonManual.Text = !this._guideFlag ? "簡易マニュアル" : "マニュアル非表示";
            this.uiLabelGuide01.Visible =
                this.uiLabelGuide02.Visible =
                    this.uiLabelGuide03.Visible =
                        this.uiLabelGuide04.Visible =
                            this.uiLabelGuide05.Visible =
                                this.uiLabelGuide06.Visible = this._guideFlag;
        }
    }
}
