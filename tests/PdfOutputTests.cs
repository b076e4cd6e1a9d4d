using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using JalvoRia.ExcelCreator;
using JalvoRia.ExcelCreator.Xlsx;
using Xunit;

namespace Tests
{
    public class PdfOutputTests
    {
        private const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string Rel = "http://schemas.openxmlformats.org/package/2006/relationships";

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

        /// <summary>A filled one-sheet book: strings in A1, A2 and A80 (on the second page), a number in B2.</summary>
        private static void WriteBook(string path)
        {
            string[,] parts = {
                { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/></Types>" },
                { "_rels/.rels", "<Relationships xmlns=\"" + Rel + "\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
                { "xl/workbook.xml", "<workbook xmlns=\"" + Main + "\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"名簿\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                { "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + Rel + "\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                { "xl/styles.xml", "<styleSheet xmlns=\"" + Main + "\"><fonts><font><sz val=\"11\"/><name val=\"ＭＳ Ｐゴシック\"/></font></fonts><fills><fill><patternFill patternType=\"none\"/></fill></fills><borders><border/></borders><cellXfs><xf/></cellXfs></styleSheet>" },
                { "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + Main + "\"><sheetData>"
                    + "<row r=\"1\"><c r=\"A1\" t=\"inlineStr\"><is><t>作業員名簿</t></is></c></row>"
                    + "<row r=\"2\"><c r=\"A2\" t=\"inlineStr\"><is><t>山田建設</t></is></c><c r=\"B2\"><v>1234</v></c></row>"
                    + "<row r=\"80\"><c r=\"A80\" t=\"inlineStr\"><is><t>次のページ</t></is></c></row>"
                    + "</sheetData><pageSetup paperSize=\"9\"/></worksheet>" },
            };
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                for (int i = 0; i < parts.GetLength(0); i++)
                {
                    using (var w = new StreamWriter(zip.CreateEntry(parts[i, 0]).Open()))
                        w.Write(parts[i, 1]);
                }
            }
        }

        // XlsxCreator.CloseBook(bool, pdfFile, bool) hands the saved book to PdfCreator like this.
        [Fact]
        public void FilledBookIsSavedAsPdfWithItsPagesAndTexts()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            string book = Path.Combine(work, "report.xlsx");
            string pdf = Path.Combine(work, "report.pdf");
            WriteBook(book);

            using (var creator = new PdfCreator(book, StreamMode.File))
            {
                creator.PdfQuality = 960;
                Assert.Equal(ErrorNo.NoError, creator.SaveAs(pdf));
            }

            Assert.Matches(@"Pages:\s+2\n", Run("pdfinfo", "\"" + pdf + "\""));
            string text = Run("pdftotext", "\"" + pdf + "\" -");
            foreach (string value in new[] { "作業員名簿", "山田建設", "1234", "次のページ" })
                Assert.Contains(value, text);
        }
    }
}
