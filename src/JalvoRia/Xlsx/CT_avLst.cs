/*
 * Parses a list element with no attributes of its own. Each attribute goes to LearnAttribute, each
 * a:gd child is collected as CT_gd through the child-array helper, and any other child element
 * goes to AppendDefaultNodeList.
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
	internal class CT_avLst : XlsxBase {

		public CT_avLst() {
		}
		public CT_avLst(XmlReader reader, XlsxBase parent) {
			SetParent( parent, null );
			GetElementData( reader );
		}

		/// <summary>
		/// Has nothing of its own to release, so it only forwards to the base Dispose.
		/// </summary>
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
					LearnAttribute( reader.Name, reader.Value );
				}
				reader.MoveToElement();
			}
			// An empty element has no children and no end tag, so reading on would consume the
			// nodes that follow it.
			if ( reader.IsEmptyElement )
				return true;
			while ( reader.Read() ) {
				if ( reader.NodeType == XmlNodeType.EndElement )
					break;
				if ( reader.NodeType == XmlNodeType.Element ) {
					switch ( reader.Name ) {
												case "a:gd":
							this.GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_gd>( reader );
							break;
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
