/*
 * Shows a searchable list of construction records, lets the user pick one, and hands that record's
 * fields back through a shared condition map. The caller builds the form with kyosaiKeiyakuCode,
 * branchCode and siteId and stores a HashMap under "HashMapForCondition" in Map. On Load that map
 * is passed to the view model, and FilterRecords sends the trimmed keyword plus the three codes to
 * it. The view model answers through CallBackDelegatedEvent with a number that picks one step:
 * open the wait dialog, fill the grid, show a no-data or error message, or copy the chosen row
 * into the caller's map and close. The Select button and a grid double-click both reach the view
 * model through SelectRow.
 */
using RensaRix.Common;
using RensaRix.ViewModel.Ver2103;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NLog;

namespace RensaRix.View.Ver2103
{
    /// <summary>
    /// Resizable selection window; all searching and row lookup are done by the view model, and
    /// this class only moves values between the controls and the view model's Map.
    /// </summary>
    public class ConstructionSelectForProrateForm : RensaRix.View.Ver2207.SizableDefaultSizeBaseForm
    {
        #region "メンバー定義"

        /// <summary>
        /// Created once in the constructor; its Map is the channel for search conditions, results
        /// ("DataTableObject4", "RowCount4") and the selected record.
        /// </summary>
        private readonly ConstructionSelectForProrateFormViewModel _viewModel;
        /// <summary>
        /// True while the five guide labels are shown; flipped only by ToggleGuideLabel.
        /// </summary>
        private bool _guideFlag;
        /// <summary>
        /// When true, FilterRecords returns without searching. In this class it is set true only
        /// during LoadForm's control setup, and the callback cases 102, 109 and the error case set
        /// it back to false.
        /// </summary>
        private bool _nowFiltering;

        //按分用工事情報サーチ画面パラメータ
        private readonly string _siteId;
        /// <summary>
        /// Fixed search conditions from the caller; FilterRecords sends them with every search, so
        /// a keyword search never leaves this contract, branch and site.
        /// </summary>
        private readonly string _kyosaiKeiyakuCode;
        private readonly string _branchCode;

        #endregion

        /// <summary>
        /// ルーティング
        /// 
        /// </summary>
        /// <value>
        /// The map.
        /// </value>
        public RensaRix.Define.HashMap Map { get; }

        //ロガー宣言
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
        
        //按分用工事情報選択画面
        public ConstructionSelectForProrateForm(string kyosaiKeiyakuCode, string branchCode, string siteId)
        {
            // Controls must exist before anything below can touch them.
            InitializeComponent();

            _viewModel = new ConstructionSelectForProrateFormViewModel();
            // The caller fills this map after construction and before the form is shown; LoadForm
            // and SendConstructionData cast its "HashMapForCondition" entry to HashMap without a
            // null check, so it must be present.
            Map = new RensaRix.Define.HashMap();

            _kyosaiKeiyakuCode = kyosaiKeiyakuCode;
            _branchCode = branchCode;
            _siteId = siteId;
            // Subscribing here, before Load, means the first search started by LoadForm already
            // reports back to this form.
            InitializeDelegatedAction();
        }

        private void ConstructionSelectForm_Load(object sender, EventArgs e)
        {
            // Load is the first point where the caller's Map entries can be read, so all setup and
            // the first search start from here.
            NLogger.Info("-> ConstructionSelectForProrateForm.ConstructionSelectForm_Load ");

            //フォームロード
            LoadForm();
        }

        /// <summary>
        /// 簡易マニュアルボタン
        /// </summary>
        /// <param name="sender"> .</param>
        /// <param name="e"> .</param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForProrateForm.UiButtonManual_Click ");

            // Only changes the label visibility and button text; no data is reloaded.
            ToggleGuideLabel();
        }

        /// <summary>
        /// 選択ボタン
        /// </summary>
        /// <param name="sender"> .</param>
        /// <param name="e"> .</param>
        private void UiButtonSelect_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionSelectForProrateForm.UiButtonSelect_Click ");

            // Passes the button as sender so SelectRow takes the grid's current row instead of the
            // default index 0.
            SelectRow(sender);
        }

        /// <summary>
        /// 工事情報一覧ダブルクリック
        /// </summary>
        /// <param name="sender"> .</param>
        /// <param name="e"> .</param>
        private void UiGridConstructionList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // e.RowIndex is -1 when the column header is double-clicked; SelectRow ignores that
            // case.
            NLogger.Info("-> ConstructionSelectForProrateForm.UiGridConstructionList_CellDoubleClick ");

            //行選択
            SelectRow(sender, e.RowIndex);
        }
        /// <summary>
        /// 戻るボタン
        /// </summary>
        /// <param name="sender"> .</param>
        /// <param name="e"> .</param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            // Closing without a selection leaves the caller's condition map unchanged.
            NLogger.Info("-> ConstructionSelectForProrateForm.UiButtonClose_Click ");

            // 戻るボタン
            Close();
        }

        /// <summary>
        /// 検索ボタン
        /// </summary>
        /// <param name="sender"> .</param>
        /// <param name="e"> .</param>
        private void UiCompanySearchButton_Click(object sender, EventArgs e)
        {
            // Runs the same search as the first load, now with whatever keyword is in the text
            // box.
            NLogger.Info("-> ConstructionSelectForProrateForm.UiCompanySearchButton_Click ");

            //絞り込み
            FilterRecords();
        }
        /// <summary>
        /// グリットのソート
        /// </summary>
        /// <param name="sender"> .</param>
        /// <param name="e"> .</param>
        private void UiGridConstructionList_Sorted(object sender, EventArgs e)
        {
            // Runs after the grid has already sorted its bound DataView on one column.
            NLogger.Info("-> ConstructionSelectForProrateForm.UiGridConstructionList_Sorted ");

            //ソートの直前でおかしくなるのでここで直す
            if (uiGridConstructionList.SortedColumn.Index != uiGridConstructionList.Columns["application_construction_code"].Index)
            {
                // Rewrites the view's Sort with application_construction_code as a second key in
                // the same direction, so rows with equal values keep a stable order. For example,
                // sorting construction_name descending gives "construction_name DESC,
                // application_construction_code DESC". The cast relies on DataSource being the
                // DataTable set in ShowDataGrid.
                DataView view = (uiGridConstructionList.DataSource as DataTable).DefaultView;
                if (uiGridConstructionList.SortOrder == SortOrder.Ascending)
                {
                    view.Sort = uiGridConstructionList.SortedColumn.Name + " ASC, application_construction_code ASC";
                }
                else
                {
                    // The grid's column Name is used as the DataTable column name, which holds for
                    // columns generated from the bound table.
                    view.Sort = uiGridConstructionList.SortedColumn.Name + " DESC, application_construction_code DESC";
                }
            }

            // 行番号列再設定
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridConstructionList);
        }

        #region "デリゲートイベント"

        /// <summary>
        /// デリゲートを初期化する。
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // The view model raises this event for load, list, no-data, error and send steps;
                // see CallBackDelegatedEvent.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                // Writes the exception to the console and rethrows, so a failed subscription still
                // stops the constructor.
                Console.WriteLine(ex);
                throw;
            }
        }
        /// <summary>
        /// デリゲートイベント
        /// (呼び出されるデリゲートの引数として利用するメソッド)
        /// </summary>
        /// <param name="e">These are the arguments.</param>
        private void CallBackDelegatedEvent(ViewModel.BaseViewModel.MyEventArgs e)
        {
            // The numbers match the view model's DelegateNumber values. Any number not listed here
            // is treated as an error and shows message E0001.
            switch (e.DelegateNumber)
            {
                //ロード
                case 101:
                    //待つ画面オープンするスレッド
                    Thread th = new Thread(OpenWaitDialogThreadExec);
                    // A background thread lets the process exit even if this thread is still
                    // running; it only marshals ShowWaitDialog onto the UI thread.
                    th.IsBackground = true;
                    th.Start();
                    break;
                 
                //データ送る
                case 2:
                    // Copies the chosen record into the caller's map and closes the form; it is
                    // called directly, without Invoke.
                    SendConstructionData();
                    break;

                //一覧表示
                case 102:
                    // Invoke runs ShowDataGrid on the thread that owns the form and waits for it,
                    // so the grid is fully bound before the wait dialog closes.
                    Invoke((MethodInvoker)ShowDataGrid);
                    //待つ画面を閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();

                    //絞込み解除
                    _nowFiltering = false;

                    // Clearing the flag lets the next search button press start a new search.
                    break;

                //対象なし
                case 109:
                    //待つ画面を閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();
                    // Here the wait dialog is closed before the warning is shown, the reverse of
                    // the order used in case 102.
                    Invoke((MethodInvoker)ShowNoData);

                    //絞込み解除
                    _nowFiltering = false;

                    break;

                //エラー
                default:
                    //待つ画面を閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();
                    // Covers every DelegateNumber other than 101, 2, 102 and 109.
                    Invoke((MethodInvoker)ShowError);

                    //絞込み解除
                    _nowFiltering = false;
                    break;
            }
        }
        private void OpenWaitDialogThreadExec()
        {
            // Invoke blocks only this worker thread until the UI thread has opened the dialog; the
            // code that raised case 101 is not held.
            Invoke((MethodInvoker)ShowWaitDialog);
        }
        private void ShowWaitDialog()
        {
            // The dialog is owned by this form and stays open until a later callback calls
            // CloseWaitDialog.
            BrisaTra.CommonTools.OpenWaitDialog(this, "工事情報を検索しています...");
        }
        private void ShowNoData()
        {
            // W0029 is shown when the search matched no records; the grid keeps whatever it showed
            // before.
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0029");
        }
        private void ShowError()
        {
            // E0001 is the fallback for any unknown callback number.
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
        }

        #endregion

        /// <summary>
        /// グリッドビューの表示
        /// </summary>
        private void ShowDataGrid()
        {
            //グリッドコンポーネントプロパティ、メソッド制御停止
            ApplicationCommon.StopAutoSize(uiGridConstructionList);

            //項目の削除
            uiGridConstructionList.Columns.Clear();
            //読取りDB対象を行リスト格納
            uiGridConstructionList.DataSource = _viewModel.Map.GetObject("DataTableObject4");

            //ラベルに条数設定
            uiLabelConstructionCount.Text = _viewModel.Map.Get("RowCount4") + " 件";

            //データ表示フォーマット設定
            SetGridDataFormat(uiGridConstructionList);

            // 行番号列再設定
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridConstructionList);
        }

        /// <summary>
        /// グリッドビューのセット
        /// </summary>
        /// <param name="gridView"></param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            // Depends on the columns of the bound table being in a fixed order, because most
            // columns are found by index rather than by name.
            try
            {
                //読取専用を解除
                gridView.ReadOnly = false;

                //列数取得
                int columnsCount = gridView.Columns.Count;

                // 一旦全項目非表示にする
                for (int i = 0; i < columnsCount; i++)
                {
                    // Hiding every column first means any column not shown below stays hidden,
                    // such as index 11, which is never touched here, and those explicitly set to
                    // false (7, 9, 10).
                    gridView.Columns[i].Visible = false;
                }

                //表示フォント初期化
                var strFontName = "MS UI Gothic";
                // The grid Font (12pt) is used by the column headers, and DefaultCellStyle.Font
                // (15.75pt) overrides it for the data cells.
                var gridOldFontSize = 12f;
                var gridNewFontSize = 15.75f;
                Font oldFont = new Font(strFontName, gridOldFontSize);
                Font newFont = new Font(strFontName, gridNewFontSize);
                gridView.Font = oldFont;
                gridView.DefaultCellStyle.Font = newFont;

                //----表示データ化フォーマット------

                //工事コード
                gridView.Columns["application_construction_code"].Visible = true; // 表示する
                // Both the minimum and the starting width are set; the user can resize down to the
                // minimum.
                gridView.Columns["application_construction_code"].MinimumWidth = 100; // 列幅制限 (最小)
                gridView.Columns["application_construction_code"].Width = 250;
                gridView.Columns["application_construction_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns["application_construction_code"].ReadOnly = true; // 編集不可
                // Display index 0 here is temporary: the row-number column added below also takes
                // index 0, which moves this column to display index 1.
                gridView.Columns["application_construction_code"].DisplayIndex = 0; // 行ナンバー位置を移動

                //工事名
                gridView.Columns[1].Visible = true;
                gridView.Columns[1].MinimumWidth = 100;
                gridView.Columns[1].Width = 300;
                gridView.Columns[1].ReadOnly = true;
                //発注者
                gridView.Columns[2].Visible = true;
                gridView.Columns[2].MinimumWidth = 100;
                gridView.Columns[2].Width = 200;
                gridView.Columns[2].ReadOnly = true;
                //受注者
                gridView.Columns[3].Visible = true;
                gridView.Columns[3].MinimumWidth = 100;
                gridView.Columns[3].Width = 200;
                gridView.Columns[3].ReadOnly = true;

                //共済契約者番号
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Visible = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].MinimumWidth = 120;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Width = 150;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].ReadOnly = true;
                // Display index 4 keeps this column between the contractor column (index 3) and
                // the branch code (index 5).
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DisplayIndex = 4; // 行ナンバー位置を移動

                //支店コード
                gridView.Columns[5].Visible = true;
                gridView.Columns[5].MinimumWidth = 50;
                gridView.Columns[5].Width = 100;
                gridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns[5].ReadOnly = true;
                //元請会社名
                gridView.Columns[6].Visible = true;
                gridView.Columns[6].MinimumWidth = 100;
                gridView.Columns[6].Width = 200;
                gridView.Columns[6].ReadOnly = true;
                //報告区分
                gridView.Columns[7].Visible = false;
                // Index 7 is configured but stays hidden; its header is still set below.
                gridView.Columns[7].MinimumWidth = 50;
                gridView.Columns[7].Width = 100;
                gridView.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns[7].ReadOnly = true;
                //データ区分
                gridView.Columns[8].Visible = true;
                gridView.Columns[8].MinimumWidth = 50;
                gridView.Columns[8].Width = 100;
                gridView.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns[8].ReadOnly = true;
                //事業コード
                gridView.Columns[9].Visible = false;
                // Indexes 9 and 10 are configured and titled but kept hidden.
                gridView.Columns[9].MinimumWidth = 50;
                gridView.Columns[9].Width = 150;
                gridView.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns[9].ReadOnly = true;
                //支店事業コード
                gridView.Columns[10].Visible = false;
                gridView.Columns[10].MinimumWidth = 50;
                gridView.Columns[10].Width = 150;
                gridView.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns[10].ReadOnly = true;

                //工事開始日
                gridView.Columns[12].Visible = true;
                gridView.Columns[12].MinimumWidth = 100;
                gridView.Columns[12].Width = 150;
                gridView.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns[12].ReadOnly = true;
                //工事終了日
                gridView.Columns[13].Visible = true;
                gridView.Columns[13].MinimumWidth = 100;
                gridView.Columns[13].Width = 150;
                gridView.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns[13].ReadOnly = true;
                //締日
                gridView.Columns[14].Visible = true;
                gridView.Columns[14].MinimumWidth = 50;
                gridView.Columns[14].Width = 100;
                gridView.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns[14].ReadOnly = true;

                //データ取込日時
                gridView.Columns[15].Visible = true;
                // Width and minimum width are both 220, so this column starts at its narrowest
                // allowed size.
                gridView.Columns[15].MinimumWidth = 220;   // 列幅制限 (最小)
                gridView.Columns[15].Width = 220;
                gridView.Columns[15].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns[15].ReadOnly = true;
                //登録日時
                gridView.Columns[16].MinimumWidth = 220;   // 列幅制限 (最小)
                gridView.Columns[16].Width = 220;
                gridView.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; // 文字位置
                gridView.Columns[16].ReadOnly = true;
                // Index 16 is the same column as "registered_at", whose header is set by name
                // below.
                gridView.Columns[16].Visible = true;

                //行番号追加
                DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
                // An unbound text column appended after the data columns;
                // ApplicationCommon.SetGridViewLineNumberColumns fills it after binding and after
                // each sort.
                gridView.Columns.Add(col2);
                // The new column is the last one, so its index is Count - 1. For example, with 17
                // data columns it lands at index 17.
                int cntCol2 = gridView.Columns.Count - 1;
                gridView.Columns[cntCol2].HeaderText = "行番号";
                gridView.Columns[cntCol2].MinimumWidth = 80; // 列幅制限 (最小)
                gridView.Columns[cntCol2].Width = 80;
                gridView.Columns[cntCol2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; // ヘッダーの文字位置
                gridView.Columns[cntCol2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; // 文字位置
                // Moves the row numbers to the leftmost display position.
                gridView.Columns[cntCol2].DisplayIndex = 0; // 行ナンバー位置を移動
                gridView.Columns[cntCol2].ReadOnly = true;

                //----table用項目名

                //工事コード
                gridView.Columns["application_construction_code"].HeaderText = "工事コード";
                // Headers are set after layout; if a column name is missing, the lookup fails and
                // the catch below logs and rethrows.
                gridView.Columns["application_construction_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; // ヘッダーの文字位置
                //工事名
                gridView.Columns[1].HeaderText = "工事名";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //発注者
                gridView.Columns[2].HeaderText = "発注者";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //受注者
                gridView.Columns[3].HeaderText = "受注者";
                gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //共済契約者番号
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderText = "共済契約者番号";
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; // ヘッダーの文字位置
                //支店コード
                gridView.Columns[5].HeaderText = "支店コード";
                gridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //元請会社名
                gridView.Columns[6].HeaderText = "元請会社名";
                gridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //報告区分
                gridView.Columns[7].HeaderText = "報告区分";
                gridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //データ区分
                gridView.Columns[8].HeaderText = "データ区分";
                //データ区分
                gridView.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //事業コード
                gridView.Columns[9].HeaderText = "事業コード";
                // Hidden columns still get headers, so showing them later needs only Visible =
                // true.
                gridView.Columns[9].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //支店事業コード
                gridView.Columns[10].HeaderText = "支店事業コード";
                gridView.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //工事開始日
                gridView.Columns[12].HeaderText = "工事開始日";
                gridView.Columns[12].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //工事終了日
                gridView.Columns[13].HeaderText = "工事終了日";
                gridView.Columns[13].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //締日
                gridView.Columns[14].HeaderText = "締日";
                gridView.Columns[14].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //データ取込日時
                gridView.Columns[15].HeaderText = "データ取込日時";
                gridView.Columns[15].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //登録日時
                gridView.Columns["registered_at"].HeaderText = "登録日時";
                // Looked up by name rather than by index 16; both must refer to the same column
                // for the header and the width settings to match.
                gridView.Columns["registered_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //グリット用設定共通化
                CompanyGridViewSetting(gridView);

                //未加入文字列置き換え
                foreach (var row in gridView.Rows.Cast<DataGridViewRow>())
                {
                    // If corporate_number holds any text, the contract number cell is replaced
                    // with "未加入". A DBNull cell converts to an empty string, so those rows keep
                    // their original value. This runs after binding, so a later rebind restores
                    // the original values.
                    row.Cells["KyosaiKeiyakuCodeDisplay"].Value = !String.IsNullOrEmpty(row.Cells["corporate_number"].Value.ToString()) ? "未加入" : row.Cells["KyosaiKeiyakuCodeDisplay"].Value;
                }

            }
            catch (Exception e)
            {
                // Logs the message and stack trace, then rethrows so the callback that called
                // ShowDataGrid sees the failure.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                // Rethrowing with throw keeps the original stack trace.
                throw;
            }
        }


        /// <summary>
        /// グリットビュー共通設定
        /// </summary>
        /// <param name="gridView"></param>
        private static void CompanyGridViewSetting(DataGridView gridView)
        {
            // Applies the shared selection and appearance rules after the columns are laid out; it
            // needs at least two columns because index 1 is frozen.
            try
            {
                //複数行選択不可
                gridView.MultiSelect = false;
                //セル単位での選択を不可、行単位のみ
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                //行項目の非表示
                gridView.RowHeadersVisible = false;

                //行の追加を不可
                gridView.AllowUserToAddRows = false;
                //行のリサイズ禁止
                gridView.AllowUserToResizeRows = false;

                //セル編集不可
                gridView.EditMode = DataGridViewEditMode.EditProgrammatically;

                // 明細の背景色を交互に変更
                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;

                // 指定したカラムを固定(0から開始)
                gridView.Columns[1].Frozen = true;

                // 初期選択状態を解除する
                gridView.ClearSelection();
            }
            catch (Exception ex)
            {
                // メインビューのエラーログ取得
                NLogger.Error(ex.Message);
                // Same log-and-rethrow pattern as SetGridDataFormat.
                NLogger.Error(ex.StackTrace);

                // The exception goes on up through SetGridDataFormat's own handler, so it is
                // logged twice.
                throw;
            }
        }

        /// <summary>
        /// フォームのサイズを変更した直後に発生する
        /// </summary>
        private void ConstructionSelectForm_Resize(object sender, EventArgs e)
        {
            // 1200 x 490 is the grid's size in the designer, used as the minimum; ResizeWindow
            // compares the form against a 1280 x 700 window.
            ResizeWindow(uiGridConstructionList, 1200, 490);
        }

        /// <summary>
        /// DataGridViewのサイズを変更するメソッド
        /// </summary>
        /// <param name="gridView">DataGridViewのインスタンス</param>
        /// <param name="baseWidth">基本となるフォームの幅</param>
        /// <param name="baseHeight">基本となるフォームの高さ</param>
        private void ResizeWindow(DataGridView gridView, int baseWidth, int baseHeight)
        {
            // baseFormWidth and baseFormHeight are the grid's minimum size, not the form's.
            int baseFormWidth = baseWidth; int baseFormHeight = baseHeight;

            // Uses the outer window Size, not ClientSize. The form's change from 1280 x 700 is
            // added to the grid's base size.
            int deltaFormWidth = Size.Width - 1280;
            int deltaFormHeight = Size.Height - 700;

            Size gridSize = gridView.Size;
            // Example: a 1400 x 760 window gives a grid of 1200+120 by 490+60, which is 1320 x
            // 550.
            gridSize.Width = baseFormWidth + deltaFormWidth;
            gridSize.Height = baseFormHeight + deltaFormHeight;

            // A window smaller than the base gives a negative change. For example, 1200 x 650
            // would give 1120 x 440, so both are clamped back to 1200 x 490.
            if (gridSize.Width <= baseFormWidth)
            {
                gridSize.Width = baseFormWidth;
            }
            if (gridSize.Height <= baseFormHeight)
            {
                gridSize.Height = baseFormHeight;
            }
            // Size is a struct copy, so the new value must be assigned back for the grid to
            // change.
            gridView.Size = gridSize;
        }

        /// <summary>
        /// ガイド、ラベルの表示切替
        /// </summary>
        private void ToggleGuideLabel()
        {
            // Each click flips between showing and hiding; the button text names the action the
            // next click will take.
            _guideFlag = !_guideFlag;
            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }
            // Only these five guide labels are toggled; the designer creates all five hidden.
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;
        }

        /// <summary>
        /// 初期値セット
        /// </summary>
        private void InitializeFormControls()
        {
            // コントロールの初期設定
            // 件数
            uiLabelConstructionCount.Text = "0 件";
        }

        /// <summary>
        /// フィルタリング
        /// </summary>
        private void FilterRecords()
        {
            // Skips the search entirely while the flag is set. The flag is not set here, so
            // repeated clicks each start a search unless another step has set it.
            if (_nowFiltering)
            {
                return;
            }

            //キーワード格納
            _viewModel.Map.Put("FilterWord", uiTextSearchWord.Text.Trim());
            // HiddenMode "1" is read by the view model; its meaning is not defined in this class.
            _viewModel.Map.Put("HiddenMode", "1");

            //条件セット
            _viewModel.Map.Put("kyosai_keiyaku_code", _kyosaiKeiyakuCode);
            // These keys are written again on every search, so the view model always sees the
            // constructor's values.
            _viewModel.Map.Put("branch_code", _branchCode);
            _viewModel.Map.Put("site_id", _siteId);

            //検索実行
            _viewModel.EventFilteringData();
        }

        /// <summary>
        /// 選択された工事情報を呼び出し元の条件に引き渡して閉じる
        /// </summary>
        private void SendConstructionData()
        {
            // Reads the record the view model placed under "HashMapForCondition" when a row was
            // chosen. It must be a HashMap, or the cast throws.
            Define.HashMap selected = (Define.HashMap)_viewModel.Map.GetObject("HashMapForCondition");
            // The caller's map, supplied through Map before Load. Writing into it is how the
            // caller receives the result after the form closes.
            Define.HashMap condition = (Define.HashMap)Map.GetObject("HashMapForCondition");

            // Copies 17 fixed keys; keys the selected map does not hold are written with whatever
            // Get returns for a missing key.
            condition.Put("kyosai_keiyaku_code", selected.Get("kyosai_keiyaku_code"));
            condition.Put("branch_code", selected.Get("branch_code"));
            condition.Put("kyosai_keiyaku_name", selected.Get("kyosai_keiyaku_name"));
            condition.Put("company_name_alias", selected.Get("company_name_alias"));
            condition.Put("construction_code", selected.Get("construction_code"));
            condition.Put("construction_name", selected.Get("construction_name"));
            condition.Put("construction_starting_date", selected.Get("construction_starting_date"));
            condition.Put("construction_completion_date", selected.Get("construction_completion_date"));
            condition.Put("cutoff_date", selected.Get("cutoff_date"));
            condition.Put("construction_status", selected.Get("construction_status"));
            condition.Put("electronic_application_status", selected.Get("electronic_application_status"));
            condition.Put("site_id", selected.Get("site_id"));
            condition.Put("site_id_sub_number", selected.Get("site_id_sub_number"));
            condition.Put("jv_status", selected.Get("jv_status"));
            condition.Put("branch_business_code", selected.Get("branch_business_code"));
            condition.Put("multiple_construction_aggregation_status", selected.Get("multiple_construction_aggregation_status"));
            condition.Put("application_construction_code", selected.Get("application_construction_code"));

            // Closes only after every key is copied, so the caller reads a complete record.
            Close();
        }

        /// <summary>
        /// フォーム初期表示
        /// </summary>
        private void LoadForm()
        {
            //タイトルにバージョン情報付与
            string mTitle = ApplicationCommon.GetAssemblyProductName() + " - 按分用工事情報選択 ";
            // Replaces the designer's title with the assembly product name plus the screen name.
            Text = mTitle;

            //初期表示設定
            _nowFiltering = true;
            // Holds the search guard on while the controls are reset, so nothing raised during
            // setup starts a search.
            InitializeFormControls();
            // Released before the first FilterRecords call below, which would otherwise return
            // without searching.
            _nowFiltering = false;

            //条件引継ぎ
            object objKeiyakuForCondition = Map.GetObject("HashMapForCondition");
            // Gives the view model the caller's map under the same key; the cast fails if the
            // caller stored another type there.
            _viewModel.Map.Put("HashMapForCondition", (Define.HashMap)objKeiyakuForCondition);

            //工事情報一覧表示
            FilterRecords();

        }

        /// <summary>
        /// 一覧から選択された行の情報を次の画面で表示
        /// </summary>
        private void SelectRow(object sender, int rowIndex = 0)
        {
            // 行がなければ終わる
            if (rowIndex < 0)
            {
                // A negative index means the header row was double-clicked; no row is sent to the
                // view model.
                return;
            }

            // Only the Select button uses the current row; a double-click keeps the clicked index.
            if (sender == uiButtonSelect)
            {
                if (uiGridConstructionList.CurrentRow == null)
                {
                    // W0030 is shown when no row is current, for example after a search that
                    // returned no rows.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0030");
                    return;
                }
                // Replaces the default 0 with the highlighted row's index.
                rowIndex = uiGridConstructionList.CurrentRow.Index;
            }

            // Passes this form's Map and the grid so the view model can read the row and, on
            // success, raise callback 2.
            _viewModel.SelectRow(Map, uiGridConstructionList, rowIndex);
        }

        /// <summary>
        /// Disposes the designer's components container when present, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstructionSelectForProrateForm));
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
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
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
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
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
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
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
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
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
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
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
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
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
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(855, 447);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Size = new System.Drawing.Size(340, 80);
            this.uiLabelGuide07.TabIndex = 374;
            this.uiLabelGuide07.Text = "【データ区分】\r\n　空欄：外部ファイル取込での作成を表します。\r\n　手動：工事情報を手動で追加・編集したことを\r\n　　　　 表します。";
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
            // ConstructionSelectForProrateForm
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
            this.Name = "ConstructionSelectForProrateForm";
            this.Text = "就労報告書作成ツール - 工事情報一覧";
            this.Load += new System.EventHandler(this.ConstructionSelectForm_Load);
            this.Resize += new System.EventHandler(this.ConstructionSelectForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The designer's component container; InitializeComponent here never assigns it, so
        /// Dispose checks it for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelConstructionCount;
        private System.Windows.Forms.Label uiLabelGuide06;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelDescription;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonClose;
        /// <summary>
        /// Its DataSource and columns are replaced on every successful search by ShowDataGrid.
        /// </summary>
        private System.Windows.Forms.DataGridView uiGridConstructionList;
        private System.Windows.Forms.Button uiButtonSearch;
        /// <summary>
        /// Its text is trimmed and sent as "FilterWord" on each search.
        /// </summary>
        private System.Windows.Forms.TextBox uiTextSearchWord;
        /// <summary>
        /// Compared by reference in SelectRow to tell a button press from a double-click.
        /// </summary>
        private System.Windows.Forms.Button uiButtonSelect;
        private System.Windows.Forms.Label uiLabelGuide07;
        private System.Windows.Forms.Button uiButtonManual;
    }
}
