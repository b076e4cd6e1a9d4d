/*
 * Lets the user choose, for each business operator listed for import (the header text says these
 * lack a mutual-aid contract number), how it is imported: excluded, linked to the prime or
 * first-tier operator, or given a corporate or contract number typed into the grid. The
 * constructor deep-clones the incoming data into a view model, and the form edits only that copy.
 * Load and Shown bind the rows whose DisplayFlag is set. After that, every checkbox, button or
 * cell edit changes flags on those items, has the view model recompute availability, and refreshes
 * the grid. Saving hands off to the view model, whose DelegatedEvent callbacks drive the wait
 * dialog and, on success, copy the edited data into SavedComplexData and close the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using BrisaTra;
using RensaRix.View.Helper;
using NLog;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using RensaRix.View.Ver2303;
using System.Reflection;

namespace RensaRix.View.Ver2207
{
    public partial class CorporateNumberInputForm : SizableDefaultSizeBaseForm
    {
        private const string ColNameTechnicianSelectButton = "TechnicianSelectButton";
        private const string ColNameNonTargetImportFlag = "NonTargetImportFlag";
        private const string ColNameImportToPrimeFlag = "ImportToPrimeFlag";
        private const string ColNameInputNumberFlag = "InputNumberFlag";

        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Owns the working copy of the data (ComplexData) and the availability logic. Every
        /// handler reads and writes through this object, never through the caller's original data.
        /// </summary>
        private readonly CorporateNumberInputFormViewModel _inputViewModel;
        /// <summary>
        /// Stays null until the view model reports a successful save (case 1001), when it receives
        /// a deep copy of the edited data. The caller can treat non-null as "saved" and null as
        /// "closed without saving".
        /// </summary>
        public CorporateNumberComplexData SavedComplexData { get; set; }
        /// <summary>
        /// Reset to false on Load. It only ever becomes true, once any technician selection dialog
        /// reports a save, and later cancelled dialogs do not clear it.
        /// </summary>
        public bool IsSelectDataSaved { get; set; }
        /// <summary>
        /// True from construction until the grid has been bound in Shown, so that CellValueChanged
        /// ignores edits raised during the initial bind.
        /// </summary>
        bool flgFirst = false;
        /// <summary>
        /// Mirrors the extension checkbox and decides whether the three flag columns, the
        /// technician button column and the bulk-button group are visible.
        /// </summary>
        private bool _importMethodExtensionFlag;
        /// <summary>
        /// The caller's complexData is never modified here. Only its deep clone is edited, so
        /// closing without saving leaves the caller's data exactly as it was.
        /// </summary>
        public CorporateNumberInputForm(CorporateNumberComplexData complexData,
            List<CcusConstructionAndTree> constructionAndTreeList)
        {
            InitializeComponent();

            this._inputViewModel = new CorporateNumberInputFormViewModel();

            // Cloning means flag changes, typed numbers and availability results stay local until
            // a save copies them back out through SavedComplexData.
            _inputViewModel.ComplexData = Util.DeepClone<CorporateNumberComplexData>(complexData);

            _inputViewModel.ConstructionAndTreeList = constructionAndTreeList;

            // SavedComplexData must start null so the caller can tell a plain close from a
            // completed save.
            this.SavedComplexData = null;
            this.flgFirst = true;

            // If any item already carries the extension flag, for example from an earlier session,
            // the checkbox is restored to checked in Shown. Otherwise it stays unchecked and the
            // extra columns stay hidden.
            _importMethodExtensionFlag = complexData.CorporateNumberInputDataList
                .Any(x => x.ImportMethodExtensionFlag);

            // Subscribes to the view model's callbacks before any save can start, so the save
            // start, end and failure notifications reach this form.
            this.InitializeDelegatedAction();
        }

        /// <summary>
        /// Holds a fixed List snapshot of the displayed items. Later refreshes re-read the values
        /// of those same items rather than re-filtering the list, so the set of rows does not
        /// change after the first bind.
        /// </summary>
        private BindingSource _customersBindingSource = new BindingSource();

        #region イベント処理メソッド

        private void CorporateNumberInputForm_Load(object sender, EventArgs e)
        {
            NLogger.Info($"-> CorporateNumberInputForm.CorporateNumberInputForm_Load ");
            // Cleared on every load so a fresh session starts with no technician selection
            // recorded.
            this.IsSelectDataSaved = false;

            this.LoadForm();
        }

        private void CorporateNumberInputForm_Shown(object sender, EventArgs e)
        {
            NLogger.Info($"-> CorporateNumberInputForm.CorporateNumberInputForm_Shown ");
            // The first refresh computes availability and binds and formats the grid. Formatting
            // adds the technician button column and hides the extension columns while the flag
            // field is still at its initial state.
            this.ShowDataGridAndDisplayImportAvailability(true);
            // Cleared only after binding, so user edits from here on go through CellValueChanged.
            this.flgFirst = false;

            // Setting this to true raises CheckedChanged, which pushes the flag onto the displayed
            // items and shows the extension columns. Setting it to false changes nothing, because
            // the box starts unchecked and the columns were already hidden.
            this.uiCheckBoxImportMethodExtension.Checked = _importMethodExtensionFlag;
        }

        /// <summary>
        /// 保存するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            // Refreshing first updates each item's ImportAvailabilityMessage, because SaveRecord
            // decides whether to ask for confirmation by checking those messages.
            NLogger.Info($"-> CorporateNumberInputForm.UiButtonSave_Click ");
            this.ShowDataGridAndDisplayImportAvailability(false);
            this.SaveRecord();
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info($"-> CorporateNumberInputForm.UiButtonClose_Click ");
            this.CloseForm();
        }

        /// <summary>
        /// 取込可否再表示ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonDisplayImportAvailability_Click(object sender, EventArgs e)
        {
            // Re-runs the view model's availability check against the current flags and typed
            // numbers and redraws the grid without rebinding.
            NLogger.Info($"-> CorporateNumberInputForm.UiButtonDisplayImportAvailability_Click ");
            this.ShowDataGridAndDisplayImportAvailability(false);
        }

        /// <summary>
        /// Unchecking shows warning W0475 and then sets InputNumberFlag on every displayed item, so
        /// each row falls back to number entry. Checking changes only the extension flag. In both
        /// cases availability is recomputed before the columns are shown or hidden.
        /// </summary>
        private void UiCheckBoxImportMethodExtension_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> CorporateNumberInputForm.UiCheckBoxImportMethodExtension_CheckedChanged ");

            var isConfirmChange = false;

            if (!uiCheckBoxImportMethodExtension.Checked)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0475");
                isConfirmChange = true;
            }

            // The field is updated before ChangeColumnsDisplay runs below, because that method
            // reads it to set column visibility.
            this._importMethodExtensionFlag = uiCheckBoxImportMethodExtension.Checked;

            // Only rows that are shown in the grid (DisplayFlag) are changed. Hidden items keep
            // their existing extension and number-entry flags.
            this._inputViewModel.ComplexData.CorporateNumberInputDataList.Where(x => x.DisplayFlag).ToList()
                .ForEach(x => {
                    x.ImportMethodExtensionFlag = _importMethodExtensionFlag;
                    if (isConfirmChange)
                    {
                        x.InputNumberFlag = true;
                    }
                });

            this.ShowDataGridAndDisplayImportAvailability(false);

            this.ChangeColumnsDisplay();
        }

        /// <summary>
        /// 全て取込対象外ボタン
        /// 最終的に保存押下で、取込取対象でも元請or直下請負で紐づける設定していれば、有効にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtionAllNonTargetImport_Click(object sender, EventArgs e)
        {
            NLogger.Info($"-> CorporateNumberInputForm.UiButtionAllNonTargetImport_Click ");
            // Sets the exclusion flag on every displayed item without clearing their other flags.
            // The summary above says a row that is also set to link to the prime or first-tier
            // operator still counts when saved.
            foreach (var item in this._inputViewModel.ComplexData.CorporateNumberInputDataList.Where(x => x.DisplayFlag))
            {
                item.NonTargetImportFlag = true;
            }

            this.ShowDataGridAndDisplayImportAvailability(false);
        }

        /// <summary>
        /// 全て紐づけるボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonAllImportToPrime_Click(object sender, EventArgs e)
        {
            NLogger.Info($"-> CorporateNumberInputForm.UiButtonAllImportToPrime_Click ");

            // Sets ImportToPrimeFlag on each displayed item, which also enables that row's
            // technician selection button (see CellContentClick). Its exclusion and number-entry
            // flags are left as they are.
            foreach (var item in this._inputViewModel.ComplexData.CorporateNumberInputDataList.Where(x => x.DisplayFlag))
            {
                item.ImportToPrimeFlag = true;
            }

            this.ShowDataGridAndDisplayImportAvailability(false);
        }

        /// <summary>
        /// 全て番号入力するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonAllInputNumber_Click(object sender, EventArgs e)
        {
            NLogger.Info($"-> CorporateNumberInputForm.UiButtonAllInputNumber_Click ");
            // Marks each displayed item for number entry. The corporate or contract number itself
            // must still be typed into the yellow cells.
            foreach (var item in this._inputViewModel.ComplexData.CorporateNumberInputDataList.Where(x => x.DisplayFlag))
            {
                item.InputNumberFlag = true;
            }

            this.ShowDataGridAndDisplayImportAvailability(false);
        }

        /// <summary>
        /// セルペインティング
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridCorporateNumberInput_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            var grid = (DataGridView)sender;
            // Only the header row (RowIndex -1) is custom painted, and data cells keep their
            // default drawing.
            if (e.RowIndex >= 0)
                return;

            // The technician button column's header is suppressed. Its space is covered by the
            // widened header of the column to its left, drawn below.
            if (e.ColumnIndex == grid.Columns[ColNameTechnicianSelectButton].Index)
            {
                e.Handled = true;
            }

            // This header is drawn across both its own cell and the technician button column,
            // which SetGridDataFormat places immediately after it. The two columns therefore read
            // as one labelled group.
            if (e.ColumnIndex == grid.Columns[ColNameImportToPrimeFlag].Index)
            {
                // ヘッダーセルの描画
                Rectangle r = e.CellBounds;
                // Shifting the rectangle up and left by one pixel lays the drawn border over the
                // existing grid lines instead of inside them. Example: a 40 by 40 header at (500,
                // 0) beside a 120-wide button column is drawn as a 160 by 40 box at (499, -1).
                r.X -= 1;
                r.Y -= 1;
                r.Width += grid.Columns[ColNameTechnicianSelectButton].Width;
                e.Graphics.FillRectangle(Brushes.White, r);
                e.Graphics.DrawRectangle(new Pen(grid.GridColor), r);
                // テキストの描画
                var format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                e.Graphics.DrawString(e.Value.ToString(),
                e.CellStyle.Font, Brushes.Black, r, format);
                e.Handled = true;
            }
        }

        /// <summary>
        /// チェックボックス判定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridCorporateNumberInput_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox cell normally commits its value only when focus leaves the cell.
            // Committing here as soon as it becomes dirty pushes each tick straight into the bound
            // item and raises CellValueChanged.
            var grid = (DataGridView)sender;
            var columns = grid.Columns;
            var index = grid.CurrentCellAddress;
            // Only the three flag columns are committed early. Text columns such as the number
            // inputs still commit when editing ends, so half-typed numbers are not pushed to the
            // item.
            if (columns[index.X].Name == ColNameNonTargetImportFlag ||
                columns[index.X].Name == ColNameImportToPrimeFlag ||
                columns[index.X].Name == ColNameInputNumberFlag)
            {
                if (grid.IsCurrentCellDirty)
                {
                    grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// 事業者情報用セル値変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridCorporateNumberInput_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //ロード時の取込可否取得をスキップ
            if (flgFirst)
                return;

            // Only edits to the contract-number column trigger work here. Changes to the flag and
            // corporate-number columns reach the bound item through the binding and are
            // re-evaluated at the next refresh.
            var grid = (DataGridView)sender;

            var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell.OwningColumn.Name == "KyosaiKeiyakuCode")
            {
                // The row is matched back to its data item by the CcusCompanyId cell value. If
                // several items share an ID, FirstOrDefault takes the first one, and if none match
                // the search is skipped but the grid is still refreshed.
                string ccusCompanyId = grid.Rows[e.RowIndex].Cells["CcusCompanyId"].Value.ToString();
                CorporateNumberInputData item =
                    this._inputViewModel.ComplexData.CorporateNumberInputDataList
                    .Where(x => x.CcusCompanyId == ccusCompanyId)
                    .FirstOrDefault();

                // Recomputes the office search result from the newly typed contract number before
                // availability is redisplayed, so the result column and the availability message
                // agree.
                item?.SetOfficeSearchResult();
                this.ShowDataGridAndDisplayImportAvailability(false);
            }
        }

        /// <summary>
        /// 技能者選択ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridCorporateNumberInput_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info($"-> CorporateNumberInputForm.UiGridCorporateNumberInput_CellContentClick ");
            try
            {
                // Clicks on the header row are ignored.
                if (e.RowIndex < 0)
                    return;

                var grid = (DataGridView)sender;

                if (grid.Columns[e.ColumnIndex].Name == ColNameTechnicianSelectButton)
                {
                    string ccusCompanyId = grid.Rows[e.RowIndex].Cells["CcusCompanyId"].Value.ToString();
                    CorporateNumberInputData item =
                        this._inputViewModel.ComplexData.CorporateNumberInputDataList
                        .Where(x => x.CcusCompanyId == ccusCompanyId)
                        .FirstOrDefault();

                    if (item != null)
                    {
                        // Technician selection is allowed only for rows linked to the prime or
                        // first-tier operator. Otherwise a warning is shown that depends on the
                        // file type (W0470 for ThreedayLabor, W0478 for the other type), and no
                        // dialog opens.
                        if (!item.ImportToPrimeFlag)
                        {
                            if (this._inputViewModel.ComplexData.CcusFileType == ComplexFileType.ThreedayLabor) // 現場前
                            {
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0470");
                            }
                            else // 有資格者一覧表
                            {
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0478");
                            }

                            return;
                        }
                        // The dialog receives the shared working data and the chosen item. Any
                        // changes it makes land in this form's copy and are saved along with
                        // everything else.
                        var form = new TechnicianImportSelectForm(this._inputViewModel.ComplexData, item);
                        form.ShowDialog(this);
                        // Copies only a true result, so a later dialog closed without saving
                        // cannot undo an earlier recorded selection.
                        if (form.IsSelectDataSaved)
                        {
                            this.IsSelectDataSaved = form.IsSelectDataSaved;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region 関数処理メソッド

        /// <summary>
        /// 遅延操作の初期化
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // The view model raises DelegatedEvent with a number that CallBackDelegatedEvent
                // maps to save start, finish or failure.
                this._inputViewModel.DelegatedEvent +=
                    new BaseViewModel.MyEventHandler(this.CallBackDelegatedEvent);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// 遅延操作時に呼び出される関数処理
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // The number chooses the outcome. 1 opens the wait dialog, 1001 ends a successful
            // save, 1002 reports a failed technician import, and any other value ends the
            // application after an error message.
            int delegateNumber = e.DelegateNumber;
            switch (delegateNumber)
            {
                case 1:  // 登録開始
                    {
                        // 別スレッドで処理
                        var thread = new System.Threading.Thread(() =>
                        this.OpenWaitDialog("データを保存しています..."));
                        // A background thread opens the wait dialog by marshalling the call to the
                        // UI thread through OpenWaitDialog. The callback therefore returns without
                        // waiting for the dialog, and the thread does not keep the process alive
                        // on exit.
                        thread.IsBackground = true;
                        thread.Start();
                        break;
                    }
                // The wait dialog is closed before the UI-thread block runs. The message box, the
                // deep copy and the close then happen in that order on the UI thread.
                case 1001:  // 登録終了
                    {
                        // 待機画面を閉じる
                        CommonTools.CloseWaitDialog();
                        this.Invoke((MethodInvoker)(() =>
                        {
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003");
                            
                            // Deepコピー
                            this.SavedComplexData = Util.DeepClone<CorporateNumberComplexData>(this._inputViewModel.ComplexData);

                            // SavedComplexData was filled just before closing, so the caller sees
                            // a non-null result after a successful save.
                            this.CloseForm();
                        }));
                        break;
                    }
                // The form stays open after error E0012, so the user can adjust the selections and
                // save again.
                case 1002:  // 社員一行目データ登録時失敗（技能者取込み失敗）
                    {
                        // 待機画面を閉じる
                        CommonTools.CloseWaitDialog();
                        this.Invoke((MethodInvoker)(() =>
                        {
                            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0012");
                        }));
                        break;
                    }
                default:  // 失敗
                    {
                        // 待機画面を閉じる
                        CommonTools.CloseWaitDialog();
                        this.Invoke((MethodInvoker)(() =>
                        {
                            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        }));
                        // Invoke is synchronous, so the process ends only after the user dismisses
                        // the E0001 message box.
                        Environment.Exit(1);
                        break;
                    }
            }
        }

        /// <summary>
        /// 画面ロード
        /// </summary>
        private void LoadForm()
        {
            // 更新処理では表示内容変更
            if (this._inputViewModel.ComplexData.CcusFileType != ComplexFileType.ThreedayLabor)
            {
                // For every file type other than ThreedayLabor, the bulk button links rows to the
                // first-tier operator instead of the prime contractor. This matches the header
                // text chosen in SetGridDataFormat.
                this.uiButtonAllImportToPrime.Text = "すべて一次に紐づける";
            }
        }

        /// <summary>
        /// 画面閉じる
        /// </summary>
        private void CloseForm()
        {
            // Any close goes through here, whether from the back button or after a successful
            // save.
            this.Close();
        }

        /// <summary>
        /// 待機ダイアログ表示
        /// </summary>
        /// <param name="message">待機ダイアログに表示する文字列</param>
        private void OpenWaitDialog(string message)
        {
            // OpenWaitDialog is called from the background thread started in
            // CallBackDelegatedEvent. In that case the dialog is created on the UI thread through
            // Invoke, and a direct call is used only when already on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => CommonTools.OpenWaitDialog(this, message)));
            }
            else
            {
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// 取込可否表示
        /// </summary>
        private void ShowDataGridAndDisplayImportAvailability(bool isFirstTime)
        {
            // Auto-sizing is turned off before the data changes so the refresh does not resize
            // columns row by row.
            ApplicationCommon.StopAutoSize(this.uiGridCorporateNumberInput);

            // 表示内容を更新
            this._inputViewModel.DisplayImportAvailability();

            // The first call binds and formats the grid and adds the button column, so it must run
            // exactly once, from Shown. Every other caller passes false and only re-reads values.
            if (isFirstTime)
            {
                // The filter runs once here. Items whose DisplayFlag changes later are not added
                // or removed on refresh.
                this._customersBindingSource.DataSource = this._inputViewModel.ComplexData.CorporateNumberInputDataList.Where(x => x.DisplayFlag).ToList();
                this.uiGridCorporateNumberInput.DataSource = this._customersBindingSource;
                this.SetGridDataFormat(this.uiGridCorporateNumberInput);
            }
            else
            {
                // false means only values changed and the column set did not, so the columns,
                // widths and button column added on the first bind are kept.
                this._customersBindingSource.ResetBindings(false);

                var grid = this.uiGridCorporateNumberInput;

                // 表示名が取込対象外、不変列
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // Cell styles are reapplied after the reset, keeping the two number-entry
                    // columns yellow as a cue that they are editable.
                    grid[grid.Columns["CorporateNumber"].Index, row.Index].Style.BackColor = Color.LightYellow;
                    grid[grid.Columns["KyosaiKeiyakuCode"].Index, row.Index].Style.BackColor = Color.LightYellow;
                }
            }
        }

        /// <summary>
        /// グリッド情報の書式
        /// </summary>
        /// <param name="gridView">グリッドビュー</param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The grid as a whole is editable. Each column's ReadOnly set below decides which
                // cells the user can actually change.
                gridView.ReadOnly = false;

                var columnCount = gridView.Columns.Count;

                // 非表示
                for (var num = gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Address].Index + 1; num < columnCount; num++)
                {
                    gridView.Columns[num].Visible = false;
                }

                // The shared font is applied before the widths are set, so the fixed widths below
                // refer to the final font.
                CommonViewHelper.FormatDataGridViewFont(gridView);

                /////////////////////////////////////////
                // 列幅、表示書式
                /////////////////////////////////////////
                // No.                
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Number].MinimumWidth = 60;
                // Columns are addressed by casting the enum to an index. This works only while the
                // bound item's property order matches the enum order.
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Number].Width = 60;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Number].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Number].ReadOnly = true;

                // 取込可否
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportAvailability].Width = 300;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportAvailability].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportAvailability].ReadOnly = true;

                // 契約事業者ID
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CcusCompanyId].Width = 170;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CcusCompanyId].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CcusCompanyId].ReadOnly = true;

                // 事業者名
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CompanyName].Width = 200;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CompanyName].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CompanyName].ReadOnly = true;

                // 就業履歴合計日数
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.TotalDays].Width = 80;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.TotalDays].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.TotalDays].ReadOnly = true;

                // 取込対象外
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.NonTargetImportFlag].MinimumWidth = 100;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.NonTargetImportFlag].Width = 100;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.NonTargetImportFlag].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.NonTargetImportFlag].ReadOnly = false;

                // 一次に紐づける
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportToPrimeFlag].MinimumWidth = 40;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportToPrimeFlag].Width = 40;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportToPrimeFlag].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportToPrimeFlag].ReadOnly = false;

                // 番号入力
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.InputNumberFlag].MinimumWidth = 100;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.InputNumberFlag].Width = 100;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.InputNumberFlag].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.InputNumberFlag].ReadOnly = false;

                // 法人番号
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CorporateNumber].Width = 200;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CorporateNumber].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CorporateNumber].ReadOnly = false;

                // 共済契約者番号
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.KyosaiKeiyakuCode].Width = 150;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.KyosaiKeiyakuCode].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.KyosaiKeiyakuCode].ReadOnly = false;

                // 事業場検索結果
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.OfficeSearchResult].Width = 200;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.OfficeSearchResult].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.OfficeSearchResult].ReadOnly = true;

                // 郵便番号
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.PostalCode].Width = 100;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.PostalCode].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.PostalCode].ReadOnly = true;

                // 住所
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Address].Width = 300;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Address].DefaultCellStyle
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Address].ReadOnly = true;

                /////////////////////////////////////////
                // ヘッダー名称
                /////////////////////////////////////////
                // No.
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Number].HeaderText = "No.";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Number].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;

                // 取込可否
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportAvailability].HeaderText = "取込可否";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportAvailability].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;

                // 事業者ID
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CcusCompanyId].HeaderText = "事業者ID";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CcusCompanyId].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;

                // 事業者名
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CompanyName].HeaderText = "事業者名";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CompanyName].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;

                // 就業履歴合計日数
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.TotalDays].HeaderText = "就業履歴\n合計日数";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.TotalDays].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 取込対象外
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.NonTargetImportFlag].HeaderText = "取込対象外";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.NonTargetImportFlag].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 一次に紐づける
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportToPrimeFlag].HeaderText = "元請に紐づける";
                // For every file type other than ThreedayLabor the header reads "linked to first
                // tier" instead of "linked to prime contractor", consistent with the bulk button
                // text set in LoadForm.
                if (this._inputViewModel.ComplexData.CcusFileType != ComplexFileType.ThreedayLabor)
                {
                    gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportToPrimeFlag].HeaderText 
                        = "一次に紐づける";                
                }
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.ImportToPrimeFlag].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 番号入力
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.InputNumberFlag].HeaderText = "番号入力\nする";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.InputNumberFlag].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 法人番号
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CorporateNumber].HeaderText = "法人番号";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.CorporateNumber].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;

                // 共済契約者番号
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.KyosaiKeiyakuCode].HeaderText = "共済契約者番号";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.KyosaiKeiyakuCode].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;

                // 事業場検索結果
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.OfficeSearchResult].HeaderText = "事業所検索結果";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.OfficeSearchResult].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 郵便番号
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.PostalCode].HeaderText = "郵便番号";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.PostalCode].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;

                // 住所
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Address].HeaderText = "住所";
                gridView.Columns[(int)CorporateNumberInputDataGridViewColumnHeaderNames.Address].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleLeft;


                
                // 技能者選択
                var newColumn = new DataGridViewButtonColumn();
                // Every row shows the same fixed caption. The click is handled in
                // CellContentClick, which looks the row's item up by CcusCompanyId.
                newColumn.Name = ColNameTechnicianSelectButton;
                newColumn.UseColumnTextForButtonValue = true;
                newColumn.Text = "技能者選択";
                gridView.Columns.Add(newColumn);
                // The new column is the last one in the collection, so its index is Count - 1.
                // Only its DisplayIndex is moved, and its Index stays at the end.
                var selectColumnEndIndex = gridView.Columns.Count - 1;
                gridView.Columns[selectColumnEndIndex].MinimumWidth = 120;
                gridView.Columns[selectColumnEndIndex].Width = 120;
                gridView.Columns[selectColumnEndIndex].HeaderCell.Style
                    .Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Placing the button directly to the right of the link column lets CellPainting
                // stretch that column's header over both, since it adds the button column's width
                // to the header rectangle.
                gridView.Columns[selectColumnEndIndex].DisplayIndex =
                    gridView.Columns[ColNameImportToPrimeFlag].Index + 1;
                gridView.Columns[selectColumnEndIndex].ReadOnly = false;
                

                // Runs after the button column is added, so the NotSortable setting also reaches
                // that column.
                this.GridViewSetting(gridView);

                // Applies the current extension flag to the new button column and the other
                // toggled columns. Before Shown has restored the checkbox, this hides them.
                this.ChangeColumnsDisplay();

                // Clears the selection the grid makes automatically after binding, so no row
                // appears selected at start.
                gridView.ClearSelection();
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged, then the exception is rethrown so
                // formatting failures still reach the caller.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 技能者選択欄の表示切替
        /// </summary>
        private void ChangeColumnsDisplay()
        {
            // All five elements are toggled together, so the flag columns, the technician buttons
            // and the bulk buttons are never partly visible.
            this.uiGridCorporateNumberInput.Columns[ColNameNonTargetImportFlag].Visible = _importMethodExtensionFlag;
            this.uiGridCorporateNumberInput.Columns[ColNameImportToPrimeFlag].Visible = _importMethodExtensionFlag;
            this.uiGridCorporateNumberInput.Columns[ColNameInputNumberFlag].Visible = _importMethodExtensionFlag;
            this.uiGridCorporateNumberInput.Columns[ColNameTechnicianSelectButton].Visible = _importMethodExtensionFlag;
            this.uiGroupBoxButtons.Visible = _importMethodExtensionFlag;
        }

        /// <summary>
        /// DataGridViewの設定
        /// </summary>
        /// <param name="gridView">グリッドビュー</param>
        private void GridViewSetting(DataGridView gridView)
        {
            try
            {
                // Applied after the button column is added, so these settings cover the final set
                // of columns.
                gridView.MultiSelect = false;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;

                foreach (DataGridViewColumn gridViewColumn in gridView.Columns)
                {
                    // ソート不可に設定
                    gridViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                // Raises the header height from the designer's 28, which is fixed by
                // DisableResizing. This gives room for header texts that contain a line break,
                // such as the total-days and number-entry headers.
                gridView.ColumnHeadersHeight = 40;

                foreach (DataGridViewRow row in gridView.Rows)
                {
                    // The first colouring of the two number-entry columns. Later refreshes repeat
                    // it in ShowDataGridAndDisplayImportAvailability after the bindings are reset.
                    gridView[gridView.Columns["CorporateNumber"].Index, row.Index].Style.BackColor = Color.LightYellow;
                    gridView[gridView.Columns["KyosaiKeiyakuCode"].Index, row.Index].Style.BackColor = Color.LightYellow;
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// データ保存
        /// </summary>
        private void SaveRecord()
        {
            // This check covers the whole list, hidden rows included. If any item's availability
            // message says it will switch from corporate-number to contract-number registration,
            // the user must confirm (C0081), and answering No cancels the save.
            if (this._inputViewModel.ComplexData.CorporateNumberInputDataList
                .Any(x => x.ImportAvailabilityMessage == "▲：法人番号による登録から共済契約者番号による登録に切り替えます。") == true)
            {
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0081") == DialogResult.No)
                {
                    return;
                }
            }

            // Rows that are excluded or linked to the prime or first-tier operator only produce a
            // warning (W0471 for ThreedayLabor, W0474 otherwise). The save continues once the
            // warning is acknowledged.
            if (this._inputViewModel.ComplexData.CorporateNumberInputDataList
                .Any(x => x.NonTargetImportFlag == true || x.ImportToPrimeFlag == true))
            {
                if (this._inputViewModel.ComplexData.CcusFileType == ComplexFileType.ThreedayLabor)
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0471");
                }
                else // 有資格者一覧表複合
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0474");
                }
            }

            // From here the view model performs the save and reports its progress through
            // DelegatedEvent, so this method returns without waiting for the result.
            this._inputViewModel.EventInsertSaveInput();
        }

        #endregion
    }
}
