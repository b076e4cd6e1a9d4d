/*
 * Parses a colour element given as r, g and b attributes. Those three attributes go into their own
 * fields, and other attributes go to LearnAttribute. An a:alpha child is parsed as a CT_shade into
 * the alpha field, and other children go to AppendDefaultNodeList.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_scrgbClr : XlsxBase
    {
        internal XlsxBaseAttr b;

        internal XlsxBaseAttr g;

        internal XlsxBaseAttr r;

        /// <summary>
        /// Typed CT_shade and filled only from an a:alpha child element.
        /// </summary>
        internal CT_shade alpha;

        public CT_scrgbClr()
        {
        }

        public CT_scrgbClr(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Clears alpha on the first explicit dispose, then hands off to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                this.alpha = null;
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
                    // The names compared here are exact and case-sensitive, so "R" or "red" go to
                    // LearnAttribute.
                    if (attrName == "b") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.b, reader);
                    }
                    else if (attrName == "g") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.g, reader);
                    }
                    else if (attrName == "r") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.r, reader);
                    }
                    else {
                        this.LearnAttribute(reader.Name, reader.Value, null, false);
                    }
                }
                // Returns the reader to the element before IsEmptyElement is checked.
                reader.MoveToElement();
            }
            if (!reader.IsEmptyElement) {
                // The loop stops at the first end tag, which relies on the alpha handler and the
                // default list each consuming their whole child.
                while (reader.Read()) {
                    if (reader.NodeType == XmlNodeType.EndElement) {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element) {
                        string nodeName = reader.Name;
                        if (nodeName != null && nodeName == "a:alpha")
                        {
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_shade>(ref this.alpha, reader);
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
