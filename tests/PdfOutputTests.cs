using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Xml;
using ExcelCreateTools;
using JalvoRia.ExcelCreator;
using JalvoRia.ExcelCreator.Xlsx;
using Xunit;

namespace Tests
{
    public class PdfOutputTests
    {
        private static string Run(string program, string arguments)
        {
            var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            info.StandardOutputEncoding = System.Text.Encoding.UTF8;
            using (var p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        private static ExcelCreate FillTemplate(string work)
        {
            var excel = new ExcelCreate(work);
            Assert.Equal(0, excel.Initialize("事務受託様式一式", work, 0));
            object objBook;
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
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            ExcelCreate excel = FillTemplate(work);
            Assert.Equal(0, excel.CreatePdfFromExcelFile(excel.ActiveWorkBookName, "report.pdf", 0));
            excel.Dispose();

            string pdf = Path.Combine(work, "report.pdf");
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

            string info = Run("pdfinfo", "-isodates \"" + Path.Combine(work, "report.pdf") + "\"");
            Assert.Matches(@"CreationDate:\s+\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d", info);
        }

        // Nothing in the program encrypts a PDF yet; the string overload must hold the same escaped cipher
        // bytes as the byte overload, one byte to a character as the writer puts text into the file.
        [Fact]
        public void EncryptedStringKeepsEveryCipherByte()
        {
            var enc = new JalvoRia.PDF.Objects.EncryptObject { UserPassword = "pass" };
            byte[] expected = enc.Encrypt(System.Text.Encoding.BigEndianUnicode.GetBytes("Report 1"));
            Assert.Equal(expected, System.Text.Encoding.GetEncoding(28591).GetBytes(enc.Encrypt("Report 1")));
        }

        // A 1x1 one-bit EMR_STRETCHDIBITS record: header, bitmap header, a two-colour table, then the bits.
        [Fact]
        public void StretchedBitmapRecordReadsItsBitsAfterTheColourTable()
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            foreach (int v in new[] { 81, 132, 0, 0, 1, 1, 0, 0, 0, 0, 1, 1, 80, 48, 128, 4, 0, 0xCC0020, 1, 1,
                                      40, 1, 1, 0x10001, 0, 4, 0, 0, 2, 0, 0xFFFFFF, 0, 0x80 })
                w.Write(v);
            ms.Position = 0;
            var rec = (JalvoRia.PDF.Drawing.EMF.Records.EMR_STRETCHDIBITS)JalvoRia.PDF.Drawing.EMF.Reader.Read(ms, null)[0];
            Assert.Equal(new byte[] { 0x80, 0, 0, 0 }, rec.BitsSrc);
        }

        // The program never writes HTML; XlsxCreator.CloseBook(bool, pdfFile, htmlFile, bool) is how HtmlCreator
        // is reached. The HTML is made before the close saves the book, so it must hold the edit made since opening.
        [Fact]
        public void FilledBookIsWrittenAsAnHtmlTable()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            string book;
            using (ExcelCreate excel = FillTemplate(work))
                book = excel.ActiveWorkBookName;
            string html = Path.Combine(work, "report.html");

            var xlsx = new XlsxCreator();
            xlsx.OpenBook(book, book);
            xlsx.Cell("B5").Value = "追記";
            xlsx.CloseBook(true, "", html, false);

            Assert.Equal(ErrorNo.NoError, xlsx.ErrorNo);
            string text = File.ReadAllText(html);
            Assert.Contains("<table", text);
            foreach (string value in new[] { "現場A", "山田太郎", "1234", "次のページ", "追記" })
                Assert.Contains(value, text);
        }

        // HtmlCreator makes no column groups; a TableCreator user that makes them gets each group, with its width,
        // written around its columns in the zone's table.
        [Fact]
        public void ColumnGroupIsWrittenAroundItsColumnsWithItsWidth()
        {
            var table = new JalvoRia.Html.TableCreator("t", 3, 2, 1, 0, 1, 0);
            table.CreateColGroup(new[] { 1, 2 });
            table.SetColWidth(JalvoRia.Html.SelectMethod.colGroup, JalvoRia.Html.TableZone.all, 1, 0, 0, "40px");
            string html = table.GetHTML(300, 200, false, true, 0);
            Assert.Contains("<colgroup id=\"t_middlecg2\" style=\" width:40px;\" ><col id=\"t_middlecol2\" /><col id=\"t_middlecol3\" /></colgroup>", html);
        }

        // 証紙貼付状況報告書 as PDF clears the page breaks of rows that have none before the book is saved and converted.
        [Fact]
        public void BookWithAClearedPageBreakIsSavedAsPdf()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            var excel = new ExcelCreate(work);
            Assert.Equal(0, excel.Initialize("事務受託様式３号", work, 5));
            object objBook;
            Assert.Equal(0, excel.StartTran(0, excel.ActiveWorkBookNameForm3, out objBook));
            Assert.Equal(0, excel.SetPageBreakOffTr(0, 20, objBook));
            Assert.Equal(0, excel.EndTran(objBook));
            Assert.Equal(0, excel.CreatePdfFromExcelFile(excel.ActiveWorkBookNameForm3, "stamp.pdf", 0));
            excel.Dispose();
            Assert.True(File.Exists(Path.Combine(work, "stamp.pdf")));
        }

        // Number cells, row heights, column widths and font sizes are written and read with '.' whatever the thread's
        // culture: a comma there must not reach the sheet or styles XML.
        [Fact]
        public void NumbersInTheXmlKeepADecimalPointUnderACommaCulture()
        {
            string book = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var xlsx = new XlsxCreator();
                xlsx.CreateBook(book, 1, JalvoRia.Xlsx.xlsxVersion.ver2016);
                xlsx.Cell("A1").Value = 1.25;
                xlsx.Cell("A1").RowHeight = 15.75;
                xlsx.Cell("A1").ColWidth = 12.5;
                xlsx.Cell("A1").Attr.FontPoint = 10.5;
                xlsx.CloseBook(true);
                using (var zip = ZipFile.OpenRead(book))
                {
                    using (var reader = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()))
                        Assert.Contains("<v>1.25</v>", reader.ReadToEnd());
                    using (var reader = new StreamReader(zip.GetEntry("xl/styles.xml").Open()))
                        Assert.Contains("<sz val=\"10.5\"", reader.ReadToEnd());
                }
                xlsx = new XlsxCreator();
                xlsx.ReadBook(book);
                Assert.Equal(1.25, xlsx.Cell("A1").Value);
                Assert.Equal(15.75, xlsx.Cell("A1").RowHeight);
                Assert.Equal(12.5, xlsx.Cell("A1").ColWidth);
                xlsx.CloseBook(false);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, System.Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
        }

        private static object Field(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        // Parts of the xlsx reader and writer that the workbooks reach only in some layouts, driven directly.
        [Fact]
        public void XlsxPartsKeepIdsTextsAndStringOrder()
        {
            Assembly jalvoRia = typeof(XlsxCreator).Assembly;
            // A relationship created after one was imported with a higher rId takes the next id, not the imported one.
            System.Type relationshipsType = jalvoRia.GetType("JalvoRia.Xlsx.CT_Relationships");
            object source = System.Activator.CreateInstance(relationshipsType, true);
            Call(source, "CreateRelationship", "drawing", "a.xml");
            object imported = Call(source, "CreateRelationship", "drawing", "b.xml");
            object relationships = System.Activator.CreateInstance(relationshipsType, true);
            Call(relationships, "CreateRelationship", "drawing", "c.xml");
            relationships.GetType().GetMethod("Import", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(relationships, new[] { imported, null });
            object created = Call(relationships, "CreateRelationship", "image", "d.png");
            Assert.Equal("rId3", Field(Field(created, "Id"), "value"));

            // An array child read with its value keeps its text.
            object parent = System.Activator.CreateInstance(jalvoRia.GetType("JalvoRia.Xlsx.XlsxBase"), true);
            var xml = XmlReader.Create(new StringReader("<t>abc</t>"));
            xml.MoveToContent();
            parent.GetType().GetMethod("GET_ELEMNTDATA_MACRO_CHILD_ARRAY_WITH_VALUE", BindingFlags.Instance | BindingFlags.NonPublic)
                .MakeGenericMethod(jalvoRia.GetType("JalvoRia.Xlsx.CT_t")).Invoke(parent, new object[] { xml });
            Assert.Equal("abc", Field(((System.Collections.IList)Field(parent, "mainNodeList"))[0], "nodeValue"));

            // A shared string whose t was folded into vValue compares by that text.
            object folded = System.Activator.CreateInstance(jalvoRia.GetType("JalvoRia.Xlsx.CT_si"), true);
            folded.GetType().GetField("vValue", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(folded, "abc");
            object items = System.Activator.CreateInstance(typeof(List<>).MakeGenericType(jalvoRia.GetType("JalvoRia.Xlsx.XlsxBase")));
            ((System.Collections.IList)items).Add(folded);
            object comparer = System.Activator.CreateInstance(jalvoRia.GetType("JalvoRia.Xlsx.CT_si_Comparer"), BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { items, "abd" }, null);
            Assert.True((int)comparer.GetType().GetMethod("Compare").Invoke(comparer, new object[] { 0, 1 }) < 0);
        }

        // A cell with an inline string (<is>, kept as a generic child) can be copied, and in the file stream mode a
        // formula and its text result keep characters that an ANSI code page lacks.
        [Fact]
        public void CellsWithInlineStringsOrNonAnsiFormulasCopyAndKeepTheirText()
        {
            string book = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            var xlsx = new XlsxCreator();
            xlsx.CreateBook(book, 1, JalvoRia.Xlsx.xlsxVersion.ver2016);
            xlsx.Cell("B2").Value = 1;
            xlsx.CloseBook(true);
            using (var zip = ZipFile.Open(book, ZipArchiveMode.Update))
            {
                ZipArchiveEntry entry = zip.GetEntry("xl/worksheets/sheet1.xml");
                string sheet;
                using (var reader = new StreamReader(entry.Open()))
                    sheet = reader.ReadToEnd();
                entry.Delete();
                using (var writer = new StreamWriter(zip.CreateEntry("xl/worksheets/sheet1.xml").Open()))
                    writer.Write(sheet.Replace("<c r=\"B2\"", "<c r=\"A2\" t=\"inlineStr\"><is><t>abc</t></is></c><c r=\"B2\""));
            }
            xlsx = new XlsxCreator();
            xlsx.ReadBook(book);
            xlsx.Cell("A2").Copy("C2");
            Assert.Equal(ErrorNo.NoError, xlsx.ErrorNo);
            Assert.Equal("abc", xlsx.Cell("C2").Value);
            xlsx.CloseBook(false);

            xlsx = new XlsxCreator();
            xlsx.StreamMode = StreamMode.File;
            xlsx.CreateBook(book, 1, JalvoRia.Xlsx.xlsxVersion.ver2016);
            xlsx.Cell("A1").Func("=\"Ωé\"&\"①\"", "Ωé①");
            xlsx.Cell("A3").Value = 1;
            xlsx.CloseBook(true);
            using (var zip = ZipFile.OpenRead(book))
            using (var reader = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()))
                Assert.Contains("<f>=\"Ωé\"&amp;\"①\"</f><v>Ωé①</v>", reader.ReadToEnd());
        }
    }
}
