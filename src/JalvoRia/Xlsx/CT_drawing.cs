/*
 * Reads a drawing reference element. Its r:id attribute goes into a typed field and other
 * attributes go to LearnAttribute. Any child content is read past without being stored.
 */
namespace JalvoRia.Xlsx
{
    using System.Xml;

    internal class CT_drawing : XlsxBase
    {
        internal XlsxBaseAttr r_id;

        public CT_drawing()
        {
        }

        public CT_drawing(XmlReader reader, XlsxBase parent)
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
                    string name = reader.Name;
                    string str2 = name;
                    // Only the exact qualified name r:id is typed; the same attribute under
                    // another prefix goes to LearnAttribute.
                    if ((name != null) && (str2 == "r:id"))
                    {
                        base.GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.r_id, reader);
                    }
                    else
                    {
                        base.LearnAttribute(reader.Name, reader.Value, null, false);
                    }
                }
                reader.MoveToElement();
            }
            // Children are skipped by depth, not by the first end tag. If the element sits at
            // depth d, nested elements sit at d+1, so the loop stops only on this element's own
            // end tag at depth d.
            if (!reader.IsEmptyElement)
            {
                int depth = reader.Depth;
                while (reader.Read() && !((reader.NodeType == XmlNodeType.EndElement) && (reader.Depth == depth)))
                {
                }
            }
            return true;
        }
    }
}
