/*
 * Models a line-properties node. Parsing stores the algn, cap, cmpd and w attributes, and the
 * solidFill, prstDash, headEnd, tailEnd, noFill and gradFill children matched under the "a"
 * prefix, in fields; head and tail ends are both CT_headEnd. The Create methods build each kind of
 * child from drawValue.ln. Each one sets the child's parent and tag name, registers it with
 * AppendDefaultNodeList, assigns attribute values, records them with LearnAttribute and calls
 * SetModify on this node.
 */
using System.Xml;
using System;

namespace JalvoRia.Xlsx
{
    internal class CT_ln : XlsxBase
    {
        internal XlsxBaseAttr algn;
        internal XlsxBaseAttr cap;
        internal XlsxBaseAttr cmpd;
        internal XlsxBaseAttr w;
        internal CT_solidFill solidFill;
        internal CT_prstDash prstDash;
        internal CT_headEnd headEnd;
        internal CT_headEnd tailEnd;
        internal XlsxBase noFill;
        internal CT_gradFill gradFill;
        public CT_ln() {}
        public CT_ln(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent, null);
            this.GetElementData(reader);
        }
        /// <summary>
        /// Clears child references only on an explicit dispose; base.Dispose is called in every
        /// case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!(this.disposed) && disposing)
            {
                this.solidFill = null;
                this.prstDash = null;
                this.headEnd = null;
                this.tailEnd = null;
                this.noFill = null;
                this.gradFill = null;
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
                        case "algn":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref algn, reader);
                            break;
                        case "cap":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref cap, reader);
                            break;
                        case "cmpd":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref cmpd, reader);
                            break;
                        case "w":
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref w, reader);
                            break;
                        default:
                            // Attributes without a field are still recorded through
                            // LearnAttribute.
                            this.LearnAttribute(reader.Name, reader.Value);
                            break;

                    }
                }
                // IsEmptyElement and Read must start from the element node, not the last attribute
                // visited.
                reader.MoveToElement(); //Moves the reader back to the element node.
            }
            // A self-closing line element has no end tag, so the child loop is skipped to avoid
            // reading past it.
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        // Stops at the first end tag. This works only while each child handler
                        // leaves the reader on that child's end tag.
                        break;
                    }
                    else if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "a:solidFill":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_solidFill>(ref solidFill, reader);
                                break;
                            case "a:prstDash":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_prstDash>(ref prstDash, reader);
                                break;
                            case "a:headEnd":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_headEnd>(ref headEnd, reader);
                                break;
                            case "a:tailEnd":
                                // The tail end is parsed with the same class as the head end,
                                // since both carry type, w and len.
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_headEnd>(ref tailEnd, reader);
                                break;
                            case "a:noFill":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<XlsxBase>(ref noFill, reader);
                                break;
                            case "a:gradFill":
                                this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_gradFill>(ref gradFill, reader);
                                break;
                            default:
                                // Children without a field are kept through AppendDefaultNodeList.
                                this.AppendDefaultNodeList(reader);
                                break;

                        }
                    }

                }
            }
            return true;
        }


        /// <summary>
        /// Builds one colour child from drawValue.ln.solidFill; drawValue, its ln and ln.solidFill
        /// are all dereferenced, so none may be null.
        /// </summary>
        internal CT_solidFill CreateSolidFill(string tagName, XlsxDrawValue drawValue)
        {
            CT_solidFill solidFill = new CT_solidFill(); //c#引用XML数据源时，必须在C#里声明，再逐层赋值，否则会报出'Object not set to an instance of an object.'错误
            
            solidFill.SetParent(this, tagName);
            
            this.AppendDefaultNodeList(null, solidFill);
            // Only one colour child is made. An empty or null srgbClr_val leads to a schemeClr
            // built from drawValue; any non-empty value leads to an srgbClr carrying that value.
            if(!string.IsNullOrEmpty(drawValue.ln.solidFill.srgbClr_val))
            {
                solidFill.srgbClr = solidFill.CreateSrgbClr("a:srgbClr", drawValue.ln.solidFill.srgbClr_val);
            }
            else
            {
                solidFill.schemeClr = solidFill.CreateSchemeClr("a:schemeClr", drawValue);
            }

            // SetModify is called on this line node, not on the new fill.
            this.SetModify();
            return solidFill;
        }


        /// <summary>
        /// Builds an empty noFill child whose only data is its tag name and parent link.
        /// </summary>
        internal XlsxBase CreateNoFill(string tagName, XlsxDrawValue drawValue)
        {
            XlsxBase noFill = new XlsxBase(); //c#引用XML数据源时，必须在C#里声明，再逐层赋值，否则会报出'Object not set to an instance of an object.'错误
            noFill.SetParent(this, tagName);

            this.AppendDefaultNodeList(null, noFill);
            
            this.SetModify();
            return noFill;
        }


        internal CT_prstDash CreatePrstDash(string tagName, XlsxDrawValue drawValue)
        {
            CT_prstDash prstDash = new CT_prstDash(); //c#引用XML数据源时，必须在C#里声明，再逐层赋值，否则会报出'Object not set to an instance of an object.'错误
            // The val attribute object must exist before its value is assigned below.
            prstDash.val = new XlsxBaseAttr();
            
            prstDash.SetParent(this, tagName);

            this.AppendDefaultNodeList(null, prstDash);
            // The dash value is copied unchanged from drawValue.ln.prstDash and is not checked
            // against any list.
            prstDash.val.value = drawValue.ln.prstDash;
            // Records the attribute under the name "val" with the field's own object, so the node
            // and the field share one instance.
            prstDash.LearnAttribute("val", null, prstDash.val);

            this.SetModify();
            return prstDash;
        }

        /// <summary>
        /// Builds a head-end child with type, w and len copied from drawValue.ln.headEnd_type,
        /// headEnd_w and headEnd_len. They are learned in that order.
        /// </summary>
        internal CT_headEnd CreateHeadEnd(string tagName, XlsxDrawValue drawValue)
        {
            CT_headEnd headEnd = new CT_headEnd();  //c#引用XML数据源时，必须在C#里声明，再逐层赋值，否则会报出'Object not set to an instance of an object.'错误
            headEnd.type = new XlsxBaseAttr();
            headEnd.w = new XlsxBaseAttr();
            headEnd.len = new XlsxBaseAttr();
            
            headEnd.SetParent(this, tagName);

            this.AppendDefaultNodeList(null, headEnd);
            headEnd.type.value = drawValue.ln.headEnd_type;
            headEnd.w.value = drawValue.ln.headEnd_w;
            headEnd.len.value = drawValue.ln.headEnd_len;
            headEnd.LearnAttribute("type", null, headEnd.type);
            headEnd.LearnAttribute("w", null, headEnd.w);
            headEnd.LearnAttribute("len", null, headEnd.len);

            this.SetModify();
            return headEnd;
        }
        /// <summary>
        /// Mirrors CreateHeadEnd but reads the tailEnd_type, tailEnd_w and tailEnd_len values; the
        /// node is still a CT_headEnd.
        /// </summary>
        internal CT_headEnd CreateTailEnd(string tagName, XlsxDrawValue drawValue)
        {
            CT_headEnd tailEnd = new CT_headEnd();  //c#引用XML数据源时，必须在C#里声明，再逐层赋值，否则会报出'Object not set to an instance of an object.'错误
            tailEnd.type = new XlsxBaseAttr();
            tailEnd.w = new XlsxBaseAttr();
            tailEnd.len = new XlsxBaseAttr();
            
            tailEnd.SetParent(this, tagName);

            this.AppendDefaultNodeList(null, tailEnd);
            tailEnd.type.value = drawValue.ln.tailEnd_type;
            tailEnd.w.value = drawValue.ln.tailEnd_w;
            tailEnd.len.value = drawValue.ln.tailEnd_len;
            tailEnd.LearnAttribute("type", null, tailEnd.type);
            tailEnd.LearnAttribute("w", null, tailEnd.w);
            tailEnd.LearnAttribute("len", null, tailEnd.len);

            // Marks this line node as changed after the tail end is complete.
            this.SetModify();
            return tailEnd;
        }
    }
}
