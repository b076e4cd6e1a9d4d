/*
 * Closes a workbook, saving it first when asked, and resets the book's open mode, template file
 * name, sheet data and output stream so the slot reads as not open. Saving runs under the shared
 * mutex in a fixed order: it applies the formula flags to the book data, writes the XML parts
 * back, packs the zip to fileName, and copies that file into the caller's stream if one was given.
 * Failures are reported through SetError instead of being thrown to the caller.
 */
using System;
using System.IO;

using JalvoRia.Xlsx;

namespace JalvoRia.ExcelCreator.Xlsx
{
    public partial class XlsxCore : IDisposable
    {
        //*********************************************************
        //関数名：CloseBook
        //機　能：ブックを閉じる
        //引　数：closeMode：true 保存して閉じる、false 保存せずに閉じる
        //　　　　bookInfo：閉じるブック
        //備　考：ストリーム出力のときは保存したファイルをストリームに書き出す。
        //　　　　埋め込みテンプレートの一時ファイルは削除する。
        //*********************************************************
        void CloseBook(bool closeMode, XlsxBookInfo bookInfo)
        {
            // ErrorNo は閉じる処理の結果だけを示す（改ページ解除などそれ以前の操作のエラーを持ち越さない）
            SetError(ErrorNo.NoError);
            // A null book, a book never opened or one without book data is rejected before
            // anything is saved, released or deleted.
            if (bookInfo == null || bookInfo.openMode == OpenMode.NotOpen || bookInfo.xlsxBookData == null)
            {
                SetError(ErrorNo.NotOpen);
                return;
            }
            // Books opened read-only are never written, even when closeMode asks for a save.
            if (closeMode && bookInfo.openMode != OpenMode.Read)
            {
                SaveBook(bookInfo);
            }
            TermBookInfo(bookInfo);
            // The temporary copy of an embedded template is deleted whether or not the save
            // succeeded, because SaveBook returns normally even on failure.
            if (!string.IsNullOrEmpty(bookInfo.embedName) && File.Exists(bookInfo.embedName))
            {
                File.Delete(bookInfo.embedName);
            }
            bookInfo.embedName = "";
            bookInfo.openMode = OpenMode.NotOpen;
            bookInfo.xlsxSheetData = null;
            bookInfo.outStream = null;
            // If the closed book was the current one, the current reference falls back to
            // workBookInfo so later calls do not touch a closed book.
            if (object.ReferenceEquals(xlsxBookInfo, bookInfo))
            {
                xlsxBookInfo = workBookInfo;
            }
        }

        /// <summary>
        /// 編集中のブックを開いたまま fileName に書き出します (HtmlCreator が閉じる前の内容を読むため)。
        /// </summary>
        internal bool SaveCopy(string fileName)
        {
            // Skips the mutex and both formula flags; the && means nothing is zipped when
            // SetElementData fails.
            return xlsxBookInfo.xlsxBookData.SetElementData() && xlsxBookInfo.xlsxZip.SaveXmlx(fileName);
        }

        private void SaveBook(XlsxBookInfo bookInfo)
        {
            // If the mutex cannot be taken within waitTimeout, nothing is written and only the
            // Mutex error is set.
            if (MutexSet(waitTimeout) == false)
            {
                SetError(ErrorNo.Mutex);
                return;
            }
            try
            {
                // Both flags are applied before SetElementData so their effect reaches the
                // serialized XML.
                if (bookInfo.initFormulaAnswer)
                {
                    bookInfo.xlsxBookData.InitFormulaAnswer();
                }
                if (bookInfo.fullCalcOnLoad)
                {
                    bookInfo.xlsxBookData.FullCalcOnLoad();
                }
                if (!bookInfo.xlsxBookData.SetElementData())
                {
                    SetError(ErrorNo.Write);
                    return;
                }
                if (!bookInfo.xlsxZip.SaveXmlx(bookInfo.fileName))
                {
                    SetError(ErrorNo.Write);
                    return;
                }
                // The stream receives the finished file as read back from disk; it is left open
                // for the caller, and a copy failure sets SaveStream while the saved file stays on
                // disk.
                if (bookInfo.outStream != null)
                {
                    try
                    {
                        using (FileStream fs = new FileStream(bookInfo.fileName, FileMode.Open, FileAccess.Read))
                        {
                            fs.CopyTo(bookInfo.outStream);
                        }
                    }
                    catch (IOException)
                    {
                        SetError(ErrorNo.SaveStream);
                    }
                }
            }
            catch (Exception)
            {
                // Any other exception becomes a Write error, and the finally block releases the
                // mutex on every path, including the early returns above.
                SetError(ErrorNo.Write);
            }
            finally
            {
                MutexReset();
            }
        }
    }
}
