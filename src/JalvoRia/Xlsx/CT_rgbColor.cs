/*
 * Reads a colour element that carries its value in an rgb attribute. rgb is bound to its field,
 * any other attribute is kept through LearnAttribute, and the element's content and children are
 * not read.
 */
using System.Xml;

namespace JalvoRia.Xlsx

{
    internal class CT_rgbColor : XlsxBase
    {
        /// <summary>
        /// Stays null when the element has no rgb attribute.
        /// </summary>
        internal XlsxBaseAttr rgb;

        public CT_rgbColor()
            : base()
        {
        }
        public CT_rgbColor(XmlReader reader, XlsxBase parent)
            : base()
        {
            SetParent(parent, null);
            GetElementData(reader);
        }


        internal override bool GetElementData(System.Xml.XmlReader reader)
        {
            SetOriginalNodeName(reader);
            // An element without attributes leaves rgb null and the reader where it was.
            if (reader.HasAttributes)
            {
                int n = reader.AttributeCount;
                for (int i = 0; i < n; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case "rgb":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref rgb, reader);
                            break;
                        default:
                            LearnAttribute(reader.Name, reader.Value, null, false);
                            break;
                    }
                }
                reader.MoveToElement();
            }
            return true;
        }
    }

}
