/*
 * Parses a transform element into flipH, flipV and rot attribute fields and optional a:ext and
 * a:off children, and builds new offset or extent children from a drawing value. CreateOff and
 * CreateExt follow one pattern: create the node and its two attributes, and parent the node under
 * tagName. They then append it to this element's node list, set the attribute text from the
 * drawing value, register each attribute with LearnAttribute and mark the element modified.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace JalvoRia.Xlsx
{
  /// <summary>
  /// このコードはツールで作成されました。
  /// 変更すると、正しく動作しなくなる可能性があります。
  /// </summary>
	internal class CT_xfrm : XlsxBase {
		internal XlsxBaseAttr  flipH;
		internal XlsxBaseAttr  flipV;
		internal XlsxBaseAttr  rot;

		internal CT_ext	ext;
		internal CT_off	off;
	

		public CT_xfrm()
		{
		}

		public CT_xfrm(XmlReader reader, XlsxBase parent) {
			SetParent( parent, null );
			GetElementData( reader );
		}

		protected override void Dispose(bool disposing)
		{
			if ( !disposed && disposing )  {
				ext = null;
				off = null;
			}
			base.Dispose(disposing);
		}

		internal override bool GetElementData(XmlReader reader )
		{
			SetOriginalNodeName( reader );
			if ( reader.HasAttributes ) {
				int	attrCount = reader.AttributeCount;
				for ( int i = 0 ; i < attrCount ; i++ ) {
					reader.MoveToAttribute( i );
					switch ( reader.Name ) {
					case "flipH":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref flipH, reader );
						break;
					case "flipV":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref flipV, reader );
						break;
					case "rot":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref rot, reader );
						break;
					default :
						LearnAttribute( reader.Name, reader.Value );
						break;
					}
				}
				reader.MoveToElement();
			}
			if ( reader.IsEmptyElement )
				return true;
			while ( reader.Read() ) {
				if ( reader.NodeType == XmlNodeType.EndElement )
					break;
				if ( reader.NodeType == XmlNodeType.Element ) {
					switch ( reader.Name ) {
												case "a:ext":
							this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_ext>( ref ext, reader );
							break;
						case "a:off":
							this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_off>( ref off, reader );
							break;
						default :
						AppendDefaultNodeList( reader );
							break;
					}
				}
			}
			return true;
		}


		/// <summary>
		/// The x and y attributes are created before they are handed to LearnAttribute. Their text
		/// comes from off_x and off_y through ToString. The new node isn't stored in the off field
		/// here.
		/// </summary>
		internal CT_off CreateOff( string tagName, XlsxDrawValue drawValue )
		{
			CT_off	newOff = new CT_off();
			newOff.x = new XlsxBaseAttr();
			newOff.y = new XlsxBaseAttr();
			newOff.SetParent( this, tagName );
			AppendDefaultNodeList( null, newOff );

			newOff.x.value = drawValue.off_x.ToString();
			newOff.y.value = drawValue.off_y.ToString();
			newOff.LearnAttribute( "x", null, newOff.x );
			newOff.LearnAttribute( "y", null, newOff.y );

			SetModify();
			return newOff;
		}

		/// <summary>
		/// Takes the same steps as CreateOff, writing cx and cy from ext_cx and ext_cy. The ext
		/// field is left as it was.
		/// </summary>
		internal CT_ext CreateExt( string tagName, XlsxDrawValue drawValue )
		{
			CT_ext	newExt = new CT_ext();
			newExt.cx = new XlsxBaseAttr();
			newExt.cy = new XlsxBaseAttr();
			newExt.SetParent( this, tagName );
			AppendDefaultNodeList( null, newExt );

			newExt.cx.value = drawValue.ext_cx.ToString();
			newExt.cy.value = drawValue.ext_cy.ToString();
			newExt.LearnAttribute( "cx", null, newExt.cx );
			newExt.LearnAttribute( "cy", null, newExt.cy );

			SetModify();
			return newExt;
		}
	}
}
