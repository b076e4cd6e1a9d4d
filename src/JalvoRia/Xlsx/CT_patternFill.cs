// *************************************
// CT_patternFill
// *************************************
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx {
	// *************************************
	// Common: パターン
	// *************************************
	class CT_patternFill : XlsxBase {
		/// <summary>
		/// patternType is kept as raw text. The two colors are CT_color children that parse their
		/// own attributes.
		/// </summary>
		internal XlsxBaseAttr patternType;
		internal CT_color bgColor;
		internal CT_color fgColor;

		// -------------------------------------
		// Constructor
		// -------------------------------------
		public CT_patternFill()
			: base() {
		}

		// リーダーで作成.
		public CT_patternFill(XmlReader reader, XlsxBase parent)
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
			// Drops both color references before the base disposal.
			if(!disposed) {
				if(disposing) {
					fgColor = null;
					bgColor = null;
				}
			}
			base.Dispose(disposing);
		}


		// -------------------------------------
		// データXMLを要素単位で読み込み
		// -------------------------------------
		internal override bool GetElementData(XmlReader reader) {
			// Reads patternType from the attributes, then the fgColor and bgColor children up to
			// the closing tag.
			SetOriginalNodeName(reader);

			// ノード属性読込
			if(reader.HasAttributes) {
				int attrCount = reader.AttributeCount;
				for(int i = 0; i < attrCount; ++i) {
					reader.MoveToAttribute(i);
					switch(reader.Name) {
					// Any other attribute is recorded through LearnAttribute.
					case "patternType": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.patternType, reader); break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				reader.MoveToElement();
			}

			// ノードを子階層分読込
			if(!reader.IsEmptyElement) {
				while(reader.Read()) {
					if(reader.NodeType == XmlNodeType.EndElement) break;
					if(reader.NodeType != XmlNodeType.Element) continue;
					switch(reader.Name) {
					// Each color child is parsed by CT_color, which fills its colorDefine as it
					// reads.
					case "fgColor": GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_color>(ref fgColor, reader); break;
					case "bgColor": GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_color>(ref bgColor, reader); break;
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
