/*
 * Exercises CsvManipulator writing and reading CSV files in a fresh temporary folder. It also
 * covers CsvHelper's own reader on malformed input and one CsvItemFormat check. Most tests write a
 * file, inspect its raw text or bytes, then read it back and compare field by field. A change in
 * quoting, encoding, header output or row numbering shows up here.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using Xunit;

namespace Tests
{
    public class CsvTests
    {
        /// <summary>
        /// Each call makes a new randomly named folder under the temp path, so tests do not share
        /// files; the folders are left in place afterwards.
        /// </summary>
        private static string NewWorkDir()
        {
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(work);
            return work;
        }

        [Theory]
        [InlineData("shift_jis", 932)]
        [InlineData("utf-8", 65001)]
        public void CreateCsvFileThenGetCsvDataGivesBackTheSameRecords(string charCode, int codePage)
        {
            string work = NewWorkDir();
            // The values hold a doubled quote and a comma in one field, a CRLF inside another, and
            // leading and trailing spaces, and each must come back unchanged.
            var first = new CompanyInfoCsv { kyosai_keiyaku_code = "1234567", kyosai_keiyaku_name = "株式会社\"山田\",建設", address_1 = "東京都\r\n千代田区", tel = " 03-1234 " };
            var second = new CompanyInfoCsv { kyosai_keiyaku_code = "7654321", kyosai_keiyaku_name = "有限会社　川", address_3 = "" };
            var csv = new CsvManipulator(work, charCode, true, false) { PackCsvFileName = "会社情報.csv" };

            // After both calls the file is expected to start with the header and hold both
            // records, so the call with 1 adds to the file written by the call with 0.
            Assert.Equal(0, csv.CreateCsvFile<CompanyInfoCsv, CompanyInfoMapper>(new List<CompanyInfoCsv> { first }, 0, false));
            Assert.Equal(0, csv.CreateCsvFile<CompanyInfoCsv, CompanyInfoMapper>(new List<CompanyInfoCsv> { second }, 1, false));
            // The file is read with the code page that matches charCode, so a mismatched encoding
            // would garble the Japanese text and fail the checks. A leading BOM, if present, is
            // trimmed before the header check.
            string text = File.ReadAllText(Path.Combine(work, "会社情報.csv"), Encoding.GetEncoding(codePage));
            Assert.StartsWith("kyosai_keiyaku_code,branch_code,", text.TrimStart('\uFEFF'));
            // Under CSV quoting the field is wrapped in quotes and each inner quote is doubled.
            Assert.Contains("\"株式会社\"\"山田\"\",建設\"", text);

            Assert.Equal(0, csv.GetCsvData<CompanyInfoCsv, CompanyInfoMapper>("会社情報.csv", out var records, false));
            Assert.Equal(2, records.Count);
            foreach (var property in typeof(CompanyInfoCsv).GetProperties())
            {
                // Properties left null on the written objects are expected to read back as empty
                // strings. For example, first.address_3 is null and compares as "".
                Assert.Equal(property.GetValue(first) ?? "", property.GetValue(records[0]));
                Assert.Equal(property.GetValue(second) ?? "", property.GetValue(records[1]));
            }
        }

        [Fact]
        public void CcusCoordinationFileIsUtf8WithoutBomAndReadsBackShortRecordsWithLineNumbers()
        {
            string work = NewWorkDir();
            var csv = new CsvManipulator(work, "Utf-8", false, true) { PackCsvFileName = "ccus.csv" };
            var rows = new List<CcusCoordinationCsv> { new CcusCoordinationCsv { record_type = "01", col02 = "技能者\n一覧" }, new CcusCoordinationCsv { record_type = "41", col50 = "末尾" } };
            Assert.Equal(0, csv.CreateCsvFile<CcusCoordinationCsv, CcusCoordinationMapper>(rows, 0, true));
            byte[] bytes = File.ReadAllBytes(Path.Combine(work, "ccus.csv"));
            // A UTF-8 byte order mark begins with 0xEF, so a different first byte means none was
            // written.
            Assert.NotEqual(0xEF, bytes[0]);
            // This ends with an empty row and then a two-field record. The blank row takes number
            // 3, which is why LineNo is expected as 1, 2, 4 even though the first record's field
            // holds a line break.
            File.AppendAllText(Path.Combine(work, "ccus.csv"), "\r\n\"99\",\"x\"\r\n");

            // With the last argument true the short record is accepted, and its missing columns
            // stay null.
            Assert.Equal(0, new CsvManipulator(work, "utf-8", false, false).GetCsvData<CcusCoordinationCsv, CcusCoordinationMapper>("ccus.csv", out var records, true));
            Assert.Equal(new[] { "01", "41", "99" }, records.Select(r => r.record_type));
            Assert.Equal("技能者\n一覧", records[0].col02);
            Assert.Equal("末尾", records[1].col50);
            Assert.Null(records[2].col03);
            Assert.Equal(new[] { 1, 2, 4 }, records.Select(r => r.LineNo));
            // OriginalLine keeps the raw row text, quotes included, without its line ending.
            Assert.Equal("\"99\",\"x\"", records[2].OriginalLine);
            // With the flag false, the same file, short record included, gives iErrorCsvFormat.
            Assert.Equal(CsvManipulator.iErrorCsvFormat, new CsvManipulator(work, "utf-8", false, false).GetCsvData<CcusCoordinationCsv, CcusCoordinationMapper>("ccus.csv", out records, false));
        }

        [Fact]
        public void MalformedRecordStopsTheReaderWithCsvReaderException()
        {
            // Read as CcusWorkingHistoryCsvImportFormModel.ExecuteReadCsvFileConfirm does; its catch turns the exception into iErrorOther.
            string work = NewWorkDir();
            string path = Path.Combine(work, "就業履歴.csv");
            // Row 2 spans two physical lines through its quoted CRLF. The empty row counts as 3
            // but yields nothing, and "d" is row 4. `"e"x` has text after its closing quote and is
            // row 5.
            File.WriteAllText(path, "\"帳票\",\"1\"\r\n\"a\",\"b\r\nc\"\r\n\r\n\"d\"\r\n\"e\"x,\"f\"\r\n", Encoding.GetEncoding("shift_jis"));
            var csvKtkyOpe = new CsvManipulator(work, "shift_jis", false, true);
            // IsTextFile accepts this Shift_JIS CSV but rejects the small binary file written
            // next.
            Assert.True(csvKtkyOpe.IsTextFile(path));
            File.WriteAllBytes(Path.Combine(work, "book.xlsx"), new byte[] { 0x50, 0x4B, 0x03, 0x04, 0x00, 0x00 });
            Assert.False(csvKtkyOpe.IsTextFile(Path.Combine(work, "book.xlsx")));

            var rows = new List<int>();
            using (var fs = new StreamReader(path, Encoding.GetEncoding("shift_jis")))
            using (var reader = new CsvReader(fs, new CsvConfiguration { Encoding = Encoding.GetEncoding("shift_jis"), HasHeaderRecord = false, QuoteAllFields = true }))
            {
                // Rows are collected until Read throws on the malformed row.
                var ex = Assert.Throws<CsvReaderException>(() => { while (reader.Read()) { rows.Add(reader.Row); } });
                Assert.Contains("row 5", ex.Message);
            }
            Assert.Equal(new[] { 1, 2, 4 }, rows);
        }

        [Fact]
        public void BulkCheckOfAHexColumnReportsNonHexLikeTheSingleCheck()
        {
            // In a HexNumber item format, "0AZ9" is wrong only because of Z, which is not a hex
            // digit.
            var format = new BrisaTra.CsvFormatChecker.CsvItemFormat(64, BrisaTra.CsvFormatChecker.CsvItemFormat.FixedVariableEnum.Variable, true, BrisaTra.CsvFormatChecker.CsvItemFormat.CharacterTypeEnum.HexNumber, string.Empty);
            Assert.Equal(BrisaTra.CsvFormatChecker.CsvItemFormat.ErrorItemEnum.ErrorHexNumber, format.CheckItem("0AZ9"));
            // The bulk check must agree with CheckItem: one error for the non-hex value and none
            // for "0AF9".
            Assert.Single(format.GetBulkCsvItemFormatErrors(1, "0AZ9", "\"0AZ9\"", "ファイルID", "1"));
            Assert.Empty(format.GetBulkCsvItemFormatErrors(1, "0AF9", "\"0AF9\"", "ファイルID", "1"));
        }
    }
}
