using NLog;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// データ取込SQL
    /// </summary>
    internal class DataImportFormSql
    {
    }
}
