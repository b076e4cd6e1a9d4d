/*
 * Builds the extra pages of several report workbooks, reads their data from SQLite and makes the
 * export file names. The AddNextPage routines extend a destination sheet for page iPageCount. They
 * paste template rows from another sheet at an offset that grows linearly with the page number,
 * re-anchor a few fixed blocks and set the page break. The SetNextPageHeader routines then write
 * header values at that same per-page offset. These routines share _objExcelCreator, _objExcelBook
 * and _objGetHeaderInfo, and the query helpers all run their SQL through GetListFromSqlite, which
 * logs and rethrows SQLite errors.
 */
using ExcelCreateTools;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2201;
using RensaRix.Model.Sql;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NLog;
using System.Data;
using System.Data.SQLite;
using BrisaTra;


namespace RensaRix.Model
{

    public partial class OutputDesignatedFileFormModel : BaseModel
    {

        #region 再下請負通知書（様式第４号）第２ヘッダー以降をページ送り
        /// <summary>
        /// Adds page iPageCount by copying iNextPageForm4 + 1 template rows, re-pasting two blocks
        /// and setting a page break. Let N be iNextPageForm4 and p be iPageCount. Both branches
        /// paste to row N*p + i, because (N+1)*1 + i - 1 and (N+1)*p - (p-1) + i - 1 both reduce to
        /// it. With N = 30 and p = 2, template row i lands at 60 + i.
        /// </summary>
        private void AddNextPageForm4( int iNextPageSheetNo, int iDestSheetNo, int iPageCount)
        {
            int intRow = 0;     //!< 行数

            if (iPageCount == 1)
            {
                for (int i = 0; i < iNextPageForm4 + 1; i++)
                {
                    _objExcelCreator.RowPasteByOtherSheetTr(iNextPageSheetNo, i, iDestSheetNo, (iNextPageForm4 + 1) * iPageCount + i - 1, _objExcelBook);
                }
                // On the first page the A22:AN23 block goes to the fixed address A63; later pages
                // compute its row from the N*p base instead.
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "A22:AN23", iDestSheetNo, "A" + 63, _objExcelBook);
                // The E10:Z15 block starts at iNextPageJigyosyaIdPosForm4 on the first page and
                // moves down by iNextPageAdjustForm4 for each further page.
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "E10:Z15", iDestSheetNo, "E" + iNextPageJigyosyaIdPosForm4, _objExcelBook);
                intRow = iTopPageForm4 + 1;   //ページブレイクする予定のインデックスを指定します。

                _objExcelCreator.SetPageBreakTr(iDestSheetNo, intRow, 0, _objExcelBook);    //!< 改ページ設定
            }
            else
            {
                for (int i = 0; i < iNextPageForm4 + 1; i++)
                {
                    _objExcelCreator.RowPasteByOtherSheetTr(iNextPageSheetNo, i, iDestSheetNo, (iNextPageForm4 + 1) * iPageCount - (iPageCount - 1) + i - 1, _objExcelBook);
                }
                // Keeps the A22:AN23 block tied to the pasted rows: its row is N*p +
                // iNextPageSetStartForm4 - 2.
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "A22:AN23", iDestSheetNo, "A" + ((iNextPageForm4 + 1) * iPageCount - (iPageCount - 1) + iNextPageSetStartForm4 - 2), _objExcelBook);
                // This block steps by iNextPageAdjustForm4 per page, not by the N used for the row
                // paste, so the two strides are set independently.
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "E10:Z15", iDestSheetNo, "E" + (iNextPageJigyosyaIdPosForm4 + (iNextPageAdjustForm4) * (iPageCount - 1)), _objExcelBook);
                // The break row grows by N per page from iTopPageForm4 + 1; at p = 1 this formula
                // gives the same row as the first branch.
                intRow = iTopPageForm4 + (iNextPageForm4) * (iPageCount - 1) + 1;   //ページブレイクする予定のインデックスを指定します。

                _objExcelCreator.SetPageBreakTr(iDestSheetNo, intRow, 0, _objExcelBook);    //!< 改ページ設定
            }
        }
        #endregion

        #region 再下請負通知書（様式第５号）第２ヘッダー以降をページ送り
        /// <summary>
        /// Same scheme as the form 4 routine, with M = iNextPageAdjustForm5: M + 1 template rows go
        /// to row M*p + i in both branches. With M = 50 and p = 3 that is row 150 + i. This routine
        /// also resets the print area on every call, and it fills the page through SetExcel5Func
        /// when func is non-null.
        /// </summary>
        private void AddNextPageForm5( int iNextPageSheetNo, int iDestSheetNo, int iPageCount, FuncInitialValueForExcel5 func)
        {
            if (iPageCount == 1)
            {
                for (int i = 0; i < iNextPageAdjustForm5 + 1; i++)
                {
                    _objExcelCreator.RowPasteByOtherSheetTr(iNextPageSheetNo, i, iDestSheetNo, (iNextPageAdjustForm5 + 1) * iPageCount + i - 1, _objExcelBook);
                }
                // On the first page the B and AP blocks sit at the fixed row 60; later pages use
                // M*p + iNextPageSetCountForm5 + 14.
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "B24:H25", iDestSheetNo, "B" + 60, _objExcelBook);
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "AP24:AP25", iDestSheetNo, "AP" + 60, _objExcelBook);
                // D16:AD17 is always placed four rows below the D12:E13 block, in both branches.
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "D12:E13", iDestSheetNo, "D" + iNextPageJigyosyaIdPosForm5, _objExcelBook);
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "D16:AD17", iDestSheetNo, "D" + (iNextPageJigyosyaIdPosForm5 + 4), _objExcelBook);
                // On the first page the break is at M + 1 and the print area ends at row M.
                _objExcelCreator.SetPageBreakTr(iDestSheetNo, iNextPageAdjustForm5 + 1, 0, _objExcelBook);    //!< 改ページ設定
                _objExcelCreator.SetPrintAreaTr(iDestSheetNo, 0, 0, iMaxColumnPosForm5, iNextPageAdjustForm5, _objExcelBook);    //!< 改ページ設定
            }
            else
            {
                for (int i = 0; i < iNextPageAdjustForm5 + 1; i++)
                {
                    _objExcelCreator.RowPasteByOtherSheetTr(iNextPageSheetNo, i, iDestSheetNo, (iNextPageAdjustForm5 + 1) * iPageCount - (iPageCount - 1) + i - 1, _objExcelBook);
                }
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "B24:H25", iDestSheetNo, "B" + (iNextPageAdjustForm5 * iPageCount + iNextPageSetCountForm5 + 14), _objExcelBook);
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "AP24:AP25", iDestSheetNo, "AP" + (iNextPageAdjustForm5 * iPageCount + iNextPageSetCountForm5 + 14), _objExcelBook);
                // The D blocks move down by M for each page after the first, starting from
                // iNextPageJigyosyaIdPosForm5.
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "D12:E13", iDestSheetNo, "D" + (iNextPageJigyosyaIdPosForm5 + iNextPageAdjustForm5 * (iPageCount - 1)), _objExcelBook);
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "D16:AD17", iDestSheetNo, "D" + (iNextPageJigyosyaIdPosForm5 + iNextPageAdjustForm5 * (iPageCount - 1) + 4), _objExcelBook);

                // The break is at M*p + 1, and the print area ends two rows above it. With M = 50
                // and p = 3, the break is at 151 and the area ends at 149. At p = 1 this formula
                // would end the area at M - 1, whereas the first branch uses M.
                int iPageBreak = iNextPageAdjustForm5 + 1 + (iNextPageAdjustForm5) * (iPageCount - 1);
                _objExcelCreator.SetPageBreakTr(iDestSheetNo, iPageBreak, 0, _objExcelBook);    //!< 改ページ設定
                _objExcelCreator.SetPrintAreaTr(iDestSheetNo, 0, 0, iMaxColumnPosForm5, iPageBreak - 2, _objExcelBook);    //!< 改ページ設定
            }

            //初回呼び出しのみ
            if (func != null)
            {
                // Nothing here depends on func: when it is null, only the fill is skipped and the
                // paste, break and print-area steps above still run.
                SetExcel5Func(iDestSheetNo, false, func, false, iPageCount);
            }

        }
        #endregion

        #region 現場入場者受付簿第２ヘッダー以降をページ送り
        /// <summary>
        /// Form 6 variant that copies K = iNextPageForm6 rows per call, with no extra row, from
        /// base A = iNextPageAdjustForm6. Page p rows land at A + K*(p-1) + i, and at p = 1 this
        /// equals the A*1 + i of the first branch. With A = 40, K = 35 and p = 3, row i lands at
        /// 110 + i.
        /// </summary>
        private void AddNextPageForm6( int iNextPageSheetNo, int iDestSheetNo, int iPageCount)
        {
            int intRow = 0;     //!< 行数

            if (iPageCount == 1)
            {
                for (int i = 0; i < iNextPageForm6; i++)
                {
                    _objExcelCreator.RowPasteByOtherSheetTr(iNextPageSheetNo, i, iDestSheetNo, iNextPageAdjustForm6 * iPageCount + i, _objExcelBook);
                }
                // The first page uses the fixed anchor A53; later pages place A13:AK14 at A +
                // K*(p-1) + iNextPageSetStartForm6 - 1.
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "A13:AK14", iDestSheetNo, "A53", _objExcelBook);
                intRow = iTopPageForm6 + 1;   //ページブレイクする予定のインデックスを指定します。

                _objExcelCreator.SetPageBreakTr(iDestSheetNo, intRow, 0, _objExcelBook);    //!< 改ページ設定
            }
            else
            {
                for (int i = 0; i < iNextPageForm6; i++)
                {
                    _objExcelCreator.RowPasteByOtherSheetTr(iNextPageSheetNo, i, iDestSheetNo, iNextPageAdjustForm6 + iNextPageForm6 * (iPageCount - 1) + i, _objExcelBook);
                }
                _objExcelCreator.PasteRangeTr(iNextPageSheetNo, "A13:AK14", iDestSheetNo, "A" + (iNextPageAdjustForm6 + iNextPageForm6 * (iPageCount - 1) + iNextPageSetStartForm6 - 1), _objExcelBook);
                // The break grows by K per page, the same stride as the row paste above.
                intRow = iTopPageForm6 + iNextPageForm6 * (iPageCount - 1) + 1;   //ページブレイクする予定のインデックスを指定します。

                _objExcelCreator.SetPageBreakTr(iDestSheetNo, intRow, 0, _objExcelBook);    //!< 改ページ設定
            }
        }
        #endregion

        #region 作業員名簿コピーサブルーチン
        /// <summary>
        /// Adds roster pages for workers beyond the first ten, at ten workers per page, starting on
        /// sheet 0. Each sheet is closed once it holds iPageLimitInSheetFormWorkerInfo pages. Each
        /// added page inserts template rows at the running offset, sets a break, copies A1:G58
        /// below and optionally places the image in column G.
        /// </summary>
        private void AddPageFormWorkerInfo(int workerCount, Image image)
        {
            //１０行ページ単位の最終ページ表示位置
            int lastPage = Convert.ToInt32(Math.Ceiling(workerCount / 10d));

            //１枚しかない場合はRETURN
            if (lastPage == 1)
            {
                return;
            }

            // Offset of the next block within the current sheet. It starts one stride down, grows
            // by iNextPageAdjustFormWorkerInfo per copied page and is reset when a new sheet
            // starts.
            int iNextPageAdjustTemp = iNextPageAdjustFormWorkerInfo;    //ページ送りカウンタ(元は1Pづつ送るが、２Pめイテレータが加減したら書き換える事）

            //ページ送りマッピング加算
            int iTargetSheetNo = 0;

            //ページ離れ切りかえ
            int iPrintExcelpagemax = 2;
            // Set when a sheet switch falls on the last page, so the trailing print-area call is
            // skipped; the loop has already set that area.
            bool flgEnd = false;

            //処理実施
            for (int i = 2; i <= lastPage; i++)
            {
                // iPrintExcelpagemax is the page count of the current sheet plus one, so this
                // fires once the sheet is full. The print area then covers 58 rows per page; a
                // value of 4 ends it at 58*3-1 = 173.
                if (iPrintExcelpagemax > iPageLimitInSheetFormWorkerInfo)
                {
                    //シートNo、開始列、開始行、終了列、終了行、Book情報
                    _objExcelCreator.SetPrintAreaTr(iTargetSheetNo, 0, 0, iMaxColumnPosFormWorkerInfo, 58 * (iPrintExcelpagemax - 1) - 1, _objExcelBook);
                    iTargetSheetNo++;
                    // A switch on the last page leaves nothing to copy onto the new sheet.
                    if (i == lastPage)
                    {
                        flgEnd = true;
                        break;
                    }
                    // Page i gets no inserted block here: i is advanced, so the copy below belongs
                    // to the next page and goes at the new sheet's first offset.
                    i++;
                    iPrintExcelpagemax = 2;//２回つかう
                    iNextPageAdjustTemp = iNextPageAdjustFormWorkerInfo;
                }

                // Rows iNextPageFormWorkerInfo down to 0 are inserted, highest index first, all at
                // the same target offset.
                for (int j = iNextPageFormWorkerInfo; 0 <= j; j--)
                {
                    _objExcelCreator.RowCopyToInsertTr(iTargetSheetNo, j, iNextPageAdjustTemp, _objExcelBook);
                }

                _objExcelCreator.SetPageBreakTr(iTargetSheetNo, iNextPageAdjustTemp + 1, 0, _objExcelBook);    //!< 改ページ設定
                // Copies the A1:G58 template content to the block starting at A{offset+1}; with an
                // offset of 60 the target is A61:G119.
                _objExcelCreator.CopyRangeTr(iTargetSheetNo, "A1:G58", string.Format("A{0}:G{1}", iNextPageAdjustTemp + 1, iNextPageAdjustTemp + 59), _objExcelBook);
                if (image != null)
                {
                    // The image row is iFirstHeaderQrImagePos shifted by the same offset, so each
                    // page gets it at the same relative row.
                    _objExcelCreator.SetImageInCellHorisontalTr(iTargetSheetNo, string.Format("G{0}", (iFirstHeaderQrImagePos + iNextPageAdjustTemp)), image, iHeaderQrImageSize, _objExcelBook);
                }
                iNextPageAdjustTemp = iNextPageAdjustTemp + iNextPageAdjustFormWorkerInfo;
                iPrintExcelpagemax++;
            }

            if (flgEnd)
            {
                return;
            }

            // Closes the print area of the sheet that was still being filled when the loop ran to
            // its end.
            _objExcelCreator.SetPrintAreaTr(iTargetSheetNo, 0, 0, iMaxColumnPosFormWorkerInfo, 58 * (iPrintExcelpagemax - 1) - 1, _objExcelBook);
        }
        #endregion

        #region 再下請負通知書（様式第４号）第２ヘッダー以降空文字セット
        /// <summary>
        /// 再下請負通知書（様式第４号）第２ヘッダー以降空文字セット
        /// </summary>
        private int SetNextPageHeaderForm4(int iTargetSheetNo, int iPageCount)
        {

            int iRetOutValueHorisontalTr = 0;       //Excelへデータ出力機能戻り値

            // Each mapping entry is three strings: a key into _objGetHeaderInfo, a coordinate used
            // as is, and a coordinate shifted per page. The list must hold exactly
            // iExportNextHeaderCountForm4 entries. More entries overflow this array, and fewer
            // leave null slots that int.Parse rejects.
            string[,] aryNextPgData = new string[iExportNextHeaderCountForm4, 3];     //!< 第２ヘッダー以降の設定データ
            int iNextPgCnt = 0; //!<ページ送り回数

            foreach (List<string> pstLstMapping in _lstSetNextPgHeaderDataMappingForm4)
            {
                //一度、メモリ内に吐き出す
                aryNextPgData[iNextPgCnt, 0] = ApplicationCommon.RemoveLF(_objGetHeaderInfo[pstLstMapping[0].ToString()]);   //列
                aryNextPgData[iNextPgCnt, 1] = pstLstMapping[1].ToString(); //行
                if (iPageCount == 1)
                {
                    // The shift is (N+1)*p on the first page and (N+1)*p - (p-1) = N*p + 1
                    // afterwards, and both equal N + 1 at p = 1. With N = 30 and p = 2, an entry
                    // of 5 becomes 66, one more than 5 plus the first row AddNextPageForm4 pastes
                    // to.
                    aryNextPgData[iNextPgCnt, 2] = (int.Parse(pstLstMapping[2].ToString()) + (iNextPageForm4+1) * iPageCount).ToString(); //列
                }
                else
                {
                    aryNextPgData[iNextPgCnt, 2] = (int.Parse(pstLstMapping[2].ToString()) + (iNextPageForm4+1) * iPageCount - (iPageCount - 1)).ToString(); //列
                }

                iNextPgCnt++;//ページ送りカウンターカウントアップ
            }

            //ページ送りマッピング加算
            int iRetMapping = 0; //!< 出力戻り値

            //メモリより２次元配列に入っているデータを順次取り出す
            for (int i = 0; i < iExportNextHeaderCountForm4; i++)
            {
                List<string> strDataRow = new List<string>();
                strDataRow.Add(aryNextPgData[i, 0]);

                // The stored strings are parsed back to int here, so a non-numeric mapping entry
                // throws FormatException.
                iRetOutValueHorisontalTr = _objExcelCreator.SetDataInCellHorisontalTr( iTargetSheetNo, int.Parse(aryNextPgData[i, 1]), int.Parse(aryNextPgData[i, 2]), strDataRow, _objExcelBook);

                // Stops at the first call that returns a positive value and passes it back,
                // leaving later cells unwritten; otherwise the method returns 0.
                if (iRetMapping < iRetOutValueHorisontalTr)
                {
                    return iRetOutValueHorisontalTr;
                }
            }

            return iRetMapping;
        }
        #endregion

        #region 再下請負通知書（様式第６号）第２ヘッダー以降空文字セット
        /// <summary>
        /// 再下請負通知書（様式第６号）第２ヘッダー以降空文字セット
        /// </summary>
        private int SetNextPageHeaderForm6(int iTargetSheetNo, int iPageCount)
        {

            int iRetOutValueHorisontalTr = 0;    //Excelへデータ出力機能戻り値

            // Same three-string mapping layout and the same count precondition as form 4, checked
            // against iExportNextHeaderCountForm6.
            string[,] aryNextPgData = new string[iExportNextHeaderCountForm6, 3];     //!< 第２ヘッダー以降の設定データ
            int iNextPgCnt = 0; //!<ページ送り回数

            foreach (List<string> pstLstMapping in _lstSetNextPgHeaderDataMappingForm6)
            {
                //一度、メモリ内に吐き出す
                aryNextPgData[iNextPgCnt, 0] = ApplicationCommon.RemoveLF(_objGetHeaderInfo[pstLstMapping[0].ToString()]);   //列
                aryNextPgData[iNextPgCnt, 1] = pstLstMapping[1].ToString(); //行
                if (iPageCount == 1)
                {
                    // The shift is A*p on the first page and A + K*(p-1) afterwards; both give A
                    // at p = 1 and match the base AddNextPageForm6 pastes page p at.
                    aryNextPgData[iNextPgCnt, 2] = (int.Parse(pstLstMapping[2].ToString()) + iNextPageAdjustForm6 * iPageCount).ToString(); //列
                }
                else
                {
                    aryNextPgData[iNextPgCnt, 2] = (int.Parse(pstLstMapping[2].ToString()) + (iNextPageAdjustForm6 + iNextPageForm6 * (iPageCount - 1))).ToString(); //列
                }

                iNextPgCnt++;//ページ送りカウンターカウントアップ
            }

            //ページ送りマッピング加算
            int iRetMapping = 0; //!< 出力戻り値

            //メモリより２次元配列に入っているデータを順次取り出す
            for (int i = 0; i < iExportNextHeaderCountForm6; i++)
            {
                List<string> strDataRow = new List<string>();
                strDataRow.Add(aryNextPgData[i, 0]);

                iRetOutValueHorisontalTr = _objExcelCreator.SetDataInCellHorisontalTr( iTargetSheetNo, int.Parse(aryNextPgData[i, 1]), int.Parse(aryNextPgData[i, 2]), strDataRow, _objExcelBook);

                // The first positive return aborts the remaining cells; 0 means no call returned a
                // positive value.
                if (iRetMapping < iRetOutValueHorisontalTr)
                {
                    return iRetOutValueHorisontalTr;
                }
            }

            return iRetMapping;
        }
        #endregion


        #region 様式の作業者取得サブルーチン
        /// <summary>
        /// Runs the form 5 worker-history SQL with no bound parameters. It always returns true:
        /// query failures surface as the SQLiteException rethrown by GetListFromSqlite, and the out
        /// table is replaced by the one that method returns.
        /// </summary>
        private bool GetWorkingHistoryForForm5(out DataTable dtGetWorkingHistory)
        {

            bool blRet = true;   //!< 戻り値

            dtGetWorkingHistory = new DataTable();
            string stSql = OutputDesignatedFileFormSql.GetWorkingHistoryForForm5();


            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dtGetWorkingHistory);

            return blRet;
        }
        #endregion

        #region 自社の場合の作業者取得サブルーチン
        /// <summary>
        /// Same pattern as the form 5 lookup, using the ForRepresentative SQL variant.
        /// </summary>
        private bool GetWorkingHistoryForForm5ForRepresentative(out DataTable dtGetWorkingHistory)
        {

            bool blRet = true;   //!< 戻り値

            dtGetWorkingHistory = new DataTable();
            string stSql =OutputDesignatedFileFormSql.GetWorkingHistoryForForm5ForRepresentative();


            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dtGetWorkingHistory);

            return blRet;
        }
        #endregion



        #region 様式の作業者取得サブルーチン
        /// <summary>
        /// Same pattern; the out table holds the rows of GetWorkerListForInputForm5 despite its
        /// shared parameter name.
        /// </summary>
        private bool GetWorkerListForInputForm5(out DataTable dtGetWorkingHistory)
        {

            bool blRet = true;   //!< 戻り値

            dtGetWorkingHistory = new DataTable();
            string stSql = OutputDesignatedFileFormSql.GetWorkerListForInputForm5();


            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dtGetWorkingHistory);

            return blRet;
        }
        #endregion

        #region 様式の作業者取得サブルーチン
        /// <summary>
        /// Form 4 counterpart of the form 5 history lookup, with the same always-true result.
        /// </summary>
        private bool GetWorkingHistoryForForm4(out DataTable dtGetWorkingHistory)
        {

            bool blRet = true;   //!< 戻り値

            dtGetWorkingHistory = new DataTable();
            string stSql = OutputDesignatedFileFormSql.GetWorkingHistoryForForm4();


            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dtGetWorkingHistory);

            return blRet;
        }
        #endregion

        #region 自社の場合の作業者取得サブルーチン
        /// <summary>
        /// Form 4 ForRepresentative variant of the same pattern.
        /// </summary>
        private bool GetWorkingHistoryForForm4ForRepresentative(out DataTable dtGetWorkingHistory)
        {

            bool blRet = true;   //!< 戻り値

            dtGetWorkingHistory = new DataTable();
            string stSql = OutputDesignatedFileFormSql.GetWorkingHistoryForForm4ForRepresentative();


            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dtGetWorkingHistory);

            return blRet;
        }
        #endregion

        #region 様式の作業者取得サブルーチン
        /// <summary>
        /// Form 6 counterpart; errors propagate from GetListFromSqlite rather than through the
        /// return value.
        /// </summary>
        private bool GetWorkingHistoryForForm6(out DataTable dtGetWorkingHistory)
        {

            bool blRet = true;   //!< 戻り値

            dtGetWorkingHistory = new DataTable();
            string stSql = OutputDesignatedFileFormSql.GetWorkingHistoryForForm6();


            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dtGetWorkingHistory);

            return blRet;
        }
        #endregion

        #region 自社の場合の作業者取得サブルーチン
        /// <summary>
        /// Form 6 ForRepresentative variant of the same pattern.
        /// </summary>
        private bool GetWorkingHistoryForForm6ForRepresentative(out DataTable dtGetWorkingHistory)
        {

            bool blRet = true;   //!< 戻り値

            dtGetWorkingHistory = new DataTable();
            string stSql = OutputDesignatedFileFormSql.GetWorkingHistoryForForm6ForRepresentative();


            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dtGetWorkingHistory);

            return blRet;
        }
        #endregion

        #region 作業員名簿情報
        /// <summary>
        /// 作業員名簿情報
        /// </summary>
        private bool GetWworkerReportHeader(out DataTable dt)
        {
            // Roster header query with no parameters; the result is always true.
            bool blRet = true;   //!< 戻り値

            dt = new DataTable();

            string stSql = OutputDesignatedFileFormSql.GetWorkerReportHeader();

            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dt);

            return blRet;
        }
        /// <summary>
        /// 作業員名簿明細
        /// </summary>
        private bool GetWworkerReportStatement(out DataTable dt)
        {
            // Roster detail rows, following the same pattern as the header query.
            bool blRet = true;   //!< 戻り値

            dt = new DataTable();

            string stSql = OutputDesignatedFileFormSql.GetWorkerReportStatement();

            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dt);

            return blRet;
        }
        /// <summary>
        /// 作業員名簿情報
        /// </summary>
        private bool GetWworkerReportFooter(out DataTable dt)
        {
            // Roster footer rows; same pattern.
            bool blRet = true;   //!< 戻り値

            dt = new DataTable();

            string stSql = OutputDesignatedFileFormSql.GetWorkerReportFooter();

            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dt);

            return blRet;
        }

        //現場単位----------
        /// <summary>
        /// 作業員名簿情報
        /// </summary>
        private bool GetWworkerReportHeaderByConstruction(out DataTable dt)
        {
            // Per-construction version of the roster header query.
            bool blRet = true;   //!< 戻り値

            dt = new DataTable();

            string stSql = OutputDesignatedFileFormSql.GetWorkerReportHeaderByConstruction();

            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dt);

            return blRet;
        }
        /// <summary>
        /// 作業員名簿明細
        /// </summary>
        private bool GetWworkerReportStatementByConstruction(out DataTable dt)
        {
            // Per-construction version of the roster detail query.
            bool blRet = true;   //!< 戻り値

            dt = new DataTable();

            string stSql = OutputDesignatedFileFormSql.GetWorkerReportStatementByConstruction();

            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dt);

            return blRet;
        }

        //現場単位----------
        /// <summary>
        /// 作業員名簿明細(自社）
        /// </summary>
        private bool GetWworkerReportStatementByConstructionForRepresentative(out DataTable dt)
        {
            // Per-construction ForRepresentative version of the roster detail query.
            bool blRet = true;   //!< 戻り値

            dt = new DataTable();

            string stSql = OutputDesignatedFileFormSql.GetWorkerReportStatementByConstructionForRepresentative();

            //ポリモーフィズムの初期化条件
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };

            GetListFromSqlite(stSql, lstParams, out dt);

            return blRet;
        }

        #endregion

        #region Sqliteヴァージョン
        /// <summary>
        /// The single query path for the helpers above: it passes the SQL and parameters to
        /// _objDbControl.QuerySelect and returns that table through objDataTable. iRet is never
        /// changed, so any normal return is 0.
        /// </summary>
        private int GetListFromSqlite(string stSql, SQLiteParameter[] lstParams, out DataTable objDataTable)
        {
            int iRet = 0; //!< 戻り値

            objDataTable = new DataTable();
            try
            {
                objDataTable = _objDbControl.QuerySelect(stSql, lstParams.ToArray());
            }
            catch (SQLiteException sqlEx)
            {
                // The SQL text is logged before the exception so the failing statement appears in
                // the log. The bare throw keeps the original stack trace, and exception types
                // other than SQLiteException pass through without being logged here.
                NLogger.Error(stSql);
                NLogger.Error(sqlEx);
                throw;
            }

            return iRet;
        }
        #endregion

        /// <summary>
        /// エクセルファイルの名称取得処理
        /// 　Excelファイルの命名規則に従う命名へ変換する
        /// </summary>
        /// <param name="stFileNameHeader">ファイル名称接頭辞</param>
        private string GetExportFileName(string stFileNameHeader)
        {
            DateTime dtNow = DateTime.Now;              //!< 現在日時
            // The timestamp uses 24-hour HH, so the suffixes sort in time order as text.
            string stFormatAdded = dtNow.ToString("yyyyMMddHHmmss");    //!< ファイル名付与タイムスタンプ


            //契約業共済対象期間の調査期間を逆順で操作
            string stStartYear = _objGetHeaderInfo["StartYear"];
            string stStartMonth = _objGetHeaderInfo["StartMonth"];
            // One-digit month and day values get a leading zero, so "4" becomes "04". Years are
            // not padded, and an empty value stays empty.
            if (stStartMonth.Length == 1)
            {
                stStartMonth = "0" + stStartMonth;
            }
            string stStartDay = _objGetHeaderInfo["StartDay"];
            if (stStartDay.Length == 1)
            {
                stStartDay = "0" + stStartDay;
            }
            string stEndYear = _objGetHeaderInfo["EndYear"];
            string stEndMonth = _objGetHeaderInfo["EndMonth"];
            if (stEndMonth.Length == 1)
            {
                stEndMonth = "0" + stEndMonth;
            }
            string stEndDay = _objGetHeaderInfo["EndDay"];
            if (stEndDay.Length == 1)
            {
                stEndDay = "0" + stEndDay;
            }
            //期間
            string stDateTerm = stStartYear + stStartMonth + stStartDay;
            string stDateOut = stEndYear + stEndMonth + stEndDay;
            //報告者
            string stReportSecelected;
            // The reporter part comes from SelectReporterCode, which is given the reporting
            // company's kyosai code and corporate number.
            stReportSecelected = SelectReporterCode(_objCurrentCond.ReportingCompanyKyosaiKeiyakuCode, _objCurrentCond.ReportingCompanyCorporateNumber);
            //現場名称飛：再下請通知書様式４対策
            string stSiteSecelected = _objCurrentCond.SelectedApplicationConstructionCode;
            // A null or empty application construction code falls back to the selected
            // construction code.
            if (string.IsNullOrEmpty(stSiteSecelected))
            {
                stSiteSecelected = _objCurrentCond.SelectedConstructionCode;
            }
            // The name parts are: the prefix, then the contractor name after FileNamePrime, the
            // site, the reporter after FileNameReporter, the start and end of the term after
            // FileNameTerm, and the timestamp, all joined by FileNameConnector. The text parts
            // pass through Util.RemoveProhibitFilePathCharSupportingSqlite, and the dates pass
            // through GetNumberString.
            return stFileNameHeader + FileNameConnector +
                   FileNamePrime + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuName) + FileNameConnector +
                    Util.RemoveProhibitFilePathCharSupportingSqlite(stSiteSecelected) + FileNameConnector +
                   FileNameReporter + Util.RemoveProhibitFilePathCharSupportingSqlite(stReportSecelected) + FileNameConnector +
                   FileNameTerm + GetNumberString(stDateTerm) +
                    FileNameConnector + GetNumberString(stDateOut) + FileNameConnector + stFormatAdded;

        }

        /// <summary>
        /// 入力用のエクセルファイルの名称取得処理
        /// </summary>
        /// <param name="stFileNameHeader">ファイル名称接頭辞</param>
        private string GetExportFileNameInputFormat5(string stFileNameHeader)
        {
            string stFileName = "";     //!< 作成ファイル名称

            DateTime dtNow = DateTime.Now;              //!< 現在日時
            string stFormatAdded = dtNow.ToString("yyyyMMddHHmmss");    //!< ファイル名付与タイムスタンプ

            // When TemplateExcel5Flg is set, the name ignores stFileNameHeader and the header
            // dates and is _stExportTargetFileNameForm5ForInputTmplate plus the timestamp.
            if (!TemplateExcel5Flg)
            {
                //契約業共済対象期間の調査期間を逆順で操作
                string stStartYear = _objGetHeaderInfo["StartYear"];
                string stStartMonth = _objGetHeaderInfo["StartMonth"];
                if (stStartMonth.Length == 1)
                {
                    stStartMonth = "0" + stStartMonth;
                }
                string stStartDay = _objGetHeaderInfo["StartDay"];
                if (stStartDay.Length == 1)
                {
                    stStartDay = "0" + stStartDay;
                }
                string stEndYear = _objGetHeaderInfo["EndYear"];
                string stEndMonth = _objGetHeaderInfo["EndMonth"];
                if (stEndMonth.Length == 1)
                {
                    stEndMonth = "0" + stEndMonth;
                }
                string stEndDay = _objGetHeaderInfo["EndDay"];
                if (stEndDay.Length == 1)
                {
                    stEndDay = "0" + stEndDay;
                }
                //期間
                string stDateTerm = stStartYear + stStartMonth + stStartDay;
                string stDateOut = stEndYear + stEndMonth + stEndDay;

                // When both upper_kyosai_keiyaku_code and FirstKyosaiKeiyakuCode are empty, every
                // part comes from the header values PrimeCcusCompanyId, ConstructionCode and
                // ccus_company_id; otherwise the current selections are used. A null value under
                // either key makes Equals throw.
                if (_objGetHeaderInfo["upper_kyosai_keiyaku_code"].Equals(string.Empty) && _objGetHeaderInfo["FirstKyosaiKeiyakuCode"].Equals(string.Empty))
                {
                    stFileName = stFileNameHeader + FileNameConnector +
                    FileNamePrime + Util.RemoveProhibitFilePathCharSupportingSqlite(_objGetHeaderInfo["PrimeCcusCompanyId"]) + FileNameConnector +
                     Util.RemoveProhibitFilePathCharSupportingSqlite(_objGetHeaderInfo["ConstructionCode"]) + FileNameConnector +
                    FileNameReporter + Util.RemoveProhibitFilePathCharSupportingSqlite(_objGetHeaderInfo["ccus_company_id"]) + FileNameConnector +
                    FileNameTerm + GetNumberString(stDateTerm) +
                     FileNameConnector + GetNumberString(stDateOut) + FileNameConnector + stFormatAdded;
                }
                else
                {
                    string stSiteSecelected = _objCurrentCond.SelectedApplicationConstructionCode;
                    if (string.IsNullOrEmpty(stSiteSecelected))
                    {
                        stSiteSecelected = _objCurrentCond.SelectedConstructionCode;
                    }
                    // Here the reporter part is ReportingCompanyKyosaiKeiyakuCode taken directly,
                    // not passed through SelectReporterCode as in GetExportFileName.
                    stFileName = stFileNameHeader + FileNameConnector +
                    FileNamePrime + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuName) + FileNameConnector +
                     Util.RemoveProhibitFilePathCharSupportingSqlite(stSiteSecelected) + FileNameConnector +
                    FileNameReporter + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.ReportingCompanyKyosaiKeiyakuCode) + FileNameConnector +
                    FileNameTerm + GetNumberString(stDateTerm) +
                     FileNameConnector + GetNumberString(stDateOut) + FileNameConnector + stFormatAdded;
                }
            }
            else        //様式第５号出力用
            {
                //condディクショナリにはExcelResourceに新規に作った出力条件入力Excelの設定が含まれている
                stFileName = _stExportTargetFileNameForm5ForInputTmplate + FileNameConnector + stFormatAdded;
            }

            return stFileName;

        }

        /// <summary>
        /// エクセルファイルの名称取得処理
        /// 　Excelファイルの命名規則に従う命名へ変換する
        /// </summary>
        /// <param name="stFileNameHeader">ファイル名称接頭辞</param>
        private string GetExportFileName10(string stFileNameHeader)
        {
            DateTime dtNow = DateTime.Now;              //!< 現在日時
            string stFormatAdded = dtNow.ToString("yyyyMMddHHmmss");    //!< ファイル名付与タイムスタンプ
            //元請対象者
            string stPrimeCcus = _objGetHeaderInfo["kyosai_keiyaku_name"];

            return stFileNameHeader + FileNameConnector +
                   stPrimeCcus + FileNameConnector + stFormatAdded;

        }

        /// <summary>
        /// エクセルファイルの名称取得処理
        /// 　Excelファイルの命名規則に従う命名へ変換する
        /// </summary>
        /// <param name="stFileNameHeader">ファイル名称接頭辞</param>
        private string GetExportFileNameWorkerInfo(string stFileNameHeader)
        {
            DateTime dtNow = DateTime.Now;              //!< 現在日時
            string stFormatAdded = dtNow.ToString("yyyyMMddHHmmss");    //!< ファイル名付与タイムスタンプ
            //共済契約コード
            string stPrimeCcus = _objGetHeaderInfo["kyosai_keiyaku_code"];

            return stFileNameHeader + FileNameConnector +
                   stPrimeCcus + FileNameConnector + stFormatAdded;

        }
    }

}
