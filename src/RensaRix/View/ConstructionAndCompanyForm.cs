/*
 * Lets the user choose, for the construction job held in CurrentCondition, the companies that
 * receive its work reports (the upper grid) and its first-tier companies (the first grid), picking
 * them from a searchable company grid. Searches and saves go through
 * ConstructionAndCompanyFormViewModel, whose Map carries the form's keys in and the result
 * DataTables out. Results come back only through DelegatedEvent: numbers 1 to 3 rebind the three
 * grids, and 101 to 103 drive the wait dialog and the end of a save. The add and delete buttons
 * edit the grids' DataTables in place, while the four radio buttons and the same-as-destination
 * checkbox decide which grid is editable or gets refilled. FormClosing cancels every close until
 * _canCloseForm is set, which happens when nothing changed, when the user declines to save, or
 * when a save finishes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using BrisaTra;

namespace RensaRix.View
{
    public partial class ConstructionAndCompanyForm : Form
    {
        /// <summary>
        /// Shared with every search and save: its Map receives the keys written by ViewToViewModel
        /// and holds the result tables "DataTableObject1" to "DataTableObject4" read back by this
        /// form.
        /// </summary>
        private readonly ConstructionAndCompanyFormViewModel _viewModel;

        /// <summary>
        /// True while the guide labels are shown; ToggleGuideLabel flips it and uses it for both
        /// the button text and the label visibility.
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// Filled through the out parameter of CompaniesCombinationCheck in SaveCompanies, then
        /// passed to the action history when the view model reports a finished save (number 102).
        /// </summary>
        private int _countOfCompanies;

        /// <summary>
        /// Reporting company values, copied from CurrentCondition in InitializeFormControls and
        /// sent to the view model under the own_* keys.
        /// </summary>
        private string _ownKyosaiKeiyakuCode = ""; // literal is only for initialize
        private string _ownBranchCode = "";
        private string _ownKyosaiKeiyakuName = "";
        private string _ownCompanyNameAlias = "";
        private string _ownCorporateNumber = "";

        /// <summary>
        /// Construction values; an empty _constructionCode blocks SaveCompanies and disables the
        /// move buttons in ShowMoveButtons.
        /// </summary>
        private string _constructionCode = "";
        private string _constructionName = "";
        private string _constructionNameAlias = "";
        private string _constructionStart = "";
        private string _constructionEnd = "";
        /// <summary>
        /// Set only by SelectConstruction, so after a plain load it keeps its initial value when
        /// ViewToViewModel writes "cutoff_date".
        /// </summary>
        private string _cutoffDate = "";

        /// <summary>
        /// Contractor chosen for the construction; sent under the unprefixed keys and passed to
        /// EventSaveAndDelete as the key of the saved relation.
        /// </summary>
        private string _selectedKyosaiKeiyakuCode = "";
        private string _selectedBranchCode = "";
        private string _selectedKyosaiKeiyakuName = "";
        private string _selectedCompanyNameAlias = "";
        private string _selectedCorporateNumber = "";

        /// <summary>
        /// Sorted codes of the company select grid, rebuilt each time the view model rebinds that
        /// grid.
        /// </summary>
        private List<string> _companyCodeList;
        /// <summary>
        /// Snapshots of the sorted first and upper codes as they were last loaded or saved. IsDirty
        /// compares the grids against them, and SaveCompanies hands _firstCompanyList to the view
        /// model as the previous first-tier list.
        /// </summary>
        private List<string> _firstCompanyList;
        private List<string> _upperCompanyList;
        
        /// <summary>
        /// Lets FormClosing through; it is set just before CloseStackedTopForm, either after a
        /// finished save or when there is nothing to save.
        /// </summary>
        private bool _canCloseForm;
        private bool _fromClose;
        private Form _thisForm;

        /// <summary>
        /// Used by SetGridDataFormat and CompanyGridViewSetting to log an exception before
        /// rethrowing it.
        /// </summary>
        private static readonly NLog.Logger _nLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     パラメータ受渡し用Mapの取得
        /// </summary>
        public HashMap Map { get; }

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public ConstructionAndCompanyForm()
        {
            // Must run first: the theme list and the view model callbacks below refer to controls
            // created here.
            InitializeComponent();

            // SaveCompanies looks up "HashMapForCondition" in this map and, when present, marks it
            // with "IsUpdateRecord" after a save.
            Map = new HashMap();
            _viewModel = new ConstructionAndCompanyFormViewModel();

            ApplicationCommon.SetDefaultWindowSize(this);

            // カラーテーマ色のを設定
            var condition = _viewModel.CurrentCondition;
            // Only these controls take the theme color; the delete buttons, the save button and
            // the guide labels keep the colors from the designer.
            var controlList = new List<System.Windows.Forms.Control>();
            controlList.Add(label5);
            controlList.Add(label25);
            controlList.Add(uiButtonManual);
            controlList.Add(uiButtonClose);
            controlList.Add(uiButtonSelectCompany);
            controlList.Add(uiButtonSearch);
            controlList.Add(uiButtonAddUpper);
            controlList.Add(uiButtonAddFirst);
            controlList.Add(uiGridCompanySelect);
            controlList.Add(uiGridUpperCompany);
            controlList.Add(uiGridFirstCompany);
            CommonViewHelper.SetThemeColorToControlList(condition, controlList);

            // Subscribing here, before Load, ensures that the searches started by LoadForm can
            // already deliver their tables through CallBackDelegatedEvent.
            InitializeDelegatedAction();
        }

        /// <summary>
        ///     フォームロード時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConstructionAndCompanyForm_Load(object sender, EventArgs e)
        {
            LoadForm();
        }

        /// <summary>
        ///     フォームクローズ時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConstructionAndCompanyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close from the window system or from CloseStackedTopForm passes only once the flag
            // is set; otherwise it is cancelled and sent through the dirty check, which may close
            // the form again later.
            if (_canCloseForm)
            {
                return;
            }
            e.Cancel = true;
            CheckDirtyAndClose();
        }

        /// <summary>
        ///     戻るボタンクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Back button: the same dirty check as a window close, so unsaved edits are offered
            // for saving first.
            _fromClose = true;
            CheckDirtyAndClose();
        }

        /// <summary>
        ///     簡易説明ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            // Shows or hides all the guide labels together.
            ToggleGuideLabel();
        }

        private void UiButtonConstructionInfo_Click(object sender, EventArgs e)
        {
            SelectConstruction();
        }

        private void UiButtonSelectCompany_Click(object sender, EventArgs e)
        {
            SelectCompany();
        }

        private void UiButtonSearch_Click(object sender, EventArgs e)
        {
            // Runs the company search with the current search word, trimmed in ViewToViewModel.
            FilterRecordsForCompanySelect();
        }

        private void UiButtonAddFirst_Click(object sender, EventArgs e)
        {
            // Adds every selected row of the company select grid to the first grid.
            AddSelectCompanyFirst(sender);
        }

        private void UiGridrCompanySelect_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void UiGridrCompanySelect_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void UiCheckUseSame_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on every change of the checkbox, including the changes HideFirst and the radio
            // handlers make in code.
            UseSameCheckboxChanged();
        }

        private void UiButtonDeleteFirst_Click(object sender, EventArgs e)
        {
            // Removes every selected row of the first grid.
            DeleteSelectCompanyFirst(sender);
        }

        private void UiGridFirstCompany_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        ///     一次会社グリッド上の行がダブルクリックされたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridFirstCompany_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the header row gives RowIndex -1, which DeleteSelectCompanyFirst
            // ignores; RowIndex 0 takes the same path as the delete button and removes the
            // selected rows.
            DeleteSelectCompanyFirst(sender, e.RowIndex);
        }

        private void UiButtonAddUpper_Click(object sender, EventArgs e)
        {
            // Adds every selected company to the upper grid.
            AddSelectCompanyUpper(sender);
        }

        private void UiButtonDeleteUpper_Click(object sender, EventArgs e)
        {
            // Removes every selected row of the upper grid.
            DeleteSelectCompanyUpper(sender);
        }

        private void UiGridUpperCompany_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        ///     提出先グリッド上の行がダブルクリックされたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridUpperCompany_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same index handling as the first grid: -1 is ignored and 0 falls back to the
            // selected rows.
            DeleteSelectCompanyUpper(sender, e.RowIndex);
        }


        /// <summary>
        ///     工事情報保存ボタンクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            // Passing false makes SaveCompanies ask the general save confirmation, which a save
            // started from closing skips.
            _fromClose = false;
            SaveCompanies(false);
        }

        /// <summary>
        /// CheckedChanged fires on the radio button that loses the check as well, so each handler
        /// acts only for the button that became checked.
        /// </summary>
        private void UiRadioCirleForFirst_CheckedChanged(object sender, EventArgs e)
        {
            if (!uiRadioCircleForFirst.Checked)
            {
                return;
            }
            // Unchecking first means the two grids no longer share one table; if it was checked,
            // this also runs UseSameCheckboxChanged before the grids are replaced.
            uiCheckUseSame.Checked = false;
            // In this mode both lists are fixed: the contractor goes into the upper grid and the
            // reporting company into the first grid, and both areas are then covered so they can't
            // be edited.
            InsertPrimaryCompanyToUpper();
            InsertReportingCompanyToFirst();
            HideUpper();
            HideFirst(true);
        }

        private void UiRadioCirleForOthers_CheckedChanged(object sender, EventArgs e)
        {
            if (!uiRadioCircleForOthers.Checked)
            {
                return;
            }
            // Both lists become editable; HideFirst(false) also unchecks the same-as-destination
            // checkbox.
            HideUpper(false);
            HideFirst(false);
        }

        private void UiRadioCirleForAllowNoInputFirst_CheckedChanged(object sender, EventArgs e)
        {
            if (!uiRadioCircleForAllowNoInputFirst.Checked)
            {
                return;
            }
            // The upper list stays editable while the first list is covered and its checkbox is
            // forced unchecked.
            HideUpper(false);
            HideFirst();
        }

        private void UiGridCompanySelect_Sorted(object sender, EventArgs e)
        {
            // Sorting reorders the rows, so the line-number column is rewritten after every sort.
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridCompanySelect);
        }

        private void UiGridUpperCompany_Sorted(object sender, EventArgs e)
        {
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridUpperCompany);
        }

        private void UiGridFirstCompany_Sorted(object sender, EventArgs e)
        {
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridFirstCompany);
        }

        // ---------- Private methods ----------

        private void InitializeDelegatedAction()
        {
            try
            {
                // The view model reports results only through this event, so every grid refresh
                // and every end of a save goes through CallBackDelegatedEvent.
                _viewModel.DelegatedEvent +=
                    CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                // Writes the exception to the console and rethrows it, so a failed subscription
                // still stops construction.
                Console.WriteLine(ex);
                throw;
            }
        }

        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Numbers 1 to 3 rebind the company select, first and upper grids; 101, 102 and 103
            // open the wait dialog, finish a save and report a failed save; 95 is a warning; any
            // other number closes the wait dialog and shows a general error.
            var actionNumber = e.DelegateNumber;

            switch (actionNumber)
            {
                case 1:
                    ShowCompanySelectGrid();
                    break;
                case 2:
                    ShowFirstCompanyGrid();
                    break;
                case 3:
                    ShowUpperCompanyGrid();
                    break;
                case 101:
                    // The worker thread only marshals back through Invoke, so the wait dialog is
                    // opened on the UI thread while this callback returns without waiting for it.
                    var th = new System.Threading.Thread(() =>
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            CommonTools.OpenWaitDialog(this, "データベースを更新しています...");
                        });
                    });
                    th.IsBackground = true;
                    th.Start();
                    break;
                case 102:
                    // Uses the count left by the last CompaniesCombinationCheck in SaveCompanies.
                    _viewModel.AddActionHistorySaveConstructionAndCompany(_constructionName, _countOfCompanies, null);
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)delegate
                    {
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, MessageConstants.I0003);
                    });
                    // Takes the saved lists as new snapshots, so IsDirty reports no change for
                    // what was just written.
                    _firstCompanyList = _viewModel.CurrentFirstCompanyList;
                    _upperCompanyList = _viewModel.CurrentUpperCompanyList;
                    this.Invoke((MethodInvoker)delegate
                    {
                        // Set before CloseStackedTopForm so that the FormClosing it causes is not
                        // cancelled.
                        _canCloseForm = true;
                        FormHandling.GetInstance().CloseStackedTopForm();
                    });
                    break;
                case 103:
                    // A failed save closes the wait dialog and keeps the form open with the edits
                    // still in the grids.
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)delegate
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, MessageConstants.E0012);
                    });
                    break;
                case 95:
                    // Unlike the other branches, this message is shown directly without Invoke.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, MessageConstants.W0095);
                    break;
                default:
                    // Every unlisted number is treated as an error.
                    CommonTools.CloseWaitDialog();
                    this.Invoke((MethodInvoker)delegate
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, MessageConstants.E0001);
                    });
                    break;
            }
        }

        private void LoadForm()
        {
            // Puts the reporting company into the title text, with this screen's name passed in.
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("就労報告書提出先登録", true);

            // Order matters: the fields must be loaded before UpdateForm shows them, and
            // ChangeGridPattern runs last because it may empty or cover the grids filled by the
            // searches.
            InitializeFormControls();
            UpdateForm();
            ChangeGridPattern();
        }

        /// <summary>
        ///     会社を選択するデータグリッドビューを表示する
        /// </summary>
        private void ShowCompanySelectGrid()
        {
            // Columns.Clear drops the line-number column that an earlier SetGridDataFormat
            // appended, so rebinding doesn't pile up extra columns.
            var memberList = _viewModel.Map.GetObject("DataTableObject1");

            uiGridCompanySelect.Columns.Clear();
            uiGridCompanySelect.DataSource = memberList;
            // Kept so the codes shown in the company select grid are known in sorted form.
            _companyCodeList = StoreCompanyList(memberList);

            SetGridDataFormat(uiGridCompanySelect);
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridCompanySelect);
        }

        private void FilterRecordsForCompanySelect()
        {
            // ViewToViewModel runs first so the search word and keys in the view model map are
            // current.
            ViewToViewModel();
            _viewModel.SearchConstructionAndCompany();
        }

        /// <summary>
        ///     会社リストを保存する
        /// </summary>
        private List<string> StoreCompanyList(object dt)
        {
            // The argument must be a DataTable; any other object, or null, makes this line throw.
            var dr = ((DataTable)dt).Rows;
            var companyList = new List<string>();

            for (var i = 0; i < dr.Count; i++)
            {
                // Rows removed from a bound grid stay in the table as Deleted, and reading their
                // values would throw, so they are left out.
                if (dr[i].RowState != DataRowState.Deleted)
                {
                    // Takes the second column, which is kyosai_keiyaku_code in the tables this
                    // form builds.
                    var companyCode = dr[i][1].ToString();
                    companyList.Add(companyCode);
                }
            }

            // Sorting makes the list independent of row order. For example, rows "300", "100" and
            // a deleted "200" give ["100", "300"], so IsEqualList can compare two lists item by
            // item.
            companyList.Sort((a, b) => a.CompareTo(b));

            return companyList;
        }

        /// <summary>
        ///     第n次
        /// </summary>
        private void ShowFirstCompanyGrid()
        {
            // Binds the first-tier table and refreshes the first snapshot that IsDirty compares
            // against.
            var memberList = _viewModel.Map.GetObject("DataTableObject2");

            uiGridFirstCompany.Columns.Clear();
            uiGridFirstCompany.DataSource = memberList;
            _firstCompanyList = StoreCompanyList(memberList);

            SetGridDataFormat(uiGridFirstCompany);
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridFirstCompany);
        }

        private void FilterRecordsForFirstCompany()
        {
            // Same key transfer as the company search, followed by the first-tier search.
            ViewToViewModel();
            _viewModel.SearchFirstCompany();
        }

        /// <summary>
        ///     報告書提出先
        /// </summary>
        private void ShowUpperCompanyGrid()
        {
            // Binds the destination table and refreshes the upper snapshot that IsDirty compares
            // against.
            var memberList = _viewModel.Map.GetObject("DataTableObject3");

            uiGridUpperCompany.Columns.Clear();
            uiGridUpperCompany.DataSource = memberList;
            _upperCompanyList = StoreCompanyList(memberList);

            SetGridDataFormat(uiGridUpperCompany);
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridUpperCompany);
        }

        private void FilterRecordsForUpperCompany()
        {
            // Same key transfer, followed by the destination search.
            ViewToViewModel();
            _viewModel.SearchUpperCompany();
        }

        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The grid itself is left writable, while every visible column below is set
                // read-only one by one.
                gridView.ReadOnly = false;
                var columnCount = gridView.Columns.Count;
                for (var i = 0; i < columnCount; i++)
                {
                    // 表示カラムの指定
                    gridView.Columns[i].Visible = false;
                    // Only columns 2 to 4 stay visible; in the ten-column tables built here these
                    // are kyosai_keiyaku_code_disp, branch_code and kyosai_keiyaku_name.
                    switch (i)
                    {
                        case 2:
                        case 3:
                        case 4:
                            gridView.Columns[i].Visible = true;
                            break;
                    }
                }

                // フォント変更
                var sFontName = "MS UI Gothic";
                // The headers use the smaller size and the cells the larger one.
                float fSize = 12;
                float fSizeDetail = 15.75F;
                var oFont = new Font(sFontName, fSize);
                var oFontDetail = new Font(sFontName, fSizeDetail);
                gridView.Font = oFont;
                gridView.DefaultCellStyle.Font = oFontDetail;

                // 行番号を表示する列の作成
                var co = new DataGridViewTextBoxColumn();
                // A new unbound line-number column is appended on every call; it comes last by
                // index but is shown first through DisplayIndex 0.
                gridView.Columns.Add(co);
                var c = gridView.Columns.Count - 1;
                gridView.Columns[c].HeaderText = "行番号";
                gridView.Columns[c].MinimumWidth = 80;
                gridView.Columns[c].Width = 80;
                gridView.Columns[c].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[c].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[c].DisplayIndex = 0;
                gridView.Columns[c].ReadOnly = true;

                // Needs at least five columns before the line-number column was added, otherwise
                // indexes 2 to 4 do not all refer to data columns or throw.
                gridView.Columns[2].MinimumWidth = 100;
                gridView.Columns[2].Width = 150;
                gridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].ReadOnly = true;
                gridView.Columns[3].MinimumWidth = 10;
                gridView.Columns[3].Width = 100;
                gridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[3].ReadOnly = true;
                gridView.Columns[4].MinimumWidth = 250;
                gridView.Columns[4].Width = 250;
                gridView.Columns[4].ReadOnly = true;

                gridView.Columns[2].HeaderText = "共済契約者番号";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[3].HeaderText = "支店コード";
                gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[4].HeaderText = "共済契約者名";
                gridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // Only tables that carry registered_at get the registration time shown; the tables
                // built in this form do not have it.
                if (gridView.Columns.Contains("registered_at"))
                {
                    //registered_at
                    gridView.Columns["registered_at"].MinimumWidth = 220;
                    gridView.Columns["registered_at"].Width = 220;
                    gridView.Columns["registered_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    gridView.Columns["registered_at"].ReadOnly = true;
                    gridView.Columns["registered_at"].Visible = true;
                    gridView.Columns["registered_at"].HeaderText = "登録日時";
                    gridView.Columns["registered_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Full-row selection is what makes SelectedRows usable by the add and delete
                // methods.
                CompanyGridViewSetting(gridView);

                // 加入済未加入
                SetKyosaiKeiyakuCode(gridView);
            }
            catch (Exception ex)
            {
                // Logs and rethrows, so a formatting failure still reaches the caller.
                _nLogger.Error(ex.Message);
                _nLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Static and stateless apart from the logger, so it can format any grid.
        /// </summary>
        public static void CompanyGridViewSetting(DataGridView gridView)
        {
            try
            {
                // グリッドの設定
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
            }
            catch (Exception ex)
            {
                _nLogger.Error(ex.Message);
                _nLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        ///     簡易説明欄の表示/非表示切り替え
        /// </summary>
        private void ToggleGuideLabel()
        {
            // Each call flips the state; the button text tells the user what the next click will
            // do.
            _guideFlag = !_guideFlag;
            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }

            // The ten labels from 02 to 11 are shown or hidden together.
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
        ///     フォームの初期化
        /// </summary>
        private void InitializeFormControls()
        {
            // The reporting company and the chosen construction and contractor come from the
            // shared CurrentCondition instance; _cutoffDate is not set here.
            var condition = CurrentCondition.GetInstance();
            _ownKyosaiKeiyakuCode = condition.ReportingCompanyKyosaiKeiyakuCode;
            _ownBranchCode = condition.ReportingCompanyBranchCode;
            _ownKyosaiKeiyakuName = condition.ReportingCompanyKyosaiKeiyakuName;
            _ownCompanyNameAlias = condition.ReportingCompanyCompanyNameAlias;
            _ownCorporateNumber = condition.ReportingCompanyCorporateNumber;
            _constructionCode = condition.SelectedConstructionCode;
            _constructionName = condition.SelectedConstructionName;
            _constructionNameAlias = condition.SelectedConstructionNameAlias;
            _constructionStart = condition.SelectedConstructionStartingDate;
            _constructionEnd = condition.SelectedConstructionCompletionDate;
            _selectedKyosaiKeiyakuCode = condition.SelectedContractorKyosaiKeiyakuCode;
            _selectedBranchCode = condition.SelectedContractorBranchCode;
            _selectedKyosaiKeiyakuName = condition.SelectedContractorKyosaiKeiyakuName;
            _selectedCompanyNameAlias = condition.SelectedContractorCompanyNameAlias;
            // The contractor's corporate number is fetched through the view model rather than
            // taken from the condition.
            _selectedCorporateNumber = _viewModel.GetCorporateNumber(_selectedKyosaiKeiyakuCode, _selectedBranchCode);

            // Starts in the separate-lists mode before the grids are filled.
            uiCheckUseSame.Checked = false;

            // Each of the three searches reaches its grid only through the matching DelegatedEvent
            // number.
            FilterRecordsForCompanySelect();
            FilterRecordsForFirstCompany();
            FilterRecordsForUpperCompany();

            // Clears the selection so that a stray selection can't make an add or delete act on a
            // row the user did not pick.
            UnselectAllGrid();
        }

        /// <summary>
        ///     工事選択フォームを表示して、工事を選択する
        /// </summary>
        private void SelectConstruction()
        {
            // The dialog writes its choice into the map placed under "HashMapForCondition", and
            // the values are read back after ShowDialog returns.
            var constructionSelectForm = new ConstructionSelectForm();
            var map = new HashMap();
            constructionSelectForm.Map.Put("HashMapForCondition", map);
            constructionSelectForm.Location = Location;
            constructionSelectForm.ShowDialog();

            {
                var constructioncode = map.Get("construction_code");
                // An empty construction code leaves every field and grid as it was.
                if (constructioncode == "")
                {
                    return;
                }

                _constructionCode = constructioncode;
                _constructionName = map.Get("construction_name");
                _constructionNameAlias = map.Get("construction_name_alias");
                _constructionStart = map.Get("construction_starting_date");
                _constructionEnd = map.Get("construction_completion_date");
                _cutoffDate = map.Get("cutoff_date");

                _selectedKyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
                _selectedBranchCode = map.Get("branch_code");
                _selectedKyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
                _selectedCompanyNameAlias = map.Get("company_name_alias");

                // After the fields are updated, the display is refreshed and the view model is
                // told about the change before the first and upper lists are searched again for
                // the new construction.
                ShowConstructionInfo();
                ShowConstructionPeriod();
                _viewModel.ChangeAttachFileAndSaveToXml();

                FilterRecordsForFirstCompany();
                FilterRecordsForUpperCompany();
                UnselectAllGrid();
                // ChangeGridPattern decides from _viewModel.CurrentCondition, not from the fields
                // just read from the map.
                ChangeGridPattern();
            }
        }

        /// <summary>
        ///     工事の情報を表示する
        /// </summary>
        private void ShowConstructionInfo()
        {
            string constructionName;
            // The alias wins when it is not empty. For example, code "C1" with name "Bridge" and
            // an empty alias shows "C1 Bridge"; with alias "B" it shows "C1 B".
            if (!(_constructionNameAlias != ""))
            {
                constructionName = _constructionName;
            }
            else
            {
                constructionName = _constructionNameAlias;
            }

            var text = string.Format("{0} {1}", _constructionCode, constructionName);
            uiTextConstructionInfo.Text = text;
            // The text has just changed, so the move buttons are enabled or disabled again to
            // match.
            ShowMoveButtons();
        }

        private void ShowMoveButtons()
        {
            // With no construction nothing may move; with the shared list (checkbox checked) only
            // the first-tier buttons are disabled and the checkbox stays usable.
            var moveVisible = true;
            var sameVisible = true;
            if (_constructionCode == "")
            {
                moveVisible = false;
                sameVisible = false;
            }

            if (!UseIndependentList())
            {
                moveVisible = false;
            }

            uiButtonAddFirst.Enabled = moveVisible;
            uiButtonDeleteFirst.Enabled = moveVisible;
            uiCheckUseSame.Enabled = sameVisible;
        }

        /// <summary>
        ///     工事期間を表示する
        /// </summary>
        private void ShowConstructionPeriod()
        {
            // The stored date strings are converted by DataExportFormModel.YmdStr2DateStr before
            // they are shown.
            uiTextConstructionStart.Text = DataExportFormModel.YmdStr2DateStr(_constructionStart);
            uiTextConstructionEnd.Text = DataExportFormModel.YmdStr2DateStr(_constructionEnd);
        }

        /// <summary>
        ///     報告元会社を表示する
        /// </summary>
        private void ShowCompanyInfo()
        {
            // Shows the reporting company (the own values), not the contractor chosen for the
            // construction.
            uiTextSelectedCompany.Text = ApplicationCommon
                .GetCompanyCodeAndName(_ownKyosaiKeiyakuCode, _ownBranchCode, _ownKyosaiKeiyakuName, _ownCompanyNameAlias, _ownCorporateNumber, "", true, false);
        }

        /// <summary>
        ///     画面全体を更新する
        /// </summary>
        private void UpdateForm()
        {
            // Text first, then UnselectAllGrid; LoadForm calls ChangeGridPattern after this, which
            // may override the button states set here.
            ShowConstructionInfo();
            ShowConstructionPeriod();
            ShowCompanyInfo();
            UnselectAllGrid();
        }

        private void SelectCompany()
        {
        }

        /// <summary>
        ///     フォームが保持する情報をビューモデルに格納する
        /// </summary>
        private void ViewToViewModel()
        {
            // The unprefixed keys carry the chosen contractor, the own_* keys the reporting
            // company.
            _viewModel.Map.Put("kyosai_keiyaku_code", _selectedKyosaiKeiyakuCode);
            _viewModel.Map.Put("branch_code", _selectedBranchCode);
            _viewModel.Map.Put("kyosai_keiyaku_name", _selectedKyosaiKeiyakuName);
            _viewModel.Map.Put("own_kyosai_keiyaku_code", _ownKyosaiKeiyakuCode);
            _viewModel.Map.Put("own_branch_code", _ownBranchCode);
            _viewModel.Map.Put("own_kyosai_keiyaku_name", _ownKyosaiKeiyakuName);
            _viewModel.Map.Put("construction_code", _constructionCode);
            _viewModel.Map.Put("construction_name", _constructionName);
            _viewModel.Map.Put("construction_starting_date", _constructionStart);
            _viewModel.Map.Put("construction_completion_date", _constructionEnd);
            _viewModel.Map.Put("cutoff_date", _cutoffDate);
            // The search word is trimmed, so a word of spaces only searches with an empty string.
            _viewModel.Map.Put("SEARCH_WORD", uiTextSearchWord.Text.Trim());

            // When a fourth table is present, its first row supplies the additional texts and
            // timestamps; the code assumes that table has at least one row.
            var targetData = (DataTable)_viewModel.Map.GetObject("DataTableObject4");
            if (targetData != null)
            {
                var row = targetData.Rows[0];

                var addtionalText01 = row["additional_text_01"].ToString();
                var addtionalText02 = row["additional_text_02"].ToString();
                var addtionalText03 = row["additional_text_03"].ToString();
                var imported_at = row["imported_at"].ToString();
                var registered_at = row["registered_at"].ToString();
                _viewModel.Map.Put("additional_text_01", addtionalText01);
                _viewModel.Map.Put("additional_text_02", addtionalText02);
                _viewModel.Map.Put("additional_text_03", addtionalText03);
                _viewModel.Map.Put("imported_at", imported_at);
                _viewModel.Map.Put("registered_at", registered_at);
            }
        }

        private void SaveCompanies(bool bFromCloseButton)
        {
            // A save needs a construction; without one the user is warned and nothing is checked.
            if (_constructionCode == "")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(MessageConstants.W0030);
                return;
            }

            // 0 stands for both edit-mode buttons, 1 for the primary contractor and 2 for the
            // first-tier mode. For example, with "提出先と一次会社を編集する" checked neither test matches and
            // 0 is passed.
            var companyRelationType = 0;
            if (uiRadioCircleForPrimary.Checked)
            {
                companyRelationType = 1;
            }

            if (uiRadioCircleForFirst.Checked)
            {
                companyRelationType = 2;
            }

            var errorMessage = "";
            var useSame = uiCheckUseSame.Checked;
            // Returns an error code for the current grid combination and also sets
            // _countOfCompanies.
            var errorCode = _viewModel.CompaniesCombinationCheck(companyRelationType, uiGridFirstCompany, uiGridUpperCompany, useSame, out _countOfCompanies);
            // Each known code maps to a warning, with 942 and 943 sharing W0124; any code not
            // listed leaves errorMessage empty and the save continues.
            switch (errorCode)
            {
                case 901:
                    errorMessage = MessageConstants.W0115;
                    break;
                case 902:
                    errorMessage = MessageConstants.W0116;
                    break;
                case 911:
                    errorMessage = MessageConstants.W0117;
                    break;
                case 921:
                    errorMessage = MessageConstants.W0118;
                    break;
                case 931:
                    errorMessage = MessageConstants.W0119;
                    break;
                case 932:
                    errorMessage = MessageConstants.W0120;
                    break;
                case 933:
                    errorMessage = MessageConstants.W0121;
                    break;
                case 934:
                    errorMessage = MessageConstants.W0122;
                    break;
                case 941:
                    errorMessage = MessageConstants.W0123;
                    break;
                case 942:
                case 943:
                    errorMessage = MessageConstants.W0124;
                    break;
                case 951:
                    errorMessage = MessageConstants.W0125;
                    break;
            }

            if (errorMessage != "")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, errorMessage);
                return;
            }

            // Refreshes the view model map from the current fields before the save.
            ViewToViewModel();

            var kyosaiKeiyakuCode = _selectedKyosaiKeiyakuCode;
            var branchCode = _selectedBranchCode;
            var constructionCode = _constructionCode;

            var ownKyosaiKeiyakuCode = _ownKyosaiKeiyakuCode;
            var ownBranchCode = _ownBranchCode;

            // The current codes are read from the grids' own tables, which leave out rows deleted
            // in the grid.
            var firstCompanyCodeList = StoreCompanyList((DataTable)uiGridFirstCompany.DataSource);
            var upperCompanyCodeList = StoreCompanyList((DataTable)uiGridUpperCompany.DataSource);

            bool hasUpperDelete;
            // A false result aborts with E0004; otherwise hasUpperDelete says whether removing a
            // destination affects stored work history.
            if (!_viewModel.HasDeleteWorkingHistory(uiGridUpperCompany, uiGridFirstCompany, out hasUpperDelete))
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(this, MessageConstants.E0004);
                return;
            }

            var useInputMethodChangeConfirm = false;
            if (hasUpperDelete)
            {
                // Answering No here cancels the save; Yes counts as confirmation and skips the
                // general question below.
                if (DialogResult.No == ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, MessageConstants.C0016))
                {
                    return;
                }

                useInputMethodChangeConfirm = true;
            }

            // The general confirmation is asked only when neither the close dialog nor the
            // work-history question has already confirmed the save.
            if (!bFromCloseButton && !useInputMethodChangeConfirm)
            {
                if (DialogResult.Yes != ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, MessageConstants.C0009))
                {
                    return;
                }
            }

            // Passes the previous first-tier snapshot together with the current lists and tables;
            // completion or failure is reported later through DelegatedEvent numbers 102 and 103.
            _viewModel.EventSaveAndDelete(_firstCompanyList, firstCompanyCodeList, (DataTable)uiGridFirstCompany.DataSource, UseIndependentList(),
                upperCompanyCodeList, (DataTable)uiGridUpperCompany.DataSource, kyosaiKeiyakuCode, branchCode, constructionCode, ownKyosaiKeiyakuCode,
                ownBranchCode, false);

            // The flag is written as soon as EventSaveAndDelete returns and only when the caller
            // supplied this map.
            var ConstructionAndCompanyMap = Map.GetHashMap("HashMapForCondition");
            if (ConstructionAndCompanyMap == null)
            {
                return;
            }
            ConstructionAndCompanyMap.Put("IsUpdateRecord", "saved");
        }

        private void UnselectAllGrid()
        {
            // Both the selection and the current cell are cleared, so SelectedRows and CurrentRow
            // are empty in all three grids.
            uiGridCompanySelect.ClearSelection();
            uiGridFirstCompany.ClearSelection();
            uiGridUpperCompany.ClearSelection();

            uiGridCompanySelect.CurrentCell = null;
            uiGridFirstCompany.CurrentCell = null;
            uiGridUpperCompany.CurrentCell = null;
        }

        private void AddSelectCompanyFirst(object sender, int rowIndex = 0)
        {
            // -1, which comes from a header double click, is ignored; 0, the default, means take
            // the selected rows.
            if (rowIndex < 0)
            {
                return;
            }

            // A nonzero index adds just that row; otherwise the selected rows are collected, and
            // none selected gives W0024.
            var selectList = new List<int>();

            if (rowIndex != 0)
            {
                selectList.Add(rowIndex);
            }
            else
            {
                var rowsCollection = uiGridCompanySelect.SelectedRows;
                if (rowsCollection.Count == 0)
                {
                    rowIndex = -1;
                }
                else
                {
                    foreach (DataGridViewRow row in rowsCollection)
                    {
                        selectList.Add(row.Index);
                    }

                    // Ascending order keeps the added rows in the select grid's order. For
                    // example, selected rows 5 and 2 become [2, 5], so row 2 is added first.
                    selectList.Sort();
                }
            }

            if (rowIndex == -1)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(MessageConstants.W0024);
            }
            else
            {
                for (var i = 0; i < selectList.Count; i++)
                {
                    rowIndex = selectList[i];
                    MoveSelectToFirst(rowIndex);
                }

                UnselectAllGrid();
                ApplicationCommon.SetGridViewLineNumberColumns(uiGridFirstCompany);
            }
        }

        /// <summary>
        /// Same index rules as AddSelectCompanyFirst, but it removes rows from the first grid.
        /// </summary>
        private void DeleteSelectCompanyFirst(object sender, int rowIndex = 0)
        {
            if (rowIndex < 0)
            {
                return;
            }

            var selectList = new List<int>();

            if (rowIndex != 0)
            {
                selectList.Add(rowIndex);
            }
            else
            {
                var rowsCollection = uiGridFirstCompany.SelectedRows;
                if (rowsCollection.Count == 0)
                {
                    rowIndex = -1;
                }
                else
                {
                    foreach (DataGridViewRow row in rowsCollection)
                    {
                        selectList.Add(row.Index);
                    }

                    selectList.Sort();
                }
            }

            if (rowIndex == -1)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(MessageConstants.W0024);
            }
            else
            {
                // Removing from the highest index down keeps the lower indexes valid. For example,
                // with [1, 3], row 3 goes first; removing row 1 first would shift the old row 3 to
                // index 2.
                for (var i = selectList.Count - 1; i >= 0; i--)
                {
                    rowIndex = selectList[i];
                    MoveFirstToSelect(rowIndex);
                }

                UnselectAllGrid();
                ApplicationCommon.SetGridViewLineNumberColumns(uiGridFirstCompany);
            }
        }

        /// <summary>
        /// Same rules as AddSelectCompanyFirst, adding to the upper grid.
        /// </summary>
        private void AddSelectCompanyUpper(object sender, int rowIndex = 0)
        {
            if (rowIndex < 0)
            {
                return;
            }

            var selectList = new List<int>();

            if (rowIndex != 0)
            {
                selectList.Add(rowIndex);
            }
            else
            {
                var rowsCollection = uiGridCompanySelect.SelectedRows;
                if (rowsCollection.Count == 0)
                {
                    rowIndex = -1;
                }
                else
                {
                    foreach (DataGridViewRow row in rowsCollection)
                    {
                        selectList.Add(row.Index);
                    }

                    selectList.Sort();
                }
            }

            if (rowIndex == -1)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(MessageConstants.W0024);
            }
            else
            {
                // Adds in ascending order; MoveGridData skips codes already in the upper list.
                for (var i = 0; i < selectList.Count; i++)
                {
                    rowIndex = selectList[i];
                    MoveSelectToUpper(rowIndex);
                }

                UnselectAllGrid();
                ApplicationCommon.SetGridViewLineNumberColumns(uiGridUpperCompany);
            }
        }

        /// <summary>
        /// Same rules as DeleteSelectCompanyFirst, removing from the upper grid.
        /// </summary>
        private void DeleteSelectCompanyUpper(object sender, int rowIndex = 0)
        {
            if (rowIndex < 0)
            {
                return;
            }

            var selectList = new List<int>();

            if (rowIndex != 0)
            {
                selectList.Add(rowIndex);
            }
            else
            {
                var rowsCollection = uiGridUpperCompany.SelectedRows;
                if (rowsCollection.Count == 0)
                {
                    rowIndex = -1;
                }
                else
                {
                    foreach (DataGridViewRow row in rowsCollection)
                    {
                        selectList.Add(row.Index);
                    }

                    selectList.Sort();
                }
            }

            if (rowIndex == -1)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(MessageConstants.W0024);
            }
            else
            {
                // Descending order for the same reason as in DeleteSelectCompanyFirst.
                for (var i = selectList.Count - 1; i >= 0; i--)
                {
                    rowIndex = selectList[i];
                    MoveUpperToSelect(rowIndex);
                }

                UnselectAllGrid();
                ApplicationCommon.SetGridViewLineNumberColumns(uiGridUpperCompany);
            }
        }

        private void MoveGridData(DataGridView source, int rowIndex, DataGridView destination)
        {
            var row = source.Rows[rowIndex];
            // The source row must have these six named columns; other columns, such as the
            // additional texts, are not copied and stay empty in the new row.
            var corporateNumber = row.Cells["corporate_number"].Value.ToString();
            var kyosaiKeiyakuCode = row.Cells["kyosai_keiyaku_code"].Value.ToString();
            var kyosaiKeiyakuCodeDis = row.Cells["kyosai_keiyaku_code_disp"].Value.ToString();
            var branchCode = row.Cells["branch_code"].Value.ToString();
            var kyosaiKeiyakuName = row.Cells["kyosai_keiyaku_name"].Value.ToString();
            var companyNameAlias = row.Cells["company_name_alias"].Value.ToString();
            var dataTable = (DataTable)destination.DataSource;
            // Single quotes are doubled for the filter syntax, so a code like O'K becomes 'O''K'.
            // Only kyosai_keiyaku_code is matched, so a second row with the same code but another
            // branch is also skipped.
            var results = dataTable.Select($"kyosai_keiyaku_code = '{kyosaiKeiyakuCode.Replace("'", "''")}'");
            if (results.Length != 0)
            {
                // 存在しその内容が削除されていなければスキップ
                return;
            }

            // The row is added to the destination DataTable, and the bound grid shows it without a
            // rebind.
            var newRow = dataTable.NewRow();
            newRow["corporate_number"] = corporateNumber;
            newRow["kyosai_keiyaku_code"] = kyosaiKeiyakuCode;
            newRow["kyosai_keiyaku_code_disp"] = kyosaiKeiyakuCodeDis;
            newRow["branch_code"] = branchCode;
            newRow["kyosai_keiyaku_name"] = kyosaiKeiyakuName;
            newRow["company_name_alias"] = companyNameAlias;

            dataTable.Rows.Add(newRow);
        }

        private void MoveSelectToFirst(int rowIndex)
        {
            // Copies one company from the select grid into the first list, skipping duplicates.
            MoveGridData(uiGridCompanySelect, rowIndex, uiGridFirstCompany);
        }

        private void MoveFirstToSelect(int rowIndex)
        {
            // Removes the row from the first grid, which leaves it marked Deleted in its table;
            // the select grid is not changed.
            uiGridFirstCompany.Rows.RemoveAt(rowIndex);
        }

        private void MoveSelectToUpper(int rowIndex)
        {
            // Copies one company from the select grid into the upper list, skipping duplicates.
            MoveGridData(uiGridCompanySelect, rowIndex, uiGridUpperCompany);
        }

        private void MoveUpperToSelect(int rowIndex)
        {
            // Removes the row from the upper grid only.
            uiGridUpperCompany.Rows.RemoveAt(rowIndex);
        }

        private int SelectRow(object sender, int rowIndex)
        {
            // Maps the clicked button to the current row of its grid, giving -1 when that grid has
            // no current row; any other sender returns rowIndex unchanged.
            if (sender == uiButtonAddFirst || sender == uiButtonAddUpper)
            {
                if (uiGridCompanySelect.CurrentRow == null)
                {
                    return -1;
                }
                return uiGridCompanySelect.CurrentRow.Index;
            }
            if (sender == uiButtonDeleteFirst)
            {
                if (uiGridFirstCompany.CurrentRow == null)
                {
                    return -1;
                }
                return uiGridFirstCompany.CurrentRow.Index;
            }
            if (sender == uiButtonDeleteUpper)
            {
                if (uiGridUpperCompany.CurrentRow == null)
                {
                    return -1;
                }
                return uiGridUpperCompany.CurrentRow.Index;
            }

            return rowIndex;
        }

        //----------

        private bool UseIndependentList()
        {
            // Unchecked means the first list is kept separately; checked means it is the same
            // table as the destination list.
            return !uiCheckUseSame.Checked;
        }

        private void UseSameCheckboxChanged()
        {
            // Switching to separate lists starts the first grid from a copy of every destination
            // row, so the user edits from what was shared.
            if (UseIndependentList())
            {
                var source = new DataTable();
                source.Columns.Add("corporate_number");
                source.Columns.Add("kyosai_keiyaku_code");
                source.Columns.Add("kyosai_keiyaku_code_disp");
                source.Columns.Add("branch_code");
                source.Columns.Add("kyosai_keiyaku_name");
                source.Columns.Add("company_name_alias");
                source.Columns.Add("additional_text_01");
                source.Columns.Add("additional_text_02");
                source.Columns.Add("additional_text_03");
                source.Columns.Add("construction_code");
                uiGridFirstCompany.DataSource = source;

                // Row count is taken once; MoveGridData adds only to the first table, so the upper
                // grid's count does not change during the loop.
                var stock = uiGridUpperCompany.Rows.Count;
                for (var i = 0; i < stock; i++)
                {
                    MoveGridData(uiGridUpperCompany, i, uiGridFirstCompany);
                }
                // HideFirst(false) sets the checkbox to false, which it already is, so the handler
                // is not raised again.
                HideFirst(false);
            }
            else
            {
                // Both grids now share one DataTable, so every add or delete in the destination
                // list also shows in the first list.
                uiGridFirstCompany.DataSource = uiGridUpperCompany.DataSource;
                // Covers the first area and keeps the checkbox checked, so this call does not
                // raise the handler again.
                HideFirst(true, true);
            }

            // Unlike the Show*Grid methods, which clear all columns, only the first column is
            // dropped here before SetGridDataFormat appends another line-number column.
            uiGridFirstCompany.Columns.RemoveAt(0);
            SetGridDataFormat(uiGridFirstCompany);
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridFirstCompany);
            UpdateForm();
        }

        private bool IsDirty()
        {
            // In the primary-contractor mode nothing can be edited or saved, so there is never
            // anything to keep.
            if (uiRadioCircleForPrimary.Checked)
            {
                return false;
            }

            var d = true;

            // Only the sorted company codes are compared: reordering rows is not a change, but
            // replacing a grid's contents through a radio button is, because the snapshots are not
            // updated then.
            var dt = (DataTable)uiGridFirstCompany.DataSource;
            var list = StoreCompanyList(dt);
            if (IsEqualList(list, _firstCompanyList))
            {
                var dt2 = (DataTable)uiGridUpperCompany.DataSource;
                var list2 = StoreCompanyList(dt2);
                if (IsEqualList(list2, _upperCompanyList))
                {
                    d = false;
                }
            }

            return d;
        }

        private void CheckDirtyAndClose()
        {
            var dirty = IsDirty();
            if (dirty)
            {
                // Yes saves without asking again, and the form closes only after the view model
                // reports success; Cancel keeps the form; No falls through and closes without
                // saving.
                var ret = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, MessageConstants.C0001);
                switch (ret)
                {
                    case DialogResult.Yes:
                        SaveCompanies(true);
                        return;
                    case DialogResult.Cancel:
                        return;
                }
            }

            // Set before CloseStackedTopForm so that the FormClosing it raises passes.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        private bool IsEqualList(List<string> src, List<string> dst)
        {
            // The same reference, including both null, counts as equal; one null or different
            // counts are unequal.
            if (src == dst)
            {
                return true;
            }

            if (src == null || dst == null || src.Count != dst.Count)
            {
                return false;
            }

            // Item-by-item ordinal comparison; since both lists come sorted from StoreCompanyList,
            // ["A","B"] equals ["A","B"] and differs from ["A","C"].
            for (var i = 0; i < src.Count; i++)
            {
                if (!src[i].Equals(dst[i]))
                {
                    return false;
                }
            }

            return true;
        }

        private void ChangeGridPattern()
        {
            var condition = _viewModel.CurrentCondition;
            // The contractor is the reporting company itself only when both code and branch match;
            // then only the primary radio button is usable, both lists are emptied and covered,
            // and saving is disabled.
            if (condition.SelectedContractorKyosaiKeiyakuCode == condition.ReportingCompanyKyosaiKeiyakuCode &&
                condition.SelectedContractorBranchCode == condition.ReportingCompanyBranchCode)
            {
                uiRadioCircleForPrimary.Checked = true;
                uiRadioCircleForPrimary.Enabled = true;
                uiRadioCircleForFirst.Enabled = false;
                uiRadioCircleForOthers.Enabled = false;
                uiRadioCircleForAllowNoInputFirst.Enabled = false;
                HideUpper();
                HideFirst();
                HideUpperCompanies();
                HideFirstCompanies();
                uiButtonSave.Enabled = false;
            }
            else
            {
                uiRadioCircleForPrimary.Enabled = false;
                uiRadioCircleForFirst.Enabled = true;
                uiRadioCircleForOthers.Enabled = true;
                uiRadioCircleForAllowNoInputFirst.Enabled = true;

                // Checking this button raises its handler when it wasn't checked already; the two
                // calls below repeat its work so the state is right either way.
                uiRadioCircleForAllowNoInputFirst.Checked = true;
                HideUpper(false);
                HideFirst();
                uiButtonSave.Enabled = true;
            }
        }

        /// <summary>
        ///     「報告書提出先」の非表示制御
        /// </summary>
        /// <param name="hide"></param>
        private void HideUpper(bool hide = true)
        {
            // Disables the destination controls; when hiding, the cover label is moved into the
            // grid and sized to it, and when showing it is only made invisible.
            var enable = !hide;
            uiButtonAddUpper.Enabled = enable;
            uiButtonDeleteUpper.Enabled = enable;
            uiGridUpperCompany.Enabled = enable;
            uiLabelUpperTitle.Enabled = enable;

            if (hide)
            {
                // Adding the label to the grid's Controls makes it a child of the grid, so Top and
                // Left of 0 place it at the grid's corner.
                uiGridUpperCompany.Controls.Add(uiLabelCoverForUpper);
                uiLabelCoverForUpper.Text = "";
                uiLabelCoverForUpper.Opacity = 0.5;
                uiLabelCoverForUpper.CoverBackColor = Color.White;
                uiLabelCoverForUpper.Top = 0;
                uiLabelCoverForUpper.Left = 0;
                uiLabelCoverForUpper.Width = uiGridUpperCompany.Width;
                uiLabelCoverForUpper.Height = uiGridUpperCompany.Height;
            }

            uiLabelCoverForUpper.Visible = hide;
            uiGridUpperCompany.ClearSelection();
        }

        /// <summary>
        ///     「第1次会社」の非表示制御
        /// </summary>
        /// <param name="hide"></param>
        private void HideFirst(bool hide = true, bool sameCheck = false)
        {
            var enable = !hide;
            // This assignment comes before the Enabled lines. If the checkbox was checked, it
            // raises UseSameCheckboxChanged, which calls HideFirst(false); the lines after it then
            // set the final state for this call.
            uiCheckUseSame.Checked = sameCheck;
            uiCheckUseSame.Enabled = enable;
            uiButtonAddFirst.Enabled = enable;
            uiButtonDeleteFirst.Enabled = enable;
            uiGridFirstCompany.Enabled = enable;
            uiLabelFirstTitle.Enabled = enable;

            if (hide)
            {
                // Same cover handling as HideUpper, applied to the first grid.
                uiGridFirstCompany.Controls.Add(uiLabelCoverForFirst);
                uiLabelCoverForFirst.Text = "";
                uiLabelCoverForFirst.Opacity = 0.5;
                uiLabelCoverForFirst.CoverBackColor = Color.White;
                uiLabelCoverForFirst.Top = 0;
                uiLabelCoverForFirst.Left = 0;
                uiLabelCoverForFirst.Width = uiGridFirstCompany.Width;
                uiLabelCoverForFirst.Height = uiGridFirstCompany.Height;
            }

            uiLabelCoverForFirst.Visible = hide;
            uiGridFirstCompany.ClearSelection();
        }

        /// <summary>
        ///     第1次会社一覧を一旦空にする
        /// </summary>
        private void HideFirstCompanies()
        {
            // An empty table with the ten columns the rest of the form expects, so later adds and
            // formatting still find their column names.
            var source = new DataTable();
            source.Columns.Add("corporate_number");
            source.Columns.Add("kyosai_keiyaku_code");
            source.Columns.Add("kyosai_keiyaku_code_disp");
            source.Columns.Add("branch_code");
            source.Columns.Add("kyosai_keiyaku_name");
            source.Columns.Add("company_name_alias");
            source.Columns.Add("additional_text_01");
            source.Columns.Add("additional_text_02");
            source.Columns.Add("additional_text_03");
            source.Columns.Add("construction_code");
            uiGridFirstCompany.DataSource = source;

            SetGridDataFormat(uiGridFirstCompany);
        }

        /// <summary>
        ///     報告書提出先一覧を一旦空にする
        /// </summary>
        private void HideUpperCompanies()
        {
            // Same empty ten-column table, bound to the destination grid.
            var source = new DataTable();
            source.Columns.Add("corporate_number");
            source.Columns.Add("kyosai_keiyaku_code");
            source.Columns.Add("kyosai_keiyaku_code_disp");
            source.Columns.Add("branch_code");
            source.Columns.Add("kyosai_keiyaku_name");
            source.Columns.Add("company_name_alias");
            source.Columns.Add("additional_text_01");
            source.Columns.Add("additional_text_02");
            source.Columns.Add("additional_text_03");
            source.Columns.Add("construction_code");
            uiGridUpperCompany.DataSource = source;

            SetGridDataFormat(uiGridUpperCompany);
        }

        // 元請会社を報告書提出先一覧に自動設定する
        private void InsertPrimaryCompanyToUpper()
        {
            // Replaces the destination list with one row for the contractor from CurrentCondition;
            // corporate_number is left empty, so SetKyosaiKeiyakuCode does not change the row's
            // code text.
            var source = new DataTable();
            source.Columns.Add("corporate_number");
            source.Columns.Add("kyosai_keiyaku_code");
            source.Columns.Add("kyosai_keiyaku_code_disp");
            source.Columns.Add("branch_code");
            source.Columns.Add("kyosai_keiyaku_name");
            source.Columns.Add("company_name_alias");
            source.Columns.Add("additional_text_01");
            source.Columns.Add("additional_text_02");
            source.Columns.Add("additional_text_03");
            source.Columns.Add("construction_code");
            // All columns are cleared first so the old line-number column goes away before
            // SetGridDataFormat adds a new one.
            uiGridUpperCompany.Columns.Clear();
            uiGridUpperCompany.DataSource = source;

            var newRow = source.NewRow();
            newRow["corporate_number"] = "";
            newRow["kyosai_keiyaku_code"] = _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
            newRow["kyosai_keiyaku_code_disp"] = _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
            newRow["branch_code"] = _viewModel.CurrentCondition.SelectedContractorBranchCode;
            newRow["kyosai_keiyaku_name"] = _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName;
            newRow["company_name_alias"] = _viewModel.CurrentCondition.SelectedContractorCompanyNameAlias;
            source.Rows.Add(newRow);

            SetGridDataFormat(uiGridUpperCompany);
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridUpperCompany);
        }

        // 報告元会社を一次会社一覧に自動設定する
        private void InsertReportingCompanyToFirst()
        {
            // Replaces the first list with one row for the reporting company; its corporate number
            // is copied, so when it is not empty column 2 shows the label from
            // SetKyosaiKeiyakuCode.
            var source = new DataTable();
            source.Columns.Add("corporate_number");
            source.Columns.Add("kyosai_keiyaku_code");
            source.Columns.Add("kyosai_keiyaku_code_disp");
            source.Columns.Add("branch_code");
            source.Columns.Add("kyosai_keiyaku_name");
            source.Columns.Add("company_name_alias");
            source.Columns.Add("additional_text_01");
            source.Columns.Add("additional_text_02");
            source.Columns.Add("additional_text_03");
            source.Columns.Add("construction_code");
            uiGridFirstCompany.Columns.Clear();
            uiGridFirstCompany.DataSource = source;

            var newRow = source.NewRow();
            newRow["corporate_number"] = _viewModel.CurrentCondition.ReportingCompanyCorporateNumber;
            newRow["kyosai_keiyaku_code"] = _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            newRow["kyosai_keiyaku_code_disp"] = _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            newRow["branch_code"] = _viewModel.CurrentCondition.ReportingCompanyBranchCode;
            newRow["kyosai_keiyaku_name"] = _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
            newRow["company_name_alias"] = _viewModel.CurrentCondition.ReportingCompanyCompanyNameAlias;            

            source.Rows.Add(newRow);

            SetGridDataFormat(uiGridFirstCompany);
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridFirstCompany);
        }

        private void SetKyosaiKeiyakuCode(DataGridView gridView)
        {
            // For every row whose first cell holds a value (corporate_number in this form's
            // tables), the visible column 2 is overwritten with this label.
            var strKeyosaiKeiyakuCode = "未加入";

            for (var iCnt = 0; iCnt < gridView.RowCount; iCnt++)
            {
                var row = gridView.Rows[iCnt].Cells[0].Value;
                string data;
                // A null cell is turned into null text, which Util.NullToStringEmpty handles
                // before the empty test.
                if (row == null)
                {
                    data = null;
                }
                else
                {
                    data = row.ToString();
                }
                if (!string.IsNullOrEmpty(Util.NullToStringEmpty(data)))
                {
                    gridView.Rows[iCnt].Cells[2].Value = strKeyosaiKeiyakuCode;
                }
            }
        }
    }
}
