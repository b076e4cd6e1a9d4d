/*
 * Reads a t text element. Every attribute is passed to LearnAttribute, and the element's text is
 * passed through XlsxShared.SetControlString into nodeValue. Element children are not parsed into
 * nodes.
 */
using System.Xml;
using System.IO.Compression;

namespace JalvoRia.Xlsx {
	internal class CT_t : XlsxBase {

		public CT_t()
			: base() {
			return;
		}

		public CT_t(XmlReader reader, XlsxBase parent)
			: base() {
			SetParent(parent, null);
			GetElementData(reader);
			return;
		}

		internal override bool GetElementData(XmlReader reader) {

			SetOriginalNodeName(reader);

			//属性の取り込み
			if (reader.HasAttributes) {
				int atrcnt = reader.AttributeCount, i;
				for (i = 0; i < atrcnt; i++) {

					reader.MoveToAttribute(i);

					LearnAttribute(reader.Name, reader.Value, null, false, -1);

				}//for
				reader.MoveToElement();
			}//if

			//読み込んで終わりのエレメントかどうか
			if (reader.IsEmptyElement) return true;

			//child
			while (reader.Read()) {
				if (reader.NodeType == XmlNodeType.EndElement) {
					break;
				}

				// Whitespace nodes are taken too, so text made only of spaces is kept. Each text
				// node overwrites nodeValue, so if the text is split, for example by a comment,
				// only the last piece remains.
				if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.Whitespace 
					|| reader.NodeType == XmlNodeType.SignificantWhitespace) {
					nodeValue = XlsxShared.SetControlString(reader.Value);
				}
			}//while

			return true;
		}
	}
}
