// *************************************
// CT_border
// *************************************
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace JalvoRia.Xlsx {
	// *************************************
	// 罫線を構成する[COMMON_has_BorderStyle]クラス
	// *************************************
	internal class CT_COMMON_has_BorderStyle : XlsxBase {
		/// <summary>
		/// Raw style attribute. Only when it is valid does GetElementData fill borderDefine.
		/// </summary>
		internal XlsxBaseAttr style;
		internal CT_color color;

		/// <summary>
		/// In-memory form of this edge. CT_border places this same object in its BorderKey. It
		/// keeps styleNo 0 when no valid style was read.
		/// </summary>
		internal BorderDefine borderDefine = new BorderDefine();

		// -------------------------------------
		// Constructor
		// -------------------------------------
		public CT_COMMON_has_BorderStyle() : base() {
		}

		// リーダーで作成.
		public CT_COMMON_has_BorderStyle(XmlReader reader, XlsxBase parent)
			: base() {
			//
			SetParent(parent);

			// リーダーからエレメント取得.
			GetElementData(reader);
		}

		// -------------------------------------
		// 解放
		// -------------------------------------
		protected override void Dispose(bool disposing) {
			// Drops the color child reference before the base class releases the rest.
			if(!disposed) {
				if(disposing) {
					this.color = null;
				}
			}
			base.Dispose(disposing);
		}


		// -------------------------------------
		// データXMLを要素単位で読み込み
		// -------------------------------------
		internal override bool GetElementData(XmlReader reader) {
			// Reads in three steps: attributes first, then child elements up to the closing tag,
			// then the conversion into borderDefine. That conversion depends on both style and
			// color having been read.
			SetOriginalNodeName(reader);

			// ノード属性読込
			if(reader.HasAttributes) {
				int attrCount = reader.AttributeCount;
				for(int i = 0; i < attrCount; ++i) {
					reader.MoveToAttribute(i);
					switch(reader.Name) {
					// Only style is kept in a field. Any other attribute is recorded through
					// LearnAttribute, so it is not lost.
					case "style": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.style, reader); break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				// Moves back from the last attribute to the element node, so IsEmptyElement and
				// Read below refer to this element.
				reader.MoveToElement();
			}

			// ノードを子階層分読込
			if(!reader.IsEmptyElement) {
				while(reader.Read()) {
					// The first end element seen is taken as this element's closing tag and stops
					// the loop. Text and other non-element nodes are skipped.
					if(reader.NodeType == XmlNodeType.EndElement) break;
					if(reader.NodeType != XmlNodeType.Element) continue;
					switch(reader.Name) {
					case "color": GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_color>(ref color, reader); break;
					default:
						// Unrecognised children are kept through AppendDefaultNodeList instead of
						// being dropped.
						AppendDefaultNodeList(reader, null);
						break;
					}
				}
			}

			// メモリー内部形式に変更
			if(XlsxBaseAttr.IsValid(this.style)) {
				// ST_BorderStyle.GetIndex turns the style name into a number. Without a valid
				// style, none of this runs and styleNo stays 0.
				this.borderDefine.styleNo =ST_BorderStyle.GetIndex(this.style.value);
				if(this.color != null) {
					// This assigns a reference, so borderDefine.col and the color child's
					// colorDefine are the same object afterwards.
					this.borderDefine.col = this.color.colorDefine;
				} else {
					// When there is a style but no color child, the color is set to auto with
					// value 1.
					this.borderDefine.col.Set_auto(1u);
				}
			}
			return true;
		}
	}


	// *************************************
	// 罫線
	// *************************************
	internal class CT_border : XlsxBase {
		// --------------------------------
		// Attribute Data Member
		// --------------------------------
		internal XlsxBaseAttr diagonalDown;
		/// <summary>
		/// diagonalDown and diagonalUp are checked only with IsValid at the end of GetElementData.
		/// They set bits 1 and 2 of borderKey.diagonal.
		/// </summary>
		internal XlsxBaseAttr diagonalUp;

		// --------------------------------
		// Element Data Member
		// --------------------------------
		internal CT_COMMON_has_BorderStyle bottom;
		/// <summary>
		/// Edge children. left is filled from "left" or "start", and right from "right" or "end".
		/// </summary>
		internal CT_COMMON_has_BorderStyle diagonal;
		internal CT_COMMON_has_BorderStyle horizontal;
		internal CT_COMMON_has_BorderStyle left;
		internal CT_COMMON_has_BorderStyle right;
		internal CT_COMMON_has_BorderStyle top;
		internal CT_COMMON_has_BorderStyle vertical;

		// --------------------------------
		// Original Data Member
		// --------------------------------
		internal int orgTblNo = -1;
		/// <summary>
		/// Built at the end of GetElementData and used by CT_borders to sort and search. orgTblNo
		/// stays -1 until CT_borders gives this border its index.
		/// </summary>
		internal BorderKey borderKey = new BorderKey();

		// -------------------------------------
		// Constructor
		// -------------------------------------
		public CT_border() : base() {
		}

		// リーダーで作成.
		public CT_border(XmlReader reader, XlsxBase parent)
			: base() {
			//
			SetParent(parent);

			// リーダーからエレメント取得.
			GetElementData(reader);
		}

		// -------------------------------------
		// 解放
		// -------------------------------------
		protected override void Dispose(bool disposing) {
			// Drops all seven edge child references before the base disposal.
			if(!disposed) {
				if(disposing) {
					bottom = null;
					diagonal = null;
					horizontal = null;
					left = null;
					right = null;
					top = null;
					vertical = null;
				}
			}
			base.Dispose(disposing);
		}


		// -------------------------------------
		// データXMLを要素単位で読み込み
		// -------------------------------------
		internal override bool GetElementData(XmlReader reader) {
			SetOriginalNodeName(reader);

			// ノード属性読込
			if(reader.HasAttributes) {
				int attrCount = reader.AttributeCount;
				for(int i = 0; i < attrCount; ++i) {
					reader.MoveToAttribute(i);
					switch(reader.Name) {
					// Only the two diagonal flags get fields. Other attributes are recorded
					// through LearnAttribute.
					case "diagonalDown": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.diagonalDown, reader); break;
					case "diagonalUp": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.diagonalUp, reader); break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				// Returns to the element node before the child loop checks IsEmptyElement.
				reader.MoveToElement();
			}

			// ノードを子階層分読込
			if(!reader.IsEmptyElement) {
				while(reader.Read()) {
					if(reader.NodeType == XmlNodeType.EndElement) break;
					if(reader.NodeType != XmlNodeType.Element) continue;
					switch(reader.Name) {
					// Both "left" and "start" fill the left field, and both "right" and "end" fill
					// right. So either naming ends up in the same BorderKey slot.
					case "left":	//for Strict?
					case "start":	GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_BorderStyle>(ref this.left, reader); break;
					case "top": GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_BorderStyle>(ref this.top, reader); break;
					case "right": //for Strict?
					case "end": GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_BorderStyle>(ref this.right, reader); break;
					case "bottom": GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_BorderStyle>(ref this.bottom, reader); break;
					case "vertical": GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_BorderStyle>(ref this.vertical, reader); break;
					case "horizontal": GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_BorderStyle>(ref this.horizontal, reader); break;
					case "diagonal": GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_COMMON_has_BorderStyle>(ref this.diagonal, reader); break;
					default:
						// Unknown children are kept through AppendDefaultNodeList.
						AppendDefaultNodeList(reader, null);
						break;
					}
				}
			}

			// BorderKeyを作成する
			if(this.left != null) this.borderKey.pos[BorderKey.DEF_BorderIndex_left] = this.left.borderDefine;
			if(this.top != null) this.borderKey.pos[BorderKey.DEF_BorderIndex_top] = this.top.borderDefine;
			if(this.right != null) this.borderKey.pos[BorderKey.DEF_BorderIndex_right] = this.right.borderDefine;
			if(this.bottom != null) this.borderKey.pos[BorderKey.DEF_BorderIndex_bottom] = this.bottom.borderDefine;
			if(this.vertical != null) this.borderKey.pos[BorderKey.DEF_BorderIndex_vertical] = this.vertical.borderDefine;
			if(this.horizontal != null) this.borderKey.pos[BorderKey.DEF_BorderIndex_horizontal] = this.horizontal.borderDefine;
			if(this.diagonal != null) this.borderKey.pos[BorderKey.DEF_BorderIndex_diagonal] = this.diagonal.borderDefine;

			// The flags combine by OR: down only gives 1, up only gives 2, and both give 3. Only
			// IsValid is consulted here; the attribute text is not read.
			if(XlsxBaseAttr.IsValid(this.diagonalDown)) this.borderKey.diagonal |= 1;
			if(XlsxBaseAttr.IsValid(this.diagonalUp)) this.borderKey.diagonal |= 2;

			return true;
		}

		// -------------------------------------
		// CT_COMMON_has_BorderStyle要素を作成
		// -------------------------------------
		internal CT_COMMON_has_BorderStyle Create_has_BorderStyle(string tagName, BorderDefine borderDefine) {
			// Builds one edge element named tagName. The given borderDefine is shared by
			// reference, not copied.
			CT_COMMON_has_BorderStyle a = new CT_COMMON_has_BorderStyle();
			a.SetParent(this, tagName);
			a.borderDefine = borderDefine;

			// Only a style above 0 produces a style attribute and a color child. With styleNo 0,
			// the element is written with neither.
			if(borderDefine.styleNo > 0) {
				a.style = new XlsxBaseAttr();
				// ST_BorderStyle.GetName turns the number back into the style name that GetIndex
				// reads.
				a.style.value = ST_BorderStyle.GetName(borderDefine.styleNo);	// 線?
				a.LearnAttribute("style", null, a.style);

				a.color = a.CreateColor(borderDefine.col, null);
			}

			// Adds the new edge to this border's node list and marks the border as modified, so it
			// is written out.
			AppendDefaultNodeList(null, a);	// 他の要素の残りを一応作成
			SetModify();
			return a;
		}
	}




	// *************************************
	// 罫線管理
	// *************************************
	internal class CT_borders : XlsxBase {
		// --------------------------------
		// Attribute Data Member
		// --------------------------------
		internal XlsxBaseAttr count;

		// --------------------------------
		// 追加管理テーブル
		// --------------------------------
		internal List<XlsxBase> searchTable = new List<XlsxBase>();

		// -------------------------------------
		// Constructor
		// -------------------------------------
		public CT_borders() : base() {
		}

		// リーダーで作成.
		public CT_borders(XmlReader reader, XlsxBase parent)
			: base() {
			//
			SetParent(parent);

			// リーダーからエレメント取得.
			GetElementData(reader);
		}

		// -------------------------------------
		// 解放
		// -------------------------------------
		protected override void Dispose(bool disposing) {
			// Empties and drops the sorted search table before the base disposal.
			if(!disposed) {
				if(disposing) {
					searchTable.Clear();
					searchTable = null;
				}
			}
			base.Dispose(disposing);
		}


		// -------------------------------------
		// データXMLを要素単位で読み込み
		// -------------------------------------
		internal override bool GetElementData(XmlReader reader) {
			// Reads count and the border children. Other attributes and elements are kept through
			// LearnAttribute and AppendDefaultNodeList.
			SetOriginalNodeName(reader);

			// ノード属性読込
			if(reader.HasAttributes) {
				int attrCount = reader.AttributeCount;
				for(int i = 0; i < attrCount; ++i) {
					reader.MoveToAttribute(i);
					switch(reader.Name) {
					case "count": GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref this.count, reader); break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				reader.MoveToElement();
			}

			// ノードを子階層分読込
			if(!reader.IsEmptyElement) {
				while(reader.Read()) {
					if(reader.NodeType == XmlNodeType.EndElement) break;
					if(reader.NodeType != XmlNodeType.Element) continue;
					switch(reader.Name) {
					// Each border element becomes one array child. GetMainChildCount and
					// mainNodeList are later used to count and index these.
					case "border": GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_border>(reader); break;
					default:
						AppendDefaultNodeList(reader, null);
						break;
					}
				}
			}

			return true;
		}

		// -------------------------------------
		// xmlを書込み(独自に実装)
		// -------------------------------------
		internal override bool SetElementData(XlsxXml xml, string namespaceURI) {
			// When anything was added, count is rewritten from the child count before the default
			// writer runs. For example, 3 borders plus 1 added gives "4".
			if(this.modify) {
				if(this.count == null) this.count = new XlsxBaseAttr();
				this.count.value = GetMainChildCount().ToString();
			}

			return this.SetDefaultElementData(xml, namespaceURI);
		}


		// -------------------------------------
		// BorderKeyから罫線IDを検索
		// -------------------------------------
		internal int SearchBorderNo(BorderKey borderKey) {
			// The sorted searchTable is built lazily. When its size differs from the child count,
			// each child gets orgTblNo set to its position and is inserted in ChildCompare order.
			int baseCount = GetMainChildCount();
			if(baseCount != searchTable.Count) {
				for(int i = 0; i < baseCount; ++i) {
					CT_border a = (CT_border)mainNodeList[i];
					a.orgTblNo = i;
					SortedAddChild(a, searchTable);
				}
			}

			// A null key returns -1, but only after the table has been built.
			if(borderKey == null) return -1;

			// The probe carries only a borderKey, which is all ChildCompare looks at. On a hit,
			// the matching border's original index is returned.
			CT_border kensaku = new CT_border();
			kensaku.borderKey = borderKey;
			int serchNo = BinarySearch(kensaku, SearchMode.FindOnly, searchTable);
			if(serchNo >= 0) {
				CT_border a = (CT_border)searchTable[serchNo];
				return a.orgTblNo;
			}

			// On a miss, the probe itself becomes the new border element. A strict stylesheet
			// names the side edges "start" and "end" instead of "left" and "right".
			kensaku.SetParent(this, "border");
			kensaku.left = kensaku.Create_has_BorderStyle((((CT_styleSheet)parent).isStrict)?"start":"left", kensaku.borderKey.pos[BorderKey.DEF_BorderIndex_left]);
			kensaku.right = kensaku.Create_has_BorderStyle((((CT_styleSheet)parent).isStrict)?"end":"right", kensaku.borderKey.pos[BorderKey.DEF_BorderIndex_right]);
			kensaku.top = kensaku.Create_has_BorderStyle("top", kensaku.borderKey.pos[BorderKey.DEF_BorderIndex_top]);
			kensaku.bottom = kensaku.Create_has_BorderStyle("bottom", kensaku.borderKey.pos[BorderKey.DEF_BorderIndex_bottom]);

			// The diagonal element is always created. diagonalDown and diagonalUp are written as
			// "1" for bits 1 and 2 of the key's diagonal flags.
			kensaku.diagonal = kensaku.Create_has_BorderStyle("diagonal", kensaku.borderKey.pos[BorderKey.DEF_BorderIndex_diagonal]);
			if(kensaku.diagonal != null && borderKey.diagonal != 0) {
				if((borderKey.diagonal & 1) != 0) {
					if(kensaku.diagonalDown == null) kensaku.diagonalDown = new XlsxBaseAttr();
					kensaku.diagonalDown.value = "1";
					kensaku.LearnAttribute("diagonalDown", null, kensaku.diagonalDown);
				}
				if((borderKey.diagonal & 2) != 0) {
					if(kensaku.diagonalUp == null) kensaku.diagonalUp = new XlsxBaseAttr();
					kensaku.diagonalUp.value = "1";
					kensaku.LearnAttribute("diagonalUp", null, kensaku.diagonalUp);
				}
			}

			// vertical and horizontal are written only when their style is above 0. Left, right,
			// top, bottom and diagonal are always written, even when empty.
			if(kensaku.borderKey.pos[BorderKey.DEF_BorderIndex_vertical].styleNo > 0) {
				kensaku.vertical = kensaku.Create_has_BorderStyle("vertical", kensaku.borderKey.pos[BorderKey.DEF_BorderIndex_vertical]);
			}
			// Index 6 is DEF_BorderIndex_horizontal.
			if(kensaku.borderKey.pos[6].styleNo > 0) {
				kensaku.horizontal = kensaku.Create_has_BorderStyle("horizontal", kensaku.borderKey.pos[6]);
			}

			// The new border goes at the end of the list. With 5 existing borders, it gets index
			// 5, and 5 is returned.
			kensaku.orgTblNo = baseCount;
			kensaku.borderKey = borderKey;
			SetModify();
			// Adding to both the main list and searchTable keeps their counts equal, so the next
			// call does not rebuild the table.
			AddChild(kensaku);
			this.SortedAddChild(kensaku, searchTable);

			return baseCount;
		}

		// -------------------------------------
		// 子要素比較
		// -------------------------------------
		internal override int ChildCompare(XlsxBase item1, XlsxBase item2) {
			// Orders first by diagonal flags, then by the seven slots in index order through
			// BorderDefine.Compare. The result is 0 only when everything matches, which is what
			// lets BinarySearch find an equal key.
			CT_border a = (CT_border)item1;
			CT_border b = (CT_border)item2;

			if(a.borderKey.diagonal != b.borderKey.diagonal) return (a.borderKey.diagonal < b.borderKey.diagonal) ? -1 : 1;

			for(int i = 0; i < BorderKey.DEF_BorderIndex_Count; ++i) {
				int ret = BorderDefine.Compare(a.borderKey.pos[i], b.borderKey.pos[i]);
				if(ret != 0) return ret;
			}

			return 0;
		}
	}
}
