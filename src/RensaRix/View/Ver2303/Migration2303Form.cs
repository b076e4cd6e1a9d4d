/*
 * Runs a dialog where the user picks the older tool's executable, either with a file dialog or by
 * dropping it on the panel, checks it, and then starts the data migration. Any change to the path
 * text box is passed to the view model. The view model answers through one callback,
 * CallBackDelegatedEvent, with a numeric code. Each code leads to one result on screen: filled-in
 * file details, an error line, a wait dialog, or a message followed by closing the form. Before
 * the form closes through cancellation or CloseWithEndApplication, the result is written into Map
 * under CancelMigration, so Map has to be assigned before either of those paths runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NLog;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2303;

namespace RensaRix.View.Ver2303
{
    public partial class Migration2303Form : Form
    {
        #region Constants

        /// <summary>
        /// Key in Map for the result: true after the user confirms cancelling, false after
        /// CloseWithEndApplication.
        /// </summary>
        public const string CancelMigration = "CancelMigration";

        #endregion Constants

        #region Singleton

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #endregion Singleton

        #region Properties

        /// <summary>
        /// Both CloseWithCancelMigration and CloseWithEndApplication call Put on this map, so
        /// whoever creates the form has to set it first.
        /// </summary>
        public HashMap Map { get; set; }

        #endregion Properties

        #region Field

        private readonly Migration2303FormViewModel _viewModel;
        /// <summary>
        /// Holds the last value written to Map under CancelMigration.
        /// </summary>
        private bool _cancelMigration;
        /// <summary>
        /// Becomes true only after the user confirms the migration start. From then on, FormClosing
        /// lets every close go through without the cancel prompt.
        /// </summary>
        private bool _canCloseForm;
        /// <summary>
        /// Text colour the info field had when the form was built, so SetFileInformation can put it
        /// back after showing red text.
        /// </summary>
        private Color _defaultForeColor;
        /// <summary>
        /// Counter raised by every callback. Code 101 keeps the value it raised it to and opens its
        /// wait dialog only if no later callback has raised it since.
        /// </summary>
        private int _waitDialogSequence;

        #endregion Field

        #region Constructor

        public Migration2303Form()
        {
            InitializeComponent();
            // Has to run after InitializeComponent and before any red styling, so the value saved
            // is the designer's own colour.
            _defaultForeColor = uiTextInformation01Value.ForeColor;
            _viewModel = new Migration2303FormViewModel();
            // Subscribes to the view model right after creating it, so no callback is missed.
            InitializeDelegatedAction();
        }

        #endregion Constructor

        #region Form_Load

        /// <summary>
        /// フォームロード処理
        /// </summary>
        private void Migration2303Form_Load(object sender, EventArgs e)
        {
            // The migration button stays disabled until a code 1 callback confirms the chosen file
            // is valid.
            NLogger.Info("-> Migration2303Form.Migration2303Form_Load ");

            // 移行開始ボタンを制御します。
            uiButtonMigration.Enabled = false;
            // 利用者が直感的に使えるようにキーボードフォーカスをファイル選択ボタンに設定
            uiButtonSelectFile.Focus();
        }

        #endregion Form_Load

        #region Event

        private void Migration2303Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing has three outcomes: let it go silently after the migration has started, let
            // it go after the cancel prompt is answered Yes, or block it.
            NLogger.Info("-> Migration2303Form.Migration2303Form_FormClosing ");

            if (_canCloseForm)
            {
                return;
            }

            // This prompt also covers a CloseWithEndApplication call made before the migration was
            // confirmed.
            if (CloseWithCancelMigration())
            {
                return;
            }

            // The user answered No to the cancel prompt, so the form stays open and Map is not
            // changed.
            e.Cancel = true;
        }

        #endregion Event

        #region Button_Click

        /// <summary>
        /// [移行しない]ボタンクリック
        /// </summary>
        private void UiButtonCancel_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Migration2303Form.UiButtonCancel_Click ");
            // Close raises FormClosing, so this button still goes through the cancel confirmation.
            Close();
        }

        /// <summary>
        /// ファイル選択ボタンクリック
        /// </summary>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Migration2303Form.UiButtonSelectFile_Click ");
            SelectFile();
        }

        #endregion Button_Click

        #region その他イベント

        /// <summary>
        /// テキストボックスが変更された際の処理です。
        /// </summary>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // 移行元ファイル存在チェック通過時
            if (uiTextFileName.Text.Length > 0)
            {
                // ファイル情報を取得表示します。
                _viewModel.EventConfirmMigrationData(uiTextFileName.Text);
            }
            else
            {
                // Empty text clears all five fields and resets the style, without asking the view
                // model anything.
                SetFileInformation("", "", "", "", "", false);
            }
        }

        /// <summary>
        /// ターゲットがウィンドウに入ると発生します。
        /// </summary>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> Migration2303Form.UiPanelDropDown_DragEnter ");
            // The Copy effect is set only for file-drop data. For anything else the effect stays
            // None, so no DragDrop follows.
            var isAllowedDragAndDrop = e.Data.GetDataPresent(DataFormats.FileDrop);
            if (isAllowedDragAndDrop)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// DragDropEffects.Move,DragDropEffects.CopyのいずれかがEffectパラメータに設定されていると発生します。
        /// </summary>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> Migration2303Form.UiPanelDropDown_DragDrop ");
            var path = _viewModel.GetFilePathWithFileDrop(e);
            // Setting the text raises TextChanged, which starts the same check a file picked in
            // the dialog goes through.
            uiTextFileName.Text = path;
        }

        #endregion その他イベント

        #region リソースイベント

        /// <summary>
        /// [移行開始]ボタンクリック
        /// </summary>
        private void UiButtonMigration_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Migration2303Form.UiButtonMigration_Click ");

            // If the user does not answer Yes, nothing changes and the form stays as it is.
            var message = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0028");
            if (message == DialogResult.Yes)
            {
                //移行処理開始日時を取得します。
                _viewModel.MigrationStartDateTime = DateTime.Now;
                // データ移行処理を実行します。
                _viewModel.EventRunMigration(uiTextFileName.Text);
                // Set only after EventRunMigration returns. Closes after this point skip the
                // cancel prompt.
                _canCloseForm = true;
            }
        }
        #endregion リソースイベント

        #region デリゲートメソッド 初期化

        /// <summary>
        /// 画面のデリゲートのアクセサメソッドを初期化します
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Trace(ex.StackTrace);
                Console.Out.WriteLine(ex);
                // The exception is logged and thrown again, so the constructor fails instead of
                // leaving a form that gets no callbacks.
                throw;
            }
        }

        #endregion デリゲートメソッド 初期化

        #region デリゲート

        /// <summary>
        /// コールバック関数
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            #region デリゲート
            // 選択ファイルを表示する
            var viewFile = new MethodInvoker(() =>
            {
                // Each of these delegates runs on the UI thread through Invoke. This one is the
                // only path that enables the migration button.
                ShowFileInformation();
                EnableMigrationButton(true);
            });

            // ファイルが存在しない
            var displayFileIsNotExists = new MethodInvoker(() =>
            {
                EnableMigrationButton(false);
                // A missing file or a wrong file name is shown in red bold. The version and error
                // cases below use the normal style.
                SetFileInformation("選択したファイルは存在しません。", "", "", "", "", true);
            });

            // ファイル名は正しくありません
            var displayInvalidFileName = new MethodInvoker(() =>
            {
                EnableMigrationButton(false);
                SetFileInformation("選択したファイル名は正しくありません。", "", "", "", "", true);
            });

            // 移行対象外のバージョン
            var displayNotMigratableVersion = new MethodInvoker(() =>
            {
                EnableMigrationButton(false);
                // Keeps the version string the view model read and adds a "not a migratable
                // version" note after it.
                SetFileInformation(_viewModel.InformationValue01 + "（移行対象外のバージョン）", "", "", "", "", false);
            });

            // ファイル情報取得時にエラーが発生しました。
            var displayErrorMessageOfGetFileInformation = new MethodInvoker(() =>
            {
                EnableMigrationButton(false);
                SetFileInformation("ファイル情報取得時にエラーが発生しました。", "", "", "", "", false);
            });

            // 移行完了
            var displayMigrationCompleted = new MethodInvoker(() =>
            {
                EnableMigrationButton(false);
                // Two information messages are shown one after the other, then the form closes
                // with a non-cancelled result.
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0055");
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0017");
                CloseWithEndApplication();
            });

            // 警告による終了
            var displayForceShutdownWarning = new MethodInvoker(() =>
            {
                EnableMigrationButton(false);
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0400");
                CloseWithEndApplication();
            });

            // エラーコード付きの異常終了
            var displayForceShutdownError = new MethodInvoker(() =>
            {
                EnableMigrationButton(false);
                var message = ApplicationCommon.GetMessageString("E0019");
                // The error code comes from DelegateString and is added below the E0019 text.
                message = message + "\n\nエラーコード（" + e.DelegateString + "）";
                ApplicationCommon.MessageBoxError(this, message);
                CloseWithEndApplication();
            });

            // 業務エラーによる終了
            var displayBusinessErrorWarning = new MethodInvoker(() =>
            {
                // This branch closes right after the warning and does not touch the migration
                // button.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0467");
                CloseWithEndApplication();
            });
            #endregion

            // 選択ファイルを表示する
            if (e.DelegateNumber != 101)
            {
                // Every code except 101 raises the counter, so a result that arrives cancels a 101
                // wait dialog that is still pending.
                System.Threading.Interlocked.Increment(ref _waitDialogSequence);
            }
            if (e.DelegateNumber == 1)
            {
                // For code 1 the file details are shown before the wait dialog closes. The other
                // result codes close the dialog first.
                this.Invoke(viewFile);
                BrisaTra.CommonTools.CloseWaitDialog();
            }
            // 選択したファイルが存在しない
            else if (e.DelegateNumber == 12)
            {
                BrisaTra.CommonTools.CloseWaitDialog();
                this.Invoke(displayFileIsNotExists);
            }
            // 選択したファイル名が正しくない
            else if (e.DelegateNumber == 13)
            {
                BrisaTra.CommonTools.CloseWaitDialog();
                this.Invoke(displayInvalidFileName);
            }
            // 移行対象外のバージョン
            else if (e.DelegateNumber == 14)
            {
                BrisaTra.CommonTools.CloseWaitDialog();
                this.Invoke(displayNotMigratableVersion);
            }
            // ファイル情報取得時にエラー発生
            else if (e.DelegateNumber == 15)
            {
                BrisaTra.CommonTools.CloseWaitDialog();
                this.Invoke(displayErrorMessageOfGetFileInformation);
            }
            // 状態 - 正常終了
            else if (e.DelegateNumber == 80)
            {
                BrisaTra.CommonTools.CloseWaitDialog();
                this.Invoke(displayMigrationCompleted);
            }
            // 状態 - 強制終了【警告】
            else if (e.DelegateNumber == 81)
            {
                BrisaTra.CommonTools.CloseWaitDialog();
                this.Invoke(displayForceShutdownWarning);
            }
            // 状態 - 強制終了【異常終了】
            else if (e.DelegateNumber == 90)
            {
                BrisaTra.CommonTools.CloseWaitDialog();
                this.Invoke(displayForceShutdownError);
            }
            // 状態 - 強制終了【業務エラーによる強制終了】
            else if (e.DelegateNumber == 92)
            {
                BrisaTra.CommonTools.CloseWaitDialog();
                this.Invoke(displayBusinessErrorWarning);
            }
            // 移行元のデータを確認しています...
            else if (e.DelegateNumber == 101)
            {
                // Example: 101 raises the counter to 5. If code 12 raises it to 6 before the
                // queued open runs, 5 is not 6, so the stale dialog is skipped.
                var sequence = System.Threading.Interlocked.Increment(ref _waitDialogSequence);
                // 以下スレッド
                var waitDialogThread = new System.Threading.Thread(() =>
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // VolatileRead makes sure the check sees the latest increment made by
                        // another callback.
                        if (sequence != System.Threading.Thread.VolatileRead(ref _waitDialogSequence))
                        {
                            return;
                        }
                        BrisaTra.CommonTools.OpenWaitDialog(this, "移行元のデータを確認しています...");
                    }));
                })
                {
                    // A background thread does not keep the process alive. The thread only hands
                    // the open back to the UI thread through Invoke.
                    IsBackground = true
                };
                waitDialogThread.Start();
            }
            // 移行処理を実行しています...
            else if (e.DelegateNumber == 102)
            {
                // Codes 102 to 105 close any open wait dialog and open a new one unconditionally,
                // without the sequence check that 101 uses.
                BrisaTra.CommonTools.CloseWaitDialog();
                // 以下スレッド
                var waitDialogThread = new System.Threading.Thread(() =>
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        BrisaTra.CommonTools.OpenWaitDialog(this, "移行処理を実行しています...");
                    }));
                })
                {
                    IsBackground = true
                };
                waitDialogThread.Start();
            }
            // バージョン2201への移行処理を実行しています。
            else if (e.DelegateNumber == 103)
            {
                BrisaTra.CommonTools.CloseWaitDialog();
                // 以下スレッド
                var waitDialogThread = new System.Threading.Thread(() =>
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // Codes 103 to 105 use the row variant with the same extra argument. Only
                        // the message text differs between them.
                        BrisaTra.CommonTools.OpenWaitDialogRow(this, "バージョン2201への移行処理を実行しています...", 2);
                    }));
                })
                {
                    IsBackground = true
                };
                waitDialogThread.Start();
            }
            // バージョン2207への移行処理を実行しています。
            else if (e.DelegateNumber == 104)
            {
                BrisaTra.CommonTools.CloseWaitDialog();
                // 以下スレッド
                var waitDialogThread = new System.Threading.Thread(() =>
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        BrisaTra.CommonTools.OpenWaitDialogRow(this, "バージョン2207への移行処理を実行しています...", 2);
                    }));
                })
                {
                    IsBackground = true
                };
                waitDialogThread.Start();
            }
            // バージョン2303への移行処理を実行しています。
            else if (e.DelegateNumber == 105)
            {
                BrisaTra.CommonTools.CloseWaitDialog();
                // 以下スレッド
                var waitDialogThread = new System.Threading.Thread(() =>
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        BrisaTra.CommonTools.OpenWaitDialogRow(this, "バージョン2303への移行処理を実行しています...", 2);
                    }));
                })
                {
                    IsBackground = true
                };
                waitDialogThread.Start();
            }
            else
            {
                // Any other code is treated as unexpected: the dialog closes, warning E0001 is
                // shown, and the form closes.
                BrisaTra.CommonTools.CloseWaitDialog();
                this.Invoke(new MethodInvoker(() =>
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
                }));
                CloseWithEndApplication();
            }
        }
        #endregion デリゲート

        #region デリゲートメソッド

        /// <summary>
        /// 選択ファイルを開く
        /// </summary>
        private void SelectFile()
        {
            // The dialog starts at the desktop, and the filter shows only files with that exact
            // executable name.
            var initialFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            var openFileDialog = new OpenFileDialog
            {
                FileName = "",
                InitialDirectory = initialFolder,
                Filter = "実行ファイル|就労実績報告作成ツール.exe",
                FilterIndex = 1,                                   // ダイアログに表示される最初のインデックスを設定する
                Title = "「就労実績報告作成ツール」実行ファイルを選択してください", // ダイアログのタイトルを設定
                RestoreDirectory = true,                           // ダイアログを元のディレクトリに戻す
                CheckFileExists = true,                            // 存在しないファイル名を指定時にエラー表示（フォルダ指定時は指定フォルダへの移動）
                CheckPathExists = true                             // 存在しないパスが指定された場合にエラー表示
            };
            // If the dialog is cancelled, the text box keeps its current path.
            DialogResult result = openFileDialog.ShowDialog();
            // ダイアログを表示し、戻り値が[OK]の場合は、選択したファイル名のフルパス（ファイル名が付加される）
            if (result == DialogResult.OK)
            {
                // Assigning the path raises TextChanged, which hands the file to the view model
                // for checking.
                uiTextFileName.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// ファイル情報を表示します。
        /// </summary>
        private void ShowFileInformation()
        {
            // Uses the five values the view model filled in. redBold keeps its default of false,
            // so the normal style comes back.
            SetFileInformation(_viewModel.InformationValue01,
                               _viewModel.InformationValue02,
                               _viewModel.InformationValue03,
                               _viewModel.InformationValue04,
                               _viewModel.InformationValue05);
        }

        /// <summary>
        /// 移行開始ボタンを制御します。
        /// </summary>
        /// <param name="enable">true:有効、false：無効</param>
        private void EnableMigrationButton(bool enable)
        {
            uiButtonMigration.Enabled = enable;
        }

        /// <summary>
        /// ファイル情報を表示します。
        /// </summary>
        private void SetFileInformation(string version = "", string companyName = "",
                                        string latestDate = "", string fileSize = "",
                                        string fileType = "", bool redBold = false)
        {
            // The five fields in order: version, first registered company name, last update time,
            // file size, and selected file (a multiline box).
            uiTextInformation01Value.Text = version;
            uiTextInformation02Value.Text = companyName;
            uiTextInformation03Value.Text = latestDate;
            uiTextInformation04Value.Text = fileSize;
            uiTextInformation05Value.Text = fileType;

            // Only the first field changes style. A new Font is made from the current one, so only
            // the style changes and the family and size stay.
            if (redBold)
            {
                uiTextInformation01Value.Font = new Font(uiTextInformation01Value.Font, FontStyle.Bold);
                uiTextInformation01Value.ForeColor = Color.Red;
            }
            else
            {
                uiTextInformation01Value.Font = new Font(uiTextInformation01Value.Font, FontStyle.Regular);
                uiTextInformation01Value.ForeColor = _defaultForeColor;
            }
        }

        /// <summary>
        /// 移行を中止します
        /// </summary>
        private bool CloseWithCancelMigration()
        {
            // [移行中止確認]アラートを表示し、[いいえ]を選択の場合
            var msg = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0027");
            // Returning false makes FormClosing cancel the close.
            if (msg == DialogResult.No)
            {
                return false;
            }

            _cancelMigration = true;
            // The flag is stored before returning true, so it is already in Map when the close
            // goes ahead.
            Map.Put(CancelMigration, _cancelMigration);
            return true;
        }

        /// <summary>
        /// データ移行処理が正常終了したことを設定し、フォームを閉じます。
        /// </summary>
        private void CloseWithEndApplication()
        {
            // False records that the form did not end by the user cancelling.
            _cancelMigration = false;
            Map.Put(CancelMigration, _cancelMigration);
            // Close raises FormClosing, which skips the prompt only if the migration was already
            // confirmed.
            Close();
        }

        #endregion デリゲートメソッド
    }
}
