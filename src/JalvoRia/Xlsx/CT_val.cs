/*
 * Reads a val element. Every attribute goes to LearnAttribute, a c:numRef child is parsed into
 * numRef, and other children go to AppendDefaultNodeList. This node links a series to its number
 * reference.
 */
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_val : XlsxBase
    {
        internal CT_numRef numRef;

        public CT_val()
        {
        }

        public CT_val(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }
        // 親を取得して自分セット してから reader から情報収集
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int i;
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                reader.MoveToElement();
            }
            // A self-closing val has no end tag, so the loop is skipped.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                // Ends at the first end tag, relying on child cases to consume their own.
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // Only this qualified name fills numRef; other value sources fall to the
                        // default case.
                        case "c:numRef":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_numRef>(ref numRef, reader);
						    break;
						}
                        default :
                        {
							AppendDefaultNodeList(reader);
							break;
						}
                    }
                }
            }
            return true;
        }
    }
}
