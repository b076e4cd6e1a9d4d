/*
 * Parses a sheet format properties element. Its nine known attributes go into fields, any other
 * attribute is recorded by LearnAttribute, and every child element is handed to
 * AppendDefaultNodeList until the element's end tag.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_sheetFormatPr : XlsxBase
    {
        public CT_sheetFormatPr()
        {
        }

        /// <summary>
        /// Sets the parent before parsing, and the reader must be on the element itself.
        /// </summary>
        public CT_sheetFormatPr(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent, null);
            GetElementData(reader);
        }

        /// <summary>
        /// Unlike a row, this element depends on no parent state and no stream mode, so parsing
        /// always returns true.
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
                        case "baseColWidth":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref baseColWidth, reader);
                            continue;
                        case "customHeight":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref customHeight, reader);
                            continue;
                        case "defaultColWidth":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref defaultColWidth, reader);
                            continue;
                        case "defaultRowHeight":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref defaultRowHeight, reader);
                            continue;
                        case "outlineLevelCol":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref outlineLevelCol, reader);
                            continue;
                        case "outlineLevelRow":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref outlineLevelRow, reader);
                            continue;
                        case "thickBottom":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref thickBottom, reader);
                            continue;
                        case "thickTop":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref thickTop, reader);
                            continue;
                        case "zeroHeight":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref zeroHeight, reader);
                            continue;
                    }
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                // Moves back from the attributes so IsEmptyElement is tested on the element.
                reader.MoveToElement();
            }
            bool flag4 = !reader.IsEmptyElement;
            if (flag4)
            {
                // The first EndElement encountered ends the element; text and other non-element
                // nodes are skipped.
                while (reader.Read())
                {
                    bool flag5 = reader.NodeType == XmlNodeType.EndElement;
                    if (flag5)
                    {
                        break;
                    }
                    bool flag6 = reader.NodeType == XmlNodeType.Element;
                    if (flag6)
                    {
                        AppendDefaultNodeList(reader, null, -1, false);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each field stays null unless the matching attribute was present.
        /// </summary>
        internal XlsxBaseAttr baseColWidth;

        internal XlsxBaseAttr customHeight;

        internal XlsxBaseAttr defaultColWidth;

        internal XlsxBaseAttr defaultRowHeight;

        internal XlsxBaseAttr outlineLevelCol;

        internal XlsxBaseAttr outlineLevelRow;

        internal XlsxBaseAttr thickBottom;

        internal XlsxBaseAttr thickTop;

        internal XlsxBaseAttr zeroHeight;
    }
}
