using RensaRix.Define.Ver2207;

namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// 画面で使う定数
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// 加入事業所検索用データ更新画面へのデリゲート通知番号（CompanyNameFinderUpdateDefine のイベントID・エラーコード）
        /// </summary>
        public enum CompanyNameFinderUpdateCsvCheck
        {
            /// <summary>ファイル内容の確認開始</summary>
            DATA_CHECK_BEFORE = CompanyNameFinderUpdateDefine.EventShowProgressBarOnCheckData,

            /// <summary>取込対象のファイルが存在しない</summary>
            DATA_CHECK_AFTER = CompanyNameFinderUpdateDefine.ErrorFileNotFound,

            /// <summary>ファイル名が update.csv でない</summary>
            DATA_CHECK_FILE_STRUCTURE_ERROR = CompanyNameFinderUpdateDefine.ErrorNotCorrectFileName,

            /// <summary>ツールのリリース日より古いファイル</summary>
            DATA_CHECK_OUTDATED_APP_RELEASE = CompanyNameFinderUpdateDefine.ErrorOldReleaseDate,

            /// <summary>前回の更新より古いファイル</summary>
            DATA_CHECK_SERVER_SAVED_DATA_IS_NEWER = CompanyNameFinderUpdateDefine.ErrorOldReleaseDate2,

            /// <summary>確認OK</summary>
            DATA_CHECK_OK = CompanyNameFinderUpdateDefine.EventConfirmSuccess,

            /// <summary>更新開始</summary>
            DATA_CHECK_UPDATE_BEFORE = CompanyNameFinderUpdateDefine.EventShowProgressBarOnImportData,

            /// <summary>更新完了</summary>
            DATA_CHECK_UPDATE_OK = CompanyNameFinderUpdateDefine.EventUpdateSuccess,

            // ファイルの内容の誤り（画面は4つとも同じ警告を出す）
            /// <summary>テキスト形式のファイルでない</summary>
            DATA_CHECK_SERVER_MISMATCH = CompanyNameFinderUpdateDefine.ErrorNotCsv,
            /// <summary>行が1つもない</summary>
            DATA_CHECK_SERVER_CONNECTION_ERROR = CompanyNameFinderUpdateDefine.ErrorEmpty,
            /// <summary>1行目（作成日の行）が正しくない</summary>
            DATA_CHECK_SERVER_TIMEOUT = CompanyNameFinderUpdateDefine.ErrorHeaderFormatError,
            /// <summary>会社の行が正しくない、または無い</summary>
            DATA_CHECK_SERVER_RESPONSE_ERROR = CompanyNameFinderUpdateDefine.ErrorDetailRowFormatError
        }
    }
}
