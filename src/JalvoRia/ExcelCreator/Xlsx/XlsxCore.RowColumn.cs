/*
 * Reads data validations, conditional formats and hyperlinks of the selected sheet back into
 * public objects, sets page margins, and deletes, clears, inserts, copies and pastes rows and
 * columns. Every public method first returns early when IsValid fails and reports problems through
 * SetError instead of throwing. Most of them then need a selected sheet in
 * xlsxBookInfo.xlsxSheetData. Row and column edits are also refused while streamMode is File, and
 * their indexes are range-checked before the work is handed to the sheet data. Copy methods clip
 * first and paste afterwards, so RowPaste depends on an earlier clip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
namespace JalvoRia.ExcelCreator.Xlsx
{
	using JalvoRia.Xlsx;
	using Xlsx = JalvoRia.Xlsx;

	public partial class XlsxCore : IDisposable
	{
		/// <summary>
		/// Returns null when no rule exists at index. Each attribute is copied only when present,
		/// so missing ones keep the DataValidation defaults. formula1 and formula2 are then read
		/// according to the validation type.
		/// </summary>
		public DataValidation GetDataValidation(int index)
		{
			if (!IsValid())
				return null;
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return null;
			}
			DataValidation d = null;
			Xlsx.CT_dataValidation xlsxDv = xlsxBookInfo.xlsxSheetData.GetDataValidation(index);
			if(xlsxDv != null)
			{
				d = new DataValidation();
				if (XlsxBaseAttr.IsValid(xlsxDv.type))
					d.type = (DataValidationType)Xlsx.ST_DataValidationType.GetIndex(xlsxDv.type.value);
				if (XlsxBaseAttr.IsValid(xlsxDv._operator))
					d._operator = (DataValidationOperator)Xlsx.ST_DataValidationOperatorType.GetIndex(xlsxDv._operator.value);
				if (XlsxBaseAttr.IsValid(xlsxDv.allowBlank))
					d.allowBlank = Convert.ToInt32(xlsxDv.allowBlank.value);
				if (XlsxBaseAttr.IsValid(xlsxDv.showInputMessage))
					d.showInputMessage = Convert.ToInt32(xlsxDv.showInputMessage.value);
				if (XlsxBaseAttr.IsValid(xlsxDv.showErrorMessage))
					d.showErrorMessage = Convert.ToInt32(xlsxDv.showErrorMessage.value);
				if (XlsxBaseAttr.IsValid(xlsxDv.promptTitle))
					d.promptTitle = xlsxDv.promptTitle.value;
				if (XlsxBaseAttr.IsValid(xlsxDv.prompt))
					d.prompt = xlsxDv.prompt.value;
				if (XlsxBaseAttr.IsValid(xlsxDv.errorTitle))
					d.errorTitle = xlsxDv.errorTitle.value;
				if (XlsxBaseAttr.IsValid(xlsxDv.error))
					d.error = xlsxDv.error.value;
				if (XlsxBaseAttr.IsValid(xlsxDv.sqref))
				{
					// sqref is a space-separated list of ranges, so "A1 C3:D5" becomes two
					// CellPositions.
					string[] pos = xlsxDv.sqref.value.Split(new char[]{' '});
					d.cellPositions = new CellPositionCollection();
					for (int i = 0; i < pos.Length; i++)
						d.cellPositions.Add(new CellPosition(pos[i]));
				}
				switch(d.type)
				{
					case DataValidationType.List:
						if(xlsxDv.formula1 == null)
							break;
						// Any quote marks the formula as a literal list. Only the outer quotes are
						// trimmed before splitting on commas, so "\"a,b,c\"" gives {"a","b","c"},
						// and spaces around items are kept.
						if(xlsxDv.formula1.nodeValue.Contains("\""))
						{
							string fomla = xlsxDv.formula1.nodeValue.Trim(new char[]{'"'});
							d.data = fomla.Split(new char[]{','});
						}
						else
						{
							int sx = -1, sy = -1, ex = -1, ey = -1, sh = -1, eh = -1;
							// If the formula parses as a cell reference, a single cell leaves ex
							// and ey below zero. They are then set to the start, so the loops
							// visit just that cell. Cells are read row by row from the current
							// sheet, and null values are skipped.
							bool flg = Xlsx.XlsxShared.A1toXYW(xlsxDv.formula1.nodeValue, ref sx, ref sy, ref ex, ref ey, ref sh, ref eh);
							List<string> lstData = new List<string>();
							if(flg == true)
							{
								if(ex < 0)
									ex = sx;
								if(ey < 0)
									ey = sy;
								for(int y=sy;y<=ey;y++)
								{
									for (int x = sx;x <= ex; x++)
									{
										object obj = Pos(x, y).Value;
										if(obj != null)
											lstData.Add(obj.ToString());
									}
								}
							}
							else
							{
								List<int> intSheetList = new List<int>();
								// If the formula is not a reference, it is resolved as a name.
								// Each rectangle has a matching entry in intSheetList at the same
								// index.
								Rectangle[] rcs = NameRangePos(xlsxDv.formula1.nodeValue, true, ref intSheetList);
								if (rcs != null)
								{
									int sheetId = 0;
									// If the sheet id does not parse, sheetId stays 0. Cells whose
									// sheet matches the current sheet are read through Pos. All
									// others are looked up in the book's sheet list by id.
									int.TryParse(xlsxBookInfo.xlsxSheetData.sheet.sheetId.value, out sheetId);
									for(int r=0;r<rcs.Length;r++)
									{
										Rectangle rc = rcs[r];
										int sheetNo = intSheetList[r];
										// Width and Height hold the end column and end row, not
										// sizes. A negative value means the range is a single cell
										// on that axis.
										int x1 = (rc.Width < 0 ? rc.X : rc.Width);
										int y1 = (rc.Height < 0 ? rc.Y : rc.Height);
										for(int y = rc.Y; y <= y1; y ++)
										{
											for (int x = rc.X; x <= x1; x ++)
											{
												if(sheetNo == sheetId)
												{
													object obj = Pos(x, y).Value;
													if (obj != null)
														lstData.Add(obj.ToString());
												}
												else
												{
													int count = xlsxBookInfo.xlsxBookData.sheetDataList.Count;
													for (int i = 0; i < count; i++)
													{
														int sheetIdTmp = 0;
														int.TryParse(xlsxBookInfo.xlsxBookData.sheetDataList[i].sheet.sheetId.value, out sheetIdTmp);
														if (sheetNo == sheetIdTmp)
														{
															// A missing cell breaks out of the sheet scan, so
															// that position adds nothing to the list.
															Xlsx.CT_c c = xlsxBookInfo.xlsxBookData.sheetDataList[i].worksheet.sheetData.SelectCell(x, y);
															if(c == null)
																break;
															object obj = null;
															XlsxCellValue cellValue = new XlsxCellValue();
															c.GetCellValue(ref cellValue);
															// Error, Date and FormulaBool cells add nothing. If
															// DateTime.Parse fails on an OldDate string, the
															// empty catch leaves obj null, so that cell is
															// skipped too.
															try
															{
																switch(cellValue.valueType)
																{
																	case XlsxCellValueType.Logical:
																	case XlsxCellValueType.Formula:
																		obj = cellValue.dblVal;
																		break;
																	case XlsxCellValueType.Error:
																		break;
																	case XlsxCellValueType.Numeric:
																		obj = cellValue.lVal;
																		break;
																	case XlsxCellValueType.Numeric64:
																		obj = cellValue.i64Val;
																		break;
																	case XlsxCellValueType.InlineString:
																		obj = cellValue.s;
																		break;
																	case XlsxCellValueType.Date:
																		break;
																	case XlsxCellValueType.SharedString:
																		obj = cellValue.strVal;
																		break;
																	case XlsxCellValueType.FormulaBool:
																		break;
																	case XlsxCellValueType.OldDate:
																		obj = DateTime.Parse(cellValue.s);
																		break;
																}
															}
															catch
															{
															}
															if (obj == null)
																break;
															lstData.Add(obj.ToString());
															// Only the first sheet with a matching id is used.
															break;
														}
													}
												}
											}
										}
									}
								}
							}
							d.data = lstData.ToArray();
						}
						break;
					case DataValidationType.Custom:
						if(xlsxDv.formula1 == null)
							break;
						// A custom rule keeps its whole formula text as one item.
						d.data = new string[]{xlsxDv.formula1.nodeValue};
						break;
					// Other types try to read each formula as an invariant-culture number, so
					// "1,000" sets 1000. Text that is not a number goes to data instead. With "A1"
					// and "B1", data is {"A1","B1"}. With "5" and "B1", min is 5 and data is
					// {"B1"}.
					default:
						double dobData = 0;
						if (xlsxDv.formula1 != null)
						{
							if (double.TryParse(xlsxDv.formula1.nodeValue, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out dobData))
								d.min = dobData;
							else
								d.data = new string[]{xlsxDv.formula1.nodeValue};
						}
						if (xlsxDv.formula2 != null)
						{
							if (double.TryParse(xlsxDv.formula2.nodeValue, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out dobData))
								d.max = dobData;
							else if(d.data != null && xlsxDv.formula1 != null)
								d.data = new string[]{xlsxDv.formula1.nodeValue,xlsxDv.formula2.nodeValue};
							else
								d.data = new string[]{xlsxDv.formula2.nodeValue};
						}
						break;
				}
			}
			return d;
		}
		public int GetConditionalFormattingCount()
		{
			if (!IsValid())
				return 0;
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return 0;
			}
			return xlsxBookInfo.xlsxSheetData.GetConditionalFormattingCount();
		}
		/// <summary>
		/// Returns null when no formatting exists at index. Every child node is cast to a rule, and
		/// each rule's child nodes are its formulas in order. Missing rule attributes become -1.
		/// </summary>
		public ConditionalFormatting GetConditionalFormatting(int index)
		{
			if (!IsValid())
				return null;
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return null;
			}
			ConditionalFormatting cf = null;
			Xlsx.CT_conditionalFormatting xlsxCf = xlsxBookInfo.xlsxSheetData.GetConditionalFormatting(index);
			if(xlsxCf != null)
			{
				cf = new ConditionalFormatting();
				cf.cellPosition = new CellPosition(xlsxCf.sqref.value);
				int ruleCount = xlsxCf.mainNodeList.Count;
				for (int r = 0; r < ruleCount; r++)
				{
					Xlsx.CT_cfRule xlsxCfRule = (Xlsx.CT_cfRule)xlsxCf.mainNodeList[r];
					ConditionalFormattingRule cfr = new ConditionalFormattingRule();
					cfr.type = (XlsxBaseAttr.IsValid(xlsxCfRule.type) == false ? -1 : Xlsx.ST_CfType.GetIndex(xlsxCfRule.type.value));
					int dxfId = (XlsxBaseAttr.IsValid(xlsxCfRule.dxfId) == false ? -1 : Convert.ToInt32(xlsxCfRule.dxfId.value));
					// A missing dxfId is passed on as -1. GetFormatting returns null whenever
					// Getdxf finds nothing.
					cfr.dxf = GetFormatting(dxfId);
					cfr.stopIfTrue = (XlsxBaseAttr.IsValid(xlsxCfRule.stopIfTrue) == false ? -1 : Convert.ToInt32(xlsxCfRule.stopIfTrue.value));
					cfr._operator = (XlsxBaseAttr.IsValid(xlsxCfRule._operator) == false ? -1 : Xlsx.ST_ConditionalFormattingOperatorType.GetIndex(xlsxCfRule._operator.value));
					cfr.priority = (XlsxBaseAttr.IsValid(xlsxCfRule.priority) == false ? -1 : Convert.ToInt32(xlsxCfRule.priority.value));
					int fmlaCount = xlsxCfRule.mainNodeList.Count;
					cfr.formula = new string[fmlaCount];
					for (int f = 0; f < fmlaCount; f++)
						cfr.formula[f] = xlsxCfRule.mainNodeList[f].nodeValue;
					cf.cfRules.Add(cfr);
				}
			}
			return cf;
		}
		/// <summary>
		/// Converts a differential format into a Formatting object. Only the font, number format,
		/// fill, protection and border parts that exist are filled in.
		/// </summary>
		private Formatting GetFormatting(int dxfId)
		{
			if (!IsValid())
				return null;
			Xlsx.CT_dxf xlsxDxf = xlsxBookInfo.xlsxBookData.Getdxf(dxfId);
			if (xlsxDxf == null)
				return null;
			Formatting f = new Formatting();
			if(xlsxDxf.font != null)
			{
				// A bold, italic or strike element with no val attribute counts as on (1).
				if(xlsxDxf.font.b != null)
					f.b = (XlsxBaseAttr.IsValid(xlsxDxf.font.b.val) == false ? 1 : Convert.ToInt32(xlsxDxf.font.b.val.value));
				if(xlsxDxf.font.i != null)
					f.i = (XlsxBaseAttr.IsValid(xlsxDxf.font.i.val) == false ? 1 : Convert.ToInt32(xlsxDxf.font.i.val.value));
				if(xlsxDxf.font.strike != null)
					f.strike = (XlsxBaseAttr.IsValid(xlsxDxf.font.strike.val) == false ? 1 : Convert.ToInt32(xlsxDxf.font.strike.val.value));
				if (xlsxDxf.font.u != null)
				{
					if (XlsxBaseAttr.IsValid(xlsxDxf.font.u.val) == false)
						f.u = 1;
					else
					{
						// Underline maps "none" to 0 and "double" to 2. Any other value, or a
						// missing val, maps to 1.
						switch(xlsxDxf.font.u.val.value)
						{
							case "none":
								f.u = 0;
								break;
							case "double":
								f.u = 2;
								break;
							default:
								f.u = 1;
								break;
						}
					}
				}
				// Colour parts that are absent default to 0, or to false for auto.
				f.indexed = (xlsxDxf.font.color == null || xlsxDxf.font.color.indexed == null ? 0 : xlsxDxf.font.color.colorDefine.indexed);
				f._auto = (xlsxDxf.font.color == null || xlsxDxf.font.color._auto == null ? false : xlsxDxf.font.color.colorDefine._auto);
				f.theme = (xlsxDxf.font.color == null || xlsxDxf.font.color.theme == null ? 0 : xlsxDxf.font.color.colorDefine.theme);
				f.tint = (xlsxDxf.font.color == null || xlsxDxf.font.color.tint == null ? 0 : xlsxDxf.font.color.colorDefine.tint);
				f.rgb = (xlsxDxf.font.color == null ? 0 : GetColor(xlsxDxf.font.color.colorDefine));
			}
			if(xlsxDxf.numFmt != null)
			{
				f.ifmt = (short)xlsxDxf.numFmt.internalNumFmtId;
				if(XlsxBaseAttr.IsValid(xlsxDxf.numFmt.formatCode))
					f.formatCode = xlsxDxf.numFmt.formatCode.value;
			}
			if(xlsxDxf.fill != null)
			{
				Xlsx.FillKey key = xlsxDxf.fill.fillKey;
				// patternType is one higher than fls, so patternType 2 gives fls 1. A value of 0
				// or below gives -1. The second GetColor argument is false only when fls is 1.
				f.fls = (short)(key.attr.patternType <= 0 ? -1 : key.attr.patternType - 1);
				f.icvBack = (int)GetColor(key.attr.bgcol, (f.fls == 1? false : true));
				f.icvFore = (int)GetColor(key.attr.fgcol, (f.fls == 1? false : true));
			}
			if(xlsxDxf.protection != null)
			{
				if(XlsxBaseAttr.IsValid(xlsxDxf.protection.hidden))
					short.TryParse(xlsxDxf.protection.hidden.value, out f.fHidden);
				if(XlsxBaseAttr.IsValid(xlsxDxf.protection.locked))
					short.TryParse(xlsxDxf.protection.locked.value, out f.fLocked);
			}
			if(xlsxDxf.border != null)
			{
				// The key stores sides in the order left, right, top, bottom, diagonal, at pos
				// indexes 0 to 4. Style numbers are shifted down by one, and values of 0 or below
				// stay at 0.
				Xlsx.BorderKey key = xlsxDxf.border.borderKey;
				if(xlsxDxf.border.left != null)
				{
					f.icvLeft = (int)GetColor(key.pos[0].col);	//left
					f.dgLeft = (short)(key.pos[0].styleNo <= 0 ? 0 : key.pos[0].styleNo - 1);
				}
				if(xlsxDxf.border.top != null)
				{
					f.icvTop = (int)GetColor(key.pos[2].col);	//top
					f.dgTop = (short)(key.pos[2].styleNo <= 0 ? 0 : key.pos[2].styleNo - 1);
				}
				if(xlsxDxf.border.right != null)
				{
					f.icvRight = (int)GetColor(key.pos[1].col);	//right
					f.dgRight = (short)(key.pos[1].styleNo <= 0 ? 0 : key.pos[1].styleNo - 1);
				}
				if(xlsxDxf.border.bottom != null)
				{
					f.icvBottom = (int)GetColor(key.pos[3].col);	//bottom
					f.dgBottom = (short)(key.pos[3].styleNo <= 0 ? 0 : key.pos[3].styleNo - 1);
				}
				if(xlsxDxf.border.diagonal != null)
				{
					f.icvDiag = (int)GetColor(key.pos[4].col);	//diagonal
					f.dgDiag = (short)(key.pos[4].styleNo <= 0 ? 0 : key.pos[4].styleNo - 1);
				}
				f.grbitDiag = (short)key.diagonal;
			}
			return f;
		}
		public int GetHyperlinkCount()
		{
			if (!IsValid())
				return 0;
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return 0;
			}
			return xlsxBookInfo.xlsxSheetData.GetHyperlinkCount();
		}

		public Hyperlink GetHyperlink(int index)
		{
			if (!IsValid())
				return null;
			if(xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return null;
			}
			Hyperlink hl = null;
			Xlsx.CT_hyperlink xlsxHl = xlsxBookInfo.xlsxSheetData.GetHyperlink(index);
			// Returns null both for a missing index and for a link with no relationship id. The
			// target URL comes from the sheet's relationship with that id.
			if(xlsxHl != null && xlsxHl.r_id != null)
			{
				hl = new Hyperlink();
				hl.cellPosition = new CellPosition(xlsxHl.reference.value);
				int nu = -1;
				Xlsx.CT_Relationship ctr = xlsxBookInfo.xlsxSheetData.sheetRelationships.SelectId(xlsxHl.r_id.value, ref nu);
				hl.hyperlink = ctr.Target.value;
			}
			return hl;
		}
		public void SetMargin(int left, int right, int top, int bottom)
		{
			if(!IsValid())
				return;
			// Negative arguments get defaults of 20 for the sides and 25 for top and bottom. These
			// defaults apply before the sheet check.
			if(left < 0)
				left = 20;
			if(right < 0)
				right = 20;
			if(top < 0)
				top = 25;
			if(bottom < 0)
				bottom = 25;
			if(xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			// Each value is divided by 25.4, so the arguments are read as millimetres and stored
			// in inches. For example, 20 becomes about 0.787.
			bool flg = xlsxBookInfo.xlsxSheetData.SetPageMargins(left / 25.4, right / 25.4, top / 25.4, bottom / 25.4);
			if(!flg)
				SetError(ErrorNo.Write);
		}
		/// <summary>
		/// 指定行を削除
		/// </summary>
		/// <param name="sy">削除先頭行</param>
		/// <param name="count">行数</param>
		public void RowDelete(int sy, int count)
		{
			if (!IsValid())
				return;
			// Structural row and column edits are refused with Action while the workbook is in
			// File stream mode.
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			if (sy < 0 || sy > _MAX_ROW)
			{
				SetError(ErrorNo.Locate);
				return;
			}
			// The rows must end within 1048576, and count must be at least 1. With sy = 1048570, a
			// count of 6 passes but 7 fails.
			if (count <= 0 || (sy + count) > 1048576)
			{
				SetError(ErrorNo.Param);
				return;
			}
			xlsxBookInfo.xlsxSheetData.RowDelete(sy, count);
		}
		/// <summary>
		/// テーブルで指定行を削除
		/// </summary>
		public void TableRowDelete(int sy, int count)
		{
			if (!IsValid())
				return;
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			if (sy < 0 || sy > _MAX_ROW)
			{
				SetError(ErrorNo.Locate);
				return;
			}
			if (count <= 0 || (sy + count) > 1048576)
			{
				SetError(ErrorNo.Param);
				return;
			}
			xlsxBookInfo.xlsxSheetData.TableRowDelete(sy, count);
		}

		/// <summary>
		/// 指定行をクリア
		/// </summary>
		/// <param name="sy">クリア先頭行</param>
		/// <param name="count">行数</param>
		public void RowClear(int sy, int count)
		{
			if (!IsValid())
				return;
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			if (sy < 0 || sy > _MAX_ROW)
			{
				SetError(ErrorNo.Locate);
				return;
			}
			if (count <= 0 || (sy + count) > 1048576)
			{
				SetError(ErrorNo.Param);
				return;
			}
			// A clear goes through the same sheet-data RowDelete call, with false as the third
			// argument.
			xlsxBookInfo.xlsxSheetData.RowDelete(sy, count, false);
		}
		/// <summary>
		/// 指定行を挿入
		/// </summary>
		/// <param name="sy">挿入先頭行</param>
		/// <param name="count">行数</param>
		public void RowInsert(int sy, int count)
		{
			if (!IsValid())
				return;
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			if (sy < 0 || sy > _MAX_ROW)
			{
				SetError(ErrorNo.Locate);
				return;
			}
			if (count <= 0 || (sy + count) > 1048576)
			{
				SetError(ErrorNo.Param);
				return;
			}
			xlsxBookInfo.xlsxSheetData.RowInsert(sy, count);
		}
		/// <summary>
		/// テーブルで指定行を挿入
		/// </summary>
		public void TableRowInsert(int sy, int count)
		{
			if (!IsValid())
				return;
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			if (sy < 0 || sy > _MAX_ROW)
			{
				SetError(ErrorNo.Locate);
				return;
			}
			if (count <= 0 || (sy + count) > 1048576)
			{
				SetError(ErrorNo.Param);
				return;
			}
			xlsxBookInfo.xlsxSheetData.TableRowInsert(sy, count);
		}
		/// <summary>
		/// 指定行を指定行にコピー
		/// </summary>
		/// <param name="sy">コピー行</param>
		/// <param name="dy">貼付け行</param>
		public void RowCopy(int sy, int dy)
		{
			if (!IsValid())
				return;
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			// Copies one row. A dy of -1 clips without pasting, and copying a row onto itself is
			// rejected.
			if (sy < 0 || sy > _MAX_ROW || (((dy < 0 || dy > _MAX_ROW) && dy != -1) || sy == dy))
			{
				SetError(ErrorNo.Locate);
				return;
			}
			ErrorNo err = ErrorNo.NoError;
			// The paste is tried even after a failed clip. A paste failure replaces the Copy
			// error, and success reports NoError.
			if (!xlsxBookInfo.xlsxSheetData.RowClip(sy, 1))
				err = ErrorNo.Copy;
			if (dy != -1 && !xlsxBookInfo.xlsxSheetData.RowPaste(dy))
				err = ErrorNo.Paste;
			SetError(err);
		}
		/// <summary>
		/// Pastes whatever the sheet data last clipped. Unlike RowCopy, dy = -1 is rejected here.
		/// </summary>
		public void RowPaste(int dy)
		{
			if (!IsValid())
				return;
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			if (dy < 0 || dy > _MAX_ROW)
			{
				SetError(ErrorNo.Locate);
				return;
			}
			ErrorNo err = ErrorNo.NoError;
			if (!xlsxBookInfo.xlsxSheetData.RowPaste(dy))
				err = ErrorNo.Paste;
			SetError(err);
		}
		/// <summary>
		/// Clips count rows starting at sy on the current sheet, then pastes them at dy on the
		/// sheet chosen by sheetNo.
		/// </summary>
		public void RowCopyEx(int sheetNo, int sy, int dy, int count)
		{
			if (!IsValid())
				return;
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (sy < 0 || sy > _MAX_ROW)
			{
				SetError(ErrorNo.Locate);
				return;
			}
			if (dy < 0 || dy > _MAX_ROW)
			{
				if (dy != -1)
				{
					SetError(ErrorNo.Locate);
					return;
				}
			}
			// With dy == -1 this check still runs, and count is not checked for being positive.
			// The clip is pasted at dy only when dy is not -1.
			if ((dy + count) > 1048576)
			{
				SetError(ErrorNo.Locate);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			if (!xlsxBookInfo.xlsxSheetData.RowClip(sy, count))
			{
				SetError(ErrorNo.Copy);
				return;
			}
			// The target sheet is looked up only after the clip has been taken from the current
			// sheet.
			Xlsx.XlsxSheetData sheetData = xlsxBookInfo.xlsxBookData.SelectSheet(sheetNo); 
			if (sheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			ErrorNo err = ErrorNo.NoError;
			if (dy != -1 && !sheetData.RowPaste(dy))
				err = ErrorNo.Copy;
			SetError(err);
		}
		/// <summary>
		/// 指定列を削除
		/// </summary>
		/// <param name="sx">削除先頭列</param>
		/// <param name="count">列数</param>
		public void ColumnDelete(int sx, int count)
		{
			if (!IsValid())
				return;
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			if (sx < 0 || sx > _MAX_COLUMN)
			{
				SetError(ErrorNo.Locate);
				return;
			}
			// Unlike the row methods, a count of 0 passes. The columns must end within 16384, so
			// sx = 16380 with count 4 passes.
			if (count < 0 || (sx + count) > 16384)
			{
				SetError(ErrorNo.Param);
				return;
			}
			xlsxBookInfo.xlsxSheetData.ColumnDelete(sx, count);
		}
		/// <summary>
		/// 指定列をクリア
		/// </summary>
		/// <param name="sx">クリア先頭列</param>
		/// <param name="count">列数</param>
		public void ColumnClear(int sx, int count)
		{
			if (!IsValid())
				return;
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			if (sx < 0 || sx > _MAX_COLUMN)
			{
				SetError(ErrorNo.Locate);
				return;
			}
			if (count < 0 || (sx + count) > 16384)
			{
				SetError(ErrorNo.Param);
				return;
			}
			// A clear uses the sheet-data ColumnDelete call with false as the third argument.
			xlsxBookInfo.xlsxSheetData.ColumnDelete(sx, count, false);
		}
		/// <summary>
		/// 指定列を挿入
		/// </summary>
		/// <param name="sx">挿入先頭列</param>
		/// <param name="count">列数</param>
		public void ColumnInsert(int sx, int count)
		{
			if (!IsValid())
				return;
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			if (sx < 0 || sx > _MAX_COLUMN)
			{
				SetError(ErrorNo.Locate);
				return;
			}
			if (count < 0 || (sx + count) > 16384)
			{
				SetError(ErrorNo.Param);
				return;
			}
			xlsxBookInfo.xlsxSheetData.ColumnInsert(sx, count);
		}
		/// <summary>
		/// 指定列を指定列にコピー
		/// </summary>
		/// <param name="sx">コピー列</param>
		/// <param name="dx">貼付け列</param>
		public void ColumnCopy(int sx, int dx)
		{
			if (!IsValid())
				return;
			if (streamMode == StreamMode.File)
			{
				SetError(ErrorNo.Action);
				return;
			}
			if (xlsxBookInfo.xlsxSheetData == null)
			{
				SetError(ErrorNo.SheetNo);
				return;
			}
			// Uses the same rules as RowCopy: dx = -1 clips one column without pasting, and sx ==
			// dx is rejected.
			if (sx < 0 || sx > _MAX_COLUMN || (((dx < 0 || dx > _MAX_COLUMN) && dx != -1) || sx == dx))
			{
				SetError(ErrorNo.Locate);
				return;
			}
			ErrorNo err = ErrorNo.NoError;
			if (!xlsxBookInfo.xlsxSheetData.ColumnClip(sx, 1))
				err = ErrorNo.Copy;
			// A paste failure overrides a clip failure, and SetError always runs, with NoError on
			// success.
			if (dx != -1 && !xlsxBookInfo.xlsxSheetData.ColumnPaste(dx))
				err = ErrorNo.Paste;
			SetError(err);
		}
	}
}
