/*
 * Internal XlsxCore helpers for opening a workbook, filling linked custom properties, deriving
 * default column metrics, composing headers and footers, patching printer settings for a paper
 * size and converting pixel positions into drawing anchors. OpenBook loads and parses the package
 * into an XlsxBookInfo and selects sheet 0, and most other helpers then work on
 * xlsxBookInfo.xlsxSheetData. Default widths are cached both on the book info and on the core's
 * own fields. SetShapePosition reads them through GetDefaultColWidth and GetDefCharWidth.
 */
using System;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;

using JalvoRia.Xlsx;

namespace JalvoRia.ExcelCreator.Xlsx
{
	public partial class XlsxCore : IDisposable
	{
		#region miscellaneous

		/// <summary>
		/// Returns 0 on success, or -1 with the error set on failure. With a template, the template
		/// is what gets loaded, but fileName is still recorded as the book's name and the mode
		/// becomes TemporartyOpen.
		/// </summary>
		private int OpenBook(string fileName, string templateName, string password, ref XlsxBookInfo bookInfo)
		{
			if (bookInfo == null)
				return -1;

			if (bookInfo.openMode != OpenMode.NotOpen)
				CloseBook(false, bookInfo);

			Initialize(true);

			if (string.IsNullOrEmpty(fileName) == true)
			{
				SetError(ErrorNo.InvalidFileName);
				return -1;
			}

			if (fileName.Length > 516 || (!string.IsNullOrEmpty(templateName) && templateName.Length > 516))
			{
				SetError(ErrorNo.MaxFileName);
				return -1;
			}

			// The mutex guards only loading and parsing. Every later exit, the catch included,
			// releases it, and each failure also discards the new objects through TermBookInfo.
			if (MutexSet(waitTimeout) == false)
			{
				SetError(ErrorNo.Mutex);
				return -1;
			}

			string fileName2;
			if (string.IsNullOrEmpty(templateName) == false)
				fileName2 = templateName;
			else
				fileName2 = fileName;

			bookInfo.xlsxZip = new XlsxZip();
			bookInfo.xlsxBookData = new XlsxBookData();
			bookInfo.xlsxZip.streamMode = streamMode;
			bookInfo.xlsxZip.temporaryPath = temporaryPath;

			try
			{
				if (! bookInfo.xlsxZip.LoadXmlx(fileName2, password))
				{
					MutexReset();
					SetError(ErrorNo.CannotOpen);
					TermBookInfo(bookInfo);
					return -1;
				}

				if (! bookInfo.xlsxBookData.GetElementData(bookInfo.xlsxZip, clearVarNameFlg))
				{
					MutexReset();
					SetError(ErrorNo.CannotOpen);
					TermBookInfo(bookInfo);
					return -1;
				}
			}
			catch
			{
				MutexReset();
				SetError(ErrorNo.CannotOpen);
				TermBookInfo(bookInfo);
				return -1;
			}

			MutexReset();

			// The size of font 0 becomes the default font point size, which SetDefaultWidth turns
			// into column metrics; if font 0 is missing the existing value is kept.
			CT_font font = bookInfo.xlsxBookData.GetFont(0);
			if (font != null)
			{
				FontKey fontKey = font.fontKey;
				bookInfo.defaultFontPoint = fontKey.attr.sz;
			}
			SetDefaultWidth(bookInfo);

			bookInfo.fileName = fileName;
			bookInfo.openMode = (string.IsNullOrEmpty(templateName) == true) ? OpenMode.FileOpen : OpenMode.TemporartyOpen;
			bookInfo.xlsxSheetData = bookInfo.xlsxBookData.SelectSheet(0);
			return 0;
		}

		/// <summary>
		/// Sets each custom property that has a link target to the current value of the linked
		/// cell. A target is "Sheet!Cell", a defined name resolved by NameSheetNo, or a plain cell
		/// reference tried on each sheet from 0, where the first sheet holding the cell wins. The
		/// selected sheet is restored afterwards, and false is returned only if it can no longer be
		/// selected. cellMode is left at CellMode.Cell.
		/// </summary>
		private bool SetCustom(XlsxBookInfo bookInfo)
		{
			if (bookInfo.xlsxBookData.xlsxCustom != null)
			{
				XlsxSheetData sheetData = null;
				int baseSheetNo = bookInfo.sheetNo;

				int count = bookInfo.xlsxBookData.xlsxCustom.GetCount();
				for (int i=0; i<count; i++)
				{
					CT_property setProperty = bookInfo.xlsxBookData.xlsxCustom.GetProperty(i);
					if (setProperty != null)
					{
						if (XlsxBaseAttr.IsValid(setProperty.linkTarget))
						{
							string linkTgt = setProperty.linkTarget.value;
							string sheetName = "";
							int sheetNo = -1;
							Rectangle rc = new Rectangle(-1, -1, -1, -1);

							// For "Data!B2", sp is 4, so sheetName becomes "Data" and linkTgt
							// becomes "B2".
							int sp = linkTgt.IndexOf("!");
							if (sp > 0)
							{
								sheetName = linkTgt.Substring(0, sp);
								sp += 1;
								linkTgt = linkTgt.Substring(sp, linkTgt.Length - sp);
							}
							else
							{
								sheetNo = NameSheetNo(linkTgt, bookInfo, ref rc);
							}

							int count2 = bookInfo.xlsxBookData.GetSheetCount();
							for (int no = ((sheetNo >= 0)?sheetNo:0); no < count2; no++)
							{
								try
								{
									sheetData = bookInfo.xlsxBookData.SelectSheet(no);
									if (sheetData == null)
										continue;

									bookInfo.sheetNo = no;
									bookInfo.xlsxSheetData = sheetData;

									if (sheetName.Length > 0)
									{
										string sheetName2 = bookInfo.xlsxSheetData.GetSheetName();
										if (sheetName != sheetName2)
											continue;
										rc.X = -1;
										rc.Y = -1;
										rc.Width = -1;
										rc.Height = -1;
									}

									// X and Y of -1 mean no defined-name area applies, so linkTgt
									// is parsed as a cell address on the current sheet.
									if (rc.X == -1 && rc.Y == -1)
									{
										cellMode = CellMode.Cell;
										string sheetName2 = null, sheetAlias = null;
										rc = CellToPosition(bookInfo.xlsxBookData, linkTgt, ref sheetName2, ref sheetAlias);
									}

									CT_c ct_c = bookInfo.xlsxSheetData.worksheet.sheetData.SelectCell(rc.X, rc.Y);
									if (ct_c == null)
										continue;

									object wk_set = null;
									XlsxCellValue xlsxCV = new XlsxCellValue();
									ct_c.GetCellValue(ref xlsxCV);
									XlsxCellValueType type = xlsxCV.valueType;
									switch (type)
									{
									case XlsxCellValueType.Integer:
									case XlsxCellValueType.ExpressionD:
										wk_set = xlsxCV.dblVal;
										break;
									case XlsxCellValueType.ExpressionI:
										wk_set = xlsxCV.lVal;
										break;
									case XlsxCellValueType.ExpressionL:
										wk_set = xlsxCV.i64Val;
										break;
									case XlsxCellValueType.String:
										wk_set = xlsxCV.s;
										break;
									case XlsxCellValueType.Cell:
										wk_set = xlsxCV.strVal;
										break;
									}
									string wk_str = wk_set.ToString();
									var wk_type = wk_set.GetType();
									// Int32, Int64 and Double values are stored with the OOXML
									// vt:r8 variant type; strings are passed with no explicit
									// type.
									switch (Type.GetTypeCode(wk_type))
									{
									case TypeCode.Int32:
									case TypeCode.Int64:
									case TypeCode.Double:
										setProperty.SetData(wk_str, "vt:r8");
										break;
									default:
										setProperty.SetData(wk_str, null);
										break;
									}
									// Ends the sheet search after the first write; an exception
									// for one sheet is swallowed and the next sheet is tried.
									break;
								}
								catch
								{
								}
							}
						}
					}
				}

				sheetData = bookInfo.xlsxBookData.SelectSheet(baseSheetNo);
				if (sheetData == null)
					return false;
				bookInfo.sheetNo = baseSheetNo;
				bookInfo.xlsxSheetData = sheetData;
			}

			return true;
		}

		private int NameSheetNo(string cellName)
		{
			Rectangle rc = new Rectangle(-1, -1, -1, -1);
			return NameSheetNo(cellName, xlsxBookInfo, ref rc);
		}

		/// <summary>
		/// Resolves a workbook-scoped defined name, without creating it, and reads the first area
		/// of its formula. rc receives the start column and row in X and Y and the end column and
		/// row in Width and Height, not sizes. The formula's 1-based sheet number is returned
		/// 0-based. A result of -1 means no valid book, no selected sheet, an unknown name or no
		/// area.
		/// </summary>
		private int NameSheetNo(string cellName, XlsxBookInfo bookInfo, ref Rectangle rc)
		{
			if (! IsValid())
				return -1;

			if (bookInfo.xlsxSheetData == null)
				return -1;

			DefinedNameKey nameKey = new DefinedNameKey();
			nameKey.name = cellName;
			nameKey.createMode = false;
			nameKey.localSheetId = -1;
			int nameNo = bookInfo.xlsxBookData.SearchDefinedNameNo(nameKey);
			if (nameNo >= 0)
			{
				CT_definedName definedName = bookInfo.xlsxBookData.GetDefinedName(nameNo);
				if (definedName != null)
				{
					int sheetNo = 1;
					int sx = -1;
					int sy = -1;
					int ex = -1;
					int ey = -1;
					FormulaCtrl formulaCtrl = new FormulaCtrl();
					formulaCtrl.AnalysString(definedName.nodeValue, null, bookInfo.xlsxBookData);
					int areaCount = 0;
					int areaIndex = 0;
					bool ret = formulaCtrl.GetAreaAddress(areaIndex, ref areaCount, ref sheetNo, ref sx, ref sy, ref ex, ref ey);
					if (ret && areaCount > 0)
					{
						rc.X = sx;
						rc.Y = sy;
						rc.Width = ex;
						rc.Height = ey;
						return sheetNo - 1;
					}
				}
			}
			return -1;
		}

		private void SetDefaultWidth()
		{
			if (xlsxBookInfo == null)
				return;
			SetDefaultWidth(xlsxBookInfo);
		}

		/// <summary>
		/// Converts the default font size to pixels at 96 DPI and halves it for a character width.
		/// For 11 points: 11*96/72 is 14.67, rounded to 15; charWidth is (int)(7.5+0.5) = 8;
		/// defaultColWidth is 2048 + 2048/8 = 2304.
		/// </summary>
		private void SetDefaultWidth(XlsxBookInfo bookInfo)
		{
			int fontSize = (int)(bookInfo.defaultFontPoint * 96.0 / 72 + 0.5);
			int charWidth = (int)((float)fontSize / 2 + 0.5);
			bookInfo.defaultColWidth = 2048 + (2048 / charWidth);
			bookInfo.defaultCharWidth = charWidth;
			defaultColWidth = bookInfo.defaultColWidth;
			defaultCharWidth = bookInfo.defaultCharWidth;
		}

		/// <summary>
		/// Fallback order is the open book's value (computed if still 0), then the core's field,
		/// then a fixed 15-pixel font giving 2304. Callers divide by 256.0, so 2304 means 9.0
		/// characters.
		/// </summary>
		private int GetDefaultColWidth()
		{
			if (xlsxBookInfo != null && xlsxBookInfo.xlsxBookData != null && xlsxBookInfo.xlsxSheetData != null)
			{
				if (xlsxBookInfo.defaultColWidth == 0)
					SetDefaultWidth();
				if (xlsxBookInfo.defaultColWidth > 0)
					return xlsxBookInfo.defaultColWidth;
			}

			if (defaultColWidth > 0)
				return defaultColWidth;

			int fontSize = 15;

			int charWidth = (int)((float)fontSize / 2 + 0.5);
			return 2048 + (2048 / charWidth);
		}

		/// <summary>
		/// Uses the same fallback order as GetDefaultColWidth; the fixed 15-pixel font gives 8
		/// pixels per character.
		/// </summary>
		private int GetDefCharWidth()
		{
			if (xlsxBookInfo != null && xlsxBookInfo.xlsxBookData != null && xlsxBookInfo.xlsxSheetData != null)
			{
				if (xlsxBookInfo.defaultCharWidth == 0)
					SetDefaultWidth();
				if (xlsxBookInfo.defaultCharWidth > 0)
					return xlsxBookInfo.defaultCharWidth;
			}

			if (defaultCharWidth > 0)
				return defaultCharWidth;

			int fontSize = 15;
			int charWidth = (int)((float)fontSize / 2 + 0.5);
			return charWidth;
		}

		/// <summary>
		/// A null section keeps that part of the sheet's current header or footer at index 0, while
		/// an empty string drops it. Each non-empty section gets its &amp;L, &amp;C or &amp;R code
		/// unless its text already contains that code. If every section ends up empty, nothing is
		/// written and the error state is left unchanged.
		/// </summary>
		private void SetHeaderFooter(string left, string center, string right, bool footerMode, HeaderFooterType hfType)
		{
			if (! IsValid())
				return;

			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}

			string l_left   = (left   != null) ? left   : "";
			string l_center = (center != null) ? center : "";
			string l_right  = (right  != null) ? right  : "";

			StringBuilder hfstr = new StringBuilder();

			if (left == null || center == null || right == null)
			{
				string sourceString = "";
				string hf_left = "", hf_center = "", hf_right = "";

				if (footerMode == false)
					sourceString = xlsxBookInfo.xlsxSheetData.GetHeaderString(0);
				else
					sourceString = xlsxBookInfo.xlsxSheetData.GetFooterString(0);
				SplitHeaderFooter(
					(sourceString != null)?sourceString:"",
					ref hf_left, ref hf_center, ref hf_right);

				if (left   == null) l_left   = hf_left;
				if (center == null) l_center = hf_center;
				if (right  == null) l_right  = hf_right;
			}

			if (l_left.Length != 0)
			{
				if (! l_left.Contains("&L"))
					hfstr.Append("&L");
				hfstr.Append(l_left);
			}
			if (l_center.Length != 0)
			{
				if (! l_center.Contains("&C"))
					hfstr.Append("&C");
				hfstr.Append(l_center);
			}
			if (l_right.Length != 0)
			{
				if (! l_right.Contains("&R"))
					hfstr.Append("&R");
				hfstr.Append(l_right);
			}
			if (hfstr.Length == 0)
				return;

			ErrorNo ret = ErrorNo.NoError;

			if (! xlsxBookInfo.xlsxSheetData.SetHeaderFooter(hfstr.ToString(), footerMode, (int)(hfType)))
			{
				ret = ErrorNo.Write;
			}

			SetError(ret);
		}

		/// <summary>
		/// Each section runs from just after its first &amp;L, &amp;C or &amp;R to the next of
		/// those codes or the end; other codes such as &amp;P stay in the section text. A section
		/// whose code is absent leaves its ref argument unchanged. "&amp;LPage&amp;CTitle" gives
		/// left "Page" and center "Title". A string with none of the three codes becomes the center
		/// section whole.
		/// </summary>
		private void SplitHeaderFooter(string sourceString, ref string left, ref string center, ref string right)
		{
			int fp, i;
			string work = "";
			bool only = false;

			fp = sourceString.IndexOf("&L");
			if (fp >= 0)
			{
				only = true;
				work = sourceString.Substring(fp);
				char[] tmp = new char[work.Length];
				for (i = 2; i < work.Length; i++)
				{
					if (work[i] == '&' && i + 1 < work.Length && (work[i + 1] == 'L' || work[i + 1] == 'C' || work[i + 1] == 'R'))
						break;
					tmp[i - 2] = work[i];
				}
				left = new string(tmp, 0, i - 2);
			}

			fp = sourceString.IndexOf("&C");
			if (fp >= 0)
			{
				only = true;
				work = sourceString.Substring(fp);
				char[] tmp = new char[work.Length];
				for (i = 2; i < work.Length; i++)
				{
					if (work[i] == '&' && i + 1 < work.Length && (work[i + 1] == 'L' || work[i + 1] == 'C' || work[i + 1] == 'R'))
						break;
					tmp[i - 2] = work[i];
				}
				center = new string(tmp, 0, i - 2);
			}
			fp = sourceString.IndexOf("&R");
			if (fp >= 0)
			{
				only = true;
				work = sourceString.Substring(fp);
				char[] tmp = new char[work.Length];
				for (i = 2; i < work.Length; i++)
				{
					if (work[i] == '&' && i + 1 < work.Length && (work[i + 1] == 'L' || work[i + 1] == 'C' || work[i + 1] == 'R'))
						break;
					tmp[i - 2] = work[i];
				}
				right = new string(tmp, 0, i - 2);
			}
			if (! only && sourceString.Length != 0)
				center = sourceString;
		}
		#endregion

		#region PrintSetup, Margin

		/// <summary>
		/// Builds a printer-settings blob for the given size and returns the paper number written
		/// into it, or -1 when no settings can be obtained. It copies the DEVMODE of the named
		/// printer, or the default printer when no name is given, and otherwise falls back to the
		/// sheet's stored settings. A paperName known to the printer maps to its paper number;
		/// otherwise 32767 is used.
		/// </summary>
		private int SetPaperSize(short height, short width, string paperName, string printerName, ref XlsxPrinterSettingsBin printerSettingsBin)
		{
			int paperNo = 32767; // user defined size

			System.Drawing.Printing.PrintDocument printDoc = new System.Drawing.Printing.PrintDocument();
			if (string.IsNullOrEmpty(printerName) == false)
				printDoc.PrinterSettings.PrinterName = printerName;
			IntPtr hmem = IntPtr.Zero;
			IntPtr hdevmode = IntPtr.Zero;
			DEVMODE devmode = new DEVMODE();
			// The handle from GetHdevmode is locked to read the structure and unlocked and freed
			// afterwards. If anything throws, both handles are zeroed so the fallback branch below
			// runs.
			try
			{
				hmem = printDoc.PrinterSettings.GetHdevmode();
				hdevmode = GlobalLock(hmem);
				devmode = (DEVMODE)Marshal.PtrToStructure(hdevmode, typeof(DEVMODE));
			}
			catch
			{
				if (hmem != IntPtr.Zero)
				{
					GlobalUnlock(hmem);
					GlobalFree(hmem);
				}
				hmem = IntPtr.Zero;
				hdevmode = IntPtr.Zero;
			}

			// dmFields
			byte[] work = new byte[4];

			if (hmem != IntPtr.Zero)
			{
				if (string.IsNullOrEmpty(paperName) == false)
				{
					paperNo = GetPaperNumber(paperName, printDoc.PrinterSettings.PrinterName);
					if (paperNo == -1)
						paperNo = 32767;    // user defined size
				}

				int length = devmode.dmSize + devmode.dmDriverExtra;
				if (length == 0)
				{
					GlobalUnlock(hmem);
					GlobalFree(hmem);
					return paperNo;
				}
				printerSettingsBin.data = new byte[length];
				printerSettingsBin.size = (uint)length;
				Marshal.Copy(hdevmode, printerSettingsBin.data, 0, length);
				Array.Copy(printerSettingsBin.data, 72, work, 0, 4);
			}
			else
			{
				// Without a live printer DEVMODE, the sheet's stored blob is reused. Because work
				// stays zeroed here, the flag mask written below starts from zero.
				if (! xlsxBookInfo.xlsxSheetData.GetPrinterSettingsBin(ref printerSettingsBin))
				{
					GlobalUnlock(hmem);
					GlobalFree(hmem);
					return -1;
				}
				paperNo = 32767; // user defined size
			}

			// orientation, paper size, paper length and paper width flags
			uint dmFields = BitConverter.ToUInt32(work, 0) & 0xFFFFFFF0u;
			if (string.IsNullOrEmpty(paperName) == false)
				dmFields |= 0x00010000u;    // form name flag
			// The low four bits are always set, whatever the source had there; the form-name bit
			// is added only when a paper name is given.
			Array.Copy(BitConverter.GetBytes(dmFields | 0x0000000Fu), 0, printerSettingsBin.data, 72, 4);

			short orientation;
			// A size wider than tall is landscape (2); equal sides count as portrait (1).
			if (height < width)
				orientation = 2;    // landscape
			else
				orientation = 1;    // portrait

			// Orientation, paper number, length and width are written as 16-bit values at offsets
			// 76, 78, 80 and 82; only two of the four bytes of the int paperNo are copied.
			Array.Copy(BitConverter.GetBytes(orientation), 0, printerSettingsBin.data, 76, 2);
			Array.Copy(BitConverter.GetBytes(paperNo), 0, printerSettingsBin.data, 78, 2);
			Array.Copy(BitConverter.GetBytes(height), 0, printerSettingsBin.data, 80, 2);
			Array.Copy(BitConverter.GetBytes(width), 0, printerSettingsBin.data, 82, 2);
			if (string.IsNullOrEmpty(paperName) == false)
			{
				// The name is NUL-padded to 64 characters, and the first 64 bytes of its UTF-16
				// encoding are written at offset 102.
				char[] charArray = new char[64];
				paperName.CopyTo(0, charArray, 0, paperName.Length);

				string faceName = new string(charArray);
				byte[] workData64 = Encoding.Unicode.GetBytes(faceName);  // utf16
				Array.Copy(workData64, 0, printerSettingsBin.data, 102, 64);
			}

			GlobalUnlock(hmem);
			GlobalFree(hmem);

			return paperNo;
		}
		#endregion

		#region Shape

		/// <summary>
		/// Converts a placement into a two-cell anchor in EMUs, at 9525 per pixel for 96 DPI. rc
		/// holds the start column and row in X and Y and the end column and row in Width and
		/// Height. sx and sy are pixel offsets into the start cell and ex and ey into the end cell;
		/// w and h, when not -1, give the size in pixels instead of the end cell. Pixels come from
		/// column widths in characters times the default character width, and from row heights in
		/// points times 96/72.
		/// </summary>
		private bool SetShapePosition(XlsxSheetData sheetData, ref XlsxDrawValue drawValue,
			Rectangle rc, int sx, int sy, int ex, int ey, int w, int h)
		{
			drawValue.from.col = rc.X;
			drawValue.from.row = rc.Y;
			drawValue.from.colOff = (sx == -1) ? 0 : sx * 9525;
			drawValue.from.rowOff = (sy == -1) ? 0 : sy * 9525;
			drawValue.to.col = rc.Width;
			drawValue.to.row = rc.Height;

			// An offset wider than the cell carries into the following columns. With 72-pixel
			// columns (9.0 characters at 8 pixels each), sx = 100 moves one column right and
			// leaves 28, so colOff is 266700.
			if (sx > 0)
			{
				for (int i = 0; (rc.X + i <= _MAX_COLUMN); i++)
				{
					double width = -1;
					// A column without its own width falls back to the sheet default (-1) and then
					// to the book default.
					xlsxBookInfo.xlsxSheetData.GetColWidth(rc.X + i, ref width);
					if (width < 0)
					{
						xlsxBookInfo.xlsxSheetData.GetColWidth(-1, ref width);
						if (width < 0)
							width = GetDefaultColWidth() / 256.0;
					}
					double charPx = width * GetDefCharWidth();
					if (sx <= charPx)
						break;
					sx = (int)(sx - charPx);
					drawValue.from.col = drawValue.from.col + 1;
				}
				drawValue.from.colOff = sx * 9525;
			}

			// Adds column widths from the start column until w is reached, and the end offset is
			// the pixels still needed inside the last column. The start column counts only its
			// width minus sx.
			if (w != -1)
			{
				double totalPx = 0.0f, prevPx = 0.0f;
				int prevCol = 0;
				int prevPx2 = 0;
				int col = drawValue.from.col;
				while (totalPx < w)
				{
					double width = -1;
					xlsxBookInfo.xlsxSheetData.GetColWidth(col, ref width);
					if (width < 0)
					{
						xlsxBookInfo.xlsxSheetData.GetColWidth(-1, ref width);
						if (width < 0)
							width = GetDefaultColWidth() / 256.0;
					}
					double charPx = width * GetDefCharWidth();
					if (charPx > 0.0f)
					{
						prevCol = col;
						prevPx2 = (int)charPx;
					}
					if (col == drawValue.from.col && sx > 0)
						prevPx = totalPx + (charPx - sx);
					else
						prevPx = totalPx + charPx;

					if (prevPx >= w || col > _MAX_COLUMN)
					{
						// Beyond the last column, the anchor ends at the right edge of the last
						// column that had a positive width.
						if (col > _MAX_COLUMN)
						{
							col = prevCol;
							w = (int)totalPx;
							totalPx -= prevPx2;
						}
						drawValue.to.col = col;
						drawValue.to.colOff = (int)((w - totalPx) * 9525.0);
						// When the shape starts and ends in the same column, the end offset is
						// measured from the cell's left edge, so the start offset is added back.
						if (col == drawValue.from.col && sx != 0)
							drawValue.to.colOff = drawValue.to.colOff + drawValue.from.colOff;
						break;
					}
					else
					{
						totalPx += charPx;
						if (col == drawValue.from.col && sx > 0)
							totalPx -= sx;
						col++;
					}
				}
			}
			else
			{
				if (ex != -1)
				{
					for (int i = 0; (rc.Width + i <= _MAX_COLUMN); i++)
					{
						double width = -1;
						xlsxBookInfo.xlsxSheetData.GetColWidth(rc.Width + i, ref width);
						if (width < 0)
						{
							xlsxBookInfo.xlsxSheetData.GetColWidth(-1, ref width);
							if (width < 0)
								width = GetDefaultColWidth() / 256.0;
						}
						double charPx = width * GetDefCharWidth();
						if (ex <= charPx)
							break;
						ex = (int)(ex - charPx);
						drawValue.to.col = drawValue.to.col + 1;
					}
					drawValue.to.colOff = ex * 9525;
				}
				else
				{
					// With neither w nor ex given, the shape ends at the right edge of the end
					// column.
					double width = -1;
					xlsxBookInfo.xlsxSheetData.GetColWidth(rc.Width, ref width);
					if (width < 0)
					{
						xlsxBookInfo.xlsxSheetData.GetColWidth(-1, ref width);
						if (width < 0)
							width = GetDefaultColWidth() / 256.0;
					}
					double charPx = width * GetDefCharWidth();
					drawValue.to.colOff = (int)(charPx * 9525.0);
				}
			}

			// Rows work like columns: a 15-point row is 20 pixels, so sy = 30 moves one row down
			// and leaves 10.
			if (sy > 0)
			{
				for (int i = 0; (rc.Y + i <= _MAX_ROW); i++)
				{
					double height = 0;
					bool ret = xlsxBookInfo.xlsxSheetData.GetRowHeight(rc.Y + i, ref height);
					if (ret == false && height <= 0)
						xlsxBookInfo.xlsxSheetData.GetRowHeight(-1, ref height);
					double pointPx = height * 96.0 / 72;
					if (sy <= pointPx)
						break;
					sy = (int)(sy - pointPx);
					drawValue.from.row = drawValue.from.row + 1;
				}
				drawValue.from.rowOff = sy * 9525;
			}

			if (h != -1)
			{
				double totalPx = 0.0f, prevPx = 0.0f;
				int prevRow = 0;
				int prevPx2 = 0;
				int row = drawValue.from.row;
				while (totalPx < h)
				{
					double height = 0;
					bool ret = xlsxBookInfo.xlsxSheetData.GetRowHeight(row, ref height);
					if (ret == false && height <= 0)
						xlsxBookInfo.xlsxSheetData.GetRowHeight(-1, ref height);
					double pointPx = height * 96.0 / 72;
					if (pointPx > 0.0f)
					{
						prevRow = row;
						prevPx2 = (int)pointPx;
					}
					if (row == drawValue.from.row && sy > 0)
						prevPx = totalPx + (pointPx - sy);
					else
						prevPx = totalPx + pointPx;

					if (prevPx >= h || row > _MAX_ROW)
					{
						if (row > _MAX_ROW)
						{
							row = prevRow;
							h = (int)totalPx;
							totalPx -= prevPx2;
						}
						drawValue.to.row = row;
						drawValue.to.rowOff = (int)((h - totalPx) * 9525.0);
						if (row == drawValue.from.row && sy > 0)
							drawValue.to.rowOff = drawValue.to.rowOff + drawValue.from.rowOff;
						break;
					}
					else
					{
						totalPx += pointPx;
						if (row == drawValue.from.row && sy > 0)
							totalPx -= sy;
						row++;
					}
				}
			}
			else
			{
				if (ey != -1)
				{
					for (int i = 0; (rc.Height + i <= _MAX_ROW); i++)
					{
						double height = 0;
						bool ret = xlsxBookInfo.xlsxSheetData.GetRowHeight(rc.Height + i, ref height);
						if (ret == false && height <= 0)
							xlsxBookInfo.xlsxSheetData.GetRowHeight(-1, ref height);
						double pointPx = height * 96.0 / 72;
						if (ey <= pointPx)
							break;
						ey = (int)(ey - pointPx);
						drawValue.to.row = drawValue.to.row + 1;
					}
					drawValue.to.rowOff = ey * 9525;
				}
				else
				{
					double height = 0;
					bool ret = xlsxBookInfo.xlsxSheetData.GetRowHeight(rc.Height, ref height);
					if (ret == false && height <= 0)
						xlsxBookInfo.xlsxSheetData.GetRowHeight(-1, ref height);
					double pointPx = height * 96.0 / 72;
					drawValue.to.rowOff = (int)(pointPx * 9525.0);
				}
			}

			// Anchors must run top-left to bottom-right, so a reversed column span is swapped and
			// marked as a horizontal flip; rows are handled the same way with a vertical flip.
			if (drawValue.from.col > drawValue.to.col)
			{
				int Swap = drawValue.from.col;
				drawValue.from.col = drawValue.to.col;
				drawValue.to.col = Swap;
				Swap = drawValue.from.colOff;
				drawValue.from.colOff = drawValue.to.colOff;
				drawValue.to.colOff = Swap;
				drawValue.isFlipH = true;
			}
			else if (drawValue.from.col == drawValue.to.col)
			{
				if (drawValue.from.colOff > drawValue.to.colOff)
				{
					int Swap = drawValue.from.colOff;
					drawValue.from.colOff = drawValue.to.colOff;
					drawValue.to.colOff = Swap;
					drawValue.isFlipH = true;
				}
			}

			if (drawValue.from.row > drawValue.to.row)
			{
				int Swap = drawValue.from.row;
				drawValue.from.row = drawValue.to.row;
				drawValue.to.row = Swap;
				Swap = drawValue.from.rowOff;
				drawValue.from.rowOff = drawValue.to.rowOff;
				drawValue.to.rowOff = Swap;
				drawValue.isFlipV = true;
			}
			else if (drawValue.from.row == drawValue.to.row)
			{
				if (drawValue.from.rowOff > drawValue.to.rowOff)
				{
					int Swap = drawValue.from.rowOff;
					drawValue.from.rowOff = drawValue.to.rowOff;
					drawValue.to.rowOff = Swap;
					drawValue.isFlipV = true;
				}
			}
			return true;
		}

		#endregion

		#region local

		/// <summary>
		/// Public static pass-through to XlsxShared.A1toXYW, returning its start and end
		/// coordinates and relative-reference flags.
		/// </summary>
		public static bool XlsxSharedA1toXYW(string A1String, ref int sx, ref int sy, ref int ex, ref int ey, ref int sRelativFlg, ref int eRelativFlg)
		{
			return XlsxShared.A1toXYW(A1String, ref sx, ref sy, ref ex, ref ey, ref sRelativFlg, ref eRelativFlg);
		}
		#endregion
	}
}
