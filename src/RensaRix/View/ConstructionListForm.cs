/*
 * Shows construction records in a grid and lets the user filter them by a word, add a record, open
 * one by double-click, delete ticked rows, import a data file and toggle guide labels. Most work
 * goes through ConstructionListFormViewModel: the form writes parameters into the view model's
 * Map, calls one of its methods, and the view model answers by raising DelegatedEvent, which
 * CallBackDelegatedEvent routes to the matching reaction. Filtering results are read back from the
 * same Map by ShowDataGrid. Child forms report changes by writing a non-empty IsUpdateRecord into
 * a HashMap handed to them, which decides whether the list is filtered again. Closing is routed
 * through CloseForm by cancelling the first FormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using NLog;
using BrisaTra;
using RensaRix.Common;
using RensaRix.ViewModel;
using System.Drawing;
using RensaRix.View.Helper;
using RensaRix.Define;

namespace RensaRix.View
{
    public partial class ConstructionListForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// One instance per form; it receives its inputs through its Map and reports outcomes only
        /// through DelegatedEvent, so every reaction to its work lives in CallBackDelegatedEvent.
        /// </summary>
        private readonly ConstructionListFormViewModel _viewModel;   // 画面固有のビジネスロジック
        /// <summary>
        /// True while the yellow guide labels are shown; it starts false to match the designer,
        /// where every guide label is hidden, and only ToggleGuideLabel flips it.
        /// </summary>
        private bool _guideFlag;
        /// <summary>
        /// Collection index, not display index, of the checkbox column that SetGridDataFormat
        /// appends; it is rewritten on every refresh because that column is added again at the end,
        /// and DeleteSelectedConstruction reads ticks through it.
        /// </summary>
        private int _checkBoxColumn;             // チェックボックスを表示する列番号
        /// <summary>
        /// While true, FilterRecords returns at once. LoadForm is the only place that sets it, and
        /// the import success, import error and default branches of CallBackDelegatedEvent clear
        /// it.
        /// </summary>
        private bool _nowFiltering;
        /// <summary>
        /// Stays false until CloseForm runs, so the first close request of any kind is cancelled
        /// and rerouted; once set, the next FormClosing is let through.
        /// </summary>
        private bool _canCloseForm;
        private Label uiLabelGuide08;
        private Button uiButtonAddConstruction;
        private Label uiLabelGuide07;
        private Label uiLabelGuide05;
        private Label uiLabelFilter;
        private Label uiLabelGuide03;
        private Label uiLabelGuide02;
        private Label uiLabelGuide01;
        private Label uiLabelDescription;
        private Label label25;
        private Label uiLabelTitle;
        private Button uiButtonClose;
        private Button uiButtonDeleteConstruction;
        private DataGridView uiGridConstructionList;
        private Button uiButtonSearch;
        private TextBox uiTextWordFilter;
        private Button uiButtonImportData;
        private Label uiLabelGuide06;
        private Label uiLabelRecordCount;
        private Label label1;
        /// <summary>
        /// Handed to DataImportForm as HashMapForCondition; the same instance is kept here, so
        /// whatever the import form writes under IsUpdateRecord is seen by ReLoadData when this
        /// form becomes visible again.
        /// </summary>
        private readonly HashMap _map = new HashMap();
        private Label uiLabelGuide09;
        private Button uiButtonManual;

        /// <summary>
        /// The order matters: the view model must exist before InitializeDelegatedAction subscribes
        /// to its event, which would throw on a null _viewModel.
        /// </summary>
        public ConstructionListForm()
        {
            InitializeComponent();
            _viewModel = new ConstructionListFormViewModel();
            CancelFirstFlag();
            InitializeDelegatedAction();
        }

        private void ConstructionListForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionListForm.ConstructionListForm_Load ");
            // フォームのロード
            LoadForm();
        }

        private void ConstructionListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> ConstructionListForm.ConstructionListForm_FormClosing ");
            // フォームを閉じる（Alt + F4）
            if (_canCloseForm) return;
            // Both Alt+F4 and the 戻る button, which calls Close(), end up here. The close is
            // cancelled and handed to CloseForm, which marks the form closable before asking
            // FormHandling to close it, so the closing that follows is not cancelled again.
            e.Cancel = true;
            CloseForm();
        }

        /// <summary>
        /// Fires on both showing and hiding; ReLoadData decides from the import flag whether the
        /// list is refreshed.
        /// </summary>
        private void ConstructionListForm_VisibleChanged(object sender, EventArgs e)
        {
            // フォームの表示状態の変更
            ReLoadData();
        }

        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionListForm.UiButtonManual_Click ");
            // 簡易マニュアル
            ToggleGuideLabel();
        }

        /// <summary>
        /// Double-clicking a column header gives RowIndex -1, which ExecuteDoubleClickSelection
        /// ignores.
        /// </summary>
        private void UiGridConstructionList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> ConstructionListForm.UiGridConstructionList_CellDoubleClick ");
            // データグリッドのセルのダブルクリック
            ExecuteDoubleClickSelection(e.RowIndex);
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionListForm.UiButtonClose_Click ");
            // 戻るボタンのクリック
            Close();
        }

        private void UiButtonAddConstruction_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionListForm.UiButtonAddConstruction_Click ");
            // 新規作成ボタンのクリック
            AddConstruction();
        }

        private void UiButtonDeleteConstruction_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionListForm.UiButtonDeleteConstruction_Click ");
            // 削除ボタンのクリック
            DeleteSelectedConstruction();
        }

        /// <summary>
        /// Bound in the designer to the 検索 button; the filter word is read at click time, and the
        /// rows arrive later through the view model's event.
        /// </summary>
        private void UiButtonCompanySearch_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionListForm.UiButtonCompanySearch_Click ");
            // 検索ボタンのクリック
            FilterRecords();
        }

        private void UiButtonImportData_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionListForm.UiButtonImportData_Click ");
            // データ取込ボタンのクリック
            ShowDataImportForm();
        }

        /// <summary>
        /// The base sizes equal the grid size set in the designer, so the grid only grows beyond
        /// its designed size.
        /// </summary>
        private void ConstructionListForm_Resize(object sender, EventArgs e)
        {
            // フォームのサイズ変更
            ResizeWindow(uiGridConstructionList, 1200, 490);
        }

        /// <summary>
        /// Sorting reorders the rows, so the line-number column is written again here, as
        /// ShowDataGrid does after each reload.
        /// </summary>
        private void UiGridConstructionList_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionListForm.UiGridConstructionList_Sorted ");
            // データグリッドの列の並べ替え
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridConstructionList);
        }

        /// <summary>
        /// デリゲートアクションの初期化
        /// </summary>
        private void InitializeDelegatedAction()
        {
            // A failure to subscribe is written to the console and rethrown, which makes the
            // constructor fail.
            try
            {
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception message)
            {
                Console.WriteLine(message);
                throw;
            }
        }

        /// <summary>
        /// デリゲートアクションの振分
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(ViewModel.BaseViewModel.MyEventArgs e)
        {
            // delgateイベントで返された値の取得
            var divectString = e.DelegateNumber;
            // The branches that call Invoke can run their UI work from another thread.
            // TransitionShowList and DeleteNotification both end in FilterRecords, so the list is
            // re-queried after those outcomes.
            switch (divectString)
            {
                // リスト表示への移行
                case DelegatedString.TransitionShowList:
                    UpdateDataGrid();
                    break;

                // エラーメッセージ出力
                case DelegatedString.OutputErrorMessage:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0030");
                    break;

                // 削除確認
                case DelegatedString.DeleteConfirm:
                    // Physical deletion runs only on Yes, and the grid itself is passed so the
                    // view model can read the rows; No leaves everything unchanged.
                    var result = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0005");
                    if (result == DialogResult.Yes)
                    {
                        _viewModel.ExecuteDeleteConstructionPhysically(uiGridConstructionList);
                    }

                    break;

                // 削除通知
                case DelegatedString.DeleteNotification:
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0008");
                    UpdateDataGrid();
                    break;

                // 削除エラー通知
                case DelegatedString.DeleteErrorNotification:
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "E0011");
                    break;

                // 取込完了
                case DelegatedString.ImportSucceeded:
                    // Invoke runs ShowDataGrid on the thread that owns the controls and waits for
                    // it, so the grid is rebuilt before the wait dialog is closed and filtering is
                    // allowed again.
                    Invoke((MethodInvoker)ShowDataGrid);
                    CommonTools.CloseWaitDialog();
                    _nowFiltering = false;
                    break;

                // 取込中
                case DelegatedString.ImportProgress:

                    // ダイアログ表示可
                    var thread = new Thread(ConstructionListLoadStarts);
                    // A background thread does not keep the process alive at exit. The thread only
                    // marshals OpenSearchWaitDialog onto the UI thread, so this branch returns at
                    // once.
                    thread.IsBackground = true; 
                    thread.Start();
                    break;

                // エラー終了時
                case DelegatedString.ImportError:
                    CommonTools.CloseWaitDialog();
                    // The wait dialog is closed first, then the warning is shown on the UI thread,
                    // and filtering is allowed again.
                    Invoke((MethodInvoker)(() => ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0029")));
                    _nowFiltering = false;
                    break;

                // フィルタ不正エラー
                default:
                    // エラーメッセージ出力
                    CommonTools.CloseWaitDialog();
                    // Any DelegatedString value not matched above lands here, closes the wait
                    // dialog and shows E0001.
                    Invoke((MethodInvoker)(() => ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001")));
                    _nowFiltering = false;
                    break;
            }
        }

        /// <summary>
        /// 検索中ダイアログの表示開始
        /// </summary>
        private void ConstructionListLoadStarts()
        {
            // Runs on the worker thread started for ImportProgress; it does nothing but marshal
            // the dialog opening onto the UI thread.
            Invoke((MethodInvoker)OpenSearchWaitDialog);
        }

        /// <summary>
        /// 検索中ダイアログを開く
        /// </summary>
        private void OpenSearchWaitDialog()
        {
            CommonTools.OpenWaitDialog(this, "工事情報を検索しています...");
        }

        /// <summary>
        /// 会社一覧DataGridViewのデータ設定
        /// </summary>
        /// <param name="gridView">会社DataGridView</param>
        public static void CompanyGridViewSetting(DataGridView gridView)
        {
            // Called at the end of SetGridDataFormat after all columns exist. Columns[1] is taken
            // by collection position, not display order, so a grid with fewer than two columns
            // throws; errors are logged and rethrown.
            try
            {
                gridView.MultiSelect = false;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                // 会社行の背景色を変更
                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;

                // 各列の設定
                gridView.Columns[1].Frozen = true;


                // Binding can leave a row selected; clearing it means no record is highlighted
                // after a refresh.
                gridView.ClearSelection();
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

       

        #region メソッド
        // 工事情報一覧データグリッドのデータ設定

        /// <summary>
        /// フォームのロード
        /// </summary>
        private void LoadForm()
        {
            // 画面タイトル
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("工事情報一覧", true);

            // 件数
            uiLabelRecordCount.Text = "0";

            // データのロード
            _nowFiltering = true;
            // Any FilterRecords call reached while the controls are initialized returns early, so
            // the list is loaded once, by the call just below.
            InitializeFormControls();
            _nowFiltering = false;

            FilterRecords();
        }

        /// <summary>
        /// 表示データのフィルタリング
        /// </summary>
        private void FilterRecords()
        {
            // Keeps filtering from starting while LoadForm is still initializing the controls.
            if (_nowFiltering) return;

            ApplicationCommon.StopAutoSize(uiGridConstructionList);

            // Only surrounding spaces are removed, so "  abc " filters on "abc". HiddenMode is
            // always "1". Nothing is returned here: ShowDataGrid later reads the result from the
            // Map under DataTableObject3 and RowCount3.
            _viewModel.Map.Put("FilterWord", uiTextWordFilter.Text.Trim());

            _viewModel.Map.Put("HiddenMode", "1");
            _viewModel.EventFilteringData();
        }

        /// <summary>
        /// DataGridの表示形式の確立
        /// </summary>
        private void ShowDataGrid()
        {
            // Columns.Clear drops the checkbox and line-number columns added on the previous
            // refresh, so they do not pile up when the DataSource rebuilds the data columns.
            ApplicationCommon.StopAutoSize(uiGridConstructionList);

            // DataGridのクリア
            uiGridConstructionList.Columns.Clear();
            // DataGridにデータ設定
            uiGridConstructionList.DataSource = _viewModel.Map.GetObject("DataTableObject3");
            // The count is shown exactly as the view model stored it, with no formatting done
            // here.
            uiLabelRecordCount.Text = _viewModel.Map.Get("RowCount3");

            // SetGridDataFormat must follow the binding because it looks columns up by the names
            // of the bound data fields.
            SetGridDataFormat(uiGridConstructionList);
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridConstructionList);
        }

        /// <summary>
        /// 工事情報一覧データグリッドを更新
        /// </summary>
        private void UpdateDataGrid()
        {
            FilterRecords();
        }

        /// <summary>
        /// リストのカラムの設定変更
        /// </summary>
        /// <param name="gridView"></param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The designer makes the whole grid read-only; it is opened here so the checkbox
                // column can be ticked, and every shown data column is then set read-only one by
                // one.
                gridView.ReadOnly = false;

                // カラムの表示を非表示に設定
                var columnCount = gridView.Columns.Count;
                // Every bound column is hidden first; only the columns named below are shown
                // again, so any other field in the table stays hidden.
                for (var i = 0; i < columnCount; i++)
                {
                    // 各列の表示設定
                    gridView.Columns[i].Visible = false;
                }

                // リストのデフォルトフォント設定
                CommonViewHelper.FormatDataGridViewFont(gridView);

                // チェックボックス
                var newColumnCheckBox = new DataGridViewCheckBoxColumn();
                // A new column goes to the end of the collection, so its index is Count - 1; with
                // 20 bound columns it is 20. DisplayIndex 0 still draws it leftmost.
                gridView.Columns.Add(newColumnCheckBox);
                var columnCheckBoxCount = gridView.Columns.Count - 1;
                gridView.Columns[columnCheckBoxCount].HeaderText = "";
                gridView.Columns[columnCheckBoxCount].MinimumWidth = 40;
                gridView.Columns[columnCheckBoxCount].Width = 40;
                // 中央表示
                gridView.Columns[columnCheckBoxCount].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // 表示順に表示
                gridView.Columns[columnCheckBoxCount].DisplayIndex = 0;
                gridView.Columns[columnCheckBoxCount].ReadOnly = false;
                _checkBoxColumn = columnCheckBoxCount;

                // No
                var newColumnR = new DataGridViewTextBoxColumn();
                // Line-number column, drawn second and read-only; ShowDataGrid calls
                // SetGridViewLineNumberColumns right after this method.
                gridView.Columns.Add(newColumnR);
                var columnRCount = gridView.Columns.Count - 1;
                gridView.Columns[columnRCount].HeaderText = @"行番号";
                gridView.Columns[columnRCount].MinimumWidth = 80;
                gridView.Columns[columnRCount].Width = 80;
                // 中央表示
                gridView.Columns[columnRCount].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // 右表示
                gridView.Columns[columnRCount].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // 表示順に表示
                gridView.Columns[columnRCount].DisplayIndex = 1;
                gridView.Columns[columnRCount].ReadOnly = true;

                // 工事コードで表示をする
                gridView.Columns["construction_code_display"].MinimumWidth = 100;
                // Each named column must exist in the bound table; a missing name gives a null
                // column and throws, and the catch below logs and rethrows. Display indexes 2 to
                // 13 fix the left-to-right order.
                gridView.Columns["construction_code_display"].Width = 150;
                gridView.Columns["construction_code_display"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["construction_code_display"].ReadOnly = true;
                gridView.Columns["construction_code_display"].Visible = true;
                gridView.Columns["construction_code_display"].DisplayIndex = 2;
                gridView.Columns["construction_code_display"].HeaderText = "工事コード";
                gridView.Columns["construction_code_display"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // construction_name
                gridView.Columns["construction_name"].MinimumWidth = 100;
                gridView.Columns["construction_name"].Width = 300;
                gridView.Columns["construction_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["construction_name"].ReadOnly = true;
                gridView.Columns["construction_name"].Visible = true;
                gridView.Columns["construction_name"].DisplayIndex = 3;
                gridView.Columns["construction_name"].HeaderText = "工事名";
                gridView.Columns["construction_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 共済契約者番号
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].MinimumWidth = 120;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Width = 150;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].ReadOnly = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Visible = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DisplayIndex = 4;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderText = "共済契約者番号";
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // owner_name
                gridView.Columns["owner_name"].MinimumWidth = 100;
                gridView.Columns["owner_name"].Width = 250;
                gridView.Columns["owner_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["owner_name"].ReadOnly = true;
                gridView.Columns["owner_name"].Visible = true;
                gridView.Columns["owner_name"].DisplayIndex = 5;
                gridView.Columns["owner_name"].HeaderText = "発注者";
                gridView.Columns["owner_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // contractor_name
                gridView.Columns["contractor_name"].MinimumWidth = 100;
                gridView.Columns["contractor_name"].Width = 250;
                gridView.Columns["contractor_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["contractor_name"].ReadOnly = true;
                gridView.Columns["contractor_name"].Visible = true;
                gridView.Columns["contractor_name"].DisplayIndex = 6;
                gridView.Columns["contractor_name"].HeaderText = "受注者";
                gridView.Columns["contractor_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // branch_code
                gridView.Columns["branch_code"].MinimumWidth = 100;
                gridView.Columns["branch_code"].Width = 150;
                gridView.Columns["branch_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["branch_code"].ReadOnly = true;
                gridView.Columns["branch_code"].Visible = true;
                gridView.Columns["branch_code"].DisplayIndex = 7;
                gridView.Columns["branch_code"].HeaderText = "支店コード";
                gridView.Columns["branch_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // kyosai_keiyaku_name
                gridView.Columns["kyosai_keiyaku_name"].MinimumWidth = 50;
                gridView.Columns["kyosai_keiyaku_name"].Width = 250;
                gridView.Columns["kyosai_keiyaku_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["kyosai_keiyaku_name"].ReadOnly = true;
                gridView.Columns["kyosai_keiyaku_name"].Visible = true;
                gridView.Columns["kyosai_keiyaku_name"].DisplayIndex = 8;
                gridView.Columns["kyosai_keiyaku_name"].HeaderText = "共済契約者名";
                gridView.Columns["kyosai_keiyaku_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // data_type_description
                gridView.Columns["data_type_description"].MinimumWidth = 50;
                gridView.Columns["data_type_description"].Width = 100;
                gridView.Columns["data_type_description"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["data_type_description"].ReadOnly = true;
                gridView.Columns["data_type_description"].Visible = true;
                gridView.Columns["data_type_description"].DisplayIndex = 9;
                gridView.Columns["data_type_description"].HeaderText = "データ区分";
                gridView.Columns["data_type_description"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;


                // branch_business_code
                gridView.Columns["branch_business_code"].MinimumWidth = 100;
                gridView.Columns["branch_business_code"].Width = 150;
                gridView.Columns["branch_business_code"].ReadOnly = true;
                gridView.Columns["branch_business_code"].Visible = true;
                gridView.Columns["branch_business_code"].DisplayIndex = 10;
                gridView.Columns["branch_business_code"].HeaderText = "支店事業コード";
                gridView.Columns["branch_business_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["branch_business_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // branch_business_name
                gridView.Columns["branch_business_name"].MinimumWidth = 100;
                gridView.Columns["branch_business_name"].Width = 300;
                gridView.Columns["branch_business_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["branch_business_name"].ReadOnly = true;
                gridView.Columns["branch_business_name"].Visible = true;
                gridView.Columns["branch_business_name"].DisplayIndex = 11;
                gridView.Columns["branch_business_name"].HeaderText = "支店事業名";
                gridView.Columns["branch_business_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // imported_at
                gridView.Columns["imported_at"].MinimumWidth = 220;
                gridView.Columns["imported_at"].Width = 220;
                gridView.Columns["imported_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["imported_at"].ReadOnly = true;
                gridView.Columns["imported_at"].Visible = true;
                gridView.Columns["imported_at"].DisplayIndex = 12;
                gridView.Columns["imported_at"].HeaderText = "データ取込日時";
                gridView.Columns["imported_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // registered_at
                gridView.Columns["registered_at"].MinimumWidth = 220;
                gridView.Columns["registered_at"].Width = 220;
                gridView.Columns["registered_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["registered_at"].ReadOnly = true;
                gridView.Columns["registered_at"].Visible = true;
                gridView.Columns["registered_at"].DisplayIndex = 13;
                gridView.Columns["registered_at"].HeaderText = "登録日時";
                gridView.Columns["registered_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 共通COM（データリストの制御）
                CompanyGridViewSetting(gridView);

                // 共済契約者番号を特別表示
                foreach (var row in gridView.Rows.Cast<DataGridViewRow>())
                {
                    // 法人番号が無い場合は共済契約者番号をそのまま表示
                    if (string.IsNullOrEmpty(row.Cells["corporate_number"].Value.ToString()))
                    {

                        row.Cells["KyosaiKeiyakuCodeDisplay"].Value = row.Cells["KyosaiKeiyakuCodeDisplay"].Value;
                    }
                    else
                    {
                        // A non-empty corporate_number puts 未加入 in the displayed contractor number
                        // cell only; the kyosai_keiyaku_code cell, which double-click and delete
                        // read, is left unchanged.
                        row.Cells["KyosaiKeiyakuCodeDisplay"].Value = "未加入";
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is logged as message and stack trace, then rethrown to
                // ShowDataGrid's caller.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 画面サイズ調整
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="baseWidth"></param>
        /// <param name="baseHeight"></param>
        private void ResizeWindow(DataGridView gridView, int baseWidth, int baseHeight)
        {
            // Grid size follows the window's growth over a 1280 x 700 base; for a 1400 x 800
            // window the grid becomes 1200 + 120 = 1320 wide and 490 + 100 = 590 high.
            var maxSizeX = baseWidth;
            var maxSizeY = baseHeight;

            var windowSize = Size;
            var gridSize = gridView.Size;
            gridSize.Width = maxSizeX + windowSize.Width - 1280;
            gridSize.Height = maxSizeY + windowSize.Height - 700;

            // A window at or below the base size never shrinks the grid below 1200 x 490.
            if (gridSize.Width <= maxSizeX)
                gridSize.Width = maxSizeX;
            if (gridSize.Height <= maxSizeY)
                gridSize.Height = maxSizeY;

            gridView.Size = gridSize;
        }

        /// <summary>
        /// 新規作成ボタンの処理
        /// </summary>
        private void AddConstruction()
        {
            // 法人番号を持っている場合は警告を表示して新規作成しない
            if (_viewModel.HasCorporateNumber())
            {
                // No ConstructionForm is opened while the view model reports a corporate number.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0154");
                return;
            }

            // SaveInstance2 before the dialog and LoadCurrentConditionOnScreen2 after it bracket
            // the child form, which may change the shared condition.
            _viewModel.CurrentCondition.SaveInstance2();

            // 画面間のパラメータを格納するためのハッシュマップ
            var hashMapForCondition = new HashMap();
            var constructionCreateForm = new ConstructionForm();
            // An empty contractor number opens the form for a new record; no branch or
            // construction code is passed.
            constructionCreateForm.Map.Put("kyosai_keiyaku_code", "");   // 作成時はPUSHしない
            constructionCreateForm.Map.Put("HashMapForCondition", hashMapForCondition);
            constructionCreateForm.Location = Location;
            // Modal: the lines below run only after the child form has closed.
            constructionCreateForm.ShowDialog(this);

            _viewModel.LoadCurrentConditionOnScreen2();

            // 新規レコードが登録された場合はフィルタリング表示処理を呼ぶ
            if (string.IsNullOrEmpty(hashMapForCondition.Get("IsUpdateRecord")))
            {
                // The child form signals a change by writing a non-empty IsUpdateRecord into the
                // HashMap it was given; null or empty skips the refresh.
                return;
            }

            FilterRecords();
        }

        /// <summary>
        /// データグリッドのセルをダブルクリックした時の処理
        /// </summary>
        /// <param name="rowIndex"></param>
        private void ExecuteDoubleClickSelection(int rowIndex)
        {
            // -1 means the header row was double-clicked.
            if (rowIndex < 0) return;

            var kyosaiKeiyakuCode = string.Empty;

            // 選択された共済契約者番号
            kyosaiKeiyakuCode = uiGridConstructionList.Rows[rowIndex].Cells["kyosai_keiyaku_code"].Value.ToString().Replace("-", string.Empty);
            // 選択された支店コード
            var branchCode = uiGridConstructionList.Rows[rowIndex].Cells["branch_code"].Value.ToString();
            // 選択された工事コード
            var constructionCode = uiGridConstructionList.Rows[rowIndex].Cells["construction_code"].Value.ToString();

            // The hyphens are removed first, so "123-45" compares as "12345". The condition is
            // saved only when any of the three keys differs from the record selected now;
            // double-clicking the same record again skips the save.
            if (_viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode != kyosaiKeiyakuCode
                || _viewModel.CurrentCondition.SelectedContractorBranchCode != branchCode
                || _viewModel.CurrentCondition.SelectedConstructionCode != constructionCode)
                _viewModel.CurrentCondition.SaveInstance2();

            // 画面間のパラメータを格納するためのハッシュマップ
            var constructionUpdateForm = new ConstructionForm();
            // These three keys identify the record the ConstructionForm opens for editing.
            constructionUpdateForm.Map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            constructionUpdateForm.Map.Put("branch_code", branchCode);
            constructionUpdateForm.Map.Put("construction_code", constructionCode);
            var hashMapForCondition = new HashMap();
            constructionUpdateForm.Map.Put("HashMapForCondition", hashMapForCondition);
            constructionUpdateForm.Location = Location;
            constructionUpdateForm.ShowDialog(this);

            // Restores the condition after the modal form, mirroring AddConstruction.
            _viewModel.LoadCurrentConditionOnScreen2();

            // レコードが更新された場合はフィルタリング表示処理を呼ぶ
            if (string.IsNullOrEmpty(hashMapForCondition.Get("IsUpdateRecord")))
            {
                return;
            }

            // 検索再処理
            FilterRecords();
        }

        /// <summary>
        /// 削除ボタンの処理
        /// </summary>
        private void DeleteSelectedConstruction()
        {
            // Collects the grid positions of ticked rows; one forbidden row stops the whole
            // request before anything is handed to the view model.
            var selectedList = new List<int>();

            // チェックボックスがチェック状態のレコードを抽出
            var rows = uiGridConstructionList.RowCount;
            for (var i = 0; i < rows; i++)
            {
                // An untouched checkbox cell holds null, and it must be skipped before the cast to
                // bool.
                if (uiGridConstructionList[_checkBoxColumn, i].Value == null) continue;
                if (!(bool)uiGridConstructionList[_checkBoxColumn, i].Value) continue;

                var currentRow = uiGridConstructionList.Rows[i];

                // Rows of the reporting company carrying either of these two fixed construction
                // codes cannot be deleted; each case has its own warning and returns without
                // deleting anything.
                if (currentRow.Cells["kyosai_keiyaku_code"].Value.ToString() == _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode
                    && currentRow.Cells["construction_code"].Value.ToString() == "00000000000000000000")
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0152");
                    return;
                }

                if (currentRow.Cells["kyosai_keiyaku_code"].Value.ToString() == _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode
                    && currentRow.Cells["construction_code"].Value.ToString() == "11111111111111111111")
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0411");
                    return;
                }

                // Any multiple_construction_aggregation_status other than "0" also blocks the
                // deletion.
                if (currentRow.Cells["multiple_construction_aggregation_status"].Value.ToString() != "0")
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0399");
                    return;
                }

                // The index is the row's position in the grid's current sort order, not a key in
                // the data.
                selectedList.Add(i);
            }

            // 選択されたレコードの削除
            _viewModel.Map.Put("SELECTED_LIST", selectedList);
            // The list is passed even when nothing is ticked, in which case it is empty.
            _viewModel.DeleteSelectedConstruction();
        }

        /// <summary>
        /// 簡易マニュアルの表示/非表示切替
        /// </summary>
        private void ToggleGuideLabel()
        {
            // One flag drives both the button caption and the visibility of all eight guide labels
            // below.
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
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;
            uiLabelGuide08.Visible = _guideFlag;
            uiLabelGuide09.Visible = _guideFlag;
        }
        

        /// <summary>
        /// 画面項目のイニシャライズ
        /// </summary>
        private void InitializeFormControls()
        {
        }

        /// <summary>
        /// 画面を閉じる
        /// </summary>
        private void CloseForm()
        {
            // Set before asking FormHandling to close, so the FormClosing that follows is allowed
            // to finish.
            _canCloseForm = true;
            // The close goes through FormHandling's form stack rather than a direct Close call.
            RensaRix.View.Helper.FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// データ取込画面を開く
        /// </summary>
        private void ShowDataImportForm()
        {
            // データ取込画面の作成
            var dataImportForm = new DataImportForm(4);

            // 取込にて工事情報が変更されたかの判定を格納するフラグを作成
            _map.Put("IsUpdateRecord", "");
            // IsUpdateRecord is reset to "" before each import, so ReLoadData refreshes only if
            // the import form writes something else into this shared HashMap.
            dataImportForm.Map.Put("HashMapForCondition", _map);
            // The import form is shown through FormHandling with this form as its parent.
            RensaRix.View.Helper.FormHandling.GetInstance().ShowFormSwitch(this, dataImportForm, true);
        }

        /// <summary>
        /// 画面を再描画
        /// </summary>
        private void ReLoadData()
        {
            // 帳票作成処理にて工事情報が更新された場合はフィルタリング表示処理を呼ぶ
            if (_map.Get("IsUpdateRecord") == "") return;
            // The flag is not cleared here, so a non-empty value makes every later visibility
            // change filter again until the next import resets it.
            FilterRecords();
        }

        #endregion メソッド 
    }
}
