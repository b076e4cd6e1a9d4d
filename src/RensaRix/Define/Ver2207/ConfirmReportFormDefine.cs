namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 出来高確認書(Excel/PDF)フォームで使用する定数・列挙体を集約したクラスです。
    /// </summary>
    public class ConfirmReportFormDefine
    {
        #region 定数

        #region イベントID
        /// <summary>データ表示</summary>
        public const int EventShowData = 1;
        /// <summary>データ読み込み中プログレスバー常時表示</summary>
        public const int EventShowProgressBarOnLoading = 2;
        /// <summary>データが無い場合のイベント</summary>
        public const int EventNoDataFound = 3;
        /// <summary>登録完了</summary>
        public const int EventSaveDataSuccess = 12;
        /// <summary>登録失敗</summary>
        public const int EventSaveDataFailure = 13;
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
        /// <summary>PDF出力処理のイベント（ファイル分割）</summary>
        public const int EventExportPDFSpecialFileSplit = 115;
        /// <summary>集計現場単位で出力のイベント</summary>
        public const int EventExportWorkerInfoByConstruction = 16;
        /// <summary>出力元の単位にデータが無い場合のイベント</summary>
        public const int EventNothingDataForSourceUnit = 90000;

        #endregion

        #region 出力処理のタイプ

        /// <summary>出力処理のタイプ:業務報告書</summary>
        public const string OutputOperationTypeBusinessReport = "businessReport";

        #endregion

        #region 出力ファイルタイプ

        /// <summary>出力ファイルタイプPDF(1)</summary>
        public const int GenerateTypePDF = 1;

        /// <summary>出力ファイルタイプEXCEL(2)</summary>
        public const int GenerateTypeEXCEL = 2;

        #endregion

        #region QRコード
        /// <summary>QRファイル拡張子</summary>
        public const string QrImageExtension = ".png";
        #endregion

        #region 出力フォーマット
        /// <summary>現場労働者情報（集計現場単位）データ</summary>
        public const int FormatWorkerInfoByConstruction = 22;

        /// <summary>全体</summary>
        public const int FormatAll = 0;
        /// <summary>フォーマット2</summary>
        public const int Format2 = 1;
        /// <summary>フォーマット4</summary>
        public const int Format4 = 2;
        /// <summary>フォーマット5</summary>
        public const int Format5 = 3;
        /// <summary>フォーマット6</summary>
        public const int Format6 = 4;
        #endregion

        #region 取込情報タイプ
        /// <summary>前半</summary>
        public const int FirstHalf = 0;
        #endregion

        #endregion
    }
}
