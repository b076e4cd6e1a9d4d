/*
 * Lets the user pick one company from a grid of company records and hands the chosen row back to
 * the calling screen through a shared map. On Load, LoadForm resets the count label and calls
 * FilterRecords, which puts the filter inputs into the view model's Map and starts the search with
 * EventFilteringData. The view model answers through DelegatedEvent, handled in
 * CallBackDelegatedEvent: 101 opens a wait dialog, 1 binds the result table, 23 warns that nothing
 * matched, and any other number shows an error. Before the form loads, the caller must put a
 * HashMap under "HashMapForCondition" in Map; selecting a row copies its values into that map and
 * closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using RensaRix.View.Helper;
using NLog;
using BrisaTra;

namespace RensaRix.View
{
    public partial class CompanySelectForm : SizableDefaultSizeBaseForm
    {
        #region 定数

        /// <summary>
        /// バインドしたデータグリッドの幅
        /// </summary>
        private const int GridWidth = 1200;

        /// <summary>
        /// バインドしたデータグリッドの高さ
        /// </summary>
        private const int GridHeight = 490;

        #endregion 定数

        #region メンバー

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 呼び出し元画面との受け渡し用マップ
        /// </summary>
        public HashMap Map { get; }

        /// <summary>
        /// Supplies search, sorting and screen-title text; its Map carries the filter inputs in and
        /// the result table ("DataTableObject1") and row count ("RowCount1") out.
        /// </summary>
        private readonly CompanyListFormViewModel _viewModel;
        /// <summary>
        /// Starts false, which matches the designer setting every guide label to Visible = false;
        /// SwitchGuideLabel flips it on each click.
        /// </summary>
        private bool _guideFlag;
        /// <summary>
        /// While true, FilterRecords returns without searching. It is set in LoadForm and cleared
        /// again by every branch of CallBackDelegatedEvent except 101.
        /// </summary>
        private bool _nowFiltering;

        #endregion メンバー

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompanySelectForm()
        {
            // Must run first, because every control used below is created here; the designer code
            // also sizes the grid from the GridWidth and GridHeight constants.
            InitializeComponent();
            // Starts empty; the caller fills it ("HashMapForCondition", "OnlySelectableCompany")
            // after construction and before the form is shown.
            Map = new HashMap();

            _viewModel = new CompanyListFormViewModel();
            // Subscribes only after _viewModel is assigned, so the view model's notifications
            // reach CallBackDelegatedEvent from the first search on.
            InitializeDelegatedAction();
        }

        #endregion コンストラクタ

        #region private メソッド

        /// <summary>
        /// フォーム表示イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiFormCompanyForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> CompanySelectForm.UiFormCompanyForm_Load ");

            // The first search runs here with the filter box still empty, so it uses an empty
            // filter word.
            LoadForm();
        }

        /// <summary>
        /// 画面リサイズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CompanySelectForm_Resize(object sender, EventArgs e)
        {
            // Runs on every Resize, so the grid keeps growing with the form but never shrinks
            // below the 1200×490 base size.
            ResizeWindow(uiGridCompanyList, GridWidth, GridHeight);

        }

        /// <summary>
        /// choiceボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelect_Click(object sender, EventArgs e)
        {
            // The selection check reads SelectedRows; that works because CompanyGridViewSetting
            // sets FullRowSelect and turns MultiSelect off, so at most one row is selected.
            NLogger.Info("-> CompanySelectForm.UiButtonSelect_Click ");

            // Nothing is selected right after a search, because CompanyGridViewSetting clears the
            // selection. In that case warning W0024 is shown and the form stays open.
            if (uiGridCompanyList.SelectedRows.Count == 0)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0024");
                return;
            }
            // グリッドから共済契約者にセットを行う。
            SendCompanyData(uiGridCompanyList.SelectedRows[0].Index);
        }

        /// <summary>
        /// toMenuボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            // Closing here leaves HashMapForCondition as LoadForm left it, with
            // kyosai_keiyaku_code set to an empty string; no other key is touched.
            NLogger.Info("-> CompanySelectForm.UiButtonClose_Click ");

            // フォームを閉じる。
            Close();
        }

        /// <summary>
        /// 「検索」ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonFilter_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CompanySelectForm.UiButtonFilter_Click ");

            // Starts a new search with the current filter text.
            FilterRecords();
        }

        /// <summary>
        /// ヘッダーがクリックされた時、データテーブルの各列をソートする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridCompanyList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            NLogger.Info("-> CompanySelectForm.UiGridCompanyList_ColumnHeaderMouseClick ");

            // Sorting is handed to the view model, which gets the grid and the clicked column
            // index.
            ContorlSort(e);
        }

        /// <summary>
        /// Celdoubleクリック　データグリッドをダブルクリックして、対象のレコードを選択。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridCompanyList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> CompanySelectForm.UiGridCompanyList_CellDoubleClick ");

            // Double-clicking a cell gives the same result as pressing the select button.
            DoubleClickGridCell(sender, e);
        }

        /// <summary>
        /// 「簡易マニュアル」ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CompanySelectForm.UiButtonManual_Click ");

            SwitchGuideLabel();
        }
        /// <summary>
        /// グリッドのソート完了イベント
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void UiGridCompanyList_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> CompanySelectForm.UiGridCompanyList_Sorted ");

            // After any sort the row order changes, so the line-number column is filled again to
            // stay 1, 2, 3… from the top.
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridCompanyList);
        }
        #endregion

        #region private メソッド

        /// <summary>
        /// ViewModel から通知された場合の処理
        /// </summary>
        /// <param name="e">通知 (イベント) パラメータ</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Each notification number picks one reaction; all of them except 101 close the wait
            // dialog and clear _nowFiltering, so a later search can start.
            switch (e.DelegateNumber)
            {
                case 1: // [会社情報] 選択データを画面に設定イベント
                    // Invoke runs ShowDataGrid on the UI thread, so binding works whichever thread
                    // raised the notification. The wait dialog is closed only after binding has
                    // finished.
                    Invoke(new MethodInvoker(ShowDataGrid));

                    CommonTools.CloseWaitDialog();

                    _nowFiltering = false;
                    break;

                case 23: // 該当データなし
                    // The grid is not rebound here, so results from an earlier search stay on
                    // screen below the W0023 warning.
                    CommonTools.CloseWaitDialog();

                    Invoke(new MethodInvoker(()
                        => { ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0023"); }));

                    _nowFiltering = false;
                    break;

                case 101: // 待機ダイアログ表示
                    // The wait dialog is opened from a new thread that marshals straight back to
                    // the UI thread. The thread that raised the notification therefore returns at
                    // once instead of waiting for the dialog to open.
                    var waitThread = new System.Threading.Thread(() =>
                    {
                        Invoke(new MethodInvoker(
                            ()
                                => { CommonTools.OpenWaitDialog(this, "会社情報を検索しています..."); }));
                    })
                    {
                        // A background thread does not keep the process alive if the application
                        // exits while it is still waiting on Invoke.
                        IsBackground = true
                    };
                    waitThread.Start();
                    break;

                default:
                    // Any number not handled above counts as a failure and shows error E0001.
                    CommonTools.CloseWaitDialog();

                    Invoke(new MethodInvoker(()
                        => { ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001"); }));

                    _nowFiltering = false;
                    break;
            }
        }

        #region イベント

        /// <summary>
        /// イベント登録
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // If subscribing throws, the exception is written to the console and rethrown, so
                // the constructor fails and no form is created.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        #endregion イベント

        /// <summary>
        /// フォーム読み込み処理
        /// </summary>
        private void LoadForm()
        {
            //各画面タイトルのセット
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("会社情報選択", true);

            // Replaces the designer's placeholder text with 0 until the first result arrives.
            uiLabelRecordCount.Text = "0";
            // The flag is raised only around InitializeFormControls, so nothing that method
            // triggers can start a search. It is lowered before FilterRecords, otherwise the first
            // search would be skipped.
            _nowFiltering = true;

            // フォームのコントロールを初期化する。
            InitializeFormControls();

            _nowFiltering = false;

            // This only starts the search; rows arrive later through the notification with number
            // 1.
            FilterRecords();

            // Requires the caller to have stored a HashMap under this key; the cast and the Put
            // below depend on it.
            HashMap hm = (HashMap)Map.GetObject("HashMapForCondition");
            // Clears the contract code in advance, so a caller can tell that the form closed
            // without a selection. SendCompanyData overwrites it when a row is chosen.
            hm.Put("kyosai_keiyaku_code", "");

        }

        /// <summary>
        /// 結果グリッド表示
        /// </summary>
        private void ShowDataGrid()
        {
            // 列幅の自動調整を停止する
            ApplicationCommon.StopAutoSize(uiGridCompanyList);

            // Drops every column, including the unbound line-number column SetGridDataFormat
            // appended after the last search, so each binding starts from the result table's
            // columns only.
            uiGridCompanyList.Columns.Clear();
            // データソースを指定
            uiGridCompanyList.DataSource = _viewModel.Map.GetObject("DataTableObject1");
            // 会社一覧フォームのレコード数を表示
            uiLabelRecordCount.Text = _viewModel.Map.Get("RowCount1");

            // Formatting runs before line numbering, so the line-number column exists by the time
            // SetGridViewLineNumberColumns runs.
            SetGridDataFormat(uiGridCompanyList);
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridCompanyList);
        }

        /// <summary>
        /// 簡易マニュアルのラベルをスイッチングで見せ切り替える。
        /// </summary>
        private void SwitchGuideLabel()
        {
            // The button caption shows what the next click will do: hide the guides while they are
            // visible, show them while they are hidden.
            _guideFlag = !_guideFlag;

            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }

            // All six guide labels follow the one flag together; a new guide label stays hidden
            // unless it is added to this list.
            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;
            uiLabelGuide09.Visible = _guideFlag;
        }

        /// <summary>
        /// 共済契約者種別データのソート処理
        /// </summary>
        /// <param name="e"></param>
        private void ContorlSort(DataGridViewCellMouseEventArgs e)
        {
            // Line numbers are refreshed only when the view model returns true for this sort
            // request.
            if (_viewModel.ControlSortCompanyType(uiGridCompanyList, e.ColumnIndex))
            {
                ApplicationCommon.SetGridViewLineNumberColumns(uiGridCompanyList);
            }
        }

        /// <summary>
        /// データグリッドのダブルクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoubleClickGridCell(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a column header gives RowIndex -1; the method returns so that no
            // company is sent for a header.
            if (e.RowIndex < 0)
            {
                return;
            }

            // The row is taken from the last selected cell, not from e.RowIndex. With full-row
            // selection and single selection, every selected cell lies in the same row.
            var rowIdx = -1;
            foreach (DataGridViewCell cell in uiGridCompanyList.SelectedCells)
            {
                rowIdx = cell.RowIndex;
            }

            // グリッドから共済契約者にセットを行う。
            SendCompanyData(rowIdx);
        }

        /// <summary>
        /// 結果グリッド　書式設定
        /// </summary>
        /// <param name="gridView"></param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The grid itself stays editable, but each visible column is set ReadOnly one by
                // one below, and so is the added line-number column.
                gridView.ReadOnly = false;

                // 全項目OFF
                var column_num = gridView.Columns.Count;
                // Hides every bound column, so only the twelve listed below are shown. Columns
                // such as kyosai_keiyaku_code, report_type or cutoff_date stay hidden but still
                // hold the values that SendCompanyData reads.
                for (var i = 0; i < column_num; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                // Font setup happens before widths are set, once all columns exist.
                CommonViewHelper.FormatDataGridViewFont(gridView);

                //１  ==共済契約者番号==

                gridView.Columns[$"disp_kyosai_keiyaku_code"].MinimumWidth = 100;
                // Each shown column gets a minimum and a starting width. Every name used here must
                // exist in the bound table, otherwise the access fails and the catch below logs
                // the error and rethrows it.
                gridView.Columns[$"disp_kyosai_keiyaku_code"].Width = 150;
                gridView.Columns[$"disp_kyosai_keiyaku_code"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[$"disp_kyosai_keiyaku_code"].ReadOnly = true;
                gridView.Columns[$"disp_kyosai_keiyaku_code"].Visible = true;

                //２  ==代行店コード==
                gridView.Columns[$"branch_code"].MinimumWidth = 100;
                gridView.Columns[$"branch_code"].Width = 100;
                gridView.Columns[$"branch_code"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[$"branch_code"].ReadOnly = true;
                gridView.Columns[$"branch_code"].Visible = true;

                //３  ==共済契約者名==
                gridView.Columns[$"kyosai_keiyaku_name"].MinimumWidth = 100;
                gridView.Columns[$"kyosai_keiyaku_name"].Width = 200;
                gridView.Columns[$"kyosai_keiyaku_name"].ReadOnly = true;
                gridView.Columns[$"kyosai_keiyaku_name"].Visible = true;

                //４  ==会社区分(区分コード対応テーブル参照后)==
                gridView.Columns[$"company_type_description"].MinimumWidth = 100;
                gridView.Columns[$"company_type_description"].Width = 100;
                gridView.Columns[$"company_type_description"].DefaultCellStyle.Alignment
                    = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[$"company_type_description"].ReadOnly = true;
                gridView.Columns[$"company_type_description"].Visible = true;

                //５  ==郵便番号==
                gridView.Columns[$"post_code"].MinimumWidth = 50;
                gridView.Columns[$"post_code"].Width = 100;
                gridView.Columns[$"post_code"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[$"post_code"].ReadOnly = true;
                gridView.Columns[$"post_code"].Visible = true;

                //６  ==住所==
                gridView.Columns[$"address"].MinimumWidth = 50;
                gridView.Columns[$"address"].Width = 250;
                gridView.Columns[$"address"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[$"address"].ReadOnly = true;
                gridView.Columns[$"address"].Visible = true;

                //７  ==電話番号==
                gridView.Columns[$"tel"].MinimumWidth = 100;
                gridView.Columns[$"tel"].Width = 200;
                gridView.Columns[$"tel"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[$"tel"].ReadOnly = true;
                gridView.Columns[$"tel"].Visible = true;

                //８ == FAX番号==
                gridView.Columns[$"fax"].MinimumWidth = 100;
                gridView.Columns[$"fax"].Width = 200;
                gridView.Columns[$"fax"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[$"fax"].ReadOnly = true;
                gridView.Columns[$"fax"].Visible = true;

                //９  ==担当者メールアドレス==
                gridView.Columns[$"contact_mail_address"].MinimumWidth = 100;
                gridView.Columns[$"contact_mail_address"].Width = 300;
                gridView.Columns[$"contact_mail_address"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[$"contact_mail_address"].ReadOnly = true;
                gridView.Columns[$"contact_mail_address"].Visible = true;

                //１０  ==担当者名==
                gridView.Columns[$"contact_person_name"].MinimumWidth = 100;
                gridView.Columns[$"contact_person_name"].Width = 250;
                gridView.Columns[$"contact_person_name"].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[$"contact_person_name"].ReadOnly = true;
                gridView.Columns[$"contact_person_name"].Visible = true;

                //１１  ==取込日(データ取込日)==
                gridView.Columns[$"imported_at"].MinimumWidth = 220;
                gridView.Columns[$"imported_at"].Width = 220;
                gridView.Columns[$"imported_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[$"imported_at"].ReadOnly = true;
                gridView.Columns[$"imported_at"].Visible = true;

                //１２ ==登録日時== 
                gridView.Columns[$"registered_at"].MinimumWidth = 220;
                gridView.Columns[$"registered_at"].Width = 220;
                gridView.Columns[$"registered_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[$"registered_at"].ReadOnly = true;
                gridView.Columns[$"registered_at"].Visible = true;

                //13 ==行番号追加処理==
                var colmunNumberLine = new DataGridViewTextBoxColumn();
                // The unbound column is appended at the end of the collection, so its index is
                // Count - 1; for example, 20 bound columns give index 20.
                gridView.Columns.Add(colmunNumberLine);
                var addcolIdxLine = gridView.Columns.Count - 1;
                gridView.Columns[addcolIdxLine].HeaderText = "行番号"; // ヘッダーの文字描写
                gridView.Columns[addcolIdxLine].HeaderCell.Style.Alignment
                    = DataGridViewContentAlignment.MiddleCenter;       // ヘッダーの文字描写
                
                gridView.Columns[addcolIdxLine].MinimumWidth = 100;
                gridView.Columns[addcolIdxLine].Width = 100;
                gridView.Columns[addcolIdxLine].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                // DisplayIndex 0 shows the column first on screen while it stays last in the
                // collection, so collection indexes used elsewhere, such as Columns[4], still
                // point to bound columns.
                gridView.Columns[addcolIdxLine].DisplayIndex = 0;
                gridView.Columns[addcolIdxLine].ReadOnly = true;
                gridView.Columns[addcolIdxLine].Visible = true;
                // The numbers are row positions, not data, so sorting by this column would mean
                // nothing.
                gridView.Columns[addcolIdxLine].SortMode = DataGridViewColumnSortMode.NotSortable;

                // ヘッダーの文字を日本語に差し替える。
                gridView.Columns[$"disp_kyosai_keiyaku_code"].HeaderText = "共済契約者番号";
                // The headers are set after the layout above; this order only affects the text,
                // not the widths.
                gridView.Columns[$"disp_kyosai_keiyaku_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[$"branch_code"].HeaderText = "支店コード";
                gridView.Columns[$"branch_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[$"kyosai_keiyaku_name"].HeaderText = "共済契約者名";
                gridView.Columns[$"kyosai_keiyaku_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[$"company_type_description"].HeaderText = "会社区分";
                gridView.Columns[$"company_type_description"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[$"post_code"].HeaderText = "郵便番号";
                gridView.Columns[$"post_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[$"address"].HeaderText = "住所";
                gridView.Columns[$"address"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[$"tel"].HeaderText = "電話番号";
                gridView.Columns[$"tel"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[$"fax"].HeaderText = "FAX番号";
                gridView.Columns[$"fax"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[$"contact_mail_address"].HeaderText = "担当者メールアドレス";
                gridView.Columns[$"contact_mail_address"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[$"contact_person_name"].HeaderText = "担当者名";
                gridView.Columns[$"contact_person_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[$"imported_at"].HeaderText = "データ取込日";
                gridView.Columns[$"imported_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[$"registered_at"].HeaderText = "登録日時";
                gridView.Columns[$"registered_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;


                // Runs last, because it freezes a column by index and clears the selection, and
                // both need the final column set.
                CompanyGridViewSetting(gridView);
            }
            catch (Exception e)
            {
                // Message and stack trace are logged separately, and the exception is rethrown to
                // ShowDataGrid's caller.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 会社一覧グリッドビュー　固定設定
        /// </summary>
        /// <param name="gridView"></param>
        public static void CompanyGridViewSetting(DataGridView gridView)
        {
            try
            {

                // This method is public and static, so it can set up another company grid the same
                // way. It turns off multi-select and sets full-row selection, which the select
                // handlers need.
                gridView.MultiSelect = false;
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                // Alternating rows get an Azure background to make the rows easier to tell apart.
                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;

                // 先頭から5列目までをスクロール時に固定
                gridView.Columns[4].Frozen = true;

                // Without this, a row would be preselected after binding. Clearing it makes the
                // user choose a row, and the select button shows W0024 until they do.
                gridView.ClearSelection();

            }
            catch (Exception e)
            {
                // Logged and rethrown, as in SetGridDataFormat.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 画面サイズ変更処理
        /// </summary>
        /// <param name="gridView">リサイズを行うグリッドオブジェクト</param>
        /// <param name="baseWidth"></param>
        /// <param name="baseHeight"></param>
        private void ResizeWindow(DataGridView gridView, int baseWidth, int baseHeight)
        {
            // The grid changes size by the same amount as the form does away from 1280×700.
            // Example: a form of 1400×800 gives 1200+1400−1280 = 1320 wide and 490+800−700 = 590
            // high. A form of 1000 wide gives 920, which the check below raises to 1200.
            int width = baseWidth;                                  // 本来のデータグリッド幅
            int height = baseHeight;                                // 本来のデータグリッド高さ
            Size nowSize = this.Size;                                 // フォームサイズ
            Size gridSize = gridView.Size;                            // データグリッドサイズ

            gridSize.Width = width + nowSize.Width - 1280;
            gridSize.Height = height + nowSize.Height - 700;

            //最小サイズ・元値以下にならないようにする
            if (gridSize.Width <= width)
            {
                gridSize.Width = width;
            }

            if (gridSize.Height <= height)
            {
                gridSize.Height = height;
            }
            // The size is set only once, after both values are final.
            gridView.Size = gridSize;

        }

        /// <summary>
        /// フォームを初期化する。
        /// </summary>
        private void InitializeFormControls() { }

        /// <summary>
        /// 検索結果リスト一覧表示
        /// (絞込処理実行イベント)
        /// </summary>
        private void FilterRecords()
        {
            // Skips the request while the flag is raised; the request is dropped, not queued for
            // later.
            if (_nowFiltering) return;

            // Leading and trailing spaces are trimmed, so a filter of only spaces is sent as an
            // empty string.
            _viewModel.Map.Put("FilterWord", uiTextWordFilter.Text.Trim()); // 絞込文字列
            _viewModel.Map.Put("HiddenMode", "0");
            // Passes the caller's "OnlySelectableCompany" value from this form's Map on to the
            // view model unchanged.
            _viewModel.Map.Put("OnlySelectableCompany", Map.Get("OnlySelectableCompany"));

            // Results come back later through DelegatedEvent, not as a return value.
            _viewModel.EventFilteringData();
        }

        /// <summary>
        /// グリッドより共済契約者データを設定して画面終了
        /// </summary>
        /// <param name="rowIdx"></param>
        private void SendCompanyData(int rowIdx)
        {
            // Every value is read by column name from the bound table, hidden columns included,
            // and database nulls become empty strings. Note that the contract code comes from
            // kyosai_keiyaku_code, not from the disp_kyosai_keiyaku_code column shown on screen.
            var kyosai_keiyaku_code = Util.DbNullToStringEmpty(uiGridCompanyList.Rows[rowIdx].Cells["kyosai_keiyaku_code"].Value);
            var branch_code = Util.DbNullToStringEmpty(uiGridCompanyList.Rows[rowIdx].Cells["branch_code"].Value);
            var kyosai_keiyaku_name = Util.DbNullToStringEmpty(uiGridCompanyList.Rows[rowIdx].Cells["kyosai_keiyaku_name"].Value);
            var company_name_alias = Util.DbNullToStringEmpty(uiGridCompanyList.Rows[rowIdx].Cells["company_name_alias"].Value);
            var report_type = Util.DbNullToStringEmpty(uiGridCompanyList.Rows[rowIdx].Cells["report_type"].Value);
            var cutoff_date = Util.DbNullToStringEmpty(uiGridCompanyList.Rows[rowIdx].Cells["cutoff_date"].Value);
            var corporate_number = Util.DbNullToStringEmpty(uiGridCompanyList.Rows[rowIdx].Cells["corporate_number"].Value);
            var branch_business_code = Util.DbNullToStringEmpty(uiGridCompanyList.Rows[rowIdx].Cells["branch_business_code"].Value);
            // メモリからメンバ格納したMapのそれを持ってきて設定している。
            var HashMapForCondition = (HashMap)Map.GetObject(key: "HashMapForCondition");
            // Writes into the map owned by the caller and then closes the form; the caller reads
            // these eight keys once the form has closed.
            HashMapForCondition.Put("kyosai_keiyaku_code", kyosai_keiyaku_code);
            HashMapForCondition.Put("branch_code", branch_code);
            HashMapForCondition.Put("kyosai_keiyaku_name", kyosai_keiyaku_name);
            HashMapForCondition.Put("corporate_number", corporate_number);
            HashMapForCondition.Put("company_name_alias", company_name_alias);
            HashMapForCondition.Put("report_type", report_type);
            HashMapForCondition.Put("cutoff_date", cutoff_date);
            HashMapForCondition.Put("branch_business_code", branch_business_code);
            Close();
        }

        #endregion private メソッド
    }
}
