/*
 * Holds constants for the company name search data update screen: the expected update CSV file
 * name, int error codes banded by stage (1000s for file selection, 2000s for reading the CSV,
 * 3000s for the update, 9999 for anything unexpected), event IDs in the 10000s for progress and
 * completion, and label and error texts. Callers compare these as plain ints, so each code must
 * stay distinct within its use.
 */
namespace RensaRix.Define.Ver2207
{
    /// <summary>
    /// 加入事業所検索用データ更新画面で使用する定数定義を行っているクラスです。
    /// </summary>
    public class CompanyNameFinderUpdateDefine
    {
        #region 更新用CSVの記号
        /// <summary>更新用CSVファイル名</summary>
        public const string UpdateCsvFileName = "update.csv";
        #endregion

        #region エラーコード

        // ファイル選択時のエラー
        public const int ErrorFileNotFound = 1001;
        /// <summary>
        /// File selection codes run without gaps from 1001 to 1005.
        /// </summary>
        public const int ErrorUnidentifiedFileType = 1002;
        public const int ErrorNotCsv = 1003;
        public const int ErrorNotCorrectFileName = 1004;
        public const int ErrorFolderPermissionError = 1005;

        // CSVファイル取込み時のエラー
        public const int ErrorEmpty = 2001;
        /// <summary>
        /// Reading the CSV has three outcomes: 2001 an empty file, 2002 a malformed header and 2003
        /// a malformed detail row.
        /// </summary>
        public const int ErrorHeaderFormatError = 2002;
        public const int ErrorDetailRowFormatError = 2003;

        // 更新時のエラー
        public const int ErrorOldReleaseDate = 3001;
        /// <summary>
        /// 3001 and 3002 are two separate rejections of an outdated file; the two old-file messages
        /// at the end of the class describe a file older than the release date and one older than
        /// the previous update.
        /// </summary>
        public const int ErrorOldReleaseDate2 = 3002;

        // 予期せぬエラー
        public const int ErrorUnexpectedError = 9999;

        #endregion

        #region イベントID

        /// <summary>プログレスバー常時表示(更新対象チェック中)</summary>
        public const int EventShowProgressBarOnCheckData = 10001;

        /// <summary>確認完了のイベント</summary>
        public const int EventConfirmSuccess = 10002;

        /// <summary>プログレスバー常時表示(取込中)</summary>
        public const int EventShowProgressBarOnImportData = 10011;

        /// <summary>更新完了のイベント</summary>
        public const int EventUpdateSuccess = 10012;

        #endregion


        /// <summary>作成日</summary>
        public const string LabelInformation01Title = "作成日";

        /// <summary>リリース日より古い場合のエラーメッセージ</summary>
        public const string LabelInformation02Title =
            "ツールのリリース日より古いファイルです。加入事業所検索用データを更新できません。";

        /// <summary>前回の更新より古い場合のエラーメッセージ</summary>
        public const string LabelInformation02Title02 =
            "前回の更新より古いファイルです。加入事業所検索用データを更新できません。";
    }
}
