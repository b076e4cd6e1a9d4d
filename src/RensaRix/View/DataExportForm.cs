/*
 * Collects the settings for exporting a construction's data and passes them to one of three view
 * models that write the files. LoadForm reads the shared CurrentCondition and an optional
 * "HashMapForCondition" parameter map from Map. It fills the date and company combos, then calls
 * ReportTypeChange to decide which controls are shown for the chosen operation type. GenerateFile
 * validates the input through ViewToViewModel, asks for confirmations, then hands off to the
 * representative view model, the 2207 view model (per creation unit) or the base view model. Those
 * view models report back through DelegatedEvent codes handled in CallBackDelegatedEvent, which
 * opens and closes the wait dialog and shows results on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Model;
using RensaRix.Properties;
using RensaRix.View.Helper;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using RensaRix.ViewModel.Ver2303;
using NLog;
using BrisaTra;
using Label = System.Windows.Forms.Label;
using Util = BrisaTra.Util;
using System.Drawing;
using System.IO;
using RensaRix.Define;

namespace RensaRix.View
{
    public partial class DataExportForm : SizableBaseForm
    {
        /// <summary>
        /// Keys are the operation-type codes used across the form: the Map parameters,
        /// LoadPassword, GenerateFile and ViewToViewModel all compare against "workingReport",
        /// "constructionReport" and "businessReport". Values are the texts placed in the report
        /// type combo.
        /// </summary>
        public static Dictionary<string, string> OutputOperationTypeDefault = new Dictionary<string, string>()
        {
            { "workingReport", "提出用 就労実績ファイル作成" },
            { "constructionReport", "配布用 工事情報ファイル作成" },
            { "businessReport", "提出用 事務受託様式作成" }
        };

        /// <summary>
        /// Output-type keys and their display texts. ChangeOutputType enables the password boxes
        /// only for the "zip" key. For a business report under continuous application,
        /// ReportTypeChange strips "２、" from the Excel and PDF texts before adding them.
        /// </summary>
        public static Dictionary<string, string> OutputTypeDefault = new Dictionary<string, string>()
        {
            { "zip", "Zip形式" },
            { "excel", "事務受託様式（２、４、５）、共済契約者別一覧 Excel" },
            { "pdf", "事務受託様式（２、４、５）、共済契約者別一覧 PDF" }
        };

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Blue and pink recolour the title, separator line and buttons according to the
        /// construction's electronic application status in GetConstructionInformationOnLoad. "Y"
        /// and any unrecognised status give blue, and "N" gives pink.
        /// </summary>
        private readonly Color _blue = Color.FromArgb(0, 0, 153);
        private readonly Color _pink = Color.HotPink;

        /// <summary>
        /// Toggled by the manual button; while true the guide labels are shown, subject to the
        /// visibility of the control each one explains.
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// ViewModelのインスタンス
        /// </summary>
        private readonly DataExportFormViewModel _viewModel;

        /// <summary>
        /// HashMapのプロパティ
        /// </summary>
        public HashMap Map { get; }

        /// <summary>
        /// フォームを閉じるフラグ
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// Holds the creation-unit rows in the same order as the items of uiComboSourceUnit, so a
        /// combo index can be used directly as a list index. It starts empty so the bounds check in
        /// ViewToViewModel rejects any selection made before data is loaded.
        /// </summary>
        private List<HashMap> _sourceUnitList = new List<HashMap>();

        /// <summary>
        /// 業務種別コンボボックスのヘルパークラス
        /// </summary>
        private ComboBoxHelper _comboReportType;

        /// <summary>
        /// 対象年月日コンボボックスのヘルパークラス
        /// </summary>
        private ComboBoxHelper _comboStartDate;

        /// <summary>
        /// 対象年月日コンボボックスのヘルパークラス
        /// </summary>
        private ComboBoxHelper _comboEndDate;

        /// <summary>
        /// 提出先を表すComboのヘルパー
        /// </summary>
        private ComboBoxHelper _comboUpperCompany;

        /// <summary>
        /// 提出先を表すリスト
        /// </summary>
        private List<HashMap> _upperCompaniesList;

        /// <summary>
        /// 一次会社を表すComboのヘルパー
        /// </summary>
        private ComboBoxHelper _comboFirstCompany;

        /// <summary>
        /// 一次会社を表すリスト
        /// </summary>
        private List<HashMap> _firstCompaniesList;

        /// <summary>
        /// Output Type ComboboxのHelper
        /// </summary>
        private ComboBoxHelper _comboOutputType;

        private ComboBoxHelper _comboSourceUnit = null;
        /// <summary>
        /// Consulted in DataExportForm_VisibleChanged: the value "saved" under "IsUpdateRecord"
        /// triggers a full LoadForm when the form becomes visible again.
        /// </summary>
        private HashMap _conditionMap = new HashMap();


        /// <summary>
        /// While true, CheckUpperAndFirstCompaniesCombination returns at once. This keeps the combo
        /// refills during LoadForm from raising the W0137 warning for intermediate selections.
        /// LoadForm clears it at its end, and VisibleChanged sets it again before reloading.
        /// </summary>
        private bool _denyCheckCompaniesCombination = true;

        /// <summary>
        /// Read from the "SenderFormTitle" parameter; ReportTypeChange compares it with "様式確認" to
        /// decide whether the submission-target combo is hidden.
        /// </summary>
        private string _senderFormTitle = string.Empty;

        /// <summary>
        /// Read from the "ForCompanyConfirmation" parameter. When it is non-empty,
        /// ShowConstructionInformation preselects the creation-unit row with this key instead of
        /// the first row.
        /// </summary>
        private string _senderSourceUnitKey = string.Empty;

        /// <summary>
        /// Kept as a string and tested with "True".Equals. When it equals "True",
        /// ShowConstructionInformation starts with the creation-unit checkbox ticked instead of the
        /// first-company one.
        /// </summary>
        private string _checkSourceUnit = "False";

        /// <summary>
        /// Holds the state the next FlipEye call will apply: true means the next call reveals the
        /// password text. FlipEye inverts it after applying.
        /// </summary>
        private bool _isShowPassword;

        /// <summary>
        /// Re-entrancy guard. While ChangeCheckBox sets one checkbox from the other, the
        /// CheckedChanged handlers see this flag and do not call ChangeCheckBox again.
        /// </summary>
        private bool _changingCheckBox;

        /// <summary>
        /// Used instead of _viewModel when the creation-unit checkbox is ticked: ViewToViewModel
        /// writes the dates, output type, password, folder and unit codes into it, and GenerateFile
        /// runs its EventOutputFile.
        /// </summary>
        private readonly DataExportForm2207ViewModel _viewModel2207;

        // 第2回帳票自動作成対応 S
        private string _isRepresentative = "False";

        /// <summary>
        /// 提出者区分　画面
        /// </summary>
        private readonly DataExportFormForRepresentativeViewModel _viewModelRepresentative;

        // 第2回帳票自動作成対応 E

        public DataExportForm()
        {
            // Controls must exist before anything else touches them, so InitializeComponent runs
            // first.
            InitializeComponent();
            CancelFirstFlag();
            // Map is created here so it can be filled before the Load event fires; LoadForm and
            // GenerateFile read "HashMapForCondition" from it.
            Map = new HashMap();
            _viewModel = new DataExportFormViewModel();
            _viewModel2207 = new DataExportForm2207ViewModel();
            _viewModelRepresentative = new DataExportFormForRepresentativeViewModel();
            // Runs only after all three view models exist, because it subscribes to an event on
            // each of them.
            InitializeDelegatedAction();
        }

        private void DataExportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.DataExportForm_Load ");

            // The first display builds the whole form. Later displays go through
            // DataExportForm_VisibleChanged instead.
            LoadForm();
        }

        /// <summary>
        /// 画面表示時に、LoadFormイベント<br/>
        /// が動かないようなので、新たに作成
        /// </summary>
        private void DataExportForm_VisibleChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.DataExportForm_VisibleChanged ");

            // VisibleChanged also fires when the form is hidden; nothing is reloaded in that case.
            if (!Visible)
            {
                return;
            }

            // The shared condition is refreshed on every display, but the controls are rebuilt
            // only when the condition map reports "saved".
            LoadCurrentCondition();

            // 戻り時、選択値が元に戻ってしまうため、このように修正
            if (_conditionMap.Get("IsUpdateRecord") == "saved")
            {
                // Suppress the company-combination warning while LoadForm refills the combos;
                // LoadForm turns the checks back on at its end.
                _denyCheckCompaniesCombination = true;


                LoadForm();
            }
        }

        /// <summary>
        /// フォーム終了処理<br/>
        /// [X]クリックを押したとき
        /// </summary>
        private void DataExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> DataExportForm.DataExportForm_FormClosing ");


            // The second pass through this handler comes from CloseForm after it set
            // _canCloseForm, and is allowed to close.
            if (_canCloseForm)
            {
                return;
            }


            // The first close request, from the title-bar X or from Close(), is cancelled and
            // routed through CloseForm so that FormHandling closes the form as the top of its
            // stack.
            e.Cancel = true;
            CloseForm();
        }

        /// <summary>
        /// 戻るボタン　クリック<br/>
        /// ファイル作成メニューへを押したとき
        /// </summary>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiButtonClose_Click ");

            // Close raises FormClosing, which diverts to CloseForm on the first attempt.
            Close();
        }

        /// <summary>
        /// フォルダー選択コントロールクリック<br/>
        /// </summary>
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiButtonSelectFolder_Click ");

            SelectFolder();
        }

        /// <summary>
        /// 作成種別リストの選択が変更された時<br/>
        /// </summary>
        private void UiComboOutputType_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiComboOutputType_SelectedIndexChanged ");

            ChangeOutputType();
        }

        /// <summary>
        /// 簡易マニュアルクリック<br/>
        /// </summary>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiButtonManual_Click ");

            SwitchGuideLabel();
        }

        /// <summary>
        /// 元請会社名の選択値が変更されたとき
        /// </summary>
        private void UiComboUpperCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiComboUpperCompanyName_SelectedIndexChanged ");
            // Re-validates the pairing with the first company. While loading, this is suppressed
            // by _denyCheckCompaniesCombination.
            CheckUpperAndFirstCompaniesCombination();
        }

        /// <summary>
        /// 一次会社名の選択値が変更されたとき
        /// </summary>
        private void UiComboFirstCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiComboFirstCompanyName_SelectedIndexChanged ");

            CheckUpperAndFirstCompaniesCombination();

            // Selecting a first company ticks its checkbox; through CheckedChanged and
            // ChangeCheckBox this unticks the creation-unit checkbox and disables its combo.
            uiCheckBoxFirstCompany.Checked = true;
        }

        /// <summary>
        /// 作るボタンクリック<br/>
        /// </summary>
        private void UiButtonGenerate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiButtonGenerate_Click ");

            GenerateFile();
        }

        /// <summary>
        /// 業務種別リストの選択が変更された時<br/>
        /// </summary>
        private void UiComboReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiComboReportType_SelectedIndexChanged ");

            ReportTypeChange();
        }


        /// <summary>
        /// 目のコントロールをクリック<br/>
        /// 文字の表示非表示を切り替え
        /// </summary>
        private void UiPictEye_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiPictEye_Click ");

            FlipEye();
        }

        private void UiCheckBoxFirstCompany_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiCheckBoxFirstCompany_CheckedChanged ");

            // Ignores changes made by ChangeCheckBox itself, so each user click is handled exactly
            // once.
            if (!_changingCheckBox)
            {
                ChangeCheckBox(CheckBox.FirstCompany);
            }
        }

        private void UiCheckBoxSourceUnit_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiCheckBoxSourceUnit_CheckedChanged ");

            if (!_changingCheckBox)
            {
                ChangeCheckBox(CheckBox.SourceUnit);
            }
        }

        private void UiComboSourceUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DataExportForm.UiComboSourceUnit_SelectedIndexChanged ");

            // Picking a creation unit ticks its checkbox, which through ChangeCheckBox unticks the
            // first-company checkbox.
            uiCheckBoxSourceUnit.Checked = true;
        }

        /// <summary>
        /// delegated actionを初期化する
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // All three view models share one callback, so a given DelegateNumber is handled
                // the same way whichever view model raised it.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
                _viewModel2207.DelegatedEvent += CallBackDelegatedEvent;
                _viewModelRepresentative.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // The failure is logged and rethrown, so a subscription failure aborts
                // construction of the form.
                throw;
            }
        }

        /// <summary>
        /// ViewModelの処理が完了したときのコールバック
        /// </summary>
        private void CallBackDelegatedEvent(ViewModel.BaseViewModel.MyEventArgs e)
        {
            // The view models call this, possibly from a worker thread, so every UI access below
            // goes through Invoke. Codes 101 to 103 open the wait dialog with a matching text.
            // Codes 1 and 115 close it and report success. Codes 12, 3006, 3007 and 3009 close it
            // and report nothing, a warning or an error. Any other number is ignored.
            switch (e.DelegateNumber)
            {
                case 1:
                    // The success path logs the operation on the UI thread and closes the wait
                    // dialog. It then shows I0001 and resets the password boxes from the saved
                    // setting, and finally opens the output folder through the shell.
                    Invoke(new MethodInvoker(AddOperationLog));
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001");
                        CommonViewHelper.ChangePassWordBySetting(_viewModel.CurrentCondition, uiTextPassword1, uiTextPassword2);
                    }));
                    Process.Start(uiTextOutputFolder.Text); // フォルダを開く
                    break;
                case 12:
                    CommonTools.CloseWaitDialog();
                    break;
                case 101:
                    // A separate background thread calls OpenWaitDialog, which marshals onto the
                    // UI thread. Marking it as a background thread keeps it from holding the
                    // process open.
                    var workingReportThread = new Thread(() => OpenWaitDialog(101)) { IsBackground = true };
                    workingReportThread.Start();
                    break;
                case 102:
                    var constructionReportThread = new Thread(() => OpenWaitDialog(102)) { IsBackground = true };
                    constructionReportThread.Start();
                    break;
                case 103:
                    var excelPdfThread = new Thread(() => OpenWaitDialog(103)) { IsBackground = true };
                    excelPdfThread.Start();
                    break;
                // 第2回帳票自動作成対応 S
                case 115:
                    // Same completion steps as code 1, plus a second message chosen from the
                    // result paths.
                    Invoke(new MethodInvoker(AddOperationLog));
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001");
                        CommonViewHelper.ChangePassWordBySetting(_viewModel.CurrentCondition, uiTextPassword1,
                            uiTextPassword2);

                        // The message depends on the first two entries of ResultPathList. If both
                        // are non-empty it shows I0048, if only the first is set it shows I0049,
                        // and otherwise I0050. This reads indexes 0 and 1, so the list must hold
                        // at least two entries.
                        if (!string.IsNullOrEmpty(_viewModel.ResultPathList[0]) &&
                            !string.IsNullOrEmpty(_viewModel.ResultPathList[1]))
                        {
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0048");
                        }
                        else if (!string.IsNullOrEmpty(_viewModel.ResultPathList[0]))
                        {
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0049");
                        }
                        else
                        {
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0050");
                        }
                    }));
                    Process.Start(uiTextOutputFolder.Text); // フォルダを開く
                    break;
                // 第2回帳票自動作成対応 E
                case 3006:
                    CommonTools.CloseWaitDialog(); // 処理完了時にWaitDialogを閉じる
                    // DelegateString carries the error code, which ShowOutputMessage turns into a
                    // specific warning or a generic error.
                    ShowOutputMessage(e.DelegateString);
                    break;
                case 3007:
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0020");
                    }));
                    break;
                case 3009:
                    CommonTools.CloseWaitDialog(); // 処理完了時にWaitDialogを閉じる
                    ShowOutputMessage(e.DelegateString);
                    break;
            }
        }

        #region private function

        /// <summary>
        /// Form読み込み時の初期化処理
        /// </summary>
        private void LoadForm()
        {
            // Controls are reset before any parameters are applied, so a reload does not keep
            // selections from the previous display.
            InitializeFormControls();

            // Every load starts with the password masked, whatever the eye state was before.
            FlipEye(initialize: true);

            // These defaults apply only when no parameter map was supplied: a working report in
            // zip form and no fixed cutoff date.
            var outputOperationType = "workingReport";
            var outputType = "zip";
            var outputFormat = "";
            var outputCutoffDate = "";

            // Values from the parameter map replace the defaults and also set the fields that
            // drive later decisions: sender title, preselected creation unit, creation-unit
            // checkbox and representative mode.
            if (Map.GetObject("HashMapForCondition") != null)
            {
                var paramMap = (HashMap)Map.GetObject("HashMapForCondition");
                outputOperationType = paramMap.Get("OutputOperationType");
                outputType = paramMap.Get("OUTPUT_TYPE");
                outputFormat = paramMap.Get("OUTPUT_FORMAT");
                outputCutoffDate = paramMap.Get("cutoff_date");
                _senderFormTitle = paramMap.Get("SenderFormTitle");

                _senderSourceUnitKey = paramMap.Get("ForCompanyConfirmation");
                _checkSourceUnit = paramMap.Get("CheckSourceUnit");

                // 第2回帳票自動作成対応
                _isRepresentative = paramMap.Get("RepresentativeFlg");
            }

            // Loads the stored password for the operation type before the controls depend on it; a
            // business report gets empty boxes.
            LoadPassword(outputOperationType);

            // Fills the construction text boxes, the period combos, the company combos and the
            // creation-unit combo. An empty outputCutoffDate means the current condition's cutoff
            // date is used.
            GetConstructionInformationOnLoad(outputCutoffDate);

            // The operation type must be selected before ReportTypeChange, which reads the
            // selected key to rebuild the output-type list.
            _comboReportType.SetSelectedRow(outputOperationType);

            // 業務種別によってコンボボックスの項目を制限
            ReportTypeChange(true);

            // Selected after ReportTypeChange because that call clears and refills the output-type
            // items. A key not offered for this operation type leaves the default that
            // ReportTypeChange selected.
            _comboOutputType.SetSelectedRow(outputType);

            // The report type combo is hidden by the designer, so this label shows its text
            // instead.
            uiLabelReporType.Text = uiComboReportType.Text;

            // From here on, changing either company combo triggers the combination check.
            _denyCheckCompaniesCombination = false;

            // 第2回帳票自動作成対応 S
            // 提出者
            if ("True".Equals(_isRepresentative))
            {
                // In representative mode the creation-unit controls are hidden, whatever
                // ReportTypeChange decided.
                this.uiComboSourceUnit.Visible = false;
                this.uiCheckBoxSourceUnit.Visible = false;
                this.uiLabelSourceUnit.Visible = false;

                // 作業日
                var comboHelper = new ComboBoxHelper(uiComboEndDate);
                // The key of the selected end period is parsed as a date and passed on as
                // yyyy/MM/dd, so the representative data is loaded for that cutoff.
                DateTime cutoffDate = DateTime.Parse(comboHelper.GetKey(uiComboEndDate.SelectedIndex));
                _viewModelRepresentative.CutoffDateYmd = cutoffDate.ToString("yyyy/MM/dd");
                _viewModelRepresentative.EventLoadDataForRepresentative();
            }
            // 第2回帳票自動作成対応 E
        }

        /// <summary>
        /// フォームのコントロールを初期化する
        /// </summary>
        private void InitializeFormControls()
        {
            // The window title combines the reporting company information with the screen name.
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("外部ファイル作成", true);

            _viewModel.ParentForm = this;

            // The operation-type combo is rebuilt with the three fixed keys on each load. Its
            // selection here comes from Map, and LoadForm selects again later from the parameter
            // map.
            _comboReportType = new ComboBoxHelper(uiComboReportType);
            _comboReportType.Clear();
            _comboReportType.Add("workingReport", OutputOperationTypeDefault["workingReport"]);
            _comboReportType.Add("constructionReport", OutputOperationTypeDefault["constructionReport"]);
            _comboReportType.Add("businessReport", OutputOperationTypeDefault["businessReport"]);
            _comboReportType.SetSelectedRow(Map.Get("OutputOperationType"));

            _comboStartDate = new ComboBoxHelper(uiComboStartDate);
            _comboStartDate.Clear();

            _comboEndDate = new ComboBoxHelper(uiComboEndDate);
            _comboEndDate.Clear();

            _comboUpperCompany = new ComboBoxHelper(uiComboUpperCompanyName);
            _comboUpperCompany.Clear();

            // The output-type list is not cleared here; ReportTypeChange(true) clears and refills
            // it.
            _comboOutputType = new ComboBoxHelper(uiComboOutputType);

            uiTextPassword1.Text = "";
            uiTextPassword2.Text = "";
            uiTextOutputFolder.Text = "";

            _comboStartDate = new ComboBoxHelper(uiComboStartDate);
            _comboEndDate = new ComboBoxHelper(uiComboEndDate);

            _comboFirstCompany = new ComboBoxHelper(uiComboFirstCompanyName);
            _comboFirstCompany.Clear();

            _comboUpperCompany = new ComboBoxHelper(uiComboUpperCompanyName);
            _comboUpperCompany.Clear();

            // The remembered output folder is offered only if it still exists; otherwise the field
            // is left blank and ViewToViewModel will flag a missing folder.
            var outputDirPath = _viewModel.CurrentCondition.OutputDirPath;
            if (!Directory.Exists(outputDirPath))
            {
                outputDirPath = "";
            }
            uiTextOutputFolder.Text = outputDirPath;
        }

        /// <summary>
        /// パスワードを取得し、画面に表示する
        /// </summary>
        private void LoadPassword(string outputOperationType)
        {
            var password = "";

            // Only zip-producing operation types keep a stored password. For "businessReport" or
            // an unknown type both boxes are cleared.
            if (outputOperationType == "constructionReport"
                || outputOperationType == "workingReport")
            {
                password = _viewModel.LoadPassword(outputOperationType);
            }

            // Both boxes get the same value, so the confirmation check in ViewToViewModel passes
            // unless the user edits one of them.
            uiTextPassword1.Text = password;
            uiTextPassword2.Text = password;
        }

        /// <summary>
        /// フォルダ選択ボタンが押されたときの挙動
        /// </summary>
        private void SelectFolder()
        {
            // The dialog starts at the desktop and lets the user create a folder.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog
            {
                Description = "フォルダーを指定してください。",
                RootFolder = Environment.SpecialFolder.Desktop,
                ShowNewFolderButton = true
            };

            DialogResult result = folderBrowserDialog.ShowDialog(this);
            // On cancel the current folder text is kept.
            if (result == DialogResult.OK)
            {
                uiTextOutputFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// ガイドの表示＆非表示
        /// </summary>
        private void SwitchGuideLabel()
        {
            // One button both shows and hides the guides; its caption follows the new state.
            _guideFlag = !_guideFlag;

            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }

            uiLabelGuide01.Visible = _guideFlag;

            // Guides for the date, first company, submission target and creation unit appear only
            // when their control is visible, so no guide points at a hidden field.
            uiLabelGuide03.Visible = _guideFlag && uiComboStartDate.Visible;

            uiLabelGuide04.Visible = _guideFlag && uiComboFirstCompanyName.Visible;
            uiLabelGuide05.Visible = _guideFlag && uiComboUpperCompanyName.Visible;

            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;
            uiLabelGuide08.Visible = _guideFlag;
            uiLabelGuide09.Visible = _guideFlag;
            uiLabelGuide10.Visible = _guideFlag;
            uiLabelGuide11.Visible = _guideFlag && uiComboSourceUnit.Visible;
        }

        /// <summary>
        /// 作成種別が変更されたときの挙動
        /// </summary>
        private void ChangeOutputType()
        {
            // Passwords only protect zip output. For Excel or PDF the boxes are disabled but keep
            // their text.
            var isEnabled = _comboOutputType.GetSelectedKey() == "zip";
            uiTextPassword1.Enabled = isEnabled;
            uiTextPassword2.Enabled = isEnabled;
        }

        /// <summary>
        /// ファイルを作成する
        /// </summary>
        private void GenerateFile()
        {
            // 入力チェック
            string alertMsgId = ViewToViewModel();
            // An empty string means every check passed. Otherwise the string is a message id, and
            // its first letter decides whether the message only warns or asks a question.
            if (alertMsgId != "")
            {
                // "W" ids stop the export. Other ids, C0019 for an empty password and C0059 from
                // the CCUS check, ask a yes/no question and let the user go on.
                if (alertMsgId.Substring(0, 1) == "W")
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(alertMsgId);
                    return;
                }
                else
                {
                    if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, alertMsgId) == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // The operation type here comes from the parameter map, not from the combo. Without a
            // map it stays empty and falls into the branch that asks C0087.
            var outputOperationType = "";

            if (Map.GetObject("HashMapForCondition") != null)
            {
                var paramMap = (HashMap)Map.GetObject("HashMapForCondition");
                outputOperationType = paramMap.Get("OutputOperationType");
            }

            // Every type except a construction report needs a final confirmation and the
            // unregistered-worker check: C0086 for a working report, C0087 for anything else.
            if (outputOperationType != "constructionReport")
            {
                if (outputOperationType == "workingReport")
                {
                    if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0086") == DialogResult.No)
                    {
                        return;
                    }
                }
                else if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0087") == DialogResult.No)
                {
                    return;
                }

                //未加入のワーカーが存在する場合、作成を中止する
                var isExistsNoRegistWork = false;
                // 第2回帳票自動作成対応
                if ("True".Equals(_isRepresentative))
                {
                    // Representative mode searches the working history through its own view model.
                    isExistsNoRegistWork = _viewModelRepresentative.FindNotRegisteredWorkerFromWorkingHistoryForRepresentative();
                }
                else
                {
                    isExistsNoRegistWork = _viewModel.FindNotRegisteredWorkerFromWorkingHistory();
                }
                // Unregistered workers do not stop the export on their own; the user may confirm
                // and continue.
                if (isExistsNoRegistWork)
                {
                    if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0037") == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            if (outputOperationType == "constructionReport"
                || outputOperationType == "workingReport")
            {
                // The password typed in the first box is stored for the next load of the same
                // operation type.
                _viewModel.SavePassword(outputOperationType, uiTextPassword1.Text);
            }

            var folderName = uiTextOutputFolder.Text.Trim();
            // The folder is recorded in the condition before the permission check, so it is
            // remembered even when that check stops the export.
            _viewModel.UpdateCurrentCondition(folderName);

            // A folder without write permission ends the export here, with nothing else done in
            // this method.
            if (!_viewModel.HasWritePermission(folderName))
            {
                return;
            }

            // 第2回帳票自動作成対応 S
            if ("True".Equals(_isRepresentative))
            {
                // 作業日
                var comboHelper = new ComboBoxHelper(uiComboEndDate);
                // Same cutoff derivation as in LoadForm: the selected end-period key parsed and
                // formatted as yyyy/MM/dd.
                DateTime cutoffDate = DateTime.Parse(comboHelper.GetKey(uiComboEndDate.SelectedIndex));
                _viewModelRepresentative.CutoffDateYmd = cutoffDate.ToString("yyyy/MM/dd");
                _viewModelRepresentative.OutputOperationType = _viewModel.OutputOperationType;
                _viewModelRepresentative.OutputType = _viewModel.OutputType;
                _viewModelRepresentative.ReportStartDate = _viewModel.ReportStartDate;
                _viewModelRepresentative.ReportEndDate = _viewModel.ReportEndDate;
                _viewModelRepresentative.FolderName = _viewModel.FolderName;

                _viewModelRepresentative.EventOutputFileForRepresentative();
            }
            // 第2回帳票自動作成対応 E
            else if (uiCheckBoxSourceUnit.Checked)
            {
                // Save the instance into CurrentCondition
                _viewModel.CurrentCondition.SaveInstance2();

                // Reload the data in this new object
                _viewModel.LoadCurrentConditionAndAttach();

                _viewModel2207.EventOutputFile();
            }
            else
            {
                // Plain export through the base view model, which ViewToViewModel filled when the
                // creation-unit box was unticked.
                _viewModel.EventOutputFile();
            }
        }

        /// <summary>
        /// 出力処理中...を表示
        /// </summary>
        private void OpenWaitDialog(int mode)
        {
            // Maps the callback codes 101 to 103 to the wait text for the working history, the
            // construction information or the Excel/PDF save; any other code opens nothing.
            switch (mode)
            {
                case 101:
                    OpenWaitDialog("就労実績を作成しています...");
                    break;
                case 102:
                    OpenWaitDialog("工事情報を作成しています...");
                    break;
                case 103:
                    OpenWaitDialog("Excel/PDFを保存しています...");
                    break;
            }
        }

        private void OpenWaitDialog(string message)
        {
            // Called from the helper thread started in CallBackDelegatedEvent, so the dialog is
            // opened through Invoke on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                    {
                        CommonTools.OpenWaitDialog(this, message);
                    }
                ));
            }
            else
            {
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// ViewからViewModelに値を送る<br/>
        /// </summary>
        private string ViewToViewModel()
        {
            // Each failed check appends an index to errorIndexList, in the order the checks run.
            // Only the first index is turned into a message id at the end, so the order of the
            // checks is their priority. All values are also written into the view models as a side
            // effect, even when validation fails.
            var errorId = "";
            var errorIndexList = new List<int>();

            // 業務種別を設定する
            var key = _comboReportType.GetSelectedKey();
            // The operation type goes to whichever view model will run the export, chosen by the
            // creation-unit checkbox.
            if (uiCheckBoxSourceUnit.Checked)
            {
                _viewModel2207.OutputOperationType = key;
            }
            else
            {
                _viewModel.OutputOperationType = key;
            }

            var c = _viewModel.CurrentCondition;

            // Indexes 2, 3 and 4 flag a missing reporting company, construction or contractor in
            // the current condition.
            if (c.ReportingCompanyKyosaiKeiyakuCode == "")
            {
                errorIndexList.Add(2);
            }

            if (c.SelectedConstructionCode == "")
            {
                errorIndexList.Add(3);
            }

            if (c.SelectedContractorKyosaiKeiyakuCode == "")
            {
                errorIndexList.Add(4);
            }

            var getStartingDate = "";
            var getCompletionDate = "";

            var firstMainContractCompanyCode = "";
            var firstMainContractBranchCode = "";
            var firstMainContractCompanyName = "";
            var firstMainContractCompanyNameAlias = "";
            var upperMainConstructorCode = "";
            var upperMainConstructorBranchCode = "";
            var upperMainContractCompanyName = "";
            var upperMainConstructorNameAlias = "";

            // A construction report has no reporting period; instead the construction tree must be
            // found for the contractor and reporting company, otherwise index 12.
            if (key == "constructionReport")
            {
                if (!_viewModel.FindConstructionTree(
                                                    c.SelectedContractorKyosaiKeiyakuCode,
                                                    c.SelectedContractorBranchCode,
                                                    c.SelectedConstructionCode,
                                                    c.ReportingCompanyKyosaiKeiyakuCode,
                                                    c.ReportingCompanyBranchCode
                                                    )
                    )
                {
                    errorIndexList.Add(12);
                }
            }
            else
            {
                // Period keys come straight from the combos; an empty key means nothing is
                // selected.
                getStartingDate = _comboStartDate.GetSelectedKey();
                getCompletionDate = _comboEndDate.GetSelectedKey();

                // 第2回帳票自動作成対応
                if ("True".Equals(_isRepresentative))
                {
                    _viewModelRepresentative.ReportStartDate = getStartingDate;
                    _viewModelRepresentative.ReportEndDate = getCompletionDate;
                }

                if (uiCheckBoxSourceUnit.Checked)
                {
                    _viewModel2207.ReportStartDate = getStartingDate;
                    _viewModel2207.ReportEndDate = getCompletionDate;
                }
                else
                {
                    _viewModel.ReportStartDate = getStartingDate;
                    _viewModel.ReportEndDate = getCompletionDate;
                }

                // Missing dates give index 7. Reversed dates give index 8, found by string
                // comparison: a start of "2023/04/01" against an end of "2023/03/31" compares
                // greater than 0. This relies on both keys having the same fixed layout.
                if (getStartingDate == "" || getCompletionDate == "")
                {
                    errorIndexList.Add(7);
                }
                else if (getStartingDate.CompareTo(getCompletionDate) > 0)
                {
                    errorIndexList.Add(8);
                }
            }

            var firstMainContractKey = _comboFirstCompany.GetSelectedKey();

            if (firstMainContractKey == "")
            {
                errorIndexList.Add(5);
            }
            else
            {
                // Combo keys are the 7-character company code followed by the 3-character branch
                // code, as built in ShowConstructionInformation. A key "3033333000" splits into
                // "3033333" and "000".
                firstMainContractCompanyCode = Util.SubstringExt(firstMainContractKey, 0, 7);
                firstMainContractBranchCode = Util.SubstringExt(firstMainContractKey, 7, 3);
                var oneCompanyLabel = _comboFirstCompany.GetSelectedValue();
                // The company name is cut out of the displayed text: from offset 8 when the text
                // starts with "未加入", otherwise from offset 13. These offsets depend on the layout
                // GetCompanyCodeAndName produces.
                if (Util.SubstringExt(_comboFirstCompany.GetSelectedValue(), 0, 3) == "未加入")
                {
                    firstMainContractCompanyName = Util.SubstringExt(_comboFirstCompany.GetSelectedValue(), 8, 0);
                }
                else
                {
                    firstMainContractCompanyName = Util.SubstringExt(_comboFirstCompany.GetSelectedValue(), 13, 0);
                }
            }

            var upperMainContractKey = _comboUpperCompany.GetSelectedKey();
            if (upperMainContractKey == "")
            {
                errorIndexList.Add(6);
            }
            else
            {
                upperMainConstructorCode = Util.SubstringExt(upperMainContractKey, 0, 7);
                upperMainConstructorBranchCode = Util.SubstringExt(upperMainContractKey, 7, 3);
                if (Util.SubstringExt(_comboUpperCompany.GetSelectedValue(), 0, 3) == "未加入")
                {
                    upperMainContractCompanyName = Util.SubstringExt(_comboUpperCompany.GetSelectedValue(), 8, 0);
                }
                else
                {
                    upperMainContractCompanyName = Util.SubstringExt(_comboUpperCompany.GetSelectedValue(), 13, 0);
                }
            }
            // Rewrites the construction information in the condition, keeping the existing
            // contractor and construction fields and replacing the first and upper company fields.
            // The aliases and the last three arguments are passed as empty strings.
            c.SetConstructionAllInformation(c.SelectedContractorKyosaiKeiyakuCode, c.SelectedContractorBranchCode,
                c.SelectedConstructionCode, c.SelectedContractorKyosaiKeiyakuName, c.SelectedContractorCompanyNameAlias,
                c.SelectedConstructionName, c.SelectedConstructionNameAlias, c.SelectedConstructionStartingDate,
                c.SelectedConstructionCompletionDate, c.SelectedConstructionCutoffDay, c.SelectedConstructionReportType,
                firstMainContractCompanyCode, firstMainContractBranchCode, firstMainContractCompanyName,
                firstMainContractCompanyNameAlias, upperMainConstructorCode, upperMainConstructorBranchCode,
                upperMainContractCompanyName, upperMainConstructorNameAlias, c.SelectedConstructionElectronicApplicationStatus,
                c.SelectedConstructionIcon, c.SelectedApplicationConstructionCode, "", "", "");


            // The CCUS company check applies only when workers are reported; index 102 maps to a
            // question, not a blocking warning.
            if (key != "constructionReport")
            {
                if (_viewModel.CheckCcusCompanyId())
                {
                    errorIndexList.Add(102);
                }
            }

            var password1 = string.Empty;
            var password2 = string.Empty;

            var outputType = "";
            var folderName = "";

            // With the creation-unit box ticked, the output type, password and folder go to the
            // 2207 view model. Without it they go to the base view model, which the else branch
            // below fills with identical checks for indexes 9, 10 and 11.
            if (uiCheckBoxSourceUnit.Checked)
            {
                // 作成種別
                outputType = _comboOutputType.GetSelectedKey();
                _viewModel2207.OutputType = outputType;
                if (outputType == "")
                {
                    errorIndexList.Add(9);
                }

                // パスワード
                password1 = uiTextPassword1.Text.Trim();
                password2 = uiTextPassword2.Text.Trim();
                _viewModel2207.Password = password1;
                if (password1 != password2)
                {
                    errorIndexList.Add(10);
                }

                // ファイル保存先
                folderName = uiTextOutputFolder.Text.Trim();
                _viewModel2207.FolderName = folderName;
                // An empty path and a path that does not exist both give index 11.
                if (folderName == "" || !Directory.Exists(folderName))
                {
                    errorIndexList.Add(11);
                }

                // With no item selected in uiComboSourceUnit, a validation error is recorded. Its
                // index is used directly on _sourceUnitList, which was filled in the same order as the combo.
                var selectedUnitIndex = uiComboSourceUnit.SelectedIndex;
                if (selectedUnitIndex < 0 || selectedUnitIndex >= _sourceUnitList.Count)
                {
                    errorIndexList.Add(13);
                }
                else
                {
                    var sourceUnitKyosaiKeiyakuCode = _sourceUnitList[selectedUnitIndex].Get("kyosai_keiyaku_code");
                    var sourceUnitBranchCode = _sourceUnitList[selectedUnitIndex].Get("branch_code");

                    _viewModel2207.SourceUnitKyosaiKeiyakuCode = sourceUnitKyosaiKeiyakuCode;
                    _viewModel2207.SourceUnitBranchCode = sourceUnitBranchCode;
                }
            }
            else
            {
                // 作成種別
                outputType = _comboOutputType.GetSelectedKey();
                _viewModel.OutputType = outputType;
                if (outputType == "")
                {
                    errorIndexList.Add(9);
                }

                // パスワード
                password1 = uiTextPassword1.Text.Trim();
                password2 = uiTextPassword2.Text.Trim();
                _viewModel.Password = password1;
                if (password1 != password2)
                {
                    errorIndexList.Add(10);
                }

                // ファイル保存先
                folderName = uiTextOutputFolder.Text.Trim();
                _viewModel.FolderName = folderName;
                if (folderName == "" || !Directory.Exists(folderName))
                {
                    errorIndexList.Add(11);
                }
            }

            // パスワード未入力の確認
            if (key != "businessReport" && password1 == "" && password2 == "")
            {
                errorIndexList.Add(101);
            }

            if (errorIndexList.Count == 0)
            {
                return "";
            }

            // Example: a missing start date (7) recorded before mismatched passwords (10) yields
            // W0108. Index 13, a missing creation unit, has no case of its own and falls through
            // to W0087.
            switch (errorIndexList[0])
            {
                case 2:
                    errorId = "W0106";
                    break;
                case 3:
                    errorId = "W0030";
                    break;
                case 4:
                    errorId = "W0107";
                    break;
                case 5:
                    errorId = "W0100";
                    break;
                case 6:
                    errorId = "W0101";
                    break;
                case 7:
                    errorId = "W0108";
                    break;
                case 8:
                    errorId = "W0109";
                    break;
                case 9:
                    errorId = "W0110";
                    break;
                case 10:
                    errorId = "W0111";
                    break;
                case 11:
                    errorId = "W0099";
                    break;
                case 12:
                    errorId = "W0114";
                    break;
                case 101:
                    errorId = "C0019";
                    break;
                case 102:
                    errorId = "C0059";
                    break;
                default:
                    errorId = "W0087";
                    break;
            }

            return errorId;
        }

        /// <summary>
        /// ラベルの表示を変更する
        /// </summary>
        private void ReportTypeChange(bool changeOutputType = false)
        {
            // Starts from the default layout and then narrows it by operation type.
            // changeOutputType is true only when LoadForm calls this. Calls from the report-type
            // combo leave the output-type items untouched.
            var defaultOutputType = "zip";
            var outputTypeVisible = true;
            var upperCompanyVisible = true;
            var firstCompanyVisible = true;

            var frameVisible = true;

            var c = _viewModel.CurrentCondition;

            // 初期設定
            uiComboStartDate.Visible = true;
            uiComboUpperCompanyName.Visible = true;
            uiComboFirstCompanyName.Visible = true;
            uiLabelFirstConstructor.Visible = true;
            uiLabelSendTo.Visible = true;
            // Creation-unit controls and the first-company checkbox start hidden and are shown
            // only for a business report by the contractor itself.
            uiCheckBoxFirstCompany.Visible = false;
            uiComboSourceUnit.Visible = false;
            uiCheckBoxSourceUnit.Visible = false;
            uiLabelSourceUnit.Visible = false;

            // 出力種別リストのクリア
            if (changeOutputType)
            {
                _comboOutputType.Clear();
            }

            var key = _comboReportType.GetSelectedKey();
            if (key == "constructionReport")
            {
                // When the reporting company is the contractor (same code and branch), there is no
                // submission target above it, so that combo is hidden.
                if (c.SelectedContractorKyosaiKeiyakuCode == c.ReportingCompanyKyosaiKeiyakuCode
                    && c.SelectedContractorBranchCode == c.ReportingCompanyBranchCode)
                {
                    upperCompanyVisible = false;
                }

                // When the reporting company is the first company but not the contractor, the
                // first-company combo is shown only if it has more than one entry to choose from.
                if (c.SelectedFirstKyosaiKeiyakuCode == c.ReportingCompanyKyosaiKeiyakuCode
                    && c.SelectedFirstBranchCode == c.ReportingCompanyBranchCode
                    && !(c.SelectedContractorKyosaiKeiyakuCode == c.ReportingCompanyKyosaiKeiyakuCode
                         && c.SelectedContractorBranchCode == c.ReportingCompanyBranchCode)
                    )
                {
                    firstCompanyVisible = uiComboFirstCompanyName.Items.Count > 1;
                }

                // 出力種別の項目追加
                if (changeOutputType)
                {
                    _comboOutputType.Add("zip", OutputTypeDefault["zip"]);
                }

                // A construction report has no period, so the date combos are hidden. The
                // non-short-circuit | and & are used on bools, and & binds tighter, so the
                // first-company combo shows only when both the submission target and the first
                // company are visible. Example: reporter is contractor → upperCompanyVisible false
                // → both company combos hidden.
                outputTypeVisible = false;
                uiComboStartDate.Visible = outputTypeVisible;
                uiComboUpperCompanyName.Visible = outputTypeVisible |
                                                  upperCompanyVisible;
                uiComboFirstCompanyName.Visible = outputTypeVisible |
                                                  upperCompanyVisible & firstCompanyVisible;
            }
            else if (key == "workingReport" || key == "businessReport")
            {
                // Working and business reports change their layout only while the output-type list
                // is being rebuilt.
                if (changeOutputType)
                {
                    // Status "Y" marks continuous application; it changes both the hidden fields
                    // and the output-type texts below.
                    var isContinuousApplication = c.SelectedConstructionElectronicApplicationStatus == "Y";
                    // Coming from "様式確認" with the reporter as contractor, the submission target is
                    // not needed. Under continuous application the first company is hidden as
                    // well, and the labels show "建退共" and nothing.
                    if (_senderFormTitle == "様式確認"
                        && c.ReportingCompanyKyosaiKeiyakuCode == c.SelectedContractorKyosaiKeiyakuCode)
                    {
                        uiComboUpperCompanyName.Visible = false;
                        if (isContinuousApplication)
                        {
                            uiLabelFirstConstructor.Visible = false;
                            uiComboFirstCompanyName.Visible = false;
                            uiLabelNotNecessary2.Text = "建退共";
                            uiLabelNotNecessary3.Text = string.Empty;
                        }
                        else
                        {
                            uiLabelSendTo.Visible = false;
                            uiLabelNotNecessary2.Text = string.Empty;
                        }
                    }

                    switch (_comboReportType.GetSelectedKey())
                    {
                        case "workingReport":
                            _comboOutputType.Add("zip", OutputTypeDefault["zip"]);
                            break;
                        case "businessReport":
                            if (isContinuousApplication)
                            {
                                // Under continuous application the Excel and PDF texts drop "２、",
                                // leaving forms 4 and 5 and the list.
                                _comboOutputType.Add("excel", OutputTypeDefault["excel"].Replace("２、", ""));
                                _comboOutputType.Add("pdf", OutputTypeDefault["pdf"].Replace("２、", ""));
                            }
                            else
                            {
                                _comboOutputType.Add("excel", OutputTypeDefault["excel"]);
                                _comboOutputType.Add("pdf", OutputTypeDefault["pdf"]);
                            }

                            // A business report defaults to Excel; everything else keeps the zip
                            // default.
                            defaultOutputType = "excel";
                            // Per-unit output is offered only when the reporting company is the
                            // contractor, same code and branch. The first-company checkbox is
                            // offered alongside it only without continuous application.
                            if (c.ReportingCompanyKyosaiKeiyakuCode == c.SelectedContractorKyosaiKeiyakuCode
                                && c.ReportingCompanyBranchCode == c.SelectedContractorBranchCode)
                            {
                                uiComboSourceUnit.Visible = true;
                                uiCheckBoxSourceUnit.Visible = true;
                                uiLabelSourceUnit.Visible = true;

                                if (!isContinuousApplication)
                                {
                                    uiCheckBoxFirstCompany.Visible = true;
                                }
                            }
                            break;
                    }
                }
            }

            if (key == "businessReport")
            {
                // Business reports are Excel or PDF only, so the password eye icon is hidden.
                frameVisible = false;
            }

            // _comboOutputTypeの値が入力NG（未選択）の場合は初期値を設定
            if (changeOutputType)
            {
                // Selects the default output type for the rebuilt list; LoadForm may then override
                // it with the parameter value.
                _comboOutputType.SetSelectedRow(defaultOutputType);
            }
            // The end combo and the "～" separator follow the start combo's visibility.
            uiComboEndDate.Visible = uiComboStartDate.Visible;
            uiLabelDateSeparator.Visible = uiComboStartDate.Visible;
            // Each "（選択不要）" label is moved onto the row of its combo (y 264, 302, 340) and shown
            // exactly when that combo is hidden.
            uiLabelNotNecessary1.Location = new System.Drawing.Point(230, 264);
            uiLabelNotNecessary1.Visible = !uiComboStartDate.Visible;
            uiLabelNotNecessary2.Location = new System.Drawing.Point(230, 302);
            uiLabelNotNecessary2.Visible = !uiComboUpperCompanyName.Visible;
            uiLabelNotNecessary3.Location = new System.Drawing.Point(230, 340);
            uiLabelNotNecessary3.Visible = !uiComboFirstCompanyName.Visible;
            uiPictEye.Visible = frameVisible;
        }

        /// <summary>
        /// 完了後の表示
        /// </summary>
        private void ShowOutputMessage(string errorCode)
        {
            // Runs on the callback's thread, so every message box is marshalled through Invoke.
            // The "nothing to output" code gives W0131, the string "3009" gives W0144, and any
            // other code gives E0001.
            if (errorCode == OutputWorkingHistoryInfoModel.iErrorNothingRecord.ToString())
            {
                Invoke(new MethodInvoker(delegate
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0131");
                }));
                return;
            }

            if (errorCode == "3009")
            {
                Invoke(new MethodInvoker(delegate
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144");
                }));
                return;
            }

            Invoke(new MethodInvoker(delegate
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
            }));
        }

        /// <summary>
        /// 工事情報を表示する
        /// </summary>
        private void ShowConstructionInformation(string outputCutoffDate = "")
        {
            // Fills the reporting company text, the first company, submission target, period and
            // creation-unit combos from the condition. It then writes the chosen first and upper
            // companies back into the condition.
            var c = CurrentCondition.GetInstance();

            var mainContractCompanyCode = c.ReportingCompanyKyosaiKeiyakuCode;
            var mainContractBranchCode = c.ReportingCompanyBranchCode;
            var mainContractCompanyName = c.ReportingCompanyKyosaiKeiyakuName;
            var mainContractCompanyNameAlias = c.ReportingCompanyCompanyNameAlias;
            var mainContractCorporateNumber = c.ReportingCompanyCorporateNumber;

            var kyosaiApplicationCode
                = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(mainContractCompanyCode, mainContractCorporateNumber);

            // メイン会社の情報を表示する
            uiTextReportingCompany.Text =
                ApplicationCommon.GetCompanyCodeAndName(kyosaiApplicationCode, mainContractBranchCode, mainContractCompanyName, mainContractCompanyNameAlias, mainContractCorporateNumber, "", true, false);

            // 1次会社の情報を取得する
            _firstCompaniesList = _viewModel.GetFirstCompanyInformation();

            // Combo items are added in list order with key code+branch, so the combo index also
            // indexes _firstCompaniesList. Changing the selection fires the first-company
            // SelectedIndexChanged handler, which ticks the first-company checkbox.
            _comboFirstCompany = new ComboBoxHelper(uiComboFirstCompanyName);
            _comboFirstCompany.Clear();
            foreach (var m in _firstCompaniesList)
            {
                var firstCompanyCode = m.Get("first_kyosai_keiyaku_code");
                var branchCode = m.Get("first_branch_code");
                var companyName = m.Get("first_kyosai_keiyaku_name");
                var companyNameAlias = m.Get("firstCompanyNameAlias");
                var firstCorporateNumber = m.Get("corporate_number");

                var key = firstCompanyCode + branchCode;
                var value = "";

                value = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(firstCompanyCode, firstCorporateNumber),
                    branchCode, companyName, companyNameAlias, firstCorporateNumber, "", true, false);

                _comboFirstCompany.Add(key, value);
            }

            var firstKyosaiApplicationCode = "";
            var firstBranchCode = "";
            var firstCompanyName = "";
            var firstCompanyNameAlias = "";
            if (0 < _firstCompaniesList.Count)
            {
                // The previously chosen first company is restored when it is still in the list;
                // otherwise the first row is selected.
                var selected = c.SelectedFirstKyosaiKeiyakuCode + c.SelectedFirstBranchCode;
                if (!_comboFirstCompany.SetSelectedRow(selected))
                {
                    uiComboFirstCompanyName.SelectedIndex = 0;
                }

                var selectedIndex = uiComboFirstCompanyName.SelectedIndex;
                // The list row at the combo index supplies the codes and names written back into
                // the condition at the end.
                firstKyosaiApplicationCode = _firstCompaniesList[selectedIndex].Get("first_kyosai_keiyaku_code");
                firstBranchCode = _firstCompaniesList[selectedIndex].Get("first_branch_code");

                firstCompanyName = _firstCompaniesList[selectedIndex].Get("first_kyosai_keiyaku_name");
                firstCompanyNameAlias = _firstCompaniesList[selectedIndex].Get("firstCompanyNameAlias");

            }

            // 元請会社の情報を取得する
            _upperCompaniesList = _viewModel.GetUpperCompanyInformation();

            // Same build and restore rules as the first-company combo, applied to the
            // submission-target list.
            _comboUpperCompany = new ComboBoxHelper(uiComboUpperCompanyName);
            _comboUpperCompany.Clear();
            foreach (var m in _upperCompaniesList)
            {
                var upperCompanyCode = m.Get("upper_kyosai_keiyaku_code");
                var branchCode = m.Get("upper_branch_code");
                var companyName = m.Get("upper_kyosai_keiyaku_name");
                var companyNameAlias = m.Get("upperCompanyNameAlias");

                var corporateNumber = m.Get("corporate_number");

                var key = upperCompanyCode + branchCode;

                var value = "";

                value = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(upperCompanyCode, corporateNumber), branchCode, companyName,
                    companyNameAlias, corporateNumber, "", true, false);

                _comboUpperCompany.Add(key, value);
            }

            var upperKyosaiApplicationCode = "";
            var upperBranchCode = "";
            var upperCompanyName = "";
            var upperCompanyNameAlias = "";

            if (0 < _upperCompaniesList.Count)
            {
                var selected = c.SelectedUpperKyosaiKeiyakuCode + c.SelectedUpperBranchCode;
                if (!_comboUpperCompany.SetSelectedRow(selected))
                {
                    uiComboUpperCompanyName.SelectedIndex = 0;
                }

                var selectedIndex = uiComboUpperCompanyName.SelectedIndex;
                upperKyosaiApplicationCode = _upperCompaniesList[selectedIndex].Get("upper_kyosai_keiyaku_code");
                upperBranchCode = _upperCompaniesList[selectedIndex].Get("upper_branch_code");

                upperCompanyName = _upperCompaniesList[selectedIndex].Get("upper_kyosai_keiyaku_name");
                upperCompanyNameAlias = _upperCompaniesList[selectedIndex].Get("upperCompanyNameAlias");
            }

            // 施工開始日・施工終了日の情報を表示
            var startingDate = c.SelectedConstructionStartingDate;
            var completionDate = c.SelectedConstructionCompletionDate;

            // The raw start and completion dates are shown through DataExportFormModel's
            // conversion in read-only boxes.
            uiTextConstructionStartingDate.Text = DataExportFormModel.YmdStr2DateStr(startingDate);
            uiTextConstructionCompletionDate.Text = DataExportFormModel.YmdStr2DateStr(completionDate);

            List<string> starts;
            List<string> ends;

            // Splits the construction period into start and end lists using the construction's
            // cutoff day. The two lists are paired by position, so index i of each forms one
            // period.
            _viewModel.CaluculateConstructionPeriod(startingDate, completionDate, c.SelectedConstructionCutoffDay, out starts, out ends);

            // 締日の指定がない場合は、現在の条件の締日を使う
            string cutoffEnd;
            // A cutoff date passed in as a parameter overrides the condition's currently selected
            // cutoff.
            if (outputCutoffDate == "")
            {
                cutoffEnd = Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedCutoffDateYmd, true);
            }
            else
            {
                cutoffEnd = outputCutoffDate;
            }

            _comboStartDate.Clear();
            foreach (var d in starts)
            {
                _comboStartDate.Add(d, d);
            }

            if (0 < starts.Count)
            {
                // By default the most recent period is selected in both combos.
                uiComboStartDate.SelectedIndex = starts.Count - 1;
            }

            _comboEndDate.Clear();
            int endCount = 0;
            int sameIndex = -1; // -1は該当なしを表す
            foreach (var d in ends)
            {
                _comboEndDate.Add(d, d);
                if (cutoffEnd == d)
                {
                    sameIndex = endCount;
                }
                endCount++;
            }

            if (0 < ends.Count)
            {
                uiComboEndDate.SelectedIndex = ends.Count - 1;
            }

            // Only without any cutoff date: if the latest end date is today or later and there are
            // at least two periods, the previous period is selected. Example: with 5 periods and
            // the last one not yet closed, index 3 is chosen instead of 4.
            if (cutoffEnd == "" && 0 < endCount)
            {
                var comboHelper = new ComboBoxHelper(uiComboEndDate);
                if (comboHelper.GetKey(uiComboEndDate.SelectedIndex) != "")
                {
                    var dt = DateTime.Parse(comboHelper.GetKey(uiComboEndDate.SelectedIndex));
                    if (DateTime.Today <= dt && 2 <= uiComboEndDate.Items.Count)
                    {
                        // 最新の締日が未到来の場合は、ひとつ前の期間を選択する
                        uiComboStartDate.SelectedIndex = uiComboStartDate.Items.Count - 2;
                        uiComboEndDate.SelectedIndex = uiComboEndDate.Items.Count - 2;
                    }
                }

            }

            // 該当するものが固定メニューからではないかを探す
            if (0 <= sameIndex)
            {
                uiComboStartDate.SelectedIndex = sameIndex;
                uiComboEndDate.SelectedIndex = sameIndex;
            }

            // 作成単位を取得する
            _sourceUnitList = _viewModel2207.GetSourceUnit();

            _comboSourceUnit = new ComboBoxHelper(uiComboSourceUnit);
            _comboSourceUnit.Clear();
            foreach (var m in _sourceUnitList)
            {
                var sourceUnitCode = m.Get("kyosai_keiyaku_code");
                var sourceBranchCode = m.Get("branch_code");
                var sourceUnitName = m.Get("kyosai_keiyaku_name");
                var sourceUnitNameAlias = m.Get("company_name_alias");
                var sourceUnitCorporateNumber = m.Get("corporate_number");

                var key = sourceUnitCode + sourceBranchCode;
                var value = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(sourceUnitCode, sourceUnitCorporateNumber),
                    sourceBranchCode, sourceUnitName, sourceUnitNameAlias, sourceUnitCorporateNumber, "", true, false);

                _comboSourceUnit.Add(key, value);
            }

            if (_sourceUnitList.Count > 0)
            {
                if (String.IsNullOrEmpty(_senderSourceUnitKey))
                {
                    // Selecting a row fires UiComboSourceUnit_SelectedIndexChanged, which ticks
                    // the creation-unit checkbox; the checkbox lines below reset that.
                    uiComboSourceUnit.SelectedIndex = 0;
                }
                else
                {
                    _comboSourceUnit.SetSelectedRow(_senderSourceUnitKey);
                }
            }

            // 一次会社の表示
            uiCheckBoxFirstCompany.Checked = true;
            uiCheckBoxSourceUnit.Checked = false;

            if ("True".Equals(_checkSourceUnit))
            {
                uiCheckBoxFirstCompany.Checked = false;
                uiCheckBoxSourceUnit.Checked = true;
            }

            // Only the first and upper company fields are supplied; every other argument is null.
            c.SetConstructionAllInformationForUpdatePartially(
                null, null, null, null, null,
                null, null, null, null, null,
                null, firstKyosaiApplicationCode, firstBranchCode, firstCompanyName, firstCompanyNameAlias,
                upperKyosaiApplicationCode, upperBranchCode, upperCompanyName, upperCompanyNameAlias,
                null, null, null, null, null, null);
        }

        /// <summary>
        /// 画面起動時の工事情報取得と表示
        /// </summary>
        private void GetConstructionInformationOnLoad(string outputCutoffDate)
        {
            var currentCondition = _viewModel.CurrentCondition;

            // The display prefers the alias over the construction name and the application code
            // over the construction code, e.g. code plus alias when both alternatives are set.
            var selectedConstructionCode = currentCondition.SelectedConstructionCode;
            var selectedConstructionName = currentCondition.SelectedConstructionName;
            var selectedConstructionNameAlias = currentCondition.SelectedConstructionNameAlias;
            var selectedApplicationConstructionCode = currentCondition.SelectedApplicationConstructionCode;

            string selectedName;
            selectedName = selectedConstructionName;
            if (!string.IsNullOrEmpty(selectedConstructionNameAlias))
            {
                selectedName = selectedConstructionNameAlias;
            }

            string selectedCode;
            selectedCode = selectedConstructionCode;
            if (!string.IsNullOrEmpty(selectedApplicationConstructionCode))
            {
                selectedCode = selectedApplicationConstructionCode;
            }

            //工事名
            uiTextConstructionName.Text = selectedCode + " " + selectedName;

            // The contractor's details come from the first returned row, with DBNull turned into
            // empty strings. With no result or no rows, every part stays empty.
            var contractorCompanyInfo = _viewModel.GetContractorCompanyInfo();
            var contractorCompanyCode = "";
            var contractorBranchCode = "";
            var contractorCompanyName = "";
            var contractorCompanyNameAlias = "";
            var contractorCorporateNumber = "";
            if (contractorCompanyInfo != null && contractorCompanyInfo.Rows.Count > 0)
            {
                contractorCompanyCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(Util.DbNullToStringEmpty(contractorCompanyInfo.Rows[0]["kyosai_keiyaku_code"]), Util.DbNullToStringEmpty(contractorCompanyInfo.Rows[0]["corporate_number"]));
                contractorBranchCode = Util.DbNullToStringEmpty(contractorCompanyInfo.Rows[0]["branch_code"]);
                contractorCompanyName = Util.DbNullToStringEmpty(contractorCompanyInfo.Rows[0]["kyosai_keiyaku_name"]);
                contractorCompanyNameAlias = Util.DbNullToStringEmpty(contractorCompanyInfo.Rows[0]["company_name_alias"]);
                contractorCorporateNumber = Util.DbNullToStringEmpty(contractorCompanyInfo.Rows[0]["corporate_number"]);
            }
            //元請会社
            uiTextMainContractCompanyName.Text =
                ApplicationCommon.GetCompanyCodeAndName(contractorCompanyCode, contractorBranchCode,
                contractorCompanyName, contractorCompanyNameAlias, contractorCorporateNumber, "", true, false);

            Color color;
            // "N" gives pink; "Y" and any other status give blue.
            switch (_viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus)
            {
                case "Y":
                    color = _blue;
                    break;
                case "N":
                    color = _pink;
                    break;
                default:
                    color = _blue;
                    break;
            }

            // フォームの色を変更
            uiLabelTitle.ForeColor = color;
            label25.BackColor = color;
            uiButtonClose.BackColor = color;
            uiButtonManual.BackColor = color;
            uiButtonSelectFolder.BackColor = color;
            uiButtonGenerate.BackColor = color;

            // 工事情報の表示
            ShowConstructionInformation(outputCutoffDate);
        }

        /// <summary>
        /// パスワードの表示はOnOffを切り替える<br/>
        /// 1の場合 -> 文字を表示する<br/>
        /// 2の場合 -> 文字を隠す
        /// </summary>
        private void FlipEye(bool initialize = false)
        {
            // Passing initialize forces the masked state: LoadForm's call sets '*' and leaves
            // _isShowPassword true, so the first click on the eye reveals the text.
            if (initialize)
            {
                _isShowPassword = false;
            }

            if (_isShowPassword)
            {
                uiPictEye.Image = Resources.eye_2;
                // '\0' as PasswordChar shows the typed characters in plain text.
                uiTextPassword1.PasswordChar = '\0';
                uiTextPassword2.PasswordChar = '\0';
            }
            else
            {
                uiPictEye.Image = Resources.eye_1;
                uiTextPassword1.PasswordChar = '*';
                uiTextPassword2.PasswordChar = '*';
            }

            // Inverted after applying, so each call alternates between revealing and masking.
            _isShowPassword = !_isShowPassword;
        }

        /// <summary>
        /// Close the form
        /// </summary>
        private void CloseForm()
        {
            // Set before closing so the FormClosing raised by the close is let through instead of
            // being cancelled again.
            _canCloseForm = true;

            FormHandling.GetInstance().CloseStackedTopForm();
        }

        private void AddOperationLog()
        {
            // The action-history entry is chosen by combo positions, not keys: 0 working report, 1
            // construction report, 2 business report. For a business report, output index 0 logs
            // Excel and 1 logs PDF. This relies on the Add order in InitializeFormControls and
            // ReportTypeChange.
            var bc = _viewModel.CurrentCondition.SelectedConstructionName;
            var operateType = uiComboReportType.SelectedIndex;
            var outputFormatType = uiComboOutputType.SelectedIndex;

            switch (operateType)
            {
                case 0:
                    _viewModel.AddActionHistoryExportWorkingHistory(bc, null);
                    break;
                case 1:
                    _viewModel.AddActionHistoryExportConstructionInformation(bc, null);
                    break;
                case 2:
                    if (outputFormatType == 0)
                    {
                        _viewModel.AddActionHistoryOutputExcel(bc, null);
                    }
                    else if (outputFormatType == 1)
                    {
                        _viewModel.AddActionHistoryOutputPdf(bc, null);
                    }

                    break;
            }
        }

        /// <summary>
        /// 画面情報を読み込む
        /// </summary>
        private void LoadCurrentCondition()
        {
            // Skipped while hidden, so a condition is only loaded for a form the user can see.
            if (!Visible)
            {
                return;
            }

            _viewModel.LoadCurrentConditionOnScreen3();
        }

        /// <summary>
        /// 元請会社名/一次会社名の所属確認
        /// </summary>
        private void CheckUpperAndFirstCompaniesCombination()
        {
            // Suppressed during loading. Otherwise a failed combination shows W0137, and
            // CheckSelectionAvailability has already disabled the Generate button.
            if (_denyCheckCompaniesCombination)
            {
                return;
            }

            if (CheckSelectionAvailability())
            {
                return;
            }

            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0137");
        }

        private bool CheckSelectionAvailability()
        {
            // With no first company selected the check fails without touching the Generate button.
            var selected1 = uiComboFirstCompanyName.SelectedIndex;
            if (selected1 < 0) return false;
            var compCode1 = _firstCompaniesList[selected1].Get("first_kyosai_keiyaku_code");
            var compBranch1 = _firstCompaniesList[selected1].Get("first_branch_code");

            var result = true;
            // The upper company is checked only when its combo is visible, and not when the status
            // is "N" with the reporting company being the contractor (same code and branch). In
            // those cases the result stays true. The non-short-circuit & evaluates every
            // comparison.
            if (uiComboUpperCompanyName.Visible &
                !(_viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus == "N" &
                  _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode == _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode &
                  _viewModel.CurrentCondition.SelectedContractorBranchCode == _viewModel.CurrentCondition.ReportingCompanyBranchCode))
            {
                var selected2 = uiComboUpperCompanyName.SelectedIndex;
                // Combo indexes are used directly on the company lists, which were filled in the
                // same order as the combos.
                if (selected2 < 0) return false;

                var compCode2 = _upperCompaniesList[selected2].Get("upper_kyosai_keiyaku_code");
                var compBranch2 = _upperCompaniesList[selected2].Get("upper_branch_code");

                result = _viewModel.CheckSelectionAvailability(compCode1, compBranch1, compCode2, compBranch2);
            }

            // Generate stays disabled until a valid pair is selected.
            uiButtonGenerate.Enabled = result;
            return result;
        }

        private void ChangeCheckBox(CheckBox checkBox)
        {
            // Raised before the other checkbox is changed, so its CheckedChanged handler skips
            // ChangeCheckBox and the two handlers do not call each other back and forth.
            _changingCheckBox = true;
            switch (checkBox)
            {
                case CheckBox.FirstCompany:
                    // The boxes are kept opposite: ticking the first-company box unticks the
                    // creation-unit box, and the reverse.
                    uiCheckBoxSourceUnit.Checked = !uiCheckBoxFirstCompany.Checked;
                    break;
                case CheckBox.SourceUnit:
                    uiCheckBoxFirstCompany.Checked = !uiCheckBoxSourceUnit.Checked;
                    break;
            }

            // The creation-unit combo can be used only while its checkbox is ticked.
            uiComboSourceUnit.Enabled = uiCheckBoxSourceUnit.Checked;
            _changingCheckBox = false;
        }

        /// <summary>
        /// Tells ChangeCheckBox which checkbox the user changed, so the other one is set to the
        /// opposite value.
        /// </summary>
        private enum CheckBox
        {
            FirstCompany,
            SourceUnit,
        }

        #endregion private function
    }
}
