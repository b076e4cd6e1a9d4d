/*
 * Lets the user spread one construction's monthly work-record days over several destination
 * constructions, then hands the list to the view model to prorate it and export files. Showing the
 * form, or picking another period, runs RequeryWithSelectableSpan. That method sets a
 * ControlEventEnum state and starts a view-model search. The answer comes back through
 * DelegatedEvent to CallBackDelegatedEvent, which fills the grid on the UI thread by Invoke. Grid
 * edits keep each row's ratio and days in step. Proration requires the days total to equal
 * TotalDays and no unsaved edits. Shared flags mute the handlers while code changes controls, and
 * track unsaved work.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;
using BrisaTra.UndoControls;
using RensaRix.Common;
using static RensaRix.Common.ApplicationCommon;

namespace RensaRix.View.Ver2103
{
    /// <summary>
    /// Most handlers below log an entry line and call one private method. On an exception they
    /// print and log it, show E0001, close the form and end the process. The two grid-validation
    /// handlers end with Application.Exit instead. The formatting and editing-control handlers log
    /// no entry line.
    /// </summary>
    public class MultipleConstructionProrationForm : Ver2207.SizableBaseForm
    {
        #region Init

        /// <summary>
        /// Screen states. RequeryWithSelectableSpan picks one of the InitializePt values to
        /// describe the selected period. Shown forces Pt7 when GetTotalDaysFromWhMonthlyAllSpan is
        /// zero, and TemporarySaving forces Pt3. The remaining values follow single user actions.
        /// SetEnableControl turns each state into button settings, and callback 0 uses the current
        /// state to decide how the grid is filled and which warning to show.
        /// </summary>
        private enum ControlEventEnum
        {
            InitializePt1JvProrationEditing,
            InitializePt2ProrationEnd,
            InitializePt3EditingHasSave,
            InitializePt4EditingNoSave,
            InitializePt5NoWorking,
            InitializePt6EditStart,
            InitializePt7Nothing,
            SelectedBranch,
            SelectedProrationConstruction,
            AddedSelectedProrationConstruction,
            DeletedAllRow,
            ButtonExecuteComplete
        }

        /// <summary>
        /// One logger for the class; it records handler entry lines and, on failure, the exception
        /// message and stack trace.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Owns the condition, the header, history and destination tables, TotalDays and
        /// InputProrateStampsSum. ShowDataGrid binds the grid straight to its
        /// DtTwDestinationConstructionTemp table, so edits made in the grid land in that table. The
        /// no-save states bind an empty clone instead.
        /// </summary>
        private readonly ViewModel.Ver2103.MultipleConstructionProrationFormViewModel _viewModel;

        /// <summary>
        /// Colours for the days total. DisplayInputProrateStampsSum paints the total and every days
        /// cell with the first colour when the sum differs from TotalDays, and with the second when
        /// they match.
        /// </summary>
        private readonly Color _red = Color.Red;
        private readonly Color _black = Color.Black;

        /// <summary>
        /// Read by FormClosing. While false, a close request is cancelled and rerouted through
        /// CloseForm. CloseForm sets this flag to true once the user has not chosen Cancel, and
        /// then closes the top stacked form.
        /// </summary>
        private bool _canCloseForm;
        /// <summary>
        /// Visibility state of the guide labels; ToggleGuideLabel flips it and sets the button text
        /// and label visibility from it.
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// Set by cell edits, row adds, row deletes and the automatic origin row. Cleared by a
        /// temporary save or a finished proration. While it is true, ExecuteProration stops with
        /// W0272. CloseForm also offers to save, but only when the save button is enabled.
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// Set while code itself refills the period combo or rebinds the grid. During that time
        /// SelectedIndexChanged and the cell handlers return at once, instead of re-querying or
        /// validating a half-built grid.
        /// </summary>
        private bool _nowFiltering;
        /// <summary>
        /// Re-entry guard for cell validation. It is true while CellValidating writes the partner
        /// cell (days from ratio, or ratio from days), so the validation events raised by that
        /// write are ignored. A finally block resets it.
        /// </summary>
        private bool _isEditingCell;

        private int _savedIndexOfUiComboSelectableSpan;
        private int _checkBoxColumnIndex;

        /// <summary>
        /// One-shot flag set by TemporarySaving just before it re-queries. The next
        /// SetEnableControl call skips every button change and clears the flag. Callback 0 also
        /// skips the days-total recalculation while it is set.
        /// </summary>
        private bool _temporarySavedFlg;

        /// <summary>
        /// State chosen before each search. Callback 0 reads it to fill the grid, set the buttons
        /// and pick a warning. It starts as Pt7 until the first requery.
        /// </summary>
        private ControlEventEnum _initializeType = ControlEventEnum.InitializePt7Nothing;

        /// <summary>
        /// Starts as an empty instance so GetDisplayText works before any choice. The chosen branch
        /// filters the construction picker and must match the destination's branch when a row is
        /// added.
        /// </summary>
        private ViewModel.Ver2103.BranchInfo _selectedBranchInfo = new ViewModel.Ver2103.BranchInfo();
        /// <summary>
        /// Filled by the construction picker and checked by AddselectedDestinationConstruction. It
        /// is reset to an empty instance whenever a new branch is chosen or a proration completes.
        /// </summary>
        private ViewModel.Ver2103.DestinationConstructionInfo _selectedDestinationConstructionInfo = new ViewModel.Ver2103.DestinationConstructionInfo();

        /// <summary>
        /// InitializeComponent must run first so the controls exist. The view model's map then gets
        /// an empty FILE_NAME entry, and the callback handler is attached before Load or Shown can
        /// start a search.
        /// </summary>
        public MultipleConstructionProrationForm()
        {
            InitializeComponent();

            _viewModel = new ViewModel.Ver2103.MultipleConstructionProrationFormViewModel();

            _viewModel.Map.Put("FILE_NAME", "");
            CancelFirstFlag();
            InitializeDelegatedAction();
        }

        /// <summary>
        /// ビューロード時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void MultipleConstructionProrationForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.MultipleConstructionProrationForm_Load ");
            try
            {
                // Fills the header boxes and the period combo, and picks the starting period. It
                // does not query the destination table; that waits for the Shown event.
                LoadForm();
            }
            catch (Exception ex)
            {
                // Shared failure path: the exception goes to the console and the log, E0001 is
                // shown, CloseForm runs (it may still offer a save), and the process ends with
                // exit code 1.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// ビュー表示イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void MultipleConstructionProrationForm_Shown(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.MultipleConstructionProrationForm_Shown ");
            try
            {
                // DeleteTemps runs before any query. If GetTotalDaysFromWhMonthlyAllSpan returns
                // zero, editing is disabled through Pt7, and the combo is emptied and locked so no
                // period can be picked. W0305 is shown, and no search is started.
                _viewModel.DeleteTemps();
                if (_viewModel.GetTotalDaysFromWhMonthlyAllSpan() == 0)
                {
                    SetEnableControl(ControlEventEnum.InitializePt7Nothing);
                    uiComboSelectableSpan.Items.Clear();
                    uiComboSelectableSpan.Enabled = false;
                    MessageBoxWarningOkOnlyWithMessageId(this, "W0305");
                }
                else
                {
                    // false selects the start-up path. That path reads the saved header first and
                    // may move the combo to the period that was being edited.
                    RequeryWithSelectableSpan(false);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// ビュークローズ時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void MultipleConstructionProrationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.MultipleConstructionProrationForm_FormClosing ");
            try
            {
                // The first close request is always cancelled here and passed to CloseForm.
                // CloseForm can keep the form open on Cancel, or set _canCloseForm before closing,
                // so the request that follows is let through.
                if (!_canCloseForm)
                {
                    e.Cancel = true;
                    CloseForm();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion Init

        #region Event - Button

        /// <summary>
        /// 簡易マニュアルボタン押下時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.UiButtonManual_Click ");
            try
            {
                ToggleGuideLabel();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// 戻るボタン押下時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.UiButtonClose_Click ");
            try
            {
                // Close raises FormClosing, so the back button goes through the same dirty check
                // and save prompt in CloseForm.
                Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// 対象期間プルダウン選択変更時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiComboSelectableSpan_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.UiComboSelectableSpan_SelectedIndexChanged ");
            try
            {
                // LoadForm and RequeryWithSelectableSpan set SelectedIndex from code while this
                // flag is set; without the guard each of those changes would save settings and
                // start another requery.
                if (_nowFiltering)
                {
                    return;
                }

                // The key of the newly selected item is converted with the false form of
                // FormatDateTimeStringChanger and stored as the working cutoff date. It is also
                // written into the condition and saved with SaveXmlFileFromCurrentCondition;
                // LoadForm later starts from SelectedCutoffDateYmd. The period is then re-queried
                // by the combo path.
                _viewModel.WorkingYearMonthCutoffDate = Util.FormatDateTimeStringChanger(new RensaRix.View.Helper.ComboBoxHelper(uiComboSelectableSpan).GetKey(uiComboSelectableSpan.SelectedIndex), false);
                _viewModel.CurrentCondition.SetSelectedCutoffDateYmd(_viewModel.WorkingYearMonthCutoffDate);
                _viewModel.SaveXmlFileFromCurrentCondition();
                RequeryWithSelectableSpan(true);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// 支店選択ボタン押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiButtonBranchSelection_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.UiButtonBranchSelection_Click ");
            try
            {
                CallCompanySelectView();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// 按分先工事選択ボタン押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiButtonProrationConstructionSelection_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.UiButtonProrationConstructionSelection_Click ");
            try
            {
                CallConstructionSelectView();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// 一覧へ追加ボタン押下時のイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiButtonProrationConstructionAdd_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.UiButtonProrationConstructionAdd_Click ");
            try
            {
                AddselectedDestinationConstruction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// チェックした行を削除する押下時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiButtonDeleteRow_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.UiButtonDeleteRow_Click ");
            try
            {
                DeleteSelectedRows();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// フォルダー選択ボタン押下時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.UiButtonSelectFolder_Click ");
            try
            {
                SelectFolder();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// 一時保存ボタン押下時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiButtonSaveTemp_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.UiButtonSaveTemp_Click ");
            try
            {
                TemporarySaving();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// 按分するボタン押下時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiButtonExecuteProration_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.UiButtonExecuteProration_Click ");
            try
            {
                // IsSpecialZipSplit is reset on every click. It is set again only when the
                // selected period contains an amendment date for this cutoff day. After the I0047
                // notice, ExecuteProration sends the list to the special split path instead of the
                // normal one.
                _viewModel.IsSpecialZipSplit = false;
                if (ApplicationCommon.IsRangeDuringAmendmentDateIncludesForSelectableSpanCombo(new View.Helper.ComboBoxHelper(uiComboSelectableSpan), _viewModel.CurrentCondition.SelectedConstructionCutoffDay))
                {
                    // 按分対象年月の一部訂正対象日が含まれている（個別分割対象月）場合
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0047");
                    _viewModel.IsSpecialZipSplit = true;
                }
                ExecuteProration();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion Event - Button

        #region Event - DataGridView

        /// <summary>
        /// セルフォーマット時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiGridDestinationConstructionTemp_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Adds a percent sign to the ratio column for display only; a stored 25 shows as
                // 25%. A DBNull value has an empty ToString, so it shows blank. The row at
                // NewRowIndex is skipped.
                if (e.ColumnIndex == uiGridDestinationConstructionTemp.Columns["prorate_ratio"].Index && e.RowIndex != uiGridDestinationConstructionTemp.NewRowIndex)
                {
                    if (string.IsNullOrEmpty(e.Value.ToString()))
                    {
                        e.Value = string.Empty;
                    }
                    else
                    {
                        double percentile = double.Parse(e.Value.ToString());
                        e.Value = percentile.ToString() + "%";
                    }
                    e.FormattingApplied = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// セル編集用コントロールが表示時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiGridDestinationConstructionTemp_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (_nowFiltering)
                {
                    return;
                }
                if (_isEditingCell)
                {
                    return;
                }

                // Strips the display percent sign from the editor text, so the user edits a bare
                // number. A cell showing 25% opens as 25, which is the form the validation regex
                // expects.
                int colmunIndex = uiGridDestinationConstructionTemp.CurrentCell.ColumnIndex;
                if (uiGridDestinationConstructionTemp.Columns["prorate_ratio"].Index == colmunIndex)
                {
                    if (e.Control is TextBox tb)
                    {
                        string currentText = tb.Text;
                        tb.Text = currentText.Replace("%", "");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// セル入力値検証時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiGridDestinationConstructionTemp_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // 編集処理中は再入させないため
            if (_isEditingCell)
            {
                return;
            }

            if (_nowFiltering)
            {
                return;
            }

            try
            {
                // Runs before the typed value is committed: e.FormattedValue holds the text, the
                // regex checks it, and CancelEdit plus e.Cancel put back the old value on failure.
                // On success, the partner column is recalculated from that text.
                var dgv = (DataGridView)sender;

                // 新しい行、または未編集のセルは対象外
                if (e.RowIndex == dgv.NewRowIndex || !dgv.IsCurrentCellDirty)
                {
                    return;
                }

                // Only ratio, days and display order are validated; the checkbox and the read-only
                // columns pass through untouched.
                if (e.ColumnIndex != dgv.Columns["prorate_ratio"].Index &&
                    e.ColumnIndex != dgv.Columns["input_prorate_stamps"].Index &&
                    e.ColumnIndex != dgv.Columns["display_order"].Index)
                {
                    return;
                }

                // 変更がなければ中止
                object oldValueObj = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                object newValueObj = e.FormattedValue;
                if (oldValueObj == newValueObj)
                {
                    return;
                }
                // Raised before the partner cell is written and cleared in finally, so the
                // CellValidating and CellValidated events fired by that write return early.
                _isEditingCell = true;

                // 按分比率
                if (e.ColumnIndex == dgv.Columns["prorate_ratio"].Index)
                {
                    // 空欄以外は半角数字の 0～100, 前ゼロなし
                    if (!string.IsNullOrEmpty(newValueObj.ToString()))
                    {
                        // Accepts whole numbers 0 to 100 written without leading zeros: 0, 7, 42
                        // and 100 pass, while 007, 101 and 5.5 fail. A blank value is allowed and
                        // clears the days cell.
                        if (!Regex.IsMatch(newValueObj.ToString(), @"^([0-9]|[1-9][0-9]|100)$"))
                        {
                            dgv.CancelEdit();
                            e.Cancel = true;
                            MessageBoxWarningOkOnlyWithMessageId(this, "W0288");
                            return;
                        }
                    }
                    _isDirty = true;
                    // The table's current view is handed to the undo button before the derived
                    // days value is written, so one undo covers the pair of changes.
                    uiButtonUndoGrid.SetUndoDataSource(((DataTable)dgv.DataSource).DefaultView);
                    // Derives days from the ratio. For example, with TotalDays 21 a ratio of 50
                    // gives 10.5, which rounds up to 11 days.
                    CalculationInputProrateStamps(e.RowIndex, newValueObj.ToString());
                }
                // 按分日数
                else if (e.ColumnIndex == dgv.Columns["input_prorate_stamps"].Index)
                {
                    // 空欄以外は半角数字の 0～9999, 前ゼロなし
                    if (!string.IsNullOrEmpty(newValueObj.ToString()))
                    {
                        // Accepts whole numbers 0 to 9999 without leading zeros: 0, 12 and 9999
                        // pass, while 05 and 10000 fail.
                        if (!Regex.IsMatch(newValueObj.ToString(), @"^([0-9]|[1-9][0-9]{1,3})$"))
                        {
                            dgv.CancelEdit();
                            e.Cancel = true;
                            MessageBoxWarningOkOnlyWithMessageId(this, "W0289");
                            return;
                        }
                    }
                    _isDirty = true;
                    uiButtonUndoGrid.SetUndoDataSource(((DataTable)dgv.DataSource).DefaultView);

                    // 按分日数から按分比率を自動計算
                    if (CalculationProrateRatio(e.RowIndex, newValueObj.ToString()))
                    {
                        MessageBoxWarningOkOnlyWithMessageId(this, "W0287");
                    }
                }
                // 表示順
                else if (e.ColumnIndex == dgv.Columns["display_order"].Index)
                {
                    // 空欄以外は半角数字の 0～9999, 前ゼロなし
                    if (!string.IsNullOrEmpty(newValueObj.ToString()))
                    {
                        // Display order uses the same 0 to 9999 rule. It changes no other cell, so
                        // only the dirty flag and the undo view are updated.
                        if (!Regex.IsMatch(newValueObj.ToString(), @"^([0-9]|[1-9][0-9]{1,3})$"))
                        {
                            dgv.CancelEdit();
                            e.Cancel = true;
                            MessageBoxWarningOkOnlyWithMessageId(this, "W0290");
                            return;
                        }
                    }
                    _isDirty = true;
                    uiButtonUndoGrid.SetUndoDataSource(((DataTable)dgv.DataSource).DefaultView);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Application.Exit();
            }
            finally
            {
                // Cleared on every path, including the early returns after a failed regex, so
                // later edits are validated again.
                _isEditingCell = false;
            }
        }

        /// <summary>
        /// セル編集後のイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiGridDestinationConstructionTemp_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // 編集処理中は再入させないため
            if (_isEditingCell)
            {
                return;
            }

            if (_nowFiltering)
            {
                return;
            }

            try
            {
                var dgv = (DataGridView)sender;

                // Runs after a ratio or days value is committed, so the total and the red or black
                // colouring reflect the new value. Display-order edits cannot change the sum and
                // are skipped.
                if (e.ColumnIndex == dgv.Columns["prorate_ratio"].Index || e.ColumnIndex == dgv.Columns["input_prorate_stamps"].Index)
                {
                    DisplayInputProrateStampsSum(false);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Application.Exit();
            }
        }

        #endregion Event - DataGridView

        #region Event - UndoGrid

        /// <summary>
        /// 元に戻すボタン押下時イベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト。</param>
        /// <param name="e">イベント情報。</param>
        private void UiButtonUndoGrid_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionProrationForm.UiButtonUndoGrid_Click ");
            try
            {
                // 元に戻したデータソースの DataTable を再設定
                _viewModel.DtTwDestinationConstructionTemp = (DataTable)uiGridDestinationConstructionTemp.DataSource;

                uiGridDestinationConstructionTemp.DataSource = null;

                // 元に戻したデータをグリッドに再設定
                ShowDataGrid(true);

                // カラム幅、スクロール位置、選択セルを回復
                uiButtonUndoGrid.SetGridColumnsWidthRecovery();
                uiButtonUndoGrid.SetGridScrollPositionRecovery();
                uiButtonUndoGrid.SetGridSelectionCellsRecovery();
                // Recomputes the total because the restored days may differ from what was last
                // shown.
                DisplayInputProrateStampsSum(false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        #endregion Event - UndoGrid

        #region Delagated

        /// <summary>
        /// 委任初期処理を実行する。
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // CallBackDelegatedEvent wraps control work in Invoke, so the view model can raise
                // this event from a thread other than the UI thread.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// ビューモデルからのコールバック。
        /// </summary>
        /// <param name="e">文字列を格納した「MyEventArgs」クラス。</param>
        private void CallBackDelegatedEvent(ViewModel.BaseViewModel.MyEventArgs e)
        {
            // Dispatches on the view model's number. Codes 101, 5000 and 5001 open a wait dialog.
            // Codes 0, 2, 3, 10, 12, 20 and 102 close it and act on the result. Any other number
            // is treated as fatal.
            switch (e.DelegateNumber)
            {
                // タイプ 0 按分先工事の検索完了
                case 0:
                    {
                        // Search finished: the wait dialog is closed, and the grid is built on the
                        // UI thread according to _initializeType, which RequeryWithSelectableSpan
                        // or TemporarySaving set before the search.
                        CommonTools.CloseWaitDialog();
                        Invoke(new MethodInvoker(() =>
                        {
                            bool flgZero = false;

                            // いずれにしても、次にDBを参照していろいろ表示するので、下記作り直し
                            uiButtonUndoGrid.SetUndoDataSource(null);

                            bool blnComboValueChanged = false;
                            bool blnNeedSave = false;
                            bool blnNeedRead = false;
                            // Three flags decide the grid. blnComboValueChanged (Pt6) seeds a
                            // fresh list. blnNeedSave (Pt3, Pt4) shows the editable table, and
                            // blnNeedRead (Pt3) keeps its saved values. All other states bind an
                            // empty copy and show a zero total.
                            switch (_initializeType)
                            {
                                // 就労実績修正依頼が JV 編集中で「回収中」「処理中」「処理済」を含む
                                case ControlEventEnum.InitializePt1JvProrationEditing:
                                    blnNeedSave = false;
                                    break;
                                // 按分済
                                case ControlEventEnum.InitializePt2ProrationEnd:
                                    blnNeedSave = false;
                                    break;
                                // 按分原票：編集中の一時保存を取得
                                case ControlEventEnum.InitializePt3EditingHasSave:
                                    blnNeedSave = true;
                                    blnNeedRead = true;
                                    break;
                                // 按分原票：編集中で一時保存がない。按分先は空
                                case ControlEventEnum.InitializePt4EditingNoSave:
                                    blnNeedSave = true;
                                    blnNeedRead = false;
                                    break;
                                // 按分原票：就労なしの対象年月選択中
                                case ControlEventEnum.InitializePt5NoWorking:
                                    blnNeedSave = false;
                                    break;
                                // 按分原票：編集開始
                                case ControlEventEnum.InitializePt6EditStart:
                                    blnNeedSave = false;
                                    blnComboValueChanged = true;
                                    break;
                            }

                            if (blnComboValueChanged)
                            {
                                // Pt6 path: ShowDataGrid(false) blanks ratio, days and display
                                // order. AddOriginationConstruction then empties the table and
                                // adds the origin construction as its only row.
                                ShowDataGrid(blnNeedRead);
                                AddOriginationConstruction();
                            }
                            else if (!blnNeedSave)
                            {
                                // Read-only states bind a schema-only copy, since DataTable.Clone
                                // copies columns but no rows. The grid shows headers with no rows,
                                // which also leaves the execute button disabled.
                                uiGridDestinationConstructionTemp.DataSource = _viewModel.DtTwDestinationConstructionTemp.Clone();
                                SetGridDataFormat(uiGridDestinationConstructionTemp);
                                flgZero = true;
                            }
                            else
                            {
                                // Pt3 keeps the saved values; Pt4 passes false, so ratio, days and
                                // display order are blanked before the grid is bound.
                                ShowDataGrid(blnNeedRead);

                                // 按分原票：一時保存を読み込んだ場合は按分日数の合計を確認する
                                if (blnNeedRead && !_temporarySavedFlg && 0 < _viewModel.DtTwDestinationConstructionTemp.Rows.Count)
                                {
                                    // 按分日数の合計が対象就労実績日数と不一致か確認する。
                                    int inputProrateStampsSum = _viewModel.DtTwDestinationConstructionTemp.AsEnumerable().Sum(x => string.IsNullOrEmpty(x["input_prorate_stamps"].ToString()) ? 0 : int.Parse(x["input_prorate_stamps"].ToString()));

                                    // If the period's day count has changed since the save, each
                                    // row's ratio is recomputed from its days. For example, with
                                    // TotalDays 20, saved days of 10 and 12 get ratios of 50 and
                                    // 60.
                                    if (_viewModel.TotalDays != inputProrateStampsSum)
                                    {
                                        // 按分日数から按分比率を再計算
                                        for (int rowIndex = 0; rowIndex < uiGridDestinationConstructionTemp.Rows.Count; rowIndex++)
                                        {
                                            CalculationProrateRatio(rowIndex, uiGridDestinationConstructionTemp.Rows[rowIndex].Cells["input_prorate_stamps"].Value.ToString());
                                        }
                                    }
                                }
                            }

                            // 按分日数合計を表示
                            DisplayInputProrateStampsSum(flgZero);

                            // コントロールの活性設定
                            SetEnableControl(_initializeType);

                            // メッセージ表示
                            switch (_initializeType)
                            {
                                // 就労実績修正依頼が JV 編集中で「回収中」「処理中」「処理済」を含む
                                case ControlEventEnum.InitializePt1JvProrationEditing:
                                    {
                                        // Pt1, Pt2 and Pt5 show their warning after the buttons
                                        // are set; the editing states show nothing.
                                        MessageBoxWarningOkOnlyWithMessageId(this, "W0282");
                                        break;
                                    }
                                // 按分済
                                case ControlEventEnum.InitializePt2ProrationEnd:
                                    {
                                        MessageBoxWarningOkOnlyWithMessageId(this, "W0286");
                                        break;
                                    }
                                // 按分原票：編集中の一時保存を取得
                                case ControlEventEnum.InitializePt3EditingHasSave:
                                // 按分原票：編集中で一時保存がない。按分先は空
                                case ControlEventEnum.InitializePt4EditingNoSave:
                                // 按分原票：編集開始
                                case ControlEventEnum.InitializePt6EditStart:
                                    {
                                        break;
                                    }
                                // 按分原票：就労なしの対象年月選択中
                                case ControlEventEnum.InitializePt5NoWorking:
                                    {
                                        MessageBoxWarningOkOnlyWithMessageId(this, "W0131");
                                        break;
                                    }
                            }
                        }
                        ));
                        break;
                    }
                // タイプ 101 ファイル出力中
                case 101:
                    {
                        // The wait dialog is opened from a new background thread, so this callback
                        // returns without waiting. OpenWaitDialog(string) marshals back to the UI
                        // thread, and a background thread does not keep the process alive.
                        Thread thread = new Thread(() => OpenWaitDialog(101))
                        {
                            IsBackground = true // スレッドをバックグラウンドで動作させる
                        };
                        thread.Start();
                        break;
                    }
                // タイプ 2 ファイル出力
                case 2:
                    {
                        CommonTools.CloseWaitDialog();
                        Invoke(new MethodInvoker(() =>
                        {
                            // The combo text is split on '～' into start and end. Each side is
                            // trimmed and its slashes removed, so sides written as yyyy/MM/dd
                            // become yyyyMMdd for the export call.
                            string cutoffDate = new View.Helper.ComboBoxHelper(uiComboSelectableSpan).GetSelectedValue();
                            string yearMonthFrom = cutoffDate.Split('～').First().Trim().Replace("/", "");
                            string yearMonthTo = cutoffDate.Split('～').Last().Trim().Replace("/", "");
                            // Normal export: the chosen output folder and the first password box
                            // are passed through as they are.
                            _viewModel.EventExportZip(uiTextOutputFolder.Text, yearMonthFrom, yearMonthTo, uiTextPassword1.Text);
                        }
                        ));
                        break;
                    }
                // タイプ 3 ファイル出力（個別分割）
                case 3:
                    {
                        CommonTools.CloseWaitDialog();
                        Invoke(new MethodInvoker(() =>
                        {
                            string cutoffDate = new View.Helper.ComboBoxHelper(uiComboSelectableSpan).GetSelectedValue();
                            string yearMonthFrom = cutoffDate.Split('～').First().Trim().Replace("/", "");
                            string yearMonthTo = cutoffDate.Split('～').Last().Trim().Replace("/", "");
                            // Same period parsing as code 2, but the export goes to the special
                            // split method chosen when IsSpecialZipSplit was set.
                            _viewModel.EventExportZipForSpecialZipSplit(uiTextOutputFolder.Text, yearMonthFrom, yearMonthTo, uiTextPassword1.Text);
                        }
                        ));
                        break;
                    }
                // タイプ 20 按分失敗エラー
                case 20:
                    {
                        CommonTools.CloseWaitDialog();
                        Invoke(new MethodInvoker(() =>
                        {
                            // Proration failed: after the wait dialog closes, an error box appears
                            // and the form stays open with its data.
                            MessageBoxError(this, "按分処理に失敗しました");
                        }
                        ));
                        break;
                    }
                // タイプ 5000 データ検索中
                case 5000:
                    {
                        // Search in progress. This starts the same background-thread wait dialog
                        // as code 101, with the search text.
                        Thread thread = new Thread(() => OpenWaitDialog(5000))
                        {
                            IsBackground = true // スレッドをバックグラウンドで動作させる
                        };
                        thread.Start();
                        break;
                    }
                // タイプ 5001 按分中です
                case 5001:
                    {
                        // Proration in progress. This starts the same background-thread wait
                        // dialog, with the proration text.
                        Thread thread = new Thread(() => OpenWaitDialog(5001))
                        {
                            IsBackground = true // スレッドをバックグラウンドで動作させる
                        };
                        thread.Start();
                        break;
                    }
                // タイプ 10 按分完了メッセージ表示
                case 10:
                    {
                        // Proration finished: the form is reset so the same list cannot be run
                        // twice, and the output folder is opened afterwards.
                        CommonTools.CloseWaitDialog();
                        Invoke(new MethodInvoker(() =>
                        {
                            // The edits are now consumed by the proration, so closing no longer
                            // prompts and undo has nothing valid to restore.
                            _isDirty = false;
                            uiButtonUndoGrid.SetUndoDataSource(null);

                            // ButtonExecuteComplete disables selection, add, delete and save.
                            // SetEnableControl then disables execute as well, unless the one-shot
                            // save flag is set.
                            SetEnableControl(ControlEventEnum.ButtonExecuteComplete);

                            // The rows are cleared from the view model's table and the grid's
                            // columns removed. The grid shows nothing until the next requery
                            // rebuilds it.
                            _viewModel.DtTwDestinationConstructionTemp.Rows.Clear();
                            uiGridDestinationConstructionTemp.Columns.Clear();

                            // Both selections go back to empty instances, so a new branch must be
                            // picked before another construction can be added.
                            _selectedBranchInfo = new ViewModel.Ver2103.BranchInfo();
                            uiTextBranch.Text = _selectedBranchInfo.GetDisplayText();

                            _selectedDestinationConstructionInfo = new ViewModel.Ver2103.DestinationConstructionInfo();
                            uiTextProrationConstructionSelection.Text = _selectedDestinationConstructionInfo.GetDisplayText();

                            // With no rows left, the total becomes 0 against TotalDays and is
                            // coloured red unless TotalDays is also 0.
                            DisplayInputProrateStampsSum(false);

                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0045");
                            // Process.Start with a folder path opens it in the system shell so the
                            // user sees the exported files.
                            System.Diagnostics.Process.Start(uiTextOutputFolder.Text);
                        }
                        ));
                        break;
                    }
                // タイプ 12 按分完了（個別分割）メッセージ表示
                case 12:
                    {
                        // Same reset as code 10 for the special split path. In addition, an I0051,
                        // I0052 or I0053 notice may follow, depending on DelegateString.
                        CommonTools.CloseWaitDialog();
                        Invoke(new MethodInvoker(() =>
                        {
                            _isDirty = false;
                            uiButtonUndoGrid.SetUndoDataSource(null);

                            SetEnableControl(ControlEventEnum.ButtonExecuteComplete);

                            _viewModel.DtTwDestinationConstructionTemp.Rows.Clear();
                            uiGridDestinationConstructionTemp.Columns.Clear();

                            _selectedBranchInfo = new ViewModel.Ver2103.BranchInfo();
                            uiTextBranch.Text = _selectedBranchInfo.GetDisplayText();

                            _selectedDestinationConstructionInfo = new ViewModel.Ver2103.DestinationConstructionInfo();
                            uiTextProrationConstructionSelection.Text = _selectedDestinationConstructionInfo.GetDisplayText();

                            DisplayInputProrateStampsSum(false);

                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0045");

                            // DelegateString must parse as an integer. The value is converted to
                            // the split type, and only the three listed types show a notice;
                            // non-numeric text and other values add nothing.
                            if (int.TryParse(e.DelegateString, out int errorType))
                            {
                                var intToErrorType = (ViewModel.Ver2010.DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum)Enum.ToObject(typeof(ViewModel.Ver2010.DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum), errorType);

                                switch (intToErrorType)
                                {
                                    case ViewModel.Ver2010.DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.OriginalJyurouData:
                                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0051");
                                        break;
                                    case ViewModel.Ver2010.DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.PersonalJyurouData:
                                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0052");
                                        break;
                                    case ViewModel.Ver2010.DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.ProrationJyurouData:
                                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0053");
                                        break;
                                }
                            }

                            System.Diagnostics.Process.Start(uiTextOutputFolder.Text);
                        }
                        ));
                        break;
                    }
                // タイプ 102 メッセージ表示
                case 102:
                    {
                        // DelegateString carries a message ID here, shown as a warning on the UI
                        // thread by ShowOutputMessage.
                        CommonTools.CloseWaitDialog();
                        ShowOutputMessage(e.DelegateString);
                        break;
                    }
                // Any number not handled above closes the dialog, shows E0001 on the UI thread,
                // and ends the process.
                default:
                    {
                        CommonTools.CloseWaitDialog();
                        Invoke(new MethodInvoker(() =>
                        {
                            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                            CloseForm();
                            Environment.Exit(1);
                        }
                        ));
                        break;
                    }
            }
        }

        /// <summary>
        /// Mode に対応したダイアログ表示。
        /// </summary>
        /// <param name="mode">Mode</param>
        private void OpenWaitDialog(int mode)
        {
            // Maps a callback code to its dialog text. A code with no case opens nothing.
            switch (mode)
            {
                case 101:
                    OpenWaitDialog("ファイルを出力しています...");
                    break;

                case 5000:
                    OpenWaitDialog("データを検索しています...");
                    break;

                case 5001:
                    OpenWaitDialog("按分を実行しています...");
                    break;

            }

        }

        /// <summary>
        /// message に対応したダイアログ表示。
        /// </summary>
        /// <param name="message">メッセージ</param>
        private void OpenWaitDialog(string message)
        {
            // Called from the background threads started in the callback, so the call is
            // re-entered on the UI thread before the dialog is created.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => OpenWaitDialog(message)));
            }
            else
            {
                CommonTools.OpenWaitDialog(this, message);
            }

        }

        /// <summary>
        /// メッセージ ID のメッセージ表示。
        /// </summary>
        /// <param name="errorCode">メッセージ ID</param>
        private void ShowOutputMessage(string errorCode)
        {
            // Always marshals to the UI thread, because code 102 arrives without its own Invoke.
            Invoke(new MethodInvoker(() =>
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, errorCode);
            }
            ));
        }

        #endregion Delagated

        #region Private Method

        /// <summary>
        /// 画面表示時に初期化処理を行う。
        /// </summary>
        private void LoadForm()

        {
            // Builds the window title from the reporting company plus the screen name.
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("一現場複数工事按分", true);

            uiTextSiteId.Text = String.Empty;

            // Wheel scrolling over the combo is swallowed by IgnoreMouseWheelEvent, which marks
            // the HandledMouseEventArgs as handled. Otherwise a stray scroll would change the
            // period and trigger a requery.
            uiComboSelectableSpan.MouseWheel += IgnoreMouseWheelEvent;

            // 共済契約者表示
            uiTextKyosaiKeiyakuName.Text = GetCompanyCodeAndName(
                GetKyosaiKeiyakuCodeWithHyphen(_viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode),
                _viewModel.CurrentCondition.SelectedContractorBranchCode,
                _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName,
                _viewModel.CurrentCondition.SelectedContractorCompanyNameAlias,
                String.Empty,
                String.Empty,
                true,
                false);

            // The site ID is stored on the view model, because the construction picker and both
            // validation passes compare destinations against it.
            _viewModel.SiteId = _viewModel.GetCcusGenbaId();
            uiTextSiteId.Text = _viewModel.SiteId;

            // The application construction code is shown when present; otherwise the plain
            // construction code is shown. The name box likewise prefers the alias.
            if (String.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedApplicationConstructionCode))
            {
                uiTextConstructionCode.Text = _viewModel.CurrentCondition.SelectedConstructionCode;
            }
            else
            {
                uiTextConstructionCode.Text = _viewModel.CurrentCondition.SelectedApplicationConstructionCode;
            }
            uiTextConstructionName.Text = String.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionNameAlias) ? _viewModel.CurrentCondition.SelectedConstructionName : _viewModel.CurrentCondition.SelectedConstructionNameAlias;

            // Start and completion dates use the true (display) form. The completion string is
            // reused below to parse the construction end date.
            string constructionStartingDate = Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionStartingDate, true);
            string constructionCompletionDate = Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionCompletionDate, true);
            uiTextConstructionDate.Text = String.Format("{0}　～　{1}", constructionStartingDate, constructionCompletionDate);

            DateTime today = DateTime.Today;
            string constructionCutoffDate = _viewModel.CurrentCondition.SelectedConstructionCutoffDay;

            // The combo is refilled with the selection event muted, so SelectedIndexChanged
            // neither saves settings nor starts a requery here.
            _nowFiltering = true;

            View.Helper.ComboBoxHelper comboBoxHelper = new View.Helper.ComboBoxHelper(uiComboSelectableSpan);
            comboBoxHelper.Clear();
            var dic = GetCutoffDateListForDropDownList(today, constructionCutoffDate, constructionStartingDate, constructionCompletionDate, false);
            // Items are sorted by key descending, so index 0 is the newest period and index + 1 is
            // the period just before it.
            var list = dic.OrderByDescending(x => x.Key).ToList();
            foreach (var item in list)
            {
                comboBoxHelper.Add(item.Key, item.Value);
            }

            // Nothing is selected when the cutoff list is empty; the warning for that case comes
            // from Shown.
            if (0 < uiComboSelectableSpan.Items.Count)
            {
                // 各項目の期間開始日・終了日
                var dateIndex = list.Select((x, index) => new
                {
                    FromDate = DateTime.Parse(x.Value.Split('～').First().Trim()),
                    ToDate = DateTime.Parse(x.Value.Split('～').Last().Trim()),
                    Index = index,
                }).ToList();

                // 前回選択した対象年月、なければ本日を基準にする
                DateTime selectedCutoffDateYmd = Util.FormatDateTimeFromString(_viewModel.CurrentCondition.SelectedCutoffDateYmd, false) ?? today;

                // Index 0, the newest period, is the fallback when no period contains the
                // reference date.
                int tempIndex = 0;
                // Finds the period whose start and end bracket the reference date (the saved
                // choice, or today), with both ends included.
                var itemList = dateIndex.Where(x => x.FromDate <= selectedCutoffDateYmd && selectedCutoffDateYmd <= x.ToDate).FirstOrDefault();
                if (itemList != null)
                {
                    tempIndex = itemList.Index;

                    // 選択項目が最終項目でない場合
                    if (tempIndex != dateIndex.Count - 1)
                    {
                        // 工期終了日と対象期間終了日がともに本日より前の場合は、その項目を選択する
                        DateTime? tempConstructionCompletionDate = Util.FormatDateTimeFromString(constructionCompletionDate);
                        // The found period is kept only when both the construction end and that
                        // period's end are before today. Otherwise the previous period is
                        // selected. For example, if the date falls in month M and the construction
                        // is still running, month M-1 is chosen. A missing end date compares false
                        // and also moves back.
                        if (tempConstructionCompletionDate < today && itemList.ToDate < today)
                        {
                            // ここでは何もしない
                        }
                        else
                        {
                            // それ以外は一つ前の期間を選択する
                            tempIndex += 1;
                        }
                    }
                }

                // Setting SelectedIndex raises SelectedIndexChanged, which is muted by
                // _nowFiltering.
                uiComboSelectableSpan.SelectedIndex = tempIndex;
            }

            // The key of the selected item is stored as the working cutoff date, using the same
            // conversion as the combo handler, before the flag is lowered.
            _viewModel.WorkingYearMonthCutoffDate = Util.FormatDateTimeStringChanger(new View.Helper.ComboBoxHelper(uiComboSelectableSpan).GetKey(uiComboSelectableSpan.SelectedIndex), false);
            _nowFiltering = false;

            uiTextTotalDays.Text = string.Format("{0} 日", 0);

            uiTextBranch.Text = string.Empty;
            uiTextProrationConstructionSelection.Text = string.Empty;

            // Placeholders until the first requery sets TotalDays and the grid reports its own
            // sum.
            uiTextInputProrateStampsSum.Text = string.Format("{0} / {1} 日", 0, 0);

            uiTextPassword1.Text = string.Empty;
            uiTextPassword2.Text = string.Empty;

            uiTextOutputFolder.Text = string.Empty;

            // Links the undo button to the grid once, passing the construction's electronic
            // application status.
            uiButtonUndoGrid.InitializeUndoGridButton(uiGridDestinationConstructionTemp, string.Empty, _viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus);
        }

        /// <summary>
        /// 編集可能なコントロールを設定する。
        /// </summary>
        private void SetEnableControl(ControlEventEnum eventEnum)
        {
            // While the one-shot flag from TemporarySaving is set, the whole call is skipped and
            // the flag is cleared. The buttons keep the state they had before the save.
            if (!_temporarySavedFlg)
            {
                switch (eventEnum)
                {
                    case ControlEventEnum.InitializePt1JvProrationEditing:
                        // JV state: only branch selection stays enabled. Adding, deleting and
                        // saving are blocked, so the list can be viewed but not changed.
                        uiButtonBranchSelection.Enabled = true;
                        uiButtonProrationConstructionSelection.Enabled = false;
                        uiButtonProrationConstructionAdd.Enabled = false;
                        uiButtonDeleteRow.Enabled = false;
                        uiButtonSaveTemp.Enabled = false;
                        break;
                    case ControlEventEnum.InitializePt2ProrationEnd:
                    case ControlEventEnum.InitializePt5NoWorking:
                    case ControlEventEnum.InitializePt7Nothing:
                        uiButtonBranchSelection.Enabled = false;
                        uiButtonProrationConstructionSelection.Enabled = false;
                        uiButtonProrationConstructionAdd.Enabled = false;
                        uiButtonDeleteRow.Enabled = false;
                        uiButtonSaveTemp.Enabled = false;
                        break;
                    case ControlEventEnum.InitializePt3EditingHasSave:
                    case ControlEventEnum.InitializePt4EditingNoSave:
                    case ControlEventEnum.InitializePt6EditStart:
                        uiButtonBranchSelection.Enabled = true;
                        uiButtonProrationConstructionSelection.Enabled = false;
                        uiButtonProrationConstructionAdd.Enabled = false;
                        uiButtonDeleteRow.Enabled = true;
                        uiButtonSaveTemp.Enabled = true;
                        break;
                    case ControlEventEnum.SelectedBranch:
                        // A new branch opens construction selection and disables Add until a
                        // construction from that branch is picked.
                        uiButtonProrationConstructionSelection.Enabled = true;
                        uiButtonProrationConstructionAdd.Enabled = false;
                        break;
                    case ControlEventEnum.SelectedProrationConstruction:
                        uiButtonProrationConstructionAdd.Enabled = true;
                        break;
                    case ControlEventEnum.AddedSelectedProrationConstruction:
                        uiButtonDeleteRow.Enabled = true;
                        uiButtonSaveTemp.Enabled = true;
                        break;
                    case ControlEventEnum.DeletedAllRow:
                        uiButtonDeleteRow.Enabled = false;
                        uiButtonSaveTemp.Enabled = false;
                        break;
                    case ControlEventEnum.ButtonExecuteComplete:
                        uiButtonBranchSelection.Enabled = false;
                        uiButtonProrationConstructionSelection.Enabled = false;
                        uiButtonProrationConstructionAdd.Enabled = false;
                        uiButtonDeleteRow.Enabled = false;
                        uiButtonSaveTemp.Enabled = false;
                        break;
                }
                // Execute is enabled whenever the grid has rows, regardless of state. The empty
                // clone bound for read-only states therefore leaves it disabled.
                uiButtonExecuteProration.Enabled = 0 < uiGridDestinationConstructionTemp.Rows.Count;
            }
            // Clears the one-shot flag on both paths, so only the first call after a save is
            // skipped.
            _temporarySavedFlg = false;
        }

        /// <summary>
        /// 画面を閉じる。
        /// </summary>
        private void CloseForm()
        {
            // Prompts only when there are unsaved edits and saving is currently allowed. In the
            // read-only states the edits are dropped without a question.
            if (_isDirty)
            {
                if (uiButtonSaveTemp.Enabled)
                {
                    // Cancel leaves _canCloseForm false, so the form stays open. Yes saves through
                    // TemporarySaving(true), which skips its own confirmation and the re-query. No
                    // closes without saving.
                    DialogResult result = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");

                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        bool flg = true;
                        TemporarySaving(flg);
                    }
                }
            }

            // Set before closing the top form, so the FormClosing raised by that close is not
            // cancelled again.
            _canCloseForm = true;
            View.Helper.FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 簡易マニュアル Label 表示非表示切り替え
        /// </summary>
        private void ToggleGuideLabel()
        {
            // Each click flips the flag, then the button text and the listed guide labels follow
            // it. Guide labels 09 and 10 are not in the list and keep their designer visibility.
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
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;
            uiLabelGuide08.Visible = _guideFlag;
            uiLabelGuide11.Visible = _guideFlag;
            uiLabelGuide12.Visible = _guideFlag;
        }

        /// <summary>
        /// グリッドにデータを表示する。
        /// </summary>
        /// <param name="isDispCell">Cellのデータを表示するかどうか</param>
        private void ShowDataGrid(bool isDispCell)
        {
            // Columns are cleared before rebinding. SetGridDataFormat appends a checkbox column
            // and a line-number column each time it runs, and this keeps one of each per binding.
            StopAutoSize(uiGridDestinationConstructionTemp);

            // Gridの列は一旦クリアする
            uiGridDestinationConstructionTemp.Columns.Clear();

            _nowFiltering = true;
            // When saved values are not wanted (Pt4, Pt6), ratio, days and display order are set
            // to DBNull in the view model's table itself, not just in the grid.
            if (!isDispCell)
            {
                foreach (DataRow tempDataRow in _viewModel.DtTwDestinationConstructionTemp.Rows)
                {
                    tempDataRow["prorate_ratio"] = DBNull.Value;
                    tempDataRow["input_prorate_stamps"] = DBNull.Value;
                    tempDataRow["display_order"] = DBNull.Value;
                }
            }

            // Binds the view model's table directly, so later grid edits, adds and deletes change
            // the same DataTable the view model saves.
            uiGridDestinationConstructionTemp.DataSource = _viewModel.DtTwDestinationConstructionTemp;
            SetGridDataFormat(uiGridDestinationConstructionTemp);

            SetGridViewLineNumberColumns(uiGridDestinationConstructionTemp);
            uiGridDestinationConstructionTemp.ClearSelection();

            // Any earlier undo history refers to the old binding, so it is dropped.
            uiButtonUndoGrid.SetUndoDataSource(null);
            _nowFiltering = false;
        }

        /// <summary>
        /// グリッドのフォーマットの形成をする。
        /// </summary>
        /// <param name="gridView"></param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The designer makes the grid read-only. This turns that off so that per-column
                // ReadOnly decides which cells can be edited.
                gridView.ReadOnly = false;

                int itemLength = gridView.Columns.Count;

                // 全列を一旦非表示とする
                for (int i = 0; i < itemLength; i++)
                {
                    // Every column starts hidden. Only columns 1 to 8 are shown below, so key and
                    // origin columns beyond them stay hidden but remain in the table for lookups.
                    gridView.Columns[i].Visible = false;
                }

                // フォントを設定
                View.Helper.CommonViewHelper.FormatDataGridViewFont(gridView);

                // Columns are addressed by position, so the bound table must keep this column
                // order: row number, branch code, then columns 3 to 8 as labelled. Only the
                // application construction code column is found by name.
                gridView.Columns[0].MinimumWidth = 70;    // 行番号
                gridView.Columns[0].Width = 70;           // 行番号
                gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[0].ReadOnly = true;

                gridView.Columns[1].MinimumWidth = 90;    // 支店コード
                gridView.Columns[1].Width = 90;           // 支店コード
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[1].ReadOnly = true;
                gridView.Columns[1].Visible = true;

                // Looked up by name and moved to display position 2, so it appears where the
                // construction code would sit, whatever its actual position in the table.
                gridView.Columns["prorate_destination_application_construction_code"].MinimumWidth = 100;  // 工事コード
                gridView.Columns["prorate_destination_application_construction_code"].Width = 150;         // 工事コード
                gridView.Columns["prorate_destination_application_construction_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["prorate_destination_application_construction_code"].ReadOnly = true;
                gridView.Columns["prorate_destination_application_construction_code"].Visible = true;
                gridView.Columns["prorate_destination_application_construction_code"].DisplayIndex = 2;

                gridView.Columns[3].MinimumWidth = 100;   // 工事名
                gridView.Columns[3].Width = 160;          // 工事名
                gridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[3].ReadOnly = true;
                gridView.Columns[3].Visible = true;

                gridView.Columns[4].MinimumWidth = 100;   // 工事開始日
                gridView.Columns[4].Width = 130;          // 工事開始日
                gridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[4].ReadOnly = true;
                gridView.Columns[4].Visible = true;

                gridView.Columns[5].MinimumWidth = 100;   // 工事終了日
                gridView.Columns[5].Width = 130;          // 工事終了日
                gridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[5].ReadOnly = true;
                gridView.Columns[5].Visible = true;

                // Columns 6, 7 and 8 are the only data columns left editable. The validation
                // handler identifies them by name, so names and positions must agree.
                gridView.Columns[6].MinimumWidth = 80;    // 按分比率
                gridView.Columns[6].Width = 80;           // 按分比率
                gridView.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[6].ReadOnly = false;
                gridView.Columns[6].Visible = true;

                gridView.Columns[7].MinimumWidth = 80;    // 按分日数
                gridView.Columns[7].Width = 80;           // 按分日数
                gridView.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[7].ReadOnly = false;
                gridView.Columns[7].Visible = true;

                gridView.Columns[8].MinimumWidth = 100;    // 表示順
                gridView.Columns[8].Width = 110;           // 表示順
                gridView.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[8].ReadOnly = false;
                gridView.Columns[8].Visible = true;


                // ヘッダー表示
                {
                    gridView.Columns[0].HeaderText = @"行番号(非表示)";
                    gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    gridView.Columns[1].HeaderText = @"支店コード";
                    gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    gridView.Columns["prorate_destination_application_construction_code"].HeaderText = @"工事コード";
                    gridView.Columns["prorate_destination_application_construction_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    gridView.Columns[3].HeaderText = @"工事名";
                    gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    gridView.Columns[4].HeaderText = @"工事開始日";
                    gridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    gridView.Columns[5].HeaderText = @"工事終了日";
                    gridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    gridView.Columns[6].HeaderText = @"按分比率";
                    gridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    gridView.Columns[7].HeaderText = @"按分日数";
                    gridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    gridView.Columns[8].HeaderText = @"表示順(任意)";
                    gridView.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                //  左端チェックボックス
                var chk = new DataGridViewCheckBoxColumn();
                // An unbound checkbox column marks rows for deletion. It is appended last and
                // given display index 0, so it shows at the far left.
                gridView.Columns.Add(chk);
                // Recorded here, but DeleteSelectedRows finds the checkbox column again by its
                // type.
                _checkBoxColumnIndex = gridView.Columns.Count - 1;
                gridView.Columns[_checkBoxColumnIndex].HeaderText = "";
                gridView.Columns[_checkBoxColumnIndex].MinimumWidth = 40;
                gridView.Columns[_checkBoxColumnIndex].Width = 40;
                gridView.Columns[_checkBoxColumnIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[_checkBoxColumnIndex].DisplayIndex = 0;
                gridView.Columns[_checkBoxColumnIndex].ReadOnly = false;

                // グリッドに Row番号 を追加 一番最後に追加すること
                var dataGridViewTBC = new DataGridViewTextBoxColumn();
                // Appended after the checkbox and shown at display index 1.
                // SetGridViewLineNumberColumns is called after each rebinding or row change.
                gridView.Columns.Add(dataGridViewTBC);
                var lineIndex = gridView.Columns.Count - 1;
                {
                    gridView.Columns[lineIndex].HeaderText = "行番号";
                    gridView.Columns[lineIndex].MinimumWidth = 70;
                    gridView.Columns[lineIndex].Width = 70;
                    gridView.Columns[lineIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    gridView.Columns[lineIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    gridView.Columns[lineIndex].DisplayIndex = 1;
                    gridView.Columns[lineIndex].ReadOnly = true;
                }

                // Applies the grid-wide settings and the yellow editable cells to the rows that
                // exist now. Later row changes call it again.
                GridViewSetting(gridView);

                gridView.ClearSelection();
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// グリッドの設定をする。
        /// </summary>
        /// <param name="gridView"></param>
        public static void GridViewSetting(DataGridView gridView)
        {
            // Public and static because it only touches the grid passed in. Add and delete call it
            // again so new rows get the editable colours.
            try
            {
                // ヘッダーを表示させない
                gridView.RowHeadersVisible = false;

                //新規の行追加しない
                gridView.AllowUserToAddRows = false;

                // 行の高さを変更しない
                gridView.AllowUserToResizeRows = false;

                // 奇数行の色を変える
                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;

                // ヘッダークリックしてもSortしない
                foreach (DataGridViewColumn column in gridView.Columns)
                {
                    // Sorting is disabled so grid row order stays equal to table row order.
                    // DeleteSelectedRows deletes table rows by grid row index, and the row numbers
                    // in ExecuteProration warnings count table rows.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                // Cell styles belong to existing rows only, so rows added afterwards get no yellow
                // until this method is run again.
                foreach (DataGridViewRow dgvRow in gridView.Rows)
                {
                    // 按分比率
                    gridView[gridView.Columns["prorate_ratio"].Index, dgvRow.Index].Style.BackColor = Color.LightYellow;

                    // 按分日数
                    gridView[gridView.Columns["input_prorate_stamps"].Index, dgvRow.Index].Style.BackColor = Color.LightYellow;

                    // 表示順
                    gridView[gridView.Columns["display_order"].Index, dgvRow.Index].Style.BackColor = Color.LightYellow;
                }
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 按分ヘッダの対象就労実績日数と現在の日数が異なる場合は按分比率を再計算する。
        /// </summary>
        private void ComparisonTotalStamps()
        {
            // 按分ヘッダテーブルにデータが存在し
            if (0 < _viewModel.DtOriginationConstructionSave.Rows.Count)
            {
                // 按分ヘッダテーブルの日数と現在の対象就労実績日数が一致していない場合
                if(int.Parse(_viewModel.DtOriginationConstructionSave.Rows[0]["TOTAL_DAYS"].ToString()) != _viewModel.TotalDays)
                {
                    // 按分日数から按分比率を再計算
                    DataGridView dgv = uiGridDestinationConstructionTemp;

                    // 按分比率対比按分日数の変更処理
                    foreach (DataGridViewRow dgvRow in dgv.Rows)
                    {
                        CalculationProrateRatio(dgvRow.Index, BrisaTra.Util.DbNullToStringEmpty(dgv[dgv.Columns["input_prorate_stamps"].Index, dgvRow.Index].Value));
                    }
                }
            }
        }

        /// <summary>
        /// プルダウンの対象年月が変わった場合の再クエリを行う。
        /// </summary>
        private void RequeryWithSelectableSpan(bool flgComboSelectableSpan)
        {
            // コンボ以外：起動時
            if (!flgComboSelectableSpan)
            {
                // Start-up path: reads the saved header first. Its prorate_type and cutoff date
                // decide between the editing, finished, JV and no-work states.
                _viewModel.GetDtOriginationConstructionSave();
                if (0 < _viewModel.DtOriginationConstructionSave.Rows.Count)
                {
                    // 按分ヘッダに値があることを確認
                    string cutoffDate = _viewModel.DtOriginationConstructionSave.Rows[0].Field<string>("working_year_month_cutoff_date");

                    // Type "1" marks an editable proration header; any other type leads to the JV
                    // state when there are work days.
                    if (_viewModel.DtOriginationConstructionSave.Rows[0]["prorate_type"].ToString() == "1")
                    {
                        // 按分先工事の按分結果はないか確認
                        DataTable prorateHistory = _viewModel.GetDtProrateHistory(cutoffDate);
                        // With history for the saved cutoff, the selected period counts as
                        // finished only when it is that same cutoff. Any other period is editable
                        // but starts blank (Pt4).
                        if (0 < prorateHistory.Rows.Count)
                        {
                            // 按分済 or 按分原票：編集中で按分原票がない
                            int totalDays = _viewModel.GetTotalDaysFromWhMonthly();

                            // 就労日数を取得できれば按分済 できなければ按分原票：編集中で按分原票がない
                            if (0 < totalDays)
                            {
                                // 最新を見てるなら按分済 違うなら按分原票：編集中で按分原票がない
                                if (_viewModel.WorkingYearMonthCutoffDate == _viewModel.DtOriginationConstructionSave.Rows[0].Field<string>("working_year_month_cutoff_date"))
                                {
                                    // 按分済
                                    _initializeType = ControlEventEnum.InitializePt2ProrationEnd;
                                }
                                else
                                {
                                    // 按分原票：編集中で按分原票がない
                                    _initializeType = ControlEventEnum.InitializePt4EditingNoSave;
                                }
                            }
                            else
                            {
                                // 按分原票：就労なしの対象年月選択中
                                _initializeType = ControlEventEnum.InitializePt5NoWorking;
                            }
                        }
                        else
                        {
                            // 按分原票：編集中

                            // 対象年月を保存
                            _viewModel.WorkingYearMonthCutoffDate = _viewModel.DtOriginationConstructionSave.Rows[0].Field<string>("working_year_month_cutoff_date");

                            // 一時保存した対象年月をプルダウンで選択する
                            if (0 < uiComboSelectableSpan.Items.Count)
                            {
                                // ComboBoxのアイテムを取得してリストに変換
                                var comboItems = new List<string>();
                                // The saved cutoff period is reselected in the combo. Each item's
                                // end date, with slashes removed, is compared with the stored
                                // cutoff.
                                foreach (var item in uiComboSelectableSpan.Items)
                                {
                                    // Takes the part after '～', trimmed and with '/' removed, so
                                    // an end date written as yyyy/MM/dd becomes yyyyMMdd.
                                    comboItems.Add(item.ToString().Split('～').Last().Trim().Replace("/", ""));
                                }

                                // 指定した値のインデックスを取得
                                int index = comboItems.IndexOf(_viewModel.WorkingYearMonthCutoffDate);

                                // IndexOf returns -1 when no item matches, and SelectedIndex -1
                                // clears the selection. The flag stops either change from starting
                                // another requery.
                                _nowFiltering = true; // フィルタリング中フラグを立てる
                                uiComboSelectableSpan.SelectedIndex = index;
                                _savedIndexOfUiComboSelectableSpan = index;
                                _nowFiltering = false; // フィルタリング終了
                            }

                            // 就労日数を取得できれば按分原票：編集中 できなければ就労なし
                            int totalDays = _viewModel.GetTotalDaysFromWhMonthly();

                            // Saved edits exist for this period: Pt3 when it has work days, Pt5
                            // when it has none.
                            if (0 < totalDays)
                            {
                                // 按分原票：編集中
                                _initializeType = ControlEventEnum.InitializePt3EditingHasSave;
                            }
                            else
                            {
                                // 按分原票：就労なしの対象年月選択中
                                _initializeType = ControlEventEnum.InitializePt5NoWorking;
                            }
                        }
                    }
                    else
                    {
                        // 按分原票：JV 編集中
                        int totalDays = _viewModel.GetTotalDaysFromWhMonthly();

                        // Header type other than "1": JV state when there are work days, otherwise
                        // Pt5.
                        if (0 < totalDays)
                        {
                            // 就労ありであれば JV 編集中
                            _initializeType = ControlEventEnum.InitializePt1JvProrationEditing;
                        }
                        else
                        {
                            // 就労なしであれば按分原票：就労なしの対象年月選択中
                            _initializeType = ControlEventEnum.InitializePt5NoWorking;
                        }
                    }
                    // Every start-up path that found a header calls RestoreFromTemporarySaving
                    // before the day count is displayed and the search starts.
                    _viewModel.RestoreFromTemporarySaving();
                }
                else
                {
                    // 按分原票：按分元一時テーブルなし 編集開始
                    int totalDays = _viewModel.GetTotalDaysFromWhMonthly();

                    // No header saved yet: a fresh list can start (Pt6) when the period has work
                    // days.
                    if (0 < totalDays)
                    {
                        // 按分原票：按分元一時テーブルなし 編集開始
                        _initializeType = ControlEventEnum.InitializePt6EditStart;
                    }
                    else
                    {
                        // 按分原票：就労なしの対象年月選択中
                        _initializeType = ControlEventEnum.InitializePt5NoWorking;
                    }

                }
            }
            // プルダウンの対象年月が変更された場合
            else
            {
                // Combo path: history for the current period means it is already prorated. The
                // remaining checks run only when there is none. After either path,
                // DisplayTotalDays sets TotalDays before the search, so the callback's ratio maths
                // uses the new period.
                DataTable prorateHistory = _viewModel.GetDtProrateHistory(null);

                if (0 < prorateHistory.Rows.Count)
                {
                    // 按分済
                    _initializeType = ControlEventEnum.InitializePt2ProrationEnd;
                }
                else
                {
                    int totalDays = _viewModel.GetTotalDaysFromWhMonthly();

                    if (0 < totalDays)
                    {
                        // The header is re-read for the new period. A matching cutoff means saved
                        // edits for it (Pt3); a header for another cutoff means this period starts
                        // blank (Pt4).
                        _viewModel.GetDtOriginationConstructionSave();
                        if (0 < _viewModel.DtOriginationConstructionSave.Rows.Count)
                        {
                            // 按分原票であることを確認
                            if (_viewModel.DtOriginationConstructionSave.Rows[0]["prorate_type"].ToString() == "1")
                            {
                                // 按分原票：編集中
                                if (_viewModel.WorkingYearMonthCutoffDate == _viewModel.DtOriginationConstructionSave.Rows[0].Field<string>("working_year_month_cutoff_date"))
                                {
                                    _initializeType = ControlEventEnum.InitializePt3EditingHasSave;
                                }
                                // 按分原票：編集中で按分原票がない
                                else
                                {
                                    _initializeType = ControlEventEnum.InitializePt4EditingNoSave;
                                }
                            }
                            // 原票種別が按分原票以外の場合は編集不可とする
                            else
                            {
                                _initializeType = ControlEventEnum.InitializePt1JvProrationEditing;
                            }
                        }
                        else
                        {
                            // 按分原票：編集開始
                            _initializeType = ControlEventEnum.InitializePt6EditStart;
                        }
                    }
                    else
                    {
                        // 按分原票：就労なしの対象年月選択中
                        _initializeType = ControlEventEnum.InitializePt5NoWorking;
                    }
                }
            }

            // 按分対象年月日数
            DisplayTotalDays();

            // 按分先工事一時テーブル取得
            _viewModel.EventSearchTwDestinationConstructionTemp();

        }

        /// <summary>
        /// 按分比率変更に対応して按分日数を変更する。
        /// </summary>
        /// <param name="rowIndex">行 Index</param>
        /// <param name="afterProrateRatio">変更した按分比率</param>
        private void CalculationInputProrateStamps(int rowIndex, string afterProrateRatio)
        {
            // 按分比率対比按分日数の変更処理
            DataGridView dgv = uiGridDestinationConstructionTemp;
            // Writes a DBNull or an integer into the days cell of the given row; a blank ratio
            // blanks the days.
            object inputProrateStampsObj;
            if (string.IsNullOrEmpty(afterProrateRatio))
            {
                inputProrateStampsObj = DBNull.Value;
            }
            else
            {
                // The ratio text has already passed the 0 to 100 regex, so int.Parse cannot fail
                // here.
                int prorateRatio = int.Parse(afterProrateRatio);
                int inputProrateStamps;

                if (_viewModel.TotalDays != 0 && prorateRatio != 0)
                {
                    // Decimal arithmetic rounded half away from zero: with TotalDays 21 and a
                    // ratio of 50, 21 × 50 / 100 = 10.5, which gives 11. With TotalDays 30 and a
                    // ratio of 33, the result is 9.9, which gives 10.
                    inputProrateStamps = (int)Math.Round((decimal)_viewModel.TotalDays * prorateRatio / 100, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // A zero ratio or a period with no days gives 0 days, not a blank.
                    inputProrateStamps = 0;
                }
                inputProrateStampsObj = inputProrateStamps;
            }
            if (dgv[dgv.Columns["input_prorate_stamps"].Index, rowIndex].Value != inputProrateStampsObj)
            {
                dgv[dgv.Columns["input_prorate_stamps"].Index, rowIndex].Value = inputProrateStampsObj;
            }
        }

        /// <summary>
        /// 按分日数変更に対応して按分比率を変更する。
        /// </summary>
        /// <param name="rowIndex">行 Index</param>
        /// <param name="afterInputProrateStamps">変更した按分日数</param>
        /// <returns>按分比率が 100% を超えた場合 true</returns>
        private bool CalculationProrateRatio(int rowIndex, string afterInputProrateStamps)
        {
            // 按分比率対比按分日数の変更処理
            DataGridView dgv = uiGridDestinationConstructionTemp;
            // Inverse of CalculationInputProrateStamps. Returns true only when the computed ratio
            // exceeds 100; in that case the ratio cell is left blank.
            object prorateRatioObj;
            if (string.IsNullOrEmpty(afterInputProrateStamps))
            {
                prorateRatioObj = DBNull.Value;
            }
            else
            {
                int inputProrateStamps = int.Parse(afterInputProrateStamps);
                int prorateRatio;

                if (_viewModel.TotalDays != 0)
                {
                    // Days over TotalDays times 100, rounded half away from zero. With TotalDays
                    // 21 and 11 days, 52.38 gives 52. With TotalDays 4 and 1 day, the result is
                    // exactly 25.
                    prorateRatio = (int)Math.Round(inputProrateStamps / (decimal)_viewModel.TotalDays * 100, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // With no days in the period, the ratio is 0 instead of a division by zero.
                    prorateRatio = 0;
                }
                prorateRatioObj = prorateRatio;

                // More days than the period holds gives a ratio over 100. For example, 30 days of
                // 21 gives 143, so the ratio is blanked and the caller warns, while the days value
                // stays.
                if (100 < (int)prorateRatioObj)
                {
                    prorateRatioObj = DBNull.Value;
                    dgv[dgv.Columns["prorate_ratio"].Index, rowIndex].Value = prorateRatioObj;
                    return true;
                }
            }
            if (dgv[dgv.Columns["prorate_ratio"].Index, rowIndex].Value != prorateRatioObj)
            {
                dgv[dgv.Columns["prorate_ratio"].Index, rowIndex].Value = prorateRatioObj;
            }

            return false;
        }

        /// <summary>
        /// 按分対象年月日数を表示する。
        /// </summary>
        private void DisplayTotalDays()
        {
            // 按分対象年月日数
            _viewModel.TotalDays = _viewModel.GetTotalDaysFromWhMonthly();
            // TotalDays comes from a fresh query. It feeds both calculations, the total label, the
            // callback's mismatch check and the ExecuteProration guard.
            uiTextTotalDays.Text = string.Format("{0} 日", _viewModel.TotalDays);
        }

        /// <summary>
        /// 按分日数合計を表示する。
        /// </summary>
        /// <param name="flgZero">合計を 0 として表示する場合 true</param>
        private void DisplayInputProrateStampsSum(bool flgZero)
        {
            if (flgZero)
            {
                // With flgZero, the label shows 0 but InputProrateStampsSum is not updated. The
                // colour test below compares the value stored by the previous call.
                uiTextInputProrateStampsSum.Text = string.Format("{0} / {1} 日", 0, _viewModel.TotalDays);
            }
            else
            {
                DataTable dt = (DataTable)uiGridDestinationConstructionTemp.DataSource;

                // Reads days as nullable 64-bit integers, so the bound column must hold Int64
                // values. Blanks are skipped: 10, blank and 12 sum to 22.
                _viewModel.InputProrateStampsSum = dt.AsEnumerable().Where(x => x.Field<long?>("input_prorate_stamps") != null).Sum(x => x.Field<long>("input_prorate_stamps"));
                uiTextInputProrateStampsSum.Text = string.Format("{0} / {1} 日", _viewModel.InputProrateStampsSum, _viewModel.TotalDays);
            }

            // 按分対象年月日数と按分日数合計の一致の有無
            Color foreColor = _viewModel.InputProrateStampsSum != _viewModel.TotalDays ? _red : _black;
            // The label and every days cell share one colour, so a mismatch is visible on the
            // whole column, not only on the edited row.
            uiTextInputProrateStampsSum.ForeColor = foreColor;
            foreach (DataGridViewRow dgvRow in uiGridDestinationConstructionTemp.Rows)
            {
                uiGridDestinationConstructionTemp[uiGridDestinationConstructionTemp.Columns["input_prorate_stamps"].Index, dgvRow.Index].Style.ForeColor = foreColor;
            }
        }

        /// <summary>
        /// 支店選択画面表示
        /// </summary>
        private void CallCompanySelectView()
        {
            // The picker writes its result into the HashMap passed through its Map, and the values
            // are read back after ShowDialog returns.
            var myView = new CompanySelectForProrateForm(false);

            // 支店選択画面表示　結果は HashMap へ map で返す
            var hashMap = new Define.HashMap();
            myView.Map.Put("HashMapForCondition", hashMap);

            // The OnlySelectableCompany entry is passed to the picker as a flag.
            myView.Map.Put("OnlySelectableCompany", "OnlySelectableCompany");

            myView.Location = Location;
            myView.ShowDialog();

            // HashMap から選択結果を取得
            string kyosaiKeiyakuCode = hashMap.Get("kyosai_keiyaku_code");
            // An empty code means nothing was chosen, so the current branch and buttons stay as
            // they were.
            if (kyosaiKeiyakuCode == "") return;
            string branchCode = hashMap.Get("branch_code");
            string kyosaiKeiyakuName = hashMap.Get("kyosai_keiyaku_name");
            string companyNameAlias = hashMap.Get("company_name_alias");
            _selectedBranchInfo = new ViewModel.Ver2103.BranchInfo(kyosaiKeiyakuCode, branchCode, kyosaiKeiyakuName, companyNameAlias);
            uiTextBranch.Text = _selectedBranchInfo.GetDisplayText();

            // Enables construction selection for the new branch and disables Add. The old
            // construction choice is then cleared, because it may belong to another branch.
            SetEnableControl(ControlEventEnum.SelectedBranch);

            _selectedDestinationConstructionInfo = new ViewModel.Ver2103.DestinationConstructionInfo();
            uiTextProrationConstructionSelection.Text = _selectedDestinationConstructionInfo.GetDisplayText();
        }

        /// <summary>
        /// 按分先工事選択画面表示
        /// </summary>
        private void CallConstructionSelectView()
        {
            // The picker is filtered by the chosen branch and this site's ID. If it is opened
            // before a branch is chosen, the codes of the empty BranchInfo are passed.
            var myView = new ConstructionSelectForProrateForm(_selectedBranchInfo.KyosaiKeiyakuCode, _selectedBranchInfo.BranchCode, _viewModel.SiteId);

            // 按分先工事選択画面表示　結果は HashMap へ map で返す
            var hashMap = new Define.HashMap();
            myView.Map.Put("HashMapForCondition", hashMap);

            myView.Location = Location;
            myView.ShowDialog();

            // HashMap から選択結果を取得
            string constructionCode = hashMap.Get("construction_code");
            // An empty construction code means the dialog was dismissed; the previous choice and
            // buttons stay as they were.
            if (constructionCode == "") return;
            string kyosaiKeiyakuCode = hashMap.Get("kyosai_keiyaku_code");
            string branchCode = hashMap.Get("branch_code");
            string kyosaiKeiyakuName = hashMap.Get("kyosai_keiyaku_name");
            string constructionName = hashMap.Get("construction_name");
            string constructionStartingDate = hashMap.Get("construction_starting_date");
            string constructionCompletionDate = hashMap.Get("construction_completion_date");
            string cutoffDate = hashMap.Get("cutoff_date");
            string electronicApplicationStatus = hashMap.Get("electronic_application_status");
            string siteId = hashMap.Get("site_id");
            // The sub-number is parsed as an integer right away. The remaining values are kept as
            // strings for the validation in AddselectedDestinationConstruction.
            int siteIdSubNumber = int.Parse(hashMap.Get("site_id_sub_number"));
            string jvStatus = hashMap.Get("jv_status");
            string branchBusinessCode = hashMap.Get("branch_business_code");
            string multipleConstructionAggregationStatus = hashMap.Get("multiple_construction_aggregation_status");
            string applicationConstructionCode = hashMap.Get("application_construction_code");

            _selectedDestinationConstructionInfo = new ViewModel.Ver2103.DestinationConstructionInfo(kyosaiKeiyakuCode, branchCode, kyosaiKeiyakuName, constructionCode, constructionName,
                                                        constructionStartingDate, constructionCompletionDate, cutoffDate, electronicApplicationStatus, siteId, siteIdSubNumber, jvStatus, branchBusinessCode, multipleConstructionAggregationStatus, applicationConstructionCode);
            uiTextProrationConstructionSelection.Text = _selectedDestinationConstructionInfo.GetDisplayText();

            // Enables Add; the construction is not placed in the list until the user presses it.
            SetEnableControl(ControlEventEnum.SelectedProrationConstruction);
        }

        /// <summary>
        /// 按分先工事を一覧に追加する。
        /// </summary>
        private void AddselectedDestinationConstruction()
        {
            // 一覧追加工事チェック
            if (_viewModel.DtTwDestinationConstructionTemp.AsEnumerable().Any(x => x.Field<string>("prorate_destination_kyosai_keiyaku_code") == _selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode &&
                                                                                   x.Field<string>("prorate_destination_branch_code") == _selectedDestinationConstructionInfo.ProrateDestinationBranchCode &&
                                                                                   x.Field<string>("prorate_destination_construction_code") == _selectedDestinationConstructionInfo.ProrateDestinationConstructionCode))
            {
                // The same destination (contract code, branch and construction code) may appear
                // only once in the list; a repeat is rejected with W0202.
                MessageBoxWarningOkOnlyWithMessageId(this, "W0202");
                return;
            }
            // The destination must belong to the currently chosen branch. This blocks adding a
            // construction picked before the branch was changed.
            if (_selectedBranchInfo.KyosaiKeiyakuCode != _selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode || _selectedBranchInfo.BranchCode != _selectedDestinationConstructionInfo.ProrateDestinationBranchCode)
            {
                MessageBoxWarningOkOnlyWithMessageId(this, "W0264");
                return;
            }

            // 按分元工事と按分先工事が異なる場合
            if (_viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode != _selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode || _viewModel.CurrentCondition.SelectedContractorBranchCode != _selectedDestinationConstructionInfo.ProrateDestinationBranchCode || _viewModel.CurrentCondition.SelectedConstructionCode != _selectedDestinationConstructionInfo.ProrateDestinationConstructionCode)
            {
                // 按分先工事に就労履歴があればエラー
                if (_viewModel.CheckHasWorkingHistory(_selectedDestinationConstructionInfo))
                {
                    // Any destination other than the origin construction must have no work history
                    // of its own, or W0284 stops the add.
                    MessageBoxWarningOkOnlyWithMessageId(this, "W0284");
                    return;
                }
            }

            // 按分工事と按分先工事の工期の比較
            bool blnOriginationHasDate = !String.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCompletionDate);
            bool blnDestinationHasDate = !String.IsNullOrEmpty(_selectedDestinationConstructionInfo.ConstructionCompletionDate);
            // Periods must overlap. Dates are turned into integers with the false form of
            // FormatDateTimeStringChanger and compared numerically. The origin's end before the
            // destination's start, or the destination's end before the origin's start, gives
            // W0265.
            if (blnOriginationHasDate && int.Parse(Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionCompletionDate, false)) < int.Parse(Util.FormatDateTimeStringChanger(_selectedDestinationConstructionInfo.ConstructionStartingDate, false)))
            {
                MessageBoxWarningOkOnlyWithMessageId(this, "W0265");
                return;
            }
            if (blnDestinationHasDate && int.Parse(Util.FormatDateTimeStringChanger(_selectedDestinationConstructionInfo.ConstructionCompletionDate, false)) < int.Parse(Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionStartingDate, false)))
            {
                MessageBoxWarningOkOnlyWithMessageId(this, "W0265");
                return;
            }

            // 按分先工事の電子申請状態区分
            if (_selectedDestinationConstructionInfo.ElectronicApplicationStatus != @"Y")
            {
                // The destination needs electronic application status Y (W0266), the same cutoff
                // day as the origin (W0267), and JV status 0 (W0268).
                MessageBoxWarningOkOnlyWithMessageId(this, "W0266");
                return;
            }

            // 按分工事と按分先工事の締め日
            if (_viewModel.CurrentCondition.SelectedConstructionCutoffDay != _selectedDestinationConstructionInfo.CutoffDate)
            {
                MessageBoxWarningOkOnlyWithMessageId(this, "W0267");
                return;
            }

            // JV状態区分
            if (_selectedDestinationConstructionInfo.JvStatus != @"0")
            {
                MessageBoxWarningOkOnlyWithMessageId(this, "W0268");
                return;
            }

            // 按分工事と按分先工事の現場ID
            if (!String.IsNullOrEmpty(_selectedDestinationConstructionInfo.SiteId) && _viewModel.SiteId != _selectedDestinationConstructionInfo.SiteId)
            {
                // A destination with a site ID must share this site's ID. A blank site ID on the
                // destination passes.
                MessageBoxWarningOkOnlyWithMessageId(this, "W0269");
                return;
            }

            // Aggregation status 1 gives W0465 and status 2 gives W0382. Any other value,
            // including blank, lets the add continue.
            switch (_selectedDestinationConstructionInfo.MultipleConstructionAggregationStatus)
            {
                case "1":
                    {
                        MessageBoxWarningOkOnlyWithMessageId(this, "W0465");
                        return;
                    }
                case "2":
                    {
                        MessageBoxWarningOkOnlyWithMessageId(this, "W0382");
                        return;
                    }
            }

            // The row set is about to change, so earlier undo snapshots are dropped.
            uiButtonUndoGrid.SetUndoDataSource(null);

            // グリッドの内容をテーブルに反映
            foreach (DataGridViewRow dgvRow in uiGridDestinationConstructionTemp.Rows)
            {
                // Current grid values are pushed into the view model row by row before InsertRow,
                // so in-progress ratio and day edits are kept alongside the new destination.
                _viewModel.UpdateRow(dgvRow);
            }

            // 按分先工事入力テーブル作成
            _viewModel.InsertRow(_selectedDestinationConstructionInfo);

            _isDirty = true;
            DataTable dt = (DataTable)uiGridDestinationConstructionTemp.DataSource;
            DataRow dr = dt.NewRow();
            dr["prorate_destination_kyosai_keiyaku_code"] = _selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode;
            dr["prorate_destination_branch_code"] = _selectedDestinationConstructionInfo.ProrateDestinationBranchCode;
            dr["prorate_destination_kyosai_keiyaku_name"] = _selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuName;
            dr["prorate_destination_construction_code"] = _selectedDestinationConstructionInfo.ProrateDestinationConstructionCode;
            dr["prorate_destination_construction_name"] = _selectedDestinationConstructionInfo.ProrateDestinationConstructionName;
            dr["prorate_origination_construction_code"] = _viewModel.CurrentCondition.SelectedConstructionCode;
            dr["prorate_origination_kyosai_keiyaku_code"] = _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
            dr["prorate_origination_branch_code"] = _viewModel.CurrentCondition.SelectedContractorBranchCode;
            dr["construction_starting_date"] = _selectedDestinationConstructionInfo.ConstructionStartingDate;
            dr["construction_completion_date"] = _selectedDestinationConstructionInfo.ConstructionCompletionDate;
            // New rows start with row_number 0. The application construction code falls back to
            // the plain construction code when blank, matching the header display.
            dr["row_number"] = 0;
            if (string.IsNullOrEmpty(_selectedDestinationConstructionInfo.ProrateDestinationApplicationConstructionCode))
            {
                dr["prorate_destination_application_construction_code"] = _selectedDestinationConstructionInfo.ProrateDestinationConstructionCode;
            }
            else
            {
                dr["prorate_destination_application_construction_code"] = _selectedDestinationConstructionInfo.ProrateDestinationApplicationConstructionCode;
            }
            dt.Rows.Add(dr);
            uiGridDestinationConstructionTemp.DataSource = dt;

            // Restyles and renumbers so the new row gets the yellow editable cells and a line
            // number.
            GridViewSetting(uiGridDestinationConstructionTemp);
            SetGridViewLineNumberColumns(uiGridDestinationConstructionTemp);

            // Enables delete and save. SetEnableControl also re-enables execute now that the grid
            // has a row.
            SetEnableControl(ControlEventEnum.AddedSelectedProrationConstruction);
        }

        /// <summary>
        /// 按分元工事を自動に一覧へ追加する。
        /// </summary>
        private void AddOriginationConstruction()
        {
            // 按分元工事の情報を按分先工事入力テーブルに自動で登録する
            string prorateDestinationConstructionCode = _viewModel.CurrentCondition.SelectedConstructionCode;
            // The origin construction is wrapped in a destination record taken from the current
            // condition. Site ID, JV status, branch business code and aggregation status are left
            // empty because this row skips the add-time checks.
            string prorateDestinationKyosaiKeiyakuCode = _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
            string prorateDestinationBranchCode = _viewModel.CurrentCondition.SelectedContractorBranchCode;
            string prorateDestinationKyosaiKeiyakuName = _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName;
            string prorateDestinationCompanyNameAlias = _viewModel.CurrentCondition.SelectedConstructionCompanyNameAlias;
            string prorateDestinationConstructionName = _viewModel.CurrentCondition.SelectedConstructionName;
            string prorateDestinationConstructionStartingDate = _viewModel.CurrentCondition.SelectedConstructionStartingDate;
            string prorateDestinationConstructionCompletionDate = _viewModel.CurrentCondition.SelectedConstructionCompletionDate;
            string cutoffDate = _viewModel.CurrentCondition.SelectedConstructionCutoffDay;
            string electronicApplicationStatus = _viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus;
            string siteId = string.Empty;
            int siteIdSubNumber = 0;
            string jvStatus = string.Empty;
            string branchBusinessCode = string.Empty;
            string multipleConstructionAggregationStatus = string.Empty;
            string prorateDestinationApplicationConstructionCode = _viewModel.CurrentCondition.SelectedApplicationConstructionCode;

            ViewModel.Ver2103.DestinationConstructionInfo destinationConstructionInfo = new ViewModel.Ver2103.DestinationConstructionInfo(prorateDestinationKyosaiKeiyakuCode, prorateDestinationBranchCode, prorateDestinationKyosaiKeiyakuName, prorateDestinationConstructionCode,
                prorateDestinationConstructionName, prorateDestinationConstructionStartingDate, prorateDestinationConstructionCompletionDate, cutoffDate, electronicApplicationStatus, siteId, siteIdSubNumber, jvStatus, branchBusinessCode, multipleConstructionAggregationStatus, prorateDestinationApplicationConstructionCode);

            // 按分先工事が按分元工事のみであることを担保
            _viewModel.DeleteRowAll();
            // DeleteRowAll clears the view model's stored rows, and Rows.Clear empties the bound
            // table. Together they make the origin the only row in both.
            _viewModel.DtTwDestinationConstructionTemp.Rows.Clear();

            // 按分先工事入力テーブルに按分元情報を入力
            _viewModel.InsertRow(destinationConstructionInfo);

            _isDirty = true;
            // At this point the grid is bound to the view model's table by ShowDataGrid, so the
            // row added here is the one the user sees and later saves.
            DataTable dt = (DataTable)uiGridDestinationConstructionTemp.DataSource;
            DataRow dr = dt.NewRow();
            dr["prorate_destination_kyosai_keiyaku_code"] = destinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode;
            dr["prorate_destination_branch_code"] = destinationConstructionInfo.ProrateDestinationBranchCode;
            dr["prorate_destination_kyosai_keiyaku_name"] = destinationConstructionInfo.ProrateDestinationKyosaiKeiyakuName;
            dr["prorate_destination_construction_code"] = destinationConstructionInfo.ProrateDestinationConstructionCode;
            dr["prorate_destination_construction_name"] = destinationConstructionInfo.ProrateDestinationConstructionName;
            dr["prorate_origination_construction_code"] = _viewModel.CurrentCondition.SelectedConstructionCode;
            dr["prorate_origination_kyosai_keiyaku_code"] = _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
            dr["prorate_origination_branch_code"] = _viewModel.CurrentCondition.SelectedContractorBranchCode;
            dr["construction_starting_date"] = destinationConstructionInfo.ConstructionStartingDate;
            dr["construction_completion_date"] = destinationConstructionInfo.ConstructionCompletionDate;
            dr["row_number"] = 0;
            if (string.IsNullOrEmpty(destinationConstructionInfo.ProrateDestinationApplicationConstructionCode))
            {
                dr["prorate_destination_application_construction_code"] = destinationConstructionInfo.ProrateDestinationConstructionCode;
            }
            else
            {
                dr["prorate_destination_application_construction_code"] = destinationConstructionInfo.ProrateDestinationApplicationConstructionCode;
            }
            // Unlike a manual add, this does not change button states. Callback 0 sets the buttons
            // for Pt6 after this method returns.
            dt.Rows.Add(dr);
            uiGridDestinationConstructionTemp.DataSource = dt;

            GridViewSetting(uiGridDestinationConstructionTemp);
            SetGridViewLineNumberColumns(uiGridDestinationConstructionTemp);
        }

        /// <summary>
        /// 按分先工事を一覧から削除する。
        /// </summary>
        private void DeleteSelectedRows()
        {
            // Finds the first checkbox column by type. The search falls back to column 0 if there
            // is none.
            int checkIdx = 0;

            // DataGridViewCheckBoxColumn の列インデックスを検索
            for (int i = 0; i < uiGridDestinationConstructionTemp.Columns.Count; i++)
            {
                if (uiGridDestinationConstructionTemp.Columns[i] is DataGridViewCheckBoxColumn)
                {
                    checkIdx = i;
                    break;
                }
            }

            // An unchecked box has a null Value, so null is treated as not checked before the cast
            // to bool.
            var deleteRows = uiGridDestinationConstructionTemp.Rows.Cast<DataGridViewRow>().
                             Where(x => x.Cells[checkIdx].Value != null && (bool)x.Cells[checkIdx].Value).
                             ToList();
            // Nothing checked gives W0270; otherwise the user confirms with C0050 before anything
            // changes.
            if (deleteRows.Count == 0)
            {
                MessageBoxWarningOkOnlyWithMessageId(this, "W0270");
                return;
            }

            if (MessageBoxQuestionYesNoWithMessageId(this, "C0050") != DialogResult.Yes)
            {
                return;
            }

            uiButtonUndoGrid.SetUndoDataSource(null);

            // グリッドの内容をテーブルに反映
            foreach (DataGridViewRow dgvRow in uiGridDestinationConstructionTemp.Rows)
            {
                // Edits are pushed to the view model before DeleteRows, so the surviving rows keep
                // their current values.
                _viewModel.UpdateRow(dgvRow);
            }

            // テーブルから削除
            _viewModel.DeleteRows(deleteRows);

            // 按分先工事リストから削除
            DataTable dTable = (DataTable)uiGridDestinationConstructionTemp.DataSource;

            // 逆順に行を削除します
            for (int row = dTable.Rows.Count - 1; row >= 0; row--)
            {
                if (uiGridDestinationConstructionTemp[checkIdx, row].Value != null &&
                    (bool)uiGridDestinationConstructionTemp[checkIdx, row].Value)
                {
                    // Runs from the last row back. DataRow.Delete removes a newly added row from
                    // the collection at once, and deleting from the end keeps the earlier indexes
                    // valid for both the grid and the table.
                    dTable.Rows[row].Delete();
                }
            }
            // Commits the deletions, so rows marked deleted leave the table and the grid.
            dTable.AcceptChanges();

            _isDirty = true;
            // The sum and colours are recomputed from the remaining rows.
            DisplayInputProrateStampsSum(false);

            GridViewSetting(uiGridDestinationConstructionTemp);
            SetGridViewLineNumberColumns(uiGridDestinationConstructionTemp);

            uiGridDestinationConstructionTemp.ClearSelection();

            // Only an empty list changes the buttons. Execute stays as it was when rows remain.
            if (dTable.Rows.Count == 0)
            {
                SetEnableControl(ControlEventEnum.DeletedAllRow);
            }
        }

        /// <summary>
        /// フォルダを選択する。
        /// </summary>
        private void SelectFolder()
        {
            // The dialog opens at the desktop and lets the user create a folder.
            var dialog = new FolderBrowserDialog
            {
                Description = @"フォルダーを指定してください。",
                RootFolder = Environment.SpecialFolder.Desktop,
                ShowNewFolderButton = true
            };

            // Cancelling the dialog leaves the typed or previously chosen folder in place.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                uiTextOutputFolder.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// 一時保存をする。
        /// </summary>
        /// <param name="beforeColseFormFlg">画面クローズの前の処理時 true</param>
        private void TemporarySaving(bool beforeColseFormFlg = false)
        {
            // 画面クローズ前でなければ確認メッセージ
            if (!beforeColseFormFlg)
            {
                // The C0044 confirmation is asked only for the save button; CloseForm has already
                // asked its own question.
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0044") == DialogResult.No)
                {
                    return;
                }
            }

            // The grid table's view is passed to RefreshConstructionName and then to the view
            // model's TemporarySaving.
            _viewModel.RefreshConstructionName(((DataTable)uiGridDestinationConstructionTemp.DataSource).DefaultView);

            _viewModel.TemporarySaving(((DataTable)uiGridDestinationConstructionTemp.DataSource).DefaultView);
            // After the save, unsaved-edit tracking is reset, so ExecuteProration no longer stops
            // with W0272 and closing no longer prompts.
            _isDirty = false;
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0031");

            // 画面クローズ前でない場合は
            if (!beforeColseFormFlg)
            {
                // 対象年月を保持して画面情報を再取得
                _savedIndexOfUiComboSelectableSpan = uiComboSelectableSpan.SelectedIndex;
                uiButtonUndoGrid.SetUndoDataSource(null);

                // Outside closing, the saved data is reloaded and the search rerun as Pt3, so the
                // grid shows what was stored.
                _viewModel.RestoreFromTemporarySaving();

                // 按分原票：編集中の一時保存を再表示
                _temporarySavedFlg = true;
                // The one-shot flag makes the callback skip the mismatch recalculation and leave
                // the buttons as they were. The state becomes Pt3 whatever it was before.
                _initializeType = ControlEventEnum.InitializePt3EditingHasSave;
                _viewModel.EventSearchTwDestinationConstructionTemp();
            }
        }

        /// <summary>
        /// 按分を実行する。
        /// </summary>
        private void ExecuteProration()
        {
            // 按分対象年月日数
            if (_viewModel.TotalDays != _viewModel.InputProrateStampsSum)
            {
                // Checks run in order, and the first failure stops the run. The days total must
                // equal TotalDays (W0271), and unsaved edits must be saved first (W0272).
                MessageBoxWarningOkOnlyWithMessageId(this, "W0271");
                return;
            }

            // 按分先工事の情報更新があれば一時保存済みか
            if (_isDirty)
            {
                MessageBoxWarningOkOnlyWithMessageId(this, "W0272");
                return;
            }

            // 按分日数が 0 または NULL の工事を含んでいれば確認メッセージ
            if (_viewModel.DtTwDestinationConstructionTemp.AsEnumerable().Any(x => x["input_prorate_stamps"] == DBNull.Value || BrisaTra.Util.DbNullToStringEmpty(x["input_prorate_stamps"]) == "0"))
            {
                // Rows with blank or zero days are skipped below; the user must agree to that with
                // C0051.
                if (MessageBoxQuestionYesNoWithMessageId(this, "C0051") != DialogResult.Yes)
                {
                    return;
                }
            }

            // 按分処理
            var destinationConstructionInfoList = new List<ViewModel.Ver2103.DestinationConstructionInfo>();
            // flg records that a row's name or dates differed from the lookup; it stops the run
            // after the loop.
            bool flg = false;
            // Counts every table row from 1, skipped rows included, so the row numbers in warnings
            // match the list order.
            int rowNumber = 1;

            foreach (DataRow dRow in _viewModel.DtTwDestinationConstructionTemp.Rows)
            {
                // Blank or zero days: the row is skipped but still counted.
                if (dRow["input_prorate_stamps"] == DBNull.Value || BrisaTra.Util.DbNullToStringEmpty(dRow["input_prorate_stamps"]) == "0")
                {
                    // 按分日数が未入力ならスキップ
                    rowNumber += 1;
                    continue;
                }

                // Each destination is looked up by its three key codes, and the checks below use
                // the returned record rather than the row. A null result gives W0273.
                ViewModel.Ver2103.DestinationConstructionInfo destinationConstructionInfo = _viewModel.GetConstructionInfoNow(dRow["prorate_destination_kyosai_keiyaku_code"].ToString(), dRow["prorate_destination_branch_code"].ToString(), dRow["prorate_destination_construction_code"].ToString());
                if (destinationConstructionInfo == null)
                {
                    ShowMessageRowWarning(dRow, rowNumber);
                    MessageBoxWarningOkOnlyWithMessageId(this, "W0273");
                    return;
                }
                // 按分日数は入力値で按分処理するため、特別に設定
                destinationConstructionInfo.InputProrateStamps = dRow["input_prorate_stamps"] != DBNull.Value ? int.Parse(dRow["input_prorate_stamps"].ToString()) : 0;

                // 入力されている按分工事が主工事か
                if (!destinationConstructionInfo.IsPrimeConstruction)
                {
                    // Each failing check first shows the W0298 row warning with the row number and
                    // name, then its own message.
                    ShowMessageRowWarning(dRow, rowNumber);
                    MessageBoxWarningOkOnlyWithMessageId(this, "W0264");
                    return;
                }

                // 按分元工事と按分先工事が異なる場合
                if (_viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode != destinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode || _viewModel.CurrentCondition.SelectedContractorBranchCode != destinationConstructionInfo.ProrateDestinationBranchCode || _viewModel.CurrentCondition.SelectedConstructionCode != destinationConstructionInfo.ProrateDestinationConstructionCode)
                {
                    // 按分先工事に就労履歴があればエラー
                    if (destinationConstructionInfo.HasWorkingHistory)
                    {
                        // Same rules as when adding, checked again against the looked-up record.
                        // Here the work-history check reads HasWorkingHistory and gives W0285
                        // instead of W0284.
                        ShowMessageRowWarning(dRow, rowNumber);
                        MessageBoxWarningOkOnlyWithMessageId(this, "W0285");
                        return;
                    }
                }

                // 按分工事と按分先工事の工期の比較
                bool blnOriginationHasDate = !String.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCompletionDate);
                bool blnDestinationHasDate = !String.IsNullOrEmpty(destinationConstructionInfo.ConstructionCompletionDate);
                // Same overlap rule as when adding: the origin's end before the destination's
                // start, or the destination's end before the origin's start, gives W0265.
                if (blnOriginationHasDate && int.Parse(Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionCompletionDate, false)) < int.Parse(Util.FormatDateTimeStringChanger(destinationConstructionInfo.ConstructionStartingDate, false)))
                {
                    ShowMessageRowWarning(dRow, rowNumber);
                    MessageBoxWarningOkOnlyWithMessageId(this, "W0265");
                    return;
                }
                if (blnDestinationHasDate && int.Parse(Util.FormatDateTimeStringChanger(destinationConstructionInfo.ConstructionCompletionDate, false)) < int.Parse(Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionStartingDate, false)))
                {
                    ShowMessageRowWarning(dRow, rowNumber);
                    MessageBoxWarningOkOnlyWithMessageId(this, "W0265");
                    return;
                }

                // 按分先工事の電子申請状態区分
                if (destinationConstructionInfo.ElectronicApplicationStatus != @"Y")
                {
                    // Electronic status Y, the same cutoff day, JV status 0 and a matching site ID
                    // are checked in that order, as when adding.
                    ShowMessageRowWarning(dRow, rowNumber);
                    MessageBoxWarningOkOnlyWithMessageId(this, "W0266");
                    return;
                }

                // 按分工事と按分先工事の締め日
                if (_viewModel.CurrentCondition.SelectedConstructionCutoffDay != destinationConstructionInfo.CutoffDate)
                {
                    ShowMessageRowWarning(dRow, rowNumber);
                    MessageBoxWarningOkOnlyWithMessageId(this, "W0267");
                    return;
                }

                // JV状態区分
                if (destinationConstructionInfo.JvStatus != @"0")
                {
                    ShowMessageRowWarning(dRow, rowNumber);
                    MessageBoxWarningOkOnlyWithMessageId(this, "W0268");
                    return;
                }

                // 按分工事と按分先工事の現場ID
                if (!String.IsNullOrEmpty(destinationConstructionInfo.SiteId) && _viewModel.SiteId != destinationConstructionInfo.SiteId)
                {
                    ShowMessageRowWarning(dRow, rowNumber);
                    MessageBoxWarningOkOnlyWithMessageId(this, "W0269");
                    return;
                }

                // 工事名・工期に変更があればテーブルを更新
                if (dRow["prorate_destination_construction_name"].ToString() != destinationConstructionInfo.ProrateDestinationConstructionName)
                {
                    // A changed name or dates is written back into the row and flagged. The loop
                    // goes on checking the remaining rows, and W0274 stops the run afterwards.
                    dRow["prorate_destination_construction_name"] = destinationConstructionInfo.ProrateDestinationConstructionName;
                    flg = true;
                }
                // The row's date is converted with the false form before being compared with the
                // record. When it differs, the record's value is stored back in the true (display)
                // form.
                if (Util.FormatDateTimeStringChanger(dRow["construction_starting_date"].ToString(), false) != destinationConstructionInfo.ConstructionStartingDate)
                {
                    dRow["construction_starting_date"] = Util.FormatDateTimeStringChanger(destinationConstructionInfo.ConstructionStartingDate, true);
                    flg = true;
                }
                if (Util.FormatDateTimeStringChanger(dRow["construction_completion_date"].ToString(), false) != destinationConstructionInfo.ConstructionCompletionDate)
                {
                    dRow["construction_completion_date"] = Util.FormatDateTimeStringChanger(destinationConstructionInfo.ConstructionCompletionDate, true);
                    flg = true;
                }

                // CCUS 事業者 ID がなければ工事情報未登録メッセージ
                if (string.IsNullOrEmpty(destinationConstructionInfo.ProrateDestinationCcusCompanyId))
                {
                    // A destination without a CCUS company ID stops the run with W0314.
                    ShowMessageRowWarning(dRow, rowNumber);
                    MessageBoxWarningOkOnlyWithMessageId(this, "W0314");
                    return;
                }

                // 按分先工事の按分一件集約状態区分
                switch (destinationConstructionInfo.MultipleConstructionAggregationStatus)
                {
                    // Aggregation status 1 gives W0465 and status 2 gives W0382, as when adding.
                    // Any other value passes.
                    case "1":
                        {
                            ShowMessageRowWarning(dRow, rowNumber);
                            MessageBoxWarningOkOnlyWithMessageId(this, "W0465");
                            return;
                        }
                    case "2":
                        {
                            ShowMessageRowWarning(dRow, rowNumber);
                            MessageBoxWarningOkOnlyWithMessageId(this, "W0382");
                            return;
                        }
                }

                // 按分日数が 0 でない工事を按分対象とする
                if (destinationConstructionInfo.InputProrateStamps != 0)
                {
                    destinationConstructionInfoList.Add(destinationConstructionInfo);
                }

                rowNumber += 1;
            }

            // Runs after the loop, so every row has been checked and updated before the run stops.
            if (flg)
            {
                MessageBoxWarningOkOnlyWithMessageId(this, "W0274");
                return;
            }
            // The output folder must be given and must exist. Export writes there, and the
            // completion callbacks open it.
            if (string.IsNullOrEmpty(uiTextOutputFolder.Text) || !System.IO.Directory.Exists(uiTextOutputFolder.Text))
            {
                MessageBoxWarningOkOnlyWithMessageId(this, "W0099");
                return;
            }

            // The user confirms with C0052 before anything is written. The results return through
            // CallBackDelegatedEvent.
            if (MessageBoxQuestionYesNoWithMessageId(this, "C0052") == DialogResult.No)
            {
                return;
            }

            // 按分先工事履歴登録・ファイル作成までのプロセスへ
            if (!_viewModel.IsSpecialZipSplit)
            {
                // 通常
                _viewModel.SetSiteIdSubNumberToDestinationConstruction(destinationConstructionInfoList);
                // Both branches first call SetSiteIdSubNumberToDestinationConstruction on the
                // list. They differ only in the proration method, which is chosen by the flag set
                // in the execute click handler.
                _viewModel.EventProration(destinationConstructionInfoList);
            }
            else
            {
                _viewModel.SetSiteIdSubNumberToDestinationConstruction(destinationConstructionInfoList);
                // 個別分割
                _viewModel.EventProrationForSpecialZipSplit(destinationConstructionInfoList);
            }
        }

        /// <summary>
        /// 行番号と按分先工事名を含む警告メッセージを表示する。
        /// </summary>
        /// <param name="dRow">チェック対象行</param>
        /// <param name="rowNum">行数</param>
        private void ShowMessageRowWarning(DataRow dRow, int rowNum)
        {
            // The W0298 text is used as a format string: {0} receives the 1-based row number and
            // {1} the destination construction name from the row.
            string messageText = string.Format(ApplicationCommon.GetMessageString("W0298"), rowNum, dRow["prorate_destination_construction_name"].ToString());
            ApplicationCommon.MessageBoxWarningOkOnly(this, messageText);
        }

        /// <summary>
        /// イベント登録(マウスホイールによりコンボボックスのオブジェクトが選択された状態にならないため)
        /// </summary>
        private void IgnoreMouseWheelEvent(object sender, EventArgs e)
        {
            // イベントを無視(コントロールがマウススクロールで意図せず変化することを防止)
            ((HandledMouseEventArgs)e).Handled = true;
        }

        #endregion Private Method

        #region Windows Form Designer generated code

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
        /// <summary>
        /// Declared internal rather than private, so other code in the same assembly can reach the
        /// grid.
        /// </summary>
        internal System.Windows.Forms.DataGridView uiGridDestinationConstructionTemp;
        private System.Windows.Forms.Button uiButtonSaveTemp;
        private System.Windows.Forms.Button uiButtonExecuteProration;
        /// <summary>
        /// The form passes it the table view right before cell edits, and null when the grid is
        /// rebuilt, rows are added or deleted, or a save or proration completes.
        /// </summary>
        private BrisaTra.UndoControls.UndoGridButton uiButtonUndoGrid;
        private System.Windows.Forms.TextBox uiTextProrationConstructionSelection;
        private System.Windows.Forms.TextBox uiTextInputProrateStampsSum;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide12;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label uiLabelGuide08;
        /// <summary>
        /// Each item's text is a start and an end separated by '～'. Code splits on that character
        /// in LoadForm, in the start-up requery and in the export callbacks.
        /// </summary>
        private System.Windows.Forms.ComboBox uiComboSelectableSpan;
        private System.Windows.Forms.Label uiLabelReportingPeriod;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button uiButtonBranchSelection;
        private System.Windows.Forms.Button uiButtonProrationConstructionSelection;
        private System.Windows.Forms.Button uiButtonProrationConstructionAdd;
        private System.Windows.Forms.TextBox uiTextBranch;
        private System.Windows.Forms.Label uiLabelGuide10;
        private System.Windows.Forms.PictureBox uiPictEye;
        private System.Windows.Forms.Label uiLabelGuide09;
        private System.Windows.Forms.TextBox uiTextPassword2;
        private System.Windows.Forms.Label uiLabelPassword2;
        /// <summary>
        /// Its text is the password passed to both export calls. LoadForm clears it, and the
        /// control starts hidden.
        /// </summary>
        private System.Windows.Forms.TextBox uiTextPassword1;
        private System.Windows.Forms.Label uiLabelPassword1;
        private System.Windows.Forms.Label uiLabelGuide11;
        /// <summary>
        /// Filled by SelectFolder or by typing. ExecuteProration requires an existing directory
        /// here, and the completion callbacks open it.
        /// </summary>
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.Button uiButtonSelectFolder;
        private System.Windows.Forms.TextBox uiTextTotalDays;
        private System.Windows.Forms.Button uiButtonDeleteRow;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label uiLabelComment;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container when called with disposing true, then lets the base
            // form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires Load, Shown, FormClosing and the button,
        /// combo and grid handlers. The grid starts read-only with no user-added rows until
        /// SetGridDataFormat unlocks columns. The combo is a drop-down list, so only listed periods
        /// can be chosen. The guide, password and eye controls start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleConstructionProrationForm));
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
            this.uiGridDestinationConstructionTemp = new System.Windows.Forms.DataGridView();
            this.uiButtonSaveTemp = new System.Windows.Forms.Button();
            this.uiButtonExecuteProration = new System.Windows.Forms.Button();
            this.uiButtonUndoGrid = new BrisaTra.UndoControls.UndoGridButton();
            this.uiTextProrationConstructionSelection = new System.Windows.Forms.TextBox();
            this.uiTextInputProrateStampsSum = new System.Windows.Forms.TextBox();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide12 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.uiComboSelectableSpan = new System.Windows.Forms.ComboBox();
            this.uiLabelReportingPeriod = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.uiButtonBranchSelection = new System.Windows.Forms.Button();
            this.uiButtonProrationConstructionSelection = new System.Windows.Forms.Button();
            this.uiButtonProrationConstructionAdd = new System.Windows.Forms.Button();
            this.uiTextBranch = new System.Windows.Forms.TextBox();
            this.uiLabelGuide10 = new System.Windows.Forms.Label();
            this.uiPictEye = new System.Windows.Forms.PictureBox();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiTextPassword2 = new System.Windows.Forms.TextBox();
            this.uiLabelPassword2 = new System.Windows.Forms.Label();
            this.uiTextPassword1 = new System.Windows.Forms.TextBox();
            this.uiLabelPassword1 = new System.Windows.Forms.Label();
            this.uiLabelGuide11 = new System.Windows.Forms.Label();
            this.uiTextOutputFolder = new System.Windows.Forms.TextBox();
            this.uiLabelOutputFolder = new System.Windows.Forms.Label();
            this.uiButtonSelectFolder = new System.Windows.Forms.Button();
            this.uiTextTotalDays = new System.Windows.Forms.TextBox();
            this.uiButtonDeleteRow = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.uiLabelComment = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridDestinationConstructionTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.uiButtonManual.ForeColor = System.Drawing.Color.White;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 0;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiTitleSeparater
            // 
            this.uiTitleSeparater.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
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
            this.uiButtonClose.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonClose.ForeColor = System.Drawing.Color.White;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.BackColor = System.Drawing.Color.White;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(312, 33);
            this.uiLabelTitle.TabIndex = 242;
            this.uiLabelTitle.Text = "一現場複数工事按分";
            // 
            // uiTextSiteId
            // 
            this.uiTextSiteId.BackColor = System.Drawing.Color.White;
            this.uiTextSiteId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextSiteId.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSiteId.Location = new System.Drawing.Point(322, 109);
            this.uiTextSiteId.Name = "uiTextSiteId";
            this.uiTextSiteId.ReadOnly = true;
            this.uiTextSiteId.Size = new System.Drawing.Size(561, 21);
            this.uiTextSiteId.TabIndex = 3;
            this.uiTextSiteId.TabStop = false;
            this.uiTextSiteId.Text = "10609999030467";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(172, 109);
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
            this.uiTextConstructionDate.Location = new System.Drawing.Point(322, 196);
            this.uiTextConstructionDate.Name = "uiTextConstructionDate";
            this.uiTextConstructionDate.ReadOnly = true;
            this.uiTextConstructionDate.Size = new System.Drawing.Size(344, 21);
            this.uiTextConstructionDate.TabIndex = 6;
            this.uiTextConstructionDate.TabStop = false;
            this.uiTextConstructionDate.Text = "2020/10/01 ～ 2021/03/25";
            // 
            // uiTextConstructionCode
            // 
            this.uiTextConstructionCode.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCode.Location = new System.Drawing.Point(322, 138);
            this.uiTextConstructionCode.Name = "uiTextConstructionCode";
            this.uiTextConstructionCode.ReadOnly = true;
            this.uiTextConstructionCode.Size = new System.Drawing.Size(344, 21);
            this.uiTextConstructionCode.TabIndex = 4;
            this.uiTextConstructionCode.TabStop = false;
            this.uiTextConstructionCode.Text = "1000000000000000000000001";
            // 
            // uiLabelConstructionCodeKizon
            // 
            this.uiLabelConstructionCodeKizon.AutoSize = true;
            this.uiLabelConstructionCodeKizon.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCodeKizon.Location = new System.Drawing.Point(172, 138);
            this.uiLabelConstructionCodeKizon.Name = "uiLabelConstructionCodeKizon";
            this.uiLabelConstructionCodeKizon.Size = new System.Drawing.Size(99, 21);
            this.uiLabelConstructionCodeKizon.TabIndex = 433;
            this.uiLabelConstructionCodeKizon.Text = "工事コード";
            // 
            // uiLabelConstructionDateKizon
            // 
            this.uiLabelConstructionDateKizon.AutoSize = true;
            this.uiLabelConstructionDateKizon.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionDateKizon.Location = new System.Drawing.Point(172, 196);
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
            this.uiTextConstructionName.Location = new System.Drawing.Point(322, 167);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.Size = new System.Drawing.Size(561, 21);
            this.uiTextConstructionName.TabIndex = 5;
            this.uiTextConstructionName.TabStop = false;
            this.uiTextConstructionName.Text = "みどり工事";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(172, 167);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 21);
            this.label4.TabIndex = 435;
            this.label4.Text = "工事名";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(15, 109);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 21);
            this.label6.TabIndex = 437;
            this.label6.Text = "現場情報";
            // 
            // uiTextKyosaiKeiyakuName
            // 
            this.uiTextKyosaiKeiyakuName.BackColor = System.Drawing.Color.White;
            this.uiTextKyosaiKeiyakuName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuName.Location = new System.Drawing.Point(172, 68);
            this.uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            this.uiTextKyosaiKeiyakuName.ReadOnly = true;
            this.uiTextKyosaiKeiyakuName.Size = new System.Drawing.Size(495, 21);
            this.uiTextKyosaiKeiyakuName.TabIndex = 2;
            this.uiTextKyosaiKeiyakuName.TabStop = false;
            this.uiTextKyosaiKeiyakuName.Text = "1004567 000 あいうえお建設";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(15, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 21);
            this.label1.TabIndex = 439;
            this.label1.Text = "元請会社";
            // 
            // uiGridDestinationConstructionTemp
            // 
            this.uiGridDestinationConstructionTemp.AllowUserToAddRows = false;
            this.uiGridDestinationConstructionTemp.AllowUserToDeleteRows = false;
            this.uiGridDestinationConstructionTemp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.uiGridDestinationConstructionTemp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uiGridDestinationConstructionTemp.Location = new System.Drawing.Point(176, 364);
            this.uiGridDestinationConstructionTemp.Name = "uiGridDestinationConstructionTemp";
            this.uiGridDestinationConstructionTemp.ReadOnly = true;
            this.uiGridDestinationConstructionTemp.RowHeadersWidth = 25;
            this.uiGridDestinationConstructionTemp.RowTemplate.Height = 24;
            this.uiGridDestinationConstructionTemp.Size = new System.Drawing.Size(1074, 148);
            this.uiGridDestinationConstructionTemp.TabIndex = 20;
            this.uiGridDestinationConstructionTemp.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.UiGridDestinationConstructionTemp_CellFormatting);
            this.uiGridDestinationConstructionTemp.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridDestinationConstructionTemp_CellValidated);
            this.uiGridDestinationConstructionTemp.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.UiGridDestinationConstructionTemp_CellValidating);
            this.uiGridDestinationConstructionTemp.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.UiGridDestinationConstructionTemp_EditingControlShowing);
            // 
            // uiButtonSaveTemp
            // 
            this.uiButtonSaveTemp.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonSaveTemp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSaveTemp.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSaveTemp.ForeColor = System.Drawing.Color.White;
            this.uiButtonSaveTemp.Location = new System.Drawing.Point(1119, 328);
            this.uiButtonSaveTemp.Name = "uiButtonSaveTemp";
            this.uiButtonSaveTemp.Size = new System.Drawing.Size(121, 29);
            this.uiButtonSaveTemp.TabIndex = 19;
            this.uiButtonSaveTemp.Text = "一時保存";
            this.uiButtonSaveTemp.UseVisualStyleBackColor = false;
            this.uiButtonSaveTemp.Click += new System.EventHandler(this.UiButtonSaveTemp_Click);
            // 
            // uiButtonExecuteProration
            // 
            this.uiButtonExecuteProration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiButtonExecuteProration.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonExecuteProration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExecuteProration.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonExecuteProration.ForeColor = System.Drawing.Color.White;
            this.uiButtonExecuteProration.Location = new System.Drawing.Point(176, 616);
            this.uiButtonExecuteProration.Name = "uiButtonExecuteProration";
            this.uiButtonExecuteProration.Size = new System.Drawing.Size(121, 29);
            this.uiButtonExecuteProration.TabIndex = 25;
            this.uiButtonExecuteProration.Text = "按分する";
            this.uiButtonExecuteProration.UseVisualStyleBackColor = false;
            this.uiButtonExecuteProration.Click += new System.EventHandler(this.UiButtonExecuteProration_Click);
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
            this.uiButtonUndoGrid.Location = new System.Drawing.Point(753, 324);
            this.uiButtonUndoGrid.Name = "uiButtonUndoGrid";
            this.uiButtonUndoGrid.Size = new System.Drawing.Size(130, 37);
            this.uiButtonUndoGrid.TabIndex = 17;
            this.uiButtonUndoGrid.TabStop = false;
            this.uiButtonUndoGrid.UseVisualStyleBackColor = false;
            this.uiButtonUndoGrid.Click += new System.EventHandler(this.UiButtonUndoGrid_Click);
            // 
            // uiTextProrationConstructionSelection
            // 
            this.uiTextProrationConstructionSelection.BackColor = System.Drawing.Color.White;
            this.uiTextProrationConstructionSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextProrationConstructionSelection.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextProrationConstructionSelection.Location = new System.Drawing.Point(366, 297);
            this.uiTextProrationConstructionSelection.Name = "uiTextProrationConstructionSelection";
            this.uiTextProrationConstructionSelection.ReadOnly = true;
            this.uiTextProrationConstructionSelection.Size = new System.Drawing.Size(880, 21);
            this.uiTextProrationConstructionSelection.TabIndex = 13;
            this.uiTextProrationConstructionSelection.TabStop = false;
            this.uiTextProrationConstructionSelection.Text = "11009001010000000001 みどり工事（札幌支店）";
            // 
            // uiTextInputProrateStampsSum
            // 
            this.uiTextInputProrateStampsSum.BackColor = System.Drawing.Color.White;
            this.uiTextInputProrateStampsSum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInputProrateStampsSum.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInputProrateStampsSum.Location = new System.Drawing.Point(571, 332);
            this.uiTextInputProrateStampsSum.Name = "uiTextInputProrateStampsSum";
            this.uiTextInputProrateStampsSum.ReadOnly = true;
            this.uiTextInputProrateStampsSum.Size = new System.Drawing.Size(178, 21);
            this.uiTextInputProrateStampsSum.TabIndex = 16;
            this.uiTextInputProrateStampsSum.TabStop = false;
            this.uiTextInputProrateStampsSum.Text = " 88,888 / 88,888 日";
            this.uiTextInputProrateStampsSum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(176, 214);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Size = new System.Drawing.Size(328, 18);
            this.uiLabelGuide01.TabIndex = 543;
            this.uiLabelGuide01.Text = "就労実績を按分する対象年月日を選択します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(176, 249);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(372, 25);
            this.uiLabelGuide02.TabIndex = 545;
            this.uiLabelGuide02.Text = "元請会社と同じ共済契約者番号の支店を選択します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(176, 281);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Size = new System.Drawing.Size(314, 25);
            this.uiLabelGuide03.TabIndex = 546;
            this.uiLabelGuide03.Text = "就労実績を按分する工事情報を選択します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide12
            // 
            this.uiLabelGuide12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiLabelGuide12.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide12.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide12.Location = new System.Drawing.Point(323, 617);
            this.uiLabelGuide12.Name = "uiLabelGuide12";
            this.uiLabelGuide12.Size = new System.Drawing.Size(333, 39);
            this.uiLabelGuide12.TabIndex = 547;
            this.uiLabelGuide12.Text = "按分された日数でファイルの作成を実行します。\r\n按分先工事の分だけファイルが作成されます。";
            this.uiLabelGuide12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide12.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(713, 285);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Size = new System.Drawing.Size(193, 38);
            this.uiLabelGuide05.TabIndex = 548;
            this.uiLabelGuide05.Text = "1つ前の操作で、変更した\r\n内容を元に戻します。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(1058, 289);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Size = new System.Drawing.Size(181, 38);
            this.uiLabelGuide06.TabIndex = 549;
            this.uiLabelGuide06.Text = "編集内容を一時テーブル\r\nに保存します。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(214, 400);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Size = new System.Drawing.Size(290, 64);
            this.uiLabelGuide07.TabIndex = 550;
            this.uiLabelGuide07.Text = "リストから按分先工事を削除する場合は、\r\n左にチェックをつけ、「チェックした行を\r\n削除する」ボタンで削除します。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(176, 315);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Size = new System.Drawing.Size(328, 25);
            this.uiLabelGuide04.TabIndex = 551;
            this.uiLabelGuide04.Text = "按分する工事情報を下のリストに追加します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide08.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(1013, 420);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Size = new System.Drawing.Size(236, 59);
            this.uiLabelGuide08.TabIndex = 553;
            this.uiLabelGuide08.Text = "按分日数の合計が対象就労実績\r\n日数と一致するように按分日数を\r\n入力します。";
            this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide08.Visible = false;
            // 
            // uiComboSelectableSpan
            // 
            this.uiComboSelectableSpan.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboSelectableSpan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboSelectableSpan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboSelectableSpan.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboSelectableSpan.FormattingEnabled = true;
            this.uiComboSelectableSpan.IntegralHeight = false;
            this.uiComboSelectableSpan.Items.AddRange(new object[] {
            "2020/06/01 ～ 2020/06/30",
            "2020/07/01 ～ 2020/07/31",
            "2020/08/01 ～ 2020/08/31"});
            this.uiComboSelectableSpan.Location = new System.Drawing.Point(176, 220);
            this.uiComboSelectableSpan.Name = "uiComboSelectableSpan";
            this.uiComboSelectableSpan.Size = new System.Drawing.Size(297, 29);
            this.uiComboSelectableSpan.TabIndex = 7;
            this.uiComboSelectableSpan.SelectedIndexChanged += new System.EventHandler(this.UiComboSelectableSpan_SelectedIndexChanged);
            // 
            // uiLabelReportingPeriod
            // 
            this.uiLabelReportingPeriod.AutoSize = true;
            this.uiLabelReportingPeriod.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingPeriod.Location = new System.Drawing.Point(15, 223);
            this.uiLabelReportingPeriod.Name = "uiLabelReportingPeriod";
            this.uiLabelReportingPeriod.Size = new System.Drawing.Size(94, 21);
            this.uiLabelReportingPeriod.TabIndex = 555;
            this.uiLabelReportingPeriod.Text = "対象期間";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(15, 263);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(157, 21);
            this.label2.TabIndex = 556;
            this.label2.Text = "按分先工事一覧";
            // 
            // uiButtonBranchSelection
            // 
            this.uiButtonBranchSelection.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonBranchSelection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonBranchSelection.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonBranchSelection.ForeColor = System.Drawing.Color.White;
            this.uiButtonBranchSelection.Location = new System.Drawing.Point(176, 259);
            this.uiButtonBranchSelection.Name = "uiButtonBranchSelection";
            this.uiButtonBranchSelection.Size = new System.Drawing.Size(172, 29);
            this.uiButtonBranchSelection.TabIndex = 10;
            this.uiButtonBranchSelection.Text = "支店選択";
            this.uiButtonBranchSelection.UseVisualStyleBackColor = false;
            this.uiButtonBranchSelection.Click += new System.EventHandler(this.UiButtonBranchSelection_Click);
            // 
            // uiButtonProrationConstructionSelection
            // 
            this.uiButtonProrationConstructionSelection.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonProrationConstructionSelection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonProrationConstructionSelection.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonProrationConstructionSelection.ForeColor = System.Drawing.Color.White;
            this.uiButtonProrationConstructionSelection.Location = new System.Drawing.Point(176, 293);
            this.uiButtonProrationConstructionSelection.Name = "uiButtonProrationConstructionSelection";
            this.uiButtonProrationConstructionSelection.Size = new System.Drawing.Size(172, 29);
            this.uiButtonProrationConstructionSelection.TabIndex = 12;
            this.uiButtonProrationConstructionSelection.Text = "按分先工事選択";
            this.uiButtonProrationConstructionSelection.UseVisualStyleBackColor = false;
            this.uiButtonProrationConstructionSelection.Click += new System.EventHandler(this.UiButtonProrationConstructionSelection_Click);
            // 
            // uiButtonProrationConstructionAdd
            // 
            this.uiButtonProrationConstructionAdd.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonProrationConstructionAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonProrationConstructionAdd.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonProrationConstructionAdd.ForeColor = System.Drawing.Color.White;
            this.uiButtonProrationConstructionAdd.Location = new System.Drawing.Point(176, 328);
            this.uiButtonProrationConstructionAdd.Name = "uiButtonProrationConstructionAdd";
            this.uiButtonProrationConstructionAdd.Size = new System.Drawing.Size(172, 29);
            this.uiButtonProrationConstructionAdd.TabIndex = 14;
            this.uiButtonProrationConstructionAdd.Text = "一覧へ追加";
            this.uiButtonProrationConstructionAdd.UseVisualStyleBackColor = false;
            this.uiButtonProrationConstructionAdd.Click += new System.EventHandler(this.UiButtonProrationConstructionAdd_Click);
            // 
            // uiTextBranch
            // 
            this.uiTextBranch.BackColor = System.Drawing.Color.White;
            this.uiTextBranch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextBranch.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranch.Location = new System.Drawing.Point(366, 263);
            this.uiTextBranch.Name = "uiTextBranch";
            this.uiTextBranch.ReadOnly = true;
            this.uiTextBranch.Size = new System.Drawing.Size(880, 21);
            this.uiTextBranch.TabIndex = 11;
            this.uiTextBranch.TabStop = false;
            this.uiTextBranch.Text = "1009001 010 元請建設札幌支店";
            // 
            // uiLabelGuide10
            // 
            this.uiLabelGuide10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiLabelGuide10.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide10.Location = new System.Drawing.Point(486, 513);
            this.uiLabelGuide10.Name = "uiLabelGuide10";
            this.uiLabelGuide10.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide10.Size = new System.Drawing.Size(200, 40);
            this.uiLabelGuide10.TabIndex = 567;
            this.uiLabelGuide10.Text = "入力中のパスワードの表示・非表示を切り替えます。";
            this.uiLabelGuide10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide10.Visible = false;
            // 
            // uiPictEye
            // 
            this.uiPictEye.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiPictEye.Image = ((System.Drawing.Image)(resources.GetObject("uiPictEye.Image")));
            this.uiPictEye.Location = new System.Drawing.Point(453, 522);
            this.uiPictEye.Name = "uiPictEye";
            this.uiPictEye.Size = new System.Drawing.Size(20, 20);
            this.uiPictEye.TabIndex = 566;
            this.uiPictEye.TabStop = false;
            this.uiPictEye.Visible = false;
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(183, 474);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide09.Size = new System.Drawing.Size(304, 49);
            this.uiLabelGuide09.TabIndex = 565;
            this.uiLabelGuide09.Text = "zip形式の場合のパスワードを設定します。\r\n英数20文字まで。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
            // 
            // uiTextPassword2
            // 
            this.uiTextPassword2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiTextPassword2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPassword2.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextPassword2.Location = new System.Drawing.Point(176, 551);
            this.uiTextPassword2.MaxLength = 20;
            this.uiTextPassword2.Name = "uiTextPassword2";
            this.uiTextPassword2.PasswordChar = '*';
            this.uiTextPassword2.Size = new System.Drawing.Size(300, 28);
            this.uiTextPassword2.TabIndex = 22;
            this.uiTextPassword2.Text = "abcde7";
            this.uiTextPassword2.Visible = false;
            // 
            // uiLabelPassword2
            // 
            this.uiLabelPassword2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiLabelPassword2.AutoSize = true;
            this.uiLabelPassword2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword2.Location = new System.Drawing.Point(15, 554);
            this.uiLabelPassword2.Name = "uiLabelPassword2";
            this.uiLabelPassword2.Size = new System.Drawing.Size(150, 21);
            this.uiLabelPassword2.TabIndex = 564;
            this.uiLabelPassword2.Text = "パスワードの確認";
            this.uiLabelPassword2.Visible = false;
            // 
            // uiTextPassword1
            // 
            this.uiTextPassword1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiTextPassword1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextPassword1.Font = new System.Drawing.Font("ＭＳ ゴシック", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextPassword1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextPassword1.Location = new System.Drawing.Point(176, 518);
            this.uiTextPassword1.MaxLength = 20;
            this.uiTextPassword1.Name = "uiTextPassword1";
            this.uiTextPassword1.PasswordChar = '*';
            this.uiTextPassword1.Size = new System.Drawing.Size(300, 28);
            this.uiTextPassword1.TabIndex = 21;
            this.uiTextPassword1.Text = "abcde7";
            this.uiTextPassword1.Visible = false;
            // 
            // uiLabelPassword1
            // 
            this.uiLabelPassword1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiLabelPassword1.AutoSize = true;
            this.uiLabelPassword1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPassword1.Location = new System.Drawing.Point(15, 521);
            this.uiLabelPassword1.Name = "uiLabelPassword1";
            this.uiLabelPassword1.Size = new System.Drawing.Size(91, 21);
            this.uiLabelPassword1.TabIndex = 563;
            this.uiLabelPassword1.Text = "パスワード";
            this.uiLabelPassword1.Visible = false;
            // 
            // uiLabelGuide11
            // 
            this.uiLabelGuide11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiLabelGuide11.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide11.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide11.Location = new System.Drawing.Point(323, 571);
            this.uiLabelGuide11.Name = "uiLabelGuide11";
            this.uiLabelGuide11.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide11.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide11.TabIndex = 571;
            this.uiLabelGuide11.Text = "ファイルの保存先フォルダーを指定します。";
            this.uiLabelGuide11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide11.Visible = false;
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiTextOutputFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new System.Drawing.Point(323, 583);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(426, 28);
            this.uiTextOutputFolder.TabIndex = 24;
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiLabelOutputFolder.AutoSize = true;
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(15, 587);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(131, 21);
            this.uiLabelOutputFolder.TabIndex = 570;
            this.uiLabelOutputFolder.Text = "ファイル保存先";
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonSelectFolder.FlatAppearance.BorderSize = 0;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(176, 583);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(139, 29);
            this.uiButtonSelectFolder.TabIndex = 23;
            this.uiButtonSelectFolder.Text = "フォルダー選択";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiTextTotalDays
            // 
            this.uiTextTotalDays.BackColor = System.Drawing.Color.White;
            this.uiTextTotalDays.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextTotalDays.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextTotalDays.Location = new System.Drawing.Point(668, 223);
            this.uiTextTotalDays.Name = "uiTextTotalDays";
            this.uiTextTotalDays.ReadOnly = true;
            this.uiTextTotalDays.Size = new System.Drawing.Size(81, 21);
            this.uiTextTotalDays.TabIndex = 9;
            this.uiTextTotalDays.TabStop = false;
            this.uiTextTotalDays.Text = "75日";
            this.uiTextTotalDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // uiButtonDeleteRow
            // 
            this.uiButtonDeleteRow.BackColor = System.Drawing.Color.Crimson;
            this.uiButtonDeleteRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDeleteRow.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDeleteRow.ForeColor = System.Drawing.Color.White;
            this.uiButtonDeleteRow.Location = new System.Drawing.Point(890, 328);
            this.uiButtonDeleteRow.Name = "uiButtonDeleteRow";
            this.uiButtonDeleteRow.Size = new System.Drawing.Size(224, 29);
            this.uiButtonDeleteRow.TabIndex = 18;
            this.uiButtonDeleteRow.Text = "チェックした行を削除する";
            this.uiButtonDeleteRow.UseVisualStyleBackColor = false;
            this.uiButtonDeleteRow.Click += new System.EventHandler(this.UiButtonDeleteRow_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(439, 332);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 21);
            this.label5.TabIndex = 15;
            this.label5.Text = "按分日数合計";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(495, 223);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(178, 21);
            this.label7.TabIndex = 8;
            this.label7.Text = "対象就労実績日数";
            // 
            // uiLabelComment
            // 
            this.uiLabelComment.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelComment.Location = new System.Drawing.Point(878, 86);
            this.uiLabelComment.Name = "uiLabelComment";
            this.uiLabelComment.Size = new System.Drawing.Size(375, 150);
            this.uiLabelComment.TabIndex = 572;
            this.uiLabelComment.Text = "事前準備：按分先工事を作成（代理入力）\r\n① 按分先工事を選択\r\n② 按分比率を出資比率に応じて入力\r\n③ 按分日数を調整\r\n④  「按分する」をクリック\r\n※ 按分比率と按分日数の自動計算では、四捨五入した\r\n\u3000\u3000数を表示するため、按分比率は必ずしも100%になりま\r\n\u3000\u3000せんが、問題はありません。\r\n※ 詳しくは「按分操作説明書」をご覧ください。";
            // 
            // MultipleConstructionProrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelComment);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.uiLabelGuide09);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiButtonDeleteRow);
            this.Controls.Add(this.uiTextTotalDays);
            this.Controls.Add(this.uiLabelGuide11);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide10);
            this.Controls.Add(this.uiPictEye);
            this.Controls.Add(this.uiTextPassword2);
            this.Controls.Add(this.uiLabelPassword2);
            this.Controls.Add(this.uiTextPassword1);
            this.Controls.Add(this.uiLabelPassword1);
            this.Controls.Add(this.uiTextBranch);
            this.Controls.Add(this.uiButtonProrationConstructionAdd);
            this.Controls.Add(this.uiButtonProrationConstructionSelection);
            this.Controls.Add(this.uiButtonBranchSelection);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiComboSelectableSpan);
            this.Controls.Add(this.uiLabelReportingPeriod);
            this.Controls.Add(this.uiLabelGuide12);
            this.Controls.Add(this.uiLabelGuide08);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiTextInputProrateStampsSum);
            this.Controls.Add(this.uiTextProrationConstructionSelection);
            this.Controls.Add(this.uiButtonUndoGrid);
            this.Controls.Add(this.uiButtonExecuteProration);
            this.Controls.Add(this.uiButtonSaveTemp);
            this.Controls.Add(this.uiGridDestinationConstructionTemp);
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
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MultipleConstructionProrationForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "一現場複数工事按分";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultipleConstructionProrationForm_FormClosing);
            this.Load += new System.EventHandler(this.MultipleConstructionProrationForm_Load);
            this.Shown += new System.EventHandler(this.MultipleConstructionProrationForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridDestinationConstructionTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictEye)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code

    }
}
