using System;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// テキストボックス内のテキスト情報を定義する構造体
    /// </summary>
    public class TEXTBOXDATA
    {
        /// <summary>
        /// 範囲内の文字列
        /// </summary>
        public String text;
        /// <summary>
        /// フォント名
        /// </summary>
        public String fontName;
        /// <summary>
        /// フォント大きさ
        /// </summary>
        public Double fontPoint;
        /// <summary>
        /// フォントの色
        /// </summary>
        public Int32 fontColor;
        /// <summary>
        /// フォント基本属性
        /// </summary>
        public Int32 fontStyle;
        /// <summary>
        /// 下線の属性
        /// </summary>
        public Int32 fontULine;
    }
}
