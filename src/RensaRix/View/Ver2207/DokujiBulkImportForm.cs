/*
 * Drives a step-by-step import of a work-history CSV file: pick a file by dialog or drop, check
 * its content, choose a folder for the result report, then run the import. Progress is held in
 * _operationStep, and ControlButtonEnable turns it into enabled controls with >= comparisons. The
 * actual checking and importing are started on the view model, which reports back through
 * DelegatedEvent with numeric codes. CallBackDelegatedEvent opens or closes a wait dialog for
 * those codes and wraps its UI work in Invoke. Closing is routed through CloseForm, which uses
 * _canCloseForm.
 */
using System;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// 就労履歴連携用CSVファイル読込クラス
    /// </summary>
    public partial class DokujiBulkImportForm : SizableBaseForm
    {
        #region プライベートメンバ

        /// <summary>
        /// Class-wide logger; each event handler writes an entry trace at Info level, and errors
        /// are logged with message and stack trace.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created in the constructor. It holds the file path and the current conditions, runs the
        /// check and import operations, and raises DelegatedEvent, which CallBackDelegatedEvent
        /// handles.
        /// </summary>
        private readonly DokujiBulkImportFormViewModel _viewModel;
        /// <summary>
        /// Whether the yellow guide labels are shown. It starts false, which matches the designer's
        /// Visible = false, and only ToggleGuideLabel flips it.
        /// </summary>
        private bool _guideFlag;
        /// <summary>
        /// Stays false until CloseForm sets it. While it is false, FormClosing cancels the close
        /// and reroutes it through CloseForm, so only the close that follows is let through.
        /// </summary>
        private bool _canCloseForm;
        /// <summary>
        /// Current workflow step. ControlButtonEnable and UiTextOutputFolder_TextChanged compare it
        /// with &gt;=, so the enum's declared order decides which steps count as reached.
        /// </summary>
        private DokujiBulkImportFormViewModel.OperationStepEnum _operationStep;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 就労履歴連携用CSVファイル読込コンストラクタ
        /// </summary>
        public DokujiBulkImportForm()
        {
            // Must run first so every control exists before the later calls touch them.
            InitializeComponent();
            _viewModel = new DokujiBulkImportFormViewModel();
            CancelFirstFlag();
            // Subscribes to the view model's callbacks in the constructor, so every result raised
            // by a later check or import reaches this form.
            InitializeDelegatedAction();
        }
        #endregion

        #region イベントメソッド
        /// <summary>
        /// 就労履歴連携用CSVファイル読込でFormLoadの場合に呼び出されるイベント
        /// </summary>
        private void DokujiBulkImportForm_Load(object sender, EventArgs e)
        {
            // Load runs after construction. LoadForm sets the title and the initial button states,
            // and hides the result labels.
            NLogger.Info("-> DokujiBulkImportForm.DokujiBulkImportForm_Load ");
            // 画面項目設定
            LoadForm();
        }

        /// <summary>
        /// 就労履歴連携用CSVファイル読込でマニュアルボタンクリックの場合に呼び出されるイベント
        /// </summary>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            // The manual button only toggles the guide labels and its own caption; it opens
            // nothing.
            NLogger.Info("-> DokujiBulkImportForm.UiButtonManual_Click ");
            // ガイド表示切り替え処理
            ToggleGuideLabel();
        }

        /// <summary>
        /// 就労履歴連携用CSVファイル読込でFormClosingの場合に呼び出されるイベント
        /// </summary>
        private void DataImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> DokujiBulkImportForm.DataImportForm_FormClosing ");
            // Closing takes two passes. On the first, the flag is false, so the close is cancelled
            // and CloseForm is called. CloseForm sets the flag and asks FormHandling to close the
            // top form, and the FormClosing raised after that returns here and is allowed.
            if (_canCloseForm)
            {
                // 画面を閉じる場合なにもしない
                return;
            }

            // 何か処理を行っている場合、画面を閉じない
            e.Cancel = true;

            // 画面を閉じる処理
            CloseForm();
        }

        /// <summary>
        /// 戻るボタンクリック時のイベント
        /// </summary>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the Back button also goes through the two-pass path in
            // DataImportForm_FormClosing.
            NLogger.Info("-> DokujiBulkImportForm.UiButtonClose_Click ");
            // フォームを閉じる
            Close();
        }

        /// <summary>
        /// バックアップへ戻るボタンクリック時のイベント
        /// </summary>
        private void UiButtonToBackup_Click(object sender, EventArgs e)
        {
            // Hands this form and a new backup form to FormHandling, which switches the screens.
            NLogger.Info("-> DokujiBulkImportForm.UiButtonToBackup_Click ");
            // バックアップ画面へ切り替える
            FormHandling.GetInstance().ShowFormSwitch(this, new Ver2010.BackUpForm(), true);
        }

        /// <summary>
        /// 就労履歴連携用CSVファイル読込でファイル選択ボタンクリック時のイベント
        /// </summary>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            // Only fills the file-name box when the dialog returns OK; the step change happens in
            // UiTextFileName_TextChanged.
            NLogger.Info("-> DokujiBulkImportForm.UiButtonSelectFile_Click ");
            // ファイル読込処理
            SelectFile();
        }

        /// <summary>
        /// ファイルをドラッグ中にマウスカーソルがエリア内に移動した際に呼ばれるイベント
        /// </summary>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> DokujiBulkImportForm.UiPanelDropDown_DragEnter ");
            // Only file-drop data gets the Copy effect. For any other data the effect is left as
            // is, so the panel does not offer that drop.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //ドラッグされたデータ形式を調べ、ファイルのときはコピーとする。
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// ファイルをドラッグアンドドロップした際に呼ばれるイベント
        /// </summary>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped path is used. For example, dropping a.csv and b.csv together
            // puts only a.csv in the box. Setting Text fires UiTextFileName_TextChanged, which
            // moves the step forward.
            NLogger.Info("-> DokujiBulkImportForm.UiPanelDropDown_DragDrop ");
            //ドロップされたデータを配列に格納する
            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
            // 先頭を取込ファイルに配置
            uiTextFileName.Text = files[0];
        }

        /// <summary>
        /// ファイルパス変更時イベント
        /// </summary>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the path resets the step: empty text gives Default, and any other text
            // gives CompleteSelectFile. A completed check or import is dropped the same way, so
            // folder selection and Execute are disabled until the file is checked again.
            if (uiTextFileName.Text.Length == 0)
            {
                _operationStep = DokujiBulkImportFormViewModel.OperationStepEnum.Default;
            }
            else
            {
                _operationStep = DokujiBulkImportFormViewModel.OperationStepEnum.CompleteSelectFile;
            }
            // ボタン制御
            ControlButtonEnable();
        }

        /// <summary>
        /// 内容確認ボタンクリック処理
        /// </summary>
        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            // The check needs the user's consent and the file checks in ExecuteConfirmFile before
            // the view model is called.
            NLogger.Info("-> DokujiBulkImportForm.UiButtonConfirm_Click ");

            // ファイルチェック処理を行う
            ExecuteConfirmFile();
        }

        /// <summary>
        /// 取込結果レポート保存先フォルダボタンクリック時のイベント
        /// </summary>
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DokujiBulkImportForm.UiButtonSelectFolder_Click ");

            // Any exception from the folder dialog ends the process. Exit code 1 is used after the
            // E0001 message and CloseForm.
            try
            {
                SelectFolder();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                NLogger.Error(exception.Message);
                NLogger.Error(exception.StackTrace);

                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// 取込結果レポート保存先フォルダ選択テキスト入力イベント
        /// </summary>
        private void UiTextOutputFolder_TextChanged(object sender, EventArgs e)
        {
            // The folder box only affects the step once the check has completed. Clearing it steps
            // back from CompleteSelectReportFolder to CompleteConfirm, and any non-empty text
            // gives CompleteSelectReportFolder. Whether the folder exists is checked only when
            // Execute is clicked. For example, after a check, typing C:\out enables Execute and
            // clearing the box disables it again.
            if (_operationStep >= DokujiBulkImportFormViewModel.OperationStepEnum.CompleteConfirm)
            {
                if (uiTextOutputFolder.Text.Length == 0)
                {
                    if (_operationStep == DokujiBulkImportFormViewModel.OperationStepEnum.CompleteSelectReportFolder)
                    {
                        _operationStep = DokujiBulkImportFormViewModel.OperationStepEnum.CompleteConfirm;
                    }
                }
                else
                {
                    _operationStep = DokujiBulkImportFormViewModel.OperationStepEnum.CompleteSelectReportFolder;
                }
            }
            // 内容確認ボタン状態制御
            ControlButtonEnable();
        }

        /// <summary>
        /// 取込実行ボタンクリック時のイベント
        /// </summary>
        private void UiButtonExecute_Click(object sender, EventArgs e)
        {
            // The folder path is free text, so the folder is checked at click time. First it must
            // exist (W0367), then it must be writable by Util.CanWriteFile (W0368), before the
            // import starts.
            NLogger.Info("-> DokujiBulkImportForm.UiButtonExecute_Click ");
            // フォルダの有無を確認
            if (!System.IO.Directory.Exists(uiTextOutputFolder.Text))
            {
                // フォルダが存在しない場合
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0367");
                return;
            }
            // 指定したフォルダに書き込みできるかを確認する
            if (!Util.CanWriteFile(uiTextOutputFolder.Text))
            {
                // 書き込み権限を持っていない場合
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0368");
                return;
            }

            // 取込実行処理
            ExecuteImportFile();
        }

        #endregion

        #region デリゲートメソッド

        /// <summary>
        /// デリゲート初期化
        /// </summary>
        private void InitializeDelegatedAction()
        {
            // Attaches the callback once per form instance; a failure is printed and rethrown to
            // the constructor's caller.
            try
            {
                // デリゲートイベントの設定
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// デリゲート受け取り
        /// </summary>
        /// <param name="e">デリゲートの種類が入ってきます</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Codes 1 and 2 open the wait dialog. Every other branch first closes the wait dialog
            // and then does its UI work inside Invoke, so this handler can be raised from a worker
            // thread. Invoke waits until the delegate, with its modal message boxes, has finished.
            try
            {
                // DelegateNumberによって処理を分ける
                switch (e.DelegateNumber)
                {
                    // 選択ファイルチェック
                    case 1:

                        // The wait dialog is opened from a separate background thread.
                        // OpenWaitDialog posts the call to the UI thread through Invoke, so the
                        // caller raising this event is not held up. IsBackground keeps the thread
                        // from holding the process open.
                        var confirmLookThread = new System.Threading.Thread(() =>
                        {
                            OpenWaitDialog("ファイルの内容を確認しています...");
                        });
                        confirmLookThread.IsBackground = true;
                        confirmLookThread.Start();
                        break;
                    // 選択ファイル取込
                    case 2:

                        var importLookThread = new System.Threading.Thread(() =>
                        {
                            OpenWaitDialog("ファイルの取込を実行しています...");
                        });
                        importLookThread.IsBackground = true;
                        importLookThread.Start();
                        break;

                    // 選択ファイルチェック [WindowsFormの Invoke(処理) で制御する]
                    case 4001:
                        // Check finished. The file information is shown, I0013 is displayed, and
                        // the step becomes CompleteConfirm, which enables folder selection.
                        // Execute needs CompleteSelectReportFolder, which only a change of the
                        // folder text sets, so a path already in the box has to be re-entered or
                        // re-selected.
                        BrisaTra.CommonTools.CloseWaitDialog();
                        Invoke((MethodInvoker)delegate
                        {
                            _viewModel.DisplayFileInformation(this);
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0013");
                            _operationStep = DokujiBulkImportFormViewModel.OperationStepEnum.CompleteConfirm;
                            // 取込ボタン制御
                            ControlButtonEnable();
                        });
                        break;

                    // 選択ファイル取込 [WindowsFormの Invoke(処理) で制御する]
                    case 4002:
                        // This code arrives after ExecuteImportFile's EventConfirm(true). The step
                        // and the information are refreshed, and then EventImport starts the
                        // import itself, so an import is always a check followed by the import.
                        BrisaTra.CommonTools.CloseWaitDialog();
                        Invoke((MethodInvoker)delegate
                        {
                            _operationStep = DokujiBulkImportFormViewModel.OperationStepEnum.CompleteSelectReportFolder;
                            // 取込ボタン制御
                            ControlButtonEnable();
                            _viewModel.DisplayFileInformation(this);
                            _viewModel.EventImport();
                        });
                        break;

                    // マスタファイル読込失敗 [WindowsFormの Invoke(処理) で制御する]
                    case 5000:
                        // Reading failed. The step goes back to CompleteSelectFile and the result
                        // labels are hidden. For W0379 the text is formatted with FileVersionCsv;
                        // for any other code, DelegateString is used as the message ID.
                        BrisaTra.CommonTools.CloseWaitDialog();

                        Invoke((MethodInvoker)delegate
                        {
                            _operationStep = DokujiBulkImportFormViewModel.OperationStepEnum.CompleteSelectFile;
                            // 取込ボタン制御
                            ControlButtonEnable();
                            InitializeFileInformation();

                            // メッセージを結合して表示する
                            if (e.DelegateString == "W0379")
                            {
                                string message = ApplicationCommon.GetMessageString("W0379");
                                ApplicationCommon.MessageBoxWarningOkOnly(this, string.Format(message, _viewModel.FileVersionCsv));
                            }
                            else
                            { 
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, e.DelegateString);
                            }
                        });
                        break;

                    // 内容チェックエラー [WindowsFormの Invoke(処理) で制御する]
                    case 5001:
                        // Content errors. The step goes back to CompleteSelectFile and the result
                        // labels are filled in. After W0369 the error output directory is opened
                        // through the shell.
                        BrisaTra.CommonTools.CloseWaitDialog();

                        Invoke((MethodInvoker)delegate
                        {
                            _operationStep = DokujiBulkImportFormViewModel.OperationStepEnum.CompleteSelectFile;
                            // 取込ボタン制御
                            ControlButtonEnable();
                            // エラーレポート設定
                            _viewModel.DisplayFileInformation(this);
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0369");
                            // エラーログファイルを表示
                            System.Diagnostics.Process.Start(_viewModel.ErrorFileOutputDirectory);
                        });
                        break;

                    // 取込エラー [WindowsFormの Invoke(処理) で制御する]
                    case 5002:
                        // Import errors are handled like content errors, but the message is W0370
                        // instead of W0369.
                        BrisaTra.CommonTools.CloseWaitDialog();

                        Invoke((MethodInvoker)delegate
                        {
                            _operationStep = DokujiBulkImportFormViewModel.OperationStepEnum.CompleteSelectFile;
                            // 内容確認ボタン制御
                            ControlButtonEnable();
                            // エラーレポート設定
                            _viewModel.DisplayFileInformation(this);
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0370");
                            // エラーログファイルを表示
                            System.Diagnostics.Process.Start(_viewModel.ErrorFileOutputDirectory);
                        });
                        break;

                    // 取込キャンセル [WindowsFormの Invoke(処理) で制御する]
                    case 5003:
                        // Cancelled import. The step goes back to CompleteSelectFile and W0344 is
                        // shown; the result labels keep what they showed before.
                        BrisaTra.CommonTools.CloseWaitDialog();

                        Invoke((MethodInvoker)delegate
                        {
                            _operationStep = DokujiBulkImportFormViewModel.OperationStepEnum.CompleteSelectFile;
                            // 取込ボタン制御
                            ControlButtonEnable();
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0344");
                        });
                        break;

                    // 取込完了 [WindowsFormの Invoke(処理) で制御する]
                    case 6001:
                        // Import completed. CompleteImport disables everything except file
                        // selection. The report is then written as a zip to the folder. A
                        // non-empty Key is a message ID, and a true Value ends the step there, so
                        // the folder is not opened and the title is not refreshed. Otherwise the
                        // folder is opened and the title is rebuilt.
                        BrisaTra.CommonTools.CloseWaitDialog();

                        Invoke((MethodInvoker)delegate
                        {
                            _operationStep = DokujiBulkImportFormViewModel.OperationStepEnum.CompleteImport;
                            // 内容確認ボタン制御
                            ControlButtonEnable();
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0002");

                            // ZIP形式で出力
                            var zipOutputResult = _viewModel.OutputReportZip(uiTextOutputFolder.Text);
                            if (!string.IsNullOrEmpty(zipOutputResult.Key))
                            {
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, zipOutputResult.Key);
                                if (zipOutputResult.Value)
                                {
                                    // 致命的なエラーの場合は、レポートフォルダを開かず終了
                                    return;
                                }
                            }

                            // フォルダを開く
                            System.Diagnostics.Process.Start(uiTextOutputFolder.Text);

                            // タイトル更新(ビュー表示用データを再精査してからタイトルを更新)
                            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("就労履歴連携用CSVファイル取込", true);
                            
                        });
                        break;

                    // データベース接続エラー [WindowsFormの Invoke(処理) で制御する]
                    case 7001:
                        // Database connection error. Only a message is shown; the step and the
                        // button states stay as they were.
                        BrisaTra.CommonTools.CloseWaitDialog();

                        Invoke((MethodInvoker)delegate
                        {
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "W0201");
                        });
                        break;

                    // 上記以外の場合はエラーとして終了する
                    default: 
                        // Any other code shows E0001. The process then exits with code 1 after the
                        // modal box, shown through Invoke, is dismissed.
                        BrisaTra.CommonTools.CloseWaitDialog();
                        Invoke((MethodInvoker)delegate
                        {
                            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        });
                        Environment.Exit(1);
                        break;
                }
            }
            catch (Exception exception)
            {
                // Logged and rethrown to the code that raised the event.
                NLogger.Error(exception.Message);
                NLogger.Error(exception.StackTrace);

                // 致命的な例外の為、バブリングさせて終了
                throw;
            }
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 画面情報ロード処理
        /// </summary>
        private void LoadForm()
        {
            // タイトル設定
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("就労履歴連携用CSVファイル取込", true);

            // ボタン制御
            ControlButtonEnable();

            // ファイル情報初期化
            InitializeFileInformation();

            // 初期値として、前回値を表示するため取得
            _viewModel.GetBranchBusinessCodeDefault();
        }

        /// <summary>
        /// 画面を閉じる処理
        /// </summary>
        private void CloseForm()
        {
            // The flag is set before closing, so the FormClosing raised by the close that follows
            // is let through instead of being cancelled again.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// ガイド表示制御処理
        /// </summary>
        private void ToggleGuideLabel()
        {
            // 切り替える
            _guideFlag = !_guideFlag;

            // マニュアルボタンのラベルを設定する
            if (_guideFlag)
            {
                // The caption shows the action the next click will do.
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }

            // ラベル制御
            uiLabelGuide01.Visible = _guideFlag;
            // All five guide labels share one flag, so they are always shown or hidden together.
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
        }

        /// <summary>
        /// 選択しているファイルの情報を初期化する
        /// </summary>
        private void InitializeFileInformation()
        {
            // ファイル作製日時を非表示
            uiLabelFileCreationDateTime.Visible = false;

            // 情報を非表示
            uiLabelInformation01Title.Visible = false;
            // Hides every result label. It is used on load and when reading fails (5000). These
            // labels are declared public, and DisplayFileInformation receives the form.
            uiLabelInformation02Title.Visible = false;
            uiLabelInformation03Title.Visible = false;
            uiLabelInformation05Title.Visible = false;
            uiLabelInformation06Title.Visible = false;
            uiLabelInformation07Title.Visible = false;
            uiLabelInformation08Title.Visible = false;
            uiLabelCountCompany.Visible = false;
            uiLabelCountConstruction.Visible = false;
            uiLabelCountWorking.Visible = false;
            uiLabelCountUnknown.Visible = false;
            uiLabelStatusCompany.Visible = false;
            uiLabelStatusConstruction.Visible = false;
            uiLabelStatusWorking.Visible = false;
            uiLabelStatusUnknown.Visible = false;
        }

        /// <summary>
        /// ボタン制御処理
        /// </summary>
        private void ControlButtonEnable()
        {
            // ファイル選択ボタンは常に制御可能
            uiButtonSelectFile.Enabled = true;

            // After an import, everything but file selection is locked. Picking another file
            // resets the step to CompleteSelectFile and re-enables the check. Otherwise each
            // control needs its step or a later one. For example, at CompleteConfirm the check
            // button, the folder button and the folder box are enabled, but Execute is not.
            if (DokujiBulkImportFormViewModel.OperationStepEnum.CompleteImport == _operationStep)
            {
                uiButtonConfirm.Enabled = false;
                uiButtonSelectFolder.Enabled = false;
                uiTextOutputFolder.Enabled = false;
                uiButtonExecute.Enabled = false;
            }
            else
            {
                uiButtonConfirm.Enabled = (_operationStep >= DokujiBulkImportFormViewModel.OperationStepEnum.CompleteSelectFile ? true : false);
                uiButtonSelectFolder.Enabled = (_operationStep >= DokujiBulkImportFormViewModel.OperationStepEnum.CompleteConfirm ? true : false);
                uiTextOutputFolder.Enabled = (_operationStep >= DokujiBulkImportFormViewModel.OperationStepEnum.CompleteConfirm ? true : false);
                uiButtonExecute.Enabled = (_operationStep >= DokujiBulkImportFormViewModel.OperationStepEnum.CompleteSelectReportFolder ? true : false);
            }
        }

        /// <summary>
        /// ファイル選択イベント
        /// </summary>
        private void SelectFile()
        {
            // The initial folder is the Desktop unless the previous input folder is non-empty and
            // exists. A null path also falls back to the Desktop, because Directory.Exists returns
            // false for null.
            var folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            var defaultOutputDir = _viewModel.CurrentCondition.InputDirPath;
            // 前回のフォルダが有り、存在する場合はそのフォルダをカレントフォルダに設定
            if (defaultOutputDir != "" && System.IO.Directory.Exists(defaultOutputDir))
            {
                folderPath = defaultOutputDir;
            }

            // The filter defaults to CSV but also allows all files, so the .csv extension is
            // enforced later in ExecuteConfirmFile. RestoreDirectory puts the process's current
            // directory back after the dialog.
            var dialog = new OpenFileDialog
            {
                FileName = "",
                InitialDirectory = folderPath,
                Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*",
                FilterIndex = 1,
                Title = "取込ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true
            };

            // Cancelling leaves the text, and therefore the step, unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                uiTextFileName.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// フォルダ選択イベント
        /// </summary>
        private void SelectFolder()
        {
            // The dialog is rooted at the Desktop, and the user can create a new folder from it.
            FolderBrowserDialog outputFolder = new FolderBrowserDialog()
            {
                Description = "フォルダーを指定してください。",
                RootFolder = Environment.SpecialFolder.Desktop,
                // ユーザーが新しいフォルダーを作成できるようにする
                ShowNewFolderButton = true,
            };
            // ダイアログを表示する
            if (outputFolder.ShowDialog(this) == DialogResult.OK)
            {
                // 選択されたフォルダを設定する
                uiTextOutputFolder.Text = outputFolder.SelectedPath;
            }
        }

        /// <summary>
        /// ウエイトダイアログ表示処理
        /// </summary>
        /// <param name="message">ダイログに表示するメッセージ</param>
        private void OpenWaitDialog(string message)
        {
            // Can be called from any thread. Off the UI thread, the call is marshalled with
            // Invoke, so the dialog is always opened on the form's thread.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    // 処理中ダイアログを表示
                    BrisaTra.CommonTools.OpenWaitDialog(this, message);
                });
            }
            else
            {
                // 処理中ダイアログを表示
                BrisaTra.CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// ファイル読み込みチェック処理
        /// </summary>
        private void ExecuteConfirmFile()
        {
            // 読込メッセージ
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0034") == DialogResult.No)
            {
                // Answering No ends here, with no file checks and no step change.
                return;
            }

            // The trimmed path is used for the checks and handed to the view model; the text box
            // itself keeps the untrimmed text.
            var fileNameTextTrim = uiTextFileName.Text.Trim();
            // The file must exist (W0055) and have a .csv extension in any case (W0134). For
            // example, data.Csv passes and data.txt is rejected.
            try
            {
                //DOKUJ取込CSVファイルの存在チェック
                if (!System.IO.File.Exists(fileNameTextTrim))
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0055");
                    return;
                }

                //DOKUJ取込CSVファイルのファイル名チェック
                if (System.IO.Path.GetExtension(fileNameTextTrim).ToUpper() != ".CSV")
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0134");
                    return;
                }
            }
            catch (Exception exception)
            {
                // An exception from these checks is only printed, and execution goes on to the
                // view-model call.
                Console.WriteLine(exception);
            }

            // Passing false here, and true in ExecuteImportFile, tells the check run apart from
            // the import run. The outcome comes back through CallBackDelegatedEvent, not as a
            // return value.
            _viewModel.FileFullPath = fileNameTextTrim;
            _viewModel.EventConfirm(false);
        }

        /// <summary>
        /// ファイル読み込み取込処理
        /// </summary>
        private void ExecuteImportFile()
        {
            // The file is checked again at import time, including an empty path. There is no
            // extension check here, because the import is only enabled after a completed check.
            var fileNameTextTrim = uiTextFileName.Text.Trim();

            //DOKUJ取込CSVファイルの存在チェック
            if (fileNameTextTrim.Length == 0 || !System.IO.File.Exists(fileNameTextTrim))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0055");
                return;
            }

            // 取込メッセージ
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0047") == DialogResult.No)
            {
                // Answering No at the C0047 prompt leaves the step and the view model untouched.
                return;
            }

            // ファイルパス設定
            _viewModel.FileFullPath = fileNameTextTrim;
            // Starts the check-then-import sequence. Code 4002 in CallBackDelegatedEvent continues
            // it with EventImport.
            _viewModel.EventConfirm(true);
        }
        #endregion

    }
}
