using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// Leaf node with a single val attribute. It is reused for shade, alpha, lumMod and lumOff,
    /// which differ only in tag name. It has no child loop, so any content of these elements is
    /// skipped.
    /// </summary>
    internal class CT_shade : XlsxBase
    {
        internal XlsxBaseAttr val;

        public CT_shade()
        {
        }

        public CT_shade(XmlReader reader, XlsxBase parent)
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
                        case "val" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref val, reader);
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
            // With no child loop, the content of a non-empty element of this type is skipped and
            // the reader is left on its end tag, so the caller's loop moves past it.
            if (!reader.IsEmptyElement)
            {
                int depth = reader.Depth;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth)
                        break;
                }
            }
            return true;
        }
    }
}
