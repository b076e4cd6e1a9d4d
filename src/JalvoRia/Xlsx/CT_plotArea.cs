/*
 * Reads a plotArea element. Its attributes are learned generically, a c:barChart child is parsed
 * into barChart, and any other child is kept through AppendDefaultNodeList. This is the link
 * between chart and the bar series below it.
 */
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_plotArea : XlsxBase
    {
        internal CT_barChart barChart;

        public CT_plotArea()
        {
        }

        public CT_plotArea(XmlReader reader, XlsxBase parent)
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
            // Returns right away for a self-closing tag, since it has no end tag to stop the loop.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                // The loop ends at the first end tag, so each child case must leave the reader at
                // its child's end.
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // Only this prefix and name reach barChart; other chart kinds fall to the
                        // default case.
                        case "c:barChart":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_barChart>(ref barChart, reader);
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
