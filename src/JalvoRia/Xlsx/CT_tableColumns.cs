/*
 * Reads a tableColumns element. The count attribute goes into a field, and each tableColumn child
 * becomes a CT_tableColumn main child. When the element is modified, SetElementData refreshes
 * count from the number of main children before the default write.
 */
using System.Xml;
using System.IO.Compression;

namespace JalvoRia.Xlsx {
	internal class CT_tableColumns : XlsxBase {

		/***** attribute definition *****/
		internal XlsxBaseAttr
			/*** count ***/ count
			;

		public CT_tableColumns()
			: base() {
			return;
		}

		public CT_tableColumns(XmlReader reader, XlsxBase parent)
			: base() {
			SetParent(parent, null);
			GetElementData(reader);
			return;
		}

		/// <summary>
		/// Holds no typed child fields, so only the base cleanup does any work.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (!disposed && disposing) {
				//managed object
			}

			base.Dispose(disposing);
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
						case "count":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref count, reader); break;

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
					switch (reader.Name) {

						/*** child class ***/
						case "tableColumn":
							// Each tableColumn is added to the main child list, and that list's
							// size is what SetElementData writes as count.
							GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_tableColumn>(reader);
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
		/// When modified, count becomes the number of main children, for example "3" for three
		/// columns. A count object created here is only assigned to the field; LearnAttribute is
		/// not called for it, unlike the i attribute in CT_calcChain.
		/// </summary>
		internal override bool SetElementData(XlsxXml xml,string namespaceURI) {
			if (modify) {
				if (count == null) {
					count = new XlsxBaseAttr();
				}
				count.value = GetMainChildCount().ToString();
			}

			return SetDefaultElementData(xml, namespaceURI);
		}

	}//class

}//namespace
