/*
 * Holds the style values for one shape. DrawShape reads fillColor, lineColor, lineWeight and the
 * two no-fill flags to choose the fill and the outline.
 */
namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// 図形の設定値（Drawing が保持し、XlsxCore の AddImage/AddLine/AddShape/AddTextBox に渡す）。
    /// 色は ARGB、lineWeight は EMU、fontPoint は 1/100 ポイント。
    /// </summary>
    public class DrawValue
    {
        public int fillColor;
        public int lineColor;
        /// <summary>下位4ビットが破線の種類、上位が複線の種類</summary>
        public int lineStyle;
        public int lineWeight;
        public bool isNoFill;
        /// <summary>
        /// When true, no outline is drawn. isNoFill does the same for the fill.
        /// </summary>
        public bool islnNoFill;
        public int arrowTypeS;
        public int arrowTypeE;
        public string fontName;
        public int fontPoint;
        public int fontColor;
        public int fontStyle;
        public int fontULine;
        public int textAlign;
        public int textAnchor;
        public int textVertical;
    }
}
