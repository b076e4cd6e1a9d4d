namespace RensaRix.Model
{
    /// <summary>
    /// データ取込画面モデル（会社・工事・施工体系の取得は BaseModel のものを使う）
    /// </summary>
    public class DataImportFormModel : BaseModel
    {
    }
}
