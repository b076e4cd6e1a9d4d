/*
 * Lets the user search and pick one construction record from a grid, then hands the chosen values
 * back to the caller through Map. On Load, the caller's "HashMapForCondition" entry in Map is
 * copied into the view model's map, and a first search starts. The view model reports progress
 * through DelegatedEvent, using numeric codes that CallBackDelegatedEvent turns into UI work: 101
 * opens a wait dialog, 102 binds the results, and 2 copies the selection back and closes. The
 * _nowFiltering flag blocks a new search until the callback for 102, 109 or an unknown code clears
 * it. The caller must put a Define.HashMap under "HashMapForCondition" in Map before the form
 * loads.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace RensaRix.View
{
    public partial class ConstructionSelectForm : Ver2207.SizableDefaultSizeBaseForm
    {
        /// <summary>
        /// One logger shared by every instance; each handler logs its own entry before doing any
        /// work.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The view model runs the search and the row selection, and the two sides exchange data
        /// only through its Map and the DelegatedEvent callback.
        /// </summary>
        readonly ViewModel.ConstructionSelectFormViewModel _viewModel;
        /// <summary>
        /// Starts false, which matches the guide labels the designer creates hidden;
        /// ToggleGuideLabel flips it.
        /// </summary>
        bool _guideFlag;
        /// <summary>
        /// Set true when a search is sent and cleared only by callback codes 102 and 109 and the
        /// default case, so codes 101 and 2 leave it set. If none of the clearing codes arrives,
        /// every later search request is silently dropped.
        /// </summary>
        bool _nowFiltering;

        /// <summary>
        /// Holds the caller's data. SendConstructionData writes the selected record's fields into
        /// the "HashMapForCondition" map stored here, so the caller reads the result from that map
        /// after the form closes.
        /// </summary>
        public Define.HashMap Map { get; }

        /// <summary>
        /// The DelegatedEvent subscription happens here rather than in Load, so the handler is
        /// already attached when LoadForm starts the first search.
        /// </summary>
        public ConstructionSelectForm()
        {
            InitializeComponent();
            _viewModel = new ViewModel.ConstructionSelectFormViewModel();
            Map = new Define.HashMap();
            InitializeDelegatedAction();
        }

        private void ConstructionSelectForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForm.ConstructionSelectForm_Load ");
            LoadForm();
        }
        /// <summary>
        /// Shows or hides every guide label at once and swaps the button caption.
        /// </summary>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForm.UiButtonManual_Click ");
            ToggleGuideLabel();
        }

        /// <summary>
        /// Passes the button as the sender so SelectRow uses the grid's current row instead of the
        /// default index 0.
        /// </summary>
        private void UiButtonSelect_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForm.UiButtonSelect_Click ");
            SelectRow(sender);
        }

        /// <summary>
        /// A double-click on a column header arrives with RowIndex -1, which SelectRow rejects.
        /// </summary>
        private void UiGridConstructionList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForm.UiGridConstructionList_CellDoubleClick ");
            SelectRow(sender, e.RowIndex);
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForm.UiButtonClose_Click ");
            Close();
        }

        /// <summary>
        /// Re-runs the search with the text box contents; a click is ignored while an earlier
        /// search is still running.
        /// </summary>
        private void UiCompanySearchButton_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForm.UiCompanySearchButton_Click ");
            FilterRecords();
        }
        /// <summary>
        /// When the user sorts on any column except the construction code, the DataView is
        /// re-sorted with the code as a second key in the same direction, so ties keep a fixed
        /// order. For example, a descending sort on a column named X becomes "X DESC,
        /// application_construction_code DESC". This assumes the grid is bound to a DataTable, as
        /// ShowDataGrid binds it, and that the sorted column's Name matches a DataTable column.
        /// </summary>
        private void UiGridConstructionList_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForm.UiGridConstructionList_Sorted ");
            if (uiGridConstructionList.SortedColumn.Index != uiGridConstructionList.Columns["application_construction_code"].Index)
            {
                var dataView = ((System.Data.DataTable)uiGridConstructionList.DataSource).DefaultView;
                if (uiGridConstructionList.SortOrder == SortOrder.Ascending)
                {
                    dataView.Sort = uiGridConstructionList.SortedColumn.Name + " ASC, " + "application_construction_code ASC";
                }
                else
                {
                    dataView.Sort = uiGridConstructionList.SortedColumn.Name + " DESC, " + "application_construction_code DESC";
                }
            }
            // Sorting reorders the rows, so the row-number column is refilled afterwards whichever
            // branch ran.
            Common.ApplicationCommon.SetGridViewLineNumberColumns(uiGridConstructionList);
        }

        /// <summary>
        /// Any exception during subscription is printed and rethrown, so a failure here aborts
        /// construction of the form.
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// Uses Invoke for the UI work in codes 101, 102, 109 and the default case, so those cases
        /// can be raised from a thread other than the UI thread. Code 2 calls SendConstructionData
        /// directly, without Invoke.
        /// </summary>
        private void CallBackDelegatedEvent(ViewModel.BaseViewModel.MyEventArgs e)
        {
            switch (e.DelegateNumber)
            {
                case 101:
                    {
                        // The wait dialog is opened from a separate background thread that
                        // marshals onto the UI thread, so this callback returns without waiting
                        // for the dialog. IsBackground keeps the thread from holding the process
                        // open.
                        var th = new System.Threading.Thread(() =>
                        {
                            Invoke((MethodInvoker)delegate
                            {
                                BrisaTra.CommonTools.OpenWaitDialog(this, "工事情報を検索しています...");
                            });
                        })
                        {
                            IsBackground = true
                        };
                        th.Start();
                    }

                    break;
                case 102:
                    // Invoke waits for the grid to be bound and formatted before the wait dialog
                    // is closed and searching is allowed again.
                    Invoke((MethodInvoker)ShowDataGrid);
                    BrisaTra.CommonTools.CloseWaitDialog();
                    _nowFiltering = false;
                    break;
                // Closes the wait dialog before showing warning W0029, so the message box is not
                // stacked under it.
                case 109:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        Common.ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0029");
                    });
                    _nowFiltering = false;
                    break;
                // Reached after a row is chosen; it copies the record back to the caller and
                // closes the form.
                case 2:
                    SendConstructionData();
                    break;
                // Any unrecognised code is handled as an error: the dialog closes, message E0001
                // is shown and searching is re-enabled.
                default:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        Common.ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
                    });
                    _nowFiltering = false;
                    break;
            }
        }

        /// <summary>
        /// Applies the shared look and behaviour: single full-row selection, no row headers, no
        /// added or resized rows, and cells that cannot be edited by the user. Freezing column 1
        /// keeps it, and every column displayed to its left, in place during horizontal scrolling.
        /// Any failure is logged and rethrown.
        /// </summary>
        public static void CompanyGridViewSetting(DataGridView gridView)
        {
            try
            {
                // 複数行選択不可とする（Single/FullRowSelect）
                gridView.MultiSelect = false;
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                gridView.RowHeadersVisible = false;

                // 行の追加不可
                gridView.AllowUserToAddRows = false;

                // 行高の変更不可
                gridView.AllowUserToResizeRows = false;

                // セルをダブルクリックしても編集できないようにする
                gridView.EditMode = DataGridViewEditMode.EditProgrammatically;

                // 交互の行の背景色を変更
                gridView.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Azure;
                //最初の列固定
                gridView.Columns[1].Frozen = true;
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
        /// Clearing the columns before rebinding makes the grid regenerate them from the new table,
        /// so the row-number column that SetGridDataFormat appends is not added a second time.
        /// Formatting must come before SetGridViewLineNumberColumns because the row-number column
        /// does not exist until SetGridDataFormat adds it.
        /// </summary>
        private void ShowDataGrid()
        {
            Common.ApplicationCommon.StopAutoSize(uiGridConstructionList);
            uiGridConstructionList.Columns.Clear();
            uiGridConstructionList.DataSource = _viewModel.Map.GetObject("DataTableObject4");
            uiLabelConstructionCount.Text = $"{_viewModel.Map.Get("RowCount4")} 件";
            SetGridDataFormat(uiGridConstructionList);
            Common.ApplicationCommon.SetGridViewLineNumberColumns(uiGridConstructionList);
        }
        /// <summary>
        /// Hides every generated column, then shows and sizes the wanted ones by name or by
        /// position, so it depends on the column order of the bound table. Column 11 is never
        /// shown, and columns 7, 9 and 10 are configured but stay hidden. Header text uses a
        /// 12-point font and the cells use 15.75 points.
        /// </summary>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The grid itself is made editable while each shown column is set read-only.
                // CompanyGridViewSetting later sets EditMode to EditProgrammatically, so user
                // edits stay blocked.
                gridView.ReadOnly = false;
                int _cntCol = gridView.Columns.Count;
                for (int i = 0; i < _cntCol; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                string fontName = "MS UI Gothic";
                float fontSize = 12;
                float fontSize2 = 15.75f;
                var font = new System.Drawing.Font(fontName, fontSize);
                var font2 = new System.Drawing.Font(fontName, fontSize2);
                gridView.Font = font;
                gridView.DefaultCellStyle.Font = font2;

                gridView.Columns["application_construction_code"].Visible = true;
                gridView.Columns["application_construction_code"].MinimumWidth = 100;
                gridView.Columns["application_construction_code"].Width = 250;
                gridView.Columns["application_construction_code"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["application_construction_code"].ReadOnly = true;
                // This display index holds only briefly: giving the row-number column index 0
                // further down pushes the code column to 1.
                gridView.Columns["application_construction_code"].DisplayIndex = 0;
                gridView.Columns[1].Visible = true;
                gridView.Columns[1].MinimumWidth = 100;
                gridView.Columns[1].Width = 300;
                gridView.Columns[1].ReadOnly = true;
                gridView.Columns[2].Visible = true;
                gridView.Columns[2].MinimumWidth = 100;
                gridView.Columns[2].Width = 200;
                gridView.Columns[2].ReadOnly = true;
                gridView.Columns[3].Visible = true;
                gridView.Columns[3].MinimumWidth = 100;
                gridView.Columns[3].Width = 200;
                gridView.Columns[3].ReadOnly = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Visible = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].MinimumWidth = 120;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Width = 150;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].ReadOnly = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DisplayIndex = 4;
                gridView.Columns[5].Visible = true;
                gridView.Columns[5].MinimumWidth = 50;
                gridView.Columns[5].Width = 100;
                gridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[5].ReadOnly = true;
                gridView.Columns[6].Visible = true;
                gridView.Columns[6].MinimumWidth = 100;
                gridView.Columns[6].Width = 200;
                gridView.Columns[6].ReadOnly = true;
                gridView.Columns[7].Visible = false;
                gridView.Columns[7].MinimumWidth = 50;
                gridView.Columns[7].Width = 100;
                gridView.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[7].ReadOnly = true;
                gridView.Columns[8].Visible = true;
                gridView.Columns[8].MinimumWidth = 50;
                gridView.Columns[8].Width = 100;
                gridView.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[8].ReadOnly = true;
                gridView.Columns[9].Visible = false;
                gridView.Columns[9].MinimumWidth = 50;
                gridView.Columns[9].Width = 150;
                gridView.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[9].ReadOnly = true;
                gridView.Columns[10].Visible = false;
                gridView.Columns[10].MinimumWidth = 50;
                gridView.Columns[10].Width = 150;
                gridView.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[10].ReadOnly = true;
                gridView.Columns[12].Visible = true;
                gridView.Columns[12].MinimumWidth = 100;
                gridView.Columns[12].Width = 150;
                gridView.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[12].ReadOnly = true;
                gridView.Columns[13].Visible = true;
                gridView.Columns[13].MinimumWidth = 100;
                gridView.Columns[13].Width = 150;
                gridView.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[13].ReadOnly = true;
                gridView.Columns[14].Visible = true;
                gridView.Columns[14].MinimumWidth = 50;
                gridView.Columns[14].Width = 100;
                gridView.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[14].ReadOnly = true;
                gridView.Columns[15].Visible = true;
                gridView.Columns[15].MinimumWidth = 220;
                gridView.Columns[15].Width = 220;
                gridView.Columns[15].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[15].ReadOnly = true;
                gridView.Columns[16].MinimumWidth = 220;
                gridView.Columns[16].Width = 220;
                gridView.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[16].ReadOnly = true;
                gridView.Columns[16].Visible = true;
                // 行番号
                // 列追加
                var col = new DataGridViewTextBoxColumn();
                // The unbound column is appended after all table columns, so its index is
                // Columns.Count - 1, and it is moved to the far left through DisplayIndex.
                gridView.Columns.Add(col);
                // 追加した列へのインデックス取得
                var _lastIndex = gridView.Columns.Count - 1;
                // ヘッダ名
                gridView.Columns[_lastIndex].HeaderText = "行番号";
                // 右寄せ行番号
                gridView.Columns[_lastIndex].MinimumWidth = 80;
                gridView.Columns[_lastIndex].Width = 80;
                gridView.Columns[_lastIndex].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[_lastIndex].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleRight; //セルを右寄せ
                gridView.Columns[_lastIndex].DisplayIndex = 0; //表示位置設定
                gridView.Columns[_lastIndex].ReadOnly = true;

                gridView.Columns["application_construction_code"].HeaderText = "工事コード";
                gridView.Columns["application_construction_code"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[1].HeaderText = "工事名";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[2].HeaderText = "発注者";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[3].HeaderText = "受注者";
                gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderText = "共済契約者番号";
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[5].HeaderText = "支店コード";
                gridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[6].HeaderText = "元請会社名";
                gridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[7].HeaderText = "報告区分";
                gridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[8].HeaderText = "データ区分";
                gridView.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[9].HeaderText = "事業コード";
                gridView.Columns[9].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[10].HeaderText = "支店事業コード";
                gridView.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[12].HeaderText = "工事開始日";
                gridView.Columns[12].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[13].HeaderText = "工事終了日";
                gridView.Columns[13].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[14].HeaderText = "締日";
                gridView.Columns[14].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns[15].HeaderText = "データ取込日時";
                gridView.Columns[15].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ
                gridView.Columns["registered_at"].HeaderText = "登録日時";
                gridView.Columns["registered_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; //ヘッダを中央寄せ

                // Runs after the columns are set up, because it freezes column 1 and clears any
                // selection the binding created.
                CompanyGridViewSetting(gridView);
                // Replaces the displayed contractor number with "未加入" whenever corporate_number is
                // non-empty and keeps it when corporate_number is empty. For example, a row with
                // corporate_number "" keeps its number, while a row with any text there shows
                // "未加入". A DBNull cell converts to an empty string, so it keeps the number.
                foreach (var row in gridView.Rows.Cast<DataGridViewRow>())
                {
                    var cell = row.Cells["KyosaiKeiyakuCodeDisplay"];
                    cell.Value = string.IsNullOrEmpty(row.Cells["corporate_number"].Value.ToString()) ? row.Cells["KyosaiKeiyakuCodeDisplay"].Value : "未加入";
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
        /// The designed grid size, 1200 x 490, is passed in as the minimum.
        /// </summary>
        private void ConstructionSelectForm_Resize(object sender, EventArgs e)
        {
            ResizeWindow(uiGridConstructionList, 1200, 490);
        }

        /// <summary>
        /// Grows the grid by however much the form exceeds 1280 x 700 and never shrinks it below
        /// the base size. A 1400 x 800 form gives 1200 + 120 = 1320 by 490 + 100 = 590, while a
        /// 1000 x 600 form is clamped to 1200 x 490.
        /// </summary>
        private void ResizeWindow(DataGridView gridView, int baseWidth, int baseHeight)
        {
            //Form1のサイズに例に合わせてDataGridViewのサイズを変更
            var _collectWidth = baseWidth;
            var _collectHeight = baseHeight;
            System.Drawing.Size fSize = Size;
            var _tempSize = gridView.Size;
            _tempSize.Width = _collectWidth + fSize.Width - 1280;
            _tempSize.Height = _collectHeight + fSize.Height - 700;
            if (_tempSize.Width <= _collectWidth)
            {
                _tempSize.Width = _collectWidth;
            }

            if (_tempSize.Height <= _collectHeight)
            {
                _tempSize.Height = _collectHeight;
            }

            gridView.Size = _tempSize;
        }

        /// <summary>
        /// The flag, the caption and the five guide labels are always updated together, so the
        /// button text shows the next action.
        /// </summary>
        private void ToggleGuideLabel()
        {
            _guideFlag = !_guideFlag;
            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;
        }
        /// <summary>
        /// Resets the result count until the first search fills it in.
        /// </summary>
        private void InitializeFormControls()
        {
            uiLabelConstructionCount.Text = "0 件";
        }
        /// <summary>
        /// Only one search runs at a time. The trimmed search word and HiddenMode "1" are placed in
        /// the view model's map before EventFilteringData runs, and its results come back through
        /// CallBackDelegatedEvent.
        /// </summary>
        private void FilterRecords()
        {
            if (_nowFiltering)
            {
                return;
            }
            _nowFiltering = true;

            _viewModel.Map.Put("FilterWord", uiTextSearchWord.Text.Trim());
            _viewModel.Map.Put("HiddenMode", "1");
            _viewModel.EventFilteringData();
        }
        /// <summary>
        /// Copies fourteen fields of the chosen record, key by key, from the view model's condition
        /// map into the caller's condition map, then closes the form. A key that is not copied here
        /// does not reach the caller.
        /// </summary>
        private void SendConstructionData()
        {
            var hashMap0 = (Define.HashMap)_viewModel.Map.GetObject("HashMapForCondition");
            var hashMap1 = (Define.HashMap)Map.GetObject("HashMapForCondition");
            hashMap1.Put("kyosai_keiyaku_code", hashMap0.Get("kyosai_keiyaku_code"));
            hashMap1.Put("branch_code", hashMap0.Get("branch_code"));
            hashMap1.Put("kyosai_keiyaku_name", hashMap0.Get("kyosai_keiyaku_name"));
            hashMap1.Put("company_name_alias", hashMap0.Get("company_name_alias"));
            hashMap1.Put("construction_code", hashMap0.Get("construction_code"));
            hashMap1.Put("construction_name", hashMap0.Get("construction_name"));
            hashMap1.Put("construction_starting_date", hashMap0.Get("construction_starting_date"));
            hashMap1.Put("construction_completion_date", hashMap0.Get("construction_completion_date"));
            hashMap1.Put("cutoff_date", hashMap0.Get("cutoff_date"));
            hashMap1.Put("construction_status", hashMap0.Get("construction_status"));
            hashMap1.Put("electronic_application_status", hashMap0.Get("electronic_application_status"));
            hashMap1.Put("branch_business_code", hashMap0.Get("branch_business_code"));
            hashMap1.Put("jv_status", hashMap0.Get("jv_status"));
            hashMap1.Put("multiple_construction_aggregation_status", hashMap0.Get("multiple_construction_aggregation_status"));
            Close();
        }
        /// <summary>
        /// Sets the title from the view model, shows the "0 件" count, passes the caller's condition
        /// map to the view model, and then starts the first search. _nowFiltering must be false
        /// again before FilterRecords, or that first search would be skipped.
        /// </summary>
        private void LoadForm()
        {
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("工事情報選択", true);
            _nowFiltering = true;
            InitializeFormControls();
            _nowFiltering = false;
            var hashMap0 = (Define.HashMap)Map.GetObject("HashMapForCondition");
            _viewModel.Map.Put("HashMapForCondition", hashMap0);

            FilterRecords();
        }
        /// <summary>
        /// A negative index, which a header double-click produces, does nothing. From the Select
        /// button, the index comes from the grid's current row, and warning W0030 is shown if there
        /// is none. The view model receives the form's Map, the grid and the resolved index.
        /// </summary>
        private void SelectRow(object sender, int rowIndex = 0)
        {
            if (rowIndex < 0)
            {
                return; 
            }

            if (sender == uiButtonSelect)
            {
                if (uiGridConstructionList.CurrentRow == null)
                {
                    Common.ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0030");
                    return;
                }
                rowIndex = uiGridConstructionList.CurrentRow.Index;
            }

            _viewModel.SelectRow(Map, uiGridConstructionList, rowIndex);
        }
    }
}
