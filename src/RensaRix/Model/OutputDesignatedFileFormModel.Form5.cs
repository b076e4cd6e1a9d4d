/*
 * Fills the fifth-form Excel workbook held in _objExcelBook from header values and worker history
 * rows. Each method returns 0 on success or, for the calls it checks, the first result greater
 * than 0. ExportForForm5 writes into a workbook it does not open itself. It writes the header
 * cells, an optional gray-out of day columns and a circle marker cell. It then writes rows sorted
 * by display order, dispatching on row_type to normal, subtotal or total writers, and spills onto
 * extra page blocks through AddNextPageForm5. ExportForInputForm5 opens its own workbook with
 * StartTran and fills either a blank multi-page template or one normal row per worker, trimming
 * unused page blocks; it then stamps the format version, calls EndTran and calls ExportFile. Both
 * methods read _objGetHeaderInfo and _lstSetTopHeaderDataMappingForm5, and both replace
 * _objGetWorkingHistory with freshly fetched data.
 */
namespace RensaRix.Model
{
    using ExcelCreateTools;
    using RensaRix;
    using RensaRix.Common;
    using RensaRix.Define.Ver2201;
    using Microsoft.CSharp.RuntimeBinder;
    using SqliteController;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using BrisaTra;

    public partial class OutputDesignatedFileFormModel : BaseModel
    {
        /// <summary>
        /// A non-null grayoutDayColumnList switches on split mode, where the header and calendar
        /// are also written to the next-page sheet. Its entries are day numbers from 1 to 31, and
        /// their columns get a gray fill. Row positions passed to the writer are zero-based, so row
        /// index 25 is worksheet row 26 in the SUM formulas built below.
        /// </summary>
        public int ExportForForm5(List<int> grayoutDayColumnList = null)
        {
            // num starts at 0 and is the baseline that every checked result is compared against; a
            // larger result is returned at once as the error code.
            int num = 0;
            int iFormTargetSheetNo = iForm5TargetSheetNo;
            int iFormNextSheetNo = iForm5NextPageSheetNo;
            int iSummarySheetNo = iForm5SumSheetNo;
            int iTotalRowNo = iForm5TotalRowSheetNo;
            int pageSeq = 1;
            // Holds one row per header mapping entry: the header value with line feeds removed,
            // then the column and row strings that are later parsed with int.Parse.
            string[,] strExcelTopValueArray = new string[iExportTopHeaderCountForm5, 3];
            int headerIndex = 0;
            bool flag = false;
            foreach (List<string> list in _lstSetTopHeaderDataMappingForm5)
            {
                // flag records an empty site_id header value; it suppresses the circle marker for
                // non-representative output and is passed on to SetNormalRowFormInput5.
                if (list[0].ToString().Equals("site_id") && string.IsNullOrEmpty(this._objGetHeaderInfo[list[0].ToString()]))
                {
                    flag = true;
                }
                strExcelTopValueArray[headerIndex, 0] = ApplicationCommon.RemoveLF(this._objGetHeaderInfo[list[0].ToString()]);
                strExcelTopValueArray[headerIndex, 1] = list[1].ToString();
                strExcelTopValueArray[headerIndex, 2] = list[2].ToString();
                headerIndex++;
            }
            // Unless DispConsignorAgreement is exactly the string True, the cell at the
            // ConsignorAgreement position and the cell one row below it are cleared. The lookup
            // takes element 0 of the filtered list, so the mapping must contain a
            // ConsignorAgreement entry or ToList()[0] throws.
            if (this._objGetHeaderInfo["DispConsignorAgreement"] != "True")
            {
                List<string> list2 = (from dt in this._lstSetTopHeaderDataMappingForm5
                    where dt[0].ToString() == "ConsignorAgreement"
                    select dt).ToList()[0];
                this._objExcelCreator.SetClearInCellHorisontalTr(iFormTargetSheetNo, int.Parse(list2[1]), int.Parse(list2[2]), 8, 0, this._objExcelBook);
                this._objExcelCreator.SetClearInCellHorisontalTr(iFormTargetSheetNo, int.Parse(list2[1]), int.Parse(list2[2]) + 1, 8, 0, this._objExcelBook);
            }
            Color colorGrayOut = Color.FromArgb(0xae, 0xaa, 170);
            if (grayoutDayColumnList != null)
            {
                // Split mode writes the period start day at column 19 and the end day at column 27
                // of row 23, and the day-number list from column 8 of row 24. It also blanks two
                // header cells, doing all of this identically on the first sheet and on the
                // next-page sheet.
                num = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, 0x13, 0x17, new List<string> { this.SplitExcel5ReportStartDay }, this._objExcelBook);
                num = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormNextSheetNo, 0x13, 0x17, new List<string> { this.SplitExcel5ReportStartDay }, this._objExcelBook);
                num = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, 0x1b, 0x17, new List<string> { this.SplitExcel5ReportEndDay }, this._objExcelBook);
                num = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormNextSheetNo, 0x1b, 0x17, new List<string> { this.SplitExcel5ReportEndDay }, this._objExcelBook);
                num = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, 8, 0x18, this.SplitExcel5DaysList, this._objExcelBook);
                num = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormNextSheetNo, 8, 0x18, this.SplitExcel5DaysList, this._objExcelBook);
                num = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, 0x10, 5, new List<string> { string.Empty }, this._objExcelBook);
                num = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormNextSheetNo, 0x10, 5, new List<string> { string.Empty }, this._objExcelBook);
                num = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, 0x10, 10, new List<string> { string.Empty }, this._objExcelBook);
                num = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormNextSheetNo, 0x10, 10, new List<string> { string.Empty }, this._objExcelBook);
                // Day j maps to column 7 + j, so day 1 is column 8 and day 31 is column 38. Each
                // listed day gets the gray fill on rows 25 to 34 of both sheets.
                for (int j = 1; j <= 0x1f; j++)
                {
                    if (grayoutDayColumnList.Contains(j))
                    {
                        for (int cells = 0x19; cells <= 0x22; cells++)
                        {
                            num = this._objExcelCreator.SetBackColorInCellHorisontalTr(iFormTargetSheetNo, 7 + j, cells, new List<Color> { colorGrayOut }, this._objExcelBook);
                            num = this._objExcelCreator.SetBackColorInCellHorisontalTr(iFormNextSheetNo, 7 + j, cells, new List<Color> { colorGrayOut }, this._objExcelBook);
                        }
                    }
                }
            }
            // Header values go to the target sheet; in split mode they are copied to the next-page
            // sheet as well, except the entry positioned at column 33, row 8.
            for (int i = 0; i < iExportTopHeaderCountForm5; i++)
            {
                int hier_level_no_2;
                List<string> prmExcelRow = new List<string> { strExcelTopValueArray[i, 0] };
                hier_level_no_2 = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, int.Parse(strExcelTopValueArray[i, 1]), int.Parse(strExcelTopValueArray[i, 2]), prmExcelRow, this._objExcelBook);
                if (num < hier_level_no_2)
                {
                    return hier_level_no_2;
                }
                if ((grayoutDayColumnList != null) && ((int.Parse(strExcelTopValueArray[i, 1]) != 0x21) || (int.Parse(strExcelTopValueArray[i, 2]) != 8)))
                {
                    hier_level_no_2 = this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormNextSheetNo, int.Parse(strExcelTopValueArray[i, 1]), int.Parse(strExcelTopValueArray[i, 2]), prmExcelRow, this._objExcelBook);
                    if (num < hier_level_no_2)
                    {
                        return hier_level_no_2;
                    }
                }
            }
            // The fetch method depends on IsRepresentative; both assign _objGetWorkingHistory
            // through an out parameter, so the new empty DataTable is always replaced.
            this._objGetWorkingHistory = new DataTable();
            if (!this.IsRepresentative)
            {
                this.GetWorkingHistoryForForm5(out this._objGetWorkingHistory);
            }
            else
            {
                this.GetWorkingHistoryForForm5ForRepresentative(out this._objGetWorkingHistory);
            }
            // With no history rows nothing is written past the header, and the error code differs
            // between representative and non-representative output.
            if (this._objGetWorkingHistory.Rows.Count == 0)
            {
                if (this.IsRepresentative)
                {
                    num = iErrorNothingRecord;
                }
                else
                {
                    num = iErrorGetTwWorkingHistoryRecord;
                }
                return num;
            }
            // iRowNo is the label column for subtotal rows. iExcelRowSeq starts one above the
            // first data row because the first-page loop increments it before use, so the first
            // row lands on index 25. iCopySeq counts normal rows within a block and restarts after
            // each subtotal.
            int iRowNo = 1;
            int iExcelRowSeq = 0x18;
            int iCopySeq = 1;
            List<string> refreshRowsDataList = new List<string>();
            // intCount caps the first-page loop at iTopPageSetCountForm5 or the row count,
            // whichever is smaller.
            int intCount = iTopPageSetCountForm5;
            if (this._objGetWorkingHistory.Rows.Count < iTopPageSetCountForm5)
            {
                intCount = this._objGetWorkingHistory.Rows.Count;
            }
            // Rows are ordered by display_order and then row_type; representative output is
            // grouped by construction_code first. ToTable materializes that order, so Rows[i]
            // below follows it.
            DataView dataView = this._objGetWorkingHistory.DefaultView;
            if (!this.IsRepresentative)
            {
                dataView.Sort = "display_order, row_type asc";
            }
            else
            {
                dataView.Sort = "construction_code, display_order, row_type asc";
            }
            DataTable sortedTable = dataView.ToTable();
            this._objGetWorkingHistory.Clear();
            this._objGetWorkingHistory = sortedTable;
            // The circle marker goes in the CCUS cell when any normal row exists;
            // non-representative output also requires a non-empty site_id.
            if (!this.IsRepresentative)
            {
                DataRow[] ray = (from row in this._objGetWorkingHistory.AsEnumerable()
                    where row.Field<string>("row_type") == "N"
                    select row).ToArray<DataRow>();
                if (!flag && ((ray != null) && (ray.Length > 0)))
                {
                    this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iCcusColumnPosForm5, iCcusRowPosForm5, new List<string> { "○" }, this._objExcelBook);
                }
            }
            else if (this._objGetWorkingHistory.AsEnumerable().Any<DataRow>(row => row.Field<string>("row_type") == "N"))
            {
                this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iCcusColumnPosForm5, iCcusRowPosForm5, new List<string> { "○" }, this._objExcelBook);
            }
            // Only outside split mode are the sheet formulas initialised from header-derived
            // values; in split mode initialValue stays null and is passed to AddNextPageForm5 as
            // null.
            FuncInitialValueForExcel5 initialValue = null;
            if (grayoutDayColumnList == null)
            {
                initialValue = new FuncInitialValueForExcel5();
                initialValue.SetInitialValue(this._objGetHeaderInfo);
                this.SetExcel5Func(iFormTargetSheetNo, false, initialValue, true, 0);
            }
            // rowCount numbers normal rows only, continuing across pages, and is passed to
            // SetNormalRowFormInput5.
            int rowCount = 1;
            for (int i = 0; i < intCount; i++)
            {
                iExcelRowSeq++;
                DataRow row = this._objGetWorkingHistory.Rows[i];
                // Line feeds are stripped from both company names in the DataRow itself, so the
                // subtotal labels built from them stay on one line.
                row["own_company_name"] = ApplicationCommon.RemoveLF(row["own_company_name"].ToString());
                row["first_company_name"] = ApplicationCommon.RemoveLF(row["first_company_name"].ToString());
                string str8 = row["row_type"].ToString();
                int hier_level_no_3;
                switch (str8)
                {
                    case "N":
                        hier_level_no_3 = SetNormalRowFormInput5(i, iFormTargetSheetNo, iRowNo, iExcelRowSeq, iCopySeq, flag, rowCount, false);
                        if (num < hier_level_no_3)
                        {
                            return hier_level_no_3;
                        }
                        string cellAddress1 = "I" + (iExcelRowSeq + 1) + ":AN" + (iExcelRowSeq + 1);
                        string strFuncSum1 = "=SUM(" + cellAddress1 + ")";
                        int iStamps1 = Util.DbNullToZero(row["summary_stamps"].ToString());
                        hier_level_no_3 = this._objExcelCreator.SetFuncInCellHorisontalTr<int>(iFormTargetSheetNo, iSubTotalPosForm5, iExcelRowSeq, new List<object[]> { new object[] { strFuncSum1, iStamps1 } }, this._objExcelBook);
                        iCopySeq++;
                        rowCount++;
                        break;
                    // For a company subtotal, row 0 of the summary sheet is pasted onto the
                    // current row, then the company name and head count go in the label column and
                    // summary_stamps with its day suffix goes in the subtotal column. S2 differs
                    // only in taking the count from row_number_1 instead of row_number_monthly.
                    case "S1":
                        this._objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iFormTargetSheetNo, iExcelRowSeq, this._objExcelBook);
                        refreshRowsDataList.Add(row["own_company_name"].ToString() + " 小計(会社別) " + row["row_number_monthly"].ToString() + "人");
                        this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                        // The shared list is cleared between writes so that each write carries
                        // only its own value.
                        refreshRowsDataList.Clear();
                        refreshRowsDataList.Add(row["summary_stamps"].ToString() + "日");
                        this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iSubTotalPosForm5, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                        // Resetting iCopySeq makes the next normal row restart its in-block count
                        // at 1.
                        iCopySeq = 1;
                        break;
                    case "S2":
                        this._objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iFormTargetSheetNo, iExcelRowSeq, this._objExcelBook);
                        refreshRowsDataList.Add(row["own_company_name"].ToString() + " 小計(会社別) " + row["row_number_1"].ToString() + "人");
                        this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                        refreshRowsDataList.Clear();
                        refreshRowsDataList.Add(row["summary_stamps"].ToString() + "日");
                        this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iSubTotalPosForm5, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                        iCopySeq = 1;
                        break;
                    // A first-tier subtotal is labelled with first_company_name. When
                    // ForCompanyConfirmation has a value, the head count and stamps total are left
                    // out and only the label is written. S4 follows the same pattern with its own
                    // label text.
                    case "S3":
                        this._objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iFormTargetSheetNo, iExcelRowSeq, this._objExcelBook);
                        if (string.IsNullOrEmpty(this._objGetHeaderInfo["ForCompanyConfirmation"]))
                        {
                            refreshRowsDataList.Add(row["first_company_name"].ToString() + " 小計(一次計) " + row["row_number_2"].ToString() + "人");
                            this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                            refreshRowsDataList.Clear();
                            refreshRowsDataList.Add(row["summary_stamps"].ToString() + "日");
                            this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iSubTotalPosForm5, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                        }
                        else
                        {
                            refreshRowsDataList.Add(row["first_company_name"].ToString() + " 小計(一次計)");
                            this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                            refreshRowsDataList.Clear();
                        }
                        iCopySeq = 1;
                        break;
                    case "S4":
                        this._objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iFormTargetSheetNo, iExcelRowSeq, this._objExcelBook);
                        if (string.IsNullOrEmpty(this._objGetHeaderInfo["ForCompanyConfirmation"]))
                        {
                            refreshRowsDataList.Add(row["first_company_name"].ToString() + " 小計(元請計) " + row["row_number_2"].ToString() + "人");
                            this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                            refreshRowsDataList.Clear();
                            refreshRowsDataList.Add(row["summary_stamps"].ToString() + "日");
                            this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iSubTotalPosForm5, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                        }
                        else
                        {
                            refreshRowsDataList.Add(row["first_company_name"].ToString() + " 小計(元請計)");
                            this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                            refreshRowsDataList.Clear();
                        }
                        iCopySeq = 1;
                        break;
                    // For a total row, SetTotalRowForm5 receives the current page number and row
                    // index. Setting i to iTopPageSetCountForm5 ends this loop, because intCount
                    // never exceeds that value.
                    case "T":
                        hier_level_no_3 = this.SetTotalRowForm5(iTotalRowNo, iFormTargetSheetNo, pageSeq, this._objGetWorkingHistory, i);
                        if (num < hier_level_no_3)
                        {
                            return hier_level_no_3;
                        }
                        i = iTopPageSetCountForm5;
                        break;
                }
                refreshRowsDataList.Clear();
            }
            // Rows beyond the first-page capacity go onto appended page blocks. The first
            // AddNextPageForm5 call receives pageSeq 1, and the rows after it count as page 2.
            if (iTopPageSetCountForm5 < this._objGetWorkingHistory.Rows.Count)
            {
                this.AddNextPageForm5(iFormNextSheetNo, iFormTargetSheetNo, pageSeq, initialValue);
                pageSeq++;
                int pageRowCount = 1;
                // Unlike the first-page loop, iExcelRowSeq here points at the row to write and is
                // advanced after each row.
                iExcelRowSeq = i2PageStartPosForm5;
                for (int i = iTopPageSetCountForm5; i < this._objGetWorkingHistory.Rows.Count; i++)
                {
                    // Once a block holds iNextPageSetCountForm5 rows, another block is appended
                    // and writing resumes at i2PageStartPosForm5 plus iNextPageAdjustForm5 for
                    // each earlier extra block. For the second extra block pageSeq is 2, so
                    // writing starts at i2PageStartPosForm5 + iNextPageAdjustForm5.
                    if (iNextPageSetCountForm5 < pageRowCount)
                    {
                        this.AddNextPageForm5(iFormNextSheetNo, iFormTargetSheetNo, pageSeq, initialValue);
                        iExcelRowSeq = i2PageStartPosForm5 + (iNextPageAdjustForm5 * (pageSeq - 1));
                        pageSeq++;
                        pageRowCount = 1;
                    }
                    DataRow row = this._objGetWorkingHistory.Rows[i];
                    row["own_company_name"] = ApplicationCommon.RemoveLF(row["own_company_name"].ToString());
                    row["first_company_name"] = ApplicationCommon.RemoveLF(row["first_company_name"].ToString());
                    string str9 = row["row_type"].ToString();
                    int hier_level_no_4;
                    // Each row type is handled as on the first page, but every type also advances
                    // pageRowCount, so subtotal and total rows use up page capacity too.
                    switch (str9)
                    {
                        case "N":
                            hier_level_no_4 = this.SetNormalRowFormInput5(i, iFormTargetSheetNo, iRowNo, iExcelRowSeq, iCopySeq, flag, rowCount, false);
                            if (num < hier_level_no_4)
                            {
                                return hier_level_no_4;
                            }
                            string cellAddress2 = "I" + (iExcelRowSeq + 1) + ":AN" + (iExcelRowSeq + 1);
                            string strFuncSum2 = "=SUM(" + cellAddress2 + ")";
                            int iStamps2 = Util.DbNullToZero(row["summary_stamps"].ToString());
                            hier_level_no_4 = this._objExcelCreator.SetFuncInCellHorisontalTr<int>(iFormTargetSheetNo, iSubTotalPosForm5, iExcelRowSeq, new List<object[]> { new object[] { strFuncSum2, iStamps2 } }, this._objExcelBook);
                            iCopySeq++;
                            pageRowCount++;
                            rowCount++;
                            break;
                        case "S1":
                            this._objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iFormTargetSheetNo, iExcelRowSeq, this._objExcelBook);
                            refreshRowsDataList.Add(row["own_company_name"].ToString() + " 小計(会社別) " + row["row_number_monthly"].ToString() + "人");
                            this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                            refreshRowsDataList.Clear();
                            refreshRowsDataList.Add(row["summary_stamps"].ToString() + "日");
                            this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iSubTotalPosForm5, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                            iCopySeq = 1;
                            pageRowCount++;
                            break;
                        case "S2":
                            this._objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iFormTargetSheetNo, iExcelRowSeq, this._objExcelBook);
                            refreshRowsDataList.Add(row["own_company_name"].ToString() + " 小計(会社別) " + row["row_number_1"].ToString() + "人");
                            this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                            refreshRowsDataList.Clear();
                            refreshRowsDataList.Add(row["summary_stamps"].ToString() + "日");
                            this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iSubTotalPosForm5, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                            iCopySeq = 1;
                            pageRowCount++;
                            break;
                        case "S3":
                            this._objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iFormTargetSheetNo, iExcelRowSeq, this._objExcelBook);
                            if (string.IsNullOrEmpty(this._objGetHeaderInfo["ForCompanyConfirmation"]))
                            {
                                refreshRowsDataList.Add(row["first_company_name"].ToString() + " 小計(一次計) " + row["row_number_2"].ToString() + "人");
                                this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                                refreshRowsDataList.Clear();
                                refreshRowsDataList.Add(row["summary_stamps"].ToString() + "日");
                                this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iSubTotalPosForm5, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                            }
                            else
                            {
                                refreshRowsDataList.Add(row["first_company_name"].ToString() + " 小計(一次計)");
                                this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                                refreshRowsDataList.Clear();
                            }
                            iCopySeq = 1;
                            pageRowCount++;
                            break;
                        case "S4":
                            this._objExcelCreator.RowPasteByOtherSheetTr(iSummarySheetNo, 0, iFormTargetSheetNo, iExcelRowSeq, this._objExcelBook);
                            if (string.IsNullOrEmpty(this._objGetHeaderInfo["ForCompanyConfirmation"]))
                            {
                                refreshRowsDataList.Add(row["first_company_name"].ToString() + " 小計(元請計) " + row["row_number_2"].ToString() + "人");
                                this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                                refreshRowsDataList.Clear();
                                refreshRowsDataList.Add(row["summary_stamps"].ToString() + "日");
                                this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iSubTotalPosForm5, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                            }
                            else
                            {
                                refreshRowsDataList.Add(row["first_company_name"].ToString() + " 小計(元請計)");
                                this._objExcelCreator.SetDataInCellHorisontalTr<string>(iFormTargetSheetNo, iRowNo, iExcelRowSeq, refreshRowsDataList, this._objExcelBook);
                                refreshRowsDataList.Clear();
                            }
                            iCopySeq = 1;
                            pageRowCount++;
                            break;
                        case "T":
                            hier_level_no_4 = this.SetTotalRowForm5(iTotalRowNo, iFormTargetSheetNo, pageSeq, this._objGetWorkingHistory, i);
                            if (num < hier_level_no_4)
                            {
                                return hier_level_no_4;
                            }
                            // Setting i to the row count ends the loop after a total row, so no
                            // rows after it are written.
                            i = this._objGetWorkingHistory.Rows.Count;
                            pageRowCount++;
                            break;
                    }
                    refreshRowsDataList.Clear();
                    iExcelRowSeq++;
                }
            }
            // This method neither ends the workbook transaction nor exports the file.
            return num;
        }

        /// <summary>
        /// Builds the input version of the form on sheet 0 of a workbook it opens itself, then
        /// writes the format version, ends the transaction and exports the file. Returns 0 or the
        /// first checked error code.
        /// </summary>
        public int ExportForInputForm5()
        {
            int num = 0;
            int hier_level_no_5 = 0;
            // StartTran opens the workbook named by ActiveWorkBookNameForm5 and returns it through
            // _objExcelBook, which every later call writes into.
            int num2 = this._objExcelCreator.StartTran(hier_level_no_5, this._objExcelCreator.ActiveWorkBookNameForm5.ToString(), out this._objExcelBook);
            if (num < num2)
            {
                return num2;
            }
            int pageSeq = 1;
            string[,] strExcelTopValueArray = new string[iExportTopHeaderCountForm5, 3];
            int i = 0;
            // flag is never set in this method, so SetNormalRowFormInput5 always receives false
            // for it.
            bool flag = false;
            // Header values are copied without the site_id and consignor checks that
            // ExportForForm5 makes.
            foreach (List<string> list4 in this._lstSetTopHeaderDataMappingForm5)
            {
                strExcelTopValueArray[i, 0] = ApplicationCommon.RemoveLF(this._objGetHeaderInfo[list4[0].ToString()]);
                strExcelTopValueArray[i, 1] = list4[1].ToString();
                strExcelTopValueArray[i, 2] = list4[2].ToString();
                i++;
            }
            for (int k = 0; k < iExportTopHeaderCountForm5; k++)
            {
                List<string> prmExcelRow = new List<string> { strExcelTopValueArray[k, 0] };
                int hier_level_no_6 = this._objExcelCreator.SetDataInCellHorisontalTr<string>(hier_level_no_5, int.Parse(strExcelTopValueArray[k, 1]), int.Parse(strExcelTopValueArray[k, 2]), prmExcelRow, this._objExcelBook);
                if (num < hier_level_no_6)
                {
                    return hier_level_no_6;
                }
            }
            FuncInitialValueForExcel5 initialValue = new FuncInitialValueForExcel5();
            initialValue.SetInitialValue(this._objGetHeaderInfo);
            // The top-page formulas are set before the branch, so both the template output and the
            // filled output contain them.
            this.SetExcel5Func(hier_level_no_5, true, initialValue, true, 0);
            // Template mode means TemplateFlg is True and ConvertToExcel5Flg is not True. It sets
            // up page blocks 1 to 9, each with iNextPageSetCountForm5 SUM rows, and exports
            // without reading any worker data.
            if (!((!this._objGetHeaderInfo["TemplateFlg"].Equals("True")) || this._objGetHeaderInfo["ConvertToExcel5Flg"].Equals("True")))
            {
                for (pageSeq = 1; pageSeq < 10; pageSeq++)
                {
                    this.SetExcel5Func(hier_level_no_5, true, initialValue, false, pageSeq);
                    // Block p starts at index 25 + iTopPageAdjustForm5 * p. With an adjust of 40,
                    // block 1 starts at index 65 and its first formula is =SUM(I66:AN66). The
                    // template formulas carry a null value instead of a stamps count.
                    int l = 0x18 + (iTopPageAdjustForm5 * pageSeq) + 1;
                    for (int n = 0; n < iNextPageSetCountForm5; n++)
                    {
                        num2 = this._objExcelCreator.SetFuncInCellHorisontalTr<int>(hier_level_no_5, iSubTotalPosForm5, l, new List<object[]> { new object[] { "=SUM(I" + (l + 1) + ":AN" + (l + 1) + ")", null } }, this._objExcelBook);
                        l++;
                    }
                }
                // WriteExcelVersion returns its status as a string, which is parsed to int and
                // checked like the other results.
                num2 = int.Parse(RensaRix.Common.VersionCheck.WriteExcelVersion(this._objDbControl, this._objExcelCreator, "EXCEL_FORMAT_5", this._objExcelBook));
                if (num < num2)
                {
                    return num2;
                }
                num2 = this._objExcelCreator.EndTran(this._objExcelBook);
                if (num < num2)
                {
                    return num2;
                }
                this.ExportFile();
                return num;
            }
            // In filled mode there is one row per worker. An empty list, or more than
            // iRowsLimitForm5ForInput rows, aborts before any data row is written.
            this._objGetWorkingHistory = new DataTable();
            this.GetWorkerListForInputForm5(out this._objGetWorkingHistory);
            if (this._objGetWorkingHistory.Rows.Count == 0)
            {
                num = iErrorGetTwWorkingHistoryRecord;
                return num;
            }
            if (this._objGetWorkingHistory.Rows.Count > iRowsLimitForm5ForInput)
            {
                num = iErrorOverRowsLimitForm5ForInput;
                return num;
            }
            // num5 is the number of page blocks needed, rounded up; the cast to double keeps the
            // division fractional, so 2.5 becomes 3. With 25 workers, 10 rows per page and at most
            // 10 pages, 3 blocks remain. In that case 7 * iTopPageAdjustForm5 rows are deleted,
            // starting at row 3 * iTopPageAdjustForm5.
            int num5 = Convert.ToInt16(Math.Ceiling((double) this._objGetWorkingHistory.Rows.Count / iTopPageSetCountForm5));
            int FE_FromRowNo = num5 * iTopPageAdjustForm5;
            int Cnt = (iMaxPageForm5 - num5) * iTopPageAdjustForm5;
            // Nothing is deleted when every block up to iMaxPageForm5 is in use.
            if (Cnt > 0)
            {
                num2 = this._objExcelCreator.DeleteRowsTr(hier_level_no_5, FE_FromRowNo, Cnt, this._objExcelBook);
                if (num < num2)
                {
                    return num2;
                }
            }
            int iRowNo = 1;
            int iExcelRowSeq = 0x18;
            int iCopySeq = 1;
            List<string> refreshRowsDataList = new List<string>();
            int intCount = iTopPageSetCountForm5;
            if (this._objGetWorkingHistory.Rows.Count < iTopPageSetCountForm5)
            {
                intCount = this._objGetWorkingHistory.Rows.Count;
            }
            int rowCount = 1;
            int j = 0;
            // Every fetched row is written as a normal row; the input form has no row_type
            // dispatch and no subtotal rows.
            for (j = 0; j < intCount; j++)
            {
                iExcelRowSeq++;
                DataRow row = this._objGetWorkingHistory.Rows[j];
                num2 = this.SetNormalRowFormInput5(j, hier_level_no_5, iRowNo, iExcelRowSeq, iCopySeq, flag, rowCount, true);
                if (num < num2)
                {
                    return num2;
                }
                string cellAddress = "I" + (iExcelRowSeq + 1) + ":AN" + (iExcelRowSeq + 1);
                string strFuncSum = "=SUM(" + cellAddress + ")";
                int iStamps = Util.DbNullToZero(row["summary_stamps"].ToString());
                num2 = this._objExcelCreator.SetFuncInCellHorisontalTr<int>(hier_level_no_5, iSubTotalPosForm5, iExcelRowSeq, new List<object[]> { new object[] { strFuncSum, iStamps } }, this._objExcelBook);
                iCopySeq++;
                rowCount++;
            }
            // Later pages also hold iTopPageSetCountForm5 rows each. Block p (pageSeq before its
            // increment) gets its formulas from SetExcel5Func and starts at 25 +
            // iTopPageAdjustForm5 * p, the same layout as the template branch.
            if (iTopPageSetCountForm5 < this._objGetWorkingHistory.Rows.Count)
            {
                this.SetExcel5Func(hier_level_no_5, true, initialValue, false, pageSeq);
                pageSeq++;
                int pageRowCount = 1;
                iExcelRowSeq = 0x18 + iTopPageAdjustForm5 + 1;
                for (j = iTopPageSetCountForm5; j < this._objGetWorkingHistory.Rows.Count; j++)
                {
                    if (iTopPageSetCountForm5 < pageRowCount)
                    {
                        this.SetExcel5Func(hier_level_no_5, true, initialValue, false, pageSeq);
                        iExcelRowSeq = 0x18 + (iTopPageAdjustForm5 * pageSeq) + 1;
                        pageSeq++;
                        pageRowCount = 1;
                    }
                    DataRow row = this._objGetWorkingHistory.Rows[j];
                    num2 = this.SetNormalRowFormInput5(j, hier_level_no_5, iRowNo, iExcelRowSeq, iCopySeq, flag, rowCount, true);
                    if (num < num2)
                    {
                        return num2;
                    }
                    string str3 = "I" + (iExcelRowSeq + 1) + ":AN" + (iExcelRowSeq + 1);
                    string str4 = "=SUM(" + str3 + ")";
                    int num10 = Util.DbNullToZero(row["summary_stamps"].ToString());
                    num2 = this._objExcelCreator.SetFuncInCellHorisontalTr<int>(hier_level_no_5, iSubTotalPosForm5, iExcelRowSeq, new List<object[]> { new object[] { str4, num10 } }, this._objExcelBook);
                    iCopySeq++;
                    pageRowCount++;
                    iExcelRowSeq++;
                    rowCount++;
                }
            }
            // The version cell is written and EndTran must succeed before ExportFile runs; any
            // earlier error return skips all three.
            num2 = int.Parse(RensaRix.Common.VersionCheck.WriteExcelVersion(this._objDbControl, this._objExcelCreator, "EXCEL_FORMAT_5", this._objExcelBook));
            if (num < num2)
            {
                return num2;
            }
            num2 = this._objExcelCreator.EndTran(this._objExcelBook);
            if (num < num2)
            {
                return num2;
            }
            this.ExportFile();
            return num;
        }
    }
}
