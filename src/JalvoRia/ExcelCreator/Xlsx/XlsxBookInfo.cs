/*
 * Holds the state that XlsxCore's open, save and close steps share for one workbook: the target
 * file and any temporary embedded-template file, the open mode, the loaded book and sheet data,
 * the zip package, an optional output stream, default font metrics and two formula flags.
 */
using System;
using System.IO;

using JalvoRia.Xlsx;

namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// 開いているブック 1 冊分の情報
    /// </summary>
    internal class XlsxBookInfo
    {
        internal string fileName = "";
        internal string embedName = "";
        /// <summary>
        /// CloseBook treats NotOpen as "no book" and refuses to close such a book, and it sets this
        /// back to NotOpen once a close finishes.
        /// </summary>
        internal OpenMode openMode = OpenMode.NotOpen;
        internal int sheetNo;
        internal XlsxBookData xlsxBookData;
        internal XlsxSheetData xlsxSheetData;
        internal XlsxZip xlsxZip;
        internal Stream outStream;
        internal string defaultFontName;
        internal double defaultFontPoint;
        /// <summary>標準フォントの文字幅（ピクセル）。0 は未計算。</summary>
        internal int defaultCharWidth;
        /// <summary>標準の列幅（1/256 文字単位）。0 は未計算。</summary>
        internal int defaultColWidth;
        internal bool fullCalcOnLoad;
        internal bool initFormulaAnswer;
    }
}
