/*
 * Reads text-box layout and run formatting from a sheet's drawing objects, classifies a cell's
 * data type from its number format, finds the merged range holding a cell, sets up and tears down
 * the book state, and resolves the cell-address strings used by the rest of the class. An address
 * string may be an A1 cell or range, a variable keyword, or a defined name, optionally followed by
 * an "_[x:y]" offset suffix and by further comma-separated addresses. CellToPosition turns one
 * such address into a Rectangle whose Width and Height hold end coordinates rather than sizes;
 * GetCurrentPos, GetCellScope and SetCellStyles build on it. All of them share xlsxBookInfo,
 * cellString, the cell mode and the error number set through SetError, and most entry points call
 * IsValid first so they fail with NotOpen when no book data is loaded.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;

using JalvoRia.Xlsx;
using System.Drawing;

namespace JalvoRia.ExcelCreator.Xlsx
{
    //*********************************************************
    //ExcelCrreate xlsxBook用コントロールクラス
    //[概   要]
    //[備   考]
    //*********************************************************
    public partial class XlsxCore : IDisposable
    {
        //*********************************************************
        //関数名：GetTextBoxInfo
        //機　能：テキストボックス情報取得
        //引　数：pos
        //        textBoxInfo
        //戻り値：true:成功　false：失敗
        //備　考：
        //*********************************************************
        public bool GetTextBoxInfo(int pos, ref TEXTBOXINFO textBoxInfo)
        {
            // Fills textBoxInfo with the vertical anchor, text direction, paragraph count and
            // per-paragraph run counts of the drawing object at pos, then remaps the two alignment
            // values. It fails with NotOpen or SheetNo when no book or sheet is loaded.
            if (IsValid() == false)
            {
                return false;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return false;
            }

            // When no drawing object exists at pos, nothing in textBoxInfo is touched, yet the
            // method still returns true.
            XlsxDrawValue drawValue = xlsxBookInfo.xlsxSheetData.GetDrawValue(pos);
            if (drawValue != null)
            {
                // テキストボックスの場合のみ正常値を設定する
                if (drawValue.isTextBox == false)
                {
                    // A drawing object that is not a text box returns false without setting an
                    // error number.
                    return false;
                }

                // The anchor and vert values are narrowed to short, and row becomes the number of
                // paragraphs in the text body.
                textBoxInfo.alcV = (short)drawValue.txBody.anchor;
                textBoxInfo.rot = (short)drawValue.txBody.vert;
                textBoxInfo.row = drawValue.txBody.ps.Count;

                // 行毎の要素数取得
                textBoxInfo.col = new int[textBoxInfo.row];

                // Horizontal alignment comes only from the first paragraph. With zero paragraphs
                // the loop does not run, so alcH keeps whatever value the caller passed in.
                for (int i = 0; i < textBoxInfo.row; i++)
                {
                    XlsxDrawTxBody_p txBody_p = drawValue.txBody.ps[i];
                    if (i == 0)
                    {
                        textBoxInfo.alcH = (short)ST_TextAlignType.GetIndex(txBody_p.pPr_algn);
                    }

                    // A negative index from ST_TextAlignType.GetIndex is clamped to 0. For
                    // rotations 1 and 7, that 0 then falls into the default branch below.
                    if (textBoxInfo.alcH < 0)
                    {
                        textBoxInfo.alcH = 0;
                    }
                    // col[i] holds the number of runs in paragraph i, which is the valid range for
                    // the col argument of GetTextBoxData.
                    textBoxInfo.col[i] = txBody_p.rs.Count;
                }

                // 上記で取得した情報が、エクセル標準と異なるので、ここで調整
                switch (textBoxInfo.rot)
                {
                    // Rotations 1 and 7 share one remapping. Example: alcH 5 with alcV 2 becomes
                    // alcV 1 and alcH 1. Pairs not listed, such as alcH 1 with alcV 2, are left as
                    // read.
                    case 1:
                    case 7:
                        {
                            switch (textBoxInfo.alcH)
                            {
                                case 1:
                                    switch (textBoxInfo.alcV)
                                    {
                                        case 1:
                                            textBoxInfo.alcV = 2;
                                            textBoxInfo.alcH = 6;
                                            break;
                                        case 3:
                                            textBoxInfo.alcV = 2;
                                            textBoxInfo.alcH = 5;
                                            break;
                                    }
                                    break;
                                case 5:
                                    switch (textBoxInfo.alcV)
                                    {
                                        case 1:
                                            textBoxInfo.alcH = 6;
                                            break;
                                        case 2:
                                            textBoxInfo.alcV = 1;
                                            textBoxInfo.alcH = 1;
                                            break;
                                        case 3:
                                            textBoxInfo.alcV = 1;
                                            break;
                                    }
                                    break;
                                case 6:
                                    switch (textBoxInfo.alcV)
                                    {
                                        case 1:
                                            textBoxInfo.alcV = 3;
                                            break;
                                        case 2:
                                            textBoxInfo.alcV = 3;
                                            textBoxInfo.alcH = 1;
                                            break;
                                        case 3:
                                            textBoxInfo.alcV = 3;
                                            textBoxInfo.alcH = 5;
                                            break;
                                    }
                                    break;
                                default:
                                    switch (textBoxInfo.alcV)
                                    {
                                        case 1:
                                            // For alignments other than 1, 5 and 6, the new
                                            // vertical value depends only on anchorCtr: 0 gives 1
                                            // and any other value gives 2. The horizontal value
                                            // still follows the original alcV.
                                            textBoxInfo.alcV = drawValue.txBody.anchorCtr == 0 ? (short)1 : (short)2;
                                            textBoxInfo.alcH = 6;
                                            break;
                                        case 2:
                                            textBoxInfo.alcV = drawValue.txBody.anchorCtr == 0 ? (short)1 : (short)2;
                                            textBoxInfo.alcH = 1;
                                            break;
                                        case 3:
                                            textBoxInfo.alcV = drawValue.txBody.anchorCtr == 0 ? (short)1 : (short)2;
                                            textBoxInfo.alcH = 5;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        }
                    // For rotation 4, alcH 1, 5 and 6 fix alcV to 2, 1 and 3 respectively. alcV 1
                    // maps alcH to 6, alcV 2 maps it to 1, and any other alcV maps it to 5. Any
                    // other alcH stays unchanged.
                    case 4:
                        {
                            switch (textBoxInfo.alcH)
                            {
                                case 1:
                                    switch (textBoxInfo.alcV)
                                    {
                                        case 1:
                                            textBoxInfo.alcV = 2;
                                            textBoxInfo.alcH = 6;
                                            break;
                                        case 2:
                                            textBoxInfo.alcV = 2;
                                            textBoxInfo.alcH = 1;
                                            break;
                                        default:
                                            textBoxInfo.alcV = 2;
                                            textBoxInfo.alcH = 5;
                                            break;
                                    }
                                    break;
                                case 5:
                                    switch (textBoxInfo.alcV)
                                    {
                                        case 1:
                                            textBoxInfo.alcV = 1;
                                            textBoxInfo.alcH = 6;
                                            break;
                                        case 2:
                                            textBoxInfo.alcV = 1;
                                            textBoxInfo.alcH = 1;
                                            break;
                                        default:
                                            textBoxInfo.alcV = 1;
                                            textBoxInfo.alcH = 5;
                                            break;
                                    }
                                    break;
                                case 6:
                                    switch (textBoxInfo.alcV)
                                    {
                                        case 1:
                                            textBoxInfo.alcV = 3;
                                            textBoxInfo.alcH = 6;
                                            break;
                                        case 2:
                                            textBoxInfo.alcV = 3;
                                            textBoxInfo.alcH = 1;
                                            break;
                                        default:
                                            textBoxInfo.alcV = 3;
                                            textBoxInfo.alcH = 5;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        }
                    // Rotation 5 mirrors rotation 4 with the vertical targets 2, 3 and 1 and with
                    // horizontal 5 and 6 swapped. Example: alcH 6 with alcV 1 becomes alcV 1 and
                    // alcH 5. Rotations not handled here leave both alignments as read.
                    case 5:
                        {
                            switch (textBoxInfo.alcH)
                            {
                                case 1:
                                    switch (textBoxInfo.alcV)
                                    {
                                        case 1:
                                            textBoxInfo.alcV = 2;
                                            textBoxInfo.alcH = 5;
                                            break;
                                        case 2:
                                            textBoxInfo.alcV = 2;
                                            textBoxInfo.alcH = 1;
                                            break;
                                        default:
                                            textBoxInfo.alcV = 2;
                                            textBoxInfo.alcH = 6;
                                            break;
                                    }
                                    break;
                                case 5:
                                    switch (textBoxInfo.alcV)
                                    {
                                        case 1:
                                            textBoxInfo.alcV = 3;
                                            textBoxInfo.alcH = 5;
                                            break;
                                        case 2:
                                            textBoxInfo.alcV = 3;
                                            textBoxInfo.alcH = 1;
                                            break;
                                        default:
                                            textBoxInfo.alcV = 3;
                                            textBoxInfo.alcH = 6;
                                            break;
                                    }
                                    break;
                                case 6:
                                    switch (textBoxInfo.alcV)
                                    {
                                        case 1:
                                            textBoxInfo.alcV = 1;
                                            textBoxInfo.alcH = 5;
                                            break;
                                        case 2:
                                            textBoxInfo.alcV = 1;
                                            textBoxInfo.alcH = 1;
                                            break;
                                        default:
                                            textBoxInfo.alcV = 1;
                                            textBoxInfo.alcH = 6;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        }
                }
            }
            // Reached both after a successful fill and when no drawing object was found at pos.
            return true;
        }

        //*********************************************************
        //関数名：GetTextBoxData
        //機　能：テキストボックス情報取得
        //引　数：pos
        //        row
        //        col
        //        textBoxData
        //戻り値：
        //備　考：
        //*********************************************************
        public void GetTextBoxData(int pos, int row, int col, ref TEXTBOXDATA textBoxData)
        {
            // Copies the text and font attributes of run col in paragraph row of the drawing
            // object at pos into textBoxData. It has no return value, so failures surface only
            // through the error number, and it does not check that the object is a text box.
            if (IsValid() == false)
            {
                return;
            }

            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            XlsxDrawValue drawValue = xlsxBookInfo.xlsxSheetData.GetDrawValue(pos);
            if (drawValue != null)
            {
                // row and col are used as direct indexes, so they must lie within the counts
                // reported by GetTextBoxInfo.
                XlsxDrawTxBody_p p = drawValue.txBody.ps[row];
                XlsxDrawTxBody_r r = p.rs[col];
                // An empty or null run text is returned as a single space, not as an empty string.
                textBoxData.text = string.IsNullOrEmpty(r.t) ? " " : r.t;

                // キーワードだった場合はセットされていない情報があるので読み込んでセットする
                if (XlsxVarName.IsKeyWord(r.t))
                {
                    // For a keyword run, the text is replaced by the first run of the first
                    // paragraph of the untouched text body, whatever row and col were requested.
                    CT_txBody textBody = drawValue.txBody_DontTouch;
                    CT_p t_p = (CT_p)textBody.GetFirstChild();

                    if (t_p != null)
                    {
                        CT_r t_r = (CT_r)t_p.GetFirstChild();
                        if (t_r != null && t_r.t != null)
                        {
                            textBoxData.text = t_r.t.nodeValue;
                        }
                    }
                }

                textBoxData.fontName = "";
                // The font name stays empty when the run has no typeface or uses the "+mn-lt"
                // theme placeholder, compared case-insensitively.
                if (string.IsNullOrEmpty(r.latin.typeface) == false && string.Compare(r.latin.typeface, "+mn-lt", true) != 0)
                {
                    textBoxData.fontName = r.latin.typeface;
                }
                if (r.sz != 0)
                {
                    // Run sizes are in hundredths of a point, so sz 1100 gives 11.0. When sz is 0,
                    // fontPoint keeps the caller's value.
                    textBoxData.fontPoint = ((double)r.sz) / 100;
                }
                if (r.b != 0)
                {
                    // Bold and italic are ORed into fontStyle, so bits already set by the caller
                    // are kept rather than cleared.
                    textBoxData.fontStyle |= (int)FONTSTYLE.font_Bold;
                }
                if (r.i != 0)
                {
                    textBoxData.fontStyle |= (int)FONTSTYLE.font_Italic;
                }
                if (r.u != null)
                {
                    textBoxData.fontULine = ST_CompoundLine.GetIndex(r.u);
                }

                // フォントカラー
                if (r.rPr_solidFill.schemeClr_val != 0)
                {
                    // Theme から取得する
                    textBoxData.fontColor = (int)GetSchemeColor(Tools.GetColorRGB(GetThemeSchemeColorFromIndex(r.rPr_solidFill.schemeClr_val)),
                        r.rPr_solidFill.schemeClr_lumMod_val, r.rPr_solidFill.schemeClr_lumOff_val, r.rPr_solidFill.schemeClr_shade_val);
                }
                else if (string.IsNullOrEmpty(r.rPr_solidFill.srgbClr_val) == false)
                {
                    // This is the second colour choice. A run-level scheme colour takes
                    // precedence, with its luminance and shade modifiers applied; otherwise the
                    // run's hex RGB value is converted here.
                    textBoxData.fontColor = Tools.GetColorRGB((int)XlsxShared.hexToUint(r.rPr_solidFill.srgbClr_val));
                }
                else if (drawValue.style.fontRef.schemeClr_val != 0)
                {
                    // This is the third choice: the shape style's font scheme colour, with no
                    // luminance or shade modifiers.
                    textBoxData.fontColor = (int)GetSchemeColor(Tools.GetColorRGB(GetThemeSchemeColorFromIndex(drawValue.style.fontRef.schemeClr_val)), 0, 0, 0);
                }
                else
                {
                    // When neither the run nor the shape style gives a colour, the font colour
                    // defaults to black.
                    textBoxData.fontColor = (int)Tools.RGB(0, 0, 0);
                }
            }
        }

        //*********************************************************
        //関数名：GetDataType
        //機　能：指定位置のデータタイ情報取得
        //引　数：x：X位置
        //        y：Y位置
        //戻り値：データタイ
        //備　考：
        //*********************************************************
        public int GetDataType(int x, int y)
        {
            // Returns 0 when no book is loaded or the cell does not exist. Otherwise it starts
            // from a code chosen by the stored value kind and lets Tools.GetDataType refine it
            // from the cell's number format.
            if (IsValid() == false)
            {
                return 0;
            }

            int dataType = 0;

            // SelectCell looks up an existing cell. A cell that was never written returns null,
            // which yields 0.
            CT_c c = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell(x, y);
            if (c == null)
            {
                return dataType;
            }

            XlsxCellValue value = new XlsxCellValue();
            c.GetCellValue(ref value);

            switch (value.valueType)
            {
                case XlsxCellValueType.XFNO:	// XFNo
                case XlsxCellValueType.Double:	// 数値
                case XlsxCellValueType.SharedString:	// 文字列
                case XlsxCellValueType.Boolean:	// ブール値
                case XlsxCellValueType.Error:	// エラー
                    // Value kinds map to start codes: XFNO (style only) gives 0, Double gives 2,
                    // and shared string, boolean and error give 3.
                    if (value.valueType == XlsxCellValueType.XFNO)
                    {
                        dataType = 0;
                    }
                    else if (value.valueType == XlsxCellValueType.Double)
                    {
                        dataType = 2;
                    }
                    else
                    {
                        dataType = 3;
                    }
                    // The style record is looked up by the cell's xfno. If none is found, the
                    // start code is returned unchanged.
                    CT_xf xf = xlsxBookInfo.xlsxBookData.GetXf(value.xfno);

                    if (xf != null)
                    {
                        XFKey key = xf.xfKey;
                        CT_numFmt numFmt = xlsxBookInfo.xlsxBookData.GetNumFmtId(key.numFmtId);

                        string str = "";
                        // Format ids from 1 to _MAX_BUILTINFMT with no custom definition use the
                        // built-in format string. A custom definition wins when present. Id 0 with
                        // no definition leaves the string empty.
                        if (numFmt == null && key.numFmtId > 0 && key.numFmtId <= _MAX_BUILTINFMT)
                        {
                            str = CT_numFmt.GetBuiltinNumFmt(key.numFmtId);
                        }
                        else if (numFmt != null)
                        {
                            str = numFmt.numFmtKey.formatCode;
                        }

                        // The null check covers a built-in lookup that yields no string. In that
                        // case the start code is kept.
                        if (str != null)
                        {
                            dataType = Tools.GetDataType(str, dataType);
                        }
                    }
                    break;
                // Value kinds outside the five above are always reported as 0.
                default:
                    dataType = 0;
                    break;
            }

            return dataType;
        }

        //*********************************************************
        //関数名：GetMergeTop
        //機　能：指定の位置のマージセルのトップを取得
        //引　数：x：X位置
        //        y：Y位置
        //戻り値：トップ位置
        //備　考：
        //*********************************************************
        public Point GetMergeTop(int x, int y)
        {
            // Starts from (x, y) and returns it unchanged when no book is loaded, the cell does
            // not exist, or its style record is missing. In those cases a cell outside any merge
            // is indistinguishable from a failure.
            Point pt = new Point(x, y);
            if (IsValid() == false)
            {
                return pt;
            }

            CT_c c = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell(x, y);
            if (c == null)
            {
                return pt;
            }

            XlsxCellValue value = new XlsxCellValue();
            c.GetCellValue(ref value);

            CT_xf xf = xlsxBookInfo.xlsxBookData.GetXf(value.xfno);
            if (xf == null)
            {
                return pt;
            }

            // Merged ranges are scanned in index order, and the first one whose bounds
            // XlsxShared.IntersectRect reports as overlapping the single-cell rectangle (x, y, x,
            // y) decides the result.
            int mergeCnt = xlsxBookInfo.xlsxSheetData.GetMergeCellCount();
            for (int cnt = 0; cnt < mergeCnt; ++cnt)
            {
                int top = -1;
                int bottom = -1;
                int left = -1;
                int right = -1;
                xlsxBookInfo.xlsxSheetData.GetMergeCell(cnt, ref top, ref bottom, ref left, ref right);

                if (XlsxShared.IntersectRect(top, bottom, left, right, x, y, x, y))
                {
                    // The range's top is stored in X and its bottom in Y before returning.
                    pt.X = top;
                    pt.Y = bottom;
                    return pt;
                }
            }
            return pt;
        }

        //*********************************************************
        //関数名：Initialize
        //機　能：初期化
        //引　数：clearError
        //戻り値：
        //備　考：
        //*********************************************************
        void Initialize(bool clearError)
        {
            PositionToCell(0, 0, 0, 0);
            // The error number is reset only when clearError is true. Otherwise an error set
            // earlier survives initialization.
            if (clearError == true)
            {
                errorNo = ErrorNo.NoError;
            }
        }

        //*********************************************************
        //関数名：InitBookInfo
        //機　能：XlsxBookInfo初期化
        //引　数：bookInfo：XlsxBookInfo
        //戻り値：
        //備　考：
        //*********************************************************
        void InitBookInfo(XlsxBookInfo bookInfo)
        {
            // Puts a book-info object back into the not-open state with an 11-point default font
            // and no stream, archive or parsed data. A null argument is ignored.
            if (bookInfo == null)
            {
                return;
            }

            bookInfo.openMode = OpenMode.NotOpen;
            bookInfo.sheetNo = 0;
            bookInfo.fileName = "";
            bookInfo.embedName = "";
            bookInfo.defaultFontName = XlsxInitial.DEFAULTFONTNAME;
            bookInfo.defaultFontPoint = 11f;
            bookInfo.outStream = null;
            bookInfo.xlsxZip = null;
            bookInfo.xlsxBookData = null;
            bookInfo.xlsxSheetData = null;
            bookInfo.defaultColWidth = 0;
            bookInfo.defaultCharWidth = 0;
            bookInfo.initFormulaAnswer = false;
            bookInfo.fullCalcOnLoad = false;
        }

        //*********************************************************
        //関数名：TermBookInfo
        //機　能：XlsxBookInfo破棄
        //引　数：bookInfo：XlsxBookInfo
        //戻り値：
        //備　考：
        //*********************************************************
        void TermBookInfo(XlsxBookInfo bookInfo)
        {
            // Releases the archive and the parsed book data. Each is disposed only when present
            // and then set to null, so calling this twice does not dispose anything twice.
            if (bookInfo == null)
            {
                return;
            }

            if (bookInfo.xlsxZip != null)
            {
                bookInfo.xlsxZip.Dispose();
                bookInfo.xlsxZip = null;
            }
            if (bookInfo.xlsxBookData != null)
            {
                bookInfo.xlsxBookData.Dispose();
                bookInfo.xlsxBookData = null;
            }
            // A full garbage collection is forced right after disposal so the released workbook
            // data can be reclaimed immediately.
            GC.Collect();
            bookInfo = null;
        }

        //*********************************************************
        //関数名：IsValid
        //機　能：有効チェック
        //引　数：
        //戻り値：true:有効　false:無効
        //備　考：
        //*********************************************************
        bool IsValid()
        {
            // A book counts as open only when both the info object and its book data exist. Sheet
            // data is not checked, which is why callers test xlsxSheetData themselves.
            if (xlsxBookInfo == null || xlsxBookInfo.xlsxBookData == null)
            {
                SetError(ErrorNo.NotOpen);
                return false;
            }
            return true;
        }

        //*********************************************************
        //関数名：SetCell
        //機　能：指定セルを文字列の末尾に追加する
        //引　数：cell：指定セル
        //        x：X位置
        //        y：Y位置
        //戻り値：指定セル
        //*********************************************************
        string SetCell(string cell, int x, int y)
        {
            // Appends the offset suffix that CellToOffset parses back. Example: "B3" with x 2 and
            // y 1 gives "B3_[2:1]". A zero offset leaves the string unchanged.
            string str = cell;
            if (x != 0 || y != 0)
            {
                str = string.Format("{0}_[{1}:{2}]", str, x, y);
            }
            return str;
        }

        //*********************************************************
        //関数名：PositionToCell
        //機　能：セル指定位置を描画位置座標に変換
        //引　数：sx：X位置
        //        sy：Y位置
        //        ex：X位置(-1でサイズ指定しない)
        //        ey：Y位置(-1でサイズ指定しない)
        //戻り値：位置
        //備　考：
        //*********************************************************
        string PositionToCell(int sx, int sy, int ex, int ey)
        {
            // Builds an A1-style reference from zero-based column and row numbers. It produces up
            // to three column letters followed by the one-based row, and a ":"-joined second cell
            // unless ex is -1.
            int pos = 0;
            char[] chrs = new char[256];
            // Columns from 702 upward need three letters. Example: sx 702 gives 'A' here, then 'A'
            // from ((702 / 26) - 1) % 26 = 0, and 'A' from 702 % 26 = 0, so "AAA".
            if (sx >= 702)
            {
                chrs[pos++] = ((char)('A' + ((sx - 702) / 676)));
            }
            // Columns 26 to 701 use two letters. Example: sx 27 gives 'A' from ((27 / 26) - 1) %
            // 26 = 0, then 'B' from 27 % 26 = 1, and with sy 4 the result is "AB5".
            if (sx >= 26)
            {
                chrs[pos++] = ((char)('A' + (((sx / 26) - 1) % 26)));
            }
            chrs[pos++] = ((char)('A' + (sx % 26)));
            string str = string.Format("{0}", sy + 1);
            str.CopyTo(0, chrs, pos, str.Length);
            pos += str.Length;
            // An ex of -1 requests a single cell, so ey is ignored in that case.
            if (ex == -1)
            {
                return new string(chrs, 0, pos);
            }
            // The end cell uses the same letter rules as the start. Example: (0, 0, 2, 3) gives
            // "A1:C4".
            chrs[pos++] = (':');
            if (ex >= 702)
            {
                chrs[pos++] = ((char)('A' + ((ex - 702) / 676)));
            }
            if (ex >= 26)
            {
                chrs[pos++] = ((char)('A' + (((ex / 26) - 1) % 26)));
            }
            chrs[pos++] = ((char)('A' + (ex % 26)));
            str = string.Format("{0}", ey + 1);
            str.CopyTo(0, chrs, pos, str.Length);
            pos += str.Length;
            return new string(chrs, 0, pos);
        }

        //*********************************************************
        //関数名：CellToOffset
        //機　能：セル指定位置から座標を取得
        //引　数：cell：セル指定位置
        //戻り値：座標
        //備　考：
        //*********************************************************
        Point CellToOffset(string cell)
        {
            // Extracts the (x, y) offset from an "_[x:y]" suffix. Example: "A1_[3:5]" gives (3,
            // 5). A missing suffix or colon yields (0, 0).
            Point pt = new Point(0, 0);
            if (string.IsNullOrEmpty(cell) == true)
            {
                return pt;
            }

            int left = cell.IndexOf("_[");
            if (left < 0)
            {
                return pt;
            }

            string str = cell.Substring(left + 2);
            left = str.IndexOf(":");
            if (left < 0)
            {
                return pt;
            }

            string str2 = str.Substring(0, left);
            // A number that does not parse becomes 0 through TryParse rather than raising an
            // error.
            int.TryParse(str2, out int r);
            pt.X = r;

            str2 = str.Substring(left + 1);
            // Without a closing bracket, X is already set but Y stays 0.
            left = str2.IndexOf("]");
            if (left < 0)
            {
                return pt;
            }

            str2 = str2.Substring(0, left);
            r = 0;
            int.TryParse(str2, out r);
            pt.Y = r;
            return pt;
        }

        //*********************************************************
        //関数名：CellToPosition
        //機　能：セル指定位置を取得
        //引　数：cell：内部指定位置
        //　　　　nextCell：指定カンマ位置
        //戻り値：指定位置
        //備　考：
        //*********************************************************
        Rectangle CellToPosition(XlsxBookData bookData, string cell, ref string nextCell, ref string varCell)
        {
            // Resolves the first address in cell to a rectangle whose X and Y are the start column
            // and row and whose Width and Height are the end column and row, with -1 meaning there
            // is no end. In position mode the precomputed cellRectangle is returned, and nextCell
            // and varCell are left untouched.
            if (cellMode == CellMode.Pos)
            {
                //コピーモードはセル位置で取得済み
                return cellRectangle;
            }

            Point offset = CellToOffset(cell);
            // Before parsing, Width and Height are -1 to mean "no range end" and X and Y start at
            // 0 as accumulators. nextCell is cleared so that callers loop only while a comma
            // actually follows.
            Rectangle rc = new Rectangle(0, 0, -1, -1);
            int pos = 0;
            nextCell = "";

            //serch keyword........
            if (XlsxVarName.IsKeyWord(cell) == true)
            {
                //変数対応
                if (varCell == null)
                {
                    // A null varCell is how a caller rejects variables. The keyword then resolves
                    // to (-1, -1) with no end, which GetCellScope treats as "use the current
                    // position".
                    rc.X = -1;
                    rc.Y = -1;
                    return rc;
                }
                // The text after the first comma becomes nextCell. The variable name is cut at
                // that comma or, when there is none, at the offset suffix.
                pos = cell.IndexOf(",");
                if (pos >= 0)
                {
                    nextCell = cell.Substring(pos + 1);
                }
                if (pos < 0)
                {
                    pos = cell.IndexOf("_[");
                }
                if (pos >= 0)
                {
                    cell = cell.Substring(0, pos);
                }
                // For a variable only the offset is returned in X and Y. The caller adds it to
                // each variable definition's own position.
                varCell = cell;
                rc.X = offset.X;
                rc.Y = offset.Y;
                return rc;
            }

            // Parsing runs over an upper-cased copy, so "b3" and "B3" resolve the same way. Spaces
            // are skipped.
            string str = cell.ToUpper();
            bool comFlag = false;
            bool errFlag = true;
            int i = 0;
            for (; i < cell.Length; ++i)
            {
                if (str[i] != ' ')
                {
                    if (str[i] >= 'A' && str[i] <= 'Z')
                    {
                        errFlag = false;
                        if (comFlag == true)
                        {
                            // Letters accumulate a one-based base-26 column. Example: "AB" gives 1
                            // * 26 + 2 = 28. After a colon they go to Width instead of X.
                            rc.Width = ((rc.Width * 26) + (str[i] - 'A' + 1));
                        }
                        else
                        {
                            rc.X = ((rc.X * 26) + (str[i] - 'A' + 1));
                        }
                        // Only the start column and start row are compared with the sheet limits.
                        // End values after the colon are not checked here.
                        if (rc.X > _MAX_COLUMN + 1)
                        {
                            //１６３８４
                            errFlag = true;
                        }
                    }
                    if (str[i] >= '0' && str[i] <= '9')
                    {
                        errFlag = false;
                        if (comFlag == true)
                        {
                            rc.Height = ((rc.Height * 10) + (str[i] - '0'));
                        }
                        else
                        {
                            // Digits accumulate the one-based row in the same way, in Height after
                            // a colon.
                            rc.Y = ((rc.Y * 10) + (str[i] - '0'));
                        }
                        if (rc.Y > (_MAX_ROW + 1))
                        {
                            //１０４８５７６
                            errFlag = true;
                        }
                    }
                    // errFlag starts true and is cleared by the first letter or digit. A leading
                    // character of any other kind therefore stops parsing and sends the text to
                    // the defined-name lookup. After a valid character, other symbols such as '$'
                    // are passed over.
                    if (errFlag == true)
                    {
                        break;
                    }
                    // The colon resets both end accumulators to 0 so that the end cell is parsed
                    // from scratch. A leading colon never reaches here because errFlag is still
                    // true.
                    if (str[i] == ':')
                    {
                        comFlag = true;
                        rc.Height = rc.Width = 0;
                    }
                    // A "," ends this reference and leaves the rest for nextCell; "_[" starts the
                    // offset suffix. str[i + 1] is read only when a character follows the '_'.
                    if (str[i] == ',' || (str[i] == '_' && i + 1 < str.Length && str[i + 1] == '['))
                    {
                        break;
                    }
                    // A '_' that does not begin "_[", a backslash, or any non-Latin-1 character
                    // makes the text a name rather than a cell reference.
                    if (str[i] == '_' || str[i] == '\\' || str[i] >= 256)
                    {
                        errFlag = true;
                        break;
                    }
                }
            }
            // Anything that failed as an A1 reference is looked up as a defined name. The name is
            // cut at the first comma or offset suffix and is upper-cased.
            if (errFlag == true)
            {
                pos = cell.IndexOf(",");
                if (pos >= 0)
                {
                    // Here nextCell is taken from the upper-cased copy, while the A1 path below
                    // takes it from the original text.
                    nextCell = str.Substring(pos + 1);
                }
                else
                {
                    nextCell = "";
                }
                if (pos < 0)
                {
                    pos = cell.IndexOf("_[");
                }
                if (pos >= 0)
                {
                    str = str.Substring(0, pos);
                }
                // X and Y are set to -1 first, so they stay at -1 unless a defined name on the
                // current sheet is found.
                rc.Y= rc.X = -1;
                //definedname対応...
                string name = str;
                DefinedNameKey key = new DefinedNameKey();
                key.name = name;
                key.createMode = false;
                // The search first uses the current sheet's local scope, then retries once with
                // localSheetId -1 for a book-wide name. The loop exits after that second attempt.
                key.localSheetId = xlsxBookInfo.sheetNo;
                for (; ; )
                {
                    pos = bookData.SearchDefinedNameNo(key);
                    if (pos >= 0)
                    {
                        CT_definedName cT_DefinedName = bookData.GetDefinedName(pos);
                        if (cT_DefinedName != null)
                        {
                            int sheetNo = 1;
                            int X = -1;
                            int Y = -1;
                            int X2 = -1;
                            int Y2 = -1;
                            FormulaCtrl cellFormula = new FormulaCtrl();
                            // The name's formula text is parsed, and only its first address is
                            // used, so a name that covers several areas resolves to the first one.
                            cellFormula.AnalysString(cT_DefinedName.nodeValue, null, xlsxBookInfo.xlsxBookData);
                            bool ret = cellFormula.GetFirstAddress(ref sheetNo, ref X, ref Y, ref X2, ref Y2);
                            // A name whose address points to another sheet is skipped. The sheet
                            // number is compared with the numeric sheetId of the current sheet.
                            if (ret == true && int.Parse(xlsxBookInfo.xlsxSheetData.sheet.sheetId.value) == sheetNo)
                            {
                                rc.X = X;
                                rc.Y = Y;
                                rc.Width = X2;
                                rc.Height = Y2;
                                // A single-cell name has no end coordinates, so the end is set
                                // equal to the start, and the suffix offset is then added to all
                                // four values.
                                if (rc.Width == -1)
                                {
                                    rc.Width = rc.X;
                                }
                                if (rc.Height == -1)
                                {
                                    rc.Height = rc.Y;
                                }
                                //セル位置を調整...
                                rc.X += offset.X;
                                rc.Y += offset.Y;
                                rc.Width += offset.X;
                                rc.Height += offset.Y;
                                break;
                            }
                        }
                    }
                    if (key.localSheetId == -1)
                    {
                        break;
                    }
                    key.localSheetId = -1;
                }
                return rc;
            }
            //セル位置を調整...
            rc.X += (offset.X - 1);
            // A1 values are one-based, so subtracting 1 makes them zero-based while adding the
            // suffix offset. Example: "B3_[1:0]" gives X 2 + 1 - 1 = 2 and Y 3 + 0 - 1 = 2.
            rc.Y += (offset.Y - 1);
            // Without a colon, Width and Height stay -1 and are not shifted, so callers can still
            // recognise a single cell.
            if (comFlag == true)
            {
                rc.Width += (offset.X - 1);
                rc.Height += (offset.Y - 1);
            }
            // The rest after a comma becomes nextCell, from the original-case text. Example:
            // "A1,B2" returns A1 and leaves "B2".
            if (i < cell.Length && str[i] == ',')
            {
                nextCell = cell.Substring(i + 1);
            }
            return rc;
        }

        //*********************************************************
        //関数名：GetCurrentPos
        //機　能：現在のカレント位置を取得
        //引　数：bookData：XlsxBookData
        //        x：格納領域：X位置
        //        y：格納領域：Y位置
        //戻り値：成否(true;成功 false:失敗）
        //備　考：
        //*********************************************************
        bool GetCurrentPos(XlsxBookData bookData, ref int x, ref int y)
        {
            // Resolves the first address in cellString to one zero-based position. It fails with
            // SheetNo when no sheet is selected.
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return false;
            }
            string cell = cellString;
            string varCell = "";
            // The local cell serves as both input and nextCell output. The address is read before
            // it is overwritten, and any remaining list is ignored here.
            Rectangle rc = CellToPosition(bookData, cell, ref cell, ref varCell);
            if (string.IsNullOrEmpty(varCell) == false)
            {
                //only variable.....
                int vStart = -1;
                int vEnd = -1;
                // For a variable, vEnd is used as the count of definitions that start at vStart.
                bool ret = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(varCell, ref vStart, ref vEnd);
                if (ret == true)
                {
                    for (int varp = 0; varp < vEnd; ++varp)
                    {
                        XlsxVarNameDef varNameDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef(vStart + varp);
                        // The first definition that does not belong to a text box gives the
                        // position: its start cell plus the suffix offset.
                        if (varNameDef.txtBoxId == 0 || varNameDef.txBody == null)
                        {
                            x = varNameDef.sx + rc.X;
                            y = varNameDef.sy + rc.Y;
                            break;
                        }
                    }
                }
                // The lookup result is returned even when every definition belongs to a text box,
                // in which case x and y are left as passed in.
                return ret;
            }
            x = rc.X;
            y = rc.Y;
            // Failure is reported only when both coordinates are -1, which is the unresolved
            // defined-name case.
            if (rc.X == -1 && rc.Y == -1)
            {
                return false;
            }
            return true;
        }

        //*********************************************************
        //関数名：GetCellScope
        //機　能：セル指定位置を取得
        //引　数：
        //戻り値：Rectangle
        //備　考：
        //定義名のみカレント位置検索が必要[]付きは先にチェックしているので常にX=-1,Y=-1のみチェック
        //*********************************************************
        Rectangle GetCellScope()
        {
            // Returns the full rectangle of cellString, with start and end coordinates inclusive.
            Rectangle rc = new Rectangle(-1, -1, -1, -1);
            string cell = null;
            string varCell = null;
            // The null varCell makes keyword addresses come back unresolved, so they take the
            // current-position path below.
            rc = CellToPosition(xlsxBookInfo.xlsxBookData, cellString, ref cell, ref varCell);
            if (rc.X == -1 || rc.Y == -1)
            {
                //put currnet position
                int x = 0;
                int y = 0;
                // GetCurrentPos is asked for a position, and its return value is ignored, so x and
                // y keep their initial 0 if it fails.
                GetCurrentPos(ref x, ref y);
                rc.X = x;
                rc.Y = y;
            }
            // A missing end collapses the scope to the single start cell.
            if (rc.Width == -1)
            {
                rc.Width = rc.X;
            }
            if (rc.Height == -1)
            {
                rc.Height = rc.Y;
            }
            return rc;
        }

        //*********************************************************
        //関数名：GetCellPosition
        //機　能：セル指定位置を取得
        //引　数：cell：指定セル
        //戻り値：座標
        //備　考：
        //*********************************************************
        Size GetCellPosition(string cell)
        {
            // Converts an A1 reference with XlsxShared.A1toXY, returning the column in Width and
            // the row in Height. Both start at -1, and the found flag is discarded.
            Size sz = new Size(-1, -1);
            int x = -1;
            int y = -1;
            int fnd = 0;
            XlsxShared.A1toXY(cell, ref x, ref y, ref fnd);
            sz.Width = x;
            sz.Height = y;
            return sz;
        }

        //*********************************************************
        //関数名：SetCellStyles
        //機　能：セルに対してスタイルを設定する
        //引　数：cellStyles：CellStyles
        //　　　　s ：文字列
        //　　　　dbl：数値
        //　　　　val:値
        //戻り値：
        //備　考：
        //*********************************************************
        void SetCellStyles(CellStyles cellStyles, string s, double dbl, int val)
        {
            // Applies one style change to every cell named in cellString, handling each
            // comma-separated address in turn. Variables, merged ranges and plain ranges each
            // follow their own path. The first failure stops the loop and is reported through the
            // error number.
            if (xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }
            string cell = cellString;
            string nextCell = "";
            string varCell = "";
            ErrorNo error = ErrorNo.NoError;
            bool rc = false;
            // One keyXF value is created before the loop and passed to every SetCellStyle call,
            // across all addresses.
            XFKey keyXF = new XFKey();
            do
            {
                // The first pass parses cellString itself. Later passes parse the remainder that
                // CellToPosition left in nextCell.
                if (string.IsNullOrEmpty(nextCell) == false)
                {
                    cell = nextCell;
                }
                Rectangle rcS = CellToPosition(xlsxBookInfo.xlsxBookData, cell, ref nextCell, ref varCell);

                if (cellStyles == CellStyles.MergeCells)
                {
                    // Merging needs a real range. A single-cell address, or a range whose start
                    // equals its end, is a Param error, and the method returns at once.
                    if (rcS.Width == -1 || (rcS.X == rcS.Width && rcS.Y == rcS.Height))
                    {
                        SetError(ErrorNo.Param);
                        return;
                    }
                }

                if (string.IsNullOrEmpty(varCell) == false)
                {
                    // テンプレートコピーの場合はエラーとする
                    if (streamMode == StreamMode.File)
                    {
                        // Variable addresses are rejected with an Action error when the stream
                        // mode is File.
                        SetError(ErrorNo.Action);
                        return;
                    }
                    //変数名対応...
                    int vStart = -1;
                    int vEnd = -1;
                    rc = xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(varCell, ref vStart, ref vEnd);
                    if (rc == true)
                    {
                        // Each definition of the variable that is not inside a text box is styled
                        // at its own cell plus the suffix offset, and styling stops at the first
                        // failure.
                        for (int varp = 0; varp < vEnd; ++varp)
                        {
                            XlsxVarNameDef varNameDef = xlsxBookInfo.xlsxSheetData.GetVarNameDef(vStart + varp);
                            if (varNameDef.txtBoxId == 0 || varNameDef.txBody == null)
                            {
                                rc = SetCellStyle(xlsxBookInfo.xlsxSheetData, varNameDef.sx + rcS.X, varNameDef.sy + rcS.Y, -1, -1, cellStyles, s, dbl, val, keyXF);
                                if (rc == false)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // An unknown variable or a failed style sets VarPoint. The continue then jumps
                    // to the loop condition, which ends the loop because error is set.
                    if (rc == false)
                    {
                        error = ErrorNo.VarPoint;
                    }
                    // varCell must be cleared, because CellToPosition writes it only for keywords.
                    // A stale name would otherwise make the next plain address be treated as a
                    // variable.
                    varCell = "";
                    continue;
                }
                // Unresolved or out-of-range start coordinates are a Locate error and end the
                // method immediately. The end coordinates are not checked against the limits.
                if (rcS.X == -1 || rcS.Y == -1 || rcS.X > _MAX_COLUMN || rcS.Y > _MAX_ROW)
                {
                    SetError(ErrorNo.Locate);
                    return;
                }
                // Single-cell addresses get their end set to their start, so the loops below still
                // visit that one cell.
                if (rcS.Height == -1)
                {
                    rcS.Height = rcS.Y;
                }
                if (rcS.Width == -1)
                {
                    rcS.Width = rcS.X;
                }
                if (cellStyles == CellStyles.MergeCells)
                {
                    // The range is passed to SetMergeCell as a whole. A val of 0 is passed as true
                    // and any other value as false, and no per-cell styling is done.
                    xlsxBookInfo.xlsxSheetData.SetMergeCell(rcS.X, rcS.Y, rcS.Width, rcS.Height, val == 0 ? true : false);
                    continue;
                }
                // Both bounds are inclusive. Example: "A1:B2" resolves to (0, 0, 1, 1) and styles
                // four cells row by row.
                for (int y = rcS.Y; y <= (rcS.Height); ++y)
                {
                    for (int x = rcS.X; x <= (rcS.Width); ++x)
                    {
                        rc = SetCellStyle(xlsxBookInfo.xlsxSheetData, x, y, -1, -1, cellStyles, s, dbl, val, keyXF);
                        if (rc == false)
                        {
                            break;
                        }
                    }
                    if (rc == false)
                    {
                        break;
                    }
                }
                // Any failed cell sets Attr, which also stops the loop over further addresses.
                if (rc == false)
                {
                    error = ErrorNo.Attr;
                }
            } while (string.IsNullOrEmpty(nextCell) == false && error == ErrorNo.NoError);

            // The combined result is reported once at the end, NoError when every address
            // succeeded.
            SetError(error);
        }
    }
}
