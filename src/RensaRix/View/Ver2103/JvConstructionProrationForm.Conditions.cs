/*
 * Drives the condition side of the JV construction proration screen. It picks the screen's
 * initialize pattern from any saved draft, the prorate history and the worked-day total. It
 * converts between a ratio and a day count in the link grid, totals the days, and lets the user
 * pick a subcompany and a project through modal dialogs that hand back their choice in a HashMap.
 * Before a project is added it must pass a chain of checks. Every row change keeps the view model
 * and the grid's DataTable in step: grid edits are pushed with UpdateRow, both stores are changed,
 * then GridViewSetting and line numbering run. Temporary save stores the grid's rows and reloads
 * the screen from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.ViewModel.Ver2103;
using BrisaTra;

namespace RensaRix.View.Ver2103
{
    public partial class JvConstructionProrationForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        /// <summary>
        /// 対象範囲以外の施工情報再検索
        /// </summary>
        private void RequeryWithSelectableSpan(bool flgComboSelectableSpan)
        {
            // 過去の貼付ありが存在するか
            if (!flgComboSelectableSpan)
            {
                // Fills DtOriginationConstructionSave with the saved draft rows. The branch below
                // reads only its first row, and RestoreFromTemporarySaving runs afterwards for
                // every draft case.
                _viewModel.GetDtOriginationConstructionSave();
                // With a draft, the pattern depends on prorate_type, the history and the worked
                // days. Without one, only the worked days decide, giving Pt6EditStart or
                // Pt5NoWorking.
                if (0 < _viewModel.DtOriginationConstructionSave.Rows.Count)
                {
                    // The first saved row alone decides the branch; later rows of
                    // DtOriginationConstructionSave are not consulted.
                    var saveWorkingYearMonthCutoffDate = _viewModel.DtOriginationConstructionSave.Rows[0].Field<string>("working_year_month_cutoff_date");

                    // 複数工事紐付け用・工事付け用かどうか
                    if (_viewModel.DtOriginationConstructionSave.Rows[0]["prorate_type"].ToString() == "2")
                    {
                        // 紐付け済みの工事情報を取得し、データがあるかどうか
                        var dtProrateHistory = _viewModel.GetDtProrateHistory(saveWorkingYearMonthCutoffDate);

                        // Here the history is looked up for the draft's cutoff month, while the
                        // selectable-span branch below passes null.
                        if (0 < dtProrateHistory.Rows.Count)
                        {
                            // 総従事日数
                            var workingCount = _viewModel.GetTotalDaysFromWhMonthly();
                            // In every branch of this method, a worked-day total of zero or less
                            // leads to Pt5NoWorking, whatever else was found.
                            if (0 < workingCount)
                            {
                                // 個人払い情報の対象年月
                                if (_viewModel.WorkingYearMonthCutoffDate == _viewModel.DtOriginationConstructionSave.Rows[0].Field<string>("working_year_month_cutoff_date"))
                                {
                                    // History exists and the draft's month equals the current
                                    // cutoff month, so the screen opens as proration ended. A
                                    // different month opens it as Pt4EditingNoSave.
                                    _initializeType = ControlEventEnum.InitializePt2ProrationEnd;
                                }
                                else
                                {
                                    _initializeType = ControlEventEnum.InitializePt4EditingNoSave;
                                }
                            }
                            else
                            {
                                _initializeType = ControlEventEnum.InitializePt5NoWorking;
                            }
                        }
                        else
                        {
                            // With no history, the current cutoff month is overwritten with the
                            // draft's month, and the combo below is moved to match it.
                            _viewModel.WorkingYearMonthCutoffDate = _viewModel.DtOriginationConstructionSave.Rows[0].Field<string>("working_year_month_cutoff_date");

                            // With an empty combo the selection step is skipped, and only the
                            // worked days decide the pattern.
                            if (0 < uiComboSelectableSpan.Items.Count)
                            {
                                var spanList = new List<string>();
                                foreach (var span in uiComboSelectableSpan.Items)
                                {
                                    // Each item's text after the last '～' is trimmed and its
                                    // slashes removed to give a comparable key. Example: an item
                                    // "2021/03/21 ～ 2021/04/20" gives "20210420", which must equal
                                    // WorkingYearMonthCutoffDate to be found.
                                    spanList.Add(span.ToString().Split('～').Last().Trim().Replace("/", ""));
                                }
                                // IndexOf returns -1 when no item matches, and a SelectedIndex of
                                // -1 leaves the combo with no selection.
                                var index = spanList.IndexOf(_viewModel.WorkingYearMonthCutoffDate);
                                // Assigning SelectedIndex raises the combo's selection-changed
                                // event at once, so _nowFiltering stays true during that
                                // assignment and is reset right after it.
                                _nowFiltering = true;
                                uiComboSelectableSpan.SelectedIndex = index;
                                // The restored index is also recorded as the saved one, so the
                                // combo treats this month as the saved span.
                                _savedIndexOfUiComboSelectableSpan = index;
                                _nowFiltering = false;
                            }

                            // 総従事日数
                            var workingCount = _viewModel.GetTotalDaysFromWhMonthly();
                            if (0 < workingCount)
                            {
                                // The draft has no history but there are worked days, so editing
                                // resumes with a saved draft.
                                _initializeType = ControlEventEnum.InitializePt3EditingHasSave;
                            }
                            else
                            {
                                _initializeType = ControlEventEnum.InitializePt5NoWorking;
                            }
                        }
                    }
                    else
                    {
                        // 総従事日数
                        var workingCount = _viewModel.GetTotalDaysFromWhMonthly();
                        if (0 < workingCount)
                        {
                            // A first saved row whose prorate_type is not "2" opens the
                            // multiple-proration editing pattern when there are worked days.
                            _initializeType = ControlEventEnum.InitializePt1MultipleProrationEditing;
                        }
                        else
                        {
                            _initializeType = ControlEventEnum.InitializePt5NoWorking;
                        }
                    }
                    // The restore runs only after the pattern has been chosen, so the checks above
                    // see the draft rows as loaded, not the restored state.
                    _viewModel.RestoreFromTemporarySaving();
                }
                else
                {
                    // 総従事日数
                    var workingCount = _viewModel.GetTotalDaysFromWhMonthly();
                    if (0 < workingCount)
                    {
                        // No draft and some worked days, so editing starts from an empty link
                        // list.
                        _initializeType = ControlEventEnum.InitializePt6EditStart;
                    }
                    else
                    {
                        _initializeType = ControlEventEnum.InitializePt5NoWorking;
                    }
                }
            }
            else
            {
                // 紐付け済みの工事情報を取得し、データがあるかどうか
                var dtProrateHistory = _viewModel.GetDtProrateHistory(null);

                // In this branch, any history at all, for any month, ends in Pt2ProrationEnd
                // without checking the worked days or a draft.
                if (0 < dtProrateHistory.Rows.Count)
                {
                    _initializeType = ControlEventEnum.InitializePt2ProrationEnd;
                }
                else
                {
                    // 総従事日数
                    var workingCount = _viewModel.GetTotalDaysFromWhMonthly();
                    if (0 < workingCount)
                    {
                        // The draft is loaded only when there is no history and there are worked
                        // days. Unlike the first branch, RestoreFromTemporarySaving is not called
                        // here.
                        _viewModel.GetDtOriginationConstructionSave();
                        if (0 < _viewModel.DtOriginationConstructionSave.Rows.Count)
                        {
                            // 複数工事紐付け用・工事付け用かどうか
                            if (_viewModel.DtOriginationConstructionSave.Rows[0]["prorate_type"].ToString() == "2")
                            {
                                // 個人払い情報の対象年月
                                if (_viewModel.WorkingYearMonthCutoffDate == _viewModel.DtOriginationConstructionSave.Rows[0].Field<string>("working_year_month_cutoff_date"))
                                {
                                    // Unlike the first branch, a matching month here gives
                                    // Pt3EditingHasSave, and a different month gives
                                    // Pt4EditingNoSave.
                                    _initializeType = ControlEventEnum.InitializePt3EditingHasSave;
                                }
                                else
                                {
                                    _initializeType = ControlEventEnum.InitializePt4EditingNoSave;
                                }
                            }
                            else
                            {
                                _initializeType = ControlEventEnum.InitializePt1MultipleProrationEditing;
                            }
                        }
                        else
                        {
                            _initializeType = ControlEventEnum.InitializePt6EditStart;
                        }
                    }
                    else
                    {
                        _initializeType = ControlEventEnum.InitializePt5NoWorking;
                    }
                }
            }
            // Both branches end here. TotalDays and its label are refreshed after the pattern was
            // chosen, then the destination-construction search runs.
            DisplayTotalDays();
            _viewModel.EventSearchTwDestinationConstructionTemp();
        }

        /// <summary>
        /// 貼付日数の入力比率の計算
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="afterProrateRatio"></param>
        private void CalculationInputProrateStamps(int rowIndex, string afterProrateRatio)
        {
            // Fills input_prorate_stamps in row rowIndex from a ratio percentage.
            // CalculationProrateRatio does the reverse, and both depend on TotalDays as last set
            // by DisplayTotalDays.
            var dg = uiGridDestinationConstructionTemp;

            object value;
            if (string.IsNullOrEmpty(afterProrateRatio))
            {
                // An empty ratio clears the day cell with DBNull instead of writing 0, so a blank
                // input stays blank.
                value = DBNull.Value;
            }
            else
            {
                // int.Parse throws on non-numeric text, so the caller must pass only digits or an
                // empty string.
                var afterProrateRatioInt = int.Parse(afterProrateRatio);

                // Ratio to days: TotalDays × ratio ÷ 100, rounded half away from zero. Example: 23
                // days at 50% gives 11.5, which becomes 12. A zero total or a zero ratio yields 0
                // without computing.
                var afterInputProrateStamps = _viewModel.TotalDays != 0 && afterProrateRatioInt != 0
                    ? (int)Math.Round((decimal)_viewModel.TotalDays * afterProrateRatioInt / 100.0M, MidpointRounding.AwayFromZero)
                    : 0;

                // A computed 0 is written as the number 0, unlike an empty input, which writes
                // DBNull.
                value = afterInputProrateStamps;
            }

            // This compares object references, not values, so a freshly boxed int never matches
            // and the cell is always written. Writing the cell can raise the grid's change events
            // again.
            if (dg[dg.Columns["input_prorate_stamps"].Index, rowIndex].Value != value)
            {
                dg[dg.Columns["input_prorate_stamps"].Index, rowIndex].Value = value;
            }
        }

        /// <summary>
        /// 貼付日数の比率
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="afterInputProrateStamps"></param>
        /// <returns></returns>
        private bool CalculationProrateRatio(int rowIndex, string afterInputProrateStamps)
        {
            // Fills prorate_ratio in row rowIndex from a typed day count. It returns true without
            // writing when the ratio exceeds 100. Example: 30 days of 23 gives 130.43, rounded to
            // 130, so the result is true.
            var dg = uiGridDestinationConstructionTemp;

            object value;
            if (string.IsNullOrEmpty(afterInputProrateStamps))
            {
                // An empty day count clears the ratio cell to DBNull, mirroring the empty case in
                // CalculationInputProrateStamps.
                value = DBNull.Value;
            }
            else
            {
                // int.Parse throws on text that is not a whole number, so the caller must pass
                // digits or an empty string.
                var afterInputProrateStampsInt = int.Parse(afterInputProrateStamps);

                // Days to ratio: days ÷ TotalDays × 100, rounded half away from zero. Example: 7
                // of 23 days is 30.43, which becomes 30. With a zero total the ratio is forced to
                // 0.
                var afterProrateRatio = _viewModel.TotalDays != 0
                    ? (int)Math.Round(afterInputProrateStampsInt / (decimal)_viewModel.TotalDays * 100, MidpointRounding.AwayFromZero)
                    : 0;

                value = afterProrateRatio;

                // 100%超の値が入力された場合はエラー
                if (100 < (int)value)
                {
                    // The early return leaves prorate_ratio holding its previous value.
                    return true;
                }
            }

            // As in CalculationInputProrateStamps, this is a reference comparison, so a newly
            // boxed ratio is always written into the cell.
            if (dg[dg.Columns["prorate_ratio"].Index, rowIndex].Value != value)
            {
                dg[dg.Columns["prorate_ratio"].Index, rowIndex].Value = value;
            }

            // False means the ratio was accepted and written, or cleared to DBNull when the input
            // was empty.
            return false;
        }

        /// <summary>
        /// 総従事日数表示
        /// </summary>
        private void DisplayTotalDays()
        {
            // TotalDays is refreshed from the monthly figures here, so the ratio and day
            // conversions use the value from the most recent call.
            _viewModel.TotalDays = _viewModel.GetTotalDaysFromWhMonthly();
            // Example: a TotalDays of 23 shows "23 日".
            uiTextTotalDays.Text = string.Format("{0} 日", _viewModel.TotalDays);
        }

        /// <summary>
        /// 日数合計表示
        /// </summary>
        /// <param name="flgZero"></param>
        private void DisplayInputProrateStampsSum(bool flgZero)
        {
            // When flgZero is set, the label shows 0, but InputProrateStampsSum keeps its old
            // value, and the colour check below uses that old value.
            if (flgZero)
            {
                // Example: with TotalDays 23 the label reads "0 / 23 日". The colour below may
                // still be red, because it uses the stored sum.
                uiTextInputProrateStampsSum.Text = string.Format("{0} / {1} 日", 0, _viewModel.TotalDays);
            }
            else
            {
                // The sum starts at 0 and each row adds its input_prorate_stamps cell. Example:
                // cells 10, empty and 13 with TotalDays 23 give "23 / 23 日" in black.
                var sum = 0;
                foreach (DataGridViewRow row in uiGridDestinationConstructionTemp.Rows)
                {
                    // Value.ToString() throws if a cell holds null; an empty string or DBNull
                    // counts as 0.
                    sum += !string.IsNullOrEmpty(row.Cells["input_prorate_stamps"].Value.ToString()) ?
                        int.Parse(row.Cells["input_prorate_stamps"].Value.ToString()) : 0;
                    // This is assigned inside the loop, so with no rows InputProrateStampsSum
                    // keeps its previous value instead of becoming 0.
                    _viewModel.InputProrateStampsSum = sum;
                }

                // The label shows the view model's sum, so it matches the value used for the
                // colour below.
                uiTextInputProrateStampsSum.Text = string.Format("{0} / {1} 日", _viewModel.InputProrateStampsSum, _viewModel.TotalDays);
            }

            // The total and every day cell turn red whenever the linked days differ from the
            // worked days, in either direction.
            var changeColor = _viewModel.InputProrateStampsSum != _viewModel.TotalDays ? _red : _black;
            // The colour is chosen once and applied to the total label and to every row's day cell
            // alike.
            uiTextInputProrateStampsSum.ForeColor = changeColor;
            foreach (DataGridViewRow row in uiGridDestinationConstructionTemp.Rows)
            {
                // The colour is set on each cell's own style, so later calls overwrite it row by
                // row rather than through a column style.
                uiGridDestinationConstructionTemp[uiGridDestinationConstructionTemp.Columns["input_prorate_stamps"].Index, row.Index].Style.ForeColor = changeColor;
            }
        }

        /// <summary>
        /// 下請企業選択画面を表示する
        /// </summary>
        private void CallCompanySelectView()
        {
            // The empty map is handed to the dialog under "HashMapForCondition", and the dialog
            // writes its choice into it. The "OnlySelectableCompany" entry is a flag whose value
            // repeats its key.
            var companySelectCustomForm = new CompanySelectForProrateForm(true);
            var map = new Define.HashMap();
            companySelectCustomForm.Map.Put("HashMapForCondition", map);
            companySelectCustomForm.Map.Put("OnlySelectableCompany", "OnlySelectableCompany");
            companySelectCustomForm.Location = this.Location;
            // ShowDialog blocks until the dialog closes, so the map is read only after the dialog
            // has written into it. The dialog opens at this form's position.
            companySelectCustomForm.ShowDialog();

            // Every value is read by key from the same map the dialog filled.
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // An empty code means the dialog was closed without a choice; the previous subcompany
            // stays selected.
            if (kyosaiKeiyakuCode == "")
            {
                return;
            }

            var branchCode = map.Get("branch_code");
            var kyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
            var companyNameAlias = map.Get("company_name_alias");
            var branchBusinessCode = map.Get("branch_business_code");

            // A new JvSubCompanyInfo replaces the previous one, and the text box shows its display
            // text.
            this._selectedSubCompanyInfo = new JvSubCompanyInfo(kyosaiKeiyakuCode, branchCode,
                kyosaiKeiyakuName, companyNameAlias, branchBusinessCode);

            this.uiTextSubCompany.Text = this._selectedSubCompanyInfo.GetDisplayText();

            // Controls are re-enabled for the new subcompany before the project selection is
            // cleared below.
            SetEnableControl(ControlEventEnum.SelectedSubCompany);

            // Changing the subcompany discards the project already picked, because that project
            // must belong to the subcompany.
            this._selectedDestinationConstructionInfo = new JvDestinationConstructionInfo();
            uiTextProrationConstructionSelection.Text = string.Empty;
        }

        /// <summary>
        /// 工事選択画面に情報を表示する
        /// </summary>
        private void CallConstructionSelectView()
        {
            // The project dialog is limited to the subcompany in _selectedSubCompanyInfo, which
            // CallCompanySelectView sets, and to the view model's SiteId.
            var constructionSelectCustomForm = new ConstructionSelectForProrateForm(
                _selectedSubCompanyInfo.KyosaiKeiyakuCode, _selectedSubCompanyInfo.BranchCode, _viewModel.SiteId);
            var map = new Define.HashMap();
            constructionSelectCustomForm.Map.Put("HashMapForCondition", map);
            constructionSelectCustomForm.Location = this.Location;
            constructionSelectCustomForm.ShowDialog();

            // The construction code is the key that shows whether the dialog returned a choice.
            var constructionCode = map.Get("construction_code");
            // A closed dialog leaves the current project selection untouched.
            if (constructionCode == "")
            {
                return;
            }

            // These company codes come from the dialog's map, not from _selectedSubCompanyInfo.
            // AddselectedDestinationConstruction compares the two and refuses a mismatch.
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var kyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
            var companyNameAlias = map.Get("company_name_alias");
            var constructionName = map.Get("construction_name");

            var constructionStartingDate = map.Get("construction_starting_date");
            var constructionCompletionDate = map.Get("construction_completion_date");
            var cutOffDate = map.Get("cutoff_date");
            var electronicApplicationStatus = map.Get("electronic_application_status");
            var siteId = map.Get("site_id");
            var siteIdSubNumber = map.Get("site_id_sub_number");
            var jvStatus = map.Get("jv_status");
            var branchBusinessCode = map.Get("branch_business_code");
            var multipleConstructionAggregationStatus = map.Get("multiple_construction_aggregation_status");
            var applicationConstructionCode = map.Get("application_construction_code");

            // The constructor takes sixteen strings in the same order as in
            // AddOriginationConstruction, so a change to it affects both calls.
            this._selectedDestinationConstructionInfo = new JvDestinationConstructionInfo(kyosaiKeiyakuCode, branchCode,
                kyosaiKeiyakuName, constructionCode, constructionName,
                constructionStartingDate, constructionCompletionDate, cutOffDate, electronicApplicationStatus,
                siteId, siteIdSubNumber, jvStatus, branchBusinessCode, companyNameAlias, multipleConstructionAggregationStatus, applicationConstructionCode);

            this.uiTextProrationConstructionSelection.Text = this._selectedDestinationConstructionInfo.GetDisplayText();

            // Adding the project becomes possible only after this enable step.
            SetEnableControl(ControlEventEnum.SelectedProrationConstruction);
        }
        /// <summary>
        /// 貼付先工事登録
        /// </summary>
        private void AddselectedDestinationConstruction()
        {
            // 選択した工事は二重に選択できない
            if (this.uiGridDestinationConstructionTemp.Rows.Cast<DataGridViewRow>()
                .Any(row => this._selectedDestinationConstructionInfo.ProrateDestinationConstructionCode ==
                            row.Cells["prorate_destination_construction_code"].Value.ToString()))
            {
                // This check and each one below shows a single warning and returns before anything
                // changes, so a refused project leaves the grid, the view model and _isDirty as
                // they were.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0202");
                return;
            }

            // 選択した出力先施工管理の下請企業で選択された施工しか選択できない
            if (this._selectedSubCompanyInfo.KyosaiKeiyakuCode != this._selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode || this._selectedSubCompanyInfo.BranchCode != this._selectedDestinationConstructionInfo.ProrateDestinationBranchCode)
            {
                // Both the contract code and the branch code must equal the chosen subcompany's
                // codes.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0276");
                return;
            }

            // Only a destination other than the originating project itself is checked for existing
            // worker-count links.
            if (_viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode != this._selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode ||
                _viewModel.CurrentCondition.SelectedContractorBranchCode != this._selectedDestinationConstructionInfo.ProrateDestinationBranchCode ||
                _viewModel.CurrentCondition.SelectedConstructionCode != this._selectedDestinationConstructionInfo.ProrateDestinationConstructionCode)
            {
                // 紐付け済みの工事情報を取得し、データがあるかどうか
                if(_viewModel.HasWorkerCountConstruction(this._selectedDestinationConstructionInfo))
                {
                    // The destination has its own worker-count links, so it cannot become a
                    // proration destination.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0284");
                    return;
                }
            }

            // 工事IDの工期チェック
            var originationIsDate = !string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCompletionDate);
            // An empty completion date on either side skips the matching period check below. The
            // starting dates are parsed without any empty check.
            var destinationIsDate = !string.IsNullOrEmpty(this._selectedDestinationConstructionInfo.ConstructionCompletionDate);

            // 起点工事の完工日を取得し、開始日以下の場合は紐付ける
            if (originationIsDate &&
                int.Parse(Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionCompletionDate,
                    false)) <
                int.Parse(Util.FormatDateTimeStringChanger(
                    this._selectedDestinationConstructionInfo.ConstructionStartingDate, false)))
            {
                // Dates are compared as integers after FormatDateTimeStringChanger, so int.Parse
                // needs digit-only text. Example: if the texts are 20210331 and 20210401, the
                // origin ends before the destination starts and the project is refused.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0265");
                return;
            }
            // 貼先工事の完工日を取得し、開始日以上の場合は紐付ける
            if (destinationIsDate &&
                int.Parse(Util.FormatDateTimeStringChanger(
                    this._selectedDestinationConstructionInfo.ConstructionCompletionDate, false)) <
                int.Parse(Util.FormatDateTimeStringChanger(
                    _viewModel.CurrentCondition.SelectedConstructionStartingDate, false)))
            {
                // This mirrors the check above: the destination ending before the origin starts is
                // refused with the same message.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0265");
                return;
            }

            // 電子申請が「Ｙ」で共同施工区分が「1」（親工事のみ） または「2」（複数・融合工事） であるものしか紐付けてはいけない
            if (this._selectedDestinationConstructionInfo.ElectronicApplicationStatus != "Y")
            {
                // Only the exact text "Y" passes, so an empty or lower-case status is refused.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0266");
                return;
            }

            // 起点と貼先の締日が一致
            if (_viewModel.CurrentCondition.SelectedConstructionCutoffDay != this._selectedDestinationConstructionInfo.CutoffDate)
            {
                // The cutoff days are compared as strings, so the two sides must be formatted
                // alike to match.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0267");
                return;
            }

            // Only JV status 1 or 2 may be linked.
            if (this._selectedDestinationConstructionInfo.JvStatus != "1" &&
                this._selectedDestinationConstructionInfo.JvStatus != "2")
            {
                // Any other status, including an empty one, is refused.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0268");
                return;
            }

            // Only site sub-number 0 may be linked.
            if (this._selectedDestinationConstructionInfo.SiteIdSubNumber != "0")
            {
                // A sub-number written any other way, such as "00", is refused.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0269");
                return;
            }

            // 複数の親を持つ子工事(融合工事）を紐付けできない
            if (this.uiGridDestinationConstructionTemp.Rows.Cast<DataGridViewRow>()
                .Any(row => this._selectedDestinationConstructionInfo.SiteId ==
                            row.Cells["prorate_destination_construction_code"].Value.ToString().Substring(0, 9)))
            {
                // Each grid row's destination construction code is cut to its first nine
                // characters and compared with the chosen SiteId. A code shorter than nine
                // characters makes Substring throw.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0278");
                return;
            }

            // Aggregation statuses 1 and 2 are each refused, and each shows its own message.
            if (this._selectedDestinationConstructionInfo.MultipleConstructionAggregationStatus == "1")
            {
                // Status "1" is refused with its own message.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0465");
                return;
            }
            
            if (this._selectedDestinationConstructionInfo.MultipleConstructionAggregationStatus == "2")
            {
                // Status "2" is refused with a different message from status "1".
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0382");
                return;
            }

            // Undo is cleared, and the current grid edits are pushed to the view model before the
            // insert, so the stored rows match the grid.
            uiButtonUndoGrid.SetUndoDataSource(null);
            foreach (DataGridViewRow rowTemp in this.uiGridDestinationConstructionTemp.Rows)
            {
                // Each grid row is written back so the view model holds the user's current edits
                // before the new row is inserted.
                _viewModel.UpdateRow(rowTemp);
            }

            // The row goes into the view model here and into the grid's table below, so both must
            // receive the same project.
            _viewModel.InsertRow(this._selectedDestinationConstructionInfo);
            this._isDirty = true;

            #region テーブに追加

            // The grid's DataSource is the DataTable that the new row is appended to. Destination
            // fields come from the selection, and origination fields come from CurrentCondition.
            var tbl = (DataTable)this.uiGridDestinationConstructionTemp.DataSource;
            var rowAdd = tbl.NewRow();
            rowAdd["prorate_destination_kyosai_keiyaku_code"] = this._selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode;
            rowAdd["prorate_destination_branch_code"] = this._selectedDestinationConstructionInfo.ProrateDestinationBranchCode;
            rowAdd["prorate_destination_kyosai_keiyaku_name"] = this._selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuName;
            rowAdd["prorate_destination_construction_code"] = this._selectedDestinationConstructionInfo.ProrateDestinationConstructionCode;
            rowAdd["prorate_destination_construction_name"] = this._selectedDestinationConstructionInfo.ProrateDestinationConstructionName;
            rowAdd["company_name_alias"] = this._selectedDestinationConstructionInfo.ConstructionCompanyNameAlias;
            rowAdd["prorate_origination_construction_code"] = _viewModel.CurrentCondition.SelectedConstructionCode;
            rowAdd["prorate_origination_kyosai_keiyaku_code"] = _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
            rowAdd["prorate_origination_branch_code"] = _viewModel.CurrentCondition.SelectedContractorBranchCode;
            rowAdd["construction_starting_date"] = this._selectedDestinationConstructionInfo.ConstructionStartingDate;
            rowAdd["construction_completion_date"] = this._selectedDestinationConstructionInfo.ConstructionCompletionDate;
            // A row number of 0 is a placeholder; SetGridViewLineNumberColumns renumbers the rows
            // afterwards.
            rowAdd["row_number"] = 0;
            // The display column holds the contract code with hyphens, while the raw code stays in
            // prorate_destination_kyosai_keiyaku_code.
            rowAdd["KyosaiKeiyakuCodeDisplay"] =
                ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(this._selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode);
            // The application construction code is copied as it is, even when empty, unlike
            // AddOriginationConstruction, which falls back to the construction code.
            rowAdd["prorate_destination_application_construction_code"] = this._selectedDestinationConstructionInfo.ProrateDestinationApplicationConstructionCode;
            tbl.Rows.Add(rowAdd);
            // After the table is reassigned, the grid settings and line numbers are applied again
            // so the new row is formatted and numbered.
            this.uiGridDestinationConstructionTemp.DataSource = tbl;
            GridViewSetting(this.uiGridDestinationConstructionTemp);
            ApplicationCommon.SetGridViewLineNumberColumns(this.uiGridDestinationConstructionTemp);
            #endregion

            // The enable state moves to "project added" only after both stores hold the row.
            SetEnableControl(ControlEventEnum.AddedSelectedProrationConstruction);
        }

        /// <summary>
        /// 貼付元工事情報の登録
        /// </summary>
        private void AddOriginationConstruction()
        {
            // Builds a JvDestinationConstructionInfo for the originating project itself, taken
            // from CurrentCondition, so it can be stored and shown like any destination row.
            string prorateDestinationConstructionCode = _viewModel.CurrentCondition.SelectedConstructionCode;
            string prorateDestinationKyosaiKeiyakuCode = _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
            string prorateDestinationBranchCode = _viewModel.CurrentCondition.SelectedContractorBranchCode;
            string prorateDestinationKyosaiKeiyakuName = _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName;
            string companyNameAlias = this._viewModel.CurrentCondition.SelectedConstructionCompanyNameAlias;
            string prorateDestinationConstructionName = _viewModel.CurrentCondition.SelectedConstructionName;
            string constructionStartingDate = _viewModel.CurrentCondition.SelectedConstructionStartingDate;
            string constructionCompletionDate = _viewModel.CurrentCondition.SelectedConstructionCompletionDate;
            string cutoffDate = _viewModel.CurrentCondition.SelectedConstructionCutoffDay;
            string electronicApplicationStatus = _viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus;
            // The site, JV and aggregation fields are left empty because the originating project
            // never goes through the link checks.
            string siteId = string.Empty;
            string siteIdSubNumber = string.Empty;
            string jvStatus = string.Empty;
            string branchBusinessCode = string.Empty;
            string multipleConstructionAggregationStatus = string.Empty;
            string prorateDestinationApplicationConstructionCode = _viewModel.CurrentCondition.SelectedApplicationConstructionCode;

            var jvDestinationConstructionInfo = new JvDestinationConstructionInfo(prorateDestinationKyosaiKeiyakuCode, prorateDestinationBranchCode,
                prorateDestinationKyosaiKeiyakuName, prorateDestinationConstructionCode, prorateDestinationConstructionName,
                constructionStartingDate, constructionCompletionDate, cutoffDate, electronicApplicationStatus,
                siteId, siteIdSubNumber, jvStatus, branchBusinessCode, companyNameAlias, multipleConstructionAggregationStatus, prorateDestinationApplicationConstructionCode);



            // This deletes every stored row first, so the originating project ends up as the only
            // link in the view model. The grid table below is not cleared, only appended to.
            _viewModel.DeleteRowAll();
            // The view model's temp table rows are also cleared after DeleteRowAll, before the
            // single insert.
            _viewModel.DtTwDestinationConstructionTemp.Rows.Clear();
            _viewModel.InsertRow(jvDestinationConstructionInfo);
            // Unlike AddselectedDestinationConstruction, this path runs no UpdateRow pass, does
            // not reset undo and makes no SetEnableControl call.
            this._isDirty = true;

            #region テーブに追加

            var tbl = (DataTable)this.uiGridDestinationConstructionTemp.DataSource;
            var rowAdd = tbl.NewRow();
            rowAdd["prorate_destination_kyosai_keiyaku_code"] = jvDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode;
            rowAdd["prorate_destination_branch_code"] = jvDestinationConstructionInfo.ProrateDestinationBranchCode;
            rowAdd["prorate_destination_kyosai_keiyaku_name"] = jvDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuName;
            rowAdd["prorate_destination_construction_code"] = jvDestinationConstructionInfo.ProrateDestinationConstructionCode;
            rowAdd["prorate_destination_construction_name"] = jvDestinationConstructionInfo.ProrateDestinationConstructionName;
            rowAdd["company_name_alias"] = jvDestinationConstructionInfo.ConstructionCompanyNameAlias;
            rowAdd["prorate_origination_construction_code"] = _viewModel.CurrentCondition.SelectedConstructionCode;
            rowAdd["prorate_origination_kyosai_keiyaku_code"] = _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
            rowAdd["prorate_origination_branch_code"] = _viewModel.CurrentCondition.SelectedContractorBranchCode;
            rowAdd["construction_starting_date"] = jvDestinationConstructionInfo.ConstructionStartingDate;
            rowAdd["construction_completion_date"] = jvDestinationConstructionInfo.ConstructionCompletionDate;
            rowAdd["row_number"] = 0;
            rowAdd["KyosaiKeiyakuCodeDisplay"] =
                ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(jvDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode);

            // The construction code stands in when the application construction code is empty.
            if (string.IsNullOrEmpty(jvDestinationConstructionInfo.ProrateDestinationApplicationConstructionCode))
            {
                // Example: with an empty application code, a construction code "X" is stored in
                // both columns.
                rowAdd["prorate_destination_application_construction_code"] = jvDestinationConstructionInfo.ProrateDestinationConstructionCode;
            }
            else
            {
                rowAdd["prorate_destination_application_construction_code"] = jvDestinationConstructionInfo.ProrateDestinationApplicationConstructionCode;
            }
            // The row is appended to the grid's current table, and then settings and line numbers
            // are reapplied as in the other add path.
            tbl.Rows.Add(rowAdd);
            this.uiGridDestinationConstructionTemp.DataSource = tbl;
            GridViewSetting(this.uiGridDestinationConstructionTemp);
            ApplicationCommon.SetGridViewLineNumberColumns(this.uiGridDestinationConstructionTemp);
            #endregion
        }

        /// <summary>
        /// 選択した行を削除
        /// </summary>
        private void DeleteSelectedRows()
        {
            // Deletes the rows whose checkbox is ticked. An empty selection gets a warning, any
            // answer but Yes cancels, and grid edits are pushed to the view model before anything
            // is removed.
            var checkIdx = 0;
            // This takes the first checkbox column. If none exists, index 0 is used.
            for (var i = 0; i < this.uiGridDestinationConstructionTemp.Columns.Count; i++)
            {
                // Parent列のチェックを判定
                if (this.uiGridDestinationConstructionTemp.Columns[i] is DataGridViewCheckBoxColumn)
                {
                    checkIdx = i;
                    break;
                }
            }

            // チェックした行を取得
            var checkedRow = this.uiGridDestinationConstructionTemp.Rows.Cast<DataGridViewRow>()
                .Where(c => c.Cells[checkIdx].Value != null && (bool)c.Cells[checkIdx].Value).ToList();

            // A null checkbox cell counts as unchecked, and the cast to bool requires every other
            // value in that column to be a bool.
            if (checkedRow.Count == 0)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0270");
                return;
            }

            // Answering anything but Yes leaves every row in place.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0053") != DialogResult.Yes)
            {
                return;
            }

            uiButtonUndoGrid.SetUndoDataSource(null);
            foreach (DataGridViewRow rowTemp in this.uiGridDestinationConstructionTemp.Rows)
            {
                _viewModel.UpdateRow(rowTemp);
            }

            // The view model receives the checked grid rows while they are still bound to their
            // table rows.
            _viewModel.DeleteRows(checkedRow);

            var tbl = ((DataTable)this.uiGridDestinationConstructionTemp.DataSource);
            // Rows are deleted from last to first so the indices still line up. Grid row i is
            // assumed to be table row i, which holds only while the grid is not sorted or
            // filtered.
            for (var i = tbl.Rows.Count - 1; i >= 0; i--)
            {
                if (this.uiGridDestinationConstructionTemp[checkIdx, i].Value != null && (bool)this.uiGridDestinationConstructionTemp[checkIdx, i].Value)
                {
                    // Delete only marks the row, so the indexes of the rows not yet visited stay
                    // valid during the backward loop.
                    tbl.Rows[i].Delete();
                }
            }

            // AcceptChanges removes the rows marked Deleted, so Rows.Count reflects what remains.
            tbl.AcceptChanges();

            this.uiGridDestinationConstructionTemp.ClearSelection();
            if (0 < this.uiGridDestinationConstructionTemp.Rows.Count)
            {
                // The first remaining row is selected, and with no rows left nothing is selected.
                this.uiGridDestinationConstructionTemp.Rows[0].Selected = true;
            }

            // SetDataFirstCompany is refreshed with the Saved type after the deletion.
            this.SetDataFirstCompany(DispFirstCompanyTypeEnum.Saved, false);

            this._isDirty = true;

            // The sum, label and colours are recomputed from the rows that remain.
            DisplayInputProrateStampsSum(false);
            GridViewSetting(this.uiGridDestinationConstructionTemp);
            ApplicationCommon.SetGridViewLineNumberColumns(this.uiGridDestinationConstructionTemp);

            if (tbl.Rows.Count == 0)
            {
                // The enable state moves to "all rows deleted" only when the table is empty after
                // AcceptChanges.
                SetEnableControl(ControlEventEnum.DeletedAllRow);
            }
        }

        /// <summary>
        /// 参照ボタン
        /// </summary>
        private void SelectFolder()
        {
            // The dialog starts at the desktop and offers a new-folder button.
            var fbd = new FolderBrowserDialog();

            fbd.Description = "フォルダーを指定してください。";
            fbd.RootFolder = Environment.SpecialFolder.Desktop;
            fbd.ShowNewFolderButton = true;

            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                // The path is written only on OK, so a cancel keeps the previous folder text.
                this.uiTextOutputFolder.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// 一時保存
        /// </summary>
        /// <param name="beforeColseFormFlg"></param>
        private void TemporarySaving(bool beforeColseFormFlg = false)
        {
            // When saving before the form closes, both the confirmation and the completion message
            // are skipped.
            if (!beforeColseFormFlg)
            {
                // 「紐付けを保存しますか？」
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0044") == DialogResult.No)
                {
                    // Answering No stops before anything is saved, and _isDirty stays unchanged.
                    return;
                }
            }

            // Names are refreshed before saving, so the stored rows carry the current construction
            // names.
            _viewModel.RefreshConstructionName(((DataTable)this.uiGridDestinationConstructionTemp.DataSource).DefaultView);

            // The table's DefaultView is passed, so the rows that view exposes are saved.
            _viewModel.TemporarySaving(((DataTable)this.uiGridDestinationConstructionTemp.DataSource).DefaultView);
            _viewModel.GetDtRight();
            // The right-side data is read and the selected first company is saved after the rows,
            // in that order.
            _viewModel.TemporarySavingSelectedFirstCompany();

            // The index is recorded so the combo can later return to the span that was saved.
            _savedIndexOfUiComboSelectableSpan = uiComboSelectableSpan.SelectedIndex;

            // Clearing _isDirty marks the current grid as matching the stored draft.
            this._isDirty = false;

            if (!beforeColseFormFlg)
            {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0031");
            }

            // The rest runs only on an explicit save: undo is cleared, the stored draft is
            // restored, and _temporarySavedFlg records that a save has happened.
            if (!beforeColseFormFlg)
            {
                _savedIndexOfUiComboSelectableSpan = uiComboSelectableSpan.SelectedIndex;
                uiButtonUndoGrid.SetUndoDataSource(null);
                _viewModel.RestoreFromTemporarySaving();
                _temporarySavedFlg = true;
                // After an explicit save, the screen reloads as "editing with a saved draft" and
                // re-queries the grid from the saved data.
                _initializeType = ControlEventEnum.InitializePt3EditingHasSave;
                _viewModel.EventSearchTwDestinationConstructionTemp();
            }
        }
    }
}
