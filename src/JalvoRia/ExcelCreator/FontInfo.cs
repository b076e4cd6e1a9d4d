/*
 * Font settings kept in two forms: raw public fields for name, size, colour, style and underline,
 * and designer-facing properties holding a System.Drawing.Font and design enums, with Apply
 * deciding whether the font is used.
 */
namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// フォント情報を保持するクラス
    /// </summary>
    public class FontInfo
    {
        public string fontName;
        public double fontPoint;
        public int fontColor;
        public int fontStyle;
        public int fontULine;

        /// <summary>
        /// デザイナ（Design.CellInfo）で設定するフォント
        /// </summary>
        public System.Drawing.Font Font { get; set; }

        public Design.FontStyle FontStyle { get; set; }

        public Design.FontULine FontULine { get; set; }

        /// <summary>
        /// true のときだけセルにフォントを設定する
        /// </summary>
        public bool Apply { get; set; }
    }
}
