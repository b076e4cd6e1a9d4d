namespace ManipulateCSV.DataMapper
{
    /// <summary>
    /// 読み込んだ行の行番号と元の行を受け取るレコード (CsvManipulator.GetCsvData が設定する)
    /// </summary>
    public interface ICsvOriginalLine
    {
        void SetOriginalLine(int lineNo, string originalLine);
    }
}
