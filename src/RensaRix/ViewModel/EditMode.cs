namespace RensaRix.ViewModel
{
    /// <summary>
    /// 登録画面の編集モード（Map の "EditMode" と保存処理の mode。追加は 2、編集は 4）
    /// </summary>
    public static class EditMode
    {
        /// <summary>追加モード</summary>
        public const int NEW = 2;

        /// <summary>編集モード</summary>
        public const int MODIFY = 4;
    }
}
