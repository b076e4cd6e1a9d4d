/*
 * Reads a sparklines element. Each sparkline or x14:sparkline child is passed to the base's array
 * helper, and other children go to AppendDefaultNodeList. Attributes go to LearnAttribute.
 */
namespace JalvoRia.Xlsx
{
    using System.Xml;

    internal class CT_sparklines : XlsxBase
    {
        internal CT_sparkline sparkline;

        public CT_sparklines()
        {
        }

        /// <summary>
        /// Sets the parent, then parses the element the reader is on.
        /// </summary>
        public CT_sparklines(XmlReader reader, XlsxBase parent)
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
            // A self-closing element has no sparklines and no end tag.
            if (reader.IsEmptyElement)
            {
                return true;
            }
            // Ends on the first EndElement, after each child reader has consumed its own end tag;
            // text is skipped.
            while (reader.Read() && (reader.NodeType != XmlNodeType.EndElement))
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                string name = reader.Name;
                string str2 = name;
                // Only the x14 prefix or no prefix is recognised, because the match is on the
                // qualified name.
                if ((name != null) && ((str2 == "x14:sparkline") || (str2 == "sparkline")))
                {
                    // Called once for every matching child, so any number of sparklines is passed
                    // on.
                    base.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_sparkline>(reader);
                }
                else
                {
                    base.AppendDefaultNodeList(reader, null, -1, false);
                }
            }
            return true;
        }
    }
}
