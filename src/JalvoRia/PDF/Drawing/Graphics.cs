/*
 * Records GDI+-style drawing calls as PDF content-stream operators for one page. Each call maps
 * its points through ToPage (Transform, then PageScale, then a Y flip against the paper height)
 * and writes path, text or image operators through Writer, while lengths such as pen widths go
 * through LengthScale. The stream opens with q in the constructor and Commit closes it with Q, and
 * ResetClip depends on that pair to drop clipping. Fonts and images come from the page resources'
 * manager and are added to the page's resources by name when drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using JalvoRia.PDF.Objects;

namespace JalvoRia.PDF.Drawing
{
    /// <summary>
    /// PDF ページに描画する Graphics (ページの内容ストリーム)。
    /// 座標は GDI+ と同じく左上原点・下向きで、Transform の後に PageScale を掛けてポイントにします。
    /// </summary>
    public class Graphics : ContentObject
    {
        private System.Drawing.Graphics m_Graphics;
        private Matrix m_Transform = new Matrix();
        private float m_PageScale = 1f;
        /// <summary>
        /// Paper height in points, used by ToPage to turn the downward Y axis into PDF's upward
        /// one.
        /// </summary>
        private float m_PageHeight;

        internal Graphics(PageObject page, System.Drawing.Graphics g)
            : base(page)
        {
            m_Graphics = g;
            m_PageHeight = page.PaperSize.Height;
            // Saves the initial graphics state; Commit writes the matching Q, and ResetClip
            // returns to this saved state.
            Writer.Write("q\n");
        }

        public override void Commit()
        {
            Writer.Write("Q\n");
            base.Commit();
        }

        #region Properties

        /// <summary>
        /// 描画座標の変換
        /// </summary>
        public Matrix Transform
        {
            get { return m_Transform; }
            // Setting null gives a fresh Matrix instead of leaving no transform.
            set { m_Transform = value ?? new Matrix(); }
        }

        /// <summary>
        /// 変換後の座標 1 あたりのポイント数
        /// </summary>
        public float PageScale
        {
            get { return m_PageScale; }
            // Applied after Transform; e.g. 0.75 turns 96 dpi pixels into points, since 72 / 96 =
            // 0.75.
            set { m_PageScale = value; }
        }

        #endregion

        #region 変換

        public void MultiplyTransform(System.Drawing.Drawing2D.Matrix matrix)
        {
            // The transform methods only change the stored matrix and write nothing; they affect
            // drawing calls made afterwards.
            m_Transform.Multiply(matrix);
        }

        public void MultiplyTransform(System.Drawing.Drawing2D.Matrix matrix, MatrixOrder order)
        {
            m_Transform.Multiply(matrix, order);
        }

        public void RotateTransform(float angle)
        {
            m_Transform.Rotate(angle);
        }

        public void RotateTransform(float angle, MatrixOrder order)
        {
            m_Transform.Rotate(angle, order);
        }

        public void ScaleTransform(float sx, float sy)
        {
            m_Transform.Scale(sx, sy);
        }

        public void ScaleTransform(float sx, float sy, MatrixOrder order)
        {
            m_Transform.Scale(sx, sy, order);
        }

        public void TranslateTransform(float dx, float dy)
        {
            m_Transform.Translate(dx, dy);
        }

        public void TranslateTransform(float dx, float dy, MatrixOrder order)
        {
            m_Transform.Translate(dx, dy, order);
        }

        /// <summary>
        /// 描画座標をページ (PDF、左下原点) の座標にします。
        /// </summary>
        private PointF[] ToPage(PointF[] pts)
        {
            // Works on a clone so the caller's array is unchanged; the disposable GDI+ matrix is
            // released right after use.
            PointF[] ret = (PointF[])pts.Clone();
            using (System.Drawing.Drawing2D.Matrix m = m_Transform.TransformMatrix)
                m.TransformPoints(ret);
            for (int i = 0; i < ret.Length; i++)
                ret[i] = new PointF(ret[i].X * m_PageScale, m_PageHeight - ret[i].Y * m_PageScale);
            return ret;
        }

        /// <summary>
        /// 描画座標の長さ 1 のページ上の長さ
        /// </summary>
        private float LengthScale()
        {
            float[] e = m_Transform.Elements;
            // The square root of the determinant's magnitude is the mean axis scale: Scale(2, 8)
            // gives 4, and with PageScale 0.75 the result is 3; it is exact only for uniform
            // scaling.
            return (float)Math.Sqrt(Math.Abs(e[0] * e[3] - e[1] * e[2])) * m_PageScale;
        }

        #endregion

        #region 塗りつぶし・線

        public void FillRectangle(Brush brush, Rectangle rect)
        {
            FillRectangle(brush, (float)rect.X, rect.Y, rect.Width, rect.Height);
        }

        public void FillRectangle(Brush brush, RectangleF rect)
        {
            FillRectangle(brush, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public void FillRectangle(Brush brush, int x, int y, int width, int height)
        {
            FillRectangle(brush, (float)x, y, width, height);
        }

        public void FillRectangle(Brush brush, float x, float y, float width, float height)
        {
            // Rectangles fill with the nonzero rule (f), while the polygon overloads without a
            // fill mode use even-odd (f*).
            FillPolygon(brush, RectPoints(x, y, width, height), FillMode.Winding);
        }

        public void FillPolygon(Brush brush, Point[] pt)
        {
            FillPolygon(brush, ToPointF(pt), FillMode.Alternate);
        }

        public void FillPolygon(Brush brush, PointF[] pt)
        {
            FillPolygon(brush, pt, FillMode.Alternate);
        }

        public void FillPolygon(Brush brush, Point[] pt, FillMode fillMode)
        {
            FillPolygon(brush, ToPointF(pt), fillMode);
        }

        public void FillPolygon(Brush brush, PointF[] pt, FillMode fillMode)
        {
            // Fewer than three points, or a fully transparent colour, draws nothing; otherwise
            // only R, G and B are written, so partial alpha is drawn opaque.
            if (pt == null || pt.Length < 3) return;
            Color color = BrushColor(brush);
            if (color.A == 0) return;
            Writer.Write(ColorOp(color, "rg"));
            WritePath(ToPage(pt), true);
            Writer.Write(fillMode == FillMode.Alternate ? "f*\n" : "f\n");
        }

        public void DrawLine(Pen pen, Point pt1, Point pt2)
        {
            DrawLines(pen, new PointF[] { pt1, pt2 }, false);
        }

        public void DrawLine(Pen pen, PointF pt1, PointF pt2)
        {
            DrawLines(pen, new PointF[] { pt1, pt2 }, false);
        }

        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
        {
            DrawLines(pen, new PointF[] { new PointF(x1, y1), new PointF(x2, y2) }, false);
        }

        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            DrawLines(pen, new PointF[] { new PointF(x1, y1), new PointF(x2, y2) }, false);
        }

        public void DrawRectangle(Pen pen, Rectangle rect)
        {
            DrawLines(pen, RectPoints(rect.X, rect.Y, rect.Width, rect.Height), true);
        }

        public void DrawRectangle(Pen pen, int x, int y, int width, int height)
        {
            DrawLines(pen, RectPoints(x, y, width, height), true);
        }

        public void DrawRectangle(Pen pen, float x, float y, float width, float height)
        {
            DrawLines(pen, RectPoints(x, y, width, height), true);
        }

        public void DrawPolygon(Pen pen, Point[] pt)
        {
            DrawLines(pen, ToPointF(pt), true);
        }

        public void DrawPolygon(Pen pen, PointF[] pt)
        {
            DrawLines(pen, pt, true);
        }

        private void DrawLines(Pen pen, PointF[] pt, bool close)
        {
            // Nothing is drawn for fewer than two points or an invisible pen; the width goes
            // through LengthScale, e.g. 1 px at scale 0.75 gives 0.75 w.
            if (pt == null || pt.Length < 2 || pen.Color.A == 0) return;
            float width = pen.Width * LengthScale();
            Writer.Write(ColorOp(pen.Color, "RG"));
            Writer.Write(Num(width) + " w\n");
            // Dash lengths are multiples of the scaled width (Dash with w = 0.75 gives [2.25
            // 0.75]), and DashDot and DashDotDot share one pattern.
            switch (pen.DashStyle)
            {
                case DashStyle.Dash:
                    Writer.Write("[" + Num(width * 3) + " " + Num(width) + "] 0 d\n");
                    break;
                case DashStyle.Dot:
                    Writer.Write("[" + Num(width) + "] 0 d\n");
                    break;
                case DashStyle.DashDot:
                case DashStyle.DashDotDot:
                    Writer.Write("[" + Num(width * 3) + " " + Num(width) + " " + Num(width) + " " + Num(width) + "] 0 d\n");
                    break;
                default:
                    // The empty pattern is written explicitly because a dash set by an earlier
                    // call would otherwise persist in the graphics state.
                    Writer.Write("[] 0 d\n");
                    break;
            }
            WritePath(ToPage(pt), close);
            Writer.Write("S\n");
        }

        #endregion

        #region 文字

        /// <summary>
        /// 文字列の幅 (描画座標)
        /// </summary>
        public float GetTextSize(string text, System.Drawing.Font font)
        {
            // Empty text or a font the manager cannot supply gives width 0.
            if (string.IsNullOrEmpty(text)) return 0;
            EmbeddedFont ef = GetFont(font, text);
            if (ef == null) return 0;
            return ef.GetWidth(text) * FontSize(font);
        }

        public void DrawString(string s, System.Drawing.Font font, Brush brush, PointF pt)
        {
            DrawString(s, font, brush, pt.X, pt.Y, null);
        }

        public void DrawString(string s, System.Drawing.Font font, Brush brush, float x, float y)
        {
            DrawString(s, font, brush, x, y, null);
        }

        public void DrawString(string s, System.Drawing.Font font, Brush brush, PointF pt, StringFormat format)
        {
            DrawString(s, font, brush, pt.X, pt.Y, format);
        }

        public void DrawString(string s, System.Drawing.Font font, Brush brush, float x, float y, StringFormat format)
        {
            DrawText(s, font, brush, new RectangleF(x, y, 0, 0), format);
        }

        public void DrawString(string s, System.Drawing.Font font, Brush brush, RectangleF rect)
        {
            DrawText(s, font, brush, rect, null);
        }

        public void DrawString(string s, System.Drawing.Font font, Brush brush, RectangleF rect, StringFormat format)
        {
            DrawText(s, font, brush, rect, format);
        }

        /// <summary>
        /// 1 行ずつ rect の中に配置して描きます (折り返しはしません)。
        /// </summary>
        private void DrawText(string s, System.Drawing.Font font, Brush brush, RectangleF rect, StringFormat format)
        {
            if (string.IsNullOrEmpty(s)) return;
            float size = FontSize(font);
            // Lines split on \n after \r\n is normalised and are never wrapped; each one advances
            // by 1.15 times the font size.
            string[] lines = s.Replace("\r\n", "\n").Split('\n');
            float lineHeight = size * 1.15f;
            float y = rect.Y;
            // Vertical alignment applies only with a format and a positive height: height 40 with
            // one 16 px line moves Center down by (40 - 18.4) / 2 = 10.8.
            if (format != null && rect.Height > 0)
            {
                if (format.LineAlignment == StringAlignment.Center) y += (rect.Height - lineHeight * lines.Length) / 2;
                if (format.LineAlignment == StringAlignment.Far) y += rect.Height - lineHeight * lines.Length;
            }
            foreach (string line in lines)
            {
                // Empty lines and lines without a usable font draw nothing but still take their
                // line height.
                if (line.Length > 0)
                {
                    EmbeddedFont ef = GetFont(font, line);
                    if (ef != null)
                    {
                        float width = ef.GetWidth(line) * size;
                        float x = rect.X;
                        if (format != null && rect.Width > 0)
                        {
                            if (format.Alignment == StringAlignment.Center) x += (rect.Width - width) / 2;
                            // Far aligns the line's right end with the rectangle's right edge; a
                            // zero-width rectangle keeps x at rect.X.
                            if (format.Alignment == StringAlignment.Far) x += rect.Width - width;
                        }
                        DrawLine(ef, line, font, brush, x, y, size, width);
                    }
                }
                y += lineHeight;
            }
        }

        private void DrawLine(EmbeddedFont ef, string line, System.Drawing.Font font, Brush brush, float x, float y, float size, float width)
        {
            // The top of the line moves down by the font's ascent to reach the baseline.
            float baseY = y + ef.Ascent * size;
            // ベースライン上の原点と、x 方向・上方向の単位ベクトル (ページ座標)
            PointF[] p = ToPage(new PointF[] { new PointF(x, baseY), new PointF(x + 1, baseY), new PointF(x, baseY - 1) });
            // The mapped x and upward unit vectors, scaled by the font size, form the text matrix,
            // so the font is set at 1 Tf and the transform's rotation and scaling also apply to
            // text.
            float a = (p[1].X - p[0].X) * size, b = (p[1].Y - p[0].Y) * size;
            float c = (p[2].X - p[0].X) * size, d = (p[2].Y - p[0].Y) * size;
            Color color = BrushColor(brush);
            PageResources.AddFont(ef.Name, ef.FontObject);
            Writer.Write(ColorOp(color, "rg"));
            Writer.Write("BT\n/" + ef.Name + " 1 Tf\n");
            if (font.Bold)
            {
                // 太字は輪郭を太らせて表す
                Writer.Write("2 Tr " + Num(size * LengthScale() / 30) + " w " + ColorOp(color, "RG"));
            }
            // Italic is simulated by shearing the up vector by 0.2 of the x vector.
            if (font.Italic) c += a * 0.2f;
            if (font.Italic) d += b * 0.2f;
            Writer.Write(Num(a) + " " + Num(b) + " " + Num(c) + " " + Num(d) + " " + Num(p[0].X) + " " + Num(p[0].Y) + " Tm\n");
            Writer.Write(ef.Encode(line) + " Tj\nET\n");
            // Mode 0 is restored so later text is filled only.
            if (font.Bold) Writer.Write("0 Tr\n");
            // The pen width is in drawing units, and DrawLines scales it; the underline sits below
            // the baseline and the strikeout above it, because Y points down.
            Pen pen = new Pen(color, size / 15);
            if (font.Underline)
                DrawLines(pen, new PointF[] { new PointF(x, baseY + size / 10), new PointF(x + width, baseY + size / 10) }, false);
            if (font.Strikeout)
                DrawLines(pen, new PointF[] { new PointF(x, baseY - size / 4), new PointF(x + width, baseY - size / 4) }, false);
        }

        private EmbeddedFont GetFont(System.Drawing.Font font, string text)
        {
            return PageResources.Manager.GetFont(font, text);
        }

        /// <summary>
        /// フォントの大きさ (描画座標)。描画側はピクセル単位のフォントを使います。
        /// </summary>
        private static float FontSize(System.Drawing.Font font)
        {
            // Pixel and World sizes are used as they are; other units go through points, e.g. 12
            // pt becomes 16.
            if (font.Unit == GraphicsUnit.Pixel || font.Unit == GraphicsUnit.World) return font.Size;
            return font.SizeInPoints * 96f / 72f;
        }

        #endregion

        #region 画像

        public void DrawImage(ImageBinary ib, Point point)
        {
            ImageObject io = PageResources.Manager.GetImageObject(ib, false);
            // Without a rectangle the image is drawn at its own Width and Height in drawing units.
            DrawImage(io, new RectangleF(point.X, point.Y, io.Width, io.Height));
        }

        public void DrawImage(ImageBinary ib, Rectangle rect)
        {
            DrawImage(PageResources.Manager.GetImageObject(ib, false), rect);
        }

        private void DrawImage(ImageObject io, RectangleF rect)
        {
            PageResources.AddXObject(io.Name, io);
            // 画像の単位正方形を rect (上下反転) に写す
            PointF[] p = ToPage(new PointF[] { new PointF(rect.Left, rect.Bottom), new PointF(rect.Right, rect.Bottom), new PointF(rect.Left, rect.Top) });
            // cm maps the image's unit square onto the rectangle (its bottom edge first, so the
            // image is not upside down), and the q/Q pair keeps that matrix from reaching later
            // drawing.
            Writer.Write("q " + Num(p[1].X - p[0].X) + " " + Num(p[1].Y - p[0].Y) + " " + Num(p[2].X - p[0].X) + " " + Num(p[2].Y - p[0].Y)
                + " " + Num(p[0].X) + " " + Num(p[0].Y) + " cm /" + io.Name + " Do Q\n");
        }

        #endregion

        #region クリップ

        public void SetClip(GraphicsPath path)
        {
            SetClip(path, CombineMode.Replace);
        }

        public void SetClip(GraphicsPath path, CombineMode combineMode)
        {
            // Paths with fewer than three points leave the clip unchanged.
            if (path.PointCount < 3) return;
            BeginClip(combineMode);
            WritePath(ToPage(path.PathPoints), true);
            // W n makes the path the clip with the nonzero rule and ends it without painting
            // anything.
            Writer.Write("W n\n");
        }

        public void SetClip(Rectangle rect)
        {
            SetClip((RectangleF)rect, CombineMode.Replace);
        }

        public void SetClip(RectangleF rect)
        {
            SetClip(rect, CombineMode.Replace);
        }

        public void SetClip(Rectangle rect, CombineMode combineMode)
        {
            SetClip((RectangleF)rect, combineMode);
        }

        public void SetClip(RectangleF rect, CombineMode combineMode)
        {
            BeginClip(combineMode);
            WritePath(ToPage(RectPoints(rect.X, rect.Y, rect.Width, rect.Height)), true);
            Writer.Write("W n\n");
        }

        public void SetClip(Region region, CombineMode combineMode)
        {
            RectangleF[] rects;
            using (System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix())
                rects = region.GetRegionScans(m);
            // An empty region leaves the current clip as it is, even with Replace.
            if (rects.Length == 0) return;
            BeginClip(combineMode);
            foreach (RectangleF rect in rects)
                WritePath(ToPage(RectPoints(rect.X, rect.Y, rect.Width, rect.Height)), true);
            Writer.Write("W n\n");
        }

        /// <summary>
        /// クリップを解除します。
        /// </summary>
        public void ResetClip()
        {
            // Returning to the state saved at construction drops all clipping, then q saves it
            // again so later calls can reset once more; colour, line width and dash are restored
            // too, which is harmless because every drawing call sets them again.
            Writer.Write("Q q\n");
        }

        /// <summary>
        /// Intersect 以外は今のクリップを解除してから設定します。
        /// </summary>
        private void BeginClip(CombineMode combineMode)
        {
            // PDF clips can only narrow, so Intersect keeps the current clip while all other modes
            // act as Replace.
            if (combineMode != CombineMode.Intersect) ResetClip();
        }

        #endregion

        #region 内部処理

        private ResourcesObject PageResources
        {
            get { return m_Page.Resource; }
        }

        private static PointF[] RectPoints(float x, float y, float width, float height)
        {
            // Corners run top-left, top-right, bottom-right, bottom-left in drawing coordinates.
            return new PointF[] { new PointF(x, y), new PointF(x + width, y), new PointF(x + width, y + height), new PointF(x, y + height) };
        }

        private static PointF[] ToPointF(Point[] pt)
        {
            if (pt == null) return null;
            PointF[] ret = new PointF[pt.Length];
            for (int i = 0; i < pt.Length; i++) ret[i] = pt[i];
            return ret;
        }

        private void WritePath(PointF[] pt, bool close)
        {
            // The first point starts the path, so at least one point is needed.
            Writer.Write(Num(pt[0].X) + " " + Num(pt[0].Y) + " m\n");
            for (int i = 1; i < pt.Length; i++)
                Writer.Write(Num(pt[i].X) + " " + Num(pt[i].Y) + " l\n");
            if (close) Writer.Write("h\n");
        }

        private static Color BrushColor(Brush brush)
        {
            if (brush is SolidBrush) return ((SolidBrush)brush).Color;
            if (brush is HatchBrush) return ((HatchBrush)brush).ForegroundColor;
            // Gradient brushes collapse to a single colour (the first linear colour or the centre
            // colour), and any other brush type is drawn gray.
            if (brush is LinearGradientBrush) return ((LinearGradientBrush)brush).LinearColors[0];
            if (brush is PathGradientBrush) return ((PathGradientBrush)brush).CenterColor;
            return Color.Gray;
        }

        private static string ColorOp(Color color, string op)
        {
            // Components become 0 to 1, e.g. (255, 128, 0) gives "1 0.502 0 rg".
            return Num(color.R / 255f) + " " + Num(color.G / 255f) + " " + Num(color.B / 255f) + " " + op + "\n";
        }

        internal static string Num(float value)
        {
            // Rounds to three decimals in invariant culture, so 0.12345 gives "0.123" and 2.0
            // gives "2"; DocumentWriter formats floats the same way.
            return Math.Round(value, 3).ToString("0.###", CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
