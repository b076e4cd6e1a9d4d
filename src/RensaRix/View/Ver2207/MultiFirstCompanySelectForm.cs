/*
 * Shows three linked grids: construction sites, the own companies under the chosen site, and the
 * first-tier companies of the chosen own company. Clicking a row fills the next grid down.
 * Clicking a first-tier row marks it as the own company's one Selected item. The Selected item
 * also carries the own company's OwnTotalStampsSum, and all others get 0. MultiFirstData is the
 * caller's object and is changed in place, so flags set here reach the caller directly; closing
 * also writes back the last site and own-company ids. The auto button rebuilds MultiFirstData from
 * a deep copy of the first-bind backup and redraws without reformatting columns.
 */
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using RensaRix.View.Helper;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// Ver2207機能追加 　同現場複数一次会社選択画面
    /// </summary>
    public class MultiFirstCompanySelectForm : SizableDefaultSizeBaseForm
    {
        #region Field

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 選択された現場データ
        /// </summary>
        private MultiFirstCompanyConstructionInfo _currentConstruction;

        /// <summary>
        /// 選択された事業者データ
        /// </summary>
        private MultiFirstCompanyOwnInfo _currentOwn;

        /// <summary>
        /// 初回バインド時の一次会社情報
        /// </summary>
        private MultiFirstCompanyData _multiFirstDataFirstBuckup;

        #endregion

        #region Property

        /// <summary>
        /// 同現場複数一次会社情報
        /// </summary>
        public MultiFirstCompanyData MultiFirstData { get; set; }

        #endregion

        /// <summary>
        /// バインドを初期化
        /// </summary>
        BindingSource _customersBindingSourceConstruction = new BindingSource();
        /// <summary>
        /// Source for the own-company grid; its DataSource is replaced whenever a site row is
        /// clicked or ShowDataGrid runs, while the grid keeps pointing at this same BindingSource.
        /// </summary>
        BindingSource _customersBindingSourceOwn = new BindingSource();
        /// <summary>
        /// Source for the first-tier grid; replaced on every own-company click, emptied on every
        /// site click, and rebound by ShowDataGrid.
        /// </summary>
        BindingSource _customersBindingSourceFirst = new BindingSource();

        /// <summary>
        /// コンストラクタ (※MultiFirstDataFirstBuckupはバインド時の一次会社情報←クリアできない)
        /// </summary>
        /// <param name="multiFirstData"></param>
        public MultiFirstCompanySelectForm(MultiFirstCompanyData multiFirstData, MultiFirstCompanyData multiFirstDataFirstBuckup)
        {
            // Must run first: it creates the grids and buttons and wires the Load, Shown, button
            // and CellClick handlers that use the fields below.
            InitializeComponent();

            // The reference is kept, not copied, so every Selected flag and OwnTotalStampsSum
            // written by this form is seen by the caller after the form closes.
            MultiFirstData = multiFirstData;
            // Read only by the auto button, which deep-copies it before use, so the backup keeps
            // the first-bind state however often the button is pressed.
            _multiFirstDataFirstBuckup = multiFirstDataFirstBuckup;
        }

        /// <summary>
        /// 同現場複数一次会社選択画面_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiFirstCompanySelectForm_Load(object sender, System.EventArgs e)
        {
            NLogger.Info($"-> {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name} ");

            // Load runs before the first display, so the grids are bound and formatted (firstBind
            // true) before the Shown warning can appear over them.
            this.LoadForm();
        }

        /// <summary>
        /// 同現場複数一次会社選択画面_Shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiFirstCompanySelectForm_Shown(object sender, System.EventArgs e)
        {
            NLogger.Info($"-> {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name} ");

            // True when any own company under any site has OwnWorkingExistsMark equal to "○"; with
            // an empty site list or empty own lists Any returns false and no warning is shown.
            if (this.MultiFirstData.ConstructionInfoList.Any(x => x.OwnInfoList.Any(y => y.OwnWorkingExistsMark == "○")))
            {
                // The text comes from the helper by message id; the box is OK-only, so no answer
                // is read and the form stays open either way.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0459");
            }
        }

        /// <summary>
        /// 同現場複数一次会社選択画面＿自動選択ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonAuto_Click(object sender, EventArgs e)
        {
            NLogger.Info($"-> {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name} ");

            // Fills MultiFirstData, the caller's object, with a fresh copy of the data captured at
            // first bind. ShowDataGrid(false) then reads LastSelectedSiteId,
            // LastSelectedOwnCcusCompanyId and the Selected flags from it, so the grids go back to
            // the initial choice, later edits reach the caller, and the backup stays untouched.
            var firstData = BrisaTra.Util.DeepClone(this._multiFirstDataFirstBuckup);
            // The lists are replaced, not merged, so every first-tier choice made since load is
            // dropped, while MultiFirstData itself stays the same object the caller holds.
            MultiFirstData.ConstructionInfoList = firstData.ConstructionInfoList;
            MultiFirstData.LastSelectedSiteId = firstData.LastSelectedSiteId;
            MultiFirstData.LastSelectedOwnCcusCompanyId = firstData.LastSelectedOwnCcusCompanyId;

            //画面描画
            this.ShowDataGrid(false);
        }

        /// <summary>
        /// 同現場複数一次会社選択画面＿戻るボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info($"-> {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name} ");

            //選択された現場と事業者を保持する
            this.MultiFirstData.LastSelectedSiteId = this._currentConstruction.SiteId;
            // These ids are what ShowDataGrid later looks up with First, so writing them back lets
            // the next opening with this data restore the same site and own-company rows.
            this.MultiFirstData.LastSelectedOwnCcusCompanyId = this._currentOwn.OwnCcusCompanyId;

            // No DialogResult is set, so the caller can learn the outcome only from the changed
            // MultiFirstData.
            this.CloseForm();
        }

        /// <summary>
        /// 同現場複数一次会社選択画面_現場マスタグリッドセルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridConstruction_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info($"-> {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name} ");

            //現場選択
            this._currentConstruction = (MultiFirstCompanyConstructionInfo)this.uiGridConstruction.CurrentRow.DataBoundItem;

            //事業者を表示
            this._customersBindingSourceOwn.DataSource = this._currentConstruction.OwnInfoList.OrderBy(x => x.OwnCcusCompanyId).ToList();
            // ResetBindings(false) signals a list change without a schema change, so the column
            // widths, headers and hidden columns set at first bind are kept.
            this._customersBindingSourceOwn.ResetBindings(false);
            // No own-company row looks chosen after a site change; _currentOwn keeps its previous
            // value until a row in the own grid is clicked.
            this.uiGridOwn.ClearSelection();

            ////一次会社を初期化
            this._customersBindingSourceFirst.DataSource = new List<MultiFirstCompanyFirstInfo>();
            // An empty list blanks the first-tier grid only; the Selected flags in the data are
            // not touched.
            this._customersBindingSourceFirst.ResetBindings(false);
        }

        /// <summary>
        /// 同現場複数一次会社選択画面_事業者マスタグリッドセルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridOwn_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info($"-> {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name} ");

            //事業者選択
            this._currentOwn = (MultiFirstCompanyOwnInfo)this.uiGridOwn.CurrentRow.DataBoundItem;

            //一次会社を表示
            this._customersBindingSourceFirst.DataSource = this._currentOwn.FirstInfoList.OrderBy(x => x.FirstCcusCompanyId).ToList();

            //トータルスタンプ設定
            foreach (var item in this._currentOwn.FirstInfoList)
            {
                // Puts the total only on the Selected row. Example: OwnTotalStampsSum 12 and three
                // first-tier items with the second Selected gives 0, 12, 0 in the grid.
                if (item.Selected)
                {
                    item.OwnTotalStampsSum = this._currentOwn.OwnTotalStampsSum;
                }
                else
                {
                    item.OwnTotalStampsSum = 0;
                }
            }
            // The bound list is a sorted copy holding the same item objects, so the values set in
            // the loop show once the bindings are reset.
            this._customersBindingSourceFirst.ResetBindings(false);

            //前回選んだ選択行を探す
            var selectedOwn = this._currentOwn.FirstInfoList.FirstOrDefault(x => x.Selected);
            // The index is looked up in the same FirstCcusCompanyId ordering that was bound above,
            // so list position equals grid row index. With no item Selected, nothing is marked.
            var indexOfList = this._currentOwn.FirstInfoList.OrderBy(x => x.FirstCcusCompanyId).ToList().IndexOf(selectedOwn);
            // IndexOf returns -1 when FirstOrDefault found nothing, so a row is marked only when a
            // Selected item exists.
            if (indexOfList >= 0)
            {
                this.uiGridFirst.Rows[indexOfList].Selected = true;
            }

        }

        /// <summary>
        /// 同現場複数一次会社選択画面_一次会社マスタグリッドセルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridFirst_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info($"-> {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name}.{System.Reflection.MethodBase.GetCurrentMethod().Name} ");

            // The grid is bound to a List<MultiFirstCompanyFirstInfo>, so the row's bound item
            // casts directly to the clicked first-tier company.
            var selectedFirst = (MultiFirstCompanyFirstInfo)this.uiGridFirst.CurrentRow.DataBoundItem;

            //Selectedフラグを切り替えます
            foreach (var item in this._currentOwn.FirstInfoList)
            {
                //クリックしたインスタンス
                if (item == selectedFirst)
                {
                    // Matched by reference, which works because the bound sorted list holds the
                    // same objects as FirstInfoList; after the loop the clicked item is the only
                    // Selected one and the only one carrying the total.
                    item.Selected = true;

                    //トータルスタンプ設定
                    item.OwnTotalStampsSum = this._currentOwn.OwnTotalStampsSum;
                }
                else
                {
                    item.Selected = false;

                    //トータルスタンプ設定
                    item.OwnTotalStampsSum = 0;
                }
            }
            // Repaints the first-tier grid so the total column moves to the newly clicked row.
            this._customersBindingSourceFirst.ResetBindings(false);
        }

        /// <summary>
        /// 同現場複数一次会社選択画面_フォームロード
        /// </summary>
        private void LoadForm()
        {
            // Passing true makes ShowDataGrid apply column formatting, which is done only on this
            // first bind.
            this.ShowDataGrid(true);
        }

        /// <summary>
        /// 同現場複数一次会社選択画面_フォーム閉じる
        /// </summary>
        private void CloseForm()
        {
            this.Close();
        }

        /// <summary>
        /// グリッドの表示処理
        /// </summary>
        private void ShowDataGrid(bool firstBind)
        {
            //--------------------
            //グリッドに切替
            //--------------------
            ApplicationCommon.StopAutoSize(this.uiGridConstruction);

            // Bound as a SiteId-sorted copy, so grid row i is element i of that ordering; the
            // index below is computed with the same ordering for that reason.
            this._customersBindingSourceConstruction.DataSource = this.MultiFirstData.ConstructionInfoList.OrderBy(x => x.SiteId).ToList();
            this.uiGridConstruction.DataSource = this._customersBindingSourceConstruction;

            //選択された現場のIndexを保持
            this._currentConstruction = this.MultiFirstData.ConstructionInfoList.Where(x => x.SiteId == this.MultiFirstData.LastSelectedSiteId).First();
            // Requires LastSelectedSiteId to match a site, or First throws and the form fails to
            // load. Example: SiteIds 30, 10, 20 with last 20 sort to 10, 20, 30, giving index 1.
            var indexOfSelectedCurrentConstruction = this.MultiFirstData.ConstructionInfoList.OrderBy(x => x.SiteId).ToList().IndexOf(this._currentConstruction);

            //--------------------
            //グリッドに切替
            //--------------------
            ApplicationCommon.StopAutoSize(this.uiGridOwn);

            // Sorted by OwnCcusCompanyId so row positions match the index computed below with the
            // same ordering.
            this._customersBindingSourceOwn.DataSource = this._currentConstruction.OwnInfoList.OrderBy(x => x.OwnCcusCompanyId).ToList();
            this.uiGridOwn.DataSource = this._customersBindingSourceOwn;

            //選択された事業者のIndexを保持
            this._currentOwn = this._currentConstruction.OwnInfoList.Where(x => x.OwnCcusCompanyId == this.MultiFirstData.LastSelectedOwnCcusCompanyId).First();
            // Same rule as for sites: LastSelectedOwnCcusCompanyId must exist under the restored
            // site, otherwise First throws.
            var indexOfSelectedCurrentOwn = this._currentConstruction.OwnInfoList.OrderBy(x => x.OwnCcusCompanyId).ToList().IndexOf(this._currentOwn);


            //--------------------
            //グリッドに切替
            //--------------------
            ApplicationCommon.StopAutoSize(this.uiGridFirst);
            // Rows follow FirstCcusCompanyId order, the same ordering sortedCurrentOwn uses for
            // the index.
            this._customersBindingSourceFirst.DataSource = this._currentOwn.FirstInfoList.OrderBy(x => x.FirstCcusCompanyId).ToList();
            this.uiGridFirst.DataSource = this._customersBindingSourceFirst;

            //選択された一次会社のIndexを保持
            var selectedCurrentFirst = this._currentOwn.FirstInfoList.Where(x => x.Selected).FirstOrDefault();
            var sortedCurrentOwn = this._currentOwn.FirstInfoList.OrderBy(x => x.FirstCcusCompanyId).ToList();
            // The index is -1 when the current own company's list has no Selected item.
            var indexOfSelectedCurrentFirst = sortedCurrentOwn.IndexOf(selectedCurrentFirst);
            // Runs only when some item is Selected. The first Selected item in list order keeps
            // the flag and the total, and every other item is cleared to false and 0. With no
            // Selected item, the totals are left as they were.
            if (selectedCurrentFirst != null)
            {
                //トータルスタンプ設定
                foreach (var item in this._currentOwn.FirstInfoList)
                {
                    if (item == selectedCurrentFirst)
                    {
                        item.Selected = true;

                        //トータルスタンプ設定
                        item.OwnTotalStampsSum = this._currentOwn.OwnTotalStampsSum;
                    }
                    else
                    {
                        item.Selected = false;

                        //トータルスタンプ設定
                        item.OwnTotalStampsSum = 0;
                    }
                }
            }

            //初回画面描画はグリッドの書式設定が必要
            if (firstBind)
            {
                //グリッドに表示するデータを設定
                this.SetGridDataFormatConstruction(this.uiGridConstruction);
                this.SetGridDataFormatOwn(this.uiGridOwn);
                this.SetGridDataFormatFirst(this.uiGridFirst);
            }
            else
            {
                // On a rebind the DataSources are new lists; resetting each source repaints the
                // rows and keeps the formatting from the first bind.
                this._customersBindingSourceConstruction.ResetBindings(false);
                this._customersBindingSourceOwn.ResetBindings(false);
                this._customersBindingSourceFirst.ResetBindings(false);
            }

            //前回選んだ選択行を探す
            this.uiGridConstruction.Rows[indexOfSelectedCurrentConstruction].Selected = true;
            // Both indices are at least 0 here, because First has already found the items in the
            // same lists.
            this.uiGridOwn.Rows[indexOfSelectedCurrentOwn].Selected = true;
            // The first-tier grid may legitimately have no restored row when no item is Selected.
            if (indexOfSelectedCurrentFirst >= 0)
            {
                this.uiGridFirst.Rows[indexOfSelectedCurrentFirst].Selected = true;
            }
        }

        /// <summary>
        /// 現場グリッドに表示する形式を設定
        /// </summary>
        /// <param name="gridView">現場グリッド</param>
        private void SetGridDataFormatConstruction(DataGridView gridView)
        {
            // Each formatting step logs and rethrows, so a column-index error surfaces to the
            // caller with its stack intact.
            try
            {
                //読込専用を解除する
                gridView.ReadOnly = false;

                //カラムの件数
                int gridCount = gridView.Columns.Count;

                //表示外のカラムを非表示設定する
                for (int index = gridView.Columns[2].Index + 1; index < gridCount; index++)
                {
                    gridView.Columns[index].Visible = false;
                }

                //文字の大きさを変更
                CommonViewHelper.FormatDataGridViewFont(gridView);

                //列の幅調整
                gridView.Columns[0].MinimumWidth = 100;
                // The minimum width keeps the id column from being dragged narrower than 100
                // pixels.
                gridView.Columns[0].Width = 170;
                gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[0].ReadOnly = true;

                //列の幅調整
                gridView.Columns[1].Width = 330;
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[1].ReadOnly = true;

                //列の幅調整
                gridView.Columns[2].Width = 150;
                gridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].ReadOnly = true;

                //ヘッダー
                gridView.Columns[0].HeaderText = "現場ID";
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[1].HeaderText = "現場名";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[2].HeaderText = "重複事業者数";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //その他定型の設定
                this.GridViewSetting(gridView);
                // Format code leaves nothing selected; ShowDataGrid then selects the restored row
                // itself.
                gridView.ClearSelection();


            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace after
                // logging.
                throw;
            }
        }

        /// <summary>
        /// 事業者グリッドに表示する形式を設定
        /// </summary>
        /// <param name="gridView">事業者グリッド</param>
        private void SetGridDataFormatOwn(DataGridView gridView)
        {
            try
            {
                //読込専用を解除する
                gridView.ReadOnly = false;

                //カラムの件数
                int gridCount = gridView.Columns.Count;

                //表示外のカラムを非表示設定する
                for (int index = gridView.Columns[3].Index + 1; index < gridCount; index++)
                {
                    // The own-company grid keeps four visible columns, indices 0 through 3.
                    gridView.Columns[index].Visible = false;
                }

                //文字の大きさを変更
                CommonViewHelper.FormatDataGridViewFont(gridView);

                //列の幅調整
                gridView.Columns[0].MinimumWidth = 100;
                gridView.Columns[0].Width = 170;
                gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[0].ReadOnly = true;

                //列の幅調整
                gridView.Columns[1].Width = 250;
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[1].ReadOnly = true;

                //列の幅調整
                gridView.Columns[2].Width = 80;
                gridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].ReadOnly = true;

                //列の幅調整
                gridView.Columns[3].Width = 80;
                gridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[3].ReadOnly = true;

                //ヘッダー
                gridView.Columns[0].HeaderText = "事業者ID";
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[1].HeaderText = "事業者名";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[2].HeaderText = "対象月\n就労実績";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[3].HeaderText = "就業履歴\n日数合計";
                gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //その他定型の設定
                this.GridViewSetting(gridView);
                // Headers 2 and 3 contain a line break, so the height is raised above the
                // designer's 28 to fit two lines.
                gridView.ColumnHeadersHeight = 40;
                // Same as for the site grid: selection is restored afterwards by ShowDataGrid.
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
        /// 一次会社グリッドに表示する形式を設定
        /// </summary>
        /// <param name="gridView">一次会社グリッド</param>
        private void SetGridDataFormatFirst(DataGridView gridView)
        {
            try
            {
                //読込専用を解除する
                gridView.ReadOnly = false;

                //カラムの件数
                int gridCount = gridView.Columns.Count;

                //表示外のカラムを非表示設定する
                for (int index = gridView.Columns[2].Index + 1; index < gridCount; index++)
                {
                    // The first-tier grid shows three columns, indices 0 through 2.
                    gridView.Columns[index].Visible = false;
                }

                //文字の大きさを変更
                CommonViewHelper.FormatDataGridViewFont(gridView);

                //列の幅調整
                gridView.Columns[0].MinimumWidth = 100;
                gridView.Columns[0].Width = 170;
                gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[0].ReadOnly = true;

                //列の幅調整
                gridView.Columns[1].Width = 250;
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[1].ReadOnly = true;

                //列の幅調整
                gridView.Columns[2].Width = 120;
                gridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].ReadOnly = true;

                //ヘッダー
                gridView.Columns[0].HeaderText = "事業者ID";
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[1].HeaderText = "事業者名";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[2].HeaderText = "就業履歴\n日数合計";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //その他定型の設定
                this.GridViewSetting(gridView);
                // The two-line header of column 2 needs this taller header height.
                gridView.ColumnHeadersHeight = 40;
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
        /// グリッドの定型設定を行います
        /// </summary>
        /// <param name="gridView">設定するグリッドビュー</param>
        private void GridViewSetting(DataGridView gridView)
        {
            // Applied to all three grids during first-bind formatting, after columns exist, since
            // the sort loop touches each column.
            try
            {
                //複数での選択を禁止する
                gridView.MultiSelect = false;

                //行にフォーカスをあてる
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                //左ヘッダーを非表示にする
                gridView.RowHeadersVisible = false;

                //行追加不可
                gridView.AllowUserToAddRows = false;

                //行のリサイズ不可
                gridView.AllowUserToResizeRows = false;

                //色を交互に変更
                gridView.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Azure;

                //並び替え不可
                foreach (DataGridViewColumn column in gridView.Columns)
                {
                    // Sorting is disabled so rows stay in id order; the selection restore maps
                    // sorted-list positions straight to row indices, and user sorting would break
                    // that mapping.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Button uiButtonAuto;
        private System.Windows.Forms.PictureBox uiPictureCreateHistory;
        private System.Windows.Forms.DataGridView uiGridFirst;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView uiGridOwn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView uiGridConstruction;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so here only base.Dispose does any
            // work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiFirstCompanySelectForm));
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiButtonAuto = new System.Windows.Forms.Button();
            this.uiPictureCreateHistory = new System.Windows.Forms.PictureBox();
            this.uiGridFirst = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.uiGridOwn = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.uiGridConstruction = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureCreateHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridOwn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstruction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.ForeColor = System.Drawing.Color.Black;
            this.uiButtonClose.Location = new System.Drawing.Point(1092, 12);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 25);
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiButtonAuto
            // 
            this.uiButtonAuto.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonAuto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonAuto.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAuto.ForeColor = System.Drawing.Color.Black;
            this.uiButtonAuto.Location = new System.Drawing.Point(757, 12);
            this.uiButtonAuto.Name = "uiButtonAuto";
            this.uiButtonAuto.Size = new System.Drawing.Size(130, 25);
            this.uiButtonAuto.TabIndex = 0;
            this.uiButtonAuto.Text = "自動選択";
            this.uiButtonAuto.UseVisualStyleBackColor = false;
            this.uiButtonAuto.Click += new System.EventHandler(this.UiButtonAuto_Click);
            // 
            // uiPictureCreateHistory
            // 
            this.uiPictureCreateHistory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uiPictureCreateHistory.Image = global::RensaRix.Properties.Resources.triangle_blue;
            this.uiPictureCreateHistory.Location = new System.Drawing.Point(638, 517);
            this.uiPictureCreateHistory.Name = "uiPictureCreateHistory";
            this.uiPictureCreateHistory.Size = new System.Drawing.Size(30, 30);
            this.uiPictureCreateHistory.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.uiPictureCreateHistory.TabIndex = 436;
            this.uiPictureCreateHistory.TabStop = false;
            // 
            // uiGridFirst
            // 
            this.uiGridFirst.AllowUserToAddRows = false;
            this.uiGridFirst.AllowUserToDeleteRows = false;
            this.uiGridFirst.ColumnHeadersHeight = 28;
            this.uiGridFirst.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridFirst.Location = new System.Drawing.Point(684, 404);
            this.uiGridFirst.MultiSelect = false;
            this.uiGridFirst.Name = "uiGridFirst";
            this.uiGridFirst.RowHeadersWidth = 28;
            this.uiGridFirst.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridFirst.RowTemplate.Height = 30;
            this.uiGridFirst.Size = new System.Drawing.Size(566, 243);
            this.uiGridFirst.TabIndex = 4;
            this.uiGridFirst.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridFirst_CellClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(653, 360);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(413, 21);
            this.label4.TabIndex = 439;
            this.label4.Text = "③\u3000紐づけをしたい一次事業者を選んでください。";
            // 
            // uiGridOwn
            // 
            this.uiGridOwn.AllowUserToAddRows = false;
            this.uiGridOwn.AllowUserToDeleteRows = false;
            this.uiGridOwn.ColumnHeadersHeight = 28;
            this.uiGridOwn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridOwn.Location = new System.Drawing.Point(12, 404);
            this.uiGridOwn.MultiSelect = false;
            this.uiGridOwn.Name = "uiGridOwn";
            this.uiGridOwn.RowHeadersWidth = 28;
            this.uiGridOwn.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridOwn.RowTemplate.Height = 30;
            this.uiGridOwn.Size = new System.Drawing.Size(606, 243);
            this.uiGridOwn.TabIndex = 3;
            this.uiGridOwn.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridOwn_CellClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(8, 360);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(562, 42);
            this.label1.TabIndex = 438;
            this.label1.Text = "②\u3000対象となる事業者\r\n\u3000\u3000（複数の一次会社の下請となっている事業者）を選んでください。";
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(750, 74);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(469, 119);
            this.label2.TabIndex = 18;
            this.label2.Text = "複数の一次会社に同じ二次会社以降の会社がある場合に\r\n表示される画面です。\r\nどの一次会社に就労実績を寄せるか選択できます。\r\n自動選択により、選択作業を省略することも可能です。";
            // 
            // uiGridConstruction
            // 
            this.uiGridConstruction.AllowUserToAddRows = false;
            this.uiGridConstruction.AllowUserToDeleteRows = false;
            this.uiGridConstruction.ColumnHeadersHeight = 28;
            this.uiGridConstruction.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridConstruction.Location = new System.Drawing.Point(12, 74);
            this.uiGridConstruction.MultiSelect = false;
            this.uiGridConstruction.Name = "uiGridConstruction";
            this.uiGridConstruction.RowHeadersWidth = 28;
            this.uiGridConstruction.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridConstruction.RowTemplate.Height = 30;
            this.uiGridConstruction.Size = new System.Drawing.Size(670, 243);
            this.uiGridConstruction.TabIndex = 2;
            this.uiGridConstruction.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridConstruction_CellClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(8, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(320, 21);
            this.label3.TabIndex = 437;
            this.label3.Text = "①\u3000対象となる現場を選んでください。";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(319, 323);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 440;
            this.pictureBox1.TabStop = false;
            // 
            // MultiFirstCompanySelectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.uiPictureCreateHistory);
            this.Controls.Add(this.uiButtonAuto);
            this.Controls.Add(this.uiGridFirst);
            this.Controls.Add(this.uiGridOwn);
            this.Controls.Add(this.uiGridConstruction);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiButtonClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MultiFirstCompanySelectForm";
            this.Text = "同現場複数一次会社選択";
            this.Load += new System.EventHandler(this.MultiFirstCompanySelectForm_Load);
            this.Shown += new System.EventHandler(this.MultiFirstCompanySelectForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureCreateHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridOwn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstruction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
