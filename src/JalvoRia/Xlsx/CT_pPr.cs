/*
 * Parses paragraph properties. Each of eleven named attributes, from algn to rtl, is routed to its
 * own field, and any other attribute goes to LearnAttribute. No child element has a field, so
 * every child is passed to AppendDefaultNodeList. Reading stops at the first end tag, which
 * assumes each child handler consumes its own subtree.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_pPr : XlsxBase
    {
        internal XlsxBaseAttr algn;
        internal XlsxBaseAttr defTabSz;
        internal XlsxBaseAttr eaLnBrk;
        internal XlsxBaseAttr fontAlgn;
        internal XlsxBaseAttr hangingPunct;
        internal XlsxBaseAttr indent;
        internal XlsxBaseAttr latinLnBrk;
        internal XlsxBaseAttr lvl;
        internal XlsxBaseAttr marL;
        internal XlsxBaseAttr marR;
        internal XlsxBaseAttr rtl;
        public CT_pPr(){}
        public CT_pPr(XmlReader reader, XlsxBase parent)
        {
            // The parent is linked before parsing begins.
            this.SetParent(parent, null);
            this.GetElementData(reader);
        }
        /// <summary>
        /// This class holds no child references to clear, so disposal amounts to the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!(this.disposed))
            {
            }
            
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                // The attribute count is read once, and the loop visits indexes 0 to count minus
                // 1.
                int attribute_count = reader.AttributeCount;
                for (int i = 0; i < attribute_count; i++)
                {
                    reader.MoveToAttribute(i);

                    switch (reader.Name)
                    {
                        case "algn":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref algn, reader);
                            break;
                        case "defTabSz":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref defTabSz, reader);
                            break;
                        case "eaLnBrk":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref eaLnBrk, reader);
                            break;
                        case "fontAlgn":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref fontAlgn, reader);
                            break;
                        case "hangingPunct":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref hangingPunct, reader);
                            break;
                        case "indent":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref indent, reader);
                            break;
                        case "latinLnBrk":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref latinLnBrk, reader);
                            break;
                        case "lvl":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref lvl, reader);
                            break;
                        case "marL":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref marL, reader);
                            break;
                        case "marR":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref marR, reader);
                            break;
                        case "rtl":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref rtl, reader);
                            break;
                        default:
                            // Unlisted attributes reach LearnAttribute instead of being lost.
                            this.LearnAttribute(reader.Name, reader.Value);
                            break;

                    }
                }
                // The empty check and child reads below need the reader on the element, not on an
                // attribute.
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            // A self-closing paragraph-properties element has no content, and reading would move
            // into the parent's nodes.
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        // The loop ends at the first end tag, which is the element's own only if
                        // child handlers consumed their content.
                        break;
                    }
                    else if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Every child, whatever its name, is kept through AppendDefaultNodeList.
                        this.AppendDefaultNodeList(reader);
                    }

                }
            }
            return true;
        }

      
    }
}
