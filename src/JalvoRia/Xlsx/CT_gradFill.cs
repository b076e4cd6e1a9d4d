/*
 * Parses a gradient fill element from an XmlReader. The flip and rotWithShape attributes get their
 * own fields, and unknown attributes go to LearnAttribute. Child elements a:gsLst, a:lin, a:path
 * and a:tileRect are each parsed into their own typed field, and any other child goes to
 * AppendDefaultNodeList. Dispose drops those four child references once.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_gradFill : XlsxBase
    {
        internal XlsxBaseAttr flip;

        internal XlsxBaseAttr rotWithShape;

        internal CT_gsLst gsLst;

        internal CT_lin lin;

        internal CT_path path;

        internal CT_tileRect tileRect;

        public CT_gradFill()
        {
        }

        public CT_gradFill(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Clears the child references only on an explicit dispose that has not already run, then
        /// hands off to the base.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (!this.disposed && disposing) {
                this.gsLst = null;
                this.lin = null;
                this.path = null;
                this.tileRect = null;
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader) {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes) {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++) {
                    reader.MoveToAttribute(i);
                    string attrName = reader.Name;
                    if (attrName == "flip") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.flip, reader);
                    }
                    else if (attrName == "rotWithShape") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.rotWithShape, reader);
                    }
                    else {
                        this.LearnAttribute(reader.Name, reader.Value, null, false);
                    }
                }
                // Returns the reader to the element so that the IsEmptyElement check reads the
                // element, not its last attribute.
                reader.MoveToElement();
            }
            // An empty element such as a self-closing tag has no children, and reading on would
            // move into its siblings.
            if (!reader.IsEmptyElement) {
                // The loop ends at the first end tag, which relies on each child handler consuming
                // its child's subtree.
                while (reader.Read()) {
                    if (reader.NodeType == XmlNodeType.EndElement) {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element) {
                        string nodeName = reader.Name;
                        if (nodeName != null) {
                            // a:gsLst is handled in the else branch; the other three names are
                            // tested in turn, and each match skips the fallback with continue.
                            if (!(nodeName == "a:gsLst")) {
                                if (nodeName == "a:lin") {
                                    GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_lin>(ref this.lin, reader);
                                    continue;
                                }
                                if (nodeName == "a:path") {
                                    GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_path>(ref this.path, reader);
                                    continue;
                                }
                                if (nodeName == "a:tileRect") {
                                    GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_tileRect>(ref this.tileRect, reader);
                                    continue;
                                }
                            }
                            else {
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_gsLst>(ref this.gsLst, reader);
                                continue;
                            }
                        }
                        // Reached for a null name and for any name none of the branches above
                        // matched, including prefixed names that differ from the ones written
                        // here.
                        this.AppendDefaultNodeList(reader, null);
                    }
                }
            }
            return true;
        }
    }
}
