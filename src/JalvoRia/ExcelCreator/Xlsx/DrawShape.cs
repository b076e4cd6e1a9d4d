/*
 * Draws one ShapeInfo into a rectangle. An attached image is stretched to fill the rectangle and
 * ends the call. Otherwise the DrawValue supplies an optional solid fill and an optional outline.
 */
using System.Drawing;

namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// 図形の描画。画像はそのまま、それ以外は四角形として塗りつぶしと枠線を描きます。
    /// </summary>
    public class DrawShape
    {
        private Draw draw;

        public DrawShape(Draw draw)
        {
            this.draw = draw;
        }

        /// <param name="g">描画先</param>
        /// <param name="rc">図形の範囲 (描画座標)</param>
        /// <param name="shapeInfo">図形</param>
        /// <param name="flg">true の場合は塗りつぶしを描かない</param>
        public void Draw(ViewGraphics g, Rectangle rc, ShapeInfo shapeInfo, bool flg)
        {
            // Empty or inverted rectangles are skipped, so no brush or pen is created for them.
            if (shapeInfo == null || rc.Width <= 0 || rc.Height <= 0) return;
            if (shapeInfo.image != null)
            {
                g.DrawImage(shapeInfo.image, shapeInfo.imageType, rc);
                return;
            }
            DrawValue dv = shapeInfo.drawValue;
            if (dv == null) return;
            if (!dv.isNoFill && !flg)
            {
                g.FillRectangle(new SolidBrush(Color.FromArgb(dv.fillColor)), rc);
            }
            if (!dv.islnNoFill)
            {
                // 線の太さは EMU (1 ポイント = 12700)、描画座標は 96dpi 相当に換算する
                float width = System.Math.Max(1f, dv.lineWeight / 12700f * 96f / 72f);
                g.DrawRectangle(new Pen(Color.FromArgb(dv.lineColor), width), rc);
            }
        }
    }
}
