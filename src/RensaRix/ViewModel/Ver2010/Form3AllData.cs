/*
 * Binds the ten input rows, the total labels and the report fields of a stamp receipt and payout
 * form to a list of pages of line data, and keeps the two in step. Screen edits are copied back
 * into the selected page by UpdateCurrentPageData when a control validates. Numeric edits then
 * recompute the running stock and the totals in CalculateAll and redraw the page through
 * DisplayCurrentPage. Pages are filled by AddForm3LineData, patched by row number through
 * UpdateForm3LineData and partly reset by ClearPageDataListForReget. _selectPageNo links display
 * and write-back: only the page last passed to DisplayCurrentPage is read back from the controls.
 */
using RensaRix.Common;
using RensaRix.View.Ver2010;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2010
{
    /// <summary>
    /// Holds the data of every page together with the controls of one page-sized view; the ten
    /// screen rows are reused for whichever page is selected, so page data outlives any single
    /// display.
    /// </summary>
    public class Form3AllData
    {
        /// <summary>
        /// One helper instance serves every date control on the form: its KeyDown, MouseDown and
        /// CloseUp handlers are shared by all thirty row pickers, and its SetDate and GetDate are
        /// used for every date read and write, with null for an empty date.
        /// </summary>
        private readonly CustomDateTimePicker _customDateTimePicker;

        /// <summary>
        ///     画面に表示中のページ番号
        /// </summary>
        private int _selectPageNo;

        /// <summary>
        ///     行情報のコントロールリスト
        /// </summary>
        private readonly List<LineControls> _LineControlsList;

        /// <summary>
        ///     集計ラベルのコントロールリスト
        /// </summary>
        private readonly SummaryLabels _SummaryLabels;

        /// <summary>
        ///     その他のコントロールリスト
        /// </summary>
        private readonly OtherControls _OtherControls;

        /// <summary>
        ///     証紙受払報告データを保有しているか
        /// </summary>
        public bool HasCertificateReportData { get; set; }

        /// <summary>
        ///     再取得直後か
        /// </summary>
        public bool IsReget { get; set; }

        /// <summary>
        ///     EXCEL出力を必要とするデータが編集されたか
        /// </summary>
        public bool IsDirtyAllData { get; set; }

        /// <summary>
        ///     EXCEL出力に必要な情報
        /// </summary>
        public Form3ExportInfo ExportInfo { get; set; }

        /// <summary>
        ///     共済契約者コード
        /// </summary>
        public string Kyosai_keiyaku_code { get; set; }

        /// <summary>
        ///     支店コード
        /// </summary>
        public string Branch_code { get; set; }

        /// <summary>
        ///     現場コード
        /// </summary>
        public string Construction_code { get; set; }

        /// <summary>
        ///     報告者　共済契約者コード
        /// </summary>
        public string Reporter_kyosai_keiyaku_code { get; set; }

        /// <summary>
        ///     報告者　支店コード
        /// </summary>
        public string Reporter_branch_code { get; set; }

        /// <summary>
        ///     作業年月締め日
        /// </summary>
        public string Working_year_month_cutoff_date { get; set; }

        /// <summary>
        ///     報告者　作業年月日
        /// </summary>
        public string Reporting_month { get; set; }

        /// <summary>
        ///     工事等の完了年月日
        /// </summary>
        public string Construction_completion_date { get; set; }

        /// <summary>
        ///     報告者　報告年月日
        /// </summary>
        public string Reporting_date { get; set; }

        /// <summary>
        ///     ページデータ
        /// </summary>
        public List<Form3PageData> PageDataList { get; }

        /// <summary>
        ///     集計データ
        /// </summary>
        public Form3SummaryData SummaryData { get; set; }

        /// <summary>
        /// Takes the form's designer controls, groups them into ten row sets, the total labels and
        /// the report fields, and hooks validation handlers to them; the form's controls must
        /// already exist, since their references are copied here once.
        /// </summary>
        public Form3AllData(CertificateStampReportForm form)
        {
            // Created before the row sets so that AddEventToLineControls can bind the helper's
            // handlers.
            _customDateTimePicker = new CustomDateTimePicker();

            // Page 1 is the write-back target until DisplayCurrentPage picks another; while
            // PageDataList has no page 1, write-back does nothing.
            _selectPageNo = 1;

            // 初期化
            ExportInfo = new Form3ExportInfo();
            // Starts empty; AddForm3LineData creates page 1 on its first call.
            PageDataList = new List<Form3PageData>();
            // Holds Form3SummaryData defaults until CalculateAll replaces it, so totals drawn
            // before the first calculation come from those defaults.
            SummaryData = new Form3SummaryData();

            // Ten row sets in screen order. UpdateCurrentPageData pairs the n-th line of a page
            // with the set whose LineNo is n, and DisplayCurrentPage walks this list in order, so
            // LineNo must run 1 to 10 in list order.
            _LineControlsList = new List<LineControls>
            {
                new LineControls
                {
                    // LineNo is the screen row, not the data row: on page 2 this set shows the
                    // line with Row_number 11.
                    LineNo = 1,
                    UiDtAcceptance_date = form.uiDtAcceptance_date01,
                    UiTextAcceptance_stamps = form.uiTextAcceptance_stamps01,
                    UiDtPasting_date= form.uiDtPasting_date01,
                    UiTextPasting_kyosai_worker_number = form.uiTextPasting_kyosai_worker_number01,
                    UiTextPasting_stamps = form.uiTextPasting_stamps01,
                    UiDtPayout_date = form.uiDtPayout_date01,
                    UiTextSubcontract_name = form.uiTextSubcontract_name01,
                    UiTextPayout_kyosai_worker_number = form.uiTextPayout_kyosai_worker_number01,
                    UiTextPayout_stamps = form.uiTextPayout_stamps01,
                    UiLabelCertificate_stamp_remaining_number = form.uiLabelCertificate_stamp_remaining_number01,
                },
                new LineControls
                {
                    LineNo = 2,
                    UiDtAcceptance_date = form.uiDtAcceptance_date02,
                    UiTextAcceptance_stamps = form.uiTextAcceptance_stamps02,
                    UiDtPasting_date= form.uiDtPasting_date02,
                    UiTextPasting_kyosai_worker_number = form.uiTextPasting_kyosai_worker_number02,
                    UiTextPasting_stamps = form.uiTextPasting_stamps02,
                    UiDtPayout_date = form.uiDtPayout_date02,
                    UiTextSubcontract_name = form.uiTextSubcontract_name02,
                    UiTextPayout_kyosai_worker_number = form.uiTextPayout_kyosai_worker_number02,
                    UiTextPayout_stamps = form.uiTextPayout_stamps02,
                    UiLabelCertificate_stamp_remaining_number = form.uiLabelCertificate_stamp_remaining_number02,
                },
                new LineControls
                {
                    LineNo = 3,
                    UiDtAcceptance_date = form.uiDtAcceptance_date03,
                    UiTextAcceptance_stamps = form.uiTextAcceptance_stamps03,
                    UiDtPasting_date= form.uiDtPasting_date03,
                    UiTextPasting_kyosai_worker_number = form.uiTextPasting_kyosai_worker_number03,
                    UiTextPasting_stamps = form.uiTextPasting_stamps03,
                    UiDtPayout_date = form.uiDtPayout_date03,
                    UiTextSubcontract_name = form.uiTextSubcontract_name03,
                    UiTextPayout_kyosai_worker_number = form.uiTextPayout_kyosai_worker_number03,
                    UiTextPayout_stamps = form.uiTextPayout_stamps03,
                    UiLabelCertificate_stamp_remaining_number = form.uiLabelCertificate_stamp_remaining_number03,
                },
                new LineControls
                {
                    LineNo = 4,
                    UiDtAcceptance_date = form.uiDtAcceptance_date04,
                    UiTextAcceptance_stamps = form.uiTextAcceptance_stamps04,
                    UiDtPasting_date= form.uiDtPasting_date04,
                    UiTextPasting_kyosai_worker_number = form.uiTextPasting_kyosai_worker_number04,
                    UiTextPasting_stamps = form.uiTextPasting_stamps04,
                    UiDtPayout_date = form.uiDtPayout_date04,
                    UiTextSubcontract_name = form.uiTextSubcontract_name04,
                    UiTextPayout_kyosai_worker_number = form.uiTextPayout_kyosai_worker_number04,
                    UiTextPayout_stamps = form.uiTextPayout_stamps04,
                    UiLabelCertificate_stamp_remaining_number = form.uiLabelCertificate_stamp_remaining_number04,
                },
                new LineControls
                {
                    LineNo = 5,
                    UiDtAcceptance_date = form.uiDtAcceptance_date05,
                    UiTextAcceptance_stamps = form.uiTextAcceptance_stamps05,
                    UiDtPasting_date= form.uiDtPasting_date05,
                    UiTextPasting_kyosai_worker_number = form.uiTextPasting_kyosai_worker_number05,
                    UiTextPasting_stamps = form.uiTextPasting_stamps05,
                    UiDtPayout_date = form.uiDtPayout_date05,
                    UiTextSubcontract_name = form.uiTextSubcontract_name05,
                    UiTextPayout_kyosai_worker_number = form.uiTextPayout_kyosai_worker_number05,
                    UiTextPayout_stamps = form.uiTextPayout_stamps05,
                    UiLabelCertificate_stamp_remaining_number = form.uiLabelCertificate_stamp_remaining_number05,
                },
                new LineControls
                {
                    LineNo = 6,
                    UiDtAcceptance_date = form.uiDtAcceptance_date06,
                    UiTextAcceptance_stamps = form.uiTextAcceptance_stamps06,
                    UiDtPasting_date= form.uiDtPasting_date06,
                    UiTextPasting_kyosai_worker_number = form.uiTextPasting_kyosai_worker_number06,
                    UiTextPasting_stamps = form.uiTextPasting_stamps06,
                    UiDtPayout_date = form.uiDtPayout_date06,
                    UiTextSubcontract_name = form.uiTextSubcontract_name06,
                    UiTextPayout_kyosai_worker_number = form.uiTextPayout_kyosai_worker_number06,
                    UiTextPayout_stamps = form.uiTextPayout_stamps06,
                    UiLabelCertificate_stamp_remaining_number = form.uiLabelCertificate_stamp_remaining_number06,
                },
                new LineControls
                {
                    LineNo = 7,
                    UiDtAcceptance_date = form.uiDtAcceptance_date07,
                    UiTextAcceptance_stamps = form.uiTextAcceptance_stamps07,
                    UiDtPasting_date= form.uiDtPasting_date07,
                    UiTextPasting_kyosai_worker_number = form.uiTextPasting_kyosai_worker_number07,
                    UiTextPasting_stamps = form.uiTextPasting_stamps07,
                    UiDtPayout_date = form.uiDtPayout_date07,
                    UiTextSubcontract_name = form.uiTextSubcontract_name07,
                    UiTextPayout_kyosai_worker_number = form.uiTextPayout_kyosai_worker_number07,
                    UiTextPayout_stamps = form.uiTextPayout_stamps07,
                    UiLabelCertificate_stamp_remaining_number = form.uiLabelCertificate_stamp_remaining_number07,
                },
                new LineControls
                {
                    LineNo = 8,
                    UiDtAcceptance_date = form.uiDtAcceptance_date08,
                    UiTextAcceptance_stamps = form.uiTextAcceptance_stamps08,
                    UiDtPasting_date= form.uiDtPasting_date08,
                    UiTextPasting_kyosai_worker_number = form.uiTextPasting_kyosai_worker_number08,
                    UiTextPasting_stamps = form.uiTextPasting_stamps08,
                    UiDtPayout_date = form.uiDtPayout_date08,
                    UiTextSubcontract_name = form.uiTextSubcontract_name08,
                    UiTextPayout_kyosai_worker_number = form.uiTextPayout_kyosai_worker_number08,
                    UiTextPayout_stamps = form.uiTextPayout_stamps08,
                    UiLabelCertificate_stamp_remaining_number = form.uiLabelCertificate_stamp_remaining_number08,
                },
                new LineControls
                {
                    LineNo = 9,
                    UiDtAcceptance_date = form.uiDtAcceptance_date09,
                    UiTextAcceptance_stamps = form.uiTextAcceptance_stamps09,
                    UiDtPasting_date= form.uiDtPasting_date09,
                    UiTextPasting_kyosai_worker_number = form.uiTextPasting_kyosai_worker_number09,
                    UiTextPasting_stamps = form.uiTextPasting_stamps09,
                    UiDtPayout_date = form.uiDtPayout_date09,
                    UiTextSubcontract_name = form.uiTextSubcontract_name09,
                    UiTextPayout_kyosai_worker_number = form.uiTextPayout_kyosai_worker_number09,
                    UiTextPayout_stamps = form.uiTextPayout_stamps09,
                    UiLabelCertificate_stamp_remaining_number = form.uiLabelCertificate_stamp_remaining_number09,
                },
                new LineControls
                {
                    LineNo = 10,
                    UiDtAcceptance_date = form.uiDtAcceptance_date10,
                    UiTextAcceptance_stamps = form.uiTextAcceptance_stamps10,
                    UiDtPasting_date= form.uiDtPasting_date10,
                    UiTextPasting_kyosai_worker_number = form.uiTextPasting_kyosai_worker_number10,
                    UiTextPasting_stamps = form.uiTextPasting_stamps10,
                    UiDtPayout_date = form.uiDtPayout_date10,
                    UiTextSubcontract_name = form.uiTextSubcontract_name10,
                    UiTextPayout_kyosai_worker_number = form.uiTextPayout_kyosai_worker_number10,
                    UiTextPayout_stamps = form.uiTextPayout_stamps10,
                    UiLabelCertificate_stamp_remaining_number = form.uiLabelCertificate_stamp_remaining_number10,
                },
            };

            // These labels show SummaryData for all pages, not just the page on screen.
            _SummaryLabels = new SummaryLabels
            {
                UiLabelSumAcceptance_stamps = form.uiLabelSumAcceptance_stamps,
                UiLabelSumPasting_kyosai_worker_number = form.uiLabelSumPasting_kyosai_worker_number,
                UiLabelSumPasting_stamps = form.uiLabelSumPasting_stamps,
                UiLabelSumPayout_kyosai_worker_number = form.uiLabelSumPayout_kyosai_worker_number,
                UiLabelSumPayout_stamps = form.uiLabelSumPayout_stamps,
            };

            // Report-level fields: they are written back on every validation, but
            // DisplayCurrentPage draws them only when certificate report data is held and the
            // display does not follow a reget.
            _OtherControls = new OtherControls
            {
                UiTextSumWorkers = form.uiTextSumWorkers,
                UiTextSumWorkingDay = form.uiTextSumWorkingDay,
                UiTextReporting_month = form.uiTextReporting_month,
                UiDtConstruction_completion_date = form.uiDtConstruction_completion_date,
                UiDtReporting_date = form.uiDtReporting_date,
            };

            // イベントのバインド
            foreach (var lineControls in _LineControlsList)
            {
                // Each Form3AllData built on the same form adds another set of handlers to these
                // controls.
                AddEventToLineControls(lineControls);
            }

            // These three only copy back and mark dirty; they get no numeric check and trigger no
            // recount, since they do not enter the totals.
            _OtherControls.UiTextReporting_month.Validated += ValidatedDateText;
            _OtherControls.UiDtConstruction_completion_date.Validated += ValidatedDateText;
            _OtherControls.UiDtReporting_date.Validated += ValidatedDateText;
        }

        /// <summary>
        /// Empties all ten screen rows without touching PageDataList, SummaryData or the total
        /// labels; if a validation fires before the next redisplay, the blanks are written into the
        /// selected page.
        /// </summary>
        public void ClearLineControls()
        {
            // Walks only the ten screen rows; page data is not touched.
            foreach (var lineControls in _LineControlsList)
            {
                _customDateTimePicker.SetDate(lineControls.UiDtAcceptance_date, DateTime.Today);
                _customDateTimePicker.SetDate(lineControls.UiDtPasting_date, DateTime.Today);
                _customDateTimePicker.SetDate(lineControls.UiDtPayout_date, DateTime.Today);

                _customDateTimePicker.SetDate(lineControls.UiDtAcceptance_date, null);
                _customDateTimePicker.SetDate(lineControls.UiDtPasting_date, null);
                _customDateTimePicker.SetDate(lineControls.UiDtPayout_date, null);

                // Text boxes are cleared to empty strings, which ValidatingNum lets through
                // unchecked and which DisplayCurrentPage also shows for zero counts.
                lineControls.UiTextAcceptance_stamps.Text = string.Empty;
                lineControls.UiTextPasting_kyosai_worker_number.Text = string.Empty;
                lineControls.UiTextPasting_stamps.Text = string.Empty;
                lineControls.UiTextSubcontract_name.Text = string.Empty;
                lineControls.UiTextPayout_kyosai_worker_number.Text = string.Empty;
                lineControls.UiTextPayout_stamps.Text = string.Empty;

                // The remaining count is a label and is never written back; CalculateAll derives
                // it from the stamp columns.
                lineControls.UiLabelCertificate_stamp_remaining_number.Text = string.Empty;
            }
        }

        /// <summary>
        /// 行情報のコントロールにイベントを登録
        /// </summary>
        /// <param name="lineControls">行情報</param>
        private void AddEventToLineControls(LineControls lineControls)
        {
            // 受入れ年月日
            lineControls.UiDtAcceptance_date.KeyDown += new KeyEventHandler(_customDateTimePicker.KeyDown);
            // Only the three date pickers get the helper's mouse and close-up handlers alongside
            // KeyDown; each delegate is new, but all of them point at the one helper instance.
            lineControls.UiDtAcceptance_date.MouseDown += new MouseEventHandler(_customDateTimePicker.MouseDown);
            lineControls.UiDtAcceptance_date.CloseUp += new EventHandler(_customDateTimePicker.CloseUp);
            // A date change copies the page back and marks it dirty but does not recount, since
            // dates do not enter CalculateAll.
            lineControls.UiDtAcceptance_date.Validated += ValidatedDateText;

            // 貼付年月日
            lineControls.UiDtPasting_date.KeyDown += new KeyEventHandler(_customDateTimePicker.KeyDown);
            lineControls.UiDtPasting_date.MouseDown += new MouseEventHandler(_customDateTimePicker.MouseDown);
            lineControls.UiDtPasting_date.CloseUp += new EventHandler(_customDateTimePicker.CloseUp);
            lineControls.UiDtPasting_date.Validated += ValidatedDateText;

            // 払出年月日
            lineControls.UiDtPayout_date.KeyDown += new KeyEventHandler(_customDateTimePicker.KeyDown);
            lineControls.UiDtPayout_date.MouseDown += new MouseEventHandler(_customDateTimePicker.MouseDown);
            lineControls.UiDtPayout_date.CloseUp += new EventHandler(_customDateTimePicker.CloseUp);
            lineControls.UiDtPayout_date.Validated += ValidatedDateText;

            // 受入枚数
            lineControls.UiTextAcceptance_stamps.Tag = "受入枚数";
            // The Tag string set just before is the key ValidatingNum switches on to pick the
            // warning message; if one text changes without the other, the box gets no message but
            // its bad input is still rejected.
            lineControls.UiTextAcceptance_stamps.Validating += ValidatingNum;
            // Validated runs only when Validating was not cancelled, so a recount only sees input
            // that was blank or parsed as a non-negative integer.
            lineControls.UiTextAcceptance_stamps.Validated += ValidatedNum;

            // （貼付）被共済者数
            lineControls.UiTextPasting_kyosai_worker_number.Tag = "（貼付）被共済者数";
            lineControls.UiTextPasting_kyosai_worker_number.Validating += ValidatingNum;
            lineControls.UiTextPasting_kyosai_worker_number.Validated += ValidatedNum;

            // 共済手帳への証紙貼付枚数
            lineControls.UiTextPasting_stamps.Tag = "共済手帳への証紙貼付枚数";
            lineControls.UiTextPasting_stamps.Validating += ValidatingNum;
            lineControls.UiTextPasting_stamps.Validated += ValidatedNum;

            // 下請契約者
            lineControls.UiTextSubcontract_name.Validating += ValidatedDateText;

            // 払出（被共済者数）
            lineControls.UiTextPayout_kyosai_worker_number.Tag = "払出（被共済者数）";
            // The subcontract name box bound just before has no Tag and no numeric check; it is
            // copied back on Validating, with no recount.
            lineControls.UiTextPayout_kyosai_worker_number.Validating += ValidatingNum;
            lineControls.UiTextPayout_kyosai_worker_number.Validated += ValidatedNum;

            // 払出枚数
            lineControls.UiTextPayout_stamps.Tag = "払出枚数";
            lineControls.UiTextPayout_stamps.Validating += ValidatingNum;
            lineControls.UiTextPayout_stamps.Validated += ValidatedNum;
        }

        /// <summary>
        ///     数値項目のバリデート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValidatingNum(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The cast holds for every source bound to this handler, since all five are the tagged
            // text boxes.
            var textBox = (TextBox)sender;

            // 空欄は数値チェックを行わない
            if (textBox.Text == "")
            {
                // Blank boxes pass without a warning and are left to DbNullToZero in the
                // write-back.
                return;
            }

            // 0以上の数値以外はエラー
            if (!int.TryParse(textBox.Text, out var result) || result < 0)
            {
                // Some inputs: "12" passes; "-3" parses but is negative; "1.5", "abc" and numbers
                // beyond int range fail to parse; "-0" parses to 0 and passes; int.TryParse
                // accepts surrounding spaces, so " 12 " passes too.
                switch (textBox.Tag)
                {
                    // A Tag not listed here shows no message, yet the box is still rejected below.
                    case "受入枚数":
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0180");
                        break;
                    case "（貼付）被共済者数":
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0181");
                        break;
                    case "共済手帳への証紙貼付枚数":
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0182");
                        break;
                    case "払出（被共済者数）":
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0183");
                        break;
                    case "払出枚数":
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0184");
                        break;
                }

                // Cancelling keeps focus in the box and suppresses Validated, so rejected text
                // never reaches the page data or the totals.
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        ///     数値項目の再集計を行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValidatedNum(object sender, EventArgs e)
        {
            // The order matters: the screen is copied into the page first so the recount sees the
            // new value, then CalculateAll refreshes remaining counts and totals, then the same
            // page is redrawn to show them.
            UpdateCurrentPageData();
            CalculateAll();
            // Redrawing rewrites every box on the page, so a count entered as 0 comes back blank.
            DisplayCurrentPage(_selectPageNo);
            // This class only ever sets the flag to true and never resets it.
            IsDirtyAllData = true;
        }

        /// <summary>
        ///     文字入力欄のバリデート発生時はデータを更新する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValidatedDateText(object sender, EventArgs e)
        {
            // Unlike ValidatedNum, there is no recount or redraw here, so remaining labels keep
            // their old values until the next numeric edit or the next CalculateAll.
            UpdateCurrentPageData();
            IsDirtyAllData = true;
        }

        /// <summary>
        ///     一行分の情報をまとめて追加する
        /// </summary>
        /// <param name="lineData">行情報</param>
        public void AddForm3LineData(Form3LineData lineData)
        {
            // 情報を含まない行情報が複数ある※場合
            // 「※情報を含まない行情報のみがあるPageDataが複数」はありえないので確認対象から除外

            // ページデータがなければ1頁分のページデータを作成
            if (PageDataList.Count == 0)
            {
                // The first page gets number 1, the page _selectPageNo starts on.
                PageDataList.Add(new Form3PageData(1));
            }

            // 情報を含まない行情報を検索（１頁先頭から）
            Form3PageData updatePageData = null;
            Form3LineData updateLineData = null;
            // Pages and their lines are searched in list order, so new data lands in the earliest
            // empty line; an empty line between filled ones is reused before any page is added.
            foreach (var pageData in PageDataList)
            {
                var result = pageData.LineDataList.Where(x => x.IsNullLine()).FirstOrDefault();

                if (result != null)
                {
                    updatePageData = pageData;
                    updateLineData = result;
                    break;
                }
            }

            // 見つからなかったら下に新しくページを追加
            if (updatePageData == null)
            {
                // A new page takes the last page's number plus one; with pages 1 and 2 full, page
                // 3 is created and its first line is filled.
                PageDataList.Add(new Form3PageData(PageDataList.Last().Page_number + 1));
                updatePageData = PageDataList.Last();
                updateLineData = updatePageData.LineDataList.First();
            }

            // 一行分の情報を上書き
            updateLineData.Acceptance_date = lineData.Acceptance_date;
            // All nine input fields are copied, but Row_number and the remaining count stay as the
            // target line had them; CalculateAll sets the remaining count later.
            updateLineData.Acceptance_stamps = lineData.Acceptance_stamps;
            updateLineData.Pasting_date = lineData.Pasting_date;
            updateLineData.Pasting_kyosai_worker_number = lineData.Pasting_kyosai_worker_number;
            updateLineData.Pasting_stamps = lineData.Pasting_stamps;
            updateLineData.Payout_date = lineData.Payout_date;
            updateLineData.Subcontract_name = lineData.Subcontract_name;
            updateLineData.Payout_kyosai_worker_number = lineData.Payout_kyosai_worker_number;
            updateLineData.Payout_stamps = lineData.Payout_stamps;
        }

        /// <summary>
        /// 一行分の情報を上書き更新する
        /// </summary>
        /// <param name="lineData"></param>
        public void UpdateForm3LineData(Form3LineData lineData)
        {
            // 同じ行番号の情報を探す
            Form3LineData updateLineData = null;
            // Lines are matched by Row_number across all pages, and the first match wins;
            // AddForm3LineData never sets Row_number, so the numbers come from the page data
            // itself.
            foreach (var pageData in PageDataList)
            {
                var result = pageData.LineDataList
                    .Where(x => x.Row_number == lineData.Row_number)
                    .FirstOrDefault();

                if (result != null)
                {
                    updateLineData = result;
                    break;
                }
            }

            // 見つからなかったら何もしない
            if (updateLineData == null)
            {
                // An unknown row number is ignored silently, and no page or line is added.
                return;
            }

            // 見つかったら上書きする
            updateLineData.Pasting_date = lineData.Pasting_date;
            // Acceptance date and stamps are not copied, so received stock keeps its current
            // values and only the pasting and payout columns are replaced; the remaining count is
            // not recomputed here.
            updateLineData.Pasting_kyosai_worker_number = lineData.Pasting_kyosai_worker_number;
            updateLineData.Pasting_stamps = lineData.Pasting_stamps;
            updateLineData.Payout_date = lineData.Payout_date;
            updateLineData.Subcontract_name = lineData.Subcontract_name;
            updateLineData.Payout_kyosai_worker_number = lineData.Payout_kyosai_worker_number;
            updateLineData.Payout_stamps = lineData.Payout_stamps;
        }

        /// <summary>
        /// Resets the pasting, payout and remaining fields of every line on every page, keeping
        /// acceptance data, Row_number and the pages themselves; it pairs with UpdateForm3LineData,
        /// which refills the reset columns other than the remaining count. SummaryData and the
        /// screen stay unchanged until CalculateAll and DisplayCurrentPage run.
        /// </summary>
        public void ClearPageDataListForReget()
        {
            foreach (var pageData in PageDataList)
            {
                foreach (var lineData in pageData.LineDataList)
                {
                    lineData.Pasting_date = "";
                    lineData.Pasting_kyosai_worker_number = 0;
                    lineData.Pasting_stamps = 0;
                    lineData.Payout_date = "";
                    lineData.Subcontract_name = "";
                    lineData.Payout_kyosai_worker_number = 0;
                    lineData.Payout_stamps = 0;
                    // The remaining count becomes 0 even on lines with acceptance stamps;
                    // CalculateAll restores it.
                    lineData.Certificate_stamp_remaining_number = 0;
                }
            }
        }

        /// <summary>
        ///     全ページの集計を行う
        /// </summary>
        public void CalculateAll()
        {
            // 残在庫
            var remaining = 0; 

            // The per-page summaries gathered here are summed below, so the totals cover all pages
            // whatever page is on screen.
            var listPageDataList = new List<Form3SummaryData>();

            // Pages and lines are processed in list order, so the running stock is right only when
            // PageDataList is in page order and each page lists its lines in row order.
            foreach (var pageData in PageDataList)
            {
                // ページを集計
                listPageDataList.Add(pageData.GetSummaryDataByPage());

                // 残在庫枚数計算
                foreach (var lineData in pageData.LineDataList)
                {
                    // Stock carries over from line to line and page to page and may go negative:
                    // lines with acceptance/pasting/payout of 100/30/20, then 0/10/0, then 0/0/60
                    // give 50, 40 and -20.
                    remaining = remaining + lineData.Acceptance_stamps - lineData.Pasting_stamps - lineData.Payout_stamps;
                    // This stored figure is what DisplayCurrentPage puts in each row's remaining
                    // label.
                    lineData.Certificate_stamp_remaining_number = remaining;
                }
            }

            // 全ページ集計結果
            SummaryData = new Form3SummaryData
            {
                Acceptance_stamps_total = listPageDataList.Sum(x => x.Acceptance_stamps_total),
                Pasting_kyosai_worker_number_total = listPageDataList.Sum(x => x.Pasting_kyosai_worker_number_total),
                Pasting_stamps_total = listPageDataList.Sum(x => x.Pasting_stamps_total),
                Payout_kyosai_worker_number_total = listPageDataList.Sum(x => x.Payout_kyosai_worker_number_total),
                Payout_stamps_total = listPageDataList.Sum(x => x.Payout_stamps_total),
            };
        }

        /// <summary>
        /// Draws page selectPageNo into the ten screen rows, then the all-page totals and, when
        /// allowed, the report fields; it also makes that page the target of later write-backs,
        /// even when no page with that number exists.
        /// </summary>
        public void DisplayCurrentPage(int selectPageNo)
        {
            // Set before the lookup, so a missing page still becomes the write-back target, and
            // UpdateCurrentPageData then does nothing.
            _selectPageNo = selectPageNo;

            // 現在選択中のページを探す
            var selectPageData = PageDataList
                .Where(x => x.Page_number == selectPageNo).FirstOrDefault();

            // ページがみつからなかったら終了
            if (selectPageData == null)
            {
                return;
            }

            // Rows are numbered across pages: page 1 holds Row_number 1 to 10 and page 3 holds 21
            // to 30; each screen row looks up its line by this number, so the lines must carry
            // these numbers.
            var rowNo = ((selectPageNo - 1) * 10) + 1;
            foreach (var lineControls in _LineControlsList)
            {
                var lineData = selectPageData.LineDataList
                    .Where(x => x.Row_number == rowNo)
                    .FirstOrDefault();

                // 受入れ年月日
                _customDateTimePicker.SetDate(lineControls.UiDtAcceptance_date, ApplicationCommon.String2DateTime(lineData.Acceptance_date));

                // Zero is shown blank for every count, so a line with no stamps looks the same as
                // an untouched one.
                lineControls.UiTextAcceptance_stamps.Text = (lineData.Acceptance_stamps == 0) ? "" : lineData.Acceptance_stamps.ToString();

                // （貼付）年月日
                _customDateTimePicker.SetDate(lineControls.UiDtPasting_date, ApplicationCommon.String2DateTime(lineData.Pasting_date));

                lineControls.UiTextPasting_kyosai_worker_number.Text = (lineData.Pasting_kyosai_worker_number == 0) ? "" : lineData.Pasting_kyosai_worker_number.ToString();
                lineControls.UiTextPasting_stamps.Text = (lineData.Pasting_stamps == 0) ? "" : lineData.Pasting_stamps.ToString();

                // 払出年月日
                _customDateTimePicker.SetDate(lineControls.UiDtPayout_date, ApplicationCommon.String2DateTime(lineData.Payout_date));

                // The name is shown as stored; it was trimmed when written back.
                lineControls.UiTextSubcontract_name.Text = lineData.Subcontract_name;
                lineControls.UiTextPayout_kyosai_worker_number.Text = (lineData.Payout_kyosai_worker_number == 0) ? "" : lineData.Payout_kyosai_worker_number.ToString();
                lineControls.UiTextPayout_stamps.Text = (lineData.Payout_stamps == 0) ? "" : lineData.Payout_stamps.ToString();

                // Remaining is shown only for lines that IsNullLine treats as holding data, so an
                // empty line shows a blank even though CalculateAll gave it the running value.
                lineControls.UiLabelCertificate_stamp_remaining_number.Text = lineData.IsNullLine() ? "" : lineData.Certificate_stamp_remaining_number.ToString();

                // Keeps rowNo in step with the row sets, which run LineNo 1 to 10.
                rowNo++;
            }

            // 集計データの表示
            _SummaryLabels.UiLabelSumAcceptance_stamps.Text = SummaryData.Acceptance_stamps_total.ToString();
            // Total labels show zero as "0", unlike the row boxes.
            _SummaryLabels.UiLabelSumPasting_kyosai_worker_number.Text = SummaryData.Pasting_kyosai_worker_number_total.ToString();
            _SummaryLabels.UiLabelSumPasting_stamps.Text = SummaryData.Pasting_stamps_total.ToString();
            _SummaryLabels.UiLabelSumPayout_kyosai_worker_number.Text = SummaryData.Payout_kyosai_worker_number_total.ToString();
            _SummaryLabels.UiLabelSumPayout_stamps.Text = SummaryData.Payout_stamps_total.ToString();

            // The workers total adds the pasting and payout worker counts: 12 pasted plus 5 paid
            // out shows 17人.
            _OtherControls.UiTextSumWorkers.Text = $@"{SummaryData.Pasting_kyosai_worker_number_total + SummaryData.Payout_kyosai_worker_number_total}人";
            // The day total shown is the affixed stamp count plus the payout stamp count.
            _OtherControls.UiTextSumWorkingDay.Text = $@"{SummaryData.Pasting_stamps_total + SummaryData.Payout_stamps_total}日";

            // 証紙受払報告データを保有していて「再取得による画面表示」の時以外は工事完了報告書に従ってその他の項目を表示する
            if (HasCertificateReportData && !IsReget)
            {
                // These fields are drawn from the stored values only when certificate report data
                // is held and the call does not follow a reget; otherwise the controls keep what
                // they already hold.
                _OtherControls.UiTextReporting_month.Text = Reporting_month.ToString();
                _customDateTimePicker.SetDate(_OtherControls.UiDtConstruction_completion_date, ApplicationCommon.String2DateTime(Construction_completion_date));
                _customDateTimePicker.SetDate(_OtherControls.UiDtReporting_date, ApplicationCommon.String2DateTime(Reporting_date));
            }
        }

        /// <summary>
        ///     選択中のページデータを更新する
        /// </summary>
        private void UpdateCurrentPageData()
        {
            // 現在選択中のページを探す
            var selectPageData = PageDataList
                .Where(x => x.Page_number == _selectPageNo).FirstOrDefault();

            // ページがみつからなかったら終了
            if (selectPageData == null)
            {
                return;
            }

            // Lines are paired with screen rows by position, not by Row_number: the first line in
            // the page's list goes to LineNo 1, and so on. DisplayCurrentPage finds lines by
            // Row_number instead, so the two agree only when each page lists its lines in row
            // order.
            var lineNo = 1;
            foreach (var lineData in selectPageData.LineDataList)
            {
                var lineControls = _LineControlsList
                .Where(x => x.LineNo == lineNo).FirstOrDefault();

                // 受入れ年月日
                lineData.Acceptance_date = ApplicationCommon.DateTime2String(_customDateTimePicker.GetDate(lineControls.UiDtAcceptance_date));

                // Each count comes from text that ValidatingNum accepted or that is blank, and
                // DbNullToZero converts it.
                lineData.Acceptance_stamps = lineControls.UiTextAcceptance_stamps.Text.DbNullToZero();

                // （貼付）年月日
                lineData.Pasting_date = ApplicationCommon.DateTime2String(_customDateTimePicker.GetDate(lineControls.UiDtPasting_date));

                lineData.Pasting_kyosai_worker_number = lineControls.UiTextPasting_kyosai_worker_number.Text.DbNullToZero();
                lineData.Pasting_stamps = lineControls.UiTextPasting_stamps.Text.DbNullToZero();

                // 払出年月日
                lineData.Payout_date = ApplicationCommon.DateTime2String(_customDateTimePicker.GetDate(lineControls.UiDtPayout_date));

                // Surrounding spaces are removed from the name before it is stored.
                lineData.Subcontract_name = lineControls.UiTextSubcontract_name.Text.Trim();
                lineData.Payout_kyosai_worker_number = lineControls.UiTextPayout_kyosai_worker_number.Text.DbNullToZero();
                lineData.Payout_stamps = lineControls.UiTextPayout_stamps.Text.DbNullToZero();

                // lineNo starts at 1 to match LineControls.LineNo.
                lineNo++;
            }

            // The report fields are written back on every validation, including numeric ones and
            // ones from row controls. The month is stored as raw text, while the two dates pass
            // through FormatDateTimeStringChanger after DateTime2String, unlike the line dates.
            Reporting_month = _OtherControls.UiTextReporting_month.Text;
            Construction_completion_date = ApplicationCommon.DateTime2String(_customDateTimePicker.GetDate(_OtherControls.UiDtConstruction_completion_date)).FormatDateTimeStringChanger();
            Reporting_date = ApplicationCommon.DateTime2String(_customDateTimePicker.GetDate(_OtherControls.UiDtReporting_date)).FormatDateTimeStringChanger();
        }

        /// <summary>
        /// 行情報のコントロールリストを作成(10個固定)
        /// </summary>
        public class LineControls
        {
            /// <summary>
            /// 行番号
            /// </summary>
            public int LineNo { set; get; }

            /// <summary>
            /// 受入年月日
            /// </summary>
            public DateTimePicker UiDtAcceptance_date { set; get; }

            /// <summary>
            /// 受入枚数
            /// </summary>
            public TextBox UiTextAcceptance_stamps { set; get; }

            /// <summary>
            /// （貼付）年月日
            /// </summary>
            public DateTimePicker UiDtPasting_date { set; get; }

            /// <summary>
            /// （貼付）被共済者数
            /// </summary>
            public TextBox UiTextPasting_kyosai_worker_number { set; get; }

            /// <summary>
            /// 共済手帳への証紙貼付枚数
            /// </summary>
            public TextBox UiTextPasting_stamps { set; get; }

            /// <summary>
            /// 払出年月日
            /// </summary>
            public DateTimePicker UiDtPayout_date { set; get; }

            /// <summary>
            /// 下請契約者
            /// </summary>
            public TextBox UiTextSubcontract_name { set; get; }

            /// <summary>
            /// 払出（被共済者数）
            /// </summary>
            public TextBox UiTextPayout_kyosai_worker_number { set; get; }

            /// <summary>
            /// 払出枚数
            /// </summary>
            public TextBox UiTextPayout_stamps { set; get; }
            
            /// <summary>
            /// 証紙残枚数
            /// </summary>
            public Label UiLabelCertificate_stamp_remaining_number { set; get; }
        }
        
        /// <summary>
        /// 集計ラベルのコントロールリスト
        /// </summary>
        public class SummaryLabels
        {
            /// <summary>
            /// 受入枚数
            /// </summary>
            public Label UiLabelSumAcceptance_stamps { set; get; }

            /// <summary>
            /// （貼付）被共済者数
            /// </summary>
            public Label UiLabelSumPasting_kyosai_worker_number { set; get; }

            /// <summary>
            /// 共済手帳への証紙貼付枚数
            /// </summary>
            public Label UiLabelSumPasting_stamps { set; get; }

            /// <summary>
            /// 払出（被共済者数）
            /// </summary>
            public Label UiLabelSumPayout_kyosai_worker_number { set; get; }

            /// <summary>
            /// 払出枚数
            /// </summary>
            public Label UiLabelSumPayout_stamps { set; get; }
        }
        
        /// <summary>
        /// その他のコントロールリスト
        /// </summary>
        public class OtherControls
        {
            /// <summary>
            /// 人工総数
            /// </summary>
            public TextBox UiTextSumWorkers { set; get; }

            /// <summary>
            /// 延日数
            /// </summary>
            public TextBox UiTextSumWorkingDay { set; get; }

            /// <summary>
            /// 作業年月
            /// </summary>
            public TextBox UiTextReporting_month { set; get; }

            /// <summary>
            /// 工事完了年月日
            /// </summary>
            public DateTimePicker UiDtConstruction_completion_date { set; get; }

            /// <summary>
            /// 報告年月日
            /// </summary>
            public DateTimePicker UiDtReporting_date { set; get; }
        }
    }
}
