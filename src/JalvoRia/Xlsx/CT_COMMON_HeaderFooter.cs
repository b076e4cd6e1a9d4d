/*
 * Reads a header or footer element. Every attribute is kept through LearnAttribute, and the
 * element's character content is stored in nodeValue. Nested elements are read past without being
 * stored, and the loop stops at the first end element it meets.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_COMMON_HeaderFooter : XlsxBase
    {
        /// <summary>
        /// Not assigned anywhere in this class; it only carries a value set through the field from
        /// outside.
        /// </summary>
        internal int sortOrder;

        public CT_COMMON_HeaderFooter()
            : base()
        {
        }

        public CT_COMMON_HeaderFooter(XmlReader reader, XlsxBase parent)
            : base()
        {
            SetParent(parent, null);
            GetElementData(reader);
        }

        internal override bool GetElementData(System.Xml.XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int n = reader.AttributeCount;
                for (int i = 0; i < n; i++)
                {
                    reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value, null, false);
                }
                reader.MoveToElement();
            }
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                        break;
                    // When several text or whitespace nodes occur, each one overwrites nodeValue,
                    // so the last one read is the one kept.
                    if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.Whitespace
                                    || reader.NodeType == XmlNodeType.SignificantWhitespace)
                    {
                        nodeValue = reader.Value;
                    }
                }
            }
            return true;
        }
    }

}
