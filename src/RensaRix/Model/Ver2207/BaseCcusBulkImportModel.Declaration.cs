using System.Data.SQLite;
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using SqliteController;
using static Microsoft.VisualBasic.Information;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// CCUS Excel一括登録の親モデル
    /// </summary>
    public abstract partial class BaseCcusBulkImportModel : BaseModel
    {
    }
}
