/*
 * Holds settable properties for a table name, column names, string data and SQL parameter names
 * and orders, with no logic.
 */
namespace RensaRix.Model.Sql
{
    public class SqliteTableData
    {
        public string TableName { get; set; }
        public string[] ColumnsName { get; set; }
        public string[][] Data { get; set; }
        public string[] ParametersNameForSql { get; set; }
        /// <summary>
        /// Nothing here checks these order arrays against the lengths of the other arrays.
        /// </summary>
        public int[] ParameterOrderForInsertSql { get; set; }
        public int[] ParameterOrderForUpdateSql { get; set; }
    }
}
