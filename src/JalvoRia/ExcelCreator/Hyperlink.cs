/*
 * Pairs a CellPosition with a hyperlink string, with no logic of its own.
 */
namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// ハイパーリンク
    /// </summary>
    public class Hyperlink
    {
        public CellPosition cellPosition;
        public string hyperlink;
    }
}
