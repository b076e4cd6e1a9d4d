/*
 * Walks a tree of CellInfo nodes and stamps values and formatting into an XlsxCreator workbook.
 * Run decides how many data rows to process. It takes them from the first table of the DataSet
 * behind the root's CellValue, or else from the root's child count, and calls SetCellInfo once per
 * row. SetCellInfo recurses through CellInfoes and repeats each node as GetRepeatCount decides,
 * shifting a Point offset across or down. For cell nodes it resolves an Xlsx.Cell, then passes it
 * to SetCellValue for data and SetCellAttr for formatting. The highest row index written is
 * threaded back through a ref parameter into Run's loop counter, and after each row the creator's
 * error state decides whether the run goes on.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using JalvoRia.ExcelCreator.Xlsx;
using JalvoRia.ExcelCreator.Design;

namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// Excel作成部品のCell管理クラスです
    /// </summary>
    internal class CellManager
    {
        /// <summary>
        /// Every cell is resolved through this creator, and Run reads its ErrorNo after each row,
        /// so this one instance is both the output target and the place where write errors are
        /// found.
        /// </summary>
        private XlsxCreator creator;

        public CellManager(XlsxCreator creator)
        {
            this.creator = creator;
        }

        /// <summary>
        /// Excel作成処理実行
        /// </summary>
        /// <param name="cellInfo">セル情報</param>
        /// <returns></returns>
        internal ErrorNo Run(CellInfo cellInfo)
        {
            // Returns NoData for a null root or when no rows are found, and ErrorNo.Internal when
            // processing a row throws. It returns the creator's error as soon as one is set, and
            // otherwise NoError.
            if (cellInfo == null)
            {
                return ErrorNo.NoData;
            }

            ErrorNo ret = ErrorNo.NoError;
            
            // dataSourceのテーブルがある場合safeIndexはそれのカウント数を採用
            // テーブル構造になってなかったらセルインフォの数
            var ds = (DataSet)cellInfo.CellValue.DataSource;
            // safeIndex is the last zero-based row to process: a table with 5 rows gives 4, and
            // the loop below runs i = 0..4.
            int safeIndex;
            if (ds != null && ds.Tables.Count > 0)
            {
                // Only the first table counts; when it exists but has no rows, safeIndex is -1 and
                // the run reports NoData even if the root has children.
                safeIndex = ds.Tables[0].Rows.Count - 1;
            }
            else
            {
                // Without a table the root's own child count is used instead: 3 children give
                // safeIndex 2.
                safeIndex = cellInfo.CellInfoes.Count - 1;
            }
            
            if (safeIndex < 0)
            {
                return ErrorNo.NoData;
            }

            // i can be raised inside SetCellInfo, so records already written by a repeating node
            // are not started again as new rows.
            for (int i = 0; i <= safeIndex; i++)
            {
                try
                {
                    // i is passed by ref as maxIndex, and SetCellValue lifts it to the highest
                    // record it writes. If a repeating node's children read records 0..4 starting
                    // from i = 0, i comes back as 4, the loop's i++ makes it 5, and with safeIndex
                    // 4 the loop ends. Each row starts at offset (0,0).
                    ret = SetCellInfo(cellInfo, i, ds, new Point(0, 0), safeIndex, ref i);
                }
                catch
                {
                    // An exception ends the whole run with an error, so the caller sees the failure.
                    return ErrorNo.Internal;
                }
                
                // Cell and CellAttr members hand each core ErrorNo to the creator through
                // SetError; the creator's ErrorNo read here, not SetCellInfo's result, decides
                // whether to stop.
                ret = creator.ErrorNo;
                if (ret != ErrorNo.NoError)
                {
                    return ret;
                }

                // Pauses 1 ms on every pass whose final i is not a multiple of 100, so passes
                // ending at 0, 100, 200 and so on do not pause.
                if (i % 100 != 0)
                {
                    System.Threading.Thread.Sleep(1);
                }
            }

            // Reached only after every row left the creator at NoError, so this always returns
            // NoError.
            return ret;
        }

        /// <summary>
        /// セルインフォを作成
        /// </summary>
        /// <param name="cellInfo"></param>
        /// <param name="recordIndex">データソースのインデックス（行）</param>
        /// <param name="dataSet">データソース</param>
        /// <param name="offset">セルをずらす用</param>
        /// <param name="breakPoint">最大の繰り返し回数を超えているのセルはスタンプしない</param>
        /// <param name="maxIndex">繰り返しの最大数</param>
        /// <returns>エラーコード</returns>
        private ErrorNo SetCellInfo(CellInfo cellInfo, int recordIndex, DataSet dataSet, Point offset, int breakPoint, ref int maxIndex)
        {
            // Each node is processed rc times. On every pass all children are processed first at
            // record recordIndex + ri with the current offset, then the node's own cell, if any,
            // is written. Returns the first non-NoError from a child; the node's own writes return
            // nothing, so their failures show only in the creator's ErrorNo.
            ErrorNo ret = ErrorNo.NoError;

            int index = recordIndex;

            // リピート情報
            int rc = GetRepeatCount(cellInfo, 1, dataSet);
            // rc is 1 unless the node repeats; a node repeating 3 times horizontally with
            // RepeatLength 2 runs passes at column offsets 0, 2 and 4 relative to the offset it
            // was given.
            for (int ri = 0; ri < rc; ri++)
            {
                // Children receive offset by value, since Point is a struct, so their own shifts
                // never move this node or their siblings.
                foreach (CellInfo ci in cellInfo.CellInfoes)
                {
                    // On pass ri a child starts at record recordIndex + ri, so a data repeat
                    // advances one record per pass: from record 0 with 4 passes, children read
                    // records 0, 1, 2 and 3.
                    index = recordIndex + ri;
                    ret = SetCellInfo(ci, index, dataSet, offset, breakPoint, ref maxIndex);
                    if (ret != ErrorNo.NoError)
                    {
                        return ret;
                    }
                }
                                
                // The node's own cell reads record recordIndex on every pass; only the children
                // get recordIndex + ri.
                index = recordIndex;

                // Only セル nodes write here; 開始タグ, 終了タグ and 無し nodes get only the child processing
                // above and the offset shift below.
                switch (cellInfo.InfoKind)
                {
                    case (int)CellInfo.InfoType.開始タグ:
                        break;
                    case (int)CellInfo.InfoType.終了タグ:
                        break;
                    case (int)CellInfo.InfoType.無し:
                        break;
                    case (int)CellInfo.InfoType.セル:
                        // The value is written before the attributes, and both go to the same
                        // resolved cell.
                        Xlsx.Cell cell;
                        // The addressing form decides which creator call resolves the target;
                        // every form adds the current offset, so repeated passes land on shifted
                        // cells.
                        switch (cellInfo.CellType)
                        {
                            case CellType.A1形式:
                                cell = creator.Cell(cellInfo.CellPosition.ToString(), offset.X, offset.Y);
                                break;
                            case CellType.座標:
                                // Both corners of the range move by the same offset, so the range
                                // keeps its size on each pass: columns 1..2 with offset X 4 become
                                // 5..6.
                                cell = creator.Pos(cellInfo.CellPosition.StartColumnIndex + offset.X, cellInfo.CellPosition.StartRowIndex + offset.Y,
                                    cellInfo.CellPosition.EndColumnIndex + offset.X, cellInfo.CellPosition.EndRowIndex + offset.Y);
                                break;
                            case CellType.変数名:
                            case CellType.セル名:
                            default:
                                // 変数名, セル名 and any unlisted CellType all resolve the cell by the
                                // node's ID used as a name.
                                cell = creator.Cell(cellInfo.ID, offset.X, offset.Y);
                                break; 
                        }

                        // データ
                        SetCellValue(dataSet, cellInfo, cell, index, breakPoint, ref maxIndex);

                        // 属性
                        SetCellAttr(cell, cellInfo);
                        break;
                }

                // リピート情報
                index++;
                // The offset moves only after this pass's children and cell are done; a node whose
                // RepeatType is neither direction keeps its offset for every pass.
                if (cellInfo.RepeatInfo.RepeatType == RepeatType.横方向)
                {
                    offset.X += cellInfo.RepeatInfo.RepeatLength;
                }
                else if (cellInfo.RepeatInfo.RepeatType == RepeatType.縦方向)
                {
                    offset.Y += cellInfo.RepeatInfo.RepeatLength;
                }
            }

            // Always NoError when reached; errors from this node's own cell writes stay in the
            // creator for Run to read.
            return ret;
        }

        /// <summary>
        /// フィールド名だけを取りだす（Table1.Field等）の想定）
        /// [Table1].[Fieled1]等だったら[Field1]で取れる
        /// </summary>
        /// <param name="fieldString"></param>
        /// <returns></returns>
        internal string GetFieldName(string fieldString)
        {
            // Keeps only the text after the last dot: "Table1.Field1" gives "Field1",
            // "[Table1].[Field1]" gives "[Field1]", and text without a dot comes back unchanged.
            string retStr = fieldString;

            try
            {
                if (fieldString.IndexOf(".") != -1)
                {
                    // Empty pieces are dropped, so "Table1.Field1." still gives "Field1". A string
                    // of only dots leaves no pieces, so the index below throws and the catch
                    // returns the input.
                    var fld = fieldString.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    retStr = fld[fld.Length - 1];
                }
            }
            catch
            {
                // A null input also ends here, because IndexOf throws on null, so null comes back
                // as null.
                retStr = fieldString;
            }

            return retStr;
        }

        /// <summary>
        /// フィールド名だけを取りだす（Table1.Field等）の想定）
        /// Table.[Table1].[Fieled1]等だったら[Table1.Field1]で取れる
        /// </summary>
        /// <param name="fieldString"></param>
        /// <returns></returns>
        internal string GetLongFieldName(string fieldString)
        {
            // With three or more parts this keeps the last two joined by a dot, so
            // "Table.Table1.Field1" gives "Table1.Field1". With two parts it keeps only the last,
            // as GetFieldName does. No dot or a failure returns the input.
            string retStr = fieldString;
            
            try
            {
                if (fieldString.IndexOf(".") != -1)
                {
                    var ary = fieldString.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    // Only the last two parts survive however many there are: "a.b.c.d" gives
                    // "c.d".
                    if (ary.Length > 2)
                    {
                        retStr = ary[ary.Length - 2];
                        retStr = retStr + "." + ary[ary.Length - 1];
                    }
                    else
                    {
                        retStr = ary[ary.Length - 1];
                    }
                }
            }
            catch
            {
                retStr = fieldString;
            }

            return retStr;
        }

        /// <summary>
        /// 数値かどうかを判定する（書き方変えただけ）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static bool IsNumeric(string str)
        {
            // NumberStyles.Any with the current culture lets "1,000", " 42 " and "(5)" pass, while
            // "1.5" and values outside the int range fail.
            int result;
            return int.TryParse(str, System.Globalization.NumberStyles.Any, null, out result);
        }

        /// <summary>
        /// 数値かどうかを判定する（書き方変えただけ）
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static bool IsNumeric(object obj)
        {
            // obj must not be null; every caller in this class checks for null before calling.
            return IsNumeric(obj.ToString());
        }

        /// <summary>
        /// 少数か
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static bool IsDouble(string str)
        {
            double result;
            // Accepts fractions and exponents as well, so "1.5" and "1e3" pass here though
            // IsNumeric rejects them.
            return double.TryParse(str, System.Globalization.NumberStyles.Any, null, out result);
        }

        /// <summary>
        /// 少数か
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static bool IsDouble(object obj)
        {
            return IsDouble(obj.ToString());
        }

        /// <summary>
        /// セルの値を設定する
        /// </summary>
        /// <param name="cellInfo"></param>
        /// <param name="cell"></param>
        /// <param name="index">データを設定する行番号</param>
        /// <param name="breakPoint">最大の繰り返し回数を超えているのセルはスタンプしない</param>
        /// <param name="maxIndex">繰り返しの最大数</param>
        private void SetCellValue(DataSet dataSet, CellInfo cellInfo, Xlsx.Cell cell, int index, int breakPoint, ref int maxIndex)
        {
            // The data lookup runs only when a field is named, the node is not a comment and the
            // DataSet has at least one table; comment nodes are handled after this block.
            if (cellInfo.CellValue.DisplayMember.Length != 0
                && cellInfo.CellValue.DataType != DataType.コメント
                && dataSet != null
                && dataSet.Tables.Count != 0)
            {
                // 現在の繰り返し回数がリストの件数を超えていたらデータを作成しない
                if (breakPoint < index)
                {
                    // breakPoint is Run's last row index, so with rows 0..4 a child asked for
                    // record 5 leaves its cell untouched.
                    return;
                }

                // データセット中の最大件数は常に記録しておく
                if (maxIndex < index)
                {
                    // maxIndex is Run's loop counter passed by ref; raising it here is what makes
                    // Run skip records already written by a repeat.
                    maxIndex = index;
                }

                object insertObj;

                try
                {
                    // The row comes from the first table and the column from the text after the
                    // last dot; a missing column or an out-of-range row throws and moves to the
                    // fallbacks.
                    insertObj = dataSet.Tables[0].Rows[index][this.GetFieldName(cellInfo.CellValue.DisplayMember)];
                }
                catch(Exception)
                {
                    // Table.Table2.Id1等のような形式でデータ取得を試みる
                    if (cellInfo.CellValue.DisplayMember.IndexOf(".") != cellInfo.CellValue.DisplayMember.LastIndexOf("."))
                    {
                        // With two or more dots, such as "Table.Table2.Id1", the last two parts
                        // "Table2.Id1" are tried as a column name of the first table.
                        try
                        {
                            insertObj = dataSet.Tables[0].Rows[index][this.GetLongFieldName(cellInfo.CellValue.DisplayMember)];
                        }
                        catch
                        {
                            insertObj = null;
                        }
                    }
                    // Table.Id1等の形式でデータ取得を試みる
                    else if (cellInfo.CellValue.DisplayMember.Contains("."))
                    {
                        try
                        {
                            // With exactly one dot, the part before it names the table:
                            // "Orders.Id" reads column "Id" of table "Orders" at the same row
                            // index.
                            int pointIdx = cellInfo.CellValue.DisplayMember.IndexOf(".");
                            string tableName = cellInfo.CellValue.DisplayMember.Substring(0, pointIdx);
                            insertObj = dataSet.Tables[tableName].Rows[index][this.GetFieldName(cellInfo.CellValue.DisplayMember)];
                        }
                        catch
                        {
                            insertObj = null;
                        }
                    }
                    else
                    {
                        // A name without dots that failed the first lookup leaves nothing to
                        // write.
                        insertObj = null;
                    }
                }
                
                // オブジェクトが取得できていたら型変換
                if (insertObj != null)
                {
                    // Any DataType not listed below keeps the raw field object.
                    try
                    {
                        // DataRow gives DBNull.Value for an empty field, not null. As 文字列 it
                        // becomes an empty string, as 整数 or 実数 it fails the numeric check, and as
                        // 日付 the conversion throws and is caught.
                        switch (cellInfo.CellValue.DataType)
                        {
                            case DataType.文字列:
                                insertObj = insertObj.ToString();
                                break;
                            case DataType.整数:
                                if (IsNumeric(insertObj))
                                {
                                    // Parsed with the same styles as the check, so "1,000" gives 1000.
                                    insertObj = int.Parse(insertObj.ToString(), System.Globalization.NumberStyles.Any, null);
                                }
                                else
                                {
                                    insertObj = null;
                                }
                                break;
                            case DataType.実数:
                                if (IsDouble(insertObj))
                                {
                                    insertObj = Convert.ToDouble(insertObj);
                                }
                                else
                                {
                                    insertObj = null;
                                }
                                break;
                            case DataType.日付:
                                DateTime dt = Convert.ToDateTime(insertObj);
                                // The date is stored as its OLE Automation value, a double
                                // counting days, with the time of day as the fraction.
                                insertObj = dt.ToOADate();
                                break;
                        }
                    }
                    catch
                    {
                        // A conversion failure drops the value rather than stopping the run.
                        insertObj = null;
                    }
                }

                // A null result writes nothing, so the cell keeps any value it already had.
                if (insertObj != null)
                {
                    cell.Value = insertObj;
                }
            }

            // Comment nodes write their fixed Comment text whatever the data source or row.
            if (cellInfo.CellValue.DataType == DataType.コメント)
            {
                object insertObj = cellInfo.CellValue.Comment;
                if (insertObj != null && insertObj.ToString().Length > 0)
                {
                    // Numeric text is converted twice: "12" becomes int 12, which IsDouble also
                    // accepts, so the cell gets the double 12.0. "1.5" skips the int step and
                    // becomes 1.5, and other text is written as it is.
                    if (IsNumeric(insertObj))
                    {
                        insertObj = int.Parse(insertObj.ToString(), System.Globalization.NumberStyles.Any, null);
                    }

                    if (IsDouble(insertObj))
                    {
                        insertObj = Convert.ToDouble(insertObj);
                    }

                    cell.Value = insertObj;
                }
            }
        }

        /// <summary>
        /// セルの属性設定を行う
        /// </summary>
        /// <param name="cellInfo"></param>
        /// <param name="cell"></param>
        private void SetCellAttr(Xlsx.Cell cell, CellInfo cellInfo)
        {
            // 書式指定
            if (cellInfo.Format.Length != 0)
            {
                // Each attribute group is applied only when it differs from its not-set value, so
                // unset groups make no call on the cell; the Format text is skipped when empty.
                cell.Attr.Format = cellInfo.Format;
            }

            // 文字
            if (cellInfo.FontInfo.Apply)
            {
                // Name and point size are written together whenever Apply is set; style and
                // underline follow only when they are not Normal.
                cell.Attr.FontName = cellInfo.FontInfo.Font.Name;
                cell.Attr.FontPoint = cellInfo.FontInfo.Font.Size;
                
                if (cellInfo.FontInfo.FontStyle != Design.FontStyle.Normal)
                {
                    // Design enums are cast by number to the ExcelCreator enums throughout this
                    // method, so each pair must keep matching numeric values.
                    cell.Attr.FontStyle = (JalvoRia.ExcelCreator.FontStyle)cellInfo.FontInfo.FontStyle;
                }

                if (cellInfo.FontInfo.FontULine != Design.FontULine.Normal)
                {
                    cell.Attr.FontULine = (JalvoRia.ExcelCreator.FontULine)cellInfo.FontInfo.FontULine;
                }
            }

            // パターン
            if (cellInfo.PatternInfo.PatternStyle != PatternStyle.設定しない)
            {
                // The pattern colors, like every border below, choose between two setters. An
                // empty or blank color name means the fixed palette value, cast to xlColor, is
                // used; otherwise the System.Drawing.Color itself is used.
                cell.Attr.Pattern = (JalvoRia.ExcelCreator.Pattern)cellInfo.PatternInfo.PatternStyle;

                // An empty Color reports the Name "0", so this test treats Color.Empty as no
                // custom color.
                if (cellInfo.PatternInfo.ForeColor.Name == "0" || cellInfo.PatternInfo.ForeColor.Name.Trim() == "")
                {
                    cell.Attr.ForeColor2 = (xlColor)cellInfo.PatternInfo.FixedForeColor;
                }
                else
                {
                    cell.Attr.ForeColor = cellInfo.PatternInfo.ForeColor;
                }

                if (cellInfo.PatternInfo.BackColor.Name == "0" || cellInfo.PatternInfo.BackColor.Name.Trim() == "")
                {
                    cell.Attr.BackColor2 = (xlColor)cellInfo.PatternInfo.FixedBackColor;
                }
                else
                {
                    cell.Attr.BackColor = cellInfo.PatternInfo.BackColor;
                }
            }

            // ボックス罫線
            if (cellInfo.BoxInfo.BorderStyle != Design.BorderStyle.設定しない)
            {
                // BoxType is passed first here, the order CellAttr.Box takes.
                if (cellInfo.BoxInfo.BorderColor.Name == "0" || cellInfo.BoxInfo.BorderColor.Name.Trim() == "")
                {
                    cell.Attr.Box((JalvoRia.ExcelCreator.BoxType)cellInfo.BoxInfo.BoxType, (JalvoRia.ExcelCreator.BorderStyle)cellInfo.BoxInfo.BorderStyle, (xlColor)cellInfo.BoxInfo.FixedBorderColor);
                }
                else
                {
                    cell.Attr.Box((JalvoRia.ExcelCreator.BoxType)cellInfo.BoxInfo.BoxType, (JalvoRia.ExcelCreator.BorderStyle)cellInfo.BoxInfo.BorderStyle, cellInfo.BoxInfo.BorderColor);
                }
            }

            // 左線
            if (cellInfo.LineLeft.BorderStyle != Design.BorderStyle.設定しない)
            {
                // The single lines are issued after the box call, in the order left, top, right,
                // bottom, then the two 上 lines.
                if (cellInfo.LineLeft.BorderColor.Name == "0" || cellInfo.LineLeft.BorderColor.Name.Trim() == "")
                {
                    cell.Attr.LineLeft((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineLeft.BorderStyle, (xlColor)cellInfo.LineLeft.FixedBorderColor);
                }
                else
                {
                    cell.Attr.LineLeft((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineLeft.BorderStyle, cellInfo.LineLeft.BorderColor);
                }
            }

            // 上線
            if (cellInfo.LineTop.BorderStyle != Design.BorderStyle.設定しない)
            {
                if (cellInfo.LineTop.BorderColor.Name == "0" || cellInfo.LineTop.BorderColor.Name.Trim() == "")
                {
                    cell.Attr.LineTop((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineTop.BorderStyle, (xlColor)cellInfo.LineTop.FixedBorderColor);
                }
                else
                {
                    cell.Attr.LineTop((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineTop.BorderStyle, cellInfo.LineTop.BorderColor);
                }
            }

            // 右線
            if (cellInfo.LineRight.BorderStyle != Design.BorderStyle.設定しない)
            {
                if (cellInfo.LineRight.BorderColor.Name == "0" || cellInfo.LineRight.BorderColor.Name.Trim() == "")
                {
                    cell.Attr.LineRight((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineRight.BorderStyle, (xlColor)cellInfo.LineRight.FixedBorderColor);
                }
                else
                {
                    cell.Attr.LineRight((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineRight.BorderStyle, cellInfo.LineRight.BorderColor);
                }
            }

            // 下線
            if (cellInfo.LineBottom.BorderStyle != Design.BorderStyle.設定しない)
            {
                if (cellInfo.LineBottom.BorderColor.Name == "0" || cellInfo.LineBottom.BorderColor.Name.Trim() == "")
                {
                    cell.Attr.LineBottom((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineBottom.BorderStyle, (xlColor)cellInfo.LineBottom.FixedBorderColor);
                }
                else
                {
                    cell.Attr.LineBottom((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineBottom.BorderStyle, cellInfo.LineBottom.BorderColor);
                }
            }

            // 左上線
            if (cellInfo.LineLeftUp.BorderStyle != Design.BorderStyle.設定しない)
            {
                if (cellInfo.LineLeftUp.BorderColor.Name == "0" || cellInfo.LineLeftUp.BorderColor.Name.Trim() == "")
                {
                    cell.Attr.LineLeftUp((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineLeftUp.BorderStyle, (xlColor)cellInfo.LineLeftUp.FixedBorderColor);
                }
                else
                {
                    cell.Attr.LineLeftUp((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineLeftUp.BorderStyle, cellInfo.LineLeftUp.BorderColor);
                }
            }

            // 右上線
            if (cellInfo.LineRightUp.BorderStyle != Design.BorderStyle.設定しない)
            {
                if (cellInfo.LineRightUp.BorderColor.Name == "0" || cellInfo.LineRightUp.BorderColor.Name.Trim() == "")
                {
                    cell.Attr.LineRightUp((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineRightUp.BorderStyle, (xlColor)cellInfo.LineRightUp.FixedBorderColor);
                }
                else
                {
                    cell.Attr.LineRightUp((JalvoRia.ExcelCreator.BorderStyle)cellInfo.LineRightUp.BorderStyle, cellInfo.LineRightUp.BorderColor);
                }
            }

            // セル属性
            if (cellInfo.HorizontalAlignment != Design.HorizontalAlignment.標準)
            {
                // Alignment and orientation are written only when they differ from 標準, 中央揃え and
                // 横書き respectively.
                cell.Attr.HorizontalAlignment = (JalvoRia.ExcelCreator.HorizontalAlignment)cellInfo.HorizontalAlignment;
            }

            if (cellInfo.VerticalAlignment != Design.VerticalAlignment.中央揃え)
            {
                cell.Attr.VerticalAlignment = (JalvoRia.ExcelCreator.VerticalAlignment)cellInfo.VerticalAlignment;
            }

            if (cellInfo.Orientation != Design.Orientation.横書き)
            {
                cell.Attr.Orientation = (JalvoRia.ExcelCreator.Orientation)cellInfo.Orientation;
            }

            // These three flags are only ever switched on here; a false value makes no call.
            if (cellInfo.WrapText == true)
            {
                cell.Attr.WrapText = true;
            }

            if (cellInfo.ShrinkToFit == true)
            {
                cell.Attr.ShrinkToFit = true;
            }

            if (cellInfo.MergeCells == true)
            {
                cell.Attr.MergeCells = true;
            }
        }

        /// <summary>
        /// リピート回数を取得
        /// </summary>
        /// <param name="cellInfo"></param>
        /// <returns></returns>
        internal int GetRepeatCount(CellInfo cellInfo, int repeatType, DataSet dataSet)
        {
            // repeatType 0 ignores RepeatType and always returns a count; any other value returns
            // 1 when the node does not repeat. A count condition returns RepeatTimes, and every
            // other condition returns the row count of the first table.
            if (repeatType == 0)
            {
                if (cellInfo.RepeatInfo.RepeatCondition == RepeatCondition.リピート回数で設定)
                {
                    // RepeatTimes is returned as it is, so zero or a negative count makes
                    // SetCellInfo skip the node and its children entirely.
                    return cellInfo.RepeatInfo.RepeatTimes;
                }
                else
                {
                    return dataSet.Tables[0].Rows.Count;
                }
            }
            else
            {
                if (cellInfo.RepeatInfo.RepeatType != RepeatType.使用しない)
                {
                    if (cellInfo.RepeatInfo.RepeatCondition == RepeatCondition.リピート回数で設定)
                    {
                        return cellInfo.RepeatInfo.RepeatTimes;
                    }
                    else
                    {
                        // dataSet must hold a table here; a null dataSet throws, and within Run
                        // that becomes ErrorNo.Internal.
                        return dataSet.Tables[0].Rows.Count;
                    }
                }
                else
                {
                    // A node that does not repeat runs once, so SetCellInfo still processes it and
                    // its children.
                    return 1;
                }
            }
        }
    }
}
