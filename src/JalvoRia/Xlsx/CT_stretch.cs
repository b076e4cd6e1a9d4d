/*
 * Parses a stretch element whose only recognised content is an a:fillRect child, kept as a
 * CT_COMMON_has_rect_only. All attributes go to LearnAttribute and other children to
 * AppendDefaultNodeList. CreateFillRect builds a new rectangle with no attributes instead.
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
	internal class CT_stretch : XlsxBase {
		internal CT_COMMON_has_rect_only	fillRect;
	

		public CT_stretch()
		{
		}

		public CT_stretch(XmlReader reader, XlsxBase parent) {
			SetParent( parent, null );
			GetElementData( reader );
		}

		protected override void Dispose(bool disposing)
		{
			if ( !disposed && disposing )  {
				fillRect = null;
			}
			base.Dispose(disposing);
		}

		internal override bool GetElementData(XmlReader reader )
		{
			SetOriginalNodeName( reader );
			if ( reader.HasAttributes ) {
				int attrCount = reader.AttributeCount;
				for ( int i = 0 ; i < attrCount ; i++ ) {
					reader.MoveToAttribute( i );
					LearnAttribute( reader.Name, reader.Value );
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
											case "a:fillRect":
							this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_rect_only>( ref fillRect, reader );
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
		/// The rectangle is parented under tagName and appended to this element's node list, and
		/// the element is marked modified. The rectangle gets no b, l, r or t values, and the
		/// fillRect field is not set here.
		/// </summary>
		internal CT_COMMON_has_rect_only CreateFillRect( string tagName, XlsxDrawValue drawValue )
		{
			CT_COMMON_has_rect_only	rect = new CT_COMMON_has_rect_only();
			rect.SetParent( this, tagName );
			AppendDefaultNodeList( null, rect );

			SetModify();
			return rect;
		}
	}
}
