/*
 * Reads one tableColumn element. The id and name attributes go into fields and any other attribute
 * is passed to LearnAttribute. No child element has a typed parser, so every child is stored with
 * AppendDefaultNodeList. CT_tableColumns collects these through its child array.
 */
using System.Xml;
using System.IO.Compression;

namespace JalvoRia.Xlsx {
	internal class CT_tableColumn : XlsxBase {

		/***** attribute definition *****/
		internal XlsxBaseAttr
			/*** id ***/ id
			/*** name ***/ ,name
			;

		public CT_tableColumn()
			: base() {
			return;
		}

		public CT_tableColumn(XmlReader reader, XlsxBase parent)
			: base() {
			SetParent(parent, null);
			GetElementData(reader);
			return;
		}

		/// <summary>
		/// The class holds no typed children, so the managed branch has nothing to release and only
		/// the base cleanup runs.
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
						case "id":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref id, reader); break;
						case "name":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref name, reader); break;

						default:
							//unknown attribute　
							LearnAttribute(reader.Name, reader.Value
										   , null, false, -1);
							break;
					}//switch
				}//for
				// Returns the reader to the element before the empty-element check.
				reader.MoveToElement();
			}//if

			//読み込んで終わりのエレメントかどうか
			if (reader.IsEmptyElement) return true;

			//child
			while (reader.Read()) {
				// The loop ends at the first EndElement met at this level.
				if (reader.NodeType == XmlNodeType.EndElement) break;
				//子供の読み込み
				if (reader.NodeType == XmlNodeType.Element) {
					switch (reader.Name) {

						/*** child class ***/
						default:
							//既定のタグは全て保存しておく
							AppendDefaultNodeList(reader, null, -1);
							// Child elements are kept only as default nodes.
							break;
					}//switch
				}
			}//while

			return true;
		}

	}//class

}//namespace
