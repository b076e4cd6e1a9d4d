/*
 * Fills the values for one day-by-day report form from a header dictionary: a consignment note, a
 * CCUS check mark, the report period's start and end dates as 年/月/日 strings, and a 31-slot list of
 * day labels. The constructor sets every value to empty, and SetInitialValue then fills them in. A
 * cutoff of 月末 gives a calendar-month period. A numeric cutoff gives a period running from the day
 * after the cutoff in the previous month to the cutoff day in the given month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RensaRix.Common;

namespace RensaRix.Define.Ver2201 {
    /// <summary>
    /// FuncInitialValueForExcel5。
    /// </summary>
    public class FuncInitialValueForExcel5 {

        #region メンバ変数
        /// <summary>
        /// 委託情報
        /// </summary>
        public string ConsignInfo { get; set; }

        /// <summary>
        /// チェック有無
        /// </summary>
        public string CcusCheck { get; set; }

        /// <summary>
        /// 報告対象期間開始日
        /// </summary>
        public string ReportStartDate { get; set; }

        /// <summary>
        /// 報告対象期間終了日
        /// </summary>
        public string ReportEndDate { get; set; }

        /// <summary>
        /// 日
        /// </summary>
        public List<string> Date { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FuncInitialValueForExcel5() {
            this.ConsignInfo = string.Empty;

            this.CcusCheck = string.Empty;

            this.ReportStartDate = string.Empty;

            this.ReportEndDate = string.Empty;

            // Stays empty until SetInitialValue runs; on a fresh instance that call leaves exactly
            // 31 entries, one per form column.
            this.Date = new List<string>();
        }

        /// <summary>
        /// 初期値設定
        /// </summary>
        /// <param name="headerInfo">ヘッダー情報</param>
        public void SetInitialValue(Dictionary<string, string> headerInfo) {

			// Every header key read below must be present, or the dictionary indexer throws.
			if (!headerInfo["PrimeKyosaiKeiyakuCode"].Equals(headerInfo["OwnKyosaiKeiyakuName"])
			                             && !headerInfo["OwnCompanyName"].Equals("全事業所")) {
			    this.ConsignInfo = "掛金納付についての\n事務を委託します。";
			}

            if (!headerInfo["site_id"].Equals(string.Empty)) {
                this.CcusCheck = "○";
            }

            string cutoffDate = headerInfo["cutoff_date"];
            string year = headerInfo["year"];
            string month = headerInfo["month"];

            // cutoff_date、year、monthが空文字の場合は空文字を設定
            if (cutoffDate.Equals(string.Empty) || year.Equals(string.Empty) || month.Equals(string.Empty)) {
                // With no period known, the 31 blank slots keep the form layout while both report
                // dates stay empty.
                for (int i = 1; i <= 31; i++) {
                    this.Date.Add(string.Empty);
                }

                return;
            }

            DateTime currentDate = new DateTime();
            DateTime currentEndOfMonth = new DateTime();
            DateTime beforeStartDay = new DateTime();

            // cutoff_dateが月末の場合
            if (cutoffDate.Equals("月末")) {
                DateTime.TryParse(year + "/" + month + "/1", out currentDate);
                this.ReportStartDate = currentDate.Year.ToString() + "年" + currentDate.Month.ToString() + "月" + currentDate.Day.ToString() + "日";

                // Adding one month and then subtracting one day gives the month's last day, e.g.
                // 2023/2/1 gives 2023/2/28.
                currentEndOfMonth = currentDate.AddMonths(1).AddDays(-1);
                this.ReportEndDate = currentEndOfMonth.Year.ToString() + "年" + currentEndOfMonth.Month.ToString() + "月" + currentEndOfMonth.Day.ToString() + "日";

                // For February 2023 this yields "1" to "28" followed by 3 empty strings.
                for (int i = 1; i <= 31; i++) {
                    if (i > currentEndOfMonth.Day) {
                        this.Date.Add(string.Empty);
                        continue;
                    }
                    this.Date.Add(i.ToString());
                }

            }
            // cutoff_dateが月末以外の場合
            else {
                DateTime.TryParse(year + "/" + month + "/1", out currentDate);
                currentEndOfMonth = currentDate.AddMonths(1).AddDays(-1);

                // Moving forward one day and back one month lands on the 1st of the current month,
                // so beforeStartDay is the previous month's last day. cutoff_date must parse as an
                // integer here.
                DateTime tempDate = currentEndOfMonth.AddDays(1);
                tempDate = tempDate.AddMonths(-1);
                beforeStartDay = tempDate.AddDays(-1);

                int num = 0;
                bool changeNumOne = false;
                int reportEndDay = 0;

                // Example: year 2023, month 3, cutoff 20; February ends on 28, and 28 >= 21, so
                // the start is 2023年2月21日. With cutoff 30, 28 < 31, so the period starts on March
                // 1 instead.
                if (beforeStartDay.Day >= int.Parse(cutoffDate) + 1) {
                    this.ReportStartDate = beforeStartDay.Year.ToString() + "年" + beforeStartDay.Month.ToString() + "月" + (int.Parse(cutoffDate) + 1).ToString() + "日";
                    num = int.Parse(cutoffDate) + 1;
                }
                else {
                    this.ReportStartDate = currentDate.Year.ToString() + "年" + currentDate.Month.ToString() + "月" + currentDate.Day.ToString() + "日";
                    num = 1;
                    changeNumOne = true;
                }

                // A cutoff past the month's end, such as 31 in April, is clamped to the last day.
                if(int.Parse(cutoffDate) > currentEndOfMonth.Day) {
                    this.ReportEndDate = currentEndOfMonth.Year.ToString() + "年" + currentEndOfMonth.Month.ToString() + "月" + currentEndOfMonth.Day.ToString() + "日";
                    reportEndDay = currentEndOfMonth.Day;
                }
                else {
                    this.ReportEndDate = currentEndOfMonth.Year.ToString() + "年" + currentEndOfMonth.Month.ToString() + "月" + cutoffDate + "日";
                    reportEndDay = int.Parse(cutoffDate);
                }

                // Continuing the example, the list gets 21 to 28 and then 1 to 20, which is 28
                // entries. After that num becomes 0, and 3 empty strings pad the list to 31.
                while(this.Date.Count < 31) {
                    // 対象期間内の場合
                    if(num != 0) {
                        this.Date.Add(num.ToString());
                        // 前月分の日付を設定中の場合
                        if (!changeNumOne) {
                            // 前月末日より前の場合
                            if (beforeStartDay.Day > num) {
                                // 1日を加算する
                                num++;
                                // While num is still below the previous month's last day, it
                                // counts upward.
                                continue;
                            }

                            // 前月末日に達した場合は当月1日に戻す
                            num = 1;
                            // The previous month's last day has just been added, so the count
                            // wraps to the 1st of the current month.
                            changeNumOne = true;
                            continue;
                        }

                        // 対象期間終了日より前の場合
                        if(reportEndDay > num) {
                            num++;
                            continue;
                        }

                        // 対象期間終了日に達した場合
                        num = 0;
                    }
                    // 対象期間外の場合
                    else {
                        // Once num is 0, the period has ended and the remaining slots are blank.
                        this.Date.Add(string.Empty);
                    }
                }
            }

        }
    }
}
