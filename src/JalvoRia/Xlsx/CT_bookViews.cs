/*
 * Reads the bookViews container. Its attributes are learned generically, each workbookView child
 * becomes a CT_workbookView collected through GET_ELEMNTDATA_MACRO_CHILD_ARRAY, and any other
 * child element is preserved through AppendDefaultNodeList. Reading stops at the container's end
 * element.
 */
using System.Xml;

namespace JalvoRia.Xlsx

{
    internal class CT_bookViews : XlsxBase
    {

        public CT_bookViews()
            : base()
        {
        }
        public CT_bookViews(XmlReader reader, XlsxBase parent)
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
                    // Passes an extra -1 argument to LearnAttribute, as CT_definedNames does; the
                    // other readers here use the four-argument form.
                    LearnAttribute(reader.Name, reader.Value, null, false, -1);
                }
                reader.MoveToElement();
            }
            // A self-closing bookViews element yields no children.
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                        break;
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "workbookView":
                                GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_workbookView>(reader);
                                break;
                            default:
                                AppendDefaultNodeList(reader, null);
                                break;
                        }
                    }
                }
            }
            return true;
        }
    }

}
