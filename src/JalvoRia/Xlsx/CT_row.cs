/*
 * Represents one worksheet row element. It reads the row's attributes and cells from an XmlReader,
 * keeps the cells ordered by zero-based column index rx, and writes them back with a computed
 * spans range. The parent must be a CT_sheetData, and its streamMode picks the cell storage. In
 * Memory mode the cells are CT_c objects in mainNodeList. In any other mode each cell is a
 * CellIndexInfo record in cellIndexTable, and SelectCell or SetMainNodeList rebuilds a CT_c from
 * it. The parent's defry is shared from row to row, so a row without an r attribute is numbered
 * one past the row before it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using JalvoRia.ExcelCreator;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// Row node whose children are CT_c cells sorted ascending by rx, an order that the binary
    /// searches, spans and column shifts all depend on.
    /// </summary>
    internal class CT_row : XlsxBase
    {
        public CT_row()
        {
        }

        /// <summary>
        /// Builds a row straight from the reader, which must be positioned on the row element, and
        /// consumes the row up to its end tag.
        /// </summary>
        public CT_row(XmlReader reader, XlsxBase parent)
        {
            // Preallocating both lists avoids repeated regrowth while a wide row's cells are
            // appended.
            mainNodeList.Capacity = 4096;
            cellIndexTable.Capacity = 4096;
            // The parent must be set before parsing, because GetElementData casts parent to
            // CT_sheetData to read streamMode and to update defry.
            this.SetParent(parent, null);
            GetElementData(reader);
        }

        /// <summary>
        /// Disposes each child node held in mainNodeList on the first explicit dispose, then defers
        /// to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            bool disposed = this.disposed;
            if (!disposed)
            {
                bool flag = disposing && mainNodeList != null;
                if (flag)
                {
                    int count = mainNodeList.Count;
                    int i = 0;
                    while (i < count)
                    {
                        mainNodeList[i].Dispose();
                        i++;
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each known row attribute is passed with its field to GET_ELEMNTDATA_MACRO_ATTRIBUTES,
        /// and any other attribute goes to LearnAttribute. The method then fixes the row index and
        /// reads child elements until the row's end tag.
        /// </summary>
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            bool hasAttributes = reader.HasAttributes;
            if (hasAttributes)
            {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    string name = reader.Name;
                    switch (name)
                    {
                        case "r":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref r, reader);
                            continue;
                        case "s":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref s, reader);
                            continue;
                        case "spans":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref spans, reader);
                            continue;
                        case "collapsed":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref collapsed, reader);
                            continue;
                        case "customFormat":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref customFormat, reader);
                            continue;
                        case "customHeight":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref customHeight, reader);
                            continue;
                        case "hidden":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref hidden, reader);
                            continue;
                        case "ht":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref ht, reader);
                            continue;
                        case "outlineLevel":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref outlineLevel, reader);
                            continue;
                        case "ph":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref ph, reader);
                            continue;
                        case "thickBot":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref thickBot, reader);
                            continue;
                        case "thickTop":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref thickTop, reader);
                            continue;
                    }
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                // Returns the reader from the last attribute to the element node so IsEmptyElement
                // and Read below act on the row itself.
                reader.MoveToElement();
            }
            // r is the one-based row number, so r="5" gives ry 4 and sets the sheet's defry to 4.
            // A value that fails to parse leaves num2 at 0, which gives ry -1.
            bool flag4 = XlsxBaseAttr.IsValid(r);
            if (flag4)
            {
                int num2 = 0;
                int.TryParse(r.value, out num2);
                ry = num2 - 1;
                CT_sheetData ct_sheetData = (CT_sheetData)parent;
                ct_sheetData.defry = ry;
            }
            else
            {
                // With no valid r, the row follows the previous one: if defry was 4, both defry
                // and ry become 5.
                CT_row ct_row = this;
                CT_sheetData ct_sheetData2 = (CT_sheetData)parent;
                int num3 = ct_sheetData2.defry + 1;
                int num = num3;
                ct_sheetData2.defry = num3;
                ct_row.ry = num;
            }
            defrx = -1;
            // A self-closing row has no cells to read, so it is finished here.
            bool isEmptyElement = reader.IsEmptyElement;
            bool result;
            if (isEmptyElement)
            {
                result = true;
            }
            else
            {
                bool isMemoryStreamMode = ((CT_sheetData)parent).streamMode == StreamMode.Memory;
                if (isMemoryStreamMode)
                {
                    // The first EndElement met in this loop is taken as the row's closing tag and
                    // ends the parse.
                    while (reader.Read())
                    {
                        bool flag5 = reader.NodeType == XmlNodeType.EndElement;
                        if (flag5)
                        {
                            return true;
                        }
                        bool flag6 = reader.NodeType == XmlNodeType.Element;
                        if (flag6)
                        {
                            string name2 = reader.Name;
                            string text2 = name2;
                            if (text2 != null && text2 == "c")
                            {
                                GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_c>(reader);
                            }
                            else
                            {
                                AppendDefaultNodeList(reader, null, -1, false);
                            }
                        }
                    }
                }
                else
                {
                    // In non-Memory mode each cell is parsed into a temporary CT_c, and only a
                    // CellIndexInfo record is kept. The record is appended in document order and
                    // becomes currentCellInfo, which ct_c.Save then receives by ref.
                    while (reader.Read())
                    {
                        bool flag7 = reader.NodeType == XmlNodeType.EndElement;
                        if (flag7)
                        {
                            return true;
                        }
                        bool flag8 = reader.NodeType == XmlNodeType.Element;
                        if (flag8)
                        {
                            string name3 = reader.Name;
                            string text3 = name3;
                            if (text3 != null && text3 == "c")
                            {
                                CT_c ct_c = new CT_c(reader, this);
                                CellIndexInfo item = new CellIndexInfo
                                {
                                    rx = ct_c.rx
                                };
                                cellIndexTable.Add(item);
                                currentCellInfo = item;
                                ct_c.Save(ref currentCellInfo);
                            }
                            else
                            {
                                AppendDefaultNodeList(reader, null, -1, false);
                            }
                        }
                    }
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Before writing, spans is set to the one-based first and last column of the cells. For
        /// example, cells at rx 0 and 4 give "1:5". This relies on mainNodeList being sorted.
        /// </summary>
        internal override bool SetElementData(XlsxXml xml, string namespaceURI)
        {
            bool isFileStreamMode = ((CT_sheetData)parent).streamMode != StreamMode.Memory;
            bool result;
            if (isFileStreamMode)
            {
                // In non-Memory mode the CT_c objects exist only as records, so they are built
                // into mainNodeList before spans and output are produced.
                SetMainNodeList();
                bool flag = mainNodeList.Count != 0;
                if (flag)
                {
                    bool flag2 = spans == null;
                    if (flag2)
                    {
                        spans = new XlsxBaseAttr();
                    }
                    spans.value = string.Format("{0}:{1}", ((CT_c)mainNodeList[0]).rx + 1, ((CT_c)mainNodeList[mainNodeList.Count - 1]).rx + 1);
                }
                bool flag3 = SetDefaultElementData(xml, namespaceURI);
                // After output, both lists are emptied and the table reference is set to null, so
                // the row holds no cell data once it has been written.
                mainNodeList.Clear();
                cellIndexTable.Clear();
                cellIndexTable = null;
                result = flag3;
            }
            else
            {
                bool flag4 = mainNodeList.Count != 0;
                if (flag4)
                {
                    bool flag5 = spans == null;
                    if (flag5)
                    {
                        spans = new XlsxBaseAttr();
                    }
                    spans.value = string.Format("{0}:{1}", ((CT_c)mainNodeList[0]).rx + 1, ((CT_c)mainNodeList[mainNodeList.Count - 1]).rx + 1);
                }
                result = SetDefaultElementData(xml, namespaceURI);
            }
            return result;
        }

        /// <summary>
        /// Appends one CT_c per record, loaded from that record and parented to this row, in table
        /// order, which is ascending rx.
        /// </summary>
        internal void SetMainNodeList()
        {
            foreach (CellIndexInfo cellIndexInfo in cellIndexTable)
            {
                CT_c ct_c = new CT_c();
                ct_c.SetParent(this, "c");
                ct_c.Load(cellIndexInfo);
                mainNodeList.Add(ct_c);
            }
        }

        /// <summary>
        /// Orders cells by column index. Column indices are small non-negative values, so the
        /// subtraction yields the sign directly.
        /// </summary>
        internal override int ChildCompare(XlsxBase item1, XlsxBase item2)
        {
            CT_c ct_c = (CT_c)item1;
            CT_c ct_c2 = (CT_c)item2;
            return ct_c.rx - ct_c2.rx;
        }

        /// <summary>
        /// Copies the base data, r and ry unconditionally, and spans, ht, customHeight and hidden
        /// only when they are valid in the source. If the source has no r, this row's r keeps or
        /// gets an empty attribute while ry is still copied.
        /// </summary>
        internal void Copy(CT_row row)
        {
            base.Copy(row);
            bool flag = r == null;
            if (flag)
            {
                r = new XlsxBaseAttr();
            }
            bool flag2 = row.r != null;
            if (flag2)
            {
                r.name = row.r.name;
                r.value = row.r.value;
            }
            ry = row.ry;
            LearnAttribute("r", null, r, true, -1);
            bool flag3 = XlsxBaseAttr.IsValid(row.spans);
            if (flag3)
            {
                bool flag4 = spans == null;
                if (flag4)
                {
                    spans = new XlsxBaseAttr();
                }
                spans.name = row.spans.name;
                spans.value = row.spans.value;
                LearnAttribute("spans", null, spans, true, -1);
            }
            bool flag5 = XlsxBaseAttr.IsValid(row.ht);
            if (flag5)
            {
                bool flag6 = ht == null;
                if (flag6)
                {
                    ht = new XlsxBaseAttr();
                }
                ht.name = row.ht.name;
                ht.value = row.ht.value;
                LearnAttribute("ht", null, ht, true, -1);
            }
            bool flag7 = XlsxBaseAttr.IsValid(row.customHeight);
            if (flag7)
            {
                bool flag8 = customHeight == null;
                if (flag8)
                {
                    customHeight = new XlsxBaseAttr();
                }
                customHeight.name = row.customHeight.name;
                customHeight.value = row.customHeight.value;
                LearnAttribute("customHeight", null, customHeight, true, -1);
            }
            bool flag9 = XlsxBaseAttr.IsValid(row.hidden);
            if (flag9)
            {
                bool flag10 = hidden == null;
                if (flag10)
                {
                    hidden = new XlsxBaseAttr();
                }
                hidden.name = row.hidden.name;
                hidden.value = row.hidden.value;
                LearnAttribute("hidden", null, hidden, true, -1);
            }
        }

        /// <summary>
        /// In Memory mode it returns the existing child at column sx. Otherwise it returns a fresh
        /// CT_c loaded from that column's record, so each call yields a new object and edits must
        /// be saved back through currentCellInfo. On a miss it creates the cell only when create is
        /// true, else returns null.
        /// </summary>
        internal CT_c SelectCell(int sx, bool create)
        {
            bool isMemoryStreamMode = ((CT_sheetData)parent).streamMode == StreamMode.Memory;
            CT_c result;
            if (isMemoryStreamMode)
            {
                CT_c ct_c = new CT_c
                {
                    rx = sx
                };
                // The probe cell carries only rx, which is all ChildCompare looks at.
                int num = BinarySearch(ct_c, JalvoRia.Xlsx.SearchMode.FindOnly, null);
                ct_c = null;
                bool flag = num >= 0;
                if (flag)
                {
                    return (CT_c)mainNodeList[num];
                }
            }
            else
            {
                CellIndexInfo cellIndexInfo = new CellIndexInfo
                {
                    rx = sx
                };
                int num = cellIndexTable.BinarySearch(cellIndexInfo, new CellIndexComparer());
                bool flag2 = num >= 0;
                if (flag2)
                {
                    // Remembers the found record so a later Save, as in WriteValue, targets this
                    // cell.
                    currentCellInfo = cellIndexTable[num];
                    CT_c ct_c2 = new CT_c();
                    ct_c2.SetParent(this, "c");
                    ct_c2.Load(currentCellInfo);
                    return ct_c2;
                }
            }
            bool flag3 = create;
            if (flag3)
            {
                result = CreateCell(sx, null, true);
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The source cell is copied before rx, ry and r are set, so the copy's own coordinates are
        /// overwritten by this row's ry and column sx. The r value is the cell name built from
        /// those two indices.
        /// </summary>
        internal CT_c CreateCell(int sx, CT_c sourceCell, bool sortAppend)
        {
            CT_c ct_c = new CT_c();
            ct_c.r = new XlsxBaseAttr();
            ct_c.internals = 0;
            bool flag = sourceCell != null;
            if (flag)
            {
                ct_c.Copy(sourceCell);
            }
            ct_c.SetParent(this, "c");
            ct_c.rx = sx;
            ct_c.ry = ry;
            ct_c.r.value = new XlsxShared.Cells(ct_c.rx, ct_c.ry).GetName();
            CT_c ct_c2 = ct_c;
            string name = "r";
            XlsxBaseAttr r = ct_c.r;
            ct_c2.LearnAttribute(name, null, r, sourceCell != null, -1);
            bool flag2 = sortAppend;
            if (flag2)
            {
                // With sortAppend, Memory mode inserts the cell into mainNodeList in rx order.
                // Other modes insert a new record into cellIndexTable.
                bool isMemoryStreamMode = ((CT_sheetData)parent).streamMode == StreamMode.Memory;
                if (isMemoryStreamMode)
                {
                    SortedAddChild(ct_c, null);
                }
                else
                {
                    currentCellInfo = new CellIndexInfo
                    {
                        rx = sx
                    };
                    // A miss makes List.BinarySearch return the complement of the insertion index.
                    // For example, records at rx 0, 3, 7 and sx 5 give ~2, so the record goes in
                    // at index 2. If sx already exists, ~num is negative and Insert throws, so
                    // callers must check first, as SelectCell does.
                    int num = cellIndexTable.BinarySearch(currentCellInfo, new CellIndexComparer());
                    cellIndexTable.Insert(~num, currentCellInfo);
                }
            }
            // A copied formula makes the workbook data search its calc chain with the new cell's
            // position and the worksheet's ownSheetIndex. This requires parent.parent to be a
            // CT_worksheet.
            bool flag3 = sourceCell != null && sourceCell.f != null;
            if (flag3)
            {
                int ownSheetIndex = ((CT_worksheet)parent.parent).ownSheetIndex;
                ((CT_worksheet)parent.parent).xlsxBookData.SearchCalcChain(ct_c.rx, ct_c.ry, ownSheetIndex, false, ct_c);
            }
            SetModify();
            return ct_c;
        }

        /// <summary>
        /// Searches mainNodeList for column sx. It returns false when the cell is absent, otherwise
        /// it marks the row modified and removes that one child.
        /// </summary>
        internal bool RemoveCell(int sx)
        {
            CT_c ct_c = new CT_c();
            ct_c.rx = sx;
            int num = BinarySearch(ct_c, JalvoRia.Xlsx.SearchMode.FindOnly, null);
            bool flag = num < 0;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                SetModify();
                result = RemoveChild(num, 1);
            }
            return result;
        }

        /// <summary>
        /// Shifts every cell at or after column rx right by count and renames its r attribute.
        /// Because the cells are sorted, the first cell pushed past index 16383 and all cells after
        /// it are removed. For example, with count 3, a cell at 16382 would reach 16385 and is
        /// dropped. Returns false when the start search gives a negative index.
        /// </summary>
        internal bool ColumnInsert(int rx, int count)
        {
            CT_c ct_c = new CT_c();
            ct_c.rx = rx;
            int num = BinarySearch(ct_c, JalvoRia.Xlsx.SearchMode.FindOfStartPos, null);
            bool flag = num < 0;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                int num2 = -1;
                int num3 = 0;
                int mainChildCount = GetMainChildCount();
                while (num < mainChildCount)
                {
                    CT_c ct_c2 = (CT_c)mainNodeList[num];
                    bool flag2 = ct_c2.rx + count > 16383;
                    if (flag2)
                    {
                        num2 = num;
                        num3 = mainChildCount - num;
                        break;
                    }
                    ct_c2.rx += count;
                    bool flag3 = ct_c2.r == null;
                    if (flag3)
                    {
                        ct_c2.r = new XlsxBaseAttr();
                    }
                    ct_c2.r.value = new XlsxShared.Cells(ct_c2.rx, ct_c2.ry).GetName();
                    ct_c2.LearnAttribute("r", null, ct_c2.r, true, -1);
                    num++;
                }
                bool flag4 = num3 != 0;
                if (flag4)
                {
                    RemoveChild(num2, num3);
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// From the first cell at or after rx, every cell with rx &lt; rx + count forms one
        /// contiguous run that is removed. When condense is true, later cells move left by count.
        /// For example, rx 2 and count 3 remove cells 2 to 4 and turn a cell at 7 into 4. The run
        /// is removed by index after the loop, once the later cells have been shifted.
        /// </summary>
        internal bool ColumnDelete(int rx, int count, bool condense)
        {
            CT_c ct_c = new CT_c();
            ct_c.rx = rx;
            int num = BinarySearch(ct_c, JalvoRia.Xlsx.SearchMode.FindOfStartPos, null);
            bool flag = num < 0;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                int num2 = -1;
                int num3 = 0;
                int mainChildCount = GetMainChildCount();
                while (num < mainChildCount)
                {
                    CT_c ct_c2 = (CT_c)mainNodeList[num];
                    bool flag2 = ct_c2.rx < rx + count;
                    if (flag2)
                    {
                        bool flag3 = num2 < 0;
                        if (flag3)
                        {
                            num2 = num;
                        }
                        num3++;
                    }
                    else
                    {
                        bool flag4 = condense;
                        if (flag4)
                        {
                            ct_c2.rx -= count;
                            bool flag5 = ct_c2.r == null;
                            if (flag5)
                            {
                                ct_c2.r = new XlsxBaseAttr();
                            }
                            ct_c2.r.value = new XlsxShared.Cells(ct_c2.rx, ct_c2.ry).GetName();
                            ct_c2.LearnAttribute("r", null, ct_c2.r, true, -1);
                        }
                    }
                    num++;
                }
                bool flag6 = num3 != 0;
                if (flag6)
                {
                    RemoveChild(num2, num3);
                }
                result = true;
            }
            return result;
        }
    
        /// <summary>
        /// Selects or creates the cell at sx and writes the value. In File mode the changed cell is
        /// saved back into currentCellInfo, which SelectCell or CreateCell has just pointed at this
        /// cell's record.
        /// </summary>
        internal bool WriteValue(int sx, XlsxCellValue cellValue)
        {
            bool flag = cellValue == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                CT_c ct_c = SelectCell(sx, true);
                bool flag2 = ct_c == null;
                if (flag2)
                {
                    result = false;
                }
                else
                {
                    bool flag3 = ct_c.WriteValue(cellValue);
                    bool flag4 = ((CT_sheetData)parent).streamMode == JalvoRia.ExcelCreator.StreamMode.File;
                    if (flag4)
                    {
                        ct_c.Save(ref currentCellInfo);
                    }
                    result = flag3;
                }
            }
            return result;
        }

        /// <summary>
        /// Zero-based row index, one less than the r attribute.
        /// </summary>
        internal int ry;

        /// <summary>
        /// Per-cell records, sorted ascending by rx, that hold the cells in non-Memory mode.
        /// </summary>
        internal List<CellIndexInfo> cellIndexTable = new List<CellIndexInfo>();

        internal int defrx;

        /// <summary>
        /// Record of the cell last parsed, selected or created, which is the target of CT_c.Save.
        /// </summary>
        internal CellIndexInfo currentCellInfo;

        /// <summary>
        /// Row attribute fields, one per known attribute name; each stays null when the attribute
        /// was not read or set.
        /// </summary>
        internal XlsxBaseAttr collapsed;

        internal XlsxBaseAttr customFormat;

        internal XlsxBaseAttr customHeight;

        internal XlsxBaseAttr hidden;

        internal XlsxBaseAttr ht;

        internal XlsxBaseAttr outlineLevel;

        internal XlsxBaseAttr ph;

        internal XlsxBaseAttr r;

        internal XlsxBaseAttr s;

        internal XlsxBaseAttr spans;

        internal XlsxBaseAttr thickBot;

        internal XlsxBaseAttr thickTop;
    }
}
