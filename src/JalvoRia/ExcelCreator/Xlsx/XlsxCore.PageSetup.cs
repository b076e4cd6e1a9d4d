/*
 * Provides the page-setup, print-range, selection, block-edit and value-writing operations of
 * XlsxCore for the sheet held in xlsxBookInfo. Almost every public method runs the same guards in
 * order: IsValid, then (for block edits only) a rejection in file-stream mode, then a check that a
 * current sheet exists. Only then does it delegate to xlsxSheetData or xlsxBookData and report the
 * outcome through SetError. Cell and Pos record a target in cellString, cellRectangle and
 * cellMode, and Clear, Copy, Paste, Str2, Long2 and Double2 later resolve it through
 * CellToPosition, so a target must be selected first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;

using JalvoRia.Xlsx;
using JalvoRia.ExcelCreator;

namespace JalvoRia.ExcelCreator.Xlsx
{
    public partial class XlsxCore : IDisposable
    {
        /// <summary>
        /// Pastes at column dx by delegating to the sheet's ColumnPaste. Once the guards pass, the
        /// result is always reported through SetError: NoError on success, and Paste when the sheet
        /// call returns false.
        /// </summary>
        public void ColumnPaste(int dx)
        {
            // When IsValid fails, the method returns without calling SetError itself, so no error
            // code is set here; every public method below opens with the same pattern.
            if (IsValid() == false)
            {
                return;
            }

            // Block operations need the sheet held in memory, so file-stream mode rejects them
            // with Action.
            if (streamMode == StreamMode.File)
            {
                SetError(ErrorNo.Action);
                return;
            }

            // A null xlsxSheetData means there is no current sheet; SheetNo is reported and the
            // argument checks after it are not reached.
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            // dx must lie in 0.._MAX_COLUMN; anything outside is reported as Locate before the
            // sheet is touched.
            if (dx < 0 || dx > _MAX_COLUMN)
            {
                SetError(ErrorNo.Locate);
                return;
            }

            // Starting from NoError means that a successful call replaces the error code left by
            // earlier calls when SetError runs at the end.
            var errorNo = ErrorNo.NoError;

            if (xlsxBookInfo.xlsxSheetData.ColumnPaste(dx) == false)
            {
                errorNo = ErrorNo.Paste;
            }

            SetError(errorNo);
        }

        /// <summary>
        /// Hands the centring value to SetPrintOptions on the current sheet. Which values are valid
        /// is decided there, and a rejection is reported as Param.
        /// </summary>
        public void SetPrintCenter(int center)
        {
            if (IsValid() == false)
            {
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            var errorNo = ErrorNo.NoError;


            // A centre value of 0 is mapped to mode 4 before it is passed on; any other value goes
            // through unchanged.
            int horizontalCentered = (center == 0) ? 4 : center;

            if (xlsxBookInfo.xlsxSheetData.SetPrintOptions(horizontalCentered) == false)
            {
                errorNo = ErrorNo.Param;
            }

            SetError(errorNo);
        }

        /// <summary>
        /// The page-setup setters in this file skip the streamMode check, so unlike the block edits
        /// they also run in file-stream mode. Each needs a current sheet and reports Param when the
        /// sheet rejects the values.
        /// </summary>
        public void SetSheetMode(bool gridline, bool blackWhite, bool draft, bool headno, int comment, int order)
        {
            if (IsValid() == false)
            {
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            var errorNo = ErrorNo.NoError;

            // Arguments of -1 leave paper size, scale and orientation untouched, so only the page
            // order is set; the other flags of this method are not applied.
            if (xlsxBookInfo.xlsxSheetData.SetPageSetup(-1, -1, -1, order) == false)
            {
                errorNo = ErrorNo.Param;
            }

            SetError(errorNo);
        }

        /// <summary>
        /// Example: left = 20 gives 20 / 25.4 ≈ 0.787 inches, and header = 0 gives 0.0. The
        /// division is done in double because 25.4 is a double literal. All six margins go to
        /// SetPageMargins in one call, and a false return reports Param.
        /// </summary>
        public void SetMargin2(int left, int right, int top, int bottom, int header, int footer)
        {
            if (IsValid() == false)
            {
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            var errorNo = ErrorNo.NoError;

            // Inputs are millimetres and the sheet stores inches: 25.4 mm becomes 1.0. Integer
            // input limits the precision to whole millimetres.
            if (xlsxBookInfo.xlsxSheetData.SetPageMargins(
                left / 25.4,
                right / 25.4,
                top / 25.4,
                bottom / 25.4,
                header / 25.4,
                footer / 25.4) == false)
            {
                errorNo = ErrorNo.Param;
            }

            SetError(errorNo);
        }

        /// <summary>
        /// The arguments are reordered for SetPageSetup as paper size, scale, orientation. The last
        /// slot gets -1, so the page order set through SetSheetMode is kept.
        /// </summary>
        public void SetPageMode2(int orientation, int scale, int paperSize, int pageStart)
        {
            if (IsValid() == false)
            {
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            var errorNo = ErrorNo.NoError;

            if (xlsxBookInfo.xlsxSheetData.SetPageSetup(paperSize, scale, orientation, -1) == false)
            {
                errorNo = ErrorNo.Param;
            }

            SetError(errorNo);
        }

        /// <summary>
        /// Turns a custom paper height and width into a paper-size index through the private
        /// SetPaperSize overload, which may also fill pbin with printer settings. A -1 result
        /// reports Write and applies nothing to the sheet.
        /// </summary>
        public void SetPaperSize(double height, double width, String paperName, String printerName)
        {
            if (IsValid() == false)
            {
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            // pbin starts with size 0 and no data, so the size test below sees 0 unless the helper
            // filled it in.
            var pbin = new XlsxPrinterSettingsBin();
            pbin.size = 0;
            pbin.data = null;

            // Height and width are passed in tenths of a unit, so 297.0 becomes 2970; values above
            // short.MaxValue/10 overflow the cast.
            int paperSize = SetPaperSize((short)(height * 10), (short)(width * 10), paperName, printerName, ref pbin);

            if (paperSize == -1)
            {
                // The data reference is cleared on the error path as well, so pbin holds no data
                // once the call returns, whichever way it ends.
                if (pbin.data != null)
                {
                    pbin.data = null;
                }

                // Write, not Param, is what a caller sees when no paper size could be produced.
                SetError(ErrorNo.Write);
                return;
            }

            // A printer-settings blob is attached only when the helper produced one; a paper-size
            // index alone needs no blob.
            if (pbin.size != 0)
            {
                xlsxBookInfo.xlsxSheetData.SetPrinterSettingsBin(pbin);
            }

            if (pbin.data != null)
            {
                pbin.data = null;
            }

            if (paperSize != -1)
            {
                // This method never calls SetError on success, so the error state left by earlier
                // calls stays in place.
                xlsxBookInfo.xlsxSheetData.SetPageSetup(paperSize, -1, -1, -1);
            }
        }

        // 印刷範囲の設定.
        public void PrintArea(int sx, int sy, int ex, int ey)
        {
            // Records the rectangle from (sx, sy) to (ex, ey), both corners inclusive, as the
            // sheet-scoped _xlnm.Print_Area defined name. Out-of-range coordinates report Param
            // here, whereas ColumnPaste reports Locate.
            if (IsValid() == false)
            {
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            // Each coordinate must lie in 0.._MAX_COLUMN or 0.._MAX_ROW. The check runs before the
            // swap below, so the order of the corners does not affect it.
            if (sx < 0 || sx > _MAX_COLUMN || ex < 0 || ex > _MAX_COLUMN ||
                sy < 0 || sy > _MAX_ROW || ey < 0 || ey > _MAX_ROW)
            {
                SetError(ErrorNo.Param);
                return;
            }

            // Corners may arrive in either order; after swapping, the first corner is top-left,
            // which the range text needs.
            if (sx > ex)
            {
                int wx = ex;
                ex = sx;
                sx = wx;
            }

            if (sy > ey)
            {
                int wy = ey;
                ey = sy;
                sy = wy;
            }

            // The sheet name passes through GetSheetNameString before it goes into the reference
            // text, and XlsxShared.Cells.GetName turns the two corners into cell names.
            String sheetName = xlsxBookInfo.xlsxSheetData.GetSheetName();
            String sheetNameString = XlsxShared.GetSheetNameString(sheetName);
            XlsxShared.Cells cells = new XlsxShared.Cells(sx, sy, 0);
            XlsxShared.Cells celle = new XlsxShared.Cells(ex, ey, 0);

            DefinedNameKey definedNameKey = new DefinedNameKey();

            definedNameKey.createMode = true;
            // Setting localSheetId to sheetNo scopes the name to the current sheet, so each sheet
            // carries its own print area.
            definedNameKey.localSheetId = xlsxBookInfo.sheetNo;
            definedNameKey.name = "_xlnm.Print_Area";
            // The area is written as Sheet!A1:B2, scoped to this sheet through localSheetId;
            // createMode makes the lookup add the name if it is missing.
            definedNameKey.areas = String.Format("{0}!{1}:{2}", sheetNameString, cells.GetName(), celle.GetName());

            ErrorNo errorNo = ErrorNo.NoError;

            // SearchDefinedNameNo returns -1 when it cannot find or create the name, which is
            // reported as Write; any other index counts as success.
            if (xlsxBookInfo.xlsxBookData.SearchDefinedNameNo(definedNameKey) == -1)
            {
                errorNo = ErrorNo.Write;
            }

            SetError(errorNo);
        }

        /// <summary>
        /// Reads back the print areas of the current sheet as rectangles, returning null when none
        /// match or a guard fails. It looks first for a _xlnm.Print_Area scoped to this sheet, then
        /// for a book-wide one, and collects matching areas from both passes into one list.
        /// </summary>
        public Rectangle[] GetPrintArea()
        {
            if (IsValid() == false)
            {
                return null;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return null;
            }

            var definedNameKey = new DefinedNameKey();
            definedNameKey.name = "_xlnm.Print_Area";
            definedNameKey.createMode = false;
            definedNameKey.localSheetId = xlsxBookInfo.sheetNo;
            List<Rectangle> rectList = new List<Rectangle>();

            // 現在のシートでは、defindNameが、未定義の場合
            // BooK全体の、defindNameを調査する。
            while (true)
            {
                // The loop runs at most twice: first with localSheetId = sheetNo, then with -1. If
                // sheetNo is itself -1, the first pass is already the book-wide one, and the loop
                // ends after it.
                int definedNameNo = xlsxBookInfo.xlsxBookData.SearchDefinedNameNo(definedNameKey);
                // A negative number means no definition exists at this scope, so this pass adds
                // nothing.
                if (definedNameNo >= 0)
                {
                    CT_definedName definedName = xlsxBookInfo.xlsxBookData.GetDefinedName(definedNameNo);
                    if (definedName != null)
                    {
                        // sn starts at 1 and the position fields at -1 and 0. GetAreaAddress
                        // overwrites them through ref for each area it returns.
                        int sn = 1;
                        int sx = -1;
                        int sy = -1;
                        int width = 0;
                        int height = 0;
                        var formuraCtrl = new FormulaCtrl();
                        // The defined name's formula text is parsed once against the book data,
                        // and its areas are then read one at a time by index.
                        formuraCtrl.AnalysString(definedName.nodeValue, null, xlsxBookInfo.xlsxBookData);
                        int areaNo = 0;
                        while (true)
                        {
                            int funcType = 0;
                            // areaNo advances on every call, and reading stops at the first index
                            // for which GetAreaAddress returns false or reports funcType 0.
                            bool ret = formuraCtrl.GetAreaAddress(areaNo++, ref funcType, ref sn, ref sx, ref sy, ref width, ref height);
                            if (ret == false || funcType == 0)
                            {
                                break;
                            }

                            int sheetId = -1;
                            // Only areas whose sheet number matches this sheet's sheetId are kept;
                            // if sheetId does not parse, TryParse leaves 0 and nothing matches
                            // unless sn is 0.
                            int.TryParse(xlsxBookInfo.xlsxSheetData.sheet.sheetId.value, out sheetId);

                            if (sheetId == sn)
                            {
                                // The rectangle takes sx, sy, width and height exactly as
                                // GetAreaAddress returned them.
                                rectList.Add(new Rectangle(sx, sy, width, height));
                            }
                        }
                    }
                }

                if (definedNameKey.localSheetId == -1)
                {
                    break;
                }
                else
                {
                    definedNameKey.localSheetId = -1; // Book全体を検索.
                }
            }

            // An empty result returns null rather than an empty array.
            if (rectList.Count == 0)
            {
                return null;
            }

            return rectList.ToArray();
        }

        // 印刷見出しの設定.
        public void PrintTitle(int sy, int ey, int sx, int ex)
        {
            // Takes rows first (sy, ey) and columns second (sx, ex), the reverse of PrintArea, and
            // stores the result as the sheet-scoped _xlnm.Print_Titles name.
            if (IsValid() == false)
            {
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            // Only upper bounds are checked, because -1 is a valid "unused" value for either axis.
            if (sx > _MAX_COLUMN || ex > _MAX_COLUMN ||
                sy > _MAX_ROW || ey > _MAX_ROW)
            {
                SetError(ErrorNo.Param);
                return;
            }

            // Example: sy = 0 and ey = 3 with both columns -1 produce the sheet reference with
            // $1:$4, because rows are written 1-based. Adding sx = 0 and ex = 1 puts the column
            // range in front, followed by a comma and then the row range.
            var _printTitle = new StringBuilder();

            String sheetName = xlsxBookInfo.xlsxSheetData.GetSheetName();
            String sheetNameString = XlsxShared.GetSheetNameString(sheetName);
            // If only one end of a pair is given, it is copied to the other, so a single column or
            // row becomes a one-item title range.
            if (sx == -1 && ex != -1)
            {
                sx = ex;
            }
            else if (sx != -1 && ex == -1)
            {
                ex = sx;
            }
            if (sy == -1 && ey != -1)
            {
                sy = ey;
            }
            else if (sy != -1 && ey == -1)
            {
                ey = sy;
            }

            // A pair is used only when both values are >= 0 after the fill-in above. A negative
            // value other than -1 at one end is not copied to the other end, so that axis is left
            // out.
            if (sx >= 0 && ex >= 0)
            {
                if (sx > ex)
                {
                    int wx = ex;
                    ex = sx;
                    sx = wx;
                }
                // Columns are built from GetColumnStr(..., false); rows get explicit $ marks. When
                // both are present, the columns come first, joined by a comma as Excel expects.
                _printTitle.Append(String.Format("{0}!{1}:{2}", sheetNameString, XlsxShared.GetColumnStr(sx, false), XlsxShared.GetColumnStr(ex, false)));
            }
            if (sy >= 0 && ey >= 0)
            {
                if (sy > ey)
                {
                    int wy = ey;
                    ey = sy;
                    sy = wy;
                }
                if (_printTitle.Length != 0)
                {
                    _printTitle.Append(",");
                }
                // Rows are held 0-based and written 1-based, so sy = 0 appears as $1.
                _printTitle.Append(String.Format("{0}!${1}:${2}", sheetNameString, sy + 1, ey + 1));
            }

            // With neither pair given, the call returns silently and leaves the error state
            // unchanged.
            if (_printTitle.Length == 0)
            {
                return;
            }

            var definedNameKey = new DefinedNameKey();

            //例. "'TEST_PRINT'!$1:$4" or "'TEST_PRINT'!$A:$B" or "'シート名'!$A:$C,'シート名'!$1:$4"  

            definedNameKey.createMode = true;
            definedNameKey.localSheetId = xlsxBookInfo.sheetNo;
            definedNameKey.name = "_xlnm.Print_Titles";
            definedNameKey.areas = _printTitle.ToString();

            ErrorNo errorNo = ErrorNo.NoError;

            // As in PrintArea, createMode lets SearchDefinedNameNo add the name, and a -1 from it
            // reports Write.
            if (xlsxBookInfo.xlsxBookData.SearchDefinedNameNo(definedNameKey) == -1)
            {
                errorNo = ErrorNo.Write;
            }

            SetError(errorNo);
        }

        /// <summary>
        /// Header, Header2, Footer and Footer2 all forward to SetHeaderFooter. The bool argument is
        /// false for header text and true for footer text, and the forms without a type pass
        /// HeaderFooterType.Normal.
        /// </summary>
        public void Header(String left, String center, String right)
        {
            SetHeaderFooter(left, center, right, false, HeaderFooterType.Normal);
        }

        public void Header2(String left, String center, String right, HeaderFooterType hfType)
        {
            SetHeaderFooter(left, center, right, false, hfType);
        }

        public void Footer(String left, String center, String right)
        {
            SetHeaderFooter(left, center, right, true, HeaderFooterType.Normal);
        }

        public void Footer2(String left, String center, String right, HeaderFooterType hfType)
        {
            SetHeaderFooter(left, center, right, true, hfType);
        }

        /// <summary>
        /// Clears the block currently selected, as CellToPosition resolves it from cellString, with
        /// a single BlockClear call on the sheet. A failed resolution or a false return reports
        /// Clear.
        /// </summary>
        public void Clear()
        {
            if (IsValid() == false)
            {
                return;
            }

            // This check runs before the sheet test, so in file-stream mode Action is reported
            // even when there is no current sheet.
            if (streamMode == StreamMode.File)
            {
                SetError(ErrorNo.Action);
                return;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            String workCell1 = null;
            String workCell2 = null;
            Rectangle rectangle = CellToPosition(xlsxBookInfo.xlsxBookData, cellString, ref workCell1, ref workCell2);

            // An X or Y of -1 means the selection could not be resolved.
            if (rectangle.X == -1 || rectangle.Y == -1)
            {
                SetError(ErrorNo.Clear);
                return;
            }

            var errorNo = ErrorNo.NoError;

            // Width and Height hold the inclusive end column and row, or -1 for a single cell, so
            // they are turned into counts here. For example, X = 2 and Width = 4 give 4 - 2 + 1 =
            // 3 columns, while Width = -1 gives 1.
            if (xlsxBookInfo.xlsxSheetData.BlockClear(
                    rectangle.X,
                    rectangle.Y,
                    (rectangle.Width == -1 ? 1 : rectangle.Width - rectangle.X + 1),
                    (rectangle.Height == -1 ? 1 : rectangle.Height - rectangle.Y + 1)) == false)
            {
                errorNo = ErrorNo.Clear;
            }

            SetError(errorNo);
        }

        /// <summary>
        /// Clears the selected block in the chosen mode. CellValue goes through the plain Clear and
        /// its BlockClear, Attr resets only the style of existing cells, and every other mode
        /// writes an initial value into existing cells one at a time.
        /// </summary>
        public void Clear(CellClearMode cellClearMode)
        {
            if (IsValid() == false)
            {
                return;
            }

            // The stream-mode check runs before the CellValue shortcut, so file-stream mode is
            // rejected with Action for every mode.
            if (streamMode == StreamMode.File)
            {
                SetError(ErrorNo.Action);
                return;
            }

            // The CellValue mode reuses the plain Clear, which works on the whole block.
            if (cellClearMode == CellClearMode.CellValue)
            {
                Clear();
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            String workCell1 = null;
            String workCell2 = null;
            Rectangle rectangle = CellToPosition(xlsxBookInfo.xlsxBookData, cellString, ref workCell1, ref workCell2);

            if (rectangle.X == -1 || rectangle.Y == -1)
            {
                SetError(ErrorNo.Clear);
                return;
            }

            // One cellValue is built before the loop and written unchanged to every cell of the
            // block.
            var cellValue = new XlsxCellValue();

            cellValue.valueType = XlsxCellValueType.InitValue;

            // Attr clears only the style by writing xfno -1; other modes reset the value to its
            // initial state.
            if (cellClearMode == CellClearMode.Attr)
            {
                cellValue.valueType = XlsxCellValueType.XFNO;
                cellValue.xfno = -1;
            }

            var errorNo = ErrorNo.NoError;

            // Bounds are inclusive, and -1 in Height or Width limits the loop to the single row Y
            // or column X.
            for (int y = rectangle.Y; y <= (rectangle.Height == -1 ? rectangle.Y : rectangle.Height); ++y)
            {
                for (int x = rectangle.X; x <= (rectangle.Width == -1 ? rectangle.X : rectangle.Width); ++x)
                {
                    var cell = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell(x, y);
                    // Cells that do not exist are skipped so that clearing creates no new cells.
                    if (cell == null)
                    {
                        continue;
                    }

                    if (xlsxBookInfo.xlsxSheetData.WriteValue(x, y, cellValue) == false)
                    {
                        errorNo = ErrorNo.Clear;
                        // This break leaves only the inner loop, so later rows are still processed
                        // after a failure.
                        break;
                    }

                }
            }

            SetError(errorNo);
        }

        /// <summary>
        /// Copies the selected block with BlockClip and, when cell names a target, pastes it there
        /// at once with BlockPaste. cell is only the paste target; the source is always the current
        /// selection in cellString.
        /// </summary>
        public void Copy(String cell)
        {
            if (IsValid() == false)
            {
                return;
            }

            if (streamMode == StreamMode.File)
            {
                SetError(ErrorNo.Action);
                return;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            String workCell1 = null;
            String workCell2 = null;
            Rectangle rectangle = CellToPosition(xlsxBookInfo.xlsxBookData, cellString, ref workCell1, ref workCell2);

            if (rectangle.X == -1 || rectangle.Y == -1)
            {
                SetError(ErrorNo.Copy);
                return;
            }

            // An X of -1 marks that no paste target was given, which the paste step below tests
            // for.
            Rectangle pasteRectangle = new Rectangle(-1, -1, -1, -1);
            if (String.IsNullOrEmpty(cell) == false)
            {
                // CellToPositionを使っているので.
                // PasteポイントCell=０を指定してもエラーにならない.
                CellMode cellmode = cellMode;
                // cellMode is switched to Cell only while the target name is resolved and is
                // restored straight after, so the caller's selection mode is left as it was.
                cellMode = CellMode.Cell;
                pasteRectangle = CellToPosition(xlsxBookInfo.xlsxBookData, cell, ref workCell1, ref workCell2);
                cellMode = cellmode;
                if (pasteRectangle.X == -1 || pasteRectangle.Y == -1)
                {
                    SetError(ErrorNo.Copy);
                    return;
                }
            }

            var errorNo = ErrorNo.NoError;

            // The clip size is computed as in Clear: a start of 3 and an inclusive end of 5 give 3
            // cells, and an end of -1 gives 1.
            if (xlsxBookInfo.xlsxSheetData.BlockClip(
                rectangle.X,
                rectangle.Y,
                (rectangle.Width == -1 ? 1 : rectangle.Width - rectangle.X + 1),
                (rectangle.Height == -1 ? 1 : rectangle.Height - rectangle.Y + 1)) == false)
            {
                errorNo = ErrorNo.Copy;
            }

            // Pasting happens only when a target was given; a failed paste overrides the Copy
            // error.
            if (pasteRectangle.X != -1)
            {
                // Only the top-left corner of the target is passed, so the target's Width and
                // Height play no part in the paste.
                if (xlsxBookInfo.xlsxSheetData.BlockPaste(pasteRectangle.X, pasteRectangle.Y) == false)
                {
                    errorNo = ErrorNo.Paste;
                }
            }

            SetError(errorNo);
        }

        /// <summary>
        /// Pastes at the top-left corner of the current selection through BlockPaste, which takes
        /// no size, so the end column and row of the selection are not used.
        /// </summary>
        public void Paste()
        {
            if (IsValid() == false)
            {
                return;
            }

            if (streamMode == StreamMode.File)
            {
                SetError(ErrorNo.Action);
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            String workCell1 = null;
            String workCell2 = null;
            Rectangle rectangle = CellToPosition(xlsxBookInfo.xlsxBookData, cellString, ref workCell1, ref workCell2);

            // A bad position reports Paste so that it lines up with the paste error that Copy
            // returns.
            if (rectangle.X == -1 || rectangle.Y == -1)
            {
                // Copyの戻り値とあわせる.
                SetError(ErrorNo.Paste);
                return;
            }

            var errorNo = ErrorNo.NoError;

            if (xlsxBookInfo.xlsxSheetData.BlockPaste(
                rectangle.X,
                rectangle.Y) == false)
            {
                errorNo = ErrorNo.Paste;
            }

            SetError(errorNo);
        }

        /// <summary>
        /// Cell(name) is Cell(name, 0, 0). cx and cy go to SetCell together with the name, and the
        /// text it returns replaces cellString.
        /// </summary>
        public XlsxCore Cell(String cell)
        {
            return Cell(cell, 0, 0);
        }
        public XlsxCore Cell(String cell, int cx, int cy)
        {
            if (IsValid() == false)
            {
                return this;
            }

            // A null or empty name keeps the previous selection and sets no error.
            if (String.IsNullOrEmpty(cell))
            {
                return this;
            }

            cellString = SetCell(cell, cx, cy);
            // cellMode is set to Cell here and Pos sets it to Pos, so the mode records which kind
            // of selection was made last.
            cellMode = CellMode.Cell;

            return this;
        }

        /// <summary>
        /// Pos(sx, sy) selects one cell by passing -1 for both end values.
        /// </summary>
        public XlsxCore Pos(int sx, int sy)
        {
            return Pos(sx, sy, -1, -1);
        }

        public XlsxCore Pos(int sx, int sy, int ex, int ey)
        {
            if (IsValid() == false)
            {
                return this;
            }

            // The end values are stored as-is, with no range check; writers treat -1 as "single
            // cell".
            cellRectangle.X = sx;
            cellRectangle.Y = sy;
            cellRectangle.Width = ex;
            cellRectangle.Height = ey;

            cellMode = CellMode.Pos;

            return this;
        }

        /// <summary>
        /// Writes value as a string with style attr into every cell the current selection resolves
        /// to, and reports the first failure through SetError.
        /// </summary>
        public void Str2(string value, int attr)
        {
            if (IsValid() == false)
            {
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }
            // A leading apostrophe is stripped, so "'123" is stored as the text "123"; this reads
            // value.Length, so a null value throws here.
            String wValue = ((value.Length >= 1) && (value[0] == '\'')) ? wValue = value.Substring(1) : value;
            String s_value = wValue;
            String workCell = cellString;
            String afterCell = "";
            String varPoint = "";
            var errorNo = ErrorNo.NoError;

            bool retVal = false;
            var cellValue = new XlsxCellValue();
            cellValue.valueType = XlsxCellValueType.String;
            cellValue.s = s_value;
            // attr is stored as the xfno of every written cell, so all cells of the selection get
            // the same style.
            cellValue.xfno = attr;

            // Each pass resolves one segment of the selection through CellToPosition, which
            // returns its rectangle and fills afterCell with the text still to process. It also
            // fills varPoint when the segment is a placeholder name. The loop repeats while text
            // remains and no error has been recorded.
            do
            {
                // The first pass works on cellString, and later passes continue from the remainder
                // left in afterCell.
                if ((string.IsNullOrEmpty(afterCell) == false))
                {
                    workCell = afterCell;
                }

                Rectangle rectangle = CellToPosition(xlsxBookInfo.xlsxBookData, workCell, ref afterCell, ref varPoint);

                // A named placeholder was found: its definitions give offsets that are added to
                // the selected rectangle's origin, so one placeholder name can fan out to several
                // cells.
                if ((string.IsNullOrEmpty(varPoint) == false))
                {
                    int varNameDefNo = -1;
                    int varNameDefCount = -1;
                    // GetVarIndexPosition gives the index of the first definition for the name and
                    // how many definitions there are. They are read as a consecutive run starting
                    // at varNameDefNo.
                    retVal = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(varPoint, ref varNameDefNo, ref varNameDefCount);

                    if (retVal == true)
                    {
                        for (int varNameDefCounter = 0; varNameDefCounter < varNameDefCount; ++varNameDefCounter)
                        {
                            var varNameDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef(varNameDefNo + varNameDefCounter);
                            // Definitions bound to a text box with a body are skipped, so shapes
                            // keep their content and only cells receive the value.
                            if (varNameDef.txtBoxId != 0 &&
                                varNameDef.txBody != null)
                            {
                                // 図形の場合は、座相置き換えのみで、内容は変更しないように対応
                                continue;
                            }

                            // Example: a definition at offset (1, 2), with the resolved origin at
                            // (3, 4), writes to column 4, row 6.
                            retVal = xlsxBookInfo.xlsxSheetData.WriteValue(
                                                    (varNameDef.sx + rectangle.X),
                                                    (varNameDef.sy + rectangle.Y),
                                                    cellValue);

                            if (retVal == false)
                            {
                                break;
                            }
                            // The test uses the original value, not the copy with the leading
                            // quote removed; any line break turns on wrap text for the written
                            // cell.
                            if (value.Contains("\n"))
                            {
                                // The cell's current alignment is copied first, so only wrapText
                                // changes and the rest of its alignment is kept; a missing style
                                // falls back to entry 0.
                                var alignmentKeyBuffer = new AlignmentKey();
                                int internals = 0;
                                var cell = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell((varNameDef.sx + rectangle.X), (varNameDef.sy + rectangle.Y));
                                if ((cell != null))
                                {
                                    if (cell.internals != -1)
                                    {
                                        internals = cell.internals;
                                    }
                                }
                                var xf = xlsxBookInfo.xlsxBookData.GetXf(internals);
                                if ((xf != null))
                                {
                                    if (xf.xfKey.alignmentKey != null)
                                    {
                                        xf.xfKey.alignmentKey.CopyTo(ref alignmentKeyBuffer);
                                    }
                                }
                                alignmentKeyBuffer.wrapText = 1;
                                // The alignment is applied to a one-cell range whose start and end
                                // are both the cell just written.
                                xlsxBookInfo.xlsxSheetData.SetAlignment((varNameDef.sx + rectangle.X), (varNameDef.sy + rectangle.Y), (varNameDef.sx + rectangle.X), (varNameDef.sy + rectangle.Y), alignmentKeyBuffer);
                            }
                        }
                    }

                    // If the placeholder lookup fails, or any write fails, the whole call reports
                    // VarPoint, and the loop stops because errorNo is no longer NoError.
                    if (retVal == false)
                    {
                        errorNo = ErrorNo.VarPoint;
                    }

                    // varPoint is cleared so that a stale name from this segment cannot steer the
                    // next segment into the placeholder branch.
                    varPoint = "";
                }
                else
                {
                    // Returning here sets Locate and drops any error already gathered, even though
                    // earlier segments may already have been written.
                    if (rectangle.X == -1
                        || rectangle.Y == -1
                        || rectangle.X > _MAX_COLUMN
                        || rectangle.Y > _MAX_ROW)
                    {
                        SetError(ErrorNo.Locate);
                        return;
                    }

                    // Width and Height hold the inclusive end column and row, not sizes, and -1
                    // means a single cell; for example Pos(2,3,4,5) writes columns 2 to 4 and rows
                    // 3 to 5.
                    for (int y = rectangle.Y; y <= (rectangle.Height == -1 ? rectangle.Y : rectangle.Height); ++y)
                    {
                        for (int x = rectangle.X; x <= (rectangle.Width == -1 ? rectangle.X : rectangle.Width); ++x)
                        {
                            // A failed write stops the current row here and then the row loop
                            // below; cells already written keep their new values.
                            if (xlsxBookInfo.xlsxSheetData.WriteValue(x, y, cellValue) == false)
                            {
                                errorNo = ErrorNo.Write;
                                break;
                            }

                            // This is the same wrap-text handling as in the placeholder branch,
                            // applied to the cell just written.
                            if (value.Contains("\n"))
                            {
                                var alignmentKeyBuffer = new AlignmentKey();
                                int internals = 0;
                                var cell = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell(x, y);
                                if ((cell != null))
                                {
                                    if (cell.internals != -1)
                                    {
                                        internals = cell.internals;
                                    }
                                }
                                var xf = xlsxBookInfo.xlsxBookData.GetXf(internals);
                                if ((xf != null))
                                {
                                    if (xf.xfKey.alignmentKey != null)
                                    {
                                        xf.xfKey.alignmentKey.CopyTo(ref alignmentKeyBuffer);
                                    }
                                }
                                alignmentKeyBuffer.wrapText = 1;
                                xlsxBookInfo.xlsxSheetData.SetAlignment(x, y, x, y, alignmentKeyBuffer);
                            }
                        }
                        if (errorNo != ErrorNo.NoError)
                        {
                            break;
                        }
                    }
                }
            } while ((string.IsNullOrEmpty(afterCell) == false) && (errorNo == ErrorNo.NoError));

            SetError(errorNo);
        }

        /// <summary>
        /// Follows the same segment loop as Str2 but stores value as a Long cell with style attr.
        /// NoError, Write, VarPoint and Locate are reported under the same conditions.
        /// </summary>
        public void Long2(int value, int attr)
        {
            if (IsValid() == false)
            {
                return;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }
            string l_workCell = cellString;
            string l_afterCell = "";
            string l_varPoint = "";
            var errorNo = ErrorNo.NoError;
            bool retVal = false;
            var cellValue = new XlsxCellValue();
            cellValue.valueType = XlsxCellValueType.Long;
            cellValue.lVal = value;
            cellValue.xfno = attr;

            // l_afterCell and l_varPoint start empty, so the first pass resolves cellString
            // itself.
            do
            {
                if ((string.IsNullOrEmpty(l_afterCell) == false))
                {
                    l_workCell = l_afterCell;
                }
                Rectangle rectangle = CellToPosition(xlsxBookInfo.xlsxBookData, l_workCell, ref l_afterCell, ref l_varPoint);

                if ((string.IsNullOrEmpty(l_varPoint) == false))
                {
                    int varNameDefNo = -1;
                    int varNameDefCount = -1;
                    // Each placeholder definition is offset from the origin of the rectangle
                    // resolved for this segment, as in Str2.
                    retVal = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(l_varPoint, ref varNameDefNo, ref varNameDefCount);

                    if (retVal == true)
                    {
                        for (int varNameDefCounter = 0; varNameDefCounter < varNameDefCount; ++varNameDefCounter)
                        {
                            var varNameDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef(varNameDefNo + varNameDefCounter);
                            if (varNameDef.txtBoxId != 0 &&
                                varNameDef.txBody != null)
                            {
                                // 図形の場合は、座相置き換えのみで、内容は変更しないように対応
                                continue;
                            }

                            // Unlike Str2, integer writes never set wrap text, and shape-bound
                            // definitions are still skipped.
                            retVal = xlsxBookInfo.xlsxSheetData.WriteValue(
                                                (varNameDef.sx + rectangle.X),
                                                (varNameDef.sy + rectangle.Y),
                                                cellValue);

                            if (retVal == false)
                            {
                                break;
                            }

                        }
                    }

                    if (retVal == false)
                    {
                        errorNo = ErrorNo.VarPoint;
                    }

                    l_varPoint = "";
                }
                else
                {
                    // An unresolved or out-of-range origin reports Locate straight away. Only the
                    // start corner is tested here, not the end column and row.
                    if (rectangle.X == -1
                        || rectangle.Y == -1
                        || rectangle.X > _MAX_COLUMN
                        || rectangle.Y > _MAX_ROW)
                    {
                        SetError(ErrorNo.Locate);
                        return;
                    }

                    // For example, Pos(0, 0, 2, 1) writes the value to 3 columns by 2 rows, six
                    // cells in all.
                    for (int y = rectangle.Y; y <= (rectangle.Height == -1 ? rectangle.Y : rectangle.Height); ++y)
                    {
                        for (int x = rectangle.X; x <= (rectangle.Width == -1 ? rectangle.X : rectangle.Width); ++x)
                        {
                            if (xlsxBookInfo.xlsxSheetData.WriteValue(x, y, cellValue) == false)
                            {
                                errorNo = ErrorNo.Write;
                                break;
                            }

                        }

                        if (errorNo != ErrorNo.NoError)
                        {
                            break;
                        }
                    }
                }
            } while ((string.IsNullOrEmpty(l_afterCell) == false) && (errorNo == ErrorNo.NoError));

            SetError(errorNo);
        }

        /// <summary>
        /// Uses the same segment loop as Long2 for a double value, after first refusing values that
        /// are not finite.
        /// </summary>
        public void Double2(double value, int attr)
        {
            if (IsValid() == false)
            {
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            // NaN and infinity cannot be stored as cell numbers, so they are rejected with
            // DataKind before anything is written.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                SetError(ErrorNo.DataKind);
                return;
            }
            String d_workCell = cellString;
            String d_afterCell = "";
            String d_varPoint = "";
            var errorNo = ErrorNo.NoError;
            bool retVal = false;
            var cellValue = new XlsxCellValue();
            cellValue.valueType = XlsxCellValueType.Double;
            cellValue.dblVal = value;
            // The instance's doubleCellValueMode travels with each value, so how the double is
            // stored follows the setting at the time of the call.
            cellValue.doubleCellValueMode = doubleCellValueMode;
            // As in the other writers, attr becomes the xfno of every cell written.
            cellValue.xfno = attr;

            do
            {
                if ((string.IsNullOrEmpty(d_afterCell) == false))
                {
                    d_workCell = d_afterCell;
                }

                // The resolution, placeholder offsets and error codes below repeat those of Long2.
                // The only difference in what is stored lies in cellValue.
                Rectangle rectangle = CellToPosition(xlsxBookInfo.xlsxBookData, d_workCell, ref d_afterCell, ref d_varPoint);

                if ((string.IsNullOrEmpty(d_varPoint) == false))
                {
                    int varNameDefNo = -1;
                    int varNameDefCount = -1;
                    retVal = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(d_varPoint, ref varNameDefNo, ref varNameDefCount);

                    if (retVal == true)
                    {
                        for (int varNameDefCounter = 0; varNameDefCounter < varNameDefCount; ++varNameDefCounter)
                        {
                            var varNameDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef(varNameDefNo + varNameDefCounter);
                            if (varNameDef.txtBoxId != 0 &&
                                varNameDef.txBody != null)
                            {
                                // 図形の場合は、座相置き換えのみで、内容は変更しないように対応
                                continue;
                            }

                            retVal = xlsxBookInfo.xlsxSheetData.WriteValue(
                                                (varNameDef.sx + rectangle.X),
                                                (varNameDef.sy + rectangle.Y),
                                                cellValue);

                            if (retVal == false)
                            {
                                break;
                            }

                        }
                    }

                    if (retVal == false)
                    {
                        errorNo = ErrorNo.VarPoint;
                    }

                    d_varPoint = "";
                }
                else
                {
                    if (rectangle.X == -1
                        || rectangle.Y == -1
                        || rectangle.X > _MAX_COLUMN
                        || rectangle.Y > _MAX_ROW)
                    {
                        SetError(ErrorNo.Locate);
                        return;
                    }

                    // The end bounds are inclusive here too: a Height of -1 limits the loop to row
                    // Y alone.
                    for (int y = rectangle.Y; y <= (rectangle.Height == -1 ? rectangle.Y : rectangle.Height); ++y)
                    {
                        for (int x = rectangle.X; x <= (rectangle.Width == -1 ? rectangle.X : rectangle.Width); ++x)
                        {
                            if (xlsxBookInfo.xlsxSheetData.WriteValue(x, y, cellValue) == false)
                            {
                                errorNo = ErrorNo.Write;
                                break;
                            }

                        }

                        if (errorNo != ErrorNo.NoError)
                        {
                            break;
                        }
                    }
                }
            } while ((string.IsNullOrEmpty(d_afterCell) == false) && (errorNo == ErrorNo.NoError));

            // SetError runs after the loop even on success, so NoError replaces any earlier error
            // code.
            SetError(errorNo);
        }
    }
}
