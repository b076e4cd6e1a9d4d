/*
 * Pairs one CellPosition with its conditional-format rules; the rule list starts empty rather than
 * null.
 */
namespace JalvoRia.ExcelCreator
{
    using System.Collections.Generic;

    /// <summary>
    /// 条件付き書式
    /// </summary>
    public class ConditionalFormatting
    {
        public CellPosition cellPosition;
        public List<ConditionalFormattingRule> cfRules = new List<ConditionalFormattingRule>();
    }
}
