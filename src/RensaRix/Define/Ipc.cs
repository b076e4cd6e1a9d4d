namespace RensaRix.Define
{
    /// <summary>
    /// 帳票出力処理から画面へ通知する進捗の番号
    /// </summary>
    public static class Ipc
    {
        /// <summary>
        /// 進捗の状態（画面側の番号と同じ：11 出力中、15 出力完了、103 開始、115 複数ファイル出力完了）
        /// </summary>
        public enum Status
        {
            PdfConversionExport = 11,
            PdfConversionComplete = 15,
            PdfConversionStart = 103,
            PdfConversionCompleteMultiFile = 115,
            Error6001 = 6001,
        }
    }
}
