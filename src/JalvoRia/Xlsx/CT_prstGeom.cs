/*
 * Parses a preset geometry element into its prst attribute and an optional a:avLst child, and can
 * also build a new adjust-value list from a drawing value. CreateAvLst turns each set entry among
 * the first five YellowPoints into a CT_gd child with a name and a val formula. It then attaches
 * the list to this element's node list and marks the element modified.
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
	internal class CT_prstGeom : XlsxBase {
		internal XlsxBaseAttr  prst;
	
		internal CT_avLst avLst;

		public CT_prstGeom() {
		}
		public CT_prstGeom(XmlReader reader, XlsxBase parent) {
			SetParent( parent, null );
			GetElementData( reader );
		}

		protected override void Dispose(bool disposing)
		{
			if ( !disposed && disposing )  {
				avLst = null;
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
					case "prst":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES( ref prst, reader );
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
					switch ( reader.Name ) {
											case "a:avLst":
							this.GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_avLst>( ref avLst, reader );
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
		/// int.MaxValue marks an unset point, which is skipped. With YellowPoints {5000, Max, ...},
		/// the single guide is named adj with formula val 5000. With {5000, 2000, Max, ...}, the
		/// guides become adj1 and adj2. YellowPoints must hold at least five entries. The new list
		/// is returned but not stored in the avLst field.
		/// </summary>
		internal CT_avLst CreateAvLst( string tagName, XlsxDrawValue drawValue )
		{
			CT_avLst	avLst = new CT_avLst();
			avLst.SetParent( this, tagName );
			for (int i=0; i<5; ++i ) {
				if (drawValue.YellowPoints[i] != int.MaxValue) {
					CT_gd	gd = new CT_gd();
					gd.name = new XlsxBaseAttr();
					gd.fmla = new XlsxBaseAttr();

					gd.SetParent( avLst, "a:gd" );
					avLst.AddChild( gd );
					if (i == 0 && drawValue.YellowPoints[1] == int.MaxValue) {
						gd.name.value = "adj";
					}
					else {
						gd.name.value = string.Format("adj{0}", i + 1);
					}
					gd.fmla.value = string.Format("val {0}", drawValue.YellowPoints[i]);

					gd.LearnAttribute( "name", null, gd.name );
					gd.LearnAttribute( "fmla", null, gd.fmla );
				}
			}
			AppendDefaultNodeList( null, avLst );

			SetModify();
			return avLst;
		}
	}
}
