/*
 * Reads a bar chart element from an XmlReader. Every attribute goes to LearnAttribute, a c:ser
 * child is parsed into ser, and other children go to AppendDefaultNodeList. The constructor sets
 * the parent and then parses at once.
 */
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_barChart : XlsxBase
    {
        internal CT_ser ser;

        public CT_barChart()
        {
        }

        public CT_barChart(XmlReader reader, XlsxBase parent)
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
                    // With no named case, every attribute goes to LearnAttribute whatever its
                    // name.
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
            // A self-closing tag has no end tag, so reading on from it would consume the parent's
            // following nodes.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                // Ends at the first end tag, relying on the child cases to consume their own
                // content.
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "c:ser":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_ser>(ref ser, reader);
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
