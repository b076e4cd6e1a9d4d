namespace RensaRix.Common
{
    /// <summary>
    /// 共通定数
    /// </summary>
    public static class Constants
    {
        /// <summary>正常終了</summary>
        public const int NORMAL_END = 0;
    }
}
