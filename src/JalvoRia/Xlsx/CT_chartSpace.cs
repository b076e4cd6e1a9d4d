/*
 * Reads a chartSpace element. Every attribute is passed to LearnAttribute. The c:chart child is
 * parsed into the typed chart field, and any other child is stored with AppendDefaultNodeList.
 * Writing goes through the on-memory form of the default writer.
 */
using System.Xml;
using System.IO.Compression;

namespace JalvoRia.Xlsx {
	internal class CT_chartSpace : XlsxBase {

		/***** child definition *****/
		internal CT_chart chart;

		public CT_chartSpace()
			: base() {
			return;
		}

		public CT_chartSpace(XmlReader reader, XlsxBase parent)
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
				if (reader.NodeType == XmlNodeType.EndElement) break;
				//子供の読み込み
				if (reader.NodeType == XmlNodeType.Element) {
					// Child names are matched with their prefix as written, so a chart element
					// under a different prefix falls to the default branch.
					switch (reader.Name) {

						/*** child class ***/
						case "c:chart":
							// Only the c:chart child gets a typed object.
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_chart>(ref chart, reader);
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
		/// Uses SetDefaultElementDataOnMemory, where the CT_Types and CT_calcChain writers use
		/// SetDefaultElementData.
		/// </summary>
		internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI) {
			return SetDefaultElementDataOnMemory(entry, xml, namespaceURI);
		}

	}
}
