/*
 * Reads a guide element by keeping its name and fmla attributes in fields and passing any others
 * to LearnAttribute. No children are read.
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
	internal class CT_gd : XlsxBase {
		/// <summary>
		/// CT_prstGeom.CreateAvLst also fills these directly, with names such as adj or adj2 and
		/// formulas of the form val followed by a number.
		/// </summary>
		internal XlsxBaseAttr  fmla;
		internal XlsxBaseAttr  name;


		public CT_gd()
		{
		}

		public CT_gd(XmlReader reader, XlsxBase parent) {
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
					case "fmla":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref fmla, reader );
						break;
					case "name":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref name, reader );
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
