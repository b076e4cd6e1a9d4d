/*
 * Models a line-reference node: an idx attribute and a colour child, each colour kind matched
 * under the "a" prefix and kept in its own field. The srgbClr, hslClr, prstClr and sysClr children
 * are all parsed with CT_schemeClr, while scrgbClr has its own class. The Create methods add
 * scrgbClr or schemeClr children with fixed zero values, register them with AppendDefaultNodeList
 * and mark this node changed.
 */
using System.Xml;
using System;

namespace JalvoRia.Xlsx
{
    internal class CT_lnRef : XlsxBase
    {
        internal XlsxBaseAttr idx;
        internal CT_schemeClr schemeClr;
        internal CT_scrgbClr scrgbClr;
        internal CT_schemeClr srgbClr;
        internal CT_schemeClr hslClr;
        internal CT_schemeClr prstClr;
        internal CT_schemeClr sysClr;
        public CT_lnRef() {}
        public CT_lnRef(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent, null);
            this.GetElementData(reader);
        }

        protected override void Dispose(bool disposing)
        {
            // Colour child references are cleared only on an explicit dispose; the base class
            // always cleans up after.
            if (!(this.disposed) && disposing)
            {
                this.schemeClr = null;
                this.scrgbClr = null;
                this.srgbClr = null;
                this.hslClr = null;
                this.prstClr = null;
                this.sysClr = null;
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
                        case "idx":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref idx, reader);
                            break;
                        default:
                            // Any attribute other than idx goes to LearnAttribute.
                            this.LearnAttribute(reader.Name, reader.Value);
                            break;

                    }
                }
                // The reader returns to the element so the empty check and child loop start from
                // the element node.
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            // A self-closing element has no children and no end tag to stop at.
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        // The first end tag ends the loop, which relies on each colour parser
                        // consuming its own subtree.
                        break;
                    }
                    else if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "a:schemeClr":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_schemeClr>(ref schemeClr, reader);
                                break;
                            case "a:scrgbClr":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_scrgbClr>(ref scrgbClr, reader);
                                break;
                            case "a:srgbClr":
                                // This colour is read with the CT_schemeClr parser, so its
                                // attributes are handled the way that class handles them.
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_schemeClr>(ref srgbClr, reader);
                                break;
                            case "a:hslClr":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_schemeClr>(ref hslClr, reader);
                                break;
                            case "a:prstClr":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_schemeClr>(ref prstClr, reader);
                                break;
                            case "a:sysClr":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_schemeClr>(ref sysClr, reader);
                                break;
                            default:
                                // Unmatched children are kept through AppendDefaultNodeList.
                                this.AppendDefaultNodeList(reader);
                                break;

                        }
                    }

                }
            }
            return true;
        }


        /// <summary>
        /// Builds an scrgbClr child with all three channels fixed. For example, the result carries
        /// r="0", g="0" and b="0" regardless of caller state.
        /// </summary>
        internal CT_scrgbClr CreateScrgbClr(string tagName)
        {
            CT_scrgbClr scrgbClr = new CT_scrgbClr();  //c#引用XML数据源时，必须在C#里声明，再逐层赋值，否则会报出'Object not set to an instance of an object.'错误
            scrgbClr.r = new XlsxBaseAttr();
            scrgbClr.g = new XlsxBaseAttr();
            scrgbClr.b = new XlsxBaseAttr();
            
            scrgbClr.SetParent(this, tagName);

            this.AppendDefaultNodeList(null, scrgbClr);

            scrgbClr.r.value = "0";
            scrgbClr.g.value = "0";
            scrgbClr.b.value = "0";
            // The attributes are learned in r, g, b order with the same objects held in the
            // fields.
            scrgbClr.LearnAttribute("r", null, scrgbClr.r);
            scrgbClr.LearnAttribute("g", null, scrgbClr.g);
            scrgbClr.LearnAttribute("b", null, scrgbClr.b);

            this.SetModify();
            return scrgbClr;
        }

        /// <summary>
        /// Builds a schemeClr child whose val is always "0", whatever drawValue holds.
        /// </summary>
        internal CT_schemeClr CreateSchemeClr(string tagName, XlsxDrawValue drawValue)
        {
            CT_schemeClr schemeClr = new CT_schemeClr(); //c#引用XML数据源时，必须在C#里声明，再逐层赋值，否则会报出'Object not set to an instance of an object.'错误 
            schemeClr.val = new XlsxBaseAttr();

            schemeClr.SetParent(this, tagName);

            this.AppendDefaultNodeList(null, schemeClr);
            schemeClr.val.value = "0";
            schemeClr.LearnAttribute("val", null, schemeClr.val);

            // Marks this reference node changed once the child and its attribute are in place.
            this.SetModify();
            return schemeClr;
        }
    }
}
