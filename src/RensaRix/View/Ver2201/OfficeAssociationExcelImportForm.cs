/*
 * A window for importing work records from an Excel input form, plus exporting a blank template of
 * that form. The user picks or drops a file, confirms it, then imports it. Confirm and import both
 * go through the ViewModel, which reports back through numbered notices handled in
 * CallBackDelegatedEvent. Those notices drive the wait dialogs, the summary fields and the button
 * states. The _confirmed flag links the two steps: ConfirmFile clears it, a ConfirmOk notice sets
 * it, and CanImport reads it to enable the Execute button. The Back button and the window's own
 * close both go through CloseForm, so the form leaves the same way either way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2201;
using NLog;
using BrisaTra;

namespace RensaRix.View.Ver2201
{
    /// <summary>
    /// <para>名称/Name: 事務組合専用就労実績入力様式作成取込画面</para>
    /// <para>説明/Description:</para>
    /// </summary>
    public partial class OfficeAssociationExcelImportForm : View.Ver2207.SizableBaseForm
    {
        /// <summary>
        /// Loggerを取得する/Get logger
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created once in the constructor and used for every confirm, import and export request;
        /// its notices come back through CallBackDelegatedEvent.
        /// </summary>
        private readonly OfficeAssociationExcelImportFormViewModel _viewModel;
        /// <summary>
        /// Whether the guide labels are shown. It starts false, matching the designer, where all
        /// five guide labels are hidden, and ToggleGuideLabel flips it.
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// Stays false until CloseForm runs, so the first close request is cancelled and sent
        /// through CloseForm. A later close with the flag set passes through FormClosing without
        /// being cancelled.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// Set to true only by the ConfirmOk notice and cleared by each ConfirmFile call; CanImport
        /// returns it as is.
        /// </summary>
        private bool _confirmed;

        #region Constractor & Destractor

        /// <summary>
        /// constructor
        /// </summary>
        public OfficeAssociationExcelImportForm()
        {
            // Must run first, because the theme list below and every handler use the designer's
            // controls, which are null until this call creates them.
            InitializeComponent();

            CancelFirstFlag();

            // The ViewModel must exist before CurrentCondition is read for the theme, and before
            // InitializeDelegatedAction subscribes to its event.
            _viewModel = new OfficeAssociationExcelImportFormViewModel();

            var currentCondition = _viewModel.CurrentCondition;
            // Only the title, the separator and the buttons receive the theme colour; the labels
            // and the read-only fields keep their designer colours.
            var themeControls = new List<Control>
            {
                uiLabelTitle,
                uiTitleSeparater,
                uiButtonManual,
                uiButtonClose,
                uiButtonSelectFile,
                uiButtonConfirm,
                uiButtonExecute,
                uiButtonExportTemplate
            };
            CommonViewHelper.SetThemeColorToControlList(currentCondition, themeControls);

            // Subscribing last means no ViewModel notice can reach the handler before the controls
            // are built and themed.
            InitializeDelegatedAction();
        }
        #endregion

        #region event handling
        /// <summary>
        /// 「DataImportForm画面」画面ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OfficeAssociationExcelImportForm_Load(object sender, EventArgs e)
        {
            // Entry logging follows the same pattern as the other handlers: the class and handler
            // name behind an arrow.
            NLogger.Info("-> OfficeAssociationExcelImportForm.OfficeAssociationExcelImportForm_Load ");

            LoadForm();
        }

        /// <summary>
        /// マニュアルボタンをクリックした場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> OfficeAssociationExcelImportForm.UiButtonManual_Click ");
            // The Manual button only shows or hides the on-screen guide labels; it opens nothing.
            ToggleGuideLabel();
        }
        /// <summary>
        /// 「DataImportForm画面」ウィンドウが閉じる前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> OfficeAssociationExcelImportForm.DataImportForm_FormClosing ");

            // Once CloseForm has set the flag, the close is allowed to finish normally.
            if (_canCloseForm)
            {
                return;
            }

            // Any close that has not gone through CloseForm, such as the window's close box, is
            // cancelled here and sent through CloseForm, so both ways of closing take the same
            // path.
            e.Cancel = true;
            CloseForm();
        }

        /// <summary>
        /// 戻る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> OfficeAssociationExcelImportForm.UiButtonClose_Click ");

            // Close raises FormClosing, so the Back button also ends up in CloseForm.
            Close();
        }

        /// <summary>
        /// パネルドロップエリアでドラッグして入る場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> OfficeAssociationExcelImportForm.UiPanelDropDown_DragEnter ");

            // The Copy effect is set only when file paths are being dragged. For other data the
            // effect stays at its default, so the panel refuses the drop and DragDrop is not
            // raised.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// パネルドロップエリアへファイルをドロップした場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> OfficeAssociationExcelImportForm.UiPanelDropDown_DragDrop ");

            // If several files are dropped, only the first path is used. The extension is not
            // checked here; the file is only checked when it is confirmed.
            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Setting the text raises TextChanged, which clears the shown file details and resets
            // the buttons.
            uiTextFileName.Text = files[0];
        }

        /// <summary>
        /// ファイル名称TextBoxのValidateを行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // Any change to the path hides the summary of the previous file, so no numbers from an
            // older file stay on screen.
            InitializeFileInformation();

            // Confirm is enabled for any non-empty text; whether the file exists is checked only
            // inside ConfirmFile.
            uiButtonConfirm.Enabled = CanConfirm();
            // Execute stays disabled after every edit until a new ConfirmOk notice enables it
            // again, so a changed path always has to be confirmed first.
            uiButtonExecute.Enabled = false;
        }
        /// <summary>
        /// テンプレート出力を実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonExportTemplate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> OfficeAssociationExcelImportForm.UiButtonExportTemplate_Click ");

            ExportTemplate();
        }

        /// <summary>
        /// 内容確認を実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> OfficeAssociationExcelImportForm.UiButtonConfirm_Click ");

            // false means check only: the ViewModel is expected to answer with ConfirmOk or
            // ConfirmFail rather than go on to import.
            ConfirmFile(false);
        }
        /// <summary>
        /// ファイル選択ダイアログ表示イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> OfficeAssociationExcelImportForm.UiButtonSelectFile_Click ");

            SelectFile();
        }
        /// <summary>
        /// 取込実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonExecute_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> OfficeAssociationExcelImportForm.UiButtonExecute_Click ");

            // Execute runs the check again with import turned on, so even a file that was already
            // confirmed is read again before anything is registered.
            ConfirmFile(true);
        }
        #endregion

        #region delegated method

        /// <summary>
        /// 画面間の通信のデリゲートメソッドを初期化
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // This is the only link from the ViewModel back to the form; every notice listed
                // in CallBackDelegatedEvent arrives through this subscription.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                // The exception is written to the console and then rethrown, so a failed
                // subscription still stops the constructor.
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// 処理ウインドウの表示、変更
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // DelegateNumber is compared with the integer values of the ViewModel's
            // NoticeFromViewModel members. Any number not handled below falls to the default case,
            // which ends the whole process.
            switch (e.DelegateNumber)
            {
                // ファイルの確認を行う前にWaitダイアログを表示する
                case (int)OfficeAssociationExcelImportFormViewModel.NoticeFromViewModel.ConfirmWait:
                    // The wait dialog open is queued on the UI thread through BeginInvoke, so the
                    // caller that raised the notice is not held up by the dialog and the later
                    // queued close runs after it.
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        OpenWaitDialog("データを確認しています...");
                    }));
                    break;
                // ファイルの確認が成功したら、その旨のメッセージを表示 + ボタン類の表示調整
                case (int)OfficeAssociationExcelImportFormViewModel.NoticeFromViewModel.ConfirmOk:
                    // Invoke runs its delegate on the UI thread and waits for it to finish, while
                    // BeginInvoke only queues its delegate. So the wait dialog is closed by a
                    // queued call, while the screen update and the message box run under Invoke.
                    this.BeginInvoke(new MethodInvoker(() => CommonTools.CloseWaitDialog()));
                    this.Invoke(new MethodInvoker(delegate
                    {
                        // The flag is set before CanImport is read a few lines down, so Execute is
                        // enabled by this same update.
                        _confirmed = true;
                        SetValueFileInformation();
                        uiButtonConfirm.Enabled = false;
                        uiButtonExecute.Enabled = CanImport();
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0013");
                    }));
                    break;
                // ファイルの確認が成功したら、続けて取込を実行する
                case (int)OfficeAssociationExcelImportFormViewModel.NoticeFromViewModel.ConfirmOkAndImport:
                    // The wait dialog close is queued on the UI thread before the import step.
                    // ImportOnProcess then opens a new one for the registration step, so the two
                    // dialogs never overlap.
                    this.BeginInvoke(new MethodInvoker(() => CommonTools.CloseWaitDialog()));
                    this.Invoke(new MethodInvoker(delegate
                    {
                        // The summary is filled in from the ViewModel's values, but _confirmed is
                        // not set in this case, and both buttons are disabled while the import
                        // runs.
                        SetValueFileInformation();
                        uiButtonConfirm.Enabled = false;
                        uiButtonExecute.Enabled = false;
                        var fileName = uiTextFileName.Text.Trim();
                        // The ViewModel is given the trimmed path from the text box as the file to
                        // import, and EventImportFile is then called with it.
                        _viewModel.FileNameFullPath = fileName;
                        _viewModel.EventImportFile();
                    }));
                    break;
                // ファイルの確認が失敗（ファイルの中身がおかしい場合Etc）したら、その旨のメッセージを表示 + ボタン類の表示調整
                case (int)OfficeAssociationExcelImportFormViewModel.NoticeFromViewModel.ConfirmFail:
                    this.BeginInvoke(new MethodInvoker(() => CommonTools.CloseWaitDialog()));
                    this.Invoke(new MethodInvoker(delegate
                    {
                        // DelegateString carries the warning as an integer in text. If it cannot
                        // be parsed, the wait dialog is still closed, but no message is shown and
                        // the summary fields are left as they are.
                        if (int.TryParse(e.DelegateString, out var rv))
                        {
                            // Enum.ToObject does not check that the number is defined. An
                            // undefined value reaches the default branch of ShowConfirmWarning,
                            // which shows W0344.
                            var warnTypeFromString = (OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum)Enum.ToObject(typeof(OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum), rv);
                            // The summary is cleared before the warning is shown, so a rejected
                            // file leaves no summary on screen.
                            InitializeFileInformation();
                            ShowConfirmWarning(warnTypeFromString);
                        }
                    }));
                    break;
                // ファイルの取込を行う前にWaitダイアログを表示する
                case (int)OfficeAssociationExcelImportFormViewModel.NoticeFromViewModel.ImportOnProcess:
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        OpenWaitDialog("データを登録しています...");
                    }));
                    break;
                case (int)OfficeAssociationExcelImportFormViewModel.NoticeFromViewModel.ImportOk:
                    this.BeginInvoke(new MethodInvoker(() => CommonTools.CloseWaitDialog()));
                    this.Invoke(new MethodInvoker(delegate
                    {
                        // After a successful import Execute is disabled, so the same file cannot
                        // be registered twice without confirming it again.
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0002");
                        uiButtonExecute.Enabled = false;
                    }));
                    break;
                case (int)OfficeAssociationExcelImportFormViewModel.NoticeFromViewModel.ImportNg:
                    this.BeginInvoke(new MethodInvoker(() => CommonTools.CloseWaitDialog()));
                    this.Invoke(new MethodInvoker(delegate
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0201");
                        // After a failed import Execute is enabled again, so the user can retry
                        // without confirming the file again.
                        uiButtonExecute.Enabled = true;
                    }));
                    break;
                default:
                    this.Invoke(new MethodInvoker(delegate
                    {
                        // Invoke waits until the error box has been dismissed on the UI thread.
                        // Only then does Environment.Exit end the process with exit code 1.
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                    }));
                    Environment.Exit(1);
                    break;
            }
        }
        #endregion

        #region private method
        /// <summary>
        /// ファイル名が入力されていて、確認ができる状態かを確認
        /// </summary>
        /// <returns></returns>
        private bool CanConfirm()
        {
            // Only the length is tested, so text that is only spaces still enables Confirm.
            // ConfirmFile then trims it, finds no such file and shows W0055.
            return uiTextFileName.Text.Length > 0;
        }

        /// <summary>
        /// ファイルが確認済みで、取込ができる状態かを確認
        /// </summary>
        /// <returns></returns>
        private bool CanImport()
        {
            // Tied only to the last confirm result; TextChanged does not clear it, and disables
            // the Execute button instead.
            return _confirmed;
        }

        /// <summary>
        /// 画面の初期表示
        /// </summary>
        private void LoadForm()
        {
            // cc holds the reporting company and the selected construction project that are shown
            // in the header fields.
            var cc = _viewModel.CurrentCondition;

            this.Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("事務組合専用就労実績入力様式作成取込", true);

            // Builds the office association field from the company's code with a hyphen inserted,
            // its branch code, its name and its alias.
            uiTextKyosaiKeiyakuName.Text =
                ApplicationCommon.GetCompanyCodeAndName(
                    ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(cc.ReportingCompanyKyosaiKeiyakuCode),
                    cc.ReportingCompanyBranchCode,
                    cc.ReportingCompanyKyosaiKeiyakuName,
                    cc.ReportingCompanyCompanyNameAlias,
                    true);

            // The application construction code is used if it has text; otherwise the selected
            // construction code is used. For example, with an empty application code and a
            // selected code of W1, the field shows W1.
            uiTextConstructionCode.Text = string.IsNullOrEmpty(cc.SelectedApplicationConstructionCode) ? cc.SelectedConstructionCode : cc.SelectedApplicationConstructionCode;
            // Same fallback for the name: the alias is used if it has text, otherwise the
            // registered construction name.
            uiTextConstructionName.Text = string.IsNullOrEmpty(cc.SelectedConstructionNameAlias) ? cc.SelectedConstructionName : cc.SelectedConstructionNameAlias;

            // Clears the sample values the designer put in the summary fields, such as the year
            // and month and the counts, before the form is shown.
            InitializeFileInformation();

            uiButtonConfirm.Enabled = CanConfirm();
            // At load _confirmed is still false, so Execute starts disabled.
            uiButtonExecute.Enabled = CanImport();
        }

        /// <summary>
        /// ウィンドウを閉じる
        /// </summary>
        private void CloseForm()
        {
            // The flag must be set before the form stack is asked to close the top form, so that
            // the FormClosing raised by that close is let through instead of being cancelled
            // again.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// ファイル情報を空表示
        /// </summary>
        private void InitializeFileInformation()
        {
            // Hiding the captions together with clearing the values keeps the right-hand area
            // blank until a file has been checked.
            uiLabelYearMonth.Visible = false;
            uiLabelCompanyCount.Visible = false;
            uiLabelTotalStampsSum.Visible = false;
            uiLabelTotalWorkersSum.Visible = false;
            uiLabelImportStatus.Visible = false;

            uiTextYearMonth.Text = "";
            uiTextCompanyCount.Text = "";
            uiTextTotalStampsSum.Text = "";
            uiTextTotalWorkersSum.Text = "";
            uiTextImportStatus.Text = "";
        }

        /// <summary>
        /// ファイル情報の検査が成功した後に表示すべき情報を表示する
        /// </summary>
        private void SetValueFileInformation()
        {
            uiLabelYearMonth.Visible = true;
            uiLabelCompanyCount.Visible = true;
            uiLabelTotalStampsSum.Visible = true;
            uiLabelTotalWorkersSum.Visible = true;
            uiLabelImportStatus.Visible = true;

            // Year and month are joined with a slash as they come from the ViewModel, with no zero
            // padding added here.
            uiTextYearMonth.Text = $"{_viewModel.Year}/{_viewModel.Month}";
            // Counts distinct pairs of own code and branch code. For example, records with the
            // pairs (A,1), (A,1) and (B,1) give 2 件.
            uiTextCompanyCount.Text = $"{_viewModel.OfficeAssociationWorkingRecordList.Select(x => new { x.OwnKyosaiKeiyakuCode, x.OwnBranchCode }).Distinct().Count()} 件";
            // Adds up each record's days sum including adjustment days, as returned by
            // GetDaysSumAndAdjustmentDays. Records giving 20 and 40 show 60 日.
            uiTextTotalStampsSum.Text = $"{_viewModel.OfficeAssociationWorkingRecordList.Sum(x => x.GetDaysSumAndAdjustmentDays())} 日";
            // Counts one 人 per record, so the same worker listed under two records is counted
            // twice.
            uiTextTotalWorkersSum.Text = $"{_viewModel.OfficeAssociationWorkingRecordList.Count()} 人";
            // The status text depends only on whether the ViewModel reports existing work history
            // for the target year and month.
            uiTextImportStatus.Text = !_viewModel.HasWorkingHistory ? "対象年月で初めて取り込みます" : "既に対象年月で取り込み済です";
        }

        /// <summary>
        /// ガイドボタンを切り替える
        /// </summary>
        private void ToggleGuideLabel()
        {
            _guideFlag = !_guideFlag;
            // The button text always shows the next action: hide while the guides are visible,
            // show while they are hidden.
            uiButtonManual.Text = _guideFlag ? "マニュアル非表示" : "簡易マニュアル";

            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
        }

        /// <summary>
        /// 入力様式のテンプレートを選択したフォルダへ出力
        /// </summary>
        private void ExportTemplate()
        {
            // Nothing is exported unless the user answers Yes to message C0068.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0068") != DialogResult.Yes)
            {
                return;
            }

            // The ViewModel writes the template first; on success the file is at TemplateFilePath.
            // Any status other than Success shows W0143 and stops here.
            var exportResult = _viewModel.ExportTemplate();
            if (exportResult != OfficeAssociationExcelImportFormViewModel.ExportStatus.Success)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0143");
                return;
            }

            var path = _viewModel.TemplateFilePath;
            var fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(path);
            // Adds a 14-digit yyyyMMddHHmmss timestamp before the extension, so Form.xlsx becomes
            // Form_ followed by those 14 digits and .xlsx. Exports made in different seconds
            // therefore get different names.
            var name = fileNameWithoutExtension + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") +
                       System.IO.Path.GetExtension(path);

            // The folder is asked for only after the template has been written; an empty result
            // means the dialog was cancelled or the folder cannot be written to.
            var outputFolder = SelectOutputFolder();
            if (string.IsNullOrEmpty(outputFolder))
            {
                return;
            }

            try
            {
                var dstPath = System.IO.Path.Combine(outputFolder, name);
                // The written template is moved, not copied, into the chosen folder under its new
                // name. If moving fails, or opening the folder fails, E0025 is shown.
                System.IO.File.Move(path, dstPath);
                // Opens the output folder in the Windows shell so the user can see the exported
                // file.
                System.Diagnostics.Process.Start(outputFolder);
            }
            catch (Exception)
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0025");
            }
        }
        /// <summary>
        /// ファイル選択ダイアログを表示してユーザーが選択したファイル名で取込用ファイルのファイル名テキストボックスを更新する。
        /// </summary>
        private void SelectFile()
        {
            // 初期ディレクトリ
            var initialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            // The saved input folder is used only if it is non-empty and still exists; otherwise
            // the dialog starts on the desktop.
            var inputDirPath = _viewModel.CurrentCondition.InputDirPath;
            if (inputDirPath != "" && System.IO.Directory.Exists(inputDirPath))
            {
                initialDirectory = inputDirPath;
            }

            using (var ofd = new System.Windows.Forms.OpenFileDialog
            {
                FileName = "",
                InitialDirectory = initialDirectory,
                FilterIndex = 1,
                Title = "取込ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true,
                Filter = "Excel ブック(*.xlsx)|*.xlsx"
            })
            {
                // Only OK updates the path, which in turn raises TextChanged; Cancel leaves the
                // current path as it is.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    uiTextFileName.Text = ofd.FileName;
                }
            }
        }
        /// <summary>
        /// 処理中ダイアログを表示する
        /// </summary>
        /// <param name="message"></param>
        private void OpenWaitDialog(string message)
        {
            // The dialog is always opened on the UI thread: from another thread the call is sent
            // across with Invoke, and on the UI thread it runs directly.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    CommonTools.OpenWaitDialog(this, message);
                }));
            }
            else
            {
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// ファイルの確認を行う
        /// </summary>
        /// <param name="isImport">true 確認後、取込を実行する / false 確認だけする</param>
        private void ConfirmFile(bool isImport)
        {
            // The path is trimmed here, so spaces before or after the path in the text box do not
            // affect the existence check or the path passed to the ViewModel.
            var tex = uiTextFileName.Text.Trim();
            try
            {
                // A missing file shows W0055 and returns before _confirmed is cleared or the
                // ViewModel is called.
                if (!System.IO.File.Exists(tex))
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0055");
                    return;
                }
            }
            catch (Exception e)
            {
                // If the existence check itself throws, the exception is only written to the
                // console, and the file is still passed on to the ViewModel.
                Console.WriteLine(e);
            }

            // Cleared before each new check, so the result of an earlier file cannot enable
            // Execute while this one is being checked.
            _confirmed = false;

            // The ViewModel's answer comes back as notices to CallBackDelegatedEvent: ConfirmOk,
            // ConfirmOkAndImport when isImport is true, or ConfirmFail.
            _viewModel.EventConfirmFile(tex, isImport);
        }

        /// <summary>
        /// ファイルの確認状況により、異なるメッセージを表示する
        /// </summary>
        /// <param name="warn"></param>
        private void ShowConfirmWarning(OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum warn)
        {
            switch (warn)
            {
                // NoWarning shows no message, but the error-file check after the switch still
                // runs.
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.NoWarning:
                    break;
                // Excelファイルにバージョン情報が書き込まれていないか、またはバージョン情報が変。正しいファイルを取り込んでください
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnVersionNothing:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0020");
                    break;
                // 取込ファイルのバージョンアップが必要です。
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnFileVersionNeedUpgrade:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0028");
                    break;
                // アプリケーションのバージョンアップが必要です。
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnAppVersionNeedUpgrade:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this,"E0029");
                    break;
                // These three checks of version and file kind all share the single W0334 message.
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnFileVersionNotFound:
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnNoVersionSheet:
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnFileKindDifferent:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0334"); // 取込ファイルの形式が不正です。正しいファイルを取り込んでください。
                    break;
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnFileTypeDifferent:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0335"); // 選択された取込ファイルの種別が画面の種別と異なります。正しいファイルを指定してください。
                    break;
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnFileNoRecords:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0336"); // 記録がありません。記録を入力してから取込を行ってください。
                    break;
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnNoMatchKyosaiKeiyakuCode:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0337"); // 労災保険番号が事後指導済一覧の内容と一致しません。
                    break;
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnNoMatchConstructionCode:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0338"); // 工事コードが事後指導済一覧の内容と一致しません。
                    break;
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnIllegalYear:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0339");
                    break;
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnIllegalMonth:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0340");
                    break;
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnNoMatchCutoffDay:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0341");
                    break;
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnIllegalConstructionPeriod:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0342");
                    break;
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnFutureReportingPeriod:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0194"); // 対象年月が未来の日付および月のデータは登録できません。
                    break;
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnIllegalWorkingHistory:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0343");
                    break;
                case OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum.WarnOther:
                default:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0344"); // データの確認中に予期せぬエラーが発生しました。
                    break;
            }

            // チェック結果をファイルに出力したとき、ファイルを表示する
            if (!string.IsNullOrEmpty(_viewModel.ErrorFileNameFullPath))
            {
                // When the check has written an error file, the folder that contains it is opened
                // in the Windows shell; the file itself is not opened.
                System.Diagnostics.Process.Start(System.IO.Path.GetDirectoryName(_viewModel.ErrorFileNameFullPath));
            }
        }

        /// <summary>
        /// 選択先フォルダを格納するパスを取得します
        /// </summary>
        /// <returns></returns>
        private string SelectOutputFolder()
        {
            System.Windows.Forms.FolderBrowserDialog browserDialog =
                new System.Windows.Forms.FolderBrowserDialog
                {
                    Description = "出力先フォルダーを指定してください。",
                    RootFolder = Environment.SpecialFolder.Desktop,
                    ShowNewFolderButton = true
                };

            // The dialog is shown with this form as its owner.
            var res = browserDialog.ShowDialog(this);
            if (res != DialogResult.OK)
            {
                // An empty string tells ExportTemplate to stop without moving the exported
                // template.
                return string.Empty;
            }

            // Write permission is checked through the ViewModel. A folder that fails the check
            // shows W0144 and returns an empty string, the same as a cancel.
            if (!_viewModel.HasWritePermission(browserDialog.SelectedPath))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(
                    this, "W0144"); // 選択した出力先フォルダにファイルを書き込む権限がありませんでした。
                return string.Empty;
            }

            return browserDialog.SelectedPath;
        }
        #endregion
    }
}
