/*
 * Holds a worksheet's rows as a list kept in ascending row order, and performs row, cell and
 * column edits on that list. The constructor parses the row elements from the entry's reader.
 * SelectRow, CreateRow and RemoveRow find rows with a binary search that compares only ry, using a
 * probe row that has just that field set. Cell-level work is handed to the matching CT_row.
 * Structural edits (column or row insert and delete) first shift the dependent references kept on
 * the owning CT_worksheet and its book, and then move the rows and cells. start and next share a
 * row/column cursor held in fields, and GetLastPos uses them to scan every cell.
 */
using System;
using JalvoRia.ExcelCreator;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// The parent must be a CT_worksheet, because most methods cast parent to that type to reach
    /// merge cells, hyperlinks, cols, calc chain and defined names.
    /// </summary>
    class CT_sheetData : XlsxBase
    {
        // member
        internal int read_row_index;
        /// <summary>
        /// read_row_index and read_col_index are the scan cursor: start sets them, and each call to
        /// next moves them forward by one cell.
        /// </summary>
        internal int read_col_index;
        internal int ownSheetIndex;
        internal int maxSharedIndex;
        internal XlsxBookData xlsxBookData;
        internal XlsxSheetData xlsxSheetData;
        /// <summary>
        /// defry is set to -1 only when the element has content; an empty sheetData element returns
        /// before that assignment.
        /// </summary>
        internal int defry;
        /// <summary>
        /// searchStream and streamMode are copied from the entry in the constructor before parsing
        /// begins.
        /// </summary>
        internal ExcelCreator.TemporaryFile searchStream;
        internal ExcelCreator.StreamMode streamMode;

        //----function----
        public CT_sheetData() { }

        public CT_sheetData(XmlsEntry entry, XlsxBase parent)
        {
            // Reserves room for 1024 child nodes before the rows are read, so a sheet with many
            // rows needs fewer list reallocations while parsing.
            mainNodeList.Capacity = 1024;
            SetParent(parent, null);
            streamMode = entry.streamMode;
            searchStream = entry.searchStream;
            GetElementData(entry.xlsxXml.reader);
        }

        /// <summary>
        /// Disposes each child node in mainNodeList before the base class runs its own disposal,
        /// and does this only on the first, explicit call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    int count = mainNodeList.Count;
                    for (int i = 0; i < count; i++)
                        mainNodeList[i].Dispose();
                }
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(System.Xml.XmlReader reader)
        {
            SetOriginalNodeName(reader);

            if (reader.HasAttributes)
            {
                int count = reader.AttributeCount;
                for (int i = 0; i < count; i++)
                {
                    reader.MoveToAttribute(i);
                    // Every sheetData attribute is passed through LearnAttribute with the extra
                    // arguments shown, because none is kept in a dedicated field.
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            if (reader.IsEmptyElement) return true;

            defry = -1;
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.EndElement) break;
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // Each row element becomes a CT_row child in mainNodeList. Elements with
                        // other names are stored through AppendDefaultNodeList.
                        case "row": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_row>(reader); break;    // minOccurs="0" maxOccurs="1048576"
                        default: AppendDefaultNodeList(reader); break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Orders rows by ry alone. The sign of the difference gives the order, and the sorted add
        /// and the binary search both rely on it.
        /// </summary>
        internal override int ChildCompare(XlsxBase item1, XlsxBase item2)
        {
            CT_row row1 = (CT_row)item1;
            CT_row row2 = (CT_row)item2;
            return row1.ry - row2.ry;
        }

        /// <summary>
        /// Returns the row with index sy, or null when it is absent and create is false. When
        /// create is true, a missing row is made by CreateRow and inserted in sorted position.
        /// </summary>
        internal CT_row SelectRow(int sy, bool create)
        {
            CT_row row = new CT_row();
            row.ry = sy;
            // The probe carries only ry, which is the one field ChildCompare reads. FindOnly
            // yields a negative position when no row has that index.
            int pos = BinarySearch(row, SearchMode.FindOnly, null);
            row = null;
            if (pos >= 0) return (CT_row)mainNodeList[pos];
            if (!create) return null;

            return CreateRow(sy, null);
        }

        /// <summary>
        /// Builds a row at index sy, either empty or as a copy of sourceRow, and inserts it in
        /// sorted order. The r attribute is 1-based, so sy = 4 gives "5".
        /// </summary>
        internal CT_row CreateRow(int sy, CT_row sourceRow)
        {
            CT_row newRow = new CT_row();
            newRow.r = new XlsxBaseAttr();
            newRow.spans = new XlsxBaseAttr();

            bool isCopy = (sourceRow != null);
            // When copying, each copied cell is moved to row sy and its r name is rebuilt from its
            // column and the new row. Otherwise the cells would still carry the source row's
            // address.
            if (isCopy)
            {
                newRow.Copy(sourceRow);
                foreach (CT_c cell in newRow.mainNodeList)
                {
                    cell.ry = sy;
                    if (cell.r == null) cell.r = new XlsxBaseAttr();
                    cell.r.value = (new XlsxShared.Cells(cell.rx, cell.ry)).GetName();
                }
            }
            newRow.SetParent(this, "row");
            newRow.ry = sy;
            newRow.r.value = (newRow.ry + 1).ToString();

            newRow.LearnAttribute("r", null, newRow.r, isCopy);
            newRow.LearnAttribute("spans", null, newRow.spans, isCopy);

            CT_worksheet owner = (CT_worksheet)parent;
            // Only new rows that are not copies get a height. This happens only when the sheet
            // format's customHeight is "1": ht is taken from defaultRowHeight if the row has no
            // valid ht, and customHeight is set to "1".
            if ((!isCopy) && owner.xlsxSheetData.worksheet.sheetFormatPr.customHeight != null && owner.xlsxSheetData.worksheet.sheetFormatPr.customHeight.value == "1")
            {
                if (!XlsxBaseAttr.IsValid(newRow.ht))
                {
                    //未定義の高さかどうかはこれでチェック出来る
                    newRow.ht = new XlsxBaseAttr();
                    newRow.ht.name = owner.xlsxSheetData.worksheet.sheetFormatPr.defaultRowHeight.name;
                    newRow.ht.value = owner.xlsxSheetData.worksheet.sheetFormatPr.defaultRowHeight.value;
                }
                newRow.customHeight = new XlsxBaseAttr();
                newRow.customHeight.value = "1";
                newRow.LearnAttribute("ht", null, newRow.ht, isCopy);
                newRow.LearnAttribute("customHeight", null, newRow.customHeight, isCopy);
            }

            // SortedAddChild keeps mainNodeList ordered by ry, which the later binary searches
            // require.
            SortedAddChild(newRow);
            SetModify();
            return newRow;
        }

        /// <summary>
        /// Removes the row with index sy. It returns false, without marking the sheet modified,
        /// when no such row exists.
        /// </summary>
        internal bool RemoveRow(int sy)
        {
            CT_row newRow = new CT_row();
            newRow.ry = sy;
            int pos = BinarySearch(newRow, SearchMode.FindOnly, null);
            if (pos < 0) return false;
            SetModify();
            return RemoveChild(pos, 1);
        }

        internal bool RemoveCell(int sx, int sy)
        {
            CT_row row = SelectRow(sy, false);
            if (row == null) return false;
            return row.RemoveCell(sx);
        }

        /// <summary>
        /// Creates the row on demand, so writing to an empty row always succeeds unless SelectRow
        /// returns null.
        /// </summary>
        internal bool WriteValue(int sx, int sy, XlsxCellValue cellValue)
        {
            CT_row row = SelectRow(sy, true);
            if (row == null) return false;
            row.WriteValue(sx, cellValue);
            return true;
        }

        internal CT_c SelectCell(int sx, int sy)
        {
            CT_row row = SelectRow(sy, false);
            if (row == null) return null;
            return row.SelectCell(sx, false);
        }

        /// <summary>
        /// Positions the scan cursor using the FindOfStartPos search mode, first over rows for sy
        /// and then over that row's cells for sx. A negative row result sets read_row_index to
        /// int.MaxValue, so next returns false at once.
        /// </summary>
        internal bool start(int sx, int sy)
        {
            CT_row row = new CT_row();
            row.ry = sy;
            int pos = this.BinarySearch(row, SearchMode.FindOfStartPos, null);
            if (pos < 0) { read_row_index = int.MaxValue; return false; }
            read_row_index = pos;

            CT_c cell = new CT_c();
            cell.rx = sx;
            read_col_index = ((CT_row)mainNodeList[read_row_index]).BinarySearch(cell, SearchMode.FindOfStartPos, null);
            // A negative column result becomes int.MaxValue, so next treats the first row as
            // already finished and moves to column 0 of the following row. The sx filter applies
            // only to the first row.
            if (read_col_index < 0) read_col_index = int.MaxValue;
            return true;
        }

        /// <summary>
        /// Returns the cell at the cursor and advances it, going to column 0 of the next row when a
        /// row runs out. Empty rows are skipped by the same path. It returns false once
        /// read_row_index reaches the row count.
        /// </summary>
        internal bool next(ref int sx, ref int sy, ref CT_row row, ref CT_c cell)
        {
            int countRow = GetMainChildCount();
            while (read_row_index < countRow)
            {
                // 行末まで読んだかどうか
                CT_row workRow = (CT_row)mainNodeList[read_row_index];
                int countCol = workRow.GetMainChildCount();
                if (read_col_index >= countCol)
                {
                    read_col_index = 0;
                    read_row_index++;
                    continue;
                }

                // The coordinates come from the cell itself (rx, ry), not from the cursor indices.
                CT_c workCell = (CT_c)workRow.mainNodeList[read_col_index];
                sy = workCell.ry;
                sx = workCell.rx;
                row = workRow;
                cell = workCell;
                read_col_index++;
                return true;
            }
            SetModify();
            return false;
        }

        /// <summary>
        /// Scans every cell from (0,0) and reports the last counted position. With xOnly, sx is the
        /// greatest column found; without it, sx is the column of the last counted cell. For cells
        /// A1, C1 and B3, xOnly gives sx=2, sy=2, and otherwise sx=1, sy=2.
        /// </summary>
        internal bool GetLastPos(ref int sx, ref int sy, bool dataOnly, bool xOnly)
        {
            int lastSx = -1;
            int lastSy = -1;

            bool next = start(0, 0);
            while (next)
            {
                CT_row row = null;
                CT_c cell = null;
                int wsx = 0; int wsy = 0;

                next = this.next(ref wsx, ref wsy, ref row, ref cell);
                if (!next) break;

                // vの存在しないcellは除く
                if (cell.vMode != 0 || (cell.v != null && !string.IsNullOrEmpty(cell.v.nodeValue)))
                {
                    // A cell counts as data when vMode is nonzero or its v node has a non-empty
                    // value.
                    lastSy = wsy;

                    if (xOnly)
                    {
                        if (wsx > lastSx) lastSx = wsx;
                    }
                    else lastSx = wsx;
                }
                else
                {
                    // dataOnlyで無い（計算式のあるcellも対象にする）場合
                    if (!dataOnly)
                    {
                        // A cell without such a value still counts here when dataOnly is false.
                        lastSy = wsy;

                        if (xOnly)
                        {
                            if (wsx > lastSx) lastSx = wsx;
                        }
                        else lastSx = wsx;
                    }
                }
            }
            sx = lastSx;
            sy = lastSy;

            // When no cell was counted, sx and sy are both -1 and the method returns false.
            if (lastSy < 0) return false;
            return true;
        }

        //----
        // 列挿入
        //----
        internal bool ColumnInsert(int rx, int count)
        {
            // Shifts every reference that depends on column positions by count columns starting at
            // rx: calc chain, defined names, merged cells, hyperlinks and varName. It does this
            // before any cell moves. Insert passes count in the fifth argument of ChangeAddress,
            // where delete passes it in the third.
            CT_worksheet workSheet = (CT_worksheet)parent;

            // CalcChain
            ((CT_worksheet)parent).xlsxBookData.CalcChainChangeAddress(rx, 0, 0, 0, count, 0, workSheet);
            // DefinedName延長
            if (((CT_worksheet)parent).xlsxBookData.workbook.definedNames != null)
                ((CT_worksheet)parent).xlsxBookData.workbook.definedNames.ChangeAddress(rx, 0, 0, 0, count, 0, workSheet.ownSheetIndex);
            // 結合セル延長 
            if (workSheet.mergeCells != null)
                workSheet.mergeCells.ChangeAddress(rx, 0, 0, 0, count, 0);
            // ハイパーリンク
            if (workSheet.hyperlinks != null)
                workSheet.hyperlinks.ChangeAddress(rx, 0, 0, 0, count, 0);
            // String種類
            workSheet.xlsxSheetData.varName.ChangeAddress(rx, 0, 0, 0, count, 0);

            // 各行の後ろの方のセルから移動
            int lastRow = GetMainChildCount();
            // Rows are visited from last to first, and each row shifts its own cells from rx.
            for (int i = lastRow - 1; i >= 0; i--)
            {
                CT_row row = (CT_row)mainNodeList[i];
                row.ColumnInsert(rx, count);
            }

            // 列のmin,maxから検索して再計算
            CT_cols cols = ((CT_worksheet)parent).cols;
            // Column width and format ranges in cols are adjusted by the same insertion.
            if (cols != null)
                cols.ColumnInsert(rx, count);

            SetModify();
            return true;
        }

        //----
        // 列削除
        //----
        // rx    = 列選択開始位置
        // count = 列選択数 ※１以上
        // condense = 上詰め
        internal bool ColumnDelete(int rx, int count, bool condense)
        {
            // The calc chain entries for columns rx to rx+count-1 are cleared across all rows 0 to
            // 1048575. For example, rx=2 and count=3 clears columns 2 through 4.
            CT_worksheet workSheet = (CT_worksheet)parent;

            // CalcChain
            ((CT_worksheet)parent).xlsxBookData.CalcChainClear((CT_worksheet)parent, rx, 0, rx + count - 1, 1048575);
            // References are shifted left only when condense is true. Without it, the cells are
            // cleared but later columns keep their addresses, and row.ColumnDelete gets the same
            // flag.
            if (condense)
            {
                ((CT_worksheet)parent).xlsxBookData.CalcChainChangeAddress(rx, 0, 0, 0, -count, 0, workSheet);
                // DefinedName縮小
                if (((CT_worksheet)parent).xlsxBookData.workbook.definedNames != null)
                    ((CT_worksheet)parent).xlsxBookData.workbook.definedNames.ChangeAddress(rx, 0, count, 0, 0, 0, workSheet.ownSheetIndex);
                // 結合セル縮小
                if (workSheet.mergeCells != null)
                    workSheet.mergeCells.ChangeAddress(rx, 0, count, 0, 0, 0);
                // ハイパーリンク
                if (workSheet.hyperlinks != null)
                    workSheet.hyperlinks.ChangeAddress(rx, 0, count, 0, 0, 0);
                // String種類
                workSheet.xlsxSheetData.varName.ChangeAddress(rx, 0, count, 0, 0, 0);
            }

            // 各行の後ろの方のセルから削除＆移動
            int lastRow = GetMainChildCount();
            // Each row deletes, and when condense is set shifts, its own cells, visiting rows from
            // last to first.
            for (int i = lastRow - 1; i >= 0; i--)
            {
                CT_row row = (CT_row)mainNodeList[i];
                row.ColumnDelete(rx, count, condense);
            }

            // 列のmin,maxから検索して再計算
            CT_cols cols = ((CT_worksheet)parent).cols;
            if (cols != null)
                cols.ColumnDelete(rx, count, condense);

            SetModify();
            return true;
        }

        //----
        // 行挿入
        //----
        internal bool RowInsert(int ry, int count)
        {
            // Row version of ColumnInsert: dependent references are shifted first, with count in
            // the sixth ChangeAddress argument, and then the rows from ry onward are moved down.
            CT_worksheet workSheet = (CT_worksheet)parent;

            // CalcChain
            ((CT_worksheet)parent).xlsxBookData.CalcChainChangeAddress(0, ry, 0, 0, 0, count, workSheet);
            // DefinedName延長
            if (((CT_worksheet)parent).xlsxBookData.workbook.definedNames != null)
                ((CT_worksheet)parent).xlsxBookData.workbook.definedNames.ChangeAddress(0, ry, 0, 0, 0, count, workSheet.ownSheetIndex);
            // 結合セル延長 
            if (workSheet.mergeCells != null)
                workSheet.mergeCells.ChangeAddress(0, ry, 0, 0, 0, count);
            // ハイパーリンク
            if (workSheet.hyperlinks != null)
                workSheet.hyperlinks.ChangeAddress(0, ry, 0, 0, 0, count);
            // String種類
            workSheet.xlsxSheetData.varName.ChangeAddress(0, ry, 0, 0, 0, count);

            // rx,ryから検索
            CT_row searchRow = new CT_row();
            searchRow.ry = ry;
            // Finds the first row to move using FindOfStartPos. A negative result means there is
            // nothing to shift.
            int pos = BinarySearch(searchRow, SearchMode.FindOfStartPos, null);
            if (pos < 0) return false;

            // 最大値を超える場合はその行から下を削除する
            int lastRow = GetMainChildCount();
            int removePos = -1;
            int removeCount = 0;
            for (; pos < lastRow; pos++)
            {
                CT_row row = (CT_row)mainNodeList[pos];
                // A row that would pass the last row index (1048575) is removed together with
                // every later row, because rows are ascending. With count=10, a row at 1048570
                // would reach 1048580, so it and all later rows are removed.
                if (row.ry + count > 1048575)
                {
                    removePos = pos;
                    removeCount = lastRow - pos;
                    break;
                }

                // --- 各行のrowとcellに対し、+countを行う
                row.ry += count;
                // r is rewritten as ry + 1 (1-based), and each cell gets a rebuilt r name for its
                // new row, re-registered through LearnAttribute.
                if (row.r != null)
                    row.r.value = (row.ry + 1).ToString();

                foreach (CT_c cell in row.mainNodeList)
                {
                    cell.ry += count;
                    if (cell.r == null) cell.r = new XlsxBaseAttr();
                    cell.r.value = (new XlsxShared.Cells(cell.rx, cell.ry)).GetName();
                    cell.LearnAttribute("r", null, cell.r, true);
                }
            }

            // Remove行から下を削除して終了
            if (removeCount > 0) RemoveChild(removePos, removeCount);

            SetModify();
            return true;
        }

        //----
        // 行削除
        //----
        // ry    = 行選択開始位置
        // count = 行選択数 ※１以上
        // condense = 上詰め
        internal bool RowDelete(int ry, int count, bool condense)
        {
            // Clears all cells in rows ry to ry+count-1 across every column (0 to 16383), and then
            // clears the calc chain entries for that block.
            CT_worksheet owner = (CT_worksheet)parent;

            // セルべた削除
            owner.xlsxSheetData.BlockClear(0, ry, 16383, count);
            // CalcChain
            ((CT_worksheet)parent).xlsxBookData.CalcChainClear((CT_worksheet)parent, 0, ry, 16383, ry + count - 1);
            // Dependent references are shrunk only when condense is true. Delete passes count in
            // the fourth ChangeAddress argument, and the calc chain gets a negative row offset.
            if (condense)
            {
                ((CT_worksheet)parent).xlsxBookData.CalcChainChangeAddress(0, ry, 0, 0, 0, -count, owner);
                // DefinedName縮小
                if (((CT_worksheet)parent).xlsxBookData.workbook.definedNames != null)
                    ((CT_worksheet)parent).xlsxBookData.workbook.definedNames.ChangeAddress(0, ry, 0, count, 0, 0, owner.ownSheetIndex);
                // 結合セル縮小
                if (owner.mergeCells != null)
                    owner.mergeCells.ChangeAddress(0, ry, 0, count, 0, 0);
                // ハイパーリンク
                if (owner.hyperlinks != null)
                    owner.hyperlinks.ChangeAddress(0, ry, 0, count, 0, 0);
                // String種類
                owner.xlsxSheetData.varName.ChangeAddress(0, ry, 0, count, 0, 0);
            }

            // rx,ryから検索
            CT_row searchRow = new CT_row();
            searchRow.ry = ry;
            int pos = BinarySearch(searchRow, SearchMode.FindOfStartPos, null);
            // Rows are scanned from the first one found by FindOfStartPos for ry.
            if (pos < 0) return false;

            // 指定範囲より大きい行はrowとcellを-count行
            // 指定範囲内の行は隙間を詰めて一行目にまとめる
            int lastRow = GetMainChildCount();
            int removePos = -1;
            int removeCount = 0;
            for (; pos < lastRow; pos++)
            {
                CT_row row = (CT_row)mainNodeList[pos];
                // Rows below ry+count are the deleted ones. They are recorded as a start index and
                // a count, which assumes they sit together at the front of the scan, as ascending
                // order gives. They are removed even when condense is false.
                if (row.ry < ry + count)
                {
                    if (removePos < 0) removePos = pos;
                    removeCount++;
                    continue;
                }

                // -count行
                if (condense)
                {
                    // Later rows move up by count. For ry=3, count=2 and rows 3, 4 and 7: rows 3
                    // and 4 are removed, and row 7 becomes ry 5 with r "6". The r value is
                    // computed before ry changes, so both give the same 1-based number.
                    if (row.r != null)
                        row.r.value = (row.ry - count + 1).ToString();  // 1 origin
                    row.ry -= count;

                    foreach (CT_c cell in row.mainNodeList)
                    {
                        cell.ry -= count;
                        if (cell.r == null) cell.r = new XlsxBaseAttr();
                        cell.r.value = (new XlsxShared.Cells(cell.rx, cell.ry)).GetName();  // cell名を再作成
                        cell.LearnAttribute("r", null, cell.r, true);
                    }
                }
            }

            // 範囲内の行から下を削除して終了
            if (removeCount > 0) RemoveChild(removePos, removeCount);

            SetModify();
            return true;
        }

        //----
        // 行高さ取得
        //----
        // value = 行の高さ
        internal bool GetRowHeight(int sy, ref double rowHeight)
        {
            // Returns false when the row does not exist or has no valid ht. A row with a valid
            // hidden attribute reports height 0.
            CT_row row = SelectRow(sy, false);
            if (row == null) return false;
            else if (XlsxBaseAttr.IsValid(row.hidden))
            {
                rowHeight = 0;
                return true;
            }
            else if (XlsxBaseAttr.IsValid(row.ht))
            {
                // Parsed with the invariant culture. If parsing fails, TryParse leaves rowHeight
                // at 0 and the method still returns true.
                Double.TryParse(row.ht.value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out rowHeight);
                return true;
            }
            return false;
        }

        //----
        // 行高さセット
        //----
        // value = 行の高さ
        // 行高さが0の場合は、非表示となる
        internal bool SetRowHeight(int sy, Double rowHeight)
        {
            // Rejects a negative height and any row outside 0 to 1048575. A valid request creates
            // the row if needed.
            if (rowHeight < 0) return false;
            if (sy < 0 || sy > 1048575) return false;

            CT_row row = SelectRow(sy, true);
            if (row == null) return false;

            // Height 0 hides the row by setting hidden to "1" and leaves any existing ht as it is.
            // LearnAttribute is called only when hidden was not already "1".
            if (rowHeight == 0)
            {
                // 行を非表示にする
                if (row.hidden == null) row.hidden = new XlsxBaseAttr();
                if (row.hidden.value != "1")
                {
                    row.hidden.value = "1";
                    row.LearnAttribute("hidden", null, row.hidden);
                }
                return true;
            }

            // Any nonzero height makes the row visible again by removing the hidden attribute.
            if (rowHeight != 0 && (row.hidden != null))
            {
                // 行を表示状態にする
                row.RemoveAttribute("hidden");
                row.hidden = null;
            }

            if (row.ht == null) row.ht = new XlsxBaseAttr();
            if (row.customHeight == null) row.customHeight = new XlsxBaseAttr();

            // The value is written with the invariant culture, so 15.75 becomes "15.75".
            // newAppendHt records whether ht was valid before this write.
            bool newAppendHt = (!XlsxBaseAttr.IsValid(row.ht));
            row.ht.value = rowHeight.ToString(System.Globalization.CultureInfo.InvariantCulture);

            bool newAppendCH = (!XlsxBaseAttr.IsValid(row.customHeight));
            row.customHeight.value = "1";

            // LearnAttribute is called only for attributes that were not valid before the write. A
            // new ht also registers customHeight. An existing ht registers customHeight only if
            // that attribute was not yet valid.
            if (newAppendHt)
            {
                row.LearnAttribute("ht", null, row.ht);
                row.LearnAttribute("customHeight", null, row.customHeight);
            }
            else if (newAppendCH)
            {
                row.LearnAttribute("customHeight", null, row.customHeight);
            }
            return true;
        }

        //----
        // 行書式ID取得
        //----
        // value = 行書式ＩＤ
        internal int GetRowXfNo(int sy)
        {
            // Returns -1 when the row is missing or has no valid s attribute. An s value that does
            // not parse as an integer yields 0.
            CT_row row = SelectRow(sy, false);
            if (row == null || !XlsxBaseAttr.IsValid(row.s)) return -1;

            int result = 0;
            Int32.TryParse(row.s.value, out result);
            return result;
        }

        //----
        // shapeIdを設定
        // 引数は、シートに存在する全ての中から最大のshapeIdになる
        // 引数のshapeIdから1024.0で切捨数に1おきの値でshapeIdが作られていく
        //----
        internal void SetShapeId(int shapeId)
        {
            int count = 0;

            // Starts numbering at the 1024-block after the one holding shapeId, plus one. For
            // example, shapeId=1030 gives (1+1)*1024+1 = 2049, and the controls then get 2049,
            // 2050 and so on.
            int orderFirstNumber = ((shapeId / 1024) + 1) * 1024 + 1;

            CT_worksheet workSheet = ((CT_worksheet)parent);
            // Needs alternateContent.choice.controls to exist on the parent worksheet, since it is
            // reached without checks.
            CT_controls controls = workSheet.alternateContent.choice.controls;
            count = controls.childNodeList.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    CT_AlternateContent alternate = (CT_AlternateContent)controls.childNodeList[i].customClass;
                    CT_control control = alternate.choice.control;
                    // Each control is numbered by its position i in childNodeList, through its
                    // AlternateContent's choice.
                    control.shapeId.value = (orderFirstNumber + i).ToString();
                }
            }
        }
    }
}
