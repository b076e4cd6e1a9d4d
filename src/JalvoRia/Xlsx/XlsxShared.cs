/*
 * Holds sheet limits and helpers that convert between zero-based cell coordinates and A1 text,
 * plus sheet-name checking and the _xHHHH_ escaping used for text. Column 0 is "A" and row 0 is
 * "1", and -1 marks a missing row or column part. In relativFlg, the value 2 marks the column as
 * relative and 1 the row. Parsing runs through A1toXY, which A1toXYW calls once per side of a ':'.
 * Output runs through GetColumnStr or Cells.SetXY, which SetRefAddress reaches after
 * Excel2007AreaCheck has validated and ordered the corners. CheckSheetName classifies a name, and
 * GetSheetNameString quotes it from that result.
 */
using System;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// シートPartからほか、全体で使う定数や機能を持つ
    /// </summary>
    internal static class XlsxShared
    {
        internal const int XLSX_MAX_BREAK = 1024;

        internal const int TX_DEFAULT_TINS = 13;
        internal const int TX_DEFAULT_BINS = 13;
        internal const int TX_DEFAULT_LINS = 25;
        internal const int TX_DEFAULT_RINS = 25;
        //定義値
        internal const System.Int32 DEF_HEADERFOOTER_MODE_NOMAL = 0;
        internal const System.Int32 DEF_HEADERFOOTER_MODE_ODDEVEN = 1;
        internal const System.Int32 DEF_HEADERFOOTER_MODE_FIRSTPAGE = 2;
        internal const System.Int32 DEF_HEADERFOOTER_MODE_ALL = 3;
        internal const System.Int32 DEF_HEADERFOOTER_DEF_NOMAL = 0x0;
        internal const System.Int32 DEF_HEADERFOOTER_DEF_EVEN = 0x1;
        internal const System.Int32 DEF_HEADERFOOTER_DEF_FIRST = 0x2;

        internal const System.Int32 XLSX_MAX_COLUMN = 0x3FFF;    // 列の最大範囲は Xlsxでは 0x3FFF  16383
        internal const System.Int32 XLSX_MAX_ROW = 0xFFFFF;      // 行の最大範囲は Xlsxでは 0xFFFFF 1048575
        /// <summary>
        /// Equals the length of "$XFD$1048576", the widest address the column and row limits allow.
        /// </summary>
        internal const System.Int32 XLSX_MAX_A1STRINGLENGTH = 12;
        internal const System.Int32 XLSX_MAX_AWS_STRLEN = 25;

        /// <summary>
        /// Besides limiting sheet-name length, this value (0x1F) bounds the control-character range
        /// in GetControlString and RemoveControlString.
        /// </summary>
        internal const Int32 XLSX_MAX_SHEETNAME_LEN = 31;

        private const Int32 INT32_HIGHVALUE = 0x7fffffff;
        private const Int32 INT32_LOWVALUE = unchecked((int)0x80000000);

        /// <summary>
        /// "A1" 形式を XY に変換
        /// </summary>
        /// <param name="A1String"></param>
        /// <param name="sx"></param>
        /// <param name="sy"></param>
        /// <param name="relativFlg"></param>
        /// <returns></returns>
        internal static Boolean A1toXY(String A1String, ref Int32 sx, ref Int32 sy, ref Int32 relativFlg)
        {
            if (A1String == null) return false;
            // relativFlg starts at 3, both parts relative. A '$' before the letters clears 2 and a
            // '$' before the digits clears 1, so "$B$3" yields 0 and "B$3" yields 2.
            relativFlg = 3;
            sx = sy = 0;

            Boolean fSCell = false;
            Boolean fSRow = false;
            Boolean fSFlg = false;
            Int32 num = 0;
            // An empty string is rejected before index 0 is read.
            if (A1String.Length == 0) return false;
            if (A1String[num] == '$')
            {
                num++;
                relativFlg ^= 2;
                fSCell = true;
            }
            Int32 len = A1String.Length;
            Char cChar = num < len ? A1String[num] : '\0';
            while (num < len)
            {
                cChar = A1String[num];
                // Digits, '$' and ':' all sort below 'A', so the letter run ends at the first of
                // them. Lower case is folded, and any other character rejects the address.
                if (cChar < 'A') break;
                if (cChar >= 'a' && cChar <= 'z') cChar -= (char)0x20;
                if (cChar < 'A' || cChar > 'Z') return false;
                cChar -= (char)0x40;
                // Letters count in bijective base 26 with A=1: "AB" gives 1*26+2 = 28, which
                // becomes column 27 after the later decrement.
                sx *= 26; sx += cChar;
                fSRow = true;
                num++;
            }

            if (fSRow)
            {
                // Letters followed by the end or ':' form a column-only reference, and sy ends as
                // -1 to mark the missing row. "C" or "C:E" gives sx=2, sy=-1.
                if (num == len || A1String[num] == ':')
                {
                    sx--; sy--;
                    if (sx >= 0 && sx <= XLSX_MAX_COLUMN)
                        return true;
                }
            }
            if (fSCell && !fSRow)  // "$" に続く正当な文字がない時には "$" は残して処理を続行する
            {
                // Stepping back makes the '$' be read again below as the row marker, so "$5" gives
                // an absolute row with no column.
                num--;
                relativFlg ^= 2;
            }
            if (num >= len) return false;

            if (A1String[num] == '$')
            {
                num++;
                relativFlg ^= 1;
            }
            // The row must start with 1-9, which rules out leading zeros such as "A01".
            if (num >= len || A1String[num] < '1' || A1String[num] > '9') return false;
            fSFlg = true;

            int ix = 1;

            if (num + 1 >= len) cChar = '\0';
            for (ix = 1; (ix + num) < len; ix++)
            {
                cChar = A1String[num + ix];
                if (cChar < '0' || cChar > '9') break;
            }
            // cChar holds the first non-digit after the row, or the last digit when the string
            // ends on digits. A '\0' or ':' ends the address, so '\0' padding and "A1:B2" pass,
            // while "A1x" is rejected.
            switch (cChar)
            {
                case '\0': break;
                case ':': break;
                default:
                    if (ix + num != len) return false;
                    break;
            }
            // 値を読む
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (ix = num; ix < len; ix++)
            {
                cChar = A1String[ix];
                if (cChar < '0' || cChar > '9') break;
                sb.Append(cChar);
            }
            // TryParse fails on digit runs beyond Int32, which rejects the address.
            if (!Int32.TryParse(sb.ToString(), out sy))
                return false;

            // Both values become zero-based. With no letters sx is -1, so "5" is a row-only
            // reference with sy=4.
            sx--; sy--;

            if (fSRow)
            {
                if (sx < 0 || sx > XLSX_MAX_COLUMN) return false;
            }
            if (fSFlg)
            {
                if (sy < 0 || sy > XLSX_MAX_ROW) return false;
            }
            return true;

        }

        /// <summary>
        /// "A1:A1"アドレスをXY形式に変換
        /// </summary>
        /// <param name="A1String"></param>
        /// <param name="sx"></param>
        /// <param name="sy"></param>
        /// <param name="ex"></param>
        /// <param name="ey"></param>
        /// <param name="sRelativFlg"></param>
        /// <param name="eRelativFlg"></param>
        /// <returns></returns>
        internal static Boolean A1toXYW(String A1String, ref Int32 sx, ref Int32 sy, ref Int32 ex, ref Int32 ey, ref Int32 sRelativFlg, ref Int32 eRelativFlg)
        {
            if (A1String == null) return false;
            // Without ':' the single cell is copied to the end point. With ':', the start is
            // parsed from the whole string because A1toXY stops at ':', and the end from the text
            // after it. "A1:C5" gives 0,0 and 2,4; start and end are not reordered.
            Int32 num = A1String.IndexOf(':');
            if (num < 0)
            {
                if (!A1toXY(A1String, ref sx, ref sy, ref sRelativFlg))
                    return false;
                ex = sx; ey = sy;
                return true;
            }

            String s = A1String.Substring(num + 1);
            Boolean fReturn = A1toXY(A1String, ref sx, ref sy, ref sRelativFlg);
            if (fReturn)
            {
                fReturn = A1toXY(s, ref ex, ref ey, ref eRelativFlg);
            }
            return fReturn;
        }

        /// <summary>
        /// 16進数の文字列をUint32型に変換
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        internal static UInt32 hexToUint(String hex)
        {
            try
            {
                // Any parse failure, including null or overflow, gives 0. Callers cannot tell that
                // from a real zero without checking the text, as GetControlString does for "00".
                return UInt32.Parse(hex, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// 列座標を"AA"形式に変換する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="relativFlg"></param>
        /// <returns></returns>
        internal static String GetColumnStr(Int32 x, Boolean relativFlg)
        {
            Int32 len = 0;
            Char[] buf = new Char[5];

            // Uses the same lettering as Cells.SetXY: from 702 (26*27) a third letter is added, so
            // 27 gives "AB", 702 gives "AAA" and 16383 gives "XFD". A false relativFlg prefixes
            // '$'.
            if (x < 0 || x > XLSX_MAX_COLUMN) return "";

            if (!relativFlg) buf[len++] = '$';

            if (x >= 26 * 27) buf[len++] = (Char)(0x41 + ((x - (26 * 27)) / (26 * 26)));
            if (x >= 26) buf[len++] = (Char)(0x41 + ((x / 26 - 1) % 26));
            buf[len++] = (Char)(0x41 + (x % 26));
            return new String(buf, 0, len);
        }

        /// <summary>
        /// 文字列の中に指定した文字があるかチェック
        /// </summary>
        /// <param name="s"></param>
        /// <param name="subChars"></param>
        /// <returns></returns>
        internal static bool CheckSubChars(String s, String subChars)
        {
            foreach (Char c in subChars)
            {
                if (s.IndexOf(c) >= 0) return true;
            }
            return false;
        }

        /// <summary>
        /// ターゲットのファイル名を変更する
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        internal static String ChangeTargetFileName(String fileName, Int32 serialNo)
        {
            String tmpName = fileName.Substring(0, fileName.IndexOf(':') + 1);
            String path = System.IO.Path.GetDirectoryName(fileName);
            // GetDirectoryName can return platform separators, so "..\" segments are turned back
            // into the "../" form used in package targets.
            if (path.Contains(@"..\"))
            {
                path = path.Replace(@"..\", @"../");
            }

            String name = System.IO.Path.GetFileNameWithoutExtension(fileName);
            String extentions = System.IO.Path.GetExtension(fileName);

            Int32 nameLength = name.Length;
            Int32 No = 0;
            Int32 numStart = nameLength;

            // The loop does not break, so numStart ends at the last non-digit. "drawing12" gives
            // numStart 6 and keeps "drawing" as the base, while an all-digit name keeps numStart
            // at its length and is left whole.
            for (int i = 0; i < nameLength; i++)
            {
                if (name[i] < '0' || name[i] > '9')
                {
                    numStart = i;
                }
            }
            if (nameLength != numStart)
            {
                String numStr = name.Substring(numStart + 1);

                Int32.TryParse(numStr, out No);
                name = name.Substring(0, numStart + 1);

            }

            // With a positive serialNo the trailing number is replaced: "../drawings/drawing3.xml"
            // and 5 give "../drawings/drawing5.xml". Otherwise the number and extension are
            // dropped, giving "../drawings/drawing".
            if (serialNo > 0)
            {
                return String.Format("{0}/{1}{2}{3}", path, name, serialNo, extentions);
            }
            return String.Format("{0}/{1}", path, name);

        }

        /// <summary>
        /// シート名称が使用可能かをチェック
        /// </summary>
        /// <param name="sName">チェックしたいシート名称</param>
        /// <returns>使用できない:0 '" "を付ける必要はない:1 / '" "を付ける必要がある:2</returns>
        internal static int CheckSheetName(String sName)
        {
            if (sName == null) return 0;

            Int32 cnt = sName.Length;
            if (cnt > XLSX_MAX_SHEETNAME_LEN || cnt <= 0)
                return 0;

            // The buffer is one longer than the maximum length, so at least one '\0' follows the
            // name. The R/C digit scan below stops on it, and A1toXY treats that padding as the
            // end of the address.
            Char[] sChar = new Char[XLSX_MAX_SHEETNAME_LEN + 1];

            sName.CopyTo(0, sChar, 0, cnt);
            //全文字半角
            for (Int32 i = 0; i < cnt; i++)
            {
                // Characters from U+FF00 up are folded to their low byte plus 0x20, so full-width
                // forms map to ASCII and face the same rules. For example, U+FF1A becomes ':' and
                // U+FF21 becomes 'A'.
                if ((sChar[i] & 0xFF00) == 0xFF00) sChar[i] = (Char)((sChar[i] & 0xFF) + 0x20);
            }

            //       'シート名称には以下の文字を含める事はできません
            if (CheckSubChars(new String(sChar), ":\\/?*[]"))
                return 0;

            //       'シート名称は「'」で始めたり終わる事は出来ません
            if (sChar[0] == '\'' || sChar[cnt - 1] == '\'')
                return 0;
            if (sChar[0] == '’' || sChar[cnt - 1] == '’')
                return 0;
            //       'シート名称が数字で始まる時は引用符が必要
            if (sChar[0] >= '0' && sChar[0] <= '9')
                return 2;
            if (CheckSubChars(new String(sChar), " !\"#$%&'()+,-.;<=>@^`{|}~"))
                return 2;
            if (CheckSubChars(new String(sChar), "　"))
                return 2;
            //       'シート名称に”’‘が含まれていると強制的に " "を付ける
            if (CheckSubChars(new String(sChar), "”’‘"))
                return 2;
            //       'R1C1 形式のアドレスと同じ名称は引用符が必要

            Char cChar = Char.ToUpper(sChar[0]);
            // A name like "R10" or "C200" reads as an R1C1 reference. It is quoted when its number
            // lies within 1..1048576 for rows or 1..16384 for columns; "R" alone parses no number
            // and falls through.
            if (cChar == 'R' || cChar == 'C')
            {
                int sx = 1;
                String s2 = "";
                while (sChar[sx] >= '0' && sChar[sx] <= '9')
                    s2 += sChar[sx++];
                int rNo;
                Boolean fNum = Int32.TryParse(s2, out rNo);
                if (fNum && cChar == 'R' && rNo > 0 && rNo <= 0x100000) return 2;
                if (fNum && cChar == 'C' && rNo > 0 && rNo <= 0x4000) return 2;
            }

            Int32 sx2 = 0;
            Int32 sy2 = 0;
            Int32 relativFlg = 0;
            //       'A1 形式のアドレスと同じ名称は引用符が必要
            Boolean fA1 = A1toXY(new String(sChar), ref sx2, ref sy2, ref relativFlg);
            // Only matches that carry a row (sy2 >= 0) force quoting, so "AB12" returns 2.
            if (fA1 && sy2 >= 0) return 2;

            return 1; //        '引用符必要なし
        }

        /// <summary>
        /// 登録可能なシート名称かのチェックを行い外部出力する文字列を返す
        /// </summary>
        /// <param name="sName"></param>
        /// <returns>登録不可の時 "" / 引用符が必要なければ 元の文字列 / 引用符が必要なら引用符を付けて返す</returns>
        internal static String GetSheetNameString(String sName)
        {

            Int32 f = CheckSheetName(sName);      // 'シート名称が有効かチェック
            if (f == 0)
                return "";

            if (f == 1)
                return sName;

            // The worst case doubles every character and adds the two enclosing quotes, hence
            // Length*2+2. "my sheet's" becomes "'my sheet''s'".
            Char[] sChar = new Char[sName.Length * 2 + 2];

            const Char dQuote = '\'';
            const Char sQuote = '’';

            Int32 sc = 0;
            sChar[sc++] = dQuote;

            foreach (char c in sName)
            {
                sChar[sc++] = c;
                if (c == dQuote || c == sQuote)
                {
                    sChar[sc++] = c;
                }
            }
            sChar[sc++] = dQuote;

            return new String(sChar, 0, sc);
        }

        /// <summary>
        /// 制御文字をエンコードする
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        internal static String GetControlString(String s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (int i = 0, s1 = 0; i < s.Length; i++, s1++)
            {
                // Characters 0x00-0x1F other than tab and line feed are written as "_x00hh_" in
                // lower-case hex, so a carriage return becomes "_x000d_".
                if (s[s1] >= 0x0 && s[s1] <= XLSX_MAX_SHEETNAME_LEN && s[s1] != 0x9 && s[s1] != 0xA)
                {
                    int ichi = s[s1];
                    sb.Append(String.Format("_x00{0:x2}_", ichi));
                    continue;
                }
                // A literal "_xHHHH_" already in the text would be decoded on reading. Its leading
                // '_' is therefore written as "_x005F_" and the rest copied as plain characters,
                // so "_x0041_" becomes "_x005F_x0041_". A hex pair counts when hexToUint returns
                // non-zero or the pair is "00".
                if (s1 + 6 < s.Length && s[s1] == '_' && s[s1 + 1] == 'x' && s[s1 + 6] == '_')
                {
                    Char[] work = new Char[2];
                    work[0] = s[s1 + 2];
                    work[1] = s[s1 + 3];
                    if ((work[0] == '0' && work[1] == '0') || hexToUint(new String(work)) != 0)
                    {
                        work[0] = s[s1 + 4];
                        work[1] = s[s1 + 5];
                        if ((work[0] == '0' && work[1] == '0') || hexToUint(new String(work)) != 0)
                        {
                            sb.Append("_x005F_");
                            continue;
                        }
                    }
                    sb.Append(s[s1]);
                }
                else
                {
                    sb.Append(s[s1]);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// デコード
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        internal static string SetControlString(string s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (int i = 0, s1 = 0; i < s.Length; i++, s1++)
            {
                // s1 jumps ahead by 6 on each decode while i does not, so this check is what ends
                // the loop.
                if (s1 >= s.Length) break;
                // Only a well-formed "_xHHHH_" with a non-zero value is decoded and skipped past;
                // "_x0000_" and malformed runs are copied as they are. "_x005F_x0041_" decodes
                // back to "_x0041_", undoing GetControlString.
                if (s1 + 6 < s.Length && s[s1] == '_' && s[s1 + 1] == 'x' && s[s1 + 6] == '_' &&
                   IsHexChar(s[s1 + 2]) && IsHexChar(s[s1 + 3]) && IsHexChar(s[s1 + 4]) && IsHexChar(s[s1 + 5]))
                {
                    UInt32 cor = XlsxShared.hexToUint(s.Substring(s1 + 2, 4));
                    if (cor > 0)
                    {
                        sb.Append((Char)cor);
                        s1 += 6;
                        continue;
                    }
                }
                sb.Append(s[s1]);
            }
            return sb.ToString();
        }

        internal static bool IsHexChar(char c)
        {
            if ((c >= '0' && c <= '9') ||
                (c >= 'A' && c <= 'F') ||
                (c >= 'a' && c <= 'f')) return true;
            return false;
        }

        /// <summary>
        /// 制御文字を除去する
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        internal static String RemoveControlString(String s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            Int32 i = 0;
            Int32 j = 0;
            while (i < s.Length)
            {
                // Keeps tab, line feed and everything above 0x1F and drops the other control
                // characters, so "a\rb" becomes "ab".
                if (s[j] < 0x0 || s[j] > XLSX_MAX_SHEETNAME_LEN || s[j] == 0x9 || s[j] == 0xa)
                {
                    sb.Append(s[j]);
                }
                i++; j++;
            }
            return sb.ToString();
        }

        /// <summary>
        /// ターゲットパーツ名をパッケージルート形式の絶対ファイル名にする
        /// </summary>
        /// <param name="relativeFileName"></param>
        /// <param name="appendSlash"></param>
        /// <returns></returns>
        internal static String RootPathConvert(String relativeFileName, Boolean appendSlash)
        {
            // Without "xl/", the first three characters are taken as a "../" style prefix and
            // replaced. "../media/image1.png" gives "xl/media/image1.png", or
            // "/xl/media/image1.png" with appendSlash. Such names need at least three characters.
            if (!relativeFileName.Contains("xl/"))
            {
                String s = relativeFileName.Substring(3);
                if (!appendSlash)
                    return "xl/" + s;
                return "/xl/" + s;
            }

            // With "xl/" present, appendSlash adds the leading '/' ("xl/a.xml" to "/xl/a.xml"),
            // and otherwise the '/' is stripped ("/xl/a.xml" to "xl/a.xml"). Both assume the
            // marker sits at the start.
            if (appendSlash)
            {
                if (!relativeFileName.Contains("/xl/"))
                    return "/xl/" + relativeFileName.Substring(3);

                return relativeFileName;
            }

            if (!relativeFileName.Contains("/xl/"))
                return relativeFileName;

            return "xl/" + relativeFileName.Substring(4);
        }

        /// <summary>
        /// 単一アドレスの妥当性をチェック
        /// </summary>
        /// <param name="funcString">チェックする文字列</param>
        /// <param name="len">予約領域の長さ</param>
        /// <param name="preChar">前方の文字</param>
        /// <param name="nextChar">後方の文字</param>
        /// <param name="sx">X座標</param>
        /// <param name="sy">Y座標</param>
        /// <param name="relativFlg">相対/絶対フラグ</param>
        /// <returns></returns>
        internal static Boolean IsValidSingleAddress(String funcString, Int32 len, Int32 preChar, Int32 nextChar,
           ref Int32 sx, ref Int32 sy, ref Int32 relativFlg)
        {
            if (len > XLSX_MAX_A1STRINGLENGTH) return false;
            // A token followed by '(' is a function name, and one next to '!' belongs to a
            // sheet-qualified reference. So in "LOG10(" the token is not taken as the cell LOG10.
            switch (nextChar)
            {
                case '(':
                case '!':
                    return false;
            }
            if (preChar == '!') return false;

            // The 13-character buffer pads the token with '\0', which A1toXY accepts as the end of
            // the address; funcString must fit in it.
            Char[] cellAdr = new Char[XLSX_MAX_A1STRINGLENGTH + 1];

            funcString.CopyTo(0, cellAdr, 0, funcString.Length);
            Boolean fReturn = A1toXY(new String(cellAdr), ref sx, ref sy, ref relativFlg);
            if (!fReturn) return false;

            // ここへ来たら直接代入アドレス
            return true;
        }

        /// <summary>
        /// ２つの矩形が重複しているか調査する
        /// </summary>
        /// <param name="sx1">矩形１座標</param>
        /// <param name="sy1">矩形１座標</param>
        /// <param name="ex1">矩形１座標</param>
        /// <param name="ey1">矩形１座標</param>
        /// <param name="sx2">矩形２座標</param>
        /// <param name="sy2">矩形２座標</param>
        /// <param name="ex2">矩形２座標</param>
        /// <param name="ey2">矩形２座標</param>
        /// <returns></returns>
        internal static Boolean IntersectRect(Int32 sx1, Int32 sy1, Int32 ex1, Int32 ey1, Int32 sx2, Int32 sy2, Int32 ex2, Int32 ey2)
        {
            // 矩形が重複しているか計算
            if ((sy1 >= sy2) && (sy1 <= ey2) || (ey1 >= sy2) && (ey1 <= ey2))
            {
                if ((sx1 >= sx2) && (sx1 <= ex2) || (ex1 >= sx2) && (ex1 <= ex2))
                {
                    return true;
                }
            }

            // 矩形が重複しているか計算
            if ((sy2 >= sy1) && (sy2 <= ey1) || (ey2 >= sy1) && (ey2 <= ey1))
            {
                if ((sx2 >= sx1) && (sx2 <= ex1) || (ex2 >= sx1) && (ex2 <= ex1))
                {
                    return true;
                }
            }
            // The first two tests need a corner of one rectangle inside the other. These two catch
            // crossings with no corner inside, such as (2,0)-(3,10) against (0,4)-(8,5). Bounds
            // are inclusive and expect start <= end, so rectangles sharing only an edge cell count
            // as overlapping.
            if ((sx1 >= sx2) && (ex1 <= ex2) && (sy2 >= sy1) && (ey2 <= ey1)) return true;
            if ((sx2 >= sx1) && (ex2 <= ex1) && (sy1 >= sy2) && (ey1 <= ey2)) return true;
            return false;
        }

        // 範囲が Excel 2007 の有効範囲内かをチェックし、始点と終点を大小順に並べる
        internal static Boolean Excel2007AreaCheck(ref Int32 sx, ref Int32 sy, ref Int32 ex, ref Int32 ey)
        {
            // Negative values, including the -1 markers for whole rows or columns, are rejected.
            // After the range checks the corners are swapped into order, so (5,9)-(2,3) becomes
            // (2,3)-(5,9).
            if (sx < 0 || sy < 0 || ex < 0 || ey < 0) return false;
            if (sx > XLSX_MAX_COLUMN || ex > XLSX_MAX_COLUMN) return false;
            if (sy > XLSX_MAX_ROW || ey > XLSX_MAX_ROW) return false;
            if (sx > ex) { Int32 tmp = sx; sx = ex; ex = tmp; }
            if (sy > ey) { Int32 tmp = sy; sy = ey; ey = tmp; }
            return true;
        }

        // XY座標を参照形式アドレスに変換
        internal static String SetRefAddress(Int32 sx, Int32 sy, Int32 ex, Int32 ey)
        {
            if (!Excel2007AreaCheck(ref sx, ref sy, ref ex, ref ey)) return null;
            Cells pt1 = new Cells(sx, sy);
            Cells pt2 = new Cells(ex, ey);

            String name;
            // Because the area check reorders through ref, a range always comes out as start:end:
            // (2,4,0,0) gives "A1:C5". A single cell gives text like "B2", and out-of-range input
            // gives null.
            if (sx == ex && sy == ey)
            {
                name = pt1.SetXY(sx, sy);
            }
            else
            {
                name = pt1.SetXY(sx, sy) + ":" + pt2.SetXY(ex, ey);
            }
            return name;
        }

        private static void Debug_UnknownAttrDisp(String name, String memo)
        {
            return;
        }
        private static void Debug_UnknownChildDisp(String name, String memo)
        {
            return;
        }

        /// <summary>
        /// XY座標をExcel A1アドレス、A1:A1範囲に変換するクラス
        /// </summary>
        internal class Cells
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public Cells() { }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            public Cells(Int32 x, Int32 y)
            {
                this.SetXY(x, y);
            }

            /// <summary>
            /// A1アドレスに設定
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <param name="relativFlg"></param>
            public Cells(Int32 x, Int32 y, Int32 relativFlg)
            {
                this.SetXY(x, y, relativFlg);
            }

            /// <summary>
            /// セルアドレスを指定座標に設定
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            internal String SetXY(Int32 x, Int32 y)
            {
                // 相対参照にする
                return this.SetXY(x, y, 3);
            }

            /// <summary>
            /// セルアドレスを指定座標に設定
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <param name="relativFlg"></param>
            /// <returns></returns>
            internal String SetXY(Int32 x, Int32 y, Int32 relativFlg)
            {
                Int32 i = 0;
                cellName[0] = '\0';
                // An x or y of -1 omits that part, so (2,-1) gives "C" and (-1,4) gives "5",
                // matching A1toXY's column-only and row-only results. Out-of-range input returns
                // "" and leaves name unchanged.
                if (x < -1 || x > XLSX_MAX_COLUMN || y < -1 || y > XLSX_MAX_ROW) { return ""; }
                if (x >= 0)
                {
                    // When relativFlg lacks 2 the column gets a '$', and when it lacks 1 the row
                    // does. So (1,2) with flag 0 gives "$B$3", and with flag 2 gives "B$3".
                    if ((relativFlg & 2) == 0) cellName[i++] = '$';
                    if (x >= ((26 * 27))) cellName[i++] = (char)(65 + ((x - (26 * 27)) / (26 * 26)));
                    if (x >= 26) cellName[i++] = (char)(65 + ((x / 26 - 1) % 26));
                    cellName[i++] = (char)(65 + x % 26);
                }

                if (y >= 0)
                {
                    if ((relativFlg & 1) == 0) cellName[i++] = '$';
                    Int32 yy = y + 1;
                    String s = yy.ToString();
                    s.CopyTo(0, cellName, i, s.Length);
                    i += s.Length;
                }
                name = new String(cellName, 0, i);
                return name;
            }
            internal String GetName() { return name; }
            private String name;
            /// <summary>
            /// Thirteen characters hold the widest result, "$XFD$1048576" (12 characters).
            /// </summary>
            private char[] cellName = new char[13];
        }
    }

    /// <summary>
    /// 矩形表現
    /// </summary>
    internal class RectArea
    {
        public RectArea() { }
        internal Int32 sx;
        internal Int32 sy;
        internal Int32 ex;
        internal Int32 ey;
    }
}
