// *************************************
// CT_protection
// *************************************
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx {
	// *************************************
	// [xf]node: 表示保護
	// *************************************
	class CT_protection : XlsxBase {
		/// <summary>
		/// hidden and locked are kept as raw attribute text.
		/// </summary>
		internal XlsxBaseAttr hidden;
		internal XlsxBaseAttr locked;

		// -------------------------------------
		// Constructor
		// -------------------------------------
		public CT_protection()
			: base() {
		}

		// リーダーで作成.
		public CT_protection(XmlReader reader, XlsxBase parent)
			: base() {
			//
			SetParent(parent);

			// リーダーからエレメント取得.
			GetElementData(reader);
		}

		// -------------------------------------
		// データXMLを要素単位で読み込み
		// -------------------------------------
		internal override bool GetElementData(XmlReader reader) {
			// Only attributes are read. This method has no child-element loop.
			SetOriginalNodeName(reader);

			// ノード属性読込
			if(reader.HasAttributes) {
				int attrCount = reader.AttributeCount;
				for(int i = 0; i < attrCount; ++i) {
					reader.MoveToAttribute(i);
					switch(reader.Name) {
					// Known attributes go into fields. Any other attribute is recorded through
					// LearnAttribute.
					case "hidden": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.hidden, reader); break;
					case "locked": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.locked, reader); break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				// Returns the reader to the element node after the attributes.
				reader.MoveToElement();
			}

			return true;
		}
	}
}
