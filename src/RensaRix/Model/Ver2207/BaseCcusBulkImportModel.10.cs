using System.Data.SQLite;
using CommonLib.Ver2207;
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using SqliteController;
using static Microsoft.VisualBasic.Information;
using Alert = CommonLib.Ver2207.Alert;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// CCUS Excel一括登録の親モデル
    /// </summary>
    public abstract partial class BaseCcusBulkImportModel : BaseModel
    {
    }
}
