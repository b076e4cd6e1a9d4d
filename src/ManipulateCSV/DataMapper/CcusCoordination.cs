/*
 * Defines the column layout shared by the coordination CSVs and the CCUS row type built on it.
 * CoordinationCsv declares record_type and col02 to col50, fifty string columns that
 * ColumnOrderMapper places first because they belong to the base class. CcusCoordinationCsv adds
 * LineNo and OriginalLine, which GetCsvData fills through ICsvOriginalLine after each row is read.
 * Its mapper stops at fifty columns, so these two never become columns.
 */
namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 連携CSV (CCUS連携・独自連携) の1行の共通の列: レコード区分と項目02～50 (レコード区分ごとに項目数が違う)
    /// </summary>
    public abstract class CoordinationCsv
    {
        /// <summary>
        /// Column 0; each colNN after it sits at index NN minus 1, so col02 is 1 and col50 is 49.
        /// </summary>
        public string record_type { get; set; }
        public string col02 { get; set; }
        public string col03 { get; set; }
        public string col04 { get; set; }
        public string col05 { get; set; }
        public string col06 { get; set; }
        public string col07 { get; set; }
        public string col08 { get; set; }
        public string col09 { get; set; }
        public string col10 { get; set; }
        public string col11 { get; set; }
        public string col12 { get; set; }
        public string col13 { get; set; }
        public string col14 { get; set; }
        public string col15 { get; set; }
        public string col16 { get; set; }
        public string col17 { get; set; }
        public string col18 { get; set; }
        public string col19 { get; set; }
        public string col20 { get; set; }
        public string col21 { get; set; }
        public string col22 { get; set; }
        public string col23 { get; set; }
        public string col24 { get; set; }
        public string col25 { get; set; }
        public string col26 { get; set; }
        public string col27 { get; set; }
        public string col28 { get; set; }
        public string col29 { get; set; }
        public string col30 { get; set; }
        public string col31 { get; set; }
        public string col32 { get; set; }
        public string col33 { get; set; }
        public string col34 { get; set; }
        public string col35 { get; set; }
        public string col36 { get; set; }
        public string col37 { get; set; }
        public string col38 { get; set; }
        public string col39 { get; set; }
        public string col40 { get; set; }
        public string col41 { get; set; }
        public string col42 { get; set; }
        public string col43 { get; set; }
        public string col44 { get; set; }
        public string col45 { get; set; }
        public string col46 { get; set; }
        public string col47 { get; set; }
        public string col48 { get; set; }
        public string col49 { get; set; }
        public string col50 { get; set; }
    }

    /// <summary>
    /// CCUS連携CSVの1行: レコード区分と項目02～50
    /// </summary>
    public class CcusCoordinationCsv : CoordinationCsv, ICsvOriginalLine
    {
        /// <summary>行番号 (ファイル上のレコード番号、1から)</summary>
        public int LineNo { get; set; }

        /// <summary>オリジナルの行</summary>
        public string OriginalLine { get; set; }

        /// <summary>
        /// Explicit implementation, reachable only through an ICsvOriginalLine reference such as
        /// the cast in GetCsvData; lineNo arrives as the reader's current row number.
        /// </summary>
        void ICsvOriginalLine.SetOriginalLine(int lineNo, string originalLine)
        {
            LineNo = lineNo;
            OriginalLine = originalLine;
        }
    }

    /// <summary>
    /// CcusCoordinationCsv の列の並び (列は50、行番号とオリジナルの行は列ではない)
    /// </summary>
    public class CcusCoordinationMapper : ColumnOrderMapper<CcusCoordinationCsv>
    {
        /// <summary>
        /// Base-class properties come first: record_type plus 49 colNN make exactly 50, so Take(50)
        /// drops LineNo and OriginalLine.
        /// </summary>
        public CcusCoordinationMapper() : base(50)
        {
        }
    }
}
