/*
 * Parses a VML text box. CT_textbox collects div children through the array helper and preserves
 * any other child. CT_div records its attributes and passes each child element to
 * AppendDefaultNodeList without interpreting it.
 */
namespace JalvoRia.Xlsx
{
	using System.Xml;

    internal class CT_textbox : XlsxBase
    {
        public CT_textbox()
        {

        }

        public CT_textbox(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader); return;
        }

        /// <summary>
        /// All attributes are kept through LearnAttribute; only the child elements are sorted by
        /// name.
        /// </summary>
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int j = reader.AttributeCount;
                for (int i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value);
                }
                reader.MoveToElement();
            }


            // A self-closing element has no children or end tag, so the read loop is skipped.
            if (reader.IsEmptyElement)
            { return true; }

            while(reader.Read())
            {
                if(reader.NodeType == XmlNodeType.EndElement)
                { break; }
                else if(reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.Name;
                    switch (name)
                    {
                        // Each div child is parsed as a CT_div through the array helper, so
                        // several divs are kept in document order.
                        case "div":
                            this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_div>(reader);
                            break;
                        default:
                            AppendDefaultNodeList(reader);
                            break;
                    }
                }
            }

            return true;
        }
    }




    internal class CT_div : XlsxBase
    {
        public CT_div()
        {
        }

        public CT_div(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader); return;
        }

        /// <summary>
        /// Same generic pattern as CT_textbox, but no child name is special, so the div's content
        /// is kept only as default nodes.
        /// </summary>
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int j = reader.AttributeCount;
                for (int i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    LearnAttribute(reader.Name, reader.Value);
                }
                reader.MoveToElement();
            }


            if (reader.IsEmptyElement)
            { return true; }

            // The loop stops at the first EndElement it reads; text nodes inside the div are
            // skipped by this loop.
            while(reader.Read())
            {
                if(reader.NodeType == XmlNodeType.EndElement)
                { break; }
                else if(reader.NodeType == XmlNodeType.Element)
                {
                    AppendDefaultNodeList(reader);
                }
            }

            return true;
        }
    }
}
