/*
 * Provides lookup and edit helpers for the currently selected sheet of an open workbook. They find
 * a sheet by name, report the used extent, locate VarName entries, and read, move, append or
 * delete the areas of workbook defined names. Each public member checks IsValid, directly or
 * through the overload it delegates to, and most also require xlsxBookInfo.xlsxSheetData; failures
 * are reported through SetError plus a sentinel such as -1, (-1,-1), 0, false or null.
 * Defined-name members first search with the current sheet number as local scope, then retry once
 * with -1, parse the formula with a FormulaCtrl, and accept only areas whose sheet number equals
 * the current sheet's parsed sheetId.
 */
namespace JalvoRia.ExcelCreator.Xlsx
{
    using JalvoRia.Xlsx;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Collections.Generic;

    // Excelブック取扱いクラス
    public partial class XlsxCore : IDisposable
    {
        /// <summary>
        /// シート名検索
        /// </summary>
        /// <param name="sheetName">対象シート名</param>
        /// <returns>シート番号</returns>
        public int SheetNo2(string sheetName)
        {
            // An invalid object returns -1 without calling SetError, as do the empty-name and
            // over-long-name cases below.
            if (!IsValid())
            {
                return -1;
            }
            if(string.IsNullOrEmpty(sheetName))
            {
                return -1;
            }
            // Excel limits sheet names to 31 characters, so a longer name cannot match any sheet
            // and the scan is skipped.
            if(sheetName.Length > 31)
            {
                return -1;
            }

            int sheetCount = xlsxBookInfo.xlsxBookData.GetSheetCount();
            for (int i = 0; i < sheetCount; i++)
            {
                // A null slot is skipped rather than ending the search, so later sheets are still
                // compared.
                XlsxSheetData xlsxSheetData = xlsxBookInfo.xlsxBookData.SelectSheet(i);
                if(xlsxSheetData == null)
                {
                    continue;
                }
                string name = xlsxSheetData.GetSheetName();
                // The comparison ignores case and the first match wins; for example, "data" finds
                // a sheet named "Data" at index 2 and returns 2.
                if (string.Compare(name, sheetName, true) == 0)
                {
                    return i;
                }
            }

            // Reached when no sheet name matches, including when GetSheetCount is 0.
            return -1;
        }
        /// <summary>
        /// 最大セル位置取得
        /// VarName と XlsxCell の位置より
        /// </summary>
        /// <param name="maxEndPoint">最大位置に圧縮表示位置無視を含むかを指定</param>
        /// <returns>最大セル位置</returns>
        public Point MaxData(MaxEndPoint maxEndPoint)
        {
            
            if (!IsValid())
            {
                return new Point(-1, -1);
            }
            // Sheets in File stream mode are refused with ErrorNo.Action, as in MaxArea, VarCheck,
            // VarNameCount and GetVarNames.
            if (streamMode == StreamMode.File)
            {
                SetError(ErrorNo.Action);
                return new Point(-1, -1); ;
            }
            // A selected sheet is required; its absence is reported as ErrorNo.SheetNo.
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return new Point(-1, -1);
            }

            int maxX = 0, maxY = 0;
            // The third argument is true here, while MaxArea passes false; apart from the error
            // paths, that flag is the only difference between the two methods.
            if(!xlsxBookInfo.xlsxSheetData.GetLastPos(ref maxX, ref maxY, true, false))
            {
                SetError(ErrorNo.NoData);
                return new Point(-1, -1);
            }
            // With Exclude, a second GetLastPos call with its last flag set to true supplies the
            // values returned; any other MaxEndPoint value keeps the first call's result.
            if (maxEndPoint == MaxEndPoint.Exclude)
            {
                if (!xlsxBookInfo.xlsxSheetData.GetLastPos(ref maxX, ref maxY, true, true))
                {
                    SetError(ErrorNo.NoData);
                    return new Point(-1, -1);
                }
            }
            return new Point(maxX, maxY);
        }
        /// <summary>
        /// 最大セル位置取得
        /// MergeCells,XlsxCell,VarNameの位置より
        /// </summary>
        /// <param name="maxEndPoint">最大位置に圧縮表示位置無視を含むかを指定</param>
        /// <returns> 最大セル位置</returns>
        public Point MaxArea(MaxEndPoint maxEndPoint)
        {
            // Same checks and error codes as MaxData, so callers can treat the two results alike.
            if (!IsValid())
            {
                return new Point(-1, -1);
            }
            if (streamMode == StreamMode.File)
            {
                SetError(ErrorNo.Action);
                return new Point(-1, -1); ;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return new Point(-1, -1);
            }

            int maxX = 0, maxY = 0;
            // False as the third argument selects the wider set of sources named in the summary,
            // which includes merged cells.
            if (!xlsxBookInfo.xlsxSheetData.GetLastPos(ref maxX, ref maxY, false, false))
            {
                SetError(ErrorNo.NoData);
                return new Point(-1, -1);
            }
            if (maxEndPoint == MaxEndPoint.Exclude)
            {
                // As in MaxData, a failure in this second call also reports NoData, even though
                // the first call succeeded.
                if (!xlsxBookInfo.xlsxSheetData.GetLastPos(ref maxX, ref maxY, false, true))
                {
                    SetError(ErrorNo.NoData);
                    return new Point(-1, -1);
                }
            }
            return new Point(maxX, maxY);
        }
        /// <summary>
        /// VarName位置取得(定義されている名前)
        /// </summary>
        /// <param name="varName">定義されている名前</param>
        /// <param name="index">行リストのインデックス</param>
        /// <returns>VarName位置</returns>
        public Point VarNamePos(string varName, int index)
        {
            // Unlike MaxData, this method does not refuse File stream mode.
            if (!IsValid())
            {
                return new Point(-1, -1);
            }
            if(xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return new Point(-1, -1);
            }

            // GetVarIndexPosition returns where the entries for varName start in the sheet's table
            // and how many there are; index chooses one of them.
            int tableIndex = -1, tableCount = -1;
            bool ret = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(varName, ref tableIndex, ref tableCount);
            // For example, tableIndex 5 and tableCount 3 accept index 0 to 2 and read entry 5 to
            // 7, while index 3 or -1 gives ErrorNo.VarPoint.
            if (!ret || tableCount == 0 || tableCount <= index || index < 0)
            {
                SetError(ErrorNo.VarPoint);
                return new Point(-1,-1);
            }
            XlsxVarNameDef def = xlsxBookInfo.xlsxSheetData.GetVarNameDef(tableIndex + index);
            if(def == null)
            {
                SetError(ErrorNo.VarPoint);
                return new Point(-1, -1);
            }

            // Only the start cell (sx, sy) of the definition is returned.
            return new Point(def.sx, def.sy);            
        }
        /// <summary>
        /// Name位置取得(CellPositionに登録されている名前)
        /// </summary>
        /// <param name="cellName">CellPositionに登録されている名前</param>
        /// <returns>Name位置</returns>
        public Point NamePos(string cellName)
        {
            if(!IsValid())
            {
                return new Point(-1, -1);
            }
            // An empty name returns (-1,-1) without setting an error.
            if(string.IsNullOrEmpty(cellName))
            {
                return new Point(-1, -1);
            }
            if(xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return new Point(-1, -1);
            }
            DefinedNameKey definedNameKey = new DefinedNameKey();
            definedNameKey.name = cellName;
            definedNameKey.createMode = false;
            // The first search is scoped to the current sheet number, so a sheet-local name wins
            // over a workbook-wide name of the same spelling.
            definedNameKey.localSheetId = xlsxBookInfo.sheetNo;

            // The loop runs at most twice: once with the sheet scope and once with localSheetId
            // -1.
            while (true)
            {
                int no = xlsxBookInfo.xlsxBookData.SearchDefinedNameNo(definedNameKey);
                if (no >= 0)
                {
                    CT_definedName definedName = xlsxBookInfo.xlsxBookData.GetDefinedName(no);
                    if (definedName != null)
                    {
                        // These locals receive the parsed address; sheetNo starts at 1 and is
                        // overwritten by GetFirstAddress.
                        int sheetNo = 1, sx = -1, sy = -1, fw = -1, fh = -1;
                        FormulaCtrl formulaCtrl = new FormulaCtrl();
                        formulaCtrl.AnalysString(definedName.nodeValue, null, xlsxBookInfo.xlsxBookData);
                        // Only the first address is examined, so a multi-area name matches only
                        // when its first area lies on the current sheet.
                        bool ret = formulaCtrl.GetFirstAddress(ref sheetNo, ref sx, ref sy, ref fw, ref fh);

                        int sheetId = -1;
                        // If the sheetId text is not numeric, TryParse leaves 0 and no parsed
                        // sheet number of 1 or more can match.
                        int.TryParse(xlsxBookInfo.xlsxSheetData.sheet.sheetId.value, out sheetId);
                        if (ret && sheetId == sheetNo)
                        {
                            return new Point(sx, sy);
                        }
                    }
                }
                if (definedNameKey.localSheetId == -1)
                {
                    break;
                }
                // Retry once with the workbook scope; the check above ends the loop after that
                // pass.
                definedNameKey.localSheetId = -1;
            }

            // Also reached when the name exists but its first area points to another sheet.
            return new Point(-1, -1);
        }
        /// <summary>
        /// VarName存在確認
        /// </summary>
        /// <param name="varName">定義されている名前</param>
        /// <returns> true:存在する,false:存在しない</returns>
        public bool VarCheck(string varName)
        {
            // A null or empty name returns false with no error set.
            if (!IsValid() || string.IsNullOrEmpty(varName))
            {
                return false;
            }
            if (streamMode == StreamMode.File)
            {
                SetError(ErrorNo.Action);
                return false;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return false;
            }
            int tableIndex = -1, tableCount = -1;
            bool ret = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(varName, ref tableIndex, ref tableCount);
            // A name counts as present only when at least one table entry exists; an absent name
            // sets no error.
            if (!ret || tableCount == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// VarNameの数を返す
        /// </summary>
        /// <returns>カウント数</returns>
        public int VarNameCount()
        {
            // Uses the current sheet number, which can differ from the sheet the caller last asked
            // about by number.
            return VarNameCount(xlsxBookInfo.sheetNo);
        }
        /// <summary>
        /// 指定したシートのVarNameの数を返す
        /// </summary>
        /// <param name="sheetNo">シート番号</param>
        /// <returns>カウント数</returns>
        public int VarNameCount(int sheetNo)
        {
            if (!IsValid())
            {
                return 0;
            }
            if (streamMode == StreamMode.File)
            {
                SetError(ErrorNo.Action);
                return 0;
            }
            // A sheet number that SelectSheet cannot resolve gives ErrorNo.SheetNo and a count of
            // 0.
            XlsxSheetData sheetData = xlsxBookInfo.xlsxBookData.SelectSheet(sheetNo);
            if (sheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return 0;
            }
            // The count is the number of searchTable entries, the same table that GetVarNames
            // reads.
            return sheetData.varName.searchTable.Count;
        }

        /// <summary>
        /// VarName の配列を取得
        /// </summary>
        public CellPosition[] GetVarNames()
        {
            // Delegates with the current sheet number, as VarNameCount() does.
            return GetVarNames(xlsxBookInfo.sheetNo);
        }

        /// <summary>
        /// 指定したシートの VarName の配列を取得
        /// </summary>
        public CellPosition[] GetVarNames(int sheetNo)
        {
            if (!IsValid())
            {
                return null;
            }
            if (streamMode == StreamMode.File)
            {
                SetError(ErrorNo.Action);
                return null;
            }
            XlsxSheetData sheetData = xlsxBookInfo.xlsxBookData.SelectSheet(sheetNo);
            if (sheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return null;
            }
            int count = sheetData.varName.searchTable.Count;
            // An empty table returns null rather than an empty array, so callers must check for
            // null.
            if (count == 0)
            {
                return null;
            }
            List<CellPosition> cp = new List<CellPosition>();
            for(int i = 0; i < count; i++)
            {
                // The result keeps the order of searchTable, and each entry gives its start cell
                // and its name.
                XlsxVarNameDef def = sheetData.varName.searchTable[i];
                CellPosition pos = new CellPosition(def.sx, def.sy);
                pos.VarName = def.name;
                cp.Add(pos);
            }
            return cp.ToArray();
        }

        /// <summary>
        /// RangeName の配列を取得
        /// </summary>
        public string[] RangeNames()
        {
            if (!IsValid())
            {
                return null;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return null;
            }
            int count = 0;
            // Both the workbook and its definedNames node may be absent; either case leaves count
            // at 0 and returns null.
            CT_workbook workbook = xlsxBookInfo.xlsxBookData.workbook;
            if (workbook != null && workbook.definedNames != null)
            {
                count = workbook.definedNames.GetMainChildCount();
            }
            if (count == 0)
            {
                return null;
            }
            // The array has one slot for every defined name in the workbook, and a slot stays null
            // when its name does not belong to the current sheet.
            string[] rnames = new string[count];
            for(int i = 0; i < count; i++)
            {
                CT_definedName definedName= (CT_definedName)(workbook.definedNames.mainNodeList[i]);

                int internalLocalSheetId = 0;
                // The current sheet's local id is compared with each name's internalLocalSheetId
                // to find names scoped to this sheet.
                internalLocalSheetId = xlsxBookInfo.xlsxSheetData.GetLocalSheetId();

                if(internalLocalSheetId == definedName.internalLocalSheetId)
                {
                    // A name scoped to this sheet is listed whatever its formula refers to.
                    rnames[i] = definedName.name.value;
                }
                else if(definedName.internalLocalSheetId == -1)
                {
                    // For a workbook-wide name (internalLocalSheetId -1), the formula text is read
                    // through GetDefinedName(i) and parsed.
                    CT_definedName definedName2 = xlsxBookInfo.xlsxBookData.GetDefinedName(i);
                    if(definedName != null)
                    {
                        int sheetNo = 1, sx = -1, sy = -1, fw = -1, fh = -1;
                        FormulaCtrl formulaCtrl = new FormulaCtrl();
                        formulaCtrl.AnalysString(definedName2.nodeValue, null, xlsxBookInfo.xlsxBookData);
                        int areaCount = 0, areaNo = 0;
                        // The first call, for area 0, also returns areaCount, which bounds the
                        // loop below.
                        bool ret = formulaCtrl.GetAreaAddress(areaNo, ref areaCount, ref sheetNo, ref sx, ref sy, ref fw, ref fh);
                        if (ret && areaCount > 0)
                        {
                            for (areaNo = 0; areaNo < areaCount; areaNo++)
                            {
                                if (areaNo > 0)
                                {
                                    // Area 0 was already read before the loop, so the query is
                                    // repeated only for later areas.
                                    ret = formulaCtrl.GetAreaAddress(areaNo, ref areaCount, ref sheetNo, ref sx, ref sy, ref fw, ref fh);
                                }
                                internalLocalSheetId = 0;
                                // As in NamePos, a non-numeric sheetId leaves 0 and matches
                                // nothing.
                                int.TryParse(xlsxBookInfo.xlsxSheetData.sheet.sheetId.value, out internalLocalSheetId);
                                if (ret && internalLocalSheetId == sheetNo)
                                {
                                    // A single area on this sheet is enough to list the name, so
                                    // the scan stops at the first hit.
                                    rnames[i] = definedName.name.value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return rnames;
        }
        /// <summary>
        /// RangeName位置取得(定義されている名前)
        /// </summary>
        /// <param name="cellName">定義されている名前</param>
        /// <returns>RangeName位置</returns>
        public Rectangle[] NameRangePos(string cellName)
        {
            List<int> sheetNoList = new List<int>();
            // This overload discards the sheet list and limits results to the current sheet.
            return NameRangePos(cellName, false, ref sheetNoList);
        }
        /// <summary>
        /// RangeName位置取得(定義されている名前)
        /// </summary>
        /// <param name="cellName">定義されている名前</param>
        /// <param name="allSheet">全てのシートより取得</param>
        /// <param name="sheetNoList">名前が定義されている位置のシート番号の配列が返る</param>
        /// <returns> RangeName位置</returns>
        public Rectangle[] NameRangePos(string cellName, bool allSheet, ref List<int> sheetNoList)
        {
            if (!IsValid())
            {
                return null;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return null;
            }
            DefinedNameKey definedNameKey = new DefinedNameKey();
            definedNameKey.name = cellName;
            definedNameKey.createMode = false;
            // Scoped search first, then workbook scope, as in NamePos.
            definedNameKey.localSheetId = xlsxBookInfo.sheetNo;

            while (true)
            {
                int no = xlsxBookInfo.xlsxBookData.SearchDefinedNameNo(definedNameKey);
                if (no >= 0)
                {
                    CT_definedName definedName = xlsxBookInfo.xlsxBookData.GetDefinedName(no);
                    if (definedName != null)
                    {
                        int sheetNo = 1, sx = -1, sy = -1, fw = -1, fh = -1;
                        FormulaCtrl formulaCtrl = new FormulaCtrl();
                        formulaCtrl.AnalysString(definedName.nodeValue, null, xlsxBookInfo.xlsxBookData);
                        int areaCount = 0, areaNo = 0, count = 0;
                        // Area 0 is read once here so that areaCount is known before the loop
                        // starts.
                        bool ret = formulaCtrl.GetAreaAddress(areaNo, ref areaCount, ref sheetNo, ref sx, ref sy, ref fw, ref fh);
                        if (ret && areaCount > 0)
                        {
                            List<Rectangle> rc = new List<Rectangle>();
                            for (areaNo = 0; areaNo < areaCount; areaNo++)
                            {
                                if (areaNo > 0)
                                {
                                    ret = formulaCtrl.GetAreaAddress(areaNo, ref areaCount, ref sheetNo, ref sx, ref sy, ref fw, ref fh);
                                }
                                int sheetId = 0;
                                int.TryParse(xlsxBookInfo.xlsxSheetData.sheet.sheetId.value, out sheetId);
                                // An area on the current sheet is always returned as-is and
                                // counted.
                                if (ret && sheetId == sheetNo)
                                {
                                    Rectangle rc1 = new Rectangle(sx, sy, fw, fh);
                                    rc.Add(rc1);
                                    count++;
                                }
                                else if(!allSheet)
                                {
                                    // With allSheet false, an area on another sheet keeps its
                                    // position in the result as (-1,-1,-1,-1) and is not counted;
                                    // for example, areas on sheets 1 and 2 seen from sheet 1 give
                                    // [area1, (-1,-1,-1,-1)].
                                    Rectangle rc1 = new Rectangle(-1, -1, -1, -1);
                                    rc.Add(rc1);
                                }
                                else
                                {
                                    // With allSheet true, areas on other sheets are returned with
                                    // their real coordinates and counted.
                                    Rectangle rc1 = new Rectangle(sx, sy, fw, fh);
                                    rc.Add(rc1);
                                    count++;
                                }
                                // Every area examined adds its sheet number to sheetNoList,
                                // including areas from a pass whose result is then dropped because
                                // count is 0.
                                sheetNoList.Add(sheetNo);
                            }
                            // A name with no counted area falls through to the workbook-scope pass
                            // instead of returning.
                            if (count > 0)
                            {
                                return rc.ToArray();
                            }
                        }
                    }
                }
                if (definedNameKey.localSheetId == -1)
                {
                    break;
                }
                definedNameKey.localSheetId = -1;
            }

            // Returned when neither scope yields a counted area.
            return null;
        }

        /// <summary>
        /// Replaces the area of cellName on the current sheet that equals oldArea with newArea,
        /// rewriting the name's formula text; if no area equals oldArea, ErrorNo.Locate is set.
        /// </summary>
        public void ModifyRange(string cellName, Rectangle oldArea, Rectangle newArea)
        {
            if (!IsValid())
            {
                return;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }
            // Rejects sizes above the column or row limit, and the case where both Width and
            // Height are negative; one negative size is accepted.
            if ((newArea.Width < 0 && newArea.Height < 0) ||
                newArea.Width > _MAX_COLUMN ||
                newArea.Height > _MAX_ROW)
            {
                SetError(ErrorNo.Locate);
                return;
            }
            // An X of -1 with a non-negative width becomes 0, so (-1, 3, 2, 1) is written as (0,
            // 3, 2, 1); the Y check below does the same for rows.
            if(newArea.X == -1 && newArea.Width >= 0)
            {
                newArea.X = 0;
            }
            if(newArea.Y == -1 && newArea.Height >= 0)
            {
                newArea.Y = 0;
            }
            DefinedNameKey definedNameKey = new DefinedNameKey();
            definedNameKey.name = cellName;
            definedNameKey.createMode = false;
            definedNameKey.localSheetId = xlsxBookInfo.sheetNo;

            while (true)
            {
                int no = xlsxBookInfo.xlsxBookData.SearchDefinedNameNo(definedNameKey);
                if (no >= 0)
                {
                    CT_definedName definedName = xlsxBookInfo.xlsxBookData.GetDefinedName(no);
                    if (definedName != null)
                    {
                        int sheetNo = 1, sx = -1, sy = -1, fw = -1, fh = -1;
                        // A separate FormulaCtrl is used only to read the areas, while the change
                        // is made through definedName.formulaCtrl.
                        FormulaCtrl formulaCtrl = new FormulaCtrl();
                        formulaCtrl.AnalysString(definedName.nodeValue, null, xlsxBookInfo.xlsxBookData);
                        int areaCount = 0, areaNo = 0;
                        // This loop has no bound of its own; it ends only when GetAreaAddress
                        // returns false or reports zero areas, or when a match returns.
                        for (areaNo = 0; ; areaNo++)
                        {
                            bool ret = formulaCtrl.GetAreaAddress(areaNo, ref areaCount, ref sheetNo, ref sx, ref sy, ref fw, ref fh);
                            if (!ret || areaCount == 0)
                            {
                                break;
                            }
                            int sheetId = 0;
                            int.TryParse(xlsxBookInfo.xlsxSheetData.sheet.sheetId.value, out sheetId);
                            if (sheetId == sheetNo)
                            {
                                Rectangle rc = new Rectangle(sx, sy, fw, fh);
                                // Rectangle equality compares X, Y, Width and Height, so oldArea
                                // must match the stored area exactly.
                                if (rc == oldArea)
                                {
                                    // The area keeps its index and its sheet number; only its
                                    // coordinates change.
                                    ret = definedName.formulaCtrl.SetAreaAddress(areaNo, sheetNo, newArea.X, newArea.Y, newArea.Width, newArea.Height);
                                    // FlashString writes the edited formula back into nodeValue,
                                    // and the text is then parsed again so the name's own
                                    // formulaCtrl agrees with the stored text.
                                    definedName.formulaCtrl.FlashString(ref definedName.nodeValue);
                                    definedName.formulaCtrl.AnalysString(definedName.nodeValue, null, ((CT_workbook)definedName.parent.parent).xlsxBookData);
                                    // The name is marked modified once, and the method returns, so
                                    // only the first matching area is replaced.
                                    definedName.SetModify();
                                    return;
                                }
                            }
                        }
                    }
                }
                if (definedNameKey.localSheetId == -1)
                {
                    break;
                }
                definedNameKey.localSheetId = -1;
            }
            // Reached only after both scopes were searched without finding oldArea.
            SetError(ErrorNo.Locate);
        }

        /// <summary>
        /// Adds rc as a further area of cellName, but only when the name already has at least one
        /// area on the current sheet; otherwise it returns without setting an error.
        /// </summary>
        public void AppendRange(string cellName, Rectangle rc)
        {
            if (!IsValid())
            {
                return;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }
            DefinedNameKey definedNameKey = new DefinedNameKey();
            definedNameKey.name = cellName;
            definedNameKey.createMode = false;
            definedNameKey.localSheetId = xlsxBookInfo.sheetNo;

            while (true)
            {
                int no = xlsxBookInfo.xlsxBookData.SearchDefinedNameNo(definedNameKey);
                if (no >= 0)
                {
                    CT_definedName definedName = xlsxBookInfo.xlsxBookData.GetDefinedName(no);
                    if (definedName != null)
                    {
                        int sheetNo = 1, sx = -1, sy = -1, fw = -1, fh = -1;
                        FormulaCtrl formulaCtrl = new FormulaCtrl();
                        formulaCtrl.AnalysString(definedName.nodeValue, null, xlsxBookInfo.xlsxBookData);
                        int areaCount = 0, areaNo = 0;
                        for (areaNo = 0; ; areaNo++)
                        {
                            bool ret = formulaCtrl.GetAreaAddress(areaNo, ref areaCount, ref sheetNo, ref sx, ref sy, ref fw, ref fh);
                            if (!ret || areaCount == 0)
                            {
                                break;
                            }
                            int sheetId = 0;
                            int.TryParse(xlsxBookInfo.xlsxSheetData.sheet.sheetId.value, out sheetId);
                            if (sheetId == sheetNo)
                            {
                                // The area index -1 is passed with the current sheet's number, and
                                // the text is written back, parsed again and marked modified, as
                                // in ModifyRange.
                                ret = definedName.formulaCtrl.SetAreaAddress(-1, sheetNo, rc.X, rc.Y, rc.Width, rc.Height);
                                definedName.formulaCtrl.FlashString(ref definedName.nodeValue);
                                definedName.formulaCtrl.AnalysString(definedName.nodeValue, null, ((CT_workbook)definedName.parent.parent).xlsxBookData);
                                definedName.SetModify();
                                return;
                            }
                        }
                    }
                }
                // The method returns here with nothing changed when neither scope held a suitable
                // area.
                if (definedNameKey.localSheetId == -1)
                {
                    return;
                }
                definedNameKey.localSheetId = -1;
            }
        }
        /// <summary>
        /// Removes every area of cellName on the current sheet that equals rc in all four values;
        /// when the match is the name's only area, the whole name is deleted.
        /// </summary>
        public void DeleteRange(string cellName, Rectangle rc)
        {
            if (!IsValid())
            {
                return;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }
            DefinedNameKey definedNameKey = new DefinedNameKey();
            definedNameKey.name = cellName;
            definedNameKey.createMode = false;
            definedNameKey.localSheetId = xlsxBookInfo.sheetNo;

            while (true)
            {
                int no = xlsxBookInfo.xlsxBookData.SearchDefinedNameNo(definedNameKey);
                if (no >= 0)
                {
                    CT_definedName definedName = xlsxBookInfo.xlsxBookData.GetDefinedName(no);
                    if (definedName != null)
                    {
                        int sheetNo = 1, sx = -1, sy = -1, fw = -1, fh = -1;
                        FormulaCtrl formulaCtrl = new FormulaCtrl();
                        formulaCtrl.AnalysString(definedName.nodeValue, null, xlsxBookInfo.xlsxBookData);
                        int areaCount = 0, areaNo = 0;
                        for (areaNo = 0; ; areaNo++)
                        {
                            bool ret = formulaCtrl.GetAreaAddress(areaNo, ref areaCount, ref sheetNo, ref sx, ref sy, ref fw, ref fh);
                            if (!ret || areaCount == 0)
                            {
                                break;
                            }
                            int sheetId = 0;
                            int.TryParse(xlsxBookInfo.xlsxSheetData.sheet.sheetId.value, out sheetId);
                            // The match requires the current sheet and equal X, Y, Width and
                            // Height.
                            if (sheetId == sheetNo &&
                                sx == rc.X && sy == rc.Y && fw == rc.Width && fh == rc.Height)
                            {
                                // Removing the only area would leave an empty formula, so the
                                // whole name is deleted in the scope of the current pass (the
                                // sheet number first, then -1).
                                if (areaCount == 1)
                                {
                                    DeleteName(cellName, definedNameKey.localSheetId);
                                    return;
                                }
                                // Area removal goes through the name's own formulaCtrl, and the
                                // text is then written back, parsed and marked modified.
                                ret = definedName.formulaCtrl.DelAreaAddress(areaNo);
                                definedName.formulaCtrl.FlashString(ref definedName.nodeValue);
                                definedName.formulaCtrl.AnalysString(definedName.nodeValue, null, ((CT_workbook)definedName.parent.parent).xlsxBookData);
                                definedName.SetModify();
                                // The search table is rebuilt after the removal so that later
                                // lookups in this call see the shortened formula.
                                xlsxBookInfo.xlsxBookData.SetElementData();   // 検索テーブル作成
                                // The reading FormulaCtrl is parsed again so that its area
                                // numbering follows the removal.
                                formulaCtrl.AnalysString(definedName.nodeValue, null, xlsxBookInfo.xlsxBookData);
                                // The following areas move down by one after a removal, so the
                                // same index is read again; with areas A, B, A and rc equal to A,
                                // A is removed at index 0, B is read at index 0, and the second A
                                // is then removed at index 1.
                                areaNo--;
                            }
                        }
                    }
                }
                if (definedNameKey.localSheetId == -1)
                {
                    return;
                }
                definedNameKey.localSheetId = -1;
            }
        }

        /// <summary>
        /// Deletes defined names called cellName (case ignored); index -2 removes the name in every
        /// scope, and any other value removes only the name found with that localSheetId.
        /// </summary>
        public void DeleteName(string cellName, int index)
        {
            if (!IsValid())
            {
                return;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            if (index == -2)
            {
                CT_workbook workbook = xlsxBookInfo.xlsxBookData.workbook;
                int count = workbook.definedNames.mainNodeList.Count;
                // Removing an entry shifts the list, so both count and i go back by one to read
                // the same position again and stop at the new end.
                for (int i = 0; i < count; i++)
                {
                    CT_definedName definedName = (CT_definedName)(workbook.definedNames.mainNodeList[i]);
                    string name = definedName.name.value;
                    if (string.Compare(cellName, name, true) == 0)
                    {
                        definedName = null;
                        workbook.definedNames.mainNodeList.RemoveAt(i);
                        workbook.definedNames.SetModify();
                        count--;
                        i--;
                    }
                }
            }
            else
            {
                DefinedNameKey definedNameKey = new DefinedNameKey();
                definedNameKey.name = cellName;
                definedNameKey.createMode = false;
                definedNameKey.localSheetId = index;

                // The same number no is used to read the name through GetDefinedName and as its
                // position in mainNodeList.
                int no = xlsxBookInfo.xlsxBookData.SearchDefinedNameNo(definedNameKey);
                if (no >= 0)
                {
                    CT_definedName definedName = xlsxBookInfo.xlsxBookData.GetDefinedName(no);
                    if (definedName != null)
                    {
                        string name = definedName.name.value;
                        // The case-insensitive name check is done again before the entry is
                        // removed.
                        if (string.Compare(cellName, name, true) == 0)
                        {
                            CT_workbook workbook = xlsxBookInfo.xlsxBookData.workbook;
                            definedName = null;
                            workbook.definedNames.mainNodeList.RemoveAt(no);
                            workbook.definedNames.SetModify();
                        }
                    }
                }
            }
            // Runs in both branches, even when nothing was removed, so the search table follows
            // mainNodeList.
            xlsxBookInfo.xlsxBookData.SetElementData();       // 検索テーブル作成
        }

        /// <summary>
        /// MergeCellsの結合方法
        /// false:MergeCellの範囲が正しくても重なっている場所があればエラーにする
        /// true:あとから設定したMergeCellの範囲を優先して結合処理を行う
        /// </summary>
        public bool MergeCellAreaCheckMode
        {
            set
            {
                if (!IsValid())
                {
                    return;
                }
                if (xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return;
                }
                // The mode is stored on the current sheet only; with no object or no sheet the
                // value is dropped, and only a missing sheet sets an error.
                xlsxBookInfo.xlsxSheetData.MergeCellAreaCheckMode = value;
            }
        }

        /// <summary>
        /// 共有文字列配列数を取得する
        /// </summary>
        public int SharedStringCount
        {
            get
            {
                if (!IsValid())
                {
                    return 0;
                }
                // Shared strings belong to the book, so no sheet needs to be selected.
                return xlsxBookInfo.xlsxBookData.GetSharedStringCount();
            }
        }
        /// <summary>
        /// 指定した共有文字列配列を取得する
        /// </summary>
        /// <param name="index">配列のインデックス</param>
        /// <returns>GetSharedStringCountで取得できる範囲の文字列</returns>
        public string GetSharedString(int index)
        {
            if (!IsValid())
            {
                return null;
            }
            // Valid indexes run from 0 to SharedStringCount minus 1; any other index is passed to
            // the book data as-is.
            return xlsxBookInfo.xlsxBookData.GetSharedString(index);
        }

        /// <summary>
        /// データ入力規則の数取得
        /// </summary>
        public int GetDataValidationCount()
        {
            if (!IsValid())
            {
                return 0;
            }
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return 0;
            }
            // Counts the rules of the current sheet only, and returns 0 with ErrorNo.SheetNo when
            // no sheet is selected.
            return xlsxBookInfo.xlsxSheetData.GetDataValidationCount();
        }
    }
}
