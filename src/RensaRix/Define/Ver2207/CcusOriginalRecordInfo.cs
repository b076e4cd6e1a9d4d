using ManipulateCSV.DataMapper;

namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// ＣＣＵＳエクスポートのオリジナルレコードのデータを保持するクラスです
    /// </summary>
    public class CcusOriginalRecordInfo : CcusCoordinationCsv
    {
        /// <summary>行数</summary>
        public int LineNo { get; set; }

        /// <summary>オリジナルの行を格納</summary>
        public string OriginalLine { get; set; }
    }
}
