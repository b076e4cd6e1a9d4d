/*
 * Drives the working-history grid and its actions: it shows and hides optional columns, restores
 * cell selection and row colouring, opens the report confirmation screen, exports the differential
 * CSV and moves the output files, and writes an operation log line. ChangeColumnsDisplay and
 * InitializeColumnDisplay share the per-column `_checkBox…Visible` flags, so a column's grid
 * visibility, its checkbox and its remembered flag stay in step. IsDirty feeds ShowConfirmReport
 * and GenerateDenshiDifferencialCsv. Each of them either hands off to SaveRecords with a SaveMode
 * naming the action, or carries on itself. The export stores its end cutoff date in
 * `_workingYearMonthCutoffDate`, which MoveOutputFile later uses to delete the difference data
 * once the zip files are moved.
 */
using RensaRix.Common;
using RensaRix.ViewModel;
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Define;
using RensaRix.View.Ver2207;
using RensaRix.View.Ver2108;
using RensaRix.View.Helper;
using RensaRix.ViewModel.Ver2010;

namespace RensaRix.View
{
    public partial class WorkingHistoryForm : SizableBaseForm
    {
        #region Methods

        /// <summary>
        /// 機能: 表示する列を切り替えるための処理を行う。
        /// 引数: pattern　CheckBoxOfCheckBoxOfShowAll
        ///                CheckBoxOfTechnicianId
        ///                CheckBoxOfPositionName
        ///                CheckBoxOfOwnCompany
        ///                CheckBoxOfUpperCompany
        ///                CheckBoxOfRemarks
        ///                CheckBoxOfDifference
        ///                CheckBoxOfRegisteredAt
        ///                CheckBoxOfMemo
        /// 戻り値: なし
        /// </summary>
        /// <param name="pattern"></param>
        private void ChangeColumnsDisplay(string pattern)
        {
           // Returns early when no data is bound, because every branch below indexes grid columns
           // by name or by stored index.
           if (this.uiGridWorkingHistory.DataSource == null)
            {
                return;
            }

            // kansa is true only when the reporting company matches the selected contractor on
            // both code and branch and the construction status is "Y". This is the same three-part
            // test that InitializeColumnDisplay and GenerateDenshiDifferencialCsv use.
            var kansa = false;

            if (this._viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode == this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode && this._viewModel.CurrentCondition.ReportingCompanyBranchCode == this._viewModel.CurrentCondition.SelectedContractorBranchCode && this._viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus == "Y")
            {
                kansa = true;
            }

            // The pattern names the checkbox that changed. A pattern matching no case changes
            // nothing.
            switch (pattern)
            {
                // Show-all copies its own state to every optional column, to its checkbox and to
                // its remembered flag. The difference column and checkbox are touched only when
                // kansa holds. For example, with show-all unchecked and kansa false, the other
                // seven columns are hidden and the difference column keeps its current visibility.
                case "CheckBoxOfCheckBoxOfShowAll":
                    this._checkBoxShowAll = this.uiCheckBoxShowAll.Checked;
                    this.uiGridWorkingHistory.Columns["technician_id"].Visible = this._checkBoxShowAll;
                    this.uiGridWorkingHistory.Columns["first_name"].Frozen = true;
                    this.uiGridWorkingHistory.Columns["position_name"].Visible = this._checkBoxShowAll;
                    this.uiGridWorkingHistory.Columns["own_company_name"].Visible = this._checkBoxShowAll;
                    this.uiGridWorkingHistory.Columns["upper_company_name"].Visible = this._checkBoxShowAll;
                    this.uiGridWorkingHistory.Columns["remarks"].Visible = this._checkBoxShowAll;
                    if (kansa)
                    {
                        this.uiGridWorkingHistory.Columns[this._differenceCheckColumnIndex].Visible = this._checkBoxShowAll;

                    }
                    this.uiGridWorkingHistory.Columns["registered_at"].Visible = this._checkBoxShowAll;
                    this.uiGridWorkingHistory.Columns["memo"].Visible = this._checkBoxShowAll;
                    // The flag is raised for the span in which this method sets the individual
                    // checkboxes itself, and it is lowered again after the last one.
                    this._isColumnsDisplayChanging = true;
                    this.uiCheckBoxTechnicianId.Checked = this._checkBoxShowAll;
                    this._checkBoxTechnicianIdVisible = this._checkBoxShowAll;
                    this.uiCheckBoxPositionName.Checked = this._checkBoxShowAll;
                    this._checkBoxPositionNameVisible = this._checkBoxShowAll;
                    this.uiCheckBoxOwnCompany.Checked = this._checkBoxShowAll;
                    this._checkBoxOwnCompanyVisible = this._checkBoxShowAll;
                    this.uiCheckBoxUpperCompany.Checked = this._checkBoxShowAll;
                    this._checkBoxUpperCompanyVisible = this._checkBoxShowAll;
                    this.uiCheckBoxRemarks.Checked = this._checkBoxShowAll;
                    this._checkBoxRemarksVisible = this._checkBoxShowAll;
                    if (kansa)
                    {
                        this.uiCheckBoxDifference.Checked = this._checkBoxShowAll;
                        this._checkBoxDifferenceVisible = this._checkBoxShowAll;

                    }
                    this.uiCheckBoxRegisteredAt.Checked = this._checkBoxShowAll;
                    this._checkBoxRegisteredAtVisible = this._checkBoxShowAll;
                    this.uiCheckBoxMemo.Checked = this._checkBoxShowAll;
                    this._checkBoxMemoVisible = this._checkBoxShowAll;
                    this._isColumnsDisplayChanging = false;
                    break;
                // Each single-column case makes the column and its remembered flag follow the
                // checkbox, then clears show-all whichever way the box was toggled. Checking every
                // individual box therefore never re-checks show-all.
                case "CheckBoxOfTechnicianId":
                    this.uiGridWorkingHistory.Columns["technician_id"].Visible = this.uiCheckBoxTechnicianId.Checked;
                    this._checkBoxTechnicianIdVisible = this.uiCheckBoxTechnicianId.Checked;
                    this._isColumnsDisplayChanging = true;
                    this.uiCheckBoxShowAll.Checked = false;
                    this._checkBoxShowAll = false;
                    this._isColumnsDisplayChanging = false;
                    // Only the technician toggle re-freezes first_name; the other single-column
                    // cases leave Frozen as it is.
                    this.uiGridWorkingHistory.Columns["first_name"].Frozen = true;
                    break;
                case "CheckBoxOfPositionName":
                    this.uiGridWorkingHistory.Columns["position_name"].Visible = this.uiCheckBoxPositionName.Checked;
                    this._checkBoxPositionNameVisible = this.uiCheckBoxPositionName.Checked;
                    this._isColumnsDisplayChanging = true;
                    this.uiCheckBoxShowAll.Checked = false;
                    this._checkBoxShowAll = false;
                    this._isColumnsDisplayChanging = false;
                    break;
                case "CheckBoxOfOwnCompany":
                    this.uiGridWorkingHistory.Columns["own_company_name"].Visible = this.uiCheckBoxOwnCompany.Checked;
                    this._checkBoxOwnCompanyVisible = this.uiCheckBoxOwnCompany.Checked;
                    this._isColumnsDisplayChanging = true;
                    this.uiCheckBoxShowAll.Checked = false;
                    this._checkBoxShowAll = false;
                    this._isColumnsDisplayChanging = false;
                    break;
                case "CheckBoxOfUpperCompany":
                    this.uiGridWorkingHistory.Columns["upper_company_name"].Visible = this.uiCheckBoxUpperCompany.Checked;
                    this._checkBoxUpperCompanyVisible = this.uiCheckBoxUpperCompany.Checked;
                    this._isColumnsDisplayChanging = true;
                    this.uiCheckBoxShowAll.Checked = false;
                    this._checkBoxShowAll = false;
                    this._isColumnsDisplayChanging = false;
                    break;
                case "CheckBoxOfRemarks":
                    this.uiGridWorkingHistory.Columns["remarks"].Visible = this.uiCheckBoxRemarks.Checked;
                    this._checkBoxRemarksVisible = this.uiCheckBoxRemarks.Checked;
                    this._isColumnsDisplayChanging = true;
                    this.uiCheckBoxShowAll.Checked = false;
                    this._checkBoxShowAll = false;
                    this._isColumnsDisplayChanging = false;
                    break;
                case "CheckBoxOfDifference":
                    // The difference column is addressed by its stored index, and this case does
                    // not repeat the kansa test.
                    this.uiGridWorkingHistory.Columns[this._differenceCheckColumnIndex].Visible = this.uiCheckBoxDifference.Checked;
                    this._checkBoxDifferenceVisible = this.uiCheckBoxDifference.Checked;
                    this._isColumnsDisplayChanging = true;
                    this.uiCheckBoxShowAll.Checked = false;
                    this._checkBoxShowAll = false;
                    this._isColumnsDisplayChanging = false;
                    break;
                case "CheckBoxOfRegisteredAt":
                    this.uiGridWorkingHistory.Columns["registered_at"].Visible = this.uiCheckBoxRegisteredAt.Checked;
                    this._checkBoxRegisteredAtVisible = this.uiCheckBoxRegisteredAt.Checked;
                    this._isColumnsDisplayChanging = true;
                    this.uiCheckBoxShowAll.Checked = false;
                    this._checkBoxShowAll = false;
                    this._isColumnsDisplayChanging = false;
                    break;
                case "CheckBoxOfMemo":
                    this.uiGridWorkingHistory.Columns["memo"].Visible = this.uiCheckBoxMemo.Checked;
                    this._checkBoxMemoVisible = this.uiCheckBoxMemo.Checked;
                    this._isColumnsDisplayChanging = true;
                    this.uiCheckBoxShowAll.Checked = false;
                    this._checkBoxShowAll = false;
                    this._isColumnsDisplayChanging = false;
                    break;
            }

        }

        /// <summary>
        /// 機能: 画面に表示されている列の組み合わせにすべて戻すための処理を行う。
        /// 引数: なし
        /// 戻り値: なし
        /// </summary>
        private void InitializeColumnDisplay()
        {
            // Same early return as ChangeColumnsDisplay, for the same reason.
            if (this.uiGridWorkingHistory.DataSource == null)
            {
                return;
            }
            // Reapplies each remembered flag to both the grid column and its checkbox, so the two
            // agree after this runs.
            this.uiGridWorkingHistory.Columns["technician_id"].Visible = this._checkBoxTechnicianIdVisible;
            this.uiCheckBoxTechnicianId.Checked = this._checkBoxTechnicianIdVisible;
            this.uiGridWorkingHistory.Columns["position_name"].Visible = this._checkBoxPositionNameVisible;
            this.uiCheckBoxPositionName.Checked = this._checkBoxPositionNameVisible;
            this.uiGridWorkingHistory.Columns["own_company_name"].Visible = this._checkBoxOwnCompanyVisible;
            this.uiCheckBoxOwnCompany.Checked = this._checkBoxOwnCompanyVisible;
            this.uiGridWorkingHistory.Columns["upper_company_name"].Visible = this._checkBoxUpperCompanyVisible;
            this.uiCheckBoxUpperCompany.Checked = this._checkBoxUpperCompanyVisible;
            this.uiGridWorkingHistory.Columns["remarks"].Visible = this._checkBoxRemarksVisible;
            this.uiCheckBoxRemarks.Checked = this._checkBoxRemarksVisible;
            // On the first call only, the difference flag is derived from the same three-part
            // test, and the checkbox itself is shown or hidden to match. Later calls keep whatever
            // the user chose. For example, if the reporting company equals the contractor but the
            // status is "N", the flag becomes false, and both the checkbox and the column are
            // hidden.
            if (this._isInitializedCheckBoxDifferenceVisible == false)
            {
                if (this._viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode == this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode && this._viewModel.CurrentCondition.ReportingCompanyBranchCode == this._viewModel.CurrentCondition.SelectedContractorBranchCode && this._viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus == "Y")
                {
                    this._checkBoxDifferenceVisible = true;
                }
                else
                {
                    this._checkBoxDifferenceVisible = false;
                }
                this.uiCheckBoxDifference.Visible = this._checkBoxDifferenceVisible;
                this._isInitializedCheckBoxDifferenceVisible = true;
            }
            this.uiGridWorkingHistory.Columns[this._differenceCheckColumnIndex].Visible = this._checkBoxDifferenceVisible;
            this.uiCheckBoxDifference.Checked = this._checkBoxDifferenceVisible;
            this.uiGridWorkingHistory.Columns["registered_at"].Visible = this._checkBoxRegisteredAtVisible;
            this.uiCheckBoxRegisteredAt.Checked = this._checkBoxRegisteredAtVisible;
            // Memo defaults to visible once; after the first call, the user's choice is kept.
            if (this._isInitializedCheckBoxMemoVisible == false)
            {
                this._checkBoxMemoVisible = true;
                this._isInitializedCheckBoxMemoVisible = true;
            }
            this.uiGridWorkingHistory.Columns["memo"].Visible = this._checkBoxMemoVisible;
            this.uiCheckBoxMemo.Checked = this._checkBoxMemoVisible;

        }

        /// <summary>
        /// 機能: 様式確認画面を表示する。
        /// 引数: なし
        /// 戻り値: なし
        /// </summary>
        private void ShowConfirmReport()
        {
            // Updates the filter using the SaveAndSelectConstruction mode. A false result means
            // there is nothing to show, so an info message is shown and the report is not opened.
            var result = this.UpdateFilterCondition(WorkingHistoryFormViewModel.SaveMode.SaveAndSelectConstruction);


            if (!result)
            {
                var confirmReportMessage = "様式確認で表示できるデータがありませんでした。";
                ApplicationCommon.MessageBoxInfoOkOnly(this, confirmReportMessage);
                return;
            }

            DialogResult dialogResult;
            // With unsaved edits: Cancel aborts. Yes saves with the SaveAndShowConfirmReportForm
            // mode. No discards the edits by clearing `_isDirty`, setting `_showConfirmReport`,
            // resetting the detail filter and refiltering. In all three cases the method returns
            // here without opening the form.
            if (this.IsDirty())
            {
                dialogResult = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0021");
                if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }
                else if (dialogResult == DialogResult.Yes)
                {
                    this.SaveRecords(WorkingHistoryFormViewModel.SaveMode.SaveAndShowConfirmReportForm);
                }
                else
                {
                    this._showConfirmReport = true;
                    this._isDirty = false;
                    this.InitializeDetailFilter();
                    this.FilterDetail(false);
                }
                return;
            }

            // The current condition is saved before switching screens; LoadCurrentCondition reads
            // it back through the matching load call.
            this._viewModel.SaveCurrentConditionOnScreen1();

            ConfirmReportForm form = new ConfirmReportForm();
            // The key of the selected span is handed to the new form before it is shown.
            var spanCutoffDate = new ComboBoxHelper(this.uiComboSelectableSpan);
            form.SelectedSpanCutoffDateFromPreviousScreen = spanCutoffDate.GetSelectedKey();
            FormHandling.GetInstance().ShowFormSwitch(this, form, true);
        }

        /// <summary>
        /// 機能: 追加項目の項目名・検索条件で使用するメモの値を初期値にセットする。
        /// 引数: なし
        /// 戻り値: なし
        /// </summary>
        private void InitializeDetailFilter()
        {
            // `_nowFiltering` is held true while the controls are reset, then restored only if it
            // was false before. A caller that is already filtering therefore keeps its flag set.
            var wasFiltering = this._nowFiltering;
            if (!wasFiltering)
            {
                this._nowFiltering = true;
            }

            // Resets the condition combo to its first entry, the filter word to empty and the word
            // mode to 0.
            this.uiComboChangeCondition.SelectedIndex = 0;
            this.uiTextDetailFilter.Text = "";
            this._detailFilterWord = "";
            this._detailFilterWordMode = 0;

            if (!wasFiltering)
            {
                this._nowFiltering = false;
            }
        }

        private void SaveValueOfTotalStamps(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row events (negative row index) are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            // Both indexes start at -1 and end up holding the last cell in the SelectedCells
            // enumeration. With no selection they stay -1, and no case below stores anything.
            var uiGridColumnIndex = -1; var uiGridRowIndex = -1;
            foreach (DataGridViewCell selectedCell in this.uiGridWorkingHistory.SelectedCells)
            {
                uiGridColumnIndex = selectedCell.ColumnIndex;
                uiGridRowIndex = selectedCell.RowIndex;
            }

            // The checkbox-column case comes first and does nothing. If `_checkBoxColumnIndex`
            // were 12, that case would win and no value would be cached. Only column 12 stores its
            // value into `_cellValue`, converted through `BrisaTra.Util.DbNullToZero`.
            switch (uiGridColumnIndex)
            {
                case var _ when uiGridColumnIndex == this._checkBoxColumnIndex:
                    break;
                case 12:
                    this._cellValue = BrisaTra.Util.DbNullToZero(this.uiGridWorkingHistory.Rows[uiGridRowIndex].Cells[uiGridColumnIndex].Value);
                    break;
            }
        }

        /// <summary>
        /// Besides reporting, this updates state. A changed receptor-remarks text becomes the new
        /// snapshot and sets `_isDirty`. That flag stays true on later calls until code such as
        /// ShowConfirmReport's No branch clears it.
        /// </summary>
        private bool IsDirty()
        {
            if (uiTextRemarksToReceptor.Text != _savedTextRemarksToReceptor)
            {
                this._savedTextRemarksToReceptor = this.uiTextRemarksToReceptor.Text;
                this._isDirty = true;
            }
            return this._isDirty;
        }

        /// <summary>
        /// 機能: 絞り込み条件をロードする。
        /// 引数: なし
        /// 戻り値: なし
        /// </summary>
        private void LoadCurrentCondition()
        {
            // Nothing is loaded while the form is hidden.
            if (!this.Visible)
            {
                return;
            }
            _viewModel.LoadCurrentConditionOnScreen1();
        }

        private void RepaintGridViewRow(DataGridView gridView)
        {
            // An empty grid returns before line numbers and colours are applied.
            if (gridView.Rows.Count == 0)
            {
                return;
            }

            ApplicationCommon.SetGridViewLineNumberColumns(gridView);
            gridView.Columns["summary_stamps"].HeaderCell.Style.BackColor = Color.LightGray;

            foreach (DataGridViewRow row in gridView.Rows)
            {
                // Rows belonging to another company (code or branch differs) are styled by
                // CheckBoxUpdateOwnOnly. When it is on, every cell is grey and the three editable
                // columns become read-only. When it is off, the adjustment column is light yellow,
                // the others use the normal colour for that row's parity, and the editable columns
                // are writable. For example, row 3 (odd) with the option off gets the alternating
                // back colour.
                if (row.Cells["own_kyosai_keiyaku_code"].Value.ToString() != this._viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode || row.Cells["own_branch_code"].Value.ToString() != this._viewModel.CurrentCondition.ReportingCompanyBranchCode)
                {
                    for (int i = 0; i < gridView.Columns.Count; i++)
                    {
                        if (i == this._adjustmentDaysColumnIndex)
                        {
                            gridView[i, row.Index].Style.BackColor = !this._viewModel.CheckBoxUpdateOwnOnly ? Color.LightYellow : Color.LightGray;
                        }
                        else
                        {
                            gridView[i, row.Index].Style.BackColor = !this._viewModel.CheckBoxUpdateOwnOnly ? (row.Index % 2 != 0 ? gridView.AlternatingRowsDefaultCellStyle.BackColor : gridView.DefaultCellStyle.BackColor) : Color.LightGray;
                        }

                        switch (i)
                        {
                            // The stacked case guards mean a column matching any of the three
                            // stored indexes gets the read-only setting.
                            case var _ when i == this._checkBoxColumnIndex:
                            case var _ when i == this._differenceCheckColumnIndex:
                            case var _ when i == this._adjustmentDaysColumnIndex:
                                gridView[i, row.Index].ReadOnly = this._viewModel.CheckBoxUpdateOwnOnly;
                                break;
                        }
                    }
                }
                else
                {
                    gridView[this._adjustmentDaysColumnIndex, row.Index].Style.BackColor = Color.LightYellow;
                    gridView[this._adjustmentDaysColumnIndex, row.Index].ReadOnly = false;
                }
                // The summary cell is grey for every row, whichever branch ran.
                gridView["summary_stamps", row.Index].Style.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// 機能: 選択中のセルの位置を保存する
        /// 引数: データグリッドビュー
        /// 戻り値: なし
        /// </summary>
        private void SaveSelectedCells(DataGridView gridView)
        {
            // The previous snapshot is discarded. Each selected cell is stored as a Point with X
            // as the column and Y as the row.
            this.cellLocation.Clear();
            foreach (DataGridViewCell selectedCell in gridView.SelectedCells)
            {
                this.cellLocation.Add(new Point(selectedCell.ColumnIndex, selectedCell.RowIndex));
            }
        }

        /// <summary>
        /// 機能: 選択中のセルの位置をロードする
        /// 引数: データグリッドビュー
        /// 戻り値: なし
        /// </summary>
        private void LoadSelectedCells(DataGridView gridView)
        {
            // Clears the current selection, then reselects the saved positions. Each saved
            // position must still lie inside the grid, because the indexer does not accept
            // out-of-range positions.
            foreach (DataGridViewCell selectedCell in gridView.SelectedCells)
            {
                selectedCell.Selected = false;
            }
            foreach (Point location in this.cellLocation)
            {
                gridView[location.X, location.Y].Selected = true;
            }
        }

        /// <summary>
        /// 機能: 電子差分CSVを出力する。
        /// 引数: なし
        /// 戻り値: なし
        /// </summary>
        private void GenerateDenshiDifferencialCsv()
        {
            // Preconditions are checked in order. The construction status must be "Y", then the
            // contractor must equal the reporting company on code and branch. Each failure shows
            // its own warning and stops.
            if (this._viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus != "Y")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0315");
                return;
            }

            if (this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode != this._viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode || this._viewModel.CurrentCondition.SelectedContractorBranchCode != this._viewModel.CurrentCondition.ReportingCompanyBranchCode)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0319");
                return;
            }

            var spanCutoffDate = new ComboBoxHelper(this.uiComboSelectableSpan);
            var spanCutoffDateComboboxPart = spanCutoffDate.GetValue(this.uiComboSelectableSpan.SelectedIndex);
            // The span text is split on the full-width tilde, and each side is trimmed and
            // stripped of slashes. For example, "A/B/C ～ D/E/F" gives "ABC" and "DEF". If there is
            // no tilde, First and Last both return the whole text, so the start equals the end.
            var StartSpanCutoffDate = spanCutoffDateComboboxPart.Split('～').First().Trim().Replace("/", "");
            var EndSpanCutoffDate = spanCutoffDateComboboxPart.Split('～').Last().Trim().Replace("/", "");

            if (!this._viewModel.CheckDenshiFileExportStart(this.uiGridWorkingHistory, this._differenceCheckColumnIndex, StartSpanCutoffDate, EndSpanCutoffDate))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0433");
                return;
            }

            // The count is taken for the end cutoff. Export stops only when the grid check fails
            // and the count is also zero. Otherwise it continues, and the count appears in the
            // confirmation message.
            var numberOfCheckBoxRecords = this._viewModel.CountWorkingHistoryDifference(EndSpanCutoffDate);
            if (!this._viewModel.IsExistCheckBoxTrueZeroOrOne(this.uiGridWorkingHistory, this._differenceCheckColumnIndex) && numberOfCheckBoxRecords == 0)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0308");
                return;
            }

            // With unsaved edits, anything but Yes aborts. Yes saves using the
            // SaveAndGenerateDenshiDifferencialCsv mode and returns here, so this call does not
            // continue the export itself.
            if (this.IsDirty())
            {
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0057") != DialogResult.Yes)
                {
                    return;
                }
                this.SaveRecords(WorkingHistoryFormViewModel.SaveMode.SaveAndGenerateDenshiDifferencialCsv);
                return;
            }

            var numberOfCheckBoxRecordsConfirmMessage = "チェックされた {0}件の就労実績を出力します。よろしいですか？";
            // Only an explicit No cancels here.
            if (ApplicationCommon.MessageBoxQuestionYesNo(this, string.Format(numberOfCheckBoxRecordsConfirmMessage, numberOfCheckBoxRecords)) == DialogResult.No)
            {
                return;
            }

            // zip分割条件の確認

            //期間に改正日を含む工事なら分割を強制
            this._viewModel.IsSpecialZipSplit = false;

            // IsSpecialZipSplit is cleared on every run before this check, so a true value from an
            // earlier export does not carry over. It becomes true only when the span includes the
            // amendment date, after an info message.
            if (ApplicationCommon.IsRangeDuringAmendmentDateIncludesForSelectableSpanCombo(new ComboBoxHelper(this.uiComboSelectableSpan), this._viewModel.CurrentCondition.SelectedConstructionCutoffDay))
            {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0047");
                this._viewModel.IsSpecialZipSplit = true;
            }
            HashMap newMapAdd = new HashMap();

            var ifrmReportingDayInputForm = new ReportingDayInputForm();
            // The reporting day is asked for in a modal dialog. If no value is returned, an info
            // message is shown and nothing is passed to the view model.
            ifrmReportingDayInputForm.ShowDialog(this);

            var reportingDay = ifrmReportingDayInputForm.ReportingDay;
            if (!reportingDay.HasValue)
            {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0054");
                return;
            }

            // Formatted as yyyyMMdd, the same digit layout as the cutoff dates once their slashes
            // are removed.
            var reportingDayStr = reportingDay.Value.ToString("yyyyMMdd");

            newMapAdd.Put("SendStartDate", StartSpanCutoffDate);
            newMapAdd.Put("SendEndDate", EndSpanCutoffDate);
            newMapAdd.Put("reporting_date", reportingDayStr);
            newMapAdd.Put("CREATED_AT", ApplicationCommon.GetNowYmdhmsShort());
            
            //差分ファイル削除用
            newMapAdd.Put("working_year_month_cutoff_date", EndSpanCutoffDate);
            // The end cutoff is also kept on the form, because MoveOutputFile later uses it to
            // delete the difference data.
            this._workingYearMonthCutoffDate = EndSpanCutoffDate;

            // The map carries the start and end cutoffs, the reporting date, the creation
            // timestamp and the cutoff used for deletion.
            this._viewModel.EventOutputFileDenshiDifferencialCsv(newMapAdd);
        }

        /// <summary>
        /// 機能: 操作履歴情報を更新する。
        /// 引数: なし
        /// 戻り値: なし
        /// </summary>
        private void AddOperationLog()
        {
            var constructionName = _viewModel.CurrentCondition.SelectedConstructionName;
            // Records the selected construction name; the second argument is passed as null.
            _viewModel.AddActionHistoryDenshiWorkingHistory(constructionName, null);
        }

        private string SelectOutputFolder()
        {
            // Returns the chosen path, or an empty string both when the dialog is cancelled and
            // when the folder lacks write permission. Callers must treat empty as "no folder".
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "出力先フォルダーを指定してください。";
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
            folderBrowserDialog.ShowNewFolderButton = true;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                // 書き込み権限がない場合、メッセージを表示して取り消す
                if (!this._viewModel.HasWritePermission(folderBrowserDialog.SelectedPath))
                {
                    return string.Empty;
                }

                return folderBrowserDialog.SelectedPath;
            }
            return string.Empty;
        }

        private void MoveOutputFile(string outputFolder)
        {
            // Moves each zip from the view model's list into the folder under its own name, then
            // records it in the file-output history with an empty password. File.Move throws if a
            // file of that name already exists, and an exception here skips the deletion and
            // cleanup below.
            foreach (var zipFile in this._viewModel.ZipFileList)
            {
                string fileOutputFolder = Path.Combine(outputFolder, zipFile.Name);
                File.Move(zipFile.FullName, fileOutputFolder);

                string type = "32";// ログの送信ファイル形式起因の出力は32として登録
                var ioHistoryFormViewModel = new IoFileHistoryFormViewModel();
                ioHistoryFormViewModel.Map.Put("password", string.Empty);
                ioHistoryFormViewModel.ExportFileHistory(type, new string[] { fileOutputFolder });

            }
            // Deletion and workspace cleanup run once, after every file is moved, using the cutoff
            // stored by GenerateDenshiDifferencialCsv.
            this._viewModel.DeleteWorkingHistoryDifferencePhysically(_workingYearMonthCutoffDate);
            this._viewModel.ClearWorkSpace();
        }

        /// <summary>
        /// マウスホイールイベントを無視する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IgnoreMouseWheelEvent(object sender, System.EventArgs e)
        {
            // Expects HandledMouseEventArgs; any other argument type leaves hme null and the next
            // line throws. Setting Handled stops the control's default wheel processing.
            var hme = e as HandledMouseEventArgs;
            hme.Handled = true;
        }

        private void OutputLogAfterSave(int DelegateNumber = 0)
        {
            // The span text is logged as shown in the combo, without the slash removal used by the
            // export.
            var spanCutoffDate = new ComboBoxHelper(this.uiComboSelectableSpan);
            var spanCutoffDateComboboxPart = spanCutoffDate.GetValue(this.uiComboSelectableSpan.SelectedIndex);

            var ContractorCorporateNumber = _viewModel.GetCorporateNumber(
                            this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode,
                            this._viewModel.CurrentCondition.SelectedContractorBranchCode);

            // Each party starts from CurrentCondition and is replaced by the selected combo entry
            // when the combo has items. When DelegateNumber is 20, the saved first-company index
            // is used in place of the current one; when it is 19, the saved upper-company index is
            // used. With 19, for example, the first company still uses the current SelectedIndex.
            var firstKyosaiKeiyakuCode = this._viewModel.CurrentCondition.SelectedFirstKyosaiKeiyakuCode;
            var firstBranchCode = this._viewModel.CurrentCondition.SelectedFirstBranchCode;
            var firstKyosaiKeiyakuName = this._viewModel.CurrentCondition.SelectedFirstKyosaiKeiyakuName;
            if (this.uiComboFirstCompanyName.Items.Count > 0)
            {
                var selectedIndex = this.uiComboFirstCompanyName.SelectedIndex;
                if (DelegateNumber == 20)
                {
                    selectedIndex = this._savedIndexOfUiComboFirstCompanyName;
                }
                firstKyosaiKeiyakuCode = this._firstCompaniesList[selectedIndex].Get("first_kyosai_keiyaku_code");
                firstBranchCode = this._firstCompaniesList[selectedIndex].Get("first_branch_code");
                firstKyosaiKeiyakuName = this._firstCompaniesList[selectedIndex].Get("first_kyosai_keiyaku_name");
            }
            // Each corporate number lookup decides the display below. A non-empty number is shown
            // with the branch; otherwise the code is shown with the branch.
            var firstCorporateNumber = _viewModel.GetCorporateNumber(firstKyosaiKeiyakuCode, firstBranchCode);

            var upperKyosaiKeiyakuCode = this._viewModel.CurrentCondition.SelectedUpperKyosaiKeiyakuCode;
            var upperBranchCode = this._viewModel.CurrentCondition.SelectedUpperBranchCode;
            var upperKyosaiKeiyakuName = this._viewModel.CurrentCondition.SelectedUpperKyosaiKeiyakuName;
            if (this.uiComboUpperCompanyName.Items.Count > 0)
            {
                var selectedIndex = this.uiComboUpperCompanyName.SelectedIndex;
                if (DelegateNumber == 19)
                {
                    selectedIndex = this._savedIndexOfUiComboUpperCompanyName;
                }
                upperKyosaiKeiyakuCode = this._upperCompaniesList[selectedIndex].Get("upper_kyosai_keiyaku_code");
                upperBranchCode = this._upperCompaniesList[selectedIndex].Get("upper_branch_code");
                upperKyosaiKeiyakuName = this._upperCompaniesList[selectedIndex].Get("upper_kyosai_keiyaku_name");
            }
            var upperCorporateNumber = _viewModel.GetCorporateNumber(upperKyosaiKeiyakuCode, upperBranchCode);

            var logText = "就労実績入力（工事別）　元請：{0}　工事コード：{1}　一次：{2}　上位：{3}　報告元：{4}　表示月：{5}　元請名：{6}　工事名：{7}　一次名：{8}　上位名：{9}　報告元名：{10}";
            // Fills the eleven placeholders in order: four party identifiers plus the construction
            // code, the span text, then the five names.
            var logMessage = string.Format(logText,
                string.IsNullOrEmpty(ContractorCorporateNumber) ? this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode + " " + this._viewModel.CurrentCondition.SelectedContractorBranchCode : ContractorCorporateNumber + " " + this._viewModel.CurrentCondition.SelectedContractorBranchCode,
                this._viewModel.CurrentCondition.SelectedConstructionCode,
                string.IsNullOrEmpty(firstCorporateNumber) ? firstKyosaiKeiyakuCode + " " + firstBranchCode : firstCorporateNumber + " " + firstBranchCode,
                string.IsNullOrEmpty(upperCorporateNumber) ? upperKyosaiKeiyakuCode + " " + upperBranchCode : upperCorporateNumber + " " + upperBranchCode,
                 string.IsNullOrEmpty(_viewModel.CurrentCondition.ReportingCompanyCorporateNumber) ? _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + " " + _viewModel.CurrentCondition.ReportingCompanyBranchCode : _viewModel.CurrentCondition.ReportingCompanyCorporateNumber + " " + _viewModel.CurrentCondition.ReportingCompanyBranchCode,
                spanCutoffDateComboboxPart,
                this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName,
                this._viewModel.CurrentCondition.SelectedConstructionName,
                firstKyosaiKeiyakuName,
                upperKyosaiKeiyakuName,
                this._viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuName);

            // Written at Info level through NLogger.
            NLogger.Info(logMessage);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose; the base class is
            // called in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
