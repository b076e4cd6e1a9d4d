/*
 * Parses one element generically: each attribute is recorded through LearnAttribute and each child
 * element is handed to AppendDefaultNodeList, so nothing is pulled into typed fields.
 */
namespace JalvoRia.Xlsx
{
	using System.Xml;

    internal class CT_clientDataVml : XlsxBase
    {
        public CT_clientDataVml()
        {

        }

        public CT_clientDataVml(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent, null);
            GetElementData(reader); return;
        }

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


            // A self-closing element has no children and no end tag, so reading further here would
            // step into nodes that belong to the parent.
            if (reader.IsEmptyElement)
            { return true; }

            // Text, whitespace and other non-element nodes fall through untouched, and the loop
            // stops at the first EndElement it reads.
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
