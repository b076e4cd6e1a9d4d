namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// メモ入力SQL
    /// </summary>
    public class WorkingHistoryMemoEditFormSql
    {
    }
}
