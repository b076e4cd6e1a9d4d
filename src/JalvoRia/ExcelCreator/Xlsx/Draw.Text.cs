/*
 * Lays out and draws a list of styled text runs inside a target rectangle through the shared
 * graphics wrapper. TextOut first joins the runs into one string with a form-feed marker between
 * runs. A measuring pass then stores each character's size, finds line breaks, and fills per-line
 * start, length, width and height arrays. A second pass recomputes line widths and heights and
 * counts wide-character gaps, and the code then chooses positions from the alignment codes and an
 * optional shrink rate. A final pass draws characters, or whole lines on the fast path, rotating
 * the transform for angled text and adding underline and strikeout polylines. Embedded control
 * characters switch the colour or font partway through, and the current font object is replaced on
 * each change and disposed at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace JalvoRia.ExcelCreator.Xlsx
{
	using FontStyle = System.Drawing.FontStyle;

	public partial class Draw
	{
		/// <summary>
		/// The rectangles keep their right and bottom edges in Width and Height: widths are taken
		/// as rc.Width - rc.X and clip.Width - clip.X. The wrap width comes from org, while
		/// placement uses rc. Only the first count entries of textInfo are joined, but the 0x0c
		/// font switches are bounded by textInfo.Length.
		/// </summary>
		public void TextOut(TextInfo[] textInfo, int count, Rectangle org, Rectangle rc, int alcO97, int alcV, int alcK,
			int alcH, int fSFit, int sIdnt, Rectangle clip, int angle, bool isComp, bool isMetaDraw)
		{
			// A clip whose right edge equals its left, or whose bottom equals its top, has no
			// visible area, so the method returns before measuring anything.
			if (clip.X == clip.Width || clip.Y == clip.Height)
			{
				return;
			}

			// With count above one, every run must have non-null text, because later loops read
			// text.Length without a null check.
			if (count == 0 || count == 1 && (textInfo[0].text == null || textInfo[0].text.Length == 0))
			{
				return;
			}

			// An alcO97 of 0xff is normally handed to TextOutR. When any run starts with the 0x04
			// fill marker, the value is reset to 0 so the fill logic below can handle that run
			// instead.
			for (var i = 0; i < count; ++i)
			{
				if (textInfo[i].text.Length != 0 && textInfo[i].text[0] == 0x04 && alcO97 == 0xff)
				{
					alcO97 = 0;
				}
			}

			if (alcO97 == 0xff)
			{
				TextOutR(textInfo, count, org, rc, alcO97, alcV, alcK, alcH, fSFit, sIdnt, clip, 0);
				return;
			}

			// isCar enables the fast path, where one DrawString call draws the rest of the line.
			// It needs a single unrotated run with no shrink, no indent and no distributed
			// alignment, and equal horizontal and vertical DPI. Control character 3 and meta
			// drawing turn it off again.
			var isCar = false;
			if (alcO97 == 0 && angle == 0 && alcK == 0 && alcH <= 3 && alcV <= 2 && fSFit == 0 && sIdnt == 0 && count == 1 && !isComp &&
				dpiX == dpiY)
			{
				isCar = true;
			}

			if (isMetaDraw)
			{
				isCar = false;
			}

			// Each run property that is empty or zero falls back to the object's own font fields.
			// The same pattern is repeated for every run below.
			var fontName = string.IsNullOrEmpty(textInfo[0].fontName) ? this.fontName : textInfo[0].fontName;
			double fontPoint = textInfo[0].fontPoint == 0 ? this.fontPoint : textInfo[0].fontPoint;
			int fontStyle = textInfo[0].fontStyle == 0 ? this.fontStyle : textInfo[0].fontStyle;
			int fontULine = textInfo[0].fontULine == 0 ? this.fontULine : textInfo[0].fontULine;
			// fontSt keeps style bit 4. When it is set, strikeout is drawn later as a polyline and
			// not as a font style. In PDF mode it is cleared, so strikeout becomes part of the
			// FontStyle instead.
			var fontSt = ((textInfo[0].fontStyle == 0) ? this.fontStyle : textInfo[0].fontStyle) & 4;
			if (graphics.GraphicsMode == GraphicsMode.Pdf)
			{
				fontSt = 0;
			}
			//
			// 文字列に半角文字のみ含む場合は半角文字で出力する
			//
			var ch0 = textInfo[0].text[0];
			bool isZenkaku;
			// The first character picks the initial class: code points below 0x100, except the
			// backslash, count as narrow. Wide text passes 0x80 instead of 0 as the last
			// GetFontObject argument.
			if (ch0 < 0x100 && ch0 != '\\')
			{
				isZenkaku = false;
			}
			else
			{
				isZenkaku = true;
			}

			var bFind = false;
			// alcO97 from 1 to 90 becomes a negative angle (45 gives -45), and values from 91 to
			// 180 are shifted down by 90 (135 gives 45).
			if (alcO97 > 0 && alcO97 <= 90)
			{
				angle = -alcO97;
			}

			if (alcO97 > 90 && alcO97 <= 180)
			{
				angle = (alcO97 - 90);
			}

			// Style bits map as follows: 1 is bold, 2 is italic, and 4 is strikeout, but only
			// while fontSt is zero.
			var fontStyleBuf = FontStyle.Regular;
			if ((fontStyle & 1) != 0)
			{
				fontStyleBuf |= FontStyle.Bold;
			}

			if ((fontStyle & 2) != 0)
			{
				fontStyleBuf |= FontStyle.Italic;
			}

			if ((fontStyle & 4) != 0 && fontSt == 0)
			{
				fontStyleBuf |= FontStyle.Strikeout;
			}

			// Pixel size is DPI times page zoom percent times points over 72. For example, 96 DPI,
			// zoom 100 and 11 pt give 96*11/72 = 14.67, which truncates to 14. Math.Max keeps the
			// size at least 1.
			int fontSize = (int)(dpiX * pageZoom / 100 * fontPoint / 72);
			var fontEx = GetFontObject(fontName, Math.Max(1, fontSize), fontStyleBuf, GraphicsUnit.Pixel,
				isZenkaku ? (byte)0x80 : (byte)0);

			// 文字のサイズを取得する
			CharacterRange[] MeasCharacterRange = {new CharacterRange(0, 10)};
			StringFormat MeasStringFormat = new StringFormat();
			MeasStringFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
			MeasStringFormat.SetMeasurableCharacterRanges(MeasCharacterRange);
			// The 65536-pixel layout box is large enough that measuring never wraps.
			var MeasLayoutRect = new RectangleF(0, 0, 65536, 65536);
			var charRegion = graphics.Graphics.MeasureCharacterRanges("0123456789", fontEx, MeasLayoutRect, MeasStringFormat);
			var bound0 = charRegion[0].GetBounds(graphics.Graphics);
			foreach (var region in charRegion)
			{
				region.Dispose();
			}

			charRegion = null;
			Size charSize = new Size((int)bound0.Width / 10, (int)bound0.X);
			int zeroWidth = charSize.Width;
			int zeroHeight = charSize.Height;
			int lineCnt = 0;
			// These per-line arrays are indexed by lineCnt and hold up to 1024 lines. lineWidth
			// and baseX are first filled per run, then overwritten per line as line breaks are
			// found.
			int[] lineStart = new int[1024];
			int[] lineLength = new int[1024];
			int[] lineKWidth = new int[1024];
			int[] lineDrawWidth = new int[1024];
			int[] lineWidth = new int[1024];
			int[] lineWordWidth = new int[1024];
			int[] baseX = new int[1024];
			int[] lineHeight = new int[1024];
			int[] partPos = new int[1024];
			int[] lineType = new int[1024];
			int[] lineUline = new int[1024];
			// lineSize holds one Size per character of each line. It is allocated only when a line
			// gets its first character.
			Size[][] lineSize = new Size[1024][];
			var textColor = Color.Black;
			// 本体
			string data = "";
			int drawWidth = 0;
			int bufPos = 0;
			int charCnt = 0;
			int typePos = 0;
			int idnt = 0;
			int lWidthK = 0;
			int cnt1 = 0;
			int cnt2 = 0;
			int lWidth = 0;
			bool next = true;
			bool kspace = false;
			int prevKind = 0;
			// zoomXX is a percentage built by Tools.Round9 from zoom and dblPageZoom. It scales
			// the indent and the wrap width.
			int zoomXX = Tools.Round9(zoom * 100, Tools.Round9(dblPageZoom * 100, 96));
			if (sIdnt != 0)
			{
				// The indent is sIdnt times the font's pixel size. For example, 11 pt at 96 DPI
				// with zoomXX 100 and sIdnt 2 gives 11*96/72*2 = 29.3, which truncates to 29.
				idnt = (int)(fontPoint * dpiX * zoomXX / 100 / 72 * sIdnt);
			}

			int mW = 0;
			// outMW is the wrap width. For org.X 0, org.Width 200, zoomXX 100 and an indent of 29
			// it is 171. alcH 7 removes the indent a second time, giving 142.
			int outMW = org.Width - org.X;
			outMW = outMW * zoomXX / 100 - idnt;
			if (alcH == 7)
			{
				outMW = outMW - idnt;
			}

			//文字列を一つの文字列に統合する
			int pos = 0;
			int wkPos = 0;
			// Runs are joined with '\f' (0x0c), and partPos records each marker's offset. For
			// example, "ab" and "cd" become "ab\fcd" with partPos[0] = 2. The measuring and
			// drawing passes step through textInfo each time they meet that marker.
			data = textInfo[pos].text;
			pos++;
			while (pos < count)
			{
				int ptr = data.Length;
				data = data + "\f";
				partPos[pos - 1] = ptr;
				data = data + textInfo[pos].text;
				pos++;
			}

			lineStart[0] = 0;
			lineHeight[0] = 0;
			lineLength[0] = 0;
			lineType[0] = 0;
			// A type 1 run with no horizontal alignment (alcH 0) is given alignment 3.
			if (textInfo[0].type == 1)
			{
				alcH = (alcH == 0) ? 3 : alcH;
			}
			//
			// 文字ごとの幅を測定する
			//
			double dpFontPoint = fontPoint;
			// Style bits 0x08 and 0x10 shrink the measured font to two thirds. Line height is
			// later raised by half again, and extra room is added under the line.
			if ((fontStyle & 0x08) != 0 || (fontStyle & 0x10) != 0)
			{
				dpFontPoint = dpFontPoint * 2 / 3;
			}

			fontStyleBuf = FontStyle.Regular;
			if ((fontStyle & 1) != 0)
			{
				fontStyleBuf |= FontStyle.Bold;
			}

			if ((fontStyle & 2) != 0)
			{
				fontStyleBuf |= FontStyle.Italic;
			}

			if ((fontStyle & 4) != 0 && fontSt == 0)
			{
				fontStyleBuf |= FontStyle.Strikeout;
			}

			fontEx.Dispose();
			// The font is rebuilt with zoom rather than pageZoom, so all later measurements use
			// the zoomed size.
			fontSize = (int)(dpiX * zoom / 100 * dpFontPoint / 72);
			fontEx = GetFontObject(fontName, Math.Max(1, fontSize), fontStyleBuf, GraphicsUnit.Pixel,
				isZenkaku ? (byte)0x80 : (byte)0);
			// Each run is measured whole, and its width and leading offset go into lineWidth[i]
			// and baseX[i]. In PDF mode the width comes from graphics.GetTextSize instead.
			for (var i = 0; i < count; i++)
			{
				var iFontName = string.IsNullOrEmpty(textInfo[i].fontName) ? this.fontName : textInfo[i].fontName;
				double iFontPoint = textInfo[i].fontPoint == 0 ? this.fontPoint : textInfo[i].fontPoint;
				var iFontStyle = textInfo[i].fontStyle == 0 ? this.fontStyle : textInfo[i].fontStyle;
				var iFontStyleBuf = FontStyle.Regular;
				if ((iFontStyle & 1) != 0)
				{
					iFontStyleBuf |= FontStyle.Bold;
				}

				if ((iFontStyle & 2) != 0)
				{
					iFontStyleBuf |= FontStyle.Italic;
				}

				if ((iFontStyle & 4) != 0)
				{
					iFontStyleBuf |= FontStyle.Strikeout;
				}

				if ((iFontStyle & 0x08) != 0 || (iFontStyle & 0x10) != 0)
				{
					iFontPoint = iFontPoint * 2 / 3;
				}

				var iFontSize = (int)(dpiX * zoom / 100 * iFontPoint / 72);
				var iFontEx = GetFontObject(iFontName, Math.Max(1, iFontSize), iFontStyleBuf, GraphicsUnit.Pixel,
					isZenkaku ? (byte)0x80 : (byte)0);
				MeasCharacterRange[0] = new CharacterRange(0, textInfo[i].text.Length);
				MeasStringFormat.SetMeasurableCharacterRanges(MeasCharacterRange);
				charRegion = graphics.Graphics.MeasureCharacterRanges(textInfo[i].text, iFontEx, MeasLayoutRect,
					MeasStringFormat);
				bound0 = charRegion[0].GetBounds(graphics.Graphics);
				foreach (var region2 in charRegion)
				{
					region2.Dispose();
				}

				charRegion = null;
				lineWidth[i] = (int)bound0.Width;
				baseX[i] = (int)bound0.X;
				if (graphics.GraphicsMode == GraphicsMode.Pdf)
				{
					lineWidth[i] = (int)graphics.GetTextSize(textInfo[i].text, iFontEx);
				}
			}

			//文字ごとの幅を測定する
			bFind = true;
			wkPos = 0;
			pos = 0;
			// This is the main measuring loop. When a line is broken, bufPos is moved back to the
			// break point, so characters after it are measured again on the new line.
			for (bufPos = 0; bufPos < data.Length; bufPos++)
			{
				if (lineSize[lineCnt] == null)
				{
					// With isComp the per-line size array gets a fixed 1024 slots. Otherwise it
					// gets one slot per character of the whole joined string.
					lineSize[lineCnt] = new Size[isComp ? 1024 : data.Length];
				}

				var ch = data[bufPos];
				switch ((int)ch)
				{
					// Codes 1 and 2 take no space. Code 3 also turns off the fast path, because
					// per-character drawing is needed to honour it later.
					case 1:
						continue;
					case 2:
						continue;
					case 3:
						isCar = false;
						continue;
					// 0x04 is followed by a fill character. The text before the marker, plus as
					// many copies of the fill character as fit in the remaining width, is drawn
					// left-aligned by a recursive call. The loop then restarts on the text after
					// the pair, right-aligned. Fewer than two characters after the marker means it
					// is skipped.
					case 4:
					{
						if (data.Length <= bufPos + 2)
						{
							continue;
						}

						var headPart = data.Substring(0, bufPos);
						var tailPart = data.Substring(bufPos + 2);
						char chBuf = data[bufPos + 1];
						if (chBuf >= '0' && chBuf <= '9')
						{
							charSize.Width = zeroWidth; //数字の幅
						}
						else
						{
							var chBuf1 = chBuf.ToString();
							// When the fill character is half of a surrogate pair, both halves are
							// measured together so the width covers the whole glyph.
							if (char.IsSurrogate(chBuf))
							{
								if (char.IsSurrogate(ch))
								{
									chBuf1 = data.Substring(bufPos + 2, 2);
								}
								else
								{
									chBuf1 = data.Substring(bufPos + 1, 2);
								}
							}

							MeasCharacterRange[0] = new CharacterRange(0, chBuf1.Length);
							MeasStringFormat.SetMeasurableCharacterRanges(MeasCharacterRange);
							charRegion = graphics.Graphics.MeasureCharacterRanges(chBuf1, fontEx, MeasLayoutRect,
								MeasStringFormat);
							bound0 = charRegion[0].GetBounds(graphics.Graphics);
							foreach (var region2 in charRegion)
							{
								region2.Dispose();
							}

							charRegion = null;
							charSize.Width = (int)bound0.Width;
							charSize.Height = (int)bound0.Height;
						}

						// This is the count of fill copies. For example, outMW 171, drawWidth 40
						// and a width of 7 give 131/7 = 18. A zero width is replaced by 1 to avoid
						// dividing by zero.
						var j = (outMW - drawWidth) / (charSize.Width == 0 ? 1 : charSize.Width); //行内の残り文字数
						if (j <= 0)
						{
							continue;
						}

						var vChar = new char[j + 1];
						for (var i = 0; i < j; ++i)
						{
							vChar[i] = chBuf;
						}

						vChar[j] = '\0';
						var tmpData = headPart + new string(vChar, 0, j + 1);
						// The caller's first run text is overwritten here. After a fill marker,
						// the caller's array holds the tail text once this method returns.
						textInfo[0].text = tmpData;
						alcH = 1; // 左寄せ
						TextOut(textInfo, 1, org, rc, alcO97, alcV, alcK, alcH, fSFit, sIdnt, clip, angle, isComp);
						if (tailPart.Length == 0)
						{
							return;
						}

						textInfo[0].text = tailPart;
						var textBuf = tailPart;
						data = textBuf;
						// bufPos is set to -1 so the loop increment restarts at index 0 of the
						// tail. The first line's start, length, type and height are reset to
						// match.
						bufPos = -1;
						wkPos = 0;
						pos = 0;
						MeasCharacterRange[0] = new CharacterRange(0, data.Length);
						MeasStringFormat.SetMeasurableCharacterRanges(MeasCharacterRange);
						charRegion = graphics.Graphics.MeasureCharacterRanges(data, fontEx, MeasLayoutRect,
							MeasStringFormat);
						bound0 = charRegion[0].GetBounds(graphics.Graphics);
						foreach (var region2 in charRegion)
						{
							region2.Dispose();
						}

						charRegion = null;
						lineWidth[wkPos] = (int)bound0.Width;
						baseX[wkPos] = (int)bound0.X;
						alcH = 3; // 右寄せ
						charCnt = 0;
						lineStart[lineCnt] = 0;
						lineLength[lineCnt] = 0;
						lineType[lineCnt] = 0;
						lineHeight[lineCnt] = 0;
						continue;
					}

					// In the measuring pass, 0x0b only skips its following palette character,
					// which takes no width.
					case 0x0b: //色変更
					{
						bufPos += 1;
						continue;
					}

					// 0x0c moves wkPos to the next run and loads its font. The run's whole
					// measured width is added to lineWidth[pos]. pos advances only when the
					// previous run's text has no newline after its first character.
					case 0x0c: //ﾌｫﾝﾄ名、PT変更、B、I、S
					{
						if (textInfo.Length <= wkPos + 1)
						{
							continue;
						}

						bFind = true;
						wkPos = wkPos + 1;
						// IndexOf returns -1 when there is no newline, and 0 when a newline is the
						// first character. Both of those cases advance pos.
						if (wkPos > 0 && textInfo[wkPos - 1].text.IndexOf("\n") <= 0)
						{
							pos = pos + 1;
						}

						if (!string.IsNullOrEmpty(textInfo[wkPos].fontName))
						{
							fontName = textInfo[wkPos].fontName;
						}

						fontPoint = textInfo[wkPos].fontPoint == 0 ? this.fontPoint : textInfo[wkPos].fontPoint;
						fontStyle = textInfo[wkPos].fontStyle == 0 ? this.fontStyle : textInfo[wkPos].fontStyle;
						fontULine = textInfo[wkPos].fontULine == 0 ? this.fontULine : textInfo[wkPos].fontULine;
						dpFontPoint = fontPoint;
						if ((fontStyle & 0x08) != 0 || (fontStyle & 0x10) != 0)
						{
							dpFontPoint = dpFontPoint * 2 / 3;
						}

						fontStyleBuf = FontStyle.Regular;
						if ((fontStyle & 1) != 0)
						{
							fontStyleBuf |= FontStyle.Bold;
						}

						if ((fontStyle & 2) != 0)
						{
							fontStyleBuf |= FontStyle.Italic;
						}

						if ((fontStyle & 4) != 0 && fontSt == 0)
						{
							fontStyleBuf |= FontStyle.Strikeout;
						}

						fontEx.Dispose();
						fontSize = (int)(dpiX * zoom / 100 * dpFontPoint / 72);
						fontEx = GetFontObject(fontName, Math.Max(1, fontSize), fontStyleBuf, GraphicsUnit.Pixel,
							isZenkaku ? (byte)0x80 : (byte)0);
						MeasCharacterRange[0] = new CharacterRange(0, textInfo[wkPos].text.Length);
						MeasStringFormat.SetMeasurableCharacterRanges(MeasCharacterRange);
						charRegion = graphics.Graphics.MeasureCharacterRanges(textInfo[wkPos].text, fontEx,
							MeasLayoutRect, MeasStringFormat);
						bound0 = charRegion[0].GetBounds(graphics.Graphics);
						foreach (var region2 in charRegion)
						{
							region2.Dispose();
						}

						charRegion = null;
						lineWidth[pos] += (int)bound0.Width;
						baseX[pos] = (int)bound0.X;
						continue;
					}

					case 0x0d:
						continue;
				}

				// Crossing between narrow and wide characters sets bFind. That rebuilds the font
				// with the matching last argument and re-measures the digit width and height.
				if (ch >= 0x100 || ch == '\\')
				{
					if (!isZenkaku)
					{
						bFind = true;
					}

					isZenkaku = true;
				}
				else
				{
					if (isZenkaku)
					{
						bFind = true;
					}

					isZenkaku = false;
				}

				if (bFind)
				{
					bFind = false;
					dpFontPoint = fontPoint;
					if ((fontStyle & 0x08) != 0 || (fontStyle & 0x10) != 0)
					{
						dpFontPoint = dpFontPoint * 2 / 3;
					}

					fontStyleBuf = FontStyle.Regular;
					if ((fontStyle & 1) != 0)
					{
						fontStyleBuf |= FontStyle.Bold;
					}

					if ((fontStyle & 2) != 0)
					{
						fontStyleBuf |= FontStyle.Italic;
					}

					if ((fontStyle & 4) != 0 && fontSt == 0)
					{
						fontStyleBuf |= FontStyle.Strikeout;
					}

					fontEx.Dispose();
					fontSize = (int)(dpiX * zoom / 100 * dpFontPoint / 72);
					fontEx = GetFontObject(fontName, Math.Max(1, fontSize), fontStyleBuf, GraphicsUnit.Pixel,
						isZenkaku ? (byte)0x80 : (byte)0);
					MeasCharacterRange[0] = new CharacterRange(0, 10);
					MeasStringFormat.SetMeasurableCharacterRanges(MeasCharacterRange);
					charRegion = graphics.Graphics.MeasureCharacterRanges("0123456789", fontEx, MeasLayoutRect,
						MeasStringFormat);
					bound0 = charRegion[0].GetBounds(graphics.Graphics);
					foreach (var region2 in charRegion)
					{
						region2.Dispose();
					}

					charRegion = null;
					zeroWidth = (int)bound0.Width / 10;
					zeroHeight = (int)bound0.Height;
				}

				// cMoji is the number of UTF-16 units the character uses: 2 for a surrogate pair.
				// The loop adds cMoji - 1 later to step over the second half.
				var isWide = ch >= 0x100;
				var cMoji = 1;
				if (ch >= '0' && ch <= '9')
				{
					charSize.Width = zeroWidth;
					charSize.Height = zeroHeight;
				}
				else
				{
					//1文字分の長さを計る
					var moji = ch.ToString();
					if (char.IsSurrogate(ch))
					{
						moji = data.Substring(bufPos, 2);
						cMoji = 2;
					}

					MeasCharacterRange[0] = new CharacterRange(0, moji.Length);
					MeasStringFormat.SetMeasurableCharacterRanges(MeasCharacterRange);
					charRegion = graphics.Graphics.MeasureCharacterRanges(moji, fontEx, MeasLayoutRect,
						MeasStringFormat);
					bound0 = charRegion[0].GetBounds(graphics.Graphics);
					foreach (var region2 in charRegion)
					{
						region2.Dispose();
					}

					charRegion = null;
					// A glyph that measures zero wide or high, such as a newline, falls back to
					// the digit metrics so it still takes room.
					charSize.Width = (int)bound0.Width == 0 ? zeroWidth : (int)bound0.Width;
					charSize.Height = (int)bound0.Height == 0 ? zeroHeight : (int)bound0.Height;
				}

				drawWidth += charSize.Width;
				// Height is rescaled by dpiY over dpiX. For example, a height of 15 at 96 by 192
				// DPI becomes 30.
				charSize.Height = (charSize.Height * dpiY) / dpiX;
				bool bLine = false;
				// Width-based wrapping happens only for alcH 5 or 7, alcV 3 or 4, or a nonzero
				// alcK. In all other cases only '\n' ends a line.
				if (alcH == 5 || alcH == 7 || alcV == 3 || alcV == 4 || alcK != 0)
				{
					//改行チェック
					if (mW + charSize.Width > outMW || ch == '\n' && lineCnt == 0)
					{
						var stPos = (lineCnt == 0) ? 0 : lineStart[lineCnt];
						var str = data.Substring(stPos, bufPos + 1 - stPos);
						if (char.IsSurrogate(data[bufPos]))
						{
							str = data.Substring(stPos, bufPos + 2 - stPos);
						}

						str = str.TrimEnd('\n');
						if (str.Length > 0)
						{
							MeasCharacterRange[0] = new CharacterRange(0, str.Length);
							MeasStringFormat.SetMeasurableCharacterRanges(MeasCharacterRange);
							charRegion = graphics.Graphics.MeasureCharacterRanges(str, fontEx, MeasLayoutRect,
								MeasStringFormat);
							bound0 = charRegion[0].GetBounds(graphics.Graphics);
							foreach (var region2 in charRegion)
							{
								region2.Dispose();
							}

							charRegion = null;
							if (bound0.Width >= outMW || ch == '\n')
							{
								// cnt1 is the last allowed break position. A wide character or a
								// space becomes the break point. If the line is too wide, it is
								// cut back to cnt1 and re-measured, so lineWidth holds the width
								// of the shortened line.
								if (isWide || ch == ' ')
								{
									cnt1 = bufPos;
									lineWordWidth[lineCnt] += lWidth;
									lWidth = 0;
								}

								if (bound0.Width >= outMW && ch != '\n')
								{
									str = data.Substring(stPos, cnt1 - stPos);
									if (str.Length > 0)
									{
										if (char.IsSurrogate(data[cnt1 - 1]))
										{
											str = data.Substring(stPos, cnt1 - stPos + 1);
										}

										MeasCharacterRange[0] = new CharacterRange(0, str.Length);
										MeasStringFormat.SetMeasurableCharacterRanges(MeasCharacterRange);
										charRegion = graphics.Graphics.MeasureCharacterRanges(str, fontEx, MeasLayoutRect,
											MeasStringFormat);
										bound0 = charRegion[0].GetBounds(graphics.Graphics);
										foreach (var region2 in charRegion)
										{
											region2.Dispose();
										}

										charRegion = null;
									}
								}

								lineWidth[lineCnt] = (int)bound0.Width;
								baseX[lineCnt] = (int)bound0.X;
								bLine = true;
							}
						}
					}
				}

				if (ch == '\n')
				{
					bLine = true;
				}

				// A line is committed only once it holds at least one character (next is false).
				// The character must also not be an ASCII or ideographic space, so overflowing
				// spaces stay on the current line instead of starting the next one.
				if (!next && bLine && ch != ' ' && ch != 0x3000)
				{
					if (ch == '\n')
					{
						// lineType 1 marks a hard newline break. Such lines, like the last line,
						// are left out of the extra spacing that alcH 5 spreads between
						// characters.
						lineType[lineCnt] = 1;
						bufPos += 1;
						cnt1 = bufPos;
						cnt2 = bufPos;
						lineWordWidth[lineCnt] += lWidth;
						lWidth = 0;
					}
					else if (data[cnt1] == 0x0c && wkPos > 0)
					{
						wkPos--;
					}

					if (isWide && kspace)
					{
						cnt1 = cnt2 = bufPos;
						lineWordWidth[lineCnt] += lWidth;
						lWidth = 0;
					}

					// The committed line ends at cnt1. Size slots past that point are cleared,
					// because those characters are measured again on the next line.
					lineLength[lineCnt] = cnt1 - lineStart[lineCnt];
					for (typePos = lineLength[lineCnt]; typePos < charCnt; typePos++)
					{
						lineSize[lineCnt][typePos] = new Size();
					}

					bufPos = cnt1;
					lineCnt++;
					// The new line's width is measured from the break up to the next newline. A
					// surrogate pair cut at that newline is widened to include its second half.
					if (data.Length - cnt1 > 0)
					{
						string st1 = data.Substring(cnt1, data.Length - cnt1);
						int stBufPos = st1.IndexOf('\n');
						if (stBufPos > 0)
						{
							st1 = st1.Substring(0, stBufPos);
							if (char.IsSurrogate(st1[stBufPos - 1]))
							{
								st1 = data.Substring(cnt1, stBufPos + 1);
							}
						}

						MeasCharacterRange[0] = new CharacterRange(0, st1.Length);
						MeasStringFormat.SetMeasurableCharacterRanges(MeasCharacterRange);
						charRegion = graphics.Graphics.MeasureCharacterRanges(st1, fontEx, MeasLayoutRect,
							MeasStringFormat);
						bound0 = charRegion[0].GetBounds(graphics.Graphics);
						foreach (var region2 in charRegion)
						{
							region2.Dispose();
						}

						charRegion = null;
						lineWidth[lineCnt] = (int)bound0.Width;
						baseX[lineCnt] = (int)bound0.X;
					}

					lineStart[lineCnt] = bufPos;
					lineLength[lineCnt] = 0;
					lineType[lineCnt] = 0;
					lineHeight[lineCnt] = 0;
					mW = 0;
					// bufPos is set one before cnt1 because the loop increment moves it onto the
					// first character of the new line.
					bufPos--;
					next = true;
					kspace = false;
					charCnt = 0;
					lWidth = 0;
				}
				else
				{
					switch (ch)
					{
						case ' ':
						case (char)0x3000:
							break;
						default:
							// cnt2 tracks the end of the last non-space character. With alcK, the
							// final line's length is taken from it, so trailing spaces are
							// dropped.
							cnt2 = bufPos + cMoji;
							break;
					}

					lWidth += charSize.Width;
					// Narrow characters can break after any character until a space follows some
					// narrow text. After that, kspace stops cnt1 moving inside words, so Latin
					// text breaks only at spaces. Wide characters always allow a break after
					// themselves.
					if (!isWide)
					{
						if (ch == ' ')
						{
							if (lWidthK != 0)
							{
								kspace = true;
							}

							cnt1 = bufPos + cMoji;
							lineWordWidth[lineCnt] += lWidth;
							lWidth = 0;
						}
						else
						{
							lWidthK++;
						}

						if (!kspace)
						{
							cnt1 = bufPos + cMoji;
							lineWordWidth[lineCnt] += lWidth;
							lWidth = 0;
						}
					}
					else
					{
						kspace = true;
						cnt1 = bufPos + cMoji;
						lineWordWidth[lineCnt] += lWidth;
						lWidth = 0;
					}

					// 行の高さ
					int hSize = charSize.Height;
					if ((fontStyle & 0x08) != 0 || (fontStyle & 0x10) != 0)
					{
						hSize = (hSize * 3) / 2;
					}

					// When a line gets taller under a rotated alcO97, outMW is recomputed from the
					// container height. The line height projected by the cosine is subtracted, and
					// the result is divided by the sine of the angle term built from alcO97 and
					// dblPai.
					if (lineHeight[lineCnt] < hSize)
					{
						lineHeight[lineCnt] = hSize;
						int hMW = (org.Height - org.Y) * zoomXX / 100;
						if (alcO97 > 0 && alcO97 <= 90)
						{
							outMW = (int)((hMW - charSize.Height * Math.Cos(alcO97 * 2 * dblPai / 360)) /
									   Math.Sin(alcO97 * 2 * dblPai / 360));
						}
						else if (alcO97 != 0)
						{
							outMW = (int)((hMW - charSize.Height * Math.Cos((alcO97 - 90) * 2 * dblPai / 360)) /
									   Math.Sin((alcO97 - 90) * 2 * dblPai / 360));
						}
					}

					lineSize[lineCnt][charCnt] = charSize;
					charCnt++;
					if (ch == '\n')
					{
						bufPos--;
					}

					mW += charSize.Width;
					bufPos += (cMoji - 1);
					next = false;
					if (bufPos + 1 >= data.Length && lWidth > 0)
					{
						lineWordWidth[lineCnt] += lWidth;
						lWidth = 0;
					}
				}
			}

			// The last line has no break to close it, so its length is set here from cnt2 or from
			// bufPos. Both are capped at the string length.
			if (alcK != 0)
			{
				lineLength[lineCnt] = Math.Min(data.Length, cnt2 - lineStart[lineCnt]);
			}
			else
			{
				lineLength[lineCnt] = Math.Min(data.Length, bufPos - lineStart[lineCnt]);
			}

			// An empty final line, such as one after a trailing newline, inherits the previous
			// line's height so vertical spacing stays even.
			if (lineHeight[lineCnt] == 0 && lineCnt > 0)
			{
				lineHeight[lineCnt] = lineHeight[lineCnt - 1];
			}

			lineCnt++;
			// Bottom alignment (alcV 2) falls back to top when the first line's height times 4/3
			// already fills the rectangle. For example, a height of 15 gives 20, which is at least
			// a rectangle height of 18.
			if (lineCnt > 1 && alcV == 2 && (lineHeight[0] * 4 / 3) >= rc.Height - rc.Y)
			{
				alcV = 0;
			}
			//
			// 文字を描画する
			//
			// 初期化
			isZenkaku = true;
			bFind = true;
			fontName = this.fontName;
			fontPoint = this.fontPoint;
			fontStyle = this.fontStyle;
			fontULine = this.fontULine;
			wkPos = 0;
			if (!string.IsNullOrEmpty(textInfo[wkPos].fontName))
			{
				fontName = textInfo[wkPos].fontName;
			}

			fontPoint = textInfo[wkPos].fontPoint == 0 ? this.fontPoint : textInfo[wkPos].fontPoint;
			fontStyle = textInfo[wkPos].fontStyle == 0 ? this.fontStyle : textInfo[wkPos].fontStyle;
			fontULine = textInfo[wkPos].fontULine == 0 ? this.fontULine : textInfo[wkPos].fontULine;
			// This pass recomputes each line's drawn width, height and wide-gap count from the
			// stored sizes. The markers are skipped the same way the measuring pass skips them.
			for (var line = 0; line < lineCnt; line++)
			{
				bool isBar = false;
				bool isBarD = false;
				var moji1 = data.Substring(lineStart[line], lineLength[line]);
				if (moji1.Length != 0)
				{
					lineDrawWidth[line] = 0;
					lineHeight[line] = 0;
					lineKWidth[line] = 0;
					prevKind = 0;
					bFind = true;
					typePos = 0;
					for (var idx = 0; idx < lineLength[line]; idx++)
					{
						var ch = moji1[idx];
						switch ((int)ch)
						{
							case 1:
								continue;
							case 2:
								continue;
							case 3:
								continue;
							case 0x0b: //色変更
								idx++;
								continue;
							case 0x0c: //ﾌｫﾝﾄ名、PT変更、B、I、S
								continue;
							case 0x0d:
								continue;
						}
						//文字修飾制御コード
						if ((fontStyle & 0x08) != 0)
						{
							isBar = true;
						}

						if ((fontStyle & 0x10) != 0)
						{
							isBarD = true;
						}

						int width = lineSize[line][typePos].Width;
						//描画領域を超える空白は幅に含めない
						if (outMW >= lineDrawWidth[line] + width || alcK == 0 || ch != ' ' && ch != 0x3000)
						{
							lineDrawWidth[line] += width;
						}

						int height = lineSize[line][typePos].Height;
						if ((fontStyle & 0x08) != 0 || (fontStyle & 0x10) != 0)
						{
							height = (height * 3) / 2;
						}

						if (lineHeight[line] < height)
						{
							lineHeight[line] = height;
						}

						int kind;
						if (ch >= 0x100)
						{
							kind = 2;
						}
						else
						{
							kind = 1;
						}

						if (ch != '\n')
						{
							// lineKWidth counts boundaries that involve a wide character, plus
							// narrow-to-narrow steps onto a character with bit 0x80 set. It
							// divides the extra spacing for alcH 5 and 7. For example, "A漢字"
							// counts 2.
							if (prevKind == 1 && kind == 2 || prevKind == 2 && kind == 2 || prevKind == 2 && kind == 1)
							{
								lineKWidth[line]++;
							}

							if (prevKind == 1 && kind == 1 && (ch & 0x80) != 0)
							{
								lineKWidth[line]++;
							}

							prevKind = kind;
						}

						typePos++;
					}

					// Each of the 0x08 and 0x10 styles adds 20 percent of the line height and sets
					// its bit in lineUline. For example, a height of 20 gains 4 per style.
					int PChar = lineHeight[line] * 2 / 10;
					lineUline[line] = 0;
					if (isBar)
					{
						lineUline[line] |= 0x08;
						lineHeight[line] += PChar;
					}

					if (isBarD)
					{
						lineUline[line] |= 0x10;
						lineHeight[line] += PChar;
					}
				}
			}

			// lineWidthMax is the total height of the text block: the sum of line heights plus a
			// Tools.Round9 gap for each space between lines.
			int lineOffset = 0;
			int lineWidthMax = 0;
			for (var line = 0; line < lineCnt; line++)
			{
				lineWidthMax += lineHeight[line];
			}

			if (lineCnt > 1)
			{
				lineWidthMax += Tools.Round9(6 * dpiY * zoom / 100, 300) * (lineCnt - 1);
			}

			// rate is a scale in thousandths. With fSFit and no alcK, the widest line is shrunk to
			// fit outMW. For example, outMW 171 and a widest line of 228 give rate 750.
			int rate = 1000;
			if (alcK == 0 && fSFit != 0)
			{
				int max = 0;
				for (var line = 0; line < lineCnt; line++)
				{
					int hnt = 0;
					if (count > 1)
					{
						hnt = lineDrawWidth[line];
					}
					else
					{
						hnt = Math.Min(lineDrawWidth[line], lineWidth[line]);
					}

					if (max < hnt)
					{
						max = hnt;
					}
				}

				if (outMW < max)
				{
					bFind = true;
					rate = outMW * 1000 / max;
				}
			}

			// Centred alignment (alcV 1) falls back to top when a block of several lines is taller
			// than the rectangle.
			if (lineCnt > 1 && alcV == 1 && lineWidthMax > (rc.Height - rc.Y))
			{
				alcV = 0;
			}

			int tHeightPos = 0;
			// Vertical placement: 1 centres the block, 2 aligns it to the bottom, and 4 centres
			// only a single line. For example, rc.Y 10, rc.Height 110 and a block height of 40
			// give a top of (100-40)/2+10 = 40.
			if (alcO97 == 0)
			{
				switch (alcV)
				{
					case 1:
						rc.Y = (rc.Height - rc.Y - lineWidthMax * rate / 1000) / 2 + rc.Y;
						break;
					case 2:
						rc.Y = rc.Height - lineWidthMax * rate / 1000;
						break;

					case 4:
						if (lineCnt == 1)
						{
							rc.Y = (rc.Height - rc.Y - lineWidthMax * rate / 1000) / 2 + rc.Y;
						}

						break;
				}

				tHeightPos = rc.Y;
			}

			bool bJ = false;
			isZenkaku = true;
			fontName = this.fontName;
			fontPoint = this.fontPoint;
			fontStyle = this.fontStyle;
			fontULine = this.fontULine;
			wkPos = 0;
			if (!string.IsNullOrEmpty(textInfo[wkPos].fontName))
			{
				fontName = textInfo[wkPos].fontName;
			}

			fontPoint = textInfo[wkPos].fontPoint == 0 ? this.fontPoint : textInfo[wkPos].fontPoint;
			fontStyle = textInfo[wkPos].fontStyle == 0 ? this.fontStyle : textInfo[wkPos].fontStyle;
			fontULine = textInfo[wkPos].fontULine == 0 ? this.fontULine : textInfo[wkPos].fontULine;
			// A non-empty Color on the run takes priority. Otherwise its fontColor index is looked
			// up in the document palette.
			if (textInfo[wkPos].textColor != Color.Empty)
			{
				textColor = textInfo[wkPos].textColor;
			}
			else
			{
				textColor = document.GetPalette((short)textInfo[wkPos].fontColor);
			}

			for (var line = 0; line < lineCnt; line++)
			{
				var moji1 = data.Substring(lineStart[line], lineLength[line]);
				bFind = true;
				if (line > 0)
				{
					// Each line after the first moves down by the previous line's scaled height
					// plus a Tools.Round9 gap.
					tHeightPos = tHeightPos + (lineHeight[line - 1] * rate / 1000 + Tools.Round9(5 * dpiY * zoom / 100, 300));
				}

				if (moji1.Length != 0)
				{
					//１行分のレイアウト決定
					int uLineWidth = baseX[0] * rate / 1000 * 2;
					int iWidth = 0;
					if (isCar)
					{
						iWidth = lineWidth[line] * rate / 1000;
					}
					else
					{
						if (count > 1)
						{
							iWidth = lineDrawWidth[line] * rate / 1000;
						}
						else
						{
							iWidth = Math.Min(lineDrawWidth[line], lineWidth[line]) * rate / 1000;
						}
					}

					// WWW is the sum of the scaled character widths. Its excess over iWidth is
					// later taken back across the characters as they advance.
					int WWW = 0;
					if (rate != 1000)
					{
						for (var k = 0; k < lineLength[line]; k++)
						{
							WWW += lineSize[line][k].Width * rate / 1000;
						}
					}
					else
					{
						WWW = lineDrawWidth[line];
					}

					int tWidthPos;
					if (alcO97 == 0)
					{
						if (line != 0)
						{
							// Alignments 3 and 4 spread the spare vertical space evenly over the
							// gaps between lines.
							if (alcV == 3 || alcV == 4)
							{
								//間隔入れる
								if (rc.Height - rc.Y >= lineWidthMax)
								{
									tHeightPos = tHeightPos + (rc.Height - rc.Y - lineWidthMax * rate / 1000) / (lineCnt - 1);
								}
							}
						}

						tWidthPos = rc.X + idnt;
						// Horizontal modes: 0 and 1 are left, 2 and 6 are centred, 3 is right, and
						// 7 is centred only when the line has no wide gaps. For example, centring
						// 100 pixels in a width of 200 with uLineWidth 4 gives (200-100-2)/2 = 49.
						// With alcK or fSFit set, the position is held at the left edge.
						switch (alcH)
						{
							case 0:
							case 1:
								tWidthPos = tWidthPos - uLineWidth / 2;
								break;

							case 2:
							case 6:
								tWidthPos = tWidthPos + (rc.Width - rc.X - iWidth - uLineWidth / 2) / 2;
								if (alcK != 0 || fSFit != 0)
								{
									if (tWidthPos + uLineWidth / 2 < rc.X)
									{
										tWidthPos = rc.X - uLineWidth / 2;
									}
								}

								break;
							case 3:
								tWidthPos = rc.Width - iWidth - uLineWidth / 2 - idnt;
								if (alcK != 0 || fSFit != 0)
								{
									if (tWidthPos + uLineWidth / 2 < rc.X)
									{
										tWidthPos = rc.X - uLineWidth / 2;
									}
								}

								break;

							case 7:
								if (lineKWidth[line] == 0)
								{
									tWidthPos = tWidthPos + ((rc.Width - rc.X - iWidth - uLineWidth / 2) / 2 - idnt);
								}

								if (alcK != 0 || fSFit != 0)
								{
									if (tWidthPos + uLineWidth / 2 < rc.X)
									{
										tWidthPos = rc.X - uLineWidth / 2;
									}
								}

								break;
						}
					}
					else
						//縦方向にセットする
					{
						// For rotated text, the position along the line is measured inside outMW,
						// and alcV picks the start, centre or end.
						tWidthPos = 0;
						if (alcO97 > 0 && alcO97 <= 90)
						{
							switch (alcV)
							{
								case 0:
									tWidthPos = outMW - iWidth;
									break;
								case 1:
								case 4:
									tWidthPos = (outMW - iWidth) / 2;
									break;
							}
						}
						else if (alcO97 != 0)
						{
							switch (alcV)
							{
								case 1:
								case 4:
									tWidthPos = (outMW - iWidth) / 2;
									break;
								case 2:
									tWidthPos = outMW - iWidth;
									break;
							}
						}
					}

					if (alcO97 == 90)
					{
						if (alcH == 5 && lineCnt <= 1)
						{
							alcH = 1;
						}

						if (alcH == 7 && lineCnt <= 1)
						{
							alcH = 2;
						}

						switch (alcH)
						{
							case 0:
							case 3:
								lineOffset = rc.Width - rc.X - lineWidthMax + line * (lineWidthMax / lineCnt);
								break;
							case 1:
								lineOffset = line * (lineWidthMax / lineCnt);
								break;
							case 2:
								lineOffset = (rc.Width - rc.X) / 2 - lineWidthMax / 2 +
									   line * (lineWidthMax / lineCnt);
								break;
							case 5:
							case 7:
								if (lineCnt <= 1)
								{
									break;
								}

								lineOffset = (rc.Width - rc.X - lineWidthMax / lineCnt) / (lineCnt - 1) * line;
								break;
						}
					}

					if (alcO97 == 180)
					{
						if (alcH == 5 && lineCnt <= 1)
						{
							alcH = 3;
						}

						if (alcH == 7 && lineCnt <= 1)
						{
							alcH = 2;
						}

						switch (alcH)
						{
							case 0:
							case 1:
								lineOffset = (lineCnt - line) * (lineWidthMax / lineCnt);
								break;
							case 2:
								lineOffset = (rc.Width - rc.X) / 2 - lineWidthMax / 2 +
									   (lineCnt - line) * (lineWidthMax / lineCnt);
								break;
							case 3:
								lineOffset = rc.Width - rc.X - lineWidthMax + (lineCnt - line) * (lineWidthMax / lineCnt);
								break;
							case 5:
							case 7:
								if (lineCnt > 1)
								{
									lineOffset = rc.Width - rc.X - (rc.Width - rc.X - lineWidthMax / lineCnt) / (lineCnt - 1) * line;
								}

								break;
						}
					}

					//
					// 改行（文字列）ごとの描画
					//
					bool bGas = false;
					int baseY = 0;
					// lPos holds the start and end of the current underline or strikeout segment.
					// Int32.MaxValue marks that no start has been set. The segment is reset on
					// every font change.
					Point[] lPos = new Point[2];
					lPos[0].X = lPos[1].Y = lPos[0].Y = lPos[1].X = Int32.MaxValue;
					// 行の高さ
					int height = lineHeight[line] * 110;
					bool isFirst = true;
					double dbUnderline = 0;
					typePos = 0;
					for (var idx = 0; idx < lineLength[line]; idx++)
					{
						var ch = moji1[idx];
						switch ((int)ch)
						{
							// Code 1 makes a backslash count as wide for the rest of the drawing.
							// Code 3 hides the next character while still advancing past its
							// width.
							case 1:
								bJ = true;
								continue;
							case 2:
								continue;
							case 3:
								bGas = true;
								continue;
							case 0x0a:
								continue;
							// In drawing, 0x0b takes the next character as a palette index and
							// switches the text colour.
							case 0x0b: //色変更
								if (moji1.Length > idx + 1)
								{
									textColor = document.GetPalette((short)moji1[idx + 1]);
									idx++;
								}

								continue;
							case 0x0c: //フォント名、PT,B,I,Sの変更を行う
								if (textInfo.Length > wkPos + 1)
								{
									bFind = true;
									wkPos = wkPos + 1;
									if (!string.IsNullOrEmpty(textInfo[wkPos].fontName))
									{
										fontName = textInfo[wkPos].fontName;
									}

									fontPoint = textInfo[wkPos].fontPoint == 0 ? this.fontPoint : textInfo[wkPos].fontPoint;
									fontStyle = textInfo[wkPos].fontStyle == 0 ? this.fontStyle : textInfo[wkPos].fontStyle;
									fontULine = textInfo[wkPos].fontULine == 0 ? this.fontULine : textInfo[wkPos].fontULine;
									if (textInfo[wkPos].textColor != Color.Empty)
									{
										textColor = textInfo[wkPos].textColor;
									}
									else
									{
										textColor = document.GetPalette((short)textInfo[wkPos].fontColor);
									}
								}

								continue;
						}

						if (ch >= 0x100 || (ch == '\\' && bJ))
						{
							if (!isZenkaku)
							{
								bFind = true;
							}

							isZenkaku = true;
						}
						else
						{
							if (isZenkaku)
							{
								bFind = true;
							}

							isZenkaku = false;
						}

						//今までのフォントと違う場合の処理
						if (bFind)
						{
							lPos[0].X = lPos[1].Y = lPos[0].Y = lPos[1].X = Int32.MaxValue;
							bFind = false;
							dpFontPoint = fontPoint;
							if ((fontStyle & 0x08) != 0 || (fontStyle & 0x10) != 0)
							{
								dpFontPoint = dpFontPoint * 2 / 3;
							}

							fontStyleBuf = FontStyle.Regular;
							if ((fontStyle & 1) != 0)
							{
								fontStyleBuf |= FontStyle.Bold;
							}

							if ((fontStyle & 2) != 0)
							{
								fontStyleBuf |= FontStyle.Italic;
							}

							if ((fontStyle & 4) != 0 && fontSt == 0)
							{
								fontStyleBuf |= FontStyle.Strikeout;
							}

							fontEx.Dispose();
							// The drawing font uses dpiY and is scaled by rate, so shrink-to-fit
							// changes the glyph size as well as the spacing.
							fontSize = (int)(dpiY * zoom / 100 * dpFontPoint / 72 * rate / 1000);
							fontEx = GetFontObject(fontName, Math.Max(1, fontSize), fontStyleBuf, GraphicsUnit.Pixel,
								isZenkaku ? (byte)0x80 : (byte)0);
						}

						// On the fast path, charSize becomes the scaled width of the whole line
						// and the tallest character, because one call draws everything.
						if (isCar && fontULine == 0)
						{
							charSize = new Size();
							for (var i = 0; i < lineSize[line].Length; ++i)
							{
								var size = lineSize[line][i];
								charSize.Width += size.Width * rate / 1000;
								charSize.Height = Math.Max(size.Height * rate / 1000, charSize.Height);
							}
						}
						else
						{
							charSize.Width = lineSize[line][typePos].Width * rate / 1000;
							charSize.Height = lineSize[line][typePos].Height * rate / 1000;
						}

						if (charSize.Width <= 0)
						{
							charSize.Width = 1;
						}

						if (charSize.Height <= 0)
						{
							charSize.Height = 1;
						}

						typePos++;

						//１文字オフセット
						if ((fontStyle & 0x08) != 0)
						{
							baseY = 0;
						}
						else
						{
							baseY = lineHeight[line] * rate / 1000 - charSize.Height;
							if ((fontStyle & 0x10) == 0)
							{
								if ((lineUline[line] & 0x10) != 0)
								{
									baseY = baseY - lineHeight[line] * 2 / 10;
								}
							}
						}

						//１文字描画
						if (!bGas)
						{
							int x0;
							int y0;
							if (alcO97 > 0 && alcO97 <= 90)
							{
								if (alcO97 == 90)
								{
									x0 = rc.X + lineOffset;
								}
								else
								{
									x0 = rc.X + (int)(tHeightPos / Math.Sin(alcO97 * 2 * dblPai / 360));
									x0 = x0 + (int)(Math.Cos(alcO97 * 2 * dblPai / 360) * tWidthPos);
								}

								y0 = rc.Height - (int)(lineHeight[line] * Math.Cos(alcO97 * 2 * dblPai / 360));
								y0 = y0 - (int)(Math.Sin(alcO97 * 2 * dblPai / 360) * tWidthPos);
								if (fontULine != 0 || fontSt != 0)
								{
									if (lPos[0].X == Int32.MaxValue)
									{
										lPos[0] = new Point(x0 + (int)(Math.Cos((90 - alcO97) * 2 * dblPai / 360) * lineHeight[line]),
											y0 + (int)(Math.Sin((90 - alcO97) * 2 * dblPai / 360) * lineHeight[line]));
									}

									lPos[1] = new Point(x0 + (int)(Math.Cos(-alcO97 * 2 * dblPai / 360) * charSize.Width),
										y0 + (int)(Math.Sin(-alcO97 * 2 * dblPai / 360) * charSize.Width));
									lPos[1] = new Point(lPos[1].X + (int)(Math.Cos((90 - alcO97) * 2 * dblPai / 360) * lineHeight[line]),
										lPos[1].Y + (int)(Math.Sin((90 - alcO97) * 2 * dblPai / 360) * lineHeight[line]));
								}
							}
							else if (alcO97 != 0)
							{
								if (alcO97 == 180)
								{
									x0 = rc.X + lineOffset;
								}
								else
								{
									x0 = rc.Width - (int)(outMW * Math.Sin((180 - alcO97) * 2 * dblPai / 360)) -
										 (int)(tHeightPos * rate / 1000 / Math.Cos((180 - alcO97) * 2 * dblPai / 360));
									x0 = x0 + (int)(Math.Sin((180 - alcO97) * 2 * dblPai / 360) * tWidthPos);
								}

								y0 = rc.Height - (int)(outMW * Math.Cos((180 - alcO97) * 2 * dblPai / 360)) -
										 (int)(lineHeight[line] * rate / 1000 * Math.Sin((180 - alcO97) * 2 * dblPai / 360));
								y0 = y0 + (int)(Math.Cos((180 - alcO97) * 2 * dblPai / 360) * tWidthPos);
								if (fontULine != 0 || fontSt != 0)
								{
									if (lPos[0].X == Int32.MaxValue)
									{
										lPos[0] = new Point(x0 + (int)(Math.Cos(alcO97 * 2 * dblPai / 360) * lineHeight[line]),
											y0 + (int)(Math.Sin(alcO97 * 2 * dblPai / 360) * lineHeight[line]));
									}

									lPos[1] = new Point(x0 + (int)(Math.Cos((alcO97 - 90) * 2 * dblPai / 360) * charSize.Width),
										y0 + (int)(Math.Sin((alcO97 - 90) * 2 * dblPai / 360) * charSize.Width));
									lPos[1] = new Point(lPos[1].X + (int)(Math.Cos(alcO97 * 2 * dblPai / 360) * lineHeight[line]),
										lPos[1].Y + (int)(Math.Sin(alcO97 * 2 * dblPai / 360) * lineHeight[line]));
								}
							}
							else if (angle != 0)
							{
								// A general angle rotates the character's position about the
								// rectangle's centre. GetRadian supplies the starting angle, the
								// distance comes from Pythagoras, and the point is rotated by
								// angle degrees.
								var ptbuf = new Point[2];
								ptbuf[0].X = (rc.Width - rc.X) / 2; //中心
								ptbuf[0].Y = (rc.Height - rc.Y) / 2;
								ptbuf[1].X = tWidthPos - rc.X; //対象点
								ptbuf[1].Y = tHeightPos + baseY - rc.Y;
								double rad = GetRadian(ptbuf, 0);
								ptbuf[1] = new Point(Math.Abs(ptbuf[0].X - ptbuf[1].X), Math.Abs(ptbuf[0].Y - ptbuf[1].Y));
								double distance = Math.Sqrt((double)ptbuf[1].X * ptbuf[1].X + (double)ptbuf[1].Y * ptbuf[1].Y);
								x0 = (int)(Math.Cos(rad + angle * 2 * dblPai / 360) * distance) + rc.X + ptbuf[0].X;
								y0 = (int)(Math.Sin(rad + angle * 2 * dblPai / 360) * distance) + rc.Y + ptbuf[0].Y;
								if (fontULine != 0 || fontSt != 0)
								{
									ptbuf[1] = new Point(tWidthPos - rc.X, tHeightPos - rc.Y);
									rad = GetRadian(ptbuf, 0);
									ptbuf[1] = new Point(Math.Abs(ptbuf[0].X - ptbuf[1].X), Math.Abs(ptbuf[0].Y - ptbuf[1].Y));
									distance = Math.Sqrt((double)ptbuf[1].X * ptbuf[1].X + (double)ptbuf[1].Y * ptbuf[1].Y);
									int x1 = (int)(Math.Cos(rad + angle * 2 * dblPai / 360) * distance) + rc.X + ptbuf[0].X;
									int y1 = (int)(Math.Sin(rad + angle * 2 * dblPai / 360) * distance) + rc.Y +
											 ptbuf[0].Y;
									if (lPos[0].X == Int32.MaxValue)
									{
										lPos[0] = new Point(x1 + (int)(Math.Cos((angle + 90) * 2 * dblPai / 360) * lineHeight[line]),
											y1 + (int)(Math.Sin((angle + 90) * 2 * dblPai / 360) * lineHeight[line]));
									}

									lPos[1] = new Point(x1 + (int)(Math.Cos(angle * 2 * dblPai / 360) * charSize.Width),
										y1 + (int)(Math.Sin(angle * 2 * dblPai / 360) * charSize.Width));
									lPos[1] = new Point(lPos[1].X + (int)(Math.Cos((angle + 90) * 2 * dblPai / 360) * lineHeight[line]),
										lPos[1].Y + (int)(Math.Sin((angle + 90) * 2 * dblPai / 360) * lineHeight[line]));
								}
							}
							else
							{
								// Unrotated underlines run along the bottom of the line, shifted
								// by two thirds of the run's leading offset.
								x0 = tWidthPos;
								y0 = tHeightPos + baseY;
								if (fontULine != 0 || fontSt != 0)
								{
									int UDLINEoffset = baseX[wkPos] * 2 / 3;
									if (lPos[0].X == Int32.MaxValue)
									{
										lPos[0] = new Point(tWidthPos + UDLINEoffset,
											tHeightPos + lineHeight[line] * rate / 1000);
									}

									lPos[1] = new Point(tWidthPos + charSize.Width + UDLINEoffset, lPos[0].Y);
								}
							}

							//1文字出力
							Region bufRegion = graphics.Graphics.Clip;
							var clipRegion = new Region(new Rectangle(clip.X, clip.Y, clip.Width - clip.X + 1, clip.Height - clip.Y + 1));
							clipRegion.Intersect(bufRegion);
							graphics.SetClip(clipRegion, CombineMode.Replace);
							int sumDistance = 0;
							int sumDistanceY = 0;
							int outFlag = 0;
							Point org2 = new Point(x0, y0);
							if (alcO97 > 0 && alcO97 <= 90)
							{
								outFlag = -alcO97;
							}
							else if (alcO97 != 0)
							{
								outFlag = alcO97 - 90;
							}
							else if (angle != 0)
							{
								outFlag = angle;
							}

							Matrix buf3 = graphics.Transform;
							// The transform is rotated about the glyph origin. The field offset is
							// rotated by the opposite angle, giving sumDistance and sumDistanceY,
							// so the shift stays on screen axes. The previous transform is
							// restored after drawing.
							if (outFlag != 0)
							{
								Matrix buf = new Matrix();
								buf.RotateAt(outFlag, org2, MatrixOrder.Prepend);
								graphics.Transform = buf;
								sumDistance = (int)(offset.X * Math.Cos(-outFlag * dblPai / 180) -
													offset.Y * Math.Sin(-outFlag * dblPai / 180));
								sumDistanceY = (int)(offset.X * Math.Sin(-outFlag * dblPai / 180) +
												offset.Y * Math.Cos(-outFlag * dblPai / 180));
							}

							if (graphics.GraphicsMode == GraphicsMode.Pdf)
							{
								fontSize = (int)(fontEx.Size * 72 / dpiY);
								GetFontObject(fontEx.Name, Math.Max(1, fontSize), fontEx.Style);
							}

							//１文字出力
							if (isCar && fontULine == 0)
							{
								var jTmp = moji1.Substring(idx);
								if (alcH == 3)
								{
									if (graphics.GraphicsMode == GraphicsMode.Pdf
										|| jTmp.Length != jTmp.Trim().Length)
									{
										graphics.DrawString(jTmp, fontEx, new SolidBrush(textColor), x0 + sumDistance,
											y0 + sumDistanceY);
									}
									else
									{
										var fm = new StringFormat();
										fm.Alignment = StringAlignment.Far;
										x0 = rc.Width + baseX[wkPos] - idnt;
										if (alcK != 0 || fSFit != 0)
										{
											if (x0 < rc.X)
											{
												x0 = rc.X;
											}
										}

										graphics.DrawString(jTmp, fontEx, new SolidBrush(textColor), x0 + sumDistance,
											y0 + sumDistanceY, fm);
									}
								}
								else
								{
									graphics.DrawString(jTmp, fontEx, new SolidBrush(textColor), x0 + sumDistance, y0 + sumDistanceY);
								}

								isFirst = false;
							}
							else
							{
								var cmd = moji1.Substring(idx, 1);
								if (char.IsSurrogate(ch))
								{
									cmd = moji1.Substring(idx++, 2);
								}

								if (!isMetaDraw)
								{
									graphics.DrawString(cmd, fontEx, new SolidBrush(textColor),
													 x0 + sumDistance,
													 y0 + sumDistanceY);
								}
								else
								{
									// Meta drawing estimates the glyph's right edge, including any
									// distributed gap. It draws only characters that overlap the
									// clip rectangle.
									int pDrawChar = x0 + sumDistance;
									bool isZen = false;
									if (ch >= 0x100)
									{
										isZen = true;
									}

									if (idx < moji1.Length - 1)
									{
										if (moji1[(idx + 1)] >= 0x100)
										{
											isZen = true;
										}
									}

									pDrawChar += charSize.Width;
									if (alcH == 5 && isZen == true && line != lineCnt - 1 && lineType[line] == 0)
									{
										pDrawChar += (rc.Width - rc.X - iWidth) / (lineKWidth[line] > 0 ? lineKWidth[line] : 1);
									}

									if (alcH == 7 && isZen == true)
									{
										pDrawChar += (rc.Width - rc.X - iWidth - uLineWidth - 2 * idnt) / (lineKWidth[line] > 0 ? lineKWidth[line] : 1);
									}

									if (pDrawChar > clip.X && x0 + sumDistance < clip.Width
										&& y0 + sumDistanceY + charSize.Height > clip.Y
										&& y0 + sumDistanceY < clip.Height
									)
									{
										graphics.DrawString(cmd, fontEx, new SolidBrush(textColor), x0 + sumDistance, y0 + sumDistanceY);
									}
								}
							}

							if (outFlag != 0)
							{
								graphics.Transform = buf3;
							}

							//offset分のアンダーライン、打消し線
							if (fontSt != 0)
							{
								// Strikeout is the underline segment moved half a line height in
								// the direction perpendicular to it.
								double imgAreaCos = Math.Atan((double)(lPos[1].Y - lPos[0].Y) / (lPos[1].X - lPos[0].X)) + Math.PI / 2;
								var gas2 = new Point[2];
								gas2[0].X = lPos[0].X - (int)(Math.Cos(imgAreaCos) * lineHeight[line] * rate / 1000 / 2);
								gas2[0].Y = lPos[0].Y - (int)(Math.Sin(imgAreaCos) * lineHeight[line] * rate / 1000 / 2);
								gas2[1].X = lPos[1].X - (int)(Math.Cos(imgAreaCos) * lineHeight[line] * rate / 1000 / 2);
								gas2[1].Y = lPos[1].Y - (int)(Math.Sin(imgAreaCos) * lineHeight[line] * rate / 1000 / 2);
								// Line thickness is fontPoint * 12700 / 10. For example, 11 pt
								// gives 13970, and fontULine 2 doubles it and passes 0x21 instead
								// of 0x01.
								height = (int)(fontPoint * 12700 / 10);
								PolylineEx(gas2, 2, height, 0x01, textColor, Color.White, null);
							}

							if (fontULine != 0)
							{
								height = (int)(fontPoint * 12700 / 10);
								if (fontULine == 2)
								{
									PolylineEx(lPos, 2, height * 2, 0x21, textColor, Color.White, null);
								}
								else
								{
									PolylineEx(lPos, 2, height, 0x01, textColor, Color.White, null);
								}

								// The next character's segment starts where this one ended, so
								// underlines join into a continuous line.
								lPos[0] = lPos[1];
							}

							graphics.ResetClip(bufRegion, CombineMode.Replace);
							if (!isFirst)
							{
								break;
							}
						}

						bool bT = false;
						// The excess mojiWidth is taken back spread over lastBuf characters, with
						// the fraction carried in dbUnderline. For example, 10 over 4 removes 2,
						// 3, 2 and 3. With more than one run nothing is removed, and each advance
						// is at least 1 pixel.
						int mojiWidth = WWW - iWidth;
						int loop = (lineLength[line] == 0) ? (data.Length - 1) : (lineLength[line] - 1);
						int lastBuf = loop;
						if (moji1.IndexOf('\n') != -1)
						{
							lastBuf = lastBuf - 1;
						}

						int minus = 0;
						if (lastBuf != 0)
						{
							dbUnderline = dbUnderline + ((mojiWidth / (double)lastBuf) - (mojiWidth / lastBuf));
							minus = (int)dbUnderline;
							dbUnderline = dbUnderline - minus;
							minus = minus + mojiWidth / lastBuf;
						}

						if (count > 1)
						{
							minus = 0;
						}

						if (charSize.Width - minus > 0)
						{
							tWidthPos = tWidthPos + (charSize.Width - minus);
						}
						else
						{
							tWidthPos = tWidthPos + 1;
						}

						// With fSFit set, drawing stops once the position passes the rectangle's
						// right edge, or its bottom at ±90 degrees.
						if (fSFit != 0)
						{
							if (angle == -90 || angle == 90)
							{
								if (tWidthPos >= rc.Height)
								{
									isFirst = false;
								}
							}
							else
							{
								if (tWidthPos >= rc.Width)
								{
									isFirst = false;
								}
							}

							if (!isFirst)
							{
								break;
							}
						}

						if (ch >= 0x100)
						{
							bT = true;
						}

						if (idx < moji1.Length - 1)
						{
							if (moji1[(idx + 1)] >= 0x100)
							{
								bT = true;
							}
						}

						// alcH 5 adds spacing after or before wide characters on every line except
						// the last and hard-broken ones. alcH 7 adds it on all lines. For example,
						// a width of 200, iWidth 150 and 5 gaps give 10 pixels.
						if (alcH == 5 && bT == true && line != lineCnt - 1 && lineType[line] == 0)
						{
							tWidthPos = tWidthPos + (rc.Width - rc.X - iWidth) / (lineKWidth[line] > 0 ? lineKWidth[line] : 1);
						}

						if (alcH == 7 && bT == true)
						{
							tWidthPos = tWidthPos + (rc.Width - rc.X - iWidth - uLineWidth - 2 * idnt) / (lineKWidth[line] > 0 ? lineKWidth[line] : 1);
						}

						bGas = false;
					}
				}
			}

			// Only the current font object is left at this point, because each earlier one was
			// disposed when it was replaced.
			fontEx.Dispose();
			MeasStringFormat.Dispose();
		}
	}
}
