/*
 * Parses a group shape's non-visual properties element from an XmlReader. Its attributes all go to
 * LearnAttribute. An xdr:cNvPr child is parsed into the cNvPr field, and every other child goes to
 * AppendDefaultNodeList.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_nvGrpSpPr : XlsxBase
    {
        internal CT_cNvPr cNvPr;

        public CT_nvGrpSpPr()
        {
        }

        public CT_nvGrpSpPr(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Drops the cNvPr reference once, on an explicit dispose only, before the base runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                this.cNvPr = null;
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
                // Returns the reader to the element so IsEmptyElement reflects the element.
                reader.MoveToElement();
            }
            if (!reader.IsEmptyElement) {
                // Stops at the first end tag, which relies on the cNvPr handler and
                // AppendDefaultNodeList each consuming their child's subtree.
                while (reader.Read()) {
                    if (reader.NodeType == XmlNodeType.EndElement) {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element) {
                        string nodeName = reader.Name;
                        // Matches the xdr prefix, not the a prefix used by most other elements in
                        // this namespace.
                        if (nodeName != null && nodeName == "xdr:cNvPr")
                        {
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_cNvPr>(ref this.cNvPr, reader);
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
