/*
 * Reads one sparkline element. Its f or xm:f child goes into a CT_xm_f field and its sqref or
 * xm:sqref child into a CT_xm_sqref field. Attributes go to LearnAttribute and other children go
 * to AppendDefaultNodeList.
 */
namespace JalvoRia.Xlsx
{
    using System.Xml;

    internal class CT_sparkline : XlsxBase
    {
        internal CT_xm_f xm_f;
        internal CT_xm_sqref xm_sqref;

        public CT_sparkline()
        {
        }

        /// <summary>
        /// Sets the parent, then parses the element the reader is on.
        /// </summary>
        public CT_sparkline(XmlReader reader, XlsxBase parent)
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
            if (reader.IsEmptyElement)
            {
                return true;
            }
            // Stops at the first EndElement, which has to be this element's own end tag once the
            // children have consumed theirs; text between children is skipped.
            while (reader.Read() && (reader.NodeType != XmlNodeType.EndElement))
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                string name = reader.Name;
                switch (name)
                {
                    // The stacked labels let the prefixed and unprefixed names share one branch,
                    // so either spelling fills the same xm_f field.
                    case "xm:f":
                    case "f":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_xm_f>(ref this.xm_f, reader);
                        break;

                    // Likewise, sqref and xm:sqref both go to the single xm_sqref field.
                    case "xm:sqref":
                    case "sqref":
                        base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_xm_sqref>(ref this.xm_sqref, reader);
                        break;

                    // Elements other than f and sqref go to the generic path.
                    default:
                        base.AppendDefaultNodeList(reader, null, -1, false);
                        break;
                }
            }
            return true;
        }
    }
}
