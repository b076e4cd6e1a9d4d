/*
 * Reads and writes cell values and sets cell styles for the cell or cells named by cellString on
 * the current sheet. Each getter parses cellString with CellToPosition and fetches the stored CT_c
 * with SelectCell. It then decodes the cell with GetCellValue into an XlsxCellValue and converts
 * the result to the property's type. The value setters walk cellString one segment at a time, and
 * each segment is either a cell range written with WriteValue or a variable name expanded through
 * its XlsxVarNameDef entries. Value and SetDataSource pick a typed write path from each value's
 * TypeCode, and the style setters validate their input and pass it to SetCellStyles. Most members
 * first check IsValid and return a default without acting when it fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Management;
using ExcelCreator = JalvoRia.ExcelCreator;
using JalvoRia.Xlsx;
using System.Transactions;
using System.Data;

namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// ExcelCreator Xlsx版　Main
    /// </summary>
    public partial class XlsxCore : IDisposable
    {
        /// <summary>
        /// 整数値プロパティ
        /// </summary>
        public int Long
        {
            // Returns the value of the first cell that cellString names, converted to int. Any
            // conversion failure leaves 0 and records DataKind through SetError.
            get
            {
                // Stays 0 when the object is invalid, when no sheet is selected or when the cell
                // has never been stored.
                int ret = 0;
                if (!IsValid())
                {
                    return ret;
                }
                // A sheet has to be selected before any cell can be read, so a missing sheet is
                // reported as SheetNo.
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return ret;
                }

                // 座標
                string sCell = cellString;
                // The two string outputs of CellToPosition are not used by this getter. Only rec.X
                // and rec.Y are read, so for a range only its starting cell is examined.
                string sDmyString = null;
                string sOut = null;
                // セル座標を数値変換
                Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData,
                                                           sCell,
                                                           ref sDmyString,
                                                           ref sOut);
                // シートのセル情報取得
                CT_c c = xlsxBookInfo.xlsxSheetData.worksheet
                    .sheetData.SelectCell(rec.X, rec.Y);
                // A cell with no stored entry gives 0 with no error recorded.
                if (c == null)
                {
                    return ret;
                }

                // GetCellValue sets valueType, and that tells which field of buf holds the data:
                // dblVal, lVal, i64Val, s or strVal.
                XlsxCellValue buf = new XlsxCellValue();
                c.GetCellValue(ref buf);
                // セルの値を整数値に変換して戻す
                switch (buf.valueType)
                {
                    // Convert.ToInt32 on a double rounds to the nearest integer, and halves go to
                    // the even neighbour, so 2.5 gives 2 and 3.5 gives 4. A value outside the int
                    // range throws, and the catch turns that into DataKind.
                    case XlsxCellValueType.Number:
                    case XlsxCellValueType.Double:
                        try
                        {
                            ret = Convert.ToInt32(buf.dblVal);
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    // lVal is already an int, so it is returned unchanged.
                    case XlsxCellValueType.Long:
                        ret = buf.lVal;
                        break;

                    // A 64-bit value that does not fit in an int throws OverflowException, and the
                    // result stays 0. For example, 3000000000 ends here with DataKind.
                    case XlsxCellValueType.Int64:
                        try
                        {
                            ret = Convert.ToInt32(buf.i64Val);
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    // The text is parsed as an integer with the current culture, so "42" gives 42
                    // while "4.2" or "abc" throws and gives DataKind.
                    case XlsxCellValueType.String:
                        try
                        {
                            ret = Convert.ToInt32(buf.s);
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    // Boolean cells keep their text in strVal, and that text is parsed as an
                    // integer. Text that is not an integer gives DataKind.
                    case XlsxCellValueType.Boolean:
                        try
                        {
                            ret = Convert.ToInt32(buf.strVal);
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;
                }
                // Value types with no case here, such as DateString, fall through and return 0
                // with no error recorded.
                return ret;
            }
            // Writes an int to every place cellString names. Each pass of the do-while loop
            // handles one segment that CellToPosition splits off, and sOut carries the rest of the
            // string into the next pass.
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return;
                }

                // init cell position
                string sCell = cellString;
                // sOut is null on the first pass, so the loop starts from the full cellString.
                string sOut = null;
                // sVar is passed by ref to CellToPosition and gets the variable name when the
                // segment names a variable rather than a cell.
                string sVar = "";
                // err gathers the first failure of any segment. It both stops the loop and is the
                // value that SetError receives at the end.
                ErrorNo err = ErrorNo.NoError;
                bool exist = false;
                // The loop runs at least once and keeps going while CellToPosition leaves text in
                // sOut and no error has been recorded.
                do
                {
                    // next cell
                    if (!string.IsNullOrEmpty(sOut))
                    {
                        // From the second pass on, the leftover text from the previous parse
                        // becomes the segment to parse.
                        sCell = sOut;
                    }
                    // 座標解析
                    Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData,
                                                   sCell,
                                                   ref sOut,
                                                   ref sVar);
                    // A non-empty sVar means this segment names a variable, so rec is used as an
                    // offset from the variable's own positions rather than as a target cell.
                    if (!string.IsNullOrEmpty(sVar))
                    {
                        // 変数指定時
                        if (streamMode == ExcelCreator.StreamMode.File)
                        {
                            // Variables cannot be written in File stream mode. The setter stops at
                            // once with Action, and segments already written in earlier passes
                            // stay written.
                            SetError(ErrorNo.Action);
                            return;
                        }
                        // base index of VarNameDef
                        int baseIndex = -1;
                        // size of VarNameDef
                        int sizeVar = -1;
                        // 変数位置検索
                        exist = xlsxBookInfo.xlsxSheetData
                            .GetVarIndexPosition(sVar, ref baseIndex, ref sizeVar);
                        // GetVarIndexPosition reports whether the name exists and gives a run of
                        // sizeVar XlsxVarNameDef entries starting at baseIndex.
                        if (exist)
                        {
                            // 変数書き込み
                            for (int i = 0; i < sizeVar; i++)
                            {
                                // Each entry in the run is one place where the variable appears,
                                // and the loop writes the value to each one in turn.
                                XlsxVarNameDef varNameDef
                                    = xlsxBookInfo.xlsxSheetData.GetVarNameDef(baseIndex + i);
                                // 図形のテキストボックスか
                                if (varNameDef.txtBoxId != 0 && varNameDef.txBody != null)
                                {
                                    // A shape text box, marked by a non-zero txtBoxId and a
                                    // txBody, takes the value as text through ChangeString rather
                                    // than as a cell value.
                                    exist = varNameDef.txBody.ChangeString(value.ToString());
                                }
                                else
                                {
                                    // The cell written is the variable's position shifted by rec.
                                    // For example, an entry with sx 2 and sy 1 and a rec at (3, 4)
                                    // writes cell (5, 4 + 1) = (5, 5).
                                    exist = xlsxBookInfo.xlsxSheetData.WriteValue(
                                        varNameDef.sx + rec.X,
                                        varNameDef.sy + rec.Y,
                                        value);
                                }
                                // The first failed write ends the run, and entries after it are
                                // left unchanged.
                                if (!exist)
                                {
                                    break;
                                }
                            }
                        }
                        // exist is false either when the name was not found or when one of its
                        // writes failed, and both cases are reported as VarPoint.
                        if (!exist)
                        {
                            err = ErrorNo.VarPoint;
                        }
                        // set cover sCell empty
                        sVar = "";
                    }
                    else
                    {
                        // セル座標エラー
                        if (rec.X == -1
                            || rec.Y == -1
                            || rec.X > _MAX_COLUMN
                            || rec.Y > _MAX_ROW)
                        {
                            // Only the start cell is checked against -1 and the sheet limits. A
                            // bad position stops the setter with Locate, and earlier segments keep
                            // what was written.
                            SetError(ErrorNo.Locate);
                            return;
                        }
                        // シートに書き込み
                        for (int y = rec.Y; y <= (rec.Height == -1 ? rec.Y : rec.Height); y++)
                        {
                            // Width and Height hold the inclusive end column and row, and -1 means
                            // a single cell. For example, X 1, Y 2, Width 3, Height -1 writes
                            // (1,2), (2,2) and (3,2).
                            for (int x = rec.X; x <= (rec.Width == -1 ? rec.X : rec.Width); x++)
                            {
                                // The int itself is passed to WriteValue, not an XlsxCellValue as
                                // the other setters pass.
                                if (!xlsxBookInfo.xlsxSheetData.WriteValue(x, y, value))
                                {
                                    err = ErrorNo.Write;
                                    break;
                                }
                            }
                            // The inner break only leaves the column loop, so this check carries
                            // the failure out of the row loop as well.
                            if (err != ErrorNo.NoError)
                            {
                                break;
                            }
                        }
                    }
                }
                while (!string.IsNullOrEmpty(sOut) && err == ErrorNo.NoError);
                // The result of the whole loop, NoError included, is passed to SetError once. The
                // early returns above skip this call.
                SetError(err);
            }
        }

        /// <summary>
        /// 日付時刻プロパティ
        /// </summary>
        DateTime Date
        {
            // Writes a DateTime as a DateString cell value. This private setter is reached from
            // Value only when the workbook is strict, and its segment and variable handling
            // matches the Long setter.
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return;
                }

                // init cell position
                string sCell = cellString;
                // The loop state starts as in the other setters: no leftover text, no variable
                // name and no error.
                string sOut = null;
                string sVar = "";
                ErrorNo err = ErrorNo.NoError;
                bool exist = false;
                // A single cellValue is built before the loop, and the same value is written to
                // every cell and variable place.
                XlsxCellValue cellValue = new XlsxCellValue();
                // DateString marks the value as text holding a date, and the Double and Value
                // getters parse it back with DateTime.Parse.
                cellValue.valueType = XlsxCellValueType.DateString;
                // The "s" format gives the sortable pattern yyyy-MM-ddTHH:mm:ss, with no
                // fractional seconds and no time zone, so sub-second detail is dropped.
                cellValue.s = value.ToString("s");
                do
                {
                    // next cell
                    if (!string.IsNullOrEmpty(sOut))
                    {
                        // The leftover text from the previous parse becomes the next segment, as
                        // in the Long setter.
                        sCell = sOut;
                    }
                    // 座標解析
                    Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData,
                                                   sCell,
                                                   ref sOut,
                                                   ref sVar);
                    // A variable name in this segment sends the write to that variable's places,
                    // shifted by rec.
                    if (!string.IsNullOrEmpty(sVar))
                    {
                        // 変数指定時
                        if (streamMode == ExcelCreator.StreamMode.File)
                        {
                            // In File stream mode a variable segment stops the setter with Action,
                            // without the final SetError(err).
                            SetError(ErrorNo.Action);
                            return;
                        }
                        // base index of VarNameDef
                        int baseIndex = -1;
                        // size of VarNameDef
                        int sizeVar = -1;
                        // 変数位置検索
                        exist = xlsxBookInfo.xlsxSheetData
                            .GetVarIndexPosition(sVar, ref baseIndex, ref sizeVar);
                        // When the name is found, baseIndex and sizeVar give the run of
                        // XlsxVarNameDef entries to write.
                        if (exist)
                        {
                            // 変数書き込み
                            for (int i = 0; i < sizeVar; i++)
                            {
                                XlsxVarNameDef varNameDef
                                    = xlsxBookInfo.xlsxSheetData.GetVarNameDef(baseIndex + i);
                                // 図形のテキストボックスか
                                if (varNameDef.txtBoxId != 0 && varNameDef.txBody != null)
                                {
                                    // A text box gets value.ToString(), which uses the current
                                    // culture's default date and time text rather than the "s"
                                    // form stored in cells.
                                    exist = varNameDef.txBody.ChangeString(value.ToString());
                                }
                                else
                                {
                                    // Cells get the prebuilt cellValue at the variable's position
                                    // plus the rec offset.
                                    exist = xlsxBookInfo.xlsxSheetData.WriteValue(
                                        varNameDef.sx + rec.X,
                                        varNameDef.sy + rec.Y,
                                        cellValue);
                                }
                                if (!exist)
                                {
                                    break;
                                }
                            }
                        }
                        if (!exist)
                        {
                            // An unknown name or a failed write is reported as VarPoint, and the
                            // loop then ends.
                            err = ErrorNo.VarPoint;
                        }
                        // set cover sCell empty
                        sVar = "";
                    }
                    else
                    {
                        // セル座標エラー
                        if (rec.X == -1
                            || rec.Y == -1
                            || rec.X > _MAX_COLUMN
                            || rec.Y > _MAX_ROW)
                        {
                            // An unparsable or out-of-range start cell ends the setter with
                            // Locate.
                            SetError(ErrorNo.Locate);
                            return;
                        }
                        // シートに書き込み
                        for (int y = rec.Y; y <= (rec.Height == -1 ? rec.Y : rec.Height); y++)
                        {
                            for (int x = rec.X; x <= (rec.Width == -1 ? rec.X : rec.Width); x++)
                            {
                                // A WriteValue failure records Write and ends both loops through
                                // the check after the inner loop.
                                if (!xlsxBookInfo.xlsxSheetData.WriteValue(x, y, cellValue))
                                {
                                    err = ErrorNo.Write;
                                    break;
                                }
                            }
                            if (err != ErrorNo.NoError)
                            {
                                break;
                            }
                        }
                    }
                }
                while (!string.IsNullOrEmpty(sOut) && err == ErrorNo.NoError);
                // SetError receives the result of every segment processed, or NoError when all of
                // them succeeded.
                SetError(err);
            }
        }

        /// <summary>
        /// 倍精度浮動小数点型プロパティ
        /// </summary>
        public double Double
        {
            // Returns the first named cell as a double. Unlike the Long and Int64 getters, it also
            // turns DateString cells into date serial numbers.
            get
            {
                // Stays 0 when the object is invalid, when no sheet is selected or when the cell
                // has no stored entry.
                double ret = 0;
                if (!IsValid())
                {
                    return ret;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return ret;
                }

                // 座標
                string sCell = cellString;
                string sDmyString = null;
                string sOut = null;
                // セル座標を数値変換
                Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData,
                                                           sCell,
                                                           ref sDmyString,
                                                           ref sOut);
                // シートのセル情報取得
                CT_c c = xlsxBookInfo.xlsxSheetData.worksheet
                    .sheetData.SelectCell(rec.X, rec.Y);
                // A missing cell gives 0 with no error recorded.
                if (c == null)
                {
                    return ret;
                }

                XlsxCellValue buf = new XlsxCellValue();
                c.GetCellValue(ref buf);
                // セルの値を倍精度浮動小数点型値に変換して戻す
                switch (buf.valueType)
                {
                    case XlsxCellValueType.Number:
                    case XlsxCellValueType.Double:
                        try
                        {
                            // Number and Double cells already hold a double, so no conversion
                            // takes place.
                            ret = buf.dblVal;
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    case XlsxCellValueType.Long:
                        // The int in lVal widens to double exactly.
                        ret = buf.lVal;
                        break;

                    case XlsxCellValueType.Int64:
                        try
                        {
                            // Values up to 2^53 in size convert exactly. Larger ones round to the
                            // nearest double, so 9007199254740993 comes back as 9007199254740992.
                            ret = Convert.ToDouble(buf.i64Val);
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    case XlsxCellValueType.String:
                        try
                        {
                            ret = Convert.ToDouble(buf.s);
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    case XlsxCellValueType.Boolean:
                        try
                        {
                            // Boolean text in strVal is parsed as a number. Text that is not a
                            // number gives DataKind.
                            ret = Convert.ToDouble(buf.strVal);
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    case XlsxCellValueType.DateString:
                        try
                        {
                            // The stored text is parsed and then turned into an OLE Automation
                            // date: whole days plus the fraction of the day, so 06:00 adds 0.25
                            // and noon adds 0.5.
                            DateTime dt = DateTime.Parse(buf.s);
                            ret = dt.ToOADate();
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;
                }
                // Types with no case here return 0 with no error.
                return ret;
            }
            // Writes a double to every place cellString names, using the same segment loop as the
            // Long setter but with an XlsxCellValue of type Double.
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return;
                }
                // NaN and infinities have no numeric cell form. They are rejected with DataKind
                // before any cell or variable is written.
                if (Double.IsNaN(value)
                    || Double.IsInfinity(value))
                {
                    SetError(ErrorNo.DataKind);
                    return;
                }

                // init cell position
                string sCell = cellString;
                string sOut = null;
                string sVar = "";
                ErrorNo err = ErrorNo.NoError;
                bool exist = false;
                XlsxCellValue cellValue = new XlsxCellValue();
                cellValue.valueType = XlsxCellValueType.Double;
                cellValue.dblVal = value;
                // The instance's doubleCellValueMode travels with the value, so WriteValue
                // receives it along with the number.
                cellValue.doubleCellValueMode = this.doubleCellValueMode;
                do
                {
                    // next cell
                    if (!string.IsNullOrEmpty(sOut))
                    {
                        // Later passes parse the text left in sOut by the previous pass.
                        sCell = sOut;
                    }
                    // 座標解析
                    Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData,
                                                   sCell,
                                                   ref sOut,
                                                   ref sVar);
                    if (!string.IsNullOrEmpty(sVar))
                    {
                        // 変数指定時
                        if (streamMode == ExcelCreator.StreamMode.File)
                        {
                            // Variable segments are refused in File stream mode with Action, and
                            // the setter returns at once.
                            SetError(ErrorNo.Action);
                            return;
                        }
                        // base index of VarNameDef
                        int baseIndex = -1;
                        // size of VarNameDef
                        int sizeVar = -1;
                        // 変数位置検索
                        exist = xlsxBookInfo.xlsxSheetData
                            .GetVarIndexPosition(sVar, ref baseIndex, ref sizeVar);
                        // Only a name found by GetVarIndexPosition is written. Otherwise exist
                        // stays false and VarPoint follows.
                        if (exist)
                        {
                            // 変数書き込み
                            for (int i = 0; i < sizeVar; i++)
                            {
                                XlsxVarNameDef varNameDef
                                    = xlsxBookInfo.xlsxSheetData.GetVarNameDef(baseIndex + i);
                                // 図形のテキストボックスか
                                if (varNameDef.txtBoxId != 0 && varNameDef.txBody != null)
                                {
                                    // Text boxes receive value.ToString(), which follows the
                                    // current culture, for example a comma as the decimal mark in
                                    // some cultures.
                                    exist = varNameDef.txBody.ChangeString(value.ToString());
                                }
                                else
                                {
                                    // The target is the entry's sx and sy plus rec.X and rec.Y.
                                    exist = xlsxBookInfo.xlsxSheetData.WriteValue(
                                        varNameDef.sx + rec.X,
                                        varNameDef.sy + rec.Y,
                                        cellValue);
                                }
                                if (!exist)
                                {
                                    break;
                                }
                            }
                        }
                        if (!exist)
                        {
                            err = ErrorNo.VarPoint;
                        }
                        // set cover sCell empty
                        sVar = "";
                    }
                    else
                    {
                        // セル座標エラー
                        if (rec.X == -1
                            || rec.Y == -1
                            || rec.X > _MAX_COLUMN
                            || rec.Y > _MAX_ROW)
                        {
                            // An invalid start position stops the setter with Locate, and cells
                            // written by earlier segments stay written.
                            SetError(ErrorNo.Locate);
                            return;
                        }
                        // シートに書き込み
                        for (int y = rec.Y; y <= (rec.Height == -1 ? rec.Y : rec.Height); y++)
                        {
                            for (int x = rec.X; x <= (rec.Width == -1 ? rec.X : rec.Width); x++)
                            {
                                // Every cell in the inclusive rectangle receives the same
                                // cellValue.
                                if (!xlsxBookInfo.xlsxSheetData.WriteValue(x, y, cellValue))
                                {
                                    err = ErrorNo.Write;
                                    break;
                                }
                            }
                            if (err != ErrorNo.NoError)
                            {
                                break;
                            }
                        }
                    }
                }
                while (!string.IsNullOrEmpty(sOut) && err == ErrorNo.NoError);
                // SetError records the loop's overall result.
                SetError(err);
            }
        }

        /// <summary>
        /// 長整数値プロパティ
        /// </summary>
        public Int64 Int64
        {
            // Returns the first named cell as a 64-bit integer, with the same cases as the Long
            // getter but a wider range.
            get
            {
                // Stays 0 on an invalid object, a missing sheet or a missing cell.
                Int64 ret = 0;
                if (!IsValid())
                {
                    return ret;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return ret;
                }

                // 座標
                string sCell = cellString;
                string sDmyString = null;
                string sOut = null;
                // セル座標を数値変換
                Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData,
                                                           sCell,
                                                           ref sDmyString,
                                                           ref sOut);
                // シートのセル情報取得
                CT_c c = xlsxBookInfo.xlsxSheetData.worksheet
                    .sheetData.SelectCell(rec.X, rec.Y);
                if (c == null)
                {
                    return ret;
                }

                XlsxCellValue buf = new XlsxCellValue();
                c.GetCellValue(ref buf);
                // セルの値を長整数値に変換して戻す
                switch (buf.valueType)
                {
                    case XlsxCellValueType.Number:
                    case XlsxCellValueType.Double:
                        try
                        {
                            // Convert.ToInt64 rounds halves to the even neighbour, so 7.5 gives 8
                            // and 6.5 gives 6. A value beyond the Int64 range throws and gives
                            // DataKind.
                            ret = Convert.ToInt64(buf.dblVal);
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    case XlsxCellValueType.Long:
                        // The int in lVal widens to Int64 without loss.
                        ret = buf.lVal;
                        break;

                    case XlsxCellValueType.Int64:
                        // Int64 cells are returned unchanged.
                        ret = buf.i64Val;
                        break;

                    case XlsxCellValueType.String:
                        try
                        {
                            // Integer text such as "3000000000" parses here, while text with a
                            // fraction or with letters gives DataKind.
                            ret = Convert.ToInt64(buf.s);
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    case XlsxCellValueType.Boolean:
                        try
                        {
                            // The Boolean text in strVal has to parse as an integer, or DataKind
                            // is recorded.
                            ret = Convert.ToInt64(buf.strVal);
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;
                }
                // DateString and other types with no case return 0 with no error.
                return ret;
            }
            // Writes a 64-bit integer through the same segment loop as the other setters, carried
            // as an XlsxCellValue of type Int64.
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return;
                }

                // init cell position
                string sCell = cellString;
                string sOut = null;
                string sVar = "";
                ErrorNo err = ErrorNo.NoError;
                bool exist = false;
                // The value is wrapped once and reused for every target.
                XlsxCellValue cellValue = new XlsxCellValue();
                cellValue.valueType = XlsxCellValueType.Int64;
                cellValue.i64Val = value;
                do
                {
                    // next cell
                    if (!string.IsNullOrEmpty(sOut))
                    {
                        // The remaining text from the last parse becomes this pass's segment.
                        sCell = sOut;
                    }
                    // 座標解析
                    Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData,
                                                   sCell,
                                                   ref sOut,
                                                   ref sVar);
                    if (!string.IsNullOrEmpty(sVar))
                    {
                        // 変数指定時
                        if (streamMode == ExcelCreator.StreamMode.File)
                        {
                            SetError(ErrorNo.Action);
                            // In File stream mode a variable segment ends the setter with Action.
                            return;
                        }
                        // base index of VarNameDef
                        int baseIndex = -1;
                        // size of VarNameDef
                        int sizeVar = -1;
                        // 変数位置検索
                        exist = xlsxBookInfo.xlsxSheetData
                            .GetVarIndexPosition(sVar, ref baseIndex, ref sizeVar);
                        // A found variable gives the run of definitions to write.
                        if (exist)
                        {
                            // 変数書き込み
                            for (int i = 0; i < sizeVar; i++)
                            {
                                XlsxVarNameDef varNameDef
                                    = xlsxBookInfo.xlsxSheetData.GetVarNameDef(baseIndex + i);
                                // 図形のテキストボックスか
                                if (varNameDef.txtBoxId != 0 && varNameDef.txBody != null)
                                {
                                    // Text boxes get the integer's ToString text. Cells get
                                    // cellValue.
                                    exist = varNameDef.txBody.ChangeString(value.ToString());
                                }
                                else
                                {
                                    exist = xlsxBookInfo.xlsxSheetData.WriteValue(
                                        varNameDef.sx + rec.X,
                                        varNameDef.sy + rec.Y,
                                        cellValue);
                                }
                                if (!exist)
                                {
                                    break;
                                }
                            }
                        }
                        if (!exist)
                        {
                            // A missing name or a failed write leads to VarPoint, which ends the
                            // loop.
                            err = ErrorNo.VarPoint;
                        }
                        // set cover sCell empty
                        sVar = "";
                    }
                    else
                    {
                        // セル座標エラー
                        if (rec.X == -1
                            || rec.Y == -1
                            || rec.X > _MAX_COLUMN
                            || rec.Y > _MAX_ROW)
                        {
                            // An invalid start position ends the setter with Locate.
                            SetError(ErrorNo.Locate);
                            return;
                        }
                        // シートに書き込み
                        for (int y = rec.Y; y <= (rec.Height == -1 ? rec.Y : rec.Height); y++)
                        {
                            for (int x = rec.X; x <= (rec.Width == -1 ? rec.X : rec.Width); x++)
                            {
                                // A failed cell write sets Write, and the check after the inner
                                // loop then ends the row loop too.
                                if (!xlsxBookInfo.xlsxSheetData.WriteValue(x, y, cellValue))
                                {
                                    err = ErrorNo.Write;
                                    break;
                                }
                            }
                            if (err != ErrorNo.NoError)
                            {
                                break;
                            }
                        }
                    }
                }
                while (!string.IsNullOrEmpty(sOut) && err == ErrorNo.NoError);
                // The overall outcome of all segments is recorded once here.
                SetError(err);
            }
        }

        /// <summary>
        /// バリアント値プロパティ
        /// </summary>
        public object Value
        {
            // Returns the first named cell's value boxed in a type that follows its valueType:
            // double, int, long, string or DateTime, or null when there is nothing to return.
            get
            {
                // Stays null on an invalid object, a missing sheet, a missing cell or a value type
                // with no case.
                object ret = null;
                if (!IsValid())
                {
                    return ret;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return ret;
                }

                // 座標
                string sCell = cellString;
                string sDmyString = null;
                string sOut = null;
                // セル座標を数値変換
                Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData,
                                                           sCell,
                                                           ref sDmyString,
                                                           ref sOut);
                // シートのセル情報取得
                CT_c c = xlsxBookInfo.xlsxSheetData.worksheet
                    .sheetData.SelectCell(rec.X, rec.Y);
                if (c == null)
                {
                    return ret;
                }

                XlsxCellValue buf = new XlsxCellValue();
                c.GetCellValue(ref buf);
                // セルの値をvariantに変換して戻す
                switch (buf.valueType)
                {
                    case XlsxCellValueType.Number:
                    case XlsxCellValueType.Double:
                        try
                        {
                            // Number and Double cells are returned as a boxed double.
                            ret = buf.dblVal;
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    case XlsxCellValueType.Long:
                        // Long cells come back as a boxed int, and Int64 cells as a boxed long.
                        ret = buf.lVal;
                        break;

                    case XlsxCellValueType.Int64:
                        ret = buf.i64Val;
                        break;

                    case XlsxCellValueType.String:
                        try
                        {
                            // String cells return the stored text as it is.
                            ret = buf.s;
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    case XlsxCellValueType.Boolean:
                        try
                        {
                            // Boolean cells return their strVal text, so the caller receives a
                            // string rather than a bool.
                            ret = buf.strVal;
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;

                    case XlsxCellValueType.DateString:
                        try
                        {
                            // Date text is parsed into a DateTime. Text that does not parse gives
                            // DataKind and a null result.
                            ret = DateTime.Parse(buf.s);
                        }
                        catch
                        {
                            SetError(ErrorNo.DataKind);
                        }
                        break;
                }
                return ret;
            }
            // Writes any value by choosing a typed setter from its TypeCode, so the segment loop,
            // the variable handling and the error reporting all come from that setter.
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // A null value returns without writing anything and without recording an error.
                if (value == null)
                {
                    return;
                }

                // dblVal holds the converted number for the NaN and infinity checks below.
                double dblVal = 0;
                string stringBuf = null;
                Type valueType = value.GetType();

                try
                {
                    // GetTypeCode collapses the runtime type into a small set of cases. Anything
                    // not listed below, including bool, char and string, reaches the default case.
                    TypeCode typeCode = Type.GetTypeCode(valueType);
                    switch (typeCode)
                    {
                        case TypeCode.SByte:
                            // Types up to Int32 always fit in an int, so they all go through the
                            // Long setter.
                            Long = Convert.ToInt32(value);
                            break;

                        case TypeCode.Byte:
                            Long = Convert.ToInt32(value);
                            break;

                        case TypeCode.Int16:
                            Long = Convert.ToInt32(value);
                            break;

                        case TypeCode.UInt16:
                            Long = Convert.ToInt32(value);
                            break;

                        case TypeCode.Int32:
                            Long = Convert.ToInt32(value);
                            break;

                        case TypeCode.UInt32:
                            // UInt32 values up to 4294967295 exceed int, so UInt32 goes through
                            // the Int64 setter with Int64.
                            Int64 = Convert.ToInt64(value);
                            break;

                        case TypeCode.Int64:
                            Int64 = Convert.ToInt64(value);
                            break;

                        case TypeCode.UInt64:
                            // 保留　予期しない値となる場合あり
                            Double = Convert.ToDouble(value);
                            break;

                        case TypeCode.Single:
                            // A float widens to double exactly. A NaN or infinity is caught here,
                            // and break leaves the switch with DataKind recorded.
                            dblVal = Convert.ToDouble(value);
                            if (Double.IsNaN(dblVal)
                                || Double.IsInfinity(dblVal))
                            {
                                SetError(ErrorNo.DataKind);
                                break;
                            }
                            Double = dblVal;
                            break;

                        case TypeCode.Double:
                            // Doubles get the same check before the Double setter is used.
                            dblVal = Convert.ToDouble(value);
                            if (Double.IsNaN(dblVal)
                                || Double.IsInfinity(dblVal))
                            {
                                SetError(ErrorNo.DataKind);
                                break;
                            }
                            Double = dblVal;
                            break;

                        case TypeCode.Decimal:
                            // 保留　予期しない値となる場合あり
                            dblVal = Convert.ToDouble(value);
                            if (Double.IsNaN(dblVal)
                                || Double.IsInfinity(dblVal))
                            {
                                SetError(ErrorNo.DataKind);
                                break;
                            }
                            Double = dblVal;
                            break;

                        case TypeCode.DateTime:
                            DateTime dt = Convert.ToDateTime(value);
                            // ToOADate gives the day count plus the fraction of the day, for
                            // example noon adds 0.5.
                            dblVal = dt.ToOADate();
                            if (Double.IsNaN(dblVal)
                                || Double.IsInfinity(dblVal))
                            {
                                SetError(ErrorNo.DataKind);
                                break;
                            }
                            // Strict workbooks get the date as sortable text through the Date
                            // setter. Other workbooks get the serial number through the Double
                            // setter.
                            if (xlsxBookInfo.xlsxBookData.isStrict)
                            {
                                Date = dt;
                            }
                            else
                            {
                                Double = dblVal;
                            }
                            break;

                        default:
                            // 上記以外
                            stringBuf = value.ToString();
                            // Text of more than one character that begins with '=' is treated as a
                            // formula, so "=A1+1" goes to Func while a lone "=" is written as
                            // plain text through Str.
                            if (
                                 stringBuf.Length > 1
                                 && stringBuf[0] == '='
                                 )
                            {
                                Func = stringBuf;
                            }
                            else
                            {
                                Str = stringBuf;
                            }
                            break;
                    }
                }
                catch 
                {
                    // Any exception from a conversion or from the chosen setter is reported as
                    // DataKind, and no further writes happen.
                    SetError(ErrorNo.DataKind);
                }
            }
        }

        /// <summary>
        /// シートにデータソースの内容を表示
        /// </summary>
        /// <param name="dataSource">DataSetクラスのデータ</param>
        public void SetDataSource(object dataSource)
        {
            // Copies the first table of a DataSet into the sheet, starting at the current
            // position, one cell per field.
            if (!IsValid())
            {
                return;
            }

            // A null source returns with no error recorded.
            if (dataSource == null)
            {
                return;
            }

            // err is set only when a write fails, and it is reported after the row in which that
            // failure happened.
            ErrorNo err = ErrorNo.NoError;

            // カレント位置取得
            int x = -1;
            int y = -1;
            try
            {
                // GetCurrentPos gives the column and row to start from.
                GetCurrentPos(ref x, ref y);
            }
            catch
            {
                // A failure in GetCurrentPos falls back to the top-left cell, position 0, 0.
                y = x = 0;
            }

            // The cast is outside any try, so a source that is not a DataSet throws
            // InvalidCastException to the caller. Only Tables[0] is read.
            DataSet ds = (DataSet)dataSource;
            // A -1 from GetCurrentPos means no position, so the copy starts at row 0.
            if (y == -1)
            {
                y = 0;
            }
            // The copy spans rows y up to Rows.Count + y - 1 and columns x up to Columns.Count + x
            // - 1, each capped by the sheet limits. For example, 10 rows starting at y 5 fill
            // sheet rows 5 to 14 from table rows 0 to 9.
            if (x == -1)
            {
                x = 0;
            }
            // 対象行数取得
            int row = Math.Min(ds.Tables[0].Rows.Count + y, _MAX_ROW);
            // 対象列数取得
            int col = Math.Min(ds.Tables[0].Columns.Count + x, _MAX_COLUMN);

            // 行数分処理
            for (int i = y; i < row; i++)
            {
                // 列数分処理
                for (int j = x; j < col; j++)
                {
                    // 未設定以外
                    var data = ds.Tables[0].Rows[i - y][j - x];
                    // Empty fields in a DataRow hold DBNull.Value rather than null. They pass this
                    // check and reach the default case, where DBNull.ToString() writes an empty
                    // string.
                    if (data != null)
                    {
                        // セルに変換
                        XlsxCellValue cellValue = new XlsxCellValue();

                        // Each field's runtime type picks the cell value type, following the same
                        // mapping as the Value setter.
                        TypeCode typeCode = Type.GetTypeCode(data.GetType());
                        switch (typeCode)
                        {
                            // 整数型
                            case TypeCode.SByte:    // Sbyte
                            case TypeCode.Byte:     // Byte
                            case TypeCode.Int16:
                            case TypeCode.UInt16:
                            case TypeCode.Int32:
                                // Types up to Int32 are stored as Long cell values.
                                cellValue.valueType = XlsxCellValueType.Long;
                                cellValue.lVal = Convert.ToInt32(data);
                                break;

                            case TypeCode.UInt32:
                            case TypeCode.Int64:
                                // UInt32 and Int64 need 64 bits and are stored as Int64.
                                cellValue.valueType = XlsxCellValueType.Int64;
                                cellValue.i64Val = Convert.ToInt64(data);
                                break;

                            // 小数
                            case TypeCode.Single:
                            case TypeCode.UInt64:
                            case TypeCode.Double:
                                cellValue.valueType = XlsxCellValueType.Double;
                                // UInt64 is grouped with the floating types and stored as a
                                // double, so values above 2^53 lose precision.
                                cellValue.dblVal = Convert.ToDouble(data);
                                if (
                                    Double.IsNaN(cellValue.dblVal)
                                    || Double.IsInfinity(cellValue.dblVal)
                                    )
                                {
                                    // A NaN or infinity stops the whole copy at once with
                                    // DataKind. Cells already written stay written.
                                    SetError(ErrorNo.DataKind);
                                    return;
                                }
                                break;

                            // 10進数
                            case TypeCode.Decimal:
                                cellValue.valueType = XlsxCellValueType.Double;
                                // Decimal values become the nearest double.
                                cellValue.dblVal = Convert.ToDouble(data);
                                if (
                                    Double.IsNaN(cellValue.dblVal)
                                    || Double.IsInfinity(cellValue.dblVal)
                                    )
                                {
                                    SetError(ErrorNo.DataKind);
                                    return;
                                }
                                break;

                            // DateTime
                            case TypeCode.DateTime:
                                // Dates follow the workbook mode, as in the Value setter: text for
                                // strict workbooks, a serial number for all others.
                                DateTime dt = Convert.ToDateTime(data);
                                // strictで動作
                                if (xlsxBookInfo.xlsxBookData.isStrict)
                                {
                                    cellValue.valueType = XlsxCellValueType.DateString;
                                    // The "s" format stores yyyy-MM-ddTHH:mm:ss text.
                                    cellValue.s = dt.ToString("s");
                                }
                                else
                                {
                                    cellValue.valueType = XlsxCellValueType.Double;
                                    // The serial number is the day count plus the fraction of the
                                    // day.
                                    cellValue.dblVal = dt.ToOADate();
                                    if (
                                        Double.IsNaN(cellValue.dblVal)
                                        || Double.IsInfinity(cellValue.dblVal)
                                        )
                                    {
                                        SetError(ErrorNo.DataKind);
                                        return;
                                    }
                                }
                                break;

                            // 上記以外
                            default:
                                // Every other type, strings included, is written as text from
                                // ToString.
                                cellValue.valueType = XlsxCellValueType.String;
                                cellValue.s = data.ToString();
                                break;
                        }

                        // シートに書き込み
                        int col_ind = j;
                        // i and j are already sheet coordinates, because the table indices are
                        // taken back out as i - y and j - x.
                        int row_ind = i;
                        // WriteValue takes the column first and then the row.
                        if (!xlsxBookInfo.xlsxSheetData.WriteValue(col_ind, row_ind, cellValue))
                        {
                            err = ErrorNo.Write;
                            // This break leaves only the column loop. The check after the loop
                            // then records the error and ends the copy.
                            break;
                        }
                    }
                }
                // A full copy never calls SetError, so the copy reports nothing on success.
                if (err != ErrorNo.NoError)
                {
                    SetError(err);
                    return;
                }
            }
        }

        /// <summary>
        /// セルのデータタイプを取得する
        /// </summary>
        public int DataType
        {
            // Returns the type code from GetDataType for the first named cell, or 0 when the
            // object is invalid or no sheet is selected.
            get
            {
                if (!IsValid())
                {
                    return 0;
                }

                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return 0;
                }

                // init cell position
                string sCell = cellString;
                string sDmyString = null;
                string sOut = null;
                // 座標解析
                Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData,
                                               sCell,
                                               ref sDmyString,
                                               ref sOut);

                // セルのデータタイプ取得
                return GetDataType(rec.X, rec.Y);
            }
        }

        /// <summary>
        /// セルに数式を指定する
        /// </summary>
        public string Func
        {
            // Write-only way to set a formula. It passes the text to Func2 with null as the second
            // argument, as the Formula setter does.
            set
            {
                Func2(value, null);
            }
        }

        /// <summary>
        /// セルに数式を指定プロパティ
        /// </summary>
        public string Formula
        {
            // Returns formula text for cells whose value type is Long, Int64, Double or Boolean.
            // Every other type, and a missing cell, gives an empty string.
            get
            {
                if (!IsValid())
                {
                    return "";
                }
                string ret = "";
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return ret;
                }

                // 座標
                string sCell = cellString;
                string sDmyString = null;
                string sOut = null;
                // セル座標を数値変換
                Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData,
                                                           sCell,
                                                           ref sDmyString,
                                                           ref sOut);
                // シートのセル情報取得
                CT_c c = xlsxBookInfo.xlsxSheetData.worksheet
                    .sheetData.SelectCell(rec.X, rec.Y);
                if (c == null)
                {
                    return ret;
                }

                XlsxCellValue buf = new XlsxCellValue();
                c.GetCellValue(ref buf);
                // 数式を持つセルの数式を戻す
                switch (buf.valueType)
                {
                    case XlsxCellValueType.Long:
                    case XlsxCellValueType.Int64:
                    case XlsxCellValueType.Double:
                    case XlsxCellValueType.Boolean:
                        // For these value types buf.s is returned when it is not empty. An empty
                        // buf.s leaves the result as "".
                        if (!string.IsNullOrEmpty(buf.s))
                        {
                            ret = buf.s;
                        }
                        break;
                }
                return ret;
            }
            // Writing Formula does the same as writing Func.
            set
            {
                Func2(value, null);
            }
        }

        /// <summary>
        /// ExcelCreatorに記入している名前定義をクリアーするかのフラグ
        /// </summary>
        public bool ClearVarNameFlg
        {
            // Backs the flag with the clearVarNameFlg field, and neither accessor validates or
            // reports anything.
            get
            {
                return clearVarNameFlg;
            }
            set
            {
                clearVarNameFlg = value;
            }
        }

        /// <summary>
        /// 書式プロパティ
        /// </summary>
        public string Format
        {
            // Returns the number format from GetFormat for the first named cell, or "" when the
            // object is invalid or no sheet is selected.
            get
            {
                if (!IsValid())
                {
                    return "";
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return "";
                }

                // init cell position
                string sCell = cellString;
                string sDmyString = null;
                string sOut = null;
                // 座標解析
                Rectangle rec = CellToPosition(xlsxBookInfo.xlsxBookData,
                                               sCell,
                                               ref sDmyString,
                                               ref sOut);

                // セルの書式取得
                return GetFormat(rec.X, rec.Y);
            }
            // Checks the format text, turns its Japanese keywords into English ones and applies it
            // to the named cells through SetCellStyles.
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // 値が無い時はそのまま抜ける
                if (string.IsNullOrEmpty(value))
                {
                    // An empty or null format is ignored without an error.
                    return;
                }

                // 値が255以上の場合はエラーにする
                if (value.Length > _MAX_FORMAT)
                {
                    // The length limit _MAX_FORMAT is checked on the text as given, before the
                    // replacements below, which can make it longer.
                    SetError(ErrorNo.Param);
                    return;
                }
                // 日本語表記を英語表記に直す
                value = value.Replace("G/標準", "General");
                value = value.Replace("g/標準", "General");
                value = value.Replace("赤", "Red");
                value = value.Replace("色", "Color");
                value = value.Replace("青", "Blue");
                value = value.Replace("緑", "Green");
                value = value.Replace("黄", "Yellow");
                value = value.Replace("白", "White");
                value = value.Replace("黒", "Black");
                value = value.Replace("水", "Cyan");
                value = value.Replace("紫", "Magenta");

                // SetCellStyles takes the style kind, a string argument, a double argument and an
                // int argument. Each style setter fills only the argument its kind uses and passes
                // "" or 0 for the others.
                SetCellStyles(CellStyles.Format, value, 0, 0);
            }
        }

        /// <summary>
        /// フォント名プロパティ
        /// </summary>
        public string FontName
        {
            // Sets the font name for the named cells. Null or empty names are ignored.
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // 値が無い時はそのまま抜ける
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                // 値が32以上の場合はエラーにする
                if (value.Length > 32)
                {
                    // Names longer than 32 characters are rejected with Param.
                    SetError(ErrorNo.Param);
                    return;
                }
                SetCellStyles(CellStyles.FontName, value, 0, 0);
            }
        }

        /// <summary>
        /// 文字サイズプロパティ
        /// </summary>
        public double FontPoint
        {
            // Sets the font size for the named cells.
            set
            {
                if (!IsValid())
                {
                    return;
                }

                // 1～409以外はエラーにする
                if (value < 1
                    || value > 409)
                {
                    // Sizes below 1 or above 409 are rejected with Param, so 0.5 fails while 1 and
                    // 409 pass.
                    SetError(ErrorNo.Param);
                    return;
                }
                // The size travels in the double argument of SetCellStyles.
                SetCellStyles(CellStyles.FontPoint, "", value, 0);
            }
        }

        /// <summary>
        /// 文字色プロパティ
        /// </summary>
        public System.Drawing.Color FontColor
        {
            // Sets the font colour from a Color as an RGB value.
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // ToArgb packs the colour as 0xAARRGGBB, and the mask keeps only RGB. For example,
                // opaque red 0xFFFF0000 becomes 0xFF0000.
                SetCellStyles(CellStyles.FontColor, "", 0, value.ToArgb() & 0xffffff);
            }
        }

        /// <summary>
        /// 文字色プロパティ
        /// </summary>
        public xlColor FontColor2
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // An xlColor value is ORed with 0x70000000. Masked RGB values never go above
                // 0xFFFFFF, so the two kinds of colour value stay apart.
                SetCellStyles(CellStyles.FontColor, "", 0, (int)value | 0x70000000);
            }
        }

        /// <summary>
        /// 文字スタイルプロパティ
        /// </summary>
        public FontStyle FontStyle
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // The FontStyle value is passed to SetCellStyles as an int.
                SetCellStyles(CellStyles.FontStyle, "", 0, (int)value);
            }
        }

        /// <summary>
        /// 下線スタイルプロパティ
        /// </summary>
        public FontULine FontULine
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // The underline kind is passed to SetCellStyles as an int.
                SetCellStyles(CellStyles.FontULine, "", 0, (int)value);
            }
        }

        /// <summary>
        /// セルの模様プロパティ
        /// </summary>
        public Pattern Pattern
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // The fill pattern is passed to SetCellStyles as an int.
                SetCellStyles(CellStyles.Pattern, "", 0, (int)value);
            }
        }

        /// <summary>
        /// セルの模様の色プロパティ
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // The pattern colour uses the same RGB mask as FontColor.
                SetCellStyles(CellStyles.ForeColor, "", 0, value.ToArgb() & 0xffffff);
            }
        }

        /// <summary>
        /// 前景色プロパティ
        /// </summary>
        public xlColor ForeColor2
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // The palette form is marked with 0x70000000, as in FontColor2.
                SetCellStyles(CellStyles.ForeColor, "", 0, (int)value | 0x70000000);
            }
        }

        /// <summary>
        /// セルの背景色プロパティ
        /// </summary>
        public System.Drawing.Color BackColor
        {
            // Reads the background colour of the current attribute, without an IsValid check.
            get
            {
                // 属性コピー
                int attrNo = AttrNo;
                // 属性未設定（直接使用）は、白で返す
                if (attrNo == -1)
                {
                    // AttrNo -1 means no attribute has been set, and white is returned in that
                    // case.
                    return System.Drawing.Color.White;
                }
                CellAttrInfo cellAttrInfo = new CellAttrInfo();
                // GetAttr fills cellAttrInfo for the given attribute number, and icvBack holds the
                // background colour.
                GetAttr(attrNo, ref cellAttrInfo);
                // The low byte of icvBack becomes red, bits 8 to 15 become green and bits 16 to 23
                // become blue. For example, icvBack 0x0000FF gives pure red.
                return System.Drawing.Color.FromArgb(
                    cellAttrInfo.icvBack & 0xff,
                    (cellAttrInfo.icvBack & 0xff00) >>8,
                    (cellAttrInfo.icvBack & 0xff0000) >> 16
                    );
            }
            set
            {
                if (!IsValid())
                {
                    return;
                }
                // The background colour is stored as RGB with the alpha byte masked off, as for
                // FontColor.
                SetCellStyles(CellStyles.BackColor, "", 0, value.ToArgb() & 0xffffff);
            }
        }
    }

}
