/*
 * Reads an Override element from an XmlReader into typed PartName and ContentType fields, and
 * passes any other attribute to LearnAttribute. CT_Types keeps these as its main children, creates
 * new ones in CreateOverride and looks them up by part name in SearchOverrideName.
 */
using System.Xml;
using System.IO.Compression;

namespace JalvoRia.Xlsx {
	internal class CT_Override : XlsxBase {

		/***** attribute definition *****/
		internal XlsxBaseAttr
			/*** PartName ***/partName
			/*** ContentType ***/, contentType
			;


		public CT_Override()
			: base() {
			return;
		}

		public CT_Override(XmlReader reader, XlsxBase parent)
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
						case "PartName":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref partName, reader); break;
						case "ContentType":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref contentType, reader); break;

						default:
							//unknown attribute　
							LearnAttribute(reader.Name, reader.Value
										   , null, false, -1);
							break;
					}//switch
				}//for
				// Returns the reader to the element node after the attribute walk.
				reader.MoveToElement();
			}//if

			// Child nodes are not read here, so the reader stays on the start element.
			return true;
		}
	}
}
