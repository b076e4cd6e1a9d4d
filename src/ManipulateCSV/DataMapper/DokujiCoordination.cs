/*
 * Adds col51 to col55 at indexes 50 to 54, after the 50 shared columns, and keeps the raw line in
 * origin_data; base(55) stops before origin_data, so it is never a column.
 */
namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 独自連携CSVの1行: レコード区分と項目02～55 (レコード区分ごとに項目数が違う)
    /// </summary>
    public class DokujiCoordinationCsv : CoordinationCsv, ICsvOriginalLine
    {
        public string col51 { get; set; }
        public string col52 { get; set; }
        public string col53 { get; set; }
        public string col54 { get; set; }
        public string col55 { get; set; }

        /// <summary>生のCSV行</summary>
        public string origin_data { get; set; }

        /// <summary>
        /// The row number argument is discarded; only the raw text is stored.
        /// </summary>
        void ICsvOriginalLine.SetOriginalLine(int lineNo, string originalLine)
        {
            origin_data = originalLine;
        }
    }

    /// <summary>
    /// DokujiCoordinationCsv の列の並び (列は55、生のCSV行は列ではない)
    /// </summary>
    public class DokujiCoordinationMapper : ColumnOrderMapper<DokujiCoordinationCsv>
    {
        public DokujiCoordinationMapper() : base(55)
        {
        }
    }
}
