namespace RensaRix.Define.Ver2303
{
    /// <summary>
    /// データ出力(Excel/PDF)フォームで使用する定数・列挙体を集約したクラスです。
    /// </summary>
    public class DataExportFormDefine
    {
        #region 定数

        #region イベントID
        /// <summary>データ表示</summary>
        public const int EventShowData = 1;

        /// <summary>データ読み込み中プログレスバー常時表示</summary>
        public const int EventShowProgressBarOnLoading = 2;

        /// <summary>データが無い場合のイベント</summary>
        public const int EventNoDataFound = 3;

        /// <summary>DB接続エラー</summary>
        public const int EventDbConnectError = 81;

        /// <summary> Excel/PDF作成中プログレスバー常時表示 </summary>
        public const int EventShowProgressBarOnCreateExcelPdf = 103;

        /// <summary>プログレスバー更新</summary>
        public const int EventShownProgressBar = 10;

        /// <summary>プログレスメッセージ</summary>
        public const int EventShownProgressBarMessage = 11;

        /// <summary>出力ファイル取得に関するエラー</summary>
        public const int ErrorOutputFile = 3006;

        /// <summary>出力ファイル操作に関するエラー</summary>
        public const int ErrorFileOperation = 3007;

        /// <summary>PDF出力処理のイベント</summary>
        public const int EventExportPDF = 15;

        #endregion

        #region 出力処理のタイプ

        /// <summary>出力処理のタイプ:業務報告書</summary>
        public const string OutputOperationTypeBusinessReport = "businessReport";

        #endregion

        #endregion
    }
}
