/*
 * Parses a text body properties element into nineteen attribute fields and two optional child
 * nodes, scene3d and sp3d. Attributes are matched by exact name: each known one is passed by
 * reference to GET_ELEMNTDATA_MACRO_ATTRIBUTES, and any unknown one is kept through
 * LearnAttribute. Children are then read until the element's end tag. a:scene3d and a:sp3d are
 * built through the single-child helper, and any other element is appended through
 * AppendDefaultNodeList. Dispose drops the two child references before the base class runs its own
 * cleanup.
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
	internal class CT_bodyPr : XlsxBase {
		internal XlsxBaseAttr  anchor;
		internal XlsxBaseAttr  anchorCtr;
		internal XlsxBaseAttr  bIns;
		internal XlsxBaseAttr  compatLnSpc;
		internal XlsxBaseAttr  forceAA;
		internal XlsxBaseAttr  fromWordArt;
		internal XlsxBaseAttr  horzOverflow;
		internal XlsxBaseAttr  lIns;
		internal XlsxBaseAttr  numCol;
		internal XlsxBaseAttr  rIns;
		internal XlsxBaseAttr  rot;
		internal XlsxBaseAttr  rtlCol;
		internal XlsxBaseAttr  spcCol;
		internal XlsxBaseAttr  spcFirstLastPara;
		internal XlsxBaseAttr  tIns;
		internal XlsxBaseAttr  upright;
		internal XlsxBaseAttr  vert;
		internal XlsxBaseAttr  vertOverflow;
		internal XlsxBaseAttr  wrap;

		/// <summary>
		/// These start as null and are passed by reference to the child-node helper when a:sp3d or
		/// a:scene3d is met.
		/// </summary>
		internal CT_sp3d	sp3d;
		internal CT_scene3d	scene3d;
	

		public CT_bodyPr()
		{
		}

		public CT_bodyPr(XmlReader reader, XlsxBase parent) {
			SetParent( parent, null );
			GetElementData( reader );
		}

		protected override void Dispose(bool disposing)
		{
			// The references are cleared only on an explicit dispose and only the first time,
			// while base.Dispose runs in every case.
			if ( !disposed && disposing )  {
				sp3d  = null;
				scene3d  = null;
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
					// Names are compared as written, prefix included. The order of the cases
					// doesn't matter, because each name maps to one field.
					switch ( reader.Name ) {
					case "anchor":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref anchor, reader );
						break;
					case "anchorCtr":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref anchorCtr, reader );
						break;
					case "wrap":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref wrap, reader );
						break;
					case "bIns":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref bIns, reader );
						break;
					case "lIns":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref lIns, reader );
						break;
					case "rIns":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref rIns, reader );
						break;
					case "tIns":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref tIns, reader );
						break;
					case "rtlCol":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref rtlCol, reader );
						break;
					case "rot":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref rot, reader );
						break;
					case "vert":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref vert, reader );
						break;
					case "compatLnSpc":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref compatLnSpc, reader );
						break;
					case "forceAA":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref forceAA, reader );
						break;
					case "fromWordArt":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref fromWordArt, reader );
						break;
					case "horzOverflow":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref horzOverflow, reader );
						break;
					case "numCol":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref numCol, reader );
						break;
					case "spcCol":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref spcCol, reader );
						break;
					case "spcFirstLastPara":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref spcFirstLastPara, reader );
						break;
					case "upright":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref upright, reader );
						break;
					case "vertOverflow":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref vertOverflow, reader );
						break;
					default :
						LearnAttribute( reader.Name, reader.Value );
						break;
					}
				}
				reader.MoveToElement();
			}
			// Returns before the loop for an empty element, which has no end tag of its own.
			if ( reader.IsEmptyElement )
				return true;
			// The first EndElement met is taken as this element's close. That holds only while
			// each child handler reads its own subtree through its end tag. Text, whitespace and
			// comment nodes are skipped.
			while ( reader.Read() ) {
				if ( reader.NodeType == XmlNodeType.EndElement )
					break;
				if ( reader.NodeType == XmlNodeType.Element ) {
					switch ( reader.Name ) {
												case "a:scene3d":
							this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_scene3d>( ref scene3d, reader );
							break;
						case "a:sp3d":
							this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_sp3d>( ref sp3d, reader );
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
