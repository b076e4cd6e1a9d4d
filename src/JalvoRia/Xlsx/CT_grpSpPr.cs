/*
 * Parses a group-shape-properties node. The bwMode attribute goes to a field, and the solidFill,
 * noFill and blipFill children, matched only under the "xdr" prefix, go to typed fields. Every
 * other attribute goes to LearnAttribute and every other child goes to AppendDefaultNodeList.
 * Parsing stops at the first end tag, so each child parser is expected to leave the reader on its
 * own end tag.
 */
using System.Xml;


namespace JalvoRia.Xlsx
{
    internal class CT_grpSpPr : XlsxBase
    {
        internal XlsxBaseAttr bwMode;
        internal XlsxBase noFill;
        internal CT_gradFill gradFill;
        internal CT_solidFill solidFill;
        internal CT_xfrm xfrm;
        internal CT_blipFill blipFill;
        public CT_grpSpPr() {}
        public CT_grpSpPr(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent, null);
            this.GetElementData(reader);
        }

        protected override void Dispose(bool disposing)
        {
            // Drops child references only on an explicit dispose; base cleanup always runs.
            if (!(this.disposed) && disposing)
            {
                this.noFill = null;
                this.gradFill = null;
                this.solidFill = null;
                this.xfrm = null;
                this.blipFill = null;
            }
            
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int attribute_count = reader.AttributeCount;
                for (int i = 0; i < attribute_count; i++)
                {
                    reader.MoveToAttribute(i);

                    switch (reader.Name)
                    {
                        case "bwMode":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref bwMode, reader);
                            break;
                        default:
                            this.LearnAttribute(reader.Name, reader.Value);
                            break;

                    }
                }
                // Returns to the element node so that the empty-element check and Read below start
                // from the element, not an attribute.
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            // A self-closing element has no content or end tag, and reading on would step into
            // sibling nodes.
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // Matches the "xdr" prefix; the same children under another prefix
                            // take the default branch.
                            case "xdr:solidFill":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_solidFill>(ref solidFill, reader);
                                break;
                            case "xdr:noFill":
                                // noFill is parsed as a plain XlsxBase, so it holds only what the
                                // base class records.
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<XlsxBase>(ref noFill, reader);
                                break;
                            case "xdr:blipFill":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_blipFill>(ref blipFill, reader);
                                break;
                            default:
                                // Unknown children are kept through AppendDefaultNodeList rather
                                // than discarded.
                                this.AppendDefaultNodeList(reader);
                                break;

                        }
                    }

                }
            }
            return true;
        }
      
    }
}
