/*
 * Models one worksheet part. The constructor attaches it to a parent and parses the whole part
 * from the entry's reader: recognised children go into typed fields, the rest stay in the generic
 * child list, and the reader is closed at the end. The Set methods create a missing child on
 * demand and insert it beside the element it must sit next to in the worksheet element order. They
 * then write attribute values and flag the node modified. SetElementData writes nothing unless the
 * sheet's modify flag is set, and the Get methods read attributes back as numbers, parsing
 * decimals with invariant culture.
 */
using System;
using System.Xml;
using System.Globalization;

using System.Windows.Forms;

namespace JalvoRia.Xlsx
{
    internal class CT_worksheet : XlsxBase
    {
        internal CT_sheetData sheetData;
        internal CT_dimension dimension;
        internal CT_sheetViews sheetViews;
        internal CT_sheetFormatPr sheetFormatPr;
        internal CT_cols cols;
        internal CT_phoneticPr phoneticPr;
        internal CT_printOptions printOptions;
        internal CT_pageMargins pageMargins;
        internal CT_pageSetup pageSetup;
        internal CT_headerFooter headerFooter;
        internal CT_drawing drawing;
        internal CT_mergeCells mergeCells;
        internal CT_colBreaks colBreaks;
        /// <summary>
        /// Row breaks reuse the CT_colBreaks type. The rowBreakMode flag, set both after reading
        /// and on creation, is what marks this instance as row breaks.
        /// </summary>
        internal CT_colBreaks rowBreaks;
        internal CT_sheetProtection sheetProtection;
        internal CT_hyperlinks hyperlinks;
        internal CT_extLst extLst;
        internal CT_controls controls;
        internal CT_AlternateContent alternateContent;
        internal CT_SHEET_autoFilter autoFilter;
        internal CT_conditionalFormatting conditionalFormatting;
        internal CT_dataValidations dataValidations;
        internal XlsxBookData xlsxBookData;
        internal XlsxSheetData xlsxSheetData;
        internal int maxShapeId;
        internal int ownSheetIndex = -1;

        public CT_worksheet()
        {
        }
        /// <summary>
        /// Parsing happens inside the constructor, so the entry's reader must already be on the
        /// worksheet start element, and it is closed by the time construction returns.
        /// </summary>
        public CT_worksheet(XlsxBase parent, XmlsEntry entry)
        {
            SetParent(parent, null);

            GetElementData(entry);
        }

        /// <summary>
        /// Only sheetData is disposed explicitly; the other child references are simply dropped,
        /// and only when disposing is true on a not yet disposed object. The base Dispose runs in
        /// every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing == true)
                {
                    if (sheetData != null)
                    {
                        this.sheetData.Dispose();
                        this.sheetData = null;
                    }
                    this.dimension = null;
                    this.sheetViews = null;
                    this.sheetFormatPr = null;
                    this.cols = null;
                    this.phoneticPr = null;
                    this.printOptions = null;
                    this.pageMargins = null;
                    this.pageSetup = null;
                    this.headerFooter = null;
                    this.drawing = null;
                    this.mergeCells = null;
                    this.colBreaks = null;
                    this.rowBreaks = null;
                    this.sheetProtection = null;
                    this.hyperlinks = null;
                    this.extLst = null;
                    this.controls = null;
                    this.alternateContent = null;
                    this.autoFilter = null;
                }
            }
            base.Dispose(disposing);
        }

        internal bool GetElementData(XmlsEntry entry)
        {
            // The reader belongs to the entry and is consumed by everything below. It is closed
            // before returning, so any later read from it yields nothing.
            System.Xml.XmlReader reader = entry.xlsxXml.reader;

            SetOriginalNodeName(reader);

            if (reader.HasAttributes == true)
            {
                int num = reader.AttributeCount;

                for (int i = 0; i < num; i++)
                {
                    reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value, null, false);
                }
                // Moving back to the element after the attribute loop makes the next Read advance
                // from the element to its first child instead of from an attribute.
                reader.MoveToElement();
            }

            // The loop ends at the first EndElement it meets or when the reader runs out of input.
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // sheetData is built from the whole entry rather than just the reader. It
                        // is stored in its field and added to the generic child list at the
                        // current child count.
                        case "sheetData":
                            {
                                this.sheetData = new CT_sheetData(entry, this);
                                this.AppendDefaultNodeList(reader, this.sheetData, this.childNodeList.Count, false);
                            }
                            break;
                        case "dimension":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_dimension>(ref this.dimension, reader);
                            break;
                        case "sheetViews":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_sheetViews>(ref this.sheetViews, reader);
                            break;
                        case "sheetFormatPr":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_sheetFormatPr>(ref this.sheetFormatPr, reader);
                            break;
                        case "cols":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_cols>(ref this.cols, reader);
                            break;
                        case "phoneticPr":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_phoneticPr>(ref this.phoneticPr, reader);
                            break;
                        case "printOptions":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_printOptions>(ref this.printOptions, reader);
                            break;
                        case "pageMargins":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_pageMargins>(ref this.pageMargins, reader);
                            break;
                        case "pageSetup":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_pageSetup>(ref this.pageSetup, reader);
                            break;
                        case "headerFooter":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_headerFooter>(ref this.headerFooter, reader);
                            break;
                        case "drawing":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_drawing>(ref this.drawing, reader);
                            break;
                        case "mergeCells":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_mergeCells>(ref this.mergeCells, reader);
                            break;
                        case "colBreaks":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_colBreaks>(ref this.colBreaks, reader);
                            break;
                        case "rowBreaks":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_colBreaks>(ref this.rowBreaks, reader);
                            break;
                        case "sheetProtection":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_sheetProtection>(ref this.sheetProtection, reader);
                            break;
                        case "hyperlinks":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_hyperlinks>(ref this.hyperlinks, reader);
                            break;
                        case "extLst":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_extLst>(ref this.extLst, reader);
                            break;
                        case "controls":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_controls>(ref this.controls, reader);
                            break;
                        // The alternate-content child is matched both with and without its mc
                        // prefix, and either form lands in the same field.
                        case "mc:AlternateContent":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_AlternateContent>(ref this.alternateContent, reader);
                            break;
                        case "autoFilter":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_SHEET_autoFilter>(ref this.autoFilter, reader);
                            break;
                        case "AlternateContent":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_AlternateContent>(ref this.alternateContent, reader);
                            break;
                        // conditionalFormatting can occur several times, so it goes through the
                        // array helper, which takes no single field reference.
                        case "conditionalFormatting":
                            GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_conditionalFormatting>(reader);
                            break;
                        case "dataValidations":
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_dataValidations>(ref this.dataValidations, reader);
                            break;
                        // Unknown children are kept in the generic child list, positioned after
                        // everything read so far.
                        default:
                            AppendDefaultNodeList(reader, null, this.childNodeList.Count, false);
                            break;
                    }
                }
                else if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
            }
            {
                // rowBreaks was read through the same CT_colBreaks type as colBreaks, so the flag
                // must be set after parsing to mark it as row breaks.
                if (this.rowBreaks != null)
                {
                    this.rowBreaks.rowBreakMode = true;
                }
            }
            reader.Close();
            return true;
        }
        /// <summary>
        /// An unmodified sheet returns true at once and writes nothing. A change must therefore set
        /// the modify flag, as the Set methods do through SetModify, before this method writes
        /// anything.
        /// </summary>
        internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI)
        {
            if (this.modify == false)
            {
                return true;
            }
            // Column breaks, row breaks, merged cells and the header/footer each get their own
            // SetElementData call before the generic pass writes the sheet element.
            if (this.colBreaks != null)
            {
                this.colBreaks.SetElementData(xml, namespaceURI);
            }
            if (this.rowBreaks != null)
            {
                this.rowBreaks.SetElementData(xml, namespaceURI);
            }
            if (this.mergeCells != null)
            {
                this.mergeCells.SetElementData(xml, namespaceURI);
            }
            if (this.headerFooter != null)
            {
                this.headerFooter.SetElementData(xml, namespaceURI);
            }
            return this.SetDefaultElementData(entry, xml, namespaceURI);
        }

        /// <summary>
        /// Returns null when the sheet has no cols element; otherwise the lookup by column index is
        /// left to CT_cols.
        /// </summary>
        internal CT_col SelectColumn(int rx)
        {
            if (this.cols == null)
            {
                return null;
            }
            return this.cols.SelectColumn(rx);
        }

        /// <summary>
        /// Creates the cols element on first use and places it at the position
        /// SearchDefaultNodeList reports for sheetData, because cols comes directly before
        /// sheetData in the worksheet element order.
        /// </summary>
        internal CT_col CreateColumn(ColumnKey columnKey)
        {
            if (this.cols == null)
            {
                this.cols = new CT_cols();
                this.cols.SetParent(this, "cols");
                int listSize = this.SearchDefaultNodeList("sheetData");
                AppendDefaultNodeList(null, this.cols, listSize, false);
            }
            if (this.cols == null)
            {
                return null;
            }
            return this.cols.CreateColumn(columnKey);
        }

        /// <summary>
        /// On first use, creates mergeCells with count "1" and anchors it on phoneticPr, or on
        /// pageMargins when phoneticPr is absent, since mergeCells precedes both in the element
        /// order. The merged area itself is recorded by CT_mergeCells.SetMergeCell, which receives
        /// both flags unchanged.
        /// </summary>
        internal bool SetMergeCell(int sx, int sy, int ex, int ey, bool deleteThisData, bool mergeCellAreaCheckMode)
        {
            if (this.mergeCells == null)
            {
                this.mergeCells = new CT_mergeCells();
                this.mergeCells.count = new XlsxBaseAttr();
                this.mergeCells.SetParent(this, "mergeCells");
                this.mergeCells.count.value = "1";
                this.mergeCells.LearnAttribute("count", null, this.mergeCells.count, false);
                // A negative search result is treated as the anchor element being absent, so the
                // next later element is tried instead.
                int listSize = SearchDefaultNodeList("phoneticPr");
                if (listSize < 0)
                {
                    listSize = SearchDefaultNodeList("pageMargins");
                }
                AppendDefaultNodeList(null, this.mergeCells, listSize, false);
            }
            if (this.mergeCells == null)
            {
                return false;
            }
            return this.mergeCells.SetMergeCell(sx, sy, ex, ey, deleteThisData, mergeCellAreaCheckMode);
        }

        /// <summary>
        /// Column breaks are anchored on rowBreaks. A missing rowBreaks element is therefore
        /// created first, through SetRowBreak with row 0; without it the search for rowBreaks below
        /// would find nothing. A new colBreaks starts with count and manualBreakCount both "1".
        /// </summary>
        internal int SetColBreak(int sx, bool deleteThisData)
        {
            if (this.colBreaks == null)
            {
                if (this.rowBreaks == null)
                {
                    SetRowBreak(0, false);
                }

                this.colBreaks = new CT_colBreaks();
                this.colBreaks.count = new XlsxBaseAttr();
                this.colBreaks.manualBreakCount = new XlsxBaseAttr();
                this.colBreaks.SetParent(this, "colBreaks");
                this.colBreaks.count.value = "1";
                this.colBreaks.manualBreakCount.value = "1";
                this.colBreaks.LearnAttribute("count", null, this.colBreaks.count, false);
                this.colBreaks.LearnAttribute("manualBreakCount", null, this.colBreaks.manualBreakCount, false);

                // colBreaks follows rowBreaks in the element order, which is why rowBreaks is the
                // anchor here.
                AppendDefaultNodeList(null, this.colBreaks, SearchDefaultNodeList("rowBreaks"), true);
            }
            if (this.colBreaks == null) return 50;

            return this.colBreaks.SetBreak(sx, deleteThisData);
        }

        /// <summary>
        /// On first use, builds a CT_colBreaks flagged as row breaks, with count and
        /// manualBreakCount both "1". It is anchored on the first of colBreaks, cellWatches,
        /// ignoredErrors, drawing or legacyDrawing that exists, since these follow rowBreaks in the
        /// element order. The break itself is then passed to SetBreak with the row index and delete
        /// flag.
        /// </summary>
        internal int SetRowBreak(int sy, bool deleteThisData)
        {
            if (this.rowBreaks == null)
            {
                this.rowBreaks = new CT_colBreaks();
                
                this.rowBreaks.count = new XlsxBaseAttr();
                this.rowBreaks.manualBreakCount = new XlsxBaseAttr();
                this.rowBreaks.SetParent(this, "rowBreaks");
                this.rowBreaks.rowBreakMode = true;
                this.rowBreaks.count.value = "1";
                this.rowBreaks.manualBreakCount.value = "1";
                this.rowBreaks.LearnAttribute("count", null, this.rowBreaks.count, false);
                this.rowBreaks.LearnAttribute("manualBreakCount", null, this.rowBreaks.manualBreakCount, false);
                int listSize = SearchDefaultNodeList("colBreaks");
                if (listSize < 0)
                {
                    listSize = SearchDefaultNodeList("cellWatches");
                }
                if (listSize < 0)
                {
                    listSize = SearchDefaultNodeList("ignoredErrors");
                }
                if (listSize < 0)
                {
                    listSize = SearchDefaultNodeList("drawing");
                }
                if (listSize < 0)
                {
                    listSize = SearchDefaultNodeList("legacyDrawing");
                }
                AppendDefaultNodeList(null, this.rowBreaks, listSize, false);

            }
            if (this.rowBreaks == null) return 50;


            return this.rowBreaks.SetBreak(sy, deleteThisData);
        }

        /// <summary>
        /// Returns false when there is no cols element, no column at sx, or no width attribute.
        /// When a hidden attribute is present the width reported is 0, whatever is stored.
        /// Otherwise the width is parsed with invariant culture and thousands separators allowed,
        /// so "1,024.5" gives 1024.5. A value that fails to parse still returns true, with colWidth
        /// 0.
        /// </summary>
        internal bool GetColWidth(int sx, ref double colWidth)
        {
            if (this.cols == null)
            {
                return false;
            }
            CT_col col = this.cols.SelectColumn(sx);
            if (col == null)
            {
                return false;
            }

            if (XlsxBaseAttr.IsValid(col.width))
            {
                if (XlsxBaseAttr.IsValid(col.hidden))
                {
                    colWidth = 0;
                    return true;
                }

                double.TryParse(col.width.value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out colWidth);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rejects negative widths and column indexes outside 0 to 0x3fff (16383). A one-column key
        /// is built, for example sx 4 giving min 4 and max 4, and passed to CreateColumn, which
        /// also creates the cols element when needed. True means a column node came back.
        /// </summary>
        internal bool SetColWidth(int sx, double colWidth)
        {
            if (colWidth < 0.0)
            {
                return false;
            }
            if (sx < 0 || sx > 0x3fff)
            {
                return false;
            }
            ColumnKey columnKey = new ColumnKey();
            columnKey.min = sx;
            columnKey.max = sx;
            columnKey.width = colWidth;
            CT_col col = CreateColumn(columnKey);

            if (col == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns -1 when there is no cols element, no column at sx, or no style attribute. A
        /// style value that is not an integer yields 0, because int.TryParse writes 0 on failure.
        /// </summary>
        internal int GetColXfNo(int sx)
        {
            if (this.cols == null)
            {
                return  -1;
            }
            CT_col col = this.cols.SelectColumn(sx);
            if ((col == null) ||
                (col.style == null))
            {
                return -1;
            }

            int xfNo = 0;
            int.TryParse(col.style.value, out xfNo);

            return xfNo;
        }

        /// <summary>
        /// A negative argument leaves that margin as it was, and any margin still without a value
        /// afterwards gets a default. For example, on a sheet without pageMargins,
        /// SetPageMargins(-1, -1, 0.5, -1, -1, -1) writes top "0.5" and the defaults for the other
        /// five.
        /// </summary>
        internal bool SetPageMargins(double left, double right, double top, double bottom, double header, double footer)
        {
            if (this.pageMargins == null)
            {
                this.pageMargins = new CT_pageMargins();
                this.pageMargins.SetParent(this, "pageMargins");

                // pageMargins comes after phoneticPr in the element order, so phoneticPr is the
                // anchor.
                AppendDefaultNodeList(null, this.pageMargins, SearchDefaultNodeList("phoneticPr"), true);
            }
            // All six attribute objects must exist before the values below are written into them,
            // including on an element read without some of these attributes.
            if (this.pageMargins.left == null)
            {
                this.pageMargins.left = new XlsxBaseAttr();
            }
            if (this.pageMargins.right == null)
            {
                this.pageMargins.right = new XlsxBaseAttr();
            }
            if (this.pageMargins.top == null)
            {
                this.pageMargins.top = new XlsxBaseAttr();
            }
            if (this.pageMargins.bottom == null)
            {
                this.pageMargins.bottom = new XlsxBaseAttr();
            }
            if (this.pageMargins.header == null)
            {
                this.pageMargins.header = new XlsxBaseAttr();
            }
            if (this.pageMargins.footer == null)
            {
                this.pageMargins.footer = new XlsxBaseAttr();
            }
            if (left >= 0)
            {
                // ToString uses the invariant culture, so the XML always gets a dot decimal
                // separator.
                this.pageMargins.left.value = left.ToString(CultureInfo.InvariantCulture);
            }
            if (right >= 0)
            {
                this.pageMargins.right.value = right.ToString(CultureInfo.InvariantCulture);
            }
            if (top >= 0)
            {
                this.pageMargins.top.value = top.ToString(CultureInfo.InvariantCulture);
            }
            if (bottom >= 0)
            {
                this.pageMargins.bottom.value = bottom.ToString(CultureInfo.InvariantCulture);
            }
            if (header >= 0)
            {
                this.pageMargins.header.value = header.ToString(CultureInfo.InvariantCulture);
            }
            if (footer >= 0)
            {
                this.pageMargins.footer.value = footer.ToString(CultureInfo.InvariantCulture);
            }
            // Defaults fill only margins that still have no value after the arguments were
            // applied, both on a new element and on one read without that attribute.
            if (this.pageMargins.left.value == null)
            {
                this.pageMargins.left.value = "0.7874";
            }
            if (this.pageMargins.right.value == null)
            {
                this.pageMargins.right.value = "0.7874";
            }
            if (this.pageMargins.top.value == null)
            {
                this.pageMargins.top.value = "0.98425";
            }
            if (this.pageMargins.bottom.value == null)
            {
                this.pageMargins.bottom.value = "0.98425";
            }
            if (this.pageMargins.header.value == null)
            {
                this.pageMargins.header.value = "0.3";
            }
            if (this.pageMargins.footer.value == null)
            {
                this.pageMargins.footer.value = "0.3";
            }

            // The attribute list is emptied and refilled with the six margins in a fixed order.
            // Any other attribute learned earlier on pageMargins is dropped, and the order is
            // always left, right, top, bottom, header, footer.
            int num = this.pageMargins.attributeList.Count;
            int n;
            for (n = 0; n < num ; ++n)
            {
                this.pageMargins.attributeList[n] = null;
            }
            this.pageMargins.attributeList.Clear();

            this.pageMargins.LearnAttribute("left", null, this.pageMargins.left, false);
            this.pageMargins.LearnAttribute("right", null, this.pageMargins.right, false);
            this.pageMargins.LearnAttribute("top", null, this.pageMargins.top, false);
            this.pageMargins.LearnAttribute("bottom", null, this.pageMargins.bottom, false);
            this.pageMargins.LearnAttribute("header", null, this.pageMargins.header, false);
            this.pageMargins.LearnAttribute("footer", null, this.pageMargins.footer, false);
            SetModify();

            return true;
        }
        /// <summary>
        /// All six outputs are set to 0 first, so a false return (no pageMargins) and any missing
        /// or unparsable attribute both leave 0.
        /// </summary>
        internal bool GetPageMargins(ref double left, ref double right, ref double top, ref double bottom, ref double header, ref double footer)
        {
            left = 0;
            right = 0;
            top = 0;
            bottom = 0;
            header = 0;
            footer = 0;
            if (this.pageMargins == null)
            {
                return false;
            }
            if (XlsxBaseAttr.IsValid(this.pageMargins.left))
            {
                double.TryParse(this.pageMargins.left.value, NumberStyles.Float, CultureInfo.InvariantCulture, out left);
            }
            if (XlsxBaseAttr.IsValid(this.pageMargins.right))
            {
                double.TryParse(this.pageMargins.right.value, NumberStyles.Float, CultureInfo.InvariantCulture, out right);
            }
            if (XlsxBaseAttr.IsValid(this.pageMargins.top))
            {
                double.TryParse(this.pageMargins.top.value, NumberStyles.Float, CultureInfo.InvariantCulture, out top);
            }
            if (XlsxBaseAttr.IsValid(this.pageMargins.bottom))
            {
                double.TryParse(this.pageMargins.bottom.value, NumberStyles.Float, CultureInfo.InvariantCulture, out bottom);
            }
            if (XlsxBaseAttr.IsValid(this.pageMargins.header))
            {
                double.TryParse(this.pageMargins.header.value, NumberStyles.Float, CultureInfo.InvariantCulture, out header);
            }
            if (XlsxBaseAttr.IsValid(this.pageMargins.footer))
            {
                double.TryParse(this.pageMargins.footer.value, NumberStyles.Float, CultureInfo.InvariantCulture, out footer);
            }

            return true;
        }

        /// <summary>
        /// Negative arguments keep the current value, and values still missing afterwards get
        /// defaults. orientation is an index turned into a name by ST_Orientation.GetName.
        /// pageOrder 0 writes an empty value, and any other non-negative number writes
        /// overThenDown. Example: SetPageSetup(-1, 80, -1, 1) on a sheet without pageSetup gives
        /// paperSize "9", scale "80", orientation "portrait" and pageOrder "overThenDown".
        /// </summary>
        internal bool SetPageSetup(int paperSize, int scale, int orientation, int pageOrder)
        {
            if (this.pageSetup == null)
            {
                this.pageSetup = new CT_pageSetup();
                this.pageSetup.SetParent(this, "pageSetup");
                // pageSetup follows pageMargins in the element order, so pageMargins is the
                // anchor.
                AppendDefaultNodeList(null, this.pageSetup, SearchDefaultNodeList("pageMargins"), true);
            }
            if (this.pageSetup.paperSize == null)
            {
                this.pageSetup.paperSize = new XlsxBaseAttr();
            }
            if (this.pageSetup.scale == null)
            {
                this.pageSetup.scale = new XlsxBaseAttr();
            }
            if (this.pageSetup.orientation == null)
            {
                this.pageSetup.orientation = new XlsxBaseAttr();
            }
            if (this.pageSetup.pageOrder == null)
            {
                this.pageSetup.pageOrder = new XlsxBaseAttr();
            }
            if (this.pageSetup.r_id == null)
            {
                this.pageSetup.r_id = new XlsxBaseAttr();
            }
            if (paperSize >= 0)
            {
                this.pageSetup.paperSize.value = paperSize.ToString();
            }
            if (scale >= 0)
            {
                this.pageSetup.scale.value = scale.ToString();
            }
            if (orientation >= 0)
            {
                this.pageSetup.orientation.value = ST_Orientation.GetName(orientation);
            }
            if (pageOrder >= 0)
            {
                this.pageSetup.pageOrder.value = (pageOrder == 0) ? "" : "overThenDown";
            }
            if (this.pageSetup.paperSize.value == null)
            {
                this.pageSetup.paperSize.value = "9";
            }
            if (this.pageSetup.pageOrder.value == null)
            {
                this.pageSetup.pageOrder.value = "";
            }
            if (this.pageSetup.scale.value == null)
            {
                this.pageSetup.scale.value = "100";
            }
            if (this.pageSetup.orientation.value == null)
            {
                this.pageSetup.orientation.value = "portrait";
            }
            if (this.pageSetup.r_id.value == null)
            {
                this.pageSetup.r_id.value = "";
            }

            this.pageSetup.LearnAttribute("paperSize", null, this.pageSetup.paperSize, true);
            this.pageSetup.LearnAttribute("pageOrder", null, this.pageSetup.pageOrder, true);
            this.pageSetup.LearnAttribute("scale", null, this.pageSetup.scale, true);
            this.pageSetup.LearnAttribute("orientation", null, this.pageSetup.orientation, true);
            this.pageSetup.LearnAttribute("r:id", null, this.pageSetup.r_id, true);

            SetModify();

            return true;
        }
        /// <summary>
        /// The three numeric outputs start at -1 and pageOrder at 0, and those values are returned
        /// with false when there is no pageSetup. A present but non-numeric paperSize or scale
        /// becomes 0, because int.TryParse writes 0 on failure. pageOrder is 1 only for the exact
        /// text overThenDown, matching what SetPageSetup writes for a non-zero order.
        /// </summary>
        internal bool GetPageSetup(ref int paperSize, ref int scale, ref int orientation, ref int pageOrder)
        {
            paperSize = -1;
            scale = -1;
            orientation = -1;
            pageOrder = 0;
            if (this.pageSetup == null)
            {
                return false;
            }
            if (XlsxBaseAttr.IsValid(this.pageSetup.paperSize))
            {
                int.TryParse(this.pageSetup.paperSize.value, out paperSize);
            }
            if (XlsxBaseAttr.IsValid(this.pageSetup.scale))
            {
                int.TryParse(this.pageSetup.scale.value, out scale);
            }
            if (XlsxBaseAttr.IsValid(this.pageSetup.orientation))
            {
                orientation = ST_Orientation.GetIndex(this.pageSetup.orientation.value);
            }
            pageOrder = 0;
            if (XlsxBaseAttr.IsValid(this.pageSetup.pageOrder))
            {
                if (string.Compare(this.pageSetup.pageOrder.value, "overThenDown") == 0)
                {
                    pageOrder = 1;
                }
            }
            
            return true;
        }

        /// <summary>
        /// centerMode is a bit set: bit 1 centers horizontally and bit 2 vertically, and a cleared
        /// bit writes an empty value. For example, 3 sets both attributes to "1", while 2 sets only
        /// verticalCentered.
        /// </summary>
        internal bool SetPrintOptions(int centerMode)
        {
            if (this.printOptions == null)
            {
                this.printOptions = new CT_printOptions();
                this.printOptions.SetParent(this, "printOptions");
                // printOptions precedes pageMargins in the element order, so pageMargins is the
                // anchor.
                AppendDefaultNodeList(null, this.printOptions, SearchDefaultNodeList("pageMargins"), false);
            }
            if (this.printOptions.horizontalCentered == null)
            {
                this.printOptions.horizontalCentered = new XlsxBaseAttr();
            }
            if (this.printOptions.verticalCentered == null)
            {
                this.printOptions.verticalCentered = new XlsxBaseAttr();
            }

            this.printOptions.horizontalCentered.value = ((centerMode & 1) == 0) ? "" : "1";
            this.printOptions.verticalCentered.value = ((centerMode & 2) == 0) ? "" : "1";

            this.printOptions.LearnAttribute("horizontalCentered", null, this.printOptions.horizontalCentered, true);
            this.printOptions.LearnAttribute("verticalCentered", null, this.printOptions.verticalCentered, true);

            SetModify();

            return true;
        }
        /// <summary>
        /// Reverses SetPrintOptions: an attribute whose text is exactly "1" sets its bit, so a
        /// sheet with only verticalCentered="1" yields 2. Returns false, with 0, when there is no
        /// printOptions element.
        /// </summary>
        internal bool GetPrintOptions(ref int centerMode)
        {
            centerMode = 0;
            if (this.printOptions == null)
            {
                return false;
            }

            if (XlsxBaseAttr.IsValid(this.printOptions.horizontalCentered))
            {
                if (string.Compare(this.printOptions.horizontalCentered.value, "1") == 0)
                {
                    centerMode |= 1;
                }
            }
            if (XlsxBaseAttr.IsValid(this.printOptions.verticalCentered))
            {
                if (string.Compare(this.printOptions.verticalCentered.value, "1") == 0)
                {
                    centerMode |= 2;
                }
            }

            return true;
        }

        /// <summary>
        /// mode uses the same bits as SetPrintOptions: bit 1 for differentOddEven and bit 2 for
        /// differentFirst. The element is anchored on pageSetup, or on pageMargins when pageSetup
        /// is absent, because headerFooter follows both in the element order. Only the headerFooter
        /// node is flagged modified here.
        /// </summary>
        internal bool SetHeaderFooterMode(int mode)
        {
            if (this.headerFooter == null)
            {
                this.headerFooter = new CT_headerFooter();
                this.headerFooter.SetParent(this, "headerFooter");
                int listSize = SearchDefaultNodeList("pageSetup");
                if (listSize < 0)
                {
                    listSize = SearchDefaultNodeList("pageMargins");
                }
                AppendDefaultNodeList(null, this.headerFooter, listSize, true);
            }
            if (this.headerFooter.differentOddEven == null)
            {
                this.headerFooter.differentOddEven = new XlsxBaseAttr();
            }
            if (this.headerFooter.differentFirst == null)
            {
                this.headerFooter.differentFirst = new XlsxBaseAttr();
            }

            // mode 2, for instance, writes differentOddEven empty and differentFirst "1".
            this.headerFooter.differentOddEven.value = ((mode & 1) == 0) ? "" : "1";
            this.headerFooter.differentFirst.value = ((mode & 2) == 0) ? "" : "1";

            this.headerFooter.LearnAttribute("differentOddEven", null, this.headerFooter.differentOddEven, true);
            this.headerFooter.LearnAttribute("differentFirst", null, this.headerFooter.differentFirst, true);

            headerFooter.SetModify();
            return true;
        }

        /// <summary>
        /// mode picks the odd (0), even (1) or first-page (2) variant of the header, or of the
        /// footer when footerMode is true; any other mode returns false. newSheetName becomes the
        /// chosen node's text.
        /// </summary>
        internal bool SetHeaderFooter(string newSheetName, bool footerMode, int mode)
        {
            bool spaceOrLf = false;

            // An empty string skips the last-character check and so never gets xml:space.
            if (newSheetName.Length > 0)
            {
                char chr = newSheetName[newSheetName.Length - 1];
                if (chr == ' ' || chr == '\n')
                {
                    spaceOrLf = true;
                }
            }
            if (headerFooter == null)
            {
                // Creating the element with mode 0 leaves both differentOddEven and differentFirst
                // empty.
                SetHeaderFooterMode(0);
            }
            string qName = null;
            CT_COMMON_HeaderFooter headerFooterSet = new CT_COMMON_HeaderFooter();

            if (footerMode)
            {
                switch (mode)
                {
                    case 0:
                        qName = "oddFooter";
                        headerFooterSet = headerFooter.oddFooter;
                        break;
                    case 1:
                        qName = "evenFooter";
                        headerFooterSet = headerFooter.evenFooter;
                        break;
                    case 2:
                        qName = "firstFooter";
                        headerFooterSet = headerFooter.firstFooter;
                        break;
                    default:
                        return false;
                }
            }
            else
            {
                switch (mode)
                {
                    case 0:
                        qName = "oddHeader";
                        headerFooterSet = headerFooter.oddHeader;
                        break;
                    case 1:
                        qName = "evenHeader";
                        headerFooterSet = headerFooter.evenHeader;
                        break;
                    case 2:
                        qName = "firstHeader";
                        headerFooterSet = headerFooter.firstHeader;
                        break;
                    default:
                        return false;
                }
            }
            // A missing variant node is created under headerFooter with -1 as its list position,
            // then stored back into the same field the first switch read it from.
            if (headerFooterSet == null)
            {
                headerFooterSet = new CT_COMMON_HeaderFooter();
                headerFooterSet.SetParent(headerFooter, qName);
                headerFooter.AppendDefaultNodeList(null, headerFooterSet, -1, false);

                if (footerMode)
                {
                    switch (mode)
                    {
                        case 0:
                            headerFooter.oddFooter = headerFooterSet;
                            break;
                        case 1:
                            headerFooter.evenFooter = headerFooterSet;
                            break;
                        case 2:
                            headerFooter.firstFooter = headerFooterSet;
                            break;
                        default:
                            return false;
                    }
                }
                else
                {
                    switch (mode)
                    {
                        case 0:
                            headerFooter.oddHeader = headerFooterSet;
                            break;
                        case 1:
                            headerFooter.evenHeader = headerFooterSet;
                            break;
                        case 2:
                            headerFooter.firstHeader = headerFooterSet;
                            break;
                        default:
                            return false;
                    }
                }
            }
            // Text ending in a space or line feed gets xml:space="preserve", so XML readers keep
            // that trailing whitespace. Any earlier xml:space attribute is removed first, so it is
            // never learned twice; other text has it removed.
            if (spaceOrLf)
            {
                headerFooterSet.RemoveAttribute("xml:space");
                headerFooterSet.LearnAttribute("xml:space", "preserve", null, true);

            }
            else
            {
                headerFooterSet.RemoveAttribute("xml:space");
            }

            // The text is stored as the node value, and only this child node is flagged modified.
            headerFooterSet.nodeValue = newSheetName;
            headerFooterSet.SetModify();

            return true;
        }

        /// <summary>
        /// Creates the drawing element on first use, anchored on the first existing element that
        /// follows it in the worksheet order: legacyDrawing, then legacyDrawingHF, webPublishItems
        /// and extLst. The relationship id is then written as r:id, replacing any earlier value,
        /// and the sheet is flagged modified.
        /// </summary>
        internal bool SetDrawing(string r_id)
        {
            if (this.drawing == null)
            {
                this.drawing = new CT_drawing();
                this.drawing.SetParent(this, "drawing");
                int listSize = this.SearchDefaultNodeList("legacyDrawing");
                if (listSize < 0)
                {
                    listSize = this.SearchDefaultNodeList("legacyDrawingHF");
                }
                if (listSize < 0)
                {
                    listSize = this.SearchDefaultNodeList("webPublishItems");
                }
                if (listSize < 0)
                {
                    listSize = this.SearchDefaultNodeList("extLst");
                }
                AppendDefaultNodeList(null, this.drawing, listSize, false);
            }
            if (this.drawing.r_id == null)
            {
                this.drawing.r_id = new XlsxBaseAttr();
            }
            this.drawing.r_id.value = r_id;

            this.drawing.LearnAttribute("r:id", null, this.drawing.r_id, false);


            SetModify();

            return true;
        }

    }
}
