/*
 * Parses one gradient stop from an XmlReader. The pos and corresponds attributes get their own
 * fields, and any other attribute goes to LearnAttribute. Each of the six colour child elements is
 * parsed into its own field, and any other child goes to AppendDefaultNodeList. Apart from
 * a:scrgbClr, whose field is typed CT_scrgbClr, the colour fields are all typed CT_schemeClr.
 */
using System.Xml;
namespace JalvoRia.Xlsx
{
    internal class CT_gs : XlsxBase
    {
        internal XlsxBaseAttr pos;

        internal XlsxBaseAttr corresponds;

        internal CT_schemeClr hslClr;

        internal CT_schemeClr prstClr;

        internal CT_schemeClr schemeClr;

        internal CT_scrgbClr scrgbClr;

        internal CT_schemeClr srgbClr;

        internal CT_schemeClr sysClr;

        public CT_gs()
        {
        }

        /// <summary>
        /// Sets the parent first, then parses attributes and children from the reader's current
        /// element.
        /// </summary>
        public CT_gs(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                this.hslClr = null;
                this.prstClr = null;
                this.schemeClr = null;
                this.scrgbClr = null;
                this.srgbClr = null;
                this.sysClr = null;
            }
            base.Dispose(disposing);
        }

        internal override bool GetElementData(XmlReader reader)
        {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                // Takes the attribute count once before the loop, while the reader is still on the
                // element.
                for (int num = reader.AttributeCount, i = 0; i < num; i++)
                {
                    reader.MoveToAttribute(i);
                    string name;
                    if ((name = reader.Name) != null)
                    {
                        // A matching name stores the attribute and continues. A null name, or a
                        // name that is neither pos nor corresponds, falls through to
                        // LearnAttribute below.
                        if (!(name == "pos"))
                        {
                            if (name == "corresponds")
                            {
                                GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.corresponds, reader);
                                continue;
                            }
                        }
                        else
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.pos, reader);
                            continue;
                        }
                    }
                    this.LearnAttribute(reader.Name, reader.Value, null, false);
                }
                // Returns the reader to the element so IsEmptyElement is evaluated for the element
                // and not for an attribute.
                reader.MoveToElement();
            }
            if (!reader.IsEmptyElement)
            {
                // The loop reads until the first end tag, so each child handler must leave the
                // reader past its child's own content.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Cases match the prefixed qualified name, so "a:srgbClr" matches but the
                        // same element under another prefix goes to default. If a colour element
                        // repeats, the same field is passed again.
                        switch (reader.Name)
                        {
                            case "a:hslClr":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_schemeClr>(ref this.hslClr, reader);
                                break;
                            case "a:prstClr":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_schemeClr>(ref this.prstClr, reader);
                                break;
                            case "a:schemeClr":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_schemeClr>(ref this.schemeClr, reader);
                                break;
                            case "a:scrgbClr":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_scrgbClr>(ref this.scrgbClr, reader);
                                break;
                            case "a:srgbClr":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_schemeClr>(ref this.srgbClr, reader);
                                break;
                            case "a:sysClr":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_schemeClr>(ref this.sysClr, reader);
                                break;
                            default:
                                this.AppendDefaultNodeList(reader, null);
                                break;
                        }
                    }
                }
            }
            return true;
        }
     }
 }
