/*
 * Plain data for one input-validation rule: its type and operator, integer settings, message
 * texts, the target cells, a numeric min and max, and a string list, with no logic of its own.
 */
namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// データの入力規則
    /// </summary>
    public class DataValidation
    {
        public DataValidationType type;
        public DataValidationOperator _operator;
        public int allowBlank;
        public int showInputMessage;
        public int showErrorMessage;
        public string errorTitle;
        public string error;
        public string promptTitle;
        public string prompt;
        public CellPositionCollection cellPositions;
        public double min;
        public double max;
        public string[] data;
    }
}
