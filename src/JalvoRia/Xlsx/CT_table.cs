/*
 * Reads a table element. Seven attributes go into typed fields and any others are passed to
 * LearnAttribute. The autoFilter and tableColumns children are parsed into single typed fields,
 * and any other child is stored with AppendDefaultNodeList. Writing goes through the on-memory
 * form of the default writer.
 */
using System.Xml;
using System.IO.Compression;

namespace JalvoRia.Xlsx {
	internal class CT_table : XlsxBase {

		/***** attribute definition *****/
		internal XlsxBaseAttr
		/*** id ***/ id
		/*** name ***/ ,name
		/*** displayName ***/ ,displayName
		/*** reference ***/ ,reference
		/*** totalsRowShown ***/ ,totalsRowShown
		/*** headerRowCount ***/ ,headerRowCount
		/*** totalsRowCount ***/ ,totalsRowCount
		;

		/***** child definition *****/
		internal CT_autoFilter autoFilter;
		/// <summary>
		/// Its SetElementData recomputes count when modified.
		/// </summary>
		internal CT_tableColumns tableColumns;

		public CT_table()
			: base() {
			return;
		}

		public CT_table(XmlReader reader, XlsxBase parent)
			: base() {
			SetParent(parent, null);
			GetElementData(reader);
			return;
		}

		/// <summary>
		/// Drops only the references to the two typed children, then lets the base class run the
		/// rest of the cleanup.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (!disposed && disposing) {
				//managed object
				autoFilter = null;
				tableColumns = null;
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
						case "id": 
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref id, reader); break;
						case "name": 
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref name, reader); break;
						case "displayName": 
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref displayName, reader); break;
						case "ref": 
							// The ref attribute is stored in the reference field, since ref is a
							// C# keyword.
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref reference, reader); break;
						case "totalsRowShown": 
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref totalsRowShown, reader); break;
						case "headerRowCount":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref headerRowCount, reader); break;
						case "totalsRowCount":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref totalsRowCount, reader); break;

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
				// Ends at the first EndElement met at this level.
				if (reader.NodeType == XmlNodeType.EndElement) break;
				//子供の読み込み
				if (reader.NodeType == XmlNodeType.Element) {
					switch (reader.Name) {

						/*** child class ***/
						case "autoFilter":
							// A table holds one autoFilter, so it goes into a single field rather
							// than the child array.
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_autoFilter>
											(ref autoFilter, reader);
							break;
						case "tableColumns":
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_tableColumns>
											(ref tableColumns, reader);
							break;
						// Other table children are kept only as default nodes.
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
		/// Writes with SetDefaultElementDataOnMemory, the same writer CT_chartSpace uses.
		/// </summary>
		internal bool SetElementData(XmlsEntry entry, XlsxXml xml, string namespaceURI) {
			return SetDefaultElementDataOnMemory(entry, xml, namespaceURI);
		}

	}//class

}//namespace
