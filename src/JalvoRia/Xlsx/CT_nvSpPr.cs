using System;
using System.Xml;

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// This class contains all the simple types that relate to non-Visual shape properties.
	/// </summary>
	/// <remarks>
	/// <para>The following types are defined by this complex type:
	/// Non-Visual shape properties spPr and nvSpPr
	/// The visual shape structure has a set of non-Visual properties which can be used to further define the meaning
	/// of that shape, as well as set properties that affect how a shape is rendered or interacted with.
	/// The first section of properties are the non-Visual drawing properties. This section includes the id,
	/// name, title, and description of the shape.
	/// These values can be used to uniquely identify the object, provide additional information to an alternate text reader 
	/// or a generating application, as well as set the title of the object which can be used for grouping.
	/// These properties are used for all drawing object types and can also be found in &lt;xdr:pic&gt;, &lt;xdr:graphicFrame&gt;,
	/// and &lt;xdr:cxnSp&gt; types which allow the storage of images, graphical frames, and connectors in drawings.</para>
	/// <para>nvSpPr: Non-Visual Shape Properties Required This element specifies the non-Visual properties for a shape.
	/// These non-Visual properties allow you to specify properties that relate to the location of the shape,
	/// the contents of the shape, as well as any properties which relate to how the user can interact with the shape.</para>
	/// </remarks>
	internal class CT_nvSpPr : XlsxBase
	{		
		internal CT_cNvPr cNvPr;
		internal CT_cNvSpPr cNvSpPr;

		#region Constructor and related methods
		//	Constructor and related methods

        public CT_nvSpPr()
        {
        }

        /// <summary>
        /// Builds the object from a reader positioned on the nvSpPr start element. The parent is
        /// set first.
        /// </summary>
        public CT_nvSpPr(XmlReader reader, XlsxBase parent)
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
                    this.cNvPr = null;
                    this.cNvSpPr = null;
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
            // This element has no attribute fields, so every attribute is passed to LearnAttribute
            // and written back unchanged.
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
            // A self-closing element has no body, so the reader must not advance.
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
                            case "xdr:cNvPr": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref cNvPr, reader); break;
                            case "xdr:cNvSpPr": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref cNvSpPr, reader); break;
                            // Children other than cNvPr and cNvSpPr are kept as default nodes and
                            // survive a save.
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
		/// Every shape created here gets id "0", the name "図 0" and descr "NoName.jpg", whatever
		/// drawValue holds.
		/// </summary>
		internal CT_cNvPr CreateCNvPr(string tagName, XlsxDrawValue drawValue)
		{
            CT_cNvPr obj = new CT_cNvPr();
            obj.id = new XlsxBaseAttr();
            obj.name = new XlsxBaseAttr();
            obj.descr = new XlsxBaseAttr();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);
            // Each attribute object is created before LearnAttribute registers it, so the field
            // and the attribute list share the same instance.
            obj.id.value = "0";                             //	fix value
            obj.name.value = "図 0";                        //	fix value
            obj.descr.value = "NoName.jpg";							//	fix value
            obj.LearnAttribute("id", null, obj.id);
            obj.LearnAttribute("name", null, obj.name);
            obj.LearnAttribute("descr", null, obj.descr);
            this.SetModify();
            return obj;
        }
        /// <summary>
        /// txBox is always "1", so every new shape built here is marked as a text box.
        /// </summary>
        internal CT_cNvSpPr CreateCNvSpPr(string tagName, XlsxDrawValue drawValue)
		{
            CT_cNvSpPr obj = new CT_cNvSpPr();
            obj.txBox = new XlsxBaseAttr();
            obj.SetParent(this, tagName);
            this.AppendDefaultNodeList(null, obj);
            obj.txBox.value = "1";
            obj.LearnAttribute("txBox", null, obj.txBox);
            this.SetModify();
            return obj;
        }

		#endregion
	}
}
