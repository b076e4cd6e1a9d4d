/*
 * Parses a gradient stop list from an XmlReader. All attributes go to LearnAttribute. Each a:gs
 * child goes to GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_gs> without a field, so any number of stops
 * can be handed over. All other children go to AppendDefaultNodeList.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_gsLst : XlsxBase
    {
        public CT_gsLst()
        {
        }

        public CT_gsLst(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        /// <summary>
        /// There is no field of its own to clear, so this only forwards to the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
            }
            base.Dispose(disposing);
        }
        internal override bool GetElementData(XmlReader reader) {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes) {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++) {
                    reader.MoveToAttribute(i);
                    this.LearnAttribute(reader.Name, reader.Value, null, false);
                }
                // Needed before IsEmptyElement, which is false while the reader sits on an
                // attribute.
                reader.MoveToElement();
            }
            if (!reader.IsEmptyElement) {
                // Reads until the first end tag, which is this element's own closing tag only if
                // each child handler consumed its subtree.
                while (reader.Read()) {
                    if (reader.NodeType == XmlNodeType.EndElement) {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element) {
                        string nodeName = reader.Name;
                        if (nodeName != null && nodeName == "a:gs")
                        {
                            // No field is passed here, unlike the single-child helper used for
                            // other elements, so repeated a:gs elements do not compete for one
                            // slot.
                            GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_gs>(reader);
                        }
                        else
                        {
                            this.AppendDefaultNodeList(reader, null);
                        }
                    }
                }
            }
            return true;
        }
    }
 }
