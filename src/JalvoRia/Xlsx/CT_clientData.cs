/*
 * Reads a client data element derived from XlsxBaseDrw. It keeps the fLocksWithSheet and
 * fPrintsWithSheet attributes in fields and hands any other attribute to LearnAttribute.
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
	internal class CT_clientData : XlsxBaseDrw {
		internal XlsxBaseAttr  fLocksWithSheet;
		internal XlsxBaseAttr fPrintsWithSheet;

		public CT_clientData()
		{
		}

		public CT_clientData(XmlReader reader, XlsxBase parent) {
			SetParent( parent, null );
			GetElementData( reader );
		}

		/// <summary>
		/// Looks at attributes only and returns with the reader on the element node, so child
		/// content is not consumed here.
		/// </summary>
		internal override bool GetElementData(XmlReader reader )
		{
			SetOriginalNodeName( reader );
			if ( reader.HasAttributes ) {
				int	attrCount = reader.AttributeCount;
				for ( int i = 0 ; i < attrCount ; i++ ) {
					reader.MoveToAttribute( i );
					switch ( reader.Name ) {
					case "fLocksWithSheet":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref fLocksWithSheet, reader );
						break;
					case "fPrintsWithSheet":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref fPrintsWithSheet, reader );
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
