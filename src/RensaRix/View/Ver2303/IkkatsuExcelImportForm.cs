/*
 * Runs a screen where the user picks an Excel workbook by file dialog or drag and drop, asks the
 * view model to check it, and then imports it; a separate button writes an input template to a
 * folder the user chooses. Any change to the path text clears the shown file information and
 * disables import. ConfirmFile and ExecuteFileImport hand the work to the view model, which
 * reports back through DelegatedEvent with numbers that CallBackDelegatedEvent switches on to open
 * or close a wait dialog and update controls on the UI thread. The _confirmed flag links the two
 * steps: it is cleared before each check and set only by a successful one, and CanImport reads it.
 * Closing is routed through CloseForm, and _canCloseForm records that this has happened.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2303;
using NLog;
using BrisaTra;

namespace RensaRix.View.Ver2303
{
    /// <summary>
    /// フォームクラス.
    /// </summary>
    public class IkkatsuExcelImportForm : SizableBaseForm
    {
        /// <summary>
        /// ロガー.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// デリゲート番号：ファイル内容確認開始.
        /// </summary>
        private const int DelegateConfirmStarted = 3000;

        /// <summary>
        /// デリゲート番号：ファイル内容確認成功.
        /// </summary>
        private const int DelegateConfirmSuccess = 3001;

        /// <summary>
        /// デリゲート番号：ファイル内容確認後に取込.
        /// </summary>
        private const int DelegateConfirmAndImport = 3002;

        /// <summary>
        /// デリゲート番号：ファイル内容確認警告.
        /// </summary>
        private const int DelegateConfirmFailCause = 3003;

        /// <summary>
        /// デリゲート番号：登録開始.
        /// </summary>
        private const int DelegateImportStarted = 4000;

        /// <summary>
        /// デリゲート番号：登録成功.
        /// </summary>
        private const int DelegateImportSuccess = 4001;

        /// <summary>
        /// デリゲート番号：登録失敗.
        /// </summary>
        private const int DelegateImportFail = 4002;

        /// <summary>
        /// ViewModel.
        /// </summary>
        private readonly IkkatsuExcelImportFormViewModel _viewModel;

        /// <summary>
        /// ガイド表示位置フラグ　ON表示 / OFF非表示.
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// フォームクローズフラグ.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// 青色.
        /// </summary>
        private readonly Color _blue = Color.FromArgb(0, 0, 153);

        /// <summary>
        /// ピンク色.
        /// </summary>
        private readonly Color _pink = Color.HotPink;

        /// <summary>
        /// ファイル内容確認済フラグ.
        /// </summary>
        private bool _confirmed;

        /// <summary>
        /// components is only disposed in Dispose. The fields below it are the controls built in
        /// InitializeComponent; the five Information title and value pairs show what the view
        /// model's Map returns after a file is checked.
        /// </summary>
        private IContainer components;
        private Label uiLabelInformation03Title;
        private Label uiLabelInformation02Title;
        private Label uiLabelInformation04Title;
        private Label uiLabelInformation05Title;
        private Label uiLabelInformation01Title;
        private Label uiLabelContents;
        private Button uiButtonExecute;
        private Label uiLabelNo3;
        private Button uiButtonConfirm;
        private Label uiLabelNo2;
        private Panel uiPanelDropDown;
        private TextBox uiTextFileName;
        private Label uiLabelDropArea;
        private Button uiButtonSelectFile;
        private PictureBox pictureBox1;
        private Label uiLabelNo1;
        private Button uiButtonClose;
        private Label uiLabelTitle;
        private Label uiLabelTitleUnderLine;
        private Label uiLabelDescription;
        private Label uiLabelGuide01;
        private TextBox uiTextInformation01Value;
        private TextBox uiTextInformation05Value;
        private Label uiLabelGuide02;
        private Label uiLabelGuide03;
        private Label uiLabelGuide04;
        private Button uiButtonManual;
        private Label uiLabelConstructionName;
        private Label uiLabelConstructionCode;
        private Label uiLabelMainContractCompanyName;
        private TextBox uiTextMainContractCompanyName;
        private TextBox uiTextConstructionCode;
        private TextBox uiTextConstructionName;
        private TextBox uiTextInformation02Value;
        private TextBox uiTextInformation03Value;
        private TextBox uiTextInformation04Value;
        private Button uiButtonExportTemplate;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public IkkatsuExcelImportForm()
        {
            // The controls are created before the view model is made and wired, because LoadForm
            // and every callback write to them.
            InitializeComponent();
            _viewModel = new IkkatsuExcelImportFormViewModel();
            // Puts a FILE_NAME entry, with an empty value, into the view model's Map as soon as
            // the view model exists.
            _viewModel.Map.Put("FILE_NAME", "");

            CancelFirstFlag();
            // Subscribing in the constructor means every DelegatedEvent the view model raises is
            // routed to CallBackDelegatedEvent, starting with the first one.
            InitializeDelegatedAction();
        }

        /// <summary>
        /// フォームロードイベント.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void IkkatsuExcelImportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> IkkatsuExcelImportForm.IkkatsuExcelImportForm_Load ");

            // LoadForm runs at Load, after the constructor, so CurrentCondition and the contractor
            // data are read only when the form is about to be shown.
            LoadForm();
        }

        /// <summary>
        /// フォームクローズ処理.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">FormClosingEventArgs.</param>
        private void IkkatsuExcelImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> IkkatsuExcelImportForm.IkkatsuExcelImportForm_FormClosing ");

            // On the first close attempt, whether it comes from the close button or the window
            // frame, _canCloseForm is false. That attempt is cancelled and redirected to
            // CloseForm. Once CloseForm has set the flag, a later FormClosing passes through
            // unchanged.
            if (_canCloseForm)
            {
                return;
            }

            e.Cancel = true;
            CloseForm();
        }

        /// <summary>
        /// 入力テンプレート出力ボタン押下処理
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void UiButtonExportTemplate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> IkkatsuExcelImportForm.UiButtonExportTemplate_Click ");

            ExportTemplate();
        }

        /// <summary>
        /// 簡易マニュアルボタン押下時処理.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">EventArgs.</param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> IkkatsuExcelImportForm.UiButtonManual_Click ");

            ToggleGuideLabel();
        }

        /// <summary>
        /// 閉じるボタン押下時処理.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">EventArgs.</param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> IkkatsuExcelImportForm.UiButtonClose_Click ");

            // Close raises FormClosing, which sends the request through CloseForm instead of
            // closing the window directly.
            Close();
        }

        /// <summary>
        /// ファイル選択ボタン押下時処理.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">EventArgs.</param>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> IkkatsuExcelImportForm.UiButtonSelectFile_Click ");

            SelectFile();
        }

        /// <summary>
        /// ドラッグエンター時処理.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">DragEventArg.</param>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            // Copy is set only when the data is a file list. For anything else the effect stays
            // None, so the panel refuses the drop and DragDrop never sees it.
            NLogger.Info("-> IkkatsuExcelImportForm.UiPanelDropDown_DragEnter ");

            // if type is files/directory
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// ドラックアンドドロップでファイル選択ボックスにドロップ時処理.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">DragEventArg.</param>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first path is used when several files are dropped. Assigning Text fires
            // UiTextFileName_TextChanged, which resets the display and buttons. Unlike SelectFile,
            // this path does not call UpdateCurrentCondition.
            NLogger.Info("-> IkkatsuExcelImportForm.UiPanelDropDown_DragDrop ");

            // It's defined as a filename if handling as string
            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
            // 先頭ファイルを選択
            uiTextFileName.Text = files[0];
        }

        /// <summary>
        /// ファイル名変更時処理.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">EventArgs.</param>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change to the path, whether typed, dropped or picked. It clears the
            // file information, enables Confirm for any non-empty text, and disables Execute so
            // that a new path must be checked before it can be imported. _confirmed is not reset
            // here; ConfirmFile clears it.
            InitializeFileInformation();
            uiButtonConfirm.Enabled = CanConfirm();
            uiButtonExecute.Enabled = false;
        }

        /// <summary>
        /// ファイル内容確認ボタン押下時処理.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">EventArgs.</param>
        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> IkkatsuExcelImportForm.UiButtonConfirm_Click ");
            ConfirmFile();
        }

        /// <summary>
        /// 取込実行ボタン押下イベント.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void UiButtonExecute_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> IkkatsuExcelImportForm.UiButtonExecute_Click ");
            ExecuteFileImport();
        }

        /// <summary>
        /// デリゲート処理を初期化.
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // If subscribing throws, the exception is written to the console and rethrown, so
                // the constructor fails with it.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// デリゲートメソッド.
        /// </summary>
        /// <param name="e">ViewModelで発火したイベントから取得した引数値.</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // The view model reports each stage by number. Each case closes or opens the wait
            // dialog and then updates controls inside Invoke, which runs the block on the form's
            // UI thread whatever thread raised the event.
            switch (e.DelegateNumber)
            {
                case DelegateConfirmStarted:
                    // The wait dialog is opened from a new thread so this callback returns at
                    // once. OpenWaitDialog then marshals the call back to the UI thread.
                    // IsBackground keeps that thread from holding the process open.
                    Thread confirmWaitDialog = new Thread(new ThreadStart(delegate
                    {
                        OpenWaitDialog("データを確認しています...");
                    }));
                    confirmWaitDialog.IsBackground = true;
                    confirmWaitDialog.Start();
                    break;
                case DelegateConfirmSuccess:
                    // The wait dialog is closed before the Invoke, on whichever thread raised the
                    // event.
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        // Setting _confirmed here is what lets CanImport enable Execute. Confirm
                        // stays disabled until the path text changes again.
                        _confirmed = true;
                        SetValueFileInformation();
                        uiButtonConfirm.Enabled = false;
                        uiButtonExecute.Enabled = CanImport();
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0013");
                    });
                    break;
                case DelegateConfirmAndImport:
                    CommonTools.CloseWaitDialog();
                    // Shows the file information, locks both buttons and starts the import right
                    // away. It does not set _confirmed and does not ask the C0018 question that
                    // ExecuteFileImport asks.
                    Invoke((MethodInvoker)delegate
                    {
                        SetValueFileInformation();
                        uiButtonConfirm.Enabled = false;
                        uiButtonExecute.Enabled = false;
                        _viewModel.EventImportFile();
                    });
                    break;
                case DelegateConfirmFailCause:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        int cause;
                        // DelegateString carries the cause as an integer. If it does not parse, no
                        // message is shown and the information area is left as it is.
                        // Enum.ToObject also accepts numbers that have no named member; those
                        // reach the default branch of ShowConfirmWarning.
                        if (Int32.TryParse(e.DelegateString, out cause))
                        {
                            IkkatsuExcelImportFormViewModel.ConfirmWarningEnum warn =
                                (IkkatsuExcelImportFormViewModel.ConfirmWarningEnum)Enum.ToObject(
                                    typeof(IkkatsuExcelImportFormViewModel.ConfirmWarningEnum), cause);

                            // The information area is cleared before the warning so that nothing
                            // from an earlier check remains on screen.
                            InitializeFileInformation();
                            ShowConfirmWarning(warn);
                        }
                    });
                    break;
                case DelegateImportStarted:
                    Thread waitDialog = new Thread(new ThreadStart(delegate
                    {
                        OpenWaitDialog("データを登録しています...");
                    }));
                    waitDialog.IsBackground = true;
                    waitDialog.Start();
                    break;
                case DelegateImportSuccess:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0002");
                        // Confirm is still disabled from the check, so both buttons stay off until
                        // the path text changes again.
                        uiButtonExecute.Enabled = false;
                    });
                    break;
                case DelegateImportFail:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0201");

                        // DB更新に失敗しているため、登録するを再度押せるよう処理を行う
                        uiButtonExecute.Enabled = true;
                    });
                    break;
                default:
                    // Any number not listed above is treated as fatal: E0001 is shown and
                    // Environment.Exit(1) ends the whole process with exit code 1.
                    Invoke((MethodInvoker)delegate
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                    });
                    Environment.Exit(1);
                    break;
            }
        }

        /// <summary>
        /// 入力テンプレートを出力.
        /// </summary>
        private void ExportTemplate()
        {
            // Nothing is generated unless the user answers Yes to C0088.
            var msgResult = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0088");
            if (msgResult != DialogResult.Yes) return;

            // A non-zero return from ExportTemplate means no template was produced. W0143 is shown
            // and the method stops before any folder is asked for.
            if (_viewModel.ExportTemplate() != 0)
            {
                // テンプレート出力に失敗しました。再度お試しください。
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0143");
                return;
            }

            var path = _viewModel.TemplateFilePath;
            var fileName = Path.GetFileNameWithoutExtension(path);
            var label = "テンプレート_";
            // The timestamp is inserted between the base name and the extension. For example, a
            // template path ending in Book.xlsx becomes Bookテンプレート_ followed by 14 digits of date
            // and time, then .xlsx, so repeated exports to the same folder get distinct names.
            var newFileName = fileName + label + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(path);
            // The folder is asked for after the file has been generated. If the dialog is
            // cancelled or the folder is not writable, the generated file is left where
            // TemplateFilePath points.
            var selectedFolder = SelectOutputFolder();
            if (!string.IsNullOrEmpty(selectedFolder))
            {
                try
                {
                    string outputFilePath = Path.Combine(selectedFolder, newFileName);
                    // File.Move moves rather than copies, so the file leaves TemplateFilePath. Any
                    // failure, in the move or in opening the folder through the shell, shows
                    // E0025. If only the shell step fails, the file has already been moved.
                    File.Move(path, outputFilePath);
                    Process.Start(selectedFolder);
                }
                catch (Exception)
                {
                    ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0025");
                }
            }
        }

        /// <summary>
        /// テンプレート出力を行う際、出力先フォルダを指定する.
        /// </summary>
        /// <returns>選択したフォルダのパス.</returns>
        private string SelectOutputFolder()
        {
            var folderBrowserDialog = new FolderBrowserDialog
            {
                Description = "出力先フォルダーを指定してください。",
                RootFolder = Environment.SpecialFolder.Desktop,
                ShowNewFolderButton = true
            };

            // The chosen path is returned only when the dialog ends with OK and HasWritePermission
            // approves it. Cancellation and a refused folder both return string.Empty, which
            // ExportTemplate treats as a signal to do nothing.
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                if (!_viewModel.HasWritePermission(folderBrowserDialog.SelectedPath))
                {
                    // 指定したフォルダへ出力の権限がないため、別のフォルダを指定してください。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144");
                    return string.Empty;
                }
                return folderBrowserDialog.SelectedPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// ファイル内容確認ボタンの活性制御.
        /// </summary>
        /// <returns>活性状態.</returns>
        private bool CanConfirm()
        {
            // Whitespace-only text counts as non-empty here. ConfirmFile trims it and then fails
            // the existence check with W0055.
            return uiTextFileName.Text.Length > 0;
        }

        /// <summary>
        /// 取込実行ボタンの活性制御.
        /// </summary>
        /// <returns>活性状態.</returns>
        private bool CanImport()
        {
            // LoadForm calls this while _confirmed is still false, so Execute starts disabled. It
            // becomes true only in the DelegateConfirmSuccess callback.
            return _confirmed;
        }

        /// <summary>
        /// フォーム初期表示処理.
        /// </summary>
        private void LoadForm()
        {
            // タイトル設定
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("一括入力用Excel作成・取込", true);

            // 工事元請協力会社情報を設定する.
            var dtContractor = _viewModel.GetContractorCompanyInfo();
            string companyCode = string.Empty;
            string branchCode = string.Empty;
            string companyName = string.Empty;
            string companyNameKana = string.Empty;
            string corporateNumber = string.Empty;
            // Only the first row of the contractor table is read. If the table is null or has no
            // rows, every part stays string.Empty and GetCompanyCodeAndName still receives a full
            // argument list.
            if (dtContractor != null && dtContractor.Rows.Count > 0)
            {
                // corporate_number is read twice: it goes into the code helper here and is also
                // passed below as its own argument.
                companyCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(Util.DbNullToStringEmpty(dtContractor.Rows[0]["kyosai_keiyaku_code"]), Util.DbNullToStringEmpty(dtContractor.Rows[0]["corporate_number"]));
                branchCode = Util.DbNullToStringEmpty(dtContractor.Rows[0]["branch_code"]);
                companyName = Util.DbNullToStringEmpty(dtContractor.Rows[0]["kyosai_keiyaku_name"]);
                companyNameKana = Util.DbNullToStringEmpty(dtContractor.Rows[0]["company_name_alias"]);
                corporateNumber = Util.DbNullToStringEmpty(dtContractor.Rows[0]["corporate_number"]);
            }
            uiTextMainContractCompanyName.Text = ApplicationCommon.GetCompanyCodeAndName(
                companyCode,
                branchCode,
                companyName,
                companyNameKana,
                corporateNumber,
                String.Empty,
                true,
                false);

            // 工事設定
            if (String.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedApplicationConstructionCode))
                uiTextConstructionCode.Text = _viewModel.CurrentCondition.SelectedConstructionCode;
            else
                uiTextConstructionCode.Text = _viewModel.CurrentCondition.SelectedApplicationConstructionCode;
            // The alias is used whenever it is not empty, the same preference the code field above
            // gives to the application construction code over the plain one.
            if (_viewModel.CurrentCondition.SelectedConstructionNameAlias.Equals(String.Empty))
                uiTextConstructionName.Text = _viewModel.CurrentCondition.SelectedConstructionName;
            else
                uiTextConstructionName.Text = _viewModel.CurrentCondition.SelectedConstructionNameAlias;

            // ボタンの活性非活性制御
            uiButtonConfirm.Enabled = CanConfirm();
            // Both states follow the current data. At load the path text is empty, so Confirm is
            // off, and _confirmed is false, so Execute is off.
            uiButtonExecute.Enabled = CanImport();

            // 取込情報初期化
            InitializeFileInformation();

            // 色設定
            var electronicApplicationLockStatus = _viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus;
            Color color;
            // "Y" gives blue and "N" gives pink. Any other status keeps the designer's default
            // blue for the title, underline and buttons.
            switch (electronicApplicationLockStatus)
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
            // タイトル
            uiLabelTitle.ForeColor = color;
            // All eight controls take the same colour, so the title, underline and every button
            // are tinted together by the electronic application status.
            uiLabelTitleUnderLine.BackColor = color;
            uiButtonClose.BackColor = color;
            uiButtonManual.BackColor = color;
            uiButtonSelectFile.BackColor = color;
            uiButtonConfirm.BackColor = color;
            uiButtonExecute.BackColor = color;
            uiButtonExportTemplate.BackColor = color;
        }

        /// <summary>
        /// フォームをクローズ.
        /// </summary>
        private void CloseForm()
        {
            // The flag is set before CloseStackedTopForm so that if that call closes this form,
            // FormClosing lets it through instead of cancelling it again.
            _canCloseForm = true;
            var instance = FormHandling.GetInstance();
            instance.CloseStackedTopForm();
        }

        /// <summary>
        /// ファイル選択エリアを初期化.
        /// </summary>
        private void InitializeFileInformation()
        {
            // Hides the contents heading and blanks all ten information labels and boxes,
            // including the designer's default titles, so the area stays empty until
            // SetValueFileInformation fills it.
            uiLabelContents.Visible = false;

            uiLabelInformation01Title.Text = "";
            uiLabelInformation02Title.Text = "";
            uiLabelInformation03Title.Text = "";
            uiLabelInformation04Title.Text = "";
            uiLabelInformation05Title.Text = "";
            uiTextInformation01Value.Text = "";
            uiTextInformation02Value.Text = "";
            uiTextInformation03Value.Text = "";
            uiTextInformation04Value.Text = "";
            uiTextInformation05Value.Text = "";
        }

        /// <summary>
        /// ウェイトダイアログオープン.
        /// </summary>
        /// <param name="message">表示文章.</param>
        private void OpenWaitDialog(string message)
        {
            // When the call comes from the wait-dialog thread, InvokeRequired is true. The dialog
            // is then opened on the UI thread through Invoke, which blocks that thread until the
            // UI thread has run the call.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    // 別スレッドからUI要素を扱う
                    CommonTools.OpenWaitDialog(this, message);
                });
            }
            else
            {
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// ファイル情報をセット.
        /// </summary>
        private void SetValueFileInformation()
        {
            // Copies the ten INFORMATION_* title and value entries from the view model's Map into
            // the matching controls and shows the heading. It is called only from the two
            // confirmation callbacks.
            uiLabelContents.Visible = true;

            uiLabelInformation01Title.Text = _viewModel.Map.Get("INFORMATION_01_TITLE");
            uiLabelInformation02Title.Text = _viewModel.Map.Get("INFORMATION_02_TITLE");
            uiLabelInformation03Title.Text = _viewModel.Map.Get("INFORMATION_03_TITLE");
            uiLabelInformation04Title.Text = _viewModel.Map.Get("INFORMATION_04_TITLE");
            uiLabelInformation05Title.Text = _viewModel.Map.Get("INFORMATION_05_TITLE");
            uiTextInformation01Value.Text = _viewModel.Map.Get("INFORMATION_01_VALUE");
            uiTextInformation02Value.Text = _viewModel.Map.Get("INFORMATION_02_VALUE");
            uiTextInformation03Value.Text = _viewModel.Map.Get("INFORMATION_03_VALUE");
            uiTextInformation04Value.Text = _viewModel.Map.Get("INFORMATION_04_VALUE");
            uiTextInformation05Value.Text = _viewModel.Map.Get("INFORMATION_05_VALUE");
        }

        /// <summary>
        /// ガイドラベル表示切替を行う.
        /// </summary>
        private void ToggleGuideLabel()
        {
            // Each press flips _guideFlag. The button text and the visibility of all four guide
            // labels follow it, and since the designer sets the guides hidden, the first press
            // shows them.
            _guideFlag = !_guideFlag;
            if (_guideFlag)
            {
                uiButtonManual.Text = @"マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = @"簡易マニュアル";
            }

            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
        }

        /// <summary>
        /// ファイル選択ダイアログを初期表示にセットします.
        /// </summary>
        private void SelectFile()
        {
            var initialDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            var settingDir = _viewModel.CurrentCondition.InputDirPath;
            // The stored InputDirPath is used only when it is non-empty and the folder exists;
            // otherwise the dialog opens on the desktop.
            if (settingDir != "" && Directory.Exists(settingDir))
            {
                initialDir = settingDir;
            }

            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                FileName = "",
                InitialDirectory = initialDir,
                FilterIndex = 1,
                Title = @"取込ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true
            };

            // Cancelling leaves both the path text and CurrentCondition unchanged.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Setting the text first fires TextChanged, which resets the display. The chosen path
            // is then handed to UpdateCurrentCondition.
            uiTextFileName.Text = openFileDialog.FileName;
            _viewModel.UpdateCurrentCondition(openFileDialog.FileName);
        }

        /// <summary>
        /// ファイル内容確認.
        /// </summary>
        private void ConfirmFile()
        {
            // The trimmed path is what gets checked and passed to the view model, so spaces around
            // a typed path do not matter.
            string filePath = uiTextFileName.Text.Trim();

            // ファイルのチェック
            try
            {
                // W0055 is shown through the overload that takes no owner form.
                if (!File.Exists(filePath))
                {
                    // 取込対象のファイルが存在しません。
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0055");
                    return;
                }
            }
            catch (Exception e)
            {
                // An exception from the existence check is only written to the console, and
                // confirmation then continues with the same path.
                Console.WriteLine(e);
            }

            // Clearing _confirmed first keeps import locked until a new DelegateConfirmSuccess
            // callback arrives.
            _confirmed = false;
            _viewModel.EventConfirmFile(filePath);
        }

        /// <summary>
        /// 警告ポップアップ表示.
        /// </summary>
        private void ShowConfirmWarning(IkkatsuExcelImportFormViewModel.ConfirmWarningEnum warn)
        {
            // メッセージ
            switch (warn)
            {
                // NoWarning shows no message but still reaches the error-folder step below.
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.NoWarning:
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnVersionNothing:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0020");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnFileVersionNeedUpgrade:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0028");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnAppVersionNeedUpgrade:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0029");
                    break;
                // Three different causes share W0492, so the message alone does not tell them
                // apart.
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnFileVersionNotFound:
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnNoVersionSheet:
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnFileKindDifferent:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0492");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnFileTypeDifferent:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0491");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnFileNoRecords:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0336");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnNoMatchKyosaiKeiyakuCode:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0489");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnNoMatchBranchCode:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0490");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnNoMatchConstructionCode:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0338");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnNoMatchFirstKyosaiKeiyakuCode:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0168");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnNoMatchReportingCompanyIsPrimeOrFirst:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0504");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnIllegalYear:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0339");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnIllegalMonth:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0340");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnNoMatchCutoffDay:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0341");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnIllegalConstructionPeriod:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0342");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnFutureReportingPeriod:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0194");
                    break;
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnIllegalWorkingHistory:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0343");
                    break;
                // WarnOther and any value without its own case show W0344. This includes a number
                // that Enum.ToObject accepted without a named member.
                case IkkatsuExcelImportFormViewModel.ConfirmWarningEnum.WarnOther:
                default:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0344");
                    break;
            }

            // Whatever the warning, if the view model holds an error file path, that file's folder
            // is opened through the shell.
            if (!String.IsNullOrEmpty(_viewModel.ErrorFileNameFullPath))
            {
                Process.Start(Path.GetDirectoryName(_viewModel.ErrorFileNameFullPath));
            }
        }

        /// <summary>
        /// ファイル取り込み実行.
        /// </summary>
        private void ExecuteFileImport()
        {
            var fileName = uiTextFileName.Text.Trim();
            // The file is checked again because it may have been moved or deleted after
            // confirmation. The length test handles an empty path before File.Exists is reached.
            if (fileName.Length == 0 || !File.Exists(fileName))
            {
                // 取込対象のファイルが存在しません。
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0055");
                return;
            }

            // Only an explicit No cancels; otherwise the import is started through
            // EventImportFile.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0018") == DialogResult.No)
            {
                return;
            }

            _viewModel.EventImportFile();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and the container was created,
            // and base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IkkatsuExcelImportForm));
            this.uiLabelContents = new Label();
            this.uiButtonExecute = new Button();
            this.uiLabelNo3 = new Label();
            this.uiButtonConfirm = new Button();
            this.uiLabelNo2 = new Label();
            this.uiPanelDropDown = new Panel();
            this.uiTextFileName = new TextBox();
            this.uiLabelDropArea = new Label();
            this.uiButtonSelectFile = new Button();
            this.pictureBox1 = new PictureBox();
            this.uiLabelNo1 = new Label();
            this.uiButtonClose = new Button();
            this.uiLabelTitle = new Label();
            this.uiLabelTitleUnderLine = new Label();
            this.uiLabelDescription = new Label();
            this.uiLabelGuide01 = new Label();
            this.uiLabelInformation01Title = new Label();
            this.uiLabelInformation02Title = new Label();
            this.uiLabelInformation03Title = new Label();
            this.uiLabelInformation04Title = new Label();
            this.uiLabelInformation05Title = new Label();
            this.uiTextInformation01Value = new TextBox();
            this.uiTextInformation05Value = new TextBox();
            this.uiLabelGuide02 = new Label();
            this.uiLabelGuide03 = new Label();
            this.uiLabelGuide04 = new Label();
            this.uiButtonManual = new Button();
            this.uiLabelConstructionName = new Label();
            this.uiLabelConstructionCode = new Label();
            this.uiLabelMainContractCompanyName = new Label();
            this.uiTextMainContractCompanyName = new TextBox();
            this.uiTextConstructionCode = new TextBox();
            this.uiTextConstructionName = new TextBox();
            this.uiTextInformation02Value = new TextBox();
            this.uiTextInformation03Value = new TextBox();
            this.uiTextInformation04Value = new TextBox();
            this.uiButtonExportTemplate = new Button();
            this.uiPanelDropDown.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            //
            // uiLabelContents
            //
            this.uiLabelContents.AutoSize = true;
            this.uiLabelContents.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContents.Location = new Point(633, 140);
            this.uiLabelContents.Name = "uiLabelContents";
            this.uiLabelContents.Size = new Size(110, 21);
            this.uiLabelContents.TabIndex = 53;
            this.uiLabelContents.Text = "ファイル内容";
            //
            // uiButtonExecute
            //
            this.uiButtonExecute.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonExecute.FlatAppearance.BorderSize = 0;
            this.uiButtonExecute.FlatStyle = FlatStyle.Flat;
            this.uiButtonExecute.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExecute.ForeColor = Color.White;
            this.uiButtonExecute.Location = new Point(101, 503);
            this.uiButtonExecute.Name = "uiButtonExecute";
            this.uiButtonExecute.Size = new Size(121, 37);
            this.uiButtonExecute.TabIndex = 4;
            this.uiButtonExecute.Text = "取込実行";
            this.uiButtonExecute.UseVisualStyleBackColor = false;
            this.uiButtonExecute.Click += new EventHandler(this.UiButtonExecute_Click);
            //
            // uiLabelNo3
            //
            this.uiLabelNo3.AutoSize = true;
            this.uiLabelNo3.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelNo3.Location = new Point(50, 511);
            this.uiLabelNo3.Name = "uiLabelNo3";
            this.uiLabelNo3.Size = new Size(31, 21);
            this.uiLabelNo3.TabIndex = 52;
            this.uiLabelNo3.Text = "③";
            //
            // uiButtonConfirm
            //
            this.uiButtonConfirm.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonConfirm.FlatAppearance.BorderSize = 0;
            this.uiButtonConfirm.FlatStyle = FlatStyle.Flat;
            this.uiButtonConfirm.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConfirm.ForeColor = Color.White;
            this.uiButtonConfirm.Location = new Point(101, 444);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Size = new Size(121, 37);
            this.uiButtonConfirm.TabIndex = 3;
            this.uiButtonConfirm.Text = "内容確認";
            this.uiButtonConfirm.UseVisualStyleBackColor = false;
            this.uiButtonConfirm.Click += new EventHandler(this.UiButtonConfirm_Click);
            //
            // uiLabelNo2
            //
            this.uiLabelNo2.AutoSize = true;
            this.uiLabelNo2.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelNo2.Location = new Point(50, 452);
            this.uiLabelNo2.Name = "uiLabelNo2";
            this.uiLabelNo2.Size = new Size(31, 21);
            this.uiLabelNo2.TabIndex = 46;
            this.uiLabelNo2.Text = "②";
            //
            // uiPanelDropDown
            //
            this.uiPanelDropDown.AllowDrop = true;
            this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
            this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
            this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
            this.uiPanelDropDown.Controls.Add(this.pictureBox1);
            this.uiPanelDropDown.Location = new Point(87, 271);
            this.uiPanelDropDown.Name = "uiPanelDropDown";
            this.uiPanelDropDown.Size = new Size(476, 141);
            this.uiPanelDropDown.TabIndex = 21;
            this.uiPanelDropDown.DragDrop += new DragEventHandler(this.UiPanelDropDown_DragDrop);
            this.uiPanelDropDown.DragEnter += new DragEventHandler(this.UiPanelDropDown_DragEnter);
            //
            // uiTextFileName
            //
            this.uiTextFileName.BackColor = Color.White;
            this.uiTextFileName.BorderStyle = BorderStyle.FixedSingle;
            this.uiTextFileName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.Location = new Point(160, 27);
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.Size = new Size(276, 28);
            this.uiTextFileName.TabIndex = 1;
            this.uiTextFileName.TextChanged += new EventHandler(this.UiTextFileName_TextChanged);
            //
            // uiLabelDropArea
            //
            this.uiLabelDropArea.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDropArea.Location = new Point(48, 75);
            this.uiLabelDropArea.Name = "uiLabelDropArea";
            this.uiLabelDropArea.Size = new Size(358, 51);
            this.uiLabelDropArea.TabIndex = 24;
            this.uiLabelDropArea.Text = "または、ここへ一括入力用Excel(Excel)を\r\nドラッグアンドドロップ";
            //
            // uiButtonSelectFile
            //
            this.uiButtonSelectFile.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonSelectFile.FlatAppearance.BorderSize = 0;
            this.uiButtonSelectFile.FlatStyle = FlatStyle.Flat;
            this.uiButtonSelectFile.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.ForeColor = Color.White;
            this.uiButtonSelectFile.Location = new Point(14, 22);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new Size(121, 37);
            this.uiButtonSelectFile.TabIndex = 0;
            this.uiButtonSelectFile.Text = "ファイル選択";
            this.uiButtonSelectFile.UseVisualStyleBackColor = false;
            this.uiButtonSelectFile.Click += new EventHandler(this.UiButtonSelectFile_Click);
            //
            // pictureBox1
            //
            this.pictureBox1.Image = Properties.Resources.square_kadomaru_01;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(468, 131);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            //
            // uiLabelNo1
            //
            this.uiLabelNo1.AutoSize = true;
            this.uiLabelNo1.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelNo1.Location = new Point(50, 301);
            this.uiLabelNo1.Name = "uiLabelNo1";
            this.uiLabelNo1.Size = new Size(31, 21);
            this.uiLabelNo1.TabIndex = 44;
            this.uiLabelNo1.Text = "①";
            //
            // uiButtonClose
            //
            this.uiButtonClose.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = FlatStyle.Flat;
            this.uiButtonClose.Font = new Font("MS UI Gothic", 15.75F);
            this.uiButtonClose.ForeColor = Color.White;
            this.uiButtonClose.Location = new Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new Size(130, 40);
            this.uiButtonClose.TabIndex = 2;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new EventHandler(this.UiButtonClose_Click);
            //
            // uiLabelTitle
            //
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new Font("MS UI Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = Color.FromArgb(0, 0, 153);
            this.uiLabelTitle.Location = new Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new Size(406, 33);
            this.uiLabelTitle.TabIndex = 187;
            this.uiLabelTitle.Text = "一括入力用Excel作成・取込";
            //
            // uiLabelTitleUnderLine
            //
            this.uiLabelTitleUnderLine.BackColor = Color.FromArgb(0, 0, 153);
            this.uiLabelTitleUnderLine.Enabled = false;
            this.uiLabelTitleUnderLine.FlatStyle = FlatStyle.Flat;
            this.uiLabelTitleUnderLine.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitleUnderLine.ForeColor = Color.FromArgb(0, 0, 153);
            this.uiLabelTitleUnderLine.Location = new Point(15, 55);
            this.uiLabelTitleUnderLine.Name = "uiLabelTitleUnderLine";
            this.uiLabelTitleUnderLine.Size = new Size(1235, 1);
            this.uiLabelTitleUnderLine.TabIndex = 210;
            this.uiLabelTitleUnderLine.UseMnemonic = false;
            //
            // uiLabelDescription
            //
            this.uiLabelDescription.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new Point(50, 66);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new Size(513, 60);
            this.uiLabelDescription.TabIndex = 211;
            this.uiLabelDescription.Text = "一括入力用Excelファイルで入力した就労実績を取り込み\r\n登録することができます。";
            //
            // uiLabelGuide01
            //
            this.uiLabelGuide01.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide01.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new Point(261, 268);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new Size(262, 62);
            this.uiLabelGuide01.TabIndex = 392;
            this.uiLabelGuide01.Text = "ファイル選択ボタンをクリックするか\r\n入力様式(Excel)をドラッグアンド\r\nドロップしてください。";
            this.uiLabelGuide01.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            //
            // uiLabelInformation01Title
            //
            this.uiLabelInformation01Title.AutoSize = true;
            this.uiLabelInformation01Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation01Title.Location = new Point(633, 195);
            this.uiLabelInformation01Title.Name = "uiLabelInformation01Title";
            this.uiLabelInformation01Title.Size = new Size(94, 21);
            this.uiLabelInformation01Title.TabIndex = 54;
            this.uiLabelInformation01Title.Text = "一次会社";
            //
            // uiLabelInformation02Title
            //
            this.uiLabelInformation02Title.AutoSize = true;
            this.uiLabelInformation02Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation02Title.Location = new Point(633, 237);
            this.uiLabelInformation02Title.Name = "uiLabelInformation02Title";
            this.uiLabelInformation02Title.Size = new Size(94, 21);
            this.uiLabelInformation02Title.TabIndex = 58;
            this.uiLabelInformation02Title.Text = "対象年月";
            //
            // uiLabelInformation03Title
            //
            this.uiLabelInformation03Title.AutoSize = true;
            this.uiLabelInformation03Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation03Title.Location = new Point(633, 279);
            this.uiLabelInformation03Title.Name = "uiLabelInformation03Title";
            this.uiLabelInformation03Title.Size = new Size(90, 21);
            this.uiLabelInformation03Title.TabIndex = 62;
            this.uiLabelInformation03Title.Text = "延べ日数";
            //
            // uiLabelInformation04Title
            //
            this.uiLabelInformation04Title.AutoSize = true;
            this.uiLabelInformation04Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation04Title.Location = new Point(633, 321);
            this.uiLabelInformation04Title.Name = "uiLabelInformation04Title";
            this.uiLabelInformation04Title.Size = new Size(90, 21);
            this.uiLabelInformation04Title.TabIndex = 56;
            this.uiLabelInformation04Title.Text = "延べ人数";
            //
            // uiLabelInformation05Title
            //
            this.uiLabelInformation05Title.AutoSize = true;
            this.uiLabelInformation05Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation05Title.Location = new Point(633, 363);
            this.uiLabelInformation05Title.Name = "uiLabelInformation05Title";
            this.uiLabelInformation05Title.Size = new Size(94, 21);
            this.uiLabelInformation05Title.TabIndex = 55;
            this.uiLabelInformation05Title.Text = "取込状況";
            //
            // uiTextInformation01Value
            //
            this.uiTextInformation01Value.BackColor = Color.White;
            this.uiTextInformation01Value.BorderStyle = BorderStyle.None;
            this.uiTextInformation01Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation01Value.Location = new Point(838, 195);
            this.uiTextInformation01Value.Name = "uiTextInformation01Value";
            this.uiTextInformation01Value.ReadOnly = true;
            this.uiTextInformation01Value.Size = new Size(390, 21);
            this.uiTextInformation01Value.TabIndex = 41;
            this.uiTextInformation01Value.TabStop = false;
            //
            // uiTextInformation05Value
            //
            this.uiTextInformation05Value.BackColor = Color.White;
            this.uiTextInformation05Value.BorderStyle = BorderStyle.None;
            this.uiTextInformation05Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation05Value.Location = new Point(838, 363);
            this.uiTextInformation05Value.Name = "uiTextInformation05Value";
            this.uiTextInformation05Value.ReadOnly = true;
            this.uiTextInformation05Value.Size = new Size(390, 21);
            this.uiTextInformation05Value.TabIndex = 45;
            this.uiTextInformation05Value.TabStop = false;
            //
            // uiLabelGuide02
            //
            this.uiLabelGuide02.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide02.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new Point(261, 452);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new Size(262, 24);
            this.uiLabelGuide02.TabIndex = 406;
            this.uiLabelGuide02.Text = "ファイルの内容を右欄に表示します。";
            this.uiLabelGuide02.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            //
            // uiLabelGuide03
            //
            this.uiLabelGuide03.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide03.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new Point(261, 511);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new Size(262, 24);
            this.uiLabelGuide03.TabIndex = 407;
            this.uiLabelGuide03.Text = "ファイル取り込みを実行します。";
            this.uiLabelGuide03.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            //
            // uiLabelGuide04
            //
            this.uiLabelGuide04.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide04.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new Point(856, 113);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new Size(296, 24);
            this.uiLabelGuide04.TabIndex = 408;
            this.uiLabelGuide04.Text = "ファイルの内容はこの欄に表示されます。";
            this.uiLabelGuide04.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            //
            // uiButtonManual
            //
            this.uiButtonManual.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = FlatStyle.Flat;
            this.uiButtonManual.Font = new Font("MS UI Gothic", 12F);
            this.uiButtonManual.ForeColor = Color.White;
            this.uiButtonManual.Location = new Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new Size(130, 40);
            this.uiButtonManual.TabIndex = 1;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new EventHandler(this.UiButtonManual_Click);
            //
            // uiLabelConstructionName
            //
            this.uiLabelConstructionName.AutoSize = true;
            this.uiLabelConstructionName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionName.Location = new Point(50, 224);
            this.uiLabelConstructionName.Name = "uiLabelConstructionName";
            this.uiLabelConstructionName.Size = new Size(73, 21);
            this.uiLabelConstructionName.TabIndex = 418;
            this.uiLabelConstructionName.Text = "工事名";
            //
            // uiLabelConstructionCode
            //
            this.uiLabelConstructionCode.AutoSize = true;
            this.uiLabelConstructionCode.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCode.Location = new Point(50, 182);
            this.uiLabelConstructionCode.Name = "uiLabelConstructionCode";
            this.uiLabelConstructionCode.Size = new Size(99, 21);
            this.uiLabelConstructionCode.TabIndex = 417;
            this.uiLabelConstructionCode.Text = "工事コード";
            //
            // uiLabelMainContractCompanyName
            //
            this.uiLabelMainContractCompanyName.AutoSize = true;
            this.uiLabelMainContractCompanyName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelMainContractCompanyName.Location = new Point(50, 140);
            this.uiLabelMainContractCompanyName.Name = "uiLabelMainContractCompanyName";
            this.uiLabelMainContractCompanyName.Size = new Size(94, 21);
            this.uiLabelMainContractCompanyName.TabIndex = 416;
            this.uiLabelMainContractCompanyName.Text = "元請会社";
            //
            // uiTextMainContractCompanyName
            //
            this.uiTextMainContractCompanyName.BackColor = Color.White;
            this.uiTextMainContractCompanyName.BorderStyle = BorderStyle.None;
            this.uiTextMainContractCompanyName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextMainContractCompanyName.Location = new Point(173, 140);
            this.uiTextMainContractCompanyName.Name = "uiTextMainContractCompanyName";
            this.uiTextMainContractCompanyName.ReadOnly = true;
            this.uiTextMainContractCompanyName.Size = new Size(390, 21);
            this.uiTextMainContractCompanyName.TabIndex = 421;
            this.uiTextMainContractCompanyName.TabStop = false;
            //
            // uiTextConstructionCode
            //
            this.uiTextConstructionCode.BackColor = Color.White;
            this.uiTextConstructionCode.BorderStyle = BorderStyle.None;
            this.uiTextConstructionCode.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCode.Location = new Point(173, 182);
            this.uiTextConstructionCode.Name = "uiTextConstructionCode";
            this.uiTextConstructionCode.ReadOnly = true;
            this.uiTextConstructionCode.Size = new Size(390, 21);
            this.uiTextConstructionCode.TabIndex = 422;
            this.uiTextConstructionCode.TabStop = false;
            //
            // uiTextConstructionName
            //
            this.uiTextConstructionName.BackColor = Color.White;
            this.uiTextConstructionName.BorderStyle = BorderStyle.None;
            this.uiTextConstructionName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.Location = new Point(173, 223);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.Size = new Size(390, 21);
            this.uiTextConstructionName.TabIndex = 423;
            this.uiTextConstructionName.TabStop = false;
            //
            // uiTextInformation02Value
            //
            this.uiTextInformation02Value.BackColor = Color.White;
            this.uiTextInformation02Value.BorderStyle = BorderStyle.None;
            this.uiTextInformation02Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation02Value.Location = new Point(838, 237);
            this.uiTextInformation02Value.Name = "uiTextInformation02Value";
            this.uiTextInformation02Value.ReadOnly = true;
            this.uiTextInformation02Value.Size = new Size(390, 21);
            this.uiTextInformation02Value.TabIndex = 424;
            this.uiTextInformation02Value.TabStop = false;
            //
            // uiTextInformation03Value
            //
            this.uiTextInformation03Value.BackColor = Color.White;
            this.uiTextInformation03Value.BorderStyle = BorderStyle.None;
            this.uiTextInformation03Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation03Value.Location = new Point(838, 279);
            this.uiTextInformation03Value.Name = "uiTextInformation03Value";
            this.uiTextInformation03Value.ReadOnly = true;
            this.uiTextInformation03Value.Size = new Size(390, 21);
            this.uiTextInformation03Value.TabIndex = 425;
            this.uiTextInformation03Value.TabStop = false;
            //
            // uiTextInformation04Value
            //
            this.uiTextInformation04Value.BackColor = Color.White;
            this.uiTextInformation04Value.BorderStyle = BorderStyle.None;
            this.uiTextInformation04Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation04Value.Location = new Point(838, 321);
            this.uiTextInformation04Value.Name = "uiTextInformation04Value";
            this.uiTextInformation04Value.ReadOnly = true;
            this.uiTextInformation04Value.Size = new Size(390, 21);
            this.uiTextInformation04Value.TabIndex = 426;
            this.uiTextInformation04Value.TabStop = false;
            //
            // uiButtonExportTemplate
            //
            this.uiButtonExportTemplate.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonExportTemplate.FlatStyle = FlatStyle.Flat;
            this.uiButtonExportTemplate.Font = new Font("MS UI Gothic", 15.75F);
            this.uiButtonExportTemplate.ForeColor = Color.White;
            this.uiButtonExportTemplate.Location = new Point(771, 8);
            this.uiButtonExportTemplate.Name = "uiButtonExportTemplate";
            this.uiButtonExportTemplate.Size = new Size(200, 40);
            this.uiButtonExportTemplate.TabIndex = 0;
            this.uiButtonExportTemplate.Text = "入力テンプレート出力";
            this.uiButtonExportTemplate.UseVisualStyleBackColor = false;
            this.uiButtonExportTemplate.Click += new EventHandler(this.UiButtonExportTemplate_Click);
            //
            // IkkatsuExcelImportForm
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1264, 661);
            this.Controls.Add(this.uiButtonExportTemplate);
            this.Controls.Add(this.uiTextInformation04Value);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.uiTextConstructionCode);
            this.Controls.Add(this.uiTextMainContractCompanyName);
            this.Controls.Add(this.uiLabelConstructionName);
            this.Controls.Add(this.uiLabelConstructionCode);
            this.Controls.Add(this.uiLabelMainContractCompanyName);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiTextInformation05Value);
            this.Controls.Add(this.uiTextInformation01Value);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.uiLabelTitleUnderLine);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelInformation03Title);
            this.Controls.Add(this.uiLabelInformation02Title);
            this.Controls.Add(this.uiLabelInformation04Title);
            this.Controls.Add(this.uiLabelInformation05Title);
            this.Controls.Add(this.uiLabelInformation01Title);
            this.Controls.Add(this.uiLabelContents);
            this.Controls.Add(this.uiButtonExecute);
            this.Controls.Add(this.uiLabelNo3);
            this.Controls.Add(this.uiButtonConfirm);
            this.Controls.Add(this.uiLabelNo2);
            this.Controls.Add(this.uiPanelDropDown);
            this.Controls.Add(this.uiLabelNo1);
            this.Controls.Add(this.uiTextInformation02Value);
            this.Controls.Add(this.uiTextInformation03Value);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "IkkatsuExcelImportForm";
            this.Text = "一括入力用Excel作成・取込";
            this.FormClosing += new FormClosingEventHandler(this.IkkatsuExcelImportForm_FormClosing);
            this.Load += new EventHandler(this.IkkatsuExcelImportForm_Load);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
