/*
 * Reads the b, l, r and t attributes of a rectangle element into their own fields, and sends other
 * attributes to LearnAttribute. Only attributes are read, and the reader is left on the element.
 * CT_gradFill uses this type for a:tileRect, and CT_path uses it for a:fillToRect.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_tileRect : XlsxBase
    {
        internal XlsxBaseAttr b;
        internal XlsxBaseAttr l;
        internal XlsxBaseAttr r;
        internal XlsxBaseAttr t;

        public CT_tileRect()
        {
        }

        public CT_tileRect(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Always returns true. There is no child loop, so the reader ends on this element's start
        /// tag after MoveToElement.
        /// </summary>
        internal override bool GetElementData(XmlReader reader) {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes) {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++) {
                    reader.MoveToAttribute(i);
                    string attrName = reader.Name;
                    // The comparisons are exact and case-sensitive. Any other name, including a
                    // prefixed one, falls to LearnAttribute.
                    if (attrName == "b") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.b, reader);
                    }
                    else if (attrName == "l") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.l, reader);
                    }
                    else if (attrName == "r") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.r, reader);
                    }
                    else if (attrName == "t") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.t, reader);
                    }
                    else {
                        this.LearnAttribute(reader.Name, reader.Value, null, false);
                    }
                }
                reader.MoveToElement();
            }
            return true;
        }
    }
}
