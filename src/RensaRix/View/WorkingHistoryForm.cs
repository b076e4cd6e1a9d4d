/*
 * Runs the working-history editing screen, a WinForms form whose grid is bound to a DataTable. Its
 * buttons, combo boxes and check boxes mostly log an NLog line and then pass the work to form
 * methods such as RequeryWorkingHistoryWithChangeList, FilterDetail, ChangeColumnsDisplay and
 * UpdateGridData, or to WorkingHistoryFormViewModel. The constructor must run InitializeComponent
 * before it touches any control; it then creates the view model, applies theme colors and
 * subscribes to the view model's DelegatedEvent. The handlers share four boolean guards,
 * _nowFiltering, _nowReverseSelection, _isColumnsDisplayChanging and _isEditingCell, and return
 * early while one of them is set. An edit to the adjustment_days column passes through
 * CellValidating, which checks the text and snapshots the view for undo, and then through
 * CellValidated, which recalculates that row's stamp totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NLog;
using System.Text.RegularExpressions;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.View.Ver2207;
using RensaRix.View.Helper;
using System.Data;
using BrisaTra.UndoControls;


namespace RensaRix.View
{
    public partial class WorkingHistoryForm : SizableBaseForm
    {
        #region フィールド

        private readonly Color _blue = Color.Blue;
        private readonly Color _red = Color.Red;
        private readonly Color _black = Color.Black;
        /// <summary>
        /// Created once in the constructor with CheckBoxUpdateOwnOnly set to true and Form pointing
        /// back at this form. It supplies the theme condition, the column display list that undo
        /// reuses and the DelegatedEvent this form subscribes to.
        /// </summary>
        private readonly WorkingHistoryFormViewModel _viewModel;
        /// <summary>
        /// Gate for FormClosing: while this is false, every close request is cancelled and routed
        /// to CloseForm, so the window only closes once this is true.
        /// </summary>
        private bool _canCloseForm;
        private bool _guideFlag;
        private bool _initializing = true;
        private int _checkBoxColumnIndex;
        private int _lineNoColumnIndex;
        private int _positionNameColumnIndex;
        private int _differenceCheckColumnIndex;
        private int _memoColumnIndex;
        private int _adjustmentDaysColumnIndex;
        private int _detailFilterWordMode = -1;
        /// <summary>
        /// While true, the combo, cell-validation and filter-button handlers return at once, so
        /// control changes made during that time start no other requery, filter or validation.
        /// </summary>
        private bool _nowFiltering;
        private bool _firstLoading;
        /// <summary>
        /// Set to true when CellValidating accepts an adjustment_days edit, and that includes a
        /// cell that was cleared.
        /// </summary>
        private bool _isDirty;
        private int _cellValue;
        private string _detailFilterWord = "";
        private string _constructionName = "";
        private string _savedTextRemarksToReceptor = "";
        /// <summary>
        /// While true, the selection-changed handlers of the span, company and condition combos
        /// ignore the change, so the index can be set in code without starting a requery or filter.
        /// </summary>
        private bool _nowReverseSelection;
        private int _savedIndexOfUiComboSelectableSpan;
        private int _savedIndexOfUiComboFirstCompanyName;
        private int _savedIndexOfUiComboUpperCompanyName;
        private int _savedIndexOfUiComboChangeCondition;
        private List<HashMap> _firstCompaniesList = new List<HashMap>();
        private List<HashMap> _upperCompaniesList = new List<HashMap>();
        /// <summary>
        /// While true, every column check box handler returns at once, so a check box can be set in
        /// code without calling ChangeColumnsDisplay again.
        /// </summary>
        private bool _isColumnsDisplayChanging;
        private bool _isInitializedCheckBoxDifferenceVisible;
        private bool _checkBoxShowAll;
        private bool _checkBoxTechnicianIdVisible;
        private bool _checkBoxPositionNameVisible;
        private bool _checkBoxOwnCompanyVisible;
        private bool _checkBoxUpperCompanyVisible;
        private bool _checkBoxRemarksVisible;
        private bool _checkBoxDifferenceVisible;
        private bool _checkBoxRegisteredAtVisible;
        private bool _checkBoxMemoVisible;
        private bool _isInitializedCheckBoxMemoVisible;
        private int _defaultWindowWidth = 100;
        private int _defaultWindowHeight = 100;
        private int _defaultGridWidth = 100;
        private int _defaultGridHeight = 100;
        private bool _lastFilterOff;
        private List<Point> cellLocation = new List<Point>();
        private int _guide07Top;
        private int _guide11Top;
        private int _guide12Top;
        private int _guide14Top;
        private bool _showConfirmReport;
        /// <summary>
        /// Toggled on each Sorted event for kyosai_worker_code_display. It starts false, so the
        /// first such sort flips it to true and applies ascending order, the second applies
        /// descending, and so on.
        /// </summary>
        private bool _kyosaiWorkerCodeSortAscending;
        private List<int> _notCovered = new List<int>();
        private DataGridViewRow _updateNameRow;
        private bool _showWorkerNameEdited;
        private string _workingYearMonthCutoffDate;
        /// <summary>
        /// Re-entrancy flag for the cell-validation handlers. CellValidating sets it once it finds
        /// a changed adjustment_days value, its finally block clears it, and both validation
        /// handlers return at once while it is true.
        /// </summary>
        private bool _isEditingCell;
        private DataGridViewRow _updateMemoRow;
        #endregion

        #region コントロール

        private IContainer components;
        private Label label8;
        private TextBox uiTextMainContractCompanyName;
        private Label uiLabelTitle;
        private TextBox uiTextConstructionName;
        private Label label1;
        private Label label2;
        private TextBox uiTextConstructionCompletionDate;
        private TextBox uiTextConstructionStartingDate;
        private Label label106;
        private Label uiLabelUpperCompanyName;
        private Label uiLabelFirstCompanyName;
        private Label uiLabelRemarksToReceptor;
        private TextBox uiTextRemarksToReceptor;
        private Button uiButtonClose;
        private Label label10;
        private Button uiButtonNextMonth;
        private Button uiButtonPreviousMonth;
        private ComboBox uiComboOperationList;
        private Button uiButtonSave;
        private Label uiTitleSeparater;
        internal DataGridView uiGridWorkingHistory;
        private Label label13;
        private ComboBox uiComboChangeCondition;
        private Label search1Label;
        private Label border2Label;
        private Button uiButtonDetailFilter;
        private Label search2Label;
        private TextBox uiTextDetailFilter;
        private Label label16;
        private CheckBox uiCheckBoxOwnCompany;
        private CheckBox uiCheckBoxUpperCompany;
        private Label uiLabelSum01;
        private Label uiLabelSum02;
        private Label uiLabelSum07;
        private Label uiLabelSum10;
        private Label uiLabelSum09;
        private Label uiLabelSum05;
        private Label uiLabelSum03;
        private Label uiLabelSum04;
        private CheckBox uiCheckBoxRemarks;
        private Label uiLabelSum08;
        private Label uiLabelSum06;
        private Panel operationPanel;
        private Panel searchPanel;
        private Panel sumPanel;
        private Label uiLabelSum11;
        private Button smaller01Button;
        private Button bigger01Button;
        private Panel base01Panel;
        private Panel base02Panel;
        private Label dateLabel;
        private NumericUpDown uiUpDownDay;
        private Label uiLabelGuide09;
        private Label uiLabelGuide10;
        private Label uiLabelGuide08;
        private Label uiLabelGuide05;
        private Label uiLabelGuide04;
        private Label uiLabelGuide06;
        private Label uiLabelGuide13;
        private Label uiLabelGuide20;
        private Label uiLabelGuide17;
        private Label uiLabelGuide11;
        private Label uiLabelGuide16;
        private Label uiLabelGuide12;
        private Label uiLabelGuide14;
        private Label uiLabelGuide18;
        private Label uiLabelGuide15;
        private Label uiLabelGuide07;
        private Label label12;
        private Label label15;
        private Button uiButtonReport;
        private ComboBox uiComboFirstCompanyName;
        private ComboBox uiComboUpperCompanyName;
        private ComboBox uiComboSelectableSpan;
        private Label uiLabelGuide03;
        private Button uiButtonDetailFilterOff;
        private Label uiLabelGuide19;
        private Button uiButtonManual;
        private Button uiButtonToZero;
        private Button uiButtonToOne;
        private Label label3;
        private CheckBox uiCheckBoxCanUpdateLower;
        private CheckBox uiCheckBoxDifference;
        private Label uiLabelGuide21;
        private UndoGridButton uiButtonUndoGrid;
        private Label uiLabelGuide22;
        private Button uiButtonDelete;
        private Label uiLabelGuide23;
        private CheckBox uiCheckBoxShowAll;
        private CheckBox uiCheckBoxRegisteredAt;
        private CheckBox uiCheckBoxTechnicianId;
        private Button uiButtonSabunCsv;
        private CheckBox uiCheckBoxPositionName;
        private CheckBox uiCheckBoxMemo;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// Order matters here: the controls exist only after InitializeComponent, and the view
        /// model must exist before its CurrentCondition is read for theming.
        /// </summary>
        public WorkingHistoryForm()
        {
            InitializeComponent();

            // ViewModel の生成
            _viewModel = new WorkingHistoryFormViewModel
            {
                CheckBoxUpdateOwnOnly = true,
                Form = this
            };


            // The view model's current condition is what the theme helper uses to pick colors.
            var condition = _viewModel.CurrentCondition;
            // Only the controls in this list are passed to the theme helper.
            var controlArray = new List<Control>
            {
                uiButtonSabunCsv,
                uiLabelTitle,
                uiTitleSeparater,
                uiButtonReport,
                uiButtonManual,
                uiButtonClose,
                uiButtonPreviousMonth,
                uiButtonNextMonth,
                uiButtonDetailFilter,
                uiButtonDetailFilterOff,
                uiButtonToOne,
                uiButtonToZero,
                uiGridWorkingHistory
            };

            //色調を調整
            CommonViewHelper.SetThemeColorToControlList(condition, controlArray);

            CancelFirstFlag();

            // Subscribes CallBackDelegatedEvent. A second call would attach the handler twice, and
            // it would then run twice for each event.
            InitializeDelegatedAction();

            // Leaves lower-company editing off, which matches the CheckBoxUpdateOwnOnly = true set
            // above, because the CheckedChanged handler stores the inverse of Checked into that
            // property.
            uiCheckBoxCanUpdateLower.Checked = false;
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// フォームロード時に走るメソッド。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkingHistoryForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.WorkingHistoryForm_Load ");
            LoadForm();
        }

        /// <summary>
        /// ×ボタンが押されたとき。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkingHistoryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.WorkingHistoryForm_FormClosing ");
            if (_canCloseForm)
            {
                // ロード中 or 確認ダイアログ表示中の場合はクローズOK
                return;
            }

            // Cancelling first keeps the form open whatever CloseForm does. Only a later close
            // attempt made while _canCloseForm is true gets through.
            e.Cancel = true; // イベントをキャンセル
            CloseForm();
        }

        /// <summary>
        /// フォームの可視状態が変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkingHistoryForm_VisibleChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.WorkingHistoryForm_VisibleChanged ");
            // The early return keeps LoadCurrentCondition from running on visibility changes while
            // _firstLoading is true.
            if (_firstLoading)
            {
                return;
            }

            // メインメニューから戻って来たらコンボボックスの再設定
            LoadCurrentCondition();
        }

        /// <summary>
        /// 届出出力ボタンが押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReportFormButton_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.ReportFormButton_Click ");
            ShowConfirmReport();
        }

        /// <summary>
        /// 保存ボタンが押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonSave_Click ");
            SaveRecords(WorkingHistoryFormViewModel.SaveMode.SaveShowMessage);
        }

        /// <summary>
        /// 説明 開く/閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonManual_Click ");
            SwitchGuideLabel();
        }

        /// <summary>
        /// 閉じるボタンが押されたときのイベント。戻る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonClose_Click ");
            // Close raises FormClosing, so this button goes through the same _canCloseForm check
            // as the window's close box.
            Close();
        }
        #endregion イベントハンドラ



        #region ウインドウサイズ制御関連
        /// <summary>
        /// 文字拡大ボタンが押されたときのイベントハンドラー。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonBigger01_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonBigger01_Click ");
            // フォントサイズを拡大
            Bigger01();
            // Both enlarging steps run before AdjustGuideLabel, so the guide labels are placed
            // against the new sizes. Focus then moves to the shrink button.
            Bigger02();
            AdjustGuideLabel();
            smaller01Button.Focus();
        }

        /// <summary>
        /// 文字縮小ボタンが押されたときのイベントハンドラー。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSmaller01_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonSmaller01_Click ");
            // Same steps as the enlarge handler in reverse: shrink both, reposition the guide
            // labels, then focus the enlarge button.
            Smaller01();
            Smaller02();
            AdjustGuideLabel();
            bigger01Button.Focus();
        }
        #endregion ウインドウサイズ制御関連


        #region コンボボックス関連
        /// <summary>
        /// 集計対象年月のコンボボックスの値が変更された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiComboSelectableSpan_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiComboSelectableSpan_SelectedIndexChanged ");
            // A selection change made while _nowFiltering or _nowReverseSelection is true is
            // ignored, so changes made during those phases don't requery the grid.
            if (_nowFiltering)
            {
                return;
            }

            if (_nowReverseSelection)
            {
                return;
            }

            // The key tells the requery which list changed: WORKING_YEAR_MONTH here, while the
            // company combos pass their own column keys.
            RequeryWorkingHistoryWithChangeList("WORKING_YEAR_MONTH");
            _nowReverseSelection = false;
        }


        /// <summary>
        /// 集計対象年月の前の年月ボタンが押された。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonPreviousMonth_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonPreviousMonth_Click ");
            // true moves to the previous entry of the span list and false to the next one, as the
            // two month buttons use it.
            ChangeSelectableSpan(true);
        }

        /// <summary>
        /// 集計対象の次の年月ボタンが押された。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonNextMonth_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonNextMonth_Click ");
            ChangeSelectableSpan(false);
        }

        /// <summary>
        /// 直近上位会社名のコンボボックスの値が変更された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiComboFirstCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiComboFirstCompanyName_SelectedIndexChanged ");
            if (_nowFiltering)
            {
                return;
            }
            if (_nowReverseSelection)
            {
                return;
            }
            // This combo passes first_kyosai_keiyaku_name and the other company combo passes
            // upper_kyosai_keiyaku_name, so each one identifies itself to the requery by that key.
            RequeryWorkingHistoryWithChangeList("first_kyosai_keiyaku_name");
            _nowReverseSelection = false;
        }

        /// <summary>
        /// 一次会社名のコンボボックスの値が変更された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiComboUpperCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiComboUpperCompanyName_SelectedIndexChanged ");
            if (_nowFiltering)
            {
                return;
            }
            if (_nowReverseSelection)
            {
                return;
            }
            RequeryWorkingHistoryWithChangeList("upper_kyosai_keiyaku_name");
            _nowReverseSelection = false;
        }

        /// <summary>
        /// 絞り込み条件のコンボボックスの値が変更された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiComboChangeCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiComboChangeCondition_SelectedIndexChanged ");
            if (_nowFiltering)
            {
                return;
            }
            if (_nowReverseSelection)
            {
                return;
            }
            // Unlike the other three combos, a condition change does not requery. It reapplies the
            // detail filter with false, the same value the filter button passes; the clear button
            // passes true.
            FilterDetail(false);
            _nowReverseSelection = false;
        }
        #endregion コンボボックス関連



        #region 作業区分の一括設定ー操作ボタンー関連
        /// <summary>
        /// コンボボックス制御
        /// </summary>
        private void UiComboOperationList_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiComboOperationList_SelectedIndexChanged ");
            ChangeOperationDropdownList();
        }

        /// <summary>
        /// 作業区分コンボボックスの値を「1」にしてグリッドの値を更新するメソッドをコールする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonToOne_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonToOne_Click ");
            // UpdateGridData applies the chosen action to the grid, and the repaint afterwards
            // redraws the rows with the changed values.
            UpdateGridData(WorkingHistoryFormViewModel.ActionNoEnum.ToOne);

            // DataGridViewの行リペイントと列呼び出し
            RepaintGridViewRow(uiGridWorkingHistory);
        }

        /// <summary>
        /// 作業区分コンボボックスの値を「0」にしてグリッドの値を更新するメソッドをコールする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonToZero_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonToZero_Click ");
            UpdateGridData(WorkingHistoryFormViewModel.ActionNoEnum.ToZero);

            // DataGridViewの行リペイントと列呼び出し
            RepaintGridViewRow(uiGridWorkingHistory);
        }
        #endregion 作業区分の一括設定ー操作ボタンー関連



        #region グリッドチェックボックスボタンクリック関連
        /// <summary>
        /// チェックボックスが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiCheckBoxCompany01_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiCheckBoxCompany01_CheckedChanged ");
            // Every column check box handler has this guard and then passes its own key to
            // ChangeColumnsDisplay. A change made while _isColumnsDisplayChanging is true is
            // dropped.
            if (_isColumnsDisplayChanging)
            {
                return;
            }

            ChangeColumnsDisplay("CheckBoxOfOwnCompany");
        }

        /// <summary>
        /// チェックボックスが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiCheckBoxCompany02_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiCheckBoxCompany02_CheckedChanged ");
            if (_isColumnsDisplayChanging)
            {
                return;
            }

            ChangeColumnsDisplay("CheckBoxOfUpperCompany");
        }

        /// <summary>
        /// チェックボックスが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiCheckBoxRemarks_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiCheckBoxRemarks_CheckedChanged ");
            if (_isColumnsDisplayChanging)
            {
                return;
            }

            ChangeColumnsDisplay("CheckBoxOfRemarks");
        }

        /// <summary>
        /// チェックボックスが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiCheckBoxDifference_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiCheckBoxDifference_CheckedChanged ");
            if (_isColumnsDisplayChanging)
            {
                return;
            }

            ChangeColumnsDisplay("CheckBoxOfDifference");
        }

        /// <summary>
        /// 電算コード列のチェックボックスが操作された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiCheckBoxTechnicianId_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiCheckBoxTechnicianId_CheckedChanged ");
            if (_isColumnsDisplayChanging)
            {
                return;
            }

            ChangeColumnsDisplay("CheckBoxOfTechnicianId");
        }

        /// <summary>
        /// 役職名列のチェックボックスが操作された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiCheckBoxPositionName_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiCheckBoxPositionName_CheckedChanged ");
            if (_isColumnsDisplayChanging)
            {
                return;
            }

            ChangeColumnsDisplay("CheckBoxOfPositionName");
        }


        /// <summary>
        /// 登録日時列のチェックボックスが操作された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiCheckBoxRegisteredAt_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiCheckBoxRegisteredAt_CheckedChanged ");
            if (_isColumnsDisplayChanging)
            {
                return;
            }

            ChangeColumnsDisplay("CheckBoxOfRegisteredAt");
        }

        /// <summary>
        /// メモ列のチェックボックスが操作された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiCheckBoxMemo_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiCheckBoxMemo_CheckedChanged ");
            if (_isColumnsDisplayChanging)
            {
                return;
            }

            ChangeColumnsDisplay("CheckBoxOfMemo");
        }


        /// <summary>
        /// チェックボックスが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiCheckBoxShowAll_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiCheckBoxShowAll_CheckedChanged ");
            if (_isColumnsDisplayChanging)
            {
                return;
            }

            ChangeColumnsDisplay("CheckBoxOfCheckBoxOfShowAll");
        }

        /// <summary>
        /// 一次会社等記録編集ボタンのチェックボックスが操作された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiCheckBoxCanUpdateLower_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiCheckBoxCanUpdateLower_CheckedChanged ");
            // The mapping is inverted: checking the box turns CheckBoxUpdateOwnOnly off, and
            // unchecking it turns it back on.
            _viewModel.CheckBoxUpdateOwnOnly = !uiCheckBoxCanUpdateLower.Checked;

            // Info message I0024 appears only when lower-company editing is switched on, never
            // when it is switched off.
            if (!_viewModel.CheckBoxUpdateOwnOnly) {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0024");
            }

            // Rows are repainted right after the edit-permission flag changes.
            RepaintGridViewRow(uiGridWorkingHistory);
        }

        #endregion グリッドチェックボックスボタンクリック関連

        #region グリッドセルクリック関連
        /// <summary>
        /// 作業区分コンボボックスの値を更新するメソッドをコールする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridWorkingHistory_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiGridWorkingHistory_CellClick ");
            //クリックされたセルの更新   
            ClickGridCell(sender, e);

            // DataGridViewの行リペイントと列呼び出し
            RepaintGridViewRow(uiGridWorkingHistory);
        }

        /// <summary>
        /// ウインドウサイズが変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkingHistoryForm_Resize(object sender, EventArgs e)
        {
            // ResizeWindow runs on every Resize event of the form.
            ResizeWindow();
        }
        #endregion グリッドセルクリック関連


        #region グリッドヘッダークリック
        private void OperationCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.OperationCombo_SelectedValueChanged ");
            ComboBoxHelper combo = new ComboBoxHelper(uiComboOperationList);
            // Only the key ComboSelectedDate shows the day label and the NumericUpDown; any other
            // key hides both.
            if (combo.GetSelectedKey() == "ComboSelectedDate")
            {
                dateLabel.Visible = true;
                uiUpDownDay.Visible = true;
            }
            else
            {
                dateLabel.Visible = false;
                uiUpDownDay.Visible = false;
            }
        }

        /// <summary>
        /// 日数調整の値を検証する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridWorkingHistory_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiGridWorkingHistory_CellValidating ");
            // These two checks sit outside the try, so returning here leaves _isEditingCell
            // untouched, because the finally block runs only once the try is entered.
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
                var dataGridView = (DataGridView)sender;

                // The new-row placeholder and cells whose value was not edited are skipped, so
                // leaving an untouched cell never validates it or marks the form dirty.
                if (e.RowIndex == dataGridView.NewRowIndex || !dataGridView.IsCurrentCellDirty)
                {
                    return;
                }

                //日数調整列
                if (e.ColumnIndex == dataGridView.Columns["adjustment_days"].Index)
                {
                    // oldValue is the value stored in the cell, and newValue is the formatted text
                    // about to be committed.
                    var oldValue = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    var newValue = e.FormattedValue;

                    //値に変化がない場合はバリデーションチェックから外す
                    if (oldValue == newValue)
                    {
                        return;
                    }

                    // Set before any step that can cancel or change the edit, so validation events
                    // raised from inside this block return at once.
                    _isEditingCell = true;

                    //値に変化がある場合は以下の処理を実行
                    if (e.ColumnIndex == dataGridView.Columns["adjustment_days"].Index)
                    {
                        //値 == Nullの場合はバリデーションチェックから外す
                        if (string.IsNullOrEmpty(newValue.ToString()))
                        {
                            _isDirty = true;
                            uiButtonUndoGrid.SetUndoDataSource(((DataTable) dataGridView.DataSource).DefaultView);
                            return;
                        }

                        //値 != Nullの場合で正規表現にあてはまらない場合はバリデーションチェックに失敗
                        if (!Regex.IsMatch(newValue.ToString(), @"^-?[0-9]+$"))
                        {
                            // CancelEdit restores the stored value, and e.Cancel keeps focus in
                            // the cell, so the user stays on it after warning W0347.
                            dataGridView.CancelEdit();
                            e.Cancel = true;
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0347");
                            return;
                        }

                        _isDirty = true;
                        uiButtonUndoGrid.SetUndoDataSource(((DataTable) dataGridView.DataSource).DefaultView);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during validation is treated as fatal: it is logged, error E0001
                // is shown, CloseForm runs, and then Application.Exit ends the application.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Application.Exit();
            }
            finally
            {
                // Cleared on every path out of the try, including the early returns and the
                // failed-validation branch.
                _isEditingCell = false;
            }
        }

        /// <summary>
        /// 履歴編集画面にて、DataGridViewのセル編集が終了した時に実行されます。
        /// 日数調整の値を更新するメソッドをコールする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridWorkingHistory_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Same two guards as CellValidating. After a normal validation, the finally block
            // there has already cleared _isEditingCell before this handler runs.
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
                var dataGridView = (DataGridView)sender;

                //日数調整列
                if (e.ColumnIndex == dataGridView.Columns["adjustment_days"].Index)
                {
                    // Only adjustment_days edits trigger this recount; the view model recalculates
                    // the summary stamp values for that row from the grid.
                    _viewModel.UpdateSummaryStampsByAdjustDays(uiGridWorkingHistory, e.RowIndex);
                }
            }
            catch (Exception ex)
            {
                // Uses the same fatal handling as CellValidating: log, show E0001, run CloseForm
                // and exit the application.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Application.Exit();
            }
        }

        /// <summary>
        /// グリッドがソートされた時に、共済労働者コード列であれば並び順用の列でソートし直す。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridWorkingHistory_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiGridWorkingHistory_Sorted ");
            // Only a sort on kyosai_worker_code_display is redone: the grid's sort on the display
            // text is replaced by a DataView sort on kyosai_worker_code_order.
            if (uiGridWorkingHistory.SortedColumn.Index == uiGridWorkingHistory.Columns["kyosai_worker_code_display"].Index)
            {
                //それぞれのソートで状態を区別する方式では一度もソートをしていない場合に昇順になってしまうので、
                //条件が成り立ったら逆順の状態にしておかないと降順スタートにならない。
                _kyosaiWorkerCodeSortAscending = !_kyosaiWorkerCodeSortAscending;

                // The cast needs the grid to be bound to a DataTable. The sort is set on that
                // table's DefaultView, which is the view the bound grid shows.
                DataView dataView = ((DataTable)uiGridWorkingHistory.DataSource).DefaultView;

                if (_kyosaiWorkerCodeSortAscending)
                {
                    dataView.Sort = "kyosai_worker_code_order ASC";
                    // Sets the header glyph to match the order that was actually applied.
                    uiGridWorkingHistory.Columns["kyosai_worker_code_display"].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dataView.Sort = "kyosai_worker_code_order DESC";
                    uiGridWorkingHistory.Columns["kyosai_worker_code_display"].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
            }
            // DataGridViewの行リペイント
            RepaintGridViewRow(uiGridWorkingHistory);
        }
        #endregion グリッドヘッダークリック



        #region フォーカス取得・喪失
        /// <summary>
        /// グリッドビューのセルにフォーカスが当たった時。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridWorkingHistory_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiGridWorkingHistory_CellEnter ");
            //スタンプ数の計を更新して表示する。
            SaveValueOfTotalStamps(sender, e);
        }

        #endregion フォーカス取得・喪失 





        #region 詳細絞込み関連
        /// <summary>
        /// 詳細絞込みボタンを押す。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonDetailFilter_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonDetailFilter_Click ");
            //フィルター中は無視
            if (_nowFiltering)
            {
                return;
            }

            // false applies the filter; the clear button passes true instead.
            FilterDetail(false);
        }

        /// <summary>
        /// 詳細絞込みを解除するボタンを押す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonDetailFilterOff_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonDetailFilterOff_Click ");
            //フィルター中は無視
            if (_nowFiltering)
            {
                return;
            }

            FilterDetail(true);
        }
        #endregion 詳細絞込み関連


        #region 元に戻すボタン関連

        /// <summary>
        /// 元に戻すボタン押下時の処理
        /// グリッドを再表示し、保持した列幅・スクロール位置・選択セルを復元する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonUndoGrid_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonUndoGrid_Click ");
            //データソースと列設定を保持しておく
            var blankData = (DataTable)uiGridWorkingHistory.DataSource;
            var colDisplay = _viewModel.ColumnDisplayList;

            // Unbinding first makes ShowGrid bind the same DataTable afresh with the current
            // column display list, rather than reusing the existing binding.
            uiGridWorkingHistory.DataSource = null;
            ShowGrid(blankData,colDisplay);
            // After the rebind rebuilds the grid, the column widths, scroll position and selected
            // cells are restored from what the undo button held, in that order.
            uiButtonUndoGrid.SetGridColumnsWidthRecovery();
            uiButtonUndoGrid.SetGridScrollPositionRecovery();
            uiButtonUndoGrid.SetGridSelectionCellsRecovery();
        }
        #endregion 元に戻すボタン関連


        private void UiButtonDelete_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonDelete_Click ");
            // Delete goes through the same UpdateGridData path as the zero and one buttons.
            UpdateGridData(WorkingHistoryFormViewModel.ActionNoEnum.Delete);
        }



        /// <summary>
        /// 差分CSV出力ボタン押下時の処理
        /// 差分CSV作成処理を実行する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSabunCsv_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryForm.UiButtonSabunCsv_Click ");
            GenerateDenshiDifferencialCsv();
        }

        private void InitializeDelegatedAction()
        {
            try
            {
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // The exception is written to the console and rethrown, so a failed subscription
                // escapes the constructor and the form is not created.
                throw;
            }
        }
    }
}
