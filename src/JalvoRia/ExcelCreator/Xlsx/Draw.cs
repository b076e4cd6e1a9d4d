/*
 * Draws cell backgrounds, borders and filled dots for a spreadsheet view onto a ViewGraphics
 * surface, keeping the device and zoom state that the drawing calls read. A caller sets
 * ViewGraphics, SetDpi, Zoom, PageZoom and SetDefaultFont first, and then calls PatternOut,
 * LineOut or TextOut. PatternOut either fills with the brush from GetPattern or builds hatches out
 * of LineOut2 strokes, calling itself again for combined patterns. LineOut maps a border style to
 * one of the shared stroke tables at the bottom and hands it to the same LineOut2. Rectangles
 * passed to PatternOut carry their right and bottom edges in Width and Height rather than sizes.
 */
using System;
using System.Drawing;

namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// 描画処理
    /// </summary>
    public partial class Draw
    {
        private Document document;
        /// <summary>
        /// Created once in the constructor with a back-reference to this instance.
        /// </summary>
        private DrawShape drawShape;
        /// <summary>
        /// Set only through SetDpi; PatternOut scales its hatch spacing by these, so SetDpi should
        /// run before drawing.
        /// </summary>
        private int dpiX;
        private int dpiY;
        /// <summary>
        /// Display zoom in percent, 100 by default, multiplied into the effective scale in
        /// PatternOut.
        /// </summary>
        private int zoom;
        /// <summary>
        /// Truncated copy of PageZoom used as the integer divisor in PatternOut; with the defaults,
        /// 96 * 100 / 96 gives a scale of 100. A zero value would divide by zero.
        /// </summary>
        private int pageZoom;
        /// <summary>
        /// Approximation of pi that Circle uses to turn degrees into radians.
        /// </summary>
        private readonly double dblPai = 3.141592654;
        private double dblPageZoom;
        /// <summary>
        /// Target surface for the draw calls here; it has to be assigned through ViewGraphics
        /// before PatternOut or Circle run.
        /// </summary>
        private ViewGraphics graphics;
        private bool display;
        private bool noDraw;
        private bool metaOut;
        /// <summary>
        /// This and the next four fields are written together by SetDefaultFont; only charWidth is
        /// read back here, through CharWidth.
        /// </summary>
        private string fontName;
        private double fontPoint;
        private int fontStyle;
        private int fontULine;
        private Point offset;
        private int charWidth;
        private ExcelFileType excelFileType;

        /// コンストラクタ
        public Draw()
        {
            // These defaults put the scale at 100 percent against a page zoom of 96 until the
            // caller sets Zoom or PageZoom.
            display = noDraw = metaOut = false; zoom = 100; pageZoom = 96; dblPageZoom = 96.0;
            drawShape = new DrawShape(this);
            offset = new Point(0, 0);
        }

        /// Document
        public Document Document { set { document = value; } }
        /// ViewGraphics
        public ViewGraphics ViewGraphics { get { return graphics; } set { graphics = value; } }
        /// Offset
        public Point Offset { get { return this.offset; } set { this.offset = value; } }
        /// 表示倍率
        public int Zoom { set { zoom = value; } }
        /// 印刷倍率
        public double PageZoom { set { pageZoom = (int)value; dblPageZoom = value; } }
        /// DISPLAY (0:印刷 1:表示) 
        public bool Display { set { display = value; } }
        /// NoDraw
        public bool NoDraw { set { noDraw = value; } }
        /// MetaOut
        public bool MetaOut { set { this.metaOut = value; } }
        /// 標準半角フォント幅
        public int CharWidth { get { return charWidth; } }
        /// ExcelFileType
        public ExcelFileType ExcelFileType { get { return excelFileType; } set { excelFileType = value; } }
        /// DPI
        public void SetDpi(int cxDpi, int cyDpi)
        {
            dpiX = cxDpi;
            dpiY = cyDpi;
        }

        /// DefaultFont
        public void SetDefaultFont(string fontname, double fontpoint, int fontstyle, int underline, int width)
        {
            fontName = fontname;
            fontPoint = fontpoint;
            fontStyle = fontstyle;
            fontULine = underline;
            charWidth = width;
        }

        /// 背景パターン
        public void PatternOut(Rectangle rc, short pattern, int forecolor, int backcolor, bool flg)
        {
            // A null brush means nothing is drawn in either mode, including the hatches built from
            // lines.
            Brush bsh = GetPattern(pattern, forecolor, backcolor);
            if (bsh == null) return;
            if (flg)
            {
                // Width and Height are right and bottom coordinates, so subtracting X and Y gives
                // the size; for X=10 and Width=50 the fill is 40 wide.
                graphics.FillRectangle(bsh, rc.X, rc.Y,
                                       rc.Width - rc.X, rc.Height - rc.Y);
            }
            else
            {
                int dpi;
                // Integer scale combining display zoom and page zoom; zoom 200 with pageZoom 96
                // gives 200.
                dpi = 96 * zoom / pageZoom;
                int linespace, leftfix, topfix, endx, endy;
                switch (pattern)
                {
                    case 7:
                    case 13:
                        // Pattern 7 strokes down-right diagonals with the line2 table, and pattern
                        // 13 does the same with line4.
                        int[] line2dat = line2;
                        if (pattern == 13) line2dat = line4;
                        // The spacing is clamped to at least 3 so that a tiny DPI or zoom cannot
                        // make the loop step by zero.
                        linespace = Tools.Round5(15 * dpiX * dpi / 100, 600.0);
                        if (linespace < 3) linespace = 3;
                        // The start snaps to a multiple of linespace offset by the left edge's
                        // remainder, then moves down one step if that lands above the top, so
                        // stripe positions follow absolute coordinates.
                        topfix = (rc.Top / linespace) * linespace + rc.Left % linespace;
                        if (topfix < rc.Top) topfix += linespace;
                        // First pass: lines start on the left edge and go one pixel right for each
                        // pixel down until they reach the bottom.
                        while (topfix < rc.Height)
                        {
                            leftfix = rc.Left;
                            endy = rc.Height;
                            endx = rc.Left + rc.Height - topfix;
                            // Clips at the right edge by lifting the end by the overshoot; for
                            // Left=0, bottom 100, right 60 and topfix 20, endx 80 becomes 60 and
                            // endy becomes 80.
                            if (endx > rc.Width)
                            {
                                endy = rc.Height - (endx - rc.Width);
                                endx = rc.Width;
                            }
                            LineOut2(leftfix, topfix, endx, endy, forecolor, line2dat, false);
                            topfix += linespace;
                        }
                        // Second pass: lines start on the top edge and cover the part of the
                        // rectangle to the right of the first pass.
                        leftfix = (rc.Left / linespace) * linespace + rc.Top % linespace;
                        if (leftfix < rc.Left) leftfix += linespace;
                        while (leftfix < rc.Width)
                        {
                            // In this pass endy holds the end x and endx holds the end y, as the
                            // swapped arguments to LineOut2 show.
                            endy = rc.Width;
                            endx = rc.Top + rc.Width - leftfix;
                            if (endx > rc.Height)
                            {
                                endy = rc.Width - (endx - rc.Height);
                                endx = rc.Height;
                            }
                            LineOut2(leftfix, rc.Top, endy, endx, forecolor, line2dat, false);
                            leftfix += linespace;
                        }
                        break;
                    case 8:
                    case 14:
                        // Pattern 8 mirrors pattern 7 with up-right diagonals, and pattern 14 uses
                        // line4 instead of line2.
                        line2dat = line2;
                        if (pattern == 14) line2dat = line4;
                        linespace = Tools.Round5(15 * dpiX * dpi / 100, 600.0);
                        if (linespace < 3) linespace = 3;
                        // Starts from the bottom edge and walks upward, stepping back by linespace
                        // if the snapped start falls below the bottom.
                        topfix = (rc.Height / linespace) * linespace +
                                 (linespace - 1 - rc.Left % linespace);
                        if (topfix > rc.Height) topfix -= linespace;
                        while (topfix > rc.Top)
                        {
                            leftfix = rc.Left;
                            endy = rc.Top;
                            // The line rises one pixel for each pixel to the right until it meets
                            // the top, and is clipped at the right edge as in pattern 7.
                            endx = rc.Left + (topfix - rc.Top);
                            if (endx > rc.Width)
                            {
                                endy = rc.Top + (endx - rc.Width);
                                endx = rc.Width;
                            }
                            LineOut2(leftfix, topfix, endx, endy, forecolor, line2dat, false);
                            topfix -= linespace;
                        }
                        // The second pass starts on the bottom edge; endy again holds the end x
                        // and endx the end y, clipped at the top.
                        leftfix = (rc.Left / linespace) * linespace +
                                  (linespace - 1 - rc.Height % linespace);
                        if (leftfix < rc.Left) leftfix += linespace;
                        while (leftfix < rc.Width)
                        {
                            endy = rc.Width;
                            endx = rc.Height - (rc.Width - leftfix);
                            if (endx < rc.Top)
                            {
                                endy = rc.Width - (rc.Top - endx);
                                endx = rc.Top;
                            }
                            LineOut2(leftfix, rc.Height, endy, endx, forecolor, line2dat, false);
                            leftfix += linespace;
                        }
                        break;
                    case 9:
                        break;
                    // Cross-hatch: both diagonal directions are drawn in turn, with flg still
                    // false.
                    case 10:
                        PatternOut(rc, 7, forecolor, backcolor, flg);
                        PatternOut(rc, 8, forecolor, backcolor, flg);
                        break;
                    case 11:
                        int[] line1dat = line1;
                        if (pattern == 11) line1dat = line3;
                        // Horizontal lines; integer division means dpiY 96 at scale 100 gives
                        // 16*96/600 = 2, and dpiY 600 gives 16. The floor of 2 keeps the loop
                        // advancing even when dpiY is unset.
                        linespace = 16 * dpiY * dpi / 100 / 600;
                        if (linespace < 2) linespace = 2;
                        // Rounds the top up to the next multiple of linespace; Top=5 with spacing
                        // 4 starts at 8.
                        topfix = (rc.Top + linespace - 1) / linespace * linespace;
                        while (topfix < rc.Height)
                        {
                            LineOut2(rc.Left, topfix, rc.Width, topfix, forecolor, line1dat, false);
                            topfix += linespace;
                        }
                        break;
                    case 12:
                        int[] line3dat = line1;
                        if (pattern == 12) line3dat = line3;
                        // Same spacing rule as pattern 11 but taken from dpiX, for vertical lines
                        // running from top to bottom.
                        linespace = 16 * dpiX * dpi / 100 / 600;
                        if (linespace < 2) linespace = 2;
                        leftfix = (rc.Left + linespace - 1) / linespace * linespace;
                        while (leftfix < rc.Width)
                        {
                            LineOut2(leftfix, rc.Top, leftfix, rc.Height, forecolor, line3dat, false);
                            leftfix += linespace;
                        }
                        break;
                    // Grid made of the horizontal and vertical patterns.
                    case 15:
                        PatternOut(rc, 11, forecolor, backcolor, flg);
                        PatternOut(rc, 12, forecolor, backcolor, flg);
                        break;
                    // Cross-hatch made of the line4 diagonals.
                    case 16:
                        PatternOut(rc, 13, forecolor, backcolor, flg);
                        PatternOut(rc, 14, forecolor, backcolor, flg);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Draws a filled dot centred on x, y with radius width, approximated by a polygon whose
        /// vertex count grows with the radius.
        /// </summary>
        private void Circle(int x, int y, int width, Color color)
        {
            int i;
            int angle;

            i = 0;
            // Radii below 2 draw a half-pixel rectangle at x, y instead.
            if (width < 2)
            {
                graphics.DrawRectangle(new Pen(color), x, y, 0.5f, 0.5f);
                return;
            }
            else if (width <= 4) angle = 90;
            else if (width <= 10) angle = 60;
            else if (width <= 20) angle = 40;
            else if (width <= 40) angle = 30;
            else if (width <= 60) angle = 20;
            else if (width <= 80) angle = 15;
            else angle = 10;
            // Every angle step divides 360 exactly, so the loop fills the array without gaps;
            // radius 30 uses 30-degree steps and 12 points.
            Point[] points = new Point[360 / angle];
            for (int angleno = 0; angleno < 360; angleno = angleno + angle)
            {
                // The cast truncates toward zero, so vertices can sit up to one pixel inside the
                // true circle.
                points[i].X = (int)(Math.Cos(angleno * 2.0 * dblPai / 360.0) * width) + x;
                points[i].Y = (int)(Math.Sin(angleno * 2.0 * dblPai / 360.0) * width) + y;
                i++;
            }
            graphics.DrawPolygon(new Pen(color), points);
            graphics.FillPolygon(new SolidBrush(color), points);
        }

        /// <summary>
        /// Styles not listed, including any unknown value, draw nothing. Every border goes through
        /// LineOut2 with true as its last argument, whereas PatternOut passes false.
        /// </summary>
        public void LineOut(int sx, int sy, int ex, int ey, int style, int color)
        {
            switch ((BorderStyle)style)
            {
                case BorderStyle.Thin:
                    LineOut2(sx, sy, ex, ey, color, lineNormal, true);
                    break;
                case BorderStyle.Medium:
                    LineOut2(sx, sy, ex, ey, color, lineThick, true);
                    break;
                case BorderStyle.Dashed:
                    LineOut2(sx, sy, ex, ey, color, lineBroken, true);
                    break;
                case BorderStyle.Dotted:
                    LineOut2(sx, sy, ex, ey, color, lineDot, true);
                    break;
                case BorderStyle.Thick:
                    LineOut2(sx, sy, ex, ey, color, lineThick2, true);
                    break;
                case BorderStyle.Double:
                    LineOut2(sx, sy, ex, ey, color, lineDouble, true);
                    break;
                case BorderStyle.Hair:
                    LineOut2(sx, sy, ex, ey, color, lineSlender, true);
                    break;
                case BorderStyle.MediumDashed:
                    LineOut2(sx, sy, ex, ey, color, lineMidBroken, true);
                    break;
                case BorderStyle.DashDot:
                    LineOut2(sx, sy, ex, ey, color, lineSlnChain1, true);
                    break;
                case BorderStyle.MediumDashDot:
                    LineOut2(sx, sy, ex, ey, color, lineMidChain1, true);
                    break;
                case BorderStyle.DashDotDot:
                    LineOut2(sx, sy, ex, ey, color, lineSlnChain2, true);
                    break;
                case BorderStyle.MediumDashDotDot:
                    LineOut2(sx, sy, ex, ey, color, lineMidChain2, true);
                    break;
                case BorderStyle.SlantDashDot:
                    LineOut2(sx, sy, ex, ey, color, lineMidChains, true);
                    break;
            }
        }

        /// <summary>
        /// 文字出力を行います
        /// </summary>
        public void TextOut(TextInfo[] textInfo, int count,
                    Rectangle org, Rectangle rc, int alcO97, int alcV, int alcK, int alcH,
                    int fSFit, int sIdnt, Rectangle clip, int angle, bool isComp)
        {
            // Forwards to the longer overload with its last argument set to false.
            TextOut(textInfo, count, org, rc, alcO97, alcV, alcK, alcH, fSFit, sIdnt, clip, angle, isComp, false);
        }

        /// <summary>
        /// Stroke tables passed to LineOut2, chosen by LineOut for each border style. They are
        /// static and writable, so a change to any entry affects every Draw instance.
        /// </summary>
        private static int[] lineSlender = {29, 0, 89, 1, 599};
        private static int[] lineThick = {29, 0, 359, 3, 599};
        private static int[] lineBroken = {89, 0, 299, 1, 599};
        private static int[] lineDot = {14, 0, 44, 1, 599};
        private static int[] lineThick2 = {59, 0, 719, 3, 599};
        private static int[] lineDouble = {59, 0, 59, 1, 359, 1, 719, 3, 599};
        private static int[] lineNormal = {59, 0, 719, 1, 599};
        private static int[] lineMidBroken = {89, 0, 299, 3, 599};
        private static int[] lineSlnChain1 = {89, 0, 299, 1, 359, 1, 539, 1, 599};
        private static int[] lineMidChain1 = {89, 0, 299, 3, 359, 3, 539, 3, 599};
        private static int[] lineSlnChain2 = {
            59, 0, 89, 1, 149, 1, 209, 1, 299, 1, 359, 1, 419, 1, 479, 1, 539, 1, 599
        };
        private static int[] lineMidChain2 = {
            59, 0, 89, 3, 149, 3, 209, 3, 299, 3, 359, 3, 419, 3, 479, 3, 539, 3, 599
        };
        private static int[] lineMidChains = {
            89, 0, 299, 1, 359, 1, 419, 3, 479, 3, 719, 3, 599
        };
        private static int[] line1 = {0, 0, 9, 1, 599};
        /// <summary>
        /// Diagonal table for patterns 7 and 8; line4 replaces it for patterns 13 and 14.
        /// </summary>
        private static int[] line2 = {29, 0, 569, 1, 599, 3, 599};
        /// <summary>
        /// Stroke table for the horizontal and vertical lines of patterns 11 and 12.
        /// </summary>
        private static int[] line3 = {0, 0, 0, 1, 9, 1, 599};
        /// <summary>
        /// 斜線データ
        /// </summary>
        private static int[] line4 = {29, 0, 569, 1, 599, 2, 599};
   }
}
