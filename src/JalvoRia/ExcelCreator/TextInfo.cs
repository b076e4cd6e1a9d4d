/*
 * Plain text-run data: type, font settings, colour, text and an emptiness flag. Blank hands out
 * one shared instance created once. Its fields are public and writable, so a change made through
 * Blank is seen by every later caller, and its isEmpty is false.
 */
namespace JalvoRia.ExcelCreator
{
    using System.Drawing;

    /// <summary>
    /// テキスト情報を格納する為のクラス
    /// </summary>
    public class TextInfo
    {
        public int type;
        public string fontName = "";
        public double fontPoint;
        public int fontColor;
        public int fontStyle;
        public string text = "";
        public bool isEmpty;
        public Color textColor;
        private static TextInfo blank = new TextInfo();
        public int fontULine;

        /// <summary>
        /// 空のクラスを戻す。
        /// </summary>
        public static TextInfo Blank
        {
            get
            {
                return blank;
            }
        }
    }
}
