/*
 * Reads a property element. The fmtid, pid, name and linkTarget attributes go into fields, and
 * every child is stored as a default node. When the first child has a vt: prefix, its tag name and
 * text are copied into tag and txt. SetData replaces tag and txt and marks the property modified,
 * and SetElementData then puts them back into that first child before the default write.
 */
using System.Xml;
using System.IO.Compression;

namespace JalvoRia.Xlsx {
	internal class CT_property : XlsxBase {

		internal XlsxBaseAttr
			fmtid,
			pid,
			name,
			linkTarget
			;
		internal CT_vt vt;

		/// <summary>
		/// Element name and text of the value child, for example vt:lpwstr and its string.
		/// </summary>
		internal string tag, txt;

		public CT_property()
			: base() {
			return;
		}

		public CT_property(XmlReader reader, XlsxBase parent)
			: base() {
			SetParent(parent, null);
			GetElementData(reader);
			return;
		}

		protected override void Dispose(bool disposing) {
			if (!disposed && disposing) {
				//managed object
				vt = null;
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
						case "fmtid":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref fmtid, reader); break;
						case "pid":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref pid, reader); break;
						case "name":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref name, reader); break;
						case "linkTarget":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref linkTarget, reader); break;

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
					/*** child class ***/
					{
						//既定のタグは全て保存しておく
						AppendDefaultNodeList(reader, null, -1);
					}
				}
			}//while

			// Only the first child is inspected. Any other first child leaves tag and txt null.
			if (childNodeList.Count > 0) {
				XlsxBase xb = childNodeList[0];
				if (string.Compare(xb.nodeName, 0, "vt:", 0, 3) == 0) {
					tag = xb.nodeName;
					txt = xb.nodeValue;
				}
			}

			return true;
		}

		/// <summary>
		/// An unmodified property is written as it was read. A modified one first gets its first
		/// child's name and value replaced by tag and txt, so SetData can change both the value
		/// type and the text.
		/// </summary>
		internal override bool SetElementData(XlsxXml xml,string namespaceURI) {
			if (!modify) {
				return SetDefaultElementData(xml, namespaceURI);
			}

			if (childNodeList.Count > 0) {
				XlsxBase xb = childNodeList[0];
				if (xb != null) {
					xb.nodeName = tag;
					xb.nodeValue = txt;
				}
			}

			return SetDefaultElementData(xml, namespaceURI);
		}

		/// <summary>
		/// t falls back to vt:lpwstr when it is null or empty. SetElementData writes the new values
		/// only into an existing first child, so a property read with no children has nowhere to
		/// put them.
		/// </summary>
		internal bool SetData(string data,string t) {
			string _t = "vt:lpwstr";
			if (!string.IsNullOrEmpty(t)) {
				_t = t;
			}

			tag = _t;
			txt = data;

			//modify mode
			SetModify();

			return true;
		}

	}//class

}//namespace
