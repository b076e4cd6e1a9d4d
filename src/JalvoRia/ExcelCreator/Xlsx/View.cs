/*
 * Turns a sheet's print pages into PDF pages or bitmaps. MakeItem records each page rectangle of a
 * sheet in an internal list. SavePdf or SaveImage then walks that list in order and renders each
 * page with DrawPage, through a Draw built by CreateDraw. Document, and SetDpi if used, must be
 * set before saving, because every coordinate is computed in dpi pixels. DrawPage lays out column
 * and row edges, then draws cell fills, borders and text in three passes, then canvas images and
 * shapes. An event after each page can stop the run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace JalvoRia.ExcelCreator.Xlsx
{
    /// <summary>
    /// Document の印刷ページを Draw で描き、PDF またはページ画像にします。
    /// 描画座標は dpi のピクセルで、列幅・行の高さ (96dpi) に dpi / 96 と印刷倍率を掛けます。
    /// </summary>
    public class View
    {
        public delegate void PDFPageSavedEventHandler(object sender, PDFPageSavedEventArgs e);
        public delegate void ImagePageSavedEventHandler(object sender, ImagePageSavedEventArgs e);

        /// <summary>PDF の 1 ページを書き終えたとき</summary>
        public event PDFPageSavedEventHandler PDFPageSaved;
        /// <summary>ページ画像を 1 枚作ったとき</summary>
        public event ImagePageSavedEventHandler ImagePageSaved;

        private Document document;
        private int dpiX = 96;
        private int dpiY = 96;
        private List<CanvasImage> canvasImages;
        /// <summary>
        /// Holds every page ever passed through MakeItem and is never cleared, so a second MakeItem
        /// for the same sheet adds that sheet's pages to the output twice.
        /// </summary>
        private List<PageData> pages = new List<PageData>();

        public Document Document
        {
            get { return document; }
            set { document = value; }
        }

        /// <summary>
        /// Write-only. DrawPage reads the list, filters it by sheet and page, and skips it while it
        /// is null.
        /// </summary>
        public List<CanvasImage> CanvasImages
        {
            set { canvasImages = value; }
        }

        public void SetDpi(int cxDpi, int cyDpi)
        {
            // Zero or negative values fall back to 96, because dpiX is later used as a divisor in
            // PageScale.
            dpiX = cxDpi <= 0 ? 96 : cxDpi;
            dpiY = cyDpi <= 0 ? 96 : cyDpi;
        }

        /// <summary>
        /// シートの印刷ページを pageList (null の場合は作成) に加えます。
        /// </summary>
        public void MakeItem(ViewData viewData, int sheetNo, ref List<PageData> pageList)
        {
            // The same PageData objects go into the caller's list and the internal one, so changes
            // made through either are seen by SavePdf and SaveImage.
            if (pageList == null) pageList = new List<PageData>();
            for (int i = 0; i < viewData.pageRectCount; i++)
            {
                PageData pd = new PageData();
                pd.sheetNo = sheetNo;
                pd.pageNo = i;
                // pageRect uses X and Y as the first column and row, and Width and Height as the
                // last column and row, which is how DrawPage reads it.
                pd.rect = viewData.pageRect[i];
                pageList.Add(pd);
                pages.Add(pd);
            }
        }

        /// <summary>
        /// 背景パターンの画像 (8x8) を返します。
        /// </summary>
        public Bitmap GetPattern(short pattern, int foreColor, int backColor)
        {
            // No page is drawn here; the Draw is built only to produce the pattern bitmap at zoom
            // 100.
            Draw draw = CreateDraw(new ViewGraphics(null, GraphicsMode.Graphics), 100);
            return draw.GetPatternBitmap(pattern, foreColor, backColor);
        }

        /// <summary>
        /// MakeItem で作ったページを PDF にします。
        /// </summary>
        public void SavePdf(Stream stream, int sheetCount)
        {
            using (PDF.Document pdf = new PDF.Document())
            using (Bitmap measure = new Bitmap(1, 1))
            using (Graphics mg = Graphics.FromImage(measure))
            {
                // Each Info field is set only when the document has a value, and is left untouched
                // otherwise.
                pdf.EUDCFiles = document.PdfEUDCFiles;
                if (document.PdfTitle != null) pdf.Info.Title = document.PdfTitle;
                if (document.PdfAuthor != null) pdf.Info.Author = document.PdfAuthor;
                if (document.PdfSubject != null) pdf.Info.Subject = document.PdfSubject;
                if (document.PdfApplication != null) pdf.Info.Creator = document.PdfApplication;
                if (document.PdfProducer != null) pdf.Info.Producer = document.PdfProducer;
                for (int i = 0; i < pages.Count; i++)
                {
                    ViewData vd = document.ViewData[pages[i].sheetNo];
                    PDF.Objects.PageObject page = pdf.Pages.CreatePage();
                    // paperWidth and paperHeight go straight into the page size; SaveImage treats
                    // the same values as points.
                    page.PaperSize = new SizeF(vd.paperWidth, vd.paperHeight);
                    PDF.Drawing.Graphics pg = page.GetGraphics(mg);
                    // Maps dpi-pixel coordinates to PDF points on both axes. At 144 dpi the scale
                    // is 0.5, so a 144-pixel line becomes 72 points, or one inch.
                    pg.PageScale = 72f / dpiX;
                    // The GDI+ Graphics of the 1x1 bitmap is passed along with the PDF page
                    // graphics.
                    ViewGraphics vg = new ViewGraphics(mg, pg, pdf, GraphicsMode.Pdf);
                    DrawPage(vg, pages[i]);
                    if (PDFPageSaved != null)
                    {
                        PDFPageSavedEventArgs e = new PDFPageSavedEventArgs(i + 1, pages.Count);
                        PDFPageSaved(this, e);
                        // When stopped, the current page has already been drawn, and the pages
                        // made so far are still written below.
                        if (e.Stop) break;
                    }
                }
                // Nothing reaches the stream until every page is drawn or the run is stopped. The
                // stream is flushed but left open.
                PDF.DocumentWriter.Write(pdf, stream);
            }
            stream.Flush();
        }

        /// <summary>
        /// MakeItem で作ったページを画像にして ImagePageSaved で渡します。
        /// </summary>
        public void SaveImage(int sheetCount)
        {
            for (int i = 0; i < pages.Count; i++)
            {
                ViewData vd = document.ViewData[pages[i].sheetNo];
                // Example: a 595 by 842 point page at 96 dpi gives a 793 by 1122 pixel bitmap.
                Bitmap bmp = new Bitmap((int)(vd.paperWidth * dpiX / 72), (int)(vd.paperHeight * dpiY / 72));
                // Sets the bitmap's resolution to the drawing dpi, so it reports the page's
                // physical size.
                bmp.SetResolution(dpiX, dpiY);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    // Pixel units keep drawing coordinates equal to bitmap pixels.
                    g.PageUnit = GraphicsUnit.Pixel;
                    DrawPage(new ViewGraphics(g, GraphicsMode.Graphics), pages[i]);
                }
                if (ImagePageSaved != null)
                {
                    // The bitmap is handed to the handler; this method keeps no reference to it
                    // after the call.
                    ImagePageSavedEventArgs e = new ImagePageSavedEventArgs(i + 1, pages.Count, bmp);
                    ImagePageSaved(this, e);
                    if (e.Stop) break;
                }
            }
        }

        /// <summary>
        /// Each page gets a fresh Draw bound to the given ViewGraphics. zoom is the sheet's print
        /// scale in percent.
        /// </summary>
        private Draw CreateDraw(ViewGraphics vg, int zoom)
        {
            Draw draw = new Draw();
            draw.Document = document;
            draw.ViewGraphics = vg;
            draw.SetDpi(dpiX, dpiY);
            draw.Zoom = zoom;
            // 書式の色は COLORREF、文字の色は Document のパレット番号
            draw.ExcelFileType = ExcelFileType.xlsx;
            return draw;
        }

        /// <summary>
        /// 罫線を 1 本描きます。style は BorderStyle の上位バイトの番号、color は COLORREF です。
        /// (Draw.LineOut の線種の表は LineOut2 の読み方と合わず配列の外を読むため、ここで直接描く)
        /// </summary>
        private void BorderLine(ViewGraphics vg, int sx, int sy, int ex, int ey, short style, int color)
        {
            if (style <= 0) return;
            // The shift places style in the top byte, so it compares directly with BorderStyle
            // values.
            BorderStyle bs = (BorderStyle)(style << 24);
            // Example: at 192 dpi the unit is 2, so thin lines are 2 pixels, medium 4, thick 6 and
            // hair 1.
            float unit = dpiX / 96f;
            float width = unit;
            if (bs == BorderStyle.Medium || bs == BorderStyle.MediumDashed || bs == BorderStyle.MediumDashDot
                || bs == BorderStyle.MediumDashDotDot || bs == BorderStyle.SlantDashDot) width = unit * 2;
            if (bs == BorderStyle.Thick) width = unit * 3;
            if (bs == BorderStyle.Hair) width = unit / 2;
            // A COLORREF holds red in the low byte, then green, then blue, so 0x0000FF gives pure
            // red.
            Pen pen = new Pen(Color.FromArgb(color & 0xff, (color >> 8) & 0xff, (color >> 16) & 0xff), width);
            if (bs == BorderStyle.Dotted || bs == BorderStyle.Hair) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            if (bs == BorderStyle.Dashed || bs == BorderStyle.MediumDashed) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            if (bs == BorderStyle.DashDot || bs == BorderStyle.MediumDashDot || bs == BorderStyle.SlantDashDot) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
            if (bs == BorderStyle.DashDotDot || bs == BorderStyle.MediumDashDotDot) pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            if (bs == BorderStyle.Double)
            {
                // 二重線は線の両側に 1 本ずつ
                int dx = sy == ey ? 0 : (int)unit, dy = sy == ey ? (int)unit : 0;
                vg.DrawLine(pen, sx - dx, sy - dy, ex - dx, ey - dy);
                vg.DrawLine(pen, sx + dx, sy + dy, ex + dx, ey + dy);
                return;
            }
            vg.DrawLine(pen, sx, sy, ex, ey);
        }

        /// <summary>
        /// 1 ページ分のセルの塗りつぶし・罫線・文字と画像を描きます。
        /// </summary>
        private void DrawPage(ViewGraphics vg, PageData pd)
        {
            ViewData vd = document.ViewData[pd.sheetNo];
            Rectangle pr = pd.rect;
            // Converts 96 dpi column widths to output pixels at the print scale. Example: at 192
            // dpi and 50 percent, k is 1.0.
            double k = dpiX / 96.0 * vd.scale / 100.0;
            Draw draw = CreateDraw(vg, vd.scale);
            draw.SetDefaultFont(vd.defFontName, vd.defFontPoint, vd.defFontStyle, vd.defFontULine, 0);

            // ページ内の列・行の位置 (colX[c - pr.X] が列 c の左端)
            int[] colX = new int[pr.Width - pr.X + 2];
            int[] rowY = new int[pr.Height - pr.Y + 2];
            // Margins are in points; margin[0] is the left offset and margin[1] the top.
            double x = vd.margin[0] * dpiX / 72;
            for (int c = pr.X; c <= pr.Width + 1; c++)
            {
                colX[c - pr.X] = (int)x;
                // The extra iteration past the last column records its right edge without adding
                // the width of a column outside the page.
                if (c <= pr.Width) x += vd.cellWidth[c] * k;
            }
            double y = vd.margin[1] * dpiY / 72;
            for (int r = pr.Y; r <= pr.Height + 1; r++)
            {
                rowY[r - pr.Y] = (int)y;
                // Row heights use dpiY, so k is corrected by dpiY / dpiX when the two resolutions
                // differ.
                if (r <= pr.Height) y += vd.cellHeight[r] * k * dpiY / dpiX;
            }

            // 値のあるセル (文字のはみ出しを止める)
            HashSet<Point> filled = new HashSet<Point>();
            List<CellData> cells = new List<CellData>();
            foreach (CellData cd in vd.cellData)
            {
                Rectangle s = cd.start;
                // Keeps any cell whose range overlaps the page, including merged ranges that start
                // or end outside it.
                if (s.Width < pr.X || s.X > pr.Width || s.Height < pr.Y || s.Y > pr.Height) continue;
                cells.Add(cd);
                // Only the top-left cell of a range with a value is marked; pass 2 uses these
                // marks to stop text overflow.
                if (cd.type != 0) filled.Add(new Point(s.X, s.Y));
            }

            // 塗りつぶし、罫線、文字の順に描く
            for (int pass = 0; pass < 3; pass++)
            {
                foreach (CellData cd in cells)
                {
                    Rectangle s = cd.start;
                    // Ranges that cross the page edge are clamped to the page's first and last
                    // column and row, so only the visible part of a merged cell is drawn.
                    Rectangle rc = Rectangle.FromLTRB(
                        colX[Math.Max(s.X, pr.X) - pr.X], rowY[Math.Max(s.Y, pr.Y) - pr.Y],
                        colX[Math.Min(s.Width, pr.Width) + 1 - pr.X], rowY[Math.Min(s.Height, pr.Height) + 1 - pr.Y]);
                    // Draw は右端・下端を Width, Height に持つ矩形を使う
                    Rectangle ltrb = new Rectangle(rc.Left, rc.Top, rc.Right, rc.Bottom);
                    int attrIndex = 0, textExist = 0;
                    // Each pass seeks back to the cell's record, because the reads move the
                    // document position; ReadTextInfo follows the attribute index and text flag
                    // reads.
                    document.Seek(cd.pos, SeekOrigin.Begin);
                    document.Read(ref attrIndex);
                    document.Read(ref textExist);
                    CellAttrInfo attr = vd.attrInfo[attrIndex];
                    if (pass == 0 && attr.fls != 0)
                    {
                        // An fls of zero means no pattern, so those cells get no fill.
                        draw.PatternOut(ltrb, attr.fls, attr.icvFore, attr.icvBack, true);
                    }
                    else if (pass == 1)
                    {
                        // Borders use the clamped rectangle, so a merged cell cut by the page edge
                        // gets its border at that edge.
                        BorderLine(vg, rc.Left, rc.Top, rc.Right, rc.Top, attr.dgTop, attr.icvTop);
                        BorderLine(vg, rc.Left, rc.Bottom, rc.Right, rc.Bottom, attr.dgBottom, attr.icvBottom);
                        BorderLine(vg, rc.Left, rc.Top, rc.Left, rc.Bottom, attr.dgLeft, attr.icvLeft);
                        BorderLine(vg, rc.Right, rc.Top, rc.Right, rc.Bottom, attr.dgRight, attr.icvRight);
                    }
                    else if (pass == 2 && textExist != 0)
                    {
                        // The TextInfo array is sized and filled with new objects before
                        // ReadTextInfo writes into it.
                        TextInfo[] texts = new TextInfo[document.GetTextInfoCount()];
                        for (int i = 0; i < texts.Length; i++) texts[i] = new TextInfo();
                        document.ReadTextInfo(texts);
                        Rectangle clip = ltrb;
                        // 折り返さない左詰めの文字列は、右の空いたセルにはみ出して表示する
                        if (cd.type == 1 && attr.fWrap == 0 && attr.alc <= 1 && s.X == s.Width)
                        {
                            // Example: single-column text in column 3, with columns 4 and 5 empty
                            // and column 6 filled, stops at c = 6, so the clip reaches column 6's
                            // left edge. With no blocking cell, the clip reaches the page's right
                            // edge.
                            int c = s.Width + 1;
                            while (c <= pr.Width && !filled.Contains(new Point(c, s.Y))) c++;
                            // clip.Width holds the right coordinate, following the Draw rectangle
                            // convention.
                            clip.Width = colX[c - pr.X];
                        }
                        draw.TextOut(texts, texts.Length, ltrb, ltrb, attr.trot, attr.alcV, attr.fWrap, attr.alc,
                            attr.fShrinkToFit, attr.cIndent, clip, 0, false);
                    }
                }
            }

            // 画像 (CanvasImage は列 x, 行 y のセルから 96dpi のピクセルでずらした位置)
            if (canvasImages != null)
            {
                foreach (CanvasImage ci in canvasImages)
                {
                    if (ci.sheetNo != pd.sheetNo || ci.imageBinary == null) continue;
                    // Only the anchor cell is tested, so an image anchored on the page may extend
                    // past its edge.
                    if (ci.x < pr.X || ci.x > pr.Width || ci.y < pr.Y || ci.y > pr.Height) continue;
                    int left = colX[ci.x - pr.X] + (int)(ci.offsetX * k);
                    int top = rowY[ci.y - pr.Y] + (int)(ci.offsetY * k);
                    vg.DrawImage(ci.imageBinary, ci.imageType, new Rectangle(left, top, (int)(ci.width * k), (int)(ci.height * k)));
                }
            }
            foreach (ShapeInfo si in vd.shapeInfo)
            {
                Rectangle r = si.rect;
                if (r.X < pr.X || r.X > pr.Width || r.Y < pr.Y || r.Y > pr.Height) continue;
                int left = colX[r.X - pr.X] + (int)(si.rectRelative.X * k);
                int top = rowY[r.Y - pr.Y] + (int)(si.rectRelative.Y * k);
                // The end cell is clamped to the page's last column and row, and the relative
                // width and height are offsets from that cell's left and top edges.
                int right = colX[Math.Min(r.Width, pr.Width) - pr.X] + (int)(si.rectRelative.Width * k);
                int bottom = rowY[Math.Min(r.Height, pr.Height) - pr.Y] + (int)(si.rectRelative.Height * k);
                // Passing false lets DrawShape paint fills. Shapes are drawn last, so they sit
                // above the cell content and canvas images.
                draw.DrawShape(vg, Rectangle.FromLTRB(left, top, right, bottom), si, false);
            }
        }
    }
}
