/*
 * Reads the fonts collection, storing its count attribute and parsing each font child into a
 * CT_font. SearchFontNo turns a FontKey into an index in the font list. It fills searchTable, a
 * copy of the fonts sorted by key, from mainNodeList when the two differ in size, then
 * binary-searches it. If the key is missing, it builds a font from the key and adds it both at the
 * end of the list and in sorted place in searchTable. ChildCompare gives the font ordering by
 * passing the work to CT_font.Compare. SetElementData rewrites count from the child count only
 * when the collection was modified.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace JalvoRia.Xlsx
{
	internal class CT_fonts : JalvoRia.Xlsx.XlsxBase
	{
		#region Field
		// Element
		// count
		internal JalvoRia.Xlsx.XlsxBaseAttr count;

		// serch key table
		/// <summary>
		/// Serch table for fontKey
		/// </summary>
		private List<JalvoRia.Xlsx.XlsxBase> searchTable = new List<JalvoRia.Xlsx.XlsxBase>();
		#endregion

		//<editor-fold defaultstate="collapsed" desc="Constructor, Initializer">
		public CT_fonts() : base()
		{
		}

		/// <summary>
		/// The reader must be on the fonts start tag, since attributes and emptiness are read from
		/// that position.
		/// </summary>
		public CT_fonts(
			System.Xml.XmlReader reader,
			JalvoRia.Xlsx.XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}
		/// <summary>
		/// searchTable is set to null after clearing, so calling SearchFontNo after dispose would
		/// fail.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					searchTable.Clear();
					searchTable = null;
				}
			}
			base.Dispose(disposing);
		}
		//</editor-fold>

		//<editor-fold defaultstate="collapsed" desc="COMMON">
		internal override bool GetElementData(
			System.Xml.XmlReader reader)
		{

			// Node Name
			SetOriginalNodeName(reader);
			// Attribute read
			if (reader.HasAttributes)
			{
				// After the attributes, MoveToElement returns the reader to the element so that
				// IsEmptyElement checks the element itself.
				int n = reader.AttributeCount;
				for (int i = 0; i < n; i++)
				{
					reader.MoveToAttribute(i);

					switch (reader.Name)
					{
						case "count":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref count, reader);
							break;

						default:
							LearnAttribute(reader.Name, reader.Value, null, false, -1);

							break;

					}
				}
				// 要素に戻る
				reader.MoveToElement();
			}

			if (reader.IsEmptyElement)
				return true;

			// Returns at the first EndElement, which requires each CT_font to have used up its own
			// end tag.
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
						switch (reader.Name)
						{
							case "font":
								GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_font>(reader);
								break;

							default:
								AppendDefaultNodeList(reader, null, -1, false);
								break;
						}
						break;

					case System.Xml.XmlNodeType.EndElement:
						return true;
				}
			}

			return true;
		}

		internal override bool SetElementData(
			XlsxXml xml, string namespaceURI)
		{
			if (modify)
			{
				// count
				if (count == null) count = new XlsxBaseAttr();
				// Count comes from the current child count, so after one appended font a list of 3
				// writes count "4". An unmodified collection keeps its original count text.
				count.value = GetMainChildCount().ToString();
			}
			return SetDefaultElementData(xml, namespaceURI);
		}

		/// <summary>
		/// Search fontKey.
		/// If this fontKey is new value append it into this table.
		/// </summary>
		/// <param name="fontKey">font key</param>
		/// <returns>index number matched to the condition</returns>
		internal int SearchFontNo(FontKey fontKey)
		{
			int n = GetMainChildCount();


			// On the first call after loading 3 fonts, the table is empty (0 ≠ 3). The fonts get
			// orgTblNo 0, 1 and 2 and are inserted in sorted order.
			if (n != searchTable.Count)
			{
				for (int i = 0; i < n; i++)
				{
					JalvoRia.Xlsx.CT_font f =
						(JalvoRia.Xlsx.CT_font)mainNodeList[i];

					f.orgTblNo = i;

					SortedAddChild(f, searchTable);
				}
			}

			// A null key or an empty name returns -1 without searching or appending, though the
			// table has still been built by then.
			if (fontKey == null)
				return -1;

			if (fontKey.name.Length <= 0)
				return -1;

			#region execute binary search
			// A throwaway CT_font wraps the caller's key so it can be compared against the table
			// entries.
			JalvoRia.Xlsx.CT_font key =
					new JalvoRia.Xlsx.CT_font();
			key.fontKey = fontKey;

			int rc = BinarySearch(key,
				JalvoRia.Xlsx.SearchMode.FindOnly, searchTable);

			if (rc >= 0)
			{
				JalvoRia.Xlsx.CT_font font =
					(JalvoRia.Xlsx.CT_font)searchTable[rc];
				// Returns the font's position in the file's list, not its position in the sorted
				// table.
				return font.orgTblNo;
			}
			#endregion

			#region create font and append to list
			// The new font gets child elements only for nonzero or non-empty key values. A zero
			// size, family or charset, for example, produces no element.
			key = new JalvoRia.Xlsx.CT_font();
			key.fontKey = fontKey;

			key.SetParent(this, "font");

			// size
			if (key.fontKey.attr.sz > 0)
				key.sz = key.Create_has_val_only("sz", key.fontKey.attr.sz.ToString(System.Globalization.CultureInfo.InvariantCulture));
			// color
			if (key.fontKey.attr.col.validFlgs > 0)
				key.color = key.CreateColor(key.fontKey.attr.col, null);

			// name
			if (key.fontKey.name.Length > 0)
				key.name = key.Create_has_val_only("name", key.fontKey.name);

			// family
			if (key.fontKey.attr.family > 0)
				key.family = key.Create_has_val_only("family", key.fontKey.attr.family.ToString());

			// charset
			if (key.fontKey.attr.charset > 0)
				key.charset = key.Create_has_val_only("charset", key.fontKey.attr.charset.ToString());

			// scheme
			if (key.fontKey.attr.scheme > 0)
				key.scheme = key.Create_has_val_only("scheme",
					JalvoRia.Xlsx.ST_FontScheme.GetName(key.fontKey.attr.scheme));

			// <b/>
			if (key.fontKey.attr.b > 0)
				key.b = key.Create_has_val_only("b", null);// no val

			// <u>
			if (key.fontKey.attr.u > 0)
			{
				// Underline 1 is written as a bare u element with no val, and higher indexes are
				// written by name, matching how CT_font parses u.
				string val = (key.fontKey.attr.u > 1)
					? JalvoRia.Xlsx.ST_UnderlineValues.GetName(key.fontKey.attr.u) : null;
				key.u = key.Create_has_val_only("u", val);
			}

			// <i>
			if (key.fontKey.attr.i > 0)
				key.i = key.Create_has_val_only("i", null);// no val

			// <vertalign>
			if (key.fontKey.attr.vertAlign > 0)
				key.vertAlign = key.Create_has_val_only("vertAlign",
					JalvoRia.Xlsx.ST_VerticalAlignRun.GetName(key.fontKey.attr.vertAlign));

			// <condense/>
			if (key.fontKey.attr.condense > 0)
				key.condense = key.Create_has_val_only("condense", null);// no val

			// <extend/>
			if (key.fontKey.attr.extend > 0)
				key.extend = key.Create_has_val_only("extend", null);// no val

			// <outline/>
			if (key.fontKey.attr.outline > 0)
				key.outline = key.Create_has_val_only("outline", null);// no val

			// <shadow/>
			if (key.fontKey.attr.shadow > 0)
				key.shadow = key.Create_has_val_only("shadow", null);// no val

			// <strike/>
			if (key.fontKey.attr.strike > 0)
				key.strike = key.Create_has_val_only("strike", null);// no val

			// The new index is the old count, so with 3 fonts the new one gets 3. Adding it to
			// both the list and searchTable keeps their sizes equal, so the next call skips the
			// rebuild.
			key.orgTblNo = n;
			SetModify();

			// Add to last element+1
			AddChild(key, -1, null);
			SortedAddChild(key, searchTable);

			#endregion

			return n;
		}

		/// <returns>item1.key.cmp(item2.key)</returns>
		internal override int ChildCompare(
			XlsxBase item1, XlsxBase item2)
		{
			CT_font ct1 =
				(CT_font)item1;
			CT_font ct2 =
				(CT_font)item2;

			// If item2 has an empty name, item1 is ranked after it without calling Compare.
			if (ct2.fontKey.name.Length <= 0)
				return 1;

			return JalvoRia.Xlsx.CT_font.Compare(ct1, ct2);
		}
	}
}
