namespace RensaRix.Controller.CommonController
{
    /// <summary>
    /// 処理結果の共通定義
    /// </summary>
    public static class CommonLogic
    {
        /// <summary>成功</summary>
        public const int DEFINE_SUCCESS = 0;
    }
}
