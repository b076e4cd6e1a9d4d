/*
 * Reads and writes the table-style, named cell-style and cell-format (xf) lists of a spreadsheet
 * styles part, each parsed from an XmlReader into attribute fields and child nodes. Cell styles
 * and formats also build comparable key objects (CellStyleKey, XFKey) from their attributes at
 * parse time. The lists holding them keep a sorted searchTable over their children, so a key can
 * be looked up and, if no entry matches, appended as a new child, with its position in document
 * order returned. A new format gets its attributes from its key through KeyToTag, and writing a
 * modified list refreshes its count attribute before the default output runs.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace JalvoRia.Xlsx
{
	/// <summary>
	/// Holds the tableStyles element: three known attributes plus a list of tableStyle children;
	/// anything else is kept through LearnAttribute or AppendDefaultNodeList.
	/// </summary>
	internal class CT_tableStyles : XlsxBase
	{
		internal XlsxBaseAttr count;
		internal XlsxBaseAttr defaultPivotStyle;
		internal XlsxBaseAttr defaultTableStyle;
		internal List<XlsxBase> searchTable = new List<XlsxBase>();
		public CT_tableStyles()
		{
		}

		/// <summary>
		/// Parses at once, so the reader must already sit on the element's start tag; the parent is
		/// attached first.
		/// </summary>
		public CT_tableStyles(XmlReader reader, XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}

		protected override void Dispose(bool disposing)
		{
			// Runs the clearing only once and only on an explicit dispose; afterwards searchTable
			// is null, so no search method may be called on this object.
			if (!disposed && disposing)
			{
				searchTable.Clear();
				searchTable = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reads every attribute by index, then walks the child elements up to this element's end
		/// tag, creating one CT_tableStyle per tableStyle child.
		/// </summary>
		internal override bool GetElementData(XmlReader reader)
		{
			SetOriginalNodeName(reader);
			if (reader.HasAttributes)
			{
				int attributeCount = reader.AttributeCount;
				for (int i = 0; i < attributeCount; i++)
				{
					reader.MoveToAttribute(i);
					switch (reader.Name)
					{
					case "count":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref count, reader);
						break;
					case "defaultPivotStyle":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref defaultPivotStyle, reader);
						break;
					case "defaultTableStyle":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref defaultTableStyle, reader);
						break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				// Returns the reader from the last attribute to the element itself; IsEmptyElement
				// is false while on an attribute, so skipping this would make an empty element
				// look as if it had content.
				reader.MoveToElement();
			}
			if (!reader.IsEmptyElement)
			{
				// The loop stops at the first end tag it meets, which is taken as this element's
				// own closing tag.
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
						case "tableStyle":
							GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_tableStyle>(reader);
							break;
						default:
							AppendDefaultNodeList(reader, null, -1, false);
							break;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// When the modify flag is set, count is rewritten from the current number of children
		/// before the default output runs, so a list grown from 10 to 11 entries is written with
		/// count "11".
		/// </summary>
		internal override bool SetElementData(XlsxXml xml, string namespaceURI)
		{
			if (modify)
			{
				if (count == null)
				{
					count = new XlsxBaseAttr();
				}
				count.value = this.GetMainChildCount().ToString();
			}
			return base.SetDefaultElementData(xml, namespaceURI);
		}

		internal int SearchTableStyleNo(string s)
		{
			return 0;
		}

		internal override int ChildCompare(XlsxBase item1, XlsxBase item2)
		{
			return 0;
		}
	}

	/// <summary>
	/// Lookup key for a named cell style; -1 in the numeric fields means the attribute was not
	/// given, and those fields are only written to a new style when they are 0 or more.
	/// </summary>
	internal class CellStyleKey
	{
		internal string name;

		internal int xfId = -1;

		internal int builtinId = -1;

		internal int hidden = -1;

		internal int iLevel = -1;
	}

	/// <summary>
	/// One cellStyle entry; its attributes are copied into cellStyleKey right after parsing so the
	/// parent list can compare entries by key.
	/// </summary>
	internal class CT_cellStyle : XlsxBase
	{
		internal XlsxBaseAttr hidden;
		internal XlsxBaseAttr iLevel;
		internal XlsxBaseAttr name;
		internal XlsxBaseAttr xfId;
		internal XlsxBaseAttr builtinId;

		/// <summary>
		/// Stays 0 when xfId is missing or unparsable, since int.TryParse yields 0 on failure.
		/// </summary>
		internal int internalxfId;

		internal CellStyleKey cellStyleKey = new CellStyleKey();

		/// <summary>
		/// Position of this entry among the parent's children, filled in when the parent indexes
		/// its list; -1 until then.
		/// </summary>
		internal int orgTblNo = -1;
		public CT_cellStyle()
		{
		}

		public CT_cellStyle(XmlReader reader, XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}

		internal override bool GetElementData(XmlReader reader)
		{
			SetOriginalNodeName(reader);
			if (reader.HasAttributes)
			{
				int attributeCount = reader.AttributeCount;
				for (int i = 0; i < attributeCount; i++)
				{
					reader.MoveToAttribute(i);
					switch (reader.Name)
					{
					case "name":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref name, reader);
						break;
					case "xfId":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref xfId, reader);
						break;
					case "builtinId":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref builtinId, reader);
						break;
					case "hidden":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref hidden, reader);
						break;
					case "iLevel":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref iLevel, reader);
						break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				reader.MoveToElement();
			}
			if (XlsxBaseAttr.IsValid(xfId))
			{
				int.TryParse(xfId.value, out internalxfId);
			}
			// The key's xfId is always set, so a style with no xfId attribute gets 0 here rather
			// than -1.
			cellStyleKey.xfId = internalxfId;
			if (XlsxBaseAttr.IsValid(name))
			{
				cellStyleKey.name = name.value;
			}
			if (XlsxBaseAttr.IsValid(hidden))
			{
				// A value that does not parse as an integer, such as "true", leaves hidden at 0,
				// not at the -1 default.
				int.TryParse(hidden.value, out cellStyleKey.hidden);
			}
			if (XlsxBaseAttr.IsValid(iLevel))
			{
				int.TryParse(iLevel.value, out cellStyleKey.iLevel);
			}
			if (XlsxBaseAttr.IsValid(builtinId))
			{
				int.TryParse(builtinId.value, out cellStyleKey.builtinId);
			}
			return true;
		}
	}

	/// <summary>
	/// Holds the cellStyles list and finds or adds a style by key through SearchCellStyleNo.
	/// </summary>
	internal class CT_cellStyles : XlsxBase
	{
		internal XlsxBaseAttr count;
		internal List<XlsxBase> searchTable = new List<XlsxBase>();
		/// <summary>
		/// Highest xfId seen among existing styles; a newly added style takes the next number.
		/// </summary>
		internal int maxCellStyleId = -1;
		public CT_cellStyles()
		{
		}

		public CT_cellStyles(XmlReader reader, XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}

		protected override void Dispose(bool disposing)
		{
			if (!disposed && disposing)
			{
				searchTable.Clear();
				searchTable = null;
			}
			base.Dispose(disposing);
		}

		internal override bool GetElementData(XmlReader reader)
		{
			SetOriginalNodeName(reader);
			if (reader.HasAttributes)
			{
				int attributeCount = reader.AttributeCount;
				for (int i = 0; i < attributeCount; i++)
				{
					reader.MoveToAttribute(i);
					switch (reader.Name)
					{
					case "count":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref count, reader);
						break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				reader.MoveToElement();
			}
			if (!reader.IsEmptyElement)
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
						case "cellStyle":
							GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_cellStyle>(reader);
							break;
						default:
							AppendDefaultNodeList(reader, null, -1, false);
							break;
						}
					}
				}
			}
			return true;
		}

		internal override bool SetElementData(XlsxXml xml, string namespaceURI)
		{
			if (modify)
			{
				if (count == null)
				{
					count = new XlsxBaseAttr();
				}
				count.value = this.GetMainChildCount().ToString();
			}
			return base.SetDefaultElementData(xml, namespaceURI);
		}

		/// <summary>
		/// Returns the position of the style matching the key, adding a new style at the end when
		/// none matches. The first call, or any call where the child count and searchTable size
		/// differ, refills searchTable from the children, stamping each with its index and tracking
		/// the highest xfId. A null key still triggers this indexing and then returns -1.
		/// </summary>
		internal int SearchCellStyleNo(CellStyleKey cellStyleKey)
		{
			int mainChildCount = this.GetMainChildCount();
			if (mainChildCount != searchTable.Count)
			{
				for (int i = 0; i < mainChildCount; i++)
				{
					CT_cellStyle cT_cellStyle = (CT_cellStyle)mainNodeList[i];
					cT_cellStyle.orgTblNo = i;
					SortedAddChild(cT_cellStyle, searchTable);
					if (maxCellStyleId < cT_cellStyle.internalxfId)
					{
						maxCellStyleId = cT_cellStyle.internalxfId;
					}
				}
			}
			// The checks above run before this test, so a null key can be used just to build the
			// index.
			if (cellStyleKey == null)
			{
				return -1;
			}
			// A throwaway style carries the caller's key only so the binary search can compare it
			// against the table.
			CT_cellStyle cT_cellStyle2 = new CT_cellStyle();
			cT_cellStyle2.cellStyleKey = cellStyleKey;
			int num = BinarySearch(cT_cellStyle2, SearchMode.FindOnly, searchTable);
			if (num >= 0)
			{
				CT_cellStyle cT_cellStyle3 = (CT_cellStyle)searchTable[num];
				// The search index points into the sorted table, so orgTblNo maps it back to the
				// document position.
				return cT_cellStyle3.orgTblNo;
			}
			// No match: a real style is built with name and xfId attributes, attached under this
			// list as "cellStyle".
			cT_cellStyle2 = new CT_cellStyle();
			cT_cellStyle2.xfId = new XlsxBaseAttr();
			cT_cellStyle2.name = new XlsxBaseAttr();
			cT_cellStyle2.SetParent(this, "cellStyle");
			// For existing xfIds 0, 1 and 4, maxCellStyleId is 4, so the new style gets xfId 5;
			// with three children its orgTblNo and return value are 3.
			maxCellStyleId++;
			cT_cellStyle2.internalxfId = maxCellStyleId;
			cT_cellStyle2.xfId.value = cT_cellStyle2.internalxfId.ToString();
			cT_cellStyle2.name.value = cellStyleKey.name;
			cT_cellStyle2.orgTblNo = mainChildCount;
			cT_cellStyle2.LearnAttribute("name", null, cT_cellStyle2.name);
			cT_cellStyle2.LearnAttribute("xfId", null, cT_cellStyle2.xfId);
			cT_cellStyle2.cellStyleKey.xfId = cT_cellStyle2.internalxfId;
			cT_cellStyle2.cellStyleKey.name = cT_cellStyle2.name.value;
			// Only key values of 0 or more become attributes; the -1 defaults leave builtinId,
			// hidden and iLevel absent.
			if (cellStyleKey.builtinId >= 0)
			{
				if (cT_cellStyle2.builtinId == null)
				{
					cT_cellStyle2.builtinId = new XlsxBaseAttr();
				}
				cT_cellStyle2.builtinId.value = cellStyleKey.builtinId.ToString();
				cT_cellStyle2.LearnAttribute("builtinId", null, cT_cellStyle2.builtinId);
			}
			if (cellStyleKey.hidden >= 0)
			{
				if (cT_cellStyle2.hidden == null)
				{
					cT_cellStyle2.hidden = new XlsxBaseAttr();
				}
				cT_cellStyle2.hidden.value = cellStyleKey.hidden.ToString();
				cT_cellStyle2.LearnAttribute("hidden", null, cT_cellStyle2.hidden);
			}
			if (cellStyleKey.iLevel >= 0)
			{
				if (cT_cellStyle2.iLevel == null)
				{
					cT_cellStyle2.iLevel = new XlsxBaseAttr();
				}
				cT_cellStyle2.iLevel.value = cellStyleKey.iLevel.ToString();
				cT_cellStyle2.LearnAttribute("iLevel", null, cT_cellStyle2.iLevel);
			}
			// Marks the list as changed so SetElementData rewrites count, then adds the child to
			// both the document list and the sorted table, keeping their sizes equal for the next
			// call.
			SetModify();
			AddChild(cT_cellStyle2);
			SortedAddChild(cT_cellStyle2, searchTable);
			return mainChildCount;
		}

		/// <summary>
		/// Only the names take part, so two styles with the same name match whatever their xfId,
		/// builtinId, hidden or iLevel values are.
		/// </summary>
		internal override int ChildCompare(XlsxBase item1, XlsxBase item2)
		{
			CT_cellStyle cT_cellStyle = (CT_cellStyle)item1;
			CT_cellStyle cT_cellStyle2 = (CT_cellStyle)item2;
			// A style read without a name attribute has a null name, which is treated like an empty name.
			if (string.IsNullOrEmpty(cT_cellStyle.cellStyleKey.name))
			{
				return 1;
			}
			return string.Compare(cT_cellStyle.cellStyleKey.name, cT_cellStyle2.cellStyleKey.name);
		}
	}

	/// <summary>
	/// Comparable summary of one xf entry; the six constants are the bits of ApplyFlags.
	/// </summary>
	internal class XFKey
	{
		internal const int DEF_XF_applyAlignment = 1;

		internal const int DEF_XF_applyBorder = 2;

		internal const int DEF_XF_applyFill = 4;

		internal const int DEF_XF_applyFont = 8;

		internal const int DEF_XF_applyNumberFormat = 16;

		internal const int DEF_XF_applyProtection = 32;

		internal int numFmtId;

		internal int fontId;

		internal int fillId;

		internal int borderId;

		internal int xfId;

		/// <summary>
		/// Bit set built from the apply* attributes: 1 alignment, 2 border, 4 fill, 8 font, 16
		/// number format, 32 protection.
		/// </summary>
		internal uint ApplyFlags;

		internal int pivotButton;

		internal int quotePrefix;

		internal AlignmentKey alignmentKey = new AlignmentKey();

		internal ProtectionKey protectionKey = new ProtectionKey();

		/// <summary>
		/// Copies every field into an existing target and does nothing when the target is null; a
		/// null nested key on the source leaves the target's nested key as it was.
		/// </summary>
		internal void CopyTo(ref XFKey s)
		{
			if (s != null)
			{
				if (alignmentKey != null)
				{
					alignmentKey.CopyTo(ref s.alignmentKey);
				}
				if (protectionKey != null)
				{
					protectionKey.CopyTo(ref s.protectionKey);
				}
				s.numFmtId = numFmtId;
				s.fontId = fontId;
				s.fillId = fillId;
				s.borderId = borderId;
				s.xfId = xfId;
				s.ApplyFlags = ApplyFlags;
				s.pivotButton = pivotButton;
				s.quotePrefix = quotePrefix;
			}
		}
	}

	/// <summary>
	/// One xf entry with id attributes, apply flags and optional alignment and protection children;
	/// after parsing, TagToKey fills xfKey from them.
	/// </summary>
	internal class CT_xf : XlsxBase
	{
		internal XlsxBaseAttr applyAlignment;

		internal XlsxBaseAttr applyBorder;

		internal XlsxBaseAttr applyFill;

		internal XlsxBaseAttr applyFont;

		internal XlsxBaseAttr applyNumberFormat;

		internal XlsxBaseAttr applyProtection;

		internal XlsxBaseAttr borderId;

		internal XlsxBaseAttr fillId;

		internal XlsxBaseAttr fontId;

		internal XlsxBaseAttr numFmtId;

		internal XlsxBaseAttr pivotButton;

		internal XlsxBaseAttr quotePrefix;

		internal XlsxBaseAttr xfId;

		internal CT_alignment alignment;

		internal CT_protection protection;

		/// <summary>
		/// Key used by the parent list for ordering and matching; TagToKey fills it from the
		/// attributes, KeyToTag writes it back.
		/// </summary>
		internal XFKey xfKey = new XFKey();

		/// <summary>
		/// Position of this entry among the parent's children; -1 until the parent indexes its
		/// list.
		/// </summary>
		internal int orgTblNo = -1;
		public CT_xf()
		{
		}

		public CT_xf(XmlReader reader, XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}

		protected override void Dispose(bool disposing)
		{
			if (!disposed && disposing)
			{
				alignment = null;
				protection = null;
			}
			base.Dispose(disposing);
		}

		internal override bool GetElementData(XmlReader reader)
		{
			SetOriginalNodeName(reader);
			if (reader.HasAttributes)
			{
				int attributeCount = reader.AttributeCount;
				for (int i = 0; i < attributeCount; i++)
				{
					reader.MoveToAttribute(i);
					switch (reader.Name)
					{
					case "numFmtId":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref numFmtId, reader);
						break;
					case "fontId":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref fontId, reader);
						break;
					case "fillId":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref fillId, reader);
						break;
					case "borderId":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref borderId, reader);
						break;
					case "xfId":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref xfId, reader);
						break;
					case "applyFont":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref applyFont, reader);
						break;
					case "applyNumberFormat":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref applyNumberFormat, reader);
						break;
					case "applyFill":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref applyFill, reader);
						break;
					case "applyBorder":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref applyBorder, reader);
						break;
					case "applyAlignment":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref applyAlignment, reader);
						break;
					case "applyProtection":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref applyProtection, reader);
						break;
					case "pivotButton":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref pivotButton, reader);
						break;
					case "quotePrefix":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref quotePrefix, reader);
						break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				reader.MoveToElement();
			}
			if (!reader.IsEmptyElement)
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
						case "alignment":
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_alignment>(ref alignment, reader);
							break;
						case "protection":
							GET_ELEMNTDATA_MACRO_CHILD_NODE<CT_protection>(ref protection, reader);
							break;
						default:
							AppendDefaultNodeList(reader, null, -1, false);
							break;
						}
					}
				}
			}
			// Runs after the children are read, because the key also takes data from the alignment
			// and protection children.
			TagToKey();
			return true;
		}

		/// <summary>
		/// Creates a new alignment child and makes it current. With appendDefaultList, the position
		/// of any protection child is passed as insertBefore so the alignment is placed ahead of
		/// it, and the entry is marked as changed.
		/// </summary>
		internal CT_alignment CreateAlignment(bool appendDefaultList)
		{
			CT_alignment cT_alignment = new CT_alignment();
			cT_alignment.SetParent(this, "alignment");
			alignment = cT_alignment;
			if (appendDefaultList)
			{
				int insertBefore = SearchDefaultNodeList("protection");
				AppendDefaultNodeList(null, cT_alignment, insertBefore, false);
				SetModify();
			}
			return cT_alignment;
		}

		/// <summary>
		/// An integer turns the flag on only when it equals 1, so "2" is off; otherwise only the
		/// trimmed word "true" counts.
		/// </summary>
		private static bool IsApplyOn(string value)
		{
			int n;
			if (int.TryParse(value, out n))
			{
				return n == 1;
			}
			return value != null && value.Trim() == "true";
		}

		/// <summary>
		/// Used by the border, fill, font and number-format flags, where any unparsable value
		/// except "false" turns the bit on.
		/// </summary>
		private static bool IsFalseWord(string value)
		{
			return value != null && value.Trim() == "false";
		}

		/// <summary>
		/// Fills xfKey from the current attributes. Ids that are missing keep their previous
		/// values, and flag bits are only ever turned on here, never cleared.
		/// </summary>
		internal void TagToKey()
		{
			if (XlsxBaseAttr.IsValid(borderId))
			{
				int.TryParse(borderId.value, out xfKey.borderId);
			}
			if (XlsxBaseAttr.IsValid(fillId))
			{
				int.TryParse(fillId.value, out xfKey.fillId);
			}
			if (XlsxBaseAttr.IsValid(fontId))
			{
				int.TryParse(fontId.value, out xfKey.fontId);
			}
			if (XlsxBaseAttr.IsValid(numFmtId))
			{
				int.TryParse(numFmtId.value, out xfKey.numFmtId);
			}
			if (XlsxBaseAttr.IsValid(xfId))
			{
				int.TryParse(xfId.value, out xfKey.xfId);
			}
			if (XlsxBaseAttr.IsValid(pivotButton))
			{
				int.TryParse(pivotButton.value, out xfKey.pivotButton);
			}
			if (XlsxBaseAttr.IsValid(quotePrefix))
			{
				int.TryParse(quotePrefix.value, out xfKey.quotePrefix);
			}
			// applyAlignment and applyProtection are set by 1 or "true". The other apply flags
			// fall back to 1 when parsing fails, unless the value is "false".
			if (XlsxBaseAttr.IsValid(applyAlignment) && IsApplyOn(applyAlignment.value))
			{
				XFKey obj = xfKey;
				obj.ApplyFlags |= 1;
			}
			if (XlsxBaseAttr.IsValid(applyBorder))
			{
				// An unparsable value other than "false" counts as set. For example, "true" fails
				// uint parsing, becomes 1, and turns the bit on, while "0" leaves it off.
				uint result = 0u;
				if (!uint.TryParse(applyBorder.value, out result))
				{
					result = IsFalseWord(applyBorder.value) ? 0u : 1u;
				}
				if (result == 1)
				{
					XFKey obj2 = xfKey;
					obj2.ApplyFlags |= 2;
				}
			}
			if (XlsxBaseAttr.IsValid(applyFill))
			{
				uint result2 = 0u;
				if (!uint.TryParse(applyFill.value, out result2))
				{
					result2 = IsFalseWord(applyFill.value) ? 0u : 1u;
				}
				if (result2 == 1)
				{
					XFKey obj3 = xfKey;
					obj3.ApplyFlags |= 4;
				}
			}
			if (XlsxBaseAttr.IsValid(applyFont))
			{
				uint result3 = 0u;
				if (!uint.TryParse(applyFont.value, out result3))
				{
					result3 = IsFalseWord(applyFont.value) ? 0u : 1u;
				}
				if (result3 == 1)
				{
					XFKey obj4 = xfKey;
					obj4.ApplyFlags |= 8;
				}
			}
			if (XlsxBaseAttr.IsValid(applyNumberFormat))
			{
				uint result4 = 0u;
				if (!uint.TryParse(applyNumberFormat.value, out result4))
				{
					result4 = IsFalseWord(applyNumberFormat.value) ? 0u : 1u;
				}
				if (result4 == 1)
				{
					XFKey obj5 = xfKey;
					obj5.ApplyFlags |= 16;
				}
			}
			if (XlsxBaseAttr.IsValid(applyProtection) && IsApplyOn(applyProtection.value))
			{
				XFKey obj6 = xfKey;
				obj6.ApplyFlags |= 32;
			}
			if (alignment != null)
			{
				// The key shares the alignment child's key object, so later changes to either are
				// seen by both.
				xfKey.alignmentKey = alignment.alignmentKey;
			}
			// Protection data enters the key only when applyProtection is on and a protection
			// child exists; valid then marks the key as carrying protection.
			if ((xfKey.ApplyFlags & 0x20) != 0 && protection != null)
			{
				xfKey.protectionKey.valid = 1;
				if (XlsxBaseAttr.IsValid(protection.locked))
				{
					int.TryParse(protection.locked.value, out xfKey.protectionKey.locked);
				}
				if (XlsxBaseAttr.IsValid(protection.hidden))
				{
					int.TryParse(protection.hidden.value, out xfKey.protectionKey.hidden);
				}
			}
		}

		/// <summary>
		/// Writes xfKey back into attributes for a newly built entry. The four ids, pivotButton and
		/// quotePrefix always get values, but xfId is written only when it is 0 or more, and
		/// pivotButton and quotePrefix are registered only when non-zero.
		/// </summary>
		internal void KeyToTag()
		{
			if (borderId == null)
			{
				borderId = new XlsxBaseAttr();
			}
			if (fontId == null)
			{
				fontId = new XlsxBaseAttr();
			}
			if (fillId == null)
			{
				fillId = new XlsxBaseAttr();
			}
			if (numFmtId == null)
			{
				numFmtId = new XlsxBaseAttr();
			}
			if (pivotButton == null)
			{
				pivotButton = new XlsxBaseAttr();
			}
			if (quotePrefix == null)
			{
				quotePrefix = new XlsxBaseAttr();
			}
			borderId.value = xfKey.borderId.ToString();
			fontId.value = xfKey.fontId.ToString();
			fillId.value = xfKey.fillId.ToString();
			numFmtId.value = xfKey.numFmtId.ToString();
			// A format in the cell-style list carries xfId -1, so it ends up with no xfId
			// attribute.
			if (xfKey.xfId >= 0)
			{
				if (xfId == null)
				{
					xfId = new XlsxBaseAttr();
				}
				xfId.value = xfKey.xfId.ToString();
			}
			pivotButton.value = xfKey.pivotButton.ToString();
			quotePrefix.value = xfKey.quotePrefix.ToString();
			LearnAttribute("numFmtId", null, numFmtId);
			LearnAttribute("fontId", null, fontId);
			LearnAttribute("fillId", null, fillId);
			LearnAttribute("borderId", null, borderId);
			if (xfKey.xfId >= 0)
			{
				LearnAttribute("xfId", null, xfId);
			}
			// Each set bit becomes an apply attribute with value "1"; clear bits add nothing.
			if ((xfKey.ApplyFlags & 0x10) != 0)
			{
				if (applyNumberFormat == null)
				{
					applyNumberFormat = new XlsxBaseAttr();
				}
				applyNumberFormat.value = "1";
				LearnAttribute("applyNumberFormat", null, applyNumberFormat);
			}
			if ((xfKey.ApplyFlags & 8) != 0)
			{
				if (applyFont == null)
				{
					applyFont = new XlsxBaseAttr();
				}
				applyFont.value = "1";
				LearnAttribute("applyFont", null, applyFont);
			}
			if ((xfKey.ApplyFlags & 4) != 0)
			{
				if (applyFill == null)
				{
					applyFill = new XlsxBaseAttr();
				}
				applyFill.value = "1";
				LearnAttribute("applyFill", null, applyFill);
			}
			if ((xfKey.ApplyFlags & 2) != 0)
			{
				if (applyBorder == null)
				{
					applyBorder = new XlsxBaseAttr();
				}
				applyBorder.value = "1";
				LearnAttribute("applyBorder", null, applyBorder);
			}
			if ((xfKey.ApplyFlags & 1) != 0)
			{
				if (applyAlignment == null)
				{
					applyAlignment = new XlsxBaseAttr();
				}
				applyAlignment.value = "1";
				LearnAttribute("applyAlignment", null, applyAlignment);
			}
			if ((xfKey.ApplyFlags & 0x20) != 0)
			{
				if (applyProtection == null)
				{
					applyProtection = new XlsxBaseAttr();
				}
				applyProtection.value = "1";
				LearnAttribute("applyProtection", null, applyProtection);
			}
			if (xfKey.pivotButton != 0)
			{
				LearnAttribute("pivotButton", null, pivotButton);
			}
			if (xfKey.quotePrefix != 0)
			{
				LearnAttribute("quotePrefix", null, quotePrefix);
			}
			// With the alignment bit set, an alignment child is created if needed, given the key's
			// alignment data and marked as changed.
			if ((xfKey.ApplyFlags & 1) != 0)
			{
				if (alignment == null)
				{
					CreateAlignment(true);
				}
				alignment.alignmentKey = xfKey.alignmentKey;
				alignment.KeyToTag();
				alignment.SetModify();
			}
		}
	}

	/// <summary>
	/// Holds an xf list and finds or adds a format by key through SearchXfNo.
	/// </summary>
	internal class CT_cellXfs : XlsxBase
	{
		internal XlsxBaseAttr count;
		internal List<XlsxBase> searchTable = new List<XlsxBase>();
		/// <summary>
		/// Marks the list whose entries are style formats; SearchXfNo then forces the key's xfId to
		/// -1 before matching.
		/// </summary>
		internal bool isCellStyleXfs;
		public CT_cellXfs()
		{
		}

		public CT_cellXfs(XmlReader reader, XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}

		protected override void Dispose(bool disposing)
		{
			if (!disposed && disposing)
			{
				searchTable.Clear();
				searchTable = null;
			}
			base.Dispose(disposing);
		}

		internal override bool GetElementData(XmlReader reader)
		{
			SetOriginalNodeName(reader);
			if (reader.HasAttributes)
			{
				int attributeCount = reader.AttributeCount;
				for (int i = 0; i < attributeCount; i++)
				{
					reader.MoveToAttribute(i);
					switch (reader.Name)
					{
					case "count":
						GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref count, reader);
						break;
					default:
						LearnAttribute(reader.Name, reader.Value, null);
						break;
					}
				}
				reader.MoveToElement();
			}
			if (!reader.IsEmptyElement)
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
						case "xf":
							GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_xf>(reader);
							break;
						default:
							AppendDefaultNodeList(reader, null, -1, false);
							break;
						}
					}
				}
			}
			return true;
		}

		internal override bool SetElementData(XlsxXml xml, string namespaceURI)
		{
			if (modify)
			{
				if (count == null)
				{
					count = new XlsxBaseAttr();
				}
				count.value = this.GetMainChildCount().ToString();
			}
			return base.SetDefaultElementData(xml, namespaceURI);
		}

		/// <summary>
		/// Returns the position of the format matching xfKey, appending a new format when none
		/// matches. Indexing of existing children works as in SearchCellStyleNo, and a null key
		/// returns -1 after it.
		/// </summary>
		internal int SearchXfNo(XFKey xfKey)
		{
			int mainChildCount = this.GetMainChildCount();
			if (mainChildCount != searchTable.Count)
			{
				for (int i = 0; i < mainChildCount; i++)
				{
					CT_xf cT_xf = (CT_xf)mainNodeList[i];
					cT_xf.orgTblNo = i;
					SortedAddChild(cT_xf, searchTable);
				}
			}
			if (xfKey == null)
			{
				return -1;
			}
			CT_xf cT_xf2 = new CT_xf();
			// The probe is attached as an "xf" child of this list so that CreateAlignment and the
			// protection setup below can run on it.
			cT_xf2.SetParent(this, "xf");
			// Vertical value 0 borrows the vertical alignment of searchTable[0], the first entry
			// in sorted order, not in document order; any other value gives "center".
			if (xfKey.alignmentKey.vertical == 0)
			{
				CT_xf cT_xf3 = (mainChildCount <= 0) ? null : ((CT_xf)searchTable[0]);
				if (cT_xf3 != null && cT_xf3.alignment != null && cT_xf3.alignment.vertical != null)
				{
					cT_xf2.CreateAlignment(true);
					if (cT_xf2.alignment.vertical == null)
					{
						cT_xf2.alignment.vertical = new XlsxBaseAttr();
					}
					cT_xf2.alignment.vertical.value = cT_xf3.alignment.vertical.value;
				}
			}
			else
			{
				cT_xf2.CreateAlignment(true);
				if (cT_xf2.alignment.vertical == null)
				{
					cT_xf2.alignment.vertical = new XlsxBaseAttr();
				}
				cT_xf2.alignment.vertical.value = "center";
			}
			if (cT_xf2.alignment != null && cT_xf2.alignment.vertical != null)
			{
				cT_xf2.alignment.LearnAttribute("vertical", null, cT_xf2.alignment.vertical);
			}
			// A key marked as carrying protection gets a protection child with locked always
			// written and hidden only when non-zero.
			if (xfKey.protectionKey.valid != 0)
			{
				CT_protection cT_protection = new CT_protection();
				cT_protection.SetParent(cT_xf2, "protection");
				cT_xf2.protection = cT_protection;
				cT_xf2.AppendDefaultNodeList(null, cT_protection);
				cT_protection.SetModify();
				if (cT_xf2.protection.locked == null)
				{
					cT_xf2.protection.locked = new XlsxBaseAttr();
				}
				cT_xf2.protection.locked.value = xfKey.protectionKey.locked.ToString();
				cT_xf2.protection.LearnAttribute("locked", null, cT_xf2.protection.locked);
				if (xfKey.protectionKey.hidden != 0)
				{
					if (cT_xf2.protection.hidden == null)
					{
						cT_xf2.protection.hidden = new XlsxBaseAttr();
					}
					cT_xf2.protection.hidden.value = xfKey.protectionKey.hidden.ToString();
					cT_xf2.protection.LearnAttribute("hidden", null, cT_xf2.protection.hidden);
				}
			}
			// The caller's key object is assigned, not copied, so forcing xfId to -1 also changes
			// the caller's key.
			cT_xf2.xfKey = xfKey;
			if (isCellStyleXfs)
			{
				cT_xf2.xfKey.xfId = -1;
			}
			int num = BinarySearch(cT_xf2, SearchMode.FindOnly, searchTable);
			if (num >= 0)
			{
				CT_xf cT_xf4 = (CT_xf)searchTable[num];
				return cT_xf4.orgTblNo;
			}
			// No match: the probe becomes the new entry, getting attributes from its key and the
			// next document position.
			cT_xf2.KeyToTag();
			cT_xf2.orgTblNo = mainChildCount;
			// Marks the list as changed so count is rewritten, then adds the entry to both lists,
			// keeping their sizes equal.
			SetModify();
			AddChild(cT_xf2);
			SortedAddChild(cT_xf2, searchTable);
			return mainChildCount;
		}

		/// <summary>
		/// Orders formats by numFmtId, fontId, fillId, borderId, xfId, ApplyFlags, pivotButton and
		/// quotePrefix in turn, returning at the first difference.
		/// </summary>
		internal override int ChildCompare(XlsxBase item1, XlsxBase item2)
		{
			CT_xf cT_xf = (CT_xf)item1;
			CT_xf cT_xf2 = (CT_xf)item2;
			XFKey xFKey = cT_xf.xfKey;
			XFKey xFKey2 = cT_xf2.xfKey;
			int result = xFKey.numFmtId - xFKey2.numFmtId;
			if (result != 0)
			{
				return result;
			}
			result = xFKey.fontId - xFKey2.fontId;
			if (result != 0)
			{
				return result;
			}
			result = xFKey.fillId - xFKey2.fillId;
			if (result != 0)
			{
				return result;
			}
			result = xFKey.borderId - xFKey2.borderId;
			if (result != 0)
			{
				return result;
			}
			result = xFKey.xfId - xFKey2.xfId;
			if (result != 0)
			{
				return result;
			}
			// The flag sets are compared as whole numbers, so flags 9 and 8 give 1.
			result = (int)(xFKey.ApplyFlags - xFKey2.ApplyFlags);
			if (result != 0)
			{
				return result;
			}
			result = xFKey.pivotButton - xFKey2.pivotButton;
			if (result != 0)
			{
				return result;
			}
			result = xFKey.quotePrefix - xFKey2.quotePrefix;
			if (result != 0)
			{
				return result;
			}
			// Alignment data counts only when the alignment bit is on, so two formats that differ
			// only in alignment match when it is off.
			if ((xFKey.ApplyFlags & 1) != 0)
			{
				result = AlignmentKey.Compare(xFKey.alignmentKey, xFKey2.alignmentKey);
				if (result != 0)
				{
					return result;
				}
			}
			if ((xFKey.ApplyFlags & 0x20) != (xFKey2.ApplyFlags & 0x20))
			{
				return 1;
			}
			// Protection data is compared only when the protection bit is on, mirroring the
			// alignment rule.
			if ((xFKey.ApplyFlags & 0x20) != 0)
			{
				result = ProtectionKey.Compare(xFKey.protectionKey, xFKey2.protectionKey);
				if (result != 0)
				{
					return result;
				}
			}
			return 0;
		}
	}

	/// <summary>
	/// Column settings whose numeric fields start at -1 and whose width starts at -1.0.
	/// </summary>
	internal class ColumnKey
	{
		internal int max = -1;

		internal int min = -1;

		internal int style = -1;

		internal bool deleteThisData;

		internal double width = -1.0;
	}
}
