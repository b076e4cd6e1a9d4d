namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// CSV取込状況確認画面でのエラー表示対象行用
    /// </summary>
    public class DokujiOriginalRecordInfo : ManipulateCSV.DataMapper.DokujiCoordinationCsv
    {
        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNo { get; set; }

        /// <summary>
        /// 生のCSV行
        /// </summary>
        public string OriginalLine { get; set; }
    }
}
