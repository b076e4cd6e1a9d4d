/*
 * Parses a line-end node by routing its type, w and len attributes to fields and any other
 * attribute to LearnAttribute. No child content is read. CT_ln uses this one class for both its
 * head end and its tail end.
 */
using System.Xml;


namespace JalvoRia.Xlsx
{
    internal class CT_headEnd : XlsxBase
    {
        internal XlsxBaseAttr type;
        internal XlsxBaseAttr w;
        internal XlsxBaseAttr len;
        public CT_headEnd() {}
        public CT_headEnd(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent, null);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Returns true after the attributes without reading past the element. If the element is
        /// not empty, the reader stays on its start tag and the caller must deal with its content.
        /// </summary>
        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int attribute_count = reader.AttributeCount;
                for (int i = 0; i < attribute_count; i++)
                {
                    reader.MoveToAttribute(i);

                    switch (reader.Name)
                    {
                        case "type":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref type, reader);
                            break;
                        case "w":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref w, reader);
                            break;
                        case "len":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref len, reader);
                            break;
                        default:
                            this.LearnAttribute(reader.Name, reader.Value);
                            break;

                    }
                }
                // Leaves the reader on the element node rather than on its last attribute.
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            return true;
        }

    }
}
