/*
 * Plain data for one conditional-format rule: integer settings, a Formatting for its look, formula
 * strings and Point values, with no behaviour of its own.
 */
using System.Drawing;

namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// 条件付き書式ルール
    /// </summary>
    public class ConditionalFormattingRule
    {
        public int type;
        public Formatting dxf;
        public int priority;
        public int stopIfTrue;
        public int _operator;
        public string[] formula;
        public Point[] fitPosition;
    }
}
