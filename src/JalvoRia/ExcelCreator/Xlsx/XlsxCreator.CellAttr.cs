/*
 * CellAttr forwards formatting settings for the current cell to the creator's core. Each member
 * writes one attribute and then passes the core's ErrorNo to the creator's SetError, so a failed
 * setting is reported the same way as a failed Cell write. Most properties are write-only; only
 * BackColor, BackColor2 and Locked can be read back, and reading reports no error. Colors come in
 * pairs, one taking a System.Drawing.Color and one an xlColor palette value, and
 * CellManager.SetCellAttr picks between them per attribute.
 */
namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// セルの属性へのアクセスメソッドを提供します。
    /// </summary>
    public class CellAttr
    {
        /// <summary>
        /// コンポーネントです。
        /// </summary>
        private XlsxCreator parentComponent;

        /// <summary>
        /// セルの属性へのアクセスメソッドを提供します。
        /// </summary>
        /// <param name="parent">コンポーネント</param>
        public CellAttr(XlsxCreator parent)
        {
            // Only the creator is kept and no attribute state lives here, so two CellAttr objects
            // on one creator act on the same current cell.
            parentComponent = parent;
        }

        /// <summary>
        /// セルの書式を設定します。
        /// （例：#,##0.00;[赤]-#,##0.00）。
        /// </summary>
        public string Format
        {
            set
            {
                // A number-format code like the one in the summary; CellManager sets it only when
                // its Format text is not empty.
                parentComponent.XlsxCore.Format = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// フォント名を設定します。
        /// </summary>
        public string FontName
        {
            set
            {
                // CellManager writes the name and the point size together from one Font.
                parentComponent.XlsxCore.FontName = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// フォントポイントを設定します。
        /// </summary>
        public double FontPoint
        {
            set
            {
                // A double, so half points such as 10.5 pass through; the float Font.Size from
                // System.Drawing widens to it implicitly.
                parentComponent.XlsxCore.FontPoint = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }


        /// <summary>
        /// 文字色を設定します。
        /// </summary>
        public System.Drawing.Color FontColor
        {
            set
            {
                // FontColor and FontColor2 set the same attribute in two color forms; CellManager
                // calls neither.
                parentComponent.XlsxCore.FontColor = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// 文字色を設定します。
        /// </summary>
        public xlColor FontColor2
        {
            set
            {
                parentComponent.XlsxCore.FontColor2 = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// フォントスタイルを設定します。
        /// </summary>
        public FontStyle FontStyle
        {
            set
            {
                // CellManager sets this only for a style other than Normal, casting from the
                // Design enum by numeric value.
                parentComponent.XlsxCore.FontStyle = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// 下線の種類を設定します。
        /// </summary>
        public FontULine FontULine
        {
            set
            {
                // CellManager skips this when the design underline is Normal, so Normal never
                // reaches the core from there.
                parentComponent.XlsxCore.FontULine = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// パターンを設定します。
        /// </summary>
        public Pattern Pattern
        {
            set
            {
                // CellManager sets the pattern first and then its foreground and background
                // colors.
                parentComponent.XlsxCore.Pattern = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// 背景色を取得／設定を行います。
        /// </summary>
        public System.Drawing.Color BackColor
        {
            get
            {
                // Reading returns the core's value and reports no error.
                return parentComponent.XlsxCore.BackColor;
            }
            set
            {
                parentComponent.XlsxCore.BackColor = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// 背景色を取得／設定を行います。
        /// </summary>
        public xlColor BackColor2
        {
            get
            {
                return parentComponent.XlsxCore.BackColor2;
            }
            set
            {
                // CellManager uses this xlColor form when the design's background color is empty
                // or has a blank name.
                parentComponent.XlsxCore.BackColor2 = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// 背景を塗りつぶす時に使用します。
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            set
            {
                // The fill pattern's foreground color, set together with Pattern; CellManager uses
                // ForeColor2 instead when no custom color is given.
                parentComponent.XlsxCore.ForeColor = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// 背景を塗りつぶす時に使用します。
        /// </summary>
        public xlColor ForeColor2
        {
            set
            {
                parentComponent.XlsxCore.ForeColor2 = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// セル内の水平配置を設定します。
        /// </summary>
        public HorizontalAlignment HorizontalAlignment
        {
            set
            {
                // CellManager writes this only when the design value is not 標準.
                parentComponent.XlsxCore.HorizontalAlignment = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// セル内の垂直配置を設定します。
        /// </summary>
        public VerticalAlignment VerticalAlignment
        {
            set
            {
                // SetCellAttr skips 中央揃え, so that value never reaches this setter from there.
                parentComponent.XlsxCore.VerticalAlignment = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// セル内の文字の向きを設定します。
        /// </summary>
        public Orientation Orientation
        {
            set
            {
                // SetCellAttr writes this only when the design orientation is not 横書き.
                parentComponent.XlsxCore.Orientation = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// 折り返して全体を表示するかを指定します。
        /// </summary>
        public bool WrapText
        {
            set
            {
                // SetCellAttr only ever passes true to WrapText, ShrinkToFit and MergeCells; false
                // is written only by calling these directly.
                parentComponent.XlsxCore.WrapText = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// セルの幅に文字列を自動的に合わせるかを指定します。
        /// </summary>
        public bool ShrinkToFit
        {
            set
            {
                parentComponent.XlsxCore.ShrinkToFit = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// セルを結合するかを指定します。
        /// </summary>
        public bool MergeCells
        {
            set
            {
                parentComponent.XlsxCore.MergeCells = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }

        /// <summary>
        /// ロックの状態を取得／設定を行います。
        /// </summary>
        public bool Locked
        {
            get
            {
                // Locked is not set by SetCellAttr, and reading it reports no error.
                return parentComponent.XlsxCore.Locked;
            }
            set
            {
                parentComponent.XlsxCore.Locked = value;
                parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
            }
        }


        /// <summary>
        /// 上線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineTop(BorderStyle borderStyle, xlColor borderColor)
        {
            // Each line method has an xlColor and a Color overload that make the same core call,
            // with borderStyle first in both.
            parentComponent.XlsxCore.LineTop(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 上線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineTop(BorderStyle borderStyle, System.Drawing.Color borderColor)
        {
            parentComponent.XlsxCore.LineTop(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }


        /// <summary>
        /// 下線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineBottom(BorderStyle borderStyle, xlColor borderColor)
        {
            parentComponent.XlsxCore.LineBottom(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 下線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineBottom(BorderStyle borderStyle, System.Drawing.Color borderColor)
        {
            parentComponent.XlsxCore.LineBottom(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }


        /// <summary>
        /// 左線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineLeft(BorderStyle borderStyle, xlColor borderColor)
        {
            // SetCellAttr calls the left line first among the single lines, right after any box.
            parentComponent.XlsxCore.LineLeft(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 左線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineLeft(BorderStyle borderStyle, System.Drawing.Color borderColor)
        {
            parentComponent.XlsxCore.LineLeft(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }


        /// <summary>
        /// 右線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineRight(BorderStyle borderStyle, xlColor borderColor)
        {
            parentComponent.XlsxCore.LineRight(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 右線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineRight(BorderStyle borderStyle, System.Drawing.Color borderColor)
        {
            parentComponent.XlsxCore.LineRight(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }


        /// <summary>
        /// 左上線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineLeftUp(BorderStyle borderStyle, xlColor borderColor)
        {
            // SetCellAttr calls LineLeftUp and LineRightUp last among the lines.
            parentComponent.XlsxCore.LineLeftUp(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 左上線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineLeftUp(BorderStyle borderStyle, System.Drawing.Color borderColor)
        {
            parentComponent.XlsxCore.LineLeftUp(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }


        /// <summary>
        /// 右上線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineRightUp(BorderStyle borderStyle, xlColor borderColor)
        {
            parentComponent.XlsxCore.LineRightUp(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// 右上線を作成します。
        /// </summary>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void LineRightUp(BorderStyle borderStyle, System.Drawing.Color borderColor)
        {
            parentComponent.XlsxCore.LineRightUp(borderStyle, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }


        /// <summary>
        /// ボックスの枠線及び中罫を設定します。
        /// </summary>
        /// <param name="boxType">中罫の種類</param>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void Box(BoxType boxType, BorderStyle borderStyle, xlColor borderColor)
        {
            // The public order is boxType then borderStyle, but the core's Box takes borderStyle
            // first; the swap happens here, so callers keep this order.
            parentComponent.XlsxCore.Box(borderStyle, boxType, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }

        /// <summary>
        /// ボックスの枠線及び中罫を設定します。
        /// </summary>
        /// <param name="boxType">中罫の種類</param>
        /// <param name="borderStyle">線の種類</param>
        /// <param name="borderColor">線の色</param>
        public void Box(BoxType boxType, BorderStyle borderStyle, System.Drawing.Color borderColor)
        {
            // Same swap as the xlColor overload; CellManager uses this one when the box's
            // BorderColor has a name that is not "0" and not blank.
            parentComponent.XlsxCore.Box(borderStyle, boxType, borderColor);
            parentComponent.SetError(parentComponent.XlsxCore.ErrorNo);
        }
    }
}
