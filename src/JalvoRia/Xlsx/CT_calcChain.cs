/*
 * Holds the calculation chain as CT_c2 main children. The first SearchCalcChain call numbers the
 * entries, fills in missing sheet indexes and builds searchTable ordered by ChildCompare. Later
 * calls look up, flag for deletion or create entries, and return their list positions.
 * SetElementData drops flagged entries, rewrites the main list in searchTable order, writes i only
 * where the sheet changes, clears s, and then writes the element.
 */
using System.Xml;
using System.IO.Compression;
using System.Collections.Generic;

namespace JalvoRia.Xlsx {
	internal class CT_calcChain : XlsxBase {

		/***** attribute definition *****/
		internal bool sorted, updated;
		/// <summary>
		/// Sorted view over the same CT_c2 objects as mainNodeList. It stays empty until
		/// SearchCalcChain first runs, and SetElementData reorders the main list only when it is
		/// non-empty.
		/// </summary>
		internal List<XlsxBase> searchTable = new List<XlsxBase>();

		public CT_calcChain()
			: base() {
			return;
		}

		public CT_calcChain(XmlReader reader, XlsxBase parent)
			: base() {
			SetParent(parent, null);
			GetElementData(reader);
			return;
		}

		protected override void Dispose(bool disposing) {
			if (!disposed && disposing) {
				//managed object
				searchTable.Clear();
				searchTable = null;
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
						case "c":
							GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_c2>(reader);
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

		internal bool SetElementData(XmlsEntry entry, XlsxXml xml,string namespaceURI) {

			// Walks the main children, removing every entry that SearchCalcChain flagged as
			// deleted.
			int childCount = GetMainChildCount();
			int i = 0;
			//deleteが設定されている要素を削除する
			for (i = 0; i < childCount; i++) {
				CT_c2 c = (CT_c2)mainNodeList[i];
				if (c.deleted) {
					c = null;
					mainNodeList.RemoveAt(i);
					// Steps back so that the entry shifted into slot i is checked next.
					i--; childCount--;
				}
			}

			// Copies the sorted order over the main list, slot by slot. Deleted entries were
			// already removed from searchTable, so both lists are expected to have childCount
			// entries.
			if (searchTable.Count != 0) {
				int currSheetIndex = 0;
				for (i = 0; i < childCount; i++) {

					CT_c2 cc = (CT_c2)searchTable[i];

					mainNodeList[i] = cc;

					bool hasAttr = cc.i != null ? true : false;

					// Example: entries whose internali values are 1, 1, 2 get i values "1", empty
					// and "2". currSheetIndex starts at 0, so the first entry gets i unless its
					// sheet is 0.
					if (currSheetIndex != cc.internali) {
						//sheet毎に異なるはず - iを書き込む必要あり
						if (cc.i == null) {
							cc.i = new XlsxBaseAttr();
						}
						cc.i.value = cc.internali.ToString();

						//属性にセットしていない場合、セットする
						if (!hasAttr) {
							cc.LearnAttribute("i", null, cc.i, false, -1);
						}
					} else {
						//sheet毎に異なるはず - iを書き込む必要はないので削除
						if (hasAttr) {
							// The value is emptied; the attribute object stays in place.
							cc.i.value = "";
						}
					}

					currSheetIndex = cc.internali;

					//sは削除しなければいけない
					if (XlsxBaseAttr.IsValid(cc.s)) {
						cc.s.value = "";
					}
				}

				// Records that the main list was rebuilt; SearchCalcChain resets this flag to
				// false when it first sorts.
				updated = true;
			}

			return SetDefaultElementData(entry, xml, namespaceURI);
		}

		/// <summary>
		/// Returns the main-list position of the entry for cell (sx, sy) on sheetIndex. If no entry
		/// matches, it creates one, appends it and returns its position. With deleteMode, every
		/// matching entry is flagged and taken out of searchTable, and the result is the last
		/// flagged entry's orgTblNo, which is -1. When entryCell is given, it is attached to the
		/// entry that is returned.
		/// </summary>
		internal int SearchCalcChain(int sx, int sy, int sheetIndex, bool deleteMode,CT_c entryCell) {

			int i;
			int mainChildCount = GetMainChildCount();

			if (!sorted) {
				// An entry with no i belongs to the sheet of the entry before it. For example, i
				// values 1, absent, absent, 2 become internali 1, 1, 1, 2.
				int currSheetNo = 0;
				for (i = 0; i < mainChildCount; i++) {
					CT_c2 cc = (CT_c2)mainNodeList[i];
					cc.orgTblNo = i;

					if (cc.internali != 0) {
						currSheetNo = cc.internali;
					}
					cc.internali = currSheetNo;

					SortedAddChild(cc, searchTable);
				}
				// Sorting happens once, so later entries must be added through SortedAddChild to
				// keep searchTable ordered.
				sorted = true; updated = false;
			}

			// Rejected only after the one-time sort, so even an invalid sheet index builds
			// searchTable.
			if(sheetIndex<1) {
				return -1;
			}

			// A probe that carries only the three key fields ChildCompare reads.
			CT_c2 c = new CT_c2(); c.rx = sx; c.ry = sy; c.internali = sheetIndex;
			int hitIndex = BinarySearch(c, SearchMode.FindOnly, searchTable);
			if (hitIndex >= 0) {
				for(i = 0; i < mainChildCount; i++) {

					CT_c2 bb = (CT_c2)searchTable[hitIndex];

					if (deleteMode) {
						bb.deleted = true;
						bb.orgTblNo = -1;
						searchTable.RemoveAt(hitIndex);
						SetModify();
					}
							
					//search on del mode
					hitIndex = BinarySearch(c, SearchMode.FindOnly, searchTable);
					if (!deleteMode || hitIndex < 0) {
						if (entryCell != null) {
							bb.formulaCell = entryCell;
						}
						return bb.orgTblNo;
					}
				}
			}


			//新規作成
			c = new CT_c2();
			// A new entry gets both r and i. Writing i explicitly is harmless, because
			// SetElementData decides on output where i is needed.
			c.r = new XlsxBaseAttr();
			c.i = new XlsxBaseAttr();
			c.SetParent(this, "c");
			c.rx = sx; c.ry = sy; c.internali = sheetIndex;
			// Builds the A1-style reference from the coordinates.
			c.r.value = new XlsxShared.Cells(c.rx, c.ry).GetName();
			c.i.value = sheetIndex.ToString();
			// The entry is appended at the end of the main list, so its position is the count
			// taken before adding, which is also the value returned.
			c.orgTblNo = mainChildCount;
			c.LearnAttribute("r", null, c.r, false, -1);
			c.LearnAttribute("i", null, c.i, false, -1);

			if (entryCell != null) {
				c.formulaCell = entryCell;
			}
			SetModify();
			AddChild(c, -1, null);
			// The entry is also inserted into searchTable at its sorted place, so later lookups
			// find it.
			SortedAddChild(c, searchTable);

			return mainChildCount;
		}

		/// <summary>
		/// Orders entries by sheet, then row, then column. For example, on sheet 1, cell B3 (row 3)
		/// sorts before A4 (row 4), even though its column is later.
		/// </summary>
		internal override int ChildCompare(XlsxBase item1, XlsxBase item2) {
			CT_c2 c1 = (CT_c2)item1;
			CT_c2 c2 = (CT_c2)item2;
			//sort key
			int ret = c1.internali - c2.internali;
			if (ret != 0) return ret;

			//y最優先
			ret = c1.ry - c2.ry;
			if (ret != 0) return ret;
			//xの比較
			return c1.rx - c2.rx;
		}

	}//class

}//namespace
