/*
 * Windows Forms screen for checking the contents of a working-history zip file. The user picks the
 * file in a dialog or drops it on the panel. The confirm button stores the trimmed path and
 * password in the view model's Map and asks the view model to read the file into temp tables. The
 * view model reports back through DelegatedEvent with a number, and CallBackDelegatedEvent turns
 * each number into a UI step: opening or closing a wait dialog, starting the temp search, showing
 * a warning, or filling the grid from DtTempDetail. Changing the file name clears any shown
 * results, and a close request is first cancelled and routed through CloseForm, which sets
 * _canCloseForm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2103;
using NLog;
using BrisaTra;

namespace RensaRix.View.Ver2103
{
    /// <summary>
    /// Resizable screen whose state is split between the controls below and the view model held in
    /// _viewModel; grid data lives in the view model's DtTempDetail table and file dates in its
    /// Map.
    /// </summary>
    public class ConfirmDenshiWorkingHistoryFileForm : Ver2207.SizableBaseForm
    {
        #region 定数・変数

        /// <summary>
        /// NLogオブジェクト
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// コールバック番号：一覧表示
        /// </summary>
        private const Int32 CallBackShowDataGrid = 0;

        /// <summary>
        /// コールバック番号：TEMP検索
        /// </summary>
        private const Int32 CallBackSearchTemp = 1;

        /// <summary>
        /// コールバック番号：警告メッセージ表示
        /// </summary>
        private const Int32 CallBackShowWarningMessage = 10;

        /// <summary>
        /// 待機ダイアログ種別：検索
        /// </summary>
        private const Int32 WaitDialogModeSearch = 5000;

        /// <summary>
        /// 待機ダイアログ種別：ファイル内容確認
        /// </summary>
        private const Int32 WaitDialogModeConfirm = 5002;

        /// <summary>
        /// ViewModel格納用
        /// </summary>
        private readonly ConfirmDenshiWorkingHistoryFileFormViewModel _viewModel;

        /// <summary>
        /// 閉じてよいかどうか
        /// </summary>
        private Boolean _canCloseForm;

        /// <summary>
        /// ガイド表示ログを保持するフラグ
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// 待機ダイアログを閉じた回数（閉じた後に届いた表示要求を無視するため）
        /// </summary>
        private Int32 _waitDialogGeneration;

        private System.ComponentModel.IContainer components;
        private Button uiButtonManual;
        private Label uiTitleSeparater;
        private Button uiButtonClose;
        private Label uiLabelTitle;
        private Panel uiPanelDropDown;
        private Button uiButtonConfirm;
        /// <summary>
        /// Bound to DtTempDetail in ShowDataGrid; its columns are cleared whenever the file name
        /// changes, and set up again by position in SetGridDataFormat.
        /// </summary>
        internal DataGridView uiGridWorkingHistory;
        private Label uiLabelGuide01;
        private Label uiLabelGuide02;
        private TextBox uiTextFileName;
        private Label uiLabelDropArea;
        private Button uiButtonSelectFile;
        private PictureBox pictureBox1;
        private Label uiLabelDescription;
        /// <summary>
        /// Numbered step markers beside the file area and the confirm button; the designer hides
        /// label74.
        /// </summary>
        private Label label76;
        private Label label74;
        private Label label70;
        private TextBox uiTextInformation02Value;
        private TextBox uiTextInformation01Value;
        private Label uiLabelInformation02Title;
        private Label uiLabelInformation01Title;
        private Label uiLabelContents;
        private PictureBox uiPictEye;
        private Label uiLabelGuide04;
        private Label uiLabelGuide03;
        /// <summary>
        /// Hidden by the designer and masked with '*'; its Enabled state follows CanConfirm and is
        /// turned off again when the temp search starts.
        /// </summary>
        private TextBox uiTextPassword;
        private Label uiLabelPassword;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfirmDenshiWorkingHistoryFileForm()
        {
            // InitializeComponent wires the event handlers, but the view model is created only
            // afterwards, so no handler that touches _viewModel may run during
            // InitializeComponent.
            InitializeComponent();
            _viewModel = new ConfirmDenshiWorkingHistoryFileFormViewModel();
            CancelFirstFlag();
            // Must follow the creation of _viewModel, since it subscribes to an event on that
            // instance; the subscription lasts for the form's lifetime.
            InitializeDelegatedAction();
        }
        #endregion

        #region イベント処理

        /// <summary>
        /// ファイル内容確認画面_ロード時処理イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfirmDenshiWorkingHistoryFileForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiWorkingHistoryFileForm.ConfirmDenshiWorkingHistoryFileForm_Load ");

            // フォームロード時のイベント
            LoadForm();
        }

        /// <summary>
        /// Form画面を閉じるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfirmDenshiWorkingHistoryFileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiWorkingHistoryFileForm.ConfirmDenshiWorkingHistoryFileForm_FormClosing ");

            // The first close request finds the flag false, is cancelled and handed to CloseForm,
            // which sets the flag; any closing event after that passes straight through here.
            if (_canCloseForm)
            {
                return;
            }

            e.Cancel = true;

            CloseForm();
        }

        /// <summary>
        /// マニュアルボタン押下時処理イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiWorkingHistoryFileForm.UiButtonManual_Click ");

            ToggleGuideLabel();
        }

        /// <summary>
        /// 閉じるボタン押下時処理イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiWorkingHistoryFileForm.UiButtonClose_Click ");

            // 画面を閉じる
            Close();
        }

        /// <summary>
        /// ファイル選択ボタン押下時処理イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiWorkingHistoryFileForm.UiButtonSelectFile_Click ");

            // ファイル選択処理
            SelectFile();
        }

        /// <summary>
        /// ドラッグアンドドロップゾーンEnter時処理イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiWorkingHistoryFileForm.UiPanelDropDown_DragEnter ");

            // Only dragged file lists are marked as copyable; for other data the effect is left as
            // it was, so the drop is not accepted as a copy.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// ドラッグアンドドロップゾーンDrop時処理イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiWorkingHistoryFileForm.UiPanelDropDown_DragDrop ");

            // When several files are dropped, only the first path is used, and no extension check
            // happens here; assigning Text raises UiTextFileName_TextChanged, which resets the
            // file information and the enabled states.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            // テキストボックスにファイルのパスをセット
            uiTextFileName.Text = files[0];
        }

        /// <summary>
        /// 対象ファイルテキストボックス変更時処理イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // ファイル情報の初期化
            InitializeFileInformation();

            // パスワードテキストボックス入力可不可を切り替える
            uiTextPassword.Enabled = CanConfirm();

            // 確認ボタン活性非活性を切り替える
            uiButtonConfirm.Enabled = CanConfirm();

            // 一覧上の情報を全て削除
            _viewModel.DtTempDetail.Rows.Clear();
            // Rows are cleared from the bound table and the grid's columns are removed, so results
            // from an earlier file do not stay on screen next to a new path.
            uiGridWorkingHistory.Columns.Clear();
        }

        /// <summary>
        /// 一時保管ファイル確認画面_目のアイコンクリック時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPictEye_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiWorkingHistoryFileForm.UiPictEye_Click ");
        }

        /// <summary>
        /// 確認ボタン押下時処理イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiWorkingHistoryFileForm.UiButtonConfirm_Click ");

            // ファイル読込、TEMPへの格納実行
            ExecuteConfirmFile();
        }

        /// <summary>
        /// グリッドView列ソート処理イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridWorkingHistory_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiWorkingHistoryFileForm.UiGridWorkingHistory_Sorted ");

            // Sorting reorders the rows, so the row-number column is set up again after every
            // sort.
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridWorkingHistory);
        }
        #endregion

        #region 内部処理メソッド

        /// <summary>
        ///     デリゲートイベント関連初期処理
        /// </summary>
        private void InitializeDelegatedAction()
        {
            // Any failure while subscribing is written to the console and rethrown, so the
            // constructor fails instead of leaving the form without callbacks.
            try
            {
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        ///     デリゲートの処理判定
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // DelegateNumber selects the step; the small numbers are results and the two large
            // numbers are wait-dialog modes that reuse the mode constants.
            switch (e.DelegateNumber)
            {
                // The wait dialog is closed before the grid is built, and Invoke blocks the
                // calling thread until ShowDataGrid, including its message box, has returned on
                // the UI thread.
                case CallBackShowDataGrid:
                    CloseWaitDialogOnUiThread();

                    Invoke((MethodInvoker)(() =>
                    {
                        // 一覧を表示する
                        ShowDataGrid();
                    }));
                    break;
                // The inputs are disabled first, so the user cannot start another read while
                // EventSearchTemp runs; since this lambda runs inside Invoke, EventSearchTemp is
                // called on the UI thread.
                case CallBackSearchTemp:
                    CloseWaitDialogOnUiThread();

                    Invoke((MethodInvoker)(() =>
                    {
                        // 入力を不可にしてTEMPを検索する
                        uiTextPassword.Enabled = false;
                        uiPictEye.Enabled = false;
                        uiButtonConfirm.Enabled = false;
                        _viewModel.EventSearchTemp();
                    }));
                    break;
                // ShowOutputMessage marshals to the UI thread itself, so no Invoke is needed here;
                // DelegateString carries the message id.
                case CallBackShowWarningMessage:
                    CloseWaitDialogOnUiThread();
                    ShowOutputMessage(e.DelegateString);
                    break;
                case WaitDialogModeSearch:
                    // The wait dialog is opened from a background thread so this callback returns
                    // at once. OpenWaitDialogIfCurrent then marshals the actual open onto the UI
                    // thread. IsBackground keeps the thread from holding the process open.
                    Int32 generationSearch = _waitDialogGeneration;
                    // Worked example: with the counter at 3, the thread captures 3; if a result
                    // callback closes the dialog before the thread reaches the UI thread, the
                    // counter becomes 4 and OpenWaitDialogIfCurrent skips the open.
                    Thread threadSearch = new Thread(() => OpenWaitDialogIfCurrent(WaitDialogModeSearch, generationSearch));
                    threadSearch.IsBackground = true;
                    threadSearch.Start();
                    break;
                // Same pattern as the search mode, but it shows the file-checking message.
                case WaitDialogModeConfirm:
                    Int32 generationConfirm = _waitDialogGeneration;
                    Thread threadConfirm = new Thread(() => OpenWaitDialogIfCurrent(WaitDialogModeConfirm, generationConfirm));
                    threadConfirm.IsBackground = true;
                    threadConfirm.Start();
                    break;
                // Any number not listed above is treated as fatal: the dialog is closed, error
                // E0001 is shown, CloseForm runs, and Environment.Exit(1) ends the whole process
                // with exit code 1.
                default:
                    CloseWaitDialogOnUiThread();

                    Invoke((MethodInvoker)(() =>
                    {
                        // エラーメッセージを表示してアプリケーションを終了する
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        CloseForm();
                        Environment.Exit(1);
                    }));
                    break;
            }
        }

        /// <summary>
        /// UIスレッド上で、要求後に閉じられていなければ待機ダイアログを開く
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="generation"></param>
        private void OpenWaitDialogIfCurrent(Int32 mode, Int32 generation)
        {
            // Runs on the background thread, so Invoke moves the check and the open onto the UI
            // thread, where the counter is also incremented.
            Invoke((MethodInvoker)(() =>
            {
                // The captured generation matches only if no CloseWaitDialogOnUiThread call has
                // run since the request, so a dialog requested before a close is never opened
                // after it.
                if (generation == _waitDialogGeneration)
                {
                    OpenWaitDialog(mode);
                }
            }));
        }

        /// <summary>
        /// UIスレッド上で待機ダイアログを閉じる
        /// </summary>
        private void CloseWaitDialogOnUiThread()
        {
            // Re-enters itself through Invoke when called off the UI thread, so the increment and
            // the close always happen together on the UI thread.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)CloseWaitDialogOnUiThread);
                return;
            }
            // The counter is increased even when no dialog is open, so any open request still
            // pending is cancelled in every case.
            _waitDialogGeneration++;
            CommonTools.CloseWaitDialog();
        }

        /// <summary>
        /// 共通処理を行い、処理ごとの待機ダイアログを開く
        /// </summary>
        /// <param name="mode"></param>
        private void OpenWaitDialog(Int32 mode)
        {
            // Only the two known modes open a dialog; any other value does nothing.
            switch (mode)
            {
                case WaitDialogModeSearch:
                    OpenWaitDialog("データを検索しています...");

                    break;
                case WaitDialogModeConfirm:
                    OpenWaitDialog("ファイルの内容を確認しています...");

                    break;
            }
        }

        /// <summary>
        /// 待機ダイアログを開く
        /// </summary>
        /// <param name="message"></param>
        private void OpenWaitDialog(String message)
        {
            // Works from either thread; when reached through OpenWaitDialogIfCurrent it is already
            // on the UI thread and takes the direct branch.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => CommonTools.OpenWaitDialog(this, message)));

            }
            else
            {
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// メッセージ出力画面を開く
        /// </summary>
        /// <param name="errorCode"></param>
        private void ShowOutputMessage(String errorCode)
        {
            // Invoke waits for the warning call to return on the UI thread before the callback
            // thread continues.
            Invoke((MethodInvoker)(() =>
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, errorCode);
            }));
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        private void LoadForm()
        {
            // タイトルセット
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("電子申請専用サイト用就労実績ファイル確認", true);

            // ファイル情報を初期化する
            InitializeFileInformation();

            // パスワード入力テキストボックスの入力可不可を切り替える
            uiTextPassword.Enabled = CanConfirm();

            // 確認ボタンの活性非活性をセットする
            uiButtonConfirm.Enabled = CanConfirm();
        }

        /// <summary>
        /// フォームを閉じる処理
        /// </summary>
        private void CloseForm()
        {
            // 出力フォルダを表示するフォームではないので、フォルダ表示時刻を初期化する処理は実施しない

            // 画面を閉じる
            _canCloseForm = true;
            // The flag is set before the close request, so the FormClosing handler lets this close
            // through instead of cancelling it again.
            FormHandling.GetInstance().CloseStackedTopForm();

        }

        /// <summary>
        /// ガイド表示用ラベルの表示切替
        /// </summary>
        private void ToggleGuideLabel()
        {
            // Each click flips the flag; only the first two guide labels follow it, and the
            // password guides stay hidden.
            _guideFlag = !_guideFlag;

            // ガイドフラグに応じてボタンの文言を切り替え
            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }

            // ガイドフラグをラベル2つに適用
            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;

        }

        /// <summary>
        /// ファイル情報を初期化する
        /// </summary>
        private void InitializeFileInformation()
        {
            // 作成日時、報告日は初期状態で非表示
            uiLabelInformation01Title.Visible = false;
            // The date titles are hidden until ShowDataGrid fills the values and shows them again.
            uiLabelInformation02Title.Visible = false;

            // 値部分の初期化
            uiTextInformation01Value.Text = "";
            // Cleared on load and whenever the file name changes, so dates from an earlier file
            // never sit next to a new path.
            uiTextInformation02Value.Text = "";
        }

        /// <summary>
        /// 実行ボタンの活性非活性を判定
        /// </summary>
        /// <returns></returns>
        private Boolean CanConfirm()
        {
            // Only checks for a non-empty path; the file's existence is not tested, and a value of
            // one space gives length 1, so it returns true.
            return uiTextFileName.Text.Length > 0;
        }

        /// <summary>
        /// ファイル選択を行い、テキストボックスにセットする
        /// </summary>
        private void SelectFile()
        {
            // 現在選択しているフォルダパス
            String folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // 入力条件Iniに記載のある値を優先する
            String inputPath = _viewModel.CurrentCondition.InputDirPath;
            // The saved input folder is used only when it is non-empty and exists on disk;
            // otherwise the dialog opens on the desktop.
            if (!"".Equals(inputPath) && System.IO.Directory.Exists(inputPath))
            {
                folderPath = inputPath;
            }

            OpenFileDialog ofd = new OpenFileDialog()
            {
                // 「ファイルの種類」に表示される選択肢を指定する
                // 何も指定しないとすべてのファイルが表示される
                Filter = "Zipファイル(*.zip)|*.zip|" +
                         "すべてのファイル(*.*)|*.*",

                // デフォルトで表示される「ファイルの種類」を
                // 1番目の「Zipファイル」にする
                FilterIndex = 1,

                // ダイアログのタイトル
                Title = "取込ファイルを選択してください",

                // ダイアログボックスを閉じる前に現在のディレクトリを復元
                RestoreDirectory = true,

                // 存在しないファイル名を指定したとき警告する
                // デフォルトでTrueなので指定する必要はない
                CheckFileExists = true,

                // 存在しないパスが指定されたとき警告を表示する
                // デフォルトでTrueなので指定する必要はない
                CheckPathExists = true,

                // デフォルトで表示されるファイル名
                FileName = "",

                InitialDirectory = folderPath
            };

            // Only a confirmed choice changes anything; setting Text triggers the reset in
            // UiTextFileName_TextChanged, and the chosen file's folder is passed to the view
            // model.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // 選択したファイルパスをテキストボックスにセットする
                uiTextFileName.Text = ofd.FileName;

                // ビューモデルのカレント条件情報を更新する
                _viewModel.UpdateCurrentCondition(System.IO.Path.GetDirectoryName(ofd.FileName));
            }
        }

        /// <summary>
        /// 共通情報設定＋DataGrid表示処理
        /// </summary>
        private void ShowDataGrid()
        {
            // ファイル情報の日付情報を設定する
            // ファイル報告日
            uiLabelInformation01Title.Visible = true;
            // Both dates are taken from the Map under the keys report_date and create_date, then
            // formatted before display.
            uiTextInformation01Value.Text = Util.FormatDateTimeStringChanger(_viewModel.Map.Get("report_date"), true);

            //　ファイル作成日時
            uiLabelInformation02Title.Visible = true;
            uiTextInformation02Value.Text = Util.FormatDateTimeStringChangerLong(_viewModel.Map.Get("create_date"), true);

            // DataGridの情報を報告期間に加工する
            ApplicationCommon.StopAutoSize(uiGridWorkingHistory);
            uiGridWorkingHistory.Columns.Clear();
            // Each row's report_date is overwritten with "start ～ end", built from its two
            // reference dates; the column must therefore hold text.
            foreach (DataRow row in _viewModel.DtTempDetail.Rows)
            {
                // report_dateの編集
                row["report_date"] = String.Format("{0} ～ {1}", Util.FormatDateTimeStringChanger(row["reference_starting_date"].ToString(), true), Util.FormatDateTimeStringChanger(row["reference_completion_date"].ToString(), true));
            }

            // 不要な列を削除する
            _viewModel.DtTempDetail.Columns.Remove("reference_starting_date");
            // The two date columns are removed once merged, so every call requires freshly loaded
            // rows that still contain them. After binding, a single row with an empty
            // construction_name shows warning W0261 instead of the info message I0013.
            _viewModel.DtTempDetail.Columns.Remove("reference_completion_date");

            // グリッドを作成する
            uiGridWorkingHistory.DataSource = _viewModel.DtTempDetail;

            // グリッドの表示形式を変更
            SetGridDataFormat(uiGridWorkingHistory);

            // 通し番号カラムを追加
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridWorkingHistory);

            // 現場idが存在しない（工事名が空白）の行が存在する場合
            if (_viewModel.DtTempDetail.AsEnumerable().Any(x => string.IsNullOrEmpty(x.Field<string>("construction_name"))))
            {
                // {0}のファイルから取得した実績情報に誤りがあります。マニュアルの入力注意点を確認して、再度ファイルを作成してください。
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0261");
            }
            else
            {
                // {0}のファイル内容確認をします。
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0013");
            }
        }

        /// <summary>
        /// 共済契約者未検索簡易ビルドのViewテーブルをグリッド用データに整形
        /// </summary>
        /// <param name="gridView"></param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The grid itself is made editable, but GridViewSetting later sets EditMode to
                // EditProgrammatically, so the user cannot start edits directly.
                gridView.ReadOnly = false;

                // 全てのカラムを非表示にする
                var columnCount = gridView.Columns.Count;
                // Every column is hidden first; only the positions set below are shown again, so
                // any extra table column stays hidden.
                for (var idx = 0; idx < columnCount; idx++)
                {
                    gridView.Columns[idx].Visible = false;
                }

                // グリッドフォントの設定
                CommonViewHelper.FormatDataGridViewFont(gridView);

                // 報告期間から編集
                gridView.Columns[0].MinimumWidth = 300;
                // Columns are addressed by position, so a change in the table's column order
                // changes what each header labels; position 0 receives the merged report period
                // heading.
                gridView.Columns[0].Width = 300;
                gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[0].ReadOnly = true;
                gridView.Columns[0].Visible = true;

                // 被共済者延べ人数
                gridView.Columns[1].MinimumWidth = 200;
                gridView.Columns[1].Width = 200;
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[1].ReadOnly = true;
                gridView.Columns[1].Visible = true;

                // 就労日数計
                gridView.Columns[2].MinimumWidth = 100;
                gridView.Columns[2].Width = 100;
                gridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].ReadOnly = true;
                gridView.Columns[2].Visible = true;

                //共済契約者番号
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].MinimumWidth = 150;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Width = 150;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].ReadOnly = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Visible = true;
                // The contract-number column is found by name, and DisplayIndex 3 places it fourth
                // on screen whatever its actual index is.
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DisplayIndex = 3;

                //支店事業コード
                gridView.Columns[4].MinimumWidth = 150;
                gridView.Columns[4].Width = 150;
                gridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[4].ReadOnly = true;
                gridView.Columns[4].Visible = true;

                // 共済契約者名
                gridView.Columns[5].MinimumWidth = 200;
                gridView.Columns[5].Width = 200;
                gridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // Unlike the other columns, the contract-holder name column is not marked
                // read-only, but the EditMode set later still blocks user edits.
                gridView.Columns[5].ReadOnly = false;
                gridView.Columns[5].Visible = true;

                // 現場ID
                gridView.Columns[6].MinimumWidth = 200;
                gridView.Columns[6].Width = 200;
                gridView.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[6].ReadOnly = true;
                gridView.Columns[6].Visible = true;

                // 工事コード
                gridView.Columns[7].MinimumWidth = 200;
                gridView.Columns[7].Width = 200;
                gridView.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[7].ReadOnly = true;
                gridView.Columns[7].Visible = true;

                // 工事名
                gridView.Columns[8].MinimumWidth = 200;
                gridView.Columns[8].Width = 200;
                gridView.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[8].ReadOnly = true;
                gridView.Columns[8].Visible = true;

                // JV名
                gridView.Columns[9].MinimumWidth = 200;
                gridView.Columns[9].Width = 200;
                gridView.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[9].ReadOnly = true;
                gridView.Columns[9].Visible = true;

                // 各カラムのヘッダー設定
                gridView.Columns[0].HeaderText = @"報告期間";
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[1].HeaderText = @"被共済者延べ人数";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].HeaderText = @"就労日数計";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderText = @"共済契約者番号";
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[4].HeaderText = @"支店事業コード";
                gridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[5].HeaderText = @"共済契約者名";
                gridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[6].HeaderText = @"現場ID";
                gridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[7].HeaderText = @"工事コード";
                gridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[8].HeaderText = @"工事名";
                gridView.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[9].HeaderText = @"JV名";
                gridView.Columns[9].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 行番号を追加(グリッドの左側)
                var column = new DataGridViewTextBoxColumn();
                // The row-number column is added last, so its index is Count - 1, and DisplayIndex
                // 0 then shows it at the far left.
                gridView.Columns.Add(column);
                int columnIndex = gridView.Columns.Count - 1;
                gridView.Columns[columnIndex].HeaderText = @"行番号";
                gridView.Columns[columnIndex].MinimumWidth = 80;
                gridView.Columns[columnIndex].Width = 80;
                gridView.Columns[columnIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[columnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[columnIndex].DisplayIndex = 0;
                gridView.Columns[columnIndex].ReadOnly = true;

                // Runs after the columns are set, so single selection, hidden row headers, no
                // new-row line and programmatic-only editing apply to the finished grid.
                GridViewSetting(gridView);

                // グリッドの選択を解除
                gridView.ClearSelection();
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged, then the exception is rethrown to the
                // caller.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// グリッドビュー設定
        /// </summary>
        /// <param name="gridView"></param>
        private static void GridViewSetting(DataGridView gridView)
        {
            try
            {
                gridView.MultiSelect = false;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                gridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// ファイルを確認する処理
        /// </summary>
        private void ExecuteConfirmFile()
        {
            // テーブルを初期化
            _viewModel.DeleteTempTables();
            // Temp tables and the bound rows are emptied first, so a second confirm does not add
            // to the previous results.
            _viewModel.DtTempDetail.Rows.Clear();
            // パスワード、ファイルパスをマップに格納
            _viewModel.Map.Put("password", uiTextPassword.Text.Trim());
            // Both values are trimmed before they go into the Map, where the read step looks for
            // them under password and file_path.
            _viewModel.Map.Put("file_path", uiTextFileName.Text.Trim());
            // Returns without showing anything; the wait dialog, search, warnings and grid arrive
            // later through CallBackDelegatedEvent.
            _viewModel.EventReadZipFileConfirmAndInsertTemp();

        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose and only when it
            // exists; the base class then disposes the controls.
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
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmDenshiWorkingHistoryFileForm));
            this.uiButtonManual = new Button();
            this.uiTitleSeparater = new Label();
            this.uiButtonClose = new Button();
            this.uiLabelTitle = new Label();
            this.uiPanelDropDown = new Panel();
            this.uiTextFileName = new TextBox();
            this.uiLabelDropArea = new Label();
            this.uiButtonSelectFile = new Button();
            this.pictureBox1 = new PictureBox();
            this.uiButtonConfirm = new Button();
            this.uiGridWorkingHistory = new DataGridView();
            this.uiLabelGuide01 = new Label();
            this.uiLabelGuide02 = new Label();
            this.uiLabelDescription = new Label();
            this.label76 = new Label();
            this.label74 = new Label();
            this.label70 = new Label();
            this.uiTextInformation02Value = new TextBox();
            this.uiTextInformation01Value = new TextBox();
            this.uiLabelInformation02Title = new Label();
            this.uiLabelInformation01Title = new Label();
            this.uiLabelContents = new Label();
            this.uiPictEye = new PictureBox();
            this.uiLabelGuide04 = new Label();
            this.uiLabelGuide03 = new Label();
            this.uiTextPassword = new TextBox();
            this.uiLabelPassword = new Label();
            this.uiPanelDropDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).BeginInit();
            this.SuspendLayout();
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
            this.uiButtonManual.TabIndex = 0;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new EventHandler(this.UiButtonManual_Click);
            // 
            // uiTitleSeparater
            // 
            this.uiTitleSeparater.BackColor = Color.FromArgb(0, 0, 153);
            this.uiTitleSeparater.Enabled = false;
            this.uiTitleSeparater.FlatStyle = FlatStyle.Flat;
            this.uiTitleSeparater.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTitleSeparater.Location = new Point(15, 55);
            this.uiTitleSeparater.Name = "uiTitleSeparater";
            this.uiTitleSeparater.Size = new Size(1235, 1);
            this.uiTitleSeparater.TabIndex = 243;
            this.uiTitleSeparater.UseMnemonic = false;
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
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.BackColor = Color.White;
            this.uiLabelTitle.Font = new Font("MS UI Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = Color.FromArgb(0, 0, 153);
            this.uiLabelTitle.Location = new Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new Size(613, 33);
            this.uiLabelTitle.TabIndex = 242;
            this.uiLabelTitle.Text = "電子申請専用サイト用就労実績ファイル確認";
            // 
            // uiPanelDropDown
            // 
            this.uiPanelDropDown.AllowDrop = true;
            this.uiPanelDropDown.BackColor = Color.Transparent;
            this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
            this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
            this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
            this.uiPanelDropDown.Controls.Add(this.pictureBox1);
            this.uiPanelDropDown.Location = new Point(87, 124);
            this.uiPanelDropDown.Name = "uiPanelDropDown";
            this.uiPanelDropDown.Size = new Size(487, 141);
            this.uiPanelDropDown.TabIndex = 2;
            this.uiPanelDropDown.DragDrop += new DragEventHandler(this.UiPanelDropDown_DragDrop);
            this.uiPanelDropDown.DragEnter += new DragEventHandler(this.UiPanelDropDown_DragEnter);
            // 
            // uiTextFileName
            // 
            this.uiTextFileName.BackColor = Color.White;
            this.uiTextFileName.BorderStyle = BorderStyle.FixedSingle;
            this.uiTextFileName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.Location = new Point(161, 26);
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.Size = new Size(276, 28);
            this.uiTextFileName.TabIndex = 1;
            this.uiTextFileName.TextChanged += new EventHandler(this.UiTextFileName_TextChanged);
            // 
            // uiLabelDropArea
            // 
            this.uiLabelDropArea.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDropArea.Location = new Point(47, 73);
            this.uiLabelDropArea.Name = "uiLabelDropArea";
            this.uiLabelDropArea.Size = new Size(415, 48);
            this.uiLabelDropArea.TabIndex = 28;
            this.uiLabelDropArea.Text = "または、ここへ電子申請用就労実績ファイル\r\n（Zip）をドラッグアンドドロップ\r\n";
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonSelectFile.FlatStyle = FlatStyle.Flat;
            this.uiButtonSelectFile.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.ForeColor = Color.White;
            this.uiButtonSelectFile.Location = new Point(15, 21);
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
            this.pictureBox1.Location = new Point(1, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(484, 132);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonConfirm.FlatStyle = FlatStyle.Flat;
            this.uiButtonConfirm.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConfirm.ForeColor = Color.White;
            this.uiButtonConfirm.Location = new Point(103, 358);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Size = new Size(121, 37);
            this.uiButtonConfirm.TabIndex = 6;
            this.uiButtonConfirm.Text = "内容確認";
            this.uiButtonConfirm.UseVisualStyleBackColor = false;
            this.uiButtonConfirm.Click += new EventHandler(this.UiButtonConfirm_Click);
            // 
            // uiGridWorkingHistory
            // 
            this.uiGridWorkingHistory.AllowUserToAddRows = false;
            this.uiGridWorkingHistory.AllowUserToDeleteRows = false;
            this.uiGridWorkingHistory.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.uiGridWorkingHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.uiGridWorkingHistory.DefaultCellStyle = dataGridViewCellStyle1;
            this.uiGridWorkingHistory.Location = new Point(27, 401);
            this.uiGridWorkingHistory.Name = "uiGridWorkingHistory";
            this.uiGridWorkingHistory.ReadOnly = true;
            this.uiGridWorkingHistory.RowHeadersWidth = 25;
            this.uiGridWorkingHistory.RowTemplate.Height = 24;
            this.uiGridWorkingHistory.Size = new Size(1210, 248);
            this.uiGridWorkingHistory.TabIndex = 9;
            this.uiGridWorkingHistory.Sorted += new EventHandler(this.UiGridWorkingHistory_Sorted);
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide01.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new Point(316, 88);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Size = new Size(281, 59);
            this.uiLabelGuide01.TabIndex = 543;
            this.uiLabelGuide01.Text = "ファイル選択ボタンをクリックするか、\r\n電子申請用就労実績ファイル（Zip）を\r\nドラッグアンドドロップしてください。\r\n";
            this.uiLabelGuide01.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide02.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new Point(229, 367);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new Size(261, 18);
            this.uiLabelGuide02.TabIndex = 544;
            this.uiLabelGuide02.Text = "ファイルの内容をリストに表示します。\r\n";
            this.uiLabelGuide02.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new Point(50, 66);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new Size(733, 47);
            this.uiLabelDescription.TabIndex = 554;
            this.uiLabelDescription.Text = "電子申請専用サイトにアップロードする就労実績ファイルの内容を\r\n確認することができます。\r\n";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label76.Location = new Point(50, 365);
            this.label76.Name = "label76";
            this.label76.Size = new Size(31, 21);
            this.label76.TabIndex = 557;
            this.label76.Text = "②";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label74.Location = new Point(50, 299);
            this.label74.Name = "label74";
            this.label74.Size = new Size(31, 21);
            this.label74.TabIndex = 556;
            this.label74.Text = "②";
            this.label74.Visible = false;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label70.Location = new Point(50, 155);
            this.label70.Name = "label70";
            this.label70.Size = new Size(31, 21);
            this.label70.TabIndex = 555;
            this.label70.Text = "①";
            // 
            // uiTextInformation02Value
            // 
            this.uiTextInformation02Value.BackColor = Color.White;
            this.uiTextInformation02Value.BorderStyle = BorderStyle.None;
            this.uiTextInformation02Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation02Value.Location = new Point(837, 251);
            this.uiTextInformation02Value.Name = "uiTextInformation02Value";
            this.uiTextInformation02Value.ReadOnly = true;
            this.uiTextInformation02Value.Size = new Size(390, 21);
            this.uiTextInformation02Value.TabIndex = 8;
            this.uiTextInformation02Value.TabStop = false;
            // 
            // uiTextInformation01Value
            // 
            this.uiTextInformation01Value.BackColor = Color.White;
            this.uiTextInformation01Value.BorderStyle = BorderStyle.None;
            this.uiTextInformation01Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation01Value.Location = new Point(837, 209);
            this.uiTextInformation01Value.Name = "uiTextInformation01Value";
            this.uiTextInformation01Value.ReadOnly = true;
            this.uiTextInformation01Value.Size = new Size(390, 21);
            this.uiTextInformation01Value.TabIndex = 7;
            this.uiTextInformation01Value.TabStop = false;
            // 
            // uiLabelInformation02Title
            // 
            this.uiLabelInformation02Title.AutoSize = true;
            this.uiLabelInformation02Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation02Title.Location = new Point(632, 254);
            this.uiLabelInformation02Title.Name = "uiLabelInformation02Title";
            this.uiLabelInformation02Title.Size = new Size(94, 21);
            this.uiLabelInformation02Title.TabIndex = 562;
            this.uiLabelInformation02Title.Text = "作成日時";
            // 
            // uiLabelInformation01Title
            // 
            this.uiLabelInformation01Title.AutoSize = true;
            this.uiLabelInformation01Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation01Title.Location = new Point(632, 212);
            this.uiLabelInformation01Title.Name = "uiLabelInformation01Title";
            this.uiLabelInformation01Title.Size = new Size(73, 21);
            this.uiLabelInformation01Title.TabIndex = 561;
            this.uiLabelInformation01Title.Text = "報告日";
            // 
            // uiLabelContents
            // 
            this.uiLabelContents.AutoSize = true;
            this.uiLabelContents.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContents.Location = new Point(632, 157);
            this.uiLabelContents.Name = "uiLabelContents";
            this.uiLabelContents.Size = new Size(110, 21);
            this.uiLabelContents.TabIndex = 560;
            this.uiLabelContents.Text = "ファイル内容";
            // 
            // uiPictEye
            // 
            this.uiPictEye.Image = ((Image)(resources.GetObject("uiPictEye.Image")));
            this.uiPictEye.Location = new Point(534, 303);
            this.uiPictEye.Name = "uiPictEye";
            this.uiPictEye.Size = new Size(20, 20);
            this.uiPictEye.TabIndex = 567;
            this.uiPictEye.TabStop = false;
            this.uiPictEye.Visible = false;
            this.uiPictEye.Click += new EventHandler(this.UiPictEye_Click);
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide04.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new Point(563, 294);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new Size(200, 40);
            this.uiLabelGuide04.TabIndex = 566;
            this.uiLabelGuide04.Text = "入力中のパスワードの表示・非表示を切り替えます。";
            this.uiLabelGuide04.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide03.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new Point(263, 271);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new Size(262, 37);
            this.uiLabelGuide03.TabIndex = 565;
            this.uiLabelGuide03.Text = "Zipファイルを解凍するパスワードを\r\n入力します。";
            this.uiLabelGuide03.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiTextPassword
            // 
            this.uiTextPassword.BackColor = Color.White;
            this.uiTextPassword.BorderStyle = BorderStyle.FixedSingle;
            this.uiTextPassword.Font = new Font("ＭＳ ゴシック", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword.Location = new Point(249, 299);
            this.uiTextPassword.Name = "uiTextPassword";
            this.uiTextPassword.PasswordChar = '*';
            this.uiTextPassword.Size = new Size(308, 28);
            this.uiTextPassword.TabIndex = 5;
            this.uiTextPassword.Visible = false;
            // 
            // uiLabelPassword
            // 
            this.uiLabelPassword.AutoSize = true;
            this.uiLabelPassword.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword.Location = new Point(99, 302);
            this.uiLabelPassword.Name = "uiLabelPassword";
            this.uiLabelPassword.Size = new Size(133, 21);
            this.uiLabelPassword.TabIndex = 564;
            this.uiLabelPassword.Text = "パスワード入力";
            this.uiLabelPassword.Visible = false;
            // 
            // ConfirmDenshiWorkingHistoryFileForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1264, 661);
            this.Controls.Add(this.uiPictEye);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiTextPassword);
            this.Controls.Add(this.uiLabelPassword);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiTextInformation02Value);
            this.Controls.Add(this.uiTextInformation01Value);
            this.Controls.Add(this.uiLabelInformation02Title);
            this.Controls.Add(this.uiLabelInformation01Title);
            this.Controls.Add(this.uiLabelContents);
            this.Controls.Add(this.label76);
            this.Controls.Add(this.label74);
            this.Controls.Add(this.label70);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiGridWorkingHistory);
            this.Controls.Add(this.uiButtonConfirm);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiPanelDropDown);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConfirmDenshiWorkingHistoryFileForm";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "電子申請専用サイト用就労実績ファイル確認";
            this.FormClosing += new FormClosingEventHandler(this.ConfirmDenshiWorkingHistoryFileForm_FormClosing);
            this.Load += new EventHandler(this.ConfirmDenshiWorkingHistoryFileForm_Load);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
