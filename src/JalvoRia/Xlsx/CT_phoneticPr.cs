/*
 * Parses a phonetic properties element. The alignment, fontId and type attributes are stored in
 * their own fields, and any other attribute is kept through LearnAttribute. Every child element is
 * kept through AppendDefaultNodeList, since the switch has only a default case.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_phoneticPr : XlsxBase
    {
        #region === Attribute ===
        internal XlsxBaseAttr alignment;	// ST_PhoneticAlignment
        internal XlsxBaseAttr fontId;		// unsignedInt 
        internal XlsxBaseAttr type;			// ST_PhoneticType
        #endregion

        public CT_phoneticPr() { }

        public CT_phoneticPr(XmlReader reader, XlsxBase parent)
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
						case "alignment": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.alignment, reader); continue;
						case "fontId": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.fontId, reader); continue;
						case "type": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.type, reader); continue;
                        default: break;
                    }
                    // Only names not matched above reach this line.
                    LearnAttribute(reader.Name, reader.Value, null);
                }
                // Returns the reader to the element, so the empty-element test below checks the
                // element and not an attribute.
                reader.MoveToElement();
            }

            // A self-closing element has no content to read and no end tag to wait for.
            if (reader.IsEmptyElement)
                return true;

            while (reader.Read())
            {
                // The first EndElement is treated as this element's end, and text content is not
                // stored.
                if (reader.NodeType == XmlNodeType.EndElement)
                    break;

                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        default: AppendDefaultNodeList(reader); break;
                    }
                }
            }
            return true;
        }
    }
}
