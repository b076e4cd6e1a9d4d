/*
 * Declares an empty model type that derives from BaseModel, with no members.
 */
using System.Data.SQLite;

namespace RensaRix.Model.Ver2207
{
    public class WorkingHistoryMemoEditFormModel : BaseModel
    {
     
    }
}
