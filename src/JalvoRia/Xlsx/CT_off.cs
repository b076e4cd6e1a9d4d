/*
 * Reads an offset element's x and y attributes into fields, passes any other attribute to
 * LearnAttribute and reads no children.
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
	internal class CT_off : XlsxBase {
		/// <summary>
		/// CT_xfrm.CreateOff fills these from a drawing value's off_x and off_y when it builds a
		/// new offset instead of parsing one.
		/// </summary>
		internal XlsxBaseAttr  x;
		internal XlsxBaseAttr  y;


		public CT_off()
		{
		}

		public CT_off(XmlReader reader, XlsxBase parent) {
			SetParent( parent, null );
			GetElementData( reader );
		}

		internal override bool GetElementData(XmlReader reader )
		{
			SetOriginalNodeName( reader );
			if ( reader.HasAttributes ) {
				int	attrCount = reader.AttributeCount;
				for ( int i = 0 ; i < attrCount ; i++ ) {
					reader.MoveToAttribute( i );
					switch ( reader.Name ) {
					case "x":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref x, reader );
						break;
					case "y":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref y, reader );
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
