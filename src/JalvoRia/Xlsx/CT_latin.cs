/*
 * Parses a font-face node. Its typeface, pitchFamily and charset attributes go to fields, and any
 * other attribute goes to LearnAttribute. Child content is not read.
 */
using System.Xml;


namespace JalvoRia.Xlsx
{
    internal class CT_latin : XlsxBase
    {
        internal XlsxBaseAttr typeface;
        internal XlsxBaseAttr pitchFamily;
        internal XlsxBaseAttr charset;
        public CT_latin() {}
        public CT_latin(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent, null);
            this.GetElementData(reader);
        }
        /// <summary>
        /// Reads attributes only and returns true. If the element has content, the reader remains
        /// on the start tag for the caller to move past.
        /// </summary>
        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int attribute_count = reader.AttributeCount;
                for (int i = 0; i < attribute_count; i++)
                {
                    // Attributes are visited by index, from 0 up to the count taken above.
                    reader.MoveToAttribute(i);

                    switch (reader.Name)
                    {
                        case "typeface":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref typeface, reader);
                            break;
                        case "pitchFamily":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref pitchFamily, reader);
                            break;
                        case "charset":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref charset, reader);
                            break;
                        default:
                            this.LearnAttribute(reader.Name, reader.Value);
                            break;

                    }
                }
                // Restores the reader to the element so the caller sees it positioned as before
                // the attribute walk.
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            return true;
        }

    }
}
