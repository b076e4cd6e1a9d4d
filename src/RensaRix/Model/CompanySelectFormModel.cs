/*
 * Company selection model with no members beyond those of BaseModel.
 */
using RensaRix.Define;
using RensaRix.Model.Sql;
using SqliteController;
using System.Data.SQLite;

namespace RensaRix.Model
{
    public class CompanySelectFormModel:BaseModel
    {
    }
}
