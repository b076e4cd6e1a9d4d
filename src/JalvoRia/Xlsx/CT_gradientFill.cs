// *************************************
// CT_gradientFill
// *************************************
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx {
	// *************************************
	// Common: グラデーション
	// *************************************
	class CT_gradientFill : XlsxBase {
		/// <summary>
		/// The gradient attributes are kept as raw text and are not converted into numbers here.
		/// </summary>
		internal XlsxBaseAttr bottom;
		internal XlsxBaseAttr degree;
		internal XlsxBaseAttr left;
		internal XlsxBaseAttr right;
		internal XlsxBaseAttr top;
		internal XlsxBaseAttr type;
		internal CT_stop stop;

		// -------------------------------------
		// Constructor
		// -------------------------------------
		public CT_gradientFill() : base() {
		}

		// リーダーで作成.
		public CT_gradientFill(XmlReader reader, XlsxBase parent)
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
			// Drops the stop reference before the base disposal.
			if(!disposed) {
				if(disposing) {
					stop = null;
				}
			}
			base.Dispose(disposing);
		}


		// -------------------------------------
		// データXMLを要素単位で読み込み
		// -------------------------------------
		internal override bool GetElementData(XmlReader reader) {
			// Reads the attributes first, then the child elements up to the closing tag.
			SetOriginalNodeName(reader);

			// ノード属性読込
			if(reader.HasAttributes) {
				int attrCount = reader.AttributeCount;
				for(int i = 0; i < attrCount; ++i) {
					reader.MoveToAttribute(i);
					switch(reader.Name) {
					// The six known attributes go into fields. Any other attribute is kept through
					// LearnAttribute.
					case "top": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.top, reader); break;
					case "left": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.left, reader); break;
					case "right": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.right, reader); break;
					case "bottom": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.bottom, reader); break;
					case "type": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.type, reader); break;
					case "degree": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.degree, reader); break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				// Returns to the element node before the child loop checks IsEmptyElement.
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
					// Each stop element is read as a separate CT_stop array child.
					case "stop": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_stop>(reader); break;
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
