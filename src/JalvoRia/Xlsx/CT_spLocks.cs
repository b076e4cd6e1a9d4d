/*
 * Parses a shape locks element into eleven lock attribute fields and an optional a:ext child.
 * Known attribute names go to GET_ELEMNTDATA_MACRO_ATTRIBUTES by reference, and others go to
 * LearnAttribute. After the attributes, the reader returns to the element, and an empty element
 * ends the parse. Otherwise child elements are read until the end tag: a:ext is built by the
 * single-child helper and anything else is kept by AppendDefaultNodeList.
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
	internal class CT_spLocks : XlsxBase {
		internal XlsxBaseAttr  noAdjustHandles;
		internal XlsxBaseAttr  noChangeArrowheads;
		internal XlsxBaseAttr  noChangeAspect;
		internal XlsxBaseAttr  noChangeShapeType;
		internal XlsxBaseAttr  noEditPoints;
		internal XlsxBaseAttr  noGrp;
		internal XlsxBaseAttr  noMove;
		internal XlsxBaseAttr  noResize;
		internal XlsxBaseAttr  noRot;
		internal XlsxBaseAttr  noSelect;
		internal XlsxBaseAttr  noTextEdit;

		internal CT_ext	ext;
	

		public CT_spLocks()
		{
		}

		public CT_spLocks(XmlReader reader, XlsxBase parent) {
			SetParent( parent, null );
			GetElementData( reader );
		}

		protected override void Dispose(bool disposing)
		{
			// The ext reference is cleared only when disposing explicitly and not already
			// disposed.
			if ( !disposed && disposing )  {
				ext = null;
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
					case "noAdjustHandles":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref noAdjustHandles, reader );
						break;
					case "noChangeArrowheads":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref noChangeArrowheads, reader );
						break;
					case "noChangeAspect":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref noChangeAspect, reader );
						break;
					case "noChangeShapeType":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref noChangeShapeType, reader );
						break;
					case "noEditPoints":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref noEditPoints, reader );
						break;
					case "noGrp":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref noGrp, reader );
						break;
					case "noMove":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref noMove, reader );
						break;
					case "noResize":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref noResize, reader );
						break;
					case "noRot":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref noRot, reader );
						break;
					case "noSelect":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref noSelect, reader );
						break;
					case "noTextEdit":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref noTextEdit, reader );
						break;
					default :
						LearnAttribute( reader.Name, reader.Value );
						break;
					}
				}
				// This is needed before IsEmptyElement and Read, because while the reader is
				// positioned on an attribute it reports false for IsEmptyElement.
				reader.MoveToElement();
			}
			if ( reader.IsEmptyElement )
				return true;
			// Stops at the first end tag. That tag is this element's own only if each child
			// handler reads its subtree through its end tag. Non-element nodes such as whitespace
			// are ignored.
			while ( reader.Read() ) {
				if ( reader.NodeType == XmlNodeType.EndElement )
					break;
				if ( reader.NodeType == XmlNodeType.Element ) {
					switch ( reader.Name ) {
											case "a:ext":
							this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_ext>( ref ext, reader );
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
