namespace RensaRix.Define
{
    /// <summary>
    /// 画面で使う定数
    /// </summary>
    public static class ApplicationConst
    {
        /// <summary>操作種別：就労履歴</summary>
        public const string OUTPUT_OPERATION_TYPE_WORKING_REPORT = "workingReport";

        /// <summary>操作種別：工事情報</summary>
        public const string OUTPUT_OPERATION_TYPE_CONSTRUCTION_INFO = "constructionInfo";

        /// <summary>電子申請方式：電子</summary>
        public const string ELECTRONIC_APPLICATION_STATUS_Y = ApplicationConstants.ElectronicApplicationStatusDenshi;

        /// <summary>
        /// メッセージID（MessageConstants と同じ一覧）
        /// </summary>
        public class MessageId : MessageConstants
        {
        }
    }
}
