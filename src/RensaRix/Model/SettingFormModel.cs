/*
 * Model for the system settings screen; it adds nothing to BaseModel beyond an empty constructor.
 */
using RensaRix.Define;
using SqliteController;
using System.Data.SQLite;

namespace RensaRix.Model
{
    /// <summary>
    /// システム設定画面モデル
    /// </summary>
    public class SettingFormModel : BaseModel
    {
        public SettingFormModel()
        {
        }
    }
}
