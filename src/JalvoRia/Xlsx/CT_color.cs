// *************************************
// CT_color
// *************************************
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx {
	// *************************************
	// Common: 色定義
	// *************************************
	class CT_color : XlsxBase {
		/// <summary>
		/// Raw attribute text. TagToKey converts it into colorDefine, and KeyToTag converts
		/// colorDefine back into these fields.
		/// </summary>
		internal XlsxBaseAttr _auto;
		internal XlsxBaseAttr indexed;
		internal XlsxBaseAttr rgb;
		internal XlsxBaseAttr theme;
		internal XlsxBaseAttr tint;

		/// <summary>
		/// Parsed form, built by TagToKey and written back by KeyToTag.
		/// </summary>
		internal ColorDefine colorDefine = new ColorDefine();

		// -------------------------------------
		// Constructor
		// -------------------------------------
		public CT_color() : base() {
		}

		// リーダーで作成.
		public CT_color(XmlReader reader, XlsxBase parent)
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
			// Only attributes are read here. Once they are stored, TagToKey converts them.
			SetOriginalNodeName(reader);

			// ノード属性読込
			if(reader.HasAttributes) {
				int attrCount = reader.AttributeCount;
				for(int i = 0; i < attrCount; ++i) {
					reader.MoveToAttribute(i);
					switch(reader.Name) {
					case "auto": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this._auto, reader); break;
					case "indexed": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.indexed, reader); break;
					case "rgb": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.rgb, reader); break;
					case "theme": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.theme, reader); break;
					case "tint": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.tint, reader); break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				reader.MoveToElement();
			}

			TagToKey();

			return true;
		}

		// -------------------------------------
		// タグ要素データを色キーに設定
		// -------------------------------------
		internal void TagToKey() {
			// indexed and theme use uint.Parse, which throws on non-numeric or negative text. The
			// later fields fall back instead.
			if(XlsxBaseAttr.IsValid(indexed)) colorDefine.Set_indexed(uint.Parse(indexed.value));
			if(XlsxBaseAttr.IsValid(theme)) colorDefine.Set_theme(uint.Parse(theme.value));
			if(XlsxBaseAttr.IsValid(_auto)) {
				uint a;
				// If auto is not a number, it is treated as 1. For example, "true" fails TryParse
				// and gives 1.
				if(!uint.TryParse(_auto.value, out a)) a = 1;
				colorDefine.Set_auto(a);
			}
			if(XlsxBaseAttr.IsValid(rgb)) {
				// rgb is hex text, converted by XlsxShared.hexToUint.
				uint rgb_value = XlsxShared.hexToUint(rgb.value);
				colorDefine.Set_rgb(rgb_value);
			}
			if(XlsxBaseAttr.IsValid(tint)) {
				double tint_value;
				// Parsed with invariant culture, so "." is always the decimal point. If parsing
				// fails, TryParse leaves tint_value at 0, and 0 is stored.
				double.TryParse(tint.value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out tint_value);
				colorDefine.Set_tint(tint_value);
			}
		}

		// -------------------------------------
		// 色キーをタグ要素データに設定
		// -------------------------------------
		internal void KeyToTag() {
			// Bits of validFlgs: 1 = indexed, 2 = auto, 4 = rgb, 8 = theme, 16 = tint. Each set
			// bit creates its attribute if needed and registers it through LearnAttribute.
			if((colorDefine.validFlgs & 1u) != 0) {
				if(indexed == null) indexed = new XlsxBaseAttr();
				indexed.value = colorDefine.indexed.ToString();
				LearnAttribute("indexed", null, indexed);
			}
			if((colorDefine.validFlgs & 2u) != 0) {
				if(_auto == null) _auto = new XlsxBaseAttr();
				_auto.value = (!colorDefine._auto) ? "0" : "1";
				LearnAttribute("auto", null, _auto);
			}
			if((colorDefine.validFlgs & 4u) != 0) {
				if(rgb == null) rgb = new XlsxBaseAttr();
				// Written as eight uppercase hex digits. For example, 0xFF0000FF becomes
				// "FF0000FF".
				rgb.value = string.Format("{0:X8}", colorDefine.rgb);
				LearnAttribute("rgb", null, rgb);
			}
			if((colorDefine.validFlgs & 8u) != 0) {
				if(theme == null) theme = new XlsxBaseAttr();
				theme.value = colorDefine.theme.ToString();
				LearnAttribute("theme", null, theme);
			}
			if((colorDefine.validFlgs & 16u) != 0) {
				if(tint == null) tint = new XlsxBaseAttr();
				// Written with 17 fraction digits and invariant culture. For example, -0.25
				// becomes "-0.25000000000000000".
				tint.value = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f17}", colorDefine.tint);
				LearnAttribute("tint", null, tint);
			}
		}
	}
}
