using System;
using System.Xml;

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// This class contains all the simple types that relate to the text used in drawing objects.
	/// </summary>
	/// <remarks>
	/// <para>The following types are defined by this complex type:</para>
	/// <para>txBody Text body Optional This element specifies the text body associated with a particular shape, <xdr:sp>. 
	/// This includes its inset from the parent shape (if applicable), text alignment, and text content. It also includes a
	/// list of text properties to apply to the shape content. This elements body and contents are specified in the DrawingML Framework.
	/// </para>
	/// </remarks>
	internal class CT_txBody : XlsxBase
	{		
		internal CT_bodyPr bodyPr;
		internal CT_lstStyle lstStyle;

		#region Constructor and related methods
		//	Constructor and related methods

        public CT_txBody()
        {
        }

        /// <summary>
        /// Builds the object from a reader positioned on the txBody start element. The parent is
        /// set first.
        /// </summary>
        public CT_txBody(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        #region Standard Method

        protected override void Dispose(bool disposing)
        {
            if (disposed == false)
            {
                if (disposing == true)
                {
                    this.bodyPr = null;
                    this.lstStyle = null;
                }
            }
            base.Dispose(disposing);
        }



        #endregion

        /// <summary>
        /// OpenXml reads data from a file and puts it in a class.
        /// </summary>
        /// <param name="reader">XmlReader</param>
        internal override bool GetElementData(XmlReader reader)
        {

            // change original name
            base.SetOriginalNodeName(reader);

            #region Add Attribute
            // All attributes are kept through LearnAttribute.
            if (reader.HasAttributes == true)
            {						//	Is there an attribute?
                int attCount = reader.AttributeCount;
                for (int i = 0; i < attCount; i++)
                {
                    reader.MoveToAttribute(i);
                    this.LearnAttribute(reader.Name, reader.Value);
                }
                reader.MoveToElement();
            }
            #endregion
            #region Add Element
            if (reader.IsEmptyElement == true)
            {		//	Is there a body?
                return true;
            }
            else
            {
                while (reader.Read() == true)
                {
                    if (reader.NodeType == XmlNodeType.EndElement) break;   //	For when there is no line
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "a:bodyPr": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref bodyPr, reader); break;
                            // a:p can repeat, so paragraphs are collected as child array entries
                            // instead of a single field.
                            case "a:p": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_p>(reader); break;
                            case "a:lstStyle": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref lstStyle, reader); break;
                            default: this.AppendDefaultNodeList(reader); break;
                        }                        
                    }
                }
                return true;
            }
            #endregion
        }

		#endregion

		#region CreateNew
		/// <summary>
		/// Builds one paragraph holding one run and an end-paragraph run.
		/// </summary>
		internal CT_p CreateP(string tagName, XlsxDrawValue drawValue)
		{
            CT_p obj = new CT_p();
            obj.SetParent(this, tagName);
            // The paragraph is added as a child rather than stored in a field, matching how parsed
            // paragraphs are held.
            this.AddChild(obj);			//	Always needed
			// pPr is only added when an alignment string is given.
			if (string.IsNullOrEmpty(drawValue.txBody.writeStringData.align) == false)
			{
                obj.pPr = obj.CreatePPr(drawValue.txBody.writeStringData.align);
			}
			obj.CreateR("a:r", drawValue);
			// endParaRPr is always added after the run.
			obj.CreateEndParaRPr("a:endParaRPr", drawValue);            //	Always needed
            this.SetModify();
            return obj;
        }
        internal CT_lstStyle CreateLstStyle(string tagName, XlsxDrawValue drawValue)
		{
            CT_lstStyle obj = new CT_lstStyle();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);
            this.SetModify();
            return obj;
        }
        internal CT_bodyPr CreateBodyPr(string tagName, XlsxDrawValue drawValue)
		{
            CT_bodyPr obj = new CT_bodyPr();
            obj.wrap = new XlsxBaseAttr();
            obj.rtlCol = new XlsxBaseAttr();
            obj.anchor = new XlsxBaseAttr();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);
            // A vert of zero or less leaves the attribute out entirely.
            if (drawValue.txBody.vert > 0)
            {
                obj.vert = new XlsxBaseAttr();
                obj.vert.value = ST_TextVerticalType.GetName(drawValue.txBody.vert);
                obj.LearnAttribute("vert", null, obj.vert);
            }
            obj.wrap.value = "square";
            obj.rtlCol.value = "0";
            // An anchor of zero or less falls back to "t", top.
            obj.anchor.value = drawValue.txBody.anchor > 0 ? ST_TextAnchoringType.GetName(drawValue.txBody.anchor) : "t";
            obj.LearnAttribute("wrap", null, obj.wrap);
            obj.LearnAttribute("rtlCol", null, obj.rtlCol);
            obj.LearnAttribute("anchor", null, obj.anchor);
            this.SetModify();
            return obj;
        }
        /// <summary>
        /// Reduces the body to one paragraph and that paragraph to one run, then replaces the run's
        /// text with control characters removed. Returns false only when no paragraph exists. A
        /// missing run or text node still returns true with no text changed.
        /// </summary>
        internal bool ChangeString(string newString)
        {
            CT_p obj = (CT_p)KeepOnlyOneChild("a:p");
            if (obj == null) return false;
            CT_r tR = (CT_r)obj.KeepOnlyOneChild("a:r");
            if (tR != null)
            {
                if (tR.t != null)
                {
                    tR.t.nodeValue = XlsxShared.RemoveControlString(newString);
                }
            }
            return true;
        }

		#endregion
	}
}
