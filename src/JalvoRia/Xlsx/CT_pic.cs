using System;
using System.Xml;

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// This class contains all the simple types that relate to the properties of a picture.
	/// </summary>
	/// <remarks>
	/// <para>The following types are defined by this complex type:</para>
	/// <para>pic: Picture Optional This element defines the existence of an image to
	/// be rendered within the drawing canvas. It can either exist on its own,
	/// or can be grouped with other shapes and images to form a more complex shape.</para>
	/// </remarks>
	internal class CT_pic : XlsxBaseDrw
	{		
		#region member fields

		internal XlsxBaseAttr Attributes;

		internal XlsxBaseAttr fPublished;

		internal CT_blipFill blipFill;

		internal CT_nvPicPr nvPicPr;

		internal CT_spPr spPr;

		internal CT_style style;
		#endregion
		#region Constructor and related methods
		//	Constructor and related methods

        public CT_pic()
        {
            optionParam = XlsxDrawType.Picture;
        }

        /// <summary>
        /// optionParam is set before reading here, so it is Picture from the start.
        /// </summary>
        public CT_pic(XmlReader reader, XlsxBase parent)
        {
            optionParam = XlsxDrawType.Picture;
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
                    this.blipFill = null;
                    this.nvPicPr = null;
                    this.spPr = null;
                    this.style = null;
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
            // All attributes, including fPublished, go to LearnAttribute in this class, so the
            // fields above stay unset when reading.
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
                            case "xdr:nvPicPr": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref nvPicPr, reader); break;
                            case "xdr:blipFill": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref blipFill, reader); break;
                            case "xdr:spPr": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref spPr, reader); break;
                            // Children other than nvPicPr, blipFill and spPr are kept as default
                            // nodes.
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
		/// Appended to this picture's list first, then cNvPr and cNvPicPr are created under it.
		/// </summary>
		internal CT_nvPicPr CreateNvPicPr(string tagName, XlsxDrawValue drawValue)
		{
            CT_nvPicPr obj = new CT_nvPicPr();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);          //	first
            obj.cNvPr = obj.CreateCNvPr("xdr:cNvPr", drawValue);
            obj.cNvPicPr = obj.CreateCNvPicPr("xdr:cNvPicPr", drawValue);
            this.SetModify();
            return obj;
        }
        /// <summary>
        /// blip and stretch are always created, so a new picture fills its frame by stretching.
        /// </summary>
        internal CT_blipFill CreateBlipFill(string tagName, XlsxDrawValue drawValue)
		{
            CT_blipFill obj = new CT_blipFill();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);          //	first
            obj.blip = obj.CreateBlip("a:blip", drawValue);
            obj.stretch = obj.CreateStretch("a:stretch", drawValue);
            this.SetModify();
            return obj;
        }
        /// <summary>
        /// Unlike the shape version, a picture's spPr gets only a transform and geometry, with no
        /// fill and no outline.
        /// </summary>
        internal CT_spPr CreateSpPr(string tagName, XlsxDrawValue drawValue)
		{
            CT_spPr obj = new CT_spPr();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);      //	first
            obj.xfrm = obj.CreateXfrm("a:xfrm", drawValue);
            obj.prstGeom = obj.CreatePrstGeom("a:prstGeom", drawValue);            
            this.SetModify();
            return obj;
        }

		#endregion
	}
}
