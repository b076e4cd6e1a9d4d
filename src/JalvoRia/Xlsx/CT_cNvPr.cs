/*
 * Parses a non-visual properties element from an XmlReader into a tree node. The id, name, descr
 * and hidden attributes go into their own fields through GET_ELEMNTDATA_MACRO_ATTRIBUTES, and any
 * other attribute goes to LearnAttribute by name and value. Of the child elements only a:extLst
 * gets a field; every other child goes to AppendDefaultNodeList.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
     internal class CT_cNvPr : XlsxBase
     {
        internal XlsxBaseAttr descr;

        internal XlsxBaseAttr hidden;

        internal XlsxBaseAttr id;

        internal XlsxBaseAttr name;

        internal CT_ext ext;

        internal CT_extLst extLst;

        public CT_cNvPr()
        {
        }

        /// <summary>
        /// Links the node to its parent before parsing. The reader must sit on this element's start
        /// tag, because both SetOriginalNodeName and the attribute loop read the current node.
        /// </summary>
        public CT_cNvPr(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                this.ext = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        internal override bool GetElementData(XmlReader reader) {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes) {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++) {
                    reader.MoveToAttribute(i);
                    string attrName = reader.Name;
                    if (attrName == "id") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref id, reader);
                    }
                    else if (attrName == "name") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref name, reader);
                    }
                    else if (attrName == "descr") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref descr, reader);
                    }
                    else if (attrName == "hidden") {
                        GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref hidden, reader);
                    }
                    else {
                        this.LearnAttribute(reader.Name, reader.Value, null, false);
                    }
                }
                // Moves the reader from the last attribute back to the element. IsEmptyElement is
                // false on an attribute node, so skipping this would send an empty element into
                // the child loop below.
                reader.MoveToElement();
            }
            if (!reader.IsEmptyElement)
            {
                // The loop stops at the first end tag it meets. Each child handler must therefore
                // consume its child's whole subtree, or that child's closing tag would end this
                // element early.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        string nodeName = reader.Name;
                        // Names are compared with the prefix as written in the file, so an extLst
                        // under another prefix goes to the default list.
                        if (nodeName != null && nodeName == "a:extLst")
                        {   GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_extLst >(ref this.extLst, reader);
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
