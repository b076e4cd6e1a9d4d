/*
 * Sends each drawing, transform and clip call to one of three places, chosen by the current mode:
 * a System.Drawing Graphics, a PDF graphics object, or a measuring pass (Calc) that draws nothing.
 * In Calc mode, shapes and text are reduced to corner points. Those points are mapped through the
 * System.Drawing Graphics' current transform, cut to its clip bounds and merged into one running
 * rectangle that Bounds returns. For this reason, Calc-mode transform and clip calls also go to
 * the System.Drawing Graphics, so that object must be set even when only measuring. Images for PDF
 * output are registered in the PDF document's resources before they are drawn, using the chosen
 * embed format.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JalvoRia.ExcelCreator.Xlsx
{
	public class ViewGraphics
	{
		//２Ｄ描画Objectを保持する。
		private Graphics viewGraphics = null;

		//ＰＤＦ描画Objectを保持する。
		private PDF.Drawing.Graphics pdfGraphics = null;

		//描画モードの状態を保持する。
		private GraphicsMode graphicsMode = GraphicsMode.Graphics;

		//ＰＤＦDocument Object
		private PDF.Document document = null;

		//Pdfに埋め込む時の、Image Type。
		private PDF.Objects.ImageObject.ImageType imageType = PDF.Objects.ImageObject.ImageType.JPEG;

		//Pdfの場合、画像の透明色判定の有無。
		private bool disableTransParent = false;

		//描画領域を保持する。
		private RectangleF rcBounds = new RectangleF(0, 0, 0, 0);

		// Set by the first visible shape. A horizontal or vertical line has no height or width, so
		// rcBounds.IsEmpty cannot tell whether a shape has been measured yet.
		private bool hasBounds = false;


		/// <summary>
		///	コンストラクタ
		/// </summary>
		public ViewGraphics()
		{
			// Both targets stay null here, so Graphics (and PDFGraphics for Pdf mode) must be
			// assigned before any draw, transform or clip call, or the call dereferences null.
			graphicsMode = GraphicsMode.Graphics;
			this.viewGraphics = null;
			this.pdfGraphics = null;
			this.imageType = PDF.Objects.ImageObject.ImageType.JPEG;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="g"></param>
		/// <param name="graphicsMode"></param>
		public ViewGraphics(Graphics g, GraphicsMode graphicsMode)
		{
			// No PDF target or document is set, so this instance is usable only in Graphics or
			// Calc mode.
			this.graphicsMode = graphicsMode;
			this.viewGraphics = g;
			this.pdfGraphics = null;
			this.imageType = PDF.Objects.ImageObject.ImageType.JPEG;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pg"></param>
		/// <param name="doc"></param>
		/// <param name="graphicsMode"></param>
		public ViewGraphics(Graphics g, PDF.Drawing.Graphics pg, PDF.Document doc, GraphicsMode graphicsMode)
		{
			// Only this constructor sets the document; Pdf-mode DrawImage reads its Resources, so
			// images can be drawn to PDF only through an instance built here.
			this.graphicsMode = graphicsMode;
			this.viewGraphics = g;
			this.pdfGraphics = pg;
			this.document = doc;
			this.imageType = PDF.Objects.ImageObject.ImageType.JPEG;
		}

		#region Property

		/// <summary>
		/// 描画モードを取得/設定する。
		/// </summary>
		public GraphicsMode GraphicsMode
		{
			// The mode can be switched on a live instance; rcBounds and hasBounds are not reset by
			// a switch, so Calc results from separate passes keep accumulating.
			get { return this.graphicsMode; }
			set { this.graphicsMode = value; }
		}

		/// <summary>
		/// 取得/設定する。
		/// </summary>
		public Graphics Graphics
		{
			get { return this.viewGraphics; }
			set { this.viewGraphics = value; }
		}

		/// <summary>
		/// Used only when the mode is Pdf; Graphics and Calc never touch it.
		/// </summary>
		public PDF.Drawing.Graphics PDFGraphics
		{
			get { return this.pdfGraphics; }
			set { this.pdfGraphics = value; }
		}

		/// <summary>
		/// Pdfに画像を埋め込む時の、イメージタイプを設定する
		/// </summary>
		public PDF.Objects.ImageObject.ImageType ImageType
		{
			// Write-only; every image drawn in Pdf mode gets this as its EmbedFormat, which stays
			// JPEG unless set.
			set { this.imageType = value; }
		}

		public System.Drawing.Drawing2D.Matrix Transform
		{
			get
			{
				// Calc shares the System.Drawing transform because CalculateDrawArea maps measured
				// points through that same matrix.
				switch (this.graphicsMode)
				{
				case GraphicsMode.Graphics:
				case GraphicsMode.Calc:
					return this.viewGraphics.Transform;
				case GraphicsMode.Pdf:
					return this.pdfGraphics.Transform.TransformMatrix;
				default:
					return this.viewGraphics.Transform;
				}
			}
			set
			{
				switch (this.graphicsMode)
				{
				case GraphicsMode.Graphics:
				case GraphicsMode.Calc:
					this.viewGraphics.Transform = value;
					break;
				case GraphicsMode.Pdf:
					// The PDF side takes its own matrix type built from the given one; for a mode
					// not listed, the setter does nothing.
					this.pdfGraphics.Transform = new PDF.Drawing.Matrix(value);
					break;
				}
			}
		}

		/// <summary>
		/// 描画領域を取得する
		/// </summary>
		public RectangleF Bounds
		{
			// The union of every shape measured in Calc mode, in transformed and clipped
			// coordinates; it stays (0,0,0,0) until the first shape lands inside the clip, and
			// this class never clears it.
			get { return this.rcBounds; }
		}

		#endregion

		#region 描画メソッド

		/// <summary>
		/// 長方形を塗りつぶす。単位はページ座標。
		/// </summary>
		/// <param name="brush"></param>
		/// <param name="rect"></param>
		public void FillRectangle(Brush brush, System.Drawing.Rectangle rect)
		{
			// Every drawing method follows this dispatch; for a mode other than the three listed,
			// the call has no effect.
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.FillRectangle(brush, rect);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.FillRectangle(brush, rect);
				break;
			case GraphicsMode.Calc:
				// Calc passes all four corners rather than the rectangle itself, so a rotated
				// transform yields the box around the rotated corners.
				CalculateDrawArea(GetRectPoints(rect));
				break;
			}
		}

		public void FillRectangle(Brush brush, System.Drawing.RectangleF rect)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.FillRectangle(brush, rect);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.FillRectangle(brush, rect);
				break;
			case GraphicsMode.Calc:
				CalculateDrawArea(GetRectPoints(rect));
				break;
			}
		}

		public void FillRectangle(Brush brush, int x, int y, int width, int height)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.FillRectangle(brush, x, y, width, height);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.FillRectangle(brush, x, y, width, height);
				break;
			case GraphicsMode.Calc:
				// Width and height become the far corner: (10, 20, 30, 40) gives corners (10,20)
				// to (40,60). A negative size is fine because GetDrawArea takes the min and max.
				CalculateDrawArea(GetRectPoints(x, y, x + width, y + height));
				break;
			}
		}

		public void FillRectangle(Brush brush, float x, float y, float width, float height)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.FillRectangle(brush, x, y, width, height);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.FillRectangle(brush, x, y, width, height);
				break;
			case GraphicsMode.Calc:
				CalculateDrawArea(GetRectPoints(x, y, x + width, y + height));
				break;
			}
		}

		/// <summary>
		/// 多角形を塗りつぶす。単位はページ座標。
		/// </summary>
		/// <param name="brush"></param>
		/// <param name="pt"></param>
		public void FillPolygon(Brush brush, System.Drawing.Point[] pt)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.FillPolygon(brush, pt);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.FillPolygon(brush, pt);
				break;
			case GraphicsMode.Calc:
				// Every vertex is transformed and the box around them is recorded; a null array
				// leaves Bounds unchanged.
				CalculateDrawArea(pt);
				break;
			}
		}

		public void FillPolygon(Brush brush, System.Drawing.PointF[] pt)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.FillPolygon(brush, pt);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.FillPolygon(brush, pt);
				break;
			case GraphicsMode.Calc:
				CalculateDrawArea(pt);
				break;
			}
		}

		public void FillPolygon(Brush brush, System.Drawing.Point[] pt, FillMode fillMode)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.FillPolygon(brush, pt, fillMode);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.FillPolygon(brush, pt, fillMode);
				break;
			case GraphicsMode.Calc:
				CalculateDrawArea(pt);
				break;
			}
		}

		public void FillPolygon(Brush brush, System.Drawing.PointF[] pt, FillMode fillMode)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.FillPolygon(brush, pt, fillMode);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.FillPolygon(brush, pt, fillMode);
				break;
			case GraphicsMode.Calc:
				CalculateDrawArea(pt);
				break;
			}
		}

		/// <summary>
		/// ２点間の直線を描画する。単位はページ座標。
		/// </summary>
		/// <param name="pen"></param>
		/// <param name="pt1"></param>
		/// <param name="pt2"></param>
		public void DrawLine(Pen pen, System.Drawing.Point pt1, System.Drawing.Point pt2)
		{
			// A zero-length line becomes a 1×1 fill through FillRectangle, which dispatches by
			// mode itself, so Calc also records a 1×1 area at the point.
			if ((pt1.X == pt2.X) && (pt1.Y == pt2.Y))
			{
				//  描画サイズ１：１の場合、Drawing.Graphicsでは線が消えたり、位置合わせが合わないので、
				//  短形で対応する。
				this.FillRectangle(new SolidBrush(pen.Color), new System.Drawing.Rectangle(pt1.X, pt1.Y, 1, 1));
				return;
			}

			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.DrawLine(pen, pt1, pt2);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.DrawLine(pen, pt1, pt2);
				break;
			case GraphicsMode.Calc:
				// Only the span between the endpoints is measured; pen width is not added. A
				// horizontal line such as (0,0)-(10,0) gives a zero-height box, which is why
				// hasBounds exists.
				CalculateDrawArea(GetRectPoints(pt1.X, pt1.Y, pt2.X, pt2.Y));
				break;
			}
		}

		public void DrawLine(Pen pen, System.Drawing.PointF pt1, System.Drawing.PointF pt2)
		{
			if ((pt1.X == pt2.X) && (pt1.Y == pt2.Y))
			{
				//  描画サイズ１：１の場合、Drawing.Graphicsでは線が消えたり、位置合わせが合わないので、
				//  短形で対応する。
				this.FillRectangle(new SolidBrush(pen.Color), new RectangleF(pt1.X, pt1.Y, 1, 1));
				return;
			}

			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.DrawLine(pen, pt1, pt2);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.DrawLine(pen, pt1, pt2);
				break;
			case GraphicsMode.Calc:
				CalculateDrawArea(GetRectPoints(pt1.X, pt1.Y, pt2.X, pt2.Y));
				break;
			}
		}

		/// <summary>
		/// The last two arguments are passed as the second endpoint in every mode. (5, 5, 20, 5) is
		/// measured from (5,5) to (20,5). This overload does not apply the zero-length replacement.
		/// </summary>
		public void DrawLine(Pen pen, int x, int y, int width, int height)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.DrawLine(pen, x, y, width, height);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.DrawLine(pen, x, y, width, height);
				break;
			case GraphicsMode.Calc:
				CalculateDrawArea(GetRectPoints(x, y, width, height));
				break;
			}
		}

		public void DrawLine(Pen pen, float x, float y, float width, float height)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.DrawLine(pen, x, y, width, height);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.DrawLine(pen, x, y, width, height);
				break;
			case GraphicsMode.Calc:
				CalculateDrawArea(GetRectPoints(x, y, width, height));
				break;
			}
		}

		/// <summary>
		/// 矩形を描画する。
		/// 単位はページ座標。
		/// </summary>
		/// <param name="pen"></param>
		/// <param name="rect"></param>
		public void DrawRectangle(Pen pen, System.Drawing.Rectangle rect)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.DrawRectangle(pen, rect);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.DrawRectangle(pen, rect);
				break;
			case GraphicsMode.Calc:
				// The outline is measured as the full rectangle area without the pen width.
				CalculateDrawArea(GetRectPoints(rect));
				break;
			}
		}

		public void DrawRectangle(Pen pen, int x, int y, int width, int height)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.DrawRectangle(pen, x, y, width, height);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.DrawRectangle(pen, x, y, width, height);
				break;
			case GraphicsMode.Calc:
				CalculateDrawArea(GetRectPoints(x, y, x + width, y + height));
				break;
			}
		}

		public void DrawRectangle(Pen pen, float x, float y, float width, float height)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.DrawRectangle(pen, x, y, width, height);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.DrawRectangle(pen, x, y, width, height);
				break;
			case GraphicsMode.Calc:
				CalculateDrawArea(GetRectPoints(x, y, x + width, y + height));
				break;
			}
		}

		/// <summary>
		/// 多角形を描画する。
		/// 単位はページ座標。
		/// </summary>
		/// <param name="pen"></param>
		/// <param name="pt"></param>
		public void DrawPolygon(Pen pen, System.Drawing.Point[] pt)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.DrawPolygon(pen, pt);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.DrawPolygon(pen, pt);
				break;
			case GraphicsMode.Calc:
				// An outline polygon counts the same as a filled one: the box around its vertices.
				CalculateDrawArea(pt);
				break;
			}
		}
		public void DrawPolygon(Pen pen, System.Drawing.PointF[] pt)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				this.viewGraphics.DrawPolygon(pen, pt);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.DrawPolygon(pen, pt);
				break;
			case GraphicsMode.Calc:
				CalculateDrawArea(pt);
				break;
			}
		}
        #endregion

        #region DrawString
        public void DrawString(String s, System.Drawing.Font font, System.Drawing.Brush brush, System.Drawing.PointF pt)
        {
            switch (this.graphicsMode)
            {
            case GraphicsMode.Graphics:
				this.viewGraphics.DrawString(s, font, brush, pt);
                break;
            case GraphicsMode.Pdf:
                this.pdfGraphics.DrawString(s, font, brush, pt);
                break;
            case GraphicsMode.Calc:
				{
					// The text is measured at the origin and then moved to the anchor. A 60×12
					// measurement drawn at (100, 50) records (100, 50, 60, 12) before the
					// transform and clip are applied.
					System.Drawing.RectangleF rect = this.GetTextArea(s, font, null);
					rect.X += pt.X;
					rect.Y += pt.Y;
					CalculateDrawArea(GetRectPoints(rect));
				}
                break;
			}
		}

		public void DrawString(String s, System.Drawing.Font font, System.Drawing.Brush brush, System.Drawing.RectangleF rect)
		{
			switch (this.graphicsMode)
			{
            case GraphicsMode.Graphics:
                this.viewGraphics.DrawString(s, font, brush, rect);
                break;
            case GraphicsMode.Pdf:
				this.pdfGraphics.DrawString(s, font, brush, rect);
				break;
			case GraphicsMode.Calc:
				{
					// The text is measured without wrapping and placed at the box's top-left
					// corner. Anything past the box is then cut off by the intersection below.
					System.Drawing.RectangleF textRect = this.GetTextArea(s, font, null);
					textRect.X += rect.X;
					textRect.Y += rect.Y;

					// Text lying wholly outside its layout box adds nothing to Bounds.
					if (textRect.IntersectsWith(rect) == false) //  描画枠内に入っていないならば、
					{
						break;
					}

					textRect.Intersect(rect);
					CalculateDrawArea(GetRectPoints(textRect));
				}
				break;
			}
		}

		public void DrawString(String s, System.Drawing.Font font, System.Drawing.Brush brush, System.Drawing.PointF pt, System.Drawing.StringFormat format)
		{
			switch (this.graphicsMode)
			{
            case GraphicsMode.Graphics:
                this.viewGraphics.DrawString(s, font, brush, pt, format);
                break;
            case GraphicsMode.Pdf:
                this.pdfGraphics.DrawString(s, font, brush, pt, format);
                break;
            case GraphicsMode.Calc:
                {
                    // With Far alignment GetTextArea returns a negative width, and GetDrawArea's
                    // min/max turns it into a span that ends at the anchor. At pt.X = 100 with
                    // width -40, the recorded span is 60 to 100.
                    System.Drawing.RectangleF rect = this.GetTextArea(s, font, format);
                    rect.X += pt.X;
                    rect.Y += pt.Y;
                    CalculateDrawArea(GetRectPoints(rect));
                }
                break;
			}
		}

		public void DrawString(String s, System.Drawing.Font font, System.Drawing.Brush brush, System.Drawing.RectangleF rect, System.Drawing.StringFormat format)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
                this.viewGraphics.DrawString(s, font, brush, rect, format);
                break;
            case GraphicsMode.Pdf:
				this.pdfGraphics.DrawString(s, font, brush, rect, format);
				break;
			case GraphicsMode.Calc:
				{
                    System.Drawing.RectangleF textRect = this.GetTextArea(s, font, format);
					// Far alignment gives a negative width: the text ends at the right edge of the box.
					if (textRect.Width < 0)
					{
						// Far alignment is rebuilt inside the box. For a box 200 wide and text 50
						// wide, X becomes 150 and width 50; rect.X is added next.
						textRect.X = rect.Width + textRect.Width;
						textRect.Width = -textRect.Width;
					}
					textRect.X += rect.X;
					textRect.Y += rect.Y;

					if (textRect.IntersectsWith(rect) == false) //  描画枠内に入っていないならば、
					{
						break;
					}

					// Only the visible part inside the layout box is recorded, in the same way as
					// the unformatted box overload.
					textRect.Intersect(rect);
					CalculateDrawArea(GetRectPoints(textRect));
				}
				break;
			}
		}

		public void DrawString(String s, System.Drawing.Font font, System.Drawing.Brush brush, float x, float y)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
                this.viewGraphics.DrawString(s, font, brush, x, y);
                break;
            case GraphicsMode.Pdf:
                this.pdfGraphics.DrawString(s, font, brush, x, y);
                break;
			case GraphicsMode.Calc:
				{
					System.Drawing.RectangleF rect = this.GetTextArea(s, font, null);
					rect.X += x;
					rect.Y += y;
					CalculateDrawArea(GetRectPoints(rect));
				}
				break;
			}
		}

		public void DrawString(String s, Font font, System.Drawing.Brush brush, float x, float y, System.Drawing.StringFormat format)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
                this.viewGraphics.DrawString(s, font, brush, x, y, format);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.DrawString(s, font, brush, x, y, format);
				break;
			case GraphicsMode.Calc:
				{
					System.Drawing.RectangleF rect = this.GetTextArea(s, font, format);
					rect.X += x;
					rect.Y += y;
					CalculateDrawArea(GetRectPoints(rect));
				}
				break;
			}
		}
		#endregion

		/// <summary>
		/// 画像を描画します。
		/// </summary>
		/// <param name="imageData"></param>
		/// <param name="iType"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void DrawImage(byte[] imageData, Type iType, int x, int y)
		{
			// Goes through the Point overload, so Calc mode decodes the image to learn its size.
			this.DrawImage(imageData, iType, new Point(x, y));
		}

		public void DrawImage(byte[] imageData, Type iType, System.Drawing.Rectangle rectangle)
		{
			// An ImageBinary is built per call from the raw bytes and the given Type; Calc mode
			// here needs no decoding because the target rectangle already gives the size.
			PDF.ImageBinary ib = null;
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				ib = new PDF.ImageBinary(imageData, iType); //  コンストラクタ引数チェックあり。
				// The decoded image is scaled into the rectangle, then CloseImage is called after
				// drawing.
				this.viewGraphics.DrawImage(ib.ReadImage(), rectangle);
				ib.CloseImage();
				break;
			case GraphicsMode.Pdf:
				ib = new PDF.ImageBinary(imageData, iType); //  コンストラクタ引数チェックあり。
				// The image is looked up or registered in the document's resources, passing the
				// transparency flag, and its embed format is taken from imageType.
				PDF.Objects.ImageObject io = this.document.Resources.GetImageObject(ib, this.disableTransParent);
				io.EmbedFormat = imageType;
				// For a transparent image, AddImageResource is called a second time with the
				// existing object, and its result replaces io.
				if (io.TransparentImage)    //  透明属性ならばもう一度行う。
				{
					io = this.document.Resources.AddImageResource(ib, io);
				}
				// The PDF graphics draws from the ImageBinary, not from io; the resource step
				// above only prepares the document entry.
				this.pdfGraphics.DrawImage(ib, rectangle);
				break;
			case GraphicsMode.Calc:
				// Only the target rectangle is measured; the image bytes are not read.
				CalculateDrawArea(GetRectPoints(rectangle));
				break;
			}
		}

		public void DrawImage(byte[] imageData, Type iType, System.Drawing.Point point)
		{
			PDF.ImageBinary ib = null;
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				ib = new PDF.ImageBinary(imageData, iType); //  コンストラクタ引数チェックあり。
				this.viewGraphics.DrawImage(ib.ReadImage(), point);
				ib.CloseImage();
				break;
			case GraphicsMode.Pdf:
				ib = new PDF.ImageBinary(imageData, iType); //  コンストラクタ引数チェックあり。
				PDF.Objects.ImageObject io = this.document.Resources.GetImageObject(ib, this.disableTransParent);
				io.EmbedFormat = imageType;
				if (io.TransparentImage)    //  透明属性ならばもう一度行う。
				{
					io = this.document.Resources.AddImageResource(ib, io);
				}
				this.pdfGraphics.DrawImage(ib, point);
				break;
			case GraphicsMode.Calc:
				// With only a point given, the image must be decoded to get its pixel size. A
				// 32×16 image at (10, 10) records (10,10) to (42,26).
				ib = new PDF.ImageBinary(imageData, iType); //  コンストラクタ引数チェックあり。
				System.Drawing.Image img = ib.ReadImage();
				CalculateDrawArea(GetRectPoints(point.X, point.Y, point.X + img.Width, point.Y + img.Height));
				img = null;
				ib.CloseImage();
				break;
			}
		}

		/// <summary>
		/// Excel97-2003の図形要素はMeta形式で保存されているが、
		/// .NetFramwork3.5ではMetaファイルを直接扱うことはできない。
		/// そこで、Metaファイルをビットマップ形式にして、
		/// 表示・印刷をすることで、表示・印刷時に図形がギザギザになるのを抑える。
		/// （→　.NetFramwork3.5ではスムージング出来ないのは仕様　→　スムージング・処理はビットマップに対して行われる）
		/// </summary>
		/// <param name="imageBinary"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		public static byte[] ResizeEmfToBmpBinary(byte[] imageBinary, int width, int height)
		{
			// Decodes the bytes into a GDI+ Bitmap and scales it to exactly width × height with
			// the Bitmap(Image, int, int) constructor. The result is returned as PNG-encoded
			// bytes.
			System.IO.MemoryStream ms = new System.IO.MemoryStream(imageBinary);
			Bitmap bmp = new Bitmap(ms);
			Bitmap reSizeBmp = new Bitmap(bmp, width, height);
			System.IO.MemoryStream b = new System.IO.MemoryStream();
			reSizeBmp.Save(b, System.Drawing.Imaging.ImageFormat.Png);
			byte[] reSizePngBinary = b.ToArray();
			b.Close();
			b.Dispose();
			// The bitmaps are disposed before their source stream is closed, because a GDI+ Bitmap
			// loaded from a stream needs that stream open for its whole lifetime.
			reSizeBmp.Dispose();
			bmp.Dispose();
			ms.Close();
			ms.Dispose();

			return reSizePngBinary;
		}
				
		public float GetTextSize(String text, System.Drawing.Font font)
		{
			// A measured width comes only from the PDF graphics; Graphics and Calc modes always
			// return 0.
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
				return 0;
			case GraphicsMode.Pdf:
				return pdfGraphics.GetTextSize(text,font);
			default:
				return 0;
			}
		}
		
		#region Clipメソッド

		public void SetClip(System.Drawing.Drawing2D.GraphicsPath path)
		{
			// In Calc mode the clip goes to the System.Drawing Graphics, whose ClipBounds
			// CalculateDrawArea uses to cut each measured shape.
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.SetClip(path);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.SetClip(path);
				break;
			}
		}

		public void SetClip(System.Drawing.Rectangle rect)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.SetClip(rect);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.SetClip(rect);
				break;
			}
		}

		public void SetClip(System.Drawing.RectangleF rect)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.SetClip(rect);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.SetClip(rect);
				break;
			}
		}

		public void SetClip(System.Drawing.Region region, CombineMode combineMode)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.SetClip(region, combineMode);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.SetClip(region, combineMode);
				break;
			}
		}

		public void SetClip(System.Drawing.Drawing2D.GraphicsPath path, CombineMode combineMode)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.SetClip(path, combineMode);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.SetClip(path, combineMode);
				break;
			}
		}

		public void SetClip(System.Drawing.Rectangle rect, CombineMode combineMode)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.SetClip(rect, combineMode);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.SetClip(rect, combineMode);
				break;
			}
		}

		public void SetClip(System.Drawing.RectangleF rect, CombineMode combineMode)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.SetClip(rect, combineMode);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.SetClip(rect, combineMode);
				break;
			}
		}

		public void ResetClip(Region region, CombineMode combineMode)
		{
			// In Graphics and Calc modes the clip is set to the supplied region with the given
			// combine mode, typically to restore a saved region. Pdf mode ignores both arguments
			// and clears its clip.
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.SetClip(region, combineMode);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.ResetClip();
				break;
			}
		}
		#endregion

		#region 回転

		public void MultiplyTransform(Matrix matrix)
		{
			// Transforms in Calc mode change the System.Drawing matrix, so only shapes measured
			// after this call are mapped through it.
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.MultiplyTransform(matrix);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.MultiplyTransform(matrix);
				break;
			}
		}

		public void MultiplyTransform(Matrix matrix, MatrixOrder order)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.MultiplyTransform(matrix, order);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.MultiplyTransform(matrix, order);
				break;
			}
		}

		public void RotateTransform(float angle)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.RotateTransform(angle);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.RotateTransform(angle);
				break;
			}
		}

		public void RotateTransform(float angle, MatrixOrder order)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.RotateTransform(angle, order);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.RotateTransform(angle, order);
				break;
			}
		}

		public void ScaleTransform(float sx, float sy)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.ScaleTransform(sx, sy);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.ScaleTransform(sx, sy);
				break;
			}
		}

		public void ScaleTransform(float sx, float sy, MatrixOrder order)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.ScaleTransform(sx, sy, order);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.ScaleTransform(sx, sy, order);
				break;
			}
		}

		public void TranslateTransform(float dx, float dy)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.TranslateTransform(dx, dy);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.TranslateTransform(dx, dy);
				break;
			}
		}

		public void TranslateTransform(float dx, float dy, MatrixOrder order)
		{
			switch (this.graphicsMode)
			{
			case GraphicsMode.Graphics:
			case GraphicsMode.Calc:
				this.viewGraphics.TranslateTransform(dx, dy, order);
				break;
			case GraphicsMode.Pdf:
				this.pdfGraphics.TranslateTransform(dx, dy, order);
				break;
			}
		}
		#endregion

		#region 描画位置計算

		/// <summary>
		/// Integer points are widened to PointF so that one path does all the measuring; a null
		/// array returns without change.
		/// </summary>
		private void CalculateDrawArea(System.Drawing.Point[] points)
		{
			if (points == null)
			{
				return;
			}

			PointF[] ptf = new PointF[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				ptf[i] = new PointF(points[i].X, points[i].Y);
			}
			CalculateDrawArea(ptf);
		}

		private void CalculateDrawArea(System.Drawing.PointF[] points)
		{
			if (points == null)
			{
				return;
			}
			// The shape is mapped with the current world transform and then limited to ClipBounds,
			// so only the visible part counts.
			float[] affine = this.viewGraphics.Transform.Elements;
			RectangleF clipBounds = this.viewGraphics.ClipBounds;
			PointF[] pagePoints = this.ConvertPagePoints(points, affine);	//  ページ座標作成
			RectangleF rect = this.GetDrawArea(pagePoints);					//	ページ座標 -> 描画範囲を絞る。

			// A shape wholly outside the clip adds nothing, even when Bounds is still unset.
			if (rect.IntersectsWith(clipBounds) == false)
			{
				return;
			}
			rect.Intersect(clipBounds);
			// The first shape replaces the empty starting rectangle rather than being unioned with
			// (0,0,0,0), which would wrongly pull Bounds to the origin.
			if (hasBounds == false)
			{
				rcBounds = rect;
				hasBounds = true;
			}
			else
			{
				// A union of (0,0,10,10) and (20,5,5,5) gives (0,0,25,10).
				rcBounds = RectangleF.Union(rcBounds, rect);
			}
		}

		/// <summary>
		/// 描画枠の座標を取得する
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		private System.Drawing.PointF[] GetRectPoints(System.Drawing.Rectangle rect)
		{
			return GetRectPoints(rect.X, rect.Y, rect.Right, rect.Bottom);
		}

		/// <summary>
		/// 描画枠の座標を取得する
		/// </summary>
		/// <param name="rect"></param>
		/// <returns></returns>
		private System.Drawing.PointF[] GetRectPoints(System.Drawing.RectangleF rect)
		{
			return GetRectPoints(rect.X, rect.Y, rect.Right, rect.Bottom);
		}

		/// <summary>
		/// 描画枠の座標を取得する
		/// </summary>
		/// <param name="sx"></param>
		/// <param name="sy"></param>
		/// <param name="ex"></param>
		/// <param name="ey"></param>
		/// <returns></returns>
		private System.Drawing.PointF[] GetRectPoints(float sx, float sy, float ex, float ey)
		{
			// Corners are listed top-left, top-right, bottom-right, bottom-left. Taking all four
			// matters, because a rotation can move any of them to the edge of the box.
			System.Drawing.PointF[] points = new PointF[4];
			points[0] = new PointF(sx, sy);
			points[1] = new PointF(ex, sy);
			points[2] = new PointF(ex, ey);
			points[3] = new PointF(sx, ey);
			return points;
		}

		/// <summary>
		/// ワールド座標を、ページ座標に変換する
		/// </summary>
		/// <param name="worldPoints"></param>
		/// <param name="affine"></param>
		/// <returns></returns>
		private System.Drawing.PointF[] ConvertPagePoints(PointF[] worldPoints, float[] affine)
		{
			PointF[] pagePoints = new PointF[worldPoints.Length];
			// The transform is read from the System.Drawing Graphics at this moment, so it
			// reflects every transform call made so far.
			float[] elements = this.viewGraphics.Transform.Elements;
			for(int i=0; i<pagePoints.Length; i++)
			{
				pagePoints[i] = this.ConvertPagePoint(worldPoints[i].X, worldPoints[i].Y, elements);
			}
			return pagePoints;
		}

		/// <summary>
		/// ワールド座標を、ページ座標に変換する
		/// </summary>
		/// <param name="wx"></param>
		/// <param name="wy"></param>
		/// <param name="affine"></param>
		/// <returns></returns>
		private System.Drawing.PointF ConvertPagePoint(float wx, float wy, float[] affine)
		{
			// Matrix.Elements is ordered m11, m12, m21, m22, dx, dy. With scale 2 and offset (10,
			// 5), the point (3, 4) maps to (3·2 + 10, 4·2 + 5) = (16, 13).
			return new PointF(((wx * affine[0]) + (wy * affine[2]) + (1 * affine[4])), ((wx * affine[1]) + (wy * affine[3]) + (1 * affine[5])));
		}

		private System.Drawing.RectangleF GetDrawArea(PointF[] pagePoints)
		{
			// The extremes start inverted so that the first point sets both min and max. With no
			// points, the result keeps these inverted values and has a negative width.
			float sx = float.MaxValue;
			float sy = float.MaxValue;
			float ex = float.MinValue;
			float ey = float.MinValue;
			foreach (PointF pt in pagePoints)
			{
				if(sx > pt.X)
				{
					sx = pt.X;
				}
				if(sy > pt.Y)
				{
					sy = pt.Y;
				}
				if(ex < pt.X)
				{
					ex = pt.X;
				}
				if(ey < pt.Y)
				{
					ey = pt.Y;
				}
			}
			return new RectangleF(sx, sy, ex - sx, ey - sy);
		}

		/// <summary>
		/// 指定した文字列、フォントをもとに、表示位置を取得する
		/// </summary>
		/// <param name="message"></param>
		/// <param name="font"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		private RectangleF GetTextArea(String message, Font font, StringFormat format)
		{
			// A clone is used because sf is disposed below; disposing the caller's format would
			// break its later use.
			StringFormat sf = null;
			if (format == null)
			{
				sf = new StringFormat();
			}
			else
			{
				sf = (StringFormat)format.Clone();
			}

			//  一時的に描画モードをGraphicsに変更する。
			Matrix affine = this.viewGraphics.Transform;
			Region region = this.viewGraphics.Clip;
			this.viewGraphics.ResetTransform();
			this.viewGraphics.ResetClip();

			// 65536 is the layout width for MeasureString, so text wraps only past that width. Any
			// cutting to a box is done afterwards by intersection.
			SizeF sizeF = this.viewGraphics.MeasureString(message, font, 65536, sf);
			RectangleF rect = new RectangleF(0, 0, sizeF.Width, sizeF.Height);

			//  Graphicsにもどす
			if (sf.Alignment == StringAlignment.Far)
			{
				// A negative width marks Far alignment for the callers, which treat it as text
				// ending at the anchor or box edge.
				rect.Width = -rect.Width;
			}
			// The caller's transform and clip are restored before returning, so measuring leaves
			// the Graphics state as it was.
			this.viewGraphics.Transform = affine;
			this.viewGraphics.Clip = region;
			sf.Dispose();
			sf = null;

			return rect;
		}
		#endregion
	}
}
