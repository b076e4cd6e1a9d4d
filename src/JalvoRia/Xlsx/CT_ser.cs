/*
 * Reads a series element. Every attribute goes to LearnAttribute, a c:val child is parsed into
 * val, and other children go to AppendDefaultNodeList. The series sits between barChart and the
 * value reference.
 */
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_ser : XlsxBase
    {
        internal CT_val val;

        public CT_ser()
        {
        }

        public CT_ser(XmlReader reader, XlsxBase parent)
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
            // A self-closing tag ends parsing here, as it has no end tag for the loop to find.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                // Takes the first end tag as its own, which holds while child cases consume their
                // content.
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // Only this qualified name fills val; other series children go to the
                        // default case.
                        case "c:val":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_val>(ref val, reader);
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
