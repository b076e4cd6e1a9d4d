/*
 * Reads an autoFilter element. The ref attribute is kept in the reference field, and every other
 * attribute is passed to LearnAttribute. No child element has a typed parser here, so every child
 * is stored through AppendDefaultNodeList. CT_table holds the result as its autoFilter child.
 */
using System.Xml;
using System.IO.Compression;

namespace JalvoRia.Xlsx {
	internal class CT_autoFilter : XlsxBase {

		/***** attribute definition *****/
		internal XlsxBaseAttr
			/*** ref ***/ reference
			;

		public CT_autoFilter()
			: base() {
			return;
		}

		public CT_autoFilter(XmlReader reader, XlsxBase parent)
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

					switch (reader.Name) {

						/*** attribute definition ***/
						case "ref":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref reference, reader); break;

						default:
							//unknown attribute　
							LearnAttribute(reader.Name, reader.Value
										   , null, false, -1);
							break;
					}//switch
				}//for
				// Returns the reader to the element, so the IsEmptyElement check below tests this
				// element and not an attribute.
				reader.MoveToElement();
			}//if

			//読み込んで終わりのエレメントかどうか
			if (reader.IsEmptyElement) return true;

			//child
			while (reader.Read()) {
				// The first EndElement met at this level ends the read.
				if (reader.NodeType == XmlNodeType.EndElement) break;
				//子供の読み込み
				if (reader.NodeType == XmlNodeType.Element) {
					switch (reader.Name) {

						/*** child class ***/
						default:
							//既定のタグは全て保存しておく
							AppendDefaultNodeList(reader, null, -1);
							// Child content such as filter columns is kept only as default nodes.
							break;
					}//switch
				}
			}//while

			return true;
		}

	}//class
}//namespace
