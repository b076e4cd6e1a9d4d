// *************************************
// CT_imageFill
// *************************************
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx {
	// *************************************
	// Common: 画像塗りつぶし
	// *************************************
	class CT_imageFill : XlsxBase {
		/// <summary>
		/// imageId and texture are kept as raw attribute text.
		/// </summary>
		internal XlsxBaseAttr imageId;
		internal XlsxBaseAttr texture;


		// -------------------------------------
		// Constructor
		// -------------------------------------
		public CT_imageFill() : base() {
		}

		// リーダーで作成.
		public CT_imageFill(XmlReader reader, XlsxBase parent)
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
					case "imageId": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.imageId, reader); break;
					// Known attributes go into fields. Any other attribute is recorded through
					// LearnAttribute.
					case "texture": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.texture, reader); break;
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
