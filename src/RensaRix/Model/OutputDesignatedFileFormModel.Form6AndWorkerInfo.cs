/*
 * Builds two Excel ledgers through _objExcelCreator and the shared _objExcelBook: a worker
 * employment status ledger (Form6) and a worker information ledger with QR images. Both first
 * write header values from _objGetHeaderInfo into cell positions taken from mapping lists. They
 * then fill detail rows from DataTables and stop at the first call whose status is greater than 0,
 * returning that status. ExportForForm6 uses _objExcelBook as it finds it and neither opens nor
 * closes a transaction; it fills a first page and then appends pages from a template sheet.
 * ExportForFormWorkerInfo opens and ends its own transaction, spreads records over pages and
 * copied sheets, and then exports a PDF or xlsx, recording the path in ResultPath and
 * ListTemplateFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Drawing;
using RensaRix.Common;

namespace RensaRix.Model
{
    /// <summary>
    /// 帳票ツール(指定ファイル帳票出力)フォームクラス
    /// </summary>
    public partial class OutputDesignatedFileFormModel: BaseModel
    {
        #region メソッド

        /// <summary>
        /// 帳票ツール(指定ファイル帳票出力)従事者就労状況台帳帳票Excel作成処理を行います。
        /// </summary>
        /// <returns></returns>
        public int ExportForForm6()
        {
            // iRetStatus stays 0 on success; every status check below treats any result greater
            // than it as an error and returns that result at once.
            int iRetStatus = 0;
            int iResult;

            int iTargetSheetNo = iForm6TargetSheetNo;
            int iNextPageSheetNo = iForm6NextPageSheetNo;
            int iSumSheetNo = iForm6SumSheetNo;
            int iTotalRowSheetNo = iForm6TotalRowSheetNo;

            // The number of the page being added. It starts at 1 and is passed to the page, header
            // and total-row helpers, so it must be incremented after each added page.
            int iAdditionalPage = 1;
            
            // Each header row holds the display value and the two position arguments later parsed
            // with int.Parse. The mapping list must not have more entries than
            // iExportTopHeaderCountForm6, or the assignment goes out of range.
            string[,] astrTopHeader = new string[iExportTopHeaderCountForm6, 3];
            int iCountNum = 0;
            foreach (var list in _lstSetTopHeaderDataMappingForm6)
            {
                // Line feeds are stripped so a multi-line header value fits a single cell.
                astrTopHeader[iCountNum, 0] = ApplicationCommon.RemoveLF(_objGetHeaderInfo[list[0]]);
                astrTopHeader[iCountNum, 1] = list[1];
                astrTopHeader[iCountNum, 2] = list[2];
                iCountNum++;
            }

            // Any value other than the exact string "True", including "true", clears the trustee
            // confirmation area instead of showing it.
            if (_objGetHeaderInfo["DispTrusteeConfirmation"] != "True")
            {
                // The mapping must contain a TrusteeConfirmation entry; ToList()[0] throws when
                // none matches.
                List<string> strClearTarget = _lstSetTopHeaderDataMappingForm6.Where(x => x[0] == "TrusteeConfirmation")
                                    .Select(x => x).ToList()[0];
                for (int i = 0; i < 3; i++)
                {
                    // Clears three consecutive cells, advancing the third argument by i from the
                    // mapped position, so the area spans positions p, p+1 and p+2.
                    _objExcelCreator.SetClearInCellHorisontalTr(iTargetSheetNo,
                                                                int.Parse(strClearTarget[1]), int.Parse(strClearTarget[2]) + i,
                                                                8, 0, _objExcelBook);
                }
            }

            for (int i = 0; i < iExportTopHeaderCountForm6; i++)
            {
                var astrHeaderValue = new List<string>() { astrTopHeader[i, 0] };
                // Headers are written before the history query, so a failed write returns before
                // any data is read.
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, 
                                                                        int.Parse(astrTopHeader[i, 1]), int.Parse(astrTopHeader[i, 2]), 
                                                                        astrHeaderValue, 
                                                                        _objExcelBook);
                if (iRetStatus < iResult)
                {
                    return iResult;
                }
            }

            _objGetWorkingHistory = new System.Data.DataTable();

            // Representative output and normal output use different queries, and each reports a
            // different error code when nothing comes back.
            if (!IsRepresentative) {
                GetWorkingHistoryForForm6(out _objGetWorkingHistory);
            } else
            {
                GetWorkingHistoryForForm6ForRepresentative(out _objGetWorkingHistory);
            }

            // An empty result writes no detail rows and returns iErrorNothingRecord for
            // representatives or iErrorGetTwWorkingHistoryRecord otherwise.
            if (_objGetWorkingHistory.Rows.Count == 0)
            {
                if (IsRepresentative) {
                    iRetStatus = iErrorNothingRecord;
                } else
                {
                    iRetStatus = iErrorGetTwWorkingHistoryRecord;
                }
                return iRetStatus;
            }

            // Used as the column argument for subtotal labels and passed to SetNormalRowForm6; it
            // never changes.
            int iSetEndPos = 0;
            // iPos is incremented before each first-page row, so the first row lands at position
            // 23.
            int iPos = 22;

            // Counts S1 rows across the whole report and is never reset, while iRowNumber restarts
            // at 1 after every subtotal row.
            int iWorkerCountRowNumber = 1;
            int iRowNumber = 1;

            var strSumConditions = new List<string>();

            // The first page takes at most iTopPageSetCountForm6 rows. For example, with 5 rows
            // and a capacity of 30, only 5 are processed here.
            int iGetWorkingHistoryCount = iTopPageSetCountForm6;
            if (_objGetWorkingHistory.Rows.Count < iTopPageSetCountForm6){
                iGetWorkingHistoryCount = _objGetWorkingHistory.Rows.Count;
            }

            //並び替え
            var dtGetWorkingHistory = _objGetWorkingHistory.DefaultView;
            if (!IsRepresentative)
            {
                // Rows are ordered by display order and then by row type, so each company's data
                // rows come before its subtotal rows.
                dtGetWorkingHistory.Sort = "display_order, row_type asc";
            } else
            {
                // Representative output also groups rows by construction code before display
                // order.
                dtGetWorkingHistory.Sort = "construction_code, display_order, row_type asc";
            }

            // DataTable.Rows keeps storage order and ignores the view's sort, so the sorted view
            // is copied into a new table. Replacing _objGetWorkingHistory makes every Rows[i]
            // below follow the sorted order.
            DataTable dt3 = dtGetWorkingHistory.ToTable();
            _objGetWorkingHistory.Clear();
            _objGetWorkingHistory = dt3;

            for (int i = 0; i < (iGetWorkingHistoryCount); i++)
            {
                var drGetWorkingHistory = _objGetWorkingHistory.Rows[i];
                // Names are cleaned in the row itself, so the subtotal labels built below contain
                // no line feeds.
                drGetWorkingHistory["own_company_name"] = ApplicationCommon.RemoveLF(drGetWorkingHistory["own_company_name"].ToString());
                drGetWorkingHistory["first_company_name"] = ApplicationCommon.RemoveLF(drGetWorkingHistory["first_company_name"].ToString());
                iPos++;
                switch (drGetWorkingHistory["row_type"].ToString()) {
                    case "S1":        //データ行・会社名
                        {
                            // A failed data row returns immediately and leaves the page partly
                            // written.
                            iResult = SetNormalRowForm6(i, iTargetSheetNo, iSetEndPos, iPos, iRowNumber, iWorkerCountRowNumber);
                            if (iRetStatus < iResult)
                            {
                                return iResult;
                            }
                            iRowNumber++;
                            iWorkerCountRowNumber++;
                            break;
                        }

                    case "S2":        //小計行・会社名
                        {
                            // Copies the subtotal template row from row 0 of the sum sheet over
                            // the current position before any text is written into it.
                            _objExcelCreator.RowPasteByOtherSheetTr(iSumSheetNo, 0, iTargetSheetNo, iPos, _objExcelBook);
                            // Builds the label as own company name, " 小計 ", the worker count from
                            // row_number_1 and "人"; for example "A 小計 3人".
                            strSumConditions.Add(drGetWorkingHistory["own_company_name"]?.ToString() + " 小計 " + drGetWorkingHistory["row_number_1"]?.ToString() + "人");
                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                                                                        iSetEndPos, iPos,
                                                                        strSumConditions,
                                                                        _objExcelBook);
                            // The same list is reused as a one-item buffer, so it must be cleared
                            // before the next value is added.
                            strSumConditions.Clear();
                            strSumConditions.Add(drGetWorkingHistory["summary_stamps"].ToString());
                        _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iSubTotalPosForm6,
                                                                        iPos,
                                                                        strSumConditions, 
                                                                        _objExcelBook);

                                iRowNumber = 1;

                            break;
                        }

                    case "S3":        //小計行・会社名2
                    case "S4":        //小計行・会社名3
                        {

                            _objExcelCreator.RowPasteByOtherSheetTr(iSumSheetNo, 0, iTargetSheetNo, iPos, _objExcelBook);
                            // S4 rows get the "元請小計" label and S3 rows get "小計", both after the
                            // first company name in full-width parentheses.
                            strSumConditions.Add("（" + drGetWorkingHistory["first_company_name"] + "）" + (drGetWorkingHistory["row_type"].ToString() == "S4" ? "　元請小計 " : "　小計 "));

                            _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                                                                        iSetEndPos, iPos,
                                                                        strSumConditions,
                                                                        _objExcelBook);
                            strSumConditions.Clear();
                            // The worker count and stamp total are written only when
                            // ForCompanyConfirmation is null or empty; otherwise the subtotal row
                            // shows the label alone.
                            if (string.IsNullOrEmpty(_objGetHeaderInfo["ForCompanyConfirmation"]))
                            {
                                strSumConditions.Add(drGetWorkingHistory["row_number_2"].ToString());
                                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iWorkerCountSubTotalPosForm6,
                                                                            iPos,
                                                                            strSumConditions, 
                                                                            _objExcelBook);
                                strSumConditions.Clear();
                                strSumConditions.Add(drGetWorkingHistory["summary_stamps"].ToString());
                                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iSubTotalPosForm6,
                                                                            iPos,
                                                                            strSumConditions,
                                                                            _objExcelBook);
                            }
                            iRowNumber = 1;
                            break;
                        }

                    case "T":       //合計行
                        {
                            // Writes the grand total with page number 1, the worker count from
                            // row_number_2 and the summary_stamps value.
                            iResult = SetTotalRowForm6(iTotalRowSheetNo, iTargetSheetNo, iAdditionalPage, drGetWorkingHistory["row_number_2"].ToString(), drGetWorkingHistory["summary_stamps"].ToString());
                            if (iRetStatus < iResult)
                            {
                                return iResult;
                            }
                            // Setting i to the first-page capacity ends this loop after the loop's
                            // i++. The second-page block still runs whenever the table has more
                            // rows than iTopPageSetCountForm6.
                            i = iTopPageSetCountForm6;
                            break;
                        }
                }
                // Clears the buffer after every row, so no label carries over to the next subtotal
                // row.
                strSumConditions.Clear();
            }

            // 2ページ目以降
            if (iTopPageSetCountForm6 < _objGetWorkingHistory.Rows.Count)
            {
                // ページ追加
                AddNextPageForm6(iNextPageSheetNo, iTargetSheetNo, iAdditionalPage);

                iResult = SetNextPageHeaderForm6(iTargetSheetNo, iAdditionalPage);
                if (iRetStatus < iResult)
                {
                    return iResult;
                }

                iAdditionalPage++;

                // iNextPageCount counts the rows placed on the current added page, counting every
                // row type, and starts at 1.
                int iNextPageCount = 1;
                iPos = i2PageStartPosForm6;

                for (int i = iTopPageSetCountForm6; i < _objGetWorkingHistory.Rows.Count; i++)
                {
                    // Once iNextPageSetCountForm6 rows have been placed, the count exceeds the
                    // capacity and another page is appended before the current row is written.
                    if (iNextPageSetCountForm6 < iNextPageCount)
                    {
                        // ページ追加
                        AddNextPageForm6(iNextPageSheetNo, iTargetSheetNo, iAdditionalPage);

                        iResult = SetNextPageHeaderForm6(iTargetSheetNo, iAdditionalPage);
                        if (iRetStatus < iResult)
                        {
                            return iResult;
                        }

                        // The start position moves by one page span for each page already added.
                        // When page 2 is added, iAdditionalPage is 2, so rows start at
                        // i2PageStartPosForm6 + iNextPageForm6.
                        iPos = i2PageStartPosForm6 + iNextPageForm6 * (iAdditionalPage - 1);

                        iAdditionalPage++;
                        iNextPageCount = 1;
                    }

                    var drGetWorkingHistory = _objGetWorkingHistory.Rows[i];
                    drGetWorkingHistory["own_company_name"] = ApplicationCommon.RemoveLF(drGetWorkingHistory["own_company_name"].ToString());
                    drGetWorkingHistory["first_company_name"] = ApplicationCommon.RemoveLF(drGetWorkingHistory["first_company_name"].ToString());

                    switch (drGetWorkingHistory["row_type"].ToString())
                    {
                        case "S1":        //データ行・会社名
                            {
                                // The row and worker counters continue from the first page; only
                                // iRowNumber is reset, and only by subtotal rows.
                                iResult = SetNormalRowForm6(i, iTargetSheetNo, iSetEndPos, iPos, iRowNumber, iWorkerCountRowNumber);
                                if (iRetStatus < iResult)
                                {
                                    return iResult;
                                }
                                iRowNumber++;
                                iWorkerCountRowNumber++;
                                iNextPageCount++;
                                break;
                            }

                        case "S2":        //小計行・会社名
                            {
                                _objExcelCreator.RowPasteByOtherSheetTr(iSumSheetNo, 0, iTargetSheetNo, iPos, _objExcelBook);
                                strSumConditions.Add(drGetWorkingHistory["own_company_name"].ToString() + " 小計 " + drGetWorkingHistory["row_number_1"].ToString() + "人");
                                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                                                                            iSetEndPos, iPos,
                                                                            strSumConditions,
                                                                            _objExcelBook);
                                strSumConditions.Clear();
                                strSumConditions.Add(drGetWorkingHistory["summary_stamps"].ToString());
                                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                                                                            iSubTotalPosForm6,
                                                                            iPos,
                                                                            strSumConditions,
                                                                            _objExcelBook);
                                iRowNumber = 1;
                                iNextPageCount++;
                                break;
                            }

                        case "S3":        //小計行・会社名2
                        case "S4":        //小計行・会社名3
                            {
                                _objExcelCreator.RowPasteByOtherSheetTr(iSumSheetNo, 0, iTargetSheetNo, iPos, _objExcelBook);
                                strSumConditions.Add("（" + drGetWorkingHistory["first_company_name"] + "）" + (drGetWorkingHistory["row_type"].ToString() == "S4" ? "　元請小計 " : "　小計 "));
                                _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                                                                            iSetEndPos, iPos,
                                                                            strSumConditions,
                                                                            _objExcelBook);
                                strSumConditions.Clear();
                                if (string.IsNullOrEmpty(_objGetHeaderInfo["ForCompanyConfirmation"]))
                                {
                                    strSumConditions.Add(drGetWorkingHistory["row_number_2"].ToString());
                                    _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo,
                                                                                iWorkerCountSubTotalPosForm6,
                                                                                iPos,
                                                                                strSumConditions,
                                                                                _objExcelBook);
                                    strSumConditions.Clear();
                                    strSumConditions.Add(drGetWorkingHistory["summary_stamps"].ToString());
                                    _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, 
                                                                                iSubTotalPosForm6,
                                                                                iPos,
                                                                                strSumConditions,
                                                                                _objExcelBook);
                                }
                                iRowNumber = 1;
                                iNextPageCount++;
                                break;
                            }

                        case "T":        //合計行
                            {
                                iResult = SetTotalRowForm6(iTotalRowSheetNo, iTargetSheetNo, iAdditionalPage, drGetWorkingHistory["row_number_2"].ToString(), drGetWorkingHistory["summary_stamps"].ToString());
                                if (iRetStatus < iResult)
                                {
                                    return iResult;
                                }
                                // Setting i to the row count ends the loop, so any rows sorted
                                // after the total row are not written.
                                i = (_objGetWorkingHistory.Rows.Count);
                                iNextPageCount++;
                                break;
                            }
                    }
                    strSumConditions.Clear();
                    // On added pages iPos moves after each row is written, unlike the first page,
                    // where it moves before.
                    iPos++;
                }
            }
            return iRetStatus;
        }

        /// <summary>
        /// 帳票ツール(指定ファイル帳票出力)従事者情報台帳帳票Excel作成処理を行います。
        /// </summary>
        /// <returns></returns>
        public int ExportForFormWorkerInfo()
        {
            int iRetStatus = 0;
            // Opens the worker info template workbook into _objExcelBook; every Tr call below
            // works on that book until EndTran.
            int iResult = _objExcelCreator.StartTran(0,
                                                    _objExcelCreator.ActiveWorkBookNameFormWorkerInfo.ToString(),
                                                    out _objExcelBook);

            if (iRetStatus < iResult)
            {
                NLogger.Error("トランザクション開始エラー。10010: iRetStatus = " + iResult);
                return iResult;
            }

            // Uses the same header mapping layout as Form6, written to sheet 0.
            string[,] astrTopHeader = new string[iExportTopHeaderCountFormWorkerInfo, 3];
            int iCountNum = 0;
            foreach (var list in _lstSetHeaderDataMappingFormWorkerInfo)
            {
                astrTopHeader[iCountNum, 0] = ApplicationCommon.RemoveLF(_objGetHeaderInfo[list[0].ToString()]);
                astrTopHeader[iCountNum, 1] = list[1].ToString();
                astrTopHeader[iCountNum, 2] = list[2].ToString();
                iCountNum++;
            }

            for (int i = 0; i < iExportTopHeaderCountFormWorkerInfo; i++)
            {
                var astrHeaderValue = new List<string>() { astrTopHeader[i, 0] };
                iResult = _objExcelCreator.SetDataInCellHorisontalTr(0,
                                                                    int.Parse(astrTopHeader[i, 1]), int.Parse(astrTopHeader[i, 2]),
                                                                    astrHeaderValue,
                                                                    _objExcelBook);
                if (iRetStatus < iResult)
                {
                    NLogger.Error("_objExcelCreator.SetDataInCellHorisontalTr エラー。10020: i = " + i.ToString() + ", iRetStatus = " + iResult);
                    return iResult;
                }
            }

            // 従事者情報台帳ヘッダ取得
            DataTable dtWworkerReport = new System.Data.DataTable();
            // The header query supplies the path of the header QR image; an empty result is
            // reported with iErrorGetTwWorkingHistoryRecord.
            GetWworkerReportHeader(out dtWworkerReport);

            if (dtWworkerReport.Rows.Count == 0)
            {
                iRetStatus = iErrorGetTwWorkingHistoryRecord;
                NLogger.Error("GetWworkerReportHeaderエラー。10030: iRetStatus = " + iRetStatus);
                return iRetStatus;
            }

            // ヘッダーQRイメージを出力
            Image objQrFileImage = Image.FromFile(dtWworkerReport.Rows[0]["header_qr_image_path"].ToString());
            // Places the header QR at column G on the row iFirstHeaderQrImagePos.
            _objExcelCreator.SetImageInCellHorisontalTr(0,
                                        string.Format("G{0}", iFirstHeaderQrImagePos),
                                        objQrFileImage,
                                        iHeaderQrImageSize,
                                        _objExcelBook);

            // 従事者情報台帳記資本文取得
            DataTable dtWworkerReportStatement = new DataTable();
            GetWworkerReportStatement(out dtWworkerReportStatement);

            // iRows is the number of worker records; many sizes below are derived from it.
            int iRows = dtWworkerReportStatement.Rows.Count;

            if (iRows == 0)
            {
                iRetStatus = iErrorGetTwWorkingHistoryRecord;
                NLogger.Error("GetWworkerReportStatementエラー。10040: iRetStatus = " + iRetStatus);
                return iRetStatus;
            }

            // 一時作業用ページ数を追加
            if (iRows > iRowsLimitInSheetFormWorkerInfo)
            {
                string strSheetName;
                _objExcelCreator.GetSheetNameTr(0, out strSheetName, _objExcelBook);
                // Ceiling division gives the number of sheets needed. For example, 250 rows with a
                // limit of 100 gives 2 remainder 50, so 3 sheets.
                int iMaxSheetCount = iRows / iRowsLimitInSheetFormWorkerInfo;
                if (iRows % iRowsLimitInSheetFormWorkerInfo != 0)
                {
                    iMaxSheetCount = iMaxSheetCount + 1;
                }

                // Sheet 0 already exists, so only the extra sheets are copied. These are named
                // with the suffixes "_2", "_3" and so on after the original sheet name.
                for (int i = 1; i < iMaxSheetCount; i++)
                {
                    string strNewSheetName = strSheetName + "_" + (i + 1).ToString();
                    _objExcelCreator.CopySheetTr(0, strNewSheetName, _objExcelBook);
                }
            }

            // 行調整(合計行が10行以上の場合、改ページを入れるため、調整)
            int iInputRows = Convert.ToInt32(Math.Ceiling(dtWworkerReportStatement.Rows.Count / 10.0));

            // 10以上の場合は改ページを追加
            if (iInputRows > 1)
            {
                // Runs only when there are more than ten records. It receives the record count and
                // the header image so the added pages can be prepared.
                AddPageFormWorkerInfo(dtWworkerReportStatement.Rows.Count, objQrFileImage);
            }

            // The loop runs to a full multiple of ten, so 23 records fill 30 slots, and the last 7
            // show only their number.
            int iInputCount = iInputRows * 10;

            // 出力基準位置
            int iPos = 15;

            // 行数初期値
            int iPosAdjust = 1;

            //ページ初期値
            int iPageCount = 1;

            // 改ページ位置調整
            int PageCountAdjust = 0;

            // 協力会契約コード取得
            string strKyosaiKeiyakuCode = _objGetHeaderInfo["kyosai_keiyaku_code"];

            // 協力会契約名取得
            string strKyosaiKeiyakuName = _objGetHeaderInfo["kyosai_keiyaku_name"];

            // 「明細部出力」
            for (int i = 0; i < iInputCount; i++)
            {
                // 改ページ時の基準位置調整
                if (iPosAdjust > 10)
                {
                    // After ten records, the next page starts iNextPageAdjustFormWorkerInfo rows
                    // further down for each page already filled. The second page starts at 15 +
                    // iNextPageAdjustFormWorkerInfo.
                    iPos = 15 + iNextPageAdjustFormWorkerInfo * iPageCount;
                    iPosAdjust = 1;
                    iPageCount++;
                }

                // 「枚数超え分は、改ページ」
                if (iPageCount > iPageLimitInSheetFormWorkerInfo)
                {
                    PageCountAdjust++;
                    iPageCount = 1;
                    iPos = 15;
                }

 // No出力
                int iNo = i + 1;
                // The running number is written for every slot, including the padding slots beyond
                // the last record.
                _objExcelCreator.SetDataInCellHorisontalTr(PageCountAdjust,
                                                            0, iPos,
                                                            new List<int>() { iNo },
                                                            _objExcelBook);

                // Padding slots advance three rows but do not count toward iPosAdjust. They all
                // fall within the final block of ten, so no page break is needed among them.
                if (iRows - 1 < i)
                {
                    iPos += 3;
                    continue;
                }
                var drWorkerReport = dtWworkerReportStatement.Rows[i];

                // 協力会契約コード出力               
                _objExcelCreator.SetDataInCellHorisontalTr(PageCountAdjust,
                                                            1, iPos,
                                                            new List<string>() { strKyosaiKeiyakuCode },
                                                            _objExcelBook);
                // 協力会契約名出力
                _objExcelCreator.SetDataInCellHorisontalTr(PageCountAdjust,
                                                            3, iPos,
                                                            new List<string>() { ApplicationCommon.RemoveLF(strKyosaiKeiyakuName) },
                                                            _objExcelBook);
                // 作業員コード出力
                _objExcelCreator.SetDataInCellHorisontalTr(PageCountAdjust,
                                                            1, iPos + 2,
                                                            new List<string>() { ApplicationCommon.GetKyosaiWorkerCodeWithHyphen(drWorkerReport["kyosai_worker_code"].ToString()) },
                                                            _objExcelBook);
 

                // 作業員名出力
                string strWorkerName = drWorkerReport["last_name"].ToString() + "　" + drWorkerReport["first_name"].ToString();
                _objExcelCreator.SetDataInCellHorisontalTr(PageCountAdjust,
                                                            3, iPos + 2,
                                                            new List<string>() { strWorkerName },
                                                            _objExcelBook);
                // QRイメージを出力
                Image objWorkerQrImage = Image.FromFile(drWorkerReport["worker_qr_image_path"].ToString());
                _objExcelCreator.SetImageInCellHorisontalTr(PageCountAdjust,
                                                            string.Format("G{0}", iPos + 2),
                                                            objWorkerQrImage,
                                                            iStatementQrImageSize,
                                                            _objExcelBook);
                iPos += 3;
                iPosAdjust++;
            }

            // 従事者情報台帳フッタ取得
            DataTable dtWworkerReportFooter = new DataTable();
            // Footer rows supply one page QR image each; an empty result stops before EndTran with
            // error code 10050.
            GetWworkerReportFooter(out dtWworkerReportFooter);

            if (dtWworkerReportFooter.Rows.Count == 0)
            {
                iRetStatus = iErrorGetTwWorkingHistoryRecord;
                NLogger.Error("GetWworkerReportFooterエラー。10050: iRetStatus = " + iRetStatus);
                return iRetStatus;
            }

            // フッター部出力
            PageCountAdjust = 0;
            iPageCount = 1;
            foreach (DataRow dr in dtWworkerReportFooter.Rows)
            {
                if (iPageCount > iPageLimitInSheetFormWorkerInfo)
                {
                    PageCountAdjust++;
                    iPageCount = 1;
                }

                // QRイメージを出力
                Image objWorkerQrFile = Image.FromFile(dr["page_qr_image_path"].ToString());
                // Page QRs sit 58 rows apart in column E, starting at row 48. Page 3 of a sheet
                // gets cell E164.
                _objExcelCreator.SetImageInCellHorisontalTr(PageCountAdjust,
                                            string.Format("E{0}", 48 + 58 * (iPageCount - 1)),
                                            objWorkerQrFile,
                                            iFooterQrImageSize,
                                            _objExcelBook);


                iPageCount++;

            }

            // Ends the transaction on the workbook before any export; a failure is logged with
            // code 10060 and returned.
            iResult = _objExcelCreator.EndTran(_objExcelBook);
            if ( (iRetStatus < iResult) )
            {

                NLogger.Error("トランザクション終了エラーエラー。10060: iRetStatus = " + iResult);
                return iResult;
            }

            // The output file name comes from GetExportFileNameWorkerInfo, using the form's file
            // name prefix.
            string strExportFileName = GetExportFileNameWorkerInfo(_stExportTargetFileNameHeaderFormWorkerInfo);

            Define.HashMap hHashMap = new Define.HashMap();

            // Output kind 1 produces a PDF and kind 2 copies the xlsx. Any other value writes no
            // file but still adds an empty map to ListTemplateFile.
            switch (_iOutputKind)
            {
                case 1:
                    _objExcelCreator.CreatePdfFromExcelFile(_objExcelCreator.ActiveWorkBookName,
                                                            strExportFileName + FileNameExtentionPdf, 0);
                    if (!string.IsNullOrEmpty(OutputPath) && !OutputPath.Equals(WorkSpacePath))
                    {
                        // Reads the PDF from WorkSpacePath and copies it to OutputPath,
                        // overwriting any existing file. This is skipped when OutputPath is empty
                        // or equals the workspace.
                        File.Copy(Path.Combine(WorkSpacePath, strExportFileName + FileNameExtentionPdf),
                            Path.Combine(OutputPath, strExportFileName + FileNameExtentionPdf), true);
                    }
                    ResultPath = Path.Combine(OutputPath, strExportFileName + FileNameExtentionPdf);
                    hHashMap.Put("OutputFileName", Path.Combine(OutputPath, strExportFileName + FileNameExtentionPdf));
                    break;
                case 2:
                    // Copies the finished workbook itself to OutputPath with the xlsx extension,
                    // overwriting any existing file.
                    File.Copy(_objExcelCreator.ActiveWorkBookName,
                            Path.Combine(OutputPath, strExportFileName + FileNameExtentionXlsx), true);
                    ResultPath = Path.Combine(OutputPath, strExportFileName + FileNameExtentionXlsx);
                    hHashMap.Put("OutputFileName", Path.Combine(OutputPath, strExportFileName + FileNameExtentionXlsx));
                    break;
            }
            // Records the output path under the key "OutputFileName" so later steps can find the
            // generated file.
            ListTemplateFile.Add(hHashMap);
            return iRetStatus;
        }
        #endregion
    }
}
