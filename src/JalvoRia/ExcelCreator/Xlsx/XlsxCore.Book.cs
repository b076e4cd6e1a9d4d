/*
 * Exposes the workbook-level part of XlsxCore: it creates, reads, opens, selects and closes
 * workbooks, edits sheets and page setup, and writes style and attribute values to the current
 * cell or range. Each create, read and open entry point hands off to a private overload that fills
 * an XlsxBookInfo by ref, then makes that info current in xlsxBookInfo. The plain variants reuse
 * the single workBookInfo slot and refuse a second open. The Ex variants build a fresh info and
 * return it as an object for SelectBook and CloseBookEx. Stream and byte-array sources are first
 * written to temporary files, and output streams are attached to the info after the inner call.
 * Most cell and sheet members check IsValid first and report failures through SetError and return
 * values.
 */
using JalvoRia.Xlsx;
using System;
using System.Drawing;
using System.IO;

namespace JalvoRia.ExcelCreator.Xlsx
{
    public partial class XlsxCore : IDisposable
    {
        #region プロパティ

        /// <summary>
        /// 背景色プロパティ
        /// </summary>
        /// <param name="color">背景色</param>
        public xlColor BackColor2
        {
            // Maps the current BackColor back to a palette index. It compares ARGB values with
            // Tools.GetDefaultPalette for indexes 0 through 65, so a named Color and an equal ARGB
            // value count as the same. If the palette repeats a colour, the first matching index
            // wins.
            get
            {
                Color sheetColor = BackColor;

                // Declared outside the loop so its final value shows whether a match was found: it
                // stays below 66 after a break and equals 66 when the loop runs out.
                int colorIndex;
                for (colorIndex = 0; colorIndex < 66; colorIndex++)
                {
                    Color color = Tools.GetDefaultPalette(colorIndex);
                    if (color.ToArgb() == sheetColor.ToArgb())
                        break;
                }

                // With no match the result is xlColor.Auto. Otherwise the index is ORed with
                // 0x70000000, so a match at index 5 gives 0x70000005, the same encoding the setter
                // sends to SetCellStyles.
                if (colorIndex == 66)
                    return xlColor.Auto;
                else
                    return (xlColor)(colorIndex | 0x70000000);
            }
            // Does no palette lookup: the enum value itself is ORed with 0x70000000, so a value
            // that already carries those bits passes through unchanged. Nothing is written when
            // IsValid fails.
            set
            {
                // 出力可能通達チェック
                if (IsValid() == false)
                    return;

                SetCellStyles(CellStyles.BackColor, "", 0, (int)value | 0x70000000);
            }
        }

        /// <summary>
        /// 横配置プロパティ
        /// </summary>
        /// <param name="mode">横配置</param>
        public HorizontalAlignment HorizontalAlignment
        {
            // The style setters from here on share one shape. They return silently when IsValid
            // fails and otherwise pass a CellStyles selector and the integer form of the value to
            // SetCellStyles. They have no getter, so they are write-only.
            set
            {
                // 出力可能通達チェック
                if (IsValid() == false)
                    return;

                // The enum is passed as its underlying integer, so the numeric values of
                // HorizontalAlignment are exactly what SetCellStyles receives.
                SetCellStyles(CellStyles.HorizontalAlignment, "", 0, (int)value);
            }
        }

        /// <summary>
        /// 縦配置プロパティ
        /// </summary>
        /// <param name="mode">縦配置</param>
        public VerticalAlignment VerticalAlignment
        {
            set
            {
                // 出力可能通達チェック
                if (IsValid() == false)
                    return;

                SetCellStyles(CellStyles.VerticalAlignment, "", 0, (int)value);
            }
        }

        /// <summary>
        /// 表示方向プロパティ
        /// </summary>
        /// <param name="mode">表示方向</param>
        public Orientation Orientation
        {
            set
            {
                // 出力可能通達チェック
                if (IsValid() == false)
                    return;

                SetCellStyles(CellStyles.Orientation, "", 0, (int)value);
            }
        }

        /// <summary>
        /// テキスト折り返し表示プロパティ
        /// </summary>
        /// <param name="value">テキスト折り返し表示</param>
        public bool WrapText
        {
            set
            {
                // 出力可能通達チェック
                if (IsValid() == false)
                    return;

                // Booleans are encoded as 1 for true and 0 for false, the same convention used by
                // ShrinkToFit, MergeCells and Locked.
                SetCellStyles(CellStyles.WrapText, "", 0, value ? 1 : 0);
            }
        }

        /// <summary>
        /// 縮小して全体を表示プロパティ
        /// </summary>
        /// <param name="value">縮小して全体を表示</param>
        public bool ShrinkToFit
        {
            set
            {
                // 出力可能通達チェック
                if (IsValid() == false)
                    return;

                SetCellStyles(CellStyles.ShrinkToFit, "", 0, value ? 1 : 0);
            }
        }

        /// <summary>
        /// セル結合プロパティ
        /// </summary>
        /// <param name="value">セルを結合するかどうか</param>
        public bool MergeCells
        {
            set
            {
                // 出力可能通達チェック
                if (IsValid() == false)
                    return;

                SetCellStyles(CellStyles.MergeCells, "", 0, value ? 1 : 0);
            }
        }

        /// <summary>
        /// シートロック時、セルをロック解除(false)または、ロック(true)にするプロパティ
        /// </summary>
        /// <param name="value">シートロック時セルがロックされているかどうか</param>
        public bool Locked
        {
            set
            {
                // 出力可能通達チェック
                if (IsValid() == false)
                    return;

                // Writes the lock flag through SetCellStyles; the getter below reads it back from
                // the cell's stored attribute index instead.
                SetCellStyles(CellStyles.Locked, "", 0, value ? 1 : 0);
            }
            // Resolves the current cell address, looks up the stored cell and decodes its
            // attribute index with GetAttr. Only an IsValid failure yields false. A missing sheet,
            // an unresolvable address or an absent cell each record an error and yield true.
            get
            {
                // 出力可能通達チェック
                if (IsValid() == false)
                    return false;

                if (this.xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return true;
                }

                string cellString;
                String tableName;
                String fieldName;

                // 座標位置取得
                cellString = this.cellString;
                tableName = null;
                fieldName = null;

                // CellToPosition turns the address text into column X and row Y, where -1 in
                // either means the address could not be resolved. tableName and fieldName are
                // filled by reference but this getter does not use them.
                Rectangle rect = CellToPosition(xlsxBookInfo.xlsxBookData, cellString, ref tableName, ref fieldName);
                if (rect.X == -1 || rect.Y == -1)
                {
                    SetError(ErrorNo.Locate);
                    return true;
                }

                int x = rect.X;
                int y = rect.Y;

                CT_c ct_c;
                // SelectCell returns null for a cell with no stored entry, which is reported as
                // NoData rather than read as default attributes.
                ct_c = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell(x, y);
                if (ct_c == null)
                {
                    SetError(ErrorNo.NoData);
                    return true;
                }

                CellAttrInfo ai = new CellAttrInfo();
                // Preset to 1 so that if GetAttr leaves fLocked untouched, the getter reports
                // locked; only an explicit 0 gives false.
                ai.fLocked = 1;
                GetAttr(ct_c.internals, ref ai);

                if (ai.fLocked == 0)
                    return false;
                else
                    return true;

            }
        }

        /// <summary>
        /// セルの左側に改ページを入れるプロパティ
        /// </summary>
        /// <param name="value">セルの左側を改ページにするかどうか</param>
        public bool Break
        {
            // Sets or clears page breaks at the current position through SetColBreak and
            // SetRowBreak, passing the negation of value to both calls.
            set
            {
                // 出力可能通達チェック
                if (IsValid() == false)
                    return;

                if (this.xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return;
                }

                int x = -1;
                int y = -1;

                // GetCurrentPos fills x and y. Locate is reported only when both stay -1, so a
                // position with just a column or just a row still sets that one break.
                GetCurrentPos(this.xlsxBookInfo.xlsxBookData, ref x, ref y);
                if (x == -1 && y == -1)
                {
                    SetError(ErrorNo.Locate);
                    return;
                }

                int colResult = 0;
                int rowResult = 0;

                if (x != -1)
                {
                    colResult = this.xlsxBookInfo.xlsxSheetData.SetColBreak(x, !value);
                }

                if (y != -1)
                {
                    rowResult = this.xlsxBookInfo.xlsxSheetData.SetRowBreak(y, !value);
                }

                // Both calls return 0 on success and an ErrorNo code otherwise. When both fail,
                // the row code is the one recorded. SetError is not called on success.
                if (colResult != 0 || rowResult != 0)
                {
                    if (rowResult != 0)
                    {
                        SetError((ErrorNo)rowResult);
                        return;
                    }
                    else
                    {
                        SetError((ErrorNo)colResult);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// セルに設定されている属性番号を取得するプロパティ
        /// </summary>
        /// <returns></returns>
        public int AttrNo
        {
            // Returns the raw attribute index stored in the current cell's internals field, or -1
            // after any failure. The lookup steps and their errors match the Locked getter.
            get
            {
                int attrNo;

                attrNo = -1;

                // 出力可能通達チェック
                if (IsValid() == false)
                    return attrNo;

                if (this.xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return attrNo;
                }

                string cellString;
                String tableName;
                String fieldName;

                // 座標位置取得
                cellString = this.cellString;
                tableName = null;
                fieldName = null;

                Rectangle rect = CellToPosition(xlsxBookInfo.xlsxBookData, cellString, ref tableName, ref fieldName);
                if (rect.X == -1 || rect.Y == -1)
                {
                    SetError(ErrorNo.Locate);
                    return attrNo;
                }

                int x = rect.X;
                int y = rect.Y;

                CT_c ct_c;
                ct_c = xlsxBookInfo.xlsxSheetData.worksheet.sheetData.SelectCell(x, y);
                if (ct_c == null)
                {
                    SetError(ErrorNo.NoData);
                    return attrNo;
                }

                return ct_c.internals;
            }

            // Writes value as an XFNO cell value to every cell named by cellString, which may list
            // several pieces. Each pass resolves one piece, and CellToPosition hands back the
            // remainder in cellString2. The loop runs until the remainder is empty or a write
            // fails.
            set
            {
                // 出力可能通達チェック
                if (IsValid() == false)
                    return;

                if (this.xlsxBookInfo.xlsxSheetData == null)
                {
                    SetError(ErrorNo.SheetNo);
                    return;
                }

                // One XlsxCellValue is built once and reused for every cell written in the loop.
                XlsxCellValue cellValue = new XlsxCellValue();
                cellValue.valueType = XlsxCellValueType.XFNO;
                cellValue.xfno = value;

                String cellString;
                string cellString2;
                String fieldName;
                ErrorNo result;

                cellString = this.cellString;
                // Starting empty makes the first pass use this.cellString; later passes replace
                // cellString with the returned remainder.
                cellString2 = "";
                fieldName = "";
                result = ErrorNo.NoError;
                do
                {
                    int x;
                    int y;

                    if (!string.IsNullOrEmpty(cellString2))
                        cellString = cellString2;

                    // セル座標取得
                    Rectangle rect = CellToPosition(xlsxBookInfo.xlsxBookData, cellString, ref cellString2, ref fieldName);

                    // A non-empty fieldName means the piece named a variable rather than a cell
                    // range. rect then acts as an offset added to each variable definition's sx
                    // and sy.
                    if (!string.IsNullOrEmpty(fieldName))
                    {
                        // 変数書き込み
                        int index = -1;
                        int cnt = -1;
                        // GetVarIndexPosition gives the first definition index and how many
                        // consecutive definitions belong to this name. A false return from it ends
                        // up as a Write error.
                        bool xlsxResult = this.xlsxBookInfo.xlsxSheetData.GetVarIndexPosition(fieldName, ref index, ref cnt);

                        if (xlsxResult)
                        {
                            for (int i = 0; i < cnt; i++)
                            {
                                XlsxVarNameDef varNameDef = this.xlsxBookInfo.xlsxSheetData.GetVarNameDef(index + i);
                                // Definitions with a non-zero txtBoxId and a txBody are skipped,
                                // so only the other definitions get written. The first failed
                                // write stops the inner loop.
                                if (varNameDef.txtBoxId == 0 || varNameDef.txBody == null)
                                {
                                    xlsxResult = this.xlsxBookInfo.xlsxSheetData.WriteValue(varNameDef.sx + rect.X, varNameDef.sy + rect.Y, cellValue);
                                    if (xlsxResult == false)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        if (xlsxResult == false)
                        {
                            result = ErrorNo.Write;
                        }

                        // Cleared so the next piece does not inherit this variable name if
                        // CellToPosition leaves fieldName unchanged.
                        fieldName = "";
                    }
                    else
                    {
                        // 範囲チェック
                        if (rect.X == -1 || rect.Y == -1 || rect.X > _MAX_COLUMN || rect.Y > _MAX_ROW)
                        {
                            // An out-of-range piece aborts the whole setter at once. Pieces
                            // written in earlier passes stay written, and the accumulated result
                            // is not recorded.
                            SetError(ErrorNo.Locate);
                            return;
                        }

                        // セル書き込み
                        for (y = rect.Y; y <= ((rect.Height == -1) ? rect.Y : rect.Height); y++)
                        {
                            // Width and Height hold the last column and row, inclusive, with -1
                            // meaning a single cell. For example, X=2, Y=3, Width=4, Height=-1
                            // writes columns 2, 3 and 4 of row 3.
                            for (x = rect.X; x <= ((rect.Width == -1) ? rect.X : rect.Width); x++)
                            {
                                if (this.xlsxBookInfo.xlsxSheetData.WriteValue(x, y, cellValue) == false)
                                {
                                    result = ErrorNo.Write;
                                    break;
                                }
                            }
                            // Carries a failed write out of the row loop as well; the do-while
                            // condition then stops any further pieces.
                            if (result != ErrorNo.NoError)
                                break;

                        }
                    }
                } while (!string.IsNullOrEmpty(cellString2) && result == ErrorNo.NoError);

                // Records NoError when every piece was written, otherwise Write.
                SetError(result);
            }
        }

        /// <summary>
        /// 現在のセルの列番号、行番号取得メソッド
        /// </summary>
        /// <param name="column">列番号</param>
        /// <param name="row">行番号</param>
        public void GetCurrentPos(ref int x, ref int y)
        {
            // 出力可能通達チェック
            if (IsValid() == false)
                return;

            // Writes through temporaries so x and y change only after the private overload reports
            // success, and on failure both become -1. If IsValid fails, they are left as the
            // caller passed them.
            int tmpx = 0;
            int tmpy = 0;

            if (GetCurrentPos(this.xlsxBookInfo.xlsxBookData, ref tmpx, ref tmpy) == false)
            {
                x = y = -1;
                return;
            }

            x = tmpx;
            y = tmpy;
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 新規作成メソッド
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="sheetMax">1ブック内の最大シート数</param>
        /// <param name="fileVersion">出力ファイル形式</param>
        /// <returns>true：成功　false：失敗</returns>
        public int CreateBook(string fileName, int sheetMax, xlsxVersion fileVersion)
        {
            // workBookInfo is the primary book slot. A non-null xlsxBookData means a plain Create,
            // Read or Open already filled it without a close, so DupOpen is raised and -1
            // returned.
            if (this.workBookInfo.xlsxBookData != null)
            {
                SetError(ErrorNo.DupOpen);
                return -1;
            }

            // InitBookInfo resets the slot before the private CreateBook fills it through ref.
            InitBookInfo(this.workBookInfo);

            int ret = CreateBook(fileName, sheetMax, fileVersion, ref workBookInfo);

            // The primary book becomes current whatever ret is, so the property members act on it
            // afterwards. ret is returned exactly as the private overload produced it.
            this.xlsxBookInfo = this.workBookInfo;

            return ret;

        }

        /// <summary>
        /// 新規作成メソッド
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="sheetMax">1ブック内の最大シート数</param>
        /// <returns>true：成功　false：失敗</returns>
        public int CreateBook(Stream outStream, int sheetMax, xlsxVersion fileVersion)
        {
            if (this.workBookInfo.xlsxBookData != null)
            {
                SetError(ErrorNo.DupOpen);
                return -1;
            }

            // The book is built against a temporary file name. The caller's stream is attached
            // only after the private call, so that call never sees it.
            string fileName = GetTemporaryFileName();

            InitBookInfo(this.workBookInfo);

            int ret = CreateBook(fileName, sheetMax, fileVersion, ref workBookInfo);

            this.xlsxBookInfo = this.workBookInfo;

            this.xlsxBookInfo.outStream = outStream;

            return ret;
        }

        /// <summary>
        /// Creates an additional book in its own XlsxBookInfo, without touching workBookInfo or
        /// checking it for duplicates. The new info becomes current and is returned as an opaque
        /// object for SelectBook and CloseBookEx.
        /// </summary>
        public int CreateBookEx(string fileName, int sheetMax, xlsxVersion fileVersion, out object bookInfo)
        {
            XlsxBookInfo workBookInfo = new XlsxBookInfo();

            InitBookInfo(workBookInfo);

            int ret = CreateBook(fileName, sheetMax, fileVersion, ref workBookInfo);

            this.xlsxBookInfo = workBookInfo;

            bookInfo = workBookInfo;

            return ret;
        }

        /// <summary>
        /// Combines the temporary-file approach of the stream CreateBook with the separate book
        /// info of CreateBookEx.
        /// </summary>
        public int CreateBookEx(Stream outStream, int sheetMax, xlsxVersion fileVersion, out object bookInfo)
        {
            string fileName = GetTemporaryFileName();

            XlsxBookInfo workBookInfo = new XlsxBookInfo();

            InitBookInfo(workBookInfo);

            int ret = CreateBook(fileName, sheetMax, fileVersion, ref workBookInfo);

            workBookInfo.outStream = outStream;

            this.xlsxBookInfo = workBookInfo;

            bookInfo = workBookInfo;

            return ret;
        }

        /// <summary>
        /// 読み込みメソッド
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>true：成功　false：失敗</returns>
        public int ReadBook(string fileName)
        {
            // Same guard, reset and make-current steps as CreateBook, delegating to the private
            // ReadBook overload.
            if (this.workBookInfo.xlsxBookData != null)
            {
                SetError(ErrorNo.DupOpen);
                return -1;
            }

            InitBookInfo(this.workBookInfo);

            int ret = ReadBook(fileName, ref this.workBookInfo);

            this.xlsxBookInfo = this.workBookInfo;

            return ret;
        }

        /// <summary>
        /// Reads into a fresh info that does not occupy the primary slot, so it can stay open
        /// alongside the primary book.
        /// </summary>
        public int ReadBookEx(string fileName, out object bookInfo)
        {
            XlsxBookInfo workBookInfo = new XlsxBookInfo();

            InitBookInfo(workBookInfo);

            int ret = ReadBook(fileName, ref workBookInfo);

            this.xlsxBookInfo = workBookInfo;

            bookInfo = workBookInfo;

            return ret;
        }

        /// <summary>
        /// オープンメソッド
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="templateName">テンプレート名</param>
        /// <returns>true：成功　false：失敗</returns>
        public int OpenBook(string fileName, string templateName)
        {
            // Passes a null password to the full overload.
            return OpenBook(fileName, templateName, null);
        }

        public int OpenBook(string fileName, string templateName, string password)
        {
            if (this.workBookInfo.xlsxBookData != null)
            {
                SetError(ErrorNo.DupOpen);
                return -1;
            }

            InitBookInfo(this.workBookInfo);

            int ret = OpenBook(fileName, templateName, password, ref this.workBookInfo);

            this.xlsxBookInfo = this.workBookInfo;

            return ret;
        }

        /// <summary>
        /// オープンメソッド
        /// </summary>
        /// <param name="outStream">出力ストリーム</param>
        /// <param name="templateName">テンプレート名</param>
        /// <returns>true：成功　false：失敗</returns>
        public int OpenBook(Stream outStream, string templateName)
        {
            return OpenBook(outStream, templateName, null);
        }

        /// <summary>
        /// オープンメソッド
        /// </summary>
        /// <param name="outStream">出力ストリーム</param>
        /// <param name="templateName">テンプレート名</param>
        /// <returns>true：成功　false：失敗</returns>
        public int OpenBook(Stream outStream, string templateName, string password)
        {
            // Opens the template against a temporary file name and attaches outStream afterwards,
            // mirroring the stream form of CreateBook.
            if (this.workBookInfo.xlsxBookData != null)
            {
                SetError(ErrorNo.DupOpen);
                return -1;
            }

            string tempFileName = GetTemporaryFileName();

            InitBookInfo(this.workBookInfo);

            int ret = OpenBook(tempFileName, templateName, password, ref this.workBookInfo);

            this.xlsxBookInfo = this.workBookInfo;

            this.xlsxBookInfo.outStream = outStream;

            return ret;
        }

        public int OpenBookEx(string fileName, string templateName, out object bookInfo)
        {
            return OpenBookEx(fileName, templateName, null, out bookInfo);
        }

        public int OpenBookEx(string fileName, string templateName, string password, out object bookInfo)
        {
            XlsxBookInfo workBookInfo = new XlsxBookInfo();

            InitBookInfo(workBookInfo);

            int ret = OpenBook(fileName, templateName, password, ref workBookInfo);

            this.xlsxBookInfo = workBookInfo;

            bookInfo = workBookInfo;

            return ret;
        }

        public int OpenBookEx(Stream outStream, string templateName, out object bookInfo)
        {
            return OpenBookEx(outStream, templateName, null, out bookInfo);
        }

        /// <summary>
        /// Unlike OpenBook(Stream, ...), this has no DupOpen check, because the book gets its own
        /// info.
        /// </summary>
        public int OpenBookEx(Stream outStream, string templateName, string password, out object bookInfo)
        {
            string fileName = GetTemporaryFileName();

            XlsxBookInfo workBookInfo = new XlsxBookInfo();

            InitBookInfo(workBookInfo);

            int ret = OpenBook(fileName, templateName, password, ref workBookInfo);

            workBookInfo.outStream = outStream;

            this.xlsxBookInfo = workBookInfo;

            bookInfo = workBookInfo;

            return ret;
        }

        /// <summary>
        /// オープンメソッド(バイト配列からオープン)
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="bytes">バイト配列</param>
        /// <returns></returns>
        public int OpenBookEmbed(string fileName, byte[] bytes)
        {
            return OpenBookEmbed(fileName, bytes, null);
        }

        /// <summary>
        /// Writes bytes to a temporary file, then opens fileName with that file as the template.
        /// The path is kept in embedName on the book info.
        /// </summary>
        public int OpenBookEmbed(string fileName, byte[] bytes, string password)
        {
            if (this.workBookInfo.xlsxBookData != null)
            {
                SetError(ErrorNo.DupOpen);
                return -1;
            }

            // A null array is an EmbedFile error; an empty array is written as an empty file.
            if (bytes == null)
            {
                SetError(ErrorNo.EmbedFile);
                return -1;
            }

            // The temporary file is written before InitBookInfo, so a write failure returns -1
            // with the primary slot untouched.
            string embedFileName = GetTemporaryFileName();
            try
            {
                // バイナリファイル生成
                using (var fs = new FileStream(embedFileName, FileMode.Create))
                {
                    // データ書込み
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                // Any exception from creating or writing the file becomes a Create error and a
                // return of -1.
                SetError(ErrorNo.Create);
                return -1;
            }

            InitBookInfo(this.workBookInfo);

            // Recorded on the info so the temporary template path stays with the book; the same
            // path is then passed as templateName.
            this.workBookInfo.embedName = embedFileName;

            int ret = OpenBook(fileName, this.workBookInfo.embedName, password, ref this.workBookInfo);

            this.xlsxBookInfo = this.workBookInfo;

            return ret;
        }

        /// <summary>
        /// オープンメソッド(ストリームからオープン)
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="templateStrem">テンプレート入力ストリーム</param>
        /// <returns></returns>
        public int OpenBookEmbed(string fileName, Stream templateStream)
        {
            return OpenBookEmbed(fileName, templateStream, null);
        }

        /// <summary>
        /// オープンメソッド(ストリームからオープン)
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="templateStrem">テンプレート入力ストリーム</param>
        /// <returns></returns>
        public int OpenBookEmbed(string fileName, Stream templateStream, string password)
        {
            if (this.workBookInfo.xlsxBookData != null)
            {
                SetError(ErrorNo.DupOpen);
                return -1;
            }

            // A null stream is an EmbedFile error. The stream must support Position, Length and
            // Seek, or those calls throw before any error is recorded.
            if (templateStream == null)
            {
                SetError(ErrorNo.EmbedFile);
                return -1;
            }

            string embedFileName = GetTemporaryFileName();

            // The whole stream is read from its start, wherever the caller left it, and the
            // caller's position is restored after the read, so the stream can be reused.
            long orgPosition = templateStream.Position;
            // The buffer is sized from Length cast to int. The MemoryStream over it cannot grow,
            // so a stream that yields more bytes than Length makes CopyTo throw.
            byte[] bytes = new byte[(int)templateStream.Length];
            templateStream.Seek(0, SeekOrigin.Begin);
            templateStream.CopyTo(new MemoryStream(bytes));
            templateStream.Seek(orgPosition, SeekOrigin.Begin);

            try
            {
                // バイナリファイル生成
                using (var fs = new FileStream(embedFileName, FileMode.Create))
                {
                    // データ書込み
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                SetError(ErrorNo.Create);
                return -1;
            }

            InitBookInfo(this.workBookInfo);

            this.workBookInfo.embedName = embedFileName;

            int ret = OpenBook(fileName, this.workBookInfo.embedName, password, ref this.workBookInfo);

            this.xlsxBookInfo = this.workBookInfo;

            return ret;
        }

        /// <summary>
        /// オープンメソッド(バイト配列からオープン)
        /// </summary>
        /// <param name="outStream">出力ストリーム</param>
        /// <param name="bytes">バイト配列</param>
        /// <returns></returns>
        public int OpenBookEmbed(Stream outStream, byte[] bytes)
        {
            return OpenBookEmbed(outStream, bytes, null);
        }

        /// <summary>
        /// Byte-array template with a stream output. Two temporary names are used: one for the
        /// written template and one as the file name the private OpenBook receives.
        /// </summary>
        public int OpenBookEmbed(Stream outStream, byte[] bytes, string password)
        {
            if (this.workBookInfo.xlsxBookData != null)
            {
                SetError(ErrorNo.DupOpen);
                return -1;
            }
            if (bytes == null)
            {
                SetError(ErrorNo.EmbedFile);
                return -1;
            }

            string embedFileName = GetTemporaryFileName();
            try
            {
                // バイナリファイル生成
                using (var fs = new FileStream(embedFileName, FileMode.Create))
                {
                    // データ書込み
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                SetError(ErrorNo.Create);
                return -1;
            }

            string tempFileName = GetTemporaryFileName();

            InitBookInfo(this.workBookInfo);

            this.workBookInfo.embedName = embedFileName;

            int ret = OpenBook(tempFileName, this.workBookInfo.embedName, password, ref this.workBookInfo);

            this.xlsxBookInfo = this.workBookInfo;

            this.xlsxBookInfo.outStream = outStream;

            return ret;
        }

        /// <summary>
        /// オープンメソッド(ストリームからオープン)
        /// </summary>
        /// <param name="outStream">出力ストリーム</param>
        /// <param name="templateStrem">テンプレート入力ストリーム</param>
        /// <returns></returns>
        public int OpenBookEmbed(Stream outStream, Stream templateStream)
        {
            return OpenBookEmbed(outStream, templateStream, null);
        }

        /// <summary>
        /// Both inputs are streams. The template is copied out as in OpenBookEmbed(string, Stream,
        /// string), and the output stream is attached after opening.
        /// </summary>
        public int OpenBookEmbed(Stream outStream, Stream templateStream, string password)
        {
            if (this.workBookInfo.xlsxBookData != null)
            {
                SetError(ErrorNo.DupOpen);
                return -1;
            }

            if (templateStream == null)
            {
                SetError(ErrorNo.EmbedFile);
                return -1;
            }

            string embedFileName = GetTemporaryFileName();

            long orgPosition = templateStream.Position;
            byte[] bytes = new byte[(int)templateStream.Length];
            templateStream.Seek(0, SeekOrigin.Begin);
            templateStream.CopyTo(new MemoryStream(bytes));
            templateStream.Seek(orgPosition, SeekOrigin.Begin);

            try
            {
                // バイナリファイル生成
                using (var fs = new FileStream(embedFileName, FileMode.Create))
                {
                    // データ書込み
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                SetError(ErrorNo.Create);
                return -1;
            }

            string tempFileName = GetTemporaryFileName();

            InitBookInfo(this.workBookInfo);

            this.workBookInfo.embedName = embedFileName;

            int ret = OpenBook(tempFileName, this.workBookInfo.embedName, password, ref this.workBookInfo);

            this.xlsxBookInfo = this.workBookInfo;

            this.xlsxBookInfo.outStream = outStream;

            return ret;
        }

        public int OpenBookEmbedEx(string fileName, byte[] bytes, out object bookInfo)
        {
            return OpenBookEmbedEx(fileName, bytes, null, out bookInfo);
        }

        /// <summary>
        /// bookInfo is set to null first so the out parameter is assigned on the early returns.
        /// Callers get null for a null array or a failed temporary write.
        /// </summary>
        public int OpenBookEmbedEx(string fileName, byte[] bytes, string password, out object bookInfo)
        {
            bookInfo = null;
            if (bytes == null)
            {
                SetError(ErrorNo.EmbedFile);
                return -1;
            }

            string embedFileName = GetTemporaryFileName();
            try
            {
                // バイナリファイル生成
                using (var fs = new FileStream(embedFileName, FileMode.Create))
                {
                    // データ書込み
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                SetError(ErrorNo.Create);
                return -1;
            }

            // Built only after the template file exists, so failure paths never replace the
            // current book.
            XlsxBookInfo workBookInfo = new XlsxBookInfo();

            InitBookInfo(workBookInfo);

            workBookInfo.embedName = embedFileName;

            int ret = OpenBook(fileName, workBookInfo.embedName, password, ref workBookInfo);

            this.xlsxBookInfo = workBookInfo;

            bookInfo = workBookInfo;

            return ret;
        }

        public int OpenBookEmbedEx(string fileName, Stream templateStream, out object bookInfo)
        {
            return OpenBookEmbedEx(fileName, templateStream, null, out bookInfo);
        }

        /// <summary>
        /// Stream-template Ex form: the same copy and position restore as the non-Ex overload, then
        /// a fresh info returned through bookInfo.
        /// </summary>
        public int OpenBookEmbedEx(string fileName, Stream templateStream, string password, out object bookInfo)
        {
            bookInfo = null;
            if (templateStream == null)
            {
                SetError(ErrorNo.EmbedFile);
                return -1;
            }

            string embedFileName = GetTemporaryFileName();

            long orgPosition = templateStream.Position;
            byte[] bytes = new byte[(int)templateStream.Length];
            templateStream.Seek(0, SeekOrigin.Begin);
            templateStream.CopyTo(new MemoryStream(bytes));
            templateStream.Seek(orgPosition, SeekOrigin.Begin);

            try
            {
                // バイナリファイル生成
                using (var fs = new FileStream(embedFileName, FileMode.Create))
                {
                    // データ書込み
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                SetError(ErrorNo.Create);
                return -1;
            }

            XlsxBookInfo workBookInfo = new XlsxBookInfo();

            InitBookInfo(workBookInfo);

            workBookInfo.embedName = embedFileName;

            int ret = OpenBook(fileName, workBookInfo.embedName, password, ref workBookInfo);

            this.xlsxBookInfo = workBookInfo;

            bookInfo = workBookInfo;

            return ret;
        }

        public int OpenBookEmbedEx(Stream outStream, byte[] bytes, out object bookInfo)
        {
            return OpenBookEmbedEx(outStream, bytes, null, out bookInfo);
        }

        /// <summary>
        /// Uses two temporary names as in OpenBookEmbed(Stream, byte[], string), but with a
        /// separate info returned through bookInfo.
        /// </summary>
        public int OpenBookEmbedEx(Stream outStream, byte[] bytes, string password, out object bookInfo)
        {
            bookInfo = null;
            if (bytes == null)
            {
                SetError(ErrorNo.EmbedFile);
                return -1;
            }

            string embedFileName = GetTemporaryFileName();
            try
            {
                // バイナリファイル生成
                using (var fs = new FileStream(embedFileName, FileMode.Create))
                {
                    // データ書込み
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                SetError(ErrorNo.Create);
                return -1;
            }

            string tempFileName = GetTemporaryFileName();

            XlsxBookInfo workBookInfo = new XlsxBookInfo();

            InitBookInfo(workBookInfo);

            workBookInfo.embedName = embedFileName;

            int ret = OpenBook(tempFileName, workBookInfo.embedName, password, ref workBookInfo);

            workBookInfo.outStream = outStream;

            this.xlsxBookInfo = workBookInfo;

            bookInfo = workBookInfo;

            return ret;
        }

        public int OpenBookEmbedEx(Stream outStream, Stream templateStream, out object bookInfo)
        {
            return OpenBookEmbedEx(outStream, templateStream, null, out bookInfo);
        }

        /// <summary>
        /// Stream template and stream output in a fresh info. The output stream is attached only
        /// after the private OpenBook returns.
        /// </summary>
        public int OpenBookEmbedEx(Stream outStream, Stream templateStream, string password, out object bookInfo)
        {
            bookInfo = null;
            if (templateStream == null)
            {
                SetError(ErrorNo.EmbedFile);
                return -1;
            }

            string embedFileName = GetTemporaryFileName();

            long orgPosition = templateStream.Position;
            byte[] bytes = new byte[(int)templateStream.Length];
            templateStream.Seek(0, SeekOrigin.Begin);
            templateStream.CopyTo(new MemoryStream(bytes));
            templateStream.Seek(orgPosition, SeekOrigin.Begin);

            try
            {
                // バイナリファイル生成
                using (var fs = new FileStream(embedFileName, FileMode.Create))
                {
                    // データ書込み
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                SetError(ErrorNo.Create);
                return -1;
            }

            string tempFileName = GetTemporaryFileName();

            XlsxBookInfo workBookInfo = new XlsxBookInfo();

            InitBookInfo(workBookInfo);

            workBookInfo.embedName = embedFileName;

            int ret = OpenBook(tempFileName, workBookInfo.embedName, password, ref workBookInfo);

            workBookInfo.outStream = outStream;

            this.xlsxBookInfo = workBookInfo;

            bookInfo = workBookInfo;

            return ret;
        }

        /// <summary>
        /// クローズメソッド
        /// </summary>
        /// <param name="closeMode">クローズモード(true：保存する、false：保存しない)</param>
        public void CloseBook(bool closeMode)
        {
            // closeMode is true to save before closing. This always acts on the primary book,
            // even if another book is current.
            CloseBook(closeMode, this.workBookInfo);
        }

        /// <summary>
        /// Closes the book behind a handle returned by an Ex method. A handle of another type makes
        /// the cast throw InvalidCastException, and null is passed on as a null info.
        /// </summary>
        public void CloseBookEx(bool closeMode, object bookInfo)
        {
            CloseBook(closeMode, (XlsxBookInfo)bookInfo);
        }

        /// <summary>
        /// Switches which book the other members act on. A null handle returns to the primary
        /// workBookInfo, and FileHandle is reported only if that field itself is null. Any other
        /// object is cast, so it must be an XlsxBookInfo from an Ex method.
        /// </summary>
        public void SelectBook(object bookInfo)
        {
            if (bookInfo == null)
            {
                if (this.workBookInfo == null)
                {
                    SetError(ErrorNo.FileHandle);
                    return;
                }

                this.xlsxBookInfo = this.workBookInfo;
            }
            else
            {
                this.xlsxBookInfo = (XlsxBookInfo)bookInfo;
            }
        }

        #region 印刷設定・シート操作

        /// <summary>
        /// 印刷設定メソッド
        /// </summary>
        /// <param name="pageMode">用紙サイズ</param>
        /// <param name="scale">拡大率</param>
        /// <param name="orientation">ページの向き</param>
        public void PageMode(int pageMode, int scale, int orientation, int headerMargin, int footerMargin)
        {
            // 出力可能通達チェック
            if (IsValid() == false)
                return;

            // 規定値中、規定値を要求している指定中に含まれていた場合は規定値を設定する。
            if (pageMode < 0)
                pageMode = (int)PaperSize.XlA4;
            // Negative values select A4 paper, scale 100 and 13 for each margin. orientation has
            // no default and is passed as given.
            if (scale < 0)
                scale = 100;
            if (headerMargin < 0)
                headerMargin = 13;
            if (footerMargin < 0)
                footerMargin = 13;

            // Defaults are applied before this check. Without a current sheet the call records
            // SheetNo and changes nothing.
            if (this.xlsxBookInfo.xlsxSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }
            bool result;

            // Page setup and margins are written in two calls. If the first fails, margins are not
            // touched; if the second fails, the new page setup stays in place.
            result = this.xlsxBookInfo.xlsxSheetData.SetPageSetup(pageMode, scale, orientation, 0);
            if (!result)
            {
                SetError(ErrorNo.Write);
                return;
            }

            // Header and footer margins are divided by 25.4, converting millimetres to inches, so
            // the default 13 becomes about 0.512. The other four arguments are -1.
            result = this.xlsxBookInfo.xlsxSheetData.SetPageMargins(-1, -1, -1, -1, headerMargin / 25.4, footerMargin / 25.4);

            if (!result)
            {
                SetError(ErrorNo.Write);
                return;
            }
        }

        /// <summary>
        /// シートを挿入するメソッド
        /// </summary>
        /// <param name="sheetCount">追加するシート数</param>
        /// <param name="insertPosition">挿入位置(現在のシート位置より取得)</param>
        public void AddSheet(int sheetCount, int insertPosition)
        {
            // 処理を行うかどうか判定
            //
            if (IsValid() == false)
                return;

            // Zero or negative counts are rejected with Param before anything is added.
            if (sheetCount <= 0)
            {
                SetError(ErrorNo.Param);
                return;
            }

            // Any negative position collapses to -1, which is passed unchanged to CreateNewSheet
            // for every new sheet rather than being offset by i.
            if (insertPosition < 0)
                insertPosition = -1;

            // A position past the end is clamped to the sheet count, measured before any sheet is
            // added.
            if (this.xlsxBookInfo.xlsxBookData.GetSheetCount() < insertPosition)
                insertPosition = this.xlsxBookInfo.xlsxBookData.GetSheetCount();

            ErrorNo result = ErrorNo.NoError;

            //
            // シート数分追加する
            //

            bool rc = false;

            // Known positions advance by i so the new sheets land in order: with insertPosition 2
            // and sheetCount 3, the calls use 2, 3 and 4. The loop stops at the first failed
            // CreateNewSheet, and Write is recorded.
            for (int i = 0; i < sheetCount; i++)
            {
                rc = this.xlsxBookInfo.xlsxBookData.CreateNewSheet(null,
                    insertPosition != -1 ? insertPosition + i : insertPosition, null);

                if (rc == false)
                {
                    break;
                }
            }

            if (rc == false)
            {
                result = ErrorNo.Write;
            }

            SetError(result);
        }

        /// <summary>
        /// シートを削除するメソッド
        /// </summary>
        /// <param name="sheetNo">削除するシート(先頭:0) </param>
        public void DeleteSheet(int sheetNo, int deleteCount)
        {
            // 出力可能通達チェック
            if (IsValid() == false)
                return;

            // The count is read once, before any deletion. Every later check and the final
            // current-sheet repair use this original value.
            int sheetCount = this.xlsxBookInfo.xlsxBookData.GetSheetCount();
            
            //
            // パラメータチェック
            //

            if (sheetNo < 0 || sheetNo >= sheetCount)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            //
            // 削除数が少ない場合は、デフォルトにする
            //
            if (deleteCount <= 0)
                deleteCount = 1;

            // At least one sheet must remain, and the run must end inside the book. With 5 sheets
            // and sheetNo 3, deleteCount 2 is allowed, while deleteCount 3 is a Param error.
            if (sheetCount == deleteCount || (sheetNo + deleteCount) > sheetCount)
            {
                SetError(ErrorNo.Param);
                return;
            }

            //
            // 削除数が実際のシート数より多い場合は、デフォルトにする。
            //

            deleteCount = Math.Min(sheetCount - sheetNo, deleteCount);

            ErrorNo result = ErrorNo.NoError;

            //
            // シートを削除する
            //

            for (int i = 0; i < deleteCount; i++)
            {
                // sheetNo stays the same after a successful delete, so each pass deletes whatever
                // sheet then holds that index. It advances only where SelectSheet returns null,
                // and that pass deletes nothing.
                XlsxSheetData sheetData = this.xlsxBookInfo.xlsxBookData.SelectSheet(sheetNo);

                if (sheetData == null)
                {
                    sheetNo++;
                    continue;
                }

                // A failed delete stops the loop and is reported as Param.
                if (!this.xlsxBookInfo.xlsxBookData.DeleteSheet(sheetNo, 1))
                {
                    result = ErrorNo.Param;
                    break;
                }
            }

            // 存在しないシートを指してしまったら、存在する
            // 一番最後のシートを対象にする

            if (this.xlsxBookInfo.sheetNo >= sheetCount - deleteCount)
            {
                // When the current index now lies past the end, it is pulled back to the last
                // remaining sheet: with 5 sheets, current sheet 4 and 2 deleted, it becomes 2. If
                // no sheet is found there, 0 is used instead.
                this.xlsxBookInfo.sheetNo = sheetCount - deleteCount - 1;

                XlsxSheetData sheetData =
                    this.xlsxBookInfo.xlsxBookData.SelectSheet(this.xlsxBookInfo.sheetNo);

                if (sheetData == null)
                {
                    this.xlsxBookInfo.sheetNo = 0;
                    sheetData =
                        this.xlsxBookInfo.xlsxBookData.SelectSheet(this.xlsxBookInfo.sheetNo);
                }

                this.xlsxBookInfo.xlsxSheetData = sheetData;
            }
            else
            {
                // Otherwise the same index is selected again so xlsxSheetData is refreshed. If
                // deleted sheets came before it, that index now holds whichever sheet occupies it
                // after the deletion.
                this.xlsxBookInfo.xlsxSheetData =
                    this.xlsxBookInfo.xlsxBookData.SelectSheet(this.xlsxBookInfo.sheetNo);
            }

            SetError(result);
        }

        /// <summary>
        /// シートをコピーするメソッド
        /// </summary>
        /// <param name="sheetNo">シートNO</param>
        /// <param name="insertPosition">コピーした位置</param>
        /// <param name="sheetName">シート名</param>
        public void CopySheet(int sheetNo, int insertPosition, String sheetName)
        {
            // 出力可能通達チェック
            if (IsValid() == false)
                return;

            //
            // ファイルモード時はコピー不可
            //

            if (this.streamMode == StreamMode.File)
            {
                // Copying is refused with Action when streamMode is StreamMode.File.
                SetError(ErrorNo.Action);
                return;
            }

            if (sheetNo < 0)
            {
                SetError(ErrorNo.Param);
                return;
            }

            // The source is passed to CopySheet by its name, taken from the sheet at sheetNo. An
            // index with no sheet gives a SheetNo error.
            XlsxSheetData workSheetData = this.xlsxBookInfo.xlsxBookData.SelectSheet(sheetNo);

            if (workSheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return;
            }

            ErrorNo result = ErrorNo.NoError;

            string orgSheetName = workSheetData.GetSheetName();

            // A null or empty name passes null to CopySheet. insertPosition goes through unchanged
            // in both branches.
            if (string.IsNullOrEmpty(sheetName))
            {
                if (!this.xlsxBookInfo.xlsxBookData.CopySheet(orgSheetName, null, insertPosition))
                {
                    result = ErrorNo.Copy;
                }

                SetError(result);
            }
            else
            {
                // Excel limits sheet names to 31 characters, so longer names are rejected with
                // Param before any copy is made.
                if (sheetName.Length > 31)
                {
                    SetError(ErrorNo.Param);
                    return;
                }

                if (!this.xlsxBookInfo.xlsxBookData.CopySheet(orgSheetName, sheetName, insertPosition))
                {
                    result = ErrorNo.Copy;
                }
                SetError(result);
            }
        }

        /// <summary>
        /// シート名取得メソッド
        /// </summary>
        /// <param name="sheetNo">シートNo</param>
        /// <returns>シート名</returns>
        public string SheetName2(int sheetNo)
        {
            // 出力可能通達チェック
            if (IsValid() == false)
                return "";

            // Returns an empty string when IsValid fails or no sheet exists at sheetNo, recording
            // SheetNo only in the second case. A successful lookup records nothing.
            XlsxSheetData sheetData = this.xlsxBookInfo.xlsxBookData.SelectSheet(sheetNo);

            if (sheetData == null)
            {
                SetError(ErrorNo.SheetNo);
                return "";
            }

            return sheetData.GetSheetName();
        }

        #endregion

        #endregion

    }
}
