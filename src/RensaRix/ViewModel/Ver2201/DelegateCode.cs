namespace RensaRix.ViewModel.Ver2201
{
    /// <summary>
    /// CCUS就業履歴Excel5変換画面へのデリゲート通知番号（BaseViewModel.DelegateNumber と重ならない番号）
    /// </summary>
    public static class DelegateCode
    {
        /// <summary>検索中のプログレスバー表示</summary>
        public const int OpenWaitDialogSearch = 901;

        /// <summary>ファイル確認中のプログレスバー表示</summary>
        public const int OpenWaitDialogCheckFile = 902;

        /// <summary>変換実行中のプログレスバー表示</summary>
        public const int OpenWaitDialogConvertExecuting = 904;

        /// <summary>対象データなしのメッセージ表示</summary>
        public const int NoDataMessageBox = 905;
    }
}
