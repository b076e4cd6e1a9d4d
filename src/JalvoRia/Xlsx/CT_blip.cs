/*
 * Parses a blip element: the cstate, r:embed and r:link attributes go into fields, every other
 * attribute goes to LearnAttribute, and every child element goes to AppendDefaultNodeList, since
 * no child is recognised by name.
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
	internal class CT_blip : XlsxBase {
		internal XlsxBaseAttr  cstate;
		internal XlsxBaseAttr  r_embed;
		internal XlsxBaseAttr  r_link;
		internal XlsxBaseAttr  m_xmlns_r;

	

		public CT_blip() {
		}

		public CT_blip(XmlReader reader, XlsxBase parent) {
			SetParent( parent, null );
			GetElementData( reader );
		}

		protected override void Dispose(bool disposing)
		{
			if ( !disposed ) {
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
					switch ( reader.Name ) {
					case "cstate":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref cstate, reader );
						break;
					case "r:embed":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref r_embed, reader );
						break;
					case "r:link":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref r_link, reader );
						break;
					// An unprefixed embed attribute is passed to the same r_embed field as
					// r:embed, so both spellings feed one field.
					case "embed":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref r_embed, reader );
						break;
					default :
						LearnAttribute( reader.Name, reader.Value );
						break;
					}
				}
				// MoveToElement puts the reader back on the element. While the reader sits on an
				// attribute, IsEmptyElement reports false, so the check below depends on this
				// step.
				reader.MoveToElement();
			}
			if ( reader.IsEmptyElement )
				return true;
			while ( reader.Read() ) {
				if ( reader.NodeType == XmlNodeType.EndElement )
					break;
				if ( reader.NodeType == XmlNodeType.Element ) {
					switch ( reader.Name ) {
											default :
						AppendDefaultNodeList( reader );
							break;
					}
				}
			}
			return true;
		}
	}
}
