/*
 * Reads, edits and writes back the column settings of a worksheet. Each CT_col converts the
 * one-based min and max attributes to zero-based internalMin and internalMax on load and writes
 * them back from those fields on save. CT_cols sorts its col children after loading. Its edit
 * methods (CreateColumn, ColumnInsert, ColumnDelete) first split cols at the range edges with
 * SplitAt, which uses Clone, and then apply, shift or remove whole cols. Every edit ends with
 * SetModify.
 */
using System;
using System.Xml;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// Column settings (&lt;col&gt;). internalMin and internalMax hold min and max as zero-based
    /// column numbers; min and max are written back from them.
    /// </summary>
    internal class CT_col : XlsxBase
    {
        #region === Attribute ===
        /// <summary>
        /// Once loaded, min and max keep the attribute text only; edits change internalMin and
        /// internalMax, and SetElementData overwrites min and max from them.
        /// </summary>
        internal XlsxBaseAttr min;
        internal XlsxBaseAttr max;
        internal XlsxBaseAttr width;
        internal XlsxBaseAttr style;
        internal XlsxBaseAttr hidden;
        internal XlsxBaseAttr customWidth;
        #endregion

        internal int internalMin;
        internal int internalMax;

        public CT_col()
        {
        }

        public CT_col(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int count = reader.AttributeCount;
                for (int i = 0; i < count; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        // Each known attribute goes into its field and then continues the for
                        // loop, so only unmatched names reach LearnAttribute below.
                        case "min": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref min, reader); continue;
                        case "max": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref max, reader); continue;
                        case "width": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref width, reader); continue;
                        case "style": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref style, reader); continue;
                        case "hidden": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref hidden, reader); continue;
                        case "customWidth": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref customWidth, reader); continue;
                        default: break;
                    }
                    LearnAttribute(reader.Name, reader.Value, null);
                }
                // This returns the reader from the last attribute to the element, so
                // IsEmptyElement below tests the col element itself.
                reader.MoveToElement();
            }
            int value;
            // Example: min="3" max="5" gives internalMin 2 and internalMax 4. A missing or
            // non-numeric min gives 0, and a missing max gives internalMax = internalMin, so
            // min="3" alone covers column 2 only.
            internalMin = (min != null && int.TryParse(min.value, out value)) ? value - 1 : 0;
            internalMax = (max != null && int.TryParse(max.value, out value)) ? value - 1 : internalMin;
            // hidden="0" or "false" is not a hidden column
            if (hidden != null && (hidden.value == "0" || hidden.value == "false"))
            {
                // The attribute object stays in its field; only its value is cleared.
                hidden.value = null;
            }
            // An empty col has no end tag to read to, so it returns here. Otherwise reading goes
            // on until an EndElement, and each child element met on the way is passed to
            // AppendDefaultNodeList.
            if (reader.IsEmptyElement)
                return true;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                    break;
                if (reader.NodeType == XmlNodeType.Element)
                    AppendDefaultNodeList(reader);
            }
            return true;
        }

        internal override bool SetElementData(XlsxXml xml, string namespaceURI)
        {
            // Example: internalMin 0 and internalMax 2 are written as min="1" max="3", so shifts
            // made through the internal fields reach the file.
            SetAttr(ref min, "min", (internalMin + 1).ToString());
            SetAttr(ref max, "max", (internalMax + 1).ToString());
            return SetDefaultElementData(xml, namespaceURI);
        }

        /// <summary>
        /// On first use the attribute is created and registered under name. In both cases its value
        /// ends up as value.
        /// </summary>
        internal void SetAttr(ref XlsxBaseAttr attr, string name, string value)
        {
            if (attr == null)
            {
                attr = new XlsxBaseAttr();
                attr.value = value;
                LearnAttribute(name, null, attr);
            }
            attr.value = value;
        }

        /// <summary>
        /// A copy of the settings for the columns from..to.
        /// </summary>
        internal CT_col Clone(int from, int to)
        {
            // The clone shares this col's parent and gets fresh min and max from from..to. Every
            // other named attribute is copied into a new XlsxBaseAttr.
            CT_col col = new CT_col();
            col.SetParent(parent, "col");
            col.internalMin = from;
            col.internalMax = to;
            col.SetAttr(ref col.min, "min", (from + 1).ToString());
            col.SetAttr(ref col.max, "max", (to + 1).ToString());
            foreach (XlsxBaseAttr a in attributeList)
            {
                // min and max were already set from from..to above, and entries without a name are
                // not copied.
                if (a == min || a == max || a.name == null)
                    continue;
                XlsxBaseAttr b = new XlsxBaseAttr();
                b.value = a.value;
                col.LearnAttribute(a.name, null, b);
                // The fields are pointed at the copies, so a later SetAttr on the clone changes
                // its own attribute and not this col's.
                if (a == width) col.width = b;
                else if (a == style) col.style = b;
                else if (a == hidden) col.hidden = b;
                else if (a == customWidth) col.customWidth = b;
            }
            return col;
        }
    }

    /// <summary>
    /// &lt;cols&gt;: the col children are kept sorted by internalMin and do not overlap.
    /// </summary>
    internal class CT_cols : XlsxBase
    {
        /// <summary>
        /// This is the zero-based index of the last column allowed, so columns run from 0 to 16383.
        /// </summary>
        private const int MAX_COLUMN = 16383;

        public CT_cols()
        {
        }

        public CT_cols(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int count = reader.AttributeCount;
                for (int i = 0; i < count; i++)
                {
                    reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value, null);
                }
                reader.MoveToElement();
            }
            if (reader.IsEmptyElement)
                return true;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                    break;
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "col": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_col>(reader); break;
                        default: AppendDefaultNodeList(reader); break;
                    }
                }
            }
            // Sorting after load keeps the order even when the file lists cols out of order.
            // SelectColumn, SplitAt and CreateColumn depend on that order.
            mainNodeList.Sort((a, b) => ((CT_col)a).internalMin - ((CT_col)b).internalMin);
            return true;
        }

        internal override int ChildCompare(XlsxBase item1, XlsxBase item2)
        {
            return ((CT_col)item1).internalMin - ((CT_col)item2).internalMin;
        }

        /// <summary>
        /// The col that holds the column rx, or null.
        /// </summary>
        internal CT_col SelectColumn(int rx)
        {
            // A linear scan returns the first col whose range contains rx.
            foreach (XlsxBase b in mainNodeList)
            {
                CT_col col = (CT_col)b;
                if (col.internalMin <= rx && rx <= col.internalMax)
                    return col;
            }
            return null;
        }

        // Splits the col that holds x-1 and x, so that a col starts at x.
        private void SplitAt(int x)
        {
            // Example: with a col 2..6, SplitAt(4) leaves 2..3 and inserts a clone 4..6 right
            // after it, so the order holds. Nothing changes when x already starts a col or no col
            // spans it.
            for (int i = 0; i < mainNodeList.Count; i++)
            {
                CT_col col = (CT_col)mainNodeList[i];
                if (col.internalMin < x && x <= col.internalMax)
                {
                    CT_col right = col.Clone(x, col.internalMax);
                    col.internalMax = x - 1;
                    mainNodeList.Insert(i + 1, right);
                    return;
                }
            }
        }

        /// <summary>
        /// A negative width or style leaves that setting unchanged. The width is written with the
        /// invariant culture, so 8.5 is always written with a '.' whatever the locale.
        /// </summary>
        private static void Apply(CT_col col, ColumnKey columnKey)
        {
            if (columnKey.width >= 0)
            {
                col.SetAttr(ref col.width, "width", columnKey.width.ToString(System.Globalization.CultureInfo.InvariantCulture));
                col.SetAttr(ref col.customWidth, "customWidth", "1");
            }
            if (columnKey.style >= 0)
            {
                col.SetAttr(ref col.style, "style", columnKey.style.ToString());
            }
        }

        /// <summary>
        /// Sets width and style of the columns min..max of columnKey (zero-based), or removes their
        /// settings when deleteThisData is set. Returns the col that starts at min.
        /// </summary>
        internal CT_col CreateColumn(ColumnKey columnKey)
        {
            int sx = columnKey.min;
            // A max below min is treated as the single column min. A range outside 0..MAX_COLUMN
            // returns null without any change.
            int ex = columnKey.max < sx ? sx : columnKey.max;
            if (sx < 0 || ex > MAX_COLUMN)
                return null;
            // After these two splits every col lies either wholly inside sx..ex or wholly outside
            // it, so the loop below only handles whole cols.
            SplitAt(sx);
            SplitAt(ex + 1);
            CT_col first = null;
            int next = sx;
            // The loop runs one step past the end, with col null, to fill the gap after the last
            // col. Example: with cols 1..1 and 5..9 and a key 3..6, the splits give 5..6 and 7..9.
            // The loop inserts 3..4, applies the key to 5..6, stops at 7..9 and returns 3..4.
            for (int i = 0; i <= mainNodeList.Count; i++)
            {
                CT_col col = i < mainNodeList.Count ? (CT_col)mainNodeList[i] : null;
                if (col != null && col.internalMax < sx)
                    continue;
                // the gap before this col gets a new one
                int gapEnd = (col == null || col.internalMin > ex) ? ex : col.internalMin - 1;
                if (!columnKey.deleteThisData && next <= gapEnd)
                {
                    CT_col add = new CT_col();
                    add.SetParent(this, "col");
                    add.internalMin = next;
                    add.internalMax = gapEnd;
                    Apply(add, columnKey);
                    mainNodeList.Insert(i, add);
                    if (first == null) first = add;
                    // The insert pushed the current col one place right, and this step keeps i on
                    // it.
                    i++;
                }
                // A col past ex, or the end of the list, ends the work once its gap has been
                // filled.
                if (col == null || col.internalMin > ex)
                    break;
                // The next gap can only begin after this col.
                next = col.internalMax + 1;
                if (columnKey.deleteThisData)
                {
                    // i-- makes the col that slid into slot i the next one looked at. In delete
                    // mode first is never set, so null is returned.
                    RemoveChild(i);
                    i--;
                    continue;
                }
                Apply(col, columnKey);
                if (first == null) first = col;
            }
            // The sheet is marked modified even when nothing inside the range changed.
            SetModify();
            return first;
        }

        /// <summary>
        /// count columns are inserted at rx: the settings from rx on move right, and a col that
        /// spans rx grows.
        /// </summary>
        internal bool ColumnInsert(int rx, int count)
        {
            // Walking backwards lets RemoveChild(i) run without skipping an unvisited col. All
            // shifted cols move by the same count, so the order holds.
            for (int i = mainNodeList.Count - 1; i >= 0; i--)
            {
                CT_col col = (CT_col)mainNodeList[i];
                if (col.internalMax < rx)
                    continue;
                // Example: inserting 2 at 4 turns a col 3..5 into 3..7 (it spans rx, so only max
                // moves) and a col 6..8 into 8..10.
                if (col.internalMin >= rx)
                    col.internalMin += count;
                col.internalMax += count;
                // A col pushed wholly past the last column is dropped; one pushed partly past is
                // cut at MAX_COLUMN.
                if (col.internalMin > MAX_COLUMN)
                {
                    RemoveChild(i);
                    continue;
                }
                if (col.internalMax > MAX_COLUMN)
                    col.internalMax = MAX_COLUMN;
            }
            SetModify();
            return true;
        }

        /// <summary>
        /// The settings of count columns from rx are removed; with condense the columns after
        /// them move left.
        /// </summary>
        internal bool ColumnDelete(int rx, int count, bool condense)
        {
            // ex is the last deleted column. The splits below make the cols in rx..ex whole, so
            // they can be removed without touching their neighbours.
            int ex = rx + count - 1;
            SplitAt(rx);
            SplitAt(ex + 1);
            // Example: for a col 2..9 with rx 4 and count 3, the splits give 2..3, 4..6 and 7..9.
            // Then 4..6 is removed, and with condense 7..9 becomes 4..6.
            for (int i = mainNodeList.Count - 1; i >= 0; i--)
            {
                CT_col col = (CT_col)mainNodeList[i];
                if (col.internalMin >= rx && col.internalMax <= ex)
                {
                    RemoveChild(i);
                }
                else if (condense && col.internalMin > ex)
                {
                    col.internalMin -= count;
                    col.internalMax -= count;
                }
            }
            SetModify();
            return true;
        }
    }
}
