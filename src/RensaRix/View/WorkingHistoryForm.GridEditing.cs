/*
 * Handles clicks and editing actions on the working-history grid and turns them into view-model
 * calls, dialogs and saves. A cell click is routed by column index. Position, difference-check and
 * day columns change data in place. Columns 5 to 8 and 11 set the detail filter word. Name and
 * memo columns open edit dialogs through the _updateNameRow and _updateMemoRow fields. Each
 * in-place change sets _isDirty and takes an undo snapshot of the bound DataTable's default view
 * before the view model alters it. SaveRecords validates every row before handing the table to the
 * view model, while FilterDetail and UpdateGridData build HashMap conditions and offer to save
 * unsaved edits first. CreateErrorCommentByEachRow writes per-row warning text from daily or
 * summary stamp counts.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using RensaRix.Define;
using RensaRix.Common;
using RensaRix.View.Helper;

using BrisaTra;

using System.Text.RegularExpressions;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2108;
using RensaRix.View.Ver2108;
using RensaRix.ViewModel.Ver2207;
using RensaRix.View.Ver2207;
using Microsoft.SqlServer.Server;


namespace RensaRix.View
{
    public partial class WorkingHistoryForm : Ver2207.SizableBaseForm
    {
        // Event Receiver Methods -----------------------------------

        private void ClickGridCell(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header row was clicked, so there is no data row to
            // act on.
            if (e.RowIndex < 0)
            {
                return;
            }

            // 複数行選択の場合は処理終了
            if (uiGridWorkingHistory.SelectedCells.Count > 1)
            {
                return;
            }


            // 選択行は常に「１行」（クリックされたセル）
            int selectedColumnIndex = e.ColumnIndex;
            int selectedRowIndex = e.RowIndex;

            // Cases are tested top to bottom and the first match wins. The check-box, line-number
            // and adjustment-days columns are therefore ignored even if their indexes also fall in
            // a later range, and a column equal to _positionNameColumnIndex is handled before the
            // fixed 5–8/11 range.
            switch (selectedColumnIndex)
            {
                case var value when value == _checkBoxColumnIndex:
                case var value1 when value1 == _lineNoColumnIndex:
                case var value2 when value2 == _adjustmentDaysColumnIndex:
                {
                    break;
                }

                case int value when value == _positionNameColumnIndex:   // 職種名セルクリック
                {
                    // Read only 制御
                    if (_viewModel.CheckBoxUpdateOwnOnly)
                    {
                        // With CheckBoxUpdateOwnOnly set, only rows whose own_ contract and branch
                        // codes both equal the reporting company's can change; a mismatch in
                        // either code ends the click with no change.
                        DataGridViewRow dataGridViewRow = uiGridWorkingHistory.Rows[selectedRowIndex];
                        if (dataGridViewRow.Cells["own_kyosai_keiyaku_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode || dataGridViewRow.Cells["own_branch_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyBranchCode)
                        {
                            // 自社以外はスキップ
                            return;
                        }
                    }

                    // The dirty flag and undo snapshot are set before UpdatePosition changes the
                    // cell, and UpdateRowStatus runs after it so the row status reflects the new
                    // value.
                    _isDirty = true;
                    uiButtonUndoGrid.SetUndoDataSource(((DataTable)uiGridWorkingHistory.DataSource).DefaultView);

                    _viewModel.UpdatePosition(uiGridWorkingHistory, selectedRowIndex, selectedColumnIndex);

                    _viewModel.UpdateRowStatus(uiGridWorkingHistory, e.RowIndex);

                    // WPFなどでもAfterSelectイベント発生時に更新セルが選択状態になるよう下記処理を行っています。
                    uiGridWorkingHistory.ClearSelection();
                    uiGridWorkingHistory[selectedColumnIndex, selectedRowIndex].Selected = true;
                    break;
                }

                // These columns don't edit data. They set the detail filter word and mode from the
                // clicked cell and show a description in uiTextDetailFilter, which FilterDetail
                // later sends through GetFilteringCondition.
                case var value1 when (value1 >= 5 && value1 <= 8) || value1 == 11:   // MoveCol Clicked

                {
                    DataGridViewRow dataGridViewRow = uiGridWorkingHistory.Rows[selectedRowIndex];
                    _detailFilterWord = dataGridViewRow.Cells[selectedColumnIndex].Value.ToString();
                    // The mode is the raw column index, so GetFilteringCondition passes 5 to 8 or
                    // 11 as DetailFilterWordMode, while FilterDetail uses -1 for no detail filter.
                    _detailFilterWordMode = selectedColumnIndex;
                    string text1 = "";
                    // Subtracting 5 maps column 5 to case 0 through column 8 to case 3, and column
                    // 11 to case 6.
                    switch (selectedColumnIndex - 5)
                    {
                        case 0:
                        {
                            text1 = "雇用会社を";
                            break;
                        }

                        case 1:
                        {
                            text1 = "一次会社を";
                            break;
                        }

                        case 2:
                        {
                            text1 = "提出先を";
                            break;
                        }

                        case 3:
                        {
                            text1 = "備考を";
                            break;
                        }

                        case 4:
                        case 5:
                        {
                            return;
                        }

                        case 6:
                        {
                            text1 = "状態を";
                            // For column 11 the filter word is reduced to its first two
                            // characters: a value starting "W1" gives "W1", and any prefix other
                            // than W1, W2, E1 or E2 gives "N".
                            string text2 = Util.SubstringExt(dataGridViewRow.Cells[selectedColumnIndex].Value.ToString(), 0, 2);
                            if (text2 == "W1" || text2 == "W2" || text2 == "E1" || text2 == "E2")
                            {
                                _detailFilterWord = text2;
                            }
                            else
                            {
                                _detailFilterWord = "N";
                            }

                            break;
                        }

                        default:
                        {
                            return;
                        }
                    }

                    // The label shows the full cell text in 「」 even when the filter word was
                    // shortened, and a blank cell shows （空欄）; for example, column 8 holding "abc"
                    // yields 備考を「abc」.
                    string text3 = "（空欄）";
                    if (dataGridViewRow.Cells[selectedColumnIndex]?.Value.ToString() != "")
                    {
                        text3 = "「" + dataGridViewRow.Cells[selectedColumnIndex]?.Value + "」";
                    }

                    uiTextDetailFilter.Text = text1 + text3;
                    break;
                }

                // The difference-check column uses the same own-company restriction and undo
                // snapshot, but no view-model update of the cell is made here; only the row status
                // is recomputed.
                case var value3 when value3 == _differenceCheckColumnIndex:
                {
                    // Read only 制御
                    if (_viewModel.CheckBoxUpdateOwnOnly)
                    {
                        DataGridViewRow dataGridViewRow = uiGridWorkingHistory.Rows[selectedRowIndex];
                        if (dataGridViewRow.Cells["own_kyosai_keiyaku_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode || dataGridViewRow.Cells["own_branch_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyBranchCode)
                        {
                            // 自社以外はスキップ
                            return;
                        }
                    }

                    _isDirty = true;
                    uiButtonUndoGrid.SetUndoDataSource(((DataTable)uiGridWorkingHistory.DataSource).DefaultView);

                    _viewModel.UpdateRowStatus(uiGridWorkingHistory, e.RowIndex);

                    break;
                }

                default:
                {
                    // Only columns to the left of kyosai_keiyaku_code are considered; clicks on
                    // that column or any to its right do nothing.
                    if (selectedColumnIndex < uiGridWorkingHistory.Columns["kyosai_keiyaku_code"].Index)
                    {
                        switch (selectedColumnIndex)
                        {
                            // Day columns are tested first, so any index at or beyond
                            // ColumnNumberDate01displayIdxOnGrid counts as a day click even if it
                            // equals _memoColumnIndex.
                            case var value4 when value4 >= _viewModel.ColumnNumberDate01displayIdxOnGrid:
                            {
                                // Read only 制御
                                if (_viewModel.CheckBoxUpdateOwnOnly)
                                {
                                    DataGridViewRow dataGridViewRow = uiGridWorkingHistory.Rows[selectedRowIndex];
                                    if (dataGridViewRow.Cells["own_kyosai_keiyaku_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode || dataGridViewRow.Cells["own_branch_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyBranchCode)
                                    {
                                        // 自社以外はスキップ
                                        return;
                                    }
                                }

                                _isDirty = true;
                                uiButtonUndoGrid.SetUndoDataSource(((DataTable)uiGridWorkingHistory.DataSource).DefaultView);

                                // Each click on a day cell applies ActionNoEnum.PlusOne to that
                                // single cell, after the own-company check, dirty flag and undo
                                // snapshot.
                                _viewModel.UpdateDayCell(uiGridWorkingHistory, selectedRowIndex, selectedColumnIndex, WorkingHistoryFormViewModel.ActionNoEnum.PlusOne);

                                uiGridWorkingHistory.ClearSelection();
                                uiGridWorkingHistory[selectedColumnIndex, selectedRowIndex].Selected = true;
                                break;
                            }

                            // Columns 2 and 3 open the worker-name editor only for workers of
                            // another company. A row whose own_ codes match the reporting company
                            // gets warning W0309 instead, and with CheckBoxUpdateOwnOnly set other
                            // companies' rows are skipped, so in that mode the editor never opens.
                            case var value5 when value5 >= 2 && value5 <= 3:
                            {
                                DataGridViewRow dataGridViewRow = uiGridWorkingHistory.Rows[selectedRowIndex];
                                if (dataGridViewRow.Cells["own_kyosai_keiyaku_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode || dataGridViewRow.Cells["own_branch_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyBranchCode)
                                {
                                    // Read only 制御
                                    if (_viewModel.CheckBoxUpdateOwnOnly)
                                    {
                                        // 自社以外はスキップ
                                        return;
                                    }

                                    // Unsaved edits come first. After a Yes to C0058 the row is
                                    // remembered and SaveRecords runs in SaveAndWorkerNameEdit
                                    // mode; any other answer abandons the name edit.
                                    if (IsDirty())
                                    {
                                        if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0058") != System.Windows.Forms.DialogResult.Yes)
                                        {
                                            return;
                                        }

                                        _updateNameRow = dataGridViewRow;
                                        SaveRecords(WorkingHistoryFormViewModel.SaveMode.SaveAndWorkerNameEdit);
                                    }
                                    else
                                    {
                                        // With nothing unsaved the editor opens at once; passing
                                        // false means the grid reloads only if the name actually
                                        // changes.
                                        _updateNameRow = dataGridViewRow;
                                        ShowWorkerNameEditForm(false);
                                    }
                                }
                                else
                                {
                                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0309");
                                }

                                break;
                            }

                            case var value6 when value6 == _memoColumnIndex:
                            {
                                // Read only 制御
                                if (_viewModel.CheckBoxUpdateOwnOnly)
                                {
                                    DataGridViewRow dataGridViewRow = uiGridWorkingHistory.Rows[selectedRowIndex];
                                    if (dataGridViewRow.Cells["own_kyosai_keiyaku_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode || dataGridViewRow.Cells["own_branch_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyBranchCode)
                                    {
                                        // 自社以外はスキップ
                                        return;
                                    }
                                }

                                // The row is stored in _updateMemoRow, which
                                // ShowWorkingHistoryMemoEditForm reads from and later writes the
                                // new memo back to.
                                DataGridViewRow dataGridViewRow1 = uiGridWorkingHistory.Rows[selectedRowIndex];

                                _updateMemoRow = dataGridViewRow1;

                                ShowWorkingHistoryMemoEditForm();
                                break;
                            }
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// 就労者名編集フォームを表示
        /// </summary>
        /// <param name="isAfterSave"></param>
        private void ShowWorkerNameEditForm(bool isAfterSave)
        {
            // _updateNameRow is set by the name-column click; without it there is no worker to
            // edit.
            if (_updateNameRow == null)
            {
                return;
            }

            ComboBoxHelper comboHelper = new ComboBoxHelper(uiComboSelectableSpan);
            int selectedIndex = uiComboSelectableSpan.SelectedIndex;
            string inKey = comboHelper.GetKey(selectedIndex);

            // 就労年月
            Util.GetCutoffDate(DateTime.Parse(inKey), int.Parse(_viewModel.CurrentCondition.SelectedConstructionCutoffDay), out DateTime outSdy, out DateTime outEdy);
            // The period comes from the span combo's selected key and the construction cutoff day,
            // and its start and end are each formatted as yyyyMM, so a period crossing a month end
            // yields two different months.
            string workingYearMonth1 = outSdy.ToString("yyyyMM");
            string workingYearMonth2 = outEdy.ToString("yyyyMM");


            // Worker identity and company codes come from the grid row, while receiver and
            // reporter codes come from the current condition.
            WorkerEditInfo workerEditInfo = new WorkerEditInfo();

            workerEditInfo.KyosaiKeiyakuCode = _updateNameRow.Cells["kyosai_keiyaku_code"].Value.ToString();                              // 共済契約者コード
            workerEditInfo.BranchCode = _updateNameRow.Cells["branch_code"].Value.ToString();                                  // 支店コード
            workerEditInfo.ConstructionCode = _updateNameRow.Cells["construction_code"].Value.ToString();                                  // 工番
            workerEditInfo.FirstKyosaiKeiyakuCode = _updateNameRow.Cells["first_kyosai_keiyaku_code"].Value.ToString();                            // 一次_共済契約者コード
            workerEditInfo.FirstBranchCode = _updateNameRow.Cells["first_branch_code"].Value.ToString();                                // 一次_支店コード
            workerEditInfo.UpperKyosaiKeiyakuCode = _updateNameRow.Cells["upper_kyosai_keiyaku_code"].Value.ToString();                            // 提出先_共済契約者コード
            workerEditInfo.UpperBranchCode = _updateNameRow.Cells["upper_branch_code"].Value.ToString();                                // 提出先_支店コード
            workerEditInfo.OwnKyosaiKeiyakuCode = _updateNameRow.Cells["own_kyosai_keiyaku_code"].Value.ToString();                             // 本社_共済契約者コード
            workerEditInfo.OwnBranchCode = _updateNameRow.Cells["own_branch_code"].Value.ToString();                                 // 本社_支店コード
            workerEditInfo.ReceiverKyosaiKeiyakuCode = _viewModel.CurrentCondition.SelectedUpperKyosaiKeiyakuCode;                               // 受出力者_共済契約者コード
            workerEditInfo.ReceiverBranchCode = _viewModel.CurrentCondition.SelectedUpperBranchCode;                                     // 受出力者_支店コード
            workerEditInfo.ReporterKyosaiKeiyakuCode = _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;                              // 報告者_共済契約者コード
            workerEditInfo.ReporterBranchCode = _viewModel.CurrentCondition.ReportingCompanyBranchCode;                                  // 報告者_支店コード
            workerEditInfo.WorkingYearMonth1 = workingYearMonth1;                                             // 抽出対象年月1
            workerEditInfo.WorkingYearMonth2 = workingYearMonth2;                                             // 抽出対象年月2
            workerEditInfo.WorkingYearMonthCutoffDate = _updateNameRow.Cells["cutoff_date"].Value.ToString();                                    // 締日
            workerEditInfo.KyosaiWorkerCode = _updateNameRow.Cells["kyosai_worker_code"].Value.ToString();                                  // 共済就労者コード
            workerEditInfo.OwnCompanyName = _updateNameRow.Cells["own_company_name"].Value.ToString();                                   // 本社社員会社名
            workerEditInfo.LastNameBefore = _updateNameRow.Cells["last_name"].Value.ToString();                            // 苗字
            workerEditInfo.FirstNameBefore = _updateNameRow.Cells["first_name"].Value.ToString();                            // 名前

            WorkerNameEditForm form = new WorkerNameEditForm(workerEditInfo);
            form.ShowDialog(this);
            // After the modal dialog closes, the grid reloads when the name changed (also setting
            // _showWorkerNameEdited) or when this call follows a save.
            if (form.IsWorkerNameUpdated)
            {
                _showWorkerNameEdited = true;
                LoadWorkingHistory();
            }
            else if (isAfterSave)
            {
                LoadWorkingHistory();
            }
        }

        /// <summary>
        /// Writes one message per row. E2 is written when any day has 4 or more stamps, otherwise
        /// W1 when any day has 2 or 3, and W2 when the total exceeds 30 and no E2 was found; W2
        /// replaces W1 but never E2. With monthly set, only summary_stamps is used, so only W2 or
        /// an empty message can result, and a blank summary counts as 0.
        /// </summary>
        private void CreateErrorCommentByEachRow(bool monthly = false)
        {
            foreach (DataGridViewRow row in uiGridWorkingHistory.Rows)
            {
                // Worked example: a day with 3 followed by 28 days of 1 sets W1 and a total of 31,
                // so the row ends with W2. A single day of 4 anywhere leaves E2 whatever the
                // total.
                int all_day_photo_stamps_sum = 0;
                int judgFlag = 0; //0:正常 1:W1 2:E2

                // Y1.2.5 集計済は横計使用
                if (monthly)
                {
                    if (row.Cells["summary_stamps"].Value.ToString() != "")
                    {
                        all_day_photo_stamps_sum = int.Parse(row.Cells["summary_stamps"].Value.ToString());
                    }
                }
                else
                {
                    // The 31 columns starting at ColumnNumberDate01displayIdxOnGrid are read as
                    // days 1 to 31. Cells that come back empty from DbNullToStringEmpty count as
                    // 0, and any other text must parse as an integer.
                    for (int colIndex = _viewModel.ColumnNumberDate01displayIdxOnGrid;
                         colIndex < _viewModel.ColumnNumberDate01displayIdxOnGrid + 31;
                         ++colIndex)
                    {
                        int day_photo_stamps = 0;
                        string str = Util.DbNullToStringEmpty(row.Cells[colIndex].Value);
                        if (!string.Empty.Equals(str))
                        {
                            day_photo_stamps = int.Parse(str);

                            if (day_photo_stamps >= 4)
                            {
                                row.Cells["message"].Value = "E2: エラー（４枚以上あり）";
                                judgFlag = 2;

                            }
                            // Once E2 is set, later days with 2 or 3 no longer write W1, although
                            // a later day with 4 or more writes E2 again.
                            if (judgFlag != 2)
                            {
                                if (day_photo_stamps >= 2 && day_photo_stamps <= 3)
                                {
                                    row.Cells["message"].Value = "W1: 警告（２枚または３枚あり）";
                                    judgFlag = 1;
                                }
                            }
                        }

                        all_day_photo_stamps_sum += day_photo_stamps;
                    }
                }

                // A clean row with 30 or fewer stamps gets an empty message, clearing any earlier
                // text; a W1 row with 30 or fewer keeps its W1.
                if (judgFlag == 0)
                {
                    row.Cells["message"].Value = all_day_photo_stamps_sum > 30 ? "W2:警告（１か月で30枚超）" : "";
                }
                else if (judgFlag == 1 && all_day_photo_stamps_sum > 30)
                {
                    row.Cells["message"].Value = "W2:警告（１か月で30枚超）";
                }
            }
        }

        /// <summary>
        /// 就労者確認事項施設エディットフォームを表示
        /// </summary>
        private void ShowWorkingHistoryMemoEditForm()
        {
            if (_updateMemoRow == null)
            {
                return;
            }

            // The dialog receives the row's worker code, names, summary stamps, adjustment days
            // and memo as strings.
            WorkingHistoryMemoEditInfo info = new WorkingHistoryMemoEditInfo();

            info.KyosaiWorkerCode = _updateMemoRow.Cells["kyosai_worker_code"].Value.ToString();
            info.LastName = _updateMemoRow.Cells["last_name"].Value.ToString();
            info.FirstName = _updateMemoRow.Cells["first_name"].Value.ToString();
            info.SummaryStamps = _updateMemoRow.Cells["summary_stamps"].Value.ToString();
            info.AdjustmentDays = _updateMemoRow.Cells["adjustment_days"].Value.ToString();
            info.Memo = _updateMemoRow.Cells["memo"].Value.ToString();

            WorkingHistoryMemoEditForm form = new WorkingHistoryMemoEditForm(info);

            // The empty map is handed to the dialog under HashMapForCondition and read back after
            // it closes, with the new memo expected under the key memo.
            HashMap conditionHashMap = new HashMap();
            form.Map.Put("HashMapForCondition", conditionHashMap);

            form.ShowDialog(this);

            if (form.IsWorkingHistoryMemoUpdated)
            {
                // The dirty flag and undo snapshot come before the memo value is written, the same
                // order used by the other in-place edits.
                _isDirty = true;
                uiButtonUndoGrid.SetUndoDataSource(((DataTable)uiGridWorkingHistory.DataSource).DefaultView);

                _updateMemoRow.Cells["memo"].Value = conditionHashMap.Get("memo");

                // Row status and selection are refreshed using the index of the stored row rather
                // than the clicked event's row.
                _viewModel.UpdateRowStatus(uiGridWorkingHistory, _updateMemoRow.Index);

                // WPFなどでもAfterSelectイベント発生時に更新セルが選択状態になるよう下記処理を行っています。
                uiGridWorkingHistory.ClearSelection();
                uiGridWorkingHistory[_memoColumnIndex, _updateMemoRow.Index].Selected = true;
            }
        }

        /// <summary>
        /// All rows are checked before anything is saved. The first out-of-range row shows a
        /// warning with its line number and the limits, and stops the save.
        /// </summary>
        private void SaveRecords(WorkingHistoryFormViewModel.SaveMode mode = WorkingHistoryFormViewModel.SaveMode.SaveShowMessage)
        {
            string okMessage;

            // 保存対象なしなら
            if (!UpdateFilterCondition(mode))
            {
                // UpdateFilterCondition returning false means there is nothing to save for this
                // mode, so the user is told and nothing else happens.
                okMessage = "保存できるデータがありませんでした。";
                ApplicationCommon.MessageBoxInfoOkOnly(this, okMessage);
                return;
            }

            // -- 未保存データをチェックして
            // 保存時と同じチェック
            foreach (DataGridViewRow row in uiGridWorkingHistory.Rows)
            {
                // The line number is used only in the warning text.
                var lineNo = row.Cells[_lineNoColumnIndex].Value.ToString();
                // 差分のチェックは、Monoでは行のデータに届かずセルに残るので、保存する行に渡す
                ((DataRowView)row.DataBoundItem)["difference_flg"] = row.Cells[_differenceCheckColumnIndex].Value;
                // summary_stamps and adjustment_days may be blank, which is treated as zero. A
                // non-numeric value throws here.
                var summary = row.Cells["summary_stamps"].Value.ToString();
                int summaryStamps = string.IsNullOrEmpty(summary) ? 0 : int.Parse(summary);
                int adjustmentDays = 0;
                var ad_day = row.Cells["adjustment_days"].Value.ToString();
                if (!string.IsNullOrEmpty(ad_day))
                {
                    adjustmentDays = int.Parse(ad_day);
                }

                // Adjustment days must lie in -93 to 312 and summary stamps in 0 to 312. For
                // example, an adjustment of -94 or a summary of 313 blocks the save, while blanks,
                // treated as 0, pass.
                if (adjustmentDays < -93 || adjustmentDays > 312)
                {
                    string okMessage2 = ApplicationCommon.GetMessageString("W0348");
                    ApplicationCommon.MessageBoxWarningOkOnly(this, string.Format(okMessage2, lineNo, -93, 312));
                    return;
                }

                if (summaryStamps < 0 || summaryStamps > 312)
                {
                    string okMessage2 = ApplicationCommon.GetMessageString("W0349");
                    ApplicationCommon.MessageBoxWarningOkOnly(this, string.Format(okMessage2, lineNo, 0, 312));
                    return;
                }
            }

            // Only the plain save mode asks for confirmation C0013; the other modes save without
            // asking.
            if (mode == WorkingHistoryFormViewModel.SaveMode.SaveShowMessage)
            {
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0013") == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            string kyosaiWorkersReportComment = uiTextRemarksToReceptor.Text;

            // 「保存して「抽出条件」を変更」で保存する年月は保存前に選んでいた年月を指定する
            ComboBoxHelper comboHelper = new ComboBoxHelper(uiComboSelectableSpan);
            int selectedIndex = uiComboSelectableSpan.SelectedIndex;
            // For a save triggered by a period change, the index remembered before the change is
            // used so the period being edited is the one saved.
            if (mode == WorkingHistoryFormViewModel.SaveMode.SaveAndChangeMonth)
            {
                selectedIndex = _savedIndexOfUiComboSelectableSpan;
            }

            string inKey = comboHelper.GetKey(selectedIndex);
            // ForceSaveMode must be set before EventSaveRecords, which receives only the table,
            // the remarks text and the period date.
            _viewModel.ForceSaveMode = mode;
            _viewModel.EventSaveRecords((DataTable)uiGridWorkingHistory.DataSource, kyosaiWorkersReportComment, DateTime.Parse(inKey));
        }

        private void FilterDetail(bool filterOff = false)
        {
            // Without a bound table there is nothing to filter, so message I0015 is shown.
            if (uiGridWorkingHistory.DataSource == null)
            {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0015");
                return;
            }

            // 未保存データがあれば保存するか確認
            if (IsDirty())
            {
                // Cancel restores uiComboChangeCondition to its previous index and sets
                // _nowReverseSelection for that change. Yes keeps filterOff in _lastFilterOff,
                // saves in SaveAndDetailSearch mode and returns. No filters without saving.
                DialogResult result = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0022");
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    // 抽出条件コンボを選択前の値に戻す
                    _nowReverseSelection = true;
                    uiComboChangeCondition.SelectedIndex = _savedIndexOfUiComboChangeCondition;
                    return;
                }

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    _lastFilterOff = filterOff;
                    SaveRecords(WorkingHistoryFormViewModel.SaveMode.SaveAndDetailSearch);
                    return;
                }
            }

            // Clearing sets the mode to -1 and the word and label to empty, so the condition sent
            // below carries no detail word.
            if (filterOff)
            {
                _detailFilterWordMode = -1;
                _detailFilterWord = "";
                uiTextDetailFilter.Text = "";
            }

            HashMap filteringCondition = GetFilteringCondition();
            _viewModel.EventFilteringWorkingHistoryDataDetail(filteringCondition);
        }

        private HashMap GetFilteringCondition()
        {
            // The map carries the filter mode and word from the last filter-column click and the
            // current index of the change-condition combo.
            HashMap map = new HashMap();

            map.Put("DetailFilterWordMode", _detailFilterWordMode);
            map.Put("DetailFilterWord", _detailFilterWord);
            map.Put("DetailFilterComboMode", uiComboChangeCondition.SelectedIndex);

            return map;
        }

        private void UpdateGridData(WorkingHistoryFormViewModel.ActionNoEnum actionNo)
        {
            HashMap updateCondition = GetUpdateCondition(actionNo);
            if (updateCondition == null)
            {
                return;
            }

            // For operation 0, a day listed in _notCovered is rejected before any dirty flag or
            // snapshot is set.
            if (updateCondition.Get("OperationCode") == "0" && _notCovered.Contains(updateCondition.GetInt("SelectedDay")))
            {
                ApplicationCommon.MessageBoxInfoOkOnly(this, "選択した日付はありませんでした。操作は実行されませんでした。");
                return;
            }

            // Operation 4 needs at least one checked row. With CheckBoxUpdateOwnOnly set, every
            // checked row must belong to the reporting company, and one foreign checked row
            // cancels the whole operation with W0217.
            if (updateCondition.Get("OperationCode") == "4")
            {
                string message2;
                if (!_viewModel.IsExistCheckBoxTrue(uiGridWorkingHistory, _checkBoxColumnIndex))
                {
                    message2 = "就労者が選択されていません。\n\n削除したい行のチェックボックスを選択してください。";
                    ApplicationCommon.MessageBoxWarningOkOnly(this, message2);
                    return;
                }

                if (_viewModel.CheckBoxUpdateOwnOnly)
                {
                    foreach (DataGridViewRow row in uiGridWorkingHistory.Rows)
                    {
                        object value = row.Cells[_checkBoxColumnIndex].Value;
                        if (value != null && (bool)value && (row.Cells["own_kyosai_keiyaku_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode || row.Cells["own_branch_code"].Value.ToString() != _viewModel.CurrentCondition.ReportingCompanyBranchCode))
                        {
                            // 自社以外（編集不可）の就労者を検出した場合は、処理しない
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0217");
                            return;
                        }
                    }
                }

                // 確認メッセージ表示
                message2 = "削除を実行してよろしいですか？\n\n(チェックした行の当月の枚数が0に更新されます)";
                // Answering No stops the operation before the dirty flag and undo snapshot are
                // taken.
                if (DialogResult.No == ApplicationCommon.MessageBoxQuestionYesNo(this, message2))
                {
                    return;
                }

                _isDirty = true;
                // The selection is saved before the undo snapshot and restored after it, the same
                // sequence as in the other branch.
                SaveSelectedCells(uiGridWorkingHistory);
                uiButtonUndoGrid.SetUndoDataSource(((DataTable)uiGridWorkingHistory.DataSource).DefaultView);
                LoadSelectedCells(uiGridWorkingHistory);
            }
            else
            {
                _isDirty = true;
                SaveSelectedCells(uiGridWorkingHistory);
                uiButtonUndoGrid.SetUndoDataSource(((DataTable)uiGridWorkingHistory.DataSource).DefaultView);
                LoadSelectedCells(uiGridWorkingHistory);
            }

            // The view model carries out the operation only after the grid is marked dirty and
            // snapshotted.
            _viewModel.EventOperateGridData(updateCondition);
        }

        private HashMap GetUpdateCondition(WorkingHistoryFormViewModel.ActionNoEnum actionCode)
        {
            // Returns null when no table is bound, which UpdateGridData treats as nothing to do.
            if (uiGridWorkingHistory.DataSource == null)
            {
                return null;
            }

            HashMap map = new HashMap();

            // グリッドビューをパラメータで渡す
            map.Put("DataGridView", uiGridWorkingHistory);

            // 操作対象コードの取得
            var operationCode = new ComboBoxHelper(uiComboOperationList).GetSelectedKey();
            // The operation combo's key selects operation code 0 to 4; an unknown key leaves the
            // map holding only the grid, with no OperationCode.
            switch (operationCode)
            {
                case "ComboSelectedDate":
                    {
                        // 操作対象コードのTagに従う
                        map.Put("OperationCode", "0");
                        // The day comes from uiUpDownDay, and UpdateGridData checks it against
                        // _notCovered.
                        map.Put("SelectedDay", (int)uiUpDownDay.Value);
                        map.Put("ColumnActionCode", actionCode);
                        break;
                    }
                case "ComboSelectedCells":
                    {
                        map.Put("OperationCode", "1");  // 1:選択したセル（複数不可）
                        map.Put("ColumnActionCode", actionCode);

                        // Only visible cells whose column name is date_ plus any two characters
                        // plus _display are kept, as (row, column) pairs. For example, a selection
                        // over a name cell and two day cells yields two pairs.
                        IList<KeyValuePair<int, int>> selectedValues = uiGridWorkingHistory.SelectedCells.Cast<DataGridViewCell>().ToList().Where(cell => Regex.IsMatch(uiGridWorkingHistory.Columns[cell.ColumnIndex].Name, @"^date_.._display$") && uiGridWorkingHistory.Columns[cell.ColumnIndex].Visible).Select(
                            cell => new KeyValuePair<int, int>(cell.RowIndex, cell.ColumnIndex)).ToList();

                        map.Put("selectedCells", selectedValues);

                        map.Put("checkBoxColumnIndex", _checkBoxColumnIndex);
                        map.Put("lineNoColumnIndex", _lineNoColumnIndex);

                        break;
                    }

                case "ComboWeekDay1":
                    {
                        map.Put("OperationCode", "2");  // 2:「条件抽出全ての日」の「平日のみ」
                        map.Put("ColumnActionCode", actionCode);
                        // Operations 2 and 3 receive the span combo's selected key, parsed as a
                        // date, under CutoffDateYmd.
                        DateTime inKey = DateTime.Parse(new ComboBoxHelper(uiComboSelectableSpan).GetKey(uiComboSelectableSpan.SelectedIndex));
                        map.Put("CutoffDateYmd", inKey);
                        break;
                    }

                case "ComboWeekDay2":
                    {
                        map.Put("OperationCode", "3");  // 「条件抽出全ての日」の「土日祝日のみ」
                        map.Put("ColumnActionCode", actionCode);
                        DateTime inKey = DateTime.Parse(new ComboBoxHelper(uiComboSelectableSpan).GetKey(uiComboSelectableSpan.SelectedIndex));
                        map.Put("CutoffDateYmd", inKey);
                        break;
                    }

                case "ComboCheckedRecords":
                    {
                        map.Put("OperationCode", "4");  // 4:チェックした行の当月の枚数を0に更新
                        // Operation 4 passes the check-box column under CheckBoxColumnIndex, with
                        // a capital C, unlike the checkBoxColumnIndex key used by operation 1.
                        map.Put("CheckBoxColumnIndex", _checkBoxColumnIndex);
                        map.Put("ColumnActionCode", actionCode);
                        break;
                    }
            }

            return map;
        }
    }
}
