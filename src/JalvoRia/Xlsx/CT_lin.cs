/*
 * Reads the ang and scaled attributes of a linear gradient element into their own fields, and
 * sends any other attribute to LearnAttribute. Only attributes are read, and the reader is left on
 * the element itself.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_lin : XlsxBase
    {
        internal XlsxBaseAttr ang;
        internal XlsxBaseAttr scaled;

        public CT_lin()
        {
        }

        public CT_lin(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Always returns true. No child content is read here; the reader ends on this element's
        /// start tag after MoveToElement.
        /// </summary>
        internal override bool GetElementData(XmlReader reader) {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes) {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++) {
                    reader.MoveToAttribute(i);
                    string attrName = reader.Name;
                    if (attrName == "ang") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.ang, reader);
                    }
                    else if (attrName == "scaled") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.scaled, reader);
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
