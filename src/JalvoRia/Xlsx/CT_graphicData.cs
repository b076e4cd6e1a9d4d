/*
 * Reads a graphicData element. The uri attribute is stored in its own field and other attributes
 * are learned generically. Each c:chart child goes through the array helper rather than a field,
 * and any other child is kept through AppendDefaultNodeList.
 */
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_graphicData : XlsxBase
    {
        internal XlsxBaseAttr uri;

        public CT_graphicData()
        {
        }

        public CT_graphicData(XmlReader reader, XlsxBase parent)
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
                        // Matches the unprefixed name only; a prefixed uri attribute falls to the
                        // default case.
                        case "uri" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref uri, reader);
                            break;
                        }
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                reader.MoveToElement();
            }
            // Stops at once for a self-closing tag, which has no end tag to wait for.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                // Any end tag here is treated as this element's, so child parsers must consume
                // their own end tags.
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "c:chart":
                        {
							// The chart goes through the array helper, so no field of this class
							// refers to it.
							GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_chart>(reader);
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
