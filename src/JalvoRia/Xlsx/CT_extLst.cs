/*
 * Reads an extension list element. An ext or a:ext child goes into a CT_SHEET_ext field, every
 * other child goes to AppendDefaultNodeList, and attributes are passed to LearnAttribute.
 */
namespace JalvoRia.Xlsx
{
    using System.Xml;

    internal class CT_extLst : XlsxBase
    {
        internal CT_SHEET_ext ext;

        public CT_extLst()
        {
        }

        public CT_extLst(XmlReader reader, XlsxBase parent)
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
            // The loop condition stops on the first EndElement. For that to be the list's own end
            // tag, each child reader has to consume its own end tag. Text and other non-element
            // nodes are skipped.
            while (reader.Read() && (reader.NodeType != XmlNodeType.EndElement))
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                string name = reader.Name;
                string str2 = name;
                // The prefixed and unprefixed names both map to the single ext field, so every
                // match is handed to the same reference.
                if ((name != null) && ((str2 == "ext") || (str2 == "a:ext")))
                {
                    base.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_SHEET_ext>(ref this.ext, reader);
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
