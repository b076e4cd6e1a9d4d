/*
 * Reads a rectangle element whose only recognised content is the four attributes b, l, r and t,
 * each kept in its own field, while every other attribute is handed to LearnAttribute by name and
 * value. Child nodes are never read here.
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
	internal class CT_COMMON_has_rect_only : XlsxBase {
		internal XlsxBaseAttr  b;
		internal XlsxBaseAttr  l;
		internal XlsxBaseAttr  r;
		internal XlsxBaseAttr  t;


		public CT_COMMON_has_rect_only()
		{
		}

		public CT_COMMON_has_rect_only(XmlReader reader, XlsxBase parent) {
			SetParent( parent, null );
			GetElementData( reader );
		}

		/// <summary>
		/// Reads attributes only and ends with the reader back on the element node, so any children
		/// are left unread for the caller.
		/// </summary>
		internal override bool GetElementData(XmlReader reader )
		{
			SetOriginalNodeName( reader );
			if ( reader.HasAttributes ) {
				int	attrCount = reader.AttributeCount;
				for ( int i = 0 ; i < attrCount ; i++ ) {
					reader.MoveToAttribute( i );
					switch ( reader.Name ) {
					case "b":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref b, reader );
						break;
					case "l":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref l, reader );
						break;
					case "r":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref r, reader );
						break;
					case "t":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref t, reader );
						break;
					default :
						LearnAttribute( reader.Name, reader.Value );
						break;
					}
				}
				reader.MoveToElement();
			}
			return true;
		}
	}
}
