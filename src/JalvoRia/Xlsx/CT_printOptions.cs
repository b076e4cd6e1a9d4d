/*
 * Parses a print options element. The five known boolean attributes are stored in fields and any
 * other attribute goes to LearnAttribute. All child elements are kept through
 * AppendDefaultNodeList, and text content is ignored.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    ///<summary>
    ///CT_PrintOptions
    ///</summary>
    internal class CT_printOptions : XlsxBase
    {
        #region === Attribute ===
        internal XlsxBaseAttr gridLines;		// boolean
        internal XlsxBaseAttr gridLinesSet;		// boolean
        internal XlsxBaseAttr headings;			// boolean
        internal XlsxBaseAttr horizontalCentered;// boolean
        internal XlsxBaseAttr verticalCentered;	// boolean
        #endregion

        public CT_printOptions() { }

        public CT_printOptions(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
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
						// Attributes are matched by exact name whatever their order in the XML.
						case "horizontalCentered": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.horizontalCentered, reader); continue;
						case "verticalCentered": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.verticalCentered, reader); continue;
						case "gridLines": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.gridLines, reader); continue;
						case "gridLinesSet": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.gridLinesSet, reader); continue;
						case "headings": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.headings, reader); continue;
                        default: break;
                    }
                    // Only unmatched names get here, because each matched case ends with continue.
                    LearnAttribute(reader.Name, reader.Value, null);
                }
                reader.MoveToElement();
            }

            // An empty element returns before Read, so the reader does not move past this element.
            if (reader.IsEmptyElement)
                return true;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                    break;

                // Every child element is kept unchanged, since this type defines none of its own.
                if (reader.NodeType == XmlNodeType.Element)
                    AppendDefaultNodeList(reader);
            }
            return true;
        }
    }
}
