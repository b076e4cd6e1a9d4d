/*
 * Builds two Excel forms through _objExcelCreator, one method per form, and returns 0 on success
 * or the first positive code any helper gives back. ExportForForm032 opens the workbook on sheet 0
 * and writes the mapped header cells. It copies the 51-row block at the top of sheet 0 once per
 * extra page, splits the input lines into pages of 11, and passes each page with its carried-over
 * stamp totals to SetPageDataForm032. It then saves the file and copies it or converts it to PDF
 * according to _iOutputKind. ExportForForm4 neither opens nor saves the workbook; it writes into
 * whatever _objExcelBook holds. It fills header cells, loads and sorts a working-history
 * DataTable, and writes each row by its row_type, first onto the first page and then onto
 * follow-on pages added from another sheet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Drawing;

using BrisaTra;
using ExcelCreateTools;
using RensaRix.ViewModel.Ver2103;
using RensaRix.Common;

namespace RensaRix.Model
{
    public partial class OutputDesignatedFileFormModel : BaseModel
    {
        /// <summary>
        /// 事務受託様式第３２条２を作成する
        /// </summary>
        /// <param name="AllData032">様式第３２条２出力用情報</param>
        /// <returns></returns>
        public int ExportForForm032(RensaRix.ViewModel.Ver2103.Form032AllData AllData032)
        {
            //エラー無し
            int iResultOK = 0;
            int iRet = 0;

            //テンプレートシートを元にExcel起動
            iRet = _objExcelCreator.StartTran(0, _objExcelCreator.ActiveWorkBookNameForm032.ToString(), out _objExcelBook);
            // StartTran fills _objExcelBook, which every later call in this method writes to. Any
            // code above iResultOK (0) counts as a failure and is passed back unchanged.
            if (iResultOK < iRet)
            {
                return iRet; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
            }

            #region ヘッダー部分取得
            //設定ファイルから事務受託様式第３２条２の見出し出力を取得する
            string[,] strTopHeaderDataMapping = new string[(_lstSetTopHeaderDataMappingForm032.Count()), 3];
            // Each mapping entry holds a header key, then the column and then the row of the
            // target cell. That is the same order in which SetDataInCellHorisontalTr takes
            // iCcusColumnPosForm4 and iCcusRowPosForm4 further down. The array has one row per
            // entry, filled in list order.
            int i = 0;
            foreach (List<string> lstHeaderData in _lstSetTopHeaderDataMappingForm032)
            {
                // The header key must exist in _objGetHeaderInfo. The value found there has its
                // line feeds removed before it is stored for writing.
                strTopHeaderDataMapping[i, 0] = ApplicationCommon.RemoveLF(_objGetHeaderInfo[lstHeaderData[0]]);
                strTopHeaderDataMapping[i, 1] = lstHeaderData[1];
                strTopHeaderDataMapping[i, 2] = lstHeaderData[2];

                i++;
            }

            //作成したヘッダー情報でExcelを作成する
            for (int k = 0; k < (_lstSetTopHeaderDataMappingForm032.Count()); k++)
            {
                // Each header value is written alone, as a one-item list, at its mapped cell. The
                // position texts are parsed only here, so a non-numeric entry in the mapping
                // throws instead of returning an error code.
                List<string> objTopValuesList = new List<string>();
                objTopValuesList.Add(strTopHeaderDataMapping[k, 0]);

                iRet = _objExcelCreator.SetDataInCellHorisontalTr<string>
                    (0, int.Parse(strTopHeaderDataMapping[k, 1]), int.Parse(strTopHeaderDataMapping[k, 2]), objTopValuesList, _objExcelBook);
                if (iResultOK < iRet)
                {
                    return iRet; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
                }
            }
            #endregion

            // iLeftCount is the page size used when the lines are split into pages below, while
            // the page-count line uses the literal 11.
            int iLeftCount = 11;//１ページに11件表示させる。
            // Holds the first sheet row of each page block. Page 1 always starts at row 1, and
            // each copied block adds its own start row.
            List<int> lstDataOutputRowTopPos = new List<int> { 1 };
            #region 出力データ件数取得
            //出力件数を11で割り、１を足して頁数を算出する

            int iPage = AllData032.LineDataList.Count() / 11;
            // Worked example: 25 lines give 25 / 11 = 2 by integer division, plus 1, so iPage is
            // 3. An empty list still gives one page.
            iPage = iPage + 1;

            int iRowNum = 0;
            if (iPage > 1)
            {
                //行数を追加した数だけ増やします
                iRet = _objExcelCreator.InsertRowsTr(0, 51, (iPage - 1) * 51, _objExcelBook);

                // For iPage 3, (3 - 1) * 51 = 102 rows are inserted first. This loop then runs for
                // j = 1 and 2, giving start rows 52 and 103, and copies A1:AX51 into A52:AX102 and
                // A103:AX153.
                for (int j = 1; j < iPage; j++)
                {
                    //51行ごとに首頁が表示されるように、51x頁数+1行目にシートを出力する
                    iRowNum = 51 * j + 1;
                    // The recorded start row is later passed to SetPageDataForm032 for the page
                    // with the same index.
                    lstDataOutputRowTopPos.Add(iRowNum);

                    //取得するシートを選択
                    string sRangeTo = "A" + iRowNum + ":AX" + (iRowNum + 51 - 1);

                    //1～51行目を選択して51行ごとにコピー
                    iRet = _objExcelCreator.CopyRangeTr(0, "A1:AX51", sRangeTo, _objExcelBook);

                    //行を大きさを挿入した行のサイズにする
                    for (int iCnt = 1; iCnt <= 51; iCnt++)
                    {
                        // Row heights are copied one by one from the matching template row 1-51. A
                        // negative height is treated as a failed read and ends the export with -1.
                        double dRowHeight = _objExcelCreator.GetRowHeightTr(0, iCnt, _objExcelBook);
                        if (0 > dRowHeight)
                        {
                            return -1;
                        }
                        // Target row iRowNum + iCnt - 1 pairs each template row with its copy. For
                        // j = 1, template row 1 sizes row 52 and template row 51 sizes row 102.
                        iRet = _objExcelCreator.ResizeRowTr(0, iRowNum + iCnt - 1, dRowHeight, _objExcelBook);
                        if (iResultOK < iRet)
                            return iRet; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
                    }
                    //改ページ挿入
                    iRet = _objExcelCreator.SetPageBreakTr(0, iRowNum, 0, _objExcelBook);//次の行の最初にページ区切りを挿入
                    // The break sits on the first row of the copied block, so each 51-row block
                    // prints as its own page.
                    if (iResultOK < iRet)
                    {
                        return iRet; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
                    }

                }
            }
            #endregion

            #region 数量1/2、3/4、5/6を灰色にする
            // The grey fill and border clearing below are applied after the copy loop. They
            // therefore touch only the cells of the first page block.
            Color backtColor = Color.FromArgb(242, 242, 242);
            // Each call fills one cell on sheet 0, given as column then row, with the light grey
            // 242,242,242. The cells are columns 28, 31, 32 and 34 of row 16.
            iRet = _objExcelCreator.SetBackColorInCellHorisontalTr(0, 28, 16, new List<Color> { backtColor }, _objExcelBook);
            if (iResultOK < iRet)
            {
                return iRet;
            }
            iRet = _objExcelCreator.SetBackColorInCellHorisontalTr(0, 31, 16, new List<Color> { backtColor }, _objExcelBook);
            if (iResultOK < iRet)
            {
                return iRet;
            }
            // Clears borders on the same cell that was just greyed. The fill has to come first so
            // both apply to one cell.
            iRet = _objExcelCreator.SetClearInCellHorisontalTr(0, 31, 16, 1, 1, _objExcelBook);//罫線削除
            if (iResultOK < iRet)
            {
                return iRet; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
            }
            iRet = _objExcelCreator.SetBackColorInCellHorisontalTr(0, 32, 16, new List<Color> { backtColor }, _objExcelBook);
            if (iResultOK < iRet)
            {
                return iRet;
            }
            iRet = _objExcelCreator.SetBackColorInCellHorisontalTr(0, 34, 16, new List<Color> { backtColor }, _objExcelBook);
            if (iResultOK < iRet)
            {
                return iRet;
            }
            iRet = _objExcelCreator.SetClearInCellHorisontalTr(0, 34, 16, 1, 1, _objExcelBook);//罫線削除
            if (iResultOK < iRet)
            {
                return iRet; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
            }
            #endregion

            #region 労働ページ設定
            //ページ分の件数の2次元配列を作る（1：ページ、2：ページに出力するデータのリスト）
            List<List<Form032LineData>> lstPageData= new List<List<Form032LineData>>();
            // lstPageLineData is the working list for the page being filled and is reused for
            // every page.
            List<Form032LineData> lstPageLineData= new List<Form032LineData>();
            // Splits the lines into chunks of 11 in input order. A full chunk is copied before the
            // working list is cleared, so stored pages do not share that list.
            for (int i1 = 0; i1 < AllData032.LineDataList.Count; i1++)
            {
                lstPageLineData.Add(AllData032.LineDataList[i1]);
                if (lstPageLineData.Count == iLeftCount)
                {
                    List<Form032LineData> lstPageLineDataEndPage = new List<Form032LineData>();
                    lstPageLineDataEndPage.AddRange(lstPageLineData);
                    lstPageData.Add(lstPageLineDataEndPage);
                    lstPageLineData.Clear();
                }
            }
            // The last, partial chunk is kept too. With no lines, no page is added, so only the
            // total row below is written.
            if (0 < lstPageLineData.Count)
            {
                List<Form032LineData> lstPageLineDataEndPage = new List<Form032LineData>();
                lstPageLineDataEndPage.AddRange(lstPageLineData);
                lstPageData.Add(lstPageLineDataEndPage);
            }

            //繰越印紙枚数の設定
            for (int i1 = 0; i1 < lstPageData.Count; i1++)
            {
                //繰越取得
                int iLastAcceptance_cumulative_stamps = i1 != 0 ? lstPageData[i1 - 1].Last().Acceptance_cumulative_stamps ?? 0 : AllData032.Prophase_carry_over_stamps ?? 0; //累計印紙数（受入）
                // For the first page the acceptance carry comes from Prophase_carry_over_stamps,
                // and payout and balance start at 0. For later pages all three are the cumulative
                // values of the previous page's last line. A null counts as 0. Example: if page 1
                // ends with acceptance 40, payout 25 and balance 15, page 2 starts from 40, 25 and
                // 15.
                int iLastPayout_cumulative_stamps = i1 != 0 ? lstPageData[i1 - 1].Last().Payout_cumulative_stamps ?? 0 : 0; //累計印紙数（払出）
                int iLastBalance = i1 != 0 ? lstPageData[i1 - 1].Last().Balance ?? 0 : 0; //残

                // The chunk count is the line count divided by 11, rounded up. That is never more
                // than iPage, so there is always a top row for each index.
                iRet = SetPageDataForm032(0, lstDataOutputRowTopPos[i1], lstPageData[i1],iLastAcceptance_cumulative_stamps, iLastPayout_cumulative_stamps,iLastBalance,i1==0);
                // The final i1 == 0 flag marks the first page. It is the only page whose carry
                // values come from the prior period and not from a previous page.
                if (iResultOK < iRet)
                    return iRet; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
            }

            //合計データの設定
            iRet = SetTotalRowForm032(0, lstDataOutputRowTopPos.Last(), AllData032.SummaryData);
            // The total row gets the start row of the last page block. That is row 1 for a single
            // page and row 103 when there are three pages.
            if (iResultOK < iRet)
                return iRet; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
            #endregion


            //Excelファイルを保存する
            iRet = _objExcelCreator.EndTran(_objExcelBook);
            // EndTran saves the workbook. The copy and PDF steps below read that saved file
            // through ActiveWorkBookName, so they must run after it.
            if (iResultOK < iRet)
                return iRet; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい

            //出力ファイル名は紐付くため、ここで取得しておく。
            string strTempFileName = AllData032.ExportInfo.ExportFileName;

            // Kind 1 copies the saved workbook to the output folder and overwrites a file of the
            // same name. Kind 2 converts it to PDF. Any other value writes nothing further and
            // still returns 0.
            switch (_iOutputKind)
            {
                // Path.Combine joins OutputPath with the export file name. File.Copy signals
                // failure by throwing, not by a return code.
                case 1:
                    //Excelファイルを出力先にコピー
                    File.Copy(_objExcelCreator.ActiveWorkBookName, Path.Combine(OutputPath, strTempFileName), true);
                    break;
                case 2:
                    // The PDF is built from the saved workbook under the export file name. Only a
                    // positive code aborts; any other value goes on to the success return.
                    int iRet3 = _objExcelCreator.CreatePdfFromExcelFile(_objExcelCreator.ActiveWorkBookName, strTempFileName, 0);//1シート目を出力のはず
                    if (iResultOK < iRet3)
                    {
                        return iRet3; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
                    }
                    break;
            }

            // Reaching this line means every checked step returned a value no greater than 0.
            return 0;
        }

        /// <summary>
        /// 事務受託様式第４号を作成する
        /// </summary>
        /// <returns></returns>
        public int ExportForForm4()
        {
            //エラー無し
            int iResultOK = 0;
            int iRet = 0;

            // The four sheet numbers come from fields. All output goes to the main form sheet.
            // Follow-on pages, subtotal rows and the grand total row are built from the other
            // three.
            int iTargetSheetNo = iForm4TargetSheetNo;                   // 事務受託様式第４号
            int iTargetNextSheetNo = iForm4NextPageSheetNo;             // 事務受託様式第４号 - 次頁
            int iSummarySheetNo = iForm4SumSheetNo;                     // 事務受託様式第４号 - 小計行
            int iTotalRowSheetNo = iForm4TotalRowSheetNo;               // 事務受託様式第４号 - 総計行

            // iPageCount is 1 while the first page is written and goes up each time a follow-on
            // page is added. SetTotalRowForm4 and SetNextPageHeaderForm4 receive its current
            // value.
            int iPageCount = 1;

            #region ヘッダー部分取得

            //設定ファイルから事務受託様式第４号の見出し出力を取得する
            string[,] strTopHeaderDataMapping = new string[iExportTopHeaderCountForm4, 3];
            // The array is sized by iExportTopHeaderCountForm4, not by the list count, and the
            // write loop below also runs to that count.
            int i = 0;
            // Only the non-representative CCUS check reads this flag. It is also passed to
            // SetNormalRowForm4 for every worker row.
            bool isSiteIdNullFlg = false;
            foreach (List<string> lstHeaderData in _lstSetTopHeaderDataMappingForm4)
            {
                // An empty site_id turns off the CCUS mark further down.
                if (lstHeaderData[0].ToString().Equals("site_id")
                    && string.IsNullOrEmpty(this._objGetHeaderInfo[lstHeaderData[0].ToString()]))
                {
                    isSiteIdNullFlg = true;
                }
                // Entries [1] and [2] are the column and row. They are kept as text and parsed
                // only when the value is written.
                strTopHeaderDataMapping[i, 0] = ApplicationCommon.RemoveLF(_objGetHeaderInfo[lstHeaderData[0].ToString()]);
                strTopHeaderDataMapping[i, 1] = lstHeaderData[1].ToString();
                strTopHeaderDataMapping[i, 2] = lstHeaderData[2].ToString();

                i++;
            }

            // The header value is compared as text with "True". Any other text, including a
            // missing value shown as empty, clears the cells.
            if (_objGetHeaderInfo["DispConsignorAgreement"] != bool.TrueString)
            {
                // 委託内容を表示しない場合、該当セルをクリアする
                List<string> objConsignorAgreementList = _lstSetTopHeaderDataMappingForm4.Where(item => item[0].ToString() == "ConsignorAgreement").Select(item => item).ToList()[0];
                // The first mapping entry keyed ConsignorAgreement is used; if there is none,
                // indexing [0] on the empty list throws. Two cells are cleared: the mapped one and
                // the one a row below it.
                _objExcelCreator.SetClearInCellHorisontalTr(iTargetSheetNo, int.Parse(objConsignorAgreementList[1]), int.Parse(objConsignorAgreementList[2]), 9, 0, _objExcelBook);
                _objExcelCreator.SetClearInCellHorisontalTr(iTargetSheetNo, int.Parse(objConsignorAgreementList[1]), int.Parse(objConsignorAgreementList[2]) + 1, 9, 0, _objExcelBook);
            }

            //作成したヘッダー情報でExcel様式第４号を作成する
            for (int k = 0; k < iExportTopHeaderCountForm4; k++)
            {
                List<string> objTopValuesList = new List<string>();
                objTopValuesList.Add(strTopHeaderDataMapping[k, 0]);

                // Each header value is written to sheet iTargetSheetNo at its parsed column and
                // row, after the ConsignorAgreement cells have been cleared. The first positive
                // code stops the export.
                iRet = _objExcelCreator.SetDataInCellHorisontalTr<string>
                    (iTargetSheetNo, int.Parse(strTopHeaderDataMapping[k, 1]), int.Parse(strTopHeaderDataMapping[k, 2]), objTopValuesList, _objExcelBook);
                if (iResultOK < iRet)
                {
                    return iRet; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
                }
            }
            #endregion

            #region 出力データ件数取得

            // 出力データ取得 - Acquire output data
            _objGetWorkingHistory = new DataTable();
            // Representative output uses its own query. An empty result returns a different error
            // code for each mode.
            if (!IsRepresentative)
                this.GetWorkingHistoryForForm4(out _objGetWorkingHistory);
            else
                this.GetWorkingHistoryForForm4ForRepresentative(out _objGetWorkingHistory);

            // エラー - Error
            if (_objGetWorkingHistory.Rows.Count == 0)
            {
                // An empty result returns iErrorGetTwWorkingHistoryRecord in normal mode and
                // iErrorNothingRecord in representative mode.
                iRet = IsRepresentative ? iErrorNothingRecord : iErrorGetTwWorkingHistoryRecord;
                return iRet;
            }

            // カウンター準備 - Preparation of counter
            int iData32NameCol = 0;
            // iData32C doubles as the first-page loop counter. iData32R always holds the sheet row
            // most recently written, or about to be written, on the current page.
            int iData32C = 0;
            int iData32R = 22;
            // iJ is the running worker number passed to SetNormalRowForm4, and iRNo receives each
            // helper's return code.
            int iJ = 1;
            int iRNo = 0;
            // lst1 is a scratch list reused for every single-cell write. It is emptied after each
            // write and again at the end of each row.
            List<string> lst1 = new List<string>();

            // 行カウント数 - Line count number
            int iTopSetCnt = iTopPageSetCountForm4;
            // The first page takes at most iTopPageSetCountForm4 rows, or fewer when there is less
            // data.
            if (_objGetWorkingHistory.Rows.Count < iTopPageSetCountForm4)
            {
                // Example: if the limit were 20 and the table held 12 rows, iTopSetCnt would be
                // 12, so the loop never reads past the table.
                iTopSetCnt = _objGetWorkingHistory.Rows.Count;
            }

            // データビュー - Data view
            DataView objDataViewWorkingHistory = _objGetWorkingHistory.DefaultView;
            // Representative data is grouped by construction_code before display order. Within the
            // same display order, row_type ascending decides the order.
            if (!IsRepresentative)
                objDataViewWorkingHistory.Sort = "display_order, row_type asc";
            else
                objDataViewWorkingHistory.Sort = "construction_code, display_order, row_type asc";
            // The sorted view is copied to a new table because Rows[index] follows the table's
            // stored order, not the view's sort.
            DataTable objNewDt = objDataViewWorkingHistory.ToTable();
            // The old table is cleared and replaced by the sorted copy. From here on Rows[i]
            // follows the sort order, and so do all later index-based reads.
            _objGetWorkingHistory.Clear();
            _objGetWorkingHistory = objNewDt;

            // 出力行判定 - Output line judgment（様式5と同じく、就労者行 row_type "N" があればCCUS欄に○。office_change_flg はどのクエリも返さない）
            DataRow[] objTargetRows;
            // Normal mode marks the CCUS cell only when site_id is present and at least one N row
            // exists. Representative mode ignores the site_id flag and checks only for N rows.
            if (!IsRepresentative)
            {
                objTargetRows = (from objDataRow in _objGetWorkingHistory.AsEnumerable()
                                 where objDataRow.Field<string>("row_type") == "N"
                                 select objDataRow).ToArray();

                // CCUS - 欄の表示の有無
                if (!isSiteIdNullFlg && objTargetRows != null && objTargetRows.Length > 0)
                {
                    _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iCcusColumnPosForm4, iCcusRowPosForm4, new List<string> { "○" }, _objExcelBook);
                }
            }
            else
            {
                if (_objGetWorkingHistory.AsEnumerable().Any(row => row.Field<string>("row_type") == "N"))
                {
                    _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iCcusColumnPosForm4, iCcusRowPosForm4, new List<string> { "○" }, _objExcelBook);
                }
            }

            // 代表取締役印カウンター - Chief executive seal counter
            int iRepCnt = 1;

            //１ページ目の行にデータ出力
            for (iData32C = 0; iData32C < iTopSetCnt; iData32C++)
            {
                // Rows are read from the sorted table, so iData32C is the position in sort order.
                DataRow objDataRow = _objGetWorkingHistory.Rows[iData32C];
                // The row is advanced before writing, so the first data row is 23.
                iData32R += 1;   // 行初期位置を加算

                // Line feeds are removed from the DataRow itself, so later reads of these columns
                // see the cleaned text.
                objDataRow["own_company_name"] = ApplicationCommon.RemoveLF(objDataRow["own_company_name"].ToString());
                objDataRow["first_company_name"] = ApplicationCommon.RemoveLF(objDataRow["first_company_name"].ToString());

                // Any row_type other than N, S1 to S4 or T writes nothing, but it still uses up a
                // sheet row because iData32R was already raised.
                switch (objDataRow["row_type"].ToString())
                {
                    case "N":
                        // SetNormalRowForm4 receives the data index, the sheet row, the worker
                        // number iJ and iRepCnt. Unlike iJ, iRepCnt is never reset by subtotal
                        // rows.
                        iRNo = SetNormalRowForm4(iData32C, iTargetSheetNo, iData32NameCol, iData32R, iJ, isSiteIdNullFlg, iRepCnt);
                        if (iResultOK < iRNo)
                        {
                            return iRNo; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
                        }

                        // 印紙枚数 - stamp count
                        int iRow = GetTargetCellYForm5(iData32C);
                        string sSummaryStamps_T = "事務受託様式第５号!I" + iRow.ToString() + ":AN" + iRow.ToString();
                        string sSummaryStamps = "=SUM(" + sSummaryStamps_T + ")";
                        int iSummaryStamps = BrisaTra.Util.DbNullToZero(objDataRow["summary_stamps"].ToString());
                        iRNo = _objExcelCreator.SetFuncInCellHorisontalTr<int>(iTargetSheetNo, iSubTotalPosForm4, iData32R, new List<object[]> {
                            new object[] { sSummaryStamps, iSummaryStamps }
                        }, _objExcelBook);
                        // iJ numbers workers within a company and restarts at 1 after each
                        // subtotal row.
                        iJ++;
                        iRepCnt++;
                        break;
                    case "S1": //２次会社
                        // Subtotal rows paste the template row from the subtotal sheet first, then
                        // write the text over it.
                        _objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iTargetSheetNo, iData32R, _objExcelBook);
                        // S1 reports row_number_monthly as the headcount, while S2 uses
                        // row_number_1.
                        lst1.Add(objDataRow["own_company_name"].ToString() + " 小計(会社別) " + objDataRow["row_number_monthly"].ToString() + "人");
                        // lst1 is empty here because it is cleared at the end of every row, so the
                        // label is the only value written.
                        _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                        lst1.Clear();
                        lst1.Add(objDataRow["summary_stamps"].ToString());
                        _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iSubTotalPosForm4, iData32R, lst1, _objExcelBook);
                        iJ = 1;
                        break;

                    case "S2": //２次会社
                        _objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iTargetSheetNo, iData32R, _objExcelBook);
                        lst1.Add(objDataRow["own_company_name"].ToString() + " 小計(会社別) " + objDataRow["row_number_1"].ToString() + "人");
                        _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                        lst1.Clear();
                        lst1.Add(objDataRow["summary_stamps"].ToString());
                        _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iSubTotalPosForm4, iData32R, lst1, _objExcelBook);
                        iJ = 1;
                        break;

                    case "S3": //１次会社
                        _objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iTargetSheetNo, iData32R, _objExcelBook);
                        // When ForCompanyConfirmation has a value, the headcount and the stamp
                        // subtotal are left out of S3 and S4 rows.
                        if (string.IsNullOrEmpty(_objGetHeaderInfo["ForCompanyConfirmation"]))
                        {
                            // Example: first company name A with row_number_2 of 8 gives the label
                            // "A 小計(一次計) 8人", and summary_stamps goes to the subtotal column.
                            lst1.Add(objDataRow["first_company_name"].ToString() + " 小計(一次計) " + objDataRow["row_number_2"].ToString() + "人");
                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                            lst1.Clear();
                            lst1.Add(objDataRow["summary_stamps"].ToString());
                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iSubTotalPosForm4, iData32R, lst1, _objExcelBook);
                        }
                        else
                        {
                            // With ForCompanyConfirmation set, only the label is written. The
                            // subtotal column keeps whatever the pasted row holds.
                            lst1.Add(objDataRow["first_company_name"].ToString() + " 小計(一次計)");
                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                            lst1.Clear();
                        }
                        iJ = 1;
                        break;

                    case "S4": //元請け会社
                        _objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iTargetSheetNo, iData32R, _objExcelBook);
                        if (string.IsNullOrEmpty(_objGetHeaderInfo["ForCompanyConfirmation"]))
                        {
                            // S4 is built like S3 with the label 小計(元請計), and also takes its
                            // headcount from row_number_2.
                            lst1.Add(objDataRow["first_company_name"].ToString() + " 小計(元請計) " + objDataRow["row_number_2"].ToString() + "人");
                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                            lst1.Clear();
                            lst1.Add(objDataRow["summary_stamps"].ToString());
                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iSubTotalPosForm4, iData32R, lst1, _objExcelBook);
                        }
                        else
                        {
                            lst1.Add(objDataRow["first_company_name"].ToString() + " 小計(元請計)");
                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                            lst1.Clear();
                        }
                        iJ = 1;
                        break;

                    case "T":   // 総計 - Grand total
                        // The total row is placed by SetTotalRowForm4 from the current page
                        // number, not from iData32R, and summary_stamps is passed as text.
                        iRNo = this.SetTotalRowForm4(iTotalRowSheetNo, iTargetSheetNo, iPageCount, objDataRow["summary_stamps"].ToString());

                        if (iResultOK < iRNo)
                        {
                            return iRNo; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
                        }

                        // Setting the counter to the first-page limit ends the loop after the
                        // total row.
                        iData32C=iTopPageSetCountForm4;//繰り返しを終了させる
                        // After the loop step this is above iTopSetCnt, which is at most
                        // iTopPageSetCountForm4, so no later first-page row is written.
                        break;
                }

                // Clear list array
                lst1.Clear();
            }//繰り返し終

            // Follow-on pages are added only when the data has more rows than the first page
            // holds.
            if (iTopPageSetCountForm4 < _objGetWorkingHistory.Rows.Count)//次頁の処理
            {
                // The first follow-on page is added and its header written while iPageCount is
                // still 1. Only after that does the count go up to 2.
                this.AddNextPageForm4(iTargetNextSheetNo, iTargetSheetNo, iPageCount);
                iRNo = this.SetNextPageHeaderForm4(iTargetSheetNo, iPageCount);
                if (iResultOK < iRNo)
                {
                    return iRNo; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
                }
                iPageCount++;

                //次頁行数判定用
                int iLineNum = 1;

                // 2ページ目のはじめの行取得
                iData32R = i2PageStartPosForm4;

                //全部終わるまで
                for (int j4 = iTopPageSetCountForm4; j4 < _objGetWorkingHistory.Rows.Count; j4++)//判定行数は全データ行取得分
                {
                    //出力行数が次頁の設定件数を超えた場合は、次のページへ（次頁用テンプレートシートを貼り付けて書き込む）
                    if (iNextPageSetCountForm4 < iLineNum)
                    {
                        // Example: if iNextPageSetCountForm4 were 30, rows 1 to 30 of a page are
                        // written, and the 31st data row adds a new page before it is written,
                        // restarting iLineNum at 1.
                        this.AddNextPageForm4(iTargetNextSheetNo, iTargetSheetNo, iPageCount);
                        iRNo = this.SetNextPageHeaderForm4(iTargetSheetNo, iPageCount);
                        if (iResultOK < iRNo)
                        {
                            return iRNo; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
                        }

                        // Page n, counted from 2, starts at i2PageStartPosForm4 + iNextPageForm4 *
                        // (n - 2). This line runs before iPageCount goes up, so iPageCount - 1
                        // equals n - 2 here.
                        iData32R = i2PageStartPosForm4 + (iNextPageForm4 * (iPageCount - 1));//追加したページの書き込み開始行を設定
                        // Example: when the third page is added, iPageCount is 2 at the line
                        // above, so writing starts at i2PageStartPosForm4 + iNextPageForm4.
                        iPageCount++;
                        iLineNum = 1;//次頁行数を初期化
                    }

                    // Unlike on the first page, iData32R goes up after each row. The first row of
                    // each follow-on page is therefore written at the page's start row itself.
                    DataRow objDataRow = _objGetWorkingHistory.Rows[j4];
                    objDataRow["own_company_name"] = ApplicationCommon.RemoveLF(objDataRow["own_company_name"].ToString());
                    objDataRow["first_company_name"] = ApplicationCommon.RemoveLF(objDataRow["first_company_name"].ToString());

                    // Any other row_type writes nothing and does not count toward iLineNum.
                    // iData32R still goes up at the end of the pass, so a blank row is left.
                    switch (objDataRow["row_type"].ToString())
                    {
                        case "N":
                            // j4 is the index in the whole sorted table, so GetTargetCellYForm5
                            // gets the same kind of index as on the first page. iJ and iRepCnt
                            // continue from where the first page left them.
                            iRNo = SetNormalRowForm4(j4, iTargetSheetNo, iData32NameCol, iData32R, iJ, isSiteIdNullFlg, iRepCnt);
                            if (iResultOK < iRNo)
                            {
                                return iRNo; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
                            }

                            // 印紙枚数 - stamp count
                            int iRow = GetTargetCellYForm5(j4);
                            string sSummaryStamps_T = "事務受託様式第５号!I" + iRow.ToString() + ":AN" + iRow.ToString();
                            string sSummaryStamps = "=SUM(" + sSummaryStamps_T + ")";
                            int iSummaryStamps = BrisaTra.Util.DbNullToZero(objDataRow["summary_stamps"].ToString());
                            iRNo = _objExcelCreator.SetFuncInCellHorisontalTr<int>(iTargetSheetNo, iSubTotalPosForm4, iData32R, new List<object[]> {
                                new object[] { sSummaryStamps, iSummaryStamps }
                            }, _objExcelBook);
                            iJ++;
                            iRepCnt++;
                            // Every handled row type adds 1 to iLineNum, so subtotal and total
                            // rows use page space just like worker rows.
                            iLineNum++;
                            break;
                        case "S1": //２次会社
                            _objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iTargetSheetNo, iData32R, _objExcelBook);
                            lst1.Add(objDataRow["own_company_name"].ToString() + " 小計(会社別) " + objDataRow["row_number_monthly"].ToString() + "人");
                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                            lst1.Clear();
                            lst1.Add(objDataRow["summary_stamps"].ToString());
                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iSubTotalPosForm4, iData32R, lst1, _objExcelBook);
                            iJ = 1;
                            iLineNum++;
                            break;

                        case "S2": //２次会社
                            _objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iTargetSheetNo, iData32R, _objExcelBook);
                            lst1.Add(objDataRow["own_company_name"].ToString() + " 小計(会社別) " + objDataRow["row_number_1"].ToString() + "人");
                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                            lst1.Clear();
                            lst1.Add(objDataRow["summary_stamps"].ToString());
                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iSubTotalPosForm4, iData32R, lst1, _objExcelBook);
                            iJ = 1;
                            iLineNum++;
                            break;

                        case "S3": //１次会社
                            _objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iTargetSheetNo, iData32R, _objExcelBook);
                            if (string.IsNullOrEmpty(_objGetHeaderInfo["ForCompanyConfirmation"]))
                            {
                                lst1.Add(objDataRow["first_company_name"].ToString() + " 小計(一次計) " + objDataRow["row_number_2"].ToString() + "人");
                                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                                lst1.Clear();
                                lst1.Add(objDataRow["summary_stamps"].ToString());
                                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iSubTotalPosForm4, iData32R, lst1, _objExcelBook);
                            }
                            else
                            {
                                lst1.Add(objDataRow["first_company_name"].ToString() + " 小計(一次計)");
                                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                                lst1.Clear();
                            }
                            iJ = 1;
                            iLineNum++;
                            break;

                        case "S4": //元請け会社
                            _objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iTargetSheetNo, iData32R, _objExcelBook);
                            if (string.IsNullOrEmpty(_objGetHeaderInfo["ForCompanyConfirmation"]))
                            {
                                lst1.Add(objDataRow["first_company_name"].ToString() + " 小計(元請計) " + objDataRow["row_number_2"].ToString() + "人");
                                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                                lst1.Clear();
                                lst1.Add(objDataRow["summary_stamps"].ToString());
                                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iSubTotalPosForm4, iData32R, lst1, _objExcelBook);
                            }
                            else
                            {
                                lst1.Add(objDataRow["first_company_name"].ToString() + " 小計(元請計)");
                                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iData32NameCol, iData32R, lst1, _objExcelBook);
                                lst1.Clear();
                            }
                            iJ = 1;
                            iLineNum++;
                            break;

                        case "T":   // 総計 - Grand total

                            // iPageCount here is the value as raised after the last page was
                            // added, so the total goes with the page being written.
                            iRNo = this.SetTotalRowForm4(iTotalRowSheetNo, iTargetSheetNo, iPageCount, objDataRow["summary_stamps"].ToString());
                            if (iResultOK < iRNo)
                            {
                                return iRNo; //既にメッセージ出していると思うので、メッセージは表示しなくてもいい
                            }

                            // Setting j4 to the row count makes the loop stop after this pass,
                            // once the loop step adds 1.
                            j4 = _objGetWorkingHistory.Rows.Count;//繰り返しを終了させる
                            iLineNum++;
                            break;
                    }


                    //初期化
                    lst1.Clear();

                    //開始位置に行を加算していく
                    iData32R += 1;
                }
            }//次頁の処理 終

            #endregion

            // Only the success path reaches this line, and it returns 0.
            return iResultOK;
        }
    }
}
