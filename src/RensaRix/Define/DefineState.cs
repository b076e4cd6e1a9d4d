namespace RensaRix.Define
{
    /// <summary>
    /// 画面の編集状態
    /// </summary>
    public enum DefineState
    {
        /// <summary>取込</summary>
        Import
    }
}
