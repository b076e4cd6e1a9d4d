namespace RensaRix.Define
{
    /// <summary>
    /// 工事情報登録の編集モード
    /// </summary>
    /// <remarks>
    /// The value is the mode handed to ConstructionFormModel.SaveRecord, where 2 refuses a
    /// construction that is already registered. ConstructionFormViewModel checks for a registered
    /// construction code when Map["EditMode"] is MODIFY. So MODIFY is the mode of a newly entered
    /// construction code (creating), and NEW saves over the registered record of the same key.
    /// </remarks>
    public enum EditMode
    {
        /// <summary>登録済みの工事はそのキーのまま更新する</summary>
        NEW = 1,
        /// <summary>新しい工事コード（登録済みなら登録しない）</summary>
        MODIFY = 2,
    }
}
