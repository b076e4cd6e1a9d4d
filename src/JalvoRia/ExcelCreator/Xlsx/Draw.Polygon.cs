/*
 * Fills polygons according to a packed style word, choosing between a solid fill, a tiled pattern
 * or texture bitmap, a gradation, or diagonal line hatching. The style's low three bits give the
 * fill kind, bits 8 to 13 a pattern number and bits 14 to 18 a texture number. Pattern tiles pass
 * from PolygonEx through CreatePattern, CreateBrush and CreateBitmap: they are recoloured with the
 * fore and back colours and scaled by resolution and zoom into a TextureBrush. The noDraw field
 * suppresses the fills, leaving only outlines or a white rectangle.
 */
namespace JalvoRia.ExcelCreator.Xlsx
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using JalvoRia.ExcelCreator.Xlsx.Properties;
	using JalvoRia.ExcelCreator.Xlsx;

	/// <summary>
	/// グラフィックの描画を行う
	/// </summary>
	public partial class Draw
	{
		/// <summary>
		/// 多角形を描画する
		/// </summary>
		/// <param name="pt">座標データの配列</param>
		/// <param name="cnt">配列のデータ数</param>
		/// <param name="style">スタイル</param>
		/// <param name="foreColor">前景色</param>
		/// <param name="backColor">背景色</param>
		public void PolygonEx(Point[] pt, int cnt, uint style, Color foreColor, Color backColor)
		{
			// Only the first cnt points are copied, so pt may be longer than cnt; if it is
			// shorter, the loop throws IndexOutOfRangeException.
			Point[] p = new Point[cnt];
			for (int i = 0; i < cnt; i++)
				p[i] = pt[i];
			// When both the fill kind and the pattern number are zero, the polygon is outlined and
			// filled solid with foreColor. Texture bits are not checked here, so a texture only
			// applies when the fill kind is non-zero.
			if ((style & 0x7) == 0 && (style & 0x3f00) >> 8 == 0)
			{
				SolidBrush brush = new SolidBrush(foreColor);
				graphics.DrawPolygon(new Pen(brush), p);
				graphics.FillPolygon(brush, p, FillMode.Winding);
				return;
			}
			SolidBrush backBrush = new SolidBrush(Color.Black);
			// Every non-solid style gets a foreColor outline first. Fill kinds 1, 2, 3, 6 and 7
			// without a pattern or texture end with this outline alone.
			graphics.DrawPolygon(new Pen(foreColor), p);
			// After this loop, X and Y hold the minimum coordinates, while Width and Height hold
			// the maximum X and Y rather than extents. For example, points (10,20), (50,5) and
			// (30,40) give X 10, Y 5, Width 50, Height 40. Width and Height start at 0, so
			// negative maxima stay 0.
			Rectangle rect = new Rectangle(int.MaxValue, int.MaxValue, 0, 0);
			for (int i = 0; i < cnt; i++)
			{
				if (rect.X > p[i].X) rect.X = p[i].X;
				if (rect.Y > p[i].Y) rect.Y = p[i].Y;
				if (rect.Width < p[i].X) rect.Width = p[i].X;
				if (rect.Height < p[i].Y) rect.Height = p[i].Y;
			}
			// A pattern number wins over a texture number when both are set.
			if ((style & 0x3f00) >> 8 != 0 || (style & 0x7c000) >> 14 != 0)
			{
				// The integer divisions run left to right. With dpiX 96, zoom 100 and pageZoom
				// 100, this gives 921600/100/100/75 = 1; with dpiX 600 it gives 7. Results below 1
				// are raised to 1.
				int patternZoom = dpiX * zoom * 96 / pageZoom / 100 / 75;
				if (patternZoom == 0) patternZoom = 1;
				Bitmap bitmap = null;
				bool isTexture = false;
				if ((style & 0x3f00) >> 8 != 0)
				{
					isTexture = false;
					// Pattern n (1 to 48) steps through the line bitmaps in strides of six: with k
					// = n-1, the bitmap is line(k/8 + 1 + 6*(k%8)). So 1→line01, 2→line07,
					// 8→line43, 9→line02, 48→line48. Numbers above 48 leave bitmap null.
					switch ((int)((style & 0x3f00) >> 8) - 1)
					{
						case 0:
							bitmap = aw.line01;
							break;
						case 1:
							bitmap = aw.line07;
							break;
						case 2:
							bitmap = aw.line13;
							break;
						case 3:
							bitmap = aw.line19;
							break;
						case 4:
							bitmap = aw.line25;
							break;
						case 5:
							bitmap = aw.line31;
							break;
						case 6:
							bitmap = aw.line37;
							break;
						case 7:
							bitmap = aw.line43;
							break;
						case 8:
							bitmap = aw.line02;
							break;
						case 9:
							bitmap = aw.line08;
							break;
						case 10:
							bitmap = aw.line14;
							break;
						case 11:
							bitmap = aw.line20;
							break;
						case 12:
							bitmap = aw.line26;
							break;
						case 13:
							bitmap = aw.line32;
							break;
						case 14:
							bitmap = aw.line38;
							break;
						case 15:
							bitmap = aw.line44;
							break;
						case 16:
							bitmap = aw.line03;
							break;
						case 17:
							bitmap = aw.line09;
							break;
						case 18:
							bitmap = aw.line15;
							break;
						case 19:
							bitmap = aw.line21;
							break;
						case 20:
							bitmap = aw.line27;
							break;
						case 21:
							bitmap = aw.line33;
							break;
						case 22:
							bitmap = aw.line39;
							break;
						case 23:
							bitmap = aw.line45;
							break;
						case 24:
							bitmap = aw.line04;
							break;
						case 25:
							bitmap = aw.line10;
							break;
						case 26:
							bitmap = aw.line16;
							break;
						case 27:
							bitmap = aw.line22;
							break;
						case 28:
							bitmap = aw.line28;
							break;
						case 29:
							bitmap = aw.line34;
							break;
						case 30:
							bitmap = aw.line40;
							break;
						case 31:
							bitmap = aw.line46;
							break;
						case 32:
							bitmap = aw.line05;
							break;
						case 33:
							bitmap = aw.line11;
							break;
						case 34:
							bitmap = aw.line17;
							break;
						case 35:
							bitmap = aw.line23;
							break;
						case 36:
							bitmap = aw.line29;
							break;
						case 37:
							bitmap = aw.line35;
							break;
						case 38:
							bitmap = aw.line41;
							break;
						case 39:
							bitmap = aw.line47;
							break;
						case 40:
							bitmap = aw.line06;
							break;
						case 41:
							bitmap = aw.line12;
							break;
						case 42:
							bitmap = aw.line18;
							break;
						case 43:
							bitmap = aw.line24;
							break;
						case 44:
							bitmap = aw.line30;
							break;
						case 45:
							bitmap = aw.line36;
							break;
						case 46:
							bitmap = aw.line42;
							break;
						case 47:
							bitmap = aw.line48;
							break;
					}
				}
				else
				{
					isTexture = true;
					// Texture n (1 to 24) maps straight to textureNN; larger numbers leave bitmap
					// null.
					switch ((int)((style & 0x7c000) >> 14) - 1)
					{
						case 0:
							bitmap = aw.texture01;
							break;
						case 1:
							bitmap = aw.texture02;
							break;
						case 2:
							bitmap = aw.texture03;
							break;
						case 3:
							bitmap = aw.texture04;
							break;
						case 4:
							bitmap = aw.texture05;
							break;
						case 5:
							bitmap = aw.texture06;
							break;
						case 6:
							bitmap = aw.texture07;
							break;
						case 7:
							bitmap = aw.texture08;
							break;
						case 8:
							bitmap = aw.texture09;
							break;
						case 9:
							bitmap = aw.texture10;
							break;
						case 10:
							bitmap = aw.texture11;
							break;
						case 11:
							bitmap = aw.texture12;
							break;
						case 12:
							bitmap = aw.texture13;
							break;
						case 13:
							bitmap = aw.texture14;
							break;
						case 14:
							bitmap = aw.texture15;
							break;
						case 15:
							bitmap = aw.texture16;
							break;
						case 16:
							bitmap = aw.texture17;
							break;
						case 17:
							bitmap = aw.texture18;
							break;
						case 18:
							bitmap = aw.texture19;
							break;
						case 19:
							bitmap = aw.texture20;
							break;
						case 20:
							bitmap = aw.texture21;
							break;
						case 21:
							bitmap = aw.texture22;
							break;
						case 22:
							bitmap = aw.texture23;
							break;
						case 23:
							bitmap = aw.texture24;
							break;
					}
				}
				// With noDraw set, or with an unmapped number, only the outline remains. The
				// return also skips the gradation and hatching branches.
				if (!noDraw && bitmap != null)
				{
					graphics.FillPolygon(CreatePattern(bitmap, patternZoom, foreColor, backColor, isTexture), p, FillMode.Winding);
				}
				return;
			}
			// DrawGradation receives rect with its Width and Height still holding maximum
			// coordinates.
			if ((style & 0x7) == 4)
			{
				if (!noDraw)
					DrawGradation(rect, p, style, foreColor, backColor);
				return;
			}
			if ((style & 0x7) == 5)
			{
				if (noDraw)
				{
					// The rectangle is drawn from rect as built above, with its Width and Height
					// holding maximum coordinates.
					graphics.DrawRectangle(new Pen(Color.White), rect.X, rect.Y, rect.Width, rect.Height);
					return;
				}
				// The clip becomes the polygon intersected with the existing clip, so hatch lines
				// stay inside both; the old clip is restored after drawing.
				GraphicsPath path = new GraphicsPath();
				path.AddPolygon(p);
				Region oldRegion = graphics.Graphics.Clip;
				Region region = new Region(path);
				region.Intersect(oldRegion);
				graphics.SetClip(region, CombineMode.Replace);
				Rectangle r = rect;
				Pen pen = new Pen(foreColor);
				// Turn the maximum coordinates into extents, e.g. X 10 and Width 50 give Width 40.
				r.Width = r.Width - r.X;
				r.Height = r.Height - r.Y;
				// The loop runs to twice the larger extent in steps of 2, drawing foreColor lines
				// that start every second pixel along the top edge; the clip trims them to the
				// polygon.
				for (int i = 0; i < Math.Max(r.Width, r.Height) * 2; i += 2)
					graphics.DrawLine(pen, r.X + i, r.Y, r.X + 1, r.Y + i - 1);
				graphics.ResetClip(oldRegion, CombineMode.Replace);
			}
		}

		/// <summary>
		/// ブラシを作る
		/// </summary>
		/// <param name="bitmap">ビットマップ</param>
		/// <param name="patternZoom">ビットマップの拡大倍率</param>
		/// <param name="foreColor">前景色</param>
		/// <param name="backColor">背景色</param>
		/// <param name="isTexture">テクスチャかどうか</param>
		/// <returns>ブラシ</returns>
		private TextureBrush CreatePattern(Bitmap bitmap, int patternZoom, Color foreColor, Color backColor, bool isTexture)
		{
			// Texture bitmaps keep their own colours; foreColor, backColor and patternZoom are not
			// used for them.
			if (isTexture)
			{
				// Scaling happens only when the device DpiX equals the dpiX field, by dpi/96 plus
				// 8 pixels. A 32x32 tile at 192 dpi becomes 72x72, and nearest neighbour keeps the
				// pixels square. Otherwise the tile is used at its own size.
				if (graphics.Graphics.DpiX == dpiX)
				{
					int w = (bitmap.Size).Width * dpiX / 96 + 8;
					int h = (bitmap.Size).Height * dpiY / 96 + 8;
					Bitmap newBitmap = new Bitmap(w, h);
					Graphics g = Graphics.FromImage(newBitmap);
					g.InterpolationMode = InterpolationMode.NearestNeighbor;
					g.DrawImage(bitmap, 0, 0, w, h);
					return new TextureBrush(newBitmap);
				}
				else
				{
					return new TextureBrush(bitmap);
				}
			}
			// In PDF mode, line patterns are not enlarged by zoom.
			if (graphics.GraphicsMode == GraphicsMode.Pdf)
				patternZoom = 1;
			return CreateBrush(bitmap, patternZoom, foreColor, backColor);
		}

		/// <summary>
		/// ブラシを作る
		/// </summary>
		/// <param name="bitmap">ビットマップ</param>
		/// <param name="brushZoom">ビットマップの拡大倍率</param>
		/// <param name="foreColor">前景色</param>
		/// <param name="backColor">背景色</param>
		/// <returns>ブラシ</returns>
		private TextureBrush CreateBrush(Bitmap bitmap, int brushZoom, Color foreColor, Color backColor)
		{
			// Uses the device's DPI from graphics.Graphics, not the dpiX and dpiY fields.
			Bitmap newBitmap = CreateBitmap(bitmap, brushZoom, foreColor, backColor, graphics.Graphics.DpiX, graphics.Graphics.DpiY);
			TextureBrush brush = new TextureBrush(newBitmap);
			return brush;
		}

		/// <summary>
		/// ビットマップを作る
		/// </summary>
		/// <param name="bitmap">元ビットマップ</param>
		/// <param name="brushZoom">ビットマップの拡大倍率</param>
		/// <param name="foreColor">前景色</param>
		/// <param name="backColor">背景色</param>
		/// <param name="dpiX">X方向の解像度</param>
		/// <param name="dpiY">Y方向の解像度</param>
		/// <returns>ビットマップ</returns>
		private Bitmap CreateBitmap(Bitmap bitmap, int brushZoom, Color foreColor, Color backColor, float dpiX, float dpiY)
		{
			int num = 0;
			// num is only used to spot 1bpp tiles; other formats keep their own colours.
			switch (bitmap.PixelFormat)
			{
				case PixelFormat.Format24bppRgb:
					num = 16777216;
					break;
				case PixelFormat.Format1bppIndexed:
					num = 2;
					break;
				case PixelFormat.Format8bppIndexed:
					num = 256;
					break;
			}
			if (num == 2)
			{
				// The Palette getter returns a copy, so it must be assigned back for the change to
				// apply. Entry 0 becomes foreColor and entry 1 backColor on the bitmap passed in.
				ColorPalette pl = bitmap.Palette;
				pl.Entries[0] = foreColor;
				pl.Entries[1] = backColor;
				bitmap.Palette = pl;
			}
			float bh = (bitmap.Size).Height;
			float bw = (bitmap.Size).Width;
			float rw = (dpiX);
			float rh = (dpiY);
			Bitmap rcBitmap1 = new Bitmap(bitmap);
			// Builds an image four tiles wide and high, tiled with the source. The fill rectangle
			// is scaled by dpi/96, and any part beyond the image's bounds is dropped.
			Image backImg = new Bitmap((int)(bw * 4), (int)(bh * 4));
			Graphics gf = Graphics.FromImage(backImg);
			TextureBrush tb = new TextureBrush(rcBitmap1);
			gf.FillRectangle(tb, 0, 0, (int)(bw * 4 * rw / 96), (int)(bh * 4 * rh / 96));
			// Resamples the tiled image to four tiles times dpi/96 in each direction.
			rcBitmap1 = new Bitmap(backImg, (int)(bw * 4 * rw / 96), (int)(bh * 4 * rh / 96));
			// width is derived from the tile height and height from the tile width, so the axes
			// swap for non-square tiles.
			float width = bh * rw / 96 * brushZoom;
			float height = bw * rh / 96 * brushZoom;
			Image newImg = new Bitmap((int)(height * rw / 96), (int)(width * rh / 96));
			Graphics v = Graphics.FromImage(newImg);
			// Clearing to foreColor means any pixel the drawn tile does not cover shows foreColor.
			v.Clear(foreColor);
			v.InterpolationMode = InterpolationMode.NearestNeighbor;
			// Stretches one tile-sized area, taken 4*dpi/96 pixels in from the tiled image's
			// corner, onto newImg with nearest neighbour. For an 8x8 tile at 96 dpi and zoom 1,
			// the source rectangle is (4,4,8,8) and the result is 8x8. At 192 dpi and zoom 2, a
			// 64x64 tiled image gives source (8,8,16,16), drawn into 64x64.
			v.DrawImage(rcBitmap1, new RectangleF(0f, 0f, height * rw / 96, width * rh / 96), new RectangleF(4.0f * (float)rw / 96.0f, 4.0f * (float)rh / 96.0f, bw * rw / 96.0f, bh * rh / 96.0f), GraphicsUnit.Pixel);
			// The final resize to height by width brings the 192-dpi, zoom-2 example down to
			// 32x32, using the default resampling.
			return new Bitmap(newImg, (int)height, (int)width);
		}

		/// <summary>
		/// グラフィックブラシで塗りつぶす
		/// </summary>
		/// <param name="brush">グラフィックブラシ</param>
		/// <param name="rc">領域</param>
		private void DrawPattern(Brush brush, RectangleF rc)
		{
			// rc's Width and Height are read as right and bottom coordinates, the same convention
			// as rect in PolygonEx, so the origin is subtracted to get the size.
			graphics.FillRectangle(brush, rc.X, rc.Y, rc.Width - rc.X, rc.Height - rc.Y);
		}
	}
}
