using System;
using System.Collections.Generic;
using System.Xml;


namespace JalvoRia.Xlsx
{
	// 9.3.1.67 numFmt (Number Format)
	// Note
	// This element specifies a mapping between a number format code and its assigned ID.
	// Mappings specified in this way, override built -in number formats defined.
	// Note that any ID values up to and including 163 may be specified in this way.
	// A workbook is permitted to include both built -in and custom number formats as necessary.
	// If this element is not specified then the built -in number formats in Understanding 
	// Number Formats : Built - in Number Formats apply for a value of numFmtId for all built - in number formats.
	// Format codes for a given ID can be overridden by explicitly specifying a mapping for a
	// built - in number type.
	// [Example :
	// <numFmt numFmtId="16" formatCode="&quot;$&quot;#,##0.00"/>
	// end example]
	internal class NumFmtKey
	{
		/// <summary>
		/// For a new format this is the assigned ID; for a read one it is the parsed numFmtId, or 0
		/// if parsing fails.
		/// </summary>
		internal int numFmtId;
		internal string formatCode;

		public NumFmtKey()
		{
		}
	}

	internal class CT_numFmt : XlsxBase
	{
		/// <summary>
		/// Last index of BuiltinNumFmt; GetBuiltinNumFmt returns null for anything outside 0 to 58.
		/// </summary>
		internal const int MaxBuiltinFmt = 58;
		/// <summary>
		/// First ID given to a new custom format when no larger ID is in the table yet.
		/// </summary>
		internal const int UserDefineFmtNo = 176;

		// Builtin number formats
		internal static string[] BuiltinNumFmt = {
			null, // 0
				"0", // 1
				"0.00", // 2
				"#,##0", // 3
				"#,##0.00", // 4
				"\"\\\"#,##0;\"\\\"\\-#,##0", // 5
				"\"\\\"#,##0;[Red]\"\\\"\\-#,##0", // 6
				"\"\\\"#,##0.00;\"\\\"\\-#,##0.00", // 7
				"\"\\\"#,##0.00;[Red]\"\\\"\\-#,##0.00", // 8
				"0%", // 9
				"0.00%", // 10
				"0.00E+00", // 11
				"# ?/?", // 12
				"# ??/??", // 13
				"yyyy/m/d", // 14
				"d-mmm-yy", // 15
				"d-mmm", // 16
				"mmm-yy", // 17
				"h:mm AM/PM", // 18
				"h:mm:ss AM/PM", // 19
				"h:mm", // 20
				"h:mm:ss", // 21
				"yyyy/m/d h:mm", // 22
				"\\$#,##0_);\\(\\$#,##0\\)", // 23
				"\\$#,##0_);[Red]\\(\\$#,##0\\)", // 24
				"\\$#,##0.00_);\\(\\$#,##0.00\\)", // 25
				"\\$#,##0.00_);[Red]\\(\\$#,##0.00\\)", // 26
				null, // 27
				null, // 28
				null, // 29
				"m/d/yy", // 30
			"yyyy\"年\"m\"月\"d\"日\"", //31
				"h\"時\"mm\"分\"", // 32
				"h\"時\"mm\"分\"ss\"秒\"", // 33
				null, // 34
				null, // 35
				null, // 36
			
				"#,##0;-#,##0", // 37
				"#,##0;[Red]-#,##0", // 38
				"#,##0.00;-#,##0.00", // 39
				"#,##0.00;[Red]-#,##0.00", // 40

				"_ * #,##0_ ;_ * -#,##0_ ;_ * \"-\"_ ;_ @_ ", // 41
				"_ \"\\\"* #,##0_ ;_ \"\\\"* \\-#,##0_ ;_ \"\\\"* \"-\"_ ;_ @_ ", // 42
				"_ * #,##0.00_ ;_ * \\-#,##0.00_ ;_ * \"-\"??_ ;_ @_ ", // 43
				"_ \"\\\"* #,##0.00_ ;_ \"\\\"* \\-#,##0.00_ ;_ \"\\\"* \"-\"??_ ;_ @_ ", // 44

				"mm:ss", // 45
				"[h]:mm:ss", // 46
				"mm:ss.0", // 47    
				"##0.0E+0", // 48    
				"@", // 49 Text特別の意味を持つ書式記号の用法@ 一つの記号"@"を使います。各々のユーザの位置で、セルの内容を代入します。
				null, // 50
				null, // 51            
				null, // 52	JP only	
				null, // 53	JP only	
				null, // 54	JP only	
				"yyyy\"年\"m\"月\"", // 55	JP only	
				"m\"月\"d\"日\"", // 56	JP only	
				"ge.m.d", // 57	JP only	
				"ggge\"年\"m\"月\"d\"日\"" // 58	JP only	
		};
		/// <summary>
		/// Returns null for IDs outside the table and for the gaps that hold null.
		/// </summary>
		internal static string GetBuiltinNumFmt(int index)
		{
			if (index < 0 || index > MaxBuiltinFmt) return null;
			return BuiltinNumFmt[index];
		}

		// attribute
		internal JalvoRia.Xlsx.XlsxBaseAttr formatCode;
		/// <summary>
		/// When present this overrides formatCode in numFmtKey, so lookups match on it.
		/// </summary>
		internal JalvoRia.Xlsx.XlsxBaseAttr formatCode16;
		internal JalvoRia.Xlsx.XlsxBaseAttr numFmtId;

		internal NumFmtKey numFmtKey = new NumFmtKey();
		internal int internalNumFmtId = -1;
		internal int orgTblNo = -1;

		public CT_numFmt() : base()
		{
		}
		public CT_numFmt(
			System.Xml.XmlReader reader,
			JalvoRia.Xlsx.XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}

		internal override bool GetElementData(
			System.Xml.XmlReader reader)
		{
			// NodeName setting
			SetOriginalNodeName(reader);
			// Attribute read
			if (reader.HasAttributes)
			{
				int n = reader.AttributeCount;
				for (int i = 0; i < n; i++)
				{
					reader.MoveToAttribute(i);

					switch (reader.Name)
					{
						case "formatCode":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref formatCode, reader);
							break;
						case "numFmtId":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref numFmtId, reader);
							break;
						case "x16r2:formatCode16":
							GET_ELEMNTDATA_MACRO_ATTRIBUTES(ref formatCode16, reader);
							break;

						default:
							LearnAttribute(reader.Name, reader.Value, null, false, -1);

							break;
					}
				}
				// 要素に戻る
				reader.MoveToElement();
			}
			// numFmtId and formatCode are required attributes here; if one is missing the
			// dereference throws.
			int.TryParse(numFmtId.value, out internalNumFmtId);
			numFmtKey.numFmtId = internalNumFmtId;
			numFmtKey.formatCode = formatCode.value;

			if (formatCode16 != null)
				numFmtKey.formatCode = formatCode16.value;

			return true;

		}

	}



	internal class CT_numFmts : XlsxBase
	{
		#region Field
		internal JalvoRia.Xlsx.XlsxBaseAttr count;
		/// <summary>
		/// Highest numFmtId found in the file; new custom IDs are counted up from it.
		/// </summary>
		internal int maxnumFmtId = -1;

		/// <summary>
		/// Need for searching fmtKey
		/// </summary>
		internal List<JalvoRia.Xlsx.XlsxBase> searchTable =
			new List<JalvoRia.Xlsx.XlsxBase>();
		#endregion

		//<editor-fold defaultstate="collapsed" desc="Constructor, Initializer">

		public CT_numFmts() : base()
		{
		}

		public CT_numFmts(
			System.Xml.XmlReader reader,
			JalvoRia.Xlsx.XlsxBase parent)
		{
			SetParent(parent, null);
			GetElementData(reader);
		}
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

			// NodeName
			SetOriginalNodeName(reader);
			// Attribute read
			if (reader.HasAttributes)
			{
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

			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					case System.Xml.XmlNodeType.Element:
						switch (reader.Name)
						{
							case "numFmt":
								GET_ELEMNTDATA_MACRO_CHILD_ARRAY<CT_numFmt>(reader);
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
				count.value = GetMainChildCount().ToString();
			}
			return SetDefaultElementData(xml, namespaceURI);
		}

		/// <summary>
		/// Returns the row index of the matching numFmt, or -1 for a null key, an empty code, or an
		/// unmatched built-in ID. An unknown code is appended and gets index n.
		/// </summary>
		internal int SearchNumFmtNo(NumFmtKey numFmtKey)
		{

			int n = GetMainChildCount();

			if (n != searchTable.Count)
			{
				for (int i = 0; i < n; i++)
				{
					JalvoRia.Xlsx.CT_numFmt f =
						(JalvoRia.Xlsx.CT_numFmt)mainNodeList[i];

					f.orgTblNo = i;

					SortedAddChild(f, searchTable);

					// The largest ID is only collected while the table is rebuilt, which happens
					// on the first call.
					if (maxnumFmtId < f.internalNumFmtId)
						maxnumFmtId = f.internalNumFmtId;
				}
			}

			if (numFmtKey == null)
				return -1;

			//BinarySearch
			if (numFmtKey.numFmtId > 0)
			{
				JalvoRia.Xlsx.CT_numFmt key =
					new JalvoRia.Xlsx.CT_numFmt();
				key.numFmtKey = numFmtKey;

				int rc = BinarySearch(
					key,
					JalvoRia.Xlsx.SearchMode.FindOnly,
					searchTable);

				if (rc >= 0)
				{
					JalvoRia.Xlsx.CT_numFmt numFmt =
						(JalvoRia.Xlsx.CT_numFmt)searchTable[rc];
					return numFmt.orgTblNo;
				}

				// BuiltinNmFmt
				if (numFmtKey.numFmtId < 58)
					return -1;
			}

			// Linear search for litral key
			if (numFmtKey.formatCode == null) return -1;
			if (numFmtKey.formatCode.Length <= 0) return -1;

			// Matching by code is linear because the search table is sorted by ID, not by code.
			for (int i = 0; i < n; i++)
			{
				JalvoRia.Xlsx.CT_numFmt f =
					(JalvoRia.Xlsx.CT_numFmt)mainNodeList[i];

				if (f.formatCode.value == null)
					continue;

				if (string.Compare(
					f.formatCode.value, numFmtKey.formatCode) == 0)
					return i;
			}

			#region create numFmt and append to list
			JalvoRia.Xlsx.CT_numFmt numFmtf =
				new JalvoRia.Xlsx.CT_numFmt();
			numFmtf.numFmtId = new XlsxBaseAttr();
			numFmtf.formatCode = new XlsxBaseAttr();

			numFmtf.SetParent(this, "numFmt");
			numFmtf.internalNumFmtId = -1;

			// Search table of builtin format
			for (int i = 1; i <= JalvoRia.Xlsx.CT_numFmt.MaxBuiltinFmt; i++)
			{
				// Gaps in the built-in table hold null and are skipped.
				if (JalvoRia.Xlsx.CT_numFmt.BuiltinNumFmt[i] == null)
					continue;
				if (string.Compare(
					JalvoRia.Xlsx.CT_numFmt.BuiltinNumFmt[i],
					numFmtKey.formatCode) == 0)
				{
					// A code that equals a built-in one reuses that built-in ID, but it is still
					// added as an entry.
					numFmtf.internalNumFmtId = i;
					break;
				}
			}

			// no table number
			if (numFmtf.internalNumFmtId < 0)
			{
				// Custom IDs start at 176 and go up by one each time. For example, with a largest
				// existing ID of 180 the next new format gets 181.
				if (maxnumFmtId < CT_numFmt.UserDefineFmtNo)
					maxnumFmtId = CT_numFmt.UserDefineFmtNo;
				else
					++maxnumFmtId;
				numFmtf.internalNumFmtId = maxnumFmtId;
			}

			numFmtf.numFmtId.value = numFmtf.internalNumFmtId.ToString();
			numFmtf.formatCode.value = numFmtKey.formatCode;

			numFmtf.orgTblNo = n;

			// Registering the attributes makes them part of the written element.
			numFmtf.LearnAttribute("numFmtId", null, numFmtf.numFmtId, false, -1);
			numFmtf.LearnAttribute("formatCode", null, numFmtf.formatCode, false, -1);

			numFmtf.numFmtKey.numFmtId = numFmtf.internalNumFmtId;
			numFmtf.numFmtKey.formatCode = numFmtf.formatCode.value;

			SetModify();

			// Add to last element+1
			AddChild(numFmtf, -1, null);
			SortedAddChild(numFmtf, searchTable);
			#endregion

			return n;
		}

		internal override int ChildCompare(
			XlsxBase item1, XlsxBase item2)
		{
			JalvoRia.Xlsx.CT_numFmt ct1 =
				(JalvoRia.Xlsx.CT_numFmt)item1;
			JalvoRia.Xlsx.CT_numFmt ct2 =
				(JalvoRia.Xlsx.CT_numFmt)item2;

			// Search order is by numFmtId alone, so two entries with the same ID but different
			// codes compare equal.
			return ct1.numFmtKey.numFmtId - ct2.numFmtKey.numFmtId;
		}
	}
}
