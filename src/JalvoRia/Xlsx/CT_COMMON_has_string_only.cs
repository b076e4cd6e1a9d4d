/*
 * Reads an element holding a string. Text goes to nodeValue, nested elements are kept through
 * AppendDefaultNodeList, and attributes are not read.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_COMMON_has_string_only : XlsxBase
    {
        public CT_COMMON_has_string_only()
            : base()
        {
        }
        public CT_COMMON_has_string_only(XmlReader reader, XlsxBase parent)
            : base()
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        internal override bool GetElementData(System.Xml.XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                        break;
                    // Unlike the integer variant, plain Whitespace nodes are not stored; only Text
                    // and SignificantWhitespace are, so indentation between nested elements cannot
                    // overwrite the string value.
                    if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.SignificantWhitespace)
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
