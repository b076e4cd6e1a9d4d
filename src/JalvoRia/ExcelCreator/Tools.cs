/*
 * Static helpers: parsing a leading integer from text that may use full-width digits, a
 * platform-dependent count, packing and unpacking 16-bit halves, swapping the first and third
 * bytes of colour integers, two rounding rules, and lookups in a fixed 64-entry colour palette. It
 * also classifies a number-format string into an integer data-type code and picks an unused random
 * file name. Apart from the two palette tables, which are only read here, the class keeps no state
 * between calls. RGB packs bytes in the same red-lowest order those tables use.
 */
namespace JalvoRia.ExcelCreator
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// Excelのブックを作成するクラス
    /// </summary>
    public class Tools
    {
        #region "各種メンバー変数"

        /// <summary>
        /// 文字列から数値への変換ルーチン
        /// </summary>
        public static int wtoi(string s)
        {
            // Reads an optional minus sign and then digits from the trimmed text, stopping at the
            // first other character, so 12ab gives 12 and +5 gives 0; null, empty or all-space
            // text gives 0.
            int ret = 0;
            int i = 0;
            int n = 0;
            int mod = 1;

            if (string.IsNullOrEmpty(s))
            {
                return 0;
            }

            s = s.Trim();
            if (s.Length == 0)
            {
                return 0;
            }
            // Both the ASCII hyphen and the full-width minus make the result negative; a lone sign
            // gives 0.
            if (s[i] == '-' || s[i] == '－')
            {
                i++;
                mod = -1;
            }
            n = s.Length;

            try
            {
                for (; i < n; i++)
                {
                    if (s[i] <= '9' && s[i] >= '0')
                    {
                        ret = ret * 10 + (s[i] - 48);
                    }
                    else if (s[i] <= '９' && s[i] >= '０')
                    {
                        // Full-width digits form one consecutive block starting at 65296, the
                        // value of ０, so subtracting it gives 0 to 9 just as 48 does for ASCII;
                        // －１２3 gives -123.
                        ret = ret * 10 + (s[i] - 65296);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch
            {
                ret = 0;
            }

            return ret * mod;
        }

        /// <summary>
        /// OSごとの最大列数を返す
        /// </summary>
        public static int MaxPaper
        {
            get
            {
                // Non-NT platforms get 255. On NT the major version picks 68 for 4, 118 for 5 and
                // 6, and 41 for any other value.
                int page = 255;

                OperatingSystem osInfo = Environment.OSVersion;
                if (osInfo.Platform == PlatformID.Win32NT)
                {
                    int v = osInfo.Version.Major;
                    switch (v)
                    {
                        case 4:
                            page = 68;      // NT4
                            break;
                        case 5:
                        case 6:
                            page = 118;     // w2k,xp,vista
                            break;
                        default:
                            page = 41;      // 不明なWindowsOS
                            break;
                    }
                }

                return page;
            }
        }

        /// <summary>
        /// エクセルから取得した色をRGBに変換する。
        /// </summary>
        /// <param name="color"></param>
        public static int GetColorRGB(int color)
        {
            // Swaps the lowest and third bytes, keeps the middle one and drops the top byte:
            // 0x123456 becomes 0x563412, so applying it twice restores the low 24 bits. The masks
            // also cancel the sign extension of >> on negative input.
            return ((color >> 16) & 0x0000ff) | (color & 0x00ff00) | ((color << 16) & 0xff0000);
        }

        /// <summary>
        /// 四捨五入、五捨五入を考慮したRound
        /// </summary>
        public static int Round5(double a, double b)
        {
            // Adds 0.5 with the sign of a and truncates, which rounds halves away from zero:
            // Round5(5, 2) = 3 and Round5(-5, 2) = -3. The sign test looks at a, not at a / b, so
            // with a negative b the half goes toward zero: Round5(5, -2) = -2.
            return (int)((a / b) + ((a >= 0) ? 0.5 : -0.5));
        }

        /// <summary>
        /// 四捨五入、九捨十入を考慮したRound
        /// </summary>
        public static int Round9(double a, double b)
        {
            // Same shape with 0.9, so a quotient moves to the next whole number once its fraction
            // reaches about 0.1: Round9(25, 10) = 3 while Round9(20, 10) = 2. As in Round5, the
            // sign of a alone picks the direction.
            return (int)((a / b) + ((a >= 0) ? 0.9 : -0.9));
        }

        public static int HiWord(int a)
        {
            // An arithmetic shift followed by a cast to short gives the upper 16 bits
            // sign-extended, so a value whose top half is 0xFFFE returns -2.
            return (short)(a >> 16);
        }

        public static int LoWord(int a)
        {
            // The low 16 bits, also sign-extended: 0x0000FFFF gives -1, not 65535.
            return (short)(a & 0xffff);
        }

        public static int MakeLong(int a, int b)
        {
            // Puts the low 16 bits of a in the lower half and those of b in the upper half:
            // MakeLong(1, 2) = 0x00020001 = 131073. MakeLong(LoWord(x), HiWord(x)) gives x back
            // because the masks undo the sign extension. An upper half of 0x8000 or more makes the
            // result negative.
            return ((ushort)(a & 0xffff)) | ((ushort)(b & 0xffff) << 16);
        }

        public static uint RGB(int r, int g, int b)
        {
            // Keeps only the low 8 bits of each argument, so 256 becomes 0, and packs r into the
            // lowest byte: RGB(255, 0, 0) = 0x0000FF, which GetColorRGB turns into 0xFF0000.
            return (uint)((byte)(r) | ((byte)(g) << 8) | ((byte)(b) << 16));
        }

        /// <summary>
        /// Holds 64 entries, the same colours in the same order as DefaultPalette but as packed
        /// uints, with entries 0 to 7 white; a change here needs the matching change there.
        /// </summary>
        private static uint[] DefaultPaletteRGB = new uint[]
        {
                RGB(255, 255, 255),         //0
                RGB(255, 255, 255),         //1
                RGB(255, 255, 255),         //2
                RGB(255, 255, 255),         //3
                RGB(255, 255, 255),         //4
                RGB(255, 255, 255),         //5
                RGB(255, 255, 255),         //6
                RGB(255, 255, 255),         //7

                // 基本8色
                RGB(0, 0, 0),               //8
                RGB(255, 255, 255),         //9
                RGB(255, 0, 0),             //10
                RGB(0, 255, 0),             //11
                RGB(0, 0, 255),             //12
                RGB(255, 255, 0),           //13
                RGB(255, 0, 255),           //14
                RGB(0, 255, 255),           //15

                // 暗色8色
                RGB(128, 0, 0),             //16
                RGB(0, 128, 0),             //17
                RGB(0, 0, 128),             //18
                RGB(128, 128, 0),           //19
                RGB(128, 0, 128),           //20
                RGB(0, 128, 128),           //21
                RGB(192, 192, 192),         //22
                RGB(128, 128, 128),         //23

                // カスタム12色
                RGB(153, 153, 255),         //24
                RGB(153, 51, 102),          //25
                RGB(255, 255, 204),         //26
                RGB(204, 255, 255),         //27
                RGB(102, 0, 102),           //28
                RGB(255, 128, 128),         //29
                RGB(0, 102, 204),           //30
                RGB(204, 204, 255),         //31
                RGB(0, 0, 128),             //32
                RGB(255, 0, 255),           //33
                RGB(255, 255, 0),           //34
                RGB(0, 255, 255),           //35
                RGB(128, 0, 128),           //36
                RGB(128, 0, 0),             //37
                RGB(0, 128, 128),           //38
                RGB(0, 0, 255),             //39
                RGB(0, 204, 255),           //40
                RGB(204, 255, 255),         //41
                RGB(204, 255, 204),         //42
                RGB(255, 255, 153),         //43
                RGB(153, 204, 255),         //44
                RGB(255, 153, 204),         //45
                RGB(204, 153, 255),         //46
                RGB(255, 204, 153),         //47
                RGB(51, 102, 255),          //48
                RGB(51, 204, 204),          //49
                RGB(153, 204, 0),           //50
                RGB(255, 204, 0),           //51
                RGB(255, 153, 0),           //52
                RGB(255, 102, 0),           //53
                RGB(102, 102, 153),         //54
                RGB(150, 150, 150),         //55
                RGB(0, 51, 102),            //56
                RGB(51, 153, 102),          //57
                RGB(0, 51, 0),              //58
                RGB(51, 51, 0),             //59
                RGB(153, 51, 0),            //60
                RGB(153, 51, 102),          //61
                RGB(51, 51, 153),           //62
                RGB(51, 51, 51)             //63
        };

        /// <summary>
        /// 各色から、RGBに変換する。
        /// </summary>
        /// <param name="index"></param>
        public static uint GetDefaultPaletteRGB(int index)
        {
            // 65 is checked before the range test, so it maps to white instead of the black that
            // every other index outside 0 to 63, 64 included, gets.
            if (index == 65)
            {
                return RGB(255, 255, 255);
            }

            if (index < 0 || index >= 64)
            {
                return RGB(0, 0, 0);
            }

            return DefaultPaletteRGB[index];
        }

        private static Color[] DefaultPalette = new Color[]
            {
                Color.FromArgb(255,255,255),        //0
                Color.FromArgb(255,255,255),        //1
                Color.FromArgb(255,255,255),        //2
                Color.FromArgb(255,255,255),        //3
                Color.FromArgb(255,255,255),        //4
                Color.FromArgb(255,255,255),        //5
                Color.FromArgb(255,255,255),        //6
                Color.FromArgb(255,255,255),        //7

                // 基本8色
                Color.FromArgb(0,0,0),              //8
                Color.FromArgb(255, 255, 255),      //9
                Color.FromArgb(255, 0, 0),          //10
                Color.FromArgb(0, 255, 0),          //11
                Color.FromArgb(0, 0, 255),          //12
                Color.FromArgb(255, 255, 0),        //13
                Color.FromArgb(255, 0, 255),        //14
                Color.FromArgb(0, 255, 255),        //15

                // 暗色8色
                Color.FromArgb(128, 0, 0),          //16
                Color.FromArgb(0, 128, 0),          //17
                Color.FromArgb(0, 0, 128),          //18
                Color.FromArgb(128, 128, 0),        //19
                Color.FromArgb(128, 0, 128),        //20
                Color.FromArgb(0, 128, 128),        //21
                Color.FromArgb(192, 192, 192),      //22
                Color.FromArgb(128, 128, 128),      //23

                // カスタム12色
                Color.FromArgb(153, 153, 255),      //24
                Color.FromArgb(153, 51, 102),       //25
                Color.FromArgb(255, 255, 204),      //26
                Color.FromArgb(204, 255, 255),      //27
                Color.FromArgb(102, 0, 102),        //28
                Color.FromArgb(255, 128, 128),      //29
                Color.FromArgb(0, 102, 204),        //30
                Color.FromArgb(204, 204, 255),      //31
                Color.FromArgb(0, 0, 128),          //32
                Color.FromArgb(255, 0, 255),        //33
                Color.FromArgb(255, 255, 0),        //34
                Color.FromArgb(0, 255, 255),        //35
                Color.FromArgb(128, 0, 128),        //36
                Color.FromArgb(128, 0, 0),          //37
                Color.FromArgb(0, 128, 128),        //38
                Color.FromArgb(0, 0, 255),          //39
                Color.FromArgb(0, 204, 255),        //40
                Color.FromArgb(204, 255, 255),      //41
                Color.FromArgb(204, 255, 204),      //42
                Color.FromArgb(255, 255, 153),      //43
                Color.FromArgb(153, 204, 255),      //44
                Color.FromArgb(255, 153, 204),      //45
                Color.FromArgb(204, 153, 255),      //46
                Color.FromArgb(255, 204, 153),      //47
                Color.FromArgb(51, 102, 255),       //48
                Color.FromArgb(51, 204, 204),       //49
                Color.FromArgb(153, 204, 0),        //50
                Color.FromArgb(255, 204, 0),        //51
                Color.FromArgb(255, 153, 0),        //52
                Color.FromArgb(255, 102, 0),        //53
                Color.FromArgb(102, 102, 153),      //54
                Color.FromArgb(150, 150, 150),      //55
                Color.FromArgb(0, 51, 102),         //56
                Color.FromArgb(51, 153, 102),       //57
                Color.FromArgb(0, 51, 0),           //58
                Color.FromArgb(51, 51, 0),          //59
                Color.FromArgb(153, 51, 0),         //60
                Color.FromArgb(153, 51, 102),       //61
                Color.FromArgb(51, 51, 153),        //62
                Color.FromArgb(51, 51, 51)          //63
            };

        /// <summary>
        /// 各色から、Colorに変換する。
        /// </summary>
        /// <param name="index"></param>
        public static Color GetDefaultPalette(int index)
        {
            // Follows the same index rules as GetDefaultPaletteRGB. Color.White and
            // Color.FromArgb(255, 255, 255) have equal ToArgb values but are not equal under ==,
            // because System.Drawing also compares known-colour identity, so compare results by
            // ToArgb.
            if (index == 65)
            {
                return Color.White;
            }

            if (index < 0 || index >= 64)
            {
                return Color.Black;
            }

            return DefaultPalette[index];
        }

        /// <summary>
        /// データタイプをに変換する。
        /// </summary>
        public static int GetDataType(string fmt, int dataType)
        {
            // Returns dataType unchanged for an empty format. Otherwise the type may first become
            // 2 and is then refined by scanning the uppercased text. Traces: #,##0 gives 2;
            // YYYY/MM/DD and MM/DD give 4; HH:MM:SS gives 5; and 0.0M passed with 0 stays 2, since
            // a single M changes the type only after H, after another marker, or while the type is
            // still 0.
            if (string.IsNullOrEmpty(fmt))
            {
                return dataType;
            }

            if (dataType == 0)
            {
                // Only a caller value of 0 is replaced, and only when # or 0 appears anywhere,
                // including inside brackets or quotes.
                if (fmt.Contains("#") || fmt.Contains("0"))
                {
                    dataType = 2;
                }
            }

            char oldCharacter = ' ';
            int n = 0;
            int count = 0;
            fmt = fmt.ToUpper();

            for (int i = 0; i < fmt.Length; i++)
            {
                char ch = fmt[i];
                if (char.IsLower(ch))
                {
                    char.ToUpper(ch);
                }

                // Bracketed sections, nested ones included, are skipped whole, so characters
                // inside [ ] never affect the result.
                if (ch == '[')
                {
                    int f = 1;
                    while (f != 0 && i < fmt.Length)
                    {
                        ch = fmt[++i];
                        if (ch == '[')
                        {
                            f++;
                        }

                        if (ch == ']')
                        {
                            f--;
                        }
                    }

                    continue;
                }

                // @ gives 1, and Y, G or D give 4; each ends the scan at once, so later characters
                // are ignored.
                if (ch == '@')
                {
                    dataType = 1;
                    break;
                }
                else if (ch == 'Y' || ch == 'G' || ch == 'D')
                {
                    dataType = 4;
                    break;
                }
                else if (ch == 'M')
                {
                    // An M right after A or P, as in AM/PM, is skipped without being counted.
                    if (i > 0 && (fmt[i - 1] == 'A' || fmt[i - 1] == 'P'))
                    {
                        continue;
                    }

                    // count holds the length of the current run of M. The second M of a run is
                    // skipped, and a third sets 4 and stops, so MMM gives 4 whatever the type was
                    // before.
                    count++;

                    if (count >= 2)
                    {
                        if (count < 3)
                        {
                            continue;
                        }

                        dataType = 4;
                        break;
                    }

                    n++;

                    // For the first M of a run, oldCharacter decides; it only ever holds M, H, S
                    // or the starting space. After H the type becomes 5; after an earlier M run,
                    // or while the type is still 0, it becomes 4; after S it becomes 4 only from
                    // the second M run since the last H.
                    if (oldCharacter == 'H')
                    {
                        dataType = 5;
                    }
                    else if (oldCharacter == 'M' || dataType == 0)
                    {
                        dataType = 4;
                    }
                    else if (oldCharacter == 'S' && n > 1)
                    {
                        dataType = 4;
                    }

                    oldCharacter = ch;
                }
                else
                {
                    // Any other character ends an M run. The first H of a run gives 5 and resets
                    // n, unless the last marker was M and the type is already 4, which stops the
                    // scan so that type stays 4. The first S of a run gives 5.
                    count = 0;
                    if (ch == 'H' && oldCharacter != 'H')
                    {
                        if (oldCharacter == 'M' && dataType == 4)
                        {
                            break;
                        }

                        dataType = 5;
                        oldCharacter = ch;
                        n = 0;
                    }

                    if (ch == 'S' && oldCharacter != 'S')
                    {
                        dataType = 5;
                        oldCharacter = ch;
                    }
                }
            }

            return dataType;
        }

        /// <summary>
        /// ランダムなファイル名を生成する。
        /// </summary>
        /// <param name="folder">フォルダ名</param>
        /// <param name="prefix">プレフィックス</param>
        /// <param name="extension">拡張子</param>
        /// <param name="filePath">ファイルパス</param>
        public static bool GetRandomFileName(string folder, string prefix, string extension, out string filePath)
        {
            filePath = "";
            string ret = "";
            string f = "";
            int count = 0;

            try
            {
                // An empty folder means the system temp path. A given folder gets a trailing
                // separator so the name can be appended directly.
                if (string.IsNullOrEmpty(folder))
                {
                    f = Path.GetTempPath();
                }
                else
                {
                    f = folder;
                    if (!f.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        f += Path.DirectorySeparatorChar;
                    }
                }

                // Each try builds a new name, optionally with a changed extension and a prefix,
                // and stops at the first one for which no file exists. No file is created; the
                // caller gets only the path.
                while (true)
                {
                    // 一時ファイル名を取得
                    ret = Path.GetRandomFileName();
                    if (!string.IsNullOrEmpty(extension))
                    {
                        ret = Path.ChangeExtension(ret, extension);
                    }

                    if (!string.IsNullOrEmpty(prefix))
                    {
                        ret = prefix + ret;
                    }

                    if (!File.Exists(f + ret))
                    {
                        break;
                    }

                    count++;

                    // Four names are tried in all: the fourth collision returns false. Between
                    // tries the loop sleeps 1 to 9 ms.
                    if (count > 3)
                    {
                        return false;
                    }

                    // 乱数パターンが被っていると、同じファイル名を生成してしまうので
                    // スタガ待機します
                    Thread.Sleep(new Random((int)Environment.WorkingSet).Next(1, 10));
                }
            }
            catch
            {
                // Any exception returns false with filePath left empty.
                return false;
            }

            // filePath is set only on success, so on every false return it is the empty string.
            filePath = f + ret;

            return true;
        }
        #endregion
    }
}
