/*
 * Reads the container of sparkline groups. Each sparklineGroup or x14:sparklineGroup child is
 * passed to the base's array helper, and other children go to AppendDefaultNodeList. Attributes go
 * to LearnAttribute.
 */
namespace JalvoRia.Xlsx
{
    using System.Xml;

    internal class CT_sparklineGroups : XlsxBase
    {
        internal CT_sparklineGroup sparklineGroup;

        public CT_sparklineGroups()
        {
        }

        /// <summary>
        /// Sets the parent, then parses the element the reader is on.
        /// </summary>
        public CT_sparklineGroups(XmlReader reader, XlsxBase parent)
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
            // A self-closing container holds no groups.
            if (reader.IsEmptyElement)
            {
                return true;
            }
            // Stops on the first EndElement, once each group reader has consumed its own end tag;
            // text is skipped.
            while (reader.Read() && (reader.NodeType != XmlNodeType.EndElement))
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                string name = reader.Name;
                string str2 = name;
                // Matching uses the qualified name, so only the x14 prefix or no prefix is
                // recognised.
                if ((name != null) && ((str2 == "x14:sparklineGroup") || (str2 == "sparklineGroup")))
                {
                    // The helper is called once per matching child without a ref field, so
                    // repeated groups each reach it instead of sharing one slot.
                    base.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_sparklineGroup>(reader);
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
