/*
 * Parses a solid fill element and also builds new colour children for it. When reading, all
 * attributes go to LearnAttribute, each of six colour child elements goes to its own field, and
 * other children go to AppendDefaultNodeList. CreateSchemeClr and CreateSrgbClr each build a
 * CT_schemeClr with a val attribute and attach it to this node. Both then call SetModify.
 */
using System.Xml;

namespace JalvoRia.Xlsx
{
     internal class CT_solidFill : XlsxBase
     {
        internal CT_schemeClr hslClr;

        internal CT_schemeClr prstClr;

        internal CT_schemeClr schemeClr;

        internal CT_scrgbClr scrgbClr;

        internal CT_schemeClr srgbClr;

        internal CT_schemeClr sysClr;

        public CT_solidFill()
        {
        }
        public CT_solidFill(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        /// <summary>
        /// Clears all six colour references on the first explicit dispose, then calls the base.
        /// </summary>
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

        internal override bool GetElementData(XmlReader reader) {
            this.SetOriginalNodeName(reader);
            if (reader.HasAttributes) {
                int attributeCount = reader.AttributeCount;
                for (int i = 0; i < attributeCount; i++) {
                    reader.MoveToAttribute(i);
                    this.LearnAttribute(reader.Name, reader.Value, null, false);
                }
                // Returns the reader to the element so IsEmptyElement is tested on it.
                reader.MoveToElement();
            }
            if (!reader.IsEmptyElement) {
                while (reader.Read()) {
                    if (reader.NodeType == XmlNodeType.EndElement) {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element) {
                        // Cases match the prefixed name as written. Every colour except a:scrgbClr
                        // is parsed as a CT_schemeClr. If a colour element repeats, the same field
                        // is passed again.
                        switch (reader.Name) {
                            case "a:srgbClr":
                                GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_schemeClr>(ref this.srgbClr, reader);
                                break;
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

        /// <summary>
        /// Builds a scheme colour child named tagName. Its val defaults to "lt1" and is replaced by
        /// ST_SchemeColorVal.GetName of the solid fill's schemeClr_val when drawValue is non-null
        /// and that value is above zero. With a null drawValue, or a value of 0 or below, val stays
        /// "lt1".
        /// </summary>
        internal CT_schemeClr CreateSchemeClr(string tagName, XlsxDrawValue drawValue) {
            CT_schemeClr mN_schemeClr = new CT_schemeClr();
            // The val attribute object is created before the node is attached, so it exists when
            // the value is set below.
            mN_schemeClr.val = new XlsxBaseAttr();
            mN_schemeClr.SetParent(this, tagName);
            // Passes no reader, so the new node goes to the default node list rather than to one
            // of this type's colour fields.
            this.AppendDefaultNodeList(null, mN_schemeClr, -1, false);
            mN_schemeClr.val.value = "lt1";
            if (drawValue != null && drawValue.solidFill.schemeClr_val > 0)
                mN_schemeClr.val.value = ST_SchemeColorVal.GetName(drawValue.solidFill.schemeClr_val);
            // Registers "val" with the attribute object itself instead of a string value, after
            // the value has been set.
            mN_schemeClr.LearnAttribute("val", null, mN_schemeClr.val, false);
            // Marks this fill as changed once the child and its attribute are in place.
            this.SetModify();
            return mN_schemeClr;
        }

        /// <summary>
        /// Same steps as CreateSchemeClr, but val is set directly from s without any default or
        /// lookup.
        /// </summary>
        internal CT_schemeClr CreateSrgbClr(string tagName, string s) {
            CT_schemeClr mN_schemeClr = new CT_schemeClr();
            mN_schemeClr.val = new XlsxBaseAttr();
            mN_schemeClr.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, mN_schemeClr, -1, false);
            mN_schemeClr.val.value = s;
            mN_schemeClr.LearnAttribute("val", null, mN_schemeClr.val, false);
            this.SetModify();
            return mN_schemeClr;
        }
    }
}
