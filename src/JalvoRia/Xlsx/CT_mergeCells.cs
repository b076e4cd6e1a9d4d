/*
 * Keeps a worksheet's merged ranges, hyperlinks and page breaks as read from the sheet XML. Each
 * merged range parses its ref text into zero-based corner numbers, which drive overlap tests and
 * ordering. CT_mergeCells adds or removes ranges and, like CT_hyperlinks, shifts its children when
 * rows or columns are inserted or deleted. The children's ChangeAddress results are read by the
 * parents: any nonzero result counts as a change, and 2 removes the child. Unknown attributes and
 * children go to LearnAttribute and AppendDefaultNodeList.
 */
using System;
using System.Xml;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// One merged range (&lt;mergeCell ref="A1:B2"/&gt;); rsx..rey hold the range as zero-based
    /// numbers.
    /// </summary>
    internal class CT_mergeCell : XlsxBase
    {
        /// <summary>
        /// rsx..rey are derived from reference by SetRef and must be refreshed whenever
        /// reference.value changes. SetMergeCell and ChangeAddress both keep the two in step.
        /// </summary>
        internal XlsxBaseAttr reference;    // ref
        internal int rsx, rsy, rex, rey;

        public CT_mergeCell()
        {
        }

        public CT_mergeCell(XmlReader reader, XlsxBase parent)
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
                    if (reader.Name == "ref")
                    {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref reference, reader);
                        continue;
                    }
                    LearnAttribute(reader.Name, reader.Value, null);
                }
                reader.MoveToElement();
            }
            // SetRef runs even without a ref attribute, so the corner numbers are always set after
            // loading.
            SetRef();
            return true;
        }

        internal void SetRef()
        {
            // sf and ef only receive extra outputs of A1toXYW and are not used.
            int sf = 0, ef = 0;
            if (reference == null || !XlsxShared.A1toXYW(reference.value, ref rsx, ref rsy, ref rex, ref rey, ref sf, ref ef))
            {
                // A missing or unparsable ref leaves all four corners at -1.
                rsx = rsy = rex = rey = -1;
            }
        }

        internal override int ChildCompare(XlsxBase item1, XlsxBase item2)
        {
            CT_mergeCell a = (CT_mergeCell)item1;
            CT_mergeCell b = (CT_mergeCell)item2;
            // Ranges are ordered by top row, then by left column. Example: a range with rsy 2
            // comes before one with rsy 4, whatever their columns.
            return a.rsy != b.rsy ? a.rsy - b.rsy : a.rsx - b.rsx;
        }

        /// <summary>
        /// Shifts the range for a row or column insert or delete; 2 means the range is gone.
        /// </summary>
        internal int ChangeAddress(int baseX, int baseY, int deleteXCount, int deleteYCount, int moveXCount, int moveYCount)
        {
            // Without a usable ref nothing moves, and 0 tells the caller nothing changed.
            if (!XlsxBaseAttr.IsValid(reference))
                return 0;
            // Both corners are shifted in place through the ref parameters. Only a result of 1
            // leads to rewriting the ref text below.
            int result = FormulaCtrl.ChangeAddressXYW(baseX, baseY, deleteXCount, deleteYCount, moveXCount, moveYCount,
                ref rsx, ref rsy, 3, ref rex, ref rey, 3, false);
            if (result == 1)
            {
                // a range shrunk to one cell is no longer merged
                if (rsx == rex && rsy == rey)
                    return 2;
                // The ref text is rebuilt from the shifted corners, so the written file matches
                // rsx..rey.
                reference.value = XlsxShared.SetRefAddress(rsx, rsy, rex, rey);
                SetModify();
            }
            return result;
        }
    }

    /// <summary>
    /// &lt;mergeCells&gt;: count is rewritten from the number of children when modified.
    /// </summary>
    internal class CT_mergeCells : XlsxBase
    {
        internal XlsxBaseAttr count;

        public CT_mergeCells()
        {
            // The reader constructor chains here with this(), so an element created either way
            // carries this flag.
            baseExtendFlags |= BASEFLAG_NoExportByCountZero;
        }

        public CT_mergeCells(XmlReader reader, XlsxBase parent) : this()
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int cnt = reader.AttributeCount;
                for (int i = 0; i < cnt; i++)
                {
                    reader.MoveToAttribute(i);
                    if (reader.Name == "count")
                    {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref count, reader);
                        continue;
                    }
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
                        case "mergeCell": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_mergeCell>(reader); break;
                        default: AppendDefaultNodeList(reader); break;
                    }
                }
            }
            return true;
        }

        internal override bool SetElementData(XlsxXml xml, string namespaceURI)
        {
            // Only a modified element has count recomputed; an untouched one keeps the value it
            // was read with. Example: after SetMergeCell adds a third range, count becomes "3".
            if (modify)
            {
                if (count == null)
                {
                    count = new XlsxBaseAttr();
                    LearnAttribute("count", null, count);
                }
                count.value = GetMainChildCount().ToString();
            }
            // Called by CT_worksheet before the sheet is written; the element itself is written
            // with the worksheet's children.
            return true;
        }

        /// <summary>
        /// Merges sx,sy..ex,ey, or with deleteThisData removes the merged ranges that overlap it.
        /// With mergeCellAreaCheckMode a range that overlaps an existing one is refused; without
        /// it the overlapping ranges are replaced.
        /// </summary>
        internal bool SetMergeCell(int sx, int sy, int ex, int ey, bool deleteThisData, bool mergeCellAreaCheckMode)
        {
            // The corners are passed by ref and can be adjusted. A false result refuses the area
            // before the list is touched.
            if (!XlsxShared.Excel2007AreaCheck(ref sx, ref sy, ref ex, ref ey))
                return false;
            // The loop walks backwards so that RemoveChild(i) does not skip a range. In check mode
            // the first overlap returns false before any removal, so the list stays as it was.
            for (int i = mainNodeList.Count - 1; i >= 0; i--)
            {
                CT_mergeCell m = (CT_mergeCell)mainNodeList[i];
                if (!XlsxShared.IntersectRect(sx, sy, ex, ey, m.rsx, m.rsy, m.rex, m.rey))
                    continue;
                if (!deleteThisData && mergeCellAreaCheckMode)
                    return false;
                RemoveChild(i);
            }
            // A single cell is never stored as a merge. Example: with A1:B2 present and no check
            // mode, merging A2:C3 removes A1:B2 and adds A2:C3; merging just one cell only clears
            // the overlapping ranges.
            if (!deleteThisData && (sx != ex || sy != ey))
            {
                CT_mergeCell add = new CT_mergeCell();
                add.SetParent(this, "mergeCell");
                add.reference = new XlsxBaseAttr();
                add.reference.value = XlsxShared.SetRefAddress(sx, sy, ex, ey);
                add.LearnAttribute("ref", null, add.reference);
                // The corner numbers that ChildCompare reads are filled in before the range is
                // inserted in sorted order.
                add.SetRef();
                SortedAddChild(add);
            }
            // The element is marked modified even when a delete found nothing to remove.
            SetModify();
            return true;
        }

        internal bool ChangeAddress(int baseX, int baseY, int deleteXCount, int deleteYCount, int moveXCount, int moveYCount)
        {
            bool changed = false;
            // The loop walks backwards so that removing a range with result 2 does not shift the
            // ranges still to be visited.
            for (int i = mainNodeList.Count - 1; i >= 0; i--)
            {
                int result = ((CT_mergeCell)mainNodeList[i]).ChangeAddress(baseX, baseY, deleteXCount, deleteYCount, moveXCount, moveYCount);
                if (result == 2)
                    RemoveChild(i);
                if (result != 0)
                    changed = true;
            }
            if (changed)
                SetModify();
            return changed;
        }
    }

    /// <summary>
    /// One hyperlink (&lt;hyperlink ref="A1" r:id="rId1"/&gt;).
    /// </summary>
    internal class CT_hyperlink : XlsxBase
    {
        internal XlsxBaseAttr reference;    // ref
        internal XlsxBaseAttr r_id;         // r:id
        internal XlsxBaseAttr location;
        internal XlsxBaseAttr display;

        public CT_hyperlink()
        {
        }

        public CT_hyperlink(XmlReader reader, XlsxBase parent)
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
                        // reader.Name includes the prefix, so only an attribute literally named
                        // "r:id" lands in r_id; any other name goes to LearnAttribute.
                        case "ref": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref reference, reader); continue;
                        case "r:id": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref r_id, reader); continue;
                        case "location": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref location, reader); continue;
                        case "display": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref display, reader); continue;
                        default: break;
                    }
                    LearnAttribute(reader.Name, reader.Value, null);
                }
                reader.MoveToElement();
            }
            return true;
        }

        internal int ChangeAddress(int baseX, int baseY, int deleteXCount, int deleteYCount, int moveXCount, int moveYCount)
        {
            // The ref text is shifted in place. reference must be non-null here; CT_hyperlinks
            // checks it with IsValid before calling.
            int result = FormulaCtrl.ChangeAddressRef(baseX, baseY, deleteXCount, deleteYCount, moveXCount, moveYCount, ref reference.value);
            if (result == 1)
                SetModify();
            return result;
        }
    }

    /// <summary>
    /// Holds hyperlink children in file order. Unlike CT_mergeCells, it keeps no count attribute
    /// and does not sort its children.
    /// </summary>
    internal class CT_hyperlinks : XlsxBase
    {
        public CT_hyperlinks()
        {
            baseExtendFlags |= BASEFLAG_NoExportByCountZero;
        }

        public CT_hyperlinks(XmlReader reader, XlsxBase parent) : this()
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
                        case "hyperlink": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_hyperlink>(reader); break;
                        default: AppendDefaultNodeList(reader); break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shifts the hyperlink cells; a hyperlink whose cell is deleted is removed.
        /// </summary>
        internal bool ChangeAddress(int baseX, int baseY, int deleteXCount, int deleteYCount, int moveXCount, int moveYCount)
        {
            bool changed = false;
            // The loop walks backwards so that RemoveChild(i) does not skip a link. Links without
            // a valid ref are left as they are and do not count as a change.
            for (int i = mainNodeList.Count - 1; i >= 0; i--)
            {
                CT_hyperlink link = (CT_hyperlink)mainNodeList[i];
                if (!XlsxBaseAttr.IsValid(link.reference))
                    continue;
                int result = link.ChangeAddress(baseX, baseY, deleteXCount, deleteYCount, moveXCount, moveYCount);
                if (result == 2)
                    RemoveChild(i);
                if (result != 0)
                    changed = true;
            }
            if (changed)
                SetModify();
            return changed;
        }
    }

    /// <summary>
    /// One page break (&lt;brk id="5" max="16383" man="1"/&gt;); internalId is the parsed id.
    /// </summary>
    internal class CT_brk : XlsxBase
    {
        internal XlsxBaseAttr id;
        internal XlsxBaseAttr max;
        internal XlsxBaseAttr man;
        internal int internalId;

        public CT_brk()
        {
        }

        public CT_brk(XmlReader reader, XlsxBase parent)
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
                        case "id": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref id, reader); continue;
                        case "max": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref max, reader); continue;
                        case "man": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref man, reader); continue;
                        default: break;
                    }
                    LearnAttribute(reader.Name, reader.Value, null);
                }
                reader.MoveToElement();
            }
            // internalId stays 0 when id is missing or not a number. max and man are kept only as
            // read.
            if (id != null)
                int.TryParse(id.value, out internalId);
            return true;
        }
    }
}
