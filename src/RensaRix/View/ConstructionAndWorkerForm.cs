/*
 * Lets the user choose which insured workers are attached to the current construction, using a
 * left grid of candidate workers and a right grid of workers already assigned. On load, the
 * selection made on earlier screens is copied from the CurrentCondition singleton into fields,
 * shown in the header, and pushed into the view model's Map before the view model is asked to
 * filter. The view model answers through DelegatedEvent with numeric codes that refresh either
 * grid or open and close wait dialogs. Add and remove run on background threads that do their grid
 * work through Invoke and keep the moving dialog up for about one second. Saving and closing
 * compare the code list captured when the right grid was last shown (_workerCodeList) with the
 * view model's current list; a close request is cancelled unless _canCloseForm is set, and
 * CheckDirtyAndClose decides what happens instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.View.Helper;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;

using NLog;
using BrisaTra;

namespace RensaRix.View
{
    /// <summary>
    ///  工事別被共済者選択画面
    /// </summary>
    public class ConstructionAndWorkerForm : SizableBaseForm
    {
        #region Fields

        /// <summary>
        /// Static, so the static WorkerGridViewSetting can log through it as well as the instance
        /// methods.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #region 自社共済契約
        //  自社登録工事画面で表示した共済契約コード
        private string _ownKyosaiKeiyakuCode = "";
        //  自社登録工事画面で表示した拠点コード
        private string _ownBranchCode = "";
        //  自社登録工事画面で表示した共済契約名
        private string _ownKyosaiKeiyakuName = "";

        //  自社登録工事画面で表示した会社名欄（別名）
        private string _ownCompanyNameAlias = "";
        #endregion

        #region 工事
        //  工事選択画面で表示した工事コード
        private string _constructionCode = "";
        //  工事選択画面で表示した工事名
        private string _constructionName = "";
        //  工事選択画面で表示した工事名欄（別名）
        private string _constructionNameAlias = "";
        //  工事選択画面で表示した工事開始年月日
        private string _constructionStartDate = "";
        //  工事選択画面で表示した工事完了年月日
        private string _constructionCompletionDate = "";
        //  工事選択画面で表示した締切日
        private string _cutoffDate = "";
        //  工事選択画面で表示した工事欄応用
        private string _applicationConstructionCode = "";
        #endregion

        #region 契約者
        //  工事選択画面で表示した共済契約コード
        private string _selectedKyosaiKeiyakuCode = "";
        //  工事選択画面で表示した拠点コード
        private string _selectedBranchCode = "";
        //  工事選択画面で表示した共済契約名
        private string _selectedKyosaiKeiyakuName = "";

        //  工事選択画面で表示した会社名欄（別名）
        private string _selectedCompanyNameAlias = "";
        #endregion

        /// <summary>
        /// Owns the Map that carries filter inputs in and the two grid DataTables
        /// ("DataTableObject1", "DataTableObject2") back out, and raises DelegatedEvent, which
        /// CallBackDelegatedEvent handles.
        /// </summary>
        private readonly ConstructionAndWorkerFormViewModel _viewModel;

        private bool _guideFlag;                    //  簡易マニュアルを表示中かどうかを保持するフラグ
        /// <summary>
        /// Holds only the most recently started add or remove thread; each move replaces it and
        /// nothing waits on earlier ones.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Baseline of assigned worker codes, taken from MapWorkerCode each time the right grid is
        /// rebound and replaced after a successful save; IsDirty and IsDirtyMinus compare against
        /// it.
        /// </summary>
        private List<string> _workerCodeList;
        //  画面を閉じてよいかどうか
        private bool _canCloseForm;
        #endregion

        /// <summary>
        /// Assigned by every constructor and read by the static WorkerGridViewSetting to pick row
        /// colours, so a form must have been constructed before that method runs.
        /// </summary>
        public static CurrentCondition currentCondition;

        public HashMap Map { get; }

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first, because the colour changes below touch controls that
        /// only exist after it. The delegate subscription comes last so callbacks find the controls
        /// ready.
        /// </summary>
        public ConstructionAndWorkerForm()
        {
            //  初期化
            InitializeComponent();
            Map = new HashMap();
            _viewModel = new ConstructionAndWorkerFormViewModel();
            currentCondition = CurrentCondition.GetInstance();
            
            // A status of "Y" switches the screen to the dark blue scheme; WorkerGridViewSetting
            // checks the same value to choose the alternating row colour.
            if (currentCondition.SelectedConstructionElectronicApplicationStatus.Equals("Y"))
            {
                uiLabelTitle.ForeColor = Color.FromArgb(0, 0, 153);
                label25.BackColor = Color.FromArgb(0, 0, 153);
                uiButtonManual.BackColor = Color.FromArgb(0, 0, 153);
                uiButtonClose.BackColor = Color.FromArgb(0, 0, 153);
                uiButtonSearch.BackColor = Color.FromArgb(0, 0, 153);
                uiButtonAdd.BackColor = Color.FromArgb(0, 0, 153);
                uiButtonManual.Font = new Font(uiButtonManual.Font.FontFamily, 12);
                // The remove button takes its font family from uiButtonManual, which was just set
                // to size 12 on the line above.
                uiButtonRemove.Font = new Font(uiButtonManual.Font.FontFamily,12);
            }

            // デリゲートアクション初期化
            InitializeDelegatedAction();
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// フォームロード
        /// </summary>
        private void ConstructionAndWorkerForm_Load(object sender, EventArgs e)
        {
            // All loading work is delegated to LoadForm, which reads the current conditions and
            // then starts the first filter.
            NLogger.Info("-> ConstructionAndWorkerForm.ConstructionAndWorkerForm_Load ");
            // フォーム読込
            LoadForm();
        }

        /// <summary>
        /// 「戻る」ボタン押下
        /// </summary>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionAndWorkerForm.UiButtonClose_Click ");
            // Close raises FormClosing, which cancels the request and routes it through
            // CheckDirtyAndClose unless _canCloseForm is already set.
            Close();
        }

        /// <summary>
        /// 「保存する」ボタン押下
        /// </summary>
        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            // Saves with bFromCloseButton false and needConfirm true, so the C0014 confirmation
            // can appear. nextScreen is false, so a successful save then asks the view model to
            // update and close.
            NLogger.Info("-> ConstructionAndWorkerForm.UiButtonSave_Click ");
            // 被共済者選択情報
            SaveData(false, true, false);
        }

        /// <summary>
        /// 「簡易マニュアル」ボタン押下
        /// </summary>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionAndWorkerForm.UiButtonManual_Click ");
            // Each click flips between showing and hiding the guide labels.
            ToggleGuideLabel();
        }

        /// <summary>
        /// 「検索」ボタン押下
        /// </summary>
        private void UiButtonSearch_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionAndWorkerForm.UiButtonSearch_Click ");
            // The search passes true, while LoadForm passes false; the flag goes to
            // EventFilteringData unchanged.
            FilterRecords(true);
        }
        /// <summary>
        /// 「追加」ボタン押下
        /// </summary>
        private void UiButtonAdd_Click(object sender, EventArgs e)
        {
            // Called without a row index, so the default 0 makes AddRecordsToRightFromLeft use the
            // grid's current selection.
            NLogger.Info("-> ConstructionAndWorkerForm.UiButtonAdd_Click ");
            // 選択した被共済者の情報を工事別被共済者一覧に登録する
            AddSelectedWorker(sender);
        }

        /// <summary>
        /// 被共済者一覧のダブルクリックイベント
        /// </summary>
        private void UiGridWorkersList_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 被共済者一覧のダブルクリックイベント
        /// </summary>
        private void UiGridWorkersList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks report RowIndex -1, which AddSelectedWorker rejects. Row 0
            // arrives as 0 and is therefore handled like the add button, using the selection.
            NLogger.Info("-> ConstructionAndWorkerForm.UiGridWorkersList_CellDoubleClick ");
            // 選択した被共済者の情報を工事別被共済者一覧に登録する
            AddSelectedWorker(sender, e.RowIndex);
        }

        /// <summary>
        /// 「削除」ボタン押下
        /// </summary>
        private void UiButtonRemove_Click(object sender, EventArgs e)
        {
            // 選択した被共済者の情報を工事別被共済者一覧から削除する
            NLogger.Info("-> ConstructionAndWorkerForm.UiButtonRemove_Click ");
            // Uses the default row index 0, so the rows selected in the right grid are removed.
            RemoveWorker(sender);
        }

        /// <summary>
        /// 工事別被共済者一覧のダブルクリックイベント
        /// </summary>
        private void UiGridSelectedWorkers_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 工事別被共済者一覧のダブルクリックイベント
        /// </summary>
        private void UiGridSelectedWorkers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // As with the left grid, -1 is ignored and row 0 falls back to the current selection.
            NLogger.Info("-> ConstructionAndWorkerForm.UiGridSelectedWorkers_CellDoubleClick ");
            // 選択した被共済者の情報を工事別被共済者一覧から削除する
            RemoveWorker(sender, e.RowIndex);
        }


        /// <summary>
        /// Each flag is flipped on every sort by the display-number column of its grid. It starts
        /// false, so the first click sorts ascending, the second descending, and so on.
        /// </summary>
        private bool _kyosaiWorkerCodeSortAscendingForWorkersList;
        private bool _kyosaiWorkerCodeSortAscendingForSelectedWorkers;

        /// <summary>
        /// Runs after the grid has already sorted by the visible KyosaiWorkerCodeDisplay text. It
        /// re-sorts the DataView by the hidden KyosaiWorkerCodeSort column and sets the header
        /// arrow to match.
        /// </summary>
        private void UiGridWorkersList_Sorted(object sender, EventArgs e)
        {
            // 被共済者番号ヘッダー列クリックで、表示用被共済者番号ではなくソート用被共済者番号でソートする
            NLogger.Info("-> ConstructionAndWorkerForm.UiGridWorkersList_Sorted ");
            if (uiGridWorkersList.SortedColumn.Index == uiGridWorkersList.Columns["KyosaiWorkerCodeDisplay"].Index)
            {
                _kyosaiWorkerCodeSortAscendingForWorkersList = !_kyosaiWorkerCodeSortAscendingForWorkersList;

                // The cast holds because ShowWorkersList always binds a DataTable.
                DataView dataView = ((DataTable)uiGridWorkersList.DataSource).DefaultView;

                if (_kyosaiWorkerCodeSortAscendingForWorkersList)
                {
                    dataView.Sort = "KyosaiWorkerCodeSort ASC";
                    uiGridWorkersList.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dataView.Sort = dataView.Sort = "KyosaiWorkerCodeSort DESC";
                    uiGridWorkersList.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
            }
            // Sorting by any column reorders rows, so the line numbers are recomputed every time,
            // not only for the worker-number column.
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridWorkersList);
        }
        /// <summary>
        /// Same re-sorting as UiGridWorkersList_Sorted, applied to the right grid with its own
        /// direction flag.
        /// </summary>
        private void UiGridSelectedWorkers_Sorted(object sender, EventArgs e)
        {
            // 被共済者番号ヘッダー列クリックで、表示用被共済者番号ではなくソート用被共済者番号でソートする
            NLogger.Info("-> ConstructionAndWorkerForm.UiGridSelectedWorkers_Sorted ");
            if (uiGridSelectedWorkers.SortedColumn.Index == uiGridSelectedWorkers.Columns["KyosaiWorkerCodeDisplay"].Index)
            {
                _kyosaiWorkerCodeSortAscendingForSelectedWorkers = !_kyosaiWorkerCodeSortAscendingForSelectedWorkers;

                DataView dataView = ((DataTable)uiGridSelectedWorkers.DataSource).DefaultView;

                if (_kyosaiWorkerCodeSortAscendingForSelectedWorkers)
                {
                    dataView.Sort = "KyosaiWorkerCodeSort ASC";
                    uiGridSelectedWorkers.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dataView.Sort = dataView.Sort = "KyosaiWorkerCodeSort DESC";
                    uiGridSelectedWorkers.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
            }
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridSelectedWorkers);
        }

        /// <summary>
        /// フォームを閉じる前の確認
        /// </summary>
        private void ConstructionAndWorkerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> ConstructionAndWorkerForm.ConstructionAndWorkerForm_FormClosing ");
            // Set only just before CloseStackedTopForm is called, so the second pass through this
            // handler lets the form close.
            if (_canCloseForm)
            {
                return;
            }

            // Every other close request is stopped here, and CheckDirtyAndClose decides whether to
            // prompt, save or close.
            e.Cancel = true;
            CheckDirtyAndClose();
        }
        #endregion

        #region Methods

        /// <summary>
        /// デリゲート
        /// </summary>
        private void InitializeDelegatedAction()
        {
            // Exceptions are written to the console and rethrown, so a failed subscription still
            // aborts construction.
            try
            {
                // データ更新
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }

        }

        /// <summary>
        /// デリゲートアクション
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // The view model may raise these events off the UI thread, so grid refreshes go
            // through Invoke. Codes other than 1, 2, 25, 101, 102, 104 and 201 are ignored.
            switch (e.DelegateNumber)
            {
                case 1:
                    //  (左側)被共済者一覧 情報更新
                    this.Invoke(new MethodInvoker(ShowWorkersList));
                    break;
                case 2:
                    //  (右側)工事別被共済者一覧 情報更新
                    this.Invoke(new MethodInvoker(ShowSelectedWorkers));
                    break;
                // Code 25 closes the wait dialog on the calling thread and then shows the W0025
                // warning on the UI thread.
                case 25:
                    //  待機ダイアログを閉じて警告を表示する
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(ShowWarningOnLoaded));
                    break;
                case 101:
                    // Code 101 opens the search wait dialog from a separate background thread, so
                    // the thread that raised the event does not wait for the UI thread.
                    var openWaitDialogForFilterRead = new Thread(OpenWaitDialogForFilterRead)
                    {
                        IsBackground = true
                    };
                    openWaitDialogForFilterRead.Start();
                    break;
                case 102:
                    //  待機ダイアログを閉じる
                    CommonTools.CloseWaitDialog();
                    break;
                case 104:
                    // 更新後に画面を閉じる
                    this.Invoke(new MethodInvoker(CloseFormOnUpdated));
                    break;
                case 201:
                    // Code 201 follows the same pattern as 101, for the dialog shown while rows
                    // are being moved.
                    var openWaitDialogOnMoving = new Thread(OpenWaitDialogOnMoving)
                    {
                        IsBackground = true
                    };
                    openWaitDialogOnMoving.Start();
                    break;
            }
        }

        /// <summary>
        /// 読込時の警告メッセージ表示
        /// </summary>
        private void ShowWarningOnLoaded()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0025");
        }

        /// <summary>
        /// 更新完了後に画面を閉じる
        /// </summary>
        private void CloseFormOnUpdated()
        {
            // The flag must be set before closing, or FormClosing would cancel the close and
            // prompt again.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        #region Load/Filter
        /// <summary>
        /// 被共済者情報検索中の待機ダイアログをUIスレッドで開く
        /// </summary>
        private void OpenWaitDialogForFilterRead()
        {
            // Runs on a background thread and marshals the dialog call onto the UI thread.
            this.Invoke(new MethodInvoker(OpenWaitDialogForFilterRead2));
        }

        /// <summary>
        /// 被共済者情報検索中の待機ダイアログを開く
        /// </summary>
        private void OpenWaitDialogForFilterRead2()
        {
            CommonTools.OpenWaitDialog(this, "被共済者情報を検索しています...");
        }

        /// <summary>
        /// 被共済者情報移動中の待機ダイアログをUIスレッドで開く
        /// </summary>
        private void OpenWaitDialogOnMoving()
        {
            // Same marshalling as OpenWaitDialogForFilterRead, for the moving dialog.
            this.Invoke(new MethodInvoker(OpenWaitDialogOnMoving2));
        }

        /// <summary>
        /// 被共済者情報移動中の待機ダイアログを開く
        /// </summary>
        private void OpenWaitDialogOnMoving2()
        {
            CommonTools.OpenWaitDialog(this, "被共済者情報を移動しています...");
        }

        /// <summary>
        /// 画面を読み込む
        /// </summary>
        private void LoadForm()
        {
            // フォームタイトル設定
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("工事別被共済者選択", true);
            // Must precede FilterRecords, because ViewToViewModel sends the fields this call
            // fills.
            InitializeFormControls();
            // false is sent as withoutSelectedWorkers on the first load; the search button sends
            // true.
            FilterRecords(false);
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        private void InitializeFormControls()
        {
            //  工事選択画面で表示した情報を取得する
            var currentConditionHere = CurrentCondition.GetInstance();
            
            //  報告元会社情報欄
            _ownKyosaiKeiyakuCode = currentConditionHere.ReportingCompanyKyosaiKeiyakuCode;
            // These are copied on every load, so the form always reflects whatever the earlier
            // screens left in CurrentCondition.
            _ownBranchCode = currentConditionHere.ReportingCompanyBranchCode;
            _ownKyosaiKeiyakuName = currentConditionHere.ReportingCompanyKyosaiKeiyakuName;
            
            _ownCompanyNameAlias = currentConditionHere.ReportingCompanyCompanyNameAlias;

            //  工事情報欄
            _constructionCode = currentConditionHere.SelectedConstructionCode;
            
            _constructionName = currentConditionHere.SelectedConstructionName;
            
            _constructionNameAlias = currentConditionHere.SelectedConstructionNameAlias;
            
            _constructionStartDate = currentConditionHere.SelectedConstructionStartingDate;
            
            _constructionCompletionDate = currentConditionHere.SelectedConstructionCompletionDate;

            // _cutoffDate is not set here and keeps its initial empty value when ViewToViewModel
            // sends it.
            _applicationConstructionCode = currentConditionHere.SelectedApplicationConstructionCode;

            //  契約者情報欄
            _selectedKyosaiKeiyakuCode = currentConditionHere.SelectedContractorKyosaiKeiyakuCode;
            
            _selectedBranchCode = currentConditionHere.SelectedContractorBranchCode;
            
            _selectedKyosaiKeiyakuName = currentConditionHere.SelectedContractorKyosaiKeiyakuName;

            _selectedCompanyNameAlias = currentConditionHere.SelectedContractorCompanyNameAlias;

            //  初期化
            ShowConstructionInfo();
            // Each Show method only formats and displays the fields just loaded; none of them
            // queries the view model.
            ShowConstructionPeriod();
            ShowCompanyInfo();
        }

        /// <summary>
        /// 工事情報
        /// </summary>
        private void ShowConstructionInfo()
        {
            // Builds one display line from code, name, alias and application construction code;
            // the true flag is passed through to ApplicationCommon.
            uiTextConstructionInfo.Text = ApplicationCommon.GetConstructionCodeAndName(_constructionCode, _constructionName,
                _constructionNameAlias, true, _applicationConstructionCode);

            // The add and remove buttons follow the construction code, so they are refreshed
            // whenever this header line is.
            ShowMoveButtons();
        }

        /// <summary>
        /// 移動ボタンの表示/非表示
        /// </summary>
        private bool ShowMoveButtons()
        {
            // 工事情報が表示されていれば、移動ボタンを有効にする
            bool enableConstructionMovkeyButtons = _constructionCode != "";

            // 右への移動ボタンの表示/非表示
            uiButtonAdd.Enabled = enableConstructionMovkeyButtons;

            // 左への移動ボタンの表示/非表示
            uiButtonRemove.Enabled = enableConstructionMovkeyButtons;
            // Returned so AddSelectedWorker and RemoveWorker can reuse this check: with an empty
            // construction code they do nothing.
            return enableConstructionMovkeyButtons;
        }

        /// <summary>
        /// 工事情報の工事期間
        /// </summary>
        private void ShowConstructionPeriod()
        {
            // The stored dates are converted by YmdStr2DateStr before display in the two read-only
            // boxes.
            uiTextConstructionStart.Text = DataExportFormModel.YmdStr2DateStr(_constructionStartDate);
            uiTextConstructionEnd.Text = DataExportFormModel.YmdStr2DateStr(_constructionCompletionDate);
        }

        /// <summary>
        /// 報告元会社欄
        /// </summary>
        private void ShowCompanyInfo()
        {
            // The contract code is hyphenated first, then combined with branch, name and alias
            // into a single line.
            uiTextReportTo.Text =
                ApplicationCommon.GetCompanyCodeAndName(
                    ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(_ownKyosaiKeiyakuCode),
                    _ownBranchCode, _ownKyosaiKeiyakuName,
                    _ownCompanyNameAlias, true);
        }

        /// <summary>
        /// 被共済者一覧取得
        /// </summary>
        private void ShowWorkersList()
        {
            // The view model stores this table; it must contain every column named in
            // SetGridDataFormat and AddRecordsToRightFromLeft.
            var dataTable = (DataTable)_viewModel.Map.GetObject("DataTableObject1");

            // 自動整形を止める
            ApplicationCommon.StopAutoSize(uiGridWorkersList);

            // グリッドのデータソースをセットする前に列をクリアしないと不正な列が残る
            uiGridWorkersList.Columns.Clear();
            // Rebinding regenerates the data columns; SetGridDataFormat then hides them and adds
            // the line-number column.
            uiGridWorkersList.DataSource = dataTable;

            // データグリッドの表示を整形する
            SetGridDataFormat(uiGridWorkersList);
            // Nothing starts out selected, so pressing add straight away shows the W0053 warning.
            uiGridWorkersList.ClearSelection();
            // Comes after SetGridDataFormat because that is where the line-number column is added.
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridWorkersList);
        }

        /// <summary>
        /// 被共済者一覧グリッド　データフォーマット処理 
        /// </summary>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The grid is made editable as a whole, but every column shown below is set
                // read-only individually, so no cell can be edited.
                gridView.ReadOnly = false;

                // 一旦全部非表示にしておいて、後で必要な列だけ表示する
                int maxColumns = gridView.Columns.Count;
                // Hides every bound column, including kyosai_keiyaku_code, kyosai_worker_code,
                // imported_at and KyosaiWorkerCodeSort. They stay readable by name, which the move
                // code relies on.
                for (int columsIndex = 0; columsIndex < maxColumns; columsIndex++)
                {
                    gridView.Columns[columsIndex].Visible = false;
                }

                // gridviewのフォント調整処理
                CommonViewHelper.FormatDataGridViewFont(gridView);

                // 行番号列を追加する
                DataGridViewTextBoxColumn lineColumn = new DataGridViewTextBoxColumn();
                // An unbound column appended after the data columns, so its index is Count - 1.
                // DisplayIndex 0 moves it to the far left.
                gridView.Columns.Add(lineColumn);
                var lineColumIndex = gridView.Columns.Count - 1;
                gridView.Columns[lineColumIndex].HeaderText = "行番号";
                gridView.Columns[lineColumIndex].MinimumWidth = 80;
                gridView.Columns[lineColumIndex].Width = 80;
                gridView.Columns[lineColumIndex].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[lineColumIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[lineColumIndex].DisplayIndex = 0;
                gridView.Columns[lineColumIndex].ReadOnly = true;

                // 1
                gridView.Columns["KyosaiWorkerCodeDisplay"].MinimumWidth = 130;
                // If a named column is absent from the bound table, the string indexer returns
                // null and this access throws. The catch below logs the error and rethrows it.
                gridView.Columns["KyosaiWorkerCodeDisplay"].Width = 150;
                gridView.Columns["KyosaiWorkerCodeDisplay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["KyosaiWorkerCodeDisplay"].ReadOnly = true;
                gridView.Columns["KyosaiWorkerCodeDisplay"].Visible = true;
                // Placed right after the line-number column; the other visible columns keep their
                // relative order.
                gridView.Columns["KyosaiWorkerCodeDisplay"].DisplayIndex = 1;

                // 2
                gridView.Columns["last_name"].MinimumWidth = 50;
                gridView.Columns["last_name"].Width = 150;
                gridView.Columns["last_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["last_name"].ReadOnly = true;
                gridView.Columns["last_name"].Visible = true;

                // 3
                gridView.Columns["first_name"].MinimumWidth = 50;
                gridView.Columns["first_name"].Width = 150;
                gridView.Columns["first_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["first_name"].ReadOnly = true;
                gridView.Columns["first_name"].Visible = true;

                // 4
                gridView.Columns["remarks"].MinimumWidth = 50;
                gridView.Columns["remarks"].Width = 150;
                gridView.Columns["remarks"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["remarks"].ReadOnly = true;
                gridView.Columns["remarks"].Visible = true;

                // 5
                gridView.Columns["additional_text_01"].MinimumWidth = 50;
                gridView.Columns["additional_text_01"].Width = 150;
                gridView.Columns["additional_text_01"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["additional_text_01"].ReadOnly = true;
                gridView.Columns["additional_text_01"].Visible = true;

                // 6
                gridView.Columns["registered_at"].MinimumWidth = 220;
                // The registration timestamp gets a fixed width of 220 so the full value fits.
                gridView.Columns["registered_at"].Width = 220;
                gridView.Columns["registered_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["registered_at"].ReadOnly = true;
                gridView.Columns["registered_at"].Visible = true;

                // 被共済者番号
                gridView.Columns["KyosaiWorkerCodeDisplay"].HeaderText = "被共済者番号";
                // Header captions are set separately from widths; only the six visible columns get
                // them.
                gridView.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // セイ
                gridView.Columns["last_name"].HeaderText = "セイ";
                gridView.Columns["last_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // メイ
                gridView.Columns["first_name"].HeaderText = "メイ";
                gridView.Columns["first_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 備考
                gridView.Columns["remarks"].HeaderText = "備考";
                gridView.Columns["remarks"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 自由欄１
                gridView.Columns["additional_text_01"].HeaderText = "自由欄１";
                gridView.Columns["additional_text_01"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 登録日時
                gridView.Columns["registered_at"].HeaderText = "登録日時";
                gridView.Columns["registered_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // Shared settings that ShowWorkersList and ShowSelectedWorkers both need: full-row
                // selection, no row headers, no new-row line, and the alternating colour.
                WorkerGridViewSetting(gridView);
            }
            catch (Exception e)
            {
                // Message and stack trace are logged, then the exception is rethrown to the
                // caller.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// 工事別被共済者一覧取得
        /// </summary>
        private void ShowSelectedWorkers()
        {
            // The baseline is taken whenever the view model refreshes the right grid (delegate
            // code 2). Add and remove edit the bound table directly and do not change it.
            _workerCodeList = _viewModel.MapWorkerCode();
            
            var dataTable = (DataTable)_viewModel.Map.GetObject("DataTableObject2");

            // 自動整形を止める
            ApplicationCommon.StopAutoSize(uiGridSelectedWorkers);
            // The table stored under "DataTableObject2" becomes the grid source, and the add code
            // appends rows to it.
            uiGridSelectedWorkers.DataSource = dataTable;

            SetGridDataFormat(uiGridSelectedWorkers);

            uiGridSelectedWorkers.ClearSelection();
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridSelectedWorkers);
        }


        /// <summary>
        /// 画面表示時と、フィルタタイミング  
        /// </summary>
        private void FilterRecords(bool withoutSelectedWorkers)
        {
            // The Map must hold the current fields and search text before the view model filters;
            // results come back through delegate codes 1 and 2.
            ViewToViewModel();
            _viewModel.EventFilteringData(withoutSelectedWorkers);
        }

        /// <summary>
        /// 画面の値をビューモデルに渡す
        /// </summary>
        private void ViewToViewModel()
        {
            // Keys without the own_ prefix carry the contractor chosen on the construction screen;
            // own_ keys carry the reporting company.
            _viewModel.Map.Put("kyosai_keiyaku_code", _selectedKyosaiKeiyakuCode);
            _viewModel.Map.Put("branch_code", _selectedBranchCode);
            _viewModel.Map.Put("kyosai_keiyaku_name", _selectedKyosaiKeiyakuName);
            _viewModel.Map.Put("own_kyosai_keiyaku_code", _ownKyosaiKeiyakuCode);
            _viewModel.Map.Put("own_branch_code", _ownBranchCode);
            _viewModel.Map.Put("own_kyosai_keiyaku_name", _ownKyosaiKeiyakuName);
            _viewModel.Map.Put("construction_code", _constructionCode);
            _viewModel.Map.Put("construction_name", _constructionName);
            _viewModel.Map.Put("construction_starting_date", _constructionStartDate);
            _viewModel.Map.Put("construction_completion_date", _constructionCompletionDate);
            _viewModel.Map.Put("cutoff_date", _cutoffDate);
            // Surrounding whitespace is trimmed, so a search of only spaces sends an empty word.
            _viewModel.Map.Put("SEARCH_WORD", uiTextSearchText.Text.Trim());
        }

        #endregion Load/Filter

        #region Operations

        /// <summary>
        /// 選択した被共済者の情報を工事別被共済者一覧に登録する
        /// </summary>
        private void AddSelectedWorker(object sender, int rowIndex = 0)
        {
            // 行番号
            if (rowIndex < 0)
            {
                // -1 comes from a header double-click and is ignored.
                return;
            }

            //  ボタン表示・非表示処理
            if (ShowMoveButtons() == false)
            {
                // Also re-applies the button state; without a construction code nothing is moved.
                return;
            }
            else if (uiGridWorkersList.SelectedRows.Count == 0)
            {
                // 対象なしワーニング
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0053");
                // W0053 is shown when no row is selected; nothing is started.
                return;
            }

            // 移動処理
            _thread = new Thread(() => AddRecordsToRightFromLeft(rowIndex))
            {
                IsBackground = true
            };
            // Runs as a background thread, so a move still in progress does not keep the process
            // alive after the forms are gone.
            _thread.Start();
        }

        /// <summary>
        /// 選んだレコードを左から右に移動する
        /// </summary>
        private void AddRecordsToRightFromLeft(int rowIndex)
        {
            // 左のリストから選ばれたレコードを取得する
            var gridSelectedRows = (List<int>)this.Invoke(new Func<List<int>>(() =>
                uiGridWorkersList.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToList()));

            //  現在時刻取得
            DateTime dtNow = DateTime.Now;

            // 移動中の待機ダイアログを表示する
            _viewModel.EventActionOpenCloseWaitDialogOnMoving(false);

            // 扱う行をリストで管理する
            List<int> addIndexList = new List<int>();

            // A nonzero index means a double-click on that row. 0 means the button, or a
            // double-click on the first row, and uses the selection. For example, a double-click
            // on row 3 gives [3], and the button with rows 5 and 2 selected gives [2, 5].
            if (rowIndex != 0)
            {
                //  単一選択の場合
                addIndexList.Add(rowIndex);
            }
            else
            {
                // 複数選択の場合
                foreach (int selectedIndex in gridSelectedRows)
                {
                    addIndexList.Add(selectedIndex);
                }

                // Ascending order makes rows appear on the right in the same order they had on the
                // left.
                addIndexList.Sort();
            }

            // グリッドの読み書きはUIスレッドで行う
            this.Invoke(new MethodInvoker(() =>
            {
            // The whole copy loop runs in one Invoke, so every grid and table access happens on
            // the UI thread.
            for (int index = 0; index < addIndexList.Count; index++)
            {
                rowIndex = addIndexList[index];
                // Indexes are positions in the grid's current display order, the same positions
                // SelectedRows reported.
                var row = uiGridWorkersList.Rows[rowIndex];

                // 選択されたリストからデータを取得する
                string kyosaiKeiyakuCode = row.Cells["kyosai_keiyaku_code"].Value.ToString();
                // Reads hidden columns too; every name here must exist in the left table, or
                // Cells[name] throws.
                string kyosaiWorkerCode = row.Cells["kyosai_worker_code"].Value.ToString();
                string firstName = row.Cells["first_name"].Value.ToString();
                string lastName = row.Cells["last_name"].Value.ToString();
                string remarks = row.Cells["remarks"].Value.ToString();
                string additionalText01 = row.Cells["additional_text_01"].Value.ToString();
                string importedAt = row.Cells["imported_at"].Value.ToString();
                string registeredAt = row.Cells["registered_at"].Value.ToString();
                string registeredUser = row.Cells["registered_user"].Value.ToString();
                string KyosaiWorkerCodeDisplay = row.Cells["KyosaiWorkerCodeDisplay"].Value.ToString();
                string KyosaiWorkerCodeSort = row.Cells["KyosaiWorkerCodeSort"].Value.ToString();

                // The branch comes from the Map value written by ViewToViewModel (the contractor
                // branch), not from the row.
                string branchCode = _viewModel.Map.Get("branch_code");

                // Before adding, the right table is searched by kyosai_worker_code, with single
                // quotes doubled for the Select expression syntax, so O'X is looked up as 'O''X'.
                // A worker already present is skipped silently.
                var backDataTable = (DataTable)uiGridSelectedWorkers.DataSource;

                //  一意に特定できる被共済者コードで重複確認
                var samePublishedWorker = backDataTable.Select("kyosai_worker_code = '" + kyosaiWorkerCode.Replace("'", "''") + "'");

                //　見つからなければ、まだその被共済者番号は追加されていない
                if (samePublishedWorker.Length == 0)
                {
                    //  右のテーブルにデータを追加
                    var dr = backDataTable.NewRow();
                    // Every column of the new row is copied from the left row, apart from
                    // branch_code, which comes from the Map.
                    dr["kyosai_keiyaku_code"] = kyosaiKeiyakuCode;
                    dr["kyosai_worker_code"] = kyosaiWorkerCode;
                    dr["first_name"] = firstName;
                    dr["last_name"] = lastName;
                    dr["remarks"] = remarks;
                    dr["additional_text_01"] = additionalText01;
                    dr["branch_code"] = branchCode;
                    dr["imported_at"] = importedAt;
                    dr["registered_at"] = registeredAt;
                    dr["registered_user"] = registeredUser;
                    dr["KyosaiWorkerCodeDisplay"] = KyosaiWorkerCodeDisplay;
                    dr["KyosaiWorkerCodeSort"] = KyosaiWorkerCodeSort;

                    // This code already runs on the UI thread, so this nested Invoke executes
                    // immediately and in place.
                    this.Invoke(new MethodInvoker(() =>
                        backDataTable.Rows.Add(dr)));

                    Console.WriteLine("AddRecordsToRightFromLeft add : " + kyosaiWorkerCode);
                }
            }

            // Line numbers and selections are reset once, after all rows have been added.
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridSelectedWorkers);
            uiGridSelectedWorkers.ClearSelection();
            uiGridWorkersList.ClearSelection();
            }));

            //　　移動後　ウェイト
            int timeOfMove = 1000;

            DateTime dtHere = DateTime.Now;
            TimeSpan ts = dtHere.Subtract(dtNow);
            // The moving dialog stays up for at least 1000 ms. If the copy took 300 ms the thread
            // sleeps 700 ms; at 1000 ms or more it does not sleep.
            int result = timeOfMove - (int)ts.TotalMilliseconds;

            if (0 < result)
            {
                // The sleep blocks only this background thread. The call that follows asks the
                // view model to close the moving dialog.
                System.Threading.Thread.Sleep(result);
            }

            // 移動中の待機ダイアログを閉じる
            _viewModel.EventActionOpenCloseWaitDialogOnMoving(true);
        }

        /// <summary>
        /// 「削除」ボタン押下
        /// </summary>
        private void RemoveWorker(object sender, int rowIndex = 0)
        {
            // 行番号
            if (rowIndex < 0)
            {
                // Header double-clicks (-1) are ignored, as in AddSelectedWorker.
                return;
            }

            //  ボタン表示・非表示処理
            if (ShowMoveButtons() == false)
            {
                // Without a construction code the buttons are disabled and nothing is removed.
                return;
            }
            else if (uiGridSelectedWorkers.SelectedRows.Count == 0)
            {
                // 対象なしワーニング
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0053");
                // W0053 is shown when the right grid has no selection.
                return;
            }

            // 移動処理
            _thread = new Thread(() => RemoveRecordsFromRight(rowIndex))
            {
                IsBackground = true
            };
            // Runs the removal in the background so the moving dialog can be shown while it works.
            _thread.Start();
        }

        /// <summary>
        /// 選んだレコードを右から左に移動する
        /// </summary>
        private void RemoveRecordsFromRight(int rowIndex)
        {
            // 右のリストから選ばれたレコードを取得する
            var gridSelectedRows = (List<int>)this.Invoke(new Func<List<int>>(() =>
                uiGridSelectedWorkers.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToList()));

            //  現在時刻取得
            DateTime dtNow = DateTime.Now;

            // 移動中の待機ダイアログを表示する
            _viewModel.EventActionOpenCloseWaitDialogOnMoving(false);

            // 扱う行をリストで管理する
            List<int> removeIndexList = new List<int>();

            // Same 0 rule as AddRecordsToRightFromLeft: 0 means use the current selection, so a
            // double-click on the first row removes all selected rows.
            if (rowIndex != 0)
            {
                //  単一選択の場合
                removeIndexList.Add(rowIndex);
            }
            else
            {
                //  複数選択の場合
                foreach (int selectedIndex in gridSelectedRows)
                {
                    // The list is sorted next so the loop can walk it from the end.
                    removeIndexList.Add(selectedIndex);
                }

                // 昇順に並べ、大きい方から削除する
                removeIndexList.Sort();
            }

            // Removing from the highest index down keeps the remaining indexes valid. With [1, 4],
            // row 4 goes first; removing 1 first would shift old row 4 to 3.
            for (int index = removeIndexList.Count - 1; 0 <= index; index--)
            {
                // Copied into a local inside the loop so each Invoke lambda removes the intended
                // index.
                int rowIdx = removeIndexList[index];
                this.Invoke(new MethodInvoker(() =>
                    uiGridSelectedWorkers.Rows.RemoveAt(rowIdx)));
                Console.WriteLine("RemoveRecordsFromRight remove index : " + rowIdx.ToString());
            }

            // Both selections are cleared so the next add or remove starts from a clean state.
            this.Invoke(new MethodInvoker(() =>
            {
                uiGridSelectedWorkers.ClearSelection();
                uiGridWorkersList.ClearSelection();
            }));

            //  移動後　ウェイト
            int time = 1000;

            DateTime dtHere = DateTime.Now;
            TimeSpan ts = dtHere.Subtract(dtNow);
            // Same minimum-display arithmetic as the add path: the thread sleeps 1000 minus the
            // elapsed milliseconds when that is positive.
            int result = time - (int)ts.TotalMilliseconds;

            if (0 < result)
            {
                System.Threading.Thread.Sleep(result);
            }

            // 移動中の待機ダイアログを閉じる
            _viewModel.EventActionOpenCloseWaitDialogOnMoving(true);
        }

        #endregion Operations

        /// <summary>
        /// 簡易表示ON/OFF
        /// </summary>
        private void ToggleGuideLabel()
        {
            // Flag, button caption and the five guide labels always change together, so they
            // cannot get out of step.
            _guideFlag = !_guideFlag;
            var uiButtonManualTemp = "簡易マニュアル";
            if (_guideFlag)
            {
                uiButtonManualTemp = "マニュアル非表示";
            }

            // ボタン文言変更
            uiButtonManual.Text = uiButtonManualTemp;
            // 簡易マニュアル表示ON/OFF
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
        }

        /// <summary>
        /// 閉じる時の処理
        /// </summary>
        private void CheckDirtyAndClose()
        {
            // The view model's current code list is compared with the baseline from the last
            // rebind or save.
            var selectedWorkers = _viewModel.MapWorkerCode();

            // 保存した状態と現状を比較する
            if (IsDirty(_workerCodeList, selectedWorkers))
            {
                //  変更あり
                var result = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");

                // Cancel leaves the form open, because FormClosing has already cancelled the
                // close.
                if (result == DialogResult.Cancel)
                {
                    //  処理中断
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    // 登録
                    SaveData(true);
                    // bFromCloseButton true skips the C0014 prompt. If SaveData stops early, the
                    // form stays open, since _canCloseForm was not set.
                    return;
                }

                // 「いいえ」の場合は保存せずに閉じる
            }

            // データ変更なしor「いいえ」押下時　画面を閉じる
            _canCloseForm = true;
            // Reached when there are no changes or the user chose No. The flag lets the resulting
            // FormClosing through.
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 保存処理
        /// </summary>
        private bool SaveData(bool bFromCloseButton, bool needConfirm = true, bool nextScreen = false)
        {
            // 工事情報が選択されていない場合はエラー
            if (_constructionCode == "")
            {
                // W0030: saving needs a construction code.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0030");
                return false;
            }

            var selectedWorkers = _viewModel.MapWorkerCode();

            // Order-sensitive comparison with the baseline; the same codes in a different order
            // still count as a change.
            bool bDirty = IsDirty(_workerCodeList, selectedWorkers);

            // 0件はエラー
            if (selectedWorkers.Count == 0)
            {
                // An empty selection that differs from the baseline means every worker was
                // removed, which needs the C0026 confirmation. An empty selection that was also
                // empty at the baseline is rejected with W0046.
                if (bDirty)
                {
                    var resultYesNo = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0026");
                    if (resultYesNo != DialogResult.Yes)
                    {
                        return false;
                    }

                    // After C0026 is accepted, the general C0014 confirmation is skipped, so the
                    // user is asked only once.
                    needConfirm = false;
                }
                else
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0046");
                    return false;
                }
            }
            // 削除された被共済者があるかチェック
            else if (IsDirtyMinus(_workerCodeList, selectedWorkers))
            {
                // Any baseline code missing from the current list triggers the C0026 confirmation;
                // additions alone do not.
                var resultYesNo = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0026");

                if (resultYesNo != DialogResult.Yes)
                {
                    //  処理中断
                    return false;
                }

                needConfirm = false;
            }

            // Only the save button path asks C0014, and only when no removal confirmation was
            // shown.
            if (!bFromCloseButton && needConfirm)
            {
                var result = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0014");
                if (result != DialogResult.Yes)
                {
                    return false;
                }
            }

            //  データ登録処理
            if (_viewModel.SaveSelectedWorkers() == true)
            {
                // 選択済み被共済者情報を保存完了
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003");
                // Records the construction name and the number of saved workers in the action
                // history.
                _viewModel.AddActionHistorySaveConstructionAndWorker(_constructionName, selectedWorkers.Count, null);
                // 保存して状態が変わっているので今の値でオリジナル値を書き換える
                _workerCodeList = selectedWorkers;

                // When nextScreen is false, the view model is asked to update and close after a
                // successful save.
                if (!nextScreen)
                {
                    // 保存後画面を閉じる
                    _viewModel.EventActionUpdateAndClose();
                }
            }
            else
            {
                // 工事被共済者情報の更新に失敗しました
                ApplicationCommon.MessageBoxErrorWithMessageId("E0009");
            }

            // true means SaveSelectedWorkers was called, whatever its outcome; false means a check
            // or a dialog stopped the save first.
            return true;
        }

        /// <summary>
        /// 保存時の一覧と現在の一覧が異なるかどうか
        /// </summary>
        private bool IsDirty(List<string> s1, List<string> s2)
        {
            // Different counts are enough to report a change, without comparing codes.
            if (s1.Count != s2.Count)
            {
                return true;
            }

            int index = 0;
            foreach (string code in s1)
            {
                // Compares by position, so ["A","B"] against ["B","A"] reports a change.
                if (code != s2[index++])
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 保存時の一覧から削除された被共済者があるかどうか
        /// </summary>
        private bool IsDirtyMinus(List<string> s1, List<string> s2)
        {
            // Clones are sorted so the caller's lists, including the baseline, keep their order.
            List<string> originalList = Util.DeepClone<List<string>>(s1);
            List<string> currentList = Util.DeepClone<List<string>>(s2);
            originalList.Sort();
            currentList.Sort();

            int originalCount = originalList.Count;
            int currentCount = currentList.Count;

            // An empty baseline cannot lose anything, so only additions are possible.
            if (originalCount == 0)
            {
                return false;
            }

            // With fewer current codes than baseline codes, at least one baseline code must be
            // missing.
            if (currentCount < originalCount)
            {
                return true;
            }

            // Walks both sorted lists together. Original [A, C] against current [A, B, D]: A
            // matches, C is after B so the current index moves on, then C is before D, so C is
            // missing and the result is true.
            int originalIndex = 0;
            int currentIndex = 0;
            while (true)
            {
                // A baseline code that sorts before the current code cannot appear later in the
                // current list, so it was removed.
                int compared = string.Compare(originalList[originalIndex], currentList[currentIndex], StringComparison.Ordinal);
                if (compared < 0)
                {
                    return true;
                }

                if (compared == 0)
                {
                    originalIndex++;
                    currentIndex++;
                    // Every baseline code has been matched; any current codes left over are
                    // additions and are ignored.
                    if (originalCount <= originalIndex)
                    {
                        return false;
                    }

                    // The current list is used up while original codes remain, so those codes
                    // are not in the current list.
                    if (currentCount <= currentIndex)
                    {
                        return true;
                    }

                    continue;
                }

                // A current code that sorts before the baseline code is an addition; skip it and
                // keep looking for the baseline code.
                currentIndex++;
                if (currentCount <= currentIndex)
                {
                    // 残りの被共済者が現在の一覧に存在しない
                    return true;
                }
            }
        }
        #endregion

        #region Bindings(utill)

        /// <summary>
        /// 一覧グリッドの共通設定
        /// </summary>
        public static void WorkerGridViewSetting(DataGridView gridView)
        {

            try
            {
                // Full-row selection lets SelectedRows supply the row indexes that the add and
                // remove threads read.
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                gridView.RowHeadersVisible = false;
                // Prevents the empty new-row line, which would otherwise count as a grid row in
                // line numbers and selections.
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;

                // 交互の行の色を切り替える
                if (currentCondition.SelectedConstructionElectronicApplicationStatus.Equals("Y"))
                {
                    // Azure goes with the "Y" blue scheme set in the constructor; every other
                    // status uses LavenderBlush.
                    gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;
                }
                else
                {
                    gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.LavenderBlush;
                }
            }
            catch (Exception e)
            {
                // Logged and rethrown, as in SetGridDataFormat.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }
        #endregion

        #region Designer

        private IContainer components;
        private Button uiButtonRemove;
        private Button uiButtonAdd;
        /// <summary>
        /// Left grid of candidate workers; uiGridSelectedWorkers below is the right grid of workers
        /// assigned to the construction.
        /// </summary>
        private DataGridView uiGridWorkersList;
        private Label uiLabelWorkersList;
        private Label uiLabelSelectedWorkers;
        private Label uiLabelTitle;
        private Button uiButtonClose;
        private DataGridView uiGridSelectedWorkers;
        private Button uiButtonSearch;
        private TextBox uiTextSearchText;
        private Label uiLabelSearchText;
        /// <summary>
        /// A one-pixel-high label used as a divider line; the constructor recolours it for the "Y"
        /// scheme.
        /// </summary>
        private Label label25;
        private Label uiLabelReportTo;
        private TextBox uiTextReportTo;
        private Button uiButtonSave;
        private TextBox uiTextConstructionEnd;
        private TextBox uiTextConstructionStart;
        private Label label106;
        private Label uiLabelConstructionPeriod;
        private TextBox uiTextConstructionInfo;
        private Label uiLabelConstructionInfo;
        /// <summary>
        /// The five guide labels start hidden; ToggleGuideLabel shows and hides them together.
        /// </summary>
        private Label uiLabelGuide02;
        private Label uiLabelGuide03;
        private Label uiLabelGuide04;
        private Label uiLabelGuide05;
        private Label uiLabelGuide06;
        private Button uiButtonManual;

        /// <summary>
        /// Disposes the designer component container when it exists, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control and connects the button, grid, Load and FormClosing
        /// handlers. The sample texts it sets in the header boxes are replaced by
        /// InitializeFormControls during Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstructionAndWorkerForm));
            this.uiButtonRemove = new System.Windows.Forms.Button();
            this.uiButtonAdd = new System.Windows.Forms.Button();
            this.uiGridWorkersList = new System.Windows.Forms.DataGridView();
            this.uiLabelWorkersList = new System.Windows.Forms.Label();
            this.uiLabelSelectedWorkers = new System.Windows.Forms.Label();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiGridSelectedWorkers = new System.Windows.Forms.DataGridView();
            this.uiButtonSearch = new System.Windows.Forms.Button();
            this.uiTextSearchText = new System.Windows.Forms.TextBox();
            this.uiLabelSearchText = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelReportTo = new System.Windows.Forms.Label();
            this.uiTextReportTo = new System.Windows.Forms.TextBox();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.uiTextConstructionEnd = new System.Windows.Forms.TextBox();
            this.uiTextConstructionStart = new System.Windows.Forms.TextBox();
            this.label106 = new System.Windows.Forms.Label();
            this.uiLabelConstructionPeriod = new System.Windows.Forms.Label();
            this.uiTextConstructionInfo = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionInfo = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkersList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridSelectedWorkers)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonRemove
            // 
            this.uiButtonRemove.BackColor = System.Drawing.Color.Crimson;
            this.uiButtonRemove.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonRemove.FlatAppearance.BorderSize = 0;
            this.uiButtonRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonRemove.Font = new System.Drawing.Font("MS UI Gothic", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonRemove.ForeColor = System.Drawing.Color.White;
            this.uiButtonRemove.Location = new System.Drawing.Point(583, 444);
            this.uiButtonRemove.Name = "uiButtonRemove";
            this.uiButtonRemove.Size = new System.Drawing.Size(100, 30);
            this.uiButtonRemove.TabIndex = 32;
            this.uiButtonRemove.Text = "＜\u3000削除";
            this.uiButtonRemove.UseVisualStyleBackColor = false;
            this.uiButtonRemove.Click += new System.EventHandler(this.UiButtonRemove_Click);
            // 
            // uiButtonAdd
            // 
            this.uiButtonAdd.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonAdd.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonAdd.FlatAppearance.BorderSize = 0;
            this.uiButtonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonAdd.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAdd.ForeColor = System.Drawing.Color.White;
            this.uiButtonAdd.Location = new System.Drawing.Point(583, 363);
            this.uiButtonAdd.Name = "uiButtonAdd";
            this.uiButtonAdd.Size = new System.Drawing.Size(100, 30);
            this.uiButtonAdd.TabIndex = 31;
            this.uiButtonAdd.Text = "追加\u3000＞";
            this.uiButtonAdd.UseVisualStyleBackColor = false;
            this.uiButtonAdd.Click += new System.EventHandler(this.UiButtonAdd_Click);
            // 
            // uiGridWorkersList
            // 
            this.uiGridWorkersList.AllowUserToAddRows = false;
            this.uiGridWorkersList.AllowUserToDeleteRows = false;
            this.uiGridWorkersList.ColumnHeadersHeight = 28;
            this.uiGridWorkersList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridWorkersList.Location = new System.Drawing.Point(15, 222);
            this.uiGridWorkersList.Name = "uiGridWorkersList";
            this.uiGridWorkersList.ReadOnly = true;
            this.uiGridWorkersList.RowTemplate.Height = 28;
            this.uiGridWorkersList.Size = new System.Drawing.Size(550, 428);
            this.uiGridWorkersList.TabIndex = 21;
            this.uiGridWorkersList.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridWorkersList_CellContentDoubleClick);
            this.uiGridWorkersList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridWorkersList_CellDoubleClick);
            this.uiGridWorkersList.Sorted += new System.EventHandler(this.UiGridWorkersList_Sorted);
            // 
            // uiLabelWorkersList
            // 
            this.uiLabelWorkersList.AutoSize = true;
            this.uiLabelWorkersList.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelWorkersList.Location = new System.Drawing.Point(33, 198);
            this.uiLabelWorkersList.Name = "uiLabelWorkersList";
            this.uiLabelWorkersList.Size = new System.Drawing.Size(136, 21);
            this.uiLabelWorkersList.TabIndex = 206;
            this.uiLabelWorkersList.Text = "被共済者一覧";
            // 
            // uiLabelSelectedWorkers
            // 
            this.uiLabelSelectedWorkers.AutoSize = true;
            this.uiLabelSelectedWorkers.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSelectedWorkers.Location = new System.Drawing.Point(715, 198);
            this.uiLabelSelectedWorkers.Name = "uiLabelSelectedWorkers";
            this.uiLabelSelectedWorkers.Size = new System.Drawing.Size(199, 21);
            this.uiLabelSelectedWorkers.TabIndex = 207;
            this.uiLabelSelectedWorkers.Text = "工事別被共済者一覧";
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.HotPink;
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(312, 33);
            this.uiLabelTitle.TabIndex = 208;
            this.uiLabelTitle.Text = "工事別被共済者選択";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 16F);
            this.uiButtonClose.ForeColor = System.Drawing.Color.White;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 2;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiGridSelectedWorkers
            // 
            this.uiGridSelectedWorkers.AllowUserToAddRows = false;
            this.uiGridSelectedWorkers.AllowUserToDeleteRows = false;
            this.uiGridSelectedWorkers.ColumnHeadersHeight = 28;
            this.uiGridSelectedWorkers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridSelectedWorkers.Location = new System.Drawing.Point(700, 222);
            this.uiGridSelectedWorkers.Name = "uiGridSelectedWorkers";
            this.uiGridSelectedWorkers.ReadOnly = true;
            this.uiGridSelectedWorkers.RowTemplate.Height = 28;
            this.uiGridSelectedWorkers.Size = new System.Drawing.Size(550, 428);
            this.uiGridSelectedWorkers.TabIndex = 41;
            this.uiGridSelectedWorkers.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridSelectedWorkers_CellContentDoubleClick);
            this.uiGridSelectedWorkers.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridSelectedWorkers_CellDoubleClick);
            this.uiGridSelectedWorkers.Sorted += new System.EventHandler(this.UiGridSelectedWorkers_Sorted);
            // 
            // uiButtonSearch
            // 
            this.uiButtonSearch.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonSearch.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonSearch.FlatAppearance.BorderSize = 0;
            this.uiButtonSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSearch.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSearch.ForeColor = System.Drawing.Color.White;
            this.uiButtonSearch.Location = new System.Drawing.Point(532, 158);
            this.uiButtonSearch.Name = "uiButtonSearch";
            this.uiButtonSearch.Size = new System.Drawing.Size(60, 30);
            this.uiButtonSearch.TabIndex = 17;
            this.uiButtonSearch.Text = "検索";
            this.uiButtonSearch.UseVisualStyleBackColor = false;
            this.uiButtonSearch.Click += new System.EventHandler(this.UiButtonSearch_Click);
            // 
            // uiTextSearchText
            // 
            this.uiTextSearchText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextSearchText.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextSearchText.Location = new System.Drawing.Point(179, 159);
            this.uiTextSearchText.Name = "uiTextSearchText";
            this.uiTextSearchText.Size = new System.Drawing.Size(347, 28);
            this.uiTextSearchText.TabIndex = 16;
            // 
            // uiLabelSearchText
            // 
            this.uiLabelSearchText.AutoSize = true;
            this.uiLabelSearchText.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSearchText.Location = new System.Drawing.Point(33, 163);
            this.uiLabelSearchText.Name = "uiLabelSearchText";
            this.uiLabelSearchText.Size = new System.Drawing.Size(115, 21);
            this.uiLabelSearchText.TabIndex = 219;
            this.uiLabelSearchText.Text = "検索文字列";
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.HotPink;
            this.label25.Enabled = false;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 396;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelReportTo
            // 
            this.uiLabelReportTo.AutoSize = true;
            this.uiLabelReportTo.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportTo.Location = new System.Drawing.Point(33, 127);
            this.uiLabelReportTo.Name = "uiLabelReportTo";
            this.uiLabelReportTo.Size = new System.Drawing.Size(115, 21);
            this.uiLabelReportTo.TabIndex = 187;
            this.uiLabelReportTo.Text = "報告元会社";
            // 
            // uiTextReportTo
            // 
            this.uiTextReportTo.BackColor = System.Drawing.Color.White;
            this.uiTextReportTo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextReportTo.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReportTo.Location = new System.Drawing.Point(179, 127);
            this.uiTextReportTo.Name = "uiTextReportTo";
            this.uiTextReportTo.ReadOnly = true;
            this.uiTextReportTo.Size = new System.Drawing.Size(1071, 21);
            this.uiTextReportTo.TabIndex = 15;
            this.uiTextReportTo.TabStop = false;
            this.uiTextReportTo.Text = "1234567 000 サンプル建設本社";
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonSave.ForeColor = System.Drawing.Color.Black;
            this.uiButtonSave.Location = new System.Drawing.Point(840, 8);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSave.TabIndex = 0;
            this.uiButtonSave.Text = "保存する";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // uiTextConstructionEnd
            // 
            this.uiTextConstructionEnd.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionEnd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionEnd.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionEnd.Location = new System.Drawing.Point(342, 96);
            this.uiTextConstructionEnd.Name = "uiTextConstructionEnd";
            this.uiTextConstructionEnd.ReadOnly = true;
            this.uiTextConstructionEnd.Size = new System.Drawing.Size(140, 21);
            this.uiTextConstructionEnd.TabIndex = 14;
            this.uiTextConstructionEnd.TabStop = false;
            this.uiTextConstructionEnd.Text = "2018/03/20";
            // 
            // uiTextConstructionStart
            // 
            this.uiTextConstructionStart.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionStart.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionStart.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionStart.Location = new System.Drawing.Point(179, 96);
            this.uiTextConstructionStart.Name = "uiTextConstructionStart";
            this.uiTextConstructionStart.ReadOnly = true;
            this.uiTextConstructionStart.Size = new System.Drawing.Size(119, 21);
            this.uiTextConstructionStart.TabIndex = 13;
            this.uiTextConstructionStart.TabStop = false;
            this.uiTextConstructionStart.Text = "2018/10/01";
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label106.Location = new System.Drawing.Point(301, 96);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(31, 21);
            this.label106.TabIndex = 392;
            this.label106.Text = "～";
            // 
            // uiLabelConstructionPeriod
            // 
            this.uiLabelConstructionPeriod.AutoSize = true;
            this.uiLabelConstructionPeriod.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionPeriod.Location = new System.Drawing.Point(33, 96);
            this.uiLabelConstructionPeriod.Name = "uiLabelConstructionPeriod";
            this.uiLabelConstructionPeriod.Size = new System.Drawing.Size(94, 21);
            this.uiLabelConstructionPeriod.TabIndex = 391;
            this.uiLabelConstructionPeriod.Text = "工事期間";
            // 
            // uiTextConstructionInfo
            // 
            this.uiTextConstructionInfo.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionInfo.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionInfo.Location = new System.Drawing.Point(179, 66);
            this.uiTextConstructionInfo.Name = "uiTextConstructionInfo";
            this.uiTextConstructionInfo.ReadOnly = true;
            this.uiTextConstructionInfo.Size = new System.Drawing.Size(1071, 21);
            this.uiTextConstructionInfo.TabIndex = 11;
            this.uiTextConstructionInfo.TabStop = false;
            this.uiTextConstructionInfo.Text = "1234567012345 ○×橋";
            // 
            // uiLabelConstructionInfo
            // 
            this.uiLabelConstructionInfo.AutoSize = true;
            this.uiLabelConstructionInfo.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionInfo.Location = new System.Drawing.Point(33, 66);
            this.uiLabelConstructionInfo.Name = "uiLabelConstructionInfo";
            this.uiLabelConstructionInfo.Size = new System.Drawing.Size(94, 21);
            this.uiLabelConstructionInfo.TabIndex = 389;
            this.uiLabelConstructionInfo.Text = "工事情報";
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(288, 191);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide02.TabIndex = 384;
            this.uiLabelGuide02.Text = "入力した文字列で被共済者を検索します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(616, 396);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(270, 40);
            this.uiLabelGuide03.TabIndex = 385;
            this.uiLabelGuide03.Text = "被共済者一覧で選択したデータを\r\n工事別被共済者一覧に登録します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(616, 477);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(270, 40);
            this.uiLabelGuide04.TabIndex = 386;
            this.uiLabelGuide04.Text = "選択したデータを工事別被共済者一覧から削除します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(166, 327);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(248, 24);
            this.uiLabelGuide05.TabIndex = 403;
            this.uiLabelGuide05.Text = "報告元会社の被共済者一覧です。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(851, 327);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(248, 40);
            this.uiLabelGuide06.TabIndex = 404;
            this.uiLabelGuide06.Text = "就労実績入力画面の表示対象と\r\nなります。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.uiButtonManual.ForeColor = System.Drawing.Color.White;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 1;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // ConstructionAndWorkerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1286, 686);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelReportTo);
            this.Controls.Add(this.uiTextReportTo);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.uiTextConstructionEnd);
            this.Controls.Add(this.uiTextConstructionStart);
            this.Controls.Add(this.label106);
            this.Controls.Add(this.uiLabelConstructionPeriod);
            this.Controls.Add(this.uiTextConstructionInfo);
            this.Controls.Add(this.uiLabelConstructionInfo);
            this.Controls.Add(this.uiButtonSearch);
            this.Controls.Add(this.uiTextSearchText);
            this.Controls.Add(this.uiLabelSearchText);
            this.Controls.Add(this.uiGridSelectedWorkers);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiLabelSelectedWorkers);
            this.Controls.Add(this.uiLabelWorkersList);
            this.Controls.Add(this.uiGridWorkersList);
            this.Controls.Add(this.uiButtonRemove);
            this.Controls.Add(this.uiButtonAdd);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConstructionAndWorkerForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 工事別被共済者選択";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConstructionAndWorkerForm_FormClosing);
            this.Load += new System.EventHandler(this.ConstructionAndWorkerForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkersList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridSelectedWorkers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
