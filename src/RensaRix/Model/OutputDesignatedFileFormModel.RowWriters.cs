/*
 * Fills rows of Excel report sheets for several forms through
 * _objExcelCreator.SetDataInCellHorisontalTr. That call writes a list of values into consecutive
 * cells of one row of _objExcelBook, starting at a given column, and returns 0 on success. Each
 * method places its values in the list by index or by element order, so that position decides the
 * column. The form 4, 5 and 6 row writers read row i of the shared _objGetWorkingHistory table,
 * while the form 3 and 032 writers take typed line and summary objects. Total writers paste a
 * template row at a page-derived position, fill it, then widen the print area.
 */
#region 利用ライブラリ

using ExcelCreateTools;
using RensaRix.Common;
using RensaRix.ViewModel.Ver2010;
using RensaRix.ViewModel.Ver2103;
using BrisaTra;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace RensaRix.Model
{
    /// <summary>
    /// 各様式作成ロジックを格納するクラス
    /// </summary>
    public partial class OutputDesignatedFileFormModel : BaseModel
    {
        //用紙公印管理経費算定チェックシート

        #region 以下用紙公印管理経費算定チェックシートの項目

        private int SetNormalRowForm3(int iTargetSheetNo, int iTargetCellY, Form3LineData lineData)
        {
            // The loop below makes a 50-slot list, indexes 0 to 49. Each value then goes into a
            // fixed column offset from column 0, and slots not assigned stay null. Index 47 is the
            // highest one used.
            var outDataList = new List<object>();

            int iResult = 0;
            //差込データリストの初期化
            for (int iPos = 1; iPos < 51; iPos++)
            {
                outDataList.Add(null);
            }
            // Dates are converted only when the string is non-empty, and an empty or null date
            // string leaves the slot null. On the following lines a zero count also becomes null
            // rather than 0.
            outDataList[0] = !string.IsNullOrEmpty(lineData.Acceptance_date) ? ApplicationCommon.String2DateTime(lineData.Acceptance_date) : null;
            outDataList[6] = lineData.Acceptance_stamps != 0 ? lineData.Acceptance_stamps : (int?)null;
            outDataList[11] = !string.IsNullOrEmpty(lineData.Pasting_date) ? ApplicationCommon.String2DateTime(lineData.Pasting_date) : null;
            outDataList[17] = lineData.Pasting_kyosai_worker_number != 0 ? lineData.Pasting_kyosai_worker_number : (int?)null;
            outDataList[21] = lineData.Pasting_stamps != 0 ? lineData.Pasting_stamps : (int?)null;

            outDataList[25] = !string.IsNullOrEmpty(lineData.Payout_date) ? ApplicationCommon.String2DateTime(lineData.Payout_date) : null;
            outDataList[39] = lineData.Payout_kyosai_worker_number != 0 ? lineData.Payout_kyosai_worker_number : (int?)null;
            outDataList[43] = lineData.Payout_stamps != 0 ? lineData.Payout_stamps : (int?)null;

            // Unlike the other counts, the remaining certificate stamp number is written even when
            // it is 0.
            outDataList[47] = lineData.Certificate_stamp_remaining_number;

            //通常行を出力する。

            //決められた行に記入する
            iResult =
                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, 0, iTargetCellY, outDataList,
                                                                 _objExcelBook);

            //作成前チェック
            if (iResult != 0)
                return iResult;


            // The subcontractor name is a separate write at column 31 on the row above
            // iTargetCellY. For example, iTargetCellY 40 puts the name on row 39. It runs only
            // when the main row write returned 0.
            List<string> outDataListTr = new List<string> {lineData.Subcontract_name};

            //決められた行に記入する
            iResult =
                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, 31, iTargetCellY - 1, outDataListTr,
                                                                 _objExcelBook);

            //作成前チェック
            if (iResult != 0)
                return iResult;

            // iResult is 0 here, because any nonzero result was already returned.
            return iResult;
        }

        /// <summary>
        /// Summary row of the stamp check sheet. The five count totals use the same slot indexes as
        /// SetNormalRowForm3 (6, 17, 21, 39, 43), so each total lands under its detail column.
        /// Dates, the subcontractor name and the remaining number are not written.
        /// </summary>
        private int SetTotalRowForm3(int iTargetSheetNo, int iTargetCellY, Form3SummaryData summaryData)
        {
            // 44 slots are enough because index 43 is the last one used. Zero totals become null,
            // as in the detail rows.
            var outDataList = new List<object>();
            //差込データリストの初期化
            for (int iPos = 1; iPos <= 44; iPos++)
            {
                outDataList.Add(null);
            }

            ////貼付に必要な共済手帳等枚数
            outDataList[6] = summaryData.Acceptance_stamps_total != 0 ? summaryData.Acceptance_stamps_total : (int?)null;
            //共済手帳等貼付対象者（人数）
            outDataList[17] = summaryData.Pasting_kyosai_worker_number_total != 0 ? summaryData.Pasting_kyosai_worker_number_total : (int?)null;
            //貼付す必要となった共済手帳等枚数
            outDataList[21] = summaryData.Pasting_stamps_total != 0 ? summaryData.Pasting_stamps_total : (int?)null;
            //共済手帳等返納対象者（人数）
            outDataList[39] = summaryData.Payout_kyosai_worker_number_total != 0 ? summaryData.Payout_kyosai_worker_number_total : (int?)null;
            //返納により手元に戻った必要が無くなった共済手帳等
            outDataList[43] = summaryData.Payout_stamps_total != 0 ? summaryData.Payout_stamps_total : (int?)null;

            //差込行を出力する。
            //決められた行に記入する
            int iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, 0, iTargetCellY, outDataList, _objExcelBook);

            return iResult;
        }

        #endregion

        //記入帳票　様式第六号の三（二）削減対象経費支払額計算表（３）
        private int SetPageDataForm032(int iTargetSheetNo, int iTargetCellY, List<Form032LineData> lists, int carryOver,
            int payoutCumulativeStamps, int balance, bool flgFirst)
        {
            // Writes one page of the Form 032 table: a carry-over row, then a three-row block for
            // each entry of lists. Every row is an offset from iTargetCellY. With iTargetCellY 1,
            // the carry-over row is 16 and the first entry uses rows 18 and 19.
            var iResult = 0;
            //差込データリストの初期化
            var outDataList = new List<object>();
            // 47 slots, indexes 0 to 46, are enough because 46 (remarks) is the highest index the
            // detail rows use.
            for (var i = 1; i <= 47; i++)
            {
                outDataList.Add(null);
            }

            //前回までの累計
            outDataList[15] = carryOver;
            // The first page gets only the carry-over. Later pages also get the balance at index
            // 32, and the payout running total at index 28 only when it is nonzero. These are the
            // same columns the detail rows use.
            if (!flgFirst)
            {
                //償還共済手帳等枚数の累計
                if (payoutCumulativeStamps != 0)
                {
                    outDataList[28] = payoutCumulativeStamps;
                }
                //残
                outDataList[32] = balance;
            }

            // The carry-over row is at iTargetCellY + 15. A nonzero result ends the page before
            // any detail row is written.
            iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, 0, iTargetCellY - 1 + 17 - 1, outDataList, _objExcelBook);

            if (iResult != 0) return iResult;

            // cnt moves each entry three rows down, and it advances only after both rows of an
            // entry are written.
            var cnt = 0;

            //帳票明細を記入する
            foreach (Form032LineData data in lists)
            {
                //差込データリストの初期化
                outDataList = new List<object>();
                for (var i = 1; i <= 47; i++)
                {
                    outDataList.Add(null);
                }

                //下請名
                outDataList[25] = data.Subcontract_name;
                //備考
                outDataList[46] = data.Remarks;

                // First row of the block, at iTargetCellY + 17 + 3 × cnt, holds the subcontractor
                // name at index 25 and the remarks at 46. With iTargetCellY 1, entries 0, 1 and 2
                // start at rows 18, 21 and 24. The third row of each block is not written.
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, 0, iTargetCellY - 1 + 19 - 1 + cnt * 3, outDataList, _objExcelBook);

                if (iResult != 0) return iResult;

                //差込データリストの初期化
                outDataList = new List<object>();
                // A fresh list is needed so the name and remarks from the first row do not carry
                // over into the figures row.
                for (var i = 1; i <= 47; i++)
                {
                    outDataList.Add(null);
                }

                //支払い確認及び貼付け確認があった日
                outDataList[1] = BrisaTra.Util.FormatDateTimeFromString(data.Acceptance_payout_date)?.ToString("yyyy年MM月dd日");
                //支払金融機関等の名称
                outDataList[7] = data.Financial_institution_name;
                //貼付所要数
                outDataList[11] = data.Acceptance_stamps;
                //貼付所要数の累計
                outDataList[15] = data.Acceptance_cumulative_stamps;
                //貼付総数
                outDataList[19] = data.Pasting_stamps;
                //償還共済手帳枚数
                outDataList[23] = data.Payout_stamps;
                //償還共済手帳等枚数の累計
                outDataList[28] = data.Payout_cumulative_stamps;
                //残
                outDataList[32] = data.Balance;
                //貼付対象(作業員数)
                outDataList[35] = data.Pasting_kyosai_worker_number;
                //償還手帳等返納対象者数
                outDataList[38] = data.Payout_kyosai_worker_number;

                //貼付対象の就業年月
                outDataList[41] = BrisaTra.Util.FormatDateTimeFromString(data.Working_year_month)?.ToString("yyyy年MM月分");

                // Second row of the block, at iTargetCellY + 18 + 3 × cnt, holds the figures. Both
                // date slots are text made through FormatDateTimeFromString with ?., so a null
                // result from it leaves the slot null instead of throwing.
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, 0, iTargetCellY - 1 + 20 - 1 + cnt * 3, outDataList, _objExcelBook);

                if (iResult != 0) return iResult;
                cnt++;
            }

            // iResult is 0 here, because every nonzero result returned early. This includes an
            // empty lists, where only the carry-over row is written.
            return iResult;
        }

        //記入帳票　総計シート
        private int SetTotalRowForm032(int iTargetSheetNo, int iTargetCellY, Form032SummaryData summaryData032)
        {
            // Writes Form 032 grand totals in two rows. Counts go at iTargetCellY + 51 and money
            // amounts at iTargetCellY + 54, both at the detail rows' slot indexes so each total
            // sits under its column. Zero totals are written as they are, unlike the Form 3
            // summary.
            var outDataList = new List<object>();
            //差込データリストの初期化
            for (var i = 1; i <= 47; i++)
            {
                outDataList.Add(null);
            }

            ////貼付に必要な共済手帳等枚数
            outDataList[11] = summaryData032.Acceptance_stamps_total;
            //直前までの累計
            outDataList[15] = summaryData032.Acceptance_cumulative_stamps_total;
            //貼付総数
            outDataList[19] = summaryData032.Pasting_stamps_total;
            //償還共済手帳等枚数
            outDataList[23] = summaryData032.Payout_stamps_total;
            //償還共済手帳等枚数の累計
            outDataList[28] = summaryData032.Payout_cumulative_stamps_total;
            //残
            outDataList[32] = summaryData032.Balance_total;
            //貼付対象
            outDataList[35] = summaryData032.Pasting_kyosai_worker_number_total;
            //償還手帳等返納対象者数
            outDataList[38] = summaryData032.Payout__kyosai_worker_number_total;

            //決められた行に記入する
            var iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, 0, iTargetCellY - 1 + 53 - 1, outDataList, _objExcelBook);

            // The amounts row is skipped when the counts row fails.
            if (iResult != 0)
                return iResult;

            //差込データリストの初期化
            outDataList = new List<object>();
            for (var i = 1; i <= 47; i++)
            {
                outDataList.Add(null);
            }

            //貼付に必要な共済手帳枚数の額
            outDataList[11] = summaryData032.Acceptance_amount_total;
            //貼付総数の額
            outDataList[19] = summaryData032.Pasting_amount_total;
            //償還共済手帳枚数の額
            outDataList[23] = summaryData032.Payout_amount_total;
            //償還共済手帳累計枚数の額
            outDataList[28] = summaryData032.Payout_cumulative_amount_total;

            //決められた行に記入する
            iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, 0, iTargetCellY - 1 + 56 - 1, outDataList, _objExcelBook);

            // The result of the amounts row is returned unchanged.
            return iResult;
        }

        #region 以下出力確認シートの項目

        //記入帳票　様式第四号見積比較表作成用
        private int SetNormalRowForm4(int i, int iTargetSheetNo, int iTargetCellX, int iTargetCellY, int iRownum,
            bool siteIdIsEmpty, int totalRowNum)
        {
            // flgSsCheck becomes the last cell of the row. It is either ○ or empty.
            string flgSsCheck = string.Empty;

            // For a non-representative, the mark needs monthly input type "2" on row i and a site
            // id, meaning siteIdIsEmpty is false.
            if (!IsRepresentative)
            {
                if (Util.DbNullToStringEmpty(_objGetWorkingHistory.Rows[i]["input_type_monthly"]).Equals("2") &&
                    !siteIdIsEmpty)
                {
                    flgSsCheck = "○";
                }
            }
            else
            {
                // For a representative, the mark needs type "2" on row i and at least one row
                // anywhere in _objGetWorkingHistory whose row_type is not "C". The Hashtable holds
                // only the key "C", so Contains just compares with C. The scan does not depend on
                // i, so it gives the same answer for every row.
                if ((Util.DbNullToStringEmpty(_objGetWorkingHistory.Rows[i]["input_type_monthly"]).Equals("2") &&
                     _objGetWorkingHistory.AsEnumerable()
                         .Any(
                             saveRow =>
                                 !new Hashtable
                         {
                             { "C", true }
                         }.Contains(saveRow["row_type"].ToString()))))
                {
                    flgSsCheck = "○";
                }
            }

            // Element order fixes the columns, so adding or removing one empty string shifts every
            // later cell, including the ○ mark in the last of the 38 elements. DBNull values from
            // the table become empty strings through ToString.
            var outDataList = new List<String>
            {
                totalRowNum.ToString(),
                _objGetWorkingHistory.Rows[i]["own_kyosai_keiyaku_code"].ToString(), // 共済契約者番号
                "", // 支払先区分
                iRownum.ToString(), // 行番号
                ApplicationCommon.RemoveLF(_objGetWorkingHistory.Rows[i]["own_company_name"].ToString()), // 自社会社名
                "", // 支払先会社名
                "", // 現場代理人
                "", // 会社電話番号
                "", // 金融機関
                "", // 支払日
                _objGetWorkingHistory.Rows[i]["kyosai_worker_code"].ToString(), // 共済者番号
                "", // 対象者名
                "", // 適用事業所
                "", // 就労区分
                "", // 償還手帳等枚数未交付枚数
                "", // 年月日
                _objGetWorkingHistory.Rows[i]["name"].ToString(), // 氏名
                "", // 総合計
                "", // 8月
                "", // 9月
                "", // 10月
                "", // 11月
                "", // 12月
                "", // 1月
                "", // 2月
                "", // 3月
                "", // 4月
                "", // 5月
                "", // 6月
                "", // 7月
                "", // 差込日
                "", // 納入証明書番号
                "", // 証紙番号
                _objGetWorkingHistory.Rows[i]["summary_stamps"].ToString(), // 計
                "", // 交付
                "", // 返納
                "", // 現場所長
                flgSsCheck
            };

            //横にデータを書き出す
            return _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, outDataList,
                _objExcelBook);
        }

        //記入帳票　様式第五号貼付管理表作成用
        /// <summary>
        /// 様式第五号の通常行を記入する
        /// </summary>
        /// <param name="i"></param>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetCellX"></param>
        /// <param name="iTargetCellY"></param>
        /// <param name="iRownum"></param>
        /// <param name="siteIdIsEmpty"></param>
        /// <param name="totalRowNum"></param>
        /// <param name="inputFlg">入力用のチェック値を記入するか</param>
        /// <returns></returns>
        private int SetNormalRowFormInput5(int i, int iTargetSheetNo, int iTargetCellX, int iTargetCellY, int iRownum,
            bool siteIdIsEmpty, int totalRowNum, bool inputFlg = false)
        {
            // This writer makes several writes and each one replaces iResult. The value returned
            // is therefore the result of the last write made, and results of earlier writes are
            // not returned.
            var iResult = 0;

            // 行番号
            var outDataList = new List<string>
            {
                totalRowNum.ToString(),
                _objGetWorkingHistory.Rows[i]["technician_id"].ToString(), // 技能者ＩＤ
                _objGetWorkingHistory.Rows[i]["position"].ToString(), // 就労区分
                _objGetWorkingHistory.Rows[i]["kyosai_worker_code"].ToString(), // 共済者番号
                iRownum.ToString(), // 行番号
                _objGetWorkingHistory.Rows[i]["last_name"].ToString(), // 姓
                _objGetWorkingHistory.Rows[i]["first_name"].ToString() // 名
            };

            //横にデータを書き出す
            iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, outDataList,
                _objExcelBook);


            //１～31日
            for (var iPosDay = 1; iPosDay <= 31; iPosDay++)
            {
                // The seven fixed cells take offsets 0 to 6, so day d goes to iTargetCellX + 6 +
                // d: day 1 at +7 and day 31 at +37. Column names use two-digit days, from
                // date_01_stamps to date_31_stamps.
                var cellName = $"date_{iPosDay:00}_stamps";

                var cellValue = _objGetWorkingHistory.Rows[i][cellName].ToString();

                // Empty day cells, including DBNull, are skipped. A non-empty value must parse as
                // an int or int.Parse throws, and it is written as a number rather than text.
                if (cellValue.Length > 0)
                {
                    iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX + 6 + iPosDay,
                        iTargetCellY,
                        new List<int> { int.Parse(cellValue) }, _objExcelBook);
                }
            }

            //調整日数
            var adjustmentDaysCell = _objGetWorkingHistory.Rows[i]["adjustment_days"].ToString();
            // Adjustment days go to +38, right after day 31, and only when present and nonzero.
            // The && stops int.Parse from running on an empty string.
            if (!string.IsNullOrEmpty(adjustmentDaysCell) && int.Parse(adjustmentDaysCell) != 0)
            {
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX + 38, iTargetCellY,
                    new List<int> { int.Parse(adjustmentDaysCell) }, _objExcelBook);
            }

            //特コード
            if (!IsRepresentative)
            {
                // The ○ mark goes to +40 under the same two conditions that set flgSsCheck in
                // SetNormalRowForm4.
                if (Util.DbNullToStringEmpty(_objGetWorkingHistory.Rows[i]["input_type_monthly"]).Equals("2") &&
                    !siteIdIsEmpty)
                {
                    iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX + 40, iTargetCellY,
                        new List<string> { "○" }, _objExcelBook);
                }
            }
            else
            {
                if ((Util.DbNullToStringEmpty(_objGetWorkingHistory.Rows[i]["input_type_monthly"]).Equals("2") &&
                     _objGetWorkingHistory.AsEnumerable()
                         .Any(
                             saveRow =>
                                 !new Hashtable
                         {
                             { "C", true }
                         }.Contains(saveRow["row_type"].ToString()))))
                {
                    iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX + 40, iTargetCellY,
                        new List<string> { "○" }, _objExcelBook);
                }
            }

            //remarks
            var remarkCell = Util.DbNullToStringEmpty(_objGetWorkingHistory.Rows[i]["memo"]);
            // The memo is written at +45 only when it is non-empty after DBNull becomes an empty
            // string.
            if (!string.IsNullOrEmpty(remarkCell))
            {
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX + 45, iTargetCellY,
                    new List<string> { remarkCell }, _objExcelBook);
            }


            //入力用のチェック値を記入する
            if (inputFlg && Util.DbNullToStringEmpty(_objGetWorkingHistory.Rows[i]["input_type_monthly"]).Equals("2"))
            {
                // The input check value is the Util.GetMd5 result over the construction code,
                // worker code, last name, first name and technician id, joined with no separator.
                // It is written at +46 only when inputFlg is set and the monthly input type is
                // "2".
                var boxName = Util.GetMd5(_objGetHeaderInfo["ConstructionCode"] +
                                          _objGetWorkingHistory.Rows[i]["kyosai_worker_code"] +
                                          _objGetWorkingHistory.Rows[i]["last_name"] +
                                          (_objGetWorkingHistory.Rows[i]["first_name"]) +
                                          _objGetWorkingHistory.Rows[i]["technician_id"]);

                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX + 46, iTargetCellY,
                    new List<string> { boxName }, _objExcelBook);

                // Only for history row 0, and only when the header value ConvertToExcel5Flg equals
                // the string "True", a second hash is written. It is the hash of row 0's check
                // value plus the construction code, placed at column +46 of sheet row 0 rather
                // than iTargetCellY.
                if (_objGetHeaderInfo["ConvertToExcel5Flg"].Equals("True") && i == 0)
                {
                    var boxName2 = Util.GetMd5(boxName + _objGetHeaderInfo["ConstructionCode"]);

                    iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX + 46, 0,
                        new List<string> { boxName2 }, _objExcelBook);
                }
            }

            return iResult;
        }

        //記入帳票　様式第六号作成用
        private int SetNormalRowForm6(int i, int iTargetSheetNo, int iTargetCellX, int iTargetCellY, int iRownum,
            int totalRowNum)
        {
            // Only the contract number, the row numbers, the company name, the monthly row number
            // and the stamp total are filled. Their columns come from element order, so the count
            // of empty strings must stay as it is. This row has no ○ mark and no representative
            // handling.
            var outDataList = new List<String>
            {
                totalRowNum.ToString(),
                _objGetWorkingHistory.Rows[i]["own_kyosai_keiyaku_code"].ToString(), // 共済契約者番号
                "",
                iRownum.ToString(), // 行番号
                ApplicationCommon.RemoveLF(_objGetWorkingHistory.Rows[i]["own_company_name"].ToString()), // 自社会社名
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                _objGetWorkingHistory.Rows[i]["row_number_monthly"].ToString(), // 月次行番号
                "",
                "",
                "",
                "",
                "",
                _objGetWorkingHistory.Rows[i]["summary_stamps"].ToString(), // 計
                "",
                "",
            };

            //横にデータを書き出す
            return _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, outDataList,
                _objExcelBook);
        }

        #endregion

        #region 各帳票の合計行出力

        //出力確認シートの特殊処理
        //下部の日計を実際に記入するためのロジック
        private int SetTotalRowForm4(int iTotalRowSheetNo, int iTargetSheetNo, int iPageCnt, string stTotalValue)
        {
            // Each total writer copies row 0 of sheet iTotalRowSheetNo onto the target row, writes
            // into that copy, then sets the print area from (0, 0) to its max column and the last
            // row. Only the data write's result is returned, and the paste and print-area results
            // are not used.
            var iResult = 0;
            int iNextRowPos = 0;

            var outDataList = new List<string> { stTotalValue };

            // Page 1 puts the total at iNextPageAdjustForm4 - 2. If that field were 60, the total
            // would go on row 58 and the print area would end at 59.
            if (iPageCnt == 1)
            {
                //１ページ目
                iNextRowPos = (iNextPageAdjustForm4 - 2);
                _objExcelCreator.RowPasteByOtherSheetTr(iTotalRowSheetNo, 0, iTargetSheetNo, iNextRowPos,
                    _objExcelBook);

                //合計行を作って
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                    iSubTotalPosForm4,
                    iNextRowPos,
                    outDataList,
                    _objExcelBook);

                iNextRowPos++;
            }
            else
            {
                // Page 2 has its own start. Later pages step by iNextPageForm4 from iTopPageForm4,
                // so with iTopPageForm4 10 and iNextPageForm4 50, page 3 gives 10 + 100 - 2 = 108.
                // A page count of 0 or below is not rejected and takes the general formula.
                var iPagePosCalc = (iPageCnt == 2)
                    ? i2PageStartPosForm4 + iNextPageSetCountForm4 - 1
                    : iTopPageForm4 + iNextPageForm4 * (iPageCnt - 1) - 2;

                _objExcelCreator.RowPasteByOtherSheetTr(iTotalRowSheetNo, 0, iTargetSheetNo, iPagePosCalc,
                    _objExcelBook);

                //合計行を作って
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                    iSubTotalPosForm4,
                    iPagePosCalc,
                    outDataList,
                    _objExcelBook);

                // The print area ends one row past the total, as in the page-1 case.
                iNextRowPos = iPagePosCalc + 1;
            }

            //印刷範囲を最後の行まで広げる
            _objExcelCreator.SetPrintAreaTr(iTargetSheetNo, 0, 0, iMaxColumnPosForm4, iNextRowPos, _objExcelBook);

            return iResult;
        }

        //出力確認シートの特殊処理
        //下部の日計を実際に記入するためのロジック
        private int SetTotalRowForm5(int iTotalRowSheetNo, int iTargetSheetNo, int iPageCnt, DataTable objWorkingHistory,
            int iPos)
        {
            var iResult = 0;
            int iNextRowPos = 0;

            // Totals come from row iPos of the objWorkingHistory argument, not from
            // _objGetWorkingHistory. The row holds 33 text cells from iTotalStartPosForm5: 31
            // daily totals, the adjustment days and the stamp total.
            var outDataList = new List<string>();
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_01_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_02_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_03_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_04_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_05_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_06_stamps"].ToString());

            outDataList.Add(objWorkingHistory.Rows[iPos]["date_07_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_08_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_09_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_10_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_11_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_12_stamps"].ToString());

            outDataList.Add(objWorkingHistory.Rows[iPos]["date_13_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_14_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_15_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_16_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_17_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_18_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_19_stamps"].ToString());

            outDataList.Add(objWorkingHistory.Rows[iPos]["date_20_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_21_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_22_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_23_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_24_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_25_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_26_stamps"].ToString());

            outDataList.Add(objWorkingHistory.Rows[iPos]["date_27_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_28_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_29_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_30_stamps"].ToString());
            outDataList.Add(objWorkingHistory.Rows[iPos]["date_31_stamps"].ToString());

            string adjustmentDays = objWorkingHistory.Rows[iPos]["adjustment_days"].ToString();

            // adjustment_days is parsed a second time here; empty values are skipped as in
            // SetNormalRowFormInput5, and a non-numeric value throws. A negative value
            // such as "-3" is shown as "▲ 3".
            if (!string.IsNullOrEmpty(adjustmentDays) && int.Parse(adjustmentDays) < 0)
            {
                adjustmentDays = adjustmentDays.Replace("-", "▲ ");
            }

            outDataList.Add(adjustmentDays);
            // "日" is appended even when summary_stamps is empty, which leaves just "日".
            outDataList.Add(objWorkingHistory.Rows[iPos]["summary_stamps"].ToString() + "日");

            //行数が1ページ分だけなら
            if (iPageCnt == 1)
            {
                // Page 1 puts the total at iNextPageAdjustForm5 - 2, and the print area ends one
                // row lower.
                _objExcelCreator.RowPasteByOtherSheetTr(
                    iTotalRowSheetNo,
                    0,
                    iTargetSheetNo,
                    iNextPageAdjustForm5 - 2,
                    _objExcelBook);

                //合計行を作って
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                    iTotalStartPosForm5,
                    iNextPageAdjustForm5 - 2,
                    outDataList,
                    _objExcelBook);

                iNextRowPos = (iNextPageAdjustForm5 - 1);
            }
            else
            {
                var iPagePosCalc = 0;

                if (iPageCnt == 2)
                {
                    // This equals the general formula below with iPageCnt 2, where iPageCnt - 2 is
                    // 0. If i2PageStartPosForm5 were 60, iNextPageSetCountForm5 40 and
                    // iNextPageAdjustForm5 45, page 3 would give 60 + 45 + 40 - 1 = 144.
                    iPagePosCalc = i2PageStartPosForm5 + iNextPageSetCountForm5 - 1;
                }
                else
                {
                    iPagePosCalc = i2PageStartPosForm5 + iNextPageAdjustForm5 * (iPageCnt - 2) +
                                   iNextPageSetCountForm5 - 1;
                }

                _objExcelCreator.RowPasteByOtherSheetTr(iTotalRowSheetNo, 0, iTargetSheetNo, iPagePosCalc,
                    _objExcelBook);

                //合計行を作って
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                    iTotalStartPosForm5,
                    iPagePosCalc,
                    outDataList,
                    _objExcelBook);

                // As on page 1, the print area ends one row past the total.
                iNextRowPos = iPagePosCalc + 1;
            }

            //印刷範囲を最後の行まで広げる
            _objExcelCreator.SetPrintAreaTr(iTargetSheetNo, 0, 0, iMaxColumnPosForm5, iNextRowPos, _objExcelBook);

            return iResult;
        }

        //出力確認シートの特殊処理
        //下部の日計を実際に記入するためのロジック
        private int SetTotalRowForm6(int iTotalRowSheetNo, int iTargetSheetNo, int iPageCnt,
            string stWorkerCountTotalValue, string stTotalValue)
        {
            var iResult = 0;
            int iNextRowPos = 0;

            // Form 6 totals have two values, the worker count and the stamp total. Both go into
            // the same pasted row at their own columns, and the second write's result is the one
            // returned.
            var outDataListWorker = new List<string> { stWorkerCountTotalValue };
            var outDataList = new List<string> { stTotalValue };

            int iPagePosCalc = 0;

            // Offsets here are -1 rather than the -2 used by Form 4. The print area ends on the
            // total row itself, not one row below.
            if (iPageCnt == 1)
            {
                //１ページ目
                iPagePosCalc = iNextPageAdjustForm6 - 1;

                _objExcelCreator.RowPasteByOtherSheetTr(iTotalRowSheetNo, 0, iTargetSheetNo, iPagePosCalc,
                    _objExcelBook);

                //合計行を作って
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                    iWorkerCountSubTotalPosForm6,
                    iPagePosCalc,
                    outDataListWorker,
                    _objExcelBook);

                //合計行を作って
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                    iSubTotalPosForm6,
                    iPagePosCalc,
                    outDataList,
                    _objExcelBook);

                iNextRowPos = iPagePosCalc;
            }
            else
            {
                if (iPageCnt == 2)
                {
                    iPagePosCalc = i2PageStartPosForm6 + iNextPageSetCountForm6 - 1;
                }
                else
                {
                    // With iTopPageForm6 10 and iNextPageForm6 50, page 3 gives 10 + 100 - 1 =
                    // 109. Page 2 uses its own start instead.
                    iPagePosCalc = iTopPageForm6 + iNextPageForm6 * (iPageCnt - 1) - 1;
                }

                _objExcelCreator.RowPasteByOtherSheetTr(iTotalRowSheetNo, 0, iTargetSheetNo, iPagePosCalc,
                    _objExcelBook);

                //合計行を作って
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                    iWorkerCountSubTotalPosForm6,
                    iPagePosCalc,
                    outDataListWorker,
                    _objExcelBook);

                //合計行を作って
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                    iSubTotalPosForm6,
                    iPagePosCalc,
                    outDataList,
                    _objExcelBook);

                iNextRowPos = iPagePosCalc;
            }

            //印刷範囲を最後の行まで広げる
            _objExcelCreator.SetPrintAreaTr(iTargetSheetNo, 0, 0, iMaxColumnPosForm6, iNextRowPos, _objExcelBook);

            return iResult;
        }

        #endregion
    }
}
