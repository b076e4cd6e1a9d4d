namespace RensaRix.Define
{
    /// <summary>
    /// 画面の編集状態（追加 2、取込 3、編集 4）
    /// </summary>
    public enum DefineState
    {
        /// <summary>取込</summary>
        Import = 3
    }
}
