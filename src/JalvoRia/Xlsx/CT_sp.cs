using System;
using System.Xml;

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// This class contains all the simple types that relate to a shape.
	/// </summary>
	/// <remarks>
	/// <para>The following types are defined by this complex type:</para>
	/// <para>sp: Shape Optional This element specifies the existence of a single shape.
	/// It is analogous and equivalent to the &lt;p:sp&gt; (Shape) element in the DrawingML Framework.
	/// The shape is the most fundamental entity in a drawing. It defines a geometric object with a visual representation and anchor points
	/// that can be connected to other shape elements using connectors.
	/// </para>
	/// </remarks>
	internal class CT_sp : XlsxBaseDrw
	{		
		#region member fields

		internal XlsxBaseAttr fLocksText;

		internal XlsxBaseAttr fPublished;

		internal XlsxBaseAttr macro;

		internal XlsxBaseAttr textlink;

		internal CT_nvSpPr nvSpPr;

		internal CT_spPr spPr;

		internal CT_style style;

		internal CT_txBody txBody;
		#endregion
		#region Constructor and related methods
		//	Constructor and related methods

        public CT_sp()
        {
            optionParam = XlsxDrawType.Shape;
        }

        /// <summary>
        /// Builds the object from a reader. optionParam is set after reading, so it is Shape no
        /// matter what parsing did.
        /// </summary>
        public CT_sp(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
            this.optionParam = XlsxDrawType.Shape;
        }

        #region Standard Method

        protected override void Dispose(bool disposing)
        {
            if (disposed == false)
            {
                if (disposing == true)
                {
                    this.nvSpPr = null;
                    this.spPr = null;
                    this.style = null;
                    this.txBody = null;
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
            // Four known attributes get their own fields. Any other attribute is kept through
            // LearnAttribute.
            if (reader.HasAttributes == true)
            {						//	Is there an attribute?
                int attCount = reader.AttributeCount;
                for (int i = 0; i < attCount; i++)
                {
                    reader.MoveToAttribute(i);
                    switch (reader.Name)
                    {
                        case "fLocksText": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref fLocksText, reader); break;
                        case "fPublished": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref fPublished, reader); break;
                        case "macro": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref macro, reader); break;
                        case "textlink": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref textlink, reader); break;
                        default: this.LearnAttribute(reader.Name, reader.Value); break;
                    }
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
                            case "xdr:nvSpPr": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref nvSpPr, reader); break;
                            case "xdr:spPr": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref spPr, reader); break;
                            case "xdr:style": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref style, reader); break;
                            case "xdr:txBody": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref txBody, reader); break;
                            // Unknown children such as extension lists are kept as default nodes.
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
		/// Builds the new child bottom-up: it is appended to this element's list first, then its
		/// own children are created under it.
		/// </summary>
		internal CT_nvSpPr CreateNvSpPr(string tagName, XlsxDrawValue drawValue)
		{
            CT_nvSpPr obj = new CT_nvSpPr();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);          //	first
            obj.cNvPr = obj.CreateCNvPr("xdr:cNvPr", drawValue);
            obj.cNvSpPr = obj.CreateCNvSpPr("xdr:cNvSpPr", drawValue);
            this.SetModify();
            return obj;
        }
        internal CT_spPr CreateSpPr(string tagName, XlsxDrawValue drawValue)
		{
            CT_spPr obj = new CT_spPr();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);      //	first
            obj.xfrm = obj.CreateXfrm("a:xfrm", drawValue);
            obj.prstGeom = obj.CreatePrstGeom("a:prstGeom", drawValue);
			// Exactly one of noFill and solidFill is created for the shape body.
			if (drawValue.isNoFill)
			{
                obj.noFill = obj.CreateNoFill("a:noFill", drawValue);
			}
			else
			{
                obj.solidFill = obj.CreateSolidFill("a:solidFill", drawValue);
			}
			// The outline is always created. Its fill follows ln.isNoFill, which is separate from
			// the shape's own isNoFill.
			obj.ln = obj.CreateLn("a:ln", drawValue);
			
            this.SetModify();
            return obj;
        }
        internal CT_txBody CreateTxBody(string tagName, XlsxDrawValue drawValue)
		{
            CT_txBody obj = new CT_txBody();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);          //	first
            obj.bodyPr = obj.CreateBodyPr("a:bodyPr", drawValue);
            obj.lstStyle = obj.CreateLstStyle("a:lstStyle", drawValue);
			// CreateP adds the paragraph to the body itself, so its return value is not stored.
			obj.CreateP("a:p", drawValue);
            this.SetModify();
            return obj;
        }
        internal CT_style CreateStyle(string tagName, XlsxDrawValue drawValue)
		{
            CT_style obj = new CT_style();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);          //	first
            // All four style references are created, each under its own tag name.
            obj.lnRef = obj.CreateLnRef("a:lnRef", drawValue);
            obj.fillRef = obj.CreateLnRef("a:fillRef", drawValue);
            obj.effectRef = obj.CreateLnRef("a:effectRef", drawValue);
            obj.fontRef = obj.CreateFontRef("a:fontRef", drawValue);
            this.SetModify();
            return obj;
        }

		#endregion
	}
}
