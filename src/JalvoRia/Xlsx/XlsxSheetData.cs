/*
 * Keeps one worksheet of an xlsx book as a parsed XML model and performs sheet-level edits on it.
 * These include clip and paste of blocks, rows and columns through the book's shared clip buffer,
 * table and chart range shifts after inserts and deletes, style changes resolved to xf indexes,
 * row heights, column widths, printer settings, pictures and drawings, copying a sheet's related
 * parts, and placeholder clearing. Most work goes to worksheet and its sheetData, whose start/next
 * cursor drives the range scans. The book object owns zip entries, content types, style tables and
 * id counters, so it must be set before most calls. SetElementData writes the drawing,
 * relationships and sheet back.
 */
using System;
using JalvoRia.ExcelCreator;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// Per-sheet state used by every operation below. The constructors set only worksheet, so
    /// xlsxBookData, xmlsEntry, sheet and name are never assigned in this class. They must be
    /// filled in from outside before the methods that use them run. The fields are internal, so the
    /// book and drawing code read and replace them directly.
    /// </summary>
    class XlsxSheetData : XlsxDisposable
    {
        #region メンバー定義
        /// <summary>
        /// Owning book. It supplies entry lookup, relation types, style and string tables, shape
        /// and VML id counters, content types, and the single clip buffer that every clip and paste
        /// method here reads or replaces.
        /// </summary>
        internal XlsxBookData xlsxBookData;		// bookデータ
        /// <summary>
        /// Parsed sheet XML. It is created by GetElementData and released in Dispose. Nearly every
        /// method dereferences it or its sheetData, so it must be loaded before they are called.
        /// </summary>
        internal CT_worksheet worksheet;				// ワークシート
        internal CT_sheet sheet;						// シート
        /// <summary>
        /// Drawing model of the sheet. It is set by LoadRelationships for the first drawing
        /// relationship or by CreateDrawing. While it is null, GetDrawCount and GetDrawDataCount
        /// return 0 and the image helpers return false or null.
        /// </summary>
        internal XlsxDrawing xlsxDrawing;				// ドローイング
        internal XlsxComments xlsxComments;				// コメント
        /// <summary>
        /// Placeholder definitions gathered by ClearVarName. They are read back through
        /// GetVarIndexPosition and GetVarNameDef.
        /// </summary>
        internal XlsxVarName varName = new XlsxVarName();
        /// <summary>
        /// The sheet part itself. LoadRelationships and CreateRelationFile derive the .rels path
        /// from its full name, and SetElementData writes the sheet model into it.
        /// </summary>
        internal XmlsEntry xmlsEntry;					// ワークシートのエントリ
        /// <summary>
        /// The sheet's .rels part. It stays null until LoadRelationships finds it or
        /// CreateRelationFile adds one. SetElementData writes relationships only when both this and
        /// sheetRelationships are set.
        /// </summary>
        internal XmlsEntry relsXmlsEntry;				// リレーションシップエントリ
        /// <summary>
        /// Relationship of this sheet as held on the book side.
        /// </summary>
        internal CT_Relationship myOwnRelationship;		// 自身のRelationship(BookData参照)
        /// <summary>
        /// Parsed relationships of the sheet. The r:id values on pageSetup and drawing name entries
        /// in it, and TableModify and GetPrinterSettingsBin walk or search it.
        /// </summary>
        internal CT_Relationships sheetRelationships;	// シートのRelationships

        /// <summary>
        /// Bit flags that GetRelationType ORs in by ref for each relationship type met in
        /// LoadRelationships. Other methods pass a local variable instead, so only loading changes
        /// this field.
        /// </summary>
        internal uint validEntryFlags;					// エントリ有効フラグ
        /// <summary>
        /// Current sheet name. SetSheetName passes it to the book's rename as the old name.
        /// </summary>
        internal string name = "";						// シート名
        /// <summary>
        /// Handed to the formula address change in BlockPaste as its last argument. It is read and
        /// set through GetChangeRefSheetFlg and SetChangeRefSheetFlg.
        /// </summary>
        internal bool isChangeRefSheet;					// 参照しているシート名を変更したか
        /// <summary>
        /// Forwarded to worksheet.SetMergeCell on every merge call. When true, BlockPaste also runs
        /// SetMergeCell over the whole pasted area with deleteThisData set, before the clipped
        /// merges are added.
        /// </summary>
        internal bool mergeCellAreaCheckMode = true;	// 結合セルの範囲チェックモード
        #endregion
        public XlsxSheetData()
		{

        }
        /// <summary>
        /// Parses the sheet straight from the entry. xmlsEntry is not set here, so the writing and
        /// relationship methods still need it assigned afterwards.
        /// </summary>
        public XlsxSheetData(XmlsEntry entry)
 		{
            GetElementData(entry);
		}
        /// <summary>
        /// Follows the dispose pattern. The disposed flag turns repeated calls into no-ops. Only an
        /// explicit dispose (disposing true) disposes the worksheet model and drops the drawing,
        /// comments and relationships references, so the object is unusable after it.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// 既に開放されていたら、何もしない
			if (disposed)
			{
				return;
			}

			// 開放される
			if (disposing == true)
			{
                // マネージ リソースを開放する
                if (worksheet != null)
                {
                    worksheet.Dispose();
                    worksheet = null;
                }
                xlsxDrawing = null;
                xlsxComments = null;
                sheetRelationships = null;
			}
            disposed = true;
			return;
		}
        internal bool GetElementData(XmlsEntry entry)
        {
            // ワークシート取得
            worksheet = new CT_worksheet(null, entry);
            // Always returns true. The worksheet is built with a null parent from the entry's
            // content.
            return true;
        }
        /// <summary>
        /// 設定
        /// </summary>
        /// <returns></returns>
        internal bool SetElementData(XmlsEntry entry)		// 書込み sync to 内部モデル
        {
            // Writes in three steps: the drawing part, then the .rels part, then the sheet. Only
            // the sheet write decides the result. The sheet goes into xmlsEntry, while the
            // namespace is taken from the entry argument. false means no worksheet is loaded, even
            // if the drawing and relationships were already written.
            if (xlsxDrawing != null)
            {
                xlsxDrawing.SetElementData(xlsxDrawing.xmlsEntry, xlsxDrawing.xmlsEntry.xlsxXml, xlsxDrawing.xmlsEntry.xlsxXml.namespaceURI);
            }
            if (relsXmlsEntry != null && sheetRelationships != null)
            {
                // リレーションシップ記述
                sheetRelationships.SetElementData(relsXmlsEntry, relsXmlsEntry.xlsxXml, relsXmlsEntry.xlsxXml.namespaceURI);
            }
            if (worksheet != null)
            {
                // ワークシート記述
                return worksheet.SetElementData(xmlsEntry, xmlsEntry.xlsxXml, entry.xlsxXml.namespaceURI);
            }
            return false;
        }
        /// <summary>
        /// シートのリレーションファイルの読込み
        /// </summary>
        /// <returns></returns>
        internal bool LoadRelationships(int index)
        {
            // Cleared first, so a lookup that fails leaves relsXmlsEntry null. sheetRelationships
            // keeps its previous value in that case.
            relsXmlsEntry = null;
            // The .rels name comes from the sheet part's full name, so xmlsEntry must be set
            // before this call.
            InternalFileName internalFileName = new InternalFileName(xmlsEntry.fullName);
            // ファイル名作る
            string relationShipFileName = internalFileName.GetRelationsipsFileName();
            XmlsEntry entry = xlsxBookData.SearchEntry(null, relationShipFileName);
            if (entry == null)
            {
                // No relationships part exists: nothing below runs and the drawing stays unloaded.
                return false;
            }
            relsXmlsEntry = entry;
            sheetRelationships = new CT_Relationships(relsXmlsEntry.xlsxXml.reader, null);
            XlsxBookData xlsx = xlsxBookData;
            // リレーションシップに記述されている部分の存在の確認
            int cnt = sheetRelationships.GetMainChildCount();
            for (int i = 0; i < cnt; i++)
            {
                // Each relationship node is cast directly, so every child of the relationships
                // model must be a CT_Relationship.
                CT_Relationship relationship = (CT_Relationship)sheetRelationships.mainNodeList[i];
                // ファイル有無チェック
                relationship.xmlsEntry = xlsx.SearchEntry(null, XlsxShared.RootPathConvert(relationship.Target.value, false));

                // リレーションシップの種別読込み
                XlsxRelationType relType = xlsx.GetRelationType(relationship.Type.value, ref validEntryFlags);
                if (relType == XlsxRelationType.Drawing)
                {
                    // ドローイングが設定されているときの処理
                    if (xlsxDrawing == null)
                    {
                        // 描画
                        xlsxDrawing = new XlsxDrawing(relationship.xmlsEntry.xlsxXml.reader);
                        xlsxDrawing.xlsxBookData = xlsxBookData;
                        xlsxDrawing.xmlsEntry = relationship.xmlsEntry;
                        xlsxDrawing.xmlsEntry.xlsxXml.isStrict = xlsxBookData.isStrict;
                        // 内部モデル生成
                        xlsxDrawing.LoadRelationships();
                        xlsxDrawing.LoadDrawTableAll();
                        // 描画データ中のIdで最大のものを記憶する
                        int drawCnt = GetDrawCount();
                        xlsxDrawing.maxId = 0;
                        for (index = 0; index < drawCnt; index++)
                        {
                            XlsxDrawValue drawValue = GetDrawValue(index);
                            if (drawValue != null)
                            {
                                if (xlsxDrawing.maxId < drawValue.id)
                                {
                                    xlsxDrawing.maxId = drawValue.id;
                                }
                            }
                        }
                    }
                }
            }
            // Returns true whenever the .rels part exists, whether or not a drawing was found.
            return true;
        }
        
        internal bool CellClip(int sx, int sy)
        {
            // A one-cell clip is a 1x1 block clip, so it also replaces whatever the book's clip
            // buffer held before.
            return BlockClip(sx, sy, 1, 1);
        }
        internal bool CellPaste(int sx, int sy)
        {
            // Pastes the whole buffered block, whatever its size. It fails unless the buffer is in
            // Block mode.
            return BlockPaste(sx, sy);
        }


        /// <summary>
        /// 行切り取り
        /// </summary>
        /// <param name="sy"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        internal bool RowClip(int sy, int count)
        {
            // Rejects a negative start row and counts below 1. ey is the last row, so sy 4 with
            // count 3 covers rows 4..6. Rows past 1048575, the last zero-based row of an xlsx
            // sheet, fail.
            if (sy < 0 || count < 1)
                return false;
            int ey = sy + count - 1;
            if (ey > 1048575)
                return false; // 範囲外
            XlsxClipData clip = xlsxBookData.clipData;
            // Clips every cell of the rows across all 16384 columns. This clears the buffer and
            // records sy and ycnt, so the row copies below must be added after it.
            BlockClip(0, sy, 16384, count);

            for (; sy <= ey; sy++)
            {
                // Rows with no entry are skipped, so rowList holds only existing rows. Each one is
                // added as a new CT_row filled by Copy, not the sheet's own object.
                CT_row row = worksheet.sheetData.SelectRow(sy, false);
                if (row != null)
                {
                    CT_row cloneRow = new CT_row();
                    cloneRow.Copy(row);
                    clip.rowList.Add(cloneRow);
                }
            }
            // Set last because BlockClip left the mode at Block. RowPaste accepts only Row mode.
            clip.clipMode = ClipMode.Row;
            return true;
        }
        /// <summary>
        /// 行貼り付け
        /// </summary>
        /// <param name="sy"></param>
        /// <returns></returns>
        internal bool RowPaste(int sy)
        {
            // Restores clipped rows at sy in four steps. It clears the target cells, removes the
            // target rows, recreates the rows from the clipped copies, and then pastes the cells
            // and merges through BlockPaste.
            XlsxClipData clip = xlsxBookData.clipData;
            if (clip.clipMode != ClipMode.Row)
            {
                return false;
            }
            // Clears cells in the target rows first. Then each target row is removed, going from
            // the last row to the first, so the clipped rows are recreated below into an emptied
            // range.
            BlockClear(0, sy, 16383, clip.ycnt);
            // 行削除
            for (int i = clip.ycnt - 1; i >= 0; i--)
            {
                RemoveRow(sy + i);
            }

            for (int i = 0; i < clip.rowList.Count; i++)
            {
                if (clip.rowList[i] != null)
                {
                    // Each row keeps its offset from the clipped top. For example, rows clipped
                    // from 10, a row at 12 and a paste at 30 give row 32. Null entries in rowList
                    // are skipped.
                    int pasteSy = clip.rowList[i].ry - clip.sy + sy;
                    worksheet.sheetData.CreateRow(pasteSy, clip.rowList[i]);
                }
            }
            // セルを設定してから結合セルを貼り付ける
            clip.clipMode = ClipMode.Block;
            bool result = BlockPaste(0, sy);
            clip.clipMode = ClipMode.Row;
            return result;
        }
        internal bool RowInsert(int sy, int count)
        {
            // Forwarded to sheetData, which shifts the rows.
            return worksheet.sheetData.RowInsert(sy, count);
        }
        internal bool RowDelete(int sy, int count, bool condense = true)
        {
            // condense is passed through unchanged to sheetData.
            return worksheet.sheetData.RowDelete(sy, count, condense);
        }


        /// <summary>
        /// 列切り取り
        /// </summary>
        /// <param name="sx"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        internal bool ColumnClip(int sx, int count)
        {
            // Rejects a negative start column and counts below 1. ex is the last column, so sx 2
            // with count 3 covers columns 2..4.
            if (sx < 0 || count < 1)
                return false;
            int ex = sx+count-1;
            XlsxClipData clip = xlsxBookData.clipData;
            // Clips the cells of the columns over all 1048576 rows. This clears the buffer and
            // records sx and xcnt, so the column keys below must be added after it.
            BlockClip(sx, 0, count, 1048576);
            for(; sx <= ex; sx++)
            {
                CT_col col = SelectColumn(sx);
                if (col != null)
                {
                    // Each existing column definition becomes a one-column key holding its style
                    // index and width. Missing attributes leave the key's defaults. A value that
                    // fails to parse becomes 0, because TryParse sets its out value on failure.
                    ColumnKey columnKey = new ColumnKey();
                    columnKey.min = columnKey.max = sx;
                    if (XlsxBaseAttr.IsValid(col.style))
                        int.TryParse(col.style.value, out columnKey.style);
                    if (XlsxBaseAttr.IsValid(col.width))
                        double.TryParse(col.width.value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out columnKey.width);
                    clip.colList.Add(columnKey);
                }
            }
            // Set last because BlockClip left the mode at Block. ColumnPaste accepts only Column
            // mode.
            clip.clipMode = ClipMode.Column;
            return true;
        }
        /// <summary>
        /// 列貼り付け
        /// </summary>
        /// <param name="sx"></param>
        /// <returns></returns>
        internal bool ColumnPaste(int sx)
        {
            // Restores clipped columns at sx in three steps: cells and merges through BlockPaste,
            // then a key over the whole width, then the copied column definitions. The method
            // returns only the BlockPaste result.
            XlsxClipData clip = xlsxBookData.clipData;
            if (clip.clipMode != ClipMode.Column)
            {
                return false;
            }

            // BlockPaste runs only in Block mode, so the mode is switched for that call and then
            // restored to Column, so the columns can be pasted again.
            clip.clipMode = ClipMode.Block;
            bool result = BlockPaste(sx, 0);
            clip.clipMode = ClipMode.Column;

            // 列を設定
            ColumnKey columnKey = new ColumnKey();
            // The key spans sx..sx+xcnt-1 with deleteThisData set and goes through CreateColumn
            // before the copied definitions. For example, 3 clipped columns pasted at 10 give
            // columns 10..12.
            columnKey.min = sx;
            columnKey.max = sx + clip.xcnt - 1;
            columnKey.deleteThisData = true;
            CreateColumn(columnKey);

            for(int i = 0; i < clip.colList.Count; i++)
            {
                if (clip.colList[i] != null)
                {
                    // Each stored key is moved to the target only for the CreateColumn call and
                    // then put back. For example, columns clipped at 5, a key at 6 and a paste at
                    // 10 give 11, and the key returns to 6 afterwards, so later pastes start from
                    // the same source positions.
                    int srcx = clip.colList[i].min;
                    clip.colList[i].min = srcx - clip.sx + sx;
                    clip.colList[i].max = srcx - clip.sx + sx;
                    CreateColumn(clip.colList[i]);
                    clip.colList[i].min = srcx;
                    clip.colList[i].max = srcx;
                }
            }
            return result;
        }
        internal bool ColumnInsert(int sx, int count)
        {
            // Forwarded to sheetData, which shifts the columns.
            return worksheet.sheetData.ColumnInsert(sx, count);
        }
        internal bool ColumnDelete(int sx, int count, bool condense = true)
        {
            // condense is passed through unchanged to sheetData.
            return worksheet.sheetData.ColumnDelete(sx, count, condense);
        }
        
        //################################################
        // ■テーブル操作
        //################################################
        internal bool TableModify(int sx, int xModifyCount, int sy, int yModifyCount)
        {
            // Shifts table and chart ranges after rows or columns change at sx or sy. A positive
            // count means insert and a negative count means delete. For drawings, each linked
            // chart's addresses are moved. For tables, the ref, the autoFilter ref and the column
            // list are rewritten, and a table the change removes entirely is deleted with its part
            // and relationship.
            XlsxBookData xlsx = xlsxBookData;
            // sheetRelationships must be loaded, because the method reads its count directly.
            CT_Relationships relationships = sheetRelationships;
            int cnt = relationships.GetMainChildCount();
            // リストが途中で変わることがあるので、最後のリレーションシップから処理する
            int tableIndex = 0;
            // Walks from the last relationship to the first, because a deleted table's
            // relationship is removed by index inside the loop. Removing at tableIndex then leaves
            // the entries still to visit, all below it, in place.
            for (tableIndex = (cnt - 1); tableIndex >= 0; tableIndex--)
            {
                CT_Relationship relationship = (CT_Relationship)relationships.mainNodeList[tableIndex];
                // A local flag word is used here because only the type is needed. The sheet's own
                // validEntryFlags stays unchanged.
                uint validEntryFlags = 0;
                XlsxRelationType relType = xlsx.GetRelationType(relationship.Type.value, ref validEntryFlags);
                if (relType == XlsxRelationType.Drawing)
                {
                    // ドローイングがない時には、何もしない
                    if (xlsxDrawing == null || xlsxDrawing.drawingRelationships == null)
                    {
                        continue;
                    }
                    // ドローイングの中のチャートに関する処理をする
                    CT_Relationships drawingRelationships = xlsxDrawing.drawingRelationships;
                    int dwgbelrelcnt = drawingRelationships.GetMainChildCount();
                    for (int i = 0; i < dwgbelrelcnt; i++)
                    {
                        CT_Relationship dwgbelrel = (CT_Relationship)drawingRelationships.mainNodeList[i];
                        XmlsEntry xmlsEntry = xlsx.SearchEntry(null, XlsxShared.RootPathConvert(dwgbelrel.Target.value, false));
                        uint validEntryFlags1 = 0;
                        XlsxRelationType dwgRelType = xlsx.GetRelationType(dwgbelrel.Type.value, ref validEntryFlags1);
                        // Only chart parts that exist in the book are changed. Other drawing
                        // targets, such as images, are passed over.
                        if (xmlsEntry != null && dwgRelType == XlsxRelationType.Chart)
                        {
                            DirectChangeChart change = new DirectChangeChart();
                            // Each direction and sign is a separate call. Inserts and deletes put
                            // the count in different argument slots, and deletes pass it made
                            // positive. For example, yModifyCount -3 passes 3 in the delete slot,
                            // and a zero count makes no call.
                            if (yModifyCount > 0)
                            {
                                change.ChangeCtrlAddress(xmlsEntry, xlsxBookData, worksheet.ownSheetIndex, 0, sy, 0, 0, 0, yModifyCount, true);
                            }
                            if (yModifyCount < 0)
                            {
                                change.ChangeCtrlAddress(xmlsEntry, xlsxBookData, worksheet.ownSheetIndex, 0, sy, 0, -yModifyCount, 0, 0, true);
                            }
                            if (xModifyCount > 0)
                            {
                                change.ChangeCtrlAddress(xmlsEntry, xlsxBookData, worksheet.ownSheetIndex, sx, 0, 0, 0, xModifyCount, 0, true);
                            }
                            if (xModifyCount < 0)
                            {
                                change.ChangeCtrlAddress(xmlsEntry, xlsxBookData, worksheet.ownSheetIndex, sx, 0, -xModifyCount, 0, 0, 0, true);
                            }
                        }
                    }
                }
                if (relType == XlsxRelationType.Table)
                {
                    // The table part is looked up from the relationship target. A missing part is
                    // skipped.
                    XmlsEntry entry = xlsx.SearchEntry(null, XlsxShared.RootPathConvert(relationship.Target.value, false));
                    if (entry != null)
                    {
                        bool deletedEntry = false;
                        // Each call parses the table anew from the part's stored bytes, skipping
                        // comments and processing instructions. The namespace is taken from the
                        // reader.
                        XmlReaderSettings set = new System.Xml.XmlReaderSettings();
                        set.IgnoreComments = true;                  // コメントを無視する
                        set.IgnoreProcessingInstructions = true;    // プロセシング命令を無視する
                        entry.xlsxXml.reader = XmlReader.Create(new MemoryStream(entry.fileData), set);
                        entry.xlsxXml.Attach();
                        entry.xlsxXml.namespaceURI = entry.xlsxXml.reader.NamespaceURI;
                        CT_table table = new CT_table(entry.xlsxXml.reader, null);
                        bool isModified = false;
                        // テーブルの範囲を修正し、テーブルの拡張機能も修正する
                        int tsx = -1, tsy = -1, twx = -1, tey = -1, tex = -1, tsv = -1, tev = -1;
                        int modifyRow = 0;
                        if (table.reference.value != null)
                        {
                            string reference = table.reference.value;
                            if (!XlsxShared.A1toXYW(reference, ref tsx, ref tsv, ref twx, ref tey, ref tex, ref tev))
                            {
                                tsx = -1;
                            }
                            // Results of ChangeAddressRef are read here as follows: 1 means the
                            // ref changed and 2 means the table has to be deleted. Any other value
                            // leaves the table as it is.
                            int changeResult = 0;
                            // テーブル範囲を超える範囲に挿入はないが、参照範囲がテーブル範囲のすべてを包含している場合もある
                            if (yModifyCount > 0)
                            {
                                // Rows are handled before columns, so the column step works on the
                                // ref text the row step may already have changed.
                                changeResult = FormulaCtrl.ChangeAddressRef(0, sy, 0, 0, 0, yModifyCount, ref reference);
                            }
                            if (yModifyCount < 0)
                            {
                                changeResult = FormulaCtrl.ChangeAddressRef(0, sy, 0, -yModifyCount, 0, 0, ref reference);
                            }
                            // テーブルを削除しなければならないか
                            if (changeResult == 2)
                            {
                                deletedEntry = true;
                            }
                            if (changeResult == 1)
                            {
                                // The new ref is stored and the table is marked for writing. The
                                // autoFilter ref, when present, is moved the same way, so filter
                                // and table stay aligned.
                                table.reference.value = reference;
                                isModified = true;
                                // オートフィルタが使われているか？
                                if (table.autoFilter != null && table.autoFilter.reference.value != null)
                                {
                                    if (yModifyCount > 0)
                                    {
                                        modifyRow = FormulaCtrl.ChangeAddressRef(0, sy, 0, 0, 0, yModifyCount, ref table.autoFilter.reference.value);
                                    }
                                    if (yModifyCount < 0)
                                    {
                                        modifyRow = FormulaCtrl.ChangeAddressRef(0, sy, 0, -yModifyCount, 0, 0, ref table.autoFilter.reference.value);
                                    }
                                }
                            }
                            // Reset so a row result cannot trigger the column branches below.
                            changeResult = 0;
                            // テーブル範囲を超える範囲に挿入はないが、参照範囲がテーブル範囲のすべてを包含している場合もある
                            if (xModifyCount > 0)
                            {
                                changeResult = FormulaCtrl.ChangeAddressRef(sx, 0, 0, 0, xModifyCount, 0, ref reference);
                            }
                            if (xModifyCount < 0)
                            {
                                changeResult = FormulaCtrl.ChangeAddressRef(sx, 0, -xModifyCount, 0, 0, 0, ref reference);
                            }
                            // テーブルを削除しなければならないか
                            if (changeResult == 2)
                            {
                                deletedEntry = true;
                            }
                            if (changeResult == 1)
                            {
                                table.reference.value = reference;
                                isModified = true;
                                // オートフィルタが使われているか？
                                if (table.autoFilter != null && table.autoFilter.reference.value != null)
                                {
                                    if (xModifyCount > 0)
                                    {
                                        modifyRow = FormulaCtrl.ChangeAddressRef(sx, 0, 0, 0, xModifyCount, 0, ref table.autoFilter.reference.value);
                                    }
                                    if (xModifyCount < 0)
                                    {
                                        modifyRow = FormulaCtrl.ChangeAddressRef(sx, 0, -xModifyCount, 0, 0, 0, ref table.autoFilter.reference.value);
                                    }
                                }
                                // For a column delete, the table columns whose sheet column lies
                                // in sx..sx+count-1 form one run starting at activeIndex. For
                                // example, a table from column 2 with 5 columns and 2 columns
                                // deleted at 3: indexes 1 and 2 are removed and count becomes "3".
                                if (table.tableColumns != null && xModifyCount < 0)
                                {
                                    // 範囲指定の列削除の場合
                                    int activeIndex = -1;
                                    int resetCount = 0;
                                    int columnCnt = table.tableColumns.GetMainChildCount();
                                    int deleteColCnt = -xModifyCount;
                                    for (int i = 0; i < columnCnt; i++)
                                    {
                                        if (tsx + i >= sx)
                                        {
                                            CT_tableColumn tableColumn = (CT_tableColumn)table.tableColumns.mainNodeList[i];
                                            if (tsx + i < sx + deleteColCnt)
                                            {
                                                if (activeIndex < 0)
                                                {
                                                    activeIndex = i;
                                                }
                                                resetCount++;
                                            }
                                        }
                                    }
                                    if (resetCount != 0)
                                    {
                                        table.tableColumns.RemoveChild(activeIndex, resetCount);
                                        table.tableColumns.count.value = table.tableColumns.GetMainChildCount().ToString();
                                    }
                                }
                                // 範囲で列挿入の場合
                                if (table.tableColumns != null && xModifyCount > 0 && tsx < sx && sx <= twx)
                                {
                                    int columnCnt = table.tableColumns.GetMainChildCount();
                                    int insertColCnt = xModifyCount;
                                    int serialNo = -1;
                                    for (int i = 0; i < columnCnt; i++)
                                    {
                                        CT_tableColumn tableColumn = (CT_tableColumn)table.tableColumns.mainNodeList[i];
                                        int id = 0;
                                        int.TryParse(tableColumn.id.value, out id);
                                        if (id > serialNo)
                                        {
                                            serialNo = id;
                                        }
                                    }
                                    for (int i = 0; i < insertColCnt; i++)
                                    {
                                        CT_tableColumn insertColumn = new CT_tableColumn();
                                        insertColumn.SetParent(table.tableColumns, "tableColumn");
                                        serialNo++;
                                        insertColumn.id.value = string.Format("{0}", serialNo);
                                        // The name is 列 followed by the new id. It is also written
                                        // as a string into the header row cell of the new column.
                                        insertColumn.name.value = string.Format("列{0}", serialNo);

                                        insertColumn.LearnAttribute("id", null, insertColumn.id, false);
                                        insertColumn.LearnAttribute("name", null, insertColumn.name, false);

                                        // The new column is placed at the same offset inside the
                                        // table as the sheet column. For example, a table starting
                                        // at 2 with an insert at 4 puts the first new entry at
                                        // index 2.
                                        table.tableColumns.AddChild(insertColumn, sx - tsx + i);
                                        WriteValue(sx + i, tsv, -1, insertColumn.name.value);
                                    }
                                    // The count attribute is recalculated from the children after
                                    // each insert or delete.
                                    table.tableColumns.count.value = table.tableColumns.GetMainChildCount().ToString();
                                }
                            }
                        }
                        // Only a table whose ref changed is serialised back into its part.
                        if (isModified)
                        {
                            table.SetElementData(entry, entry.xlsxXml, entry.xlsxXml.namespaceURI);
                        }
                        table = null;
                        // A deleted table loses its content-type override, its relations and its
                        // zip entry. Its relationship is then removed from the sheet and the
                        // relationships are marked modified. tableIndex is still valid here
                        // because of the backward walk.
                        if (deletedEntry)
                        {
                            xlsxBookData.RemoveOverride(entry.fullName);
                            InternalFileName internalFileName = new InternalFileName(entry.fullName);
                            string relSerial = internalFileName.GetRelationsipsFileName();
                            xlsxBookData.DeleteRelation(internalFileName);
                            // 元データ削除領域の回収（可能性有り）
                            entry.fileData = null;
                            xlsxBookData.baseXlsxZip.Remove(entry);
                            // テーブルが削除される場合は、リレーションシップを削除する
                            relationships.mainNodeList[tableIndex] = null;
                            relationships.mainNodeList.RemoveAt(tableIndex);
                            relationships.SetModify();
                        }
                    }
                }
            }
            // Always returns true. A missing table part or an unparsable ref only skips that
            // relationship.
            return true;
        }
        internal bool TableRowInsert(int sy, int count)
        {
            // These wrappers choose the sign: inserts pass the count as it is and deletes pass its
            // negative. Rows use only sy and columns use only sx.
            return TableModify(0, 0, sy, count);
        }
        internal bool TableRowDelete(int sy, int count)
        {
            return TableModify(0, 0, sy, -count);
        }
        internal bool TableColumnInsert(int sx, int count)
        {
            return TableModify(sx, count, 0, 0);
        }
        internal bool TableColumnDelete(int sx, int count)
        {
            return TableModify(sx, -count, 0, 0);
        }


        //################################################
        // ■矩形領域
        //################################################


        internal bool BlockClip(int sx, int sy, int xCount, int yCount)
        {
            // Rejects negative starts and counts below 1. The last column and row are sx+xCount-1
            // and sy+yCount-1, so sx 1, sy 2 with 3 by 2 covers columns 1..3 and rows 2..3.
            if (sx < 0 || sy < 0 || xCount < 1 || yCount < 1)
                return false;
            int ex = sx + xCount - 1;
            int ey = sy + yCount - 1;
            // 16383 and 1048575 are the last zero-based column and row of an xlsx sheet. A block
            // reaching past either fails before the buffer is touched.
            if (ex > 16383 || ey > 1048575)
                return false; // 範囲外
            XlsxClipData clip = xlsxBookData.clipData;

            // The buffer is cleared and refilled, so each clip replaces the previous one for the
            // whole book. sheetId records the source sheet.
            clip.Clear();
            clip.sheetId = worksheet.ownSheetIndex;
            clip.sx = sx;
            clip.sy = sy;
            clip.xcnt = xCount;
            clip.ycnt = yCount;
            // The loop relies on next returning existing cells in ascending rows. It stops at the
            // first row past ey and skips cells outside the columns. sx and sy are reused as the
            // cursor position.
            bool next = start(clip.sx, clip.sy);
            int maxSharedIndex = worksheet.sheetData.maxSharedIndex;
            // One mark per shared formula index. A cell with rsx >= 0 sets the mark for its index.
            // Indexes above maxSharedIndex are not looked at.
            char[] checkIndex = new char[maxSharedIndex + 1];
            while (next)
            {
                CT_row row = null;
                CT_c cell = null;
                next = this.next(ref sx, ref sy, ref row, ref cell);
                if (next == false || sy > ey)
                    break;
                if (sx >= clip.sx && sx <= ex)
                {
                    CT_c clipCell = new CT_c();
                    clipCell.Copy(cell);
                    clip.blockList.Add(clipCell);
                    // 共有数式参照型式を仕分けする
                    if (cell.f != null && cell.f.internalsi >= 0 && cell.f.internalsi <= maxSharedIndex)
                    {
                        // 無条件に基数になる
                        if (cell.f.rsx >= 0)
                        {
                            checkIndex[cell.f.internalsi] = (char)1;
                        }
                        // まだ参照型式が登録されていないときは、
                        if (checkIndex[cell.f.internalsi] != 1)
                        {
                            CT_c baseCell = xlsxBookData.GetSharedFomulaBase(worksheet.ownSheetIndex, cell.f.internalsi);
                            if (baseCell != null && baseCell.f.formulaCtrl.isModify)
                            {
                                baseCell.f.FlashString();
                                baseCell.f.LoadCtrlString();
                            }
                            ExpandSharedFormula(clipCell, baseCell, false);
                        }
                    }
                }
            }
            // 結合セル
            int mergeCount = GetMergeCellCount();
            if (mergeCount > 0)
            {
                int mx, my, mex, mey;
                mx = clip.sx;
                // mex and mey are one past the clip, so the overlap test and clamping use them as
                // exclusive bounds. For example, a clip over columns 2..4 (mex 5) and a merge over
                // 1..3 gives 2..3, stored as 0..1.
                mex = mx + clip.xcnt;
                my = clip.sy;
                mey = my + clip.ycnt;
                for (int i = 0; i < mergeCount; i++)
                {
                    int osx, osy, oex, oey;
                    osx = osy = oex = oey = -1;
                    GetMergeCell(i, ref osx, ref osy, ref oex, ref oey);
                    if (oex >= mx && osx < mex && oey >= my && osy < mey)
                    {
                        if (osx < mx) osx = mx;
                        if (osy < my) osy = my;
                        if (oex >= mex) oex = mex - 1;
                        if (oey >= mey) oey = mey - 1;
                        RectArea rect = new RectArea();
                        rect.sx = osx - mx;
                        rect.ex = oex - mx;
                        rect.sy = osy - my;
                        rect.ey = oey - my;
                        clip.mergeList.Add(rect);
                    }
                }
            }
            // Block mode marks the buffer as pasteable by BlockPaste. RowClip and ColumnClip
            // change the mode again after this call.
            clip.clipMode = ClipMode.Block;
            return true;
        }
        /// <summary>
        /// ブロッククリヤ
        /// </summary>
        /// <param name="sx"></param>
        /// <param name="sy"></param>
        /// <param name="xCount"></param>
        /// <param name="yCount"></param>
        /// <returns></returns>
        internal bool BlockClear(int sx, int sy, int xCount, int yCount)
        {
            // Rejects negative starts, counts below 1, and areas reaching past column 16383 or row
            // 1048575.
            if (sx < 0 || sy < 0 || xCount < 1 || yCount < 1)
                return false;
            int ex = sx + xCount - 1;
            int ey = sy + yCount - 1;
            if (ex > 16383 || ey > 1048575)
                return false; // 範囲外

            int osx = -1;
            int osy = -1;
            bool next = start(sx, sy);
            List<CT_c> cellList = new List<CT_c>();
            // Calc chain entries for the area are cleared before any cell goes.
            xlsxBookData.CalcChainClear(worksheet, sx, sy, ex, ey);
            CT_row row = null;
            while (next)
            {
                CT_c cell = null;
                // Cells in range are only collected during the scan. Removal happens after it, so
                // the cursor walks an unchanged row list.
                next = this.next(ref osx, ref osy, ref row, ref cell);
                if (next == false || osy > ey)
                    break;
                if (osx >= sx && osx <= ex)
                {
                    cellList.Add(cell);
                }
            }
            row = null;
            // Removes cells in reverse scan order. The row is looked up again only when the next
            // cell is on a different row, and a row that no longer exists is skipped.
            for (int i = cellList.Count - 1; i >= 0; i--)
            {
                osx = cellList[i].rx;
                osy = cellList[i].ry; // row位置データの取り出し
                if (row == null || row.ry != osy)
                {	// 新しく見る行か？
                    row = SelectRow(osy, false);
                }
                if (row != null)
                {
                    row.RemoveCell(osx);
                }
            }
            cellList.Clear();
            return true;
        }
        /// <summary>
        /// Pastes the buffered block with its corner at sx, sy. It clears the target, recreates
        /// each clipped cell at the same offset, moves the formulas in the pasted area, and then
        /// sets merges. Nothing changes unless the mode is Block and the block fits.
        /// </summary>
        internal bool BlockPaste(int sx, int sy)
        {
            XlsxClipData clip = xlsxBookData.clipData;
            if (clip.clipMode != ClipMode.Block)
            {
                return false;
            }
            // The last pasted column and row must stay within 16383 and 1048575. For example, a
            // 3-column clip pasted at column 16382 would end at 16384 and fails.
            if (sx + clip.xcnt - 1 > 16383)
            {
                return false;
            }
            if (sy + clip.ycnt - 1 > 1048575)
            {
                return false;
            }
            int osx = -1;
            int osy = -1;
            BlockClear(sx, sy, clip.xcnt, clip.ycnt);
            // 可変セル
            CT_row row = null;
            for (int i = 0; i < clip.blockList.Count; i++)
            {
                CT_c srcCell = clip.blockList[i];
                // Each cell keeps its offset from the clip corner. For example, a clip at (2,5), a
                // cell at (3,6) and a paste at (10,20) give (11,21). Rows are created on demand
                // and reused while consecutive cells share one.
                osx = clip.blockList[i].rx-clip.sx + sx;
                osy = clip.blockList[i].ry-clip.sy + sy;
                if (row == null || row.ry != osy)
                {	// 新しく見る行か？
                    row = SelectRow(osy, true);
                }
                CT_c newCell = row.CreateCell(osx, clip.blockList[i],true);
            }
            // 貼り付けの共有数式参照型式を再設定する
            int ex = sx + clip.xcnt - 1;
            int ey = sy + clip.ycnt - 1;
            // A second pass goes over the pasted area and moves every formula found there by the
            // paste offset.
            bool next = start(sx, sy);
            while (next)
            {
                CT_row tmprow = null;
                CT_c cell = null;
                next = this.next(ref osx, ref osy, ref tmprow, ref cell);
                if (next == false || osy > ey)
                    break;
                if (osx >= sx && osx <= ex && cell != null && cell.f != null)
                {
                    int diffx = sx - clip.sx;
                    int diffy = sy - clip.sy;
                    if (cell.f != null)
                    {
                        cell.f.LoadCtrlString();
                        // Relative references move by diffx and diffy, so pasting one row lower
                        // turns a reference to B4 into B5.
                        cell.f.ChangeCtrlAddress(worksheet.ownSheetIndex, 0, 0, 0, 0, diffx, diffy, false, isChangeRefSheet);
                    }
                    // Array formulas carry their own range in rsx..rey. The range moves by the
                    // same offset, and the ref text is rewritten only when the move changed it.
                    if (XlsxBaseAttr.IsValid(cell.f.t) && string.Compare(cell.f.t.value, "array") == 0 && XlsxBaseAttr.IsValid(cell.f.reference))
                    {
                        CT_f f = cell.f;
                        int modify = FormulaCtrl.ChangeAddressXYW(0, 0, 0, 0, diffx, diffy, ref f.rsx, ref f.rsy, 3, ref f.rex, ref f.rey, 3, false);
                        if (modify != 0)
                        {
                            f.reference.value = XlsxShared.SetRefAddress(f.rsx, f.rsy, f.rex, f.rey);
                        }
                    }
                    else if (XlsxBaseAttr.IsValid(cell.f.si) && XlsxBaseAttr.IsValid(cell.f.reference))
                    {
                        // クリップ先の共有数式参照型式にクリップ元の情報があるのでNoを入れ替える
                        int oldInternalSi = cell.f.internalsi;
                        ((CT_sheetData)cell.parent.parent).maxSharedIndex++;
                        // A pasted shared formula gets a fresh index one above the sheet's current
                        // maximum, so it no longer joins the cells at the source. For example,
                        // maxSharedIndex 7 gives 8, written into si.
                        cell.f.internalsi = ((CT_sheetData)cell.parent.parent).maxSharedIndex;
                        cell.f.si.value = cell.f.internalsi.ToString();

                        CT_f f = cell.f;
                        int modify = FormulaCtrl.ChangeAddressXYW(0, 0, 0, 0, diffx, diffy, ref f.rsx, ref f.rsy, 3, ref f.rex, ref f.rey, 3, false);
                        if (modify != 0)
                        {
                            f.reference.value = XlsxShared.SetRefAddress(f.rsx, f.rsy, f.rex, f.rey);
                            f.SetSharedRef();
                        }
                        // Cells within both the moved shared range and the pasted area that still
                        // hold the old index are switched to the new one. They share this cell's
                        // si attribute object.
                        for (int tmpy = cell.f.rsy; tmpy <= cell.f.rey; tmpy++)
                        {
                            if (tmpy >= sy)
                            {
                                if (tmpy > ey)
                                    break;
                                for (int tmpx = cell.f.rsx; tmpx <= cell.f.rex; tmpx++)
                                {
                                    if (tmpx >= sx)
                                    {
                                        if (tmpx > ex)
                                            break;
                                        CT_c relCell = worksheet.sheetData.SelectCell(tmpx, tmpy);
                                        if (relCell != null && relCell.f != null && relCell.f.si != null)
                                        {
                                            if (relCell.f.internalsi == oldInternalSi)
                                            {
                                                relCell.f.internalsi = cell.f.internalsi;
                                                relCell.f.si = cell.f.si;
                                                relCell.f.LearnAttribute("si", null, cell.f.si, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (mergeCellAreaCheckMode == true)
            {
                // With the check mode on, the whole pasted area is passed to SetMergeCell with
                // deleteThisData set, before the clipped merges are added.
                SetMergeCell(sx, sy, ex, ey, true);  // 可変セル
            }
            // Clipped merges are placed relative to the paste corner with deleteThisData false.
            // For example, a stored 0..1 pasted at column 10 gives 10..11.
            int count = clip.mergeList.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    RectArea rect = clip.mergeList[i];
                    SetMergeCell(rect.sx + sx, rect.sy + sy, rect.ex + sx, rect.ey + sy, false);
                }
            }
            return true;
        }
        internal bool BorderLine(int sx, int sy, int ex, int ey, BorderDefine borderDefine, int borderPosition)
        {
            // Sets one border position on every cell of the rectangle through ChangeXfno. The
            // position must be 0..6 and defines nothing else. The helpers below pass 0 for
            // LeftLine, 1 for RightLine, 2 for OverLine and 3 for UnderLine.
            if (borderDefine == null)
                return false;
            BorderKey borderKey = new BorderKey();
            if (borderPosition < 0 || borderPosition >= 7)
                return false;
            borderKey.pos[borderPosition] = borderDefine;
            return ChangeXfno(sx, sy, ex, ey, ChangeXfnoMode.ChangeBorder, borderKey);
        }
        internal bool OverLine(int sx, int sy, int ex, int ey, BorderDefine borderDefine)
        {
            return BorderLine(sx, sy, ex, ey, borderDefine, 2);
        }
        internal bool UnderLine(int sx, int sy, int ex, int ey, BorderDefine borderDefine)
        {
            return BorderLine(sx, sy, ex, ey, borderDefine, 3);
        }
        internal bool RightLine(int sx, int sy, int ex, int ey, BorderDefine borderDefine)
        {
            return BorderLine(sx, sy, ex, ey, borderDefine, 1);
        }
        internal bool LeftLine(int sx, int sy, int ex, int ey, BorderDefine borderDefine)
        {
            return BorderLine(sx, sy, ex, ey, borderDefine, 0);
        }
        /// <summary>
        /// 斜め線
        /// </summary>
        /// <param name="sx"></param>
        /// <param name="sy"></param>
        /// <param name="ex"></param>
        /// <param name="ey"></param>
        /// <param name="borderDefine"></param>
        /// <param name="ud">3…上下左右、2…左右、1…上下</param>
        /// <returns></returns>
        internal bool DiagLine(int sx, int sy, int ex, int ey, BorderDefine borderDefine, int ud)
        {
            // Position 4 carries the diagonal line. ud is masked to its two low bits, so 7 becomes
            // 3, and the result is stored as the diagonal flags. No range check is made on
            // borderDefine here.
            BorderKey borderKey = new BorderKey();
            borderKey.pos[4] = borderDefine;
            ud = ud & 3;
            borderKey.diagonal = (uint)ud;
            return ChangeXfno(sx, sy, ex, ey, ChangeXfnoMode.ChangeBorder, borderKey);
        }
        /// <summary>
        /// Puts positions 0 to 3 on every cell of the range, so each cell gets all four sides, not
        /// only the outer edge.
        /// </summary>
        internal bool LtcLine(int sx, int sy, int ex, int ey, BorderDefine borderDefine)
        {
            // 外周線
            BorderKey borderKey = new BorderKey();
            borderKey.pos[3] = borderDefine;
            borderKey.pos[2] = borderDefine;
            borderKey.pos[1] = borderDefine;
            borderKey.pos[0] = borderDefine;
            return ChangeXfno(sx, sy, ex, ey, ChangeXfnoMode.ChangeBorder, borderKey);
        }
        /// <summary>
        /// 矩形の枠線
        /// </summary>
        /// <param name="sx"></param>
        /// <param name="sy"></param>
        /// <param name="ex"></param>
        /// <param name="ey"></param>
        /// <param name="borderDefine"></param>
        /// <returns></returns>
        internal bool BoxLine(int sx, int sy, int ex, int ey, BorderDefine borderDefine)
        {
            // A single cell, with ex and ey either -1 or equal to the start, gets all four sides
            // at once. Otherwise four edge strips are drawn (top, left, right, bottom), stopping
            // at the first one that fails. Inner cells keep their borders.
            if (ex == -1 || sx == ex)
            {
                if (ey == -1 || sy == ey)
                {
                    return LtcLine(sx, sy, ex, ey, borderDefine);
                }
            }
            if (!OverLine(sx, sy, ex, sy, borderDefine))
                return false;
            if (!LeftLine(sx, sy, sx, ey, borderDefine))
                return false;
            if (!RightLine(ex, sy, ex, ey, borderDefine))
                return false;
            if (!UnderLine(sx, ey, ex, ey, borderDefine))
                return false;
            return true;
        }
		/// <summary>
		/// 線を消す
		/// </summary>
		/// <param name="sx"></param>
		/// <param name="sy"></param>
		/// <param name="ex"></param>
		/// <param name="ey"></param>
		/// <returns></returns>
        internal bool BorderClear(int sx, int sy, int ex, int ey)
        {
            // A null key makes MixBorderKey reset each cell's border to id 0 and drop its border
            // flag.
            return ChangeXfno(sx, sy, ex, ey, ChangeXfnoMode.ChangeBorder, null);
        }
        //#############################################################
        // ●ページ設定●
        //#############################################################
        internal bool SetPageMargins(double left,double right,double top,double bottom,double header = -1, double footer = -1)
        {
            // header and footer default to -1. How that value is treated is decided by the
            // worksheet.
            return worksheet.SetPageMargins(left, right, top,bottom,header,footer);
        }
        internal bool GetPageMargins(ref double left, ref double right, ref double top, ref double bottom, ref double header, ref double footer)
        {
            return worksheet.GetPageMargins(ref left, ref right, ref top, ref bottom, ref header, ref footer);
        }
        internal bool SetPageSetup(int paperSize, int scale, int orientation, int pageOrder)
        {
            return worksheet.SetPageSetup(paperSize, scale, orientation, pageOrder);
        }
        internal bool GetPageSetup(ref int paperSize, ref int scale, ref int orientation, ref int pageOrder)
        {
            return worksheet.GetPageSetup(ref paperSize, ref scale, ref orientation,ref pageOrder);
        }
        internal bool SetPrintOptions(int centerMode)
        {
            return worksheet.SetPrintOptions(centerMode);
        }
        internal bool GetPrintOptions(ref int centerMode)
        {
            return worksheet.GetPrintOptions(ref centerMode);
        }
        //#############################################################
        // ●フォント設定取得●
        //#############################################################
        internal int GetColXfNo(int sx)
        {
            // Style index of a column, looked up by the worksheet.
            return worksheet.GetColXfNo(sx);
        }
        internal int GetRowXfNo(int sy)
        {
            // Style index of a row, looked up by sheetData.
            return worksheet.sheetData.GetRowXfNo(sy);
        }
        //#############################################################
        // ●フォント設定●
        //#############################################################
        internal bool SetFont(int sx, int sy, int ex, int ey, FontKey fontKey)
        {
            // Font, fill, number format, cell style, alignment and protection all go through
            // ChangeXfno. A null key clears that part of the style.
            return ChangeXfno(sx, sy, ex, ey, ChangeXfnoMode.ChangeFont, fontKey);
        }
        //#############################################################
        // ●塗りつぶし設定●
        //#############################################################
        internal bool SetFill(int sx, int sy, int ex, int ey, FillKey fillKey)
        {
            return ChangeXfno(sx, sy, ex, ey, ChangeXfnoMode.ChangeFill, fillKey);
        }
        //#############################################################
        // ●表示形式設定●
        //#############################################################
        internal bool SetNumFmt(int sx, int sy, int ex, int ey, NumFmtKey numFmtKey)
        {
            return ChangeXfno(sx, sy, ex, ey, ChangeXfnoMode.ChangeNumFmt, numFmtKey);
        }
        //#############################################################
        // ●セルのスタイル設定●
        //#############################################################
        internal bool SetCellStyle(int sx, int sy, int ex, int ey, CellStyleKey cellStyleKey)
        {
            return ChangeXfno(sx, sy, ex, ey, ChangeXfnoMode.ChangeCellStyle, cellStyleKey);
        }
        //#############################################################
        // ●表示位置設定●
        //#############################################################
        internal bool SetAlignment(int sx, int sy, int ex, int ey, AlignmentKey alignmentKey)
        {
            return ChangeXfno(sx, sy, ex, ey, ChangeXfnoMode.ChangeAlignment, alignmentKey);
        }
        //#############################################################
        // ●セル保護設定●
        //#############################################################
        internal bool SetProtection(int sx, int sy, int ex, int ey, ProtectionKey protectionKey)
        {
            return ChangeXfno(sx, sy, ex, ey, ChangeXfnoMode.ChangeProtection, protectionKey);
        }
        //#############################################################
        // ●プレースホルダの削除●
        //#############################################################
        internal bool ClearVarName()
        {
            // Scans every existing cell for placeholder keywords and records each one in varName
            // with its position and style. The cell is then cleared while keeping its style, and
            // single-paragraph text boxes are handled the same way. insertMode bits skip parts: 4
            // skips shared strings, 1 skips inline str values and 2 skips text boxes.
            int osx = -1;
            int osy = -1;
            bool next = start(0, 0);
            XlsxCellValue cellValue = new XlsxCellValue();
            // One value object is reused for every clear. Its xfno is overwritten per cell before
            // each use.
            cellValue.valueType = XlsxCellValueType.Clear;
            while (next)
            {
                CT_row row = null;
                CT_c cell = null;
                next = this.next(ref osx, ref osy, ref row, ref cell);
                if (next == false)
                    break;

                // Shared-string cells come in two forms. When vMode is non-zero, the string index
                // comes from vValue. The else branch below parses it from the v node text instead.
                if (cell.vMode != 0 && cell.t != null && string.Compare(cell.t.value, "s") == 0 && (XlsxVarName.insertMode & 4) == 0)//共有文字参照型式
                {
                    int strIndex = cell.vValue;
                    string str = xlsxBookData.GetSharedString(strIndex);
                    if (XlsxVarName.IsKeyWord(str))
                    {
                        XlsxVarNameDef varNameDef = new XlsxVarNameDef();
                        varNameDef.name = str;
                        varNameDef.sx = cell.rx;
                        varNameDef.sy = cell.ry;
                        varNameDef.xf = cell.internals;
                        // The definition is registered before the cell is cleared, so it keeps the
                        // placeholder's name, position and style.
                        varName.SearchVarNameNo(varNameDef, true);
                        // The style is kept only when the cell has an s attribute. Otherwise -1 is
                        // passed.
                        cellValue.xfno = XlsxBaseAttr.IsValid(cell.s) ? cell.internals : -1;
                        cell.ClearCell(cellValue);
                    }
                }
                else if (cell.t != null && cell.v != null)
                {
                    if ((XlsxVarName.insertMode & 4) == 0 && string.Compare(cell.t.value, "s") == 0)
                    {
                        int strIndex = 0;
                        // An index that fails to parse becomes 0, and shared string 0 is then
                        // tested as a keyword.
                        int.TryParse(cell.v.nodeValue, out strIndex);
                        string str = xlsxBookData.GetSharedString(strIndex);
                        if (XlsxVarName.IsKeyWord(str))
                        {
                            XlsxVarNameDef varNameDef = new XlsxVarNameDef();
                            varNameDef.name = str;
                            varNameDef.sx = cell.rx;
                            varNameDef.sy = cell.ry;
                            varNameDef.xf = cell.internals;
                            varName.SearchVarNameNo(varNameDef, true);
                            cellValue.xfno = XlsxBaseAttr.IsValid(cell.s) ? cell.internals : -1;
                            cell.ClearCell(cellValue);
                        }
                    }
                    else if ((XlsxVarName.insertMode & 1) == 0 && string.Compare(cell.t.value, "str") == 0)
                    {
                        if (XlsxVarName.IsKeyWord(cell.v.nodeValue))
                        {
                            XlsxVarNameDef varNameDef = new XlsxVarNameDef();
                            varNameDef.name = cell.v.nodeValue;
                            varNameDef.sx = cell.rx;
                            varNameDef.sy = cell.ry;
                            varNameDef.xf = cell.internals;
                            varName.SearchVarNameNo(varNameDef, true);
                            cellValue.xfno = XlsxBaseAttr.IsValid(cell.s) ? cell.internals : -1;
                            cell.ClearCell(cellValue);
                        }
                    }
                }
            }
            // テキストボックスのプレースホルダ
            if ((XlsxVarName.insertMode & 2) == 0)
            {
                int dncnt = GetDrawCount();
                for (int i = 0; i < dncnt; i++)
                {
                    XlsxDrawValue dwval = GetDrawValue(i);
                    // Only text boxes with exactly one paragraph are looked at, and the keyword
                    // must start in the paragraph's first run.
                    if (dwval != null && dwval.isTextBox == true && dwval.txBody.ps.Count == 1)
                    {
                        XlsxDrawTxBody_p p = dwval.txBody.ps[0];
                        int runCnt = p.rs.Count;
                        if (runCnt >= 1)
                        {
                            XlsxDrawTxBody_r r = p.rs[0];
                            if (r != null && r.t != null && XlsxVarName.IsKeyWord(r.t) == true)
                            {
                                // The text body object is what gets emptied and what is stored
                                // with the definition.
                                CT_txBody txBody = dwval.txBody_DontTouch;
                                if (txBody != null)
                                {
                                    XlsxVarNameDef varNameDef = new XlsxVarNameDef();
                                    varNameDef.name = r.t;
                                    // A keyword split over several runs is accepted only when the
                                    // first run equals the keyword marker exactly. The runs are
                                    // then joined into the full name, so runs A, B and C give ABC,
                                    // and null runs are skipped.
                                    if (runCnt >= 2)
                                    {
                                        if (string.Compare(r.t, XlsxVarName.keyWord) != 0)
                                            continue;
                                        StringBuilder sb = new StringBuilder();
                                        for (int j = 0; j < runCnt; j++)
                                        {
                                            XlsxDrawTxBody_r rl = p.rs[j];
                                            if (rl != null && rl.t != null)
                                            {
                                                sb.Append(rl.t);
                                            }
                                        }
                                        varNameDef.name = sb.ToString();
                                    }
                                    txBody.ChangeString("");
                                    // A position and style of -1 with txtBoxId 1 mark this as a
                                    // text box placeholder rather than a cell.
                                    varNameDef.sx = -1;
                                    varNameDef.sy = -1;
                                    varNameDef.xf = -1;
                                    varNameDef.txtBoxId = 1;
                                    varNameDef.txBody = txBody;

                                    varName.SearchVarNameNo(varNameDef, true);
                                    if (runCnt >= 2)
                                    {
                                        // 左から２つ以降を削除する
                                        for (int j = runCnt - 1; j > 0; j--)
                                        {
                                            // Runs after the first are removed from the end
                                            // backwards, so earlier indexes stay valid and only
                                            // the first, now empty, run remains.
                                            p.rs[j] = null;
                                            p.rs.RemoveAt(j);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        internal bool GetRowHeight(int sy, ref double rowHeight)
        {
            return GetRowHeight(sy, ref rowHeight, false);
        }
        /// <summary>
        /// Row -1 asks for the sheet default: 0 when zeroHeight is "1" and ignoreZeroHeight is
        /// false, otherwise defaultRowHeight. For a real row, a hidden attribute gives 0 and an ht
        /// attribute gives its value. A row with neither gets the default height only when
        /// zeroHeight is "1". A missing row returns false with rowHeight -1.
        /// </summary>
        internal bool GetRowHeight(int sy, ref double rowHeight, bool ignoreZeroHeight)
        {
            // -1 is the result left behind by every false return.
            rowHeight = -1.0;
            if (sy == -1)
            {
                if (worksheet != null && worksheet.sheetFormatPr != null && worksheet.sheetFormatPr.defaultRowHeight.value != null)
                {
                    if (XlsxBaseAttr.IsValid(worksheet.sheetFormatPr.zeroHeight) && worksheet.sheetFormatPr.zeroHeight.value == "1" && !ignoreZeroHeight)
                    {
                        rowHeight = 0.0;
                    }
                    else
                    {
                        // The default height is parsed with the invariant culture, so "15" gives
                        // 15.0 on any locale.
                        double.TryParse(worksheet.sheetFormatPr.defaultRowHeight.value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out rowHeight);
                    }
                    return true;
                }
                return false;
            }
            if(worksheet != null && worksheet.sheetData != null){
                CT_row row = worksheet.sheetData.SelectRow(sy, false);
            	if(row == null)
                    return false;
                // Only the presence of a valid hidden attribute is checked, not its value.
                if (XlsxBaseAttr.IsValid(row.hidden))
                {
                    rowHeight = 0.0;
                    return true;
                }
                else if (XlsxBaseAttr.IsValid(row.ht))
                {
                    double.TryParse(row.ht.value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out rowHeight);
                    return true;
                }
                else 
				{
					if(XlsxBaseAttr.IsValid(worksheet.sheetFormatPr.zeroHeight) && worksheet.sheetFormatPr.zeroHeight.value =="1")
					{
    					double.TryParse(worksheet.sheetFormatPr.defaultRowHeight.value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out rowHeight);
   				 		return true;
					}
				}
            }
            return false;
        }
        internal bool SetRowHeight(int sy, double rowHeight)
        {
            // Row -1 sets the sheet default. Only that path rejects negative heights, and a row
            // height is handed to sheetData unchecked.
            if (sy == -1)
            {
                if (rowHeight < 0.0)
                    return false;
                if (worksheet != null && worksheet.sheetFormatPr != null)
                {
                    // flg is true when the attribute had no value yet, so it is registered only on
                    // first use. The height is written in invariant form, so 13.5 becomes "13.5".
                    bool flg = worksheet.sheetFormatPr.defaultRowHeight.value != null ? false : true;
                    worksheet.sheetFormatPr.defaultRowHeight.value = rowHeight.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (flg == true)
                        worksheet.sheetFormatPr.LearnAttribute("defaultRowHeight", null, worksheet.sheetFormatPr.defaultRowHeight, false);
                    return true;
                }
                return false;
            }
            if (worksheet != null && worksheet.sheetData != null)
            {
                return worksheet.sheetData.SetRowHeight(sy, rowHeight);
            }
            return false;
        }
        internal bool GetColWidth(int sx, ref double colWidth)
        {
            // Column -1 reads the sheet default. A missing or empty defaultColWidth gives -1 and
            // false. Other columns are read through the worksheet.
            if (sx == -1)
            {
                if (worksheet != null && worksheet.sheetFormatPr != null && XlsxBaseAttr.IsValid(worksheet.sheetFormatPr.defaultColWidth) && worksheet.sheetFormatPr.defaultColWidth.value != null)
                {
                    if (string.IsNullOrEmpty(worksheet.sheetFormatPr.defaultColWidth.value))
                    {
                        colWidth = -1.0;
                        return false;
                    }
                    double.TryParse(worksheet.sheetFormatPr.defaultColWidth.value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out colWidth);
                    return true;
                }
                colWidth = -1.0;
                return false;
            }
            if (worksheet != null)
            {
                return worksheet.GetColWidth(sx, ref colWidth);
            }
            return false;
        }
        internal bool SetColWidth(int sx, double colWidth)
        {
            // Negative widths are refused for both the default and single columns.
            if (colWidth < 0.0)
                return false;
            if (sx == -1)
            {
                if (worksheet != null && worksheet.sheetFormatPr != null)
                {
                    // flg is true when the attribute had no value yet, so it is registered only
                    // the first time. The width is written with the invariant culture.
                    bool flg = worksheet.sheetFormatPr.defaultColWidth.value != null ? false : true;
                    worksheet.sheetFormatPr.defaultColWidth.value = colWidth.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (flg == true)
                        worksheet.sheetFormatPr.LearnAttribute("defaultColWidth", null, worksheet.sheetFormatPr.defaultColWidth, false);
                 	   return true;
                }
                return false;
            }
            if (worksheet != null)
            {
                return worksheet.SetColWidth(sx, colWidth);
            }
            return true;
        }

        internal int GetDrawDataCount()
        {
            // Counts the children of the drawing XML (wsDr), whereas GetDrawCount counts
            // drawValueList.
            if (this.xlsxDrawing == null)
                return 0;
            if (this.xlsxDrawing.wsDr == null)
                return 0;
            return this.xlsxDrawing.wsDr.GetMainChildCount();
        }

        internal bool GetPrinterSettingsBin(ref XlsxPrinterSettingsBin printerSettingsBin)
        {
            // Follows pageSetup's r:id through sheetRelationships to the binary part and hands out
            // its data and size. Any failure before that returns false.
            if (printerSettingsBin == null)
                return false;
            if (worksheet.pageSetup == null)
                return false;
            // size and data are reset once pageSetup is known to exist, so every later failure
            // leaves them at 0 and null.
            printerSettingsBin.size = 0;
            printerSettingsBin.data = null;
            if (!XlsxBaseAttr.IsValid(worksheet.pageSetup.r_id))
                return false;
            int relidx = -1;
            CT_Relationship relationship = sheetRelationships.SelectId(worksheet.pageSetup.r_id.value, ref relidx);
            if (relationship == null)
                return false;
            // ファイル有無チェック
            XmlsEntry entry = xlsxBookData.SearchEntry(null, XlsxShared.RootPathConvert(relationship.Target.value, false));
            if (entry == null)
                return false;
            printerSettingsBin.data = entry.fileData;
            printerSettingsBin.size = entry.fileDataSize;
            return true;
        }
        /// <summary>
        /// Stores the printer settings (DEVMODE) of the sheet: the part the pageSetup points to is
        /// replaced, or a new xl/printerSettings/printerSettingsN.bin part is added and linked.
        /// </summary>
        internal bool SetPrinterSettingsBin(XlsxPrinterSettingsBin printerSettingsBin)
        {
            // null input or null data is refused before anything changes.
            if (printerSettingsBin == null || printerSettingsBin.data == null)
                return false;
            XlsxPrinterSettingsBin current = new XlsxPrinterSettingsBin();
            // When a part already exists, its bytes are replaced in place, and the relationship
            // and r:id stay as they are.
            if (GetPrinterSettingsBin(ref current))
            {
                int relidx = -1;
                CT_Relationship relationship = sheetRelationships.SelectId(worksheet.pageSetup.r_id.value, ref relidx);
                XmlsEntry entry = xlsxBookData.SearchEntry(null, XlsxShared.RootPathConvert(relationship.Target.value, false));
                entry.fileData = printerSettingsBin.data;
                entry.fileDataSize = printerSettingsBin.size;
                return true;
            }
            if (worksheet.pageSetup == null)
                worksheet.SetPageSetup(-1, -1, -1, -1);
            // A new part takes the next free serial. Serial 3 gives
            // xl/printerSettings/printerSettings3.bin, targeted as
            // ../printerSettings/printerSettings3.bin from the sheet's folder.
            int serial = xlsxBookData.baseXlsxZip.GetNextSerial("xl/printerSettings/printerSettings");
            string name = string.Format("xl/printerSettings/printerSettings{0}.bin", serial);
            xlsxBookData.AppendEntry(name, printerSettingsBin.data, printerSettingsBin.size);
            // A sheet with no relationships yet gets a new .rels part first.
            if (sheetRelationships == null)
                sheetRelationships = CreateRelationFile();
            CT_Relationship newRelation = sheetRelationships.CreateRelationship(
                "http://schemas.openxmlformats.org/officeDocument/2006/relationships/printerSettings",
                string.Format("../printerSettings/printerSettings{0}.bin", serial));
            // pageSetup's r:id is pointed at the new relationship and pageSetup is marked
            // modified.
            worksheet.pageSetup.r_id.value = newRelation.Id.value;
            worksheet.pageSetup.LearnAttribute("r:id", null, worksheet.pageSetup.r_id, true);
            worksheet.pageSetup.SetModify();
            // Bit 0x4000 of validContentTypeFlags records that the bin default content type was
            // added, so it is added at most once per book.
            if ((xlsxBookData.validContentTypeFlags & 0x4000) == 0)
            {
                xlsxBookData.contentTypes.CreateDefault("bin", "application/vnd.openxmlformats-officedocument.spreadsheetml.printerSettings", false);
                xlsxBookData.validContentTypeFlags |= 0x4000;
            }
            return true;
        }

        internal CT_Relationships CreateRelationFile()
        {
            // The new .rels name is derived from the sheet part's full name, so xmlsEntry must be
            // set.
            InternalFileName internalFileName = new InternalFileName(xmlsEntry.fullName);
            // ファイル名作る
            string relationShipFileName = internalFileName.GetRelationsipsFileName();
            // Adds the part from the initial relationships template and stores it in
            // relsXmlsEntry. The returned model is marked modified, and callers assign it to
            // sheetRelationships.
            relsXmlsEntry = xlsxBookData.AppendEntry(relationShipFileName, null, XlsxInitial.Relationships);
            CT_Relationships result = new CT_Relationships(relsXmlsEntry.xlsxXml.reader,null);
            result.SetModify();
            return result;
        }
        internal string GetSharedFormulaString(int sx, int sy)
        {
            // Negative positions return an empty string.
            if (sx < 0 || sy < 0)
                return "";
            // Starting at sx, sy, the scan runs on to the end of the sheet. It returns the
            // expanded text of the first shared-formula cell reached whose index has not yet been
            // marked as a base, and an empty string when there is none.
            bool next = start(sx, sy);
            int maxSharedIndex = worksheet.sheetData.maxSharedIndex;
            char[] checkIndex = new char[maxSharedIndex + 1];
            while (next)
            {
                CT_row row = null;
                CT_c cell = null;
                next = this.next(ref sx, ref sy, ref row, ref cell);
                if (next == false)
                    break;
                CT_c clipCell = new CT_c();
                clipCell.Copy(cell);
                // 共有数式参照型式を仕分けする
                if (cell.f != null && cell.f.internalsi >= 0 && cell.f.internalsi <= maxSharedIndex)
                {
                    // 無条件に基数になる
                    if (cell.f.rsx >= 0)
                    {
                        checkIndex[cell.f.internalsi] = (char)1;
                    }
                    // まだ参照型式が登録されていないときは、
                    if (checkIndex[cell.f.internalsi] != 1)
                    {
                        CT_c baseCell = xlsxBookData.GetSharedFomulaBase(worksheet.ownSheetIndex, cell.f.internalsi);
                        ExpandSharedFormula(clipCell, baseCell, false);
                        return clipCell.f.nodeValue;
                    }
                }
            }
            return "";
        }
        internal bool ExpandSharedFormula(CT_c expandCell, CT_c baseCell, bool absoluteChange)
        {
            // Fails when the base is missing, has no formula, or has rsx < 0.
            if (baseCell == null || baseCell.f == null || baseCell.f.rsx < 0)
                return false;
            // si, t and ref are emptied, and missing ones are created first. The expanded cell
            // then carries its own formula rather than a share of another.
            if (!XlsxBaseAttr.IsValid(expandCell.f.si))
            {
                expandCell.f.si = new XlsxBaseAttr();
            }
            expandCell.f.si.value = "";

            if (!XlsxBaseAttr.IsValid(expandCell.f.t))
            {
                expandCell.f.t = new XlsxBaseAttr();
            }
            expandCell.f.t.value = "";

            if (!XlsxBaseAttr.IsValid(expandCell.f.reference))
            {
                expandCell.f.reference = new XlsxBaseAttr();
            }
            expandCell.f.reference.value = "";

            expandCell.f.SetSharedRef();
            // The base formula is moved by the distance between the cells. For example, a base at
            // row 3 reading B4 and a cell two rows lower give B6. absoluteChange is passed through
            // to the move.
            int diffx = expandCell.rx - baseCell.rx;
            int diffy = expandCell.ry - baseCell.ry;
            expandCell.f.nodeValue = baseCell.f.nodeValue;
            expandCell.f.LoadCtrlString();
            expandCell.f.ChangeCtrlAddress(worksheet.ownSheetIndex, 0, 0, 0, 0, diffx, diffy, absoluteChange, false);
            // The moved form is written back to text and reloaded, leaving nodeValue holding the
            // formula for this cell.
            expandCell.f.FlashString();
            expandCell.f.LoadCtrlString();
            return true;
        }

        internal bool CopyRelationFile(XlsxSheetData sourceSheetData)
        {
            // Always starts a fresh .rels part, replacing any current sheetRelationships.
            sheetRelationships = CreateRelationFile();
            XlsxBookData xlsx = xlsxBookData;
            CT_Relationships srcSheetRelations = sourceSheetData.sheetRelationships;
            // Each source relationship is handled by type. Drawings get a new numbered drawing
            // part, pivot tables are left out, and external links keep only the relationship.
            // Every other existing target is copied under the next free serial, with extra steps
            // for tables, comments, controls and CtrlProp parts.
            int cnt = srcSheetRelations.GetMainChildCount();
            for (int i = 0; i < cnt; i++)
            {
                CT_Relationship relation = (CT_Relationship)srcSheetRelations.mainNodeList[i];
                uint validEntryFlags = 0;
                XlsxRelationType relType = xlsx.GetRelationType(relation.Type.value, ref validEntryFlags);
                if (relType == XlsxRelationType.Drawing)
                {
                    // ドローイングが設定されているときの処理
                    if (sourceSheetData.xlsxDrawing != null)
                    {
                        // One new serial serves both the relationship target and the part made by
                        // CreateDrawing.
                        int drawingSerial = xlsx.baseXlsxZip.GetNextSerial("xl/drawings/drawing");
                        string targetName = XlsxShared.ChangeTargetFileName(relation.Target.value, drawingSerial);
                        CT_Relationship newRelation = sheetRelationships.Import(relation, targetName);
                        // 描画部分
                        CreateDrawing(drawingSerial, sourceSheetData.xlsxDrawing.xmlsEntry);
                        // The copied drawing starts from the source's maxId, and its XML and
                        // temporary path are copied over the fresh part.
                        worksheet.xlsxSheetData.xlsxDrawing.maxId = sourceSheetData.xlsxDrawing.maxId;
                        sourceSheetData.xlsxDrawing.xmlsEntry.xlsxXml.CopyTo(ref xlsxDrawing.xmlsEntry.xlsxXml);
                        xlsxDrawing.xmlsEntry.temporaryPath = sourceSheetData.xlsxDrawing.xmlsEntry.temporaryPath;
                        // A drawing r:id is repointed at the new relationship only when the sheet
                        // already has one.
                        if (worksheet.drawing.r_id.value != null)
                        {
                            worksheet.drawing.r_id.value = newRelation.Id.value;
                        }
                        // The drawing's own relationships and their XML are copied only when the
                        // source drawing has them. The draw table is then rebuilt from the copied
                        // part.
                        if (sourceSheetData.xlsxDrawing.drawingRelationships != null)
                        {
                            xlsxDrawing.CopyRelationFile(sourceSheetData.xlsxDrawing, sourceSheetData.worksheet.ownSheetIndex, worksheet.ownSheetIndex);
                            sourceSheetData.xlsxDrawing.relsXmlsEntry.xlsxXml.CopyTo(ref xlsxDrawing.relsXmlsEntry.xlsxXml);
                            xlsxDrawing.relsXmlsEntry.temporaryPath = sourceSheetData.xlsxDrawing.relsXmlsEntry.temporaryPath;
                        }
                        xlsxDrawing.LoadDrawTableAll();
                    }
                }
                else if (relType == XlsxRelationType.PivotTable)
                {
                    // ピボットテーブルは複写しない、
                }
                else if (XlsxBaseAttr.IsValid(relation.TargetMode) && relation.TargetMode.value != null && string.Compare(relation.TargetMode.value, "External") == 0)
                {
                    // 外部リンクはリレーションのみ複写する
                    sheetRelationships.Import(relation, null);
                }
                else
                {
                    // Only targets present in the book are copied. A missing target adds no
                    // relationship.
                    XmlsEntry srcEntry = xlsx.SearchEntry(null, XlsxShared.RootPathConvert(relation.Target.value, false));
                    if (srcEntry != null)
                    {
                        // The target with serial -1 gives the prefix for GetNextSerial, and the
                        // found serial then names the copy.
                        int serial = xlsx.baseXlsxZip.GetNextSerial(XlsxShared.RootPathConvert(XlsxShared.ChangeTargetFileName(relation.Target.value, -1), false));
                        string targetName = XlsxShared.ChangeTargetFileName(relation.Target.value, serial);
                        CT_Relationship newRelation = sheetRelationships.Import(relation, targetName);
                        XmlsEntry newEntry = xlsx.CopyEntry(XlsxShared.RootPathConvert(targetName, false), srcEntry);
                        newRelation.xmlsEntry = newEntry;
                        switch (relType)
                        {
                            case XlsxRelationType.Table:
                                xlsxBookData.contentTypes.CreateOverrideOfficedocument(XlsxShared.RootPathConvert(newEntry.fullName,true), ".spreadsheetml.table+xml");
                                // A copied table gets a new book-wide id. name and displayName
                                // both become the old display name, the id and _1. For example,
                                // Table1 with id 5 gives Table1_5_1. The table is parsed from the
                                // copy's bytes and written back.
                                int resrtSerial = xlsxBookData.GetNextTableIdNo();
                                XmlReaderSettings set = new System.Xml.XmlReaderSettings();
                                set.IgnoreComments = true;                  // コメントを無視する
                                set.IgnoreProcessingInstructions = true;    // プロセシング命令を無視する
                                newEntry.xlsxXml.reader = XmlReader.Create(new MemoryStream(newEntry.fileData), set);
                                newEntry.xlsxXml.Attach();
                                newEntry.xlsxXml.namespaceURI = newEntry.xlsxXml.reader.NamespaceURI;
                                CT_table table = new CT_table(newEntry.xlsxXml.reader, null);
                                table.id.value = resrtSerial.ToString();
                                string r = table.name.value = table.displayName.value = string.Format("{0}_{1}_1", table.displayName.value, resrtSerial);
                                table.SetElementData(newEntry, newEntry.xlsxXml, newEntry.xlsxXml.namespaceURI);
                                table = null;
                                break;
                            case XlsxRelationType.Hyperlink:
                                // 書き換えを行わなくてもよいリンクは、そのままコピーできる
                                break;
                            case XlsxRelationType.Slicer:
                                break;
                            case XlsxRelationType.Comments:
                                xlsxBookData.contentTypes.CreateOverrideOfficedocument(XlsxShared.RootPathConvert(newEntry.fullName, true), ".spreadsheetml.comments+xml");
                                break;
                            case XlsxRelationType.VmlDrawing:
                                break;
                            case XlsxRelationType.Control:
                                xlsxBookData.contentTypes.CreateOverrideOfficedocument(XlsxShared.RootPathConvert(newEntry.fullName, true), ".controlproperties+xml");
                                break;
                            case XlsxRelationType.CtrlProp:
                                // ActiveXのときはVMLにもIDが記述されているので、新規採番個数を返してもらってIDへ反映させる
                                CT_xml vmlDrawing = new CT_xml(newEntry.xlsxXml.reader, null);
                                // Ids are renumbered only once the book has recorded a VML data
                                // number or shape id. Then the part is written back.
                                if (xlsxBookData.maxVmlDataNo != 0 || xlsxBookData.maxVmlId != 0)
                                    SetNewVmlData(vmlDrawing, xlsx.maxVmlDataNo, xlsx.maxVmlId);
                                vmlDrawing.SetElementData(newEntry, newEntry.xlsxXml, newEntry.xlsxXml.namespaceURI);
                                vmlDrawing = null;
                                InternalFileName internalFileName = new InternalFileName();
                                internalFileName.SetFullName(srcEntry.fullName);
                                // The source part's own .rels is copied next to the new part when
                                // present, and its copy is parsed from the stored bytes.
                                XmlsEntry srcRelationships = xlsx.SearchEntry(null, internalFileName.GetRelationsipsFileName());
                                if (srcRelationships != null)
                                {
                                    internalFileName.SetFullName(newEntry.fullName);
                                    XmlsEntry newRelationships = xlsx.CopyEntry(XlsxShared.RootPathConvert(internalFileName.GetRelationsipsFileName(), false), srcRelationships);
                                    XmlReaderSettings set2 = new System.Xml.XmlReaderSettings();
                                    set2.IgnoreComments = true;                  // コメントを無視する
                                    set2.IgnoreProcessingInstructions = true;    // プロセシング命令を無視する
                                    newRelationships.xlsxXml.reader = XmlReader.Create(new MemoryStream(newRelationships.fileData), set2);
                                    newRelationships.xlsxXml.Attach();
                                    newRelationships.xlsxXml.namespaceURI = newRelationships.xlsxXml.reader.NamespaceURI;
                                }
                                break;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Adds a picture or shape to the sheet's drawing: the drawing part and its link from the
        /// sheet are made on first use; a picture's file goes into xl/media and is linked from the
        /// drawing. index is the place in the draw list (-1 = at the end).
        /// </summary>
        internal bool CreateDrawData(XlsxDrawValue drawValue, int index)
        {
            // Strict books use the strict relationship namespace. It is passed to both the drawing
            // and the image relationships.
            string relationNamespace = xlsxBookData.isStrict ? @"http://purl.oclc.org/ooxml/officeDocument/relationships/" : @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/";
            // The first drawing on a sheet gets a numbered drawing part, a .rels part if there is
            // none, a sheet relationship and the sheet's drawing element.
            if (xlsxDrawing == null)
            {
                int drawingSerial = xlsxBookData.baseXlsxZip.GetNextSerial("xl/drawings/drawing");
                CreateDrawing(drawingSerial, null);
                if (sheetRelationships == null)
                {
                    sheetRelationships = CreateRelationFile();
                }
                CT_Relationship drawingRelation = sheetRelationships.CreateRelationship("drawing", string.Format("../drawings/drawing{0}.xml", drawingSerial), relationNamespace);
                worksheet.SetDrawing(drawingRelation.Id.value);
            }
            string embedId = null;
            if (drawValue.DrawType == XlsxDrawType.Picture)
            {
                // Picture bytes are read from drawValue.fileName. Leading bytes FF D8 mean JPEG,
                // the GIF signature means GIF, and anything else is stored as PNG. flag marks that
                // image content type so its default is added once per book.
                byte[] data = File.ReadAllBytes(drawValue.fileName);
                string extension;
                uint flag;
                if (data.Length > 3 && data[0] == 0xFF && data[1] == 0xD8) { extension = "jpeg"; flag = 0x01; }
                else if (data.Length > 3 && data[0] == 'G' && data[1] == 'I' && data[2] == 'F') { extension = "gif"; flag = 0x02; }
                else { extension = "png"; flag = 0x04; }
                int imageSerial = xlsxBookData.baseXlsxZip.GetNextSerial("xl/media/image");
                string imageName = string.Format("image{0}.{1}", imageSerial, extension);
                xlsxBookData.AppendEntry("xl/media/" + imageName, data, (uint)data.Length);
                if ((xlsxBookData.validContentTypeFlags & flag) == 0)
                {
                    xlsxBookData.contentTypes.CreateDefault(extension, "image/" + extension, false);
                    xlsxBookData.validContentTypeFlags |= flag;
                }
                // The image is linked from the drawing's .rels, created on first use. Its
                // relationship id becomes the blip's embed id below.
                if (xlsxDrawing.drawingRelationships == null)
                {
                    xlsxDrawing.drawingRelationships = xlsxDrawing.CreateRelationFile();
                }
                embedId = xlsxDrawing.drawingRelationships.CreateRelationship("image", "../media/" + imageName, relationNamespace).Id.value;
            }
            // Shape ids are unique in the book.
            if (xlsxBookData.maxShapeId < xlsxDrawing.maxId)
            {
                xlsxBookData.maxShapeId = xlsxDrawing.maxId;
            }
            drawValue.id = ++xlsxBookData.maxShapeId;
            xlsxDrawing.maxId = drawValue.id;
            // An empty name becomes "Picture 10" or "Shape 10", using the new id.
            if (string.IsNullOrEmpty(drawValue.name))
            {
                drawValue.name = string.Format(drawValue.DrawType == XlsxDrawType.Picture ? "Picture {0}" : "Shape {0}", drawValue.id);
            }
            // The anchor is built from drawValue. For a picture child, id, name and embed id are
            // then set, and other children are left as built.
            CT_twoCellAnchor anchor = xlsxDrawing.wsDr.CreateTwoCellAnchor("xdr:twoCellAnchor", "oneCell", drawValue);
            foreach (XlsxBase child in anchor.mainNodeList)
            {
                CT_pic pic = child as CT_pic;
                if (pic != null)
                {
                    pic.nvPicPr.cNvPr.id.value = drawValue.id.ToString();
                    pic.nvPicPr.cNvPr.name.value = drawValue.name;
                    pic.blipFill.blip.r_embed.value = embedId;
                }
            }
            // An index outside 0..Count appends. Otherwise the value is inserted at that place in
            // the draw list.
            if (index < 0 || index > xlsxDrawing.drawValueList.Count)
            {
                xlsxDrawing.drawValueList.Add(drawValue);
            }
            else
            {
                xlsxDrawing.drawValueList.Insert(index, drawValue);
            }
            return true;
        }

        internal bool CreateDrawing(int Id, XmlsEntry entry)
        {
            // Makes a new drawing part from the strict or standard template and registers its
            // content-type override. wsDr is parsed from the given source entry, or from the
            // template when entry is null. relsXmlsEntry starts null.
            xlsxDrawing = new XlsxDrawing();
            xlsxDrawing.xlsxBookData = xlsxBookData;
            xlsxDrawing.relsXmlsEntry = null;
            string drawFileName = string.Format("/xl/drawings/drawing{0}.xml", Id);
            xlsxBookData.contentTypes.CreateOverrideOfficedocument(drawFileName, ".drawing+xml");
            xlsxDrawing.xmlsEntry = xlsxBookData.AppendEntry(drawFileName.Substring(1), null, xlsxBookData.isStrict ? XlsxInitial.drawing_S : XlsxInitial.drawing);
            xlsxDrawing.xmlsEntry.xlsxXml.isStrict = xlsxBookData.isStrict;
            if (entry != null)
            {
                xlsxDrawing.wsDr = new CT_wsDr(entry.xlsxXml.reader, null);
            }
            else
            {
                xlsxDrawing.wsDr = new CT_wsDr(xlsxDrawing.xmlsEntry.xlsxXml.reader, null);
            }
            // Once the book has issued shape ids, the drawing's ids are moved above them. wsDr is
            // marked modified in every case.
            if (xlsxBookData.maxShapeId != 0)
            {
                SetNewDrawingId(xlsxDrawing.wsDr, xlsxBookData.maxShapeId);
            }
            xlsxDrawing.wsDr.SetModify();
            return true;
        }
        #region #取得
        //===================================
        // 結合セル数を取得する
        //===================================
        internal int GetMergeCellCount()
        {
            // These counts return 0 when the sheet or the element is absent, so loops over them
            // run zero times.
            if (worksheet == null || worksheet.mergeCells == null)
            {
                return 0;
            }
            return worksheet.mergeCells.GetMainChildCount();
        }
        //===================================
        // 行区切りの個数を取得する
        //===================================
        internal int GetRowBreaksCount()
        {
            if (worksheet == null || worksheet.rowBreaks == null)
            {
                return 0;
            }
            return worksheet.rowBreaks.GetMainChildCount();
        }
        //===================================
        // 列区切りの個数を取得する
        //===================================
        internal int GetColBreaksCount()
        {
            if (worksheet == null || worksheet.colBreaks == null)
            {
                return 0;
            }
            return worksheet.colBreaks.GetMainChildCount();
        }

        //===================================
        // 描画の個数を取得する
        //===================================
        internal int GetDrawCount()
        {
            // Counts drawValueList, but only while a wsDr model exists.
            if ( this.xlsxDrawing == null || this.xlsxDrawing.wsDr == null)
            {
                return 0;
            }
            return this.xlsxDrawing.drawValueList.Count;
        }
        //===================================
        // 列の個数
        //===================================
        internal int GetColCount()
        {
            if (worksheet == null || worksheet.cols == null)
            {
                return 0;
            }
            return worksheet.cols.GetMainChildCount();
        }
        //===================================
        // 行の個数
        //===================================
        internal int GetRowCount()
        {
            if (worksheet == null || worksheet.sheetData == null)
            {
                return 0;
            }
            return worksheet.sheetData.GetMainChildCount();
        }
        //===================================
        // 列を得る
        //===================================
        internal CT_col GetCol(int index)
        {
            // No bounds check: index must be in 0..GetColCount()-1.
            return (CT_col)worksheet.cols.mainNodeList[index];
        }
        //===================================
        // ロウを得る
        //===================================
        internal CT_row GetRow(int index)
        {
            // No bounds check: index must be in 0..GetRowCount()-1.
            return (CT_row)worksheet.sheetData.mainNodeList[index];
        }
        //===================================
        // 描画部分を得る
        //===================================
        internal XlsxDrawValue GetDrawValue(int index)
        {
            // 添え字の正当性
            if (index < 0 || index >= GetDrawCount())
            {
                // Out-of-range indexes give null rather than an exception.
                return null;
            }
            return this.xlsxDrawing.drawValueList[index];
        }
        //===================================
        // 結合セルを得る 
        // indexは通し番号
        //===================================
        internal bool GetMergeCell(int index,  ref int sx,  ref int sy,  ref int ex,  ref int ey)
        {
            // Coordinates come from the parsed merge reference. On false the ref arguments are
            // left unchanged.
            int count = GetMergeCellCount();
            // 添え字の正当性
            if (index < 0 || index >= count)
            {
                return false;
            }
            CT_mergeCell mergeCell = (CT_mergeCell)worksheet.mergeCells.mainNodeList[index];
            if (mergeCell != null && XlsxBaseAttr.IsValid(mergeCell.reference))
            {
                sx = mergeCell.rsx;
                sy = mergeCell.rsy;
                ex = mergeCell.rex;
                ey = mergeCell.rey;
                return true;
            }
            return false;
        }
        //===================================
        // 列の区切りを得る 
        // indexは通し番号
        //===================================
        internal bool GetColBreak(int index, ref int sx)
        {
            int count = GetColBreaksCount();
            // 添え字の正当性
            if (index < 0 || index >= count)
            {
                return false;
            }
            CT_brk colBreak = (CT_brk)worksheet.colBreaks.mainNodeList[index];
            if (colBreak != null && XlsxBaseAttr.IsValid(colBreak.id))
            {
                // The zero-based column parsed from the break id is handed out.
                sx = colBreak.internalId;
                return true;
            }
            return false;
        }
        //===================================
        // 行の区切りを得る 
        // indexは通し番号
        //===================================
        internal bool GetRowBreak(int index, ref int sy)
        {
            int count = GetRowBreaksCount();
            // 添え字の正当性
            if (index < 0 || index >= count)
            {
                return false;
            }
            CT_brk rowBreak = (CT_brk)worksheet.rowBreaks.mainNodeList[index];
            if (rowBreak != null && XlsxBaseAttr.IsValid(rowBreak.id))
            {
                // The zero-based row parsed from the break id is handed out.
                sy = rowBreak.internalId;
                return true;
            }
            return false;
        }
        //===============================
        // 内部ローカルシートIDを得る
        //===============================
        internal int GetLocalSheetId()
        {
            // Finds this object's position in the book's sheet list by reference identity. It
            // returns -1 when the sheet is not in the list.
            int cnt = xlsxBookData.sheetDataList.Count;
            for (int i = 0; i < cnt; i++)
            {
                if (object.ReferenceEquals(this, xlsxBookData.sheetDataList[i]))
                {
                    return i;
                }
            }
            return -1;
        }
        //===================================
        // データ検証の個数を取得する
        //===================================
        internal int GetDataValidationCount()
        {
            if (worksheet == null || worksheet.dataValidations == null)
            {
                return 0;
            }
            // Counts every child of dataValidations.
            return worksheet.dataValidations.mainNodeList.Count;
        }
        //===================================
        // データ検証を得る 
        // indexは通し番号
        //===================================
        internal CT_dataValidation GetDataValidation(int index)
        {
            // データ検証の無い場合
            if (worksheet == null || worksheet.dataValidations == null)
            {
                return null;
            }
            int cnt = worksheet.dataValidations.mainNodeList.Count;
            // 添え字の正当性
            if (index < 0 || index >= cnt)
            {
                return null;
            }
            return (CT_dataValidation)worksheet.dataValidations.mainNodeList[index];
        }
        //===================================
        // 条件付き書式設定の個数を取得する
        //===================================
        internal int GetConditionalFormattingCount()
        {
            if (worksheet == null)
            {
                return 0;
            }
            return worksheet.mainNodeList.Count;
        }
        //===================================
        // 条件付き書式設定を得る 
        // indexは通し番号
        //===================================
        internal CT_conditionalFormatting GetConditionalFormatting(int index)
        {
            // 条件付き書式設定の無い場合
            if (worksheet == null)
            {
                return null;
            }
            int cnt = worksheet.mainNodeList.Count;
            // 添え字の正当性
            if (index < 0 || index >= cnt)
            {
                return null;
            }

            return (CT_conditionalFormatting)worksheet.mainNodeList[index];
        }
        //===================================
        // ハイパーリンクの個数を取得する
        //===================================
        internal int GetHyperlinkCount()
        {
            if (worksheet == null || worksheet.hyperlinks == null)
            {
                return 0;
            }
            // Counts every child of hyperlinks.
            return worksheet.hyperlinks.mainNodeList.Count;
        }
        //===================================
        // ハイパーリンクを得る 
        // indexは通し番号
        //===================================
        internal CT_hyperlink GetHyperlink(int index)
        {
            // ハイパーリンクの無い場合
            if (worksheet == null || worksheet.hyperlinks == null)
            {
                return null;
            }
            int cnt = worksheet.hyperlinks.mainNodeList.Count;
            // 添え字の正当性
            if (index < 0 || index >= cnt)
            {
                return null;
            }
            return (CT_hyperlink)worksheet.hyperlinks.mainNodeList[index];
        }
        //===================================
        // ヘッダフッタの適用範囲
        //===================================
        internal bool SetHeaderFooterMode(int mode)
        {
            return worksheet.SetHeaderFooterMode(mode);
        }
        //===================================
        // ヘッダフッタ設定
        //===================================
        internal bool SetHeaderFooter(string newSheetName, bool isFooterMode, int mode)
        {
            return worksheet.SetHeaderFooter(newSheetName, isFooterMode, mode);
        }
        //===================================
        // ヘッダ文字列取得
        //===================================
        internal string GetHeaderString(int mode)
        {
            // mode 0 reads the odd-page header, 1 the even-page header and 2 the first-page
            // header. Any other mode, or missing text, gives an empty string.
            if (worksheet.headerFooter == null)
            {
                return "";
            }
            CT_headerFooter headerFooter = worksheet.headerFooter;
            string hstr = "";
            switch (mode)
            {
                case 0:
                    hstr = headerFooter.oddHeader == null || headerFooter.oddHeader.nodeValue == null ? "" : headerFooter.oddHeader.nodeValue;
                    break;
                case 1:
                    hstr = headerFooter.evenHeader == null || headerFooter.evenHeader.nodeValue == null ? "" : headerFooter.evenHeader.nodeValue;
                    break;
                case 2:
                    hstr = headerFooter.firstHeader == null || headerFooter.firstHeader.nodeValue == null ? "" : headerFooter.firstHeader.nodeValue;
                    break;
            }
            return hstr;
        }
        //===================================
        // フッタ文字列取得
        //===================================
        internal string GetFooterString(int mode)
        {
            // mode 0 reads the odd-page footer, 1 the even-page footer and 2 the first-page
            // footer. Any other mode, or missing text, gives an empty string.
            if (worksheet.headerFooter == null)
            {
                return "";
            }
            CT_headerFooter headerFooter = worksheet.headerFooter;
            string fstr = "";
            switch (mode)
            {
                case 0:
                    fstr = headerFooter.oddFooter == null || headerFooter.oddFooter.nodeValue == null ? "" : headerFooter.oddFooter.nodeValue;
                    break;
                case 1:
                    fstr = headerFooter.evenFooter == null || headerFooter.evenFooter.nodeValue == null ? "" : headerFooter.evenFooter.nodeValue;
                    break;
                case 2:
                    fstr = headerFooter.firstFooter == null || headerFooter.firstFooter.nodeValue == null ? "" : headerFooter.firstFooter.nodeValue;
                    break;
            }
            return fstr;
        }

        //===================================
        // シート名を変更する
        //===================================
        internal bool SetSheetName(string newSheetName)
        {
            // The rename is done by the book under the current name. This method does not change
            // the name field.
            return xlsxBookData.RenameSheet(this.name, newSheetName);
        }
        internal string GetSheetName()
        {
            return this.name;
        }
        //===================================
        // アクティブなシートであるかを得る
        //===================================
        internal bool GetTabSelected()
        {
            // Reads tabSelected from the first sheet view. Only the value 1 counts as selected,
            // and a missing attribute or view gives false.
            if (worksheet.sheetViews == null)
            {
                return false;
            }
            if (worksheet.sheetViews.GetMainChildCount() < 1)
            {
                return false;
            }
            CT_sheetView sheetView = (CT_sheetView)worksheet.sheetViews.GetFirstChild();
            int percentScale = 0;
            if (XlsxBaseAttr.IsValid(sheetView.tabSelected))
            {
                int.TryParse(sheetView.tabSelected.value, out percentScale);
            }
            return (percentScale == 1);
        }
        //===================================
        // アクティブなシートにするか
        //===================================
        internal bool SetTabSelected(bool isTabSelect)
        {
            if ( worksheet.sheetViews == null)
            {
                return false;
            }
            if (worksheet.sheetViews.GetMainChildCount() < 1)
            {
                return false;
            }
            CT_sheetView sheetView = (CT_sheetView)worksheet.sheetViews.GetFirstChild();
            int percentScale = 0;
            if (XlsxBaseAttr.IsValid(sheetView.tabSelected))
            {
                int.TryParse(sheetView.tabSelected.value, out percentScale);
            }
            // Nothing is written when the state already matches. Selecting writes "1" and
            // deselecting writes an empty string, and the view is marked modified.
            if ((percentScale == 0 && isTabSelect == false) || (percentScale == 1 && isTabSelect == true))
            {
                // 変更がないので、何もしない
                return true;
            }
            if (sheetView.tabSelected == null)
            {
                sheetView.tabSelected = new XlsxBaseAttr();
            }
            sheetView.tabSelected.value = isTabSelect ? "1" : "";
            sheetView.LearnAttribute("tabSelected", null, sheetView.tabSelected, true);
            sheetView.SetModify();
            return true;
        }
        //===================================
        // ０の表示をするかを得る
        //===================================
        internal bool GetShowZeros()
        {
            // Without a view or a showZeros attribute, zeros are shown. Only a value parsing as 0
            // hides them.
            if (worksheet.sheetViews == null)
            {
                return true;
            }
            if (worksheet.sheetViews.GetMainChildCount() < 1)
            {
                return true;
            }
            CT_sheetView sheetView = (CT_sheetView)(worksheet.sheetViews.GetFirstChild());
            if (!XlsxBaseAttr.IsValid(sheetView.showZeros))
            {
                return true;
            }
            int showZeros = 0;
            int.TryParse(sheetView.showZeros.value, out showZeros);
            if (showZeros == 0)
            {
                return false;
            }
            return true;
        }
        //===================================
        // シートズームを指定する
        //===================================
        internal bool SetZoom(int scale)
        {
            // Accepts 10 to 400 percent. 100 is written as an empty string, and zoomScaleNormal
            // always copies zoomScale. For example, 150 sets both to "150".
            if (scale < 10 || scale > 400)
            {
                return false;
            }
            if (worksheet.sheetViews == null)
            {
                return false;
            }
            if (worksheet.sheetViews.GetMainChildCount() < 1)
            {
                return false;
            }
            CT_sheetView sheetView = (CT_sheetView)(worksheet.sheetViews.GetFirstChild());
            if (sheetView.zoomScale == null)
            {
                sheetView.zoomScale = new XlsxBaseAttr();
            }
            sheetView.zoomScale.value = scale == 100 ? "" : scale.ToString();
            if (sheetView.zoomScaleNormal == null)
            {
                sheetView.zoomScaleNormal = new XlsxBaseAttr();
            }
            sheetView.zoomScaleNormal.value = sheetView.zoomScale.value;
            sheetView.LearnAttribute("zoomScale", null, sheetView.zoomScale, true);
            sheetView.LearnAttribute("zoomScaleNormal", null, sheetView.zoomScaleNormal, true);
            sheetView.SetModify();
            return true;
        }

        //===================================
        // シートの枠線の表示
        //===================================
        internal bool SetShowGridLines(bool isShow)
        {
            if (worksheet.sheetViews == null)
            {
                return false;
            }
            if (worksheet.sheetViews.GetMainChildCount() < 1)
            {
                return false;
            }
            CT_sheetView sheetView = (CT_sheetView)(worksheet.sheetViews.GetFirstChild());
            if (sheetView.showGridLines == null)
            {
                sheetView.showGridLines = new XlsxBaseAttr();
            }
            // Shown grid lines are written as an empty string and hidden ones as "0".
            sheetView.showGridLines.value = isShow ? "" : "0";
            sheetView.LearnAttribute("showGridLines", null, sheetView.showGridLines, true);
            sheetView.SetModify();
            return true;
        }
        //===================================
        // アクティブセル
        //===================================
        internal bool SetActivate(string cellArea)
        {
            // Without a sheet view there is nothing to activate, and the call still returns true.
            if (worksheet.sheetViews == null)
            {
                return true;
            }
            if (worksheet.sheetViews.GetMainChildCount() < 1)
            {
                return true;
            }
            CT_sheetView sheetView = (CT_sheetView)(worksheet.sheetViews.GetFirstChild());
            sheetView.SetActivate(cellArea);
            return true;
        }
        //##############################################################
        // ■共有数式の未記述部分を基数セルから記述する
        //##############################################################
        internal bool MoveSharedFormulaBase(CT_c orgCell, int sx, int sy, int ex, int ey)
        {
            // Applies only to a shared formula base inside sx..ex, sy..ey whose range reaches past
            // ex or ey. The first member of the same si outside the covered part receives the base
            // formula moved to its position and a ref from itself to the range end. It returns
            // true after that one cell.
            if (!orgCell.IsSharedFormulaBase())
                return false;
            // ■データ範囲外数式の場合
            if (orgCell.rx < sx || orgCell.ry < sy)
            {
                return false;
            }
            // 共有数式の範囲が指定範囲内に収まる時は
            if (orgCell.f.rex <= ex && orgCell.f.rey <= ey)
            {
                return false;
            }
            int osx;
            int osy;
            // Chooses where the search starts. A one-cell area starts on the base's row at the
            // range's first column. Otherwise the search starts at the column after ex when the
            // range passes ex, and at the row after ey when it does not. For example, range
            // columns 2..6 with ex 4 start at column 5.
            if (sx == ex && sy == ey)
            {
                osx = orgCell.f.rsx;
                osy = orgCell.ry;
            }
            else
            {
                if (orgCell.f.rex > ex)
                {
                    osx = ex + 1;
                    osy = orgCell.f.rsy;
                }
                else
                {
                    osx = orgCell.f.rsx;
                    osy = ey + 1;
                }
            }
            int mex = orgCell.f.rex;
            int mey = orgCell.f.rey;
            CT_row row = (CT_row)orgCell.parent;
            int row_ry = row.ry;
            for (int my = osy; my <= mey; my++)
            {
                // The row is looked up only when the loop moves to a new row. Missing rows and the
                // base cell itself are skipped.
                if (row_ry != my)
                    row = SelectRow(my, false);
                if (row != null)
                {
                    row_ry = row.ry;
                    for (int mx = osx; mx <= mex; mx++)
                    {
                        if (mx == orgCell.rx && my == orgCell.ry)
                            continue;
                        CT_c cell = row.SelectCell(mx, false);
                        if (cell != null && cell.f != null && XlsxBaseAttr.IsValid(cell.f.t) && XlsxBaseAttr.IsValid(cell.f.si) && string.Compare(cell.f.t.value, "shared") == 0 && string.Compare(cell.f.si.value, orgCell.f.si.value) == 0)
                        {
                            // 基数までの数式文字列を書いておく
                            if (!XlsxBaseAttr.IsValid(cell.f.reference))
                            {
                                cell.f.reference = new XlsxBaseAttr();
                            }
                            // The ref runs from the cell to the range end. On rows before the last
                            // it starts at the range's first column. For example, a base range
                            // B2:D4 with the cell at C3 gives B3:D4, and on the last row it starts
                            // at the cell.
                            cell.f.reference.value = XlsxShared.SetRefAddress(my != mey ? orgCell.f.rsx : mx, my, orgCell.f.rex, orgCell.f.rey);
                            cell.f.LearnAttribute("ref", null, cell.f.reference, false, 1);
                            cell.f.nodeValue = orgCell.f.nodeValue;
                            cell.f.LoadCtrlString();
                            // The formula is moved by the cell's distance from the base, then
                            // written to text and reloaded.
                            cell.f.ChangeCtrlAddress(worksheet.ownSheetIndex, 0, 0, 0, 0, mx - orgCell.rx, my - orgCell.ry, false, false);
                            cell.f.FlashString();
                            cell.f.LoadCtrlString();
                            cell.f.SetSharedRef();
                            // ストリームモードなら、更新された時点でセーブ。
                            if (((CT_sheetData)row.parent).streamMode == ExcelCreator.StreamMode.File)
                            {
                                cell.Save(ref row.currentCellInfo);
                            }
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion
        #region #内部関数

        //===================================
        // 行を得る
        //===================================
        CT_row SelectRow(int sy, bool create)
        {
            // With create set, a missing row is made. Otherwise a missing row gives null.
            return worksheet.sheetData.SelectRow(sy, create);
        }
        CT_row CreateRow(int sy)
        {
            // Creates the row without a template row.
            return worksheet.sheetData.CreateRow(sy, null);
        }
        //===================================
        // 列を得る
        //===================================
        internal CT_col SelectColumn(int rx)
        {
            return worksheet.SelectColumn(rx);
        }

        internal CT_col CreateColumn(ColumnKey columnKey)
        {
            return worksheet.CreateColumn(columnKey);
        }
        /// <summary>
        /// Write-only switch for mergeCellAreaCheckMode.
        /// </summary>
        internal bool MergeCellAreaCheckMode
        {
            set
            {
                mergeCellAreaCheckMode = value;
            }
        }
        internal bool SetMergeCell(int sx, int sy, int ex, int ey, bool deleteThisData)
        {
            // The merge check mode is passed on every call.
            return worksheet.SetMergeCell(sx, sy, ex, ey, deleteThisData, mergeCellAreaCheckMode);
        }
        internal int SetColBreak(int sx, bool deleteThisData)
        {
            return worksheet.SetColBreak(sx, deleteThisData);
        }
        internal int SetRowBreak(int sy, bool deleteThisData)
        {
            return worksheet.SetRowBreak(sy, deleteThisData);
        }
        internal bool WriteValue(int sx, int sy, XlsxCellValue cellValue)
        {
            return worksheet.sheetData.WriteValue(sx, sy, cellValue);
        }
        /// <summary>
        /// A non-null s wins and is written as a string. Otherwise value is written as a Long.
        /// </summary>
        internal bool WriteValue(int sx, int sy, int value, string s = null)
        {
            XlsxCellValue cellValue = new XlsxCellValue();
            if (s != null)
            {
                cellValue.valueType = XlsxCellValueType.String;
                cellValue.s = s;
            }
            else
            {
                cellValue.valueType = XlsxCellValueType.Long;
                cellValue.lVal = value;
            }
            return worksheet.sheetData.WriteValue(sx, sy, cellValue);
        }
        internal bool RemoveRow(int sy)
        {
            return worksheet.sheetData.RemoveRow(sy);
        }
        /// <summary>
        /// セル削除
        /// mainNodeListからのセルの削除
        /// </summary>
        /// <param name="sx"></param>
        /// <param name="sy"></param>
        /// <returns></returns>
        internal bool RemoveCell(int sx, int sy)
        {
            return worksheet.sheetData.RemoveCell(sx, sy);
        }

        //========================================
        // スタート位置
        //========================================
        internal bool start(int sx, int sy)
        {
            return worksheet.sheetData.start(sx,sy);
        }
        // ▲セル位置指定▲
        //========================================
        // カレント位置をトップにセットする
        // 複数行一括でnext系を回すときは最初に必ず行う
        //========================================
        internal bool top()
        {
           // Moves the cursor to the first cell of the sheet, the same as start(0, 0).
           return worksheet.sheetData.start(0,0);
        }

        //========================================
        // 対象位置を移動して
        // セルデータを取得する
        //========================================
        internal bool next(ref int sx, ref int sy, ref CT_row row, ref CT_c cell)
        {
            // Advances the sheetData cursor and hands back the next cell and its row, with the
            // position in sx and sy. The loops here treat false as the end of the cells.
            return worksheet.sheetData.next(ref sx, ref sy, ref row, ref cell);
        }
        //========================================
        // オールラストポジション
        //========================================
        internal bool GetLastPos(ref int sx, ref int sy, bool dataOnly, bool xOnly)
        {
            return worksheet.sheetData.GetLastPos(ref sx, ref sy,dataOnly,xOnly);
        }
        internal bool GetVarIndexPosition(string str,ref int startPos,ref int varCount)
        {
            return varName.GetVarIndexPosition(str, ref startPos, ref varCount);
        }
        internal XlsxVarNameDef GetVarNameDef(int index)
        {
            return varName.GetVarNameDef(index);
        }
        internal string GetSheetState()
        {
            // A missing state attribute gives null.
            if (!XlsxBaseAttr.IsValid(sheet.state))
                return null;
            return sheet.state.value;
        }
        internal bool GetChangeRefSheetFlg()
        {
            return isChangeRefSheet;
        }
        internal void SetChangeRefSheetFlg(bool flg)
        {
            isChangeRefSheet = flg;
        }
        internal bool GetProtectedSheet()
        {
            // シート保護が掛かっているとき
            if (worksheet.sheetProtection != null && XlsxBaseAttr.IsValid(worksheet.sheetProtection.sheet))
            {
                // Only the value "1" counts as protected.
                return (worksheet.sheetProtection.sheet.value == "1");
            }
            return false;
        }

        /// <summary>
        /// スタイル変更
        /// </summary>
        /// <param name="sx"></param>
        /// <param name="sy"></param>
        /// <param name="ex"></param>
        /// <param name="ey"></param>
        /// <param name="changeMode"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        protected bool ChangeXfno(int sx, int sy, int ex, int ey, ChangeXfnoMode changeMode, object key)
        {
            // Applies one style change to every cell of the rectangle. Each row and cell is
            // created if missing, the cell's current xf is copied into a key, and the change is
            // mixed in. SearchXfNo then turns the key into the new index, which is stored in s. ex
            // or ey of -1 mean a single column or row, so (2,3,-1,-1) touches only cell 2,3.
            if (ex == -1)
                ex = sx;
            if (ey == -1)
                ey = sy;
            for (int i = sy; i <= ey; i++)
            {
                CT_row row = SelectRow(i, true);
                for (int j = sx; j <= ex; j++)
                {
                    // セルを作る
                    CT_c cell = row.SelectCell(j, true);
                    // A cell with no style, -1, is treated as the default xf 0.
                    if (cell.internals == -1)
                        cell.internals = 0;

                    CT_xf xf = xlsxBookData.GetXf(cell.internals);
                    XFKey xfKey = new XFKey();
                    if (xf != null)
                    {
                        xf.xfKey.CopyTo(ref xfKey);
                    }
                    // When the xf has a protection element, the key's protection is marked valid
                    // and filled from it. A locked or hidden value that fails to parse becomes 0.
                    if (xf != null && xf.protection != null)
                    {
                        xfKey.protectionKey.valid = 1;
                        if (XlsxBaseAttr.IsValid(xf.protection.locked))
                            int.TryParse(xf.protection.locked.value, out xfKey.protectionKey.locked);
                        if (XlsxBaseAttr.IsValid(xf.protection.hidden))
                            int.TryParse(xf.protection.hidden.value, out xfKey.protectionKey.hidden);
                    }
                    switch (changeMode)
                    {
                        case ChangeXfnoMode.ChangeBorder:
                            MixBorderKey(ref xfKey, (BorderKey)key, 1);
                            break;
                        case ChangeXfnoMode.ChangeFont:
                            MixFontKey(ref xfKey, (FontKey)key, 1);
                            break;
                        case ChangeXfnoMode.ChangeFill:
                            MixFillKey(ref xfKey, (FillKey)key, 1);
                            break;
                        case ChangeXfnoMode.ChangeNumFmt:
                            MixNumFmtKey(ref xfKey, (NumFmtKey)key, 1);
                            break;
                        case ChangeXfnoMode.ChangeCellStyle:
                            MixCellStyleKey(ref xfKey, (CellStyleKey)key, 1);
                            break;
                        case ChangeXfnoMode.ChangeAlignment:
                            MixAlignmentKey(ref xfKey, (AlignmentKey)key, 1);
                            break;
                        case ChangeXfnoMode.ChangeProtection:
                            MixProtectionKey(ref xfKey, (ProtectionKey)key, 1);
                            break;
                    }
                    // For a cell still on the default xf, alignment is flagged as applied for
                    // every kind of change except alignment itself.
                    if (cell.internals == 0 && changeMode != ChangeXfnoMode.ChangeAlignment)
                    {
                        xfKey.ApplyFlags |= (uint)ApplyFlags.applyAlignment;  // 標準書式の場合は、配置の適用フラグをセットする
                    }
                    int resultNo = xlsxBookData.SearchXfNo(xfKey);
                    cell.internals = resultNo;
                    if (!XlsxBaseAttr.IsValid(cell.s))
                    {
                        cell.s = new XlsxBaseAttr();
                    }
                    // sLen tells whether s had text before, so a new s attribute is registered
                    // only once.
                    int sLen = string.IsNullOrEmpty(cell.s.value) ? 0 : cell.s.value.Length;
                    cell.s.value = cell.internals.ToString();
                    if (sLen == 0)
                        cell.LearnAttribute("s", null, cell.s, false);
                    cell.SetModify();
                    // In file stream mode each cell is saved as soon as its style changes.
                    if (((CT_sheetData)cell.parent.parent).streamMode == ExcelCreator.StreamMode.File)
                    {
                        cell.Save(ref row.currentCellInfo);
                    }
                }
            }
            return true;
        }
        //============================================
        // キー同士を混ぜる
        //============================================
        protected bool MixBorderKey(ref XFKey xfKey, BorderKey borderKey, int mixMode)
        {
            // A null key resets the border to id 0 and drops the border flag.
            if (borderKey == null)
            {
                xfKey.borderId = 0;
                xfKey.ApplyFlags &= ~(uint)ApplyFlags.applyBorder;           // 罫線設定を外す
                return true;
            }
            int resultNo = -1;
            // With mixMode 0, no border yet, or the flag off, the new key replaces the border
            // outright.
            if (mixMode == 0 || xfKey.borderId == 0 || ((xfKey.ApplyFlags & (uint)ApplyFlags.applyBorder) == 0))
            {
                resultNo = xlsxBookData.SearchBorderNo(borderKey);
                xfKey.borderId = resultNo;
                xfKey.ApplyFlags |= (uint)ApplyFlags.applyBorder;           // 線がセットされている
                return true;
            }
            // Otherwise the cell's current border is the starting point. Only positions with a
            // style above 0 overwrite it, and diagonal flags are OR-ed. For example, adding a
            // bottom line keeps an existing left line.
            CT_border haitBorder = xlsxBookData.GetBorder(xfKey.borderId);
            BorderKey wkBorderKey = new BorderKey();
            if (haitBorder != null)
                haitBorder.borderKey.CopyTo(ref wkBorderKey);
            for (int i = 0; i < 7; i++)
            {
                if (borderKey.pos[i].styleNo > 0)
                {
                    wkBorderKey.pos[i] = borderKey.pos[i];
                    if (i == 4)
                    {
                        wkBorderKey.diagonal |= borderKey.diagonal;
                    }
                }
            }
            resultNo = xlsxBookData.SearchBorderNo(wkBorderKey);
            xfKey.borderId = resultNo;
            xfKey.ApplyFlags |= (uint)ApplyFlags.applyBorder;           // 線がセットされている
            return true;
        }
        protected bool MixFontKey(ref XFKey xfKey, FontKey fontKey, int mixMode)
        {
            if (fontKey == null)
            {
                xfKey.fontId = 0;
                xfKey.ApplyFlags &= ~(uint)ApplyFlags.applyFont;           // フォント設定を外す
                return true;
            }
            // An empty font name returns false and leaves xfKey unchanged. ChangeXfno ignores the
            // result, so such a cell is re-resolved with its current style.
            if (fontKey.name.Length == 0)
                return false;
            int resultNo = xlsxBookData.SearchFontNo(fontKey);
            xfKey.fontId = resultNo;
            xfKey.ApplyFlags |= (uint)ApplyFlags.applyFont;           // フォント設定がされている
            return true;
        }
        protected bool MixFillKey(ref XFKey xfKey, FillKey fillKey, int mixMode)
        {
            if (fillKey == null)
            {
                xfKey.fillId = 0;
                xfKey.ApplyFlags &= ~(uint)ApplyFlags.applyFill;
                return true;
            }
            int resultNo = xlsxBookData.SearchFillNo(fillKey);
            xfKey.fillId = resultNo;
            xfKey.ApplyFlags |= (uint)ApplyFlags.applyFill;
            return true;
        }
        protected bool MixNumFmtKey(ref XFKey xfKey, NumFmtKey numFmtKey, int mixMode)
        {
            if (numFmtKey == null)
            {
                xfKey.numFmtId = 0;
                xfKey.ApplyFlags &= ~(uint)ApplyFlags.applyNumFmt;
                return true;
            }
            int fmtResultNo = 0;
            // A numFmtId above 0 is used directly. Otherwise the format code is searched, and its
            // internal id is used, or 0 when nothing is found.
            if (numFmtKey.numFmtId > 0)
            {
                fmtResultNo = numFmtKey.numFmtId;
            }
            else
            {
                int formatCoderesultNo = xlsxBookData.SearchNumFmtNo(numFmtKey);
                if (formatCoderesultNo >= 0)
                {
                    CT_numFmt srcNumFmt = xlsxBookData.GetNumFmt(formatCoderesultNo);
                    if (srcNumFmt != null)
                    {
                        fmtResultNo = srcNumFmt.internalNumFmtId;
                    }
                }
            }
            xfKey.numFmtId = fmtResultNo;
            xfKey.ApplyFlags |= (uint)ApplyFlags.applyNumFmt;
            return true;
        }
        protected bool MixCellStyleKey(ref XFKey xfKey, CellStyleKey cellStyleKey, int mixMode)
        {
            if (cellStyleKey == null)
            {
                xfKey.xfId = 0;
                return true;
            }
            int resultNo = 0;
            // The cell style is looked up by key. Its internal xf id is stored, or 0 when nothing
            // is found.
            int cellStyleResultNo = xlsxBookData.SearchCellStyleNo(cellStyleKey);
            if (cellStyleResultNo >= 0)
            {
                CT_cellStyle srcStyle = xlsxBookData.GetCellStyle(cellStyleResultNo);
                if (srcStyle != null)
                {
                    resultNo = srcStyle.internalxfId;
                }
            }
            xfKey.xfId = resultNo;
            return true;
        }
        protected bool MixAlignmentKey(ref XFKey xfKey, AlignmentKey alignmentKey, int mixMode)
        {
            // A null key drops only the alignment flag. Otherwise the whole alignment key replaces
            // the old one.
            if (alignmentKey == null)
            {
                xfKey.ApplyFlags &= ~(uint)ApplyFlags.applyAlignment;
                return true;
            }
            xfKey.ApplyFlags |= (uint)ApplyFlags.applyAlignment;           // 配置設定がされた
            xfKey.alignmentKey = alignmentKey;
            return true;
        }
        protected bool MixProtectionKey(ref XFKey xfKey, ProtectionKey protectionKey, int mixMode)
        {
            if (protectionKey == null)
            {
                xfKey.ApplyFlags &= ~(uint)ApplyFlags.applyProtection;
                return true;
            }
            xfKey.ApplyFlags |= (uint)ApplyFlags.applyProtection;           // 保護設定がされた
            // mixMode 0 stores the given key object. Other modes copy locked, hidden and valid
            // into the existing key.
            if (mixMode == 0)
            {
                xfKey.protectionKey = protectionKey;
            }
            else
            {
                xfKey.protectionKey.locked = protectionKey.locked;
                xfKey.protectionKey.hidden = protectionKey.hidden;
                xfKey.protectionKey.valid = protectionKey.valid;
            }
            return true;
        }
        /// <summary>
        /// 新しい描画IDの設定
        /// </summary>
        /// <param name="wsDr"></param>
        /// <param name="id"></param>
        internal void SetNewDrawingId(CT_wsDr wsDr, int id)
        {
            // Numbering starts above id at the next multiple of 1024. For example, 1500 gives 2048
            // and the first shape 2049. Each mc: node found in order takes the next number.
            int newid = ((id / 1024) + 1) * 1024;
            int pos = 0;
            while (true)
            {
                // pos is passed by ref and advanced after each node, and the loop ends when no
                // further mc: node is returned.
                CT_AlternateContent alternateContent = (CT_AlternateContent)wsDr.GetMainNode("mc:", ref pos);
		if(alternateContent == null)
                    break;
                newid++;
                CT_Choice choice = alternateContent.choice;
                CT_cNvPr cNvPr = new CT_cNvPr();
                // The cNvPr of a two-cell or one-cell anchored shape receives the new id. When
                // both anchors exist, the one-cell anchor is used.
                if (choice.twoCellAnchor != null)
                {
                    cNvPr = choice.twoCellAnchor.sp.nvSpPr.cNvPr;
                }
                if (choice.oneCellAnchor != null)
                {
                    cNvPr = choice.oneCellAnchor.sp.nvSpPr.cNvPr;
                }
                cNvPr.id.value = newid.ToString();
                for (int i2 = 0; i2 < cNvPr.extLst.childNodeList.Count; i2++)
                {
                    CT_SHEET_ext ext = (CT_SHEET_ext)cNvPr.extLst.childNodeList[i2].customClass;
                    CT_compatExt compatExt = ext.conpatExt;
                    if (compatExt != null)
                    {
                        // A compatibility spid keeps its text up to and including the first s and
                        // gets the new number appended. The book's shape and drawing maxima then
                        // follow the new id.
                        string spid = compatExt.spid.value;
                        string str = spid.Substring(0, spid.IndexOf("s", 0) + 1) + newid.ToString();
                        compatExt.spid.value = str;
                        xlsxBookData.maxShapeId = newid;
                        xlsxBookData.maxDrawingId = newid;
                    }
                }
                pos++;
            }
        }
        /// <summary>
        /// 新しいVML IDの設定
        /// </summary>
        /// <param name="vmlDrawing"></param>
        /// <param name="dataNo"></param>
        /// <param name="id"></param>
        internal void SetNewVmlData(CT_xml vmlDrawing, int dataNo, int id)
        {
            int v_shapeCnt = 0;
            string v_text = "";
            string encreaseText = "";
            int v_idText = 0;
            // Shape numbering starts at the next multiple of 1024 above id. For example, id 0
            // gives 1024, so the first shape becomes 1025.
            v_idText = ((id / 1024) + 1) * 1024;

            CT_idmap idmap = vmlDrawing.shapelayout.idmap;
            v_text = idmap.data.value;
            // Each comma-separated number in idmap data is replaced by the next number after
            // dataNo, keeping how many there were. For example, "1,2" with dataNo 5 becomes "6,7"
            // and maxVmlDataNo becomes 7.
            if (v_text.IndexOf(",") >= 0)
            {
                int oldMaxDataNoLen = v_text.Length - v_text.Replace(",", "").Length;
                for (int j = 0; j <= oldMaxDataNoLen; j++)
                {
                    int oddDataNo = ++dataNo;
                    if (j != oldMaxDataNoLen)
                    {
                        encreaseText = encreaseText + oddDataNo + ",";
                    }
                    else
                    {
                        encreaseText = encreaseText + oddDataNo;
                    }
                }
                idmap.data.value = encreaseText;
                int newMaxDataNoLen = encreaseText.LastIndexOf(",");
                xlsxBookData.maxVmlDataNo = int.Parse(encreaseText.Substring(newMaxDataNoLen + 1));
            }
            else
            {
                // A single number is simply replaced. For example, dataNo 5 gives "6".
                int oddDataNo = ++dataNo;
                encreaseText = oddDataNo.ToString();
                idmap.data.value = encreaseText;
                xlsxBookData.maxVmlDataNo = int.Parse(encreaseText);
            }
            v_shapeCnt = vmlDrawing.childNodeList.Count;
            for (int i = 0; i < v_shapeCnt; i++)
            {
                // Only v:shape children are renumbered. spid is changed when present, otherwise
                // id. The text up to and including _s is kept and the new number appended, and
                // maxVmlId tracks the last number given.
                if (vmlDrawing.childNodeList[i].nodeName == "v:shape")
                {
                    v_idText = v_idText + 1;
                    CT_shape v_shape = (CT_shape)vmlDrawing.childNodeList[i].customClass;
                    string v_wkstr;
                    if (v_shape.spid != null)
                    {
                        v_wkstr = v_shape.spid.value;
                    }
                    else
                    {
                        v_wkstr = v_shape.id.value;
                    }
                    string v_newstr = v_wkstr.Substring(0, v_wkstr.IndexOf("_s", 0) + 2) + v_idText;
                    if (v_shape.spid == null)
                    {
                        v_shape.id.value = v_newstr;
                    }
                    else
                    {
                        v_shape.spid.value = v_newstr;
                    }
                    xlsxBookData.maxVmlId = v_idText;
                }
            }
        }
        internal bool CheckImageName(string name)
        {
            // Without a drawing there are no images. The image helpers below return false or null
            // in that case.
            if (xlsxDrawing == null)
            {
                return false;
            }
            return xlsxDrawing.CheckImageName(name);
        }
        internal string[] ImageNames()
        {
            if (xlsxDrawing == null)
            {
                return null;
            }
            return xlsxDrawing.ImageNames();
        }
        internal bool DeleteImage(string name)
        {
            if (xlsxDrawing == null)
            {
                return false;
            }
            return xlsxDrawing.DeleteImage(name);
        }
        #endregion
    }
}
