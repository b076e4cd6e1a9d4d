/*
 * Draws polylines on the current graphics surface with dashed, dotted, double, triple and
 * thick/thin styles, and creates fonts with a fallback style. PolylineEx runs in two stages. When
 * linepat is null it reads the style bits, builds a zero-terminated array of dash and gap lengths,
 * and calls itself once for each parallel stroke; it then tiles a bitmap over the clip bounds when
 * the pattern bits are set. When linepat is given, it walks each segment along that array, filling
 * dash polygons or drawing circles and joining corners. The font and character helpers are
 * independent of the line code.
 */
using System;

namespace JalvoRia.ExcelCreator.Xlsx {
	/// <summary>
	/// Classes to Draw
	/// </summary>
	public partial class Draw {
        /// <summary>
        /// Creates the font directly first; if that throws for any reason, it retries with the
        /// style chosen by SelectFontStyle. Returns null when both attempts fail, so callers must
        /// handle a null font.
        /// </summary>
        private System.Drawing.Font GetFontObject(string fontName, float fontSize, System.Drawing.FontStyle fontStyle,
                                                System.Drawing.GraphicsUnit unit, byte b)
        {
            System.Drawing.Font font = null;
            try
            {
                font = new System.Drawing.Font(fontName, fontSize, fontStyle, unit, b);
            }
            catch
            { }

            // Only a failed first attempt reaches here. SelectFontStyle can itself throw for an
            // unknown family, and the catch below swallows that, leaving the result null.
            if (font == null)
            {
                try
                {
                    System.Drawing.FontStyle valueStyle = SelectFontStyle(fontName, fontStyle);
                    font = new System.Drawing.Font(fontName, fontSize, valueStyle, unit, b);
                }
                catch
                { }
            }
            return font;
        }

        /// <summary>
        /// Same two-step fallback as the overload above, without the unit and charset arguments.
        /// </summary>
        private System.Drawing.Font GetFontObject(string fontName, float fontSize, System.Drawing.FontStyle fontStyle)
        {
            System.Drawing.Font font = null;
            try
            {
                font = new System.Drawing.Font(fontName, fontSize, fontStyle);
            }
            catch
            { }

            if (font == null)
            {
                try
                {
                    System.Drawing.FontStyle valueStyle = SelectFontStyle(fontName, fontStyle);
                    font = new System.Drawing.Font(fontName, fontSize, valueStyle);
                }
                catch
                { }
            }
            return font;
        }

        /// <summary>
        /// Probes the family for an available style that adds Bold, Italic or both to the requested
        /// one, in that order. If none is available, it strips Italic and probes once more, then
        /// stops after dropping Bold. The loop runs at most two passes because each continue clears
        /// selItalic. If no probe succeeds, fs keeps the original requested style. For example, an
        /// Italic request on a family whose probes all fail returns Italic unchanged.
        /// </summary>
        private System.Drawing.FontStyle SelectFontStyle(string fontName, System.Drawing.FontStyle fontStyle)
        {
            // The FontFamily constructor throws ArgumentException for a name that is not
            // installed; the callers' catch blocks absorb it.
            System.Drawing.FontFamily fontFamily = new System.Drawing.FontFamily(fontName);
            System.Drawing.FontStyle fs = fontStyle;
            bool selBold = (fs & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold;
            bool selItalic = (fs & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic;
            while (true)
            {
                if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold | fontStyle))
                {
                    fs = System.Drawing.FontStyle.Bold | fontStyle;
                    break;
                }
                if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Italic | fontStyle))
                {
                    fs = System.Drawing.FontStyle.Italic | fontStyle;
                    break;
                }
                if (fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | fontStyle))
                {
                    fs = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | fontStyle;
                    break;
                }
                // Italic is removed from fontStyle only, so the next pass probes the combinations
                // without it while fs still holds the earlier value.
                if (selItalic)
                {
                    fontStyle = fontStyle & (~System.Drawing.FontStyle.Italic);
                    selItalic = false;
                    continue;
                }
                // Dropping Bold ends the search at once instead of retrying, so fs is not updated
                // for the reduced style.
                if (selBold)
                {
                    fontStyle = fontStyle & (~System.Drawing.FontStyle.Bold);
                    selBold = false;
                    break;
                }
                if (selBold == false && selItalic == false)
                {
                    break;
                }
            }

            return fs;
        }

        //*----------------------*
        //| 記号の差込位置調整   |
        //*----------------------*
        private System.Drawing.Size GetOffset(string str, System.Drawing.Size size)
        {
            // Reads only the first character, so an empty string throws IndexOutOfRangeException.
            // For '。' or '、' at size 30x30 the offset is (20, -15). For the listed small kana it
            // is (30/7, -30/7) = (4, -4), since integer division truncates toward zero.
            if (str[0] == '。' || str[0] == '、')
            {
                return new System.Drawing.Size((size.Width * 2 / 3), -size.Height / 2);
            }
            else if (str[0] == 'ぁ' || 
                     str[0] == 'ぃ' ||
                     str[0] == 'ぅ' ||
                     str[0] == 'ぇ' ||
                     str[0] == 'ぉ' ||
                     str[0] == 'ゃ' ||
                     str[0] == 'ゅ' ||
                     str[0] == 'ょ' ||
                     str[0] == 'っ' ||
                     str[0] == 'ァ' ||
                     str[0] == 'ィ' ||
                     str[0] == 'ゥ' ||
                     str[0] == 'ェ' ||
                     str[0] == 'ォ' ||
                     str[0] == 'ャ' ||
                     str[0] == 'ュ' ||
                     str[0] == 'ョ' ||
                     str[0] == 'ッ')
            {
                // Integer division truncates, so sizes under 7 produce a zero offset here.
                return new System.Drawing.Size((size.Width / 7), -size.Height / 7);
            }
            return new System.Drawing.Size(0, 0);
        }

        //*--------------------------------*
        //| 表示文字角度指定（90度回転等） |
        //*--------------------------------*
        private int GetAngle(string str)
        {
            // Returns 90 when the first character is one of the listed brackets, dashes,
            // long-vowel marks or ellipsis characters, and 0 otherwise. An empty string throws.
            if (str[0] == '（' || str[0] == '）' || str[0] == '｜' ||
                str[0] == '「' || str[0] == '」' || str[0] == '『' || str[0] == '』'||
                str[0] == '｛' || str[0] == '｝' || str[0] == '［' || str[0] == '］' ||
                str[0] == '〔' || str[0] == '〕' || str[0] == '〈' || str[0] == '〉' ||
                str[0] == '《' || str[0] == '》' || str[0] == '【' || str[0] == '】' ||
                str[0] == '～' || str[0] == '＝' || str[0] == 'ー' || str[0] == '―' ||
                str[0] == '‐' || str[0] == '＿' || str[0] == '∥' || str[0] == '‥' || 
                str[0] == '…' || str[0] == '〓' ||
                str[0] == '(' || str[0] == ')' || str[0] == '{' || str[0] == '}' ||
                str[0] == '｢' || str[0] == '｣' || 
                str[0] == '[' || str[0] == ']' ||
                str[0] == '<' || str[0] == '>' || 
                str[0] == 'ｰ'
                )
            {
                return 90;
            }
            return 0;
        }

		#region PolylineEx ポリ線描画
		/// <summary>
		/// ポリ線描画
		/// </summary>
		/// <param name=" pt ">頂点の配列</param>
		/// <param name=" cnt ">頂点の個数</param>
		/// <param name=" weight ">線幅</param>
		/// <param name=" style ">線の属性（実線、破線等）</param>
		/// <param name=" foreColor ">線色</param>
		/// <param name=" backColor ">背景色</param>
		public void PolylineEx(System.Drawing.Point[] pt , int cnt , int weight , uint style , System.Drawing.Color foreColor , System.Drawing.Color backColor , int[] linepat)
		{
			// With linepat null, this call works out patterns and dispatches parallel strokes.
			// With linepat set, the code after the first block draws a single stroke. The
			// recursive calls always pass a non-null pattern, so they reach the drawing stage
			// directly.
			int			i;
			LineStyle	lstyle;
			int[]		pattern = new int[10];
			int[]		subpattern = new int[10];
			int			patternCount = 0;					// パターンの配列の要素数
			
			// 倍率を加味した実際のdpiを求める
			int efDpi = zoom * 96 / pageZoom;

			// Style layout as read here: the low nibble selects the dash kind, bits 0xf0 select
			// single, double, triple or thick/thin, and bits 0x3f00 select an overlay bitmap.
			if(linepat == null){
				// Kind 9 is split into two passes. First the whole polyline is drawn with kind 10,
				// which the drawing stage treats as dots. Then each segment is drawn on its own
				// with the kind bits cleared, so the dots stay separate from the line strokes.
				if((style & 0x0f) == 9){
					style &= 0xfffffff0;
					this.PolylineEx(pt, cnt, weight, style | 10, foreColor, backColor, linepat);
					for(i=0;i<cnt-1;i++){
						System.Drawing.Point [] tmpPt = new System.Drawing.Point [2];

						tmpPt[0] = pt[i];
						tmpPt[1] = pt[i+1];
						this.PolylineEx(tmpPt , 2 , weight , style , foreColor , backColor, linepat);
					}
					return;
				}
				// 線の実線、破線の部分を指定する配列
				for (i = 0; i < 10; i++){
					// Zeros act as the terminator that the drawing stage uses to wrap back to the
					// first pattern element, so unused slots must stay 0.
					pattern[i]		= 0;
					subpattern[i]	= 0;
				}

				// Raising weight to at least 3175 also sets the smallest dash and gap lengths,
				// because those are multiples of weight.
				if (weight < 3175) weight = 3175;
				
				lstyle = (LineStyle)(style & 0x0f);

				// パターンを作る
				switch((int)lstyle)
				{
					// Equal dash and gap of one weight each; at weight 3175 the pattern is [3175,
					// 3175].
					case (int)LineStyle.Dotted:		// "・"、中点線
						// 点線
						pattern[0]		= weight;
						pattern[1]		= weight;
						patternCount	= 2;
						break;

					// Only one element is set, and the drawing stage turns every step into a
					// circle. For example, weight 3175 gives a spacing of 12700, and weight 7000
					// gives 14000.
					case (int)LineStyle.RounDotted:	// "－"、細点線
						// 細点線
						pattern[0]		= weight > 6350 ? weight * 2 : 12700;
						patternCount	= 1;
						break;

					case (int)LineStyle.BDotChain:   	// "－・"、一点鎖線
						// 一点鎖線
						pattern[0]		= weight * 4;
						pattern[1]		= weight * 3;
						patternCount	= 2;
						break;

					case (int)LineStyle.BDotDotChain:	// "－・・"、二点鎖線
						// 二点鎖線
						pattern[0]		= weight * 4;
						pattern[1]		= weight * 3;
						pattern[2]		= weight;
						pattern[3]		= weight * 3;
						patternCount	= 4;
						break;

					case (int)LineStyle.RBDotChain:		// "－－・"、細一点鎖線
						// 細一点鎖線
						pattern[0]		= weight * 8;
						pattern[1]		= weight * 3;
						patternCount	= 2;
						break;

					case (int)LineStyle.RBDotDotChain:	// "－－・・"、細二点鎖線
						// 細二点鎖線
						pattern[0]		= weight * 8;
						pattern[1]		= weight * 3;
						pattern[2]		= weight;
						pattern[3]		= weight * 3;
						patternCount	= 4;
						break;

					// Dash lengths are multiples of weight; at weight 4000 this gives [32000,
					// 12000, 4000, 12000, 4000, 12000].
					case (int)LineStyle.RConDotChain:		// "－・・・・"、連鎖点線
						// 連鎖点線
						pattern[0]		= weight * 8;
						pattern[1]		= weight * 3;
						pattern[2]		= weight;
						pattern[3]		= weight * 3;
						pattern[4]		= weight;
						pattern[5]		= weight * 3;
						patternCount	= 6;
						break;

					default:
						// 実線
						pattern[0]		= -1;
						patternCount	= 1;
						break;
				}

				// Every multi-stroke case copies the pattern into subpattern, scales it to the
				// stroke's width, and offsets the points with MakePolyPoint before recursing.
				// Offsets pass through ConvertValue here, while widths stay in source units
				// because the drawing stage converts weight itself.
				int lineType = (int)(style & 0xf0);
				switch(lineType){
					// Two strokes, each one third of the weight wide and offset by one third of
					// the weight. The side flag is true for the first and false for the second.
					case (int)LineStyle.Double:
						for (i = 0; i < patternCount; i++){
							subpattern[i] = pattern[i];
						}

						for (i = 0; subpattern[i] != 0 && subpattern[i] != -1 && i < patternCount; i++){
							subpattern[i] = subpattern[i] / 3;
						}

						// MakePolyPoint takes the count by reference and may change it, so a fresh
						// copy of cnt is passed for each stroke.
						int cnt1 = cnt;
						System.Drawing.Point[] linePt = this.MakePolyPoint(pt, ref cnt1, true, this.ConvertValue((uint)weight / 3), false);
						this.PolylineEx(linePt, cnt1, weight / 3, style, foreColor, backColor, subpattern);

						// subpattern is rebuilt before each recursive call so that every stroke
						// starts from the unscaled pattern.
						for (i = 0; i < patternCount; i++){
							subpattern[i] = pattern[i];
						}
						for (i = 0; subpattern[i] != 0 && subpattern[i] != -1 && i < patternCount; i++){
							subpattern[i] = subpattern[i] / 3;
						}

						cnt1 = cnt;
						linePt = this.MakePolyPoint(pt, ref cnt1, false, this.ConvertValue((uint)weight / 3), false);
						this.PolylineEx(linePt, cnt1, weight / 3, style, foreColor, backColor, subpattern);
						
						break;

					// At weight 5000: a stroke 1000 wide offset 2000 with the flag false, then a
					// stroke 3000 wide offset 1000 with the flag true. The thin stroke's dashes
					// are scaled by 1/5 and the thick stroke's by 3/5.
					case (int)LineStyle.ThickThin:
						for (i = 0; i < patternCount; i++){
							subpattern[i] = pattern[i];
						}
						for (i = 0; subpattern[i] != 0 && subpattern[i] != -1 && i < patternCount; i++){
							subpattern[i] = subpattern[i] / 5;
						}

						cnt1 = cnt;
						linePt = this.MakePolyPoint(pt, ref cnt1, false, this.ConvertValue((uint)weight * 2 / 5), false);
						this.PolylineEx(linePt, cnt1, weight / 5, style, foreColor, backColor, subpattern);

						for (i = 0; i < patternCount; i++){
							subpattern[i] = pattern[i];
						}
						for (i = 0; subpattern[i] != 0 && subpattern[i] != -1 && i < patternCount; i++){
							subpattern[i] = subpattern[i] * 3 / 5;
						}

						cnt1 = cnt;
						linePt = this.MakePolyPoint(pt, ref cnt1, true, this.ConvertValue((uint)weight / 5), false);
						this.PolylineEx(linePt, cnt1, weight * 3 / 5, style, foreColor, backColor, subpattern);

						break;

					// Same widths and offsets as ThickThin with the side flags swapped, which puts
					// the thin stroke on the other side.
					case (int)LineStyle.ThinThick:
						for (i = 0; i < patternCount; i++){
							subpattern[i] = pattern[i];
						}
						for (i = 0; subpattern[i] != 0 && subpattern[i] != -1 && i < patternCount; i++){
							subpattern[i] = subpattern[i] / 5;
						}

						cnt1 = cnt;
						linePt = this.MakePolyPoint(pt, ref cnt1, true, this.ConvertValue((uint)weight * 2 / 5), false);
						this.PolylineEx(linePt, cnt1, weight / 5, style, foreColor, backColor, subpattern);

						for (i = 0; i < patternCount; i++){
							subpattern[i] = pattern[i];
						}
						for (i = 0; subpattern[i] != 0 && subpattern[i] != -1 && i < patternCount; i++){
							subpattern[i] = subpattern[i] * 3 / 5;
						}
						cnt1 = cnt;
						linePt = this.MakePolyPoint(pt, ref cnt1, false, this.ConvertValue((uint)weight / 5), false);
						this.PolylineEx(linePt, cnt1, weight * 3 / 5, style, foreColor, backColor, subpattern);

						break;

					// At weight 12000: two outer strokes 2000 wide offset 5000 on each side, plus
					// a centre stroke 4000 wide drawn on the original points.
					case (int)LineStyle.Triple:
						for (i = 0; i < patternCount; i++){
							subpattern[i] = pattern[i];
						}
						for (i = 0; subpattern[i] != 0 && subpattern[i] != -1 && i < patternCount; i++){
							subpattern[i] = subpattern[i] / 6;
						}

						cnt1 = cnt;
						linePt = this.MakePolyPoint(pt, ref cnt1, false, this.ConvertValue((uint)weight * 5 / 12), false);
						this.PolylineEx(linePt, cnt1, weight / 6, style, foreColor, backColor, subpattern);

						for (i = 0; i < patternCount; i++){
							subpattern[i] = pattern[i];
						}
						for (i = 0; subpattern[i] != 0 && subpattern[i] != -1 && i < patternCount; i++){
							subpattern[i] = subpattern[i] / 6;
						}

						cnt1 = cnt;
						linePt = this.MakePolyPoint(pt, ref cnt1, true, this.ConvertValue((uint)weight * 5 / 12), false);
						this.PolylineEx(linePt, cnt1, weight / 6, style, foreColor, backColor, subpattern);

						for (i = 0; i < patternCount; i++){
							subpattern[i] = pattern[i];
						}
						for (i = 0; subpattern[i] != 0 && subpattern[i] != -1 && i < patternCount; i++){
							subpattern[i] = subpattern[i] / 3;
						}
						// The centre stroke needs no offset, so the original points and count are
						// passed directly.
						this.PolylineEx(pt, cnt, weight / 3, style, foreColor, backColor, subpattern);
						break;

					default:
						// A single stroke of the full weight with the pattern built above.
						this.PolylineEx(pt, cnt, weight, style, foreColor, backColor, pattern);
						break;
				}
					
				// 野帖柄線の場合
				if (((style & 0x3f00) >> 8) != 0){
					// The overlay is drawn after the strokes and covers the current clip bounds,
					// not only the line.
					System.Drawing.RectangleF rect = this.graphics.Graphics.ClipBounds;

					// For example, zoom equal to pageZoom gives efDpi 96; with dpiX 96 that is
					// 96*96/100/75 = 1. Small results are raised to 1 so the tile always has a
					// scale.
					int magnification = this.dpiX * efDpi / 100 / 75;
					if(magnification == 0){
						magnification = 1;
					}

					// Only the bitmap overlay depends on noDraw; the strokes above have already
					// been drawn by then.
					if(this.noDraw == false){
						System.Drawing.Bitmap bitmap = null;

						// The six-bit field starts at 1, so field value 1 maps to line01 and 48
						// maps to line48. Larger values leave bitmap null.
						switch(((style & 0x3f00) >> 8) - 1){
							case 0x00:
								bitmap = Properties.aw.line01;
								break;
							case 0x01:
								bitmap = Properties.aw.line02;
								break;
							case 0x02:
								bitmap = Properties.aw.line03;
								break;
							case 0x03:
								bitmap = Properties.aw.line04;
								break;
							case 0x04:
								bitmap = Properties.aw.line05;
								break;
							case 0x05:
								bitmap = Properties.aw.line06;
								break;
							case 0x06:
								bitmap = Properties.aw.line07;
								break;
							case 0x07:
								bitmap = Properties.aw.line08;
								break;
							case 0x08:
								bitmap = Properties.aw.line09;
								break;
							case 0x09:
								bitmap = Properties.aw.line10;
								break;
							case 0x0A:
								bitmap = Properties.aw.line11;
								break;
							case 0x0B:
								bitmap = Properties.aw.line12;
								break;
							case 0x0C:
								bitmap = Properties.aw.line13;
								break;
							case 0x0D:
								bitmap = Properties.aw.line14;
								break;
							case 0x0E:
								bitmap = Properties.aw.line15;
								break;
							case 0x0F:
								bitmap = Properties.aw.line16;
								break;
							case 0x10:
								bitmap = Properties.aw.line17;
								break;
							case 0x11:
								bitmap = Properties.aw.line18;
								break;
							case 0x12:
								bitmap = Properties.aw.line19;
								break;
							case 0x13:
								bitmap = Properties.aw.line20;
								break;
							case 0x14:
								bitmap = Properties.aw.line21;
								break;
							case 0x15:
								bitmap = Properties.aw.line22;
								break;
							case 0x16:
								bitmap = Properties.aw.line23;
								break;
							case 0x17:
								bitmap = Properties.aw.line24;
								break;
							case 0x18:
								bitmap = Properties.aw.line25;
								break;
							case 0x19:
								bitmap = Properties.aw.line26;
								break;
							case 0x1A:
								bitmap = Properties.aw.line27;
								break;
							case 0x1B:
								bitmap = Properties.aw.line28;
								break;
							case 0x1C:
								bitmap = Properties.aw.line29;
								break;
							case 0x1D:
								bitmap = Properties.aw.line30;
								break;
							case 0x1E:
								bitmap = Properties.aw.line31;
								break;
							case 0x1F:
								bitmap = Properties.aw.line32;
								break;
							case 0x20:
								bitmap = Properties.aw.line33;
								break;
							case 0x21:
								bitmap = Properties.aw.line34;
								break;
							case 0x22:
								bitmap = Properties.aw.line35;
								break;
							case 0x23:
								bitmap = Properties.aw.line36;
								break;
							case 0x24:
								bitmap = Properties.aw.line37;
								break;
							case 0x25:
								bitmap = Properties.aw.line38;
								break;
							case 0x26:
								bitmap = Properties.aw.line39;
								break;
							case 0x27:
								bitmap = Properties.aw.line40;
								break;
							case 0x28:
								bitmap = Properties.aw.line41;
								break;
							case 0x29:
								bitmap = Properties.aw.line42;
								break;
							case 0x2A:
								bitmap = Properties.aw.line43;
								break;
							case 0x2B:
								bitmap = Properties.aw.line44;
								break;
							case 0x2C:
								bitmap = Properties.aw.line45;
								break;
							case 0x2D:
								bitmap = Properties.aw.line46;
								break;
							case 0x2E:
								bitmap = Properties.aw.line47;
								break;
							case 0x2F:
								bitmap = Properties.aw.line48;
								break;
						}
						
						// The tile is built from the chosen bitmap in the line's fore and back
						// colors.
						this.DrawPattern(this.CreatePattern(bitmap, magnification , foreColor, backColor, false), rect);
					}
				}
				// Stops the pattern-building stage; the code below runs only in the recursive
				// calls that pass a pattern array.
				return;
			}

			double		sp;
			bool		color;
			bool		zawa;
			bool		dot;
			bool		circ;
			int			w;
			int			hw;
			int			p;
			int[]		pat;
			System.Drawing.Pen			pen;
			System.Drawing.SolidBrush	brush;

			// sp is half of dblPai. It is added to and subtracted from the segment angle to place
			// the two edges of each dash at w and hw from the centre line.
			sp = 180.0 * this.dblPai / 360.0;
			color = true;
			zawa = false;
			// Kind 10 (dots from the kind-9 split) and RounDotted (circles) both draw circles, but
			// they step through the pattern differently.
			dot = ((style & 0x0f) == 10);
			circ = ((style & 0x0f) == (int)LineStyle.RounDotted);
			// The stroke width is converted once; for p = 7, hw and w are both 3. A zero result is
			// raised to 1 so later steps never stall.
			p = this.ConvertValue((uint)weight);
			if (p == 0){
				p = 1;
			}
			hw = p / 2;
			w = hw;

			pat = linepat;
			i = 0;
			// From here p holds the remaining length of the current dash or gap, not the width.
			p = this.ConvertValue((uint)pat[i]);
			if (pat[i] == -1){
				p = 0x1fffffff;		// 無限
			}
			if (p == 0){
				p = 1;
			}
			System.Drawing.Point [] polyPt = new System.Drawing.Point[5];
			System.Drawing.Point [] spPt = new System.Drawing.Point[5];
			pen = new System.Drawing.Pen(foreColor);
			brush = new System.Drawing.SolidBrush(foreColor);
			bool hasPattern = ((style & 0x3f00) >> 8) != 0;

			// Pattern state (color, i, p) is kept across segments, so dashes continue around
			// corners instead of restarting at each vertex.
			for (int seg = 0; seg < cnt - 1; seg++){
				double rad = this.GetRadian(pt, seg);
				int dx = Math.Abs(pt[seg].X - pt[seg + 1].X);
				int dy = Math.Abs(pt[seg].Y - pt[seg + 1].Y);
				// The segment length is rounded to the nearest unit, and pos walks from 0 toward
				// it.
				int length = (int)(Math.Sqrt(dx * dx + dy * dy) + 0.5);
				int pos = 0;
				while (pos < length){
					// A step that passes the segment end is cut to fit; the unused part is carried
					// into the next segment at the bottom of the loop.
					bool last = pos + p > length;
					int len = last ? length - pos : p;
					if (color){
						bool joined = false;
						int x;
						int y;
						// Each RounDotted step draws one circle at the current position and then
						// forces a gap, which the advance step turns back into a dash.
						if (!zawa && circ){
							x = (int)(Math.Cos(rad) * pos) + pt[seg].X;
							y = (int)(Math.Sin(rad) * pos) + pt[seg].Y;
							this.Circle(x, y, hw, foreColor);
							color = false;
						}
						else{
							// zawa is set after a corner polygon is drawn at the end of the
							// previous segment. polyPt[0] and [1] already hold the join points, so
							// the start edge is not recomputed.
							if (zawa){
								zawa = false;
							}
							else{
								x = (int)(Math.Cos(rad) * pos) + pt[seg].X;
								y = (int)(Math.Sin(rad) * pos) + pt[seg].Y;
								// In dot mode a circle marks the start of the dash as well as its
								// end.
								if ((hasPattern || hw > 1) && dot){
									this.Circle(x, y, hw, foreColor);
								}
								// 閉じた線の始点は前の辺との接合点から描く
								if ((hasPattern || hw > 1) && !dot && seg == 0 && pos == 0 &&
									pt[0].X == pt[cnt - 1].X && pt[0].Y == pt[cnt - 1].Y){
									spPt[0] = pt[cnt - 2];
									spPt[1] = pt[seg];
									spPt[2] = pt[seg + 1];
									// MakePolyPoint must return exactly three points for the join
									// to be used; otherwise the plain perpendicular start below is
									// kept.
									int n = 3;
									System.Drawing.Point[] tmpPt = this.MakePolyPoint(spPt, ref n, true, w, false);
									if (n == 3){
										polyPt[1] = tmpPt[1];
										n = 3;
										tmpPt = this.MakePolyPoint(spPt, ref n, false, hw, false);
										if (n == 3){
											polyPt[0] = tmpPt[1];
											joined = true;
										}
									}
								}
								// The default start edge lies at hw and w across the segment angle
								// from the dash start.
								if (!joined){
									polyPt[0].X = (int)(Math.Cos(rad - sp) * hw) + x;
									polyPt[0].Y = (int)(Math.Sin(rad - sp) * hw) + y;
									polyPt[1].X = (int)(Math.Cos(rad + sp) * w) + x;
									polyPt[1].Y = (int)(Math.Sin(rad + sp) * w) + y;
								}
							}
							joined = false;

							// 次の辺との接合部
							if ((hasPattern || hw > 1) && last && !dot){
								// At the end of the last piece of a segment, the join with the
								// next segment is built so thick lines meet without a notch. A
								// closed polyline wraps its last segment to pt[1].
								bool next = false;
								if (seg == cnt - 2){
									if (cnt > 2 && pt[0].X == pt[cnt - 1].X && pt[0].Y == pt[cnt - 1].Y){
										spPt[0] = pt[seg];
										spPt[1] = pt[seg + 1];
										spPt[2] = pt[1];
										next = true;
									}
								}
								else{
									spPt[0] = pt[seg];
									spPt[1] = pt[seg + 1];
									spPt[2] = pt[seg + 2];
									next = true;
								}
								if (next){
									System.Drawing.Point[] nextPt = new System.Drawing.Point[2];
									int n = 3;
									System.Drawing.Point[] tmpPt = this.MakePolyPoint(spPt, ref n, true, w, false);
									if (n == 3){
										polyPt[2] = tmpPt[1];
										nextPt[1] = tmpPt[1];
										n = 3;
										tmpPt = this.MakePolyPoint(spPt, ref n, false, hw, false);
										if (n == 3){
											polyPt[3] = tmpPt[1];
											nextPt[0] = tmpPt[1];
											// Closes the polygon by repeating the first vertex
											// before it is drawn and filled.
											polyPt[4] = polyPt[0];
											this.graphics.DrawPolygon(pen, polyPt);
											this.graphics.FillPolygon(brush, polyPt, System.Drawing.Drawing2D.FillMode.Winding);
											// The join points become the start edge of the next
											// segment's first dash, and zawa tells that dash to
											// keep them.
											polyPt[0] = nextPt[0];
											polyPt[1] = nextPt[1];
											zawa = true;
											joined = true;
										}
									}
								}
							}

							// Without a join, the end edge is placed across the segment angle at
							// pos + len.
							if (!joined){
								x = (int)(Math.Cos(rad) * (pos + len)) + pt[seg].X;
								y = (int)(Math.Sin(rad) * (pos + len)) + pt[seg].Y;
								polyPt[3].X = (int)(Math.Cos(rad - sp) * hw) + x;
								polyPt[3].Y = (int)(Math.Sin(rad - sp) * hw) + y;
								polyPt[2].X = (int)(Math.Cos(rad + sp) * w) + x;
								polyPt[2].Y = (int)(Math.Sin(rad + sp) * w) + y;
								polyPt[4] = polyPt[0];
								if (hasPattern || hw > 1 || dot){
									// When both edges collapse to points the polygon would have no
									// area, so one side is moved one unit right to keep it
									// visible.
									if (polyPt[0].X == polyPt[1].X && polyPt[0].Y == polyPt[1].Y &&
										polyPt[2].X == polyPt[3].X && polyPt[2].Y == polyPt[3].Y){
										polyPt[1].X++;
										polyPt[2].X++;
									}
									if (dot){
										this.Circle(x, y, hw, foreColor);
									}
									else{
										this.graphics.DrawPolygon(pen, polyPt);
										this.graphics.FillPolygon(brush, polyPt, System.Drawing.Drawing2D.FillMode.Winding);
									}
								}
								else{
									// Thin solid strokes are drawn as a single line. When the dash
									// covers the whole segment, the exact end points replace the
									// rounded ones.
									if (len == length){
										polyPt[1] = pt[seg];
										polyPt[2] = pt[seg + 1];
									}
									this.graphics.DrawLine(new System.Drawing.Pen(foreColor), polyPt[1], polyPt[2]);
								}
							}
						}
					}

					// The pattern advances only after a full step. A step cut at the segment end
					// keeps its element and leaves the remainder in p.
					pos += p;
					if (!last){
						if (!circ){
							color = !color;
						}
						// An unbroken line keeps its very large length and never advances the
						// pattern index.
						if (pat[i] == -1){
							p = 0x1fffffff;		// 無限
						}
						else{
							i++;
							// A zero entry ends the pattern, so the index wraps to the first
							// element. For [w, w] the dash and gap alternate.
							if (pat[i] == 0){
								i = 0;
							}
							p = this.ConvertValue((uint)pat[i]);
							if (p == 0){
								p = 1;
							}
							// RounDotted has one element, so every step is drawn.
							if (circ){
								color = true;
							}
						}
					}
					else{
						// For example, with p = 100 on a 250-long segment, dashes start at 0 and
						// 200. The step at 200 draws 50, and p becomes 50, which finishes that
						// dash at the start of the next segment.
						p -= len;
					}
				}
			}
		}
		#endregion
	}

	
}
