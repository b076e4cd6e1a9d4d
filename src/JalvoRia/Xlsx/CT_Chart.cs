/*
 * Reads one chart element from an XmlReader into a node linked to its parent. The r:id attribute
 * gets a field of its own and any other attribute goes to LearnAttribute. A c:plotArea child is
 * parsed into plotArea and any other child goes to AppendDefaultNodeList.
 */
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_chart : XlsxBase
    {
        internal XlsxBaseAttr r_id;
        internal CT_plotArea plotArea;

        public CT_chart()
        {
        }

        public CT_chart(XmlReader reader, XlsxBase parent)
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
                // The count is taken on the element itself; MoveToAttribute(i) then puts the
                // reader on the i-th attribute, so Name and Value below refer to that attribute.
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        case "r:id" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref r_id, reader);
                            break;
                        }
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                // Returns to the element node. IsEmptyElement is false on an attribute, so without
                // this step an empty element would enter the child loop.
                reader.MoveToElement();
            }
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                // The first end tag seen is taken as this element's own, which holds only while
                // each case leaves the reader at the end of its child.
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "c:plotArea":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_plotArea>(ref plotArea, reader);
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
