/*
 * Checks ExcelCreate's template-based workbook filling and the JalvoRia drawing, formatting and
 * sheet calls beneath it. Most tests copy a named template into a fresh temp folder with
 * Initialize, open a sheet with StartTran, and write or read cells through the Tr methods before
 * closing with EndTran. A return of 0 means success throughout. Other tests call lower-level
 * pieces directly: bounds measuring in Calc mode, XlsxCreator stream handling, fraction formatting
 * and sheet deletion.
 */
using System.Collections.Generic;
using System.IO;
using ExcelCreateTools;
using Xunit;

namespace Tests
{
    public class ExcelCreateTests
    {
        /// <summary>
        /// A fresh random folder on each call keeps one test's template copy away from another's.
        /// </summary>
        private static string NewWorkFolder()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            return work;
        }

        [Fact]
        public void TemplateIsFilledOnTwoSheetsSavedAndReadBack()
        {
            string work = NewWorkFolder();
            var excel = new ExcelCreate(work);
            // After Initialize, ActiveWorkBookName gives the book path that later calls open.
            Assert.Equal(0, excel.Initialize("事務受託様式一式", work, 0));
            string book = excel.ActiveWorkBookName;

            object objBook;
            Assert.Equal(0, excel.StartTran(0, book, out objBook));
            // The arguments are sheet, column and row, and the list fills consecutive columns. The
            // reads below confirm this: (0, 1, 2) gives 現場A and (0, 2, 3) gives 佐藤 花子.
            Assert.Equal(0, excel.SetDataInCellHorisontalTr(0, 1, 2, new List<string> { "現場A", "山田 太郎" }, objBook));
            Assert.Equal(0, excel.SetDataInCellHorisontalTr(0, 1, 3, new List<string> { "現場B", "佐藤 花子" }, objBook));
            // Integers on sheet 5 start at column 0 and read back as text; for example, 78 lands
            // at (5, 1, 11).
            Assert.Equal(0, excel.SetDataInCellHorisontalTr(5, 0, 10, new List<int> { 12, 34 }, objBook));
            Assert.Equal(0, excel.SetDataInCellHorisontalTr(5, 0, 11, new List<int> { 56, 78 }, objBook));
            // The values must be in the file after EndTran and Dispose, since a separate instance
            // reads them back.
            Assert.Equal(0, excel.EndTran(objBook));
            excel.Dispose();

            // A second Initialize in the same folder and second would copy the template over it.
            string readWork = NewWorkFolder();
            var reader = new ExcelCreate(readWork);
            Assert.Equal(0, reader.Initialize("事務受託様式一式", readWork, 0));
            // The reader opens the first instance's book path, not the template copy in its own
            // folder.
            Assert.Equal(0, reader.StartTran(0, book, out objBook));
            string data;
            Assert.Equal(0, reader.GetDataInCellTr(0, 2, 3, out data, objBook));
            Assert.Equal("佐藤 花子", data);
            Assert.Equal(0, reader.GetDataInCellTr(0, 1, 2, out data, objBook));
            Assert.Equal("現場A", data);
            Assert.Equal(0, reader.GetDataInCellTr(5, 1, 11, out data, objBook));
            Assert.Equal("78", data);
            Assert.Equal(0, reader.GetDataInCellTr(5, 0, 10, out data, objBook));
            Assert.Equal("12", data);
            Assert.Equal(0, reader.EndTran(objBook));
            reader.Dispose();
        }

        // The 様式4 totals are written as =SUM(事務受託様式第５号!I..:AN..), and the 様式5 page is sheet 9.
        [Fact]
        public void TheForm5SheetOfTheCombinedTemplateHasTheNameTheForm4TotalsReferTo()
        {
            string work = NewWorkFolder();
            var excel = new ExcelCreate(work);
            Assert.Equal(0, excel.Initialize("事務受託様式一式", work, 0));
            object objBook;
            Assert.Equal(0, excel.StartTran(9, excel.ActiveWorkBookName, out objBook));
            int sheetNo;
            Assert.Equal(0, excel.GetSheetNoTr("事務受託様式第５号", out sheetNo, objBook));
            Assert.Equal(9, sheetNo);
            Assert.Equal(0, excel.EndTran(objBook));
            excel.Dispose();
        }

        // LibreOffice writes the apply flags of a cell format as words (applyAlignment="true").
        [Fact]
        public void BookWhoseCellFormatFlagsAreWordsIsFilled()
        {
            string work = NewWorkFolder();
            var excel = new ExcelCreate(work);
            Assert.Equal(0, excel.Initialize("事務受託様式一式", work, 0));
            string book = excel.ActiveWorkBookName;
            // The workbook is a zip package. Its styles part is rewritten so that the first cell
            // format carries word-valued apply flags and an alignment.
            using (var zip = Ionic.Zip.ZipFile.Read(book))
            {
                string styles;
                using (var reader = new StreamReader(zip["xl/styles.xml"].OpenReader()))
                    styles = reader.ReadToEnd();
                styles = styles.Replace("<cellXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"/>",
                    "<cellXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyFont=\"false\" applyAlignment=\"true\" applyProtection=\"false\"><alignment horizontal=\"left\"/></xf>");
                // The Replace must have matched the template's exact text; otherwise the test
                // stops here, before the book is used.
                Assert.Contains("applyAlignment=\"true\"", styles);
                // The styles part is written back as UTF-8 without a byte order mark.
                zip.UpdateEntry("xl/styles.xml", styles, new System.Text.UTF8Encoding(false));
                zip.Save();
            }

            object objBook;
            Assert.Equal(0, excel.StartTran(0, book, out objBook));
            Assert.Equal(0, excel.SetDataInCellHorisontalTr(0, 1, 2, new List<string> { "現場A" }, objBook));
            Assert.Equal(0, excel.EndTran(objBook));
            // Reopening reads the saved file, so both writing to and parsing the altered styles
            // are exercised.
            Assert.Equal(0, excel.StartTran(0, book, out objBook));
            string data;
            Assert.Equal(0, excel.GetDataInCellTr(0, 1, 2, out data, objBook));
            Assert.Equal("現場A", data);
            Assert.Equal(0, excel.EndTran(objBook));
            excel.Dispose();
        }

        [Fact]
        public void OpeningAFileThatIsNotAWorkbookGivesTheOpenBookError()
        {
            string work = NewWorkFolder();
            string notBook = Path.Combine(work, "not_a_book.xlsx");
            // The file holds plain text under an .xlsx name.
            File.WriteAllText(notBook, "this is not a workbook");
            var excel = new ExcelCreate(work);
            Assert.Equal(0, excel.Initialize("Excel5号様式", work, 103));

            object objBook;
            // StartTran is expected to report iErrorOpenBook as its return value rather than
            // throw.
            Assert.Equal(ExcelCreate.iErrorOpenBook, excel.StartTran(0, notBook, out objBook));
            excel.Dispose();
        }

        // Excel5号様式作成 reads each period's first day with DateTime.Parse.
        [Fact]
        public void Excel5PeriodsAreSingleDates()
        {
            var vm = new RensaRix.ViewModel.Ver2010.Excel5FileExportFormViewModel();
            List<string> firstDays, lastDays;
            // Both lists are expected to hold slash-separated single dates; for example, 20261101
            // becomes 2026/11/01.
            vm.CaluculateConstructionPeriod("20261101", "20261130", "99", out firstDays, out lastDays);
            Assert.Contains("2026/11/01", firstDays);
            Assert.Contains("2026/11/30", lastDays);
        }

        // Calc mode only measures: a horizontal line drawn first still belongs to the area.
        [Fact]
        public void CalcBoundsKeepAFirstHorizontalLine()
        {
            using (var bitmap = new System.Drawing.Bitmap(10, 10))
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            using (var pen = new System.Drawing.Pen(System.Drawing.Color.Black))
            {
                var vg = new JalvoRia.ExcelCreator.Xlsx.ViewGraphics(g, JalvoRia.ExcelCreator.Xlsx.GraphicsMode.Calc);
                // The line is zero-height at y 20. The union with the rectangle at 60..70, 30..40
                // gives left 10, top 20, right 70 and bottom 40, so width 60 and height 20.
                vg.DrawLine(pen, 10, 20, 50, 20);
                vg.FillRectangle(System.Drawing.Brushes.Black, 60, 30, 10, 10);
                Assert.Equal(new System.Drawing.RectangleF(10, 20, 60, 20), vg.Bounds);
            }
        }

        // Right-aligned text in a layout box ends at the box's right edge.
        [Fact]
        public void CalcBoundsTakeRightAlignedTextInABox()
        {
            using (var bitmap = new System.Drawing.Bitmap(10, 10))
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            using (var font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10))
            using (var format = new System.Drawing.StringFormat { Alignment = System.Drawing.StringAlignment.Far })
            {
                var vg = new JalvoRia.ExcelCreator.Xlsx.ViewGraphics(g, JalvoRia.ExcelCreator.Xlsx.GraphicsMode.Calc);
                // The layout box spans x 100 to 300. With far alignment the text must end at 300
                // within three decimals and start right of 100, since 123 is narrower than the
                // box.
                vg.DrawString("123", font, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(100, 50, 200, 40), format);
                System.Drawing.RectangleF bounds = vg.Bounds;
                Assert.True(bounds.Width > 0);
                Assert.Equal(300f, bounds.Right, 3);
                Assert.True(bounds.Left > 100);
            }
        }

        // A template stream just written is still at its end when it is handed over.
        [Fact]
        public void TemplateStreamNotRewoundIsReadWhole()
        {
            string work = NewWorkFolder();
            string template = Path.Combine(work, "template.xlsx");
            using (var maker = new JalvoRia.ExcelCreator.Xlsx.XlsxCreator())
            {
                Assert.Equal(0, maker.CreateBook(template, 1, JalvoRia.Xlsx.xlsxVersion.ver2013));
                maker.CloseBook(true);
            }
            using (var stream = new MemoryStream())
            using (var xlsx = new JalvoRia.ExcelCreator.Xlsx.XlsxCreator())
            {
                byte[] bytes = File.ReadAllBytes(template);
                // After the write the stream position sits at its end and is not reset before
                // OpenBook.
                stream.Write(bytes, 0, bytes.Length);
                // OpenBook must still read the whole template, and the position is expected to be
                // at the end again afterwards.
                Assert.Equal(0, xlsx.OpenBook(Path.Combine(work, "out.xlsx"), stream));
                Assert.Equal(bytes.Length, stream.Position);
                xlsx.CloseBook(true);
                var output = new MemoryStream();
                // The same unrewound stream serves as the template a second time, now writing into
                // an in-memory output.
                Assert.Equal(0, xlsx.OpenBook(output, stream));
                xlsx.CloseBook(true);
                Assert.True(output.Length > 0);
            }
        }

        // A spreadsheet shows 0.25 under four denominator places as 1/4.
        [Fact]
        public void FourPlaceFractionOfAQuarterIsOneFourth()
        {
            int color = -1;
            bool isDateTime = false;
            // The result carries one leading character that Substring drops, and Trim removes the
            // padding left by the ? placeholders; 0.25 becomes 1/4.
            string text = JalvoRia.ExcelCreator.Format.FormatString("\x01" + "0.25", 0.25, "# ????/????", 164, ref color, ref isDateTime, false);
            Assert.Equal("1/4", text.Substring(1).Trim());
        }

        // A delete count of zero means one sheet, and the only sheet of a book is kept.
        [Fact]
        public void DeletingWithCountZeroKeepsTheOnlySheet()
        {
            using (var xlsx = new JalvoRia.ExcelCreator.Xlsx.XlsxCreator())
            {
                // The book has one sheet and is kept in memory.
                Assert.Equal(0, xlsx.CreateBook(new MemoryStream(), 1, JalvoRia.Xlsx.xlsxVersion.ver2013));
                // The call does not throw; the refusal shows only in ErrorNo and the unchanged
                // SheetCount.
                xlsx.DeleteSheet(0, 0);
                Assert.Equal(JalvoRia.ExcelCreator.ErrorNo.Param, xlsx.ErrorNo);
                Assert.Equal(1, xlsx.SheetCount);
                xlsx.CloseBook(true);
            }
        }
    }
}
