/*
 * Drives a WinForms screen that loads a monthly work-history CSV into temporary tables through
 * CcusWorkingHistoryCsvImportFormViewModel, shows the rows in a grid where the worker code can be
 * corrected, and then saves them temporarily or imports them. Long-running view-model operations
 * report back through DelegatedEvent with a number: codes 5000 to 5005 open a wait dialog on a
 * background thread, and the other codes close it and marshal grid, button and message updates
 * onto the UI thread with Invoke. The view model's TemporaryDataStatus (Empty, UnRegistered,
 * TemporaryRegistration), together with _isDirty, decides which confirmations appear on reload and
 * on close. The _nowFiltering flag silences the grid's validation handlers while the code itself
 * commits edits or rebinds the grid.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2010;
using BrisaTra;
using NLog;

#endregion

namespace RensaRix.View.Ver2010
{
    public class CcusWorkingHistoryCsvImportForm : SizableBaseForm
    {
        #region 列挙体

        /// <summary>
        ///     イベント呼出時に行う画面制御
        /// </summary>
        private enum ControlEventEnum
        {
            /// <summary>
            ///     画面初期化時（一時保存データ　なし）
            /// </summary>
            InitializeNoTempData,

            /// <summary>
            ///     画面初期化時（一時保存データあり）
            /// </summary>
            InitializeHasTempData,

            /// <summary>
            ///     取り込みファイルパスを設定した時（＝ファイルを読み込んだ時）
            /// </summary>
            SelectedFile,

            /// <summary>
            ///     ファイル取込で完了ボタンを押下した時
            /// </summary>
            ButtonExecuteComplete
        }

        #endregion

        #region フィールド

        /// <summary>
        /// One logger is shared by every instance; each handler writes an entry line on entry, and
        /// the catch blocks write the message and stack trace.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 列ヘッダ設定用色
        /// </summary>
        private readonly System.Drawing.Color _blue = System.Drawing.Color.Blue;
        /// <summary>
        /// 列ヘッダ設定用色
        /// </summary>
        private readonly System.Drawing.Color _red = System.Drawing.Color.Red;
        /// <summary>
        /// 列ヘッダ設定用色
        /// </summary>
        private readonly System.Drawing.Color _black = System.Drawing.Color.Black;

        /// <summary>
        /// ViewModel
        /// </summary>
        private readonly CcusWorkingHistoryCsvImportFormViewModel _viewModel;

        /// <summary>
        /// 閉じてよいか判断する
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        ///     簡易ガイド のラベル　表示／非表示フラグ
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// コミットしていない変更がデータテーブルに入っているか
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// Set to true around programmatic EndEdit and rebinding (re-check button, ShowDataGrid,
        /// undo) so that CellValidating and CellValidated return at once instead of treating those
        /// commits as user edits.
        /// </summary>
        private bool _nowFiltering;
        /// <summary>
        /// Holds this form's own sort direction for the worker-code column. The Sorted handler
        /// flips it on every sort of that column, so the first sort is ascending, the second
        /// descending, and so on.
        /// </summary>
        private bool _kyosaiWorkerCodeSortAscending;

        #endregion

        #region 画面ロード時

        /// <summary>
        ///     CCUS就業履歴一覧ファイル取込画面コンストラクタ
        /// </summary>
        public CcusWorkingHistoryCsvImportForm()
        {
            // The designer controls must exist before the view model is created and given this
            // form, and before the theme colours are applied to the control list below.
            InitializeComponent();
            _viewModel = new CcusWorkingHistoryCsvImportFormViewModel();
            _viewModel.Form = this;

            // Seeds the view model's map with an empty FILE_NAME entry before any file has been
            // chosen.
            _viewModel.Map.Put("FILE_NAME", "");

            // 画面のテーマカラー変更
            var currentCondition = _viewModel.CurrentCondition;
            // These controls receive the theme colour of the current condition. The guide labels,
            // text boxes and drop panel are left out and keep their designer colours.
            var controlList = new List<Control>
            {
                uiLabelTitle,
                uiTitleSeparater,
                uiButtonManual,
                uiButtonClose,
                uiButtonSelectFile,
                uiButtonConfirm,
                uiButtonCanImportDisplay,
                uiButtonSaveTemp,
                uiButtonExecuteImport,
                uiButtonDisplayInCSV,
                uiGridWorkingHistoryDetailDaily
            };
            View.Helper.CommonViewHelper.SetThemeColorToControlList(currentCondition, controlList);

            CancelFirstFlag();

            // Subscribes CallBackDelegatedEvent to the view model. No view-model event can reach
            // the form before this runs, so it is the last step of the constructor.
            InitializeDelegatedAction();
        }

        /// <summary>
        ///     CCUS就業履歴一覧ファイル取込画面 Loadイベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void CcusWorkingHistoryCsvImportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.CcusWorkingHistoryCsvImportForm_Load ");
            // Only fills the header text boxes here. Temp data is looked up in Shown, once the
            // form is on screen and the wait dialog has a visible owner.
            LoadForm();
        }

        /// <summary>
        ///     CCUS就業履歴一覧ファイル取込画面 Shownイベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void CcusWorkingHistoryCsvImportForm_Shown(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.CcusWorkingHistoryCsvImportForm_Shown ");
            // Queries the header with false first; an empty result means nothing is stored, so the
            // screen starts in the no-temp-data state. When rows exist, the header is read again
            // with true, and if that second read is empty the user sees W0228 and the same
            // no-temp-data state.
            _viewModel.GetDtHeader(false);
            if (_viewModel.DtTempHeader.Rows.Count == 0)
            {
                _viewModel.TemporaryDataStatus = CcusWorkingHistoryCsvImportFormViewModel.TemporaryDataStatusEnum.Empty;
                SetEnableControl(ControlEventEnum.InitializeNoTempData);

                return;
            }

            _viewModel.TemporaryDataStatus =
                CcusWorkingHistoryCsvImportFormViewModel.TemporaryDataStatusEnum.TemporaryRegistration;
            _viewModel.GetDtHeader(true);
            if (_viewModel.DtTempHeader.Rows.Count == 0)
            {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "W0228");
                SetEnableControl(ControlEventEnum.InitializeNoTempData);

                return;
            }

            // Starts the asynchronous search of the stored temp data. When it finishes it raises
            // callback 0, which fills the grid and enables the buttons.
            _viewModel.EventSearchTemp();
        }

        #endregion

        #region 画面クローズ時

        /// <summary>
        ///     CCUS就業履歴一覧ファイル取込画面 Closeイベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void CcusWorkingHistoryCsvImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.CcusWorkingHistoryCsvImportForm_FormClosing ");
            // The first close request is always cancelled and passed to CloseForm, which asks for
            // confirmation and cleans up. CloseForm sets _canCloseForm before it asks FormHandling
            // to close the top stacked form, so any close arriving after that passes through this
            // check.
            if (_canCloseForm)
            {
                return;
            }

            e.Cancel = true;

            CloseForm();
        }

        #endregion

        #region ボタン押下処理

        #region コントロールの動的操作（イベント共通）

        /// <summary>
        ///     簡易マニュアル表示 ボタン押下時イベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiButtonManual_Click ");
            ToggleGuideLabel();
        }

        /// <summary>
        ///     閉じる ボタン押下時イベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiButtonClose_Click ");
            // 画面右上 X と同じ動作になるよう、Closeメソッドの実行のみ
            Close();
        }

        /// <summary>
        ///     ファイル選択 ボタン押下時イベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiButtonSelectFile_Click ");
            SelectFile();
        }

        /// <summary>
        ///     就業履歴一覧キャリアアップCSVファイルドロップ Enterイベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiPanelDropDown_DragEnter ");
            // Only file drops get the Copy effect; any other drag keeps the default effect, so
            // DragDrop is not raised for it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        ///     就業履歴一覧キャリアアップCSVファイルドロップ Dragdropイベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiPanelDropDown_DragDrop ");
            // ファイルがドロップされたとき
            var fileName = (string[]) e.Data.GetData(DataFormats.FileDrop);
            // 取込ファイルパスに入力
            uiTextFileName.Text = fileName[0];
        }

        /// <summary>
        ///     取込み予定ファイル入力値あり ValueChangedイベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // 選択したとき
            if (CanConfirm()) SetEnableControl(ControlEventEnum.SelectedFile);
        }

        #endregion

        #region コントロールの動的操作（取込∖取込実行）

        /// <summary>
        ///     内容確認 ボタン押下時イベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiButtonConfirm_Click ");
            // The site ID comes from the view model in LoadForm. When it is blank or whitespace,
            // the file is not read at all.
            if (string.IsNullOrEmpty(uiTextSiteId.Text.Trim()))
            {
                ApplicationCommon.MessageBoxWarningOkOnly(this, "現場IDがないので続行できません。");
                return;
            }
            
            // ファイルを変換して一時テーブルに登録する
            ExecuteConfirmFile();
        }

        /// <summary>
        ///     取込可否再表示 ボタン押下時イベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiButtonCanImportDisplay_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiButtonCanImportDisplay_Click ");
            // The flag stays set for the whole call so that the EndEdit inside CanImportDisplay
            // does not pass through the worker-code validation handlers.
            _nowFiltering = true;
            CanImportDisplay(false);
            _nowFiltering = false;
        }

        /// <summary>
        ///     一時保存 ボタン押下時イベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiButtonSaveTemp_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiButtonSaveTemp_Click ");
            ExecuteSaveTemp();
        }

        /// <summary>
        ///     CSVで表示 ボタン押下時イベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiButtonDisplayInCSV_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiButtonDisplayInCSV_Click ");
            CreateCSVFileFromGrid();
        }

        /// <summary>
        ///     取込実行 ボタン押下時イベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiButtonExecuteImport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiButtonExecuteImport_Click ");
            // 取込実行
            CanImportDisplay(true);
        }

        #endregion

        #region グリッドイベント

        private void UiGridWorkingHistoryDetailDaily_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (this._nowFiltering) {
                return;
            }
            // Only the worker-code display column is editable. Edits to any other column are
            // ignored here.
            if (e.ColumnIndex != this.uiGridWorkingHistoryDetailDaily.Columns["KyosaiWorkerCodeDisplay"].Index) {
                return;
            }
            // The old value is taken from the grid cell, and the new one from FormattedValue,
            // which is the text typed in the displayed column. A commit with unchanged text
            // therefore does not mark the form dirty.
            var oldValue = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            //どんな編集が入ったかはユニークキーのコードを見ないとわからないのでViewで表示している方を利用する
            var newValue = e.FormattedValue;
            if (Equals(oldValue, newValue)) {
                return;
            }

            // Marks unsaved edits, so that closing in the TemporaryRegistration state asks for
            // confirmation.
            this._isDirty = true;

            // Gives the undo button the current DataView as its data source, so it has something
            // to restore when the user clicks it.
            uiButtonUndoGrid.SetUndoDataSource(((DataTable) this.uiGridWorkingHistoryDetailDaily.DataSource).DefaultView);
        }

        private void UiGridWorkingHistoryDetailDaily_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (this._nowFiltering) {
                return;
            }

            try {
                if (e.ColumnIndex != this.uiGridWorkingHistoryDetailDaily.Columns["KyosaiWorkerCodeDisplay"].Index) {
                    return;
                }
                var row = this.uiGridWorkingHistoryDetailDaily.Rows[e.RowIndex];
                // Copies the edited display value into the hidden kyosai_worker_code cell with
                // hyphens removed, e.g. "123-4567" becomes "1234567". This keeps the stored code
                // in step with the visible one.
                row.Cells["kyosai_worker_code"].Value = row.Cells["KyosaiWorkerCodeDisplay"].Value.ToString().Replace("-", "");
            } catch (Exception ex) {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        private void UiGridWorkingHistoryDetailDaily_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiGridWorkingHistoryDetailDaily_Sorted ");
            //システムによるソートも走るので、グレーアウトの再設定のみ行う
            if (this.uiGridWorkingHistoryDetailDaily.SortedColumn.Index == this.uiGridWorkingHistoryDetailDaily.Columns["seq_no"].Index) {
                ReSetGrayoutCells();
                return;
            }
            var dv = ((DataTable) this.uiGridWorkingHistoryDetailDaily.DataSource).DefaultView;
            if (this.uiGridWorkingHistoryDetailDaily.SortedColumn.Index == this.uiGridWorkingHistoryDetailDaily.Columns["KyosaiWorkerCodeDisplay"].Index) {
                // The grid's own glyph is overridden: this handler sorts the DataView by the
                // hidden KyosaiWorkerCodeSort column and sets the glyph itself from the toggled
                // flag. seq_no is always the second key, so equal codes keep file order.
                this._kyosaiWorkerCodeSortAscending = !this._kyosaiWorkerCodeSortAscending;
                if (this._kyosaiWorkerCodeSortAscending) {
                    dv.Sort = "KyosaiWorkerCodeSort ASC, seq_no";//ソートはシステムによる動きを利用してDataViewの操作をしている
                    this.uiGridWorkingHistoryDetailDaily.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dv.Sort = dv.Sort = "KyosaiWorkerCodeSort DESC, seq_no";
                    this.uiGridWorkingHistoryDetailDaily.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
            }
            else
            {
                // Other columns follow the grid's chosen direction, with seq_no as tiebreaker. For
                // example, a descending sort on summary_stamps gives "summary_stamps DESC
                // ,seq_no".
                dv.Sort = this.uiGridWorkingHistoryDetailDaily.SortedColumn.Name + (this.uiGridWorkingHistoryDetailDaily.SortOrder !=  SortOrder.Ascending ? " DESC ," : " ASC ,") + "seq_no";
            }
            // Stores a copy of the table in the new row order in the view model, so later
            // operations see rows as sorted. The grid stays bound to the original table.
            this._viewModel.DtTempDetail = dv.ToTable();
            // The gray-out is applied per grid row, located by seq_no, so it is set again after
            // every reorder.
            ReSetGrayoutCells();
        }

        #endregion

        #region コントロールの動的操作（取込∖取込実行以外）

        /// <summary>
        ///     元に戻す ボタン押下時イベント
        /// </summary>
        /// <param name="sender">本画面</param>
        /// <param name="e">引数e</param>
        private void UiButtonUndoGrid_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusWorkingHistoryCsvImportForm.UiButtonUndoGrid_Click ");
            _nowFiltering = true;
            // Takes the grid's current table (the one the undo button works on) back into the view
            // model before the grid is rebound to it.
            _viewModel.DtTempDetail = (DataTable) uiGridWorkingHistoryDetailDaily.DataSource;
            uiGridWorkingHistoryDetailDaily.DataSource = null;
            // ShowDataGrid clears the columns, rebinds, formats and re-checks eligibility. It also
            // clears _nowFiltering at its end, so the recovery steps that follow run with the flag
            // already false.
            ShowDataGrid();
            // Column widths, scroll position and selection are restored only after the rebind,
            // because the rebind rebuilds the columns.
            uiButtonUndoGrid.SetGridColumnsWidthRecovery();
            uiButtonUndoGrid.SetGridScrollPositionRecovery();
            uiButtonUndoGrid.SetGridSelectionCellsRecovery();
            ReSetGrayoutCells();
            _nowFiltering = false;
        }

        #endregion

        #endregion

        #region アクションメソッド

        /// <summary>
        ///     処理実行元の中でdelegateを作成し、UIの操作などを別スレッドに投げて実行するExecuteメソッドを作成する作りの場合はここにその旨の処理Mapを記載する
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // All later view-model progress and result notices arrive through this one
                // handler. An exception while subscribing is written to the console and rethrown.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Codes in the 5000 range only start a wait dialog, each on its own background thread.
            // The other codes first close the dialog and then run their UI work on the form's
            // thread through Invoke. An unknown code ends the application.
            switch (e.DelegateNumber)
            {
                case 5000:
                    // IsBackground is set so that these dialog threads cannot keep the process
                    // alive after the main thread ends.
                    var threadA = new Thread(OpenWaitDialogK5000);
                    threadA.IsBackground = true;
                    threadA.Start();
                    break;
                case 5001:
                    var threadYakudoku = new Thread(OpenWaitDialogK5001);
                    threadYakudoku.IsBackground = true;
                    threadYakudoku.Start();
                    break;
                case 5002:
                    var threadB = new Thread(OpenWaitDialogK5002);
                    threadB.IsBackground = true;
                    threadB.Start();
                    break;
                case 5004:
                    var threadD = new Thread(OpenWaitDialogK5004);
                    threadD.IsBackground = true;
                    threadD.Start();
                    break;
                case 5005:
                    var threadE = new Thread(OpenWaitDialogK5005);
                    threadE.IsBackground = true;
                    threadE.Start();
                    break;
                case 0:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        // Code 0 is the end of a temp-data search: the grid is rebuilt from
                        // DtTempDetail, the edit and undo state is cleared, and the buttons for
                        // existing temp data are enabled.
                        ShowDataGrid();
                        this._isDirty = false;
                        uiButtonUndoGrid.SetUndoDataSource(null);
                        // Turns the view model's year-month into a label, e.g. "2021-02" becomes
                        // "2021年02月分".
                        uiTextWorkingYearMonth.Text = this._viewModel.WorkingYearMonth.Replace("-","年") + "月分";

                        SetEnableControl(ControlEventEnum.InitializeHasTempData);
                    });
                    break;
                case 1:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        // Code 1 follows a successful file read: the data sits only in temp tables
                        // (UnRegistered), and a search is started to show it, which later leads to
                        // code 0.
                        _viewModel.TemporaryDataStatus =
                            CcusWorkingHistoryCsvImportFormViewModel.TemporaryDataStatusEnum.UnRegistered;
                        _viewModel.EventSearchTemp();
                    });
                    break;
                case 2:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        // 取込完了後の後始末
                        this._isDirty = false;
                        uiButtonUndoGrid.SetUndoDataSource(null);
                        SetEnableControl(ControlEventEnum.ButtonExecuteComplete);
                        // Code 2 runs after an import. The action history and the import-file
                        // history are written first. The copied CCUS files are then deleted using
                        // the names in DtTempHeader, the temp tables are deleted, and the grid and
                        // month label are emptied. The status then returns to Empty, so closing
                        // asks nothing.
                        _viewModel.AddActionHistoryImportCcusWorkingHistoryCsv();
                        _viewModel.CreateImportFileHistory();
                        DeleteCCUSFilesFromTempHeader();
                        _viewModel.DeleteTempTables();
                        _viewModel.DtTempDetail.Rows.Clear();
                        uiGridWorkingHistoryDetailDaily.Columns.Clear();
                        uiTextWorkingYearMonth.Text = string.Empty;
                        _viewModel.TemporaryDataStatus =
                            CcusWorkingHistoryCsvImportFormViewModel.TemporaryDataStatusEnum.Empty;
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003");
                    });
                    break;

                // 一時保存完了
                case 4:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker) delegate {
                        // Code 4 follows a temporary save. The edits are now stored, so dirty and
                        // undo are cleared and the status becomes TemporaryRegistration; a later
                        // close then asks only if new edits are made.
                        this._isDirty = false;
                        uiButtonUndoGrid.SetUndoDataSource(null);
                        this._viewModel.TemporaryDataStatus = CcusWorkingHistoryCsvImportFormViewModel.TemporaryDataStatusEnum.TemporaryRegistration;
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0031");
                    });
                    break;
                case 5:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        // Code 5 only reapplies the gray-out after a re-check, with no message.
                        ReSetGrayoutCells();
                    });
                    break;
                case 6:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        var dataRows = _viewModel.DtTempDetail.AsEnumerable();
                        // Code 6 goes ahead only when at least one row has import_whether equal to
                        // "0". If no row does, the user gets W0231; otherwise a yes/no question
                        // (C0045) must be answered Yes before the import starts.
                        if (dataRows.Where(x => x.Field<string>("import_whether") == "0").Count() == 0)
                        {
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0231");
                            return;
                        }
                        if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0045") == DialogResult.No)
                        {
                            return;
                        }
                        _viewModel.EventImportTempToWorkingHistory();
                    });
                    break;
                case 10:
                    CommonTools.CloseWaitDialog();
                    // エラーメッセージ出力
                    ShowOutputMessage(e.DelegateString);
                    break;
                case 20:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0012");
                    });
                    break;
                default:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker) delegate{
                        // Any code not handled above is treated as fatal: E0001 is shown, the
                        // close routine runs, and the process exits with code 1.
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        CloseForm();
                        Environment.Exit(1);
                    });
                    break;
            }
        }

        /// <summary>
        /// Each of these wrappers binds one mode number, so it can be passed as a parameterless
        /// ThreadStart to a new Thread.
        /// </summary>
        private void OpenWaitDialogK5000()
        {
            OpenWaitDialog(5000);
        }

        private void OpenWaitDialogK5001()
        {
            OpenWaitDialog(5001);
        }

        private void OpenWaitDialogK5002()
        {
            OpenWaitDialog(5002);
        }

        private void OpenWaitDialogK5004()
        {
            OpenWaitDialog(5004);
        }

        private void OpenWaitDialogK5005()
        {
            OpenWaitDialog(5005);
        }

        #endregion

        #region 独自メソッド

        /// <summary>
        ///     待機ダイアログ表示
        /// </summary>
        /// <param name="mode"></param>
        private void OpenWaitDialog(int mode)
        {
            // Maps each mode to the wait text shown to the user. Any other mode shows no dialog.
            switch (mode)
            {
                case 5000:
                    OpenWaitDialog("一時保存データを検索しています...");
                    break;
                case 5001:
                    OpenWaitDialog("ファイルの取り込みを実行しています...");
                    break;
                case 5002:
                    OpenWaitDialog("ファイルの内容を確認しています...");
                    break;
                case 5004:
                    OpenWaitDialog("データを保存しています...");
                    break;
                case 5005:
                    OpenWaitDialog("データを確認しています...");
                    break;
                default:
                    break;
            }
        }

        private void OpenWaitDialog(string message)
        {
            // Called from the background threads started in CallBackDelegatedEvent, so the dialog
            // is opened through Invoke on the form's UI thread.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) delegate { CommonTools.OpenWaitDialog(this, message); });
                return;
            }

            CommonTools.OpenWaitDialog(this, message);
        }

        /// <summary>
        ///     エラーメッセージ表示
        /// </summary>
        /// <param name="errorCode"></param>
        private void ShowOutputMessage(string errorCode)
        {
            // The message ID is passed on unchanged, so the view model decides which warning text
            // appears.
            Invoke((MethodInvoker) delegate 
            { 
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, errorCode);
            });
        }


        /// <summary>
        ///     入力画面の初期化
        /// </summary>
        private void LoadForm()
        {
            //画面タイトル設定
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("CCUS就業履歴一覧ファイル取込", true);
            // Blanked first, so a failure in the calls that follow does not leave the designer's
            // sample text on screen.
            uiTextSiteId.Text = string.Empty;

            _viewModel.GetConstructionTreeTable();

            //共済契約者
            uiTextKyosaiKeiyakuName.Text = ApplicationCommon.GetCompanyCodeAndName(
                ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(_viewModel.CurrentCondition
            .SelectedContractorKyosaiKeiyakuCode), _viewModel.CurrentCondition.SelectedContractorBranchCode,
                _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName,
                _viewModel.CurrentCondition.SelectedContractorCompanyNameAlias,
                string.Empty, string.Empty, true, false);

            //現場情報
            uiTextSiteId.Text = _viewModel.GetSiteId();
            // 工事コードは申請工事コードを優先的に表示する
            uiTextConstructionCode.Text =
                string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedApplicationConstructionCode)
                    ? _viewModel.CurrentCondition.SelectedConstructionCode
                    : _viewModel.CurrentCondition.SelectedApplicationConstructionCode;
            // 工事名は変更工事名があればそちらを、ない場合は工事名を表示する
            uiTextConstructionName.Text =
                string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionNameAlias)
                    ? _viewModel.CurrentCondition.SelectedConstructionName
                    : _viewModel.CurrentCondition.SelectedConstructionNameAlias;

            var str = BrisaTra.Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionStartingDate, true);
            var end = BrisaTra.Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionCompletionDate, true);
            // Both dates are reformatted by the shared helper and joined with a full-width tilde
            // into one period string.
            uiTextConstructionDate.Text = $"{str}　～　{end}";
            uiTextFileName.Text = string.Empty;
            uiTextWorkingYearMonth.Text = string.Empty;
            uiTextRecordCount.Text = string.Empty;
            // Ties the undo button to the grid, with summary_stamps as its column argument and the
            // construction's electronic-application status.
            uiButtonUndoGrid.InitializeUndoGridButton(uiGridWorkingHistoryDetailDaily, "summary_stamps", _viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus);
        }

        /// <summary>
        ///     画面操作時のコントロール controlEvent
        /// </summary>
        /// <param name="eventEnum"></param>
        private void SetEnableControl(ControlEventEnum eventEnum)
        {
            // Each event sets the same five buttons. Only SelectedFile enables the confirm button,
            // and only InitializeHasTempData enables re-check, temp save, import and CSV view. The
            // no-data and import-complete states disable all five.
            switch (eventEnum)
            {
                case ControlEventEnum.InitializeNoTempData:
                    uiButtonConfirm.Enabled = false;
                    uiButtonCanImportDisplay.Enabled = false;
                    uiButtonSaveTemp.Enabled = false;
                    uiButtonExecuteImport.Enabled = false;
                    uiButtonDisplayInCSV.Enabled = false;
                    break;
                case ControlEventEnum.InitializeHasTempData:
                    uiButtonConfirm.Enabled = false;
                    uiButtonCanImportDisplay.Enabled =
                        true;
                    uiButtonSaveTemp.Enabled = true;
                    uiButtonExecuteImport.Enabled = true;
                    uiButtonDisplayInCSV.Enabled = true;
                    break;

                case ControlEventEnum.SelectedFile:
                    uiButtonConfirm.Enabled = true;
                    uiButtonCanImportDisplay.Enabled =
                        false;
                    uiButtonSaveTemp.Enabled = false;
                    uiButtonExecuteImport.Enabled = false;
                    uiButtonDisplayInCSV.Enabled = false;
                    break;
                case ControlEventEnum.ButtonExecuteComplete:
                    uiButtonConfirm.Enabled = false;
                    uiButtonCanImportDisplay.Enabled =
                        false;
                    uiButtonSaveTemp.Enabled = false;
                    uiButtonExecuteImport.Enabled = false;
                    uiButtonDisplayInCSV.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        ///     画面を閉じる
        /// </summary>
        private void CloseForm()
        {
            // Empty closes without asking. UnRegistered always asks (C0012); on Yes it deletes the
            // copied files and temp tables, because the data was never saved.
            // TemporaryRegistration asks only when there are unsaved grid edits and keeps the
            // stored temp data. A No answer returns before _canCloseForm is set, so the form stays
            // open.
            switch (_viewModel.TemporaryDataStatus)
            {
                case CcusWorkingHistoryCsvImportFormViewModel.TemporaryDataStatusEnum.Empty:
                    break;

                case CcusWorkingHistoryCsvImportFormViewModel.TemporaryDataStatusEnum.UnRegistered:

                    if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0012") == DialogResult.No) return;

                    DeleteCCUSFilesFromTempHeader();
                    _viewModel.DeleteTempTables();

                    break;

                case CcusWorkingHistoryCsvImportFormViewModel.TemporaryDataStatusEnum.TemporaryRegistration:

                    if (_isDirty &&
                    ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0012") == DialogResult.No)
                        return;
                    break;
            }

            // The flag must be set before the close request, otherwise FormClosing would cancel it
            // again and call back into this method.
            _canCloseForm = true;
            Helper.FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 簡易ガイド等 ラベル の表示の制御
        /// </summary>
        private void ToggleGuideLabel()
        {
            // Each click flips the state: the button text changes and the eleven guide labels are
            // shown or hidden together.
            _guideFlag = !_guideFlag;

            if (_guideFlag)
                uiButtonManual.Text = "マニュアル非表示";
            else
                uiButtonManual.Text = "簡易マニュアル";

            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;
            uiLabelGuide08.Visible = _guideFlag;
            uiLabelGuide09.Visible = _guideFlag;
            uiLabelGuide10.Visible = _guideFlag;
            uiLabelGuide11.Visible = _guideFlag;
        }

        /// <summary>
        /// ファイルが正しく選択されているかどうか
        /// </summary>
        /// <returns></returns>
        private bool CanConfirm()
        {
            // Only checks that some text is present. Whether the path exists is not checked here.
            return uiTextFileName.Text.Length > 0;
        }

        /// <summary>
        /// ファイル選択
        /// </summary>
        private void SelectFile()
        {
            //デスクトップをデフォルトにしておく。（前回のフォルダが存在すれば、そちらが優先される）
            var strDefaultDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            var viewModelInputDirPath = _viewModel.CurrentCondition.InputDirPath;
            // The last input folder from the current condition is used only when it is non-empty
            // and still exists; otherwise the dialog opens on the desktop.
            if (viewModelInputDirPath != "" && Directory.Exists(viewModelInputDirPath))
            {
                strDefaultDir = viewModelInputDirPath;
            }

            var fileDialogKyosaiShikakuTorikomi = new OpenFileDialog
            {
                FileName = @"",
                InitialDirectory = strDefaultDir,
                FilterIndex = 1,
                Title = @"取込ファイルを選択してください",
                RestoreDirectory = true,
                //取り込みファイルは存在する前提なので、ファイルもパスも存在する場合のみ選択できるようにしている。
                CheckFileExists = true,
                CheckPathExists = true
            };

            fileDialogKyosaiShikakuTorikomi.Filter = @"CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";

            if (fileDialogKyosaiShikakuTorikomi.ShowDialog() != DialogResult.OK) return;
            uiTextFileName.Text = fileDialogKyosaiShikakuTorikomi.FileName;
            // After a file is chosen, its folder is saved back to the current condition so that
            // the next dialog opens there. A cancelled dialog returns earlier and changes nothing.
            _viewModel.UpdateCurrentCondition(Path.GetDirectoryName(fileDialogKyosaiShikakuTorikomi.FileName));
        }

        /// <summary>
        /// ファイルを変換して一時テーブルに登録する
        /// </summary>
        private void ExecuteConfirmFile()
        {
            // 再読込の場合
            if (_viewModel.TemporaryDataStatus ==
                CcusWorkingHistoryCsvImportFormViewModel.TemporaryDataStatusEnum.TemporaryRegistration)
            {
                // When the data is already stored as TemporaryRegistration, reading a new file
                // replaces it, so the user must confirm (C0043) first.
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0043") == DialogResult.No)
                    return;
            }

            // Old copied files and temp tables are removed, and the grid rows emptied, before the
            // new file is read. This keeps rows from two files from mixing.
            DeleteCCUSFilesFromTempHeader();
            _viewModel.DeleteTempTables();
            // グリッドも空に
            _viewModel.DtTempDetail.Rows.Clear();

            // ユーザー入力値
            var filepath = uiTextFileName.Text.Trim();

            // The read runs in the view model and reports back through the delegated event: code 1
            // on success, or an error code.
            _viewModel.EventReadCSVFileConfirmAndInsertTemp(filepath);
        }

        /// <summary>
        /// 一時データをグリッドに表示し、取込可否を表示する
        /// </summary>
        private void ShowDataGrid()
        {
            // Autosize is stopped before the columns are rebuilt, and the grid is rebound to
            // DtTempDetail, which creates a column for each table column.
            ApplicationCommon.StopAutoSize(uiGridWorkingHistoryDetailDaily);
            uiGridWorkingHistoryDetailDaily.Columns.Clear();
            uiGridWorkingHistoryDetailDaily.DataSource = _viewModel.DtTempDetail;
            SetGridDataFormat(uiGridWorkingHistoryDetailDaily);
            // The flag keeps the EndEdit inside CanImportDisplay from firing the worker-code edit
            // handlers during this rebuild.
            this._nowFiltering = true;
            CanImportDisplay(false);
            this._nowFiltering = false;
        }

        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                gridView.ReadOnly = false;
                var count = gridView.Columns.Count;
                // All columns start hidden, and only the chosen ones are shown below. Columns 0, 1
                // and 4 to 7 are addressed by position, so they depend on the column order of
                // DtTempDetail.
                for (var c = 0; c < count; c++)
                {
                    gridView.Columns[c].Visible = false;
                }

                View.Helper.CommonViewHelper.FormatDataGridViewFont(gridView);

                // 番号
                gridView.Columns[0].MinimumWidth = 50;
                gridView.Columns[0].Width = 50;
                gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[0].ReadOnly = true;
                gridView.Columns[0].Visible = true;
                // 取込可否
                gridView.Columns[1].MinimumWidth = 250;
                gridView.Columns[1].Width = 250;
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[1].ReadOnly = true;
                gridView.Columns[1].Visible = true;
                // 被共済者番号
                gridView.Columns["KyosaiWorkerCodeDisplay"].MinimumWidth = 150;
                gridView.Columns["KyosaiWorkerCodeDisplay"].Width = 150;
                gridView.Columns["KyosaiWorkerCodeDisplay"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["KyosaiWorkerCodeDisplay"].ReadOnly = false;
                gridView.Columns["KyosaiWorkerCodeDisplay"].Visible = true;
                // The display index is fixed so the sortable worker-code column always sits third,
                // whatever its position in the table.
                gridView.Columns["KyosaiWorkerCodeDisplay"].DisplayIndex = 2; //ソートする列には表示順も指定しておく
                // 被共済者名
                gridView.Columns[4].MinimumWidth = 200;
                gridView.Columns[4].Width = 200;
                gridView.Columns[4].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[4].ReadOnly = true;
                gridView.Columns[4].Visible = true;
                // 技能者フリガナ
                gridView.Columns[5].MinimumWidth = 200;
                gridView.Columns[5].Width = 200;
                gridView.Columns[5].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[5].ReadOnly = true;
                gridView.Columns[5].Visible = true;
                // 技能者ID
                gridView.Columns[6].MinimumWidth = 180;
                gridView.Columns[6].Width = 180;
                gridView.Columns[6].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[6].ReadOnly = true;
                gridView.Columns[6].Visible = true;
                // 合計値
                gridView.Columns[7].MinimumWidth = 100;
                gridView.Columns[7].Width = 100;
                gridView.Columns[7].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[7].ReadOnly = true;
                gridView.Columns[7].Visible = true;


                gridView.Columns[0].HeaderText = @"No.";
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                gridView.Columns[1].HeaderText = @"取込可否";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns["KyosaiWorkerCodeDisplay"].HeaderText = @"被共済者番号";
                gridView.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[4].HeaderText = @"被共済者シメイ" + Environment.NewLine + @"（就労ツールマスタ）";
                gridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns[5].HeaderText = @"技能者フリガナ" + Environment.NewLine + @"（CCUSシメイ）";
                gridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns[6].HeaderText = @"技能者ID";
                gridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns[7].HeaderText = @"日数合計";
                gridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // There are always 31 day columns, starting at ColumnNumberDate01StampsIdxOnGrid.
                var max_count = _viewModel.ColumnNumberDate01StampsIdxOnGrid + 31;
                // 対象月の月初 の日   
                var d = ApplicationCommon.String2DateTime(_viewModel.WorkingYearMonth.Replace("-", "/") + @"/01");
                // 対象月の月初 の日
                var first_date_of_month = d.Value;
                // 翌月の月初 の日
                var first_date_of_last_month = first_date_of_month.AddMonths(1);
                // 対象月の末日 の日
                var last_date_of_last_month = first_date_of_last_month.AddDays(-1);

                // 対象月の日数分だけ日付を設定し、それ以降は空にする
                var list = new List<string>();
                // Builds the 31 day labels for the month. For "2021-02" the last day is 28, so
                // entries 1 to 28 are "01" to "28" and entries 29 to 31 are empty.
                for (var i = 1; i <= 31; i++)
                {
                    if (last_date_of_last_month.Day < i)
                    {
                        list.Add(@"");
                    }
                    else
                    {
                        list.Add(string.Format("{0:D2}", i));
                    }
                }

                gridView.EnableHeadersVisualStyles = false;

                for (var i = _viewModel.ColumnNumberDate01StampsIdxOnGrid; i < max_count; i++)
                {
                    var listIndex = i - _viewModel.ColumnNumberDate01StampsIdxOnGrid;
                    var enabled = list[listIndex] != "";
                    // Columns with an empty label, the days beyond the month's end, are hidden.
                    // Their dates are still computed, so they fall in the next month.
                    gridView.Columns[i].Visible = enabled;

                    var d2 = first_date_of_month.AddDays(listIndex);
                    var dayOfWeek = "(" + d2.ToString("ddd") + ")";
                    gridView.Columns[i].HeaderText = " " + list[listIndex] + Environment.NewLine + dayOfWeek + "";
                    // Sunday headers are red, Saturday headers blue, and other days black.
                    // EnableHeadersVisualStyles was turned off above so these colours are actually
                    // drawn.
                    switch (d2.DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            gridView.Columns[i].HeaderCell.Style.ForeColor = _red;
                            break;
                        case DayOfWeek.Saturday:
                            gridView.Columns[i].HeaderCell.Style.ForeColor = _blue;
                            break;
                        default:
                            gridView.Columns[i].HeaderCell.Style.ForeColor = _black;
                            break;
                    }

                    gridView.Columns[i].Width = 40;
                    // The first day column gets a month prefix and a width of 55; e.g. " 01" plus
                    // a newline and "(ddd)" becomes "02/01", a newline, then "  (ddd)". A day-1
                    // date past the end of a short month also gets the prefix, but its column is
                    // hidden.
                    if (listIndex == 0 || d2.Day == 1)
                    {
                        gridView.Columns[i].HeaderText = string.Format("{0:D2}", d2.Month) + @"/" + gridView.Columns[i].HeaderText.Trim().Replace(@"(", @"  (");
                        gridView.Columns[i].Width = 55;
                    }

                    gridView.Columns[i].MinimumWidth = 40;
                    gridView.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    gridView.Columns[i].ReadOnly = true;
                }

                GridViewSetting(gridView);

                gridView.ClearSelection();
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // Formatting errors are logged and rethrown, so callers such as ShowDataGrid stop
                // at that point.
                throw;
            }
        }

        /// <summary>
        ///     一覧画面の以下を設定
        ///     ・行ヘッダーの非表示
        ///     ・行追加の禁止
        ///     ・行の高さ変更の禁止
        ///     ・合計列までの固定
        ///     ・列ヘッダーの高さ
        /// </summary>
        /// <param name="gridView"></param>
        public static void GridViewSetting(DataGridView gridView)
        {
            try
            {
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                // 合計スタンプ列までを固定する
                gridView.Columns["summary_stamps"].Frozen = true;

                gridView.RowHeadersDefaultCellStyle.BackColor = System.Drawing.Color.White;
                // 日付部分の列ヘッダーの高さを上げておく
                gridView.ColumnHeadersHeight = 40; 
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        private void ReSetGrayoutCells()
        {
            // Walks a snapshot list of the rows and sets each row's worker-code cell from the
            // first two characters of its message column.
            foreach (DataRow dRow in _viewModel.DtTempDetail.AsEnumerable().ToList())
            {
                var first2Chars = dRow.Field<string>("message").Substring(0, 2);
                // Messages starting with "8．", "9．", "10" or "12" lock the worker-code cell; e.g.
                // "10…" locks it, while "1．…" does not match and stays editable.
                if (first2Chars == "8．" || first2Chars == "9．" || first2Chars == "10" || first2Chars == "12")
                {
                    SetEnabledGridKyosaiWorkerCode(dRow, false);
                }
                else
                {
                    SetEnabledGridKyosaiWorkerCode(dRow, true);
                }
            }
        }

        /// <summary>
        /// 再取込み可否判定とグリッド取込可否再表示
        /// </summary>
        private void CanImportDisplay(bool isImport)
        {
            // Commits any cell still being edited, so the view model judges the current values.
            // The form is passed so the view model can work with it.
            uiGridWorkingHistoryDetailDaily.EndEdit();// 編集中データを確定してから判定
            _viewModel.EventCanImportDisplay(isImport, this);

        }

        void SetEnabledGridKyosaiWorkerCode(DataRow dRow, bool enabled)
        {
            var seqno = dRow["seq_no"].ToString();
            // Finds the grid row by comparing seq_no as text. First throws when no grid row has
            // that seq_no.
            DataGridViewRow row = uiGridWorkingHistoryDetailDaily.Rows.Cast<DataGridViewRow>().Where(x => x.Cells["seq_no"].Value.ToString() == seqno).First();
            var uiCell = uiGridWorkingHistoryDetailDaily[row.Cells["KyosaiWorkerCodeDisplay"].ColumnIndex, row.Index];
            // Editable cells are light yellow, and locked cells gray and read-only.
            uiCell.Style.BackColor = enabled ? System.Drawing.Color.LightYellow : System.Drawing.Color.Gray;
            uiCell.ReadOnly = !enabled;
        }

        /// <summary>
        ///     一時保存
        /// </summary>
        private void ExecuteSaveTemp()
        {
            // Nothing is saved unless the user confirms C0044.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0044") == DialogResult.No) return;
            
            // 未登録の場合、取込ファイルをCCUSフォルダに上書きコピーする
            if (_viewModel.TemporaryDataStatus ==
                CcusWorkingHistoryCsvImportFormViewModel.TemporaryDataStatusEnum.UnRegistered)
            {
                // Only for data not yet saved: the source file is copied into the CCUS folder
                // (created if missing), overwriting any file of the same name. If the text box no
                // longer names an existing file, the copy is skipped but the save still runs.
                if (File.Exists(uiTextFileName.Text))
                {
                    var filename = Path.GetFileName(uiTextFileName.Text);

                    if (!Directory.Exists(_viewModel.CCUSFolderFullPath))
                    {
                        Directory.CreateDirectory(_viewModel.CCUSFolderFullPath);
                    }
                    string new_path = Path.Combine(_viewModel.CCUSFolderFullPath, filename);
                    File.Copy(uiTextFileName.Text, new_path, true);
                }
            }

            _viewModel.EventSaveTemp();
        }

        private void DeleteCCUSFilesFromTempHeader()
        {
            // Deletes one file from the CCUS folder for each FILE_NAME in the temp header. When
            // the header is empty, nothing is deleted.
            foreach (var filename in _viewModel.DtTempHeader.AsEnumerable().Select(x => x.Field<string>("FILE_NAME")).ToList())
            {
                BrisaTra.Util.DeleteFile(Path.Combine(_viewModel.CCUSFolderFullPath, filename));
            }
        }

        /// <summary>
        ///     取込予定データをCSVで表示
        /// </summary>
        private void CreateCSVFileFromGrid()
        {
            // The path is cleared first, so a leftover path from an earlier run is never opened.
            _viewModel.CSVFromGridFullPath = string.Empty;
            var result = _viewModel.CreateCsvFileFromGrid();
            // The file is opened only when the view model returns 0 and has set a path. Opening
            // hands the path to the shell, and a failure is logged and shown as W0240 instead of
            // being thrown.
            if (result == 0)
            {
                var fileFullPath = _viewModel.CSVFromGridFullPath;
                if (!string.IsNullOrEmpty(fileFullPath))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(fileFullPath);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        NLogger.Error(e.Message);
                        NLogger.Error(e.StackTrace);
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0240");
                    }
                }
            }
        }

        #endregion

        #region デザイナー

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Label uiTitleSeparater;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.TextBox uiTextSiteId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox uiTextConstructionDate;
        private System.Windows.Forms.TextBox uiTextConstructionCode;
        private System.Windows.Forms.Label uiLabelConstructionCodeKizon;
        private System.Windows.Forms.Label uiLabelConstructionDateKizon;
        private System.Windows.Forms.TextBox uiTextConstructionName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox uiTextKyosaiKeiyakuName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel uiPanelDropDown;
        private System.Windows.Forms.Button uiButtonConfirm;
        internal System.Windows.Forms.DataGridView uiGridWorkingHistoryDetailDaily;
        private System.Windows.Forms.Button uiButtonCanImportDisplay;
        private System.Windows.Forms.Button uiButtonSaveTemp;
        private System.Windows.Forms.Button uiButtonExecuteImport;
        private System.Windows.Forms.Button uiButtonDisplayInCSV;
        private BrisaTra.UndoControls.UndoGridButton uiButtonUndoGrid;
        private System.Windows.Forms.TextBox uiTextWorkingYearMonth;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Label uiLabelGuide08;
        private System.Windows.Forms.Label uiLabelGuide09;
        private System.Windows.Forms.Label uiLabelGuide10;
        private System.Windows.Forms.Label uiLabelGuide11;
        private System.Windows.Forms.TextBox uiTextFileName;
        private System.Windows.Forms.Label uiLabelDropArea;
        private System.Windows.Forms.Button uiButtonSelectFile;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox uiTextRecordCount;

        /// <summary>
        ///     使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     デザイナー サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle gridCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CcusWorkingHistoryCsvImportForm));
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiTitleSeparater = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiTextSiteId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uiTextConstructionDate = new System.Windows.Forms.TextBox();
            this.uiTextConstructionCode = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionCodeKizon = new System.Windows.Forms.Label();
            this.uiLabelConstructionDateKizon = new System.Windows.Forms.Label();
            this.uiTextConstructionName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.uiPanelDropDown = new System.Windows.Forms.Panel();
            this.uiTextFileName = new System.Windows.Forms.TextBox();
            this.uiLabelDropArea = new System.Windows.Forms.Label();
            this.uiButtonSelectFile = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.uiButtonConfirm = new System.Windows.Forms.Button();
            this.uiGridWorkingHistoryDetailDaily = new System.Windows.Forms.DataGridView();
            this.uiButtonCanImportDisplay = new System.Windows.Forms.Button();
            this.uiButtonSaveTemp = new System.Windows.Forms.Button();
            this.uiButtonExecuteImport = new System.Windows.Forms.Button();
            this.uiButtonDisplayInCSV = new System.Windows.Forms.Button();
            this.uiButtonUndoGrid = new BrisaTra.UndoControls.UndoGridButton();
            this.uiTextWorkingYearMonth = new System.Windows.Forms.TextBox();
            this.uiTextRecordCount = new System.Windows.Forms.TextBox();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiLabelGuide10 = new System.Windows.Forms.Label();
            this.uiLabelGuide11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.uiPanelDropDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistoryDetailDaily)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.uiButtonManual.ForeColor = System.Drawing.Color.White;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 240;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiTitleSeparater
            // 
            this.uiTitleSeparater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiTitleSeparater.Enabled = false;
            this.uiTitleSeparater.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiTitleSeparater.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTitleSeparater.Location = new System.Drawing.Point(15, 55);
            this.uiTitleSeparater.Name = "uiTitleSeparater";
            this.uiTitleSeparater.Size = new System.Drawing.Size(1235, 1);
            this.uiTitleSeparater.TabIndex = 243;
            this.uiTitleSeparater.UseMnemonic = false;
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonClose.ForeColor = System.Drawing.Color.White;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 241;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.BackColor = System.Drawing.Color.White;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(459, 33);
            this.uiLabelTitle.TabIndex = 242;
            this.uiLabelTitle.Text = "CCUS就業履歴一覧ファイル取込";
            // 
            // uiTextSiteId
            // 
            this.uiTextSiteId.BackColor = System.Drawing.Color.White;
            this.uiTextSiteId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextSiteId.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSiteId.Location = new System.Drawing.Point(313, 109);
            this.uiTextSiteId.Name = "uiTextSiteId";
            this.uiTextSiteId.ReadOnly = true;
            this.uiTextSiteId.Size = new System.Drawing.Size(843, 21);
            this.uiTextSiteId.TabIndex = 413;
            this.uiTextSiteId.TabStop = false;
            this.uiTextSiteId.Text = "123456789012345 ○×橋";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(163, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 21);
            this.label3.TabIndex = 414;
            this.label3.Text = "現場ID";
            // 
            // uiTextConstructionDate
            // 
            this.uiTextConstructionDate.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionDate.Location = new System.Drawing.Point(313, 196);
            this.uiTextConstructionDate.Name = "uiTextConstructionDate";
            this.uiTextConstructionDate.ReadOnly = true;
            this.uiTextConstructionDate.Size = new System.Drawing.Size(344, 21);
            this.uiTextConstructionDate.TabIndex = 431;
            this.uiTextConstructionDate.TabStop = false;
            this.uiTextConstructionDate.Text = "123456789012345 ○×橋";
            // 
            // uiTextConstructionCode
            // 
            this.uiTextConstructionCode.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCode.Location = new System.Drawing.Point(313, 138);
            this.uiTextConstructionCode.Name = "uiTextConstructionCode";
            this.uiTextConstructionCode.ReadOnly = true;
            this.uiTextConstructionCode.Size = new System.Drawing.Size(344, 21);
            this.uiTextConstructionCode.TabIndex = 430;
            this.uiTextConstructionCode.TabStop = false;
            this.uiTextConstructionCode.Text = "123456789012345 ○×橋";
            // 
            // uiLabelConstructionCodeKizon
            // 
            this.uiLabelConstructionCodeKizon.AutoSize = true;
            this.uiLabelConstructionCodeKizon.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCodeKizon.Location = new System.Drawing.Point(163, 138);
            this.uiLabelConstructionCodeKizon.Name = "uiLabelConstructionCodeKizon";
            this.uiLabelConstructionCodeKizon.Size = new System.Drawing.Size(99, 21);
            this.uiLabelConstructionCodeKizon.TabIndex = 433;
            this.uiLabelConstructionCodeKizon.Text = "工事コード";
            // 
            // uiLabelConstructionDateKizon
            // 
            this.uiLabelConstructionDateKizon.AutoSize = true;
            this.uiLabelConstructionDateKizon.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionDateKizon.Location = new System.Drawing.Point(163, 196);
            this.uiLabelConstructionDateKizon.Name = "uiLabelConstructionDateKizon";
            this.uiLabelConstructionDateKizon.Size = new System.Drawing.Size(94, 21);
            this.uiLabelConstructionDateKizon.TabIndex = 432;
            this.uiLabelConstructionDateKizon.Text = "工事期間";
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.Location = new System.Drawing.Point(313, 167);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.Size = new System.Drawing.Size(843, 21);
            this.uiTextConstructionName.TabIndex = 434;
            this.uiTextConstructionName.TabStop = false;
            this.uiTextConstructionName.Text = "123456789012345 ○×橋";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(163, 167);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 21);
            this.label4.TabIndex = 435;
            this.label4.Text = "工事名";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(17, 109);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 21);
            this.label6.TabIndex = 437;
            this.label6.Text = "工事情報";
            // 
            // uiTextKyosaiKeiyakuName
            // 
            this.uiTextKyosaiKeiyakuName.BackColor = System.Drawing.Color.White;
            this.uiTextKyosaiKeiyakuName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuName.Location = new System.Drawing.Point(163, 68);
            this.uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            this.uiTextKyosaiKeiyakuName.ReadOnly = true;
            this.uiTextKyosaiKeiyakuName.Size = new System.Drawing.Size(495, 21);
            this.uiTextKyosaiKeiyakuName.TabIndex = 438;
            this.uiTextKyosaiKeiyakuName.TabStop = false;
            this.uiTextKyosaiKeiyakuName.Text = "1004567 000 あいうえお建設";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(17, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 21);
            this.label1.TabIndex = 439;
            this.label1.Text = "元請会社";
            // 
            // uiPanelDropDown
            // 
            this.uiPanelDropDown.AllowDrop = true;
            this.uiPanelDropDown.BackColor = System.Drawing.Color.Transparent;
            this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
            this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
            this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
            this.uiPanelDropDown.Controls.Add(this.pictureBox1);
            this.uiPanelDropDown.Location = new System.Drawing.Point(12, 223);
            this.uiPanelDropDown.Name = "uiPanelDropDown";
            this.uiPanelDropDown.Size = new System.Drawing.Size(851, 141);
            this.uiPanelDropDown.TabIndex = 440;
            this.uiPanelDropDown.DragDrop += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragDrop);
            this.uiPanelDropDown.DragEnter += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragEnter);
            // 
            // uiTextFileName
            // 
            this.uiTextFileName.BackColor = System.Drawing.Color.White;
            this.uiTextFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextFileName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.Location = new System.Drawing.Point(161, 26);
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.Size = new System.Drawing.Size(276, 28);
            this.uiTextFileName.TabIndex = 26;
            this.uiTextFileName.TextChanged += new System.EventHandler(this.UiTextFileName_TextChanged);
            // 
            // uiLabelDropArea
            // 
            this.uiLabelDropArea.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDropArea.Location = new System.Drawing.Point(47, 61);
            this.uiLabelDropArea.Name = "uiLabelDropArea";
            this.uiLabelDropArea.Size = new System.Drawing.Size(757, 64);
            this.uiLabelDropArea.TabIndex = 28;
            this.uiLabelDropArea.Text = "または、建設キャリアアップシステムからの2-4 就業履歴一覧（月別カレンダー）CSVファイルを\r\nドラッグアンドドロップしてください。対象工事に月末以外の締日が設定されている場合でも、\r\n当該月の就労実績については月末まで承認した上でのダウンロードを推奨します";
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFile.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectFile.Location = new System.Drawing.Point(15, 21);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new System.Drawing.Size(121, 37);
            this.uiButtonSelectFile.TabIndex = 25;
            this.uiButtonSelectFile.Text = "ファイル選択";
            this.uiButtonSelectFile.UseVisualStyleBackColor = false;
            this.uiButtonSelectFile.Click += new System.EventHandler(this.UiButtonSelectFile_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RensaRix.Properties.Resources.square_kadomaru_01;
            this.pictureBox1.Location = new System.Drawing.Point(1, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(848, 132);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConfirm.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConfirm.ForeColor = System.Drawing.Color.White;
            this.uiButtonConfirm.Location = new System.Drawing.Point(28, 358);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Size = new System.Drawing.Size(121, 37);
            this.uiButtonConfirm.TabIndex = 441;
            this.uiButtonConfirm.Text = "内容確認";
            this.uiButtonConfirm.UseVisualStyleBackColor = false;
            this.uiButtonConfirm.Click += new System.EventHandler(this.UiButtonConfirm_Click);
            // 
            // uiGridWorkingHistoryDetailDaily
            // 
            this.uiGridWorkingHistoryDetailDaily.AllowUserToAddRows = false;
            this.uiGridWorkingHistoryDetailDaily.AllowUserToDeleteRows = false;
            this.uiGridWorkingHistoryDetailDaily.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiGridWorkingHistoryDetailDaily.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = System.Drawing.SystemColors.Window;
            gridCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            gridCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            gridCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gridCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.uiGridWorkingHistoryDetailDaily.DefaultCellStyle = gridCellStyle;
            this.uiGridWorkingHistoryDetailDaily.Location = new System.Drawing.Point(27, 453);
            this.uiGridWorkingHistoryDetailDaily.Name = "uiGridWorkingHistoryDetailDaily";
            this.uiGridWorkingHistoryDetailDaily.ReadOnly = true;
            this.uiGridWorkingHistoryDetailDaily.RowHeadersWidth = 25;
            this.uiGridWorkingHistoryDetailDaily.RowTemplate.Height = 24;
            this.uiGridWorkingHistoryDetailDaily.Size = new System.Drawing.Size(1210, 181);
            this.uiGridWorkingHistoryDetailDaily.TabIndex = 442;
            this.uiGridWorkingHistoryDetailDaily.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridWorkingHistoryDetailDaily_CellValidated);
            this.uiGridWorkingHistoryDetailDaily.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.UiGridWorkingHistoryDetailDaily_CellValidating);
            this.uiGridWorkingHistoryDetailDaily.Sorted += new System.EventHandler(this.UiGridWorkingHistoryDetailDaily_Sorted);
            // 
            // uiButtonCanImportDisplay
            // 
            this.uiButtonCanImportDisplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonCanImportDisplay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonCanImportDisplay.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCanImportDisplay.ForeColor = System.Drawing.Color.White;
            this.uiButtonCanImportDisplay.Location = new System.Drawing.Point(28, 411);
            this.uiButtonCanImportDisplay.Name = "uiButtonCanImportDisplay";
            this.uiButtonCanImportDisplay.Size = new System.Drawing.Size(169, 37);
            this.uiButtonCanImportDisplay.TabIndex = 443;
            this.uiButtonCanImportDisplay.Text = "取込可否再表示";
            this.uiButtonCanImportDisplay.UseVisualStyleBackColor = false;
            this.uiButtonCanImportDisplay.Click += new System.EventHandler(this.UiButtonCanImportDisplay_Click);
            // 
            // uiButtonSaveTemp
            // 
            this.uiButtonSaveTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonSaveTemp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSaveTemp.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSaveTemp.ForeColor = System.Drawing.Color.White;
            this.uiButtonSaveTemp.Location = new System.Drawing.Point(205, 411);
            this.uiButtonSaveTemp.Name = "uiButtonSaveTemp";
            this.uiButtonSaveTemp.Size = new System.Drawing.Size(121, 37);
            this.uiButtonSaveTemp.TabIndex = 444;
            this.uiButtonSaveTemp.Text = "一時保存";
            this.uiButtonSaveTemp.UseVisualStyleBackColor = false;
            this.uiButtonSaveTemp.Click += new System.EventHandler(this.UiButtonSaveTemp_Click);
            // 
            // uiButtonExecuteImport
            // 
            this.uiButtonExecuteImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonExecuteImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExecuteImport.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExecuteImport.ForeColor = System.Drawing.Color.White;
            this.uiButtonExecuteImport.Location = new System.Drawing.Point(334, 411);
            this.uiButtonExecuteImport.Name = "uiButtonExecuteImport";
            this.uiButtonExecuteImport.Size = new System.Drawing.Size(121, 37);
            this.uiButtonExecuteImport.TabIndex = 445;
            this.uiButtonExecuteImport.Text = "取込実行";
            this.uiButtonExecuteImport.UseVisualStyleBackColor = false;
            this.uiButtonExecuteImport.Click += new System.EventHandler(this.UiButtonExecuteImport_Click);
            // 
            // uiButtonDisplayInCSV
            // 
            this.uiButtonDisplayInCSV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonDisplayInCSV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDisplayInCSV.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDisplayInCSV.ForeColor = System.Drawing.Color.White;
            this.uiButtonDisplayInCSV.Location = new System.Drawing.Point(1112, 411);
            this.uiButtonDisplayInCSV.Name = "uiButtonDisplayInCSV";
            this.uiButtonDisplayInCSV.Size = new System.Drawing.Size(121, 37);
            this.uiButtonDisplayInCSV.TabIndex = 446;
            this.uiButtonDisplayInCSV.Text = "CSVで表示";
            this.uiButtonDisplayInCSV.UseVisualStyleBackColor = false;
            this.uiButtonDisplayInCSV.Click += new System.EventHandler(this.UiButtonDisplayInCSV_Click);
            // 
            // uiButtonUndoGrid
            // 
            this.uiButtonUndoGrid.BackColor = System.Drawing.Color.White;
            this.uiButtonUndoGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiButtonUndoGrid.BackgroundImage")));
            this.uiButtonUndoGrid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.uiButtonUndoGrid.Enabled = false;
            this.uiButtonUndoGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonUndoGrid.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonUndoGrid.ForeColor = System.Drawing.Color.Black;
            this.uiButtonUndoGrid.Location = new System.Drawing.Point(942, 411);
            this.uiButtonUndoGrid.Name = "uiButtonUndoGrid";
            this.uiButtonUndoGrid.Size = new System.Drawing.Size(130, 37);
            this.uiButtonUndoGrid.TabIndex = 447;
            this.uiButtonUndoGrid.TabStop = false;
            this.uiButtonUndoGrid.UseVisualStyleBackColor = false;
            this.uiButtonUndoGrid.Click += new System.EventHandler(this.UiButtonUndoGrid_Click);
            // 
            // uiTextWorkingYearMonth
            // 
            this.uiTextWorkingYearMonth.BackColor = System.Drawing.Color.White;
            this.uiTextWorkingYearMonth.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextWorkingYearMonth.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextWorkingYearMonth.Location = new System.Drawing.Point(194, 366);
            this.uiTextWorkingYearMonth.Name = "uiTextWorkingYearMonth";
            this.uiTextWorkingYearMonth.ReadOnly = true;
            this.uiTextWorkingYearMonth.Size = new System.Drawing.Size(344, 21);
            this.uiTextWorkingYearMonth.TabIndex = 448;
            this.uiTextWorkingYearMonth.TabStop = false;
            this.uiTextWorkingYearMonth.Text = "2021年02月分";
            // 
            // uiTextRecordCount
            // 
            this.uiTextRecordCount.BackColor = System.Drawing.Color.White;
            this.uiTextRecordCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextRecordCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextRecordCount.Location = new System.Drawing.Point(541, 419);
            this.uiTextRecordCount.Name = "uiTextRecordCount";
            this.uiTextRecordCount.ReadOnly = true;
            this.uiTextRecordCount.Size = new System.Drawing.Size(344, 21);
            this.uiTextRecordCount.TabIndex = 449;
            this.uiTextRecordCount.TabStop = false;
            this.uiTextRecordCount.Text = "15 / 20　（取込可能件数／全体件数）";
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(701, 213);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Size = new System.Drawing.Size(348, 64);
            this.uiLabelGuide01.TabIndex = 543;
            this.uiLabelGuide01.Text = "ファイル選択ボタンをクリックするか、\r\n建設キャリアアップシステムからのCSVファイルを\r\nドラッグアンドドロップしてください。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(154, 337);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(243, 31);
            this.uiLabelGuide02.TabIndex = 544;
            this.uiLabelGuide02.Text = "ファイルの内容を下に表示します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(37, 439);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Size = new System.Drawing.Size(220, 26);
            this.uiLabelGuide03.TabIndex = 545;
            this.uiLabelGuide03.Text = "取込可否をチェックします。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(214, 390);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Size = new System.Drawing.Size(290, 24);
            this.uiLabelGuide04.TabIndex = 546;
            this.uiLabelGuide04.Text = "編集内容を一時テーブルに保存します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(343, 439);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Size = new System.Drawing.Size(195, 26);
            this.uiLabelGuide05.TabIndex = 547;
            this.uiLabelGuide05.Text = "ファイル取込を実行します。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(865, 358);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Size = new System.Drawing.Size(201, 50);
            this.uiLabelGuide06.TabIndex = 548;
            this.uiLabelGuide06.Text = "1つ前の操作で、変更した内\r\n容を元に戻します。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(1069, 358);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Size = new System.Drawing.Size(180, 50);
            this.uiLabelGuide07.TabIndex = 549;
            this.uiLabelGuide07.Text = "下のリストをCSVファイル\r\nで表示します。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide08.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(73, 504);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Size = new System.Drawing.Size(301, 129);
            this.uiLabelGuide08.TabIndex = 550;
            this.uiLabelGuide08.Text = "〇 ： すべて一致\r\n△ ： フリガナ（セイ）不一致\r\n▲ ： フリガナ不一致\r\n\r\n上の３つが取込可能です。\r\n△ または ▲ の場合、同じ人であるか確認してください。";
            this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide08.Visible = false;
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(375, 504);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Size = new System.Drawing.Size(266, 45);
            this.uiLabelGuide09.TabIndex = 551;
            this.uiLabelGuide09.Text = "正しい被共済者番号に修正できます。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
            // 
            // uiLabelGuide10
            // 
            this.uiLabelGuide10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide10.Location = new System.Drawing.Point(644, 504);
            this.uiLabelGuide10.Name = "uiLabelGuide10";
            this.uiLabelGuide10.Size = new System.Drawing.Size(244, 45);
            this.uiLabelGuide10.TabIndex = 552;
            this.uiLabelGuide10.Text = "被共済者シメイと技能者フリガナが\r\n合っているか確認できます。";
            this.uiLabelGuide10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide10.Visible = false;
            // 
            // uiLabelGuide11
            // 
            this.uiLabelGuide11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide11.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide11.Location = new System.Drawing.Point(1012, 504);
            this.uiLabelGuide11.Name = "uiLabelGuide11";
            this.uiLabelGuide11.Size = new System.Drawing.Size(224, 45);
            this.uiLabelGuide11.TabIndex = 553;
            this.uiLabelGuide11.Text = "対象月の就労実績と1ヶ月分の合計枚数が表示されます。";
            this.uiLabelGuide11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide11.Visible = false;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(24, 637);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(577, 21);
            this.label7.TabIndex = 556;
            this.label7.Text = "※被共済者番号の変更後は取込可否再表示ボタンを押してください";
            // 
            // CcusWorkingHistoryCsvImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide11);
            this.Controls.Add(this.uiLabelGuide10);
            this.Controls.Add(this.uiLabelGuide09);
            this.Controls.Add(this.uiLabelGuide08);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiTextRecordCount);
            this.Controls.Add(this.uiTextWorkingYearMonth);
            this.Controls.Add(this.uiButtonUndoGrid);
            this.Controls.Add(this.uiButtonDisplayInCSV);
            this.Controls.Add(this.uiButtonExecuteImport);
            this.Controls.Add(this.uiButtonSaveTemp);
            this.Controls.Add(this.uiButtonCanImportDisplay);
            this.Controls.Add(this.uiGridWorkingHistoryDetailDaily);
            this.Controls.Add(this.uiButtonConfirm);
            this.Controls.Add(this.uiTextKyosaiKeiyakuName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.uiTextConstructionDate);
            this.Controls.Add(this.uiTextConstructionCode);
            this.Controls.Add(this.uiLabelConstructionCodeKizon);
            this.Controls.Add(this.uiLabelConstructionDateKizon);
            this.Controls.Add(this.uiTextSiteId);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiPanelDropDown);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CcusWorkingHistoryCsvImportForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CCUS就業履歴一覧ファイル取込";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CcusWorkingHistoryCsvImportForm_FormClosing);
            this.Load += new System.EventHandler(this.CcusWorkingHistoryCsvImportForm_Load);
            this.Shown += new System.EventHandler(this.CcusWorkingHistoryCsvImportForm_Shown);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkingHistoryDetailDaily)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
