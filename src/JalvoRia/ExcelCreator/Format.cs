/*
 * Renders cell values as display text by following spreadsheet-style number format codes, and
 * splits header/footer strings into styled text runs. FormatString takes the value twice: as a
 * string whose first character flags a number ('\x01') or other input, and as a double. It picks
 * one format section, breaks that section into null-separated tokens in a work buffer, then builds
 * the integer or date part right to left and the decimal, exponent or denominator part left to
 * right. Simple built-in format numbers go instead to BuiltinFormatString, which uses .NET format
 * strings. Results start with '\x01' for numeric output or '\x02' for text, and a color number
 * found in the format comes back through the ref color argument.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// The formatting work is done by static methods, and an instance holds no state. Helpers
    /// convert digits to kanji or full-width forms, compute fractions and greatest common divisors,
    /// and extract the number from a condition such as "[&gt;=100]".
    /// </summary>
    public class Format
    {
        // XLS format 'Type'
        private const byte TYPE_NUM = 1;		// number sign (#)
        private const byte TYPE_STR = 2;		// letter sign (@)
        private const byte TYPE_SPC = 3;		// ASCII sign (base)
        private const byte TYPE_REP = 4;		// (*) conjunction character
        private const byte TYPE_COLOR = 5;		// color
        private const byte TYPE_FONTSTYLE = 6;	// font style
        /// <summary>
        /// Bit flags that combine into the fontStyle byte of a header/footer run. Several can be
        /// set at once, for example bold plus italic gives 3.
        /// </summary>
        private const byte TYPE_XSNORMAL = 0;	// 標準
        private const byte TYPE_XSBOLD = 1;		// 太字
        private const byte TYPE_XSITALIC = 2;	// 斜体
        private const byte TYPE_XSSTRIKE = 4;	// 取り消し線
        private const byte TYPE_XSUP = 8;		// 上付き
        private const byte TYPE_XSDOWN = 16;	// 下付き
        private const byte TYPE_FONTULINE = 7;	// アンダーライン
        /// <summary>
        /// Underline kinds stored in the fontULine byte of a run. A run holds exactly one of these
        /// values at a time, so switching to double underline replaces a single underline.
        /// </summary>
        private const byte TYPE_FUNONE = 0;		// 無し
        private const byte TYPE_FUNORMAL = 1;	// 実線
        private const byte TYPE_FUDOUBLE = 2;	// 二重下線
        private const byte TYPE_FONTNAME = 8;	// フォント
        private const byte TYPE_FONTPOINT = 9;	// フォントポイント

        private const byte TYPE_CR = 13;	// 改行
        private const byte TYPE_LF = 10;	// ラインフィード
        private const byte TYPE_PAL = 11;	// パレット（テキスト色設定）
        /// <summary>
        /// Replaces the word General in a numeric section when the value has a fractional part. The
        /// assembly loop then copies the full digit string, sign and decimals included, for this
        /// one-character token.
        /// </summary>
        private const byte TYPE_GENERAL = 15;	// 標準
        /// <summary>
        /// Upper bound for the work and display buffers in FormatString. Otherwise both buffers are
        /// sized at twenty characters per character of the longer of the value text and the section
        /// text.
        /// </summary>
        private const int _MAX_STRING = 0X8000;	// 文字の最大長
        /// <summary>
        /// Highest row index of BuiltinNumFmt, which has 59 rows numbered 0 to 58. FormatString
        /// sends only format numbers 1 through this value to BuiltinFormatString.
        /// </summary>
        internal const int MaxBuiltinFmt = 58; //組み込み表示形式の最大
        internal const int UserDefineFmtNo = 176;//ユーザー定義表示形式の開始No

        public Format()
        {
        }

        /// <summary>
        /// Place-value names indexed by digit position counted from the ones place. Index 0 is
        /// empty, and a new group name appears at every fourth position. SetDBNum reads ssPlace1
        /// for dbNum 1 and ssPlace2 for dbNum 2.
        /// </summary>
        private static string[] ssPlace1 = { "", "十", "百", "千",
                   "万", "十", "百", "千", "億" , "十", "百", "千"
                   , "兆" , "十", "百", "千"};
        private static string[] ssPlace2 = { "", "拾", "百", "阡",
                   "萬", "拾", "百", "阡", "億" , "拾", "百", "阡"
                   , "兆" , "拾", "百", "阡"};
        /// <summary>
        /// Digit glyph tables indexed by digit value: ssNum1 for DBNum1, ssNum2 for DBNum2, and
        /// ssNum3 full-width digits for the default. Slot 0 is empty in the first two tables until
        /// SetDBNum3 writes a zero glyph into it.
        /// </summary>
        private static string[] ssNum1 = { "", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };
        private static string[] ssNum2 = { "", "壱", "弐", "参", "四", "伍", "六", "七", "八", "九", "拾" };
        private static string[] ssNum3 = { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };

        /// <summary>
        /// Maps bracketed color tokens to color numbers. The eight named colors and [Color1] to
        /// [Color8] share the numbers 8 to 15, and every [ColorN] maps to N + 7. GetFormatColor
        /// scans this table in order and stops at the first hit.
        /// </summary>
        private static ColorTable[] colorTable = {
                    new ColorTable("[Black]",8),
                    new ColorTable("[White]",9),
                    new ColorTable("[Red]",10),
                    new ColorTable("[Green]",11),
                    new ColorTable("[Blue]",12),
                    new ColorTable("[Yellow]",13),
                    new ColorTable("[Magenta]",14),
                    new ColorTable("[Cyan]",15),
                    new ColorTable("[Color1]",8),
                    new ColorTable("[Color2]",9),
                    new ColorTable("[Color3]",10),
                    new ColorTable("[Color4]",11),
                    new ColorTable("[Color5]",12),
                    new ColorTable("[Color6]",13),
                    new ColorTable("[Color7]",14),
                    new ColorTable("[Color8]",15),
                    new ColorTable("[Color9]",16),
                    new ColorTable("[Color10]",17),
                    new ColorTable("[Color11]",18),
                    new ColorTable("[Color12]",19),
                    new ColorTable("[Color13]",20),
                    new ColorTable("[Color14]",21),
                    new ColorTable("[Color15]",22),
                    new ColorTable("[Color16]",23),
                    new ColorTable("[Color17]",24),
                    new ColorTable("[Color18]",25),
                    new ColorTable("[Color19]",26),
                    new ColorTable("[Color20]",27),
                    new ColorTable("[Color21]",28),
                    new ColorTable("[Color22]",29),
                    new ColorTable("[Color23]",30),
                    new ColorTable("[Color24]",31),
                    new ColorTable("[Color25]",32),
                    new ColorTable("[Color26]",33),
                    new ColorTable("[Color27]",34),
                    new ColorTable("[Color28]",35),
                    new ColorTable("[Color29]",36),
                    new ColorTable("[Color30]",37),
                    new ColorTable("[Color31]",38),
                    new ColorTable("[Color32]",39),
                    new ColorTable("[Color33]",40),
                    new ColorTable("[Color34]",41),
                    new ColorTable("[Color35]",42),
                    new ColorTable("[Color36]",43),
                    new ColorTable("[Color37]",44),
                    new ColorTable("[Color38]",45),
                    new ColorTable("[Color39]",46),
                    new ColorTable("[Color40]",47),
                    new ColorTable("[Color41]",48),
                    new ColorTable("[Color42]",49),
                    new ColorTable("[Color43]",50),
                    new ColorTable("[Color44]",51),
                    new ColorTable("[Color45]",52),
                    new ColorTable("[Color46]",53),
                    new ColorTable("[Color47]",54),
                    new ColorTable("[Color48]",55),
                    new ColorTable("[Color49]",56),
                    new ColorTable("[Color50]",57),
                    new ColorTable("[Color51]",58),
                    new ColorTable("[Color52]",59),
                    new ColorTable("[Color53]",60),
                    new ColorTable("[Color54]",61),
                    new ColorTable("[Color55]",62),
                    new ColorTable("[Color56]",63)
                };

        // 組み込み表示形式　{ 種別（0:数値 1:日付・時刻 2:和暦）, .NETの書式 }
        internal static string[,] BuiltinNumFmt = new string[,] {
                    { "0", null },
                    { "0", "0" },
                    { "0", "0.00" },
                    { "0", "#,##0" },
                    { "0", "#,##0.00" },
                    { "0", "\"\\\"#,##0;\"\\\"\\-#,##0" },
                    { "0", "\"\\\"#,##0;[Red]\"\\\"\\-#,##0" },
                    { "0", "\"\\\"#,##0.00;\"\\\"\\-#,##0.00" },
                    { "0", "\"\\\"#,##0.00;[Red]\"\\\"\\-#,##0.00" },
                    { "0", "0%" },
                    { "0", "0.00%" },
                    { "0", "0.00E+00" },
                    { "0", "# ?/?" },
                    { "0", "# ??/??" },
                    { "1", "yyyy/M/d" },
                    { "1", "d-MMM-yy" },
                    { "1", "d-MMM" },
                    { "1", "MMM-yy" },
                    { "1", "h:mm tt" },
                    { "1", "h:mm:ss tt" },
                    { "1", "H:mm" },
                    { "1", "H:mm:ss" },
                    { "1", "yyyy/M/d H:mm" },
                    { "0", "\\$#,##0 ;\\(\\$#,##0\\)" },
                    { "0", "\\$#,##0 ;[Red]\\(\\$#,##0\\)" },
                    { "0", "\\$#,##0.00 ;\\(\\$#,##0.00\\)" },
                    { "0", "\\$#,##0.00 ;[Red]\\(\\$#,##0.00\\)" },
                    { "0", null },
                    { "0", null },
                    { "0", null },
                    { "1", "M/d/yy" },
                    { "1", "yyyy\"年\"M\"月\"d\"日\"" },
                    { "1", "H\"時\"mm\"分\"" },
                    { "1", "H\"時\"mm\"分\"ss\"秒\"" },
                    { "0", null },
                    { "0", null },
                    { "0", null },
                    { "0", "#,##0;-#,##0" },
                    { "0", "#,##0;[Red]-#,##0" },
                    { "0", "#,##0.00;-#,##0.00" },
                    { "0", "#,##0.00;[Red]-#,##0.00" },
                    { "0", " * #,##0 ; * -#,##0 ; * \"-\" " },
                    { "0", " \"\\\"* #,##0 ; \"\\\"* \\-#,##0 ; \"\\\"* \"-\" " },
                    { "0", " * #,##0.00 ; * \\-#,##0.00 ; * \"-\"   " },
                    { "0", " \"\\\"* #,##0.00 ; \"\\\"* \\-#,##0.00 ; \"\\\"* \"-\"   " },
                    { "1", "mm:ss" },
                    { "1", "H:mm:ss" },
                    { "1", "mm:ss.f" },
                    { "1", "##0.0E+0" },
                    { "0", "" },
                    { "0", null },
                    { "0", null },
                    { "0", null },
                    { "0", null },
                    { "0", null },
                    { "1", "yyyy\"年\"M\"月\"" },
                    { "1", "M\"月\"d\"日\"" },
                    { "2", "y.M.d" },
                    { "2", "ggy\"年\"M\"月\"d\"日\"" }
                };

        /// <summary>
        /// Returns the number of the first table entry whose name occurs anywhere in the format, or
        /// 0 if none does. The match is case-sensitive and includes the brackets, so "[Color1]"
        /// does not match inside "[Color10]". When a format holds several color tokens, the result
        /// is the one listed earliest in colorTable, which may not be the one written first.
        /// </summary>
        public static int GetFormatColor(string format) 
        { 
            int color = 0; 
            for (int ii = 0; ii < colorTable.Length; ii++)
            { 
                if (format.Contains(colorTable[ii].colorName)) 
                { 
                    color = colorTable[ii].color; 
                    break; 
                } 
            } 
            return color; 
        }

        /// <summary>
        /// sourceString begins with '\x01' for a number, whose value is dblValue; any other first
        /// character takes the text path. color receives a number from a color token, and
        /// isDateTime is set when the chosen section is a date or time. doubleMode keeps 14
        /// mantissa decimals instead of 11. An empty sourceString yields an empty string.
        /// </summary>
        public static string FormatString(string sourceString, double dblValue, string sourceFormat, int formatNo,
            ref int color, ref bool isDateTime, bool doubleMode)
        {
            if (string.IsNullOrEmpty(sourceString))
            {
                return "";
            }

            // Built-in numbers take the .NET path, except the fraction formats 12 and 13 and the
            // formats 48 and 49, which need this parser. A non-zero value strictly between -1 and
            // 1 also falls through unless the format is 47. So 0.25 with format 2 is handled
            // below, not by BuiltinFormatString.
            if (formatNo > 0 && formatNo <= MaxBuiltinFmt && formatNo != 12 && formatNo != 13 && formatNo != 48 && formatNo != 49)
            {
                if ((formatNo ==47) || ((formatNo != 47) && (dblValue >= 1 || dblValue == 0 || dblValue <= -1)))
                {
                    return BuiltinFormatString(sourceString, dblValue, formatNo, ref color, ref isDateTime, doubleMode);
                }
            }
            // Holds the calendar fields of the value once SetDate is called. It also counts
            // millisecond digits while the chosen section is tokenized.
            FormatDateTime formatDateTime = new FormatDateTime();

            // absValue keeps the original signed value; it is not made absolute. Later steps
            // compare it against dblValue after dblValue has been scaled, rounded or negated.
            double absValue = dblValue;
            bool bInt = false;
            bool bFormat = false;
            bool bEndDot = false;
            bool bSpace = false;
            bool bBirth = false;	// 日付変換エラー？
            bool bJapan = false;	// 和暦表示？

            int sourceLength = sourceString.Length;

            // Two specific locale-tagged codes are replaced by fixed plain codes. The comparison
            // is exact, so any other spelling is parsed as written.
            if (string.Compare(sourceFormat, "[$-F800]dddd\\,\\ mmmm\\ dd\\,\\ yyyy") == 0)
            {
                sourceFormat = "yyyy\"年\"m\"月\"d\"日\";@";
            }

            if (string.Compare(sourceFormat, "[$-F400]h:mm:ss\\ AM/PM") == 0)
            {
                sourceFormat = "h:mm:ss;@";
            }

            int dbNum1 = 0;

            // DBNum handling applies only to numeric input. dbNum1 becomes 1 or 2 for DBNum1 or
            // DBNum2, and 3 for any other DBNum tag; 0 means no conversion.
            if (sourceString[0] == '\x01' && sourceFormat.IndexOf("DBNum") >= 0)
            {
                dbNum1 = 3;
                if (sourceFormat.Contains("DBNum1"))
                {
                    dbNum1 = 1;
                }
                else if (sourceFormat.Contains("DBNum2"))
                {
                    dbNum1 = 2;
                }
            }

            // The gannen tag makes era year 1 print as 元 in 'e' and 'g' tokens.
            if (sourceFormat.Contains("[$-ja-JP-x-gannen]"))
            {
                bJapan = true;
            }

            List<string> colCnv = new List<string>();

            StringBuilder sb;
            // With a DBNum tag, the prefix is removed by a fixed length that assumes it sits at
            // the start. That is 16 characters for "[$-FFFF]" plus an eight-character tag such as
            // "[DBNum1]", which also switches conversion off. It is 15 characters for another
            // seven-character "[$-" tag plus the DBNum tag, and 8 characters for the DBNum tag
            // alone.
            if (dbNum1 == 0)
            {
                sb = new StringBuilder(sourceFormat);
            }
            else if (sourceFormat.Contains("[$-FFFF]"))
            {
                sb = new StringBuilder(sourceFormat.Substring(16));
                dbNum1 = 0;
            }
            else if (sourceFormat.Contains("[$-"))
            {
                sb = new StringBuilder(sourceFormat.Substring(15));
            }
            else
            {
                sb = new StringBuilder(sourceFormat.Substring(8));
            }

            // Marks, by section index, the sections whose General was replaced for a numeric
            // value. Those sections skip the half-up rounding and use SetDBNum instead of
            // SetDBNum3. Only four sections have a slot.
            bool[] bDlr = new bool[4];
            int iFind = 0;
            bool bRange = false;
            bool bTab = false;
            int totSectCnt = 0;
            // Sections are split at semicolons that lie outside double quotes. The last list entry
            // holds the rest of the string and is cut back each time a semicolon appears. For
            // "0;-0;@" the list ends as "0", "-0", "@", and totSectCnt is 3, the one-based number
            // of the section holding '@'.
            colCnv.Add(sb.ToString());
            String wkS = sb.ToString();
            int sectBegn = 0;
            int ii;
            for (ii = 0; ii < wkS.Length; ii++)
            {
                if (wkS[ii] == '"')
                {
                    if (bTab == false) { bTab = true; } else { bTab = false; }
                }

                if (bTab == false)
                {
                    if (wkS[ii] == '@') // 文字列の配列の数を登録する
                    {
                        totSectCnt = colCnv.Count;
                    }
                    if (wkS[ii] == ';')
                    {
                        colCnv[colCnv.Count - 1] = wkS.Substring(sectBegn, ii - sectBegn);
                        colCnv.Add(wkS.Substring(ii + 1));
                        sectBegn = ii + 1;
                    }
                }
            }

            // For a numeric value, General becomes the TYPE_GENERAL token when the value has a
            // fraction and "0" when it is whole. For text it becomes "@" when no DBNum conversion
            // applies. Example: 2.5 turns "General" into the token, and 3 turns it into "0".
            for (ii = 0; ii < colCnv.Count; ii++)
            {
                String wfs = colCnv[ii];
                if (wfs.Contains("General"))
                {
                    if (sourceString[0] == '\x01')
                    {
                        bDlr[ii] = true;
                        if ((dblValue - System.Math.Floor(dblValue)) != 0)
                        {
                            colCnv[ii] = wfs.Replace("General", new String('\x0f', 1));
                            bEndDot = true;
                        }
                        else
                        {
                            colCnv[ii] = wfs.Replace("General", "0");
                        }
                    }
                    else if (dbNum1 == 0)
                    {
                        colCnv[ii] = wfs.Replace("General", "@");
                    }
                }

            }

            // idx is the chosen section; -1 means no conditional section has chosen one.
            int idx = -1;

            // Conditions are read only for numeric input whose first section starts with '['.
            // Sections are tested in turn, and the first whose bracketed condition holds wins.
            // "[<=" and "[>=" are checked before "[<" and "[>", because the shorter marker also
            // matches inside the longer one and would test the wrong relation. A section without a
            // condition, such as "[Red]0", is passed over, and when nothing matches the last
            // section is used.
            if ((sb.Length != 0 && colCnv[0].Length != 0)
                && (colCnv[0][0] == '[' && sourceString[0] == '\x01'))
            {
                for (ii = 0; ii < colCnv.Count; ii++)
                {
                    iFind = colCnv[ii].IndexOf("[<=");
                    if (iFind >= 0)
                    {
                        // GetDoubleString reads the number up to the closing bracket, so
                        // "[>=100]#,##0" gives "100". The result overwrites sourceFormat, which
                        // this method does not read again as a format.
                        bRange = true; sourceFormat = GetDoubleString(colCnv[ii].Substring(iFind + 3));
                        if (dblValue <= double.Parse(sourceFormat)) { break; }
                        continue;
                    }

                    iFind = colCnv[ii].IndexOf("[>=");
                    if (iFind >= 0)
                    {
                        bRange = true; sourceFormat = GetDoubleString(colCnv[ii].Substring(iFind + 3));
                        if (dblValue >= double.Parse(sourceFormat)) { break; }
                        continue;
                    }

                    iFind = colCnv[ii].IndexOf("[<");
                    if (iFind >= 0)
                    {
                        bRange = true; sourceFormat = GetDoubleString(colCnv[ii].Substring(iFind + 2));
                        if (dblValue < double.Parse(sourceFormat)) { break; }
                        continue;
                    }

                    iFind = colCnv[ii].IndexOf("[>");
                    if (iFind >= 0)
                    {
                        bRange = true; sourceFormat = GetDoubleString(colCnv[ii].Substring(iFind + 2));
                        if (dblValue > double.Parse(sourceFormat)) { break; }
                        continue;
                    }

                    iFind = colCnv[ii].IndexOf("[=");
                    if (iFind >= 0)
                    {
                        bRange = true; sourceFormat = GetDoubleString(colCnv[ii].Substring(iFind + 2));
                        if (dblValue == double.Parse(sourceFormat)) { break; }
                        continue;
                    }

                }
                // 条件式有り(範囲指定)だけどなかったとき・・・最後の要素
                if (bRange) { idx = ((ii >= colCnv.Count) ? colCnv.Count - 1 : ii); }
            }

            // Without a condition, the usual order applies: section 0 for positive values, 1 for
            // negative, 2 for zero and 3 for text. A missing section falls back to section 0. A
            // numeric flag with nothing after it and a zero value counts as text.
            if (idx == -1) // 条件式の配列が無いとき
            {
                idx = 0; //初期０：値の配列
                if (sourceString[0] == '\x01' && (sourceLength > 1 || absValue != 0))  // 数値データの時
                {
                    if (dblValue < 0) { idx = (colCnv.Count > 1) ? 1 : 0; } // 負数の配列
                    if (dblValue == 0) { idx = (colCnv.Count > 2) ? 2 : 0; } // ゼロの配列
                }
                else
                {
                    // Text goes to the section containing '@', or to section 3 when no section has
                    // one. A short list is padded so that section 3 exists and holds "@", which
                    // shows the text unchanged. Example: "0.00" with text input becomes "0.00",
                    // "", "", "@" with idx 3.
                    idx = (totSectCnt == 0) ? 3 : totSectCnt - 1; // 文字列の配列

                    if (colCnv.Count <= 3)
                    {
                        for (ii = colCnv.Count; ii <= 3; ii++) { colCnv.Add(""); }
                        colCnv[3] = "@";
                    }
                }
            }

            int iDigBefor = 0;
            int iDigAfter = 0;
            int iDigDefault = 0;
            int bStar = 0;

            int eDigCount = -1;
            int ePoit = -1;
            int slashPoint = -1;

            int iDisp = 0;
            bool bLJhan = false;		// パーセント表示
            bool bJihan = false;		// 時刻を含む表示形式
            bool bHasPM = false;		// AM/PM
            bool addColor = false;

            // Both buffers get twenty characters per character of the longer of the value and the
            // section, capped at _MAX_STRING.
            int idNo = Math.Min(Math.Max(sourceLength, colCnv[idx].Length) * 20, _MAX_STRING);
            char[] work = new char[idNo]; // 表示形式を分解して格納する配列

            // iFormatPtn[k] is the start offset in work of token k. Tokens are stored back to
            // back, each followed by '\0', so a token's length is iFormatPtn[k + 1] -
            // iFormatPtn[k] - 1.
            List<int> iFormatPtn = new List<int>();
            iFormatPtn.Add(0);

            // From here on, totSectCnt is reused as a flag that is set when the chosen section
            // contains '@'.
            totSectCnt = 0;
            wkS = colCnv[idx];

            int ni = 0;
            // Each format character is copied to work, and a terminator follows unless the
            // character continues a longer token. Quoted or bracketed text, runs of one date
            // letter, runs of digits starting 1-9, AM/PM and A/P each become one token. So do the
            // pairs that '\\', '*' and '_' form with the next character. Example: "yyyy/m/d"
            // yields "yyyy", "/", "m", "/", "d".
            for (ii = 0; ii < wkS.Length; ii++)
            {
                work[ni] = wkS[ii];
                ni += 1;

                // bStar is non-zero inside quotes or brackets. While it is non-zero, characters
                // are appended without terminators, so the whole literal or bracket stays one
                // token.
                if (wkS[ii] == '"') { if (bStar == 0) { bStar = 1; } else { bStar = 0; } }
                if (wkS[ii] == '[') { bStar += 1; }
                if (wkS[ii] == ']')
                {
                    if (ii + 2 < wkS.Length || ii + 1 >= wkS.Length || wkS[ii + 1] != '"') { bStar -= 1; }
                    // A bracket that closes the whole section ends it. If the brackets held an
                    // elapsed-time code such as [h] or [mm], the section becomes a date/time
                    // section (iDisp = 1).
                    if (bStar == 0 && ii + 1 == wkS.Length)
                    {
                        if (addColor)
                        {
                            iDisp = 1;
                        }
                        work[ni] = '\0'; ni += 1;
                        iFormatPtn.Add(ni);
                        break;
                    }
                }

                Char wwfs;

                // [...]の中を調査
                if (bStar != 0 && ii + 1 < wkS.Length)
                {
                    wwfs = wkS[ii + 1];
                    if (Char.IsLetter(wkS[ii + 1])) { wwfs = Char.ToUpper(wkS[ii + 1]); }
                    if (wwfs == 'H') { bJihan = true; addColor = true; }
                    if ((wwfs == 'M' || wwfs == 'S') && ii + 2 < wkS.Length)
                    {
                        Char wwfs2 = wkS[ii + 2];
                        if (Char.IsLetter(wkS[ii + 2])) { wwfs2 = Char.ToUpper(wkS[ii + 2]); }
                        if (wwfs == 'M' && wwfs2 == 'M') { addColor = true; }
                        if (wwfs == 'M' && wwfs2 == ']') { addColor = true; }
                        if (wwfs == 'S' && wwfs2 == 'S') { addColor = true; }
                        if (wwfs == 'S' && wwfs2 == ']') { addColor = true; }
                    }
                    continue;
                }

                Char wwws = wkS[ii];
                if (Char.IsLetter(wkS[ii])) { wwws = Char.ToUpper(wkS[ii]); }

                if (wwws == '@') { totSectCnt = 1; }
                if (wwws == ',') { bFormat = true; }
                if (wwws == '%') { bLJhan = true; }
                // ePoit, slashPoint and eDigCount hold the token index of the decimal point, the
                // fraction slash and the exponent marker. Later steps split the token list around
                // these indexes.
                if (wwws == '.') { ePoit = iFormatPtn.Count - 1; } // 小数点の位置
                if (wwws == '/') { slashPoint = iFormatPtn.Count - 1; } // 分数の位置
                if (wwws == 'E') { eDigCount = iFormatPtn.Count - 1; } // 指数の位置
                // iDisp becomes -1 at the first digit placeholder unless a date code has already
                // set it to 1. From then on, date letters are not recognized, so "0.0E+0" is not
                // read as a date.
                if (wwws == '0' || wwws == '?' || wwws == '#') { iDisp = (iDisp != 0) ? iDisp : -1; }
                // A digit 1-9 absorbs the digits that follow it into one token, so a fixed
                // denominator such as "/16" yields the token "16". The index steps back one
                // because the for loop advances it again.
                if (wwws >= '1' && wwws <= '9')
                {
                    ii += 1;
                    while (ii < wkS.Length)
                    {
                        if (wkS[ii] < '0' || wkS[ii] > '9') { break; }
                        work[ni] = wkS[ii];
                        ni += 1;
                        ii += 1;
                    }
                    ii -= 1;
                }

                // AM/PM, A/P
                if (wwws == 'A' && ii + 1 < wkS.Length)
                {
                    wwfs = wkS[ii + 1];
                    if (Char.IsLetter(wkS[ii + 1])) { wwfs = Char.ToUpper(wkS[ii + 1]); }
                    if (wwfs == 'M' && ii + 4 < wkS.Length)
                    {
                        if (wkS[ii + 2] == '/' && Char.ToUpper(wkS[ii + 3]) == 'P' && Char.ToUpper(wkS[ii + 4]) == 'M')
                        {
                            work[ni++] = wkS[++ii];
                            work[ni++] = wkS[++ii];
                            work[ni++] = wkS[++ii];
                            work[ni++] = wkS[++ii];
                            bHasPM = true;
                        }
                    }
                    else if (wwfs == '/' && ii + 2 < wkS.Length)
                    {
                        Char wwfs2 = wkS[ii + 2];
                        if (Char.IsLetter(wkS[ii + 2])) { wwfs2 = Char.ToUpper(wkS[ii + 2]); }
                        if (wwfs2 == 'P')
                        {
                            work[ni++] = wkS[++ii];
                            work[ni++] = wkS[++ii];
                            bHasPM = true;
                        }
                    }
                    if (wwws == wwfs) { continue; }
                }

                if (iDisp >= 0)
                {
                    if (wwws == 'H') { bJihan = true; }
                    // An 'm' means minutes, not months, when an hour code was seen since the last
                    // minute run (bJihan). It also means minutes when an 's' comes before the next
                    // y, d or h. Example: the m's in "h:mm" and in "mm:ss" become minutes, while
                    // the m in "yyyy/m/d" stays a month.
                    if (wwws == 'M')
                    {
                        string wkM = wkS.Substring(ii + 1);
                        Char wxwws;
                        for (int jj = 0; jj < wkM.Length; jj++)
                        {
                            wxwws = wkM[jj];
                            if (Char.IsLetter(wkM[jj])) { wxwws = Char.ToUpper(wkM[jj]); }
                            if (wxwws == 'Y') { break; }
                            if (wxwws == 'D') { break; }
                            if (wxwws == 'H') { break; }
                            if (wxwws == 'S') { bJihan = true; break; }
                        }
                        if (bJihan)
                        {
                            wwws = 'N';
                            // The 'M' already copied is taken back so the run can be rewritten as
                            // 'N's, which the assembly loop prints as minutes. ii is left on the
                            // last 'm' for the checks that follow.
                            ni -= 1;
                            while (ii < wkS.Length)
                            {
                                wwfs = wkS[ii];
                                if (Char.IsLetter(wkS[ii])) { wwfs = Char.ToUpper(wkS[ii]); }
                                if (wwfs != 'M') { break; }
                                work[ni++] = wwws;
                                ii += 1;
                            }
                            bJihan = false;
                            ii -= 1;
                        }
                    }
                    // A date letter switches the section to date mode. It also joins the next
                    // identical letter into the same token, so "yyyy" is one four-character token.
                    if (wwws == 'G' || wwws == 'E' || wwws == 'N' || wwws == 'Y' || wwws == 'M' || wwws == 'D' || wwws == 'H' || wwws == 'S')
                    {
                        iDisp = 1;
                        if (ii + 1 < wkS.Length)
                        {
                            wwfs = wkS[ii + 1];
                            if (Char.IsLetter(wkS[ii + 1])) { wwfs = Char.ToUpper(wkS[ii + 1]); }
                            if (wwws == wwfs) { continue; }
                        }
                    }
                    // In date mode, a run of '0' is fractional seconds. Its length is counted in
                    // DigitDisplayMilliSecond, and the run is kept as one token.
                    if (wwws == '0' && iDisp >= 1)
                    {
                        formatDateTime.DigitDisplayMilliSecond += 1;
                        if (ii + 1 < wkS.Length)
                        {
                            wwfs = wkS[ii + 1];
                            if (wwws == wwfs) { continue; }
                        }
                    }
                }
                else if (wwws == 'E')
                {
                    continue;
                }

                // '\\', '*' and '_' get no terminator here, so each forms a two-character token
                // with the character that follows.
                if (wkS[ii] != '\\' && wkS[ii] != '*' && wkS[ii] != '_')
                {
                    work[ni++] = '\0';
                    iFormatPtn.Add(ni);
                }

            }

            // A sentinel follows the last terminator. With it, the last real token has index
            // iFormatPtn.Count - 3, and a section that produced no token leaves Count at 2.
            iFormatPtn.Add(wkS.Length);

            int fractionDigit = 0;
            int dbl = 0;
            int gcd = 0;
            int molecule = 0;
            int e = 0;
            int len = 0;

            // For a fraction, placeholder tokens counted back from the slash give the numerator,
            // and ePoit moves to the numerator's first token. The placeholders before that are the
            // integer digits. For "# ??/??" the numerator is two tokens, iDigBefor is 1, and
            // fractionDigit becomes 2.
            if (iDisp != 1 && slashPoint != -1) //分数だったら
            {
                ni = slashPoint - 1;

                // 分子の桁を取得
                while (ni >= 0)
                {
                    if (work[iFormatPtn[ni]] != '0' && work[iFormatPtn[ni]] != '#' && work[iFormatPtn[ni]] != '?')
                    {
                        break;
                    }
                    dbl += 1;
                    ni -= 1;
                }
                ePoit = ni + 1;

                // 整数部の桁を取得
                while (ni >= 0)
                {
                    if (work[iFormatPtn[ni]] == '0' || work[iFormatPtn[ni]] == '?' || work[iFormatPtn[ni]] == '#') { iDigBefor += 1; }
                    ni -= 1;
                }

                // 分母の桁を取得
                for (ni = slashPoint + 1; ni < iFormatPtn.Count - 1; ni++)
                {
                    // A literal number after the slash fixes the denominator: gcd holds that
                    // number and fractionDigit its digit count. Otherwise fractionDigit counts the
                    // placeholders, which limits the denominators GetFraction may try.
                    if (work[iFormatPtn[ni]] >= '1' && work[iFormatPtn[ni]] <= '9')
                    { // 分母が固定で指定されている
                        string wkdmy = new String(work, iFormatPtn[ni], iFormatPtn[ni + 1] - iFormatPtn[ni]);
                        gcd = int.Parse(wkdmy);
                        fractionDigit = iFormatPtn[ni + 1] - iFormatPtn[ni];
                        break;
                    }
                    if (work[iFormatPtn[ni]] != '0' && work[iFormatPtn[ni]] != '?' && work[iFormatPtn[ni]] != '#')
                    { break; }
                    fractionDigit += 1;
                }

                // Only the magnitude of the fractional part is turned into a fraction. The sign
                // and the whole part are shown by the integer tokens.
                double wwDData = 0;
                if (dblValue >= 0) { wwDData = dblValue - Math.Floor(dblValue); }
                else { wwDData = -(dblValue-Math.Ceiling(dblValue)); }

                // With a fixed denominator, the numerator is rounded half-up. Example: "# ?/8"
                // with 2.3 gives 8 * 0.3 + 0.5 = 2.9, so molecule is 2 and the value shows as 2
                // 2/8.
                if (gcd != 0) // 分母が固定で指定されているとき
                {
                    molecule = (int)(gcd * wwDData + 0.5);
                }
                else if (fractionDigit >= 1 && fractionDigit <= 3)
                {
                    GetFraction(wwDData, fractionDigit, ref gcd, ref molecule);
                }
                else
                {
                    // Four or more denominator digits: the value is rounded to that many decimals,
                    // scaled by 10^n * 100 and reduced by the GCD. With n = 4 and 0.25, gcd =
                    // 250000, which reduces with 1000000 by 250000, so it shows 1/4.
                    int denom = (int)Math.Pow(10, fractionDigit) * 100;
                    wwDData += Math.Pow(10, -fractionDigit) * 0.5;
                    if (wwDData > Math.Pow(10, -fractionDigit))
                    {
                        gcd = (int)(wwDData * Math.Pow(10, fractionDigit)) * 100;
                        e = GetGCD(gcd, denom);
                        if (e != 0)
                        {
                            molecule = gcd / e;
                            gcd = denom / e;
                        }
                        if (denom == gcd * 100)
                        {
                            molecule -= 1;
                            gcd -= 1;
                            e = GetGCD(gcd, molecule);
                            if (e != 0)
                            {
                                molecule /= e;
                                gcd /= e;
                            }
                        }
                    }
                }
            }
            else if (iDisp == 1)  // 日付変数なら
            {
                // For a date section, SetDate fills the calendar fields from the serial. If it
                // fails, bBirth stops the assembly loop at once, leaving only the flag. The
                // numeric markers are cleared so no fraction, exponent or percent step applies.
                if (!formatDateTime.SetDate(dblValue))
                {
                    bBirth = true;  // Dateオブジェクトのエラー
                }
                slashPoint = -1;
                ePoit = -1;
                eDigCount = -1;
                bLJhan = false;
            }
            else
            {
                //iDigAfter 小数点以下
                //iDigBefor 小数点以上
                e = 0;
                // Tokens are scanned right to left to count integer digits (iDigBefor) and
                // decimals (iDigAfter). Digits already counted when an exponent marker is reached
                // become iDigDefault, the exponent width. Each comma met before any digit divides
                // by 1000, so "#,##0," shows 1234567 as 1,235, while an inner comma only acts as
                // the separator flag.
                for (ni = iFormatPtn.Count - 3; ni >= 0; ni--)
                {
                    if (work[iFormatPtn[ni]] == ',' && iDigAfter == 0 && iDigBefor == 0) { e += 1; } // 末尾の , は1000単位
                    if (work[iFormatPtn[ni]] == 'E' || work[iFormatPtn[ni]] == 'e')
                    {
                        iDigDefault = iDigAfter;
                        iDigBefor = iDigAfter = 0;
                    }
                    if (work[iFormatPtn[ni]] == '0' || work[iFormatPtn[ni]] == '#' || work[iFormatPtn[ni]] == '?')
                    {
                        if (ePoit != -1 && ni > ePoit)
                        {
                            iDigAfter += 1;
                        }
                        else
                        {
                            iDigBefor += 1;
                        }
                    }
                }
                if (e != 0) { dblValue /= Math.Pow(1000, e); }
            }

            // Percent formats show the value times 100; for example, 0.125 with "0.0%" becomes
            // 12.5.
            if (bLJhan){dblValue *= 100; }

            // Half a unit of the last shown place is added away from zero, because later steps
            // only truncate. Example: 1.5 with "0" becomes 2.0 and shows as 2, and -1.5 shows as
            // -2. Fractions, exponents, empty sections and sections made from General skip this
            // step.
            if (dblValue != 0
                 && idx != totSectCnt - 1 && slashPoint == -1 && eDigCount == -1
                 && sourceString[0] == '\x01' && iFormatPtn.Count > 2
                 && bDlr[idx] == false)
            {
                dblValue = (dblValue + (Math.Pow(0.1, iDigAfter) * ((dblValue >= 0) ? 0.5 : -0.5)));
            }

            // A negative value that landed in its own section without conditions is shown as its
            // magnitude, because that section writes its own sign or brackets. Example: -5 with
            // "0;(0)" gives "(5)".
            if (bRange == false && idx == 1)
            {
                dblValue = -dblValue;
            }

            // key is the value in scientific notation with the last mantissa digit dropped.
            // "{0:e12}" of 123 is "1.230000000000e+002"; removing index 13 (14 when a minus sign
            // shifts it) leaves 11 decimals, or 14 decimals with doubleMode. wYear is the
            // exponent, 2 here, and an exponent beyond ±99 is read as 0.
            StringBuilder key = null;
            if (doubleMode == false)
            {
                key = new StringBuilder(string.Format("{0:e12}", dblValue));
                if (dblValue < 0) { key = key.Remove(14, 1); } else { key = key.Remove(13, 1); }
            }
            else
            {
                key = new StringBuilder(string.Format("{0:e15}", dblValue));
                if (dblValue < 0) { key = key.Remove(17, 1); } else { key = key.Remove(16, 1); }
            }

            e = key.ToString().IndexOf("e") + 1;
            int wYear;
            int.TryParse(key.ToString().Substring(e), out wYear);
            if (wYear > 99 || wYear < -99) { wYear = 0; }

            int wKey = 0;
            // For engineering notation, the exponent is floored to a multiple of the integer
            // placeholder count, and the remainder stays in wYear as the decimal shift. With
            // "##0.0E+0" and 12345, exponent 4 gives wKey 3 and wYear 1; after rounding at the
            // shown decimal the mantissa prints as 12.3. Exponent -4 gives wKey -6 and wYear 2.
            if (eDigCount != -1)
            {
                wKey = ((wYear >= 0) ? wYear : wYear - (iDigBefor - 1)) / iDigBefor * iDigBefor;
                wYear = wYear - wKey;

                if (dblValue != 0)
                {
                    dblValue += (Math.Pow(10, wKey - iDigAfter) * ((dblValue >= 0) ? 0.5 : -0.5));
                }

                key = new StringBuilder(string.Format("{0:e12}", dblValue));
            }

            // A section without tokens shows a number in general style. Text, or a zero value
            // outside the first section, gives an empty string. Exponents above 10 use "E5" and
            // below -6 use "E3", with the first exponent digit removed, so 1.5e12 shows as
            // "1.50000E+12".
            if (iFormatPtn.Count == 2 && dbNum1 == 0)
            {
                if (sourceString[0] != '\x01' || (absValue == 0 && idx != 0)) { return ""; }
                if (wYear > 10 || wYear < -6)
                {
                    if (wYear > 10) { key = new StringBuilder(string.Format("{0:E5}", dblValue)); }
                    if (wYear < -6) { key = new StringBuilder(string.Format("{0:E3}", dblValue)); }
                    e = key.ToString().IndexOf("E");
                    if (e >= 0) { key = key.Remove(e + 2, 1); }
                    key = key.Insert(0, new string('\x01', 1));
                    return key.ToString();
                }
            }

            // 仮数部の末尾の0を取り除く
            e = key.ToString().IndexOf("e");
            ni = e - 1;
            while (key[ni] == '0') { ni -= 1; }
            if (key[ni] == '.') { ni += 1; }
            e = key.ToString().IndexOf(".");
            key = key.Remove(ni + 1, key.Length - (ni + 1));
            if (iDigAfter == 0 && key[key.Length - 1] == '0') { key = new StringBuilder(key.ToString().Substring(0, key.Length - 1)); }
            key = key.Remove(e, 1);

            // 指数に従って小数点を付け直す
            if (wYear >= 0)
            {
                int keyLen = key.Length;
                int wx = 0;
                if (key[0] != '-') { wx = 0; } else { wx = 1; }
                if (keyLen - wx <= wYear + 1)
                {
                    char[] wkk = new char[keyLen + (wYear - keyLen + 2) + wx];
                    key.CopyTo(0, wkk, 0, key.Length);
                    for (ii = 0; ii < (wYear - keyLen + 2 + wx); ii++)
                    {
                        wkk[keyLen + ii] = '0';
                    }
                    key = new StringBuilder(new string(wkk, 0, wYear + 2 + wx));
                }

                int wy = 0;
                if (key[0] != '-') { wy = wYear + 1; } else { wy = wYear + 2; }
                key = key.Insert(wy, ".");
            }
            else
            {
                int wx;
                if (dblValue < 0) { wx = 1; } else { wx = 0; }
                key = key.Insert(wx, new string('0', -wYear + 1));
                key = key.Remove(wx + 1, 1);
                key = key.Insert(wx + 1, ".");
            }

            // Decimals beyond the format's count are cut, since rounding already happened, and
            // trailing zeros after the point are removed. "150.0" with "0.00" becomes "150.", and
            // the zero tokens write the missing decimals later.
            if (iDigAfter != 0)
            {
                e = key.ToString().IndexOf(".");
                if (e >= 0)
                {
                    if (key.Length > e + iDigAfter + 1)
                    {
                        key = key.Remove(e + iDigAfter + 1, key.Length - (e + iDigAfter + 1));
                    }
                    ni = key.Length - 1;
                    while (key[ni] == '0' && ni > e) { key = key.Remove(ni, key.Length - ni); ni -= 1; }
                }
            }

            // For a numeric value in a section without tokens, a ".0" tail is removed. The digits
            // are returned behind the numeric flag, converted to kanji or full-width when a DBNum
            // tag was present.
            if (sourceString[0] == '\x01' && iFormatPtn.Count == 2)
            {
                e = key.ToString().LastIndexOf(".0");
                if (e == key.Length - 2) { key = key.Remove(e, key.Length - e); }


                ni = 0;
                char[] wkk = new char[128];
                wkk[ni++] = '\x01';	// 数値の判定フラグ
                // A non-zero format number whose chosen section is empty returns the flag alone,
                // so nothing is shown.
                if (formatNo != 0 && colCnv[idx] == "") { return new string(wkk, 0, ni); }
                int wi = dbNum1;
                switch (wi)
                {
                    case 1:
                    case 2:
                        if (!bDlr[idx])
                        {
                            key = new StringBuilder(SetDBNum3(key.ToString(), dbNum1));
                        }
                        else
                        {
                            key = new StringBuilder(SetDBNum(key.ToString(), dblValue, dbNum1));
                        }
                        break;
                    case 3:
                        if (key[ni] == '\x01')
                        {
                            key = new StringBuilder(SetDBNum3(key.ToString().Substring(ni), dbNum1));
                        }
                        else
                        {

                            key = new StringBuilder(SetDBNum(key.ToString(), dblValue, dbNum1));
                        }
                        break;
                }
                return new string(wkk, 0, ni) + key.ToString();
            }

            // wOption counts the integer digits written so far, which drives the thousands
            // separators. fOption makes the weekday shift of dblValue happen only once. wDisp is
            // filled from its end as ni moves left, and ggno indexes the last integer digit of
            // wKeyW, moving left as digits are used.
            int wOption = 0;
            bool fOption = false;

            string wKeyW = key.ToString();
            int ggno = key.ToString().IndexOf(".") - 1;

            char[] wDisp = new char[idNo];
            ni = idNo - 1;

            // 整数部（または日付）を後ろから組み立てる
            e = iFormatPtn.Count - 3;
            if (eDigCount != -1) { e = eDigCount - 1; }
            if (ePoit != -1) { e = ePoit - 1; }
            if (iDisp == 1) { ggno = -1; }
            string wfKeyW;
            string wNumStr;
            string wKeyStr;
            ii = e;
            // This is the right-to-left pass over the tokens. Each case writes its text so that
            // the text ends at ni, and the shared ni -= 1 at the bottom moves left of it. A case
            // that writes nothing adds one to ni to cancel that step.
            while (ii >= 0)
            {
                bool wdExists = false;
                if (bBirth) { break; }

                Char wwws = work[iFormatPtn[ii]];
                if (Char.IsLetter(work[iFormatPtn[ii]])) { wwws = Char.ToUpper(work[iFormatPtn[ii]]); }

                switch (wwws)
                {
                    // A '?' shows a digit while digits remain and a space after that. Example: 5
                    // with "??0" gives "  5", keeping the width.
                    case '?':
                        if (ggno >= 0 && ggno != wKeyW.Length)
                        {
                            wdExists = true;
                        }
                        else
                        {
                            wDisp[ni] = ' ';
                            wOption += 1;
                        }
                        break;
                    // An '@' receives either the number's digits (without a ".0" tail) or the
                    // whole source text.
                    case '@':
                        if (sourceString[0] == '\x01' && (sourceLength > 1 || absValue != 0))
                        {
                            e = key.ToString().LastIndexOf(".0");
                            if (e == key.Length - 2) { key = key.Remove(e, key.Length - e); }
                            ni -= key.Length - 1;
                            Array.Copy(key.ToString().ToCharArray(), 0, wDisp, ni, key.Length);
                        }
                        else
                        {
                            ni -= (sourceString.Length - 1);
                            Array.Copy(sourceString.ToCharArray(), 0, wDisp, ni, sourceString.Length);
                        }
                        break;
                    // For "aaa" and "aaaa", the serial is first shifted once: down one day when a
                    // positive value's fraction is below 0.5, and up one day when a negative
                    // value's fraction is above -0.5. The weekday index is the whole part modulo
                    // 7, made non-negative. Example: 10.2 becomes 9.2, and 9 % 7 = 2.
                    case 'A':
                        {
                            Char wwfs;
                            if (Char.IsLetter(work[iFormatPtn[ii] + 1])) { wwfs = Char.ToUpper(work[iFormatPtn[ii] + 1]); } else { wwfs = work[iFormatPtn[ii] + 1]; }
                            if (wwfs == 'A')
                            {
                                string dispChar = null;
                                Char chkChar;
                                if (Char.IsLetter(work[iFormatPtn[ii] + 2])) { chkChar = Char.ToUpper(work[iFormatPtn[ii] + 2]); } else { chkChar = work[iFormatPtn[ii] + 2]; }
                                if (chkChar == 'A')
                                {
                                    Char chkChar2;
                                    if (Char.IsLetter(work[iFormatPtn[ii] + 3])) { chkChar2 = Char.ToUpper(work[iFormatPtn[ii] + 3]); }
                                    else { chkChar2 = work[iFormatPtn[ii] + 3]; }

                                    if (dblValue != 0 && !fOption)
                                    {
                                        double wx = dblValue - (long)dblValue;
                                        if (dblValue > 0)
                                        {
                                            if (wx < 0.5) { dblValue -= 1; }
                                        }
                                        else
                                        {
                                            if (wx > -0.5) { dblValue += 1; }
                                        }
                                        fOption = true;
                                    }
                                    e = (int)dblValue % 7;
                                    if (e < 0) { e += 7; }
                                    if (chkChar2 == 'A')
                                    {
                                        dispChar = FormatDateTime.longWeek[e];
                                    }
                                    else
                                    {
                                        dispChar = FormatDateTime.shortWeek[e];
                                    }
                                }
                                if (dispChar != null)
                                {
                                    ni -= (dispChar.Length - 1);
                                    Array.Copy(dispChar.ToCharArray(), 0, wDisp, ni, dispChar.Length);
                                }
                                else
                                {
                                    len = iFormatPtn[ii + 1] - iFormatPtn[ii] - 1;
                                    ni -= len;
                                    Array.Copy(work, iFormatPtn[ii], wDisp, ni, len);
                                }
                            }
                            else
                            {
                                // Before noon, the first marker of an AM/PM or A/P token is copied
                                // ("AM" or "A"). From noon on, the part after the slash is copied
                                // ("PM" or "P"). Example: hour 15 with "AM/PM" copies two
                                // characters starting three past the token start.
                                e = iFormatPtn[ii];
                                len = 1;
                                if (formatDateTime.internalHour < 12)
                                {
                                    if (work[iFormatPtn[ii] + 1] != '/') { len = 2; }
                                }
                                else
                                {
                                    if (work[iFormatPtn[ii] + 1] != '/') { len = 2; }
                                    e = e + (len + 1);
                                }
                                ni = ni - (len - 1);
                                Array.Copy(work, e, wDisp, ni, len);

                            }
                        }
                        break;
                    // 'd' is the day without padding and "dd" the day in two digits. "ddd" and
                    // longer runs give an English weekday abbreviation or full name, using the
                    // same modulo-7 index as the 'a' tokens. Only the numeric forms go through
                    // DBNum conversion.
                    case 'D':
                        {
                            if (dblValue != 0 && !fOption)
                            {
                                double wx = dblValue - (long)dblValue;
                                if (dblValue > 0)
                                {
                                    if (wx < 0.5) { dblValue -= 1; }
                                }
                                else
                                {
                                    if (wx > -0.5) { dblValue += 1; }
                                }
                                fOption = true;
                            }
                            len = iFormatPtn[ii + 1] - iFormatPtn[ii] - 1;
                            e = (int)dblValue % 7;
                            if (e < 0) { e += 7; }
                            switch (len)
                            {
                                case 1:
                                    wfKeyW = formatDateTime.internalDay.ToString();
                                    break;
                                case 2:
                                    wfKeyW = string.Format("{0:D2}", formatDateTime.internalDay);
                                    break;
                                case 3:
                                    wfKeyW = FormatDateTime.shortWeekAlpha[e];
                                    break;
                                default:
                                    wfKeyW = FormatDateTime.longWeekAlpha[e];
                                    break;
                            }
                            if (len < 3)
                            {
                                switch (dbNum1)
                                {
                                    case 1:
                                    case 2:
                                        wNumStr = SetDBNum(wfKeyW, formatDateTime.internalDay, dbNum1);
                                        break;
                                    case 3:
                                        wNumStr = SetDBNum3(wfKeyW, 0);
                                        break;
                                    default:
                                        wNumStr = wfKeyW;
                                        break;
                                }
                            }
                            else
                            {
                                wNumStr = wfKeyW;
                            }
                            ni = ni - (wNumStr.Length - 1);
                            Array.Copy(wNumStr.ToCharArray(), 0, wDisp, ni, wNumStr.Length);
                        }
                        break;
                    // In date mode, 'e' prints the era year from GetWareki. A single 'e' gives the
                    // plain number, and a longer run pads it to two digits.
                    case 'E':
                        if (iDisp != 1) { ni = iFormatPtn[ii]; break; }
                        if (iFormatPtn[ii + 1] - iFormatPtn[ii] - 1 == 1)
                        {
                            wfKeyW = formatDateTime.GetWareki().ToString();
                        }
                        else
                        {
                            wfKeyW = string.Format("{0:D2}", formatDateTime.GetWareki());
                        }
                        switch (dbNum1)
                        {
                            case 1:
                            case 2:
                                wNumStr = SetDBNum(wfKeyW, formatDateTime.GetWareki(), dbNum1);
                                break;
                            case 3:
                                wNumStr = SetDBNum3(wfKeyW, dbNum1);
                                break;
                            default:
                                wNumStr = wfKeyW;
                                break;
                        }

                        if (bJapan && (formatDateTime.GetWareki() == 1)) { wNumStr = "元"; }

                        ni = ni - (wNumStr.Length - 1);
                        Array.Copy(wNumStr.ToCharArray(), 0, wDisp, ni, wNumStr.Length);
                        break;
                    // 'g' tokens print the era name from GetNengo, chosen by the token's length.
                    // When a year token directly follows, the pass has already written that year
                    // to the right; the code steps over it and overwrites it with the era year. So
                    // "ggy" shows the era year, with one or two digits decided by the length of
                    // the 'g' run.
                    case 'G':
                        {
                            Char wwfs;
                            if (Char.IsLetter(work[iFormatPtn[ii + 1]])) { wwfs = Char.ToUpper(work[iFormatPtn[ii + 1]]); } else { wwfs = work[iFormatPtn[ii + 1]]; }
                            if (wwfs == 'Y')
                            {
                                len = iFormatPtn[ii + 2] - iFormatPtn[ii + 1] - 1;
                                int wYY;
                                if (len <= 2)
                                {
                                    wYY = formatDateTime.internalYear % 100;
                                    wfKeyW = string.Format("{0:D2}", wYY);
                                }
                                else
                                {
                                    wYY = formatDateTime.internalYear;
                                    wfKeyW = string.Format("{0:D2}", wYY);
                                }
                                switch (dbNum1)
                                {
                                    case 1:
                                    case 2:
                                        wNumStr = SetDBNum3(wfKeyW, dbNum1);
                                        break;
                                    case 3:
                                        wNumStr = SetDBNum3(wfKeyW, 0);
                                        break;
                                    default:
                                        wNumStr = wfKeyW;
                                        break;
                                }
                                ni += wNumStr.Length;
                                if (iFormatPtn[ii + 1] - iFormatPtn[ii] - 1 == 1)
                                {
                                    wfKeyW = formatDateTime.GetWareki().ToString();
                                }
                                else
                                {
                                    wfKeyW = string.Format("{0:D2}", formatDateTime.GetWareki());
                                }
                                switch (dbNum1)
                                {
                                    case 1:
                                    case 2:
                                        wNumStr = SetDBNum(wfKeyW, formatDateTime.GetWareki(), dbNum1);
                                        break;
                                    case 3:
                                        wNumStr = SetDBNum3(wfKeyW, dbNum1);
                                        break;
                                    default:
                                        wNumStr = wfKeyW;
                                        break;
                                }

                                if (bJapan && (formatDateTime.GetWareki() == 1)) { wNumStr = "元"; }

                                ni = ni - (wNumStr.Length - 1);
                                Array.Copy(wNumStr.ToCharArray(), 0, wDisp, ni, wNumStr.Length);
                                ni -= 1;
                            }

                            wKeyStr = formatDateTime.GetNengo(iFormatPtn[ii + 1] - iFormatPtn[ii] - 1);
                            ni = ni - (wKeyStr.Length - 1);
                            Array.Copy(wKeyStr.ToCharArray(), 0, wDisp, ni, wKeyStr.Length);
                        }
                        break;
                    // With AM/PM present, hours are shown as 1-12: 0 becomes 12, 13 to 23 drop by
                    // 12, and 12 stays 12.
                    case 'H':
                        {
                            int hh = formatDateTime.internalHour;
                            if (bHasPM)
                            {
                                if (hh < 12)
                                {
                                    hh = (hh == 0) ? 12 : hh;
                                }
                                else
                                {
                                    hh = (hh < 12) ? hh : ((hh != 12) ? hh - 12 : 12);
                                }
                            }
                            if (iFormatPtn[ii + 1] - iFormatPtn[ii] - 1 == 1)
                            {
                                wfKeyW = hh.ToString();
                            }
                            else
                            {
                                wfKeyW = string.Format("{0:D2}", hh);
                            }
                            switch (dbNum1)
                            {
                                case 1:
                                case 2:
                                    wNumStr = SetDBNum(wfKeyW, hh, dbNum1);
                                    break;
                                case 3:
                                    wNumStr = SetDBNum3(wfKeyW, dbNum1);
                                    break;
                                default:
                                    wNumStr = wfKeyW;
                                    break;
                            }
                            ni = ni - (wNumStr.Length - 1);
                            Array.Copy(wNumStr.ToCharArray(), 0, wDisp, ni, wNumStr.Length);
                        }
                        break;
                    // "m" and "mm" give the numeric month, "mmm" the short name and "mmmmm" the
                    // very short name. "mmmm" and runs longer than five give the full name. Name
                    // lookups use internalMonth - 1.
                    case 'M':
                        len = iFormatPtn[ii + 1] - iFormatPtn[ii] - 1;
                        switch (len)
                        {
                            case 1:
                                wfKeyW = formatDateTime.internalMonth.ToString();
                                break;
                            case 2:
                                wfKeyW = string.Format("{0:D2}", formatDateTime.internalMonth);
                                break;
                            case 3:
                                wfKeyW = FormatDateTime.shortMonth[formatDateTime.internalMonth - 1];
                                break;
                            case 5:
                                wfKeyW = FormatDateTime.veryShortMonth[formatDateTime.internalMonth - 1];
                                break;
                            default:
                                wfKeyW = FormatDateTime.normalMonth[formatDateTime.internalMonth - 1];
                                break;
                        }
                        if (len < 3)
                        {
                            switch (dbNum1)
                            {
                                case 1:
                                case 2:
                                    wNumStr = SetDBNum(wfKeyW, formatDateTime.internalMonth, dbNum1);
                                    break;
                                case 3:
                                    wNumStr = SetDBNum3(wfKeyW, 0);
                                    break;
                                default:
                                    wNumStr = wfKeyW;
                                    break;
                            }
                        }
                        else
                        {
                            wNumStr = wfKeyW;
                        }
                        ni = ni - (wNumStr.Length - 1);
                        Array.Copy(wNumStr.ToCharArray(), 0, wDisp, ni, wNumStr.Length);
                        break;
                    // 'N' prints minutes; these are 'm' runs renamed during tokenizing.
                    case 'N':
                        if (iFormatPtn[ii + 1] - iFormatPtn[ii] - 1 == 1)
                        {
                            wfKeyW = formatDateTime.internalMinute.ToString();
                        }
                        else
                        {
                            wfKeyW = string.Format("{0:D2}", formatDateTime.internalMinute);
                        }
                        switch (dbNum1)
                        {
                            case 1:
                            case 2:
                                wNumStr = SetDBNum(wfKeyW, formatDateTime.internalMinute, dbNum1);
                                break;
                            case 3:
                                wNumStr = SetDBNum3(wfKeyW, dbNum1);
                                break;
                            default:
                                wNumStr = wfKeyW;
                                break;
                        }
                        ni = ni - (wNumStr.Length - 1);
                        Array.Copy(wNumStr.ToCharArray(), 0, wDisp, ni, wNumStr.Length);
                        break;
                    // A run of one or two 'y' gives the last two digits, zero-padded, and a longer
                    // run gives the full year. DBNum years are converted digit by digit through
                    // SetDBNum3, never in place-value form.
                    case 'Y':
                        {
                            len = iFormatPtn[ii + 1] - iFormatPtn[ii] - 1;
                            int wYY;
                            if (len <= 2)
                            {
                                wYY = formatDateTime.internalYear % 100;
                                wfKeyW = string.Format("{0:D2}", wYY);
                            }
                            else
                            {
                                wYY = formatDateTime.internalYear;
                                wfKeyW = string.Format("{0:D2}", wYY);
                            }
                            switch (dbNum1)
                            {
                                case 1:
                                case 2:
                                    wNumStr = SetDBNum3(wfKeyW, dbNum1);
                                    break;
                                case 3:
                                    wNumStr = SetDBNum3(wfKeyW, 0);
                                    break;
                                default:
                                    wNumStr = wfKeyW;
                                    break;
                            }
                            ni = ni - (wNumStr.Length - 1);
                            Array.Copy(wNumStr.ToCharArray(), 0, wDisp, ni, wNumStr.Length);
                        }
                        break;
                    case 'S':
                        if (iFormatPtn[ii + 1] - iFormatPtn[ii] - 1 == 1)
                        {
                            wfKeyW = formatDateTime.internalSecond.ToString();
                        }
                        else
                        {
                            wfKeyW = string.Format("{0:D2}", formatDateTime.internalSecond);
                        }
                        switch (dbNum1)
                        {
                            case 1:
                            case 2:
                                wNumStr = SetDBNum(wfKeyW, formatDateTime.internalSecond, dbNum1);
                                break;
                            case 3:
                                wNumStr = SetDBNum3(wfKeyW, dbNum1);
                                break;
                            default:
                                wNumStr = wfKeyW;
                                break;
                        }
                        ni = ni - (wNumStr.Length - 1);
                        Array.Copy(wNumStr.ToCharArray(), 0, wDisp, ni, wNumStr.Length);
                        break;
                    case '-':
                        wDisp[ni] = '-';
                        break;
                    case '_':
                        wDisp[ni] = ' ';
                        bSpace = true;
                        break;
                    // A quoted literal is copied without its quotes. A token of length len holds
                    // len - 2 text characters, and ni moves left by len - 3 so that the text ends
                    // at the current position.
                    case '"':
                        len = iFormatPtn[ii + 1] - iFormatPtn[ii] - 1;
                        ni = ni - (len - 3);
                        Array.Copy(work, iFormatPtn[ii] + 1, wDisp, ni, len - 2);
                        break;
                    // In date mode, a '0' run shows fractional seconds: one digit gives tenths,
                    // two give hundredths, and more give milliseconds. In a number, '0' shows a
                    // digit while one remains and a literal zero after that.
                    case '0':
                        if (iDisp == 1)
                        {
                            switch (iFormatPtn[ii + 1] - iFormatPtn[ii] - 1)
                            {
                                case 1:
                                    wfKeyW = (formatDateTime.internalMilliSecond / 100).ToString();
                                    break;
                                case 2:
                                    wfKeyW = string.Format("{0:D2}", formatDateTime.internalMilliSecond / 10);
                                    break;
                                default:
                                    wfKeyW = string.Format("{0:D3}", formatDateTime.internalMilliSecond);
                                    break;
                            }
                            wNumStr = wfKeyW;
                            ni = ni - (wNumStr.Length - 1);
                            Array.Copy(wNumStr.ToCharArray(), 0, wDisp, ni, wNumStr.Length);
                        }
                        else
                        {
                            if (ggno >= 0 && ggno != wKeyW.Length)
                            {
                                wdExists = true;
                            }
                            else
                            {
                                wDisp[ni] = '0';
                            }
                        }
                        break;
                    // The token that replaced General copies the whole number string, sign and
                    // decimals included.
                    case (char)TYPE_GENERAL:
                        len = wKeyW.Length - 1;
                        while (len >= 0)
                        {
                            wDisp[ni--] = wKeyW[len--];
                        }
                        ni += 1;
                        break;
                    // A '#' writes digits only when there are some. It writes nothing in the zero
                    // section chosen without conditions, and nothing before the point when the
                    // whole part is 0, so 0.5 with "#.00" gives ".50". In a fraction it writes
                    // digits only when the whole part is at least 1.
                    case '#':
                        if (!bRange && idx == 2) { ni += 1; break; }

                        if (wKeyW[ggno + 1] == '.' && (int)Math.Abs(dblValue) == 0) { ni += 1; break; }

                        if (ggno >= 0 && molecule == 0 && gcd == 0) { wdExists = true; }
                        if (ggno >= 0 && molecule >= 0 && gcd > 0)
                        {
                            if (absValue >= 1 || absValue <= -1) { wdExists = true; }
                        }
                        if (wdExists) { break; }
                        ni += 1;
                        break;
                    // An escaped character is written without its backslash.
                    case '\\':
                        wDisp[ni] = work[iFormatPtn[ii] + 1];
                        break;
                    // A fill token writes its fill character with the '\x04' marker to its left.
                    // BuiltinFormatString uses the same marker in place of '*'.
                    case '*':
                        wDisp[ni] = work[iFormatPtn[ii] + 1];
                        ni -= 1;
                        wDisp[ni] = '\x04';
                        break;
                    // Commas in the format output nothing here; separators come from bFormat in
                    // the digit writer below.
                    case ',':
                        ni += 1;
                        break;
                    // A known color name, compared case-insensitively, sets color and prints
                    // nothing. "[$...]" prints the text between "[$" and the first '-'. [h], [m]
                    // and [s] forms print elapsed totals, and any other bracket prints nothing.
                    case '[':
                        {
                            bool bExist = false;
                            len = iFormatPtn[ii + 1] - iFormatPtn[ii] - 1;
                            string wColor = new string(work, iFormatPtn[ii], len);
                            foreach (ColorTable cl in colorTable)
                            {
                                if (string.Compare(cl.colorName, wColor, true) == 0)
                                {
                                    color = cl.color;
                                    bExist = true;
                                    break;
                                }
                            }
                            if (bExist) { ni += 1; break; }

                            Char wxg;
                            if (Char.IsLetter(work[iFormatPtn[ii] + 1])) { wxg = Char.ToUpper(work[iFormatPtn[ii] + 1]); } else { wxg = work[iFormatPtn[ii] + 1]; }

                            // Elapsed totals are zero-padded to the number of characters between
                            // the brackets. The day count is the floored serial plus half a
                            // second, so 1.5 with "[h]" gives 1 day and 1 * 24 + 12 = 36 hours.
                            string wFmt = "{0:" + string.Format("D{0:D}", iFormatPtn[ii + 1] - iFormatPtn[ii] - 3) + "}";
                            double wTDValue = absValue + ((absValue >= 0) ? formatDateTime.HalfSecond : -formatDateTime.HalfSecond);
                            int wwwx;

                            switch (wxg)
                            {
                                case '$':
                                    wKeyStr = new string(work, iFormatPtn[ii], len);
                                    int gwNo2 = wKeyStr.IndexOf("-");
                                    if (gwNo2 >= 0) { wKeyStr = wKeyStr.Remove(gwNo2); }
                                    ni -= (wKeyStr.Length - 3);
                                    Array.Copy(wKeyStr.ToCharArray(), 2, wDisp, ni, wKeyStr.Length - 2);
                                    break;
                                case 'H':
                                    wwwx = (int)Math.Floor(wTDValue);
                                    wfKeyW = string.Format(wFmt, Math.Abs(wwwx * 24 + formatDateTime.internalHour));
                                    ni -= (wfKeyW.Length - 1);
                                    Array.Copy(wfKeyW.ToCharArray(), 0, wDisp, ni, wfKeyW.Length);
                                    break;
                                case 'M':
                                    wwwx = (int)Math.Floor(wTDValue);
                                    wfKeyW = string.Format(wFmt, Math.Abs((wwwx * 24 + formatDateTime.internalHour) * 60 + formatDateTime.internalMinute));
                                    ni -= (wfKeyW.Length - 1);
                                    Array.Copy(wfKeyW.ToCharArray(), 0, wDisp, ni, wfKeyW.Length);
                                    break;
                                case 'S':
                                    wwwx = (int)Math.Floor(wTDValue);
                                    wfKeyW = string.Format(wFmt, (wwwx * 24 + formatDateTime.internalHour) * 3600 + formatDateTime.internalMinute * 60 + formatDateTime.internalSecond);
                                    ni -= (wfKeyW.Length - 1);
                                    Array.Copy(wfKeyW.ToCharArray(), 0, wDisp, ni, wfKeyW.Length);
                                    break;
                                default:
                                    ni += 1;
                                    break;
                            }
                        }
                        break;
                    default:
                        len = iFormatPtn[ii + 1] - iFormatPtn[ii] - 1;
                        ni = ni - (len - 1);
                        Array.Copy(work, iFormatPtn[ii], wDisp, ni, len);
                        break;
                }

                // Each integer placeholder takes one digit from the right of wKeyW. The leftmost
                // placeholder, where iDigBefor reaches 0, takes all the digits that remain, sign
                // included. Example: "00" with 1234 gives the right '0' the 4 and the left '0' the
                // 3, 2 and 1, so the result is "1234". With bFormat, a comma goes in after every
                // third digit unless only a minus sign is left.
                if (wdExists)
                {
                    iDigBefor -= 1;
                    while (ggno >= 0)
                    {
                        wDisp[ni] = wKeyW[ggno];
                        ggno -= 1;
                        wOption += 1;
                        if (work[iFormatPtn[ii]] == '?' && absValue == 0)
                        {
                            wDisp[ni] = ' ';
                        }
                        if (bFormat && wOption % 3 == 0 && ggno >= 0 && wKeyW[ggno] != '-')
                        {
                            ni -= 1;
                            wDisp[ni] = ',';
                        }
                        ni -= 1;
                        if (iDigBefor != 0) { break; }
                    }
                    ni += 1;
                }
                ii -= 1;
                ni -= 1;
            }
            // 先頭に数値／文字列の判定フラグを付ける
            if (totSectCnt == 0 && sourceString[0] == '\x01')
            {
                // The flag goes just left of the text: '\x01' for a number shown without '@', and
                // '\x02' otherwise.
                wDisp[ni] = '\x01';
            }
            else
            {
                wDisp[ni] = '\x02';
            }

            // 組み立てた文字列を先頭に詰める
            ii = 0;
            for (int iWork = ni; iWork < idNo; iWork++)
            {
                wDisp[ii] = wDisp[iWork];
                wDisp[iWork] = '\0';
                ii += 1;
            }
            ni = ii;

            Boolean bIsDate = true;
            // From here, bIsDate means the numerator must be shown; it is true when the numerator
            // has a '0' or '?'. key receives the numerator's format text for the recursive call
            // below.
            if (slashPoint != -1)
            {
                bInt = true;
                bIsDate = false;
                sourceString = new string(wDisp, 0, ni);

                StringBuilder chkString = new StringBuilder();
                for (ii = ePoit; ii < slashPoint; ii++)
                {
                    if (work[iFormatPtn[ii]] == '?' || work[iFormatPtn[ii]] == '0')
                    {
                        bIsDate = true;
                    }
                    len = iFormatPtn[ii + 1] - iFormatPtn[ii] - 1;
                    string chkFormat = new string(work, iFormatPtn[ii], len);
                    chkString.Append(chkFormat);
                }
                key = chkString;

                // A value that is zero at the denominator's scale, or below 1 with a zero
                // numerator, shows as "0". A '-' comes first when the value is negative, and 2 *
                // fractionDigit + 2 spaces fill the fraction's place. Example: 0.001 with "# ?/?"
                // gives "0" followed by four spaces.
                if (Math.Abs(absValue * Math.Pow(10, fractionDigit)) <= 1
                  || (Math.Abs(absValue) < 1
                      && iDisp != 1 && molecule == 0))
                {
                    ni = 0;
                    char[] wkk = new char[128];
                    wkk[ni++] = '\x01';	// 数値の判定フラグ
                    if (absValue < 0)
                    {
                        wkk[ni++] = '-';
                    }
                    wkk[ni++] = '0';
                    for (ii = 0; ii < fractionDigit * 2 + 2; ii++)
                    { wkk[ni++] = ' '; }
                    return new string(wkk, 0, ni);
                }
                else if (bIsDate || molecule != 0)
                {
                    bIsDate = true;
                    if (absValue < 0 && absValue > -1 && molecule != 0 && gcd != 0)
                    {
                        wDisp[ni++] = '-';
                        wDisp[ni++] = ' ';
                    }

                    String wDS = "\x01";
                    StringBuilder wDFmtValue = new StringBuilder(FormatString(wDS, molecule, key.ToString(), -1, ref color, ref isDateTime, doubleMode));
                    // The recursive result's flag is removed before the numerator is appended.
                    wDFmtValue = wDFmtValue.Remove(0, 1);
                    wDFmtValue.CopyTo(0, wDisp, ni, wDFmtValue.Length);
                    ni += wDFmtValue.Length;
                }
            }

            // 小数部・指数部・分母を前から組み立てる
            if (eDigCount != -1 || ePoit != -1 || slashPoint != -1)
            {
                // This is the left-to-right pass for decimals, exponent or denominator, and ggno
                // starts just after the point in key. For fractions, key becomes the denominator
                // digits instead: plain for a '?' denominator, otherwise zero-padded to
                // fractionDigit. ggno is -1 when there is no denominator.
                ggno = key.ToString().IndexOf(".") + 1;
                if (slashPoint != -1)
                {
                    if (gcd != 0)
                    {
                        if (work[iFormatPtn[slashPoint + 1]] == '?')
                        {
                            key = new StringBuilder(gcd.ToString());
                        }
                        else
                        {
                            string wD = "{0:" + string.Format("D{0:D}", fractionDigit) + "}";
                            key = new StringBuilder(string.Format(wD, gcd));
                        }
                    }
                    else
                    {
                        ggno = -1;
                    }
                }

                // The pass starts at the slash if there is one, else at the point, else at the
                // exponent marker, and it stops before the sentinel entries. Each case writes at
                // ni as the loop steps right, so a case that writes nothing subtracts one.
                e = eDigCount;
                if (ePoit != -1) { e = ePoit; }
                if (slashPoint != -1) { e = slashPoint; }

                for (ii = e; ii < iFormatPtn.Count - 2; ii++, ni += 1)
                {
                    Char wwws = work[iFormatPtn[ii]];
                    switch (wwws)
                    {
                        case '"':
                            len = iFormatPtn[ii + 1] - iFormatPtn[ii] - 1 - 2;
                            if (len > 0)
                            {
                                Array.Copy(work, iFormatPtn[ii] + 1, wDisp, ni, len);
                            }
                            ni = ni + (len - 1);
                            break;
                        // The point is written, and bEndDot keeps the "-0" clean-up at the end
                        // from collapsing the result.
                        case '.':
                            wDisp[ni] = '.';
                            bEndDot = true;
                            break;
                        case ',':
                            ni -= 1;
                            break;
                        // The slash is dropped when the numerator is not shown. It becomes a space
                        // when a '?' denominator has no value, or when a fixed denominator has a
                        // zero numerator.
                        case '/':
                            if (bIsDate == false) { ni -= 1; break; }
                            if (gcd == 0 && work[iFormatPtn[ii + 1]] == '?')
                            {
                                wDisp[ni] = ' ';
                                break;
                            }
                            if (molecule == 0
                                 && work[iFormatPtn[ii + 1]] >= '1' && work[iFormatPtn[ii + 1]] <= '9')
                            {
                                wDisp[ni] = ' ';
                                break;
                            }
                            wDisp[ni] = work[iFormatPtn[ii]];
                            break;
                        // '0' writes the next digit or a zero, '?' the next digit or a space, and
                        // '#' the next digit or nothing. A space held in key counts as no digit.
                        case '0':
                            if (ggno != -1 && ggno < key.Length)
                            {
                                if (key[ggno] == ' ')
                                {
                                    wDisp[ni] = '0';
                                }
                                else
                                {
                                    wDisp[ni] = key[ggno];
                                }
                                ggno += 1;
                                break;
                            }
                            wDisp[ni] = '0';
                            break;
                        case '?':
                            if (ggno != -1 && ggno < key.Length)
                            {
                                wDisp[ni] = key[ggno];
                                ggno += 1;
                                break;
                            }
                            wDisp[ni] = ' ';
                            break;
                        case '#':
                            if (bIsDate == false) { ni += -1; break; }
                            if (ggno != -1 && ggno < key.Length)
                            {
                                if (key[ggno] == ' ')
                                {
                                    ni -= 1;
                                }
                                else
                                {
                                    wDisp[ni] = key[ggno];
                                }
                                ggno += 1;
                                break;
                            }
                            ni -= 1;
                            break;
                        case '[':
                            // In the tail, "[$...]" prints its text as in the integer pass; other
                            // brackets print nothing.
                            if (work[iFormatPtn[ii] + 1] == '$')
                            {
                                len = iFormatPtn[ii + 1] - iFormatPtn[ii] - 1;
                                wKeyStr = new string(work, iFormatPtn[ii], len);
                                int gwNo = wKeyStr.IndexOf("-");
                                if (gwNo >= 0)
                                { wKeyStr = wKeyStr.Remove(gwNo); }
                                Array.Copy(wKeyStr.ToCharArray(), 2, wDisp, ni, wKeyStr.Length - 2);
                                ni += (wKeyStr.Length - 3);
                            }
                            else
                            {
                                ni -= 1;
                            }
                            break;
                        case '\\':
                            wDisp[ni] = work[iFormatPtn[ii] + 1];
                            break;
                        case '_':
                            wDisp[ni] = ' ';
                            bSpace = true;
                            break;
                        case '*':
                            // The marker is written before the fill character. In the
                            // right-to-left pass the order is reversed, so in both passes the
                            // marker ends up to the left of the fill character.
                            wDisp[ni++] = '\x04';
                            wDisp[ni] = work[iFormatPtn[ii] + 1];
                            break;
                        // The format's 'e' or 'E' is written, and the sign slot gets '-' or '+'
                        // from wKey whatever sign the format used. key becomes |wKey| padded to
                        // iDigDefault digits for the placeholders that follow. Example: "0.00E+00"
                        // with 12345 gives "1.23E+04".
                        case 'E':
                        case 'e':
                            wDisp[ni++] = work[iFormatPtn[ii]];
                            ggno = 0;
                            if (wKey < 0) { wDisp[ni] = '-'; } else { wDisp[ni] = '+'; }

                            wfKeyW = "{0:" + string.Format("D{0:D}", iDigDefault) + "}";
                            key = new StringBuilder(string.Format(wfKeyW, Math.Abs(wKey)));
                            break;
                        // Other tokens are copied as written. The digits of a fixed denominator
                        // turn into spaces when the numerator is 0.
                        default:
                            len = iFormatPtn[ii + 1] - iFormatPtn[ii] - 1;
                            if (molecule == 0 && wwws >= '1' && wwws <= '9')
                            {
                                for (int jj = 0; jj < len; jj++)
                                {
                                    wDisp[ni++] = ' ';
                                }
                                ni -= 1;
                            }
                            else
                            {
                                Array.Copy(work, iFormatPtn[ii], wDisp, ni, len);
                                ni = ni + (len - 1);
                            }
                            break;
                    }
                }
            }

            // A result starting with "-0" outside fractions and without a decimal point is
            // replaced by a plain "0", plus a space when a '_' token was seen. For example, -0.2
            // with "0" rounds to "-0" and then shows "0".
            if (wDisp[0] == '\x01' && wDisp[1] == '-' && wDisp[2] == '0' && bInt == false && bEndDot == false)
            {
                ni = 0;
                char[] wkk2 = new char[16];
                wkk2[ni++] = '\x01';
                wkk2[ni++] = '0';
                if (bSpace)
                {
                    wkk2[ni++] = ' ';
                }
                sourceString = new string(wkk2, 0, ni);
            }
            else
            {
                sourceString = new string(wDisp, 0, ni);
                // Numeric output (not dates) gets its DBNum conversion last. Sections made from
                // General use the place-value form, and other sections are converted digit by
                // digit.
                if (iDisp <= 0)
                {
                    int wi = dbNum1;
                    switch (wi)
                    {
                        case 1:
                        case 2:
                            if (!bDlr[idx])
                            {
                                sourceString = SetDBNum3(sourceString, dbNum1);
                            }
                            else
                            {
                                sourceString = SetDBNum(sourceString, dblValue, dbNum1);
                            }
                            break;
                        case 3:
                            sourceString = SetDBNum3(sourceString, 0);
                            break;
                    }
                }
            }
            // isDateTime reports whether the chosen section was a date or time section.
            isDateTime = (iDisp == 1);

            return sourceString;
        }


        /// <summary>
        /// Formats with the .NET format string in row formatNo of BuiltinNumFmt. Input flagged
        /// '\x02', format 49, or a zero value whose text is not "0" is treated as text and returned
        /// behind '\x02'. Numbers and dates come back behind '\x01', and dates also set isDateTime.
        /// </summary>
        public static string BuiltinFormatString(string sourceString, double dblValue, int formatNo,
            ref int color, ref bool isDateTime, bool doubleMode)
        {
            string strValue = "";
            bool isText = false;

            if (string.IsNullOrEmpty(sourceString))
            {
                return "";
            }

            if (sourceString[0] == '\x02' || formatNo == 49)
            {
                isText = true;
            }
            else
            {
                if (sourceString[0] == '\x01')
                {
                    sourceString = sourceString.Replace('\x01'.ToString(), "").Trim();
                }
                // A zero double paired with text other than "0" marks input that is not a number;
                // for example, "abc" arriving with the value 0 is shown as text.
                if ((dblValue == 0) && (sourceString.CompareTo("0") != 0))
                {
                    isText = true;
                }
            }

            if (isText == false)
            {
                switch (BuiltinNumFmt[formatNo, 0])
                {
                    case "0":	// 数値
                        // Applies the row's .NET custom numeric format with the current culture; a
                        // null format gives the general ToString output. "[Red]" has no meaning in
                        // .NET format strings, so it comes out literally and is replaced by color
                        // 10.
                        strValue = dblValue.ToString(BuiltinNumFmt[formatNo, 1]);
                        if (strValue.IndexOf("*") >= 0)
                        {
                            strValue = strValue.Replace("*", '\x04'.ToString());
                        }
                        if (strValue.IndexOf("[Red]") >= 0)
                        {
                            color = 10;	// Red
                            strValue = strValue.Replace("[Red]", "");
                        }
                        break;
                    case "1":	// 日付
                    case "2":	// 時刻
                        // Serials below 61 are raised by one before FromOADate, whose day 1 is
                        // 1899-12-31. So serial 1 becomes OADate 2, which is 1900-01-01. An
                        // out-of-range serial gives empty text.
                        if (dblValue < 61)
                        {
                            dblValue = dblValue + 1;
                        }
                        DateTime dt = new DateTime(0);
                        try
                        {
                            dt = DateTime.FromOADate(dblValue);
                        }
                        catch
                        {
                            strValue = "";
                            break;
                        }
                        // Format 47 shows tenths of a second, so 50 ms is added to round at that
                        // digit. The other formats round to whole seconds when the milliseconds
                        // are 500 or more.
                        if (formatNo == 47)
                            dt = dt.AddMilliseconds(50);
                        else
                            if (dt.Millisecond >= 500)
                                dt = dt.AddSeconds(1);

                        // Type "1" rows use the en-US culture. Type "2" rows use ja-JP with the
                        // Japanese calendar, so "y" is the era year and "gg" the era name.
                        if (BuiltinNumFmt[formatNo, 0] == "1")
                        {
                            strValue = dt.ToString(BuiltinNumFmt[formatNo, 1],
                                System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        else
                        {
                            System.Globalization.CultureInfo ci1 =
                                new System.Globalization.CultureInfo("ja-JP", true);

                            ci1.DateTimeFormat.Calendar
                                = new System.Globalization.JapaneseCalendar();
                            strValue = dt.ToString(BuiltinNumFmt[formatNo, 1], ci1);

                            // Format 57 gets a one-letter era prefix: the letters A to Z are tried
                            // until one maps to the date's era in the Japanese calendar.
                            if (formatNo == 57)
                            {
                                string wkString = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                                System.Globalization.DateTimeFormatInfo col
                                    = ci1.DateTimeFormat;

                                col.Calendar = new System.Globalization.JapaneseCalendar();
                                int wkEra = col.Calendar.GetEra(dt);

                                for (int ii = 0; ii < wkString.Length; ii++)
                                {
                                    if (col.GetEra(wkString[ii].ToString()) == wkEra)
                                    {
                                        char wchr = wkString[ii];
                                        strValue = wchr.ToString() + strValue;
                                        break;
                                    }
                                }

                            }
                        }
                        // Format 46 shows elapsed hours. After the one-day shift is undone, the
                        // hour field is replaced by whole days times 24 plus the hour. Example:
                        // 1.5 gives "36:00:00".
                        if (formatNo == 46)
                        {
                            if (dblValue < 61)
                            {
                                dblValue = dblValue - 1;
                            }
                            int ilx1 = (int)Math.Floor(dblValue);
                            int ilx2 = Convert.ToInt32(strValue.Substring(0, strValue.IndexOf(":")));
                            int ilx = ilx1 * 24 + ilx2;
                            strValue = ilx.ToString() + strValue.Substring(strValue.IndexOf(":"));
                        }
                        isDateTime = true;
                        break;
                }
            }
            else
            {
                // Text loses its flag characters, and formats 41 to 44 pad it with one space on
                // each side.
                if (sourceString[0] == '\x02')
                {
                    sourceString = sourceString.Replace('\x02'.ToString(), "");
                }
                if (sourceString[0] == '\x01')
                {
                    sourceString = sourceString.Replace('\x01'.ToString(), "");
                }
                if (formatNo >= 41 && formatNo <= 44)
                {
                    strValue = " " + sourceString + " ";
                }
                else
                {
                    strValue = sourceString;
                }
            }
            if (isText == false)
            {
                strValue = '\x01' + strValue;	// 数値
            }
            else
            {
                strValue = '\x02' + strValue;	// 文字列
            }

            return strValue;
        }

        // ヘッダー／フッタ用
        //
        // 戻り値：
        //      string Text;　　テキスト
        //      int Color;　　　色番号
        //      byte Style;　　書体
        //      size;      　　サイズ
        //
        public static TextInfo[] FormatHeaderFooterString(string sourceString, int pos, int pageNumber, int totalPage, string sheetName)
        {
            // Returns null when the input is empty, when the requested section code is missing, or
            // when nothing follows it. Otherwise it returns the section as a list of runs, each
            // with its own text and style.
            if (string.IsNullOrEmpty(sourceString))
            {
                return null;
            }

            // Input is cut to 255 characters, or to 254 when the character at index 255 is part of
            // a surrogate pair. This way a pair that straddles the cut is dropped whole.
            if (sourceString.Length > 255)
            {
                if (char.IsSurrogate(sourceString, 255))
                {
                    sourceString = sourceString.Remove(254);
                }
                else
                {
                    sourceString = sourceString.Remove(255);
                }
            }

            int keyPos = 0;
            // pos 0, 1 and 2 select the left, center and right section. The text starts after that
            // code and ends at the next &L, &C or &R. Any other pos starts two characters into the
            // string.
            switch (pos)
            {
                case 0:
                    keyPos = IndexOf(sourceString, "&L");
                    if (keyPos < 0) return null;
                    break;
                case 1:
                    keyPos = IndexOf(sourceString, "&C");
                    if (keyPos < 0) return null;
                    break;
                case 2:
                    keyPos = IndexOf(sourceString, "&R");
                    if (keyPos < 0) return null;
                    break;
            }

            string worksString = sourceString.Substring(keyPos + 2);

            if (string.IsNullOrEmpty(worksString))
            {
                return null;
            }

            int sourceLength = worksString.Length;
            // idx_option records that a formatting code was read, so the next plain character
            // closes the current run and opens a new one. bits, bits2, fName and dvalue hold the
            // style in force and carry over from run to run.
            bool idx_option = false;
            byte bits = 0;		// 初期書式：標準
            byte bits2 = 0;
            double dvalue = 0;
            string fName = null;	// 初期フォント名：なし
            StringBuilder sb = new StringBuilder();
            List<TextInfo> M15ginfos = new List<TextInfo>();
            TextInfo m15ginfo = new TextInfo();
            // Runs start with color 8 and no text color, and this method sets no other color.
            m15ginfo.fontColor = 8;			// 初期色：黒
            m15ginfo.textColor = System.Drawing.Color.Empty;

            for (int sPos = 0; sPos < sourceLength; sPos++)
            {
                // An '&' at the end of the string, or one that starts another section code, ends
                // this section.
                if (worksString[sPos] == '&')
                {
                    if (worksString.Length <= sPos + 1
                        || worksString[sPos + 1] == 'L'
                        || worksString[sPos + 1] == 'C'
                        || worksString[sPos + 1] == 'R')
                    { break; }

                    bool check = true;
                    char chkChar = worksString[sPos + 1];
                    switch (chkChar)
                    {
                        // fSpec runs from the opening quote up to the closing quote, so the font
                        // name starts at index 1. The style bits are cleared first, and then bold
                        // or italic is set when 太字 or 斜体 appears. sPos lands on the closing quote,
                        // so the loop resumes after it.
                        case '"':	// フォント指定
                            idx_option = true;
                            int fEnd = worksString.IndexOf("\"", sPos + 2);
                            string fSpec = worksString.Substring(sPos + 1, fEnd - sPos - 1);
                            sPos = fEnd;
                            fEnd = fSpec.IndexOf(",");
                            if (fEnd != -1)
                            {
                                fName = fSpec.Substring(1, fEnd - 1);
                            }
                            else
                            {
                                fName = fSpec.Substring(1);
                            }
                            bits = 0;
                            if (fSpec.IndexOf("太字") > 0)
                            {
                                bits |= TYPE_XSBOLD;
                            }
                            if (fSpec.IndexOf("斜体") > 0)
                            {
                                bits |= TYPE_XSITALIC;
                            }
                            break;
                        case 'B':	// 標準／太字
                            idx_option = true;
                            bits = (byte)((bits & TYPE_XSBOLD) != 0
                                ? bits & ~TYPE_XSBOLD : bits | TYPE_XSBOLD);
                            sPos += 1;
                            break;
                        case 'E':	// 下線／なし⇔二重下線
                            idx_option = true;
                            bits2 = bits2 != TYPE_FUDOUBLE ? TYPE_FUDOUBLE : TYPE_FUNONE;
                            sPos += 1;
                            break;
                        case 'I':	// 標準／斜体
                            idx_option = true;
                            bits = (byte)((bits & TYPE_XSITALIC) != 0
                                ? bits & ~TYPE_XSITALIC : bits | TYPE_XSITALIC);
                            sPos += 1;
                            break;
                        case 'S':	// 標準／取り消し線
                            idx_option = true;
                            bits = (byte)((bits & TYPE_XSSTRIKE) != 0
                                ? bits & ~TYPE_XSSTRIKE : bits | TYPE_XSSTRIKE);
                            sPos += 1;
                            break;
                        case 'U':	// 下線／なし⇔一重下線
                            idx_option = true;
                            bits2 = bits2 == TYPE_FUNORMAL ? TYPE_FUNONE : TYPE_FUNORMAL;
                            sPos += 1;
                            break;
                        // &X and &Y first clear the opposite bit, then toggle their own, so
                        // superscript and subscript are never set together.
                        case 'X':	// 上下付き字／上付き⇔なし
                            idx_option = true;
                            bits = (byte)((bits & TYPE_XSDOWN) != 0 ? bits & ~TYPE_XSDOWN : bits);
                            bits = (byte)((bits & TYPE_XSUP) != 0
                                ? bits & ~TYPE_XSUP : bits | TYPE_XSUP);
                            sPos += 1;
                            break;
                        case 'Y':	// 上下付き字／下付き⇔なし
                            idx_option = true;
                            bits = (byte)((bits & TYPE_XSUP) != 0 ? bits & ~TYPE_XSUP : bits);
                            bits = (byte)((bits & TYPE_XSDOWN) != 0
                                ? bits & ~TYPE_XSDOWN : bits | TYPE_XSDOWN);
                            sPos += 1;
                            break;
                        // &n or &nn sets the point size from one or two digits. "&12" gives 12,
                        // and "&123" gives 12 followed by the text "3". Any other code letter
                        // leaves check false and is handled by the field-code switch below.
                        default:	// フォントサイズ
                            if (worksString[sPos + 1] >= '0' && worksString[sPos + 1] <= '9')
                            {
                                idx_option = true;
                                string ix = worksString;
                                char wch = ix[++sPos];
                                dvalue = (wch - 48);
                                if (worksString.Length > sPos + 1
                                    && (worksString[sPos + 1] >= '0' && worksString[sPos + 1] <= '9'))
                                {
                                    dvalue = dvalue * 10 + (worksString[sPos + 1] - 48);
                                    sPos += 1;
                                }
                            }
                            else
                            {
                                check = false;
                            }
                            break;
                    }

                    if (check)
                    {
                        continue;
                    }
                }
                // The first plain character after formatting codes closes the pending run if it
                // has text. It then starts a new run with the current style, color 8 and no text
                // color.
                if (idx_option)
                {
                    idx_option = false;
                    if (sb != null && sb.Length != 0)
                    {
                        m15ginfo.text = sb.ToString();
                        sb.Length = 0;
                        M15ginfos.Add(m15ginfo);
                    }
                    m15ginfo = new TextInfo();
                    m15ginfo.fontColor = 8;			// 初期色：黒
                    m15ginfo.textColor = System.Drawing.Color.Empty;
                    m15ginfo.fontStyle = bits;
                    m15ginfo.fontULine = bits2;
                    m15ginfo.fontName = fName;
                    m15ginfo.fontPoint = dvalue;
                }

                // &D and &T insert the current local date and time as year/month/day and
                // hour:minutes. &F inserts the fixed text "(FileName)", &A the sheet name, and &&
                // a single '&'. An unknown code adds nothing and does not advance, so its '&' is
                // dropped and the next character is read as text.
                if (worksString[sPos] == '&')
                {
                    DateTime nowTime = DateTime.Now;
                    char ch = worksString[sPos + 1];
                    switch (ch)
                    {
                        case 'D':	// 日付
                        case 'd':
                            sb.Append(string.Format("{0}/{1}/{2}",
                                nowTime.Year, nowTime.Month, nowTime.Day));
                            sPos += 1;
                            break;
                        case 'T':	// 時刻
                        case 't':
                            sb.Append(string.Format("{0}:{1:D2}",
                                nowTime.Hour, nowTime.Minute));
                            sPos += 1;
                            break;
                        case 'F':	// ファイル名
                        case 'f':
                            sb.Append("(FileName)");
                            sPos += 1;
                            break;
                        case 'A':	// シート名
                        case 'a':
                            sb.Append(sheetName);
                            sPos += 1;
                            break;
                        // &P and &N accept an offset: "&P+2" on page 3 gives 5, and "&N-1" with 10
                        // pages gives 9. After the digits, sPos steps back two, so the shared
                        // increments leave it just before the first character after them.
                        case 'P':	// ページ番号
                        case 'p':
                            int pn = 0;
                            char ch2 = '+';
                            if (worksString.Length > (sPos + 2))
                            {
                                if (worksString[sPos + 2] == '+' || worksString[sPos + 2] == '-')
                                {
                                    ch2 = worksString[sPos + 2];
                                    sPos += 3;
                                    for (; sPos < sourceLength; sPos += 1)
                                    {
                                        if (worksString[sPos] < '0' || worksString[sPos] > '9')
                                        {
                                            break;
                                        }
                                        pn = pn * 10 + worksString[sPos] - 48;
                                    }
                                    sPos -= 2;
                                    if (ch2 == '-') pn *= -1;
                                }
                            }
                            int pn2 = pageNumber + pn;
                            string ii = pn2.ToString();
                            sb.Append(ii);
                            sPos += 1;
                            break;
                        case 'N':	// ページ数
                        case 'n':
                            int np = 0;
                            ch2 = '+';
                            if (worksString.Length > (sPos + 2))
                            {
                                if (worksString[sPos + 2] == '+' || worksString[sPos + 2] == '-')
                                {
                                    ch2 = worksString[sPos + 2];
                                    sPos += 3;
                                    for (; sPos < sourceLength; sPos += 1)
                                    {
                                        if (worksString[sPos] < '0' || worksString[sPos] > '9')
                                        {
                                            break;
                                        }
                                        np = np * 10 + worksString[sPos] - 48;
                                    }
                                    sPos -= 2;
                                    if (ch2 == '-') np *= -1;
                                }
                            }
                            int np2 = totalPage + np;
                            string ii2 = np2.ToString();
                            sb.Append(ii2.ToString());
                            sPos += 1;
                            break;
                        case '&':	// アンド
                            sb.Append("&");
                            sPos += 1;
                            break;
                    }
                }
                else
                {
                    sb.Append(worksString[sPos]);
                }
            }

            // The last run is always added, even when its text is empty, so a section yields at
            // least one run.
            m15ginfo.fontStyle = bits;
            m15ginfo.fontULine = bits2;
            m15ginfo.fontName = fName;
            m15ginfo.fontPoint = dvalue;
            m15ginfo.text = sb.ToString();

            M15ginfos.Add(m15ginfo);

            return M15ginfos.ToArray();
        }

        //
        // 文字列探索
        // 文字列に含まれる２文字の探索
        // 戻り値：はじめに見つかった２文字の位置　−１：見つからなかった
        //
        private static int IndexOf(string searchString, string keyWord)
        {
            // The appended '\0' lets the second-character check read one past the last real
            // character. After a first-character match whose second character differs, that
            // character is skipped too, so "&&L" has no match for "&L": a doubled '&' is passed
            // over as a pair.
            int wkmy = searchString.Length;
            searchString += '\0';
            for (int ii = 0; ii < wkmy; ii++)
            {
                if (searchString[ii] == keyWord[0])
                {
                    if (searchString[ii + 1] == keyWord[1])
                    {
                        return ii;
                    }
                    ii += 1;
                }
            }
            return -1;
        }

        //
        // ユークリッド互除法により、最大公約数を求める
        //
        private static int GetGCD(int a, int b)
        {
            // Uses the subtraction form of Euclid's algorithm, in which the larger value loses the
            // smaller until one divides the other. Either input 0 gives 0, which callers take as
            // "no reduction". Example: (250000, 1000000) returns 250000 at once, and (6, 4)
            // becomes (2, 4) and returns 2.
            if (a == 0 || b == 0)
            {
                return 0;
            }

            while (true)
            {
                if (a > b)
                {
                    if (a % b != 0)
                    {
                        a -= b;
                    }
                    else
                    {
                        return b;
                    }
                }
                else if (a < b)
                {
                    if (b % a != 0)
                    {
                        b -= a;
                    }
                    else
                    {
                        return a;
                    }
                }
                else if (a == b)
                {
                    break;
                }
            }
            return a;
        }

        /// <summary>
        /// Chooses a fraction at or below dbl (0 to 1), trying denominators from 2 up to 10^digit -
        /// 1. Each denominator's numerator is floor(dbl * den). An exact fit wins at once;
        /// otherwise the smallest shortfall with a non-zero numerator wins, and later denominators
        /// win ties. Example: digit 1 and dbl 0.3 give shortfalls of 50 for 1/4 and 16 for 2/7, so
        /// the result is 2/7. The answer comes back in den and num, reduced, and the return value
        /// is 0.
        /// </summary>
        private static int GetFraction(double dbl, int digit, ref int den, ref int num)
        {
            int pow = (int)Math.Pow(10, digit);
            int set = pow;
            if (digit != 1)
            {
                set = (int)Math.Pow(pow, digit);
            }
            // The value is scaled to integers by 100 times set, where set is 10^digit for digit 1
            // and (10^digit)^digit otherwise. For digit 3 that is 100 * 10^9, which needs long.
            long gcd = set;
            long num2 = 100 * gcd;
            long den2 = 0;
            int num1 = 2;
            long num3 = (long)(dbl * (100 * gcd));
            if (num3 > 0)
            {
                while (num1 < pow)
                {
                    // den2 is the scaled size of 1/num1, so num3 / den2 is floor(dbl * num1), and
                    // the remainder is the shortfall in scaled units.
                    den2 = (long)(1d / num1 * (gcd * 100));
                    long num4 = num3 / den2;
                    long num5 = num3 % den2;
                    if (num5 == 0 && num4 != 0)
                    {
                        num = (int)num4;
                        den = num1;
                        break;
                    }
                    else if (num5 <= num2 && num4 != 0)
                    {
                        num = (int)num4;
                        den = num1;
                        num2 = num5;
                    }
                    num1 += 1;
                }
            }
            // When dbl is 0 or no numerator came out non-zero, den and num keep the caller's
            // values, which are 0 from FormatString. GetGCD(0, 0) then returns 0 and nothing is
            // divided.
            int num7 = GetGCD(num, den);
            if (num7 != 0)
            {
                den = den / num7;
                num = num / num7;
            }

            return 0;
        }

        //**********************************
        // 数値を漢数字に変換
        // 引数
        //　string　：　数値　123456
        // double : 数値　123456
        //　int		：　１：漢数字　２：漢数字（大字）　３：全角数字
        //　
        //
        private static string SetDBNum(string sourceString, double dbl, int dbNum)
        {
            // Converts to kanji with place values. A zero value, a string with commas, or a
            // magnitude below 1 is converted digit by digit instead, with dbNum 3 mapped to
            // full-width digits.
            if (string.IsNullOrEmpty(sourceString))
            {
                return "";
            }

            double absDbl = (dbl < 0 ? -dbl : dbl);
            if ((dbl == 0) || sourceString.IndexOf(",") >= 0 || (absDbl > 0 && absDbl < 1))
            {
                if (dbNum == 3)
                {
                    return SetDBNum3(sourceString, 0);
                }
                return SetDBNum3(sourceString, dbNum);
            }

            // 漢字桁数の配列と、和字数値の配列を用意
            string[] keta_t;
            string[] num_t;
            switch (dbNum)
            {
                case 1: keta_t = ssPlace1;
                    num_t = ssNum1;
                    break;	// 和数字
                case 2: keta_t = ssPlace2;
                    num_t = ssNum2;
                    break;	// 大字表示
                default: keta_t = ssPlace1;
                    num_t = ssNum3;
                    break;	// 全角数字
            }

            // dbl.ToString() gives the number of integer digits (one less when negative), which is
            // the place index of the first digit. Non-digit characters in sourceString are copied
            // through without using up a place.
            string wstrSrc = dbl.ToString();
            int wok1 = wstrSrc.Length;		// 文字数を取得
            char[] wkd = new char[(wok1 * 2) + (sourceString.Length - wok1)];

            //整数部の桁数を取得する
            int ii;
            for (ii = 0; ii < wok1; ii++)
            {
                if (wstrSrc[ii] == '.') { break; }
            }
            if (dbl < 0) { ii -= 1; }
            bool bZero = true;
            int lj = 0;		// 元データのポインタ
            int kk = 0;		// 配列wKdのポインタ
            // A 0 at a group boundary, and a 1 inside a group outside DBNum2, print only the place
            // name, and only while bZero allows it. Other non-zero digits print the digit and its
            // place name. Example: 123 with dbNum 1 gives 百, 二十 and 三, so the result is 百二十三.
            while (ii > 0)
            {
                if (((sourceString[lj] < '0') || (sourceString[lj] > '9')))
                {
                    wkd[kk++] = sourceString[lj];
                }
                else
                {
                    ii -= 1;
                    int kj = sourceString[lj] - 48;
                    if ((kj == 0 && ii % 4 == 0) || (kj == 1 && dbNum != 2 && ii % 4 != 0))
                    {
                        if (bZero && !string.IsNullOrEmpty(keta_t[ii]))
                        {
                            wkd[kk++] = keta_t[ii][0];
                        }
                        bZero = ((kj != 0) ? true : false);
                    }
                    else if (kj != 0)
                    {
                        wkd[kk++] = num_t[kj][0];
                        if (ii != 0)
                        {
                            wkd[kk++] = keta_t[ii][0];
                        }
                        if (dbNum == 1)
                        {
                            bZero = true;
                        }
                        else
                        {
                            bZero = (ii % 4 == 0) ? false : true;
                        }
                    }
                }
                lj += 1;
            }

            // 小数点の後を処理
            int wl = sourceString.Length;
            wok1 = wok1 - lj;

            if (lj < wl)
            {
                for (; lj < wl; lj++)
                {
                    if ((sourceString[lj] < '0' || sourceString[lj] > '9'))
                    {
                        wkd[kk++] = sourceString[lj];
                    }
                    else
                    {
                        if (wok1 == 0) { break; }
                        wok1 -= 1;
                        wkd[kk++] = ((dbNum == 1 || dbNum == 2) && sourceString[lj] == '0') ? '〇' : num_t[sourceString[lj] - 48][0];
                    }
                }
            }
            return new string(wkd, 0, kk);
        }

        //　数字を１文字ずつ置き換える
        private static string SetDBNum3(string sourceString, int dbNum)
        {
            // Replaces digits one by one. dbNum 0 or 3 selects full-width digits, 1 selects
            // ssNum1, and any other value selects ssNum2; in the last two cases slot 0 of that
            // shared static table is set to 〇. Non-digit characters pass through unchanged.
            // Example: "2024" with dbNum 1 gives 二〇二四.
            string[] num;
            switch (dbNum)
            {
                case 0:
                case 3: num = ssNum3;
                    break;
                case 1: num = ssNum1;
                    num[0] = "〇";
                    break;
                default: num = ssNum2;
                    num[0] = "〇";
                    break;
            }

            int lastpos = sourceString.Length;
            char[] wkd = new char[lastpos * 2];

            int kk = 0;
            for (; kk < lastpos; kk++)
            {
                if ((sourceString[kk] < '0' || sourceString[kk] > '9'))
                {
                    wkd[kk] = sourceString[kk];
                }
                else
                {
                    wkd[kk] = num[sourceString[kk] - 48][0];
                }
            }
            return new string(wkd, 0, kk);
        }

        //
        // 文字列から数値だけを抜き出す。
        //
        private static string GetDoubleString(string sourceString)
        {
            // Collects ASCII digits, '.', '-', full-width digits and the full-width point, up to
            // the first closing bracket (ASCII or full-width), and skips every other character.
            // "100]0" gives "100", and "-1.5]" gives "-1.5". Null or empty input gives null.
            if (string.IsNullOrEmpty(sourceString))
            {
                return null;
            }

            int length = sourceString.Length;
            char[] w_source = new char[length];
            int jj = 0;

            for (int ii = 0; ii < length; ii++)
            {
                if (sourceString[ii] == ']' || sourceString[ii] == '］') { break; }
                if (sourceString[ii] <= '9' && sourceString[ii] >= '0'
                   || sourceString[ii] == '.' || sourceString[ii] == '-')
                {
                    w_source[jj++] = sourceString[ii];
                }
                else if (sourceString[ii] <= '９' && sourceString[ii] >= '０'
                   || sourceString[ii] == '．')
                {
                    w_source[jj++] = sourceString[ii];
                }
            }
            return new string(w_source, 0, jj);
        }
    }
}
