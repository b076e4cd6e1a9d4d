/*
 * Shows the history of files this tool created or imported in a grid, and lets the user filter it,
 * toggle a masked password cell, copy a stored file out, or delete a stored file or a history
 * entry. Choices from three drop-downs are written into the view model's Map before its filtering
 * call. Results and progress come back as numbered delegated events handled in
 * CallBackDelegatedEvent, which opens or closes a wait dialog and, for the data event, rebuilds
 * the grid from DataTable1 on the form's thread. Columns are found again later by their header
 * texts, so SetGridDataFormat must run before SettingCell or any cell click is handled. Closing
 * goes through CloseForm, guarded by _canCloseForm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2010;
using NLog;
using BrisaTra;

namespace RensaRix.View.Ver2010
{
    public partial class IoFileHistoryForm :SizableBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Base grid size for a 1280x700 form in ResizeWindow, and also the smallest size the grid
        /// is ever given.
        /// </summary>
        private const int GridWidth = 1200;
        private const int GridHeight = 490;

        /// <summary>
        /// Captions of the filter combo entries; All is the first entry of each of the three lists
        /// and is selected on load.
        /// </summary>
        private const string All = "すべて";
        private const string Export = "作成";
        private const string Import = "取込";

        /// <summary>
        /// Texts written into the action columns by SettingCell; CellContentClick compares cell
        /// values with CellTextPassword and CellTextImpossible, so changing either one changes what
        /// a click does.
        /// </summary>
        private const string CellTextSave = "保存";
        private const string CellTextDelete = "削除";
        private const string CellTextImpossible = "不可";
        private const string CellTextPassword = " ****";

        private readonly IoFileHistoryFormViewModel _viewModel;

        /// <summary>
        /// Set only by CloseForm; once true, FormClosing lets the close go ahead without calling
        /// CloseForm again.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// While true, FilterRecords returns without querying; LoadForm sets it around
        /// GetHeaderInfo, and the data event (case 1) clears it.
        /// </summary>
        private bool _nowFiltering;

        /// <summary>
        /// Whether the three guide labels are shown; flipped only by ToggleGuideLabel.
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// These helpers wrap the three filter combos, and FilterRecords reads each selected key
        /// through them, so all three must exist before any unguarded filter runs.
        /// </summary>
        private ComboBoxHelper _comboExportImportType;

        private ComboBoxHelper _comboFileClass;
        /// <summary>
        /// Rows from the view model used to fill the file-class combo, one entry per row.
        /// </summary>
        private List<HashMap> _fileClassList;

        private ComboBoxHelper _comboCreateCompany;
        /// <summary>
        /// Rows from the view model used to fill the company combo, one entry per row.
        /// </summary>
        private List<HashMap> _createCompanyList;

        /// <summary>
        /// The view model is created after the controls and its event is hooked before Load, so
        /// events raised by the first FilterRecords in LoadForm reach CallBackDelegatedEvent.
        /// </summary>
        public IoFileHistoryForm()
        {
            InitializeComponent();
            _viewModel = new IoFileHistoryFormViewModel();
            InitializeDelegatedAction();
        }

        private void IOFileHistoryForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> IoFileHistoryForm.IOFileHistoryForm_Load ");

            LoadForm();
        }

        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> IoFileHistoryForm.UiButtonManual_Click ");

            ToggleGuideLabel();
        }

        /// <summary>
        /// All three filter combos take the same path: any change reruns the query with the current
        /// keys of all three, not just the one that changed.
        /// </summary>
        private void UiComboIoClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> IoFileHistoryForm.UiComboIoClass_SelectedIndexChanged ");

            FilterRecords();
        }

        private void UiComboFileClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> IoFileHistoryForm.UiComboFileClass_SelectedIndexChanged ");

            FilterRecords();
        }

        private void UiComboReporter_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> IoFileHistoryForm.UiComboReporter_SelectedIndexChanged ");

            FilterRecords();
        }

        /// <summary>
        /// Row and column indexes here are model indexes, which is what CellContentClick compares
        /// with each column's Index.
        /// </summary>
        private void UiGridIoFileHistory_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> IoFileHistoryForm.UiGridIoFileHistory_CellContentClick ");

            CellContentClick(uiGridIoFileHistory, e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// The row-number helper is run again after every sort, as it is after every load in
        /// ShowGrid.
        /// </summary>
        private void UiGridIoFileHistory_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> IoFileHistoryForm.UiGridIoFileHistory_Sorted ");

            ApplicationCommon.SetGridViewLineNumberColumns(uiGridIoFileHistory);
        }

        /// <summary>
        /// The grid follows the form size; ResizeWindow holds the arithmetic.
        /// </summary>
        private void IoFileHistoryForm_Resize(object sender, EventArgs e)
        {
            ResizeWindow(uiGridIoFileHistory, GridWidth, GridHeight);
        }

        /// <summary>
        /// A user close, including the back button, arrives with _canCloseForm false and is handed
        /// to CloseForm; after CloseForm has set the flag, any further FormClosing passes straight
        /// through.
        /// </summary>
        private void IOFileHistoryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> IoFileHistoryForm.IOFileHistoryForm_FormClosing ");

            if (_canCloseForm)
            {
                return;
            }

            CloseForm();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> IoFileHistoryForm.UiButtonClose_Click ");

            Close();
        }

        /// <summary>
        /// A subscription failure is written to the console and rethrown, so the constructor fails
        /// rather than leaving a form that never hears from its view model.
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
        /// Dispatches the view model's numbered events; UI work goes through Invoke so it runs on
        /// the form's thread whichever thread raises the event.
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            switch (e.DelegateNumber)
            {
                case 2:
                    // The wait dialog is opened from a new background thread, which hands the call
                    // to the form's thread with Invoke, so this callback returns without waiting
                    // for the dialog.
                    ThreadStart threadStart2 = delegate { OpenWaitDialog(2); };
                    var thread2 = new Thread(threadStart2);
                    thread2.IsBackground = true;
                    thread2.Start();
                    break;
                case 1:
                    // DataTable1 is read before Invoke, and Invoke blocks until ShowGrid has
                    // finished, so the guard is cleared and the wait dialog closed only after the
                    // grid is filled.
                    var dt = _viewModel.DataTable1;
                    Invoke(new MethodInvoker(delegate { ShowGrid(dt); }));
                    _nowFiltering = false;
                    CommonTools.CloseWaitDialog();
                    break;
                case 3:
                    Invoke(new MethodInvoker(delegate { }));
                    break;
                case 11:
                    // Same as case 2, with the deletion message.
                    ThreadStart threadSta3 = delegate { OpenWaitDialog(11); };
                    var thread3 = new Thread(threadSta3);
                    thread3.IsBackground = true;
                    thread3.Start();
                    break;
                case 101:
                    // Closes the wait dialog without touching the grid.
                    CommonTools.CloseWaitDialog();
                    break;
                case 102:
                    Invoke(new MethodInvoker(delegate { }));
                    break;
                case 3009:
                    // Shows warning W0144 on the form's thread; the form stays open.
                    Invoke(new MethodInvoker(delegate
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144");
                    }));
                    break;
                default:
                    // Any other event number is fatal: after error E0001 the form is closed and
                    // Environment.Exit ends the whole process with code 1, not just this form.
                    Invoke(new MethodInvoker(delegate
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        CloseForm();
                        Environment.Exit(1);
                    }));
                    break;
            }
        }

        private void LoadForm()
        {
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("ファイル作成・取込履歴", true);

            // The guard keeps the SelectedIndex assignments in GetHeaderInfo from starting a query
            // through SelectedIndexChanged; without it the first assignment could call
            // FilterRecords while _comboFileClass and _comboCreateCompany are still null, and
            // GetSelectedKey would throw. One query runs afterwards instead.
            _nowFiltering = true;
            GetHeaderInfo();
            _nowFiltering = false;

            FilterRecords();
        }

        /// <summary>
        /// Grows the grid by however much the form exceeds 1280x700 and never shrinks it below the
        /// base size. With base 1200x490, a 1400x800 form gives 1320x590; a 1000x600 form gives
        /// 920x390, which is clamped to 1200x490.
        /// </summary>
        private void ResizeWindow(DataGridView gridView, int baseWidth, int baseHeight)
        {
            var width = baseWidth;
            var height = baseHeight;

            var dx = Size;
            var cy = gridView.Size;

            cy.Width = width + dx.Width - 1280;
            cy.Height = height + dx.Height - 700;

            if (cy.Width <= width)
            {
                cy.Width = width;
            }

            if (cy.Height <= height)
            {
                cy.Height = height;
            }

            gridView.Size = cy;
        }

        /// <summary>
        /// Each press flips between showing and hiding the three guide labels and swaps the button
        /// caption to match the new state.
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

            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
        }

        /// <summary>
        /// The flag is set before the form stack closes its top form, so any FormClosing this
        /// raises returns at once instead of calling back into CloseForm.
        /// </summary>
        private void CloseForm()
        {
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// Only modes 2 and 11 open a dialog; any other mode does nothing.
        /// </summary>
        private void OpenWaitDialog(int mode)
        {
            switch (mode)
            {
                case 2:
                    OpenWaitDialog("データを検索しています...");
                    break;
                case 11:
                    OpenWaitDialog("データを削除しています...");
                    break;
            }
        }

        /// <summary>
        /// When called from the background thread started in CallBackDelegatedEvent, the dialog is
        /// opened through Invoke on the form's thread; on the form's own thread it is opened
        /// directly.
        /// </summary>
        private void OpenWaitDialog(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { CommonTools.OpenWaitDialog(this, message); }));
                return;
            }

            CommonTools.OpenWaitDialog(this, message);
        }

        /// <summary>
        /// Fills the three filter combos and selects the first entry, All, in each. The
        /// input/output list is fixed with keys 1 and 2; the file-class and company lists come from
        /// the view model, with Clear run before the All entry is added.
        /// </summary>
        private void GetHeaderInfo()
        {
            _comboExportImportType = new ComboBoxHelper(uiComboIoClass);
            _comboExportImportType.Add("", All);
            _comboExportImportType.Add("1", Export);
            _comboExportImportType.Add("2", Import);
            uiComboIoClass.SelectedIndex = 0;

            _fileClassList = _viewModel.GetClassification();
            _comboFileClass = new ComboBoxHelper(uiComboFileClass);
            _comboFileClass.Clear();
            _comboFileClass.Add("", All);
            foreach (HashMap info in _fileClassList)
            {
                var key = info.Get("class_code");
                var name = info.Get("class_name");
                _comboFileClass.Add(key, name);
            }
            uiComboFileClass.SelectedIndex = 0;

            _createCompanyList = _viewModel.GetCreateCompany();
            _comboCreateCompany = new ComboBoxHelper(uiComboReporter);
            _comboCreateCompany.Clear();
            _comboCreateCompany.Add("", All);
            foreach (HashMap info in _createCompanyList)
            {
                var code = info.Get("kyosai_keiyaku_code");
                var branchCode = info.Get("branch_code");
                var name = info.Get("kyosai_keiyaku_name");
                // The key joins the kyosai_keiyaku_code, branch_code and kyosai_keiyaku_name
                // values with no separator while only the name is shown; for values A1, 02 and X
                // the key is A102X and the caption X.
                var key = code + branchCode + name;
                var text = name;
                _comboCreateCompany.Add(key, text);
            }
            uiComboReporter.SelectedIndex = 0;
        }

        /// <summary>
        /// Map is cleared first so only the three current keys are sent. The grid is not filled
        /// here; CallBackDelegatedEvent case 1 shows DataTable1.
        /// </summary>
        private void FilterRecords()
        {
            if (_nowFiltering)
            {
                return;
            }

            _viewModel.Map.Clear();
            _viewModel.Map.Put("io_class", _comboExportImportType.GetSelectedKey());
            _viewModel.Map.Put("file_class", _comboFileClass.GetSelectedKey());
            _viewModel.Map.Put("Reporter", _comboCreateCompany.GetSelectedKey());
            _viewModel.EventFilteringData();
        }

        /// <summary>
        /// Columns are cleared before rebinding so the unbound row-number column added by
        /// SetGridDataFormat does not pile up with each new query. Formatting must come before
        /// SettingCell, which finds columns by the header texts set there.
        /// </summary>
        private void ShowGrid(DataTable dt)
        {
            ApplicationCommon.StopAutoSize(uiGridIoFileHistory);
            uiGridIoFileHistory.Columns.Clear();
            uiGridIoFileHistory.DataSource = dt;
            SetGridDataFormat(uiGridIoFileHistory);

            ApplicationCommon.SetGridViewLineNumberColumns(uiGridIoFileHistory);
            SettingCell(uiGridIoFileHistory);
        }

        /// <summary>
        /// Expects the bound table to have at least 14 columns: 0 is the history number and stays
        /// hidden, 1 to 11 are shown with fixed widths and alignments, and 12 (file path) and 13
        /// (password value) stay hidden but are read on click. A shorter table throws, which is
        /// logged and rethrown.
        /// </summary>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                gridView.ReadOnly = false;

                // Every column is hidden first, so only the ones switched on below appear.
                var count = gridView.Columns.Count;
                for (var i = 0; i < count; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                CommonViewHelper.FormatDataGridViewFont(gridView);

                gridView.Columns[1].MinimumWidth = 50;
                gridView.Columns[1].Width = 220;
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[1].ReadOnly = true;
                gridView.Columns[1].Visible = true;

                gridView.Columns[2].MinimumWidth = 50;
                gridView.Columns[2].Width = 120;
                gridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].ReadOnly = true;
                gridView.Columns[2].Visible = true;

                gridView.Columns[3].MinimumWidth = 50;
                gridView.Columns[3].Width = 150;
                gridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[3].ReadOnly = true;
                gridView.Columns[3].Visible = true;

                gridView.Columns[4].MinimumWidth = 50;
                gridView.Columns[4].Width = 200;
                gridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[4].ReadOnly = true;
                gridView.Columns[4].Visible = true;

                gridView.Columns[5].MinimumWidth = 50;
                gridView.Columns[5].Width = 150;
                gridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[5].ReadOnly = true;
                gridView.Columns[5].Visible = true;

                gridView.Columns[6].MinimumWidth = 50;
                gridView.Columns[6].Width = 150;
                gridView.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[6].ReadOnly = true;
                gridView.Columns[6].Visible = true;

                gridView.Columns[7].MinimumWidth = 50;
                gridView.Columns[7].Width = 100;
                gridView.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[7].ReadOnly = true;
                gridView.Columns[7].Visible = true;

                gridView.Columns[8].MinimumWidth = 50;
                gridView.Columns[8].Width = 100;
                gridView.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[8].ReadOnly = true;
                gridView.Columns[8].Visible = true;

                gridView.Columns[9].MinimumWidth = 50;
                gridView.Columns[9].Width = 100;
                gridView.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[9].ReadOnly = true;
                gridView.Columns[9].Visible = true;

                gridView.Columns[10].MinimumWidth = 50;
                gridView.Columns[10].Width = 100;
                gridView.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[10].ReadOnly = true;
                gridView.Columns[10].Visible = true;

                gridView.Columns[11].MinimumWidth = 50;
                gridView.Columns[11].Width = 100;
                gridView.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[11].ReadOnly = true;
                gridView.Columns[11].Visible = true;

                // These two header texts are the keys SettingCell and CellContentClick use to find
                // the path and password columns; renaming them breaks those lookups.
                gridView.Columns[12].HeaderText = "ファイルパス"; // 非表示
                gridView.Columns[13].HeaderText = "パスワード値"; // 非表示

                // An unbound row-number column is appended and shown first through DisplayIndex 0,
                // while its Index stays last, so the Index comparisons in CellContentClick are
                // unaffected.
                var index = new DataGridViewTextBoxColumn();
                gridView.Columns.Add(index);
                var last = gridView.Columns.Count - 1;
                gridView.Columns[last].HeaderText = "行番号";
                gridView.Columns[last].MinimumWidth = 80;
                gridView.Columns[last].Width = 100;
                gridView.Columns[last].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[last].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[last].DisplayIndex = 0;
                gridView.Columns[last].ReadOnly = true;

                // Header visual styles are turned off so the red header text and the header
                // alignments below take effect.
                gridView.EnableHeadersVisualStyles = false;
                gridView.Columns[0].HeaderCell.Style.ForeColor = Color.Red;

                // Column 0 stays hidden, but its header text is how CellContentClick finds the
                // history number of a clicked row.
                gridView.Columns[0].HeaderText = "履歴番号";
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[1].HeaderText = "作成・取込日時";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].HeaderText = "入出力区分";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[3].HeaderText = "ファイル種別";
                gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[4].HeaderText = "操作した会社";
                gridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[5].HeaderText = "宛先";
                gridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[6].HeaderText = "概要";
                gridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[7].HeaderText = "サイズ\n(KBytes)";
                gridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[8].HeaderText = "パスワード";
                gridView.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[9].HeaderText = "取り出し";
                gridView.Columns[9].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[10].HeaderText = "ファイル\n削除";
                gridView.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[11].HeaderText = "履歴削除";
                gridView.Columns[11].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                GridViewSetting(gridView);
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Applies fixed grid behaviour after each rebind: taller headers for the two-line titles,
        /// single selection, no row headers, no added or resized rows, and editing only from code.
        /// </summary>
        private static void GridViewSetting(DataGridView gridView)
        {
            try
            {
                // The height is set while resizing is enabled, then resizing is disabled, leaving
                // the headers fixed at 50 pixels.
                gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                gridView.ColumnHeadersHeight = 50;
                gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                gridView.MultiSelect = false;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                gridView.EditMode = DataGridViewEditMode.EditProgrammatically; //行を選択してもそのまま編集状態にはしない
                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Fills the action cells of each row. The password cell is always masked and history
        /// delete always offered; retrieve and file delete read CellTextSave and CellTextDelete
        /// only when the file named in the path column exists under AppDataDirectory, otherwise
        /// CellTextImpossible. A DBNull path becomes an empty name, Path.Combine then returns the
        /// directory itself, File.Exists is false for a directory, and the row shows
        /// CellTextImpossible.
        /// </summary>
        private void SettingCell(DataGridView gridView)
        {
            try
            {
                // Columns are found by header text, not position; a missing header yields null,
                // and the first row access then throws.
                var settingCell4 = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                    where x.HeaderText == "パスワード"
                                    select x).Select(x => x).FirstOrDefault();
                var settingCell5 = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                    where x.HeaderText == "取り出し"
                                    select x).Select(x => x).FirstOrDefault();
                var settingCell6 = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                    where x.HeaderText == "ファイル\n削除"
                                    select x).Select(x => x).FirstOrDefault();
                var settingCell7 = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                    where x.HeaderText == "履歴削除"
                                    select x).Select(x => x).FirstOrDefault();
                var fileNameCell = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                    where x.HeaderText == "ファイルパス"
                                    select x).Select(x => x).FirstOrDefault();

                var filePath = CurrentCondition.GetInstance().AppDataDirectory;
                foreach (DataGridViewRow row in gridView.Rows)
                {
                    row.Cells[settingCell4.Index].Value = CellTextPassword;

                    row.Cells[settingCell7.Index].Value = CellTextDelete;
                    var fileName = row.Cells[fileNameCell.Index].Value.ToString();
                    // Path.Combine returns the second part unchanged when it is an absolute path,
                    // so a stored absolute path is checked as it stands.
                    if (File.Exists(Path.Combine(filePath, fileName)))
                    {
                        row.Cells[settingCell5.Index].Value = CellTextSave;
                        row.Cells[settingCell6.Index].Value = CellTextDelete;
                    }
                    else
                    {
                        row.Cells[settingCell5.Index].Value = CellTextImpossible;
                        row.Cells[settingCell6.Index].Value = CellTextImpossible;
                    }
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
        /// Acts on data rows only; a row index of -1 is a header click and is ignored.
        /// </summary>
        private void CellContentClick(DataGridView gridView, int row, int column)
        {
            try
            {
                if (row != -1)
                {
                    var settingCell4 = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                        where x.HeaderText == "パスワード"
                                        select x).Select(x => x).FirstOrDefault();
                    var settingCell5 = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                        where x.HeaderText == "取り出し"
                                        select x).Select(x => x).FirstOrDefault();
                    var settingCell6 = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                        where x.HeaderText == "ファイル\n削除"
                                        select x).Select(x => x).FirstOrDefault();
                    var settingCell7 = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                        where x.HeaderText == "履歴削除"
                                        select x).Select(x => x).FirstOrDefault();
                    var fileNameCell = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                        where x.HeaderText == "ファイルパス"
                                        select x).Select(x => x).FirstOrDefault();
                    var historyNoCell = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                         where x.HeaderText == "履歴番号"
                                         select x).Select(x => x).FirstOrDefault();
                    var hpCell = (from x in gridView.Columns.Cast<DataGridViewColumn>()
                                  where x.HeaderText == "パスワード値"
                                  select x).Select(x => x).FirstOrDefault();

                    var filePath = CurrentCondition.GetInstance().AppDataDirectory;
                    // The history number is parsed on every data-row click, whichever column was
                    // clicked; a non-numeric value throws, and the exception is logged and
                    // rethrown.
                    var historyNumber = int.Parse(gridView.Rows[row].Cells[historyNoCell.Index].Value.ToString());

                    // The password cell toggles: a masked cell takes the value of the hidden
                    // password-value column, and any other value is masked again.
                    if (column == settingCell4.Index)
                    {
                        if (CellTextPassword == gridView.Rows[row].Cells[column].Value.ToString())
                        {
                            gridView.Rows[row].Cells[column].Value = gridView.Rows[row].Cells[hpCell.Index].Value;
                        }
                        else
                        {
                            gridView.Rows[row].Cells[column].Value = CellTextPassword;
                        }
                    }
                    else if (column == settingCell5.Index)
                    {
                        // Passes the stored file's full path under AppDataDirectory to SaveFile,
                        // which asks for the target folder.
                        var fileToCopy = Path.Combine(filePath, gridView.Rows[row].Cells[fileNameCell.Index].Value.ToString());
                        SaveFile(fileToCopy);
                    }
                    else if (column == settingCell6.Index)
                    {
                        // A file-delete cell showing CellTextImpossible ignores the click, since
                        // SettingCell found no file for that row.
                        if (gridView.Rows[row].Cells[column].Value.ToString().Equals(CellTextImpossible)) return;
                        var fileName = Path.Combine(filePath, gridView.Rows[row].Cells[fileNameCell.Index].Value.ToString());
                        DeleteFile(historyNumber, fileName);
                    }
                    else if (column == settingCell7.Index)
                    {
                        // History delete also passes the file path; what becomes of the file is
                        // left to the view model's DeleteHistory.
                        var fileName = Path.Combine(filePath, gridView.Rows[row].Cells[fileNameCell.Index].Value.ToString());
                        DeleteHistory(historyNumber, fileName);
                    }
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
        /// Asks for a target folder and passes it, with the stored file path, to the view model's
        /// SaveFile.
        /// </summary>
        private void SaveFile(string filePath)
        {
            var dialog = new FolderBrowserDialog
            {
                Description = "フォルダーを指定してください。",
                RootFolder = Environment.SpecialFolder.Desktop,
                ShowNewFolderButton = true
            };

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                var selectedPath = dialog.SelectedPath;
                // An empty selection, or a folder the view model reports as not writable, ends
                // without a message here.
                if (string.Empty.Equals(selectedPath)) return;
                if (!_viewModel.HasWritePermission(selectedPath)) return;

                var rtnCode = _viewModel.SaveFile(selectedPath, filePath);
                // A positive return is a failure code mapped from 101: 101 gives W0141, 102 gives
                // W0142, and 103 or any other positive value W0143; for example, 1 gives offset
                // -100 and falls to W0143. Zero or a negative value counts as success.
                if (rtnCode > 0)
                {
                    var messageCode = "";
                    switch (rtnCode - 101)
                    {
                        case 0:
                            messageCode = "W0141";
                            break;
                        case 1:
                            messageCode = "W0142";
                            break;
                        case 2:
                            messageCode = "W0143";
                            break;
                        default:
                            messageCode = "W0143";
                            break;
                    }

                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(messageCode);
                    return;
                }

                // On success the chosen folder is opened through Process.Start after the
                // information message.
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0019");
                System.Diagnostics.Process.Start(selectedPath);
            }
        }

        /// <summary>
        /// Deletes the stored file after a yes/no confirmation; the completion message follows the
        /// view model call, and the grid is not refreshed in this method.
        /// </summary>
        private void DeleteFile(int historyNumber, string filePath)
        {
            var result = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0031");
            if (result == DialogResult.No)
            {
                return;
            }

            if (result == DialogResult.Yes)
            {
                _viewModel.DeleteFile(historyNumber, filePath);
            }

            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0020");
        }

        /// <summary>
        /// Deletes the history entry after its own yes/no confirmation; as in DeleteFile, the
        /// completion message follows the view model call, and the grid is not refreshed in this
        /// method.
        /// </summary>
        private void DeleteHistory(int historyNumber, string filePath)
        {
            var result = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0032");
            if (result == DialogResult.No)
            {
                return;
            }

            if (result == DialogResult.Yes)
            {
                _viewModel.DeleteHistory(historyNumber, filePath);
            }

            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0021");
        }
    }
}
