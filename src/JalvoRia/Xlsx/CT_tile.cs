/*
 * Reads the algn, flip, sx, sy, tx and ty attributes of a tile element into their own fields.
 * Other attributes go to LearnAttribute. Only attributes are read, and the reader is left on the
 * element.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_tile : XlsxBase
    {
        internal XlsxBaseAttr algn;
        internal XlsxBaseAttr flip;
        internal XlsxBaseAttr sx;
        internal XlsxBaseAttr sy;
        internal XlsxBaseAttr tx;
        internal XlsxBaseAttr ty;

        public CT_tile()
        {
        }

        public CT_tile(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Always returns true. The break in each case leaves the switch, not the for loop, so the
        /// next attribute is still read.
        /// </summary>
        internal override bool GetElementData(XmlReader reader) {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes) {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++) {
                    reader.MoveToAttribute(i);
                    switch (reader.Name) {
                        case "algn":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.algn, reader);
                            break;
                        case "flip":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.flip, reader);
                            break;
                        case "sx":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.sx, reader);
                            break;
                        case "sy":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.sy, reader);
                            break;
                        case "tx":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.tx, reader);
                            break;
                        case "ty":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.ty, reader);
                            break;
                        // Handles any attribute name not listed above, by name and value.
                        default:
                            this.LearnAttribute(reader.Name, reader.Value, null, false);
                            break;
                    }
                }
                // Returns the reader to the element after the last attribute. No child content is
                // read after this.
                reader.MoveToElement();
            }
            return true;
        }
    }
}
