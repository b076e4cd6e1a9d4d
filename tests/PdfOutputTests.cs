using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ExcelCreateTools;
using JalvoRia.ExcelCreator;
using JalvoRia.ExcelCreator.Xlsx;
using Xunit;

namespace Tests
{
    public class PdfOutputTests
    {
        /// <summary>
        /// Standard output is read to the end before WaitForExit, because waiting first can block
        /// once the tool fills the pipe buffer.
        /// </summary>
        private static string Run(string program, string arguments)
        {
            var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            // The PDFs hold Japanese text, so the tool's output is decoded as UTF-8 before the
            // values are compared.
            info.StandardOutputEncoding = System.Text.Encoding.UTF8;
            using (var p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Every call returns 0 on success. The tests expect the values written at 2 and 3 on page
        /// 1, and the value written at 80 on page 2 only.
        /// </summary>
        private static ExcelCreate FillTemplate(string work)
        {
            var excel = new ExcelCreate(work);
            Assert.Equal(0, excel.Initialize("事務受託様式一式", work, 0));
            object objBook;
            // The writes go through objBook, which is used only between StartTran and EndTran.
            Assert.Equal(0, excel.StartTran(0, excel.ActiveWorkBookName, out objBook));
            Assert.Equal(0, excel.SetDataInCellHorisontalTr(0, 1, 2, new List<string> { "現場A", "山田太郎" }, objBook));
            Assert.Equal(0, excel.SetDataInCellHorisontalTr(0, 1, 3, new List<int> { 1234 }, objBook));
            Assert.Equal(0, excel.SetDataInCellHorisontalTr(0, 1, 80, new List<string> { "次のページ" }, objBook));
            Assert.Equal(0, excel.EndTran(objBook));
            return excel;
        }

        // The report models fill the work book, then save it as PDF in the work folder like this.
        [Fact]
        public void FilledTemplateIsSavedAsPdfWithItsPagesAndTexts()
        {
            // Each test gets its own random folder, so the report files of different tests never
            // collide.
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            ExcelCreate excel = FillTemplate(work);
            Assert.Equal(0, excel.CreatePdfFromExcelFile(excel.ActiveWorkBookName, "report.pdf", 0));
            excel.Dispose();

            string pdf = Path.Combine(work, "report.pdf");
            // -f 1 -l 1 limits extraction to page 1, and "-" sends the text to standard output.
            string first = Run("pdftotext", "-f 1 -l 1 \"" + pdf + "\" -");
            foreach (string value in new[] { "現場A", "山田太郎", "1234" })
                Assert.Contains(value, first);
            Assert.DoesNotContain("次のページ", first);
            Assert.Contains("次のページ", Run("pdftotext", "-f 2 -l 2 \"" + pdf + "\" -"));
        }

        // PDF readers show the creation date only when it is written as a PDF date (D:YYYYMMDDHHmmSS).
        [Fact]
        public void SavedPdfCarriesItsCreationDateAsAPdfDate()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            ExcelCreate excel = FillTemplate(work);
            Assert.Equal(0, excel.CreatePdfFromExcelFile(excel.ActiveWorkBookName, "report.pdf", 0));
            excel.Dispose();

            // With -isodates, pdfinfo prints the date as yyyy-MM-ddTHH:mm:ss, which is the form
            // the pattern checks.
            string info = Run("pdfinfo", "-isodates \"" + Path.Combine(work, "report.pdf") + "\"");
            Assert.Matches(@"CreationDate:\s+\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d", info);
        }

        // The program never writes HTML; XlsxCreator.CloseBook(bool, pdfFile, htmlFile, bool) is how HtmlCreator
        // is reached. The HTML is made before the close saves the book, so it must hold the edit made since opening.
        [Fact]
        public void FilledBookIsWrittenAsAnHtmlTable()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            string book;
            // Only the book name is kept. The ExcelCreate is disposed before XlsxCreator opens the
            // same book.
            using (ExcelCreate excel = FillTemplate(work))
                book = excel.ActiveWorkBookName;
            string html = Path.Combine(work, "report.html");

            var xlsx = new XlsxCreator();
            xlsx.OpenBook(book, book);
            // This cell is written after opening, so 追記 can appear in the HTML only if the HTML is
            // made from the edited book.
            xlsx.Cell("B5").Value = "追記";
            xlsx.CloseBook(true, "", html, false);

            Assert.Equal(ErrorNo.NoError, xlsx.ErrorNo);
            string text = File.ReadAllText(html);
            Assert.Contains("<table", text);
            foreach (string value in new[] { "現場A", "山田太郎", "1234", "次のページ", "追記" })
                Assert.Contains(value, text);
        }

        // 証紙貼付状況報告書 as PDF clears the page breaks of rows that have none before the book is saved and converted.
        [Fact]
        public void BookWithAClearedPageBreakIsSavedAsPdf()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            var excel = new ExcelCreate(work);
            // Form 3 uses ActiveWorkBookNameForm3, not ActiveWorkBookName, both for the
            // transaction and for the conversion.
            Assert.Equal(0, excel.Initialize("事務受託様式３号", work, 5));
            object objBook;
            Assert.Equal(0, excel.StartTran(0, excel.ActiveWorkBookNameForm3, out objBook));
            Assert.Equal(0, excel.SetPageBreakOffTr(0, 20, objBook));
            Assert.Equal(0, excel.EndTran(objBook));
            Assert.Equal(0, excel.CreatePdfFromExcelFile(excel.ActiveWorkBookNameForm3, "stamp.pdf", 0));
            excel.Dispose();
            Assert.True(File.Exists(Path.Combine(work, "stamp.pdf")));
        }
    }
}
