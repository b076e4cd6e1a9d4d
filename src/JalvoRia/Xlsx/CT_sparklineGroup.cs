/*
 * Reads one sparkline group element. A sparklines or x14:sparklines child goes into a
 * CT_sparklines field, and other children go to AppendDefaultNodeList. Attributes are not typed;
 * each goes to LearnAttribute.
 */
namespace JalvoRia.Xlsx
{
    using System.Xml;

    internal class CT_sparklineGroup : XlsxBase
    {
        internal CT_sparklines sparklines;

        public CT_sparklineGroup()
        {
        }

        /// <summary>
        /// Sets the parent, then parses the element the reader is on.
        /// </summary>
        public CT_sparklineGroup(XmlReader reader, XlsxBase parent)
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
            // A self-closing group has no children and no end tag to read up to.
            if (reader.IsEmptyElement)
            {
                return true;
            }
            // The loop ends at the first EndElement, after the children have consumed their own
            // end tags; non-element nodes are skipped.
            while (reader.Read() && (reader.NodeType != XmlNodeType.EndElement))
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                string name = reader.Name;
                string str2 = name;
                // Only the exact names x14:sparklines and sparklines match; the same element under
                // another prefix goes to the generic path.
                if ((name != null) && ((str2 == "x14:sparklines") || (str2 == "sparklines")))
                {
                    base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_sparklines>(ref this.sparklines, reader);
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
