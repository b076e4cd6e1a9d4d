/*
 * Parses a value element. Its text is stored in nodeValue, first converted through
 * XlsxShared.SetControlString when the parent's nodeName is exactly "c", and stored as it is
 * otherwise. Attributes are kept through LearnAttribute.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_v : XlsxBase
    {
        public CT_v() { }

        public CT_v(XmlReader reader, XlsxBase parent)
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

                // Each matching node overwrites nodeValue, so the last text node read is kept.
                if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.Whitespace || reader.NodeType == XmlNodeType.SignificantWhitespace)
                {
					// The null check comes first, so a value element without a parent keeps its
					// raw text.
					if (parent != null && string.Compare(parent.nodeName, "c") == 0) // 文字列の実際値。
						nodeValue = XlsxShared.SetControlString(reader.Value);
					else
						nodeValue = reader.Value;
                }
            }
            return true;
        }
    }
}
