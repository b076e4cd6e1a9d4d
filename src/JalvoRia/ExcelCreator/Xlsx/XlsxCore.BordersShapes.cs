/*
 * Writes values and formulas into the cells named by the address string in cellString, sets the
 * active cells, draws borders, reports merged cells, and places pictures, lines, shapes and text
 * boxes on a sheet. The cell methods walk the address piece by piece: CellToPosition turns the
 * current piece into a Rectangle, hands the rest back in nextCell, and puts any variable name in
 * varWork. Variable names are resolved through GetVarIndexPosition and GetVarNameDef into cell
 * offsets. The drawing methods copy a DrawValue into an XlsxDrawValue, anchor it with
 * SetShapePosition inside GetCellScope, shift it by rowOffset and store it with CreateDrawData.
 * Failures are reported through SetError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using JalvoRia.Xlsx;


namespace JalvoRia.ExcelCreator.Xlsx {
	public partial class XlsxCore : IDisposable {

		/// <summary>
		/// Writes a 64-bit integer with style index attr to every cell the current address names,
		/// and reports NoError or the first failure through SetError at the end.
		/// </summary>
		public void Int642(long value, int attr) {
			if (!IsValid()) {
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null) {
				SetError(ExcelCreator.ErrorNo.SheetNo);
				return;
			}

			// strCell starts as the whole address; nextCell and varWork start empty and are filled
			// by reference by CellToPosition on each pass.
			string strCell = cellString;
			string nextCell = "";
			string varWork = "";
			ErrorNo errorNumber = ExcelCreator.ErrorNo.NoError;
			bool ret = false;
			XlsxCellValue cValue = new XlsxCellValue();
			cValue.valueType = XlsxCellValueType.Int64;
			cValue.i64Val = value;
			cValue.xfno = attr;
				
			// Each pass handles one piece of the address, and CellToPosition leaves the unparsed
			// remainder in nextCell, so the loop ends once nothing remains.
			do {
				if (!string.IsNullOrEmpty(nextCell)) {
					strCell = nextCell;
				}
				Rectangle rect = CellToPosition(xlsxBookInfo.xlsxBookData, strCell, ref nextCell, ref varWork);
				if (!string.IsNullOrEmpty(varWork)) {
					int nPos = -1;
					int nCount = -1;
					// On success nPos is the first variable definition and nCount the number of
					// them; each definition's sx and sy are offsets added to the rectangle's X and
					// Y.
					ret = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(varWork, ref nPos, ref nCount);
					if (ret) {
						for (int nv = 0; nv < nCount; ++nv) {
							XlsxVarNameDef varNameDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef(nPos + nv);
							// Definitions that belong to a text box, with a nonzero txtBoxId and a
							// txBody, are skipped, so only plain cell definitions receive the
							// value.
							if (varNameDef.txtBoxId == 0 || varNameDef.txBody == null) {
								ret = xlsxBookInfo.xlsxSheetData.WriteValue(varNameDef.sx + rect.X, varNameDef.sy + rect.Y, cValue);
								if (!ret) {
									break;
								}
							}
						}
					}
					// A failed lookup or a failed write is reported as VarPoint, and the check
					// after the branch then ends the loop.
					if (!ret) {
						errorNumber = ExcelCreator.ErrorNo.VarPoint;
					}
					// Clearing varWork means a later piece is treated as a variable only if
					// CellToPosition sets varWork again.
					varWork = "";	// 変数はここで終了
				} else {
					// -1 means the piece could not be parsed. A position past _MAX_COLUMN or
					// _MAX_ROW aborts the call with Locate, and cells written by earlier pieces
					// stay written.
					if (rect.X == -1 || rect.Y == -1 || rect.X > _MAX_COLUMN || rect.Y > _MAX_ROW) {
						SetError(ExcelCreator.ErrorNo.Locate);
						return;
					}
					// Width and Height hold the end column and end row, not sizes, and -1 means
					// one cell; X=1, Y=2, Width=3, Height=-1 writes (1,2), (2,2) and (3,2).
					for (int iy = rect.Y; iy <= ((rect.Height == -1) ? rect.Y : rect.Height); ++iy) {
						for (int ix = rect.X; ix <= ((rect.Width == -1) ? rect.X : rect.Width); ++ix) {
							if (ret = xlsxBookInfo.xlsxSheetData.WriteValue(ix, iy, cValue) == false) {
								errorNumber = ExcelCreator.ErrorNo.Write;
								break;
							}
						}
						if (errorNumber != ExcelCreator.ErrorNo.NoError) {
							break;
						}
					}
				}
				// Stops at the first piece that failed, so later pieces are never written.
				if (errorNumber != ExcelCreator.ErrorNo.NoError) {
					break;
				}
			} while (!string.IsNullOrEmpty(nextCell));
			SetError(errorNumber);
		}

		/// <summary>
		/// Chooses a writer from the value's runtime TypeCode and writes it with style attr; a null
		/// value returns without writing and without setting an error.
		/// </summary>
		public void Value2(object value, int attr) {
			if (!IsValid()) {
				return;
			}
			if (value == null) {
				return;
			}
			double dblValue = 0;
			Type dataType = value.GetType();
			try {
				TypeCode typeCode = Type.GetTypeCode(dataType);
				switch (typeCode) {
				case TypeCode.SByte:
				case TypeCode.Byte:
					Long2(Convert.ToInt32(value), attr);
					break;
				case TypeCode.Int16:
				case TypeCode.UInt16:
					Long2(Convert.ToInt32(value), attr);
					break;
				case TypeCode.Int32:
					Long2(Convert.ToInt32(value), attr);
					break;
				// UInt32 can reach 4294967295, which is past the Int32 range, so it goes through
				// the 64-bit writer together with Int64.
				case TypeCode.UInt32:
				case TypeCode.Int64:
					Int642(Convert.ToInt64(value), attr);
					break;
				// UInt64 values above long.MaxValue would not fit in Int642, so they are written
				// as doubles and lose precision above 2^53.
				case TypeCode.UInt64:
					Double2(Convert.ToDouble(value), attr);
					break;
				case TypeCode.Single:
					dblValue = Convert.ToDouble(value);
					// NaN and infinity are rejected with DataKind before any cell is written.
					if (double.IsNaN(dblValue) || double.IsInfinity(dblValue)) {
						SetError(ExcelCreator.ErrorNo.DataKind);
						break;
					}
					Double2(dblValue, attr);
					break;
				case TypeCode.Double:
					dblValue = Convert.ToDouble(value);
					if (double.IsNaN(dblValue) || double.IsInfinity(dblValue)) {
						SetError(ExcelCreator.ErrorNo.DataKind);
						break;
					}
					Double2(dblValue, attr);
					break;
				case TypeCode.Decimal:
					dblValue = Convert.ToDouble(value);
					if (double.IsNaN(dblValue) || double.IsInfinity(dblValue)) {
						SetError(ExcelCreator.ErrorNo.DataKind);
						break;
					}
					Double2(dblValue, attr);
					break;
				// DateTime becomes an OLE Automation date serial, whose fractional part is the
				// time of day, so noon adds 0.5.
				case TypeCode.DateTime:
					DateTime dtValue = Convert.ToDateTime(value);
					dblValue = dtValue.ToOADate();
					if (double.IsNaN(dblValue) || double.IsInfinity(dblValue)) {
						SetError(ExcelCreator.ErrorNo.DataKind);
						break;
					}
					Double2(dblValue, attr);
					break;
				// Any other type, strings included, is written as text from its ToString result.
				default:
					Str2(value.ToString(), attr);
					break;
				}
			} catch {
				SetError(ExcelCreator.ErrorNo.DataKind);
			}
		}

		/// <summary>
		/// Writes formula text to every addressed cell, with answer as an optional cached result. A
		/// null or empty formula is ignored silently, while a single character is rejected with
		/// Function.
		/// </summary>
		public void Func2(string function, object answer) {
			if (!IsValid()) {
				return;
			}
			if (string.IsNullOrEmpty(function)) {
				return;
			}
			if (function.Length <= 1) {
				SetError(ExcelCreator.ErrorNo.Function);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null) {
				SetError(ExcelCreator.ErrorNo.SheetNo);
				return;
			}

			string strCell = cellString;
			string nextCell = "";
			string varWork = "";
			ErrorNo errorNumber = ExcelCreator.ErrorNo.NoError;
			bool ret = false;
			XlsxCellValue cValue = new XlsxCellValue();
			// The default is a string-typed formula kept in s; the answer's type can change it to
			// a numeric cached result in dblVal or a string result in strVal.
			cValue.valueType = XlsxCellValueType.FormulaS;
			cValue.s = function;

			if (answer != null) {
				Type dataType = answer.GetType();
				TypeCode typeCode = Type.GetTypeCode(dataType);
				try {
					switch (typeCode) {
					// DBNull keeps the default, so no cached answer is stored.
					case TypeCode.DBNull:
						break;
					case TypeCode.SByte:
					case TypeCode.Byte:
					case TypeCode.Int16:
					case TypeCode.UInt16:
					case TypeCode.Int32:
					case TypeCode.UInt32:
					case TypeCode.Int64:
					case TypeCode.UInt64:
					case TypeCode.Single:
					case TypeCode.Decimal:
						// Integer, Single and Decimal answers are widened to double and take the
						// instance's doubleCellValueMode.
						cValue.valueType = XlsxCellValueType.FormulaV;
						cValue.dblVal = Convert.ToDouble(answer);
						cValue.doubleCellValueMode = doubleCellValueMode;
						if (cValue.dblVal == -0)
							cValue.dblVal = 0;
						if (double.IsNaN(cValue.dblVal) || double.IsInfinity(cValue.dblVal)) {
							SetError(ExcelCreator.ErrorNo.DataKind);
							return;
						}
						break;
					// Double answers are stored as given, also taking doubleCellValueMode.
					case TypeCode.Double:
						cValue.valueType = XlsxCellValueType.FormulaV;
						cValue.dblVal = Convert.ToDouble(answer);
						cValue.doubleCellValueMode = doubleCellValueMode;
						break;
					// A date answer is cached as its OLE Automation serial; doubleCellValueMode is
					// not copied in this case.
					case TypeCode.DateTime:
						DateTime dtValue = Convert.ToDateTime(answer);
						cValue.valueType = XlsxCellValueType.FormulaV;
						cValue.dblVal = dtValue.ToOADate();
						break;
					default:
						// A non-empty text answer goes to strVal; an empty string leaves the
						// formula with no cached answer.
						string strValue = answer.ToString();
						if (strValue.Length > 0) {
							cValue.valueType = XlsxCellValueType.FormulaS;
							cValue.strVal = strValue;
						}
						break;
					}
				} catch {
					SetError(ExcelCreator.ErrorNo.DataKind);
				}
			} else {
				// With no answer the cell is numeric-typed and flagged by isNonValueTag as having
				// no value.
				cValue.valueType = XlsxCellValueType.FormulaV;
				cValue.isNonValueTag = true;
			}

			do {
				if (!string.IsNullOrEmpty(nextCell)) {
					strCell = nextCell;
				}
				Rectangle rect = CellToPosition(xlsxBookInfo.xlsxBookData, strCell, ref nextCell, ref varWork);
				if (!string.IsNullOrEmpty(varWork)) {
					// Variable addresses are refused in StreamMode.File with an Action error
					// before anything is written.
					if (streamMode == ExcelCreator.StreamMode.File) {
						// ストリームモードでは使用不可
						SetError(ExcelCreator.ErrorNo.Action);
						return;
					}
					int nPos = -1;
					int nCount = -1;
					ret = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(varWork, ref nPos, ref nCount);
					if (ret) {
						XlsxVarNameDef varNameDef;
						for (int nv = 0; nv < nCount; ++nv) {
							varNameDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef(nPos + nv);
							if (varNameDef.txtBoxId == 0 || varNameDef.txBody == null) {
								ret = xlsxBookInfo.xlsxSheetData.WriteValue(varNameDef.sx + rect.X, varNameDef.sy + rect.Y, cValue);
								if (!ret) {
									break;
								}
							}
						}
					}
					if (!ret) {
						errorNumber = ExcelCreator.ErrorNo.VarPoint;
					}
					varWork = "";	// 変数はここで終了
				} else {
					if (rect.X == -1 || rect.Y == -1 || rect.X > _MAX_COLUMN || rect.Y > _MAX_ROW) {
						SetError(ExcelCreator.ErrorNo.Locate);
						return;
					}
					for (int iy = rect.Y; iy <= ((rect.Height == -1) ? rect.Y : rect.Height); ++iy) {
						for (int ix = rect.X; ix <= ((rect.Width == -1) ? rect.X : rect.Width); ++ix) {
							if (xlsxBookInfo.xlsxSheetData.WriteValue(ix, iy, cValue) == false) {
								errorNumber = ExcelCreator.ErrorNo.Write;
								break;
							}
						}
						if (errorNumber != ExcelCreator.ErrorNo.NoError) {
							break;
						}
					}
				}
				if (errorNumber != ExcelCreator.ErrorNo.NoError) {
					break;
				}
			} while (!string.IsNullOrEmpty(nextCell));
			SetError(errorNumber);
		}

		/// <summary>
		/// Collects the cell strings of every addressed piece into one space-separated list and
		/// passes it to SetActivate. An empty cellString does nothing.
		/// </summary>
		public void Activate() {
			if (xlsxBookInfo.xlsxSheetData == null) {
				SetError(ExcelCreator.ErrorNo.SheetNo);
				return;
			}
			if (string.IsNullOrEmpty(cellString)) {
				return;
			}

			string strCell = cellString;
			string nextCell = "";
			string varWork = "";
			ErrorNo errorNumber = ExcelCreator.ErrorNo.NoError;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			do {
				if (!string.IsNullOrEmpty(nextCell)) {
					strCell = nextCell;
				}
				Rectangle rect = CellToPosition(xlsxBookInfo.xlsxBookData, strCell, ref nextCell, ref varWork);
				if (!string.IsNullOrEmpty(varWork)) {
					int nPos = -1;
					int nCount = -1;
					bool ret = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(varWork, ref nPos, ref nCount);
					if (ret) {
						for (int nv = 0; nv < nCount; ++nv) {
							// For a variable, each definition adds its own sx and sy cell; unlike
							// the writers, rect's offset is not added here.
							XlsxVarNameDef varNameDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef(nPos + nv);
							if (sb.Length > 0) {
								sb.Append(' ');
							}
							CellPosition cellPosition = new CellPosition(varNameDef.sx,varNameDef.sy);
							sb.Append(cellPosition.CellString);
						}
					}
				} else {
					// This branch fails only when both X and Y are -1.
					if (rect.X == -1 && rect.Y == -1) {
						SetError(ExcelCreator.ErrorNo.Locate);
						return;
					} else {
						// A single cell has Width and Height of -1; they are replaced by X and Y
						// so CellPosition receives a range that ends where it starts.
						if (rect.Width == -1) {
							rect.Width = rect.X;
						}
						if (rect.Height == -1) {
							rect.Height = rect.Y;
						}
						if (sb.Length > 0) {
							sb.Append(' ');
						}
						CellPosition cellPosition = new CellPosition(rect);
						sb.Append(cellPosition.CellString);
					}
				}
				if (errorNumber != ExcelCreator.ErrorNo.NoError) {
					break;
				}
			} while (!string.IsNullOrEmpty(nextCell));

			// SetActivate is called only when at least one address was collected.
			if (sb.Length > 0) {
				xlsxBookInfo.xlsxSheetData.SetActivate(sb.ToString());
			}
			SetError(errorNumber);
		}

		//
		// 指定した範囲に厚さBorderStyle、色xlColorの線を引く
		//
		public void LineRight(BorderStyle borderStyle, xlColor borderColor) {
			if (!IsValid()) {
				return;
			}
			// The xlColor value is ORed with 0x70000000. An RGB value masked to 24 bits never has
			// those high bits, so WriteLine receives the two color forms as distinct values.
			WriteLine(CellStyles.LineRight, borderStyle, ((int)borderColor | 0x70000000));
		}
		public void LineRight(BorderStyle borderStyle, Color borderColor) {
			if (!IsValid()) {
				return;
			}
			// ToArgb includes alpha, so masking keeps only RGB; Color.Red gives 0xFFFF0000, which
			// becomes 0xFF0000.
			WriteLine(CellStyles.LineRight, borderStyle, borderColor.ToArgb() & 0xFFFFFF);
		}

		//
		// 指定した範囲に厚さBorderStyle、色xlColorの線を引く
		//
		public void LineLeft(BorderStyle borderStyle, xlColor borderColor) {
			if (!IsValid()) {
				return;
			}
			// Uses the same color encoding as LineRight; only the CellStyles edge differs.
			WriteLine(CellStyles.LineLeft, borderStyle, ((int)borderColor | 0x70000000));
		}
		public void LineLeft(BorderStyle borderStyle, Color borderColor) {
			if (!IsValid()) {
				return;
			}
			// Drops alpha from the Color, as the other RGB overloads do.
			WriteLine(CellStyles.LineLeft, borderStyle, borderColor.ToArgb() & 0xFFFFFF);
		}

		//
		// 指定した範囲に厚さBorderStyle、色xlColorの線を引く
		//
		public void LineTop(BorderStyle borderStyle, xlColor borderColor) {
			if (!IsValid()) {
				return;
			}
			// The palette color is given the same 0x70000000 high bits as in the other edges.
			WriteLine(CellStyles.LineTop, borderStyle, ((int)borderColor | 0x70000000));
		}
		public void LineTop(BorderStyle borderStyle, Color borderColor) {
			if (!IsValid()) {
				return;
			}
			WriteLine(CellStyles.LineTop, borderStyle, borderColor.ToArgb() & 0xFFFFFF);
		}

		//
		// 指定した範囲に厚さBorderStyle、色xlColorの線を引く
		//
		public void LineBottom(BorderStyle borderStyle, xlColor borderColor) {
			if (!IsValid()) {
				return;
			}
			// Bottom edge, with palette color encoding.
			WriteLine(CellStyles.LineBottom, borderStyle, ((int)borderColor | 0x70000000));
		}
		public void LineBottom(BorderStyle borderStyle, Color borderColor) {
			if (!IsValid()) {
				return;
			}
			WriteLine(CellStyles.LineBottom, borderStyle, borderColor.ToArgb() & 0xFFFFFF);
		}

		//
		// 指定した範囲に厚さBorderStyle、色xlColorの線を引く
		//
		public void LineRightUp(BorderStyle borderStyle, xlColor borderColor) {
			if (!IsValid()) {
				return;
			}
			// Diagonal edges use the same path through WriteLine as the four sides.
			WriteLine(CellStyles.LineRightUp, borderStyle, ((int)borderColor | 0x70000000));
		}
		public void LineRightUp(BorderStyle borderStyle, Color borderColor) {
			if (!IsValid()) {
				return;
			}
			WriteLine(CellStyles.LineRightUp, borderStyle, borderColor.ToArgb() & 0xFFFFFF);
		}

		//
		// 指定した範囲に厚さBorderStyle、色xlColorの線を引く
		//
		public void LineLeftUp(BorderStyle borderStyle, xlColor borderColor) {
			if (!IsValid()) {
				return;
			}
			WriteLine(CellStyles.LineLeftUp, borderStyle, ((int)borderColor | 0x70000000));
		}
		public void LineLeftUp(BorderStyle borderStyle, Color borderColor) {
			if (!IsValid()) {
				return;
			}
			WriteLine(CellStyles.LineLeftUp, borderStyle, borderColor.ToArgb() & 0xFFFFFF);
		}

		//
		// 指定した範囲に厚さBorderStyle、色xlColorの線を引く
		//
		public void Box(BorderStyle borderStyle, BoxType boxType, xlColor borderColor) {
			// Hands the whole box to WriteBox, with the palette color given the same high bits as
			// the line methods.
			WriteBox(borderStyle, boxType, (Int32)borderColor | 0x70000000);
		}
		public void Box(BorderStyle borderStyle, BoxType boxType, Color borderColor) {
			// RGB form of Box, with alpha masked off.
			WriteBox(borderStyle, boxType, borderColor.ToArgb() & 0xFFFFFF);
		}

		/*
		 * 指定範囲での結合セルの個数を取得
		 *
		 * return 結合セルの個数
		 * 
		 */
		public int GetMergeCellCount() {
			// Returns 0 both when the object is invalid and when there is no sheet, so a 0 result
			// alone does not tell those cases apart from a sheet with no merges.
			if (!IsValid()) {
				return 0;
			}
			if (xlsxBookInfo.xlsxSheetData == null) {
				SetError(ExcelCreator.ErrorNo.SheetNo);
				return 0;
			}

			return xlsxBookInfo.xlsxSheetData.GetMergeCellCount();
		}

		/*
		 * 指定範囲の全ての結合セルのセル座標を配列で取得
		 *
		 * 指定した範囲に結合セルがない場合は null を返す。
		 * 
		 */
		public Rectangle[] GetMergeCellScope() {
			if (!IsValid()) {
				return null;
			}
			if (xlsxBookInfo.xlsxSheetData == null) {
				SetError(ExcelCreator.ErrorNo.SheetNo);
				return null;
			}
			// A count of zero returns null, not an empty array.
			int count = GetMergeCellCount();
			if (count == 0) {
				return null;
			}

			List<Rectangle> scope = new List<Rectangle>();
			for (int i = 0; i < count; ++i) {
				int x = -1;
				int y = -1;
				int w = -1;
				int h = -1;
				// GetMergeCell fills the four values by reference; any it does not set stay -1 in
				// the Rectangle.
				xlsxBookInfo.xlsxSheetData.GetMergeCell(i, ref x, ref y, ref w, ref h);
				Rectangle rect = new Rectangle(x,y,w,h);
				scope.Add(rect);
			}
			return scope.ToArray();
		}


		//
		// 指定範囲に図を挿入
		//	fileName
		//				図ファイル名
		//	sxOffset	始点Ｘオフセット
		//	syOffset	始点Ｙオフセット
		//	exOffset	終点Ｘオフセット
		//	eyOffset	終点Ｙオフセット
		//	width
		//				図の幅
		//	height	
		//				図の高さ
		//	drawValue
		//				図の属性
		//	rowOffset	図をずらす行オフセット（- n：前へ再配置  0：移動なし  + n：後ろへ再配置）
		//	sheetNo　	図を置くシートの番号
		//	imageName	図ファイル名参照用図形名（ImageNames参照、DeleteImageで指定可）
		// 
		public void AddImage(string fileName, int sxOffset, int syOffset, int exOffset, int eyOffset, int width, int height, DrawValue drawValue, int rowOffset, int sheetNo, string imageName) {
			// Places a picture from an existing file inside the current cell scope, optionally
			// under a unique name that DeleteImage can use later.
			if (!IsValid()) {
				return;
			}
			if (string.IsNullOrEmpty(fileName)) {
				return;
			}

			XlsxSheetData sheetData = null;
			// A sheetNo from 1 to the sheet count minus one selects that sheet; zero, a negative
			// number or an out-of-range number uses the current sheet.
			if (sheetNo > 0 && sheetNo < xlsxBookInfo.xlsxBookData.GetSheetCount()) {
				sheetData = xlsxBookInfo.xlsxBookData.sheetDataList[sheetNo];
			} else {
				sheetData = xlsxBookInfo.xlsxSheetData;
			}
			if (sheetData == null) {
				SetError(ExcelCreator.ErrorNo.SheetNo);
				return;
			}
			// A missing file is rejected with InvalidFileName before any placement is computed.
			if (!File.Exists(fileName)) {
				SetError(ExcelCreator.ErrorNo.InvalidFileName);
				return;
			}
			Rectangle rect = GetCellScope();
			// Any -1 among the four scope values means there is no range to place the picture in.
			if (rect.X == -1 || rect.Y == -1 || rect.Width == -1 || rect.Height == -1) {
				// 図の配置範囲が無い
				SetError(ExcelCreator.ErrorNo.Locate);
				return;
			}
			
			XlsxDrawValue xlsxDrawValue = new XlsxDrawValue();
			if (!string.IsNullOrEmpty(imageName)) {
				// CheckImageName returning true means the name is already taken, which is rejected
				// with Param.
				if (sheetData.CheckImageName(imageName)) {
					SetError(ExcelCreator.ErrorNo.Param);
					return;
				}
				xlsxDrawValue.name = imageName;
			}
			// The low 24 bits of lineColor are formatted as six hex digits, so 0xFF8000 becomes
			// "FF8000".
			string str = string.Format("{0,0:X6}", (drawValue.lineColor & 0xFFFFFF));
			xlsxDrawValue.ln.solidFill.srgbClr_val = str;
			xlsxDrawValue.ln.w = drawValue.lineWeight;
			// The low nibble of lineStyle is a 1-based dash index and the bits above it are the
			// compound line type; lineStyle 0x12 gives dash index 1 and cmpd 1.
			xlsxDrawValue.ln.prstDash = ST_PresetLineDashValues.GetName((drawValue.lineStyle & 0x0F)-1);
			xlsxDrawValue.ln.cmpd = (drawValue.lineStyle >> 4);
			xlsxDrawValue.ln.isNoFill = drawValue.islnNoFill;
			if (!SetShapePosition(sheetData, ref xlsxDrawValue, rect, sxOffset, syOffset, exOffset, eyOffset, width, height)) {
				SetError(ExcelCreator.ErrorNo.Param);
				return;
			}
			// The row shift is applied after SetShapePosition has set the anchors, and both ends
			// move by the same amount, so the picture keeps its height in rows.
			xlsxDrawValue.from.row += rowOffset;
			xlsxDrawValue.to.row += rowOffset;
			xlsxDrawValue.ShapeType = ST_ShapeType.GetIndex("rect");
			// Pictures are stored as a "rect" shape type with the Picture draw type and the file
			// name attached.
			xlsxDrawValue.DrawType = XlsxDrawType.Picture;
			xlsxDrawValue.fileName = fileName;
			sheetData.CreateDrawData(xlsxDrawValue, -1);
		}

		/// <summary>
		/// Returns null, after setting SheetNo, when no sheet is selected.
		/// </summary>
		public string[] ImageNames() {
			if (!IsValid()) {
				return null;
			}
			if (xlsxBookInfo.xlsxSheetData == null) {
				SetError(ExcelCreator.ErrorNo.SheetNo);
				return null;
			}
			return xlsxBookInfo.xlsxSheetData.ImageNames();
		}

		public void DeleteImage(string name) {
			if (!IsValid()) {
				return;
			}
			if (string.IsNullOrEmpty(name)) {
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null) {
				SetError(ExcelCreator.ErrorNo.SheetNo);
				return;
			}
			ErrorNo errorNo = ExcelCreator.ErrorNo.NoError;
			// A name that DeleteImage cannot remove is reported as NoData rather than an
			// exception.
			if (!xlsxBookInfo.xlsxSheetData.DeleteImage(name)) {
				errorNo = ExcelCreator.ErrorNo.NoData;
			}
			SetError(errorNo);
		}

		/// <summary>
		/// Adds a line of caller-given shape type, with line style and arrowheads, inside the
		/// current cell scope.
		/// </summary>
		public void AddLine(int shapeType, int sxOffset, int syOffset, int exOffset, int eyOffset, int width, int height, DrawValue drawValue, int rowOffset) {
			if (!IsValid()) {
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null) {
				SetError(ExcelCreator.ErrorNo.SheetNo);
				return;
			}
			Rectangle rect = GetCellScope();
			if (rect.X == -1 || rect.Y == -1 || rect.Width == -1 || rect.Height == -1) {
				// 図の配置範囲が無い
				SetError(ExcelCreator.ErrorNo.Locate);
				return;
			}
			
			XlsxDrawValue xlsxDrawValue = new XlsxDrawValue();
			string str = string.Format("{0,0:X6}", (drawValue.lineColor & 0xFFFFFF));
			xlsxDrawValue.ln.solidFill.srgbClr_val = str;
			xlsxDrawValue.ln.w = drawValue.lineWeight;
			xlsxDrawValue.ln.prstDash = ST_PresetLineDashValues.GetName((drawValue.lineStyle & 0x0F)-1);
			xlsxDrawValue.ln.cmpd = (drawValue.lineStyle >> 4);
			xlsxDrawValue.ln.isNoFill = drawValue.islnNoFill;
			// Each arrow byte is split into three fields: bits 0–3 are the end type, bits 4–5 the
			// width and bits 6–7 the length. For 0x92 this gives type 2, width 1 and length 2.
			xlsxDrawValue.ln.headEnd_type = ST_LineEndTypes.GetName((drawValue.arrowTypeS & 15));
			xlsxDrawValue.ln.headEnd_len = ST_LineEndSizes.GetName((drawValue.arrowTypeS & 192) >> 6);
			xlsxDrawValue.ln.headEnd_w = ST_LineEndSizes.GetName((drawValue.arrowTypeS & 48) >> 4);
			xlsxDrawValue.ln.tailEnd_type = ST_LineEndTypes.GetName((drawValue.arrowTypeE & 15));
			xlsxDrawValue.ln.tailEnd_len = ST_LineEndSizes.GetName((drawValue.arrowTypeE & 192) >> 6);
			xlsxDrawValue.ln.tailEnd_w = ST_LineEndSizes.GetName((drawValue.arrowTypeE & 48) >> 4);
			if (!SetShapePosition(xlsxBookInfo.xlsxSheetData, ref xlsxDrawValue, rect, sxOffset, syOffset, exOffset, eyOffset, width, height)) {
				SetError(ExcelCreator.ErrorNo.Param);
				return;
			}
			xlsxDrawValue.from.row += rowOffset;
			xlsxDrawValue.to.row += rowOffset;
			xlsxDrawValue.ShapeType = shapeType;
			xlsxDrawValue.DrawType = XlsxDrawType.Shape;
			xlsxBookInfo.xlsxSheetData.CreateDrawData(xlsxDrawValue, -1);
		}

		/// <summary>
		/// Same as AddLine, without arrowheads but with a fill color and a no-fill flag.
		/// </summary>
		public void AddShape(int shapeType, int sxOffset, int syOffset, int exOffset, int eyOffset, int width, int height, DrawValue drawValue, int rowOffset) {
			if (!IsValid()) {
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null) {
				SetError(ExcelCreator.ErrorNo.SheetNo);
				return;
			}
			Rectangle rect = GetCellScope();
			if (rect.X == -1 || rect.Y == -1 || rect.Width == -1 || rect.Height == -1) {
				// 図の配置範囲が無い
				SetError(ExcelCreator.ErrorNo.Locate);
				return;
			}
			
			XlsxDrawValue xlsxDrawValue = new XlsxDrawValue();
			string str = string.Format("{0,0:X6}", (drawValue.lineColor & 0xFFFFFF));
			xlsxDrawValue.ln.solidFill.srgbClr_val = str;
			xlsxDrawValue.ln.w = drawValue.lineWeight;
			xlsxDrawValue.ln.prstDash = ST_PresetLineDashValues.GetName((drawValue.lineStyle & 0x0F)-1);
			xlsxDrawValue.ln.cmpd = (drawValue.lineStyle >> 4);
			xlsxDrawValue.ln.isNoFill = drawValue.islnNoFill;

			// The fill color is reduced to six hex digits in the same way as the line color.
			str = string.Format("{0,0:X6}", (drawValue.fillColor & 0xFFFFFF));
			xlsxDrawValue.solidFill.srgbClr_val = str;
			xlsxDrawValue.isNoFill = drawValue.isNoFill;
			if (!SetShapePosition(xlsxBookInfo.xlsxSheetData, ref xlsxDrawValue, rect, sxOffset, syOffset, exOffset, eyOffset, width, height)) {
				SetError(ExcelCreator.ErrorNo.Param);
				return;
			}
			xlsxDrawValue.from.row += rowOffset;
			xlsxDrawValue.to.row += rowOffset;
			xlsxDrawValue.ShapeType = shapeType;
			xlsxDrawValue.DrawType = XlsxDrawType.Shape;
			xlsxBookInfo.xlsxSheetData.CreateDrawData(xlsxDrawValue, -1);
		}

		/// <summary>
		/// Adds a shape flagged as a text box, carrying line, fill, font and text settings, inside
		/// the current cell scope.
		/// </summary>
		public void AddTextBox(int shapeType, string text, int sxOffset, int syOffset, int exOffset, int eyOffset, int width, int height, DrawValue drawValue, int rowOffset) {
			if (!IsValid()) {
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null) {
				SetError(ExcelCreator.ErrorNo.SheetNo);
				return;
			}
			Rectangle rect = GetCellScope();
			if (rect.X == -1 || rect.Y == -1 || rect.Width == -1 || rect.Height == -1) {
				// 図の配置範囲が無い
				SetError(ExcelCreator.ErrorNo.Locate);
				return;
			}
			
			XlsxDrawValue xlsxDrawValue = new XlsxDrawValue();
			string str = string.Format("{0,0:X6}", (drawValue.lineColor & 0xFFFFFF));
			xlsxDrawValue.ln.solidFill.srgbClr_val = str;
			xlsxDrawValue.ln.w = drawValue.lineWeight;
			xlsxDrawValue.ln.prstDash = ST_PresetLineDashValues.GetName((drawValue.lineStyle & 0x0F)-1);
			xlsxDrawValue.ln.cmpd = (drawValue.lineStyle >> 4);
			xlsxDrawValue.ln.isNoFill = drawValue.islnNoFill;

			str = string.Format("{0,0:X6}", (drawValue.fillColor & 0xFFFFFF));
			xlsxDrawValue.solidFill.srgbClr_val = str;
			xlsxDrawValue.isNoFill = drawValue.isNoFill;

			// A given font name is set for both the latin and ea fonts, with fixed charset and
			// pitchFamily values.
			if (!string.IsNullOrEmpty(drawValue.fontName)) {
				xlsxDrawValue.txBody.writeStringData.latin.typeface = drawValue.fontName;
				xlsxDrawValue.txBody.writeStringData.latin.charset = -128;
				xlsxDrawValue.txBody.writeStringData.latin.pitchFamily = 65;
				xlsxDrawValue.txBody.writeStringData.ea.typeface = drawValue.fontName;
				xlsxDrawValue.txBody.writeStringData.ea.charset = -128;
				xlsxDrawValue.txBody.writeStringData.ea.pitchFamily = 65;
			}

			xlsxDrawValue.txBody.writeStringData.sz = drawValue.fontPoint;
			// The font color follows the same six-hex-digit rule as the line and fill colors.
			str = string.Format("{0,0:X6}", (drawValue.fontColor & 0xFFFFFF));
			xlsxDrawValue.txBody.writeStringData.rPr_solidFill.srgbClr_val = str;
			// Bit 0 of fontStyle sets bold and bit 1 sets italic, so a fontStyle of 3 sets both.
			if ((drawValue.fontStyle & 0x01) != 0) {
				xlsxDrawValue.txBody.writeStringData.b = 1;
			}
			if ((drawValue.fontStyle & 0x02) != 0) {
				xlsxDrawValue.txBody.writeStringData.i = 1;
			}
			xlsxDrawValue.txBody.writeStringData.u = ST_CompoundLine.GetName(drawValue.fontULine);
			
			// Empty text leaves t unset, so the box has no text run content.
			if (!string.IsNullOrEmpty(text)) {
				xlsxDrawValue.txBody.writeStringData.t = text;
			}
			xlsxDrawValue.txBody.vert = drawValue.textVertical;
			xlsxDrawValue.txBody.anchor = drawValue.textAnchor;
			xlsxDrawValue.txBody.writeStringData.align = ST_TextAlignType.GetName(drawValue.textAlign);

			if (!SetShapePosition(xlsxBookInfo.xlsxSheetData, ref xlsxDrawValue, rect, sxOffset, syOffset, exOffset, eyOffset, width, height)) {
				SetError(ExcelCreator.ErrorNo.Param);
				return;
			}
			xlsxDrawValue.from.row += rowOffset;
			xlsxDrawValue.to.row += rowOffset;
			// isTextBox is set only here, which is what separates this drawing from a plain
			// AddShape result.
			xlsxDrawValue.isTextBox = true;
			xlsxDrawValue.ShapeType = shapeType;
			xlsxDrawValue.DrawType = XlsxDrawType.Shape;
			xlsxBookInfo.xlsxSheetData.CreateDrawData(xlsxDrawValue, -1);
		}
	}
}
