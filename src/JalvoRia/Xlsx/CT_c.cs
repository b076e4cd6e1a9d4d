/*
 * Models one worksheet cell element (<c>), converting between its XML form, an in-memory value
 * (XlsxCellValue) and a compact binary record kept in the sheet data's searchStream.
 * GetElementData reads the r, s and t attributes and the v and f children. It takes the cell
 * coordinates from r or, when r is absent, from the parent row's running column counter. A lone
 * short integer in <v> is folded into vMode/vValue and the child node is dropped. GetCellValue
 * turns the node into an XlsxCellValue, and WriteValue does the reverse after ClearCell has
 * removed the old content. Save writes a binary record and Load/GetCell read it back, so the field
 * order in Save must match the read order in GetCell exactly.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// class for CT_c.
    /// </summary>
    internal class CT_c : XlsxBase
    {
        #region define
        // elements and attributes
        internal XlsxBaseAttr r;
        /// <summary>
        /// Style index attribute; its parsed integer is kept in internals.
        /// </summary>
        internal XlsxBaseAttr s;
        /// <summary>
        /// Cell type attribute; GetCellValue picks its conversion from values such as s, str, e, b,
        /// inlineStr, n and d.
        /// </summary>
        internal XlsxBaseAttr t;
        /// <summary>
        /// Value child; it is null while the value is held compactly in vMode/vValue.
        /// </summary>
        internal CT_v v;
        /// <summary>
        /// Formula child; ClearCell, Save and the shared-formula lookups all check it for null
        /// first.
        /// </summary>
        internal CT_f f;

        /// <summary>
        /// Row coordinate, taken from r by A1toXY or copied from the parent row.
        /// </summary>
        internal int ry;
        /// <summary>
        /// Column coordinate; the parent row's defrx follows it so that the next cell without r can
        /// continue from it.
        /// </summary>
        internal int rx;
        /// <summary>
        /// Parsed value of s, or -1 when the cell has no s attribute; GetCellValue copies it into
        /// cellValue.xfno.
        /// </summary>
        internal int internals; // store the attribute value
        /// <summary>
        /// 0 means the value lives in the v node; 1 means the v node was dropped and vValue holds
        /// the integer, or the shared string index when t is s.
        /// </summary>
        internal byte vMode; // store the value when it is made from the attribute
        /// <summary>
        /// Integer value or shared string index, used only when vMode is 1.
        /// </summary>
        internal int vValue;
        #endregion define

        #region Constructor
        /// <summary>
        /// CT_c constructor
        /// </summary>
        public CT_c()
        {
        }

        /// <summary>
        /// CT_c constructor
        /// </summary>
        public CT_c(XmlReader reader, XlsxBase parent)
        {
            // The parent must be set before parsing, because GetElementData casts parent to CT_row
            // to read ry and to read and update defrx.
            SetParent(parent, null);
            GetElementData(reader);
        }
        #endregion Constructor

        /// <summary>
        /// Release resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // References are cleared only once and only on an explicit dispose; base.Dispose runs
            // in every case.
            if (disposed == false)
            {
                if (disposing == true)
                {
                    v = null;
                    f = null;
                }
            }

            // Always forwarded so the base class can release its own state and set disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Read from the XML.
        /// </summary>
        /// <param name="reader">The XlmReader.</param>
        /// <returns>True/False : Success/Failed.</returns>
        internal override bool GetElementData(XmlReader reader)
        {
            //
            // Attributes
            //
            SetOriginalNodeName(reader);
            // Each attribute is visited by index; r, s and t go into typed fields, and every other
            // attribute is kept through LearnAttribute so it is not lost.
            if (reader.HasAttributes == true)
            {
                var count = reader.AttributeCount;
                for (int iLoop = 0; iLoop < count; ++iLoop)
                {
                    reader.MoveToAttribute(iLoop);
                    switch (reader.Name)
                    {
                        case "r":
                            // The continue skips the generic LearnAttribute call below, because
                            // the macro has already recorded this attribute.
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref r, reader);
                            continue;
                        case "s":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref s, reader);
                            continue;
                        case "t":
                            this.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref t, reader);
                            continue;
                    }
                    // Reached only for attributes other than r, s and t.
                    LearnAttribute(reader.Name, reader.Value);
                }

                // Moves the reader back from the last attribute to the <c> element, so that
                // IsEmptyElement and Read below start from the element itself.
                reader.MoveToElement();
            }

            {
                // Decides later whether a single <v> may be folded into vMode/vValue; folding
                // happens only for types 0 and 1.
                int valueType = 0; // 0 : number, 1 : string, 2 : datestring/bool/string
                if (XlsxBaseAttr.IsValid(t))
                {
                    // str is tested before the first-letter test because it also begins with s and
                    // would otherwise be classed as a shared string (1). For example, t="s" gives
                    // 1, t="str" gives 2 and t="b" gives 2.
                    if (t.value == "str")
                    {
                        valueType = 2;
                    }
                    else
                    {
                        if (t.value[0] == 's')
                        {
                            valueType = 1; // 's', 'str'
                        }
                        else
                        {
                            valueType = 2; // 'e', 'b', 'inlineStr', 'n', 'd'
                        }
                    }
                }

                // With r, for example "C5", A1toXY fills rx and ry, and the row's defrx is moved
                // to this column so that later cells without r follow on from it.
                if (XlsxBaseAttr.IsValid(r))
                {
                    int count = 0;
                    XlsxShared.A1toXY(r.value, ref this.rx, ref this.ry, ref count);
                    ((CT_row)this.parent).defrx = this.rx;
                }
                else
                {
                    // Without r the row comes from the parent row, and the column is one past the
                    // row's last column, because defrx is incremented before it is read. If the
                    // previous cell was at x=3, this cell gets x=4, and defrx becomes 4.
                    this.ry = ((CT_row)this.parent).ry;
                    this.rx = ++((CT_row)this.parent).defrx;
                }
                // A missing s gives -1; a non-numeric s value makes int.Parse throw.
                this.internals = XlsxBaseAttr.IsValid(s) == false ? -1 : int.Parse(s.value);

                // A self-closing <c .../> has no children, so it returns before the read loop and
                // before folding, and vMode stays 0.
                if (reader.IsEmptyElement == true)
                {
                    return true;
                }

                // The reader is still on <c>, so it is advanced before the first child is read.
                // The loop stops at the first end element, which is </c> unless a child's handling
                // leaves the reader elsewhere.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        // Ends the child scan; the comment above gives which end element this
                        // normally is.
                        break;
                    }

                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "v":
                                // Stores the v child in the field through the macro; continue
                                // skips the generic handling.
                                GET_ELEMNTDATA_MACRO_CHILD_NODE(ref v, reader);
                                continue;
                            case "f":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE(ref f, reader);
                                continue;
                        }
                        // Any other child, such as <is> for inline strings, is kept as a generic
                        // node so it can still be found by SearchDefaultNodeList and written out
                        // again.
                        this.AppendDefaultNodeList(reader, null);
                    }
                }

                // Check the contents of CT_c object.
                if (valueType <= 1)
                {
                    // Folding needs <v> to be the only child. A formula or any other child keeps
                    // the v node as it is.
                    if (childNodeList.Count == 1)
                    {
                        if (v != null)
                        {
                            if (v.nodeValue != null)
                            {
                                int length = v.nodeValue.Length;
                                // Up to 8 characters with no decimal point and no capital E is a
                                // plain integer that always fits in int. "12345678" is folded into
                                // vValue=12345678, while "123456789" (9 characters) and "1.5" keep
                                // their v node.
                                if (length < 9)
                                {
                                    if (v.nodeValue.Contains(".") == false && v.nodeValue.Contains("E") == false)
                                    {
                                        vMode = 1;
                                        // If the text does not parse, int.TryParse leaves vValue
                                        // at 0, while vMode is still set to 1.
                                        int.TryParse(v.nodeValue, out vValue);
                                        // After this the value exists only in vMode/vValue, so
                                        // GetCellValue and Save must read those fields and not v.
                                        childNodeList.Clear();
                                        v = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Every path through parsing reports success; errors surface as exceptions, for
            // example from int.Parse on s.
            return true;
        }

        /// <summary>
        /// Copy.
        /// </summary>
        /// <param name="cell">The source CT_c object to copy.</param>
        internal void Copy(CT_c cell)
        {
            {
                // Copy general elements of CT_c XlsxBase.
                base.Copy(cell);

                // Copy any elements of CT_c.
                var count = childNodeList.Count;
                // base.Copy has already brought over the child list, and this loop replaces each v
                // or f entry's customClass with a newly created node built from the existing
                // node's values.
                for (int iLoop = 0; iLoop < count; ++iLoop)
                {
                    var xb = childNodeList[iLoop];
                    XlsxBase child = xb.customClass;
                    // A generic child such as <is> has no customClass; base.Copy has copied it.
                    if (child == null)
                    {
                        // Entries without a typed object need no rebuilding.
                        continue;
                    }
                    if (child.nodeName != null && string.Compare(child.nodeName, "v") == 0)
                    {
                        // CreateValue(false) does not append another list entry, because this
                        // entry already exists. It also sets this.v and resets vMode/vValue, which
                        // is why those two fields are copied only after this loop.
                        var node = CreateValue(false);
                        node.nodeValue = child.nodeValue;
                        xb.customClass = node;
                    }
                    else if (child.nodeName != null && string.Compare(child.nodeName, "f") == 0)
                    {
                        // Likewise, CreateFunc(false) sets this.f without adding a second list
                        // entry.
                        var node = CreateFunc(false);

                        CT_f ctf = (CT_f)child;
                        // The t, ref and si attributes go into the new formula's typed fields, so
                        // that shared-formula checks such as IsSharedFormulaBase see them; all
                        // other attributes are copied by name and value.
                        int attrCount = ctf.attributeList.Count;
                        for (int attrLoop = 0; attrLoop < attrCount; ++attrLoop)
                        {
                            var ctfAttr = ctf.attributeList[attrLoop];

                            // shared function
                            if (string.Compare(ctfAttr.name, "t") == 0)
                            {
                                node.t = new XlsxBaseAttr();
                                node.t.name = ctfAttr.name;
                                node.t.value = ctfAttr.value;
                                node.LearnAttribute(ctfAttr.name, null, node.t, true);
                            }
                            else if (string.Compare(ctfAttr.name, "ref") == 0)
                            {
                                node.reference = new XlsxBaseAttr();
                                node.reference.name = ctfAttr.name;
                                node.reference.value = ctfAttr.value;
                                node.LearnAttribute(ctfAttr.name, null, node.reference, true);
                            }
                            else if (string.Compare(ctfAttr.name, "si") == 0)
                            {
                                node.si = new XlsxBaseAttr();
                                node.si.name = ctfAttr.name;
                                node.si.value = ctfAttr.value;
                                node.LearnAttribute(ctfAttr.name, null, node.si, true);
                            }
                            else
                            {
                                node.LearnAttribute(ctfAttr.name, ctfAttr.value);
                            }
                        }
                        // If the source formula was edited through its control object, the edit is
                        // first written back into the source's nodeValue and reloaded, so the text
                        // copied on the next line is current.
                        if (ctf.formulaCtrl.isModify == true)
                        {
                            ctf.formulaCtrl.FlashString(ref ctf.nodeValue);
                            ctf.LoadCtrlString();
                        }
                        node.nodeValue = ctf.nodeValue;
                        // The control string and shared reference are rebuilt from the copied text
                        // and attributes, in that order, once both are in place.
                        node.LoadCtrlString();
                        node.SetSharedRef();
                        xb.customClass = node;
                    }
                }

                // Copy CT_c elements.
                rx = cell.rx;
                ry = cell.ry;
                internals = cell.internals;

                // Copy CT_c attributes.
                r = new XlsxBaseAttr();
                if (cell.r != null)
                {
                    r.name = cell.r.name;
                    r.value = cell.r.value;
                }
                // Copied after the child loop, because CreateValue in that loop resets vMode and
                // vValue to 0.
                vMode = cell.vMode;
                vValue = cell.vValue;
                // t and s are replaced only when the source has valid ones; otherwise this cell
                // keeps its own.
                if (XlsxBaseAttr.IsValid(cell.t))
                {
                    t = new XlsxBaseAttr();
                    t.name = cell.t.name;
                    t.value = cell.t.value;
                    LearnAttribute("t", null, t, true);
                }
                if (XlsxBaseAttr.IsValid(cell.s))
                {
                    s = new XlsxBaseAttr();
                    s.name = cell.s.name;
                    s.value = cell.s.value;
                    LearnAttribute("s", null, s, true);
                }
            }
        }

        /// <summary>
        /// Create CT_v as node's child.
        /// </summary>
        /// <param name="appendDefaultList">True/False : To register / does not regist to the default node list.</param>
        /// <returns>Return CT_v node.</returns>
        internal CT_v CreateValue(bool appendDefaultList)
        {
            // A new v node becomes the value holder, so the folded value is reset; otherwise
            // GetCellValue would keep reporting the old vValue.
            vMode = 0;
            vValue = 0;
            CT_v node = new CT_v();
            node.SetParent(this, "v");
            v = node;
            // When true, the node is also added to the child list and the cell is marked modified;
            // Copy passes false because its list entry already exists.
            if (appendDefaultList == true)
            {
                AppendDefaultNodeList(null, node);
                SetModify();
            }
            return node;
        }
        /// <summary>
        /// Create CT_f as node's child.
        /// </summary>
        /// <param name="appendDefaultList">True/False : To register / does not regist to the default node list.</param>
        /// <returns>Return CT_f node.</returns>
        internal CT_f CreateFunc(bool appendDefaultList)
        {
            // Same pattern as CreateValue, but vMode/vValue are left unchanged.
            CT_f node = new CT_f();
            node.SetParent(this, "f");
            f = node;
            if (appendDefaultList == true)
            {
                AppendDefaultNodeList(null, node);
                SetModify();
            }
            return node;
        }

        /// <summary>
        /// To see this node is shared formula's base
        /// </summary>
        /// <returns></returns>
        internal bool IsSharedFormulaBase()
        {
            // True only for a formula whose t, ref and si attributes are all valid and whose t is
            // exactly shared.
            if (f == null)
            {
                return false;
            }
            if (!XlsxBaseAttr.IsValid(f.t) || !XlsxBaseAttr.IsValid(f.reference) || !XlsxBaseAttr.IsValid(f.si))
            {
                return false;
            }
            if (string.Compare(f.t.value, "shared") != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Convert to XlsxCellValue type value from CT_c.
        /// </summary>
        /// <param name="cellValue">The target of convertion CellValue class.</param>
        /// <returns>True/False : Success/Failed.</returns>
        internal bool GetCellValue(ref JalvoRia.ExcelCreator.XlsxCellValue cellValue)
        {
            {
                // A null target is the only case that returns false.
                if (cellValue == null)
                {
                    return false;
                }
                // Style index is passed through, so a cell without s reports -1.
                cellValue.xfno = this.internals;

                // A do/while(false) block; every branch inside returns.
                do
                {
                    // A folded value has no v node. With t="s", vValue is a shared string index;
                    // otherwise it is the integer itself. For example, a folded "42" with no t
                    // gives Long 42.
                    if (vMode != 0)
                    {
                        if (XlsxBaseAttr.IsValid(t) == true)
                        {
                            if (string.Compare(t.value, "s") == 0)
                            {
                                cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.String;
                                // The chain parent.parent.parent goes from the cell to the row,
                                // the sheet data and then the worksheet, whose book data holds the
                                // shared strings.
                                cellValue.s = ((CT_worksheet)this.parent.parent.parent).xlsxBookData.GetSharedString(vValue);
                                // A missing shared string is reported as an empty string, not
                                // null.
                                if (cellValue.s == null)
                                {
                                    cellValue.s = "";
                                }
                                cellValue.strVal = "";
                                return true;
                            }
                        }
                        cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.Long;
                        cellValue.lVal = vValue;
                        return true;
                    }

                    // The raw text of v, or empty when there is no v node or it has no text.
                    string valueText = "";
                    if (v != null && v.nodeValue != null)
                    {
                        valueText = v.nodeValue;
                    }
                    int length = valueText.Length;
                    // An empty value with a type other than inlineStr is reported as style only
                    // (XFNO). For example, <c s="3"/> gives XFNO with xfno 3.
                    if (length <= 0)
                    {
                        if (!(XlsxBaseAttr.IsValid(t) == true && string.Compare(t.value, "inlineStr") == 0))
                        {
                            cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.XFNO;
                            cellValue.s = "";
                            cellValue.strVal = "";
                            // With a formula present, the XFNO result is only provisional; the
                            // branches below may overwrite it.
                            if (f == null)
                                return true;
                        }
                    }

                    if (XlsxBaseAttr.IsValid(t) == true)
                    {
                        switch (t.value)
                        {
                            // The text is a shared string index; text that does not parse gives
                            // index 0.
                            case "s": // shared string
                                cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.String;
                                int valueNumber = 0;
                                int.TryParse(valueText, out valueNumber);
                                cellValue.s = ((CT_worksheet)this.parent.parent.parent).xlsxBookData.GetSharedString(valueNumber);
                                cellValue.strVal = ""; //for reversal
                                return true;
                            // A formula with a string result: s gets the formula and strVal gets
                            // the cached result.
                            case "str": // string
                                cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.FormulaS;
                                cellValue.s = f == null ? "" : f.nodeValue;
                                // f's own text is null for a cell that follows a shared formula,
                                // so the formula is rebuilt for this cell's coordinates from the
                                // sheet data. When f is null, s is non-null, so this lookup is
                                // skipped.
                                if (cellValue.s == null && f.t != null && string.Compare(f.t.value, "shared") == 0)
                                {
                                    cellValue.s = ((CT_worksheet)this.parent.parent.parent).xlsxSheetData.GetSharedFormulaString(this.rx, this.ry);
                                }
                                cellValue.strVal = valueText;
                                return true;
                            // Handled like str, with the cached error text kept in strVal.
                            case "e":
                                cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.FormulaS;
                                cellValue.s = f == null ? "" : f.nodeValue;
                                if (cellValue.s == null && f.t != null && string.Compare(f.t.value, "shared") == 0)
                                {
                                    cellValue.s = ((CT_worksheet)this.parent.parent.parent).xlsxSheetData.GetSharedFormulaString(this.rx, this.ry);
                                }
                                cellValue.strVal = valueText;
                                return true;
                            // Boolean result read as Long, so "1" gives lVal 1; a formula, if
                            // present, goes into s the same way as for str.
                            case "b":
                                cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.Long;
                                cellValue.s = f == null ? "" : f.nodeValue;
                                if (cellValue.s == null && f.t != null && string.Compare(f.t.value, "shared") == 0)
                                {
                                    cellValue.s = ((CT_worksheet)this.parent.parent.parent).xlsxSheetData.GetSharedFormulaString(this.rx, this.ry);
                                }
                                int.TryParse(valueText, out cellValue.lVal);
                                cellValue.strVal = ""; //for reversal
                                return true;
                            // Inline text is read from the first <is> child and then its first <t>
                            // child, using the typed object where one exists. For example,
                            // <is><t>Hi</t></is> gives String "Hi".
                            case "inlineStr": // inlineStr
                                string textValue = null;
                                int num = this.SearchDefaultNodeList("is");
                                if (0 <= num)
                                {
                                    var xb = this.childNodeList[num];
                                    if (xb.customClass != null)
                                    {
                                        xb = xb.customClass;
                                    }
                                    int num2 = xb.SearchDefaultNodeList("t");
                                    if (0 <= num2)
                                    {
                                        var xb2 = xb.childNodeList[num2];
                                        if (xb2.customClass != null)
                                        {
                                            xb2 = xb2.customClass;
                                        }
                                        textValue = xb2.nodeValue;
                                    }
                                }
                                if (textValue != null)
                                {
                                    cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.String;
                                    cellValue.s = textValue;
                                    cellValue.strVal = ""; //for reversal
                                }
                                else
                                {
                                    // An inline string without any text is reported as style only.
                                    cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.XFNO;
                                    cellValue.s = "";
                                    cellValue.strVal = ""; //for reversal
                                }
                                return true;
                            case "n": // number
                                // Explicit numbers, like cells with no t or an unhandled t, go on
                                // to the formula and plain-number handling below.
                                break;
                            case "d": // date string
                                // The date text is passed on as written, without parsing.
                                cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.DateString;
                                cellValue.s = valueText;
                                cellValue.strVal = ""; //for reversal
                                return true;
                        }
                    }

                    // A formula cell that was not handled above reports a Double result, parsed
                    // with the invariant culture so that "." is always the decimal separator.
                    if (f != null)
                    {
                        if (f.nodeValue != null)
                        {
                            cellValue.s = f.nodeValue;
                            cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.Double;
                            double.TryParse(valueText, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out cellValue.dblVal);
                            return true;
                        }
                        else if (f.t != null && string.Compare(f.t.value, "shared") == 0)
                        {
                            cellValue.s = ((CT_worksheet)this.parent.parent.parent).xlsxSheetData.GetSharedFormulaString(this.rx, this.ry);
                            cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.Double;
                            double.TryParse(valueText, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out cellValue.dblVal);
                            return true;
                        }
                    }

                    // A plain value: more than 9 characters, a decimal point or a capital E means
                    // Double; anything else means Long. "3.25" gives Double, "123456789" gives
                    // Long and "1234567890" gives Double.
                    cellValue.s = "";
                    cellValue.strVal = valueText;
                    if (length > 9 || valueText.Contains(".") == true || valueText.Contains("E") == true)
                    {
                        cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.Double;
                        double.TryParse(valueText, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out cellValue.dblVal);
                    }
                    else
                    {
                        cellValue.valueType = JalvoRia.ExcelCreator.XlsxCellValueType.Long;
                        int.TryParse(valueText, out cellValue.lVal);
                    }
                    return true;
                } while (false);

            }

            return false;
        }

        /// <summary>
        /// Clear the cell.
        /// </summary>
        /// <param name="cellValue">The value to set to here.</param>
        internal void ClearCell(JalvoRia.ExcelCreator.XlsxCellValue cellValue)
        {
            // A style-only value leaves the content untouched; WriteValue still applies the style
            // and then removes v.
            if (cellValue.valueType == JalvoRia.ExcelCreator.XlsxCellValueType.XFNO)
            {
                return;
            }

            // Bit 2 marks that the cell currently has a formula; bit 1 is added later if the new
            // value is a formula.
            uint calc = f == null ? (uint)0 : (uint)2;

            // Called while f is still set, with the same coordinates as source and target.
            if (this.f != null)
            {
                ((CT_worksheet)this.parent.parent.parent).xlsxSheetData.MoveSharedFormulaBase(this, this.rx, this.ry, this.rx, this.ry);
            }

            // Each entry's typed object is detached before the list is emptied.
            var count = childNodeList.Count;
            for (int iLoop = 0; iLoop < count; ++iLoop)
            {
                var xb = childNodeList[iLoop];
                if (xb.customClass != null)
                {
                    xb.customClass = null;
                }
                xb = null;
            }
            if (count != 0)
            {
                childNodeList.Clear();
            }

            // After this, the cell has no value, no formula and no folded integer, but keeps its s
            // attribute and style index.
            v = null;
            f = null;
            vMode = 0;
            vValue = 0;
            // The type is removed so that WriteValue can set a new one only for types that need
            // it.
            if (XlsxBaseAttr.IsValid(t))
            {
                t.value = "";
                this.RemoveAttribute("t");
            }
            do
            {
                if (cellValue.valueType == JalvoRia.ExcelCreator.XlsxCellValueType.FormulaV ||
                    cellValue.valueType == JalvoRia.ExcelCreator.XlsxCellValueType.FormulaS)
                {
                    calc |= 0x01;
                }

                // Runs only when formula status changes: 1 means a formula is added to a
                // non-formula cell, 2 means a formula is replaced by a non-formula value. 0 and 3
                // (formula to formula) skip it. The boolean argument is true only in the second
                // case.
                if (calc == 0x01 || calc == 0x02)
                {
                    int sheetId = ((CT_worksheet)parent.parent.parent).ownSheetIndex;
                    ((CT_worksheet)parent.parent.parent).xlsxBookData.SearchCalcChain(this.rx, this.ry, sheetId, calc == 0x02, this);
                    // In File stream mode, the cell is also selected in the sheet data by its
                    // coordinates.
                    if (((CT_sheetData)parent.parent).streamMode == JalvoRia.ExcelCreator.StreamMode.File)
                    {
                        ((CT_sheetData)parent.parent).SelectCell(this.rx, this.ry);
                    }
                }
                // The loop runs only once; break leaves the block.
                break;
            } while (false);

        }

        /// <summary>
        /// Delete a number node.
        /// </summary>
        internal void DeleteV()
        {
            // Removes the v node through the shared helper, using tag v.
            DELETE_DEFAULT_NODE_TAG<CT_v>(v, "v");
        }

        /// <summary>
        /// Write cellValue to the CT_c node.
        /// </summary>
        /// <param name="cellValue">The value to write.</param>
        /// <returns>True/False : Success/Failed.</returns>
        internal bool WriteValue(ExcelCreator.XlsxCellValue cellValue)
        {
            // Old children, t and any formula-chain entry are cleared before the new value is
            // written; for XFNO, ClearCell returns early and the content stays.
            ClearCell(cellValue);

            {
                // A cell without s takes its style from the value, then from the row's s, then
                // from the column's style in the sheet data. For example, xfno -1 with row s="4"
                // gives the cell s="4" and internals 4.
                if (!XlsxBaseAttr.IsValid(s))
                {
                    int xfno = cellValue.xfno;
                    if (xfno < 0)
                    {
                        var parentRow = (CT_row)parent;
                        if (XlsxBaseAttr.IsValid(parentRow.s))
                        {
                            int.TryParse(parentRow.s.value, out xfno);
                        }
                    }
                    if (xfno < 0)
                    {
                        var ws = (CT_worksheet)parent.parent.parent;
                        if (ws != null)
                        {
                            XlsxSheetData sheetData = ws.xlsxSheetData;
                            if (sheetData != null)
                            {
                                xfno = sheetData.GetColXfNo(rx);
                            }
                        }
                    }
                    // s is created only when one of the three sources gave a non-negative index.
                    if (xfno >= 0)
                    {
                        internals = xfno;
                        s = new XlsxBaseAttr();
                        s.value = internals.ToString();
                        LearnAttribute("s", null, s, true);
                    }
                }
                else
                {
                    // An existing s is replaced only by a non-negative xfno, or emptied for an
                    // XFNO value with xfno -1; otherwise it stays.
                    if (cellValue.xfno >= 0)
                    {
                        internals = cellValue.xfno;
                        s.value = internals.ToString();
                        LearnAttribute("s", null, s, true);
                    }
                    else if (cellValue.valueType == JalvoRia.ExcelCreator.XlsxCellValueType.XFNO && cellValue.xfno == -1)
                    {
                        s.value = "";
                        internals = 0;
                        LearnAttribute("s", null, s, true);
                    }
                }
                switch (cellValue.valueType)
                {
                    // Integers are stored folded with no v node, the same form GetElementData
                    // produces for short numbers.
                    case ExcelCreator.XlsxCellValueType.Long:
                        vMode = 1;
                        vValue = cellValue.lVal;
                        break;
                    // A 64-bit value always needs a v node, because vValue is only 32 bits.
                    case ExcelCreator.XlsxCellValueType.Int64:
                        {
                            v = CreateValue(true);
                            v.nodeValue = cellValue.i64Val.ToString();
                        }
                        break;
                    case ExcelCreator.XlsxCellValueType.Double:
                        {
                            v = CreateValue(true);
                            var dcvm = cellValue.doubleCellValueMode;
                            // G17 writes 17 significant digits, so the text parses back to the
                            // same double; for example, 0.1 is written as 0.10000000000000001.
                            if (dcvm == ExcelCreator.DoubleCellValueMode.G17)
                            {
                                v.nodeValue = cellValue.dblVal.ToString("G17", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                v.nodeValue = cellValue.dblVal.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            }
                        }
                        break;
                    // Strings are stored as shared string indexes in folded form, which
                    // GetCellValue reads back through its vMode branch with t="s".
                    case ExcelCreator.XlsxCellValueType.String:
                        if (t == null)
                        {
                            t = new XlsxBaseAttr();
                        }
                        t.value = "s";
                        LearnAttribute("t", null, t);
                        vMode = 1;
                        // SearchStringNo in the book data supplies the index stored for this text.
                        vValue = ((CT_worksheet)parent.parent.parent).xlsxBookData.SearchStringNo(cellValue.s);
                        break;
                    // A formula with a numeric cached result: f is created first, then v, so the
                    // children are in f, v order.
                    case ExcelCreator.XlsxCellValueType.FormulaV:
                        f = CreateFunc(true);
                        f.nodeValue = cellValue.s;
                        f.LoadCtrlString();
                        // With isNonValueTag set, no cached value is written and only the formula
                        // remains.
                        if (!cellValue.isNonValueTag)
                        {
                            v = CreateValue(true);
                            var dcvm = cellValue.doubleCellValueMode;
                            if (dcvm == ExcelCreator.DoubleCellValueMode.G17)
                            {
                                v.nodeValue = cellValue.dblVal.ToString("G17", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                v.nodeValue = cellValue.dblVal.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            }
                        }
                        break;
                    // A formula with a string result: the cached text comes from strVal, and
                    // t="str" makes GetCellValue report FormulaS again.
                    case ExcelCreator.XlsxCellValueType.FormulaS:
                        f = CreateFunc(true);
                        f.nodeValue = cellValue.s;
                        f.LoadCtrlString();
                        if (!cellValue.isNonValueTag)
                        {
                            v = CreateValue(true);
                            v.nodeValue = cellValue.strVal;
                        }
                        if (t == null)
                        {
                            t = new XlsxBaseAttr();
                        }
                        t.value = "str";
                        LearnAttribute("t", null, t);
                        break;
                    // Since ClearCell returned early for XFNO, only the value is dropped here; any
                    // formula and t stay.
                    case ExcelCreator.XlsxCellValueType.XFNO:
                        {
                            vMode = 0;
                            vValue = 0;
                            DeleteV();
                        }
                        break;
                    // Date text is written as written, with t="d".
                    case ExcelCreator.XlsxCellValueType.DateString:
                        if (t == null)
                        {
                            t = new XlsxBaseAttr();
                        }
                        t.value = "d";
                        LearnAttribute("t", null, t);
                        v = CreateValue(true);
                        v.nodeValue = cellValue.s;
                        break;
                    default:
                        break;
                }
                // Every path marks the cell modified, including types that write nothing.
                SetModify();
            }

            // WriteValue always returns true.
            return true;
        }

        /// <summary>
        /// Overload of WriteValue
        /// </summary>
        /// <param name="value">Integer value</param>
        /// <param name="stringValue">String value</param>
        /// <returns></returns>
        internal bool WriteValue(int value, string stringValue)
        {
            // A non-null string takes priority; otherwise the integer is written as Long.
            ExcelCreator.XlsxCellValue cellValue = new ExcelCreator.XlsxCellValue();
            if (stringValue != null)
            {
                cellValue.valueType = ExcelCreator.XlsxCellValueType.String;
                cellValue.s = stringValue;
            }
            else
            {
                cellValue.valueType = ExcelCreator.XlsxCellValueType.Long;
                cellValue.lVal = value;
            }
            return WriteValue(cellValue);
        }

        /// <summary>
        /// Load a cell.
        /// </summary>
        /// <param name="cellIndexInfo">Vartual memory infomation of a cell.</param>
        /// <returns>XlsxBase object.</returns>
        internal CT_c Load(CellIndexInfo cellIndexInfo)
        {
            // The current position is saved and restored, because Save appends records at the
            // stream's current position; reading a record must not move that point.
            long pos = ((CT_sheetData)this.parent.parent).searchStream.Position;
            ((CT_sheetData)this.parent.parent).searchStream.Seek(cellIndexInfo.pos, System.IO.SeekOrigin.Begin);
            // The record size comes from the length stored by Save.
            byte[] bytes = new byte[cellIndexInfo.len];
            ((CT_sheetData)this.parent.parent).searchStream.Read(bytes, cellIndexInfo.len);
            ((CT_sheetData)this.parent.parent).searchStream.Seek(pos, System.IO.SeekOrigin.Begin);
            // Fills this object from the record and returns it.
            return GetCell(bytes);
        }

        /// <summary>
        /// Save a cell.
        /// </summary>
        /// <param name="cellIndexInfo">A struct for byte infomation.</param>
        /// <returns>True/False : Success/Failed.</returns>
        internal bool Save(ref CellIndexInfo cellIndexInfo)
        {
            // Record layout: ry, rx, attributes r, s and t, vMode as one byte, vValue, an f flag
            // with 11 formula attributes and the formula text, then a v flag with the value text.
            // GetCell reads the same order.
            System.IO.MemoryStream memory = new System.IO.MemoryStream();

            WriteIntData(memory, this.ry);
            WriteIntData(memory, this.rx);
            WriteAttributeData(memory, r);
            WriteAttributeData(memory, this.s);
            WriteAttributeData(memory, this.t);
            // A single byte, matching ReadData in GetCell.
            WriteData(memory, vMode);
            WriteIntData(memory, vValue);

            // The presence flag lets GetCell know whether formula fields follow.
            WriteIntData(memory, this.f == null ? 0 : 1);
            if (this.f != null)
            {
                WriteAttributeData(memory, this.f == null ? null : this.f.ca);
                WriteAttributeData(memory, this.f == null ? null : this.f.ce);
                WriteAttributeData(memory, this.f == null ? null : this.f.d);
                WriteAttributeData(memory, this.f == null ? null : this.f.dt2D);
                WriteAttributeData(memory, this.f == null ? null : this.f.dtr);
                WriteAttributeData(memory, this.f == null ? null : this.f.fill);
                WriteAttributeData(memory, this.f == null ? null : this.f.r1);
                WriteAttributeData(memory, this.f == null ? null : this.f.r2);
                WriteAttributeData(memory, this.f == null ? null : this.f.reference);
                WriteAttributeData(memory, this.f == null ? null : this.f.si);
                WriteAttributeData(memory, this.f == null ? null : this.f.t);
                // A null or empty formula text is written as length 0 and read back as null.
                WriteStringData(memory, this.f == null ? null : this.f.nodeValue);
            }

            // A folded cell has no v, so only the flag is written.
            WriteIntData(memory, this.v == null ? 0 : 1);
            if (this.v != null)
            {
                WriteStringData(memory, this.v == null ? null : this.v.nodeValue);
            }

            // GetBuffer can be longer than the data, so only memory.Length bytes are written. A
            // cell with no attributes, formula or value gives 33 bytes: five 4-byte fields, one
            // byte, then three more 4-byte fields.
            byte[] bytes = memory.GetBuffer();
            // The record goes at the stream's current position, and its position and length are
            // stored for Load.
            cellIndexInfo.pos = ((CT_sheetData)this.parent.parent).searchStream.Position;
            cellIndexInfo.len = (int)memory.Length;
            try
            {
                ((CT_sheetData)this.parent.parent).searchStream.Write(bytes, (int)memory.Length);
            }
            catch
            {
                // A failed write returns false, but cellIndexInfo has already been updated.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Restore virtual memory.
        /// </summary>
        /// <param name="bytes">Record.</param>
        /// <returns>This restored CT_c object.</returns>
        internal CT_c GetCell(byte[] bytes)
        {
            // Fields are read back in the exact order Save wrote them.
            System.IO.MemoryStream memory = new System.IO.MemoryStream(bytes);
            this.ry = ReadIntData(memory);
            this.rx = ReadIntData(memory);
            this.r = ReadAttributeData(memory);
            if (XlsxBaseAttr.IsValid(r) == true)
            {
                // Valid attributes are added to attributeList so that they are written out again
                // as XML attributes.
                this.attributeList.Add(r);
            }
            s = ReadAttributeData(memory);
            if (XlsxBaseAttr.IsValid(s) == true)
            {
                // internals is restored from s; a non-numeric value makes int.Parse throw.
                internals = int.Parse(s.value);
                this.attributeList.Add(s);
            }
            t = ReadAttributeData(memory);
            if (XlsxBaseAttr.IsValid(t) == true)
            {
                this.attributeList.Add(t);
            }
            // vMode and vValue restore the folded value, so a record written for a folded cell
            // needs no v node.
            vMode = ReadData(memory);
            vValue = ReadIntData(memory);

            int flagF = ReadIntData(memory); // f
            // The formula's attributes are read in the same fixed order Save uses, and each valid
            // one is added to the formula's attribute list.
            if (flagF == 1)
            {
                f = new CT_f();
                f.SetParent(this, "f");
                f.nodeName = "f";
                f.ca = ReadAttributeData(memory);
                if (XlsxBaseAttr.IsValid(f.ca) == true)
                {
                    f.attributeList.Add(f.ca);
                }
                f.ce = ReadAttributeData(memory);
                if (XlsxBaseAttr.IsValid(f.ce) == true)
                {
                    f.attributeList.Add(f.ce);
                }
                f.d = ReadAttributeData(memory);
                if (XlsxBaseAttr.IsValid(f.d) == true)
                {
                    f.attributeList.Add(f.d);
                }
                f.dt2D = ReadAttributeData(memory);
                if (XlsxBaseAttr.IsValid(f.dt2D) == true)
                {
                    f.attributeList.Add(f.dt2D);
                }
                f.dtr = ReadAttributeData(memory);
                if (XlsxBaseAttr.IsValid(f.dtr) == true)
                {
                    f.attributeList.Add(f.dtr);
                }
                f.fill = ReadAttributeData(memory);
                if (XlsxBaseAttr.IsValid(f.fill) == true)
                {
                    f.attributeList.Add(f.fill);
                }
                f.r1 = ReadAttributeData(memory);
                if (XlsxBaseAttr.IsValid(f.r1) == true)
                {
                    f.attributeList.Add(f.r1);
                }
                f.r2 = ReadAttributeData(memory);
                if (XlsxBaseAttr.IsValid(f.r2) == true)
                {
                    f.attributeList.Add(f.r2);
                }
                f.reference = ReadAttributeData(memory);
                if (XlsxBaseAttr.IsValid(f.reference) == true)
                {
                    f.attributeList.Add(f.reference);
                }
                f.si = ReadAttributeData(memory);
                if (XlsxBaseAttr.IsValid(f.si) == true)
                {
                    f.attributeList.Add(f.si);
                }
                f.t = ReadAttributeData(memory);
                if (XlsxBaseAttr.IsValid(f.t) == true)
                {
                    f.attributeList.Add(f.t);
                }
                f.nodeValue = ReadStringData(memory);
                // The shared reference is built only after all attributes and the text are set.
                f.SetSharedRef();
                // The formula is added before the value, the same order WriteValue uses.
                this.childNodeList.Add(f);
            }
            int flagV = ReadIntData(memory); // v
            if (flagV == 1)
            {
                v = new CT_v();
                v.SetParent(this, "v");
                v.nodeName = "v";
                v.nodeValue = ReadStringData(memory);
                this.childNodeList.Add(v);
            }
            return this;
        }

        /// <summary>
        /// Read a byte value.
        /// </summary>
        /// <param name="memory">Memory source.</param>
        /// <returns>Return a byte value.</returns>
        internal byte ReadData(System.IO.MemoryStream memory)
        {
            // At the end of the stream ReadByte returns -1, which the cast turns into 255.
            int data = memory.ReadByte();
            return (byte)data;
        }

        /// <summary>
        /// Read a int value.
        /// </summary>
        /// <param name="memory">Memory source.</param>
        /// <returns>Return a int value.</returns>
        internal int ReadIntData(System.IO.MemoryStream memory)
        {
            byte[] bytes = new byte[4];
            // If fewer than 4 bytes remain, the missing bytes stay zero in the new array.
            memory.Read(bytes, 0, 4);
            // Uses the machine's byte order, the same as BitConverter.GetBytes in WriteIntData.
            int value = BitConverter.ToInt32(bytes, 0);
            return value;
        }

        /// <summary>
        /// Read a string.
        /// </summary>
        /// <param name="memory">Memory source.</param>
        /// <returns>Return a string.</returns>
        internal string ReadStringData(System.IO.MemoryStream memory)
        {
            byte[] bytes = new byte[4];
            memory.Read(bytes, 0, 4);
            int valueSize = BitConverter.ToInt32(bytes, 0);
            // WriteStringData writes length 0 for both null and empty text, so both come back as
            // null.
            if (valueSize == 0)
            {// non data.
                return null;
            }
            bytes = new byte[valueSize];
            memory.Read(bytes, 0, valueSize);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Read a XlsxBaseAttr object.
        /// </summary>
        /// <param name="memory">Memory source.</param>
        /// <returns>Return a XlsxBaseAttr object or null.</returns>
        internal XlsxBaseAttr ReadAttributeData(System.IO.MemoryStream memory)
        {
            byte[] bytes = new byte[4];
            memory.Read(bytes, 0, 4);
            int valueSize = BitConverter.ToInt32(bytes, 0); // attribute name size
            XlsxBaseAttr attr = null;
            // A name length of 0 is how WriteAttributeData marks an invalid attribute, so it comes
            // back as null.
            if (valueSize != 0)
            {
                attr = new XlsxBaseAttr();
                bytes = new byte[valueSize];
                memory.Read(bytes, 0, valueSize);
                attr.name = Encoding.UTF8.GetString(bytes);
                bytes = new byte[4];
                memory.Read(bytes, 0, 4);
                // A second length prefix follows the name bytes, for the value.
                valueSize = BitConverter.ToInt32(bytes, 0); // attribute value size
                if (valueSize == 0)
                {
                    // An attribute written with an empty value comes back with its name only.
                    return attr; // return an empty XlsxBaseAttr object.When have only attribute name.(bool true/false.)
                }

                bytes = new byte[valueSize];
                memory.Read(bytes, 0, valueSize);
                attr.value = Encoding.UTF8.GetString(bytes);
            }
            return attr;
        }

        /// <summary>
        /// Write a byte value.
        /// </summary>
        /// <param name="memory">Memory target.</param>
        internal void WriteData(System.IO.MemoryStream memory, byte value)
        {
            // Writes exactly one byte, read back by ReadData.
            memory.WriteByte(value);
        }

        /// <summary>
        /// Write a int value.
        /// </summary>
        /// <param name="memory">Memory target.</param>
        internal void WriteIntData(System.IO.MemoryStream memory, int value)
        {
            // Always 4 bytes, in the machine's byte order.
            memory.Write(BitConverter.GetBytes(value), 0, 4);
        }

        /// <summary>
        /// Write a string.
        /// </summary>
        /// <param name="memory">Memory target.</param>
        internal void WriteStringData(System.IO.MemoryStream memory, string value)
        {
            // Null and empty text are written the same way, as length 0 with no bytes following.
            if (string.IsNullOrEmpty(value) == true)
            {
                memory.Write(BitConverter.GetBytes(0), 0, 4);
                return;
            }

            // The length prefix counts UTF-8 bytes, not characters, matching the byte count
            // ReadStringData reads.
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            memory.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
            memory.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Write a XlsxBaseAttr object.
        /// </summary>
        /// <param name="memory">Memory target.</param>
        internal void WriteAttributeData(System.IO.MemoryStream memory, XlsxBaseAttr attr)
        {
            // An invalid or null attribute is written as a single 0 name length, which
            // ReadAttributeData turns into null.
            if (XlsxBaseAttr.IsValid(attr) != true)
            {
                memory.Write(BitConverter.GetBytes(0), 0, 4);
                return;
            }

            // The name is written as a 4-byte length followed by its UTF-8 bytes; the value then
            // follows in the same form.
            byte[] bytes = Encoding.UTF8.GetBytes(attr.name);
            memory.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
            if (bytes.Length != 0)
            {
                memory.Write(bytes, 0, bytes.Length);
            }

            bytes = Encoding.UTF8.GetBytes(attr.value);
            memory.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
            if (bytes.Length != 0)
            {
                memory.Write(bytes, 0, bytes.Length);
            }
        }
    }

    /// <summary>
    /// Locates one cell's binary record in the sheet data's searchStream: Save fills pos and len,
    /// and Load uses them to seek and read.
    /// </summary>
    internal class CellIndexInfo
    {
        /// <summary>
        /// Not set by Save or read by Load.
        /// </summary>
        internal int rx;
        /// <summary>
        /// Record size in bytes, taken from the MemoryStream length in Save.
        /// </summary>
        internal int len;
        /// <summary>
        /// Byte position of the record in searchStream when Save wrote it.
        /// </summary>
        internal long pos;
    }
}
