/*
 * Shows a searchable list of construction records in a grid and hands the one the user picks back
 * to whoever opened the form, through the public Map. On load, the form copies the caller's
 * "HashMapForCondition" entry into the view model's map and runs a first query. Each search stores
 * the trimmed search word and a mode flag in the view model's map and calls EventFilteringData.
 * The view model answers through DelegatedEvent with a number: 101 opens a wait dialog, 102 fills
 * the grid, 109 and any other unknown number show a warning, and 2 copies the chosen record's
 * fields into the caller's map and closes. _nowFiltering blocks searches while the controls are
 * being set up, and the 102, 109 and default callbacks clear it.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using BrisaTra;
using static RensaRix.Common.ApplicationCommon;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// Selection dialog whose only output is the "HashMapForCondition" entry of Map, filled in when
    /// the view model reports a completed selection.
    /// </summary>
    public class ConstructionSelectForConstructionAggregationForm : SizableDefaultSizeBaseForm
    {
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Runs the queries and the row selection, and reports each outcome back only through
        /// DelegatedEvent numbers, which CallBackDelegatedEvent handles.
        /// </summary>
        private readonly ConstructionSelectForConstructionAggregationFormViewModel _viewModel;

        /// <summary>
        /// Before the form loads, the caller must store a HashMap under "HashMapForCondition".
        /// LoadForm reads that entry, and SendConstructionData writes the selected record's fields
        /// into it, so the caller reads the result after the form closes.
        /// </summary>
        public HashMap Map { get; }

        /// <summary>
        /// True while the guide labels are shown; starts false to match the labels, which the
        /// designer creates hidden.
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// While true, FilterRecords returns without querying. The 102, 109 and default callbacks
        /// reset it; the selection callback 2 does not.
        /// </summary>
        private bool _nowFiltering;

        public ConstructionSelectForConstructionAggregationForm()
        {
            InitializeComponent();
            _viewModel = new ConstructionSelectForConstructionAggregationFormViewModel();
            Map = new HashMap();
            // Must come after the view model is created, because it subscribes to that instance's
            // DelegatedEvent.
            InitializeDelegatedAction();
        }

        //--- IMPLICIT CLASS CODE: KEEP SORTED!!! --- START

        private void ConstructionSelectForConstructionAggregationForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForConstructionAggregationForm.ConstructionSelectForConstructionAggregationForm_Load ");
            LoadForm();
        }

        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForConstructionAggregationForm.UiButtonManual_Click ");
            ToggleGuideLabel();
        }

        private void UiButtonSelect_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForConstructionAggregationForm.UiButtonSelect_Click ");
            // rowIndex keeps its default of 0 here, but SelectRow replaces it with the grid's
            // current row because the sender is uiButtonSelect.
            SelectRow(sender);
        }

        private void UiGridConstructionList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForConstructionAggregationForm.UiGridConstructionList_CellDoubleClick ");
            // Double-clicking the column header gives RowIndex -1, which SelectRow ignores.
            SelectRow(sender, e.RowIndex);
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForConstructionAggregationForm.UiButtonClose_Click ");
            Close();
        }

        private void UiCompanySearchButton_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForConstructionAggregationForm.UiCompanySearchButton_Click ");
            FilterRecords();
        }

        private void UiGridConstructionList_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForConstructionAggregationForm.UiGridConstructionList_Sorted ");
            // For any column except the construction code, the DataView is sorted again with the
            // code as a tie-breaker in the same direction. For example, sorting
            // cutoff_date_description in descending order gives "cutoff_date_description DESC,
            // application_construction_code DESC".
            if (uiGridConstructionList.SortedColumn.Index != uiGridConstructionList.Columns["application_construction_code"].Index)
            {
                //行番号以外のソートをするとき
                var dateView = ((DataTable)uiGridConstructionList.DataSource).DefaultView;
                if (uiGridConstructionList.SortOrder == SortOrder.Ascending)
                {
                    //ソートを昇順でするとき
                    dateView.Sort = uiGridConstructionList.SortedColumn.Name + " ASC, application_construction_code ASC";
                }
                else
                {
                    //ソートを降順でするとき
                    dateView.Sort = uiGridConstructionList.SortedColumn.Name + " DESC, application_construction_code DESC";
                }
            }

            // Runs after every sort, including a sort on the code column, so the row-number column
            // is set again for the new row order.
            SetGridViewLineNumberColumns(uiGridConstructionList);
        }

        //--- IMPLICIT CLASS CODE: KEEP SORTED!!! --- END
        /// <summary>
        /// フォームのリサイズ
        /// </summary>
        private void ConstructionSelectForConstructionAggregationForm_Resize(object sender, EventArgs e)
        {
            // 1200 x 490 is the grid's designer size; ResizeWindow uses it as the minimum and
            // grows the grid from it.
            ResizeWindow(uiGridConstructionList, 1200, 490);
        }
        private void InitializeDelegatedAction()
        {
            try
            {
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                // Writes the exception to the console and rethrows it, so construction of the form
                // fails.
                Console.WriteLine(e);
                throw;
            }
        }
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // The numbers form the protocol with the view model. 101 means a query has started,
            // 102 that results are ready, 109 that the database could not be reached, and 2 that a
            // row was selected. Any other number is treated as an error.
            switch (e.DelegateNumber)
            {
                case 101:
                    {
                        // The thread opens the wait dialog separately, so the code that raises
                        // event 101 continues without waiting on the UI. Because IsBackground is
                        // true, this thread does not keep the process alive.
                        Thread thread = new Thread(OpenWaitDialogThreadStart)
                        {
                            IsBackground = true
                        };
                        thread.Start();
                        break;
                    }
                case 2:
                    {
                        // Copies the selected record's fields into the caller's map and closes the
                        // form; unlike the other cases it leaves _nowFiltering unchanged.
                        SendConstructionData();
                        break;
                    }
                case 102:
                    {
                        // Invoke runs ShowDataGrid on the UI thread and waits for it to finish, so
                        // the grid and the count are filled before the wait dialog closes.
                        Invoke(new MethodInvoker(ShowDataGrid));
                        CommonTools.CloseWaitDialog();
                        _nowFiltering = false;     //絞り込み中フラグ
                        break;
                    }
                case 109:
                    {
                        // The wait dialog is closed before the warning box is shown, the reverse
                        // of the order used for case 102.
                        CommonTools.CloseWaitDialog();
                        Invoke(new MethodInvoker(ShowDatabaseUnconnectedMessageBox));
                        _nowFiltering = false;     //絞り込み中フラグ
                        break;
                    }
                default:
                    {
                        // Any number not matched above, failures included, closes the wait dialog
                        // and shows the general error message "E0001".
                        CommonTools.CloseWaitDialog();
                        Invoke(new MethodInvoker(ShowErrorMessageBox));
                        _nowFiltering = false;     //絞り込み中フラグ
                        break;
                    }
            }
        }
        /// <summary>
        /// Runs on the background thread started for case 101; Invoke blocks it until the dialog
        /// has been opened on the UI thread.
        /// </summary>
        private void OpenWaitDialogThreadStart()
        {
            //別のスレッドからUIスレッドに処理を依頼する場合はInvokeメソッドを使用（フォームのリソース解放中の場合を考慮して、同期的に呼び出す）
            Invoke(new MethodInvoker(() =>
                CommonTools.OpenWaitDialog(this, "工事情報を検索しています...")
            ));
        }

        private void ShowDatabaseUnconnectedMessageBox()
        {
            MessageBoxWarningOkOnlyWithMessageId(this, "W0029");
        }

        private void ShowErrorMessageBox()
        {
            MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
        }

        private void LoadForm()
        {
            // Replaces the window title set by the designer with the one the view model builds
            // from the screen title.
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("工事情報選択", true);
            // Sets the flag around the control setup, so that any FilterRecords call made during
            // setup returns without starting a query.
            _nowFiltering = true;        //絞り込み中フラグ
            InitializeFormControls();
            _nowFiltering = false;   //絞り込み中フラグ
            //65:建災企業会社共済契約者番号、所属支店コード、会社名、会社略名、工事コード、工事名、工事開始日、工事終了日、締日、工事区分、電子申請送信ステータス、支店業者コード、JVステータス、複数工事集約ステータス、サイトID
            HashMap workMap = Map;
            // The caller's condition map is passed on to the view model under the same key; a
            // stored value of any type other than HashMap throws InvalidCastException here.
            var hashMap = (HashMap)workMap.GetObject("HashMapForCondition");
            _viewModel.Map.Put("HashMapForCondition", hashMap);

            // First query. The search box is still empty at this point, so FilterWord is stored as
            // "".
            FilterRecords();
        }
        private void InitializeFormControls()
        {
            // Resets the designer's placeholder count text until the first result arrives through
            // ShowDataGrid.
            uiLabelConstructionCount.Text = @"0 件";
        }
        private void ToggleGuideLabel()
        {
            // Each click flips the flag, then changes the button caption and the visibility of the
            // five guide labels to match it.
            _guideFlag = !_guideFlag;
            if (_guideFlag)
            {
                uiButtonManual.Text = @"マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = @"簡易マニュアル";
            }
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;
        }
        /// <summary>
        /// フィルタリング
        /// </summary>
        private void FilterRecords()
        {
            if (_nowFiltering) return;
            // Leading and trailing spaces are removed, so "  abc " is stored as "abc".
            _viewModel.Map.Put("FilterWord", uiTextSearchWord.Text.Trim());
            _viewModel.Map.Put("HiddenMode", "1");              //メニュー表示モード
            // The results come back later through DelegatedEvent, not as a return value.
            _viewModel.EventFilteringData();
        }
        private void ShowDataGrid()
        {
            StopAutoSize(uiGridConstructionList);
            uiGridConstructionList.Columns.Clear();
            uiGridConstructionList.DataSource = _viewModel.Map.GetObject("DataTableObject4");
            // The count comes from the view model's "RowCount4" entry, so a value of 12 displays
            // as "12 件".
            uiLabelConstructionCount.Text = _viewModel.Map.Get("RowCount4") + @" 件";
            SetGridDataFormat(uiGridConstructionList);
            // Runs after SetGridDataFormat has added the row-number column that it relies on.
            SetGridViewLineNumberColumns(uiGridConstructionList);
        }
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The grid as a whole is made editable, but every visible column is then set to
                // read-only, and CompanyGridViewSetting sets EditMode to EditProgrammatically.
                gridView.ReadOnly = false;
                //共通フォーマット
                const string gridFontName = "MS UI Gothic";
                const float gridFontSize = 12.0f;
                const float cellValueFontSize = 15.75f;

                var gridFont = new System.Drawing.Font(gridFontName, gridFontSize);
                var cellValueFont = new System.Drawing.Font(gridFontName, cellValueFontSize);

                gridView.Font = gridFont;
                gridView.DefaultCellStyle.Font = cellValueFont;

                // Every bound column is hidden first and only the listed ones are shown again.
                // Other columns, such as corporate_number, stay bound and hidden, so the loop at
                // the end can still read them.
                var colCount = gridView.Columns.Count;
                //表示しているすべての列を非表示に
                for (var i = 0; i < colCount; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                //工事コード
                gridView.Columns["application_construction_code"].Visible = true;
                gridView.Columns["application_construction_code"].MinimumWidth = 100;
                gridView.Columns["application_construction_code"].Width = 250;
                gridView.Columns["application_construction_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["application_construction_code"].ReadOnly = true;
                // The row-number column, added later, also takes DisplayIndex 0, which pushes the
                // code column to position 1.
                gridView.Columns["application_construction_code"].DisplayIndex = 0;
                //工事名
                gridView.Columns["construction_name"].Visible = true;
                gridView.Columns["construction_name"].MinimumWidth = 100;
                gridView.Columns["construction_name"].Width = 300;
                gridView.Columns["construction_name"].ReadOnly = true;
                //複数工事集約区分
                gridView.Columns["multiple_construction_aggregation_description"].Visible = true;
                gridView.Columns["multiple_construction_aggregation_description"].MinimumWidth = 100;
                gridView.Columns["multiple_construction_aggregation_description"].Width = 150;
                gridView.Columns["multiple_construction_aggregation_description"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["multiple_construction_aggregation_description"].ReadOnly = true;
                //締日
                gridView.Columns["cutoff_date_description"].Visible = true;
                gridView.Columns["cutoff_date_description"].MinimumWidth = 50;
                gridView.Columns["cutoff_date_description"].Width = 60;
                gridView.Columns["cutoff_date_description"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["cutoff_date_description"].ReadOnly = true;
                //工事区分
                gridView.Columns["construction_status_description"].Visible = true;
                gridView.Columns["construction_status_description"].MinimumWidth = 50;
                gridView.Columns["construction_status_description"].Width = 80;
                gridView.Columns["construction_status_description"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["construction_status_description"].ReadOnly = true;
                //発注者
                gridView.Columns["owner_name"].Visible = true;
                gridView.Columns["owner_name"].MinimumWidth = 100;
                gridView.Columns["owner_name"].Width = 200;
                gridView.Columns["owner_name"].ReadOnly = true;
                //受注者
                gridView.Columns["contractor_name"].Visible = true;
                gridView.Columns["contractor_name"].MinimumWidth = 100;
                gridView.Columns["contractor_name"].Width = 200;
                gridView.Columns["contractor_name"].ReadOnly = true;
                //共済契約者番号
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Visible = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].MinimumWidth = 120;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Width = 150;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].ReadOnly = true;
                // Places the contract number column directly after the contractor column, whatever
                // the DataTable's column order is.
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DisplayIndex = gridView.Columns["contractor_name"].DisplayIndex + 1;
                //支店エリアコード
                gridView.Columns["branch_code"].Visible = true;
                gridView.Columns["branch_code"].MinimumWidth = 50;
                gridView.Columns["branch_code"].Width = 100;
                gridView.Columns["branch_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["branch_code"].ReadOnly = true;
                //元請会社名
                gridView.Columns["kyosai_keiyaku_name"].Visible = true;
                gridView.Columns["kyosai_keiyaku_name"].MinimumWidth = 100;
                gridView.Columns["kyosai_keiyaku_name"].Width = 200;
                gridView.Columns["kyosai_keiyaku_name"].ReadOnly = true;
                //データ区分
                gridView.Columns["data_type_description"].Visible = true;
                gridView.Columns["data_type_description"].MinimumWidth = 50;
                gridView.Columns["data_type_description"].Width = 100;
                gridView.Columns["data_type_description"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["data_type_description"].ReadOnly = true;
                //工事開始日
                gridView.Columns["construction_starting_date"].Visible = true;
                gridView.Columns["construction_starting_date"].MinimumWidth = 100;
                gridView.Columns["construction_starting_date"].Width = 150;
                gridView.Columns["construction_starting_date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["construction_starting_date"].ReadOnly = true;
                //工事終了日
                gridView.Columns["construction_completion_date"].Visible = true;
                gridView.Columns["construction_completion_date"].MinimumWidth = 100;
                gridView.Columns["construction_completion_date"].Width = 150;
                gridView.Columns["construction_completion_date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["construction_completion_date"].ReadOnly = true;
                //データ取込日時
                gridView.Columns["imported_at"].Visible = true;
                gridView.Columns["imported_at"].MinimumWidth = 220;
                gridView.Columns["imported_at"].Width = 220;
                gridView.Columns["imported_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["imported_at"].ReadOnly = true;
                //登録日時
                gridView.Columns["registered_at"].MinimumWidth = 220;
                gridView.Columns["registered_at"].Width = 220;
                gridView.Columns["registered_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["registered_at"].ReadOnly = true;
                gridView.Columns["registered_at"].Visible = true;
                //行番号追加
                var dataGridTextBoxColumn = new DataGridViewTextBoxColumn();
                gridView.Columns.Add(dataGridTextBoxColumn);
                var colCount4 = gridView.Columns.Count;
                gridView.Columns[colCount4 - 1].HeaderText = @"行番号";
                gridView.Columns[colCount4 - 1].MinimumWidth = 80;
                gridView.Columns[colCount4 - 1].Width = 80;
                gridView.Columns[colCount4 - 1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[colCount4 - 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[colCount4 - 1].DisplayIndex = 0;
                gridView.Columns[colCount4 - 1].ReadOnly = true;
                //ヘッダーテキストの設定
                gridView.Columns["application_construction_code"].HeaderText = @"工事コード";
                gridView.Columns["application_construction_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["construction_name"].HeaderText = @"工事名";
                gridView.Columns["construction_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["multiple_construction_aggregation_description"].HeaderText = @"複数工事集約区分";
                gridView.Columns["multiple_construction_aggregation_description"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["cutoff_date_description"].HeaderText = @"締日";
                gridView.Columns["cutoff_date_description"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["construction_status_description"].HeaderText = @"工事区分";
                gridView.Columns["construction_status_description"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //発注者
                gridView.Columns["owner_name"].HeaderText = @"発注者";
                gridView.Columns["owner_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //受注者
                gridView.Columns["contractor_name"].HeaderText = @"受注者";
                gridView.Columns["contractor_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //共済契約者番号
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderText = @"共済契約者番号";
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["branch_code"].HeaderText = @"支店コード";
                gridView.Columns["branch_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["kyosai_keiyaku_name"].HeaderText = @"元請会社名";
                gridView.Columns["kyosai_keiyaku_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["data_type_description"].HeaderText = @"データ区分";
                gridView.Columns["data_type_description"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["construction_starting_date"].HeaderText = @"工事開始日";
                gridView.Columns["construction_starting_date"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["construction_completion_date"].HeaderText = @"工事終了日";
                gridView.Columns["construction_completion_date"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["imported_at"].HeaderText = @"データ取込日時";
                gridView.Columns["imported_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["registered_at"].HeaderText = @"登録日時";
                gridView.Columns["registered_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // Applies the selection, editing, striping and freeze settings after all the
                // columns exist.
                CompanyGridViewSetting(gridView);

                // For each row, when corporate_number has text the contract number cell shows
                // "未加入"; when it is empty the cell keeps its value. DBNull.ToString() returns "",
                // so a DBNull corporate number counts as empty.
                foreach (var row in gridView.Rows.Cast<DataGridViewRow>())
                {
                    //行ごとの共済契約者番号の編集（法人番号があれば未加入と表示）
                    row.Cells["KyosaiKeiyakuCodeDisplay"].Value =
                        string.IsNullOrEmpty(row.Cells["corporate_number"].Value.ToString())
                            ? row.Cells["KyosaiKeiyakuCodeDisplay"].Value
                            : "未加入";
                }
            }
            catch (Exception exception)
            {
                // Logs the message and stack trace, then rethrows. Because ShowDataGrid runs
                // through Invoke, the exception reaches the thread that raised event 102.
                NLogger.Error(exception.Message);
                NLogger.Error(exception.StackTrace);
                throw;
            }
        }
        private static void CompanyGridViewSetting(DataGridView gridView)
        {
            try
            {
                // One row at a time, selected as a whole row, with no row headers and no
                // user-added or resized rows.
                gridView.MultiSelect = false;
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                gridView.EditMode = DataGridViewEditMode.EditProgrammatically;
                // 行ごとに色を変える。
                gridView.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Azure;
                //表示固定
                gridView.Columns[1].Frozen = true;
                // 初期選択クリア
                gridView.ClearSelection();
            }
            catch (Exception exception)
            {
                NLogger.Error(exception.Message);
                NLogger.Error(exception.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// フォームリサイズ
        /// </summary>
        private void ResizeWindow(DataGridView gridView, int baseWidth, int baseHeight)
        {
            // The grid grows by the amount the form exceeds 1280 x 700 and never shrinks below the
            // base size. For example, a 1400 x 800 form gives a 1320 x 590 grid, while a 1000 x
            // 600 form gives 920 x 390, which is raised to 1200 x 490.
            var currentWidth = baseWidth;
            var currentHeight = baseHeight;
            var thisFormSize = Size;
            var gridSize = gridView.Size;
            gridSize.Width = currentWidth + (thisFormSize.Width - 1280);
            gridSize.Height = currentHeight + (thisFormSize.Height - 700);
            if (gridSize.Width <= currentWidth)
                gridSize.Width = currentWidth;
            if (gridSize.Height <= currentHeight)
                gridSize.Height = currentHeight;
            gridView.Size = gridSize;
        }
        /// <summary>
        /// 工事情報の選択
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="rowIndex">行Index</param>
        private void SelectRow(object sender, int rowIndex = 0)
        {
            // A negative index comes from a header double-click, and nothing is selected.
            if (rowIndex < 0) return;

            if (sender == uiButtonSelect)
            {
                // The button uses the grid's current row and shows warning "W0030" when there is
                // none.
                if (uiGridConstructionList.CurrentRow == null)
                {
                    MessageBoxWarningOkOnlyWithMessageId("W0030");
                    return;
                }
                rowIndex = uiGridConstructionList.CurrentRow.Index;
            }

            // The view model receives the form's public Map, the grid and the resolved row index.
            // The form closes later, in SendConstructionData, when DelegateNumber 2 arrives.
            _viewModel.SelectRow(Map, uiGridConstructionList, rowIndex);
        }
        /// <summary>
        /// 処理結果返却データ作成(選択した工事情報を次画面に返却)
        /// </summary>
        private void SendConstructionData()
        {
            // Fields are read from the view model's copy of the condition entry and written into
            // the HashMap stored in the caller's Map.
            var mapForResult = (HashMap)_viewModel.Map.GetObject("HashMapForCondition");
            var resultMap = (HashMap)Map.GetObject("HashMapForCondition");
            //工事情報
            resultMap.Put("kyosai_keiyaku_code", mapForResult.Get("kyosai_keiyaku_code")); //共済会契約者番号
            resultMap.Put("branch_code", mapForResult.Get("branch_code"));    //支店コード
            resultMap.Put("kyosai_keiyaku_name", mapForResult.Get("kyosai_keiyaku_name")); //会社名
            resultMap.Put("company_name_alias", mapForResult.Get("company_name_alias"));  //会社略名
            resultMap.Put("construction_code", mapForResult.Get("construction_code"));   //工事コード
            resultMap.Put("construction_name", mapForResult.Get("construction_name"));   //工事名
            resultMap.Put("construction_starting_date", mapForResult.Get("construction_starting_date")); //工事開始日
            resultMap.Put("construction_completion_date", mapForResult.Get("construction_completion_date"));  //工事終了日
            resultMap.Put("cutoff_date", mapForResult.Get("cutoff_date"));    //締日
            resultMap.Put("construction_status", mapForResult.Get("construction_status")); //工事区分
            resultMap.Put("electronic_application_status", mapForResult.Get("electronic_application_status"));    //電子申請送信ステータス
            resultMap.Put("branch_business_code", mapForResult.Get("branch_business_code"));   //支店業者コード
            resultMap.Put("jv_status", mapForResult.Get("jv_status"));    //JVステータス
            resultMap.Put("multiple_construction_aggregation_status", mapForResult.Get("multiple_construction_aggregation_status"));  //複数工事集約ステータス
            resultMap.Put("site_id", mapForResult.Get("site_id")); 
            resultMap.Put("application_construction_code", mapForResult.Get("application_construction_code")); //電子申請用工事コード

            // Closes only after every result field has been written, so the caller sees a complete
            // record.
            Close();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it is not null; nothing in this class assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and wires the event handlers. The five guide
        /// labels start hidden, matching _guideFlag's initial false value, and LoadForm later
        /// replaces the Text set here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstructionSelectForConstructionAggregationForm));
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelConstructionCount = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelDescription = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiGridConstructionList = new System.Windows.Forms.DataGridView();
            this.uiButtonSearch = new System.Windows.Forms.Button();
            this.uiTextSearchWord = new System.Windows.Forms.TextBox();
            this.uiButtonSelect = new System.Windows.Forms.Button();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).BeginInit();
            this.SuspendLayout();
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(393, 78);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Size = new System.Drawing.Size(128, 40);
            this.uiLabelGuide03.TabIndex = 365;
            this.uiLabelGuide03.Text = "検索した件数を表示します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelConstructionCount
            // 
            this.uiLabelConstructionCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCount.Location = new System.Drawing.Point(393, 123);
            this.uiLabelConstructionCount.Name = "uiLabelConstructionCount";
            this.uiLabelConstructionCount.Size = new System.Drawing.Size(101, 21);
            this.uiLabelConstructionCount.TabIndex = 13;
            this.uiLabelConstructionCount.Text = "999,999件";
            this.uiLabelConstructionCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(680, 609);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Size = new System.Drawing.Size(222, 28);
            this.uiLabelGuide06.TabIndex = 361;
            this.uiLabelGuide06.Text = "左右にスクロールできます。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(836, 179);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Size = new System.Drawing.Size(229, 40);
            this.uiLabelGuide05.TabIndex = 356;
            this.uiLabelGuide05.Text = "列名をクリックすると昇順・降順でソートします。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(155, 78);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(232, 40);
            this.uiLabelGuide02.TabIndex = 355;
            this.uiLabelGuide02.Text = "入力した文字列で工事情報を検索します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.AutoSize = true;
            this.uiLabelDescription.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new System.Drawing.Point(28, 70);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new System.Drawing.Size(242, 21);
            this.uiLabelDescription.TabIndex = 353;
            this.uiLabelDescription.Text = "工事情報を選択してください";
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.label25.Enabled = false;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 352;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(213, 33);
            this.uiLabelTitle.TabIndex = 351;
            this.uiLabelTitle.Text = "工事情報選択";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 2;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiGridConstructionList
            // 
            this.uiGridConstructionList.AllowUserToAddRows = false;
            this.uiGridConstructionList.AllowUserToDeleteRows = false;
            this.uiGridConstructionList.ColumnHeadersHeight = 28;
            this.uiGridConstructionList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridConstructionList.Location = new System.Drawing.Point(32, 158);
            this.uiGridConstructionList.MultiSelect = false;
            this.uiGridConstructionList.Name = "uiGridConstructionList";
            this.uiGridConstructionList.ReadOnly = true;
            this.uiGridConstructionList.RowHeadersWidth = 28;
            this.uiGridConstructionList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridConstructionList.RowTemplate.Height = 28;
            this.uiGridConstructionList.Size = new System.Drawing.Size(1200, 490);
            this.uiGridConstructionList.TabIndex = 21;
            this.uiGridConstructionList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridConstructionList_CellDoubleClick);
            this.uiGridConstructionList.Sorted += new System.EventHandler(this.UiGridConstructionList_Sorted);
            // 
            // uiButtonSearch
            // 
            this.uiButtonSearch.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSearch.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSearch.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSearch.Location = new System.Drawing.Point(307, 118);
            this.uiButtonSearch.Name = "uiButtonSearch";
            this.uiButtonSearch.Size = new System.Drawing.Size(80, 30);
            this.uiButtonSearch.TabIndex = 12;
            this.uiButtonSearch.Text = "検索";
            this.uiButtonSearch.UseVisualStyleBackColor = false;
            this.uiButtonSearch.Click += new System.EventHandler(this.UiCompanySearchButton_Click);
            // 
            // uiTextSearchWord
            // 
            this.uiTextSearchWord.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSearchWord.Location = new System.Drawing.Point(32, 120);
            this.uiTextSearchWord.Name = "uiTextSearchWord";
            this.uiTextSearchWord.Size = new System.Drawing.Size(269, 28);
            this.uiTextSearchWord.TabIndex = 11;
            // 
            // uiButtonSelect
            // 
            this.uiButtonSelect.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelect.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelect.Location = new System.Drawing.Point(840, 8);
            this.uiButtonSelect.Name = "uiButtonSelect";
            this.uiButtonSelect.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSelect.TabIndex = 0;
            this.uiButtonSelect.Text = "選択";
            this.uiButtonSelect.UseVisualStyleBackColor = false;
            this.uiButtonSelect.Click += new System.EventHandler(this.UiButtonSelect_Click);
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(855, 447);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Size = new System.Drawing.Size(340, 80);
            this.uiLabelGuide07.TabIndex = 374;
            this.uiLabelGuide07.Text = "【データ区分】\r\n\u3000空欄：外部ファイル取込での作成を表します。\r\n\u3000手動：工事情報を手動で追加・編集したことを\r\n\u3000\u3000\u3000\u3000 表します。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 1;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // ConstructionSelectForConstructionAggregationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiButtonSelect);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelConstructionCount);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiGridConstructionList);
            this.Controls.Add(this.uiButtonSearch);
            this.Controls.Add(this.uiTextSearchWord);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConstructionSelectForm";
            this.Text = "就労報告書作成ツール - 工事情報一覧";
            this.Load += new System.EventHandler(this.ConstructionSelectForConstructionAggregationForm_Load);
            this.Resize += new System.EventHandler(this.ConstructionSelectForConstructionAggregationForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelConstructionCount;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelDescription;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.DataGridView uiGridConstructionList;
        private System.Windows.Forms.Button uiButtonSearch;
        private System.Windows.Forms.TextBox uiTextSearchWord;
        private System.Windows.Forms.Button uiButtonSelect;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Button uiButtonManual;
    }
}
