/*
 * Loads, shows, saves and exports a paginated stamp report for the cutoff period chosen in a span
 * combo box, working through the shared `_AllData` object and the view model. Loading clears the
 * controls, empties `_AllData`'s page list and passes it to the view model as AllData, then picks
 * the filtering call from whether stored report data exists and whether its worker and day totals
 * match the monthly totals. ShowGrid recalculates, shows one page, rebuilds the page combo and
 * enables the export, reload and save buttons and `_canSaveFlag`; ClearGrid turns them all off
 * again. Saving, including the save that export runs for unsaved changes, is refused unless the
 * last line of the last page shows a zero remaining stamp count. Export fills
 * `_AllData.ExportInfo`, builds a file in the temporary directory, and MoveOutputFile later moves
 * it into the folder returned by SelectOutputFolder and records a download history entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.ViewModel.Ver2010;

namespace RensaRix.View.Ver2010
{
    public partial class CertificateStampReportForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        #region ui

        /// <summary>
        /// グリッドクリア処理
        /// </summary>
        private void ClearGrid()
        {
            var condition = _viewModel.CurrentCondition;
            // 出役合計人数
            this.uiTextSumWorkers.Text = "";
            // 出役合計日数
            this.uiTextSumWorkingDay.Text = "";
            // 報告月
            var uiComboSelectableSpanTempHelper = new ComboBoxHelper(this.uiComboSelectableSpan);
            // The reporting month comes from the selected span entry's key and only when the combo
            // has items; the key is parsed with DateTime.Parse and only its month number is shown,
            // so a key falling in March shows "3".
            if (0 < this.uiComboSelectableSpan.Items.Count)
            {
                var reportingMonthTemp = DateTime.Parse(uiComboSelectableSpanTempHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex)).Month;
                this.uiTextReporting_month.Text = reportingMonthTemp.ToString();
            }
            else
            {
                this.uiTextReporting_month.Text = "";
            }
            // 報告日
            this.uiDtReporting_date.Value = DateTime.Today;
            // The five footer totals are reset to the text "0" rather than blank, unlike the
            // worker and day sums above.
            this.uiLabelSumAcceptance_stamps.Text = "0";
            this.uiLabelSumPasting_kyosai_worker_number.Text = "0";
            this.uiLabelSumPasting_stamps.Text = "0";
            this.uiLabelSumPayout_kyosai_worker_number.Text = "0";
            this.uiLabelSumPayout_stamps.Text = "0";
            this._AllData.ClearLineControls();

            // ダウンロードボタン制御
            this.uiButtonExcel.Enabled = false;
            // Export, reload and save stay disabled until ShowGrid runs after a successful load.
            this.uiButtonPdf.Enabled = false;
            //再取込ボタン制御
            this.uiButtonReload.Enabled = false;
            this.uiButtonSave.Enabled = false;
            // `_canSaveFlag` mirrors the save button; RequeryCertificateSpampReportWithChangeList
            // asks about unsaved changes only while it is true.
            this._canSaveFlag = false;
        }

        private void ShowGrid(int selectPageNo)
        {
            // All totals are recalculated before the requested page is displayed, so the page
            // shows current figures.
            this._AllData.CalculateAll();
            this._AllData.DisplayCurrentPage(selectPageNo);  
           
            // ページ数コンボボックスの生成
            _nowFiltering = true;
            // `_nowFiltering` is true only while the page combo is cleared, refilled and given its
            // selection, and is reset to false right after.
            var ComboPageHelper = new ComboBoxHelper(this.uiComboPage);
            ComboPageHelper.Clear();
            foreach (var PageData in this._AllData.PageDataList)
            {
                // Each page adds one entry whose key and text are both its page number as a
                // string, so the selection below matches selectPageNo by that same string; a
                // number with no page selects nothing.
                ComboPageHelper.Add("" + PageData.Page_number, "" + PageData.Page_number);
            }   
            ComboPageHelper.SetSelectedRow("" + selectPageNo);
            _nowFiltering = false;
            
            // ダウンロードボタン制御
            this.uiButtonExcel.Enabled = true;
            this.uiButtonPdf.Enabled = true;
            //再取込ボタン制御
            this.uiButtonReload.Enabled = true;
            this.uiButtonSave.Enabled = true;
            this._canSaveFlag = true;
        }

        /// <summary>
        /// 出役、配付、受渡、精算明細表（印紙）一覧を読込
        /// </summary>
        /// <param name="needCheck"></param>
        private void LoadCertificateStampReport(bool needCheck = true)
        {
            // コントロールクリア
            ClearGrid();
            // The page list is emptied and IsReget cleared before `_AllData` is handed over, so
            // the view model fills a fresh list; when loading ends the span index is saved so a
            // cancelled or failed period change can return to it.
            _AllData.PageDataList.Clear();
            _AllData.IsReget = false;
            this._viewModel.AllData = _AllData;
            // With existing data and needCheck false, filtering runs with true without comparing
            // totals. With needCheck true, worker and day sums from the stored report are compared
            // with the monthly sums; for example 10 workers and 25 days against 10 and 26 is a
            // mismatch, which asks question C0038, Yes filtering with false and No with true.
            // Matching sums filter with true, and no stored data filters with false.
            if (this._viewModel.IsExistCertificateData())
            {
                if (needCheck == false)
                {
                    this._viewModel.EventFilteringCertificateStampReportData(true);
                }
                else
                {
                    // 作業員数、作業日数合計、報告月員数合計、報告月日数合計
                    long context_sumWorkers, context_sumWorkingDay;
                    this._viewModel.GetSumFromCertificate(out context_sumWorkers, out context_sumWorkingDay);
                    long monthly_sumWorkers, monthly_sumWorkingDay;
                    this._viewModel.GetSumFromMonthly(out monthly_sumWorkers, out monthly_sumWorkingDay);
                    if (context_sumWorkers != monthly_sumWorkers || context_sumWorkingDay != monthly_sumWorkingDay)
                    {
                        if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0038") == DialogResult.Yes)
                        {
                            this._viewModel.EventFilteringCertificateStampReportData(false);
                        }
                        else
                        {
                            this._viewModel.EventFilteringCertificateStampReportData(true);
                        }
                    }
                    else
                    {
                        this._viewModel.EventFilteringCertificateStampReportData(true);
                    }
                }
            }
            else
            {
                // 出役、配付、受渡、精算明細表（印紙）が存在しない場合
                this._viewModel.EventFilteringCertificateStampReportData(false);
            }
            // 最新のコンボボックスのIndex
            this._savedIndexOfUiComboSelectableSpan = this.uiComboSelectableSpan.SelectedIndex;
        }

        /// <summary>
        /// 出役、配付、受渡、精算明細表（印紙）一覧を再取込
        /// </summary>
        private void LoadCertificateStampReportRegetFromMonthly()
        {
            // Unlike LoadCertificateStampReport, this does not clear the grid or the page list; it
            // only marks the data as a reget and calls the monthly reget event.
            this._AllData.IsReget = true;
            this._viewModel.AllData = _AllData;
            this._viewModel.EventFilteringCertificateStampReportDataRegetFromMonthly();
        }

        /// <summary>
        /// 検索する前の期間を変更処理
        /// </summary>
        /// <param name="isPreviousMonth"></param>
        private void ChangeSelectableSpan(bool isPreviousMonth)
        {
            // 期間の変更
            var maxIndex = this.uiComboSelectableSpan.Items.Count;
            // An empty span combo has nothing to move to, so the method returns without any
            // message.
            if (maxIndex == 0)
            {
                return;
            }
            var selectedIndex = this.uiComboSelectableSpan.SelectedIndex;
            var addValue = 0;
            var hasChanging = false;
            // Previous lowers the index by one and next raises it by one; at either end the
            // message is shown and the index is left alone. With 5 items at index 4, next gives 4
            // < 4, which is false, so W0104 is shown and nothing changes.
            if (isPreviousMonth)
            {
                hasChanging = 0 < selectedIndex;
                if (!hasChanging)
                {
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "W0103");
                }
                --addValue;
            }
            else
            {
                hasChanging = selectedIndex < maxIndex - 1;
                if (!hasChanging)
                {
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "W0104");
                }
                ++addValue;
            }
            if (hasChanging)
            {
                // Only this assignment changes the period; the add value is applied solely when
                // hasChanging is true.
                this.uiComboSelectableSpan.SelectedIndex = selectedIndex + addValue;
            }
        }

        /// <summary>
        /// 期間に変更があった場合の再読込処理
        /// </summary>
        private void RequeryCertificateSpampReportWithChangeList()
        {
            // 明細に変更がある場合
            if (this._AllData.IsDirtyAllData && this._canSaveFlag)
            {
                // 照会してから処理
                var dialogResult = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0022");
                // The three-way question appears only when the data is dirty and saving is
                // allowed. Cancel clears `_searchFlag` and restores the saved span index; Yes
                // saves in SaveAndChangeMonth mode and returns without loading here; No falls
                // through to the reload below without saving.
                switch (dialogResult)
                {
                    // キャンセルがクリックされた場合、
                    case DialogResult.Cancel:
                        _searchFlag = false;
                        this.uiComboSelectableSpan.SelectedIndex = this._savedIndexOfUiComboSelectableSpan;
                        return;
                    // はいがクリックされた場合、
                    case DialogResult.Yes:
                        this.SaveRecords(CertificateStampReportFormViewModel.SaveMode.SaveAndChangeMonth);
                        // 保存できなかった場合は元の期間に戻す
                        if (_AllData.PageDataList.Last().LineDataList.Last().Certificate_stamp_remaining_number != 0)
                        {
                            _searchFlag = false;
                            this.uiComboSelectableSpan.SelectedIndex = this._savedIndexOfUiComboSelectableSpan;
                        }
                        return;
                }
            }
            // 選択中の締日を取得し
            // 選択中（保存中）の締日との差分に応じて
            // 検索を実行します

            // 選択中の締日を取得
            var selectedDateHelper = new ComboBoxHelper(this.uiComboSelectableSpan);
            // The selected key is converted by FormatDateTimeStringChanger and the result is
            // stored on `_AllData` and in the current condition, which is written to XML before
            // the reload runs with needCheck at its default of true.
            var ym = BrisaTra.Util.FormatDateTimeStringChanger(selectedDateHelper.GetKey(this.uiComboSelectableSpan.SelectedIndex), false);
            this._AllData.Working_year_month_cutoff_date = ym;

            this._viewModel.CurrentCondition.SetSelectedCutoffDateYmd(ym);
            // 共通データのXMLファイル保存
            this._viewModel.SaveXmlFileFromCurrentCondition();
            // 出役、配付、受渡、精算明細表（印紙）の読込
            this.LoadCertificateStampReport();
        }

        /// <summary>
        /// 保存ボタンイベント
        /// </summary>
        private void SaveRecords(CertificateStampReportFormViewModel.SaveMode mode = CertificateStampReportFormViewModel.SaveMode.SaveShowMessage)
        {
           // 引く数が0の場合でないと、保存ボタンは保存できない
            if (_AllData.PageDataList.Last().LineDataList.Last().Certificate_stamp_remaining_number != 0)
            {
                // The save is refused unless the remaining stamp count on the last line of the
                // last page is zero, whatever the mode.
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "W0185");
                return;
            }

            // 確認メッセージ
            if (mode == CertificateStampReportFormViewModel.SaveMode.SaveShowMessage)
            {
                // Only the default SaveShowMessage mode asks for confirmation; SaveAndChangeMonth
                // and SaveAndReport are reached after their callers have already asked C0022 or
                // C0039.
                if (RensaRix.Common.ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0007") == DialogResult.No)
                {
                    return;
                }
            }

            // 報告書出力モードで変更します
            this._viewModel.ForceSaveMode = mode;
            // ForceSaveMode is assigned first so that EventSaveRecords runs with the caller's
            // mode.
            this._viewModel.EventSaveRecords(_AllData);
        }

        /// <summary>
        /// Excel、PDFボタンイベント
        /// </summary>
        /// <param name="flgPdf"></param>
        private void GenerateFile(bool flgPdf)
        {
            // CCUS事業所IDがない場合にメッセージダイアログを表示し
            // 処理中断
            if ((this._viewModel.CheckCcusCompanyId())
                && (RensaRix.Common.ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0059") != DialogResult.Yes))
            {
                // When CheckCcusCompanyId returns true, question C0059 is asked and any answer but
                // Yes stops the export.
                return;
            }

            // 保存されていない変更が存在する場合は先に保存する
            var isNeedSave = false;
            // The dirty check reads the view model's AllData, which the load methods set to
            // `_AllData`. Declining C0039 stops the export; accepting it routes the output through
            // a SaveAndReport save at the end instead of direct output.
            if (this._viewModel.AllData.IsDirtyAllData)
            {
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0039") != DialogResult.Yes)
                {
                    return;
                }
                else
                {
                    isNeedSave = true;
                }
            }

            _AllData.ExportInfo.FlgPdf = flgPdf;
            
            // 様式1ファイル出力
            _AllData.ExportInfo.OutputDirPath = this._viewModel.CurrentCondition.TemporaryDirectoryPath;
            // 画面の注文者コードを帳票出力の注文者コードにする
            var constructionCode = string.IsNullOrEmpty(this._viewModel.CurrentCondition.SelectedApplicationConstructionCode) 
                ? this._viewModel.CurrentCondition.SelectedConstructionCode 
                : this._viewModel.CurrentCondition.SelectedApplicationConstructionCode;
            // Each name part passes through RemoveProhibitFilePathCharSupportingSqlite. The
            // construction code prefers the application construction code and falls back to the
            // selected code when it is empty; the reporting company part uses the corporate
            // number, or the kyosai keiyaku code when that number is empty. A seconds-precision
            // timestamp and an extension chosen by flgPdf end the name.
            _AllData.ExportInfo.ExportFileName
                = String.Format(@"様式3_（元請）{0}_{1}_（報告元）{2}_（締日）{3}_{4}{5}",
                    BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName),
                    BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(constructionCode),
                    BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(string.IsNullOrEmpty(this._viewModel.CurrentCondition.ReportingCompanyCorporateNumber) ? this._viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode : this._viewModel.CurrentCondition.ReportingCompanyCorporateNumber),
                    BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(_AllData.Working_year_month_cutoff_date),
                    DateTime.Now.ToString("yyyyMMddHHmmss"),
                    flgPdf ? @".pdf" : @".xlsx"
                    );
            // 
            _AllData.ExportInfo.ReportingDateYear = (!string.IsNullOrEmpty(_AllData.Reporting_date)) ? ApplicationCommon.String2DateTime(_AllData.Reporting_date).Value.ToString("yyyy") : "";
            // Each date part parses the reporting date again, and an empty reporting date gives
            // empty year, month and day.
            _AllData.ExportInfo.ReportingDateMonth = (!string.IsNullOrEmpty(_AllData.Reporting_date)) ? ApplicationCommon.String2DateTime(_AllData.Reporting_date).Value.ToString("MM") : "";
            _AllData.ExportInfo.ReportingDateDay = (!string.IsNullOrEmpty(_AllData.Reporting_date)) ? ApplicationCommon.String2DateTime(_AllData.Reporting_date).Value.ToString("dd") : "";
 
            _AllData.ExportInfo.KyosaiKeiyakuName = this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName;
            _AllData.ExportInfo.ConstructionName = this.uiTextConstructionName.Text;
            _AllData.ExportInfo.ConstructionCode = this.uiTextConstructionCode.Text;
            var ccusCompanyId = this._viewModel.GetReportingCompanyCcusCompanyId().Trim();
            _AllData.ExportInfo.CcusCompanyId = ccusCompanyId;
            var siteId = this._viewModel.GetCcusGenbaId().Trim();
            _AllData.ExportInfo.SiteId = siteId;
            _AllData.ExportInfo.KyosaiKeiyakuNameUnder = this.uiTextKyosaiKeiyakuNameUnder.Text;
            if (string.IsNullOrEmpty(this._viewModel.CurrentCondition.ReportingCompanyCorporateNumber))
            {
                // Without a corporate number, the on-screen kyosai keiyaku code is split on '-'
                // and its first and last pieces are kept, so "12-345-6" gives "12" and "6", and
                // text with no hyphen gives the whole text in both. With a corporate number,
                // IsMikanyu is true and both codes are empty.
                _AllData.ExportInfo.IsMikanyu = false;
                // 報告業者の法人番号が入力されていない場合は
                // 共済契約番号の値から工事コードを取得
                _AllData.ExportInfo.KyosaiKeiyakuCode1 = this.uiTextKyosaiKeiyakuCode.Text.Split('-').First();
                _AllData.ExportInfo.KyosaiKeiyakuCode2 = this.uiTextKyosaiKeiyakuCode.Text.Split('-').Last();
            }
            else
            {
                _AllData.ExportInfo.IsMikanyu = true;
                _AllData.ExportInfo.KyosaiKeiyakuCode1 = string.Empty;
                _AllData.ExportInfo.KyosaiKeiyakuCode2 = string.Empty;
            }
            // The unit characters are stripped so only the numbers from the sum boxes go into the
            // report.
            _AllData.ExportInfo.SumWorkers = this.uiTextSumWorkers.Text.Replace("人", "");
            _AllData.ExportInfo.SumWorkingDay = this.uiTextSumWorkingDay.Text.Replace("日", "");
            var fromDate = BrisaTra.Util.FormatDateTimeStringChanger(this._viewModel.CurrentCondition.SelectedConstructionStartingDate, false);
            // The converted start and completion dates are cut by position: characters 0 to 3 are
            // the year, 4 and 5 the month, 6 and 7 the day; an empty conversion gives three empty
            // parts.
            _AllData.ExportInfo.ConstructionKoukiFromDateYear = (!string.IsNullOrEmpty(fromDate)) ? fromDate.Substring(0, 4) : "";
            _AllData.ExportInfo.ConstructionKoukiFromDateMonth = (!string.IsNullOrEmpty(fromDate)) ? fromDate.Substring(4, 2) : "";
            _AllData.ExportInfo.ConstructionKoukiFromDateDay = (!string.IsNullOrEmpty(fromDate)) ? fromDate.Substring(6, 2) : "";
            var toDate = BrisaTra.Util.FormatDateTimeStringChanger(this._viewModel.CurrentCondition.SelectedConstructionCompletionDate, false);
            _AllData.ExportInfo.ConstructionKoukiToDateYear = (!string.IsNullOrEmpty(toDate)) ? toDate.Substring(0, 4) : "";
            _AllData.ExportInfo.ConstructionKoukiToDateMonth = (!string.IsNullOrEmpty(toDate)) ? toDate.Substring(4, 2) : "";
            _AllData.ExportInfo.ConstructionKoukiToDateDay = (!string.IsNullOrEmpty(toDate)) ? toDate.Substring(6, 2) : "";
            _AllData.ExportInfo.ReportingMonth = _AllData.Reporting_month;
            _AllData.ExportInfo.ConstructionCompletionDateYear = "";
            _AllData.ExportInfo.ConstructionCompletionDateMonth = "";
            _AllData.ExportInfo.ConstructionCompletionDateDay = "";
            // The completion date parts are filled only when the picker shows nonblank text; they
            // come from integer ToString without padding, so month 3 gives "3", while the
            // construction dates above keep two digits.
            if (!string.IsNullOrEmpty(this.uiDtConstruction_completion_date.Text.Trim()))
            {
                _AllData.ExportInfo.ConstructionCompletionDateYear = this.uiDtConstruction_completion_date.Value.Year.ToString();
                _AllData.ExportInfo.ConstructionCompletionDateMonth = this.uiDtConstruction_completion_date.Value.Month.ToString();
                _AllData.ExportInfo.ConstructionCompletionDateDay = this.uiDtConstruction_completion_date.Value.Day.ToString();
            }
            var uiDtReporting_dateTempHelper = new ComboBoxHelper(this.uiComboSelectableSpan);
            var datestr = uiDtReporting_dateTempHelper.GetValue(this.uiComboSelectableSpan.SelectedIndex);
            // The selected span's display text is split on '～' and the first and last pieces are
            // trimmed; text without '～' yields the same whole text for both. Each side is then
            // reformatted as yyyy年MM月dd日, and an empty side stays empty.
            var fromReportDateStr = datestr.Split('～').First().Trim();
            var toReportDateStr = datestr.Split('～').Last().Trim();
            _AllData.ExportInfo.ReportingStartDay = (!string.IsNullOrEmpty(fromReportDateStr)) ? ApplicationCommon.String2DateTime(fromReportDateStr).Value.ToString("yyyy年MM月dd日") : "";
            _AllData.ExportInfo.ReportingEndDay = (!string.IsNullOrEmpty(toReportDateStr)) ? ApplicationCommon.String2DateTime(toReportDateStr).Value.ToString("yyyy年MM月dd日") : "";

            // 変更が存在する場合は保存を行う
            if (isNeedSave)
            {
                // Saveを行った後にExcelを出力
                this.SaveRecords(CertificateStampReportFormViewModel.SaveMode.SaveAndReport);
            }
            else
            {
                // With nothing unsaved, output is asked for directly on the view model's AllData,
                // skipping the save step and its zero-remaining check.
                this._viewModel.EventOutputFile(this._viewModel.AllData);
            }
        }

        /// <summary>
        /// 待機ダイヤログ表示メソッド
        /// (モードによってメッセージ内容を変更します)
        /// </summary>
        /// <param name="mode"></param>
        private void OpenWaitDialog(int mode)
        {
            // Only modes 2, 11 and 103 have messages; any other mode opens no dialog.
            switch (mode)
            {
                case 2: this.OpenWaitDialog("データを検索しています..."); break;
                case 11: this.OpenWaitDialog("データを保存しています..."); break;
                case 103: this.OpenWaitDialog("Excel/PDFを保存しています..."); break;
            }
        }

        /// <summary>
        /// 待機ダイヤログ表示メソッド(内部処理)
        /// </summary>
        /// <param name="message"></param>
        private void OpenWaitDialog(string message)
        {
            // 外部から起動時のみInvokeRequiredがTrueになり
            // Invokeを使用してメインスレッドに処理を渡します
            if (this.InvokeRequired)
            {
                // Invoke runs the dialog call on the thread that owns the form and waits for it to
                // finish before returning.
                this.Invoke((MethodInvoker)(() => BrisaTra.CommonTools.OpenWaitDialog(this, message)));
            }
            else
            {
                BrisaTra.CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// 操作ログへの書き込みメソッド
        /// PDF出力時と　EXCEL出力時を判定して
        /// 適切な処理を送る
        /// </summary>
        private void AddOperationReportLog()
        {
            string siteName = this._viewModel.CurrentCondition.SelectedConstructionName;
            // FlgPdf, set by GenerateFile, picks the PDF or Excel history entry; both use the
            // selected construction name and pass null as the second argument.
            if (this._AllData.ExportInfo.FlgPdf == true)
            {
                _viewModel.AddActionHistoryCertificateReportPdf(siteName, null);
            }
            else
            {
                _viewModel.AddActionHistoryCertificateReportExcel(siteName, null);
            }
        }

        /// <summary>
        /// PDF/Excelを保存するフォルダを指定します。
        /// </summary>
        /// <returns></returns>
        private string SelectOutputFolder()
        {
            // An empty string is returned both when the dialog is not confirmed with OK and when
            // the chosen folder fails the write permission check, so callers cannot tell those two
            // cases apart.
            var folderDlg = new FolderBrowserDialog();
            folderDlg.Description = "出力先フォルダーを指定してください。";
            //フォルダを指定するルートを設定(以下はデスクトップ)
            folderDlg.RootFolder = Environment.SpecialFolder.Desktop;
            //新しいフォルダーを作成するボタンを表示する/しない
            folderDlg.ShowNewFolderButton = true;
            //ダイヤログを表示
            var result = folderDlg.ShowDialog(this);

            //OKボタンがクリックされたか
            if (result == DialogResult.OK)
            {
                // 書き込み権限を確認
                if (!this._viewModel.HasWritePermission(folderDlg.SelectedPath)) 
                    return string.Empty;
                return folderDlg.SelectedPath;
            }
            return string.Empty;
        }

        /// <summary>
        /// 生成した報告書ファイルを
        /// 指定した場所に移動します
        /// </summary>
        /// <param name="outputFolder"></param>
        private void MoveOutputFile(string outputFolder)
        {
            // 出力先フォルダーにファイルを移動する。
            // ファイルパスの構築
          
            var outputFilePath = Path.Combine(outputFolder, this._AllData.ExportInfo.ExportFileName);
            // The source path joins the temporary OutputDirPath with the same ExportFileName that
            // GenerateFile built, so both must still hold the values from that export. File.Move
            // throws if a file with that name already exists in the target folder.
            File.Move(Path.Combine(_AllData.ExportInfo.OutputDirPath, this._AllData.ExportInfo.ExportFileName), outputFilePath);
            // ダウンロードファイル履歴データを作成
            var viewModel = new IoFileHistoryFormViewModel();
            viewModel.Map.Put("primary_kyosai_keiyaku_code", this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            viewModel.Map.Put("primary_branch_code", this._viewModel.CurrentCondition.SelectedContractorBranchCode);
            viewModel.Map.Put("primary_kyosai_keiyaku_name", this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            var reportDateTemp = "";
            // Both the start and end report dates in the history record are the reporting date
            // picker's day formatted as yyyyMMdd.
            reportDateTemp = this.uiDtReporting_date.Value.ToString("yyyyMMdd");
            viewModel.Map.Put("REPORT_START_DATE", reportDateTemp);
            viewModel.Map.Put("REPORT_END_DATE", reportDateTemp);

            // The extension is upper-cased before comparing, so ".pdf" or ".PDF" records history
            // code "52", and any other extension records "51".
            if (Path.GetExtension(outputFilePath).ToUpper()==".PDF")
            {
                viewModel.ExportFileHistory("52",new string[]{outputFilePath});
            }
            else
            {
                viewModel.ExportFileHistory("51", new string[] { outputFilePath });
            }
        }

        #endregion ui

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on an explicit dispose and only when
            // the container exists; the base form is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
