using System;
using System.Xml;

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// This class contains all the simple types that relate to non-Visual connection properties.
	/// </summary>
	/// <remarks>
	/// <para>The following types are defined by this complex type:</para>
	/// <para>nvCxnSpPr: Non-Visual Connector Shape Properties Required This element specifies the non-Visual properties 
	/// for a connector <xdr:cxnSp>. Non-Visual properties allow the storage of properties associated with the
	/// current shape which can be used for informational purposes by generating applications as well as user interaction properties. 
	/// These properties are non-visual in that these properties do not affect the rendering of the current connector shape.</para>
	/// </remarks>
	internal class CT_cNvCxnSpPr : XlsxBase
	{		
        public CT_cNvCxnSpPr()
        {
        }

        /// <summary>
        /// Builds the object from a reader positioned on the element. The parent is set first.
        /// </summary>
        public CT_cNvCxnSpPr(XmlReader reader, XlsxBase parent)
        {
            this.SetParent(parent);
            this.GetElementData(reader);
        }

        #region Standard Method

        /// <summary>
        /// The class has no fields of its own, so only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            // A self-closing element has no body, so the reader stays put.
            if (reader.IsEmptyElement == true)
            {		//	Is there a body?
                return true;
            }
            else
            {
                while (reader.Read() == true)
                {
                    if (reader.NodeType == XmlNodeType.EndElement) break;   //	For when there is no line
                    // No child is interpreted here. Every child element is kept as a default node
                    // and written back unchanged.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        //	unsupported tag
                        this.AppendDefaultNodeList(reader);
                    }
                }
                return true;
            }
            #endregion
        }
    }
}
