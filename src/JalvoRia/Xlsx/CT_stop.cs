// *************************************
// CT_stop
// *************************************
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx {
	// *************************************
	// Common: グラデーション色
	// *************************************
	class CT_stop : XlsxBase {
		/// <summary>
		/// position is raw attribute text, and color is the CT_color child.
		/// </summary>
		internal XlsxBaseAttr position;
		internal CT_color color;


		// -------------------------------------
		// Constructor
		// -------------------------------------
		public CT_stop() : base() {
		}

		// リーダーで作成.
		public CT_stop(XmlReader reader, XlsxBase parent)
			: base() {
			//
			SetParent(parent);

			// リーダーからエレメント取得.
			GetElementData(reader);
		}

		// -------------------------------------
		// 解放
		// -------------------------------------
		protected override void Dispose(bool disposing) {
			// Drops the color reference before the base disposal.
			if(!disposed) {
				if(disposing) {
					color = null;
				}
			}
			base.Dispose(disposing);
		}


		// -------------------------------------
		// データXMLを要素単位で読み込み
		// -------------------------------------
		internal override bool GetElementData(XmlReader reader) {
			// Reads position first, then the children up to the closing tag.
			SetOriginalNodeName(reader);

			// ノード属性読込
			if(reader.HasAttributes) {
				int attrCount = reader.AttributeCount;
				for(int i = 0; i < attrCount; ++i) {
					reader.MoveToAttribute(i);
					switch(reader.Name) {
					case "position": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.position, reader); break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				reader.MoveToElement();
			}

			// ノードを子階層分読込
			if(!reader.IsEmptyElement) {
				// A self-closing element is skipped. Otherwise reading stops at the first end
				// element seen.
				while(reader.Read()) {
					if(reader.NodeType == XmlNodeType.EndElement) break;
					if(reader.NodeType != XmlNodeType.Element) continue;
					switch(reader.Name) {
					// color is read into the color field.
					case "color": GET_ELEMNTDATA_MACRO_CHILD_NODE(ref this.color, reader); break;
					default:
						// Unknown children are kept through AppendDefaultNodeList.
						AppendDefaultNodeList(reader, null);
						break;
					}
				}
			}

			return true;
		}
	}
}
