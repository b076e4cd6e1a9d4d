/*
 * Lists branch business records in a grid and lets the user add, edit or delete them through a
 * view model that reports back by numbered callbacks. Loading and every refresh start the view
 * model's filtering, and the grid is rebuilt only when callback 101 arrives. That rebuild binds
 * the view model's data table, hides its generated columns and lays out a check box, a row number
 * and five named columns. Adding or double-clicking opens the registration form modally and
 * reloads only if that form writes a flag into a shared map. Deletion gathers checked row indices
 * into the view model's map before asking it to delete, and closing is routed through a flag so
 * the first close request is handed to the form stack.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NLog;

using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using BrisaTra;
					
namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// 支店事業情報一覧フォーム
    /// 
    /// </summary>
    public partial class BranchBusinessListForm : SizableBaseForm
    {
        #region Properties

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #endregion
        #region Variables

        /// <summary>
        /// 表示用ビューモデル
        /// </summary>
        private readonly BranchBusinessListFormViewModel _viewModel;

        /// <summary>
        /// 画面表示HashMap型データ
        /// </summary>
        private readonly HashMap _map = new HashMap();

        /// <summary>
        /// 簡易マニュアル表示フラグ
        /// </summary>
        private bool _guideFlag;
        /// <summary>
        /// Index in the grid's Columns collection of the appended check box column, set in
        /// SetGridDataFormat and read by DeleteSelectedConstruction; it stays 0 until the grid has
        /// been laid out once, and it is the last collection index, not display position 0, so a
        /// data table with 8 columns gives index 8.
        /// </summary>
        private int _checkBoxColumn;

        /// <summary>
        /// フォームを閉じるフラグ
        /// </summary>
        private bool _canCloseForm;

        #endregion
        #region contructor
        /// <summary>
        /// 【コンストラクタ】
        /// </summary>
        public BranchBusinessListForm()
        {
            //初期化
            InitializeComponent();

            //ビューモデル初期化
            _viewModel = new BranchBusinessListFormViewModel();

            //コントロールにフォーカスが遷移されないように設定する
            CancelFirstFlag();

            //イベントデレゲート初期化
            InitializeDelegatedAction();
        }
        #endregion
        #region Events

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BranchBusinessListForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessListForm.BranchBusinessListForm_Load ");

            // The constructor subscribes to the view model's callbacks before Load can run, so
            // results of the filtering started here can reach CallBackDelegatedEvent.
            LoadForm();
        }

        /// <summary>
        /// フォームを閉じる時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BranchBusinessListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> BranchBusinessListForm.BranchBusinessListForm_FormClosing ");
            // The first close attempt finds the flag false; CloseForm sets it, so any later close
            // request for this form passes straight through instead of being cancelled again.
            if (_canCloseForm) return;

            // Cancelling stops this close from proceeding on its own; closing is handed to the
            // form stack through CloseForm.
            e.Cancel = true;
            CloseForm();
        }

        /// <summary>
        /// 簡易マニュアルボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessListForm.UiButtonManual_Click ");

            ToggleGuideLabel();
        }

        /// <summary>
        /// 一覧画面でセルをダブルクリック時に支店事業情報画面が開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridBranchBusinessList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> BranchBusinessListForm.UiGridBranchBusinessList_CellDoubleClick ");

            // RowIndex is -1 for a double-click on the column header, and
            // ExecuteDoubleClickSelection returns early for that.
            ExecuteDoubleClickSelection(e.RowIndex);
        }

        /// <summary>
        /// 戻るボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessListForm.UiButtonClose_Click ");

            // Close raises FormClosing, so on its first use the back button also ends up going
            // through CloseForm.
            Close();
        }

        /// <summary>
        /// 新規作成ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonAddBranchBusiness_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessListForm.UiButtonAddBranchBusiness_Click ");

            // AddBranchBusiness reloads the list only when the registration form reports a change.
            AddBranchBusiness();
        }

        /// <summary>
        /// 削除ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonDeleteBranchBusiness_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> BranchBusinessListForm.UiButtonDeleteBranchBusiness_Click ");

            // Deletion works from the check box column, not from the grid's selected row.
            DeleteSelectedConstruction();
        }

        /// <summary>
        /// フォームリサイズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BranchBusinessListForm_Resize(object sender, EventArgs e)
        {
            // The grid's designer size is passed as the base, so the grid grows with the form but
            // never shrinks below 1200 by 490.
            ResizeWindow(uiGridBranchBusinessList, 1200, 490);
        }

        /// <summary>
        /// グリッドのソートが実行された場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridBranchBusinessList_Sorted(object sender, EventArgs e)
        {
            // Sorting reorders the rows, so row numbers are applied again after every sort, the
            // same way ShowDataGrid applies them after binding.
            NLogger.Info("-> BranchBusinessListForm.UiGridBranchBusinessList_Sorted ");

            //行番号を付与する
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridBranchBusinessList);
        }

        #endregion
        #region private method
        /// <summary>
        /// デレゲート登録
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // Subscribing here, after the view model exists and before Load, lets callbacks
                // raised during the first filtering be handled.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The exception is written to the console and rethrown, so a failed subscription
                // still aborts construction.
                throw;
            }
        }

        /// <summary>
        /// 他クラスからの非同期処理として動かされるデレゲートを定義する
        ///
        /// ※ 番号設定ルール
        /// 共通通知 1～99
        /// 各画面独自 101～
        /// </summary>
        /// <param name="e">処理情報</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            //他クラスからの処理番号
            int delegateNumber = e.DelegateNumber;

            // Numbers 1 to 99 are shared notifications and 101 and up belong to this screen; any
            // number not listed closes the wait dialog and shows message E0001 on the UI thread.
            switch (delegateNumber)
            {
                //--------以下共通処理
                #region　デレゲート１：処理実行後にグリッドを表示する
                case 1:
                    // Number 1 only starts a fresh filtering pass, so the visible grid changes
                    // once the view model later raises 101.
                    UpdateDataGrid();
                    break;
                #endregion
                #region　デレゲート２：処理実行前に削除を行う
                case 2:
                    // Number 2 asks for confirmation first; physical deletion runs only on Yes,
                    // and the view model receives the grid itself rather than the index list.
                    if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0075") == DialogResult.Yes)
                    {
                        _viewModel.ExecuteDeleteBranchBusinessPhysically(uiGridBranchBusinessList);
                    }
                    break;
                #endregion
                #region　デレゲート３：指定路線毎 実行してはいけないパターン
                case 3:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0389");
                    break;
                #endregion
                #region　デレゲート４：保存成功例パターン
                case 4:
                    // Number 4 shows a message and then refilters, unlike 5, which only shows a
                    // message and leaves the grid as it is.
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0061");
                    UpdateDataGrid();
                    break;
                #endregion
                #region　デレゲート５：保存失敗
                case 5:
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "E0011");
                    break;
                #endregion
                //--------以下｜固有処理
                #region　デレゲート１０１：本情報表示実行
                case 101:
                    // Invoke runs ShowDataGrid on the form's UI thread, since this callback may be
                    // raised from another thread; the wait dialog is closed only after the grid
                    // has been rebuilt.
                    Invoke(new MethodInvoker(ShowDataGrid));
                    CommonTools.CloseWaitDialog();
                    break;
                #endregion
                #region　デレゲート１０２：GRIDビュー表示中のメッセージ表示
                case 102:
                    // Number 102 starts a background thread whose only work is to marshal opening
                    // the wait dialog back onto the UI thread, so this callback returns without
                    // waiting for the dialog to appear.
                    System.Threading.Thread t = new System.Threading.Thread(() => {
                        this.Invoke((MethodInvoker)(() => CommonTools.OpenWaitDialog(this, @"支店事業情報を検索しています...")));
                    });
                    // As a background thread it does not keep the process alive if the application
                    // exits first.
                    t.IsBackground = true;
                    t.Start();
                    break;
                #endregion

                #region　デレゲート１０３：指定路線を指定していない
                case 103:
                    // Number 103 closes the wait dialog before showing warning W0388 on the UI
                    // thread.
                    CommonTools.CloseWaitDialog();
					this.Invoke((MethodInvoker)(() => ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0388")));
					break;

                #endregion
                default:
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)(() => ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001")));
                    break;
            }
        }

        /// <summary>
        /// 支店事業情報一覧初期表示の設定
        /// </summary>
        private void LoadForm()
        {
            // The title combines this screen's name with text from the view model; the count label
            // reads 0 until the first result is bound.
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle(@"支店事業情報一覧", true);
            uiLabelRecordCount.Text = @"0";

            FilterRecords();
        }

        /// <summary>
        /// 検索と一覧
        /// </summary>
        private void FilterRecords()
        {
            // Automatic sizing is stopped before filtering starts; the grid contents are replaced
            // later in ShowDataGrid.
            ApplicationCommon.StopAutoSize(uiGridBranchBusinessList);

            // 本情報取得処理を実行する
            _viewModel.EventFilteringData();
        }

        /// <summary>
        /// 一覧表示
        /// </summary>
        private void ShowDataGrid()
        {
            // In this form ShowDataGrid is reached only through callback 101, and it reads
            // "DataTableObject1" and "RowCount1" from the view model's map, so both must be set
            // before that callback; the count shown is that text, not a count of grid rows.
            ApplicationCommon.StopAutoSize(uiGridBranchBusinessList);
            // Clearing first removes the check box and row-number columns added by the previous
            // layout, so each refresh starts only from the columns generated for the new data
            // source.
            uiGridBranchBusinessList.Columns.Clear();

            // データソースをセットする
            uiGridBranchBusinessList.DataSource = _viewModel.Map.GetObject("DataTableObject1");

            // レコード件数を表示する
            uiLabelRecordCount.Text = _viewModel.Map.Get("RowCount1");

            //データ成形する(レイアウト)
            SetGridDataFormat(uiGridBranchBusinessList);

            //行番号を付与する
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridBranchBusinessList);
        }

        /// <summary>
        /// データグリッド更新
        /// </summary>
        private void UpdateDataGrid()
        {
            // Refreshing is the same as a new filtering pass; the grid changes when callback 101
            // follows.
            FilterRecords();
        }

        /// <summary>
        /// Gridビューに表示するデータをフォーマットを成形する
        /// </summary>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The grid is made editable as a whole so the check box can be ticked; every other
                // column set up here is marked read-only one by one.
                gridView.ReadOnly = false;

                // グリッドの表示を一旦リセットします。
                // 列のみを定義し、表示するレコードのみを指定するためです。
                int columnCount = gridView.Columns.Count;
                // Every generated column is hidden first, so only the five named columns set below
                // become visible; any other column in the data table stays bound but hidden.
                for (int i = 0; i < columnCount; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                //フォント適応
                CommonViewHelper.FormatDataGridViewFont(gridView);

                DataGridViewCheckBoxColumn dgChk = new DataGridViewCheckBoxColumn();
                gridView.Columns.Add(dgChk);
                // The new column is appended, so its index is the last one even though
                // DisplayIndex 0 shows it first; for a table of 8 columns this index is 8 and the
                // row-number column below gets 9.
                int chkColumn = gridView.Columns.Count - 1;
                gridView.Columns[chkColumn].HeaderText = @"";
                gridView.Columns[chkColumn].MinimumWidth = 40;
                gridView.Columns[chkColumn].Width = 40;
                gridView.Columns[chkColumn].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[chkColumn].DisplayIndex = 0;
                gridView.Columns[chkColumn].ReadOnly = false;
                // Stored for DeleteSelectedConstruction, which reads check states by this index.
                _checkBoxColumn = chkColumn;

                //序列番号
                DataGridViewTextBoxColumn orderNumber = new DataGridViewTextBoxColumn();
                gridView.Columns.Add(orderNumber);
                int numberColumn = gridView.Columns.Count - 1;
                gridView.Columns[numberColumn].HeaderText = @"行番号";
                gridView.Columns[numberColumn].MinimumWidth = 80;
                gridView.Columns[numberColumn].Width = 80;
                gridView.Columns[numberColumn].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[numberColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[numberColumn].DisplayIndex = 1;
                // Read-only, so the check box is the only column that takes user input.
                gridView.Columns[numberColumn].ReadOnly = true;

                //--以下一覧表示--

                //支店事業コード
                gridView.Columns["branch_business_code"].MinimumWidth = 100;
                // Each named column must exist in the data table; a missing name makes this block
                // throw, which the catch below logs and rethrows.
                gridView.Columns["branch_business_code"].Width = 150;
                gridView.Columns["branch_business_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["branch_business_code"].ReadOnly = true;
                gridView.Columns["branch_business_code"].Visible = true;
                gridView.Columns["branch_business_code"].DisplayIndex = 2;
                gridView.Columns["branch_business_code"].HeaderText = @"支店事業コード";
                gridView.Columns["branch_business_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Alignment is assigned twice for this column, and this later MiddleCenter value
                // is the one that takes effect.
                gridView.Columns["branch_business_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //支店事業名
                gridView.Columns["branch_business_name"].MinimumWidth = 100;
                gridView.Columns["branch_business_name"].Width = 300;
                gridView.Columns["branch_business_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["branch_business_name"].ReadOnly = true;
                gridView.Columns["branch_business_name"].Visible = true;
                gridView.Columns["branch_business_name"].DisplayIndex = 3;
                gridView.Columns["branch_business_name"].HeaderText = @"支店事業名";
                gridView.Columns["branch_business_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //有効区分
                gridView.Columns["validity_status"].MinimumWidth = 50;
                gridView.Columns["validity_status"].Width = 100;
                gridView.Columns["validity_status"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["validity_status"].ReadOnly = true;
                gridView.Columns["validity_status"].Visible = true;
                // Display positions run from 2 to 6 with default_select at 4 ahead of
                // validity_status at 5, so the visible order differs from the order of these
                // blocks.
                gridView.Columns["validity_status"].DisplayIndex = 5;
                gridView.Columns["validity_status"].HeaderText = @"有効区分";
                gridView.Columns["validity_status"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //初期表示
                gridView.Columns["default_select"].MinimumWidth = 50;
                gridView.Columns["default_select"].Width = 100;
                gridView.Columns["default_select"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["default_select"].ReadOnly = true;
                gridView.Columns["default_select"].Visible = true;
                gridView.Columns["default_select"].DisplayIndex = 4;
                gridView.Columns["default_select"].HeaderText = @"初期表示";
                gridView.Columns["default_select"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //登録日時
                gridView.Columns["registered_at"].MinimumWidth = 220;
                gridView.Columns["registered_at"].Width = 220;
                gridView.Columns["registered_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["registered_at"].ReadOnly = true;
                gridView.Columns["registered_at"].Visible = true;
                gridView.Columns["registered_at"].DisplayIndex = 6;
                gridView.Columns["registered_at"].HeaderText = @"登録日時";
                gridView.Columns["registered_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //データグリッド表示設定を行う
                BranchBusinessGridViewSetting(gridView);
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // The error is logged with its stack trace and rethrown to ShowDataGrid, which
                // runs inside the Invoke made for callback 101.
                throw;
            }
        }

        /// <summary>
        /// データグリッド表示設定を行う
        /// </summary>
        /// <param name="gridView"></param>
        private void BranchBusinessGridViewSetting(DataGridView gridView)
        {
            try
            {
                //DataGridView色々設定
                gridView.MultiSelect = false;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                gridView.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Azure;
                // Index 1 is a column generated from the data source, because the two added
                // columns sit at the end of the collection; freezing it also holds the columns
                // displayed to its left in place during horizontal scrolling.
                gridView.Columns[1].Frozen = true;
                //DataGridView選択解除（初期選択で青い状態）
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
        /// 画面リサイズ用メソッド
        ///
        /// 画面下にスクロールバーが出てきたらテーブルの大きさ調整
        /// </summary>
        /// <param name="gridView">リサイズしたいグリッドビュー</param>
        /// <param name="baseWidth">グリッドのベースサイズ＝WIDTH</param>
        /// <param name="baseHeight">グリッドのベースサイズ＝HEIGHT</param>
        private void ResizeWindow(DataGridView gridView, int baseWidth, int baseHeight)
        {
            //グリッドのベースサイズを定義
            int width = baseWidth;
            int height = baseHeight;

            // This is the outer form size, compared against a base of 1280 by 700; a 1400 by 800
            // form gives 1200+120 by 490+100, so 1320 by 590.
            Size clientSize = this.Size;
            Size resizeSize = gridView.Size;

            resizeSize.Width = width + (clientSize.Width - 1280);
            resizeSize.Height = height + (clientSize.Height - 700);

            // A form smaller than the base would give a negative adjustment, so each dimension is
            // held at its base value instead.
            if (resizeSize.Width <= width) resizeSize.Width = width;
            if (resizeSize.Height <= height) resizeSize.Height = height;

            gridView.Size = resizeSize;
        }

        /// <summary>
        /// 支店事業登録・編集画面へ遷移
        /// </summary>
        private void AddBranchBusiness()
        {
            String branchBusinessCode = String.Empty;

            // This map is handed to the child form; after the modal dialog closes it is checked
            // for "IsUpdateRecord", and a missing or empty value means no reload.
            HashMap inputMap = new HashMap();

            BranchBusinessForm form = new BranchBusinessForm();
            // A new record gets an empty code, while ExecuteDoubleClickSelection passes the
            // clicked row's value.
            form.Map.Put("branch_business_code", "");
            form.Map.Put("HashMapForCondition", inputMap);
            form.Location = this.Location;
            // ShowDialog blocks until the child form closes, so the check below sees whatever that
            // form stored.
            form.ShowDialog(this);

            if (string.IsNullOrEmpty(inputMap.Get("IsUpdateRecord")))
            {
                return;
            }
            FilterRecords();
        }

        /// <summary>
        /// 支店事業編集画面へ遷移　rowIndexは行のindex番目
        /// </summary>
        /// <param name="rowIndex"></param>
        private void ExecuteDoubleClickSelection(int rowIndex)
        {
            // 未選択の場合は終了
            if (rowIndex < 0)
            {
                return;
            }

            String branchBusinessCode = String.Empty;

            // Column index 0 is the first column generated from the data source, because the added
            // check box and row-number columns sit at the end of the collection; a null cell value
            // would throw here.
            branchBusinessCode = this.uiGridBranchBusinessList.Rows[rowIndex].Cells[0].Value.ToString();

            BranchBusinessForm form = new BranchBusinessForm();
            form.Map.Put("branch_business_code", branchBusinessCode);

            HashMap inputMap = new HashMap();
            form.Map.Put("HashMapForCondition", inputMap);
            form.Location = this.Location;
            form.ShowDialog(this);

            if (string.IsNullOrEmpty(inputMap.Get("IsUpdateRecord")))
            {
                return;
            }
            FilterRecords();
        }

        /// <summary>
        /// 支店事業の削除
        /// ※画面で選択されているレコードを全て削除する
        /// </summary>
        private void DeleteSelectedConstruction()
        {
            // Collects row positions, not codes, and the positions follow the grid's current,
            // possibly sorted, order.
            List<int> selectionList = new List<int>();
            int dataRows = uiGridBranchBusinessList.RowCount;

            for (int row = 0; row < dataRows; row++)
            {
                // A check box cell that was never touched holds null and counts as unchecked.
                if ((uiGridBranchBusinessList[_checkBoxColumn, row].Value != null) && (bool)uiGridBranchBusinessList[_checkBoxColumn, row].Value)
                {
                    DataGridViewRow selectedRow = uiGridBranchBusinessList.Rows[row];
                    // One checked row whose code is "0000000" or whose default_select is not empty
                    // cancels the whole deletion with a warning, and no list is passed on; with
                    // rows 0 and 3 checked and both plain, the list is [0, 3].
                    if (selectedRow.Cells["branch_business_code"].Value.ToString().Equals("0000000"))
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0395");
                        return;
                    }
                    else if (!selectedRow.Cells["default_select"].Value.ToString().Equals(""))
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0390");
                        return;
                    }
                    selectionList.Add(row);
                }
            }

            // The list goes into the view model's map under "SELECTED_LIST" before its delete
            // method is called; when nothing is checked an empty list is passed.
            _viewModel.Map.Put("SELECTED_LIST", selectionList);
            _viewModel.DeleteSelectedConstruction();
        }

        /// <summary>
        /// 簡易マニュアルの表示/非表示切替
        /// </summary>
        private void ToggleGuideLabel()
        {
            // Each click flips the flag, and the button caption and the six guide labels follow
            // it, while the filter label stays hidden either way.
            _guideFlag = !_guideFlag;

            if (_guideFlag)
            {
                // マニュアルを表示
                uiButtonManual.Text = @"マニュアル非表示";
            }
            else
            {
                // マニュアルを非表示
                uiButtonManual.Text = @"簡易マニュアル";
            }

            // ガイドラベル切り替え
            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
        }

        /// <summary>
        /// フォームを閉じる
        /// </summary>
        private void CloseForm()
        {
            // Set first so that any FormClosing raised after this point passes through rather than
            // being cancelled and routed here again.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }
        #endregion
    }
}
