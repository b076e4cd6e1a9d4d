/*
 * Reads one c entry of the calculation chain. The r, s, a, i, l and t attributes are stored, then
 * the numeric keys are derived from them: rx and ry from the cell reference r, and internali from
 * i. CT_calcChain sorts, finds, creates and flags these entries through the extra fields.
 */
using System.Xml;
using System.IO.Compression;

namespace JalvoRia.Xlsx {
	internal class CT_c2 : XlsxBase {

		/***** attribute definition *****/
		internal XlsxBaseAttr
			/*** a ***/a
			/*** i ***/, i
			/*** l ***/, l
			/*** r ***/, r
			/*** s ***/, s
			/*** t ***/, t
			;

		/***** attribute definition *****/
		internal bool deleted;
		/// <summary>
		/// Set by CT_calcChain.SearchCalcChain to the entryCell passed to it.
		/// </summary>
		internal CT_c formulaCell;
		/// <summary>
		/// Column and row parsed from r by A1toXY. Together with internali they form the sort key
		/// in CT_calcChain.ChildCompare.
		/// </summary>
		internal int ry, rx;
		/// <summary>
		/// Numeric value of i. It stays 0 when i is absent, and TryParse also writes 0 when the
		/// text is not an integer.
		/// </summary>
		internal int internali;
		/// <summary>
		/// Position in the calc chain's main list. It is -1 until SearchCalcChain assigns it, and
		/// set back to -1 when the entry is deleted.
		/// </summary>
		internal int orgTblNo = -1;

		public CT_c2() : base() {
			return;
		}

		public CT_c2(XmlReader reader, XlsxBase parent)
			: base() {
			SetParent(parent, null);
			GetElementData(reader);
			return;
		}

		internal override bool GetElementData(XmlReader reader) {

			SetOriginalNodeName(reader);

			//属性の取り込み
			if (reader.HasAttributes) {
				// The counter is named idx because i is already the attribute field.
				int atrcnt = reader.AttributeCount, idx;
				for (idx = 0; idx < atrcnt; idx++) {

					reader.MoveToAttribute(idx);

					switch (reader.Name) {

						/*** attribute definition ***/
						case "r":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref r, reader); break;
						case "s":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref s, reader); break;
						case "a":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref a, reader); break;
						case "i":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref i, reader); break;
						case "l":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref l, reader); break;
						case "t":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref t, reader); break;

						default:
							//unknown attribute　
							LearnAttribute(reader.Name, reader.Value
										   , null, false, -1);
							break;
					}//switch
				}//for
				reader.MoveToElement();
			}//if

			// x receives A1toXY's third output, which is not used here.
			int x = 0;
			if (XlsxBaseAttr.IsValid(r)) {
				//setup rx, ry
				XlsxShared.A1toXY(r.value, ref rx, ref ry, ref x);
			}

			if (XlsxBaseAttr.IsValid(i)) {
				int.TryParse(i.value, out internali);
			}

			return true;
		}
			
	}//class
}//namespace
