namespace RensaRix.Define
{
    /// <summary>
    /// 共通の定数
    /// </summary>
    public static class Constant
    {
        /// <summary>空文字列</summary>
        public const string StrEmpty = "";
    }
}
