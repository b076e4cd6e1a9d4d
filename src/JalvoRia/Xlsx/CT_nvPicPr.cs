using System;
using System.Xml;

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// This class contains all the simple types that relate to non-Visual picture properties.
	/// </summary>
	/// <remarks>
	/// <para>These non-Visual properties allow you to specify properties that relate to the location of the shape,
	/// the contents of the shape, as well as any properties which relate to how the user can interact with the shape.
	/// The following types are defined by this complex type:</para>
	/// <para>nvPicPr: Non-Visual Picture Properties Required This element specifies the non-Visual properties for the picture.
	/// These properties are to be used by the generating application to determine how certain properties
	/// are to be changed for the picture object in question.</para>
	/// </remarks>
	internal class CT_nvPicPr : XlsxBase
	{		
		internal CT_cNvPicPr cNvPicPr;
		internal CT_cNvPr cNvPr;

		#region Constructor and related methods
		//	Constructor and related methods

        public CT_nvPicPr()
        {
        }

        /// <summary>
        /// Builds the object from a reader positioned on the nvPicPr start element. The parent is
        /// set first.
        /// </summary>
        public CT_nvPicPr(XmlReader reader, XlsxBase parent)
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
                    this.cNvPicPr = null;
                    this.cNvPr = null;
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
            // All attributes go to LearnAttribute, because this element keeps none in fields.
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
                            case "xdr:cNvPicPr": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref cNvPicPr, reader); break;
                            case "xdr:cNvPr": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref cNvPr, reader); break;
                            // Unknown children are kept as default nodes so they are written back.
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
		/// The picture variant writes id "0" with an empty name and descr. The attributes are still
		/// emitted, only with empty values.
		/// </summary>
		internal CT_cNvPr CreateCNvPr(string tagName, XlsxDrawValue drawValue)
		{
            CT_cNvPr obj = new CT_cNvPr();
            obj.id = new XlsxBaseAttr();
            obj.name = new XlsxBaseAttr();
            obj.descr = new XlsxBaseAttr();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);
            obj.id.value = "0";                             //	fix value
            obj.name.value = "";                            //	fix value
            obj.descr.value = "";
            obj.LearnAttribute("id", null, obj.id);
            obj.LearnAttribute("name", null, obj.name);
            obj.LearnAttribute("descr", null, obj.descr);
            this.SetModify();
            return obj;
        }
        /// <summary>
        /// picLocks is always created under cNvPicPr.
        /// </summary>
        internal CT_cNvPicPr CreateCNvPicPr(string tagName, XlsxDrawValue drawValue)
		{
            CT_cNvPicPr obj = new CT_cNvPicPr();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);
            obj.picLocks = obj.CreatePicLocks("a:picLocks", drawValue);
            this.SetModify();
            return obj;
        }

		#endregion
	}
}
