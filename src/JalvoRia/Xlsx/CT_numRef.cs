/*
 * Reads a numRef element. Its attributes go to LearnAttribute, a c:f child is parsed into f, and
 * other children go to AppendDefaultNodeList. Parsing starts in the constructor once the parent is
 * set.
 */
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_numRef : XlsxBase
    {
        internal CT_f f;

        public CT_numRef()
        {
        }

        public CT_numRef(XmlReader reader, XlsxBase parent)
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
            // A self-closing numRef has no end tag, so returning here keeps the reader from
            // running into the parent's nodes.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                // The first end tag is this element's own only if every child case has read to its
                // child's end.
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // Matches the qualified name, so a formula child written with another
                        // prefix goes to the default case.
                        case "c:f":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_f>(ref f, reader);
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
