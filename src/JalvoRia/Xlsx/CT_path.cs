/*
 * Parses a path gradient element from an XmlReader. The path attribute goes into a field of the
 * same name, and other attributes go to LearnAttribute. An a:fillToRect child is parsed as a
 * CT_tileRect into fillToRect, and other children go to AppendDefaultNodeList.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_path : XlsxBase
    {
        /// <summary>
        /// Holds the element's path attribute. It is separate from the CT_path type itself and from
        /// the path field of CT_gradFill.
        /// </summary>
        internal XlsxBaseAttr path;

        /// <summary>
        /// Typed CT_tileRect, so it is read with the same b, l, r and t attribute fields as a tile
        /// rectangle.
        /// </summary>
        internal CT_tileRect fillToRect;

        public CT_path()
        {
        }

        public CT_path(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Clears fillToRect on the first explicit dispose, then calls the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                this.fillToRect = null;
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    string attrName = reader.Name;
                    if (attrName != null && attrName == "path")
                    {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.path, reader);
                    }
                    else
                    {
                        this.LearnAttribute(reader.Name, reader.Value, null, false);
                    }
                }
                // Returns the reader to the element, since IsEmptyElement on an attribute node
                // would report false.
                reader.MoveToElement();
            }
            if (!reader.IsEmptyElement) {
                // The loop ends at the first end tag, so the fillToRect handler must consume its
                // own element for this to be the path's closing tag.
                while (reader.Read()) {
                    if (reader.NodeType == XmlNodeType.EndElement) {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element) {
                        string nodeName = reader.Name;
                        if (nodeName != null && nodeName == "a:fillToRect")
                        {
                            GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_tileRect>(ref this.fillToRect, reader);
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
