/*
 * Reads a leaf element whose content is kept as text in nodeValue. Attributes go to LearnAttribute
 * and any nested element goes to AppendDefaultNodeList.
 */
namespace JalvoRia.Xlsx
{
    using System.Xml;

    internal class CT_xm_f : XlsxBase
    {
        public CT_xm_f()
        {
        }

        /// <summary>
        /// Sets the parent, then reads the element the reader is on.
        /// </summary>
        public CT_xm_f(XmlReader reader, XlsxBase parent)
        {
            base.SetParent(parent, null);
            this.GetElementData(reader);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            base.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    base.LearnAttribute(reader.Name, reader.Value, null, false);
                }
                reader.MoveToElement();
            }
            // For a self-closing element nodeValue is left untouched.
            if (reader.IsEmptyElement)
            {
                return true;
            }
            while (reader.Read() && (reader.NodeType != XmlNodeType.EndElement))
            {
                // Each text or whitespace node replaces nodeValue, so if the reader reports the
                // content as several nodes, as around a comment, only the last piece is kept.
                // CDATA and comment nodes match no case and are passed over.
                switch (reader.NodeType)
                {
                    case XmlNodeType.Text:
                    case XmlNodeType.Whitespace:
                    case XmlNodeType.SignificantWhitespace:
                        base.nodeValue = reader.Value;
                        break;

                    case XmlNodeType.Element:
                        base.AppendDefaultNodeList(reader, null, -1, false);
                        break;
                }
            }
            return true;
        }
    }
}
