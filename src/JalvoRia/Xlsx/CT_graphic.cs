/*
 * Reads a graphic element. All attributes go to LearnAttribute, and each a:graphicData child goes
 * to the array helper, which is given no field. No child is therefore held in a field of this
 * class, and other children go to AppendDefaultNodeList.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx
{
    internal class CT_graphic : XlsxBase
    {

        public CT_graphic()
        {
        }

        public CT_graphic(XmlReader reader, XlsxBase parent)
        {
            SetParent(parent);
            GetElementData(reader);
        }

        #region IDisposable ɂ鐮f

        /// <summary>
        /// Adds no cleanup of its own and passes straight to the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
                        default :
                        {
                            LearnAttribute(reader.Name, reader.Value);
                            break;
                        }
                    }
                }
                reader.MoveToElement();
            }
            // A self-closing graphic has no children and no end tag, so parsing stops with the
            // reader still on it.
            if (reader.IsEmptyElement) return true;
            while(reader.Read())
            {
                // The first end tag met is taken as this element's end, so each child must have
                // been read through to its own end.
                if(reader.NodeType==XmlNodeType.EndElement) return true;
                if(reader.NodeType==XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "a:graphicData":
                        {
							// Unlike the ref-field helper, this call names only the type, so
							// several a:graphicData children can be taken without overwriting a
							// field.
							GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_graphicData>(reader);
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
    }
}
