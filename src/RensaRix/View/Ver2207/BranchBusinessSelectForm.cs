/*
 * Shows a selectable list of branch business records for the reporting company and returns the
 * chosen code and name to the caller through the public Map. On load, the form asks the view model
 * to fetch data. The view model replies through DelegatedEvent, and the number it sends decides
 * whether to open the wait dialog, bind the DataTable it left in its own Map, or show a warning or
 * error. Once bound, the grid hides all bound columns except five, adds a line-number column, and
 * shows only valid rows unless the checkbox asks for all. Selecting by button or double-click
 * writes into the HashMap the caller stored under "HashMapForCondition" and closes the form.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using RensaRix.View.Helper;
using NLog;
using BrisaTra;

#endregion

namespace RensaRix.View.Ver2207
{
    /// <summary>
    ///     支店事業情報選択
    /// </summary>
    public partial class BranchBusinessSelectForm : SizableDefaultSizeBaseForm
    {
        /// <summary>
        /// One logger shared by every instance; each handler logs its entry at Info level, and the
        /// grid setup methods log failures at Error level before rethrowing.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Owns the data fetch and the DataTable the grid binds to; the form only reacts to the
        /// numbers it raises through DelegatedEvent.
        /// </summary>
        private readonly BranchBusinessSelectFormViewModel _viewModel;
        /// <summary>
        /// Starts false, which matches the designer leaving all six guide labels hidden;
        /// ToggleGuideLabel flips it.
        /// </summary>
        private bool _guideFlag;
        private readonly HashMap _map = new HashMap();

        /// <summary>
        ///     HashMap（保持データ）
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// Order matters: controls must exist before anything touches them, and the view model must
        /// exist before InitializeDelegatedAction subscribes to its event.
        /// </summary>
        public BranchBusinessSelectForm()
        {
            InitializeComponent();

            // 保持データ初期化
            Map = new HashMap();

            // ビューモデル作成
            _viewModel = new BranchBusinessSelectFormViewModel();

            // 委譲先メソッドの登録
            InitializeDelegatedAction();
        }


        #region イベント

        private void BranchBusinessSelectForm_Load(object sender, EventArgs e)
        {
            // ログ出力（Info）
            NLogger.Info("-> BranchBusinessSelectForm.BranchBusinessSelectForm_Load ");

            // The data request starts here rather than in the constructor, so the callbacks that
            // call Invoke run only after the window handle exists.
            LoadForm();
        }

        /// <summary>
        ///     簡易マニュアルボタン
        /// </summary>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessSelectForm.UiButtonManual_Click ");

            // Each click flips the guide overlay between shown and hidden.
            ToggleGuideLabel();
        }

        /// <summary>
        ///     選択ボタン
        /// </summary>
        private void UiButtonSelect_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessSelectForm.UiButtonSelect_Click ");

            // The button passes no row index, so SelectRow uses the grid's current row instead of
            // the default 0.
            SelectRow(sender);
        }

        /// <summary>
        ///     行ダブルクリックイベント
        /// </summary>
        private void UiGridBranchBusinessList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> BranchBusinessSelectForm.UiGridConstructionList_CellDoubleClick ");

            // A double-click on a column header gives RowIndex -1, which SelectRow ignores, so
            // header clicks still only sort.
            SelectRow(sender, e.RowIndex);
        }

        /// <summary>
        ///     無効の支店事業を表示チェックボックス変更イベント
        /// </summary>
        private void UiCheckInvalidBranchBusiness_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessSelectForm.UiCheckInvalidBranchBusiness_CheckedChanged ");

            // 表示を切り替え
            ChangeDisplayInvalidBranchBusiness();
        }

        /// <summary>
        ///     戻るボタンクリックイベント
        /// </summary>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessSelectForm.UiButtonClose_Click ");

            // Formを閉じる
            Close();
        }

        /// <summary>
        ///     画面リサイズイベント
        /// </summary>
        private void BranchBusinessSelectForm_Resize(object sender, EventArgs e)
        {
            // The base size 1200x490 is the grid size set in the designer, so the grid never
            // shrinks below its design size.
            ResizeWindow(uiGridBranchBusinessList, 1200, 490);
        }
        #endregion

        /// <summary>
        ///     並び替え後にNoを並びなおす
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridBranchBusinessList_Sorted(object sender, EventArgs e)
        {
            // ログ出力（Info）
            NLogger.Info("-> BranchBusinessSelectForm.UiGridBranchBusinessList_Sorted ");

            // データグリッド先頭列に連番を設定
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridBranchBusinessList);
        }

        /// <summary>
        ///     委譲アクションの初期化
        /// </summary>
        private void InitializeDelegatedAction()
        {
            // Any exception while subscribing is written to the console and rethrown, so the
            // constructor still fails.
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
        ///     委譲メソッド（DelegatedEvent）
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            //委譲先のメソッドを指定する
            int no = e.DelegateNumber;

            // The number chosen by the view model selects the UI reaction: 101 means the data is
            // ready, 102 means the search started, 103 means a warning, and anything else is
            // treated as an error.
            switch (no)
            {
                // The grid is bound before the wait dialog is closed, so the user does not see an
                // empty grid between the two steps.
                case 101:
                    // Gridを表示
                    Invoke(new MethodInvoker(ShowDataGrid));

                    // stop wait-dialog
                    CommonTools.CloseWaitDialog();
                    break;
                case 102:
                    // Opening the dialog on a new background thread lets this callback return
                    // without blocking. OpenWaitDialog then marshals the dialog onto the UI
                    // thread, and as a background thread it cannot keep the process alive.
                    var thread = new Thread(OpenWaitDialog);
                    thread.IsBackground = true;
                    thread.Start();
                    break;
                // The wait dialog is closed before the warning box opens, so the warning is not
                // shown behind it.
                case 103:
                    CommonTools.CloseWaitDialog();

                    // コールドフィルター時のダイアログ表示
                    Invoke(new MethodInvoker(
                        () => { ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0388"); })
                    );
                    break;
                // Every unrecognised number falls back to the generic error message after the wait
                // dialog is closed.
                default:
                    // stop wait-dialog
                    CommonTools.CloseWaitDialog();

                    //	messageIdキーからメッセージを取得して表示する
                    Invoke(new MethodInvoker(OpenErrorMessageBox));
                    break;
            }
        }

        /// <summary>
        ///     待機ダイアログ表示（別スレッドから呼び出し）
        /// </summary>
        private void OpenWaitDialog()
        {
            // Runs on the thread started for code 102 and hands the work to the UI thread, because
            // the dialog is owned by this form.
            Invoke(new MethodInvoker(ShowWaitDialog));
        }

        /// <summary>
        ///     待機ダイアログ表示
        /// </summary>
        private void ShowWaitDialog()
        {
            // The form is passed as the owner so the dialog stays tied to this window.
            CommonTools.OpenWaitDialog(this, "支店事業情報を検索しています...");
        }

        /// <summary>
        ///     エラーメッセージ表示
        /// </summary>
        private void OpenErrorMessageBox()
        {
            // Shows the fixed message "E0001" with this form as owner; the failure details are not
            // passed along.
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
        }

        /// <summary>
        ///     フォーム初期処理
        /// </summary>
        private void LoadForm()
        {
            // The window title combines the screen name with reporting-company details taken from
            // the view model.
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("支店事業情報選択", true);
            // The count reads 0 until the data arrives and ChangeDisplayInvalidBranchBusiness
            // writes the real row count.
            uiLabelRecordCount.Text = "0";
            var kyosaiKeiyakuCodeValue =
                ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(_viewModel.CurrentCondition
                    .ReportingCompanyKyosaiKeiyakuCode,
                    _viewModel.CurrentCondition.ReportingCompanyCorporateNumber);

            // The read-only company box shows the code, branch and name of the reporting company,
            // built from the view model's current condition.
            uiTextCompany.Text = ApplicationCommon.GetCompanyCodeAndName(
                kyosaiKeiyakuCodeValue,
                _viewModel.CurrentCondition.ReportingCompanyBranchCode,
                _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuName,
                _viewModel.CurrentCondition.ReportingCompanyCompanyNameAlias,
                _viewModel.CurrentCondition.ReportingCompanyCorporateNumber,
                "",
                true,
                false);
            // Starts the fetch last, after the header fields are filled in.
            FilterRecords();
        }

        /// <summary>
        ///     データ再取得(絞り込みでなく再取得が必要な場合)
        /// </summary>
        private void FilterRecords()
        {
            // 高速スクロール用
            ApplicationCommon.StopAutoSize(uiGridBranchBusinessList);

            // Returns without waiting for results; they arrive later through
            // CallBackDelegatedEvent as code 101, 103 or another number.
            _viewModel.EventFilteringData();
        }

        /// <summary>
        ///     データグリッドの表示
        /// </summary>
        private void ShowDataGrid()
        {
            // 高速スクロール用
            ApplicationCommon.StopAutoSize(uiGridBranchBusinessList);

            // クリア
            uiGridBranchBusinessList.Columns.Clear();

            // データグリッドにDataTableを設定
            uiGridBranchBusinessList.DataSource = _viewModel.Map.GetObject("DataTableObject1");
            // Binding comes first so that the bound columns exist when SetGridDataFormat hides
            // them and looks them up by name.
            SetGridDataFormat(uiGridBranchBusinessList);

            // フィルター解除に無効行表示チェックボックスを更新対応
            uiCheckInvalidBranchBusiness.Checked = false;

            // 表示切替
            ChangeDisplayInvalidBranchBusiness();
        }

        /// <summary>
        ///     データグリッド列情報設定
        /// </summary>
        /// <param name="gridView"></param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // Lifts the grid-wide read-only setting from the designer; the visible columns
                // below are each set read-only individually.
                gridView.ReadOnly = false;

                // カラム（非表示設定）
                var columnCount = gridView.Columns.Count;
                // Hides every bound column first, so only the five columns configured below are
                // shown, whatever else the table contains.
                for (var i = 0; i < columnCount; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                // フォント変更
                CommonViewHelper.FormatDataGridViewFont(gridView);

                // 行番号
                var newColumn = new DataGridViewTextBoxColumn();
                // The line-number column is unbound and added last, so it sits at the end of the
                // collection; DisplayIndex 0 moves it to the front on screen.
                gridView.Columns.Add(newColumn);
                var colNo = gridView.Columns.Count - 1;
                gridView.Columns[colNo].HeaderText = "行番号";
                gridView.Columns[colNo].MinimumWidth = 80;
                gridView.Columns[colNo].Width = 80;
                gridView.Columns[colNo].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[colNo].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[colNo].DisplayIndex = 0;
                gridView.Columns[colNo].ReadOnly = true;

                // Each named column must exist in the bound DataTable; if one is missing, this
                // block fails, and the catch logs the error and rethrows it.
                gridView.Columns["branch_business_code"].MinimumWidth = 100;
                gridView.Columns["branch_business_code"].Width = 150;
                gridView.Columns["branch_business_code"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["branch_business_code"].ReadOnly = true;
                gridView.Columns["branch_business_code"].Visible = true;
                // The display order is code 1, name 2, default select 3, validity 4, registration
                // time 5, after the line number at 0.
                gridView.Columns["branch_business_code"].DisplayIndex = 1;
                gridView.Columns["branch_business_code"].HeaderText = "支店事業コード";
                gridView.Columns["branch_business_code"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                // This later assignment replaces the MiddleLeft set above, so code cells end up
                // centred.
                gridView.Columns["branch_business_code"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["branch_business_name"].MinimumWidth = 100;
                gridView.Columns["branch_business_name"].Width = 300;
                gridView.Columns["branch_business_name"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["branch_business_name"].ReadOnly = true;
                gridView.Columns["branch_business_name"].Visible = true;
                gridView.Columns["branch_business_name"].DisplayIndex = 2;
                gridView.Columns["branch_business_name"].HeaderText = "支店事業名";
                gridView.Columns["branch_business_name"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["validity_status"].MinimumWidth = 50;
                gridView.Columns["validity_status"].Width = 100;
                gridView.Columns["validity_status"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["validity_status"].ReadOnly = true;
                gridView.Columns["validity_status"].Visible = true;
                gridView.Columns["validity_status"].DisplayIndex = 4;
                gridView.Columns["validity_status"].HeaderText = "有効区分";
                gridView.Columns["validity_status"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["default_select"].MinimumWidth = 50;
                gridView.Columns["default_select"].Width = 100;
                gridView.Columns["default_select"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["default_select"].ReadOnly = true;
                gridView.Columns["default_select"].Visible = true;
                gridView.Columns["default_select"].DisplayIndex = 3;
                gridView.Columns["default_select"].HeaderText = "初期表示";
                gridView.Columns["default_select"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["registered_at"].MinimumWidth = 220;
                gridView.Columns["registered_at"].Width = 220;
                gridView.Columns["registered_at"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["registered_at"].ReadOnly = true;
                gridView.Columns["registered_at"].Visible = true;
                gridView.Columns["registered_at"].DisplayIndex = 5;
                gridView.Columns["registered_at"].HeaderText = "登録日時";
                gridView.Columns["registered_at"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;

                // 支店事業情報選択一覧グリッド表示
                BranchBusinessGridViewSetting(gridView);
            }
            catch (Exception ex)
            {
                // ログ出力（Error）
                NLogger.Error(ex.Message);
                // The stack trace is logged separately because only the message is logged on the
                // line above.
                NLogger.Error(ex.StackTrace);

                // Rethrows so the failure also reaches the code that called ShowDataGrid.
                throw;
            }
        }

        /// <summary>
        ///     支店事業情報選択一覧グリッド表示
        /// </summary>
        /// <param name="gridView"></param>
        private void BranchBusinessGridViewSetting(DataGridView gridView)
        {
            try
            {
                // Full-row single selection lets CurrentRow in SelectRow identify exactly one
                // record.
                gridView.MultiSelect = false;
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;

                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;
                // Index 1 counts positions in the column collection, which follows the bound
                // table's column order rather than the display order set above.
                gridView.Columns[1].Frozen = true;
                // Clears the selection so that nothing looks selected right after binding.
                gridView.ClearSelection();
            }
            catch (Exception ex)
            {
                // ログ出力（Error）
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);

                throw;
            }
        }

        /// <summary>
        ///     ウインドウサイズの変更
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="baseWidth"></param>
        /// <param name="baseHeight"></param>
        private void ResizeWindow(DataGridView gridView, int baseWidth, int baseHeight)
        {
            // The grid grows by however much the form exceeds 1280x700. For a 1400x800 form, the
            // width is 1200+1400-1280=1320 and the height is 490+800-700=590.
            var defaultWidth = baseWidth;
            var defaultHeight = baseHeight;
            var formSize = Size;
            var gridSize = gridView.Size;

            // 縦横幅のリサイズ
            gridSize.Width = defaultWidth + formSize.Width - 1280;
            gridSize.Height = defaultHeight + formSize.Height - 700;

            // A form smaller than 1280 wide would give a width below 1200, so the width is clamped
            // back to the base value; the height is clamped the same way below.
            if (gridSize.Width <= defaultWidth)
            {
                gridSize.Width = defaultWidth;
            }

            if (gridSize.Height <= defaultHeight)
            {
                gridSize.Height = defaultHeight;
            }

            gridView.Size = gridSize;
        }

        /// <summary>
        ///     支店事業情報の表示切替
        /// </summary>
        private void ChangeDisplayInvalidBranchBusiness()
        {
            // フィルター実行対応
            var dataTable = uiGridBranchBusinessList.DataSource as DataTable;
            // Returns early if no DataTable is bound yet, for example when the checkbox is changed
            // before the data has arrived.
            if (dataTable == null)
            {
                return;
            }

            var dataView = dataTable.DefaultView;

            // Checked shows every row; unchecked keeps only rows whose validity_status equals the
            // literal '有効'.
            if (uiCheckInvalidBranchBusiness.Checked)
            {
                // 全て
                dataView.RowFilter = string.Empty;
            }
            else
            {
                // 有効のみ
                dataView.RowFilter = "validity_status = '有効' ";
            }

            // キー数の設定
            uiLabelRecordCount.Text = dataView.Count.ToString();

            // データグリッド先頭列に連番を設定
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridBranchBusinessList);
        }

        /// <summary>
        ///     行選択
        /// </summary>
        /// <param name="rowIndex"></param>
        private void SelectRow(object sender, int rowIndex = 0)
        {
            // A negative index comes only from a header double-click; in that case nothing is
            // returned to the caller and the form stays open.
            if (rowIndex < 0)
            {
                return;
            }

            // 選択ボタンか判定
            if (sender == uiButtonSelect)
            {
                // 支店事業情報が選択されているかチェック
                if (uiGridBranchBusinessList.CurrentRow == null)
                {
                    // Warns and keeps the form open when the button is pressed with no current
                    // row, for example when the filter leaves the grid empty.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0030");
                    return;
                }

                // Replaces the default index 0 with the row the user highlighted.
                rowIndex = uiGridBranchBusinessList.CurrentRow.Index;
            }

            // 選択された行の支店事業コードと支店事業名を取得(datagridview)
            var branchBusinessCodeValue =
                BrisaTra.Util.DbNullToStringEmpty(uiGridBranchBusinessList.Rows[rowIndex].Cells["branch_business_code"].Value);
            var branchBusinessNameValue =
                BrisaTra.Util.DbNullToStringEmpty(uiGridBranchBusinessList.Rows[rowIndex].Cells["branch_business_name"].Value);

            // HashMapに値を設定
            var returnMap = (HashMap)Map.GetObject("HashMapForCondition");
            // DbNull values from the table become empty strings, so the caller always receives
            // string values.
            returnMap.Put("branch_business_code", branchBusinessCodeValue);
            returnMap.Put("branch_business_name", branchBusinessNameValue);

            // Formを閉じる
            Close();
        }

        /// <summary>
        ///     簡易マニュアルクリックイベント
        /// </summary>
        private void ToggleGuideLabel()
        {
            // Flips the flag first so that the button text and all six guide labels follow the
            // same new state.
            _guideFlag = !_guideFlag;

            // ボタンの表示切り替え
            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }

            // ガイドの表示切り替え
            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
        }
    }
}
