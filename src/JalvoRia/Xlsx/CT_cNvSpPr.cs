/*
 * Parses a non-visual shape properties element into a txBox attribute field, an a:ext child and an
 * a:spLocks child, with each child built through the single-child helper. Unknown attributes go to
 * LearnAttribute and unknown child elements to AppendDefaultNodeList.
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
	internal class CT_cNvSpPr : XlsxBase {
		internal XlsxBaseAttr  txBox;

		internal CT_ext ext;
		internal CT_spLocks	spLocks;

		public CT_cNvSpPr() {
		}
		public CT_cNvSpPr(XmlReader reader, XlsxBase parent) {
			SetParent( parent, null );
			GetElementData( reader );
		}

		protected override void Dispose(bool disposing)
		{
			// Clears the two child references on the first explicit dispose and leaves the rest to
			// the base class.
			if ( !disposed && disposing )  {
				ext = null;
				spLocks = null;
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
					case "txBox":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref txBox, reader );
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
					// Child names include the a: prefix literally, so the same element written
					// with another prefix falls to the default branch.
					switch ( reader.Name ) {
											case "a:ext":
							this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_ext>( ref ext, reader );
							break;
												case "a:spLocks":
							this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_spLocks>( ref spLocks, reader );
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
