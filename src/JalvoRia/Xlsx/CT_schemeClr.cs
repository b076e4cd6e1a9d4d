/*
 * Reads a scheme colour element. Its val attribute gets a field of its own, and the a:shade,
 * a:alpha, a:lumMod and a:lumOff children are all parsed by the one leaf type CT_shade into four
 * separate fields, so only the tag decides which field a child fills. CreateShade builds such a
 * leaf from nothing, registers it, gives it an empty val and marks this node modified.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_schemeClr : XlsxBase
    {
        internal XlsxBaseAttr val;
        internal CT_shade shade;
        internal CT_shade alpha;
        internal CT_shade lumMod;
        internal CT_shade lumOff;

        public CT_schemeClr()
        {
        }

        public CT_schemeClr(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }

        #region IDisposable ɂ鐮f

        /// <summary>
        /// The four child references are dropped only when disposing and not yet disposed;
        /// base.Dispose runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (! disposed)
            {
                if (disposing)
                {
					shade = null;
					alpha = null;
					lumMod = null;
					lumOff = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        // 親を取得して自分セット してから reader から情報収集
        internal override bool GetElementData(XmlReader reader)
        {
            SetOriginalNodeName(reader);
            if (reader.HasAttributes)
            {
                int i;
                int j = reader.AttributeCount;
                for (i = 0; i < j; i++)
                {
                    reader.MoveToAttribute(i);
                    switch(reader.Name)
                    {
                        case "val" :
                        {
                            GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref val, reader);
                            break;
                        }
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                reader.MoveToElement();
            }
            // A self-closing scheme colour has no modifiers and no end tag, so parsing stops here.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        // All four cases build the same type. Any other modifier tag goes to the
                        // default case and gets no field.
                        case "a:shade":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_shade>(ref shade, reader);
						    break;
						}
                        case "a:alpha":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_shade>(ref alpha, reader);
						    break;
						}
                        case "a:lumMod":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_shade>(ref lumMod, reader);
						    break;
						}
                        case "a:lumOff":
                        {
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_shade>(ref lumOff, reader);
						    break;
						}
                        default :
                        {
							AppendDefaultNodeList(reader);
							break;
						}
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a new leaf named tagName whose val is an empty string. It is not assigned to
        /// shade, alpha, lumMod or lumOff here, so a caller that wants it reachable through one of
        /// them must assign it.
        /// </summary>
        internal CT_shade CreateShade(string tagName)
        {
            CT_shade value = new CT_shade();
			value.val = new XlsxBaseAttr();
            value.SetParent(this, tagName);
			// 最初に登録
			AppendDefaultNodeList(null, value);
			// Set after the leaf is registered and before LearnAttribute, so the object handed
			// over below already holds the empty string.
			value.val.value = "";
            // Registers the very XlsxBaseAttr held in value.val under the name val, with null
            // passed as the text.
            value.LearnAttribute("val", null, value.val);
			// Marks this scheme colour as changed, not the new leaf.
			SetModify();

            return value;
        }
    }
}
