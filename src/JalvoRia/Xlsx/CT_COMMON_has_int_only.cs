/*
 * Reads an element whose content is a single value. Text, including plain whitespace, goes to
 * nodeValue, and any nested element is handed to AppendDefaultNodeList so it is preserved rather
 * than dropped. Attributes on the element are not read at all.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_COMMON_has_int_only : XlsxBase
    {
        public CT_COMMON_has_int_only()
            : base()
        {
        }
        public CT_COMMON_has_int_only(XmlReader reader, XlsxBase parent)
            : base()
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        internal override bool GetElementData(System.Xml.XmlReader reader)
        {
            SetOriginalNodeName(reader);
            // A self-closing element has no content to read, so nodeValue keeps whatever it held
            // before.
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                        break;
                    if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.Whitespace
                                    || reader.NodeType == XmlNodeType.SignificantWhitespace)
                    {
                        nodeValue = reader.Value;
                    }
                    else if (reader.NodeType == XmlNodeType.Element)
                    {
                        AppendDefaultNodeList(reader, null);
                    }
                }
            }
            return true;
        }
    }

}
