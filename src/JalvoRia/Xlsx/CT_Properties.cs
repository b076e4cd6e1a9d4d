/*
 * Reads a properties element. Every attribute is passed to LearnAttribute. Each property child
 * becomes a CT_property through the child-array macro, and any other child element is stored with
 * AppendDefaultNodeList. Writing is left entirely to the base default writer.
 */
using System.Xml;
using System.IO.Compression;

namespace JalvoRia.Xlsx {
	internal class CT_Properties : XlsxBase {

		public CT_Properties()
			: base() {
			return;
		}

		public CT_Properties(XmlReader reader, XlsxBase parent)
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

						default:
							//unknown attribute　
							LearnAttribute(reader.Name, reader.Value
										   , null, false, -1);
							break;
					}//switch
				}//for
				reader.MoveToElement();
			}//if

			//読み込んで終わりのエレメントかどうか
			if (reader.IsEmptyElement) return true;

			//child
			while (reader.Read()) {
				// Stops at the first EndElement the loop meets. A self-closing element never
				// reaches this loop, because XmlReader gives it no EndElement and the
				// IsEmptyElement check above returns first.
				if (reader.NodeType == XmlNodeType.EndElement) break;
				//子供の読み込み
				if (reader.NodeType == XmlNodeType.Element) {
					switch (reader.Name) {

						/*** child class ***/

						case "property":
							GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_property>(reader);
							break;

						default:
							//既定のタグは全て保存しておく
							AppendDefaultNodeList(reader, null, -1);
							break;
					}//switch
				}
			}//while

			return true;
		}

		/// <summary>
		/// Writes the element through SetDefaultElementData, passing on the caller's entry, xml and
		/// namespace.
		/// </summary>
		internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI) {
			return SetDefaultElementData(entry, xml, namespaceURI);
		}

	}//class

}//namespace
