/*
 * Lays out text as vertical columns of characters inside a target rectangle and draws each glyph,
 * optionally rotated. TextOutR joins the TextInfo runs with '\f' separators and makes three passes
 * over the joined string. The first pass splits it into columns by accumulated glyph height and
 * records each character's size. The second measures each column's width and height and counts the
 * characters used for distributed spacing. The third places the columns right to left and draws
 * each glyph, with an optional vertical underline. The passes share the start/len/sizeb lists and
 * walk the runs in the same order, so each pass must switch runs at the same '\f'; rc, org and
 * clip are read with Width and Height holding right and bottom coordinates, not sizes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO.Compression;

namespace JalvoRia.ExcelCreator.Xlsx
{
	using FontStyle = System.Drawing.FontStyle;

    /// <summary>
    /// 描画機能クラス
    /// </summary>
    public partial class Draw
    {
        /// <summary>
        /// 回転テキスト出力（単行）
        /// </summary>
        /// <param name="textInfo">テキスト情報</param>
        /// <param name="count">テキスト数</param>
        /// <param name="org">図形位置</param>
        /// <param name="rc">文字位置</param>
        /// <param name="alcO97">水平配置</param>
        /// <param name="alcV">垂直配置</param>
        /// <param name="alcK">折り返し</param>
        /// <param name="alcH">均等割付指定</param>
        /// <param name="fSFit">縮小して全体を表示する</param>
        /// <param name="sIdnt">インデント</param>
        /// <param name="clip">クリッピング矩形</param>
        /// <param name="angle">回転角度</param>
        public void TextOutR(TextInfo[] textInfo, int count, Rectangle org, Rectangle rc, int alcO97, int alcV, int alcK, int alcH, int fSFit, int sIdnt, Rectangle clip, int angle)
        {
            // 初期化
            string fontName_work = string.IsNullOrEmpty(textInfo[0].fontName) ? this.fontName : textInfo[0].fontName;
            // A zero point size, style or underline in the first run falls back to this instance's
            // default, as an empty font name does.
            double fontPoint_work = textInfo[0].fontPoint == 0 ? this.fontPoint : textInfo[0].fontPoint;
            int fontStyle_work = textInfo[0].fontStyle == 0 ? this.fontStyle : textInfo[0].fontStyle;
            int fontULine_work = textInfo[0].fontULine == 0 ? this.fontULine : textInfo[0].fontULine;

            // knjblk selects the wide-character font variant; it flips per character, and each
            // flip sets update so the font is rebuilt with the matching charset byte (128 when
            // true, 0 otherwise) passed to GetFontObject.
            bool knjblk = true;
            bool update = false;
            FontStyle tfs = FontStyle.Regular;
            // Style bits map as 1 bold, 2 italic and 4 strikeout; bits 8 and 16 leave FontStyle
            // alone and instead shrink the point size wherever the font is rebuilt. The same
            // mapping is repeated at every rebuild below.
            if ((fontStyle_work & 1) != 0)
                tfs |= FontStyle.Bold;
            if ((fontStyle_work & 2) != 0)
                tfs |= FontStyle.Italic;
            if ((fontStyle_work & 4) != 0)
                tfs |= FontStyle.Strikeout;

            // Pixel size is dpiX * pageZoom / 100 * points / 72; for 96 dpi, zoom 100 and 11 pt
            // that is 14 px. Sizes of zero or less are raised to 1 so GetFontObject always gets a
            // positive size.
            int iFontSize = (int)(dpiX * pageZoom / 100 * fontPoint_work / 72);
            Font font = GetFontObject(fontName_work, iFontSize <= 0 ? 1 : iFontSize, tfs, System.Drawing.GraphicsUnit.Pixel, (byte)(knjblk ? 128 : 0));


            // Measuring the ten digits as one range and dividing by 10 gives an average digit
            // width that later stands in for every digit, sparing one measurement per digit; the
            // 65536 square layout keeps the string on one line.
            CharacterRange[] rg = { new CharacterRange(0, 10) };
            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            format.SetMeasurableCharacterRanges(rg);
            RectangleF r = new RectangleF(0F, 0F, 65536F, 65536F);
            Region[] region = graphics.Graphics.MeasureCharacterRanges("0123456789", font, r, format);
            RectangleF rf = region[0].GetBounds(graphics.Graphics);
            foreach (Region re in region)
                re.Dispose();
            region = null;
            Size sz = new Size((int)rf.Width / 10, (int)rf.X);
            // w and h are the fallback glyph size: digits use them directly, and any character
            // whose measured width or height truncates to 0 falls back to them.
            int w = sz.Width;
            int h = sz.Height;
            int nLines = 0;
            // Per-line lists, all indexed by line number: start and len delimit each line in ss,
            // size_w holds its width, height_sum its height, count_w its character count, max_w
            // its count of spacing slots, and sizeb the size of each measured character in reading
            // order.
            List<int> start = new List<int>();
            List<int> len = new List<int>();
            List<int> size_w = new List<int>();
            List<int> count_w = new List<int>();
            List<int> max_w = new List<int>();
            List<int> height_sum = new List<int>();
            List<int> br_flg = new List<int>();
            List<List<Size>> sizeb = new List<List<Size>>();
            Color fColor = Color.Black;
            // width_margin is the gap between adjacent columns, counted once per pair of columns
            // in allW and again when stepping across columns.
            int width_margin = Tools.Round9(6 * dpiX * zoom / 100, 300d);
            int width_target_sum = 0;
            int height_target_sum = 0;
            int height_sum_work = 0;
            int count_left_work = 0;
            int count_stop_work = 0;
            int start_stop_work = 0;
            int cs = 0;

            // start_flg is true while the current line has no measured character yet;
            // start_stop_work holds the index where the line would end if it broke now, and
            // br_flg_work freezes that index at the last space once a word has begun.
            bool start_flg = true;
            bool br_flg_work = false;
            //文字列の始め
            start.Add(0);
            len.Add(0);
            br_flg.Add(0);
            height_sum.Add(0);
            int indent_w = 0;
            // The indent is sIdnt times the font size in pixels, and it is taken off the available
            // column height.
            if (sIdnt != 0)
                indent_w = (int)(fontPoint_work * dpiY * zoom / 100 / 72) * sIdnt;
            // org holds a bottom coordinate in Height, so Height - Y is its extent; it is scaled
            // by 100 over Tools.Round5(pageZoom * 100, 96d) and then by zoom, giving height_max,
            // the column height at which wrapping may happen.
            int height_max = ((org.Height - org.Y) * 100 / Tools.Round5(pageZoom * 100, 96d));
            height_max = (height_max * zoom / 100) - (indent_w);
            int ii = 0;
            int ji = 0;
            int ki = 0;
            int dy = 0;
            // All runs are joined with '\f' so one index walks every run, and each '\f' met later
            // advances ki to the next TextInfo; runs "AB" and "C" give "AB\fC".
            string ss = textInfo[ki].text;

            for (ki = 1; ki < count; ki++)
                ss += '\f' + textInfo[ki].text;
            double setfontPoint = fontPoint_work;
            // Bits 8 and 16 shrink the point size to two thirds, so 12 pt becomes 8 pt.
            if (((fontStyle_work & 8) != 0) || ((fontStyle_work & 16) != 0))
                setfontPoint = setfontPoint * 2 / 3;
            tfs = FontStyle.Regular;
            if ((fontStyle_work & 1) != 0)
                tfs |= FontStyle.Bold;
            if ((fontStyle_work & 2) != 0)
                tfs |= FontStyle.Italic;
            if ((fontStyle_work & 4) != 0)
                tfs |= FontStyle.Strikeout;
            font.Dispose();
            iFontSize = (int)(dpiX * zoom / 100 * setfontPoint / 72);
            font = GetFontObject(fontName_work, iFontSize <= 0 ? 1 : iFontSize, tfs, System.Drawing.GraphicsUnit.Pixel, (byte)(knjblk ? 128 : 0));
            ki = 0;
            int ix = 1;
            // First pass: measures each character and ends a line when the accumulated height
            // would reach height_max (if wrapping is enabled) or a newline is met. On a break ji
            // is rewound, so the characters after the break point are measured again for the next
            // line.
            for (ji = 0; ji < ss.Length; ji++)
            {
                // A sizeb list is created the first time each line is reached.
                if (nLines == sizeb.Count)
                    sizeb.Add(new List<Size>());
                char cc = ss[ji];
                switch (cc)
                {
                    // \x01 forces horizontal alignment 3 when none was given; since it overwrites
                    // the alcH parameter, the change also holds in the drawing pass.
                    case '\x01':
                        int tmp_h = alcH;
                        alcH = tmp_h != 0 ? tmp_h : 3;
                        continue;
                    // These marker characters take no space and are skipped in layout.
                    case '\x02':
                    case '\x03':
                    case '\x04':
                        continue;
                    // \x0B carries its argument in the next character, which the drawing pass
                    // reads as a palette index, so both are skipped here.
                    case '\x0B':
                        ji = ji + 1;
                        continue;
                    // A '\f' advances to the next run only while textInfo has one; the new run's
                    // settings replace the working font, and zero values again fall back to the
                    // instance defaults.
                    case '\x0C':
                        if ((textInfo.Length > ki + 1))
                        {
                            update = true;
                            ki = ki + 1;
                            if (!string.IsNullOrEmpty(textInfo[ki].fontName))
                                fontName_work = textInfo[ki].fontName;
                            fontPoint_work = textInfo[ki].fontPoint == 0 ? this.fontPoint : textInfo[ki].fontPoint;

                            fontStyle_work = textInfo[ki].fontStyle == 0 ? this.fontStyle : textInfo[ki].fontStyle;

                            fontULine_work = textInfo[ki].fontULine == 0 ? this.fontULine : textInfo[ki].fontULine;

                            setfontPoint = fontPoint_work;
                            if (((fontStyle_work & 8) != 0) || ((fontStyle_work & 16) != 0))
                                setfontPoint = setfontPoint * 2 / 3;
                            tfs = FontStyle.Regular;
                            if ((fontStyle_work & 1) != 0)
                                tfs |= FontStyle.Bold;
                            if ((fontStyle_work & 2) != 0)
                                tfs |= FontStyle.Italic;
                            if ((fontStyle_work & 4) != 0)
                                tfs |= FontStyle.Strikeout;
                            font.Dispose();
                            iFontSize = (int)(dpiX * zoom / 100 * setfontPoint / 72);
                            font = GetFontObject(fontName_work, iFontSize <= 0 ? 1 : iFontSize, tfs, System.Drawing.GraphicsUnit.Pixel, (byte)(knjblk ? 128 : 0));
                        }
                        continue;
                    case '\x0D':
                        continue;
                }
                // Characters at or above 256, and backslash, use the wide-character font; a change
                // of class from the previous character triggers a font rebuild and a fresh digit
                // measurement.
                if (cc >= 256 || cc == '\\')
                {
                    if (knjblk == false)
                        update = true;
                    knjblk = true;
                }
                else
                {
                    if (knjblk == true)
                        update = true;
                    knjblk = false;
                }
                if (update)
                {
                    update = false;
                    setfontPoint = fontPoint_work;
                    if (((fontStyle_work & 8) != 0) || ((fontStyle_work & 16) != 0))
                        setfontPoint = setfontPoint * 2 / 3;
                    tfs = FontStyle.Regular;
                    if ((fontStyle_work & 1) != 0)
                        tfs |= FontStyle.Bold;
                    if ((fontStyle_work & 2) != 0)
                        tfs |= FontStyle.Italic;
                    if ((fontStyle_work & 4) != 0)
                        tfs |= FontStyle.Strikeout;
                    font.Dispose();
                    iFontSize = (int)(dpiX * zoom / 100 * setfontPoint / 72);
                    font = GetFontObject(fontName_work, iFontSize <= 0 ? 1 : iFontSize, tfs, System.Drawing.GraphicsUnit.Pixel, (byte)(knjblk ? 128 : 0));
                    rg[0] = new CharacterRange(0, 10);
                    format.SetMeasurableCharacterRanges(rg);
                    region = graphics.Graphics.MeasureCharacterRanges("0123456789", font, r, format);
                    rf = region[0].GetBounds(graphics.Graphics);
                    foreach (Region re in region)
                        re.Dispose();
                    region = null;
                    w = (int)rf.Width / 10;
                    h = (int)rf.Height;
                }
                // bias is 1 for wide characters, which may end a line after any character, and 0
                // for narrow ones, which break only at spaces once a word has started.
                int bias = cc < 256 ? 0 : 1;
                ix = 1;
                // Digits reuse the cached average width. Other characters are measured one by one,
                // and a surrogate pair is measured as one two-char string with ix = 2 so the loop
                // steps past its second half.
                if (cc >= '0' & cc <= '9')
                {
                    sz.Width = w;
                    sz.Height = h;
                }
                else
                {
                    string sz2 = cc.ToString();
                    if (Char.IsSurrogate(cc))
                    {
                        sz2 = ss.Substring(ji, 2);
                        ix = 2;
                    }
                    rg[0] = new CharacterRange(0, sz2.Length);
                    format.SetMeasurableCharacterRanges(rg);
                    region = graphics.Graphics.MeasureCharacterRanges(sz2, font, r, format);
                    rf = region[0].GetBounds(graphics.Graphics);
                    foreach (Region re in region)
                        re.Dispose();
                    region = null;
                    sz.Width = (int)rf.Width == 0 ? w : (int)rf.Width;
                    sz.Height = (int)rf.Height == 0 ? h : (int)rf.Height;
                }
                //行高調整（デフォルト行高100に対して110%になるように調整）
                sz.Height = (sz.Height) * 11 / 10;
                width_target_sum += sz.Width;
                bool wrap_flag = false;
                // Wrapping by height is enabled only for alcH 5 or 7, alcV 3 or 4, or a non-zero
                // alcK; otherwise a line runs past height_max unless a newline ends it.
                switch (alcH)
                {
                    case 5:
                    case 7:
                        wrap_flag = true;
                        break;
                    default:
                        switch (alcV)
                        {
                            case 3:
                            case 4:
                                wrap_flag = true;
                                break;
                            default:
                                if (alcK != 0)
                                    wrap_flag = true;
                                break;
                        }

                        break;
                }
                //折り返し
                if ((height_max <= height_sum_work + sz.Height) && wrap_flag)
                    wrap_flag = true;
                else
                    wrap_flag = false;

                // A newline always asks for a break, whatever the wrap settings.
                if (cc == '\n')
                    wrap_flag = true;

                // A break happens only after at least one character sits on the line, and never on
                // a half-width or full-width space, which stays on the current line instead.
                // Without the start_flg check, a character taller than height_max would be rewound
                // to forever.
                if (!start_flg && wrap_flag && cc != ' ' && cc != '　')
                {
                    // For a newline, the next line begins after the newline character, and a 1 is
                    // pushed onto br_flg ahead of the usual 0 entry.
                    if (cc == '\n')
                    {
                        br_flg.Add(1);
                        ji = ji + 1;
                        start_stop_work = ji;
                    }
                    else
                    {
                        // If the break point is a '\f', the loop will read that separator again
                        // and advance ki, so ki is stepped back here to keep it on the right run.
                        if (ss[start_stop_work] == '\f')
                        {
                            if (ki > 0)
                                ki -= 1;
                        }
                    }
                    // For a wide character after a frozen word start, the break is placed at the
                    // current character.
                    if (bias == 1 && br_flg_work)
                        start_stop_work = ji;

                    len[nLines] = start_stop_work - start[nLines];
                    ji = start_stop_work;
                    nLines += 1;
                    start.Add(ji);
                    len.Add(0);
                    br_flg.Add(0);
                    height_sum.Add(0);
                    height_sum_work = 0;
                    ji = ji - 1;
                    start_flg = true;
                    br_flg_work = false;
                    count_stop_work = 0;
                }
                else
                {
                    // Narrow characters: a space sets the break point just after itself and, once
                    // a non-space has been counted, freezes it there; before that, every character
                    // moves the break point forward.
                    if (bias != 1)
                    {
                        if (cc == ' ')
                        {
                            if (count_left_work != 0)
                                br_flg_work = true;
                            start_stop_work = ji + ix;
                        }
                        else
                        {
                            count_left_work += 1;
                        }
                        if (!br_flg_work)
                            start_stop_work = ji + ix;
                    }
                    else
                    {
                        // Wide characters always allow a break just after themselves.
                        br_flg_work = true;
                        start_stop_work = ji + ix;
                    }
                    // Here size_w keeps the widest glyph per line; the second pass overwrites it.
                    if (size_w.Count <= nLines)
                    {
                        size_w.Add(sz.Width);
                    }
                    else if (size_w[nLines] < sz.Width)
                    {
                        size_w[nLines] = sz.Width;
                    }

                    // Sizes are appended in reading order. When a break rewinds ji, entries for
                    // the moved characters stay at the end of the earlier line's list, and later
                    // passes read only as many entries as the shortened line holds.
                    List<Size> wk_size = sizeb[nLines];
                    wk_size.Add(sz);
                    sizeb[nLines] = wk_size;
                    count_stop_work += 1;
                    // A newline read as a line's first character is recorded here, and ji is
                    // rewound so the same newline is read again with start_flg false, which then
                    // triggers the break; an empty line still gets one size entry.
                    if (cc == '\n')
                        ji = ji - 1;
                    height_sum_work += sz.Height;
                    ji = ji + (ix - 1);
                    start_flg = false;
                }
            }
            // The last line runs from its start to where the loop stopped.
            len[nLines] = ji - start[nLines];
            nLines += 1;
            // The second pass starts again from the first run, so the working font, ki and knjblk
            // are reset, and update is set to force an initial rebuild.
            knjblk = true;
            update = true;
            fontName_work = fontName;
            fontPoint_work = fontPoint;
            fontStyle_work = fontStyle;
            fontULine_work = fontULine;
            ki = 0;
            //文字列の高さを調査する
            if (!string.IsNullOrEmpty(textInfo[ki].fontName))
                fontName_work = textInfo[ki].fontName;
            fontPoint_work = textInfo[ki].fontPoint == 0 ? this.fontPoint : textInfo[ki].fontPoint;

            fontStyle_work = textInfo[ki].fontStyle == 0 ? this.fontStyle : textInfo[ki].fontStyle;

            fontULine_work = textInfo[ki].fontULine == 0 ? this.fontULine : textInfo[ki].fontULine;

            int wStop = 0;
            ji = 0;
            // Second pass: for each line, resets and recomputes its width, height, character count
            // and spacing slots, replaying the same control characters and run switches as the
            // first pass.
            for (; ji < nLines; ji++)
            {
                string tYY = ss.Substring(start[ji], len[ji]);
                if (size_w.Count <= ji)
                    size_w.Add(0);
                else
                    size_w[ji] = 0;
                if (height_sum.Count <= ji)
                    height_sum.Add(0);
                else
                    height_sum[ji] = 0;
                if (count_w.Count <= ji)
                    count_w.Add(0);
                else
                    count_w[ji] = 0;
                if (max_w.Count <= ji)
                    max_w.Add(0);
                else
                    max_w[ji] = 0;
                // An empty line takes the width of the last measured "■", so blank lines still
                // take up a column.
                if (tYY.Length == 0)
                {
                    if (size_w[ji] < wStop)
                        size_w[ji] = wStop;
                    continue;
                }
                cs = 0;
                count_stop_work = 0;
                ii = 0;
                for (; ii < len[ji]; ii++)
                {
                    if (ii >= tYY.Length)
                        break;
                    char cc = ss[start[ji] + ii];
                    switch (cc)
                    {
                        case '\x01':
                        case '\x02':
                        case '\x03':
                            continue;
                        case '\x0B':
                            ii = ii + 1;
                            continue;
                        case '\x0C':
                            if ((textInfo.Length > ki + 1) == true)
                            {
                                update = true;
                                ki = ki + 1;
                                if (!string.IsNullOrEmpty(textInfo[ki].fontName))
                                    fontName_work = textInfo[ki].fontName;
                                fontPoint_work = textInfo[ki].fontPoint == 0 ? this.fontPoint : textInfo[ki].fontPoint;

                                fontStyle_work = textInfo[ki].fontStyle == 0 ? this.fontStyle : textInfo[ki].fontStyle;

                                fontULine_work = textInfo[ki].fontULine == 0 ? this.fontULine : textInfo[ki].fontULine;

                                // Text color comes from textColor when set; otherwise it is the
                                // document palette entry numbered fontColor.
                                if (textInfo[ki].textColor != Color.Empty)
                                {
                                    fColor = textInfo[ki].textColor;
                                }
                                else
                                {
                                    fColor = document.GetPalette((short)textInfo[ki].fontColor);
                                }
                            }
                            continue;
                        case '\x0D':
                            continue;
                    }
                    if (cc >= 256 || cc == '\\')
                    {
                        if (knjblk == false)
                            update = true;
                        knjblk = true;
                    }
                    else
                    {
                        if (knjblk == true)
                            update = true;
                        knjblk = false;
                    }
                    // GetAngle sets the rotation for each character. A change forces a font
                    // rebuild, and the angle parameter itself is overwritten and carried into the
                    // drawing pass.
                    if (angle != GetAngle(cc.ToString()))
                    {
                        angle = GetAngle(cc.ToString());
                        update = true;
                    }
                    // On rebuild this pass halves the point size for style bits 8 and 16 and
                    // measures a full-width "■". Its width becomes wStop, the column width, and
                    // half its X offset becomes dy, which shifts the columns' horizontal start
                    // when drawing.
                    if (update)
                    {
                        update = false;
                        setfontPoint = fontPoint_work;
                        if (((fontStyle_work & 8) != 0) || ((fontStyle_work & 16) != 0))
                            setfontPoint = setfontPoint / 2;
                        tfs = FontStyle.Regular;
                        if ((fontStyle_work & 1) != 0)
                            tfs |= FontStyle.Bold;
                        if ((fontStyle_work & 2) != 0)
                            tfs |= FontStyle.Italic;
                        if ((fontStyle_work & 4) != 0)
                            tfs |= FontStyle.Strikeout;
                        font.Dispose();
                        iFontSize = (int)(dpiX * zoom / 100 * setfontPoint / 72);
                        font = GetFontObject(fontName_work, iFontSize <= 0 ? 1 : iFontSize, tfs, System.Drawing.GraphicsUnit.Pixel, (byte)(knjblk ? 128 : 0));
                        rg[0] = new CharacterRange(0, 1);
                        format.SetMeasurableCharacterRanges(rg);
                        region = graphics.Graphics.MeasureCharacterRanges("■", font, r, format);
                        rf = region[0].GetBounds(graphics.Graphics);
                        foreach (Region re in region)
                            re.Dispose();
                        region = null;
                        wStop = (int)rf.Width;
                        dy = (int)(rf.X / 2f);
                    }
                    List<Size> wkSize = sizeb[ji];
                    // If the first pass recorded fewer sizes for this line than it has characters,
                    // the "■" bounds fill the missing entries.
                    if (wkSize.Count <= count_stop_work)
                        wkSize.Add(new Size((int)rf.Width, (int)rf.Height));
                    Size charSize = wkSize[count_stop_work];
                    // Newlines add no height, and neither does a space that would overflow
                    // height_max when alcK is set, so trailing spaces don't push a wrapped column
                    // past the limit.
                    if (cc == '\n' || ((height_max < (height_sum[ji] + charSize.Height)) && (alcK != 0) && (cc == ' ' || cc == '　')))
                    {
                        // 何もしない
                    }
                    else
                    {
                        height_sum[ji] += charSize.Height;
                    }

                    if (size_w[ji] < wStop)
                        size_w[ji] = wStop;
                    ix = 1;
                    // cs becomes 2 for any character above 256 after the first position, and since
                    // ix is always 1 here the test below counts it. So max_w is the number of such
                    // characters: for "あいう" it is 2, the gaps between them.
                    if ((ii != 0) && cc > 256)
                        cs = 2;
                    count_w[ji] += 1;
                    if (((cs == 1) && (ix == 2)) | ((cs == 2) && (ix == 2)) | ((cs == 2) && (ix == 1)))
                    {
                        max_w[ji] += 1;
                    }
                    cs = ix;
                    ii = ii + (ix - 1);
                    count_stop_work += 1;
                }
            }
            // allW is the total width of all columns plus one width_margin between each pair;
            // widths 20, 20 and 20 with a margin of 6 give 72.
            int ht = 0;
            int i2 = 0;
            int allW = 0;
            ji = 0;
            for (; ji < nLines; ji++)
                allW = allW + size_w[ji];
            if (nLines > 1)
                allW = allW + width_margin * (nLines - 1);
            // Reset again so the drawing pass starts from the first run with a forced font
            // rebuild.
            knjblk = true;
            update = true;
            fontName_work = fontName;
            fontPoint_work = fontPoint;
            fontStyle_work = fontStyle;
            fontULine_work = fontULine;
            ki = 0;
            if (!string.IsNullOrEmpty(textInfo[ki].fontName))
                fontName_work = textInfo[ki].fontName;
            fontPoint_work = textInfo[ki].fontPoint == 0 ? this.fontPoint : textInfo[ki].fontPoint;

            fontStyle_work = textInfo[ki].fontStyle == 0 ? this.fontStyle : textInfo[ki].fontStyle;

            fontULine_work = textInfo[ki].fontULine == 0 ? this.fontULine : textInfo[ki].fontULine;

            if (textInfo[ki].textColor != Color.Empty)
            {
                fColor = textInfo[ki].textColor;
            }
            else
            {
                fColor = document.GetPalette((short)textInfo[ki].fontColor);
            }
            // font_h is a per-mille scale applied to every height and font size in the drawing
            // pass; 1000 means unscaled.
            int font_h = 1000;
            // Shrink-to-fit applies only without wrapping. If the tallest column exceeds
            // height_max, font_h = height_max * 1000 / maxH, so a limit of 200 with a 250-high
            // column gives 800, or 80 percent.
            if (alcK == 0 && fSFit != 0)
            {
                int maxH = 0;
                ji = 0;
                for (; ji < nLines; ji++)
                    if (maxH < height_sum[ji])
                        maxH = height_sum[ji];
                if (height_max < maxH)
                {
                    update = true;
                    font_h = height_max * 1000 / maxH;
                }

            }
            // Drawing pass: for each line, computes its column's left edge ht and top i2, then
            // draws its characters one under another.
            ji = 0;
            for (; ji < nLines; ji++)
            {
                string tYY = ss.Substring(start[ji], len[ji]);
                if (ji > 0)
                {
                    i2 = i2 + (height_sum[ji - 1] * font_h / 1000 + Tools.Round9(5 * dpiY * zoom / 100, 300d));
                }
                if (tYY.Length != 0)
                {
                    // iy is this column's scaled height, used by the vertical alignment below.
                    int iy = (height_sum[ji] * font_h / 1000);
                    ht = rc.X - dy;
                    // alcH 0 and 2 center the block using half the free width (rc.Width - rc.X -
                    // allW), 1 leaves it at rc.X, and 3 sets it against the right edge of rc.
                    switch (alcH)
                    {
                        case 0:
                        case 2:
                            ht = ht + (rc.Width - rc.X - allW) / 2;
                            ii = ji + 1;
                            for (; ii < nLines; ii++)
                                ht = ht + (size_w[ii] + width_margin);
                            break;
                        case 1:
                            ii = ji + 1;
                            for (ii = ji + 1; ii < nLines; ii++)
                                ht = ht + (size_w[ii] + width_margin);
                            break;
                        case 3:
                            ht = rc.Width - allW - dy;
                            ii = ji + 1;
                            for (; ii < nLines; ii++)
                                ht = ht + size_w[ii] + width_margin;
                            break;
                        // 5 and 7 spread the free width across the gaps: line ji gets free *
                        // (nLines - ji - 1) / (nLines - 1) extra, so with 3 lines and 40 free
                        // pixels the lines shift by 40, 20 and 0. A single line is right-aligned
                        // for 5 and centered for 7.
                        case 5:
                            if (nLines == 1)
                            {
                                ht = rc.Width - allW - dy;
                                ii = ji + 1;
                                for (; ii < nLines; ii++)
                                    ht = ht + (size_w[ii] + width_margin);
                            }
                            else
                            {
                                ii = ji + 1;
                                for (; ii < nLines; ii++)
                                    ht = ht + (size_w[ii] + width_margin);
                                ht = ht + ((rc.Width - rc.X - allW) * (nLines - ji - 1) / (nLines <= 1 ? 1 : nLines - 1));
                            }
                            break;
                        case 7:
                            if (nLines == 1)
                            {
                                ht = ht + (rc.Width - rc.X - allW) / 2;
                                ii = ji + 1;
                                for (; ii < nLines; ii++)
                                    ht = ht + (size_w[ii] + width_margin);
                            }
                            else
                            {
                                ii = ji + 1;
                                for (; ii < nLines; ii++)
                                    ht = ht + (size_w[ii] + width_margin);
                                ht = ht + ((rc.Width - rc.X - allW) * (nLines - ji - 1) / (nLines <= 1 ? 1 : nLines - 1));
                            }
                            break;
                    }
                    // Vertical placement: 0 and 3 start at rc.Y, 1 centers the scaled column
                    // height, 2 ends it at rc.Height, and 4 centers only a one-character line,
                    // leaving longer ones to the spacing added after each glyph.
                    i2 = rc.Y;
                    switch (alcV)
                    {
                        case 0:
                            break;
                        case 1:
                            i2 = (rc.Height - rc.Y - iy) / 2 + i2;
                            break;
                        case 2:
                            i2 = (rc.Height - iy);
                            break;
                        case 3:
                            break;
                        case 4:
                            if (count_w[ji] == 1)
                            {
                                i2 = (rc.Height - rc.Y - height_sum[ji]) / 2 + i2;
                            }
                            break;
                    }
                    bool rire = false;
                    int x = 0;
                    int y = 0;
                    // apt holds the underline segment; Int32.MaxValue in apt[0].X marks that no
                    // segment is open, so the first underlined glyph starts one and later ones
                    // extend it.
                    Point[] apt = new Point[2];
                    apt[0].X = apt[0].Y = apt[1].X = apt[1].Y = Int32.MaxValue;
                    // lw is the underline pen width passed to PolylineEx, doubled for underline
                    // style 2.
                    int lw = size_w[ji] * 110;
                    ii = 0;
                    count_stop_work = 0;
                    for (; ii < len[ji]; ii++)
                    {
                        if (ii >= tYY.Length)
                            break;
                        char cc = ss[start[ji] + ii];
                        switch (cc)
                        {
                            case '\x01':
                            case '\x02':
                                continue;
                            // \x03 suppresses drawing of the next character, which still takes its
                            // slot and moves the pen down.
                            case '\x03':
                                rire = true;
                                continue;
                            // In this pass the character after \x0B is read as a palette index
                            // that sets the text color.
                            case '\x0B':
                                if ((tYY.Length > ii + 1))
                                {
                                    fColor = document.GetPalette((short)tYY[ii + 1]);
                                    ii = ii + 1;
                                }
                                continue;
                            case '\x0C':
                                if ((textInfo.Length > ki + 1))
                                {
                                    update = true;
                                    ki = ki + 1;
                                    if (!string.IsNullOrEmpty(textInfo[ki].fontName))
                                        fontName_work = textInfo[ki].fontName;
                                    fontPoint_work = textInfo[ki].fontPoint == 0 ? this.fontPoint : textInfo[ki].fontPoint;

                                    fontStyle_work = textInfo[ki].fontStyle == 0 ? this.fontStyle : textInfo[ki].fontStyle;

                                    fontULine_work = textInfo[ki].fontULine == 0 ? this.fontULine : textInfo[ki].fontULine;

                                    if (textInfo[ki].textColor != Color.Empty)
                                    {
                                        fColor = textInfo[ki].textColor;
                                    }
                                    else
                                    {
                                        fColor = document.GetPalette((short)textInfo[ki].fontColor);
                                    }
                                }
                                continue;
                            case '\x0D':
                                continue;
                        }
                        if (cc >= 256 || cc == '\\')
                        {
                            if (knjblk == false)
                                update = true;
                            knjblk = true;
                        }
                        else
                        {
                            if (knjblk == true)
                                update = true;
                            knjblk = false;
                        }
                        if (angle != GetAngle(cc.ToString()))
                        {
                            angle = GetAngle(cc.ToString());
                            update = true;
                        }
                        if (update)
                        {
                            // A rebuild also drops any open underline segment, and the font size
                            // here uses dpiY and the font_h scale.
                            apt[0].X = apt[0].Y = apt[1].X = apt[1].Y = Int32.MaxValue;
                            update = false;
                            setfontPoint = fontPoint_work;
                            if (((fontStyle_work & 8) != 0) || ((fontStyle_work & 16) != 0))
                                setfontPoint = setfontPoint * 2 / 3;
                            tfs = FontStyle.Regular;
                            if ((fontStyle_work & 1) != 0)
                                tfs |= FontStyle.Bold;
                            if ((fontStyle_work & 2) != 0)
                                tfs |= FontStyle.Italic;
                            if ((fontStyle_work & 4) != 0)
                                tfs |= FontStyle.Strikeout;
                            font.Dispose();
                            iFontSize = (int)(dpiY * zoom / 100 * setfontPoint / 72 * font_h / 1000);
                            font = GetFontObject(fontName_work, iFontSize <= 0 ? 1 : iFontSize, tfs, System.Drawing.GraphicsUnit.Pixel, (byte)(knjblk ? 128 : 0));
                        }
                        ix = 1;
                        List<Size> wkSize = sizeb[ji];
                        // Each glyph's stored size from the first pass is scaled by font_h to get
                        // its drawing size and step.
                        Size charSize = wkSize[count_stop_work];
                        sz.Width = charSize.Width * font_h / 1000;
                        sz.Height = charSize.Height * font_h / 1000;
                        if (!rire)
                        {
                            // The current clip is saved and replaced by its intersection with
                            // clip, read as left, top, right and bottom, with +1 making right and
                            // bottom inclusive; the saved clip is restored after the glyph.
                            Region rgr = graphics.Graphics.Clip;
                            Region tRgr = new Region(new Rectangle(clip.X, clip.Y, clip.Width - clip.X + 1, clip.Height - clip.Y + 1));

                            // x centers the glyph in its column, (column width - glyph width) / 2
                            // scaled, plus GetOffset's adjustment; for a rotated glyph x is
                            // instead taken from the glyph height, 85 percent in PDF mode and 105
                            // percent otherwise.
                            x = ((size_w[ji] - charSize.Width) / 2) * font_h / 1000;
                            x = x + GetOffset(cc.ToString(), sz).Width;
                            y = GetOffset(cc.ToString(), sz).Height;

                            if (angle != 0)
                            {
                                if (graphics.GraphicsMode == GraphicsMode.Pdf)
                                {
                                    x = sz.Height * 85 / 100;
                                }
                                else
                                {
                                    x = sz.Height * 105 / 100;
                                }
                            }

                            int px = ht + x;
                            int py = i2 + y;
                            tRgr.Intersect(rgr);
                            graphics.SetClip(tRgr, System.Drawing.Drawing2D.CombineMode.Replace);

                            int diffX = 0;
                            int diffY = 0;
                            Point pt = new Point(px, py);
                            // The existing transform is kept in m and restored after drawing; a
                            // rotated glyph replaces it with a rotation about its own anchor point
                            // (px, py).
                            Matrix m = graphics.Transform;

                            if (angle != 0)
                            {
                                Matrix mtx = new Matrix();
                                mtx.RotateAt(angle, pt, MatrixOrder.Prepend);
                                graphics.Transform = mtx;
                                // diffX and diffY are the offset field rotated by -angle degrees,
                                // converted through dblPai / 180.
                                diffX = (int)(offset.X * Math.Cos(-angle * dblPai / 180) - offset.Y * Math.Sin(-angle * dblPai / 180));
                                diffY = (int)(offset.X * Math.Sin(-angle * dblPai / 180) + offset.Y * Math.Cos(-angle * dblPai / 180));
                            }

                            Font graphicsFont = font;
                            // In PDF mode the pixel font is recreated in points, size * 72 / dpiY,
                            // before drawing.
                            if (graphics.GraphicsMode == GraphicsMode.Pdf)
                            {
                                iFontSize = (int)(font.Size * 72F / dpiY);
                                graphicsFont = GetFontObject(
                                font.Name, iFontSize <= 0 ? 1 : iFontSize, font.Style
                                );
                            }
                            string drawStr = tYY.Substring(ii, 1);
                            // A surrogate pair is drawn as one two-char string, and ii is advanced
                            // past its low half.
                            if (Char.IsSurrogate(cc))
                            {
                                drawStr = tYY.Substring(ii++, 2);
                            }
                            // A rotated glyph's layout box takes its width and height from the
                            // remaining clip height and width, swapped to match the rotation. An
                            // unrotated glyph's box has Width and Height set to X + sz.Width and Y
                            // + sz.Height, the right/bottom form used for rc and clip.
                            if(angle != 0)
                            {
                                graphics.DrawString(drawStr, graphicsFont, new SolidBrush(fColor), new RectangleF(px + diffX, py + diffY, clip.Height - (i2 + y), clip.Width - ht));

                            }
                            else
                            {
                                var drawRect = new RectangleF(px + diffX, py + diffY, clip.Width - (ht + x), clip.Height - (i2 + y));
                                drawRect.Width = drawRect.X + sz.Width;
                                drawRect.Height = drawRect.Y + sz.Height;
                                graphics.DrawString(drawStr, graphicsFont, new SolidBrush(fColor), drawRect);
                            }

                            // The underline is a vertical stroke on the column's right edge, from
                            // the glyph's top to its bottom. apt[0] then moves to the end point,
                            // so consecutive glyphs join into one line.
                            if ((fontULine_work != 0))
                            {
                                if (apt[0].X == Int32.MaxValue)
                                    apt[0] = new Point((ht + size_w[ji] * font_h / 1000), i2);
                                apt[1] = new Point(apt[0].X, (i2 + sz.Height));
                                if (fontULine_work == 2)
                                    PolylineEx(apt, 2, lw * 2, 0X00000021, fColor, Color.White, null);
                                else
                                    PolylineEx(apt, 2, lw, 0X00000001, fColor, Color.White, null);
                                apt[0] = apt[1];
                            }

                            if (angle != 0)
                                graphics.Transform = m;

                            graphics.ResetClip(rgr, System.Drawing.Drawing2D.CombineMode.Replace);
                        }
                        // After each glyph the pen moves down by its scaled height, whether or not
                        // the glyph was drawn.
                        count_stop_work += 1;
                        i2 = i2 + sz.Height;
                        ii = ii + (ix - 1);
                        // Distributed layouts add (rc.Height - rc.Y - iy) / max_w after each wide
                        // character, so a free height of 60 with max_w 3 adds 20 pixels per step.
                        // alcV 3 skips this on the last column and where br_flg for the line is
                        // non-zero; alcV 4 always adds it.
                        if (alcV == 3)
                        {
                            if (ix == 2 || cc >= 256)
                            {
                                if (ji != nLines - 1)
                                    if (br_flg[ji] == 0)
                                        i2 = i2 + (rc.Height - rc.Y - iy) / (max_w[ji] <= 0 ? 1 : max_w[ji]);
                            }
                        }
                        if (alcV == 4)
                        {
                            if (ix == 2 || cc >= 256)
                                i2 = i2 + (rc.Height - rc.Y - iy) / (max_w[ji] <= 0 ? 1 : max_w[ji]);
                        }
                        rire = false;
                    }
                }
            }
            // Each rebuild above disposed its predecessor first, so only the last font built is
            // left to dispose here.
            font.Dispose();
        }
    }
}
