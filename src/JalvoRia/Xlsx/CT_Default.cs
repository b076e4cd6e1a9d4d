/*
 * Reads a Default element from an XmlReader. The Extension and ContentType attributes go into
 * typed fields, and every other attribute is passed to LearnAttribute. CT_Types also builds these
 * with the parameterless constructor when it adds or replaces an extension mapping.
 */
using System.Xml;
using System.IO.Compression;

namespace JalvoRia.Xlsx {
	internal class CT_Default : XlsxBase {

		/***** attribute definition *****/
		internal XlsxBaseAttr
			/*** extension ***/ extension
			/*** ContentType ***/, contentType
			;


		public CT_Default()
			: base() {
			return;
		}

		public CT_Default(XmlReader reader, XlsxBase parent)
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
						case "Extension":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref extension, reader); break;
						case "ContentType":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref contentType, reader); break;

						default:
							//unknown attribute　
							LearnAttribute(reader.Name, reader.Value
										   , null, false, -1);
							break;
					}//switch
				}//for
				// Moves the reader back from the last attribute to the element, so the caller goes
				// on reading from the element node.
				reader.MoveToElement();
			}//if

			// Child nodes are not read, so the reader is left on this start element.
			return true;

		}

	}//class
}
