namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// JV工事按分画面が受け取るデリゲート通知番号（JvConstructionProrationFormViewModel の通知番号）
    /// </summary>
    public enum MyDelegate
    {
        /// <summary>分割情報一時データ取得完了</summary>
        ordinaryProcessFinish = JvConstructionProrationFormViewModel.EventSearchTempComplete,

        /// <summary>按分処理エラー</summary>
        errorProcessFinish = JvConstructionProrationFormViewModel.ErrorProration,

        /// <summary>メッセージ表示後の終了（ビューモデルからは通知されない）</summary>
        messageOverlayFinish = -1,

        /// <summary>出力なしの終了（ビューモデルからは通知されない）</summary>
        noOutputProcessFinish = -2,

        /// <summary>その他のエラー</summary>
        exceptionProcessFinish = JvConstructionProrationFormViewModel.iErrorOther,

        /// <summary>ZIP作成開始（プログレスバー表示）</summary>
        mainProcessContinue = JvConstructionProrationFormViewModel.EventShowProgressBarOnCreateZip,

        /// <summary>分割情報一時データ検索開始（プログレスバー表示）</summary>
        okikaeTargetKensakuProcess = JvConstructionProrationFormViewModel.EventShowProgressBarOnSearchTemp,

        /// <summary>按分処理開始（プログレスバー表示）</summary>
        okikaeProrationProcess = JvConstructionProrationFormViewModel.EventShowProgressBarOnProration,

        /// <summary>ZIP作成エラー（メッセージは DelegateString）</summary>
        showOutputMessage = JvConstructionProrationFormViewModel.ErrorCreateZip
    }

    /// <summary>
    /// 画面に表示するメッセージのコード
    /// </summary>
    public static class Consts
    {
        /// <summary>ファイル出力完了</summary>
        public const string M000001 = "M000001";
    }
}
