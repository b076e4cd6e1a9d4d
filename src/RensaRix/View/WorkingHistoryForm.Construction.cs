/*
 * Implements the construction-selection half of the working-history form: after a construction is
 * picked, it rebuilds the cutoff-period and company drop-downs, derives the working months and the
 * number of enterable days, and reloads the history grid. SelectConstruction and
 * ShowConstructionInformationOnLoad feed the saved CurrentCondition into
 * ShowConstructionInformation, which fills uiComboSelectableSpan and the first and upper company
 * combos. LoadWorkingHistory then calls UpdateFilterCondition, which reads those combos back into
 * CurrentCondition and the view model before filtering runs. Both methods write the condition back
 * and persist it to XML. Unsaved edits are guarded by IsDirty prompts, which can divert the flow
 * into SaveRecords instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.Define;
using RensaRix.Common;
using RensaRix.ViewModel;
using RensaRix.View.Helper;

namespace RensaRix.View
{
	public partial class WorkingHistoryForm : RensaRix.View.Ver2207.SizableBaseForm
	{
		/// <summary>
		/// 工事選択
		/// </summary>
		private void SelectConstruction()
		{
			// With unsaved edits the user may cancel, save first, or discard; only the discard
			// answer (No) falls through to opening the selection dialog.
			if (this.IsDirty())
			{
				DialogResult result = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0021");
				
				if (result == DialogResult.Cancel)
				{
					return;
				}
				// Saving takes over here: SaveRecords gets SaveAndSelectConstruction and this
				// method returns without opening the dialog.
				if(result == DialogResult.Yes){
					SaveRecords(WorkingHistoryFormViewModel.SaveMode.SaveAndSelectConstruction);
					return;
				}
			}
			// The dialog gets an empty HashMap under "HashMapForCondition". The ShowDialog result
			// is not checked, so the form is redisplayed from CurrentCondition after the dialog
			// closes, whether or not a construction was chosen.
			ConstructionSelectForm frm = new ConstructionSelectForm();
			RensaRix.Define.HashMap map = new RensaRix.Define.HashMap();
			frm.Map.Put("HashMapForCondition", map);
			frm.Location = this.Location;
			frm.ShowDialog();
			// _nowFiltering is raised before the combos are refilled and is not cleared anywhere
			// in this method.
			this._nowFiltering = true;
			CurrentCondition CurrentInfo = this._viewModel.CurrentCondition;
			this.ShowConstructionInformation(
					CurrentInfo.SelectedContractorKyosaiKeiyakuCode,
					CurrentInfo.SelectedContractorBranchCode,
					CurrentInfo.SelectedConstructionCode,
					CurrentInfo.SelectedContractorKyosaiKeiyakuName,
					CurrentInfo.SelectedContractorCompanyNameAlias,
					CurrentInfo.SelectedConstructionName,
					CurrentInfo.SelectedConstructionNameAlias,
					CurrentInfo.SelectedConstructionStartingDate,
					CurrentInfo.SelectedConstructionCompletionDate,
					CurrentInfo.SelectedConstructionCutoffDay,
					CurrentInfo.ReportingCompanyKyosaiKeiyakuCode,
					CurrentInfo.ReportingCompanyBranchCode,
					CurrentInfo.ReportingCompanyCorporateNumber,
					CurrentInfo.SelectedCutoffDateYmd,
					CurrentInfo.SelectedApplicationConstructionCode);
			// Order matters: ShowConstructionInformation must fill the span and company combos
			// first, because LoadWorkingHistory reads their selections through
			// UpdateFilterCondition; the operation combos are reset in between.
			InitializeComboBoxItems();
			System.Console.WriteLine("SelectConstruction->LoadWorkingHistory()");
			this.LoadWorkingHistory();
		}
		
		

		/// <summary>
		/// 待機中ダイアログを起動し、対象のフォームの中央に表示する。
		/// </summary>
		/// <param name="mode">処理の種類を表す定数</param>
		private void OpenWaitDialog(int mode)
		{
			// Maps a numeric mode to a progress message; any value other than 2, 11 or 401 opens
			// no dialog.
			switch (mode)
			{
				case 2:
					this.OpenWaitDialog("就労実績データを検索しています...");
					break;
				case 11:
					this.OpenWaitDialog("就労実績データを保存しています...");
					break;
				case 401:
					this.OpenWaitDialog("就労実績情報CSVファイルを保存しています...");
					break;
			}
		}

		/// <summary>
		/// 待機中ダイアログを起動し、対象のフォームの中央に表示する。
		/// </summary>
		/// <param name="message">ダイアログに表示する文言</param>
		private void OpenWaitDialog(string message)
		{
			// When called from a worker thread, the call is marshalled onto the form's UI thread
			// with Invoke, which blocks until the dialog has been opened.
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate { BrisaTra.CommonTools.OpenWaitDialog(this, message); }));
			}
			else
			{
				BrisaTra.CommonTools.OpenWaitDialog(this, message);
			}
		}
		
		/// <summary>
		/// Redisplays the saved condition with the same fifteen arguments as SelectConstruction,
		/// but does not reset the operation combos or reload the history.
		/// </summary>
		private void ShowConstructionInformationOnLoad()
		{
			CurrentCondition CurrentInfo = this._viewModel.CurrentCondition;
			this.ShowConstructionInformation(
					CurrentInfo.SelectedContractorKyosaiKeiyakuCode,
					CurrentInfo.SelectedContractorBranchCode,
					CurrentInfo.SelectedConstructionCode,
					CurrentInfo.SelectedContractorKyosaiKeiyakuName,
					CurrentInfo.SelectedContractorCompanyNameAlias,
					CurrentInfo.SelectedConstructionName,
					CurrentInfo.SelectedConstructionNameAlias,
					CurrentInfo.SelectedConstructionStartingDate,
					CurrentInfo.SelectedConstructionCompletionDate,
					CurrentInfo.SelectedConstructionCutoffDay,
					CurrentInfo.ReportingCompanyKyosaiKeiyakuCode,
					CurrentInfo.ReportingCompanyBranchCode,
					CurrentInfo.ReportingCompanyCorporateNumber,
					CurrentInfo.SelectedCutoffDateYmd,
					CurrentInfo.SelectedApplicationConstructionCode);
		}
		
		/// <summary>
		/// フィルター条件を、指定されたModeの現在の情報に書き換える。
		/// </summary>
		/// <returns>フィルタリングに最低限必要な情報がすべて選択されていればtrue</returns>
		private bool UpdateFilterCondition(RensaRix.ViewModel.WorkingHistoryFormViewModel.SaveMode mode=RensaRix.ViewModel.WorkingHistoryFormViewModel.SaveMode.SaveAndSelectConstruction)
		{
			// ret turns false if any of the three combos (first company, upper company, span) is
			// empty, but the remaining values are still written to the condition below.
			bool ret = true;
			
			CurrentCondition ConditionInfo = this._viewModel.CurrentCondition;
			String firstKyosaiKeiyakuCode = "";
			String firstBranchCode = "";
			String firstKyosaiKeiyakuName = "";
			String firstCompanyNameAlias = "";
			
			if (0 < this.uiComboFirstCompanyName.Items.Count)
			{
				int idx = uiComboFirstCompanyName.SelectedIndex;
				// For SaveAndRequeryFirst the index saved in _savedIndexOfUiComboFirstCompanyName
				// is used instead of the combo's current selection. The upper combo below does the
				// same for SaveAndRequeryUpper.
				if (mode == WorkingHistoryFormViewModel.SaveMode.SaveAndRequeryFirst)
				{
					idx = this._savedIndexOfUiComboFirstCompanyName;
				}
				// Combo index and list index line up because ShowConstructionInformation adds
				// exactly one combo item per _firstCompaniesList entry, in list order.
				firstKyosaiKeiyakuCode = this._firstCompaniesList[idx].Get("first_kyosai_keiyaku_code");
				firstBranchCode = this._firstCompaniesList[idx].Get("first_branch_code");
				firstKyosaiKeiyakuName = this._firstCompaniesList[idx].Get("first_kyosai_keiyaku_name");
				firstCompanyNameAlias = this._firstCompaniesList[idx].Get("firstCompanyNameAlias");
			}
			else
			{
				ret = false;
			}
			
			String upperKyosaiKeiyakuCode = "";
			String upperBranchCode = "";
			String upperKyosaiKeiyakuName = "";
			string upperCompanyNameAlias = "";
			if (0 < this.uiComboUpperCompanyName.Items.Count)
			{
				int idx = uiComboUpperCompanyName.SelectedIndex;
				if (mode == WorkingHistoryFormViewModel.SaveMode.SaveAndRequeryUpper)
				{
					idx = this._savedIndexOfUiComboUpperCompanyName;
				}
				upperKyosaiKeiyakuCode = this._upperCompaniesList[idx].Get("upper_kyosai_keiyaku_code");
				upperBranchCode = this._upperCompaniesList[idx].Get("upper_branch_code");
				upperKyosaiKeiyakuName = this._upperCompaniesList[idx].Get("upper_kyosai_keiyaku_name");
				upperCompanyNameAlias = this._upperCompaniesList[idx].Get("upperCompanyNameAlias");
			}
			else
			{
				ret = false;
			}
			
			// Stays 31 when no span is listed; in that case it only drives the uiUpDownDay limit
			// below.
			int workingMaxDay = 31;
			ComboBoxHelper comboHelper = new ComboBoxHelper(uiComboSelectableSpan);
			if (0 < this.uiComboSelectableSpan.Items.Count)
			{
				// Each span item's key is a date string for the period's cutoff date, parsed here.
				// DateTime.Parse throws if it is not a date.
				DateTime selectedCutoffDate = DateTime.Parse(comboHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex));
				int cutoffInt = int.Parse(ConditionInfo.SelectedConstructionCutoffDay);

				// _notCovered is rebuilt only when a span exists. With an empty span list, the
				// previous contents remain.
				_notCovered.Clear();

				// A cutoff of 99 takes the maximum day from the last day of the selected cutoff
				// date's month.
				if (cutoffInt == 99)
				{
					workingMaxDay = BrisaTra.Util.GetEndOfMonth(selectedCutoffDate).Day;
				}
				else
				{
					DateTime startDate;
					DateTime endDate;
					// GetCutoffDate returns the first and last day of the period that ends at the
					// selected cutoff date.
					BrisaTra.Util.GetCutoffDate(selectedCutoffDate, cutoffInt, out startDate, out endDate);

					// 起点日によって実質的に入力しなければならない月が変わるので、
					// その月の最終日を正しく求める。
					if (startDate.Month == endDate.Month)
					{
						workingMaxDay = endDate.Day;
					}
					else
					{
						DateTime monthEndDate = BrisaTra.Util.GetEndOfMonth(startDate);
						workingMaxDay = monthEndDate.Day;
					}

					// The day limit is at least the cutoff day. Otherwise, the days after
					// endDate's day up to the cutoff are marked as not covered. Example: endDate
					// on day 28, cutoffInt 30, workingMaxDay 31 gives _notCovered = {29, 30}.
					if(workingMaxDay <= cutoffInt) {
						workingMaxDay = cutoffInt;
					} else {
						// 締日の翌日から締日までを未セットの日付とする
						for(int i=(int.Parse(endDate.ToString("dd"))+1); i<=cutoffInt; i++) {
							_notCovered.Add(i);
						}
					}
				}

				// Example: a key on the 20th of month M becomes the 21st of M, then the 21st of
				// M-1, so Month1 is M-1 and Month2 is M. A key on the last day of M rolls to the
				// 1st of M+1, then back to M, so both months are equal.
				this._viewModel.WorkingYearMonth1 = DateTime.Parse(comboHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex)).AddDays(1).AddMonths(-1).ToString("yyyyMM");
				this._viewModel.WorkingYearMonth2 = DateTime.Parse(comboHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex)).ToString("yyyyMM");

				// 99でない 且つ WorkingYearMonth1とWorkingYearMonth2が同じ場合は、
				// 勤務日抽出用ロジックの都合で同じとなっているだけなので月を変えておく
				if (this._viewModel.CutoffDay != "99" && this._viewModel.WorkingYearMonth1 == this._viewModel.WorkingYearMonth2) {
					this._viewModel.WorkingYearMonth1 = DateTime.Parse(comboHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex)).AddMonths(-1).ToString("yyyyMM");
				}

				// The selected cutoff date is kept in the view model as yyyy/MM/dd, independent of
				// the combo.
				this._viewModel.CutoffDateYmd = DateTime.Parse(comboHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex)).ToString("yyyy/MM/dd");
			}
			else
			{
				ret = false;
			}
			
			// If the range shrinks, Value is reset to 1 before Maximum is lowered. If the range
			// grows, the current day is left as it is.
			if(workingMaxDay < this.uiUpDownDay.Maximum) {
				// 旧最大値が新最大値よりも大きい場合、数値を小さく調整する
				this.uiUpDownDay.Value = 1;
			}

			// 旧最大値が新最大値よりも小さい場合は問題が起こらないので、数値を調整してはならない

			// Maximumを両ケースとも設定
			this.uiUpDownDay.Maximum = workingMaxDay;

			// Only the first and upper company fields and the cutoff date change. Every other
			// argument is passed back from ConditionInfo unchanged. The cutoff date uses the same
			// false format that the span-key comparison in ShowConstructionInformation uses.
			ConditionInfo.SetConstructionAllInformation(
					ConditionInfo.SelectedContractorKyosaiKeiyakuCode,
					ConditionInfo.SelectedContractorBranchCode,
					ConditionInfo.SelectedConstructionCode,
					ConditionInfo.SelectedContractorKyosaiKeiyakuName,
					ConditionInfo.SelectedContractorCompanyNameAlias,
					ConditionInfo.SelectedConstructionName,
					ConditionInfo.SelectedConstructionNameAlias,
					ConditionInfo.SelectedConstructionStartingDate,
					ConditionInfo.SelectedConstructionCompletionDate,
					ConditionInfo.SelectedConstructionCutoffDay,
					ConditionInfo.SelectedConstructionReportType,
					firstKyosaiKeiyakuCode,
					firstBranchCode,
					firstKyosaiKeiyakuName,
					firstCompanyNameAlias,
					upperKyosaiKeiyakuCode,
					upperBranchCode,
					upperKyosaiKeiyakuName,
					upperCompanyNameAlias,
					ConditionInfo.SelectedConstructionElectronicApplicationStatus,
					ConditionInfo.SelectedConstructionIcon,
					ConditionInfo.SelectedApplicationConstructionCode,
					"",
					"",
					BrisaTra.Util.FormatDateTimeStringChanger(this._viewModel.CutoffDateYmd, false));
			
			// Persists the updated condition; this runs even when ret is false.
			this._viewModel.ChangeAttachFileAndSaveToXml();
			return ret;
		}
		
		/// <summary>工事情報表示</summary>
		/// <param name="kyosaiKeiyakuCode">共通協約工事CD/共済契約書NO</param>
		/// <param name="branchCode">支店CD</param>
		/// <param name="constructionCode">現場CD/工事CD</param>
		/// <param name="kyosaiKeiyakuName">工事契約会社名</param>
		/// <param name="companyNameAlias">会社略称</param>
		/// <param name="constructionName">工事名</param>
		/// <param name="constructionNameAlias">工事略称</param>
		/// <param name="constructionStartingDate">工期着工年月日</param>
		/// <param name="constructionCompletionDate">工期竣工年月日</param>
		/// <param name="ConstructionCutoffDay">締日</param>
		/// <param name="ownKyosaiKeiyakuCode">報告対象企業の元請もしくは二次下請もしくは三次下請の企業の共済契約書NO</param>
		/// <param name="ownBranchCode">支店CD</param>
		/// <param name="corporateNumber">法人番号</param>
		private void ShowConstructionInformation(string kyosaiKeiyakuCode, string branchCode, string constructionCode,
		                                         string kyosaiKeiyakuName, string companyNameAlias, string constructionName, string constructionNameAlias, string constructionStartingDate, string constructionCompletionDate, string constructionCutoffDay,
		                                         string ownKyosaiKeiyakuCode, string ownBranchCode, string corporateNumber, string selectedCutoffDateYmd, string applicationConstructionCode)
		{
			// 現在の絞り込み情報取得
			// ロードされたXMLファイルから値を流し込んだだけのもの。現在選択されているのとは別物。
			CurrentCondition ConditionInfo = this._viewModel.CurrentCondition;
			
			//工事名…工事名略称かぶせ
			var constructionNameToDisplay = constructionName;
			
			// _constructionName always keeps the full name, even when the alias is shown instead.
			this._constructionName = constructionName;
			if (!string.IsNullOrEmpty(constructionNameAlias))
			{
				constructionNameToDisplay = constructionNameAlias;
			}

			// A non-empty application construction code takes precedence over the construction
			// code in the displayed text.
			var constructionCodeToDisplay = constructionCode;
			if (!string.IsNullOrEmpty(applicationConstructionCode))
			{
				constructionCodeToDisplay = applicationConstructionCode;
			}
			this.uiTextConstructionName.Text = constructionCodeToDisplay + " " + constructionNameToDisplay;
			
			//--------工期着工年月日表示テキストボックスの内容を設定--------
			string constructionStartingDateToDisplay = BrisaTra.Util.FormatDateTimeStringChanger(constructionStartingDate, true);
			//--------工期竣工年月日表示テキストボックスの内容を設定--------
			string constructionCompletionDateToDisplay = BrisaTra.Util.FormatDateTimeStringChanger(constructionCompletionDate, true);
			
			// Only the first row is used. A null or empty table leaves every contractor field
			// empty before formatting.
			System.Data.DataTable companyInfo = this._viewModel.GetContractorCompanyInfo();
			string contractorKyosaiKeiyakuCode = string.Empty;
			string contractorBranchCode = string.Empty;
			string contractorKyosaiKeiyakuName = string.Empty;
			string contractorCompanyNameAlias = string.Empty;
			string contractorCorporateNumber = string.Empty;
			if (companyInfo != null && companyInfo.Rows.Count > 0) {
				contractorKyosaiKeiyakuCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(Util.DbNullToStringEmpty(companyInfo.Rows[0]["kyosai_keiyaku_code"]), Util.DbNullToStringEmpty(companyInfo.Rows[0]["corporate_number"]));
				contractorBranchCode = Util.DbNullToStringEmpty(companyInfo.Rows[0]["branch_code"]);
				contractorKyosaiKeiyakuName = Util.DbNullToStringEmpty(companyInfo.Rows[0]["kyosai_keiyaku_name"]);
				contractorCompanyNameAlias = Util.DbNullToStringEmpty(companyInfo.Rows[0]["company_name_alias"]);
				contractorCorporateNumber = Util.DbNullToStringEmpty(companyInfo.Rows[0]["corporate_number"]);
			}
			this.uiTextMainContractCompanyName.Text = ApplicationCommon.GetCompanyCodeAndName(contractorKyosaiKeiyakuCode, contractorBranchCode, contractorKyosaiKeiyakuName, contractorCompanyNameAlias, contractorCorporateNumber, "", true, false);
			
			
			// 画面上着工・竣工の表記も変更
			this.uiTextConstructionStartingDate.Text = constructionStartingDateToDisplay;
			this.uiTextConstructionCompletionDate.Text = constructionCompletionDateToDisplay;

			//--------締日と選択可能期間を設定--------
			DateTime today = DateTime.Today;
			
			// CutoffDay is stored before the span list is built, because the list, GetCutoffDate
			// and the "99" check below all read it.
			this._viewModel.CutoffDay = constructionCutoffDay;
			RensaRix.View.Helper.ComboBoxHelper comboHelper = new RensaRix.View.Helper.ComboBoxHelper(uiComboSelectableSpan);
			// The span combo is cleared and refilled with one item per cutoff date from
			// GetCutoffDateListForDropDownList, as key and text pairs.
			comboHelper.Clear();
			
			foreach(KeyValuePair<string, string> t in RensaRix.Common.ApplicationCommon.GetCutoffDateListForDropDownList(today, this._viewModel.CutoffDay, constructionStartingDateToDisplay, constructionCompletionDateToDisplay, false))
			{
				comboHelper.Add(t.Key, t.Value);
			}

			// 登録済みの情報から選択可能期間のプルダウンの初期選択の選択として、締切が最大（Count-1）の情報を取得する
			if(0 < this.uiComboSelectableSpan.Items.Count) {
				
				// The default selection is the last item; the last cutoff date found in the saved
				// history for this construction is fetched for the matching below.
				string latestSelectableSpan = this._viewModel.GetLastWorkingHistoryCutoffDate(kyosaiKeiyakuCode, branchCode, constructionCode);
				this.uiComboSelectableSpan.SelectedIndex = this.uiComboSelectableSpan.Items.Count - 1;
				DateTime selectedCutoffDate = DateTime.Parse(comboHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex));

				// With no requested date and no saved history, the last item is kept. It is
				// replaced by the second-to-last when at least two items exist and the last cutoff
				// is today or later.
				if(selectedCutoffDateYmd == "" && latestSelectableSpan == "") {
					// 前月もしくは今月を指定するだけ

					if(DateTime.Today <= selectedCutoffDate && 2 <= this.uiComboSelectableSpan.Items.Count) {
						// 当月以降の日付であるとき 且つ 候補が2つ以上あるとき
						this.uiComboSelectableSpan.SelectedIndex = this.uiComboSelectableSpan.Items.Count - 2;
						selectedCutoffDate = DateTime.Parse(comboHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex));
					}

				} else {
					// 以下のより最適な値から選択する
					// ・前画面から「選択されていた」「選択しようとしてしていた」締日
					// ・データ上の最大値

					// 結果処理用の変数
					int selectedIndex = -1;
					int latestIndex = -1;
					
					// 以下ループ処理で使用する変数
					string key;
					
					// Each key is normalised with the same false format before comparison. If
					// several keys match, the last matching index wins.
					for (int i = 0; i < this.uiComboSelectableSpan.Items.Count; i++) {
						key = Util.FormatDateTimeStringChanger(comboHelper.GetKey(i), false);

						if (key == selectedCutoffDateYmd) {
							selectedIndex = i;
						}
						
						if (key == latestSelectableSpan) {
							latestIndex = i;
						}
					}
					
					// A match on the caller's requested date takes priority over the latest saved
					// history date. If neither matches, the last item selected above remains.
					if(0 <= selectedIndex) {
						// 1つでも一致したら優先して選択
						this.uiComboSelectableSpan.SelectedIndex = selectedIndex;
						selectedCutoffDate = DateTime.Parse(comboHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex));

					} else if (0 <= latestIndex) {
						// 呼び元で実際に選択していた締日がない場合は、データ上の最大期間とみなす
						this.uiComboSelectableSpan.SelectedIndex = latestIndex;
						selectedCutoffDate = DateTime.Parse(comboHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex));

					}
				}
				
				// viewとは切り離して値を保持する
				this._viewModel.CutoffDateYmd = selectedCutoffDate.ToString("yyyy/MM/dd");

				// The period start for the finally selected cutoff determines WorkingYearMonth1.
				// int.Parse throws if CutoffDay is not numeric.
				DateTime startDate;
				DateTime endDate;
				BrisaTra.Util.GetCutoffDate(DateTime.Parse(comboHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex)), int.Parse(this._viewModel.CutoffDay), out startDate, out endDate);
				
				// 勤務日抽出用ロジックの都合で、残りの項目はここで確定させておく。
				this._viewModel.WorkingYearMonth1 = startDate.ToString("yyyyMM");
				// Unlike UpdateFilterCondition, Month1 here comes from the period start rather
				// than from the AddDays/AddMonths arithmetic.
				this._viewModel.WorkingYearMonth2 = DateTime.Parse(comboHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex)).ToString("yyyyMM");

				// 99でない 且つ WorkingYearMonth1とWorkingYearMonth2が同じ場合は、
				// 勤務日抽出用ロジックの都合で同じとなっているだけなので月を変えておく
				if (this._viewModel.CutoffDay != "99" && this._viewModel.WorkingYearMonth1 == this._viewModel.WorkingYearMonth2) {
					this._viewModel.WorkingYearMonth1 = startDate.AddMonths(-1).ToString("yyyyMM");
				}
			}
						
			// Company lists are reloaded after the span is fixed, replacing the lists that
			// UpdateFilterCondition indexes into.
			this._firstCompaniesList = this._viewModel.GetFirstCompanyInformation();
			this._upperCompaniesList = this._viewModel.GetUpperCompanyInformation();
			
			RensaRix.View.Helper.ComboBoxHelper firstCompanyNameHelper = new RensaRix.View.Helper.ComboBoxHelper(uiComboFirstCompanyName);
			RensaRix.View.Helper.ComboBoxHelper upperCompanyNameHelper = new RensaRix.View.Helper.ComboBoxHelper(uiComboUpperCompanyName);
			firstCompanyNameHelper.Clear();
			upperCompanyNameHelper.Clear();
			
			// 表示内容の組み立て
			foreach(RensaRix.Define.HashMap firstCompany in this._firstCompaniesList) {
				string firstKyosaiKeiyakuCode = firstCompany.Get("first_kyosai_keiyaku_code");
				string firstBranchCode = firstCompany.Get("first_branch_code");
				string firstKyosaiKeiyakuName = firstCompany.Get("first_kyosai_keiyaku_name");
				string firstCompanyNameAlias = firstCompany.Get("firstCompanyNameAlias");
				string firstCorporateNumber = firstCompany.Get("first_corporate_number");
				
				// The item key is code plus branch concatenated. SetSelectedRow below matches the
				// saved selection using the same concatenation.
				string firstKyosaiKeiyakuCodeWithBranchCode = firstKyosaiKeiyakuCode + firstBranchCode;
				
				string firstKeyosaiKeiyakueForStr = string.Empty;
				firstKeyosaiKeiyakueForStr = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(firstKyosaiKeiyakuCode, firstCorporateNumber), firstBranchCode, firstKyosaiKeiyakuName, firstCompanyNameAlias, firstCorporateNumber, "", true, false);
				
				firstCompanyNameHelper.Add(firstKyosaiKeiyakuCodeWithBranchCode, firstKeyosaiKeiyakueForStr);
			}
						
			var firstKyosaiKeiyakuCodeSelectedForConstructionList = "";
			var firstBranchCodeSelectedForConstructionList = "";
			var firstKyosaiKeiyakuNameSelectedForConstructionList = "";
			var firstCompanyNameAliasForConstructionList = "";
			// Restores the first company saved in the condition when its key is present; otherwise
			// the first entry is selected. With an empty list, all four values stay empty.
			if(0 < this._firstCompaniesList.Count) {
				// 保存しているXMLファイルの下請け情報が新しいため、最優先で設定。
				bool isFirstCompanySelected = firstCompanyNameHelper.SetSelectedRow(ConditionInfo.SelectedFirstKyosaiKeiyakuCode + ConditionInfo.SelectedFirstBranchCode);
				
				if (!isFirstCompanySelected) {
					// 保存されていたものがセットできなかった場合は先頭を選択
					this.uiComboFirstCompanyName.SelectedIndex = 0;
				}
				
				int idx = this.uiComboFirstCompanyName.SelectedIndex;
				
				//--------選択行・選択セルのHashMapから値を取得して変数へ設定--------
				firstKyosaiKeiyakuCodeSelectedForConstructionList = this._firstCompaniesList[idx].Get("first_kyosai_keiyaku_code");
				firstBranchCodeSelectedForConstructionList = this._firstCompaniesList[idx].Get("first_branch_code");
				firstKyosaiKeiyakuNameSelectedForConstructionList = this._firstCompaniesList[idx].Get("first_kyosai_keiyaku_name");
				firstCompanyNameAliasForConstructionList = this._firstCompaniesList[idx].Get("firstCompanyNameAlias");
			}
			
			foreach(RensaRix.Define.HashMap upperCompany in this._upperCompaniesList) {
				string upperKyosaiKeiyakuCode = upperCompany.Get("upper_kyosai_keiyaku_code");
				string upperBranchCode = upperCompany.Get("upper_branch_code");
				string upperKyosaiKeiyakuName = upperCompany.Get("upper_kyosai_keiyaku_name");
				string upperCompanyNameAlias = upperCompany.Get("upperCompanyNameAlias");
				string upperCorporateNumber = upperCompany.Get("upper_corporate_number");
				
				string upperKyosaiKeiyakuCodeWithBranchCode = upperKyosaiKeiyakuCode + upperBranchCode;
				
				string upperKeyosaiKeiyakueForStr = string.Empty;
				upperKeyosaiKeiyakueForStr = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(upperKyosaiKeiyakuCode, upperCorporateNumber), upperBranchCode, upperKyosaiKeiyakuName, upperCompanyNameAlias, upperCorporateNumber, "", true, false);
				upperCompanyNameHelper.Add(upperKyosaiKeiyakuCodeWithBranchCode, upperKeyosaiKeiyakueForStr);
			}
			
			var upperKyosaiKeiyakuCodeSelectedForConstructionList = "";
			var upperBranchCodeSelectedForConstructionList = "";
			var upperKyosaiKeiyakuNameSelectedForConstructionList = "";
			var upperCompanyNameAliasForConstructionList = "";
			// Same restore-or-first rule as for the first company, applied to the upper company
			// list.
			if(0 < this._upperCompaniesList.Count) {
				//--------保存しているXMLファイルの元請け情報が新しいため、最優先で設定。--------
				var isUpperCompanySelected = false;
				
				isUpperCompanySelected = upperCompanyNameHelper.SetSelectedRow(ConditionInfo.SelectedUpperKyosaiKeiyakuCode + ConditionInfo.SelectedUpperBranchCode);
				if(!isUpperCompanySelected){
					// 保存されていたものがセットできなかった場合は先頭を選択
					this.uiComboUpperCompanyName.SelectedIndex = 0;
				}

				int upperIdx = this.uiComboUpperCompanyName.SelectedIndex;

				//--------選択行・選択セルのHashMapから値を取得して変数へ設定--------
				upperKyosaiKeiyakuCodeSelectedForConstructionList = this._upperCompaniesList[upperIdx].Get("upper_kyosai_keiyaku_code");
				upperBranchCodeSelectedForConstructionList = this._upperCompaniesList[upperIdx].Get("upper_branch_code");
				upperKyosaiKeiyakuNameSelectedForConstructionList = this._upperCompaniesList[upperIdx].Get("upper_kyosai_keiyaku_name");
				upperCompanyNameAliasForConstructionList = this._upperCompaniesList[upperIdx].Get("upperCompanyNameAlias");
			}
			
			// 下請け会社欄の表示切替
			if (kyosaiKeiyakuCode == ownKyosaiKeiyakuCode && branchCode == ownBranchCode)
			{
				// 元請の場合は表示しない
				this.uiLabelFirstCompanyName.Visible = false;
				this.uiComboFirstCompanyName.Visible = false;
			}
			else
			{
				// The first-company combo is also hidden when the list has exactly one entry and
				// that entry is the reporting company's own code and branch.
				if (firstKyosaiKeiyakuCodeSelectedForConstructionList == ownKyosaiKeiyakuCode
				    && firstBranchCodeSelectedForConstructionList == ownBranchCode
				    && this._firstCompaniesList.Count == 1)
				{
					// 選択対象が自社のみの場合は表示しない
					this.uiLabelFirstCompanyName.Visible = false;
					this.uiComboFirstCompanyName.Visible = false;
				}
				else
				{
					this.uiLabelFirstCompanyName.Visible = true;
					this.uiComboFirstCompanyName.Visible = true;
				}
			}
			
			
			// 元請け会社欄・受注者欄の表示切替
			if (kyosaiKeiyakuCode == ownKyosaiKeiyakuCode && branchCode == ownBranchCode)
			{
				// 元請の場合は表示しない
				this.uiLabelUpperCompanyName.Visible = false;
				this.uiComboUpperCompanyName.Visible = false;
				// The remarks field shares the upper company's visibility: both are hidden when
				// the construction's contractor is the reporting company itself.
				this.uiLabelRemarksToReceptor.Visible = false;
				this.uiTextRemarksToReceptor.Visible = false;
			}
			else
			{
				this.uiLabelUpperCompanyName.Visible = true;
				this.uiComboUpperCompanyName.Visible = true;
				this.uiLabelRemarksToReceptor.Visible = true;
				this.uiTextRemarksToReceptor.Visible = true;
			}
			
			//--------メンバ変数のフィールドへ設定を行う--------
			ConditionInfo.SetConstructionAllInformation(
					ConditionInfo.SelectedContractorKyosaiKeiyakuCode,
					ConditionInfo.SelectedContractorBranchCode,
					ConditionInfo.SelectedConstructionCode,
					ConditionInfo.SelectedContractorKyosaiKeiyakuName,
					ConditionInfo.SelectedContractorCompanyNameAlias,
					ConditionInfo.SelectedConstructionName,
					ConditionInfo.SelectedConstructionNameAlias,
					ConditionInfo.SelectedConstructionStartingDate,
					ConditionInfo.SelectedConstructionCompletionDate,
					ConditionInfo.SelectedConstructionCutoffDay,
					ConditionInfo.SelectedConstructionReportType,
					firstKyosaiKeiyakuCodeSelectedForConstructionList,
					firstBranchCodeSelectedForConstructionList,
					firstKyosaiKeiyakuNameSelectedForConstructionList,
					firstCompanyNameAliasForConstructionList,
					upperKyosaiKeiyakuCodeSelectedForConstructionList,
					upperBranchCodeSelectedForConstructionList,
					upperKyosaiKeiyakuNameSelectedForConstructionList,
					upperCompanyNameAliasForConstructionList,
					ConditionInfo.SelectedConstructionElectronicApplicationStatus,
					ConditionInfo.SelectedConstructionIcon,
					ConditionInfo.SelectedApplicationConstructionCode,
					"",
					"",
					selectedCutoffDateYmd);
			
			// The last argument is the caller's selectedCutoffDateYmd, not the span chosen above;
			// the condition is then written out to XML.
			this._viewModel.SaveXmlFileFromCurrentCondition();
		}

		/// <summary>
		/// 締日を前月か翌月に変更する
		/// </summary>
		/// <param name="isPreviousMonth">true:前月へ変更 false:翌月へ変更</param>
		private void ChangeSelectableSpan(bool isPreviousMonth)
		{
			bool canChange = false;
			int itemCount = this.uiComboSelectableSpan.Items.Count;
			// An empty span list means no construction is loaded, so nothing moves and no message
			// is shown.
			if (itemCount == 0)
			{
				// 工事未選択
				return;
			}
			
			// 現在のインデックス
			int currentIndex = this.uiComboSelectableSpan.SelectedIndex;
			
			// インデックスの変化量
			int diff = 0;
			
			if (isPreviousMonth)
			{
				// 前月ボタン押下の場合、先頭項目以外であれば変更可能
				canChange = 0 < currentIndex;
				
				// At the first item a W0103 message is shown and the index stays; diff is still
				// computed but not applied.
				if(!canChange) {
					ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "W0103");
				}

				// インデックスを前月方向へ移動
				diff--;
			}
			else
			{
				// 翌月ボタン押下の場合、末尾項目以外であれば変更可能
				canChange = (currentIndex < itemCount - 1);
				// At the last item a W0104 message is shown instead of moving.
				if(!canChange) {
					ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "W0104");
				}

				// インデックスを翌月方向へ移動
				diff++;
			}
			
			if(canChange)
			{
				// Example: with 5 items and index 3, the previous-month button selects 2 and the
				// next-month button selects 4.
				uiComboSelectableSpan.SelectedIndex = currentIndex + diff;
			}
		}

		/// <summary>
		/// 選択されたドロップダウンリストから絞り込みを再実行
		/// </summary>
		private void RequeryWorkingHistoryWithChangeList(string itemName)
		{
			DialogResult result;
			// Without unsaved edits, or when the user answers No, the code skips to a plain
			// reload.
			if (this.IsDirty())
			{
				result = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0022");
				switch (result)
				{
					case DialogResult.Cancel:
						// キャンセルの場合、元の値に戻す
						switch(itemName)
						{
							case "WORKING_YEAR_MONTH":
								// _nowReverseSelection is set before the saved index is restored,
								// marking that change as a revert. The method returns without
								// reloading.
								this._nowReverseSelection = true;
								this.uiComboSelectableSpan.SelectedIndex = this._savedIndexOfUiComboSelectableSpan;
								break;
							case "first_kyosai_keiyaku_name":
								this._nowReverseSelection = true;
								this.uiComboFirstCompanyName.SelectedIndex = this._savedIndexOfUiComboFirstCompanyName;
								break;
							case "upper_kyosai_keiyaku_name":
								this._nowReverseSelection = true;
								this.uiComboUpperCompanyName.SelectedIndex = this._savedIndexOfUiComboUpperCompanyName;
								break;
						}
						
						return;
					case DialogResult.Yes:
						// 保存して値を切り替える
						RensaRix.ViewModel.WorkingHistoryFormViewModel.SaveMode mode = WorkingHistoryFormViewModel.SaveMode.SaveAndChangeMonth;
						switch(itemName)
						{
							case "first_kyosai_keiyaku_name":
								mode = RensaRix.ViewModel.WorkingHistoryFormViewModel.SaveMode.SaveAndRequeryFirst;
								break;
							case "upper_kyosai_keiyaku_name":
								mode = RensaRix.ViewModel.WorkingHistoryFormViewModel.SaveMode.SaveAndRequeryUpper;
								break;
						}
						// Saving replaces the reload here; this method does not call
						// LoadWorkingHistory on this path.
						SaveRecords(mode);
						return;
				}
			}
			System.Console.WriteLine("RequeryWorkingHistoryWithChangeList->LoadWorkingHistory()");
			this.LoadWorkingHistory();
		}

		private void CheckSelectionAvailability()
		{
			// 選択中の下請け情報
			int idx = this.uiComboFirstCompanyName.SelectedIndex;
			
			// With no first or upper company selected, the method returns and the button and field
			// states are left as they were.
			if(idx < 0)
			{
				return;
			}

			string firstKyosaiKeiyakuCode = this._firstCompaniesList[idx].Get("first_kyosai_keiyaku_code");
			string firstBranchCode = this._firstCompaniesList[idx].Get("first_branch_code");
			
			// 選択中の元請け情報
			idx = this.uiComboUpperCompanyName.SelectedIndex;
			
			if(idx < 0)
			{
				return;
			}

			string upperKyosaiKeiyakuCode = this._upperCompaniesList[idx].Get("upper_kyosai_keiyaku_code");
			string upperBranchCode = this._upperCompaniesList[idx].Get("upper_branch_code");

			// One availability result enables or disables all nine controls below together.
			bool isEnabled = this._viewModel.CheckSelectionAvailability(firstKyosaiKeiyakuCode, firstBranchCode, upperKyosaiKeiyakuCode, upperBranchCode);
			this.uiButtonReport.Enabled = isEnabled;
			this.uiButtonSave.Enabled = isEnabled;
			this.uiComboSelectableSpan.Enabled = isEnabled;
			this.uiButtonPreviousMonth.Enabled = isEnabled;
			this.uiButtonNextMonth.Enabled = isEnabled;
			this.uiTextRemarksToReceptor.Enabled = isEnabled;
			this.uiButtonDetailFilter.Enabled = isEnabled;
			this.uiButtonDetailFilterOff.Enabled = isEnabled;
			this.uiComboChangeCondition.Enabled = isEnabled;

			// When unavailable, the grid is emptied. After the one warning skipped during
			// initialization, _initializing is cleared on every path that gets past the early
			// returns.
			if (!isEnabled)
			{
				// グリッドをクリア
				ApplicationCommon.StopAutoSize(uiGridWorkingHistory);
				uiGridWorkingHistory.Columns.Clear();
				uiGridWorkingHistory.DataSource = null;
				
				// 初期化中なら警告を一回スルーして、通常時のためにフラグを回収する
				if(this._initializing) {
					// The first unavailable check during initialization clears the flag and
					// returns before W0137 is shown.
					this._initializing = false;
					return;
				}
				
				ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0137");
			}

			// 画面読み込み直後に操作された場合は、直下の処理でスキップされてしまうので、それを防ぐ
			this._initializing = false;
		}
		
		/// <summary>
		/// 就労実績の読み込み処理
		/// </summary>
		private void LoadWorkingHistory()
		{
			// 詳細フィルタの情報を初期化
			InitializeDetailFilter();
			
			// 画面表示に基づく情報をCurrentInfoに設定
			bool hasAllRequiredInfo = this.UpdateFilterCondition();

			// Filtering runs only when all three combos had entries; otherwise the grid is emptied
			// and _firstLoading is cleared.
			if (hasAllRequiredInfo)
			{
				this._viewModel.EventFilteringWorkingHistoryData();
			}
			else
			{
				// グリッドをクリア
				ApplicationCommon.StopAutoSize(uiGridWorkingHistory);
				uiGridWorkingHistory.Columns.Clear();
				uiGridWorkingHistory.DataSource = null;
				
				this._firstLoading = false;
			}
			// Dirty state and the undo source are reset on both paths, so a reload always starts
			// clean.
			this._isDirty = false;
			this.uiButtonUndoGrid.SetUndoDataSource(null);
		}
		
		
		/// <summary>
		/// 操作用ドロップダウンリストの選択項目を初期化する
		/// </summary>
		private void InitializeComboBoxItems() {
			// 予定工事フラグ
			var isPlannedConstruction = (this._viewModel.CurrentCondition.SelectedConstructionReportType == "1");
			
			// 絞込条件
			this.uiComboChangeCondition.Items.Clear();
			this.uiComboChangeCondition.Items.Add("すべて表示");
			this.uiComboChangeCondition.Items.Add("自社のみ表示");
			this.uiComboChangeCondition.Items.Add("他社のみ表示");
			
			// 初期化時は常に先頭とする。
			this.uiComboChangeCondition.SelectedIndex = 0;
			
			// 一括操作リスト
			this.uiComboOperationList.Items.Clear();
			
			RensaRix.View.Helper.ComboBoxHelper comboHelper = new RensaRix.View.Helper.ComboBoxHelper(uiComboOperationList);
			
			// 予定工事
			if (isPlannedConstruction) {
				// These four bulk-entry items are added only when the report type is "1". For
				// other types, the delete item is the only entry and becomes index 0.
				comboHelper.Add("ComboSelectedDate", "日付指定");
				comboHelper.Add("ComboSelectedCells", "選択済のセルを");
				comboHelper.Add("ComboWeekDay1", "月～金を");
				comboHelper.Add("ComboWeekDay2", "月～土を");
			}
			
			comboHelper.Add("ComboCheckedRecords", "チェックした行を削除");

			// 初期化時は常に先頭とする。
			this.uiComboOperationList.SelectedIndex = 0;
		}
		
		/// <summary>
		/// 操作用ドロップダウンリストの選択変更に伴う表示コントロールの内容を切り替える
		/// </summary>
		private void ChangeOperationDropdownList() {
			// 「チェックした行を削除」が選択されているときは、削除ボタンのみ表示する
			var isCheckMulchOtherRowsSelected = (new RensaRix.View.Helper.ComboBoxHelper(this.uiComboOperationList).GetSelectedKey() == "ComboCheckedRecords");
			
			// チェックした行を削除
			this.uiButtonDelete.Visible = isCheckMulchOtherRowsSelected;

			// The 1 and 0 buttons are shown exactly when the delete button is hidden, so only one
			// of the two button groups is visible at a time.
			this.uiButtonToOne.Visible       = !isCheckMulchOtherRowsSelected;
			this.uiButtonToZero.Visible      = !isCheckMulchOtherRowsSelected;
		}
	}
}
