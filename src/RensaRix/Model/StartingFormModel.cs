/*
 * Holds no state or behavior; its only member is an empty constructor.
 */
using System.Data.SQLite;

using BrisaTra;
using SqliteController;
using RensaRix.Define;
using RensaRix.Model.Sql;

namespace RensaRix.Model
{
  public class StartingFormModel
  {
    public StartingFormModel()
    {
    }
  }
}
