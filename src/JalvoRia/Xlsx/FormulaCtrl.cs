/*
 * Parses a formula into a list of literal text pieces and cell references, edits those references
 * in place, and writes the formula back out. AnalysString must run first: it fills parts and
 * resets isModify and error. The change methods (row and column shifts, sheet retargeting, and
 * getting, setting or deleting areas) then work only on the Ref objects. FlashString rebuilds the
 * text, looking up each qualified reference's current sheet name from its sheetId in the book
 * data. The static ChangeAddressXYW and ChangeAxis hold the coordinate arithmetic and are also
 * applied to bare ranges through ChangeAddressRef.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// 数式（セルの式、定義名の参照範囲）の中のセル参照を解析し、行列の挿入・削除、式の複写、
    /// シート名の変更に合わせて書き換える。
    /// シートは sheetId（CT_worksheet.ownSheetIndex と同じ値）で持ち、FlashString で名前に戻す。
    /// 相対フラグは XlsxShared.A1toXY と同じ（2 = 列が相対、1 = 行が相対）。
    /// </summary>
    internal class FormulaCtrl
    {
        /// <summary>
        /// These are the zero-based last column and row indexes: 16384 columns (up to XFD) and
        /// 1048576 rows.
        /// </summary>
        private const int MAX_COLUMN = 16383;
        private const int MAX_ROW = 1048575;

        /// <summary>
        /// 参照の書き換えがあって、FlashString で文字列に戻す必要がある
        /// </summary>
        internal bool isModify;

        /// <summary>
        /// 削除された参照（#REF!）がある
        /// </summary>
        internal bool error;

        /// <summary>
        /// Holds one reference. Coordinates are zero-based, and ex and ey stay -1 for a single
        /// cell. deleted marks a reference that is written as #REF!.
        /// </summary>
        private class Ref
        {
            internal int sheetId = -1;      // -1 = シート指定なし（式のあるシート）
            internal string sheetText;      // 元のシート指定（'!' を含まない）
            internal int sx, sy, ex = -1, ey = -1;
            /// <summary>
            /// A flag of 3 means both parts are relative. A '$' clears the matching bit, so $A$1
            /// gives 0, A$1 gives 2 and $A1 gives 1.
            /// </summary>
            internal int sflg = 3, eflg = 3;
            internal bool deleted;
        }

        // 文字列（string）とセル参照（Ref）の並び
        private List<object> parts = new List<object>();
        private XlsxBookData bookData;
        /// <summary>
        /// The sheet that unqualified references belong to, or -1 when no sheet data was given.
        /// </summary>
        private int ownSheetId = -1;

        #region 解析
        internal void AnalysString(string s, XlsxSheetData sheetData)
        {
            AnalysString(s, sheetData, sheetData == null ? null : sheetData.xlsxBookData);
        }

        internal void AnalysString(string s, XlsxSheetData sheetData, XlsxBookData xlsxBookData)
        {
            // State from any earlier parse is cleared, so one instance can be reused for several
            // formulas.
            parts.Clear();
            isModify = false;
            error = false;
            bookData = xlsxBookData;
            ownSheetId = (sheetData != null && sheetData.worksheet != null) ? sheetData.worksheet.ownSheetIndex : -1;
            if (string.IsNullOrEmpty(s))
            {
                return;
            }
            StringBuilder text = new StringBuilder();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                // 文字列定数はそのまま
                if (c == '"')
                {
                    // A doubled quote is an escaped quote inside the constant. An unterminated
                    // constant runs to the end of the formula.
                    int e = i + 1;
                    while (e < s.Length)
                    {
                        if (s[e] == '"')
                        {
                            if (e + 1 < s.Length && s[e + 1] == '"') { e += 2; continue; }
                            break;
                        }
                        e++;
                    }
                    text.Append(s, i, Math.Min(e + 1, s.Length) - i);
                    i = e + 1;
                    continue;
                }
                char prev = text.Length > 0 ? text[text.Length - 1] : '\0';
                // A reference may start only where the last text character cannot continue a name
                // or number. In LOG10( the scan tries at L, where LOG10 parses as column LOG, row
                // 10, and is rejected because '(' follows. It is not tried again at O. After a
                // reference the text buffer is empty, so the next position is also a start.
                bool tokenStart = !(char.IsLetterOrDigit(prev) || prev == '_' || prev == '.' || prev == '\\' || prev == '$');
                if (tokenStart)
                {
                    int end;
                    Ref r = ParseRef(s, i, out end);
                    if (r != null)
                    {
                        // Pending text is flushed first, so parts keeps the original left-to-right
                        // order.
                        if (text.Length > 0) { parts.Add(text.ToString()); text.Length = 0; }
                        parts.Add(r);
                        i = end;
                        continue;
                    }
                }
                text.Append(c);
                i++;
            }
            if (text.Length > 0) { parts.Add(text.ToString()); }
        }

        // s[pos] から [シート!]セル[:セル] を読む。参照でなければ null
        private Ref ParseRef(string s, int pos, out int end)
        {
            end = pos;
            Ref r = new Ref();
            int p = pos;
            // シート指定
            if (s[p] == '\'')
            {
                // A quoted name ends at a single quote, and '' inside it is unescaped into
                // sheetText. The closing quote must be followed directly by '!', or the token is
                // not a reference.
                int e = p + 1;
                while (e < s.Length)
                {
                    if (s[e] == '\'')
                    {
                        if (e + 1 < s.Length && s[e + 1] == '\'') { e += 2; continue; }
                        break;
                    }
                    e++;
                }
                if (e + 1 >= s.Length || s[e + 1] != '!')
                    return null;
                r.sheetText = s.Substring(p + 1, e - p - 1).Replace("''", "'");
                p = e + 2;
            }
            else
            {
                int e = p;
                // An unquoted prefix counts as a sheet only when '!' follows it. Otherwise p stays
                // at pos, and the same characters are tried as a cell.
                while (e < s.Length && (char.IsLetterOrDigit(s[e]) || s[e] == '_' || s[e] == '.' || s[e] > 0x7f))
                    e++;
                if (e < s.Length && s[e] == '!' && e > p)
                {
                    r.sheetText = s.Substring(p, e - p);
                    p = e + 1;
                }
            }
            int x, y, f;
            int q = ParseCell(s, p, out x, out y, out f);
            // Any token whose cell part fails stays plain text, including column-only or row-only
            // forms such as A:A.
            if (q < 0)
            {
                // "#REF!" の後ろは参照にならない
                return null;
            }
            r.sx = x; r.sy = y; r.sflg = f;
            // A second cell after ':' makes a range. If that cell fails, the first cell stands
            // alone and the ':' remains in the text.
            if (q < s.Length && s[q] == ':')
            {
                int q2 = ParseCell(s, q + 1, out x, out y, out f);
                if (q2 > 0)
                {
                    r.ex = x; r.ey = y; r.eflg = f;
                    q = q2;
                }
            }
            // 関数名（LOG10( など）や名前の一部は参照ではない
            if (q < s.Length && (char.IsLetterOrDigit(s[q]) || s[q] == '(' || s[q] == '_' || s[q] == '!' || s[q] == '.'))
                return null;
            if (r.sheetText != null)
            {
                // An unknown name gives sheetId -1 while sheetText keeps the name as written, and
                // FlashString writes that name back unchanged.
                r.sheetId = SheetIdOf(r.sheetText);
            }
            end = q;
            return r;
        }

        // [$]列[$]行 を読む。戻り値は次の位置（失敗は -1）
        private static int ParseCell(string s, int p, out int x, out int y, out int flg)
        {
            // Column letters are read as bijective base 26, at most three letters. AB is 1*26+2 =
            // 28, stored as 27, and XFD gives 16383.
            x = y = 0;
            flg = 3;
            if (p < s.Length && s[p] == '$') { flg ^= 2; p++; }
            int cols = 0;
            while (p < s.Length && cols < 3 && ((s[p] >= 'A' && s[p] <= 'Z') || (s[p] >= 'a' && s[p] <= 'z')))
            {
                x = x * 26 + (char.ToUpperInvariant(s[p]) - 'A' + 1);
                p++;
                cols++;
            }
            if (cols == 0) return -1;
            x--;
            if (p < s.Length && s[p] == '$') { flg ^= 1; p++; }
            int digits = 0;
            while (p < s.Length && digits < 8 && s[p] >= '0' && s[p] <= '9')
            {
                y = y * 10 + (s[p] - '0');
                p++;
                digits++;
            }
            // Row 0 is rejected, and rows are stored zero-based, so A1 gives x 0, y 0. Any
            // coordinate beyond the sheet limits fails the whole parse.
            if (digits == 0 || y < 1) return -1;
            y--;
            if (x > MAX_COLUMN || y > MAX_ROW) return -1;
            return p;
        }

        private int SheetIdOf(string name)
        {
            // Names are compared ignoring case, and sheet entries without a worksheet are skipped.
            // The result is -1 when there is no book data or no match.
            if (bookData == null) return -1;
            foreach (XlsxSheetData sd in bookData.sheetDataList)
            {
                if (sd.worksheet != null && string.Compare(sd.name, name, true) == 0)
                    return sd.worksheet.ownSheetIndex;
            }
            return -1;
        }

        /// <summary>
        /// Returns the present name of r.sheetId, so renamed or retargeted sheets are written with
        /// their current name. If no sheet has that id, the name as written is used.
        /// </summary>
        private string SheetNameOf(Ref r)
        {
            if (bookData != null && r.sheetId >= 0)
            {
                foreach (XlsxSheetData sd in bookData.sheetDataList)
                {
                    if (sd.worksheet != null && sd.worksheet.ownSheetIndex == r.sheetId)
                        return sd.name;
                }
            }
            return r.sheetText;
        }

        private int SheetOf(Ref r)
        {
            // Unqualified references belong to the formula's own sheet.
            return r.sheetText != null ? r.sheetId : ownSheetId;
        }
        #endregion

        /// <summary>
        /// 解析した式を文字列に戻す
        /// </summary>
        internal void FlashString(ref string s)
        {
            // When nothing was parsed and nothing changed, s is left exactly as the caller passed
            // it.
            if (parts.Count == 0 && s != null && !isModify)
            {
                return;
            }
            StringBuilder b = new StringBuilder();
            foreach (object part in parts)
            {
                Ref r = part as Ref;
                if (r == null)
                {
                    b.Append((string)part);
                    continue;
                }
                if (r.sheetText != null)
                {
                    // The name is quoted by GetSheetNameString. When that returns nothing, the
                    // name is wrapped in single quotes with inner quotes doubled.
                    string name = SheetNameOf(r);
                    string quoted = XlsxShared.GetSheetNameString(name);
                    b.Append(string.IsNullOrEmpty(quoted) ? "'" + name.Replace("'", "''") + "'" : quoted).Append('!');
                }
                // A deleted reference keeps its sheet prefix, and its cells are replaced by #REF!.
                if (r.deleted)
                {
                    b.Append("#REF!");
                    continue;
                }
                b.Append(CellText(r.sx, r.sy, r.sflg));
                if (r.ex >= 0 && r.ey >= 0)
                {
                    b.Append(':').Append(CellText(r.ex, r.ey, r.eflg));
                }
            }
            s = b.ToString();
        }

        private static string CellText(int x, int y, int flg)
        {
            // The row gets a '$' when bit 1 is clear and is written one-based. The column's form
            // is left to GetColumnStr, which receives the column-relative bit.
            return XlsxShared.GetColumnStr(x, (flg & 2) != 0) + ((flg & 1) != 0 ? "" : "$") + (y + 1).ToString();
        }

        #region 書き換え
        /// <summary>
        /// 行列の挿入・削除（absoluteChange = true：targetSheetId のシートを指す参照を $ に関わらず移動）、
        /// または式の複写（false：相対の部分だけを moveXCount, moveYCount ずらす）。
        /// 戻り値は式が有効なままか（false：参照が削除された。定義名はこのとき削除される）。
        /// </summary>
        internal bool ChangeCtrlAddress(int targetSheetId, int baseX, int baseY, int deleteXCount, int deleteYCount,
            int moveXCount, int moveYCount, bool absoluteChange, bool isChangeRefSheet)
        {
            // isDelete records only deletions made by this call. error stays set across calls
            // until the next AnalysString.
            bool isDelete = false;
            foreach (object part in parts)
            {
                Ref r = part as Ref;
                if (r == null || r.deleted)
                    continue;
                // In insert and delete mode, only references whose sheet is targetSheetId are
                // touched; unqualified ones count as the own sheet. In copy mode every reference
                // is shifted.
                if (absoluteChange && SheetOf(r) != targetSheetId)
                    continue;
                // A single cell is handled as a one-cell range whose end uses the start flags. For
                // example, B3 becomes 1,2 to 1,2.
                int ex = r.ex < 0 ? r.sx : r.ex;
                int ey = r.ey < 0 ? r.sy : r.ey;
                int sx = r.sx, sy = r.sy;
                int result = ChangeAddressXYW(baseX, baseY, deleteXCount, deleteYCount, moveXCount, moveYCount,
                    ref sx, ref sy, r.sflg, ref ex, ref ey, r.ex < 0 ? r.sflg : r.eflg, !absoluteChange);
                if (result == 0)
                    continue;
                isModify = true;
                if (result == 2)
                {
                    // The reference stays in parts but is marked, so FlashString prints #REF! and
                    // Areas skips it.
                    r.deleted = true;
                    error = true;
                    isDelete = true;
                    continue;
                }
                r.sx = sx; r.sy = sy;
                // The end is written back only for real ranges, so single cells keep ex and ey at
                // -1.
                if (r.ex >= 0) { r.ex = ex; r.ey = ey; }
            }
            return !isDelete;
        }

        /// <summary>
        /// targetSheetId のシート名が変わった：そのシートを指す参照を書き直す
        /// </summary>
        internal bool ChangeSheetName(int targetSheetId)
        {
            // No Ref field needs to change, because FlashString looks up the name from sheetId.
            // Setting isModify is enough to make the new name appear. The returned isModify may
            // also be true from earlier changes.
            foreach (object part in parts)
            {
                Ref r = part as Ref;
                if (r != null && r.sheetText != null && r.sheetId == targetSheetId)
                {
                    isModify = true;
                }
            }
            return isModify;
        }

        /// <summary>
        /// sourceSheetId のシートを指す参照を destinationSheetId のシートに向ける
        /// </summary>
        internal void ChangeSheetId(int sourceSheetId, int destinationSheetId)
        {
            // Unqualified references are not retargeted, even when the own sheet is sourceSheetId.
            foreach (object part in parts)
            {
                Ref r = part as Ref;
                if (r != null && r.sheetText != null && r.sheetId == sourceSheetId)
                {
                    r.sheetId = destinationSheetId;
                    isModify = true;
                }
            }
        }
        #endregion

        #region 範囲（定義名）
        /// <summary>
        /// Lists the non-deleted references in formula order. The area numbers in the methods below
        /// index this list.
        /// </summary>
        private List<Ref> Areas()
        {
            List<Ref> list = new List<Ref>();
            foreach (object part in parts)
            {
                Ref r = part as Ref;
                if (r != null && !r.deleted)
                    list.Add(r);
            }
            return list;
        }

        /// <summary>
        /// 最初の参照。単一セルのとき ex, ey は -1
        /// </summary>
        internal bool GetFirstAddress(ref int sheetNo, ref int sx, ref int sy, ref int ex, ref int ey)
        {
            int count = 0;
            return GetAreaAddress(0, ref count, ref sheetNo, ref sx, ref sy, ref ex, ref ey);
        }

        /// <summary>
        /// areaNo 番目の参照。areaCount に参照の数を返す。単一セルのとき ex, ey は -1
        /// </summary>
        internal bool GetAreaAddress(int areaNo, ref int areaCount, ref int sheetNo, ref int sx, ref int sy, ref int ex, ref int ey)
        {
            List<Ref> areas = Areas();
            // areaCount is set even when areaNo is out of range, so any call also reports how many
            // areas there are.
            areaCount = areas.Count;
            if (areaNo < 0 || areaNo >= areas.Count)
                return false;
            Ref r = areas[areaNo];
            sheetNo = SheetOf(r);
            sx = r.sx;
            sy = r.sy;
            ex = r.ex;
            ey = r.ey;
            return true;
        }

        /// <summary>
        /// areaNo 番目の参照を置き換える。areaNo が -1 のときは絶対参照の範囲を追加する
        /// </summary>
        internal bool SetAreaAddress(int areaNo, int sheetNo, int sx, int sy, int ex, int ey)
        {
            Ref r;
            // An areaNo of -1 appends a new reference with both parts absolute, separated from the
            // earlier parts by a comma.
            if (areaNo < 0)
            {
                r = new Ref();
                r.sflg = r.eflg = 0;
                if (parts.Count > 0)
                    parts.Add(",");
                parts.Add(r);
            }
            else
            {
                List<Ref> areas = Areas();
                if (areaNo >= areas.Count)
                    return false;
                r = areas[areaNo];
            }
            r.sheetId = sheetNo;
            // sheetId was just set, so SheetOf equals sheetNo for any qualified reference. This
            // branch therefore fills sheetText only for an unqualified reference, and every area
            // set here is written with a sheet prefix.
            if (r.sheetText == null || SheetOf(r) != sheetNo)
                r.sheetText = SheetNameOf(r) ?? "";
            r.sx = sx; r.sy = sy;
            // Equal corners are stored as one cell, not as a one-cell range.
            r.ex = (ex == sx && ey == sy) ? -1 : ex;
            r.ey = (ex == sx && ey == sy) ? -1 : ey;
            isModify = true;
            return true;
        }

        /// <summary>
        /// areaNo 番目の参照と、その区切りの ',' を取り除く
        /// </summary>
        internal bool DelAreaAddress(int areaNo)
        {
            List<Ref> areas = Areas();
            if (areaNo < 0 || areaNo >= areas.Count)
                return false;
            // The comma after the reference is removed if present, otherwise the one before it.
            // For A1,B2, deleting area 0 leaves B2 and deleting area 1 leaves A1. Only a part that
            // is exactly a comma counts.
            int index = parts.IndexOf(areas[areaNo]);
            parts.RemoveAt(index);
            if (index < parts.Count && parts[index] as string == ",")
                parts.RemoveAt(index);
            else if (index > 0 && parts[index - 1] as string == ",")
                parts.RemoveAt(index - 1);
            isModify = true;
            return true;
        }
        #endregion

        #region アドレスの計算
        /// <summary>
        /// "A1:B2" 形式の参照を行列の挿入・削除に合わせて書き換える（戻り値は ChangeAddressXYW と同じ）
        /// </summary>
        internal static int ChangeAddressRef(int baseX, int baseY, int deleteXCount, int deleteYCount,
            int moveXCount, int moveYCount, ref string reference)
        {
            int sx = 0, sy = 0, ex = 0, ey = 0, sflg = 0, eflg = 0;
            // A reference that A1toXYW cannot read is reported as no change.
            if (!XlsxShared.A1toXYW(reference, ref sx, ref sy, ref ex, ref ey, ref sflg, ref eflg))
                return 0;
            int result = ChangeAddressXYW(baseX, baseY, deleteXCount, deleteYCount, moveXCount, moveYCount,
                ref sx, ref sy, sflg, ref ex, ref ey, eflg, false);
            // Relative flags play no part here. The text is rebuilt only on result 1; on result 2
            // the reference text stays as it was.
            if (result == 1)
                reference = XlsxShared.SetRefAddress(sx, sy, ex, ey);
            return result;
        }

        /// <summary>
        /// 範囲 sx,sy - ex,ey を、baseX 列（baseY 行）からの deleteCount 列（行）の削除、または
        /// baseX 列（baseY 行）以降の moveCount 列（行）の移動（挿入）に合わせて書き換える。
        /// relativeOnly のときは相対フラグの立った座標だけを動かす。
        /// 戻り値：0 変更なし、1 変更した、2 範囲が削除された
        /// </summary>
        internal static int ChangeAddressXYW(int baseX, int baseY, int deleteXCount, int deleteYCount,
            int moveXCount, int moveYCount, ref int sx, ref int sy, int sflg, ref int ex, ref int ey, int eflg,
            bool relativeOnly)
        {
            // Columns are handled before rows. A deletion on either axis returns 2 at once, and in
            // that case the column values may already be updated in the ref arguments.
            int rx = ChangeAxis(baseX, deleteXCount, moveXCount, ref sx, ref ex,
                !relativeOnly || (sflg & 2) != 0, !relativeOnly || (eflg & 2) != 0, MAX_COLUMN);
            if (rx == 2) return 2;
            int ry = ChangeAxis(baseY, deleteYCount, moveYCount, ref sy, ref ey,
                !relativeOnly || (sflg & 1) != 0, !relativeOnly || (eflg & 1) != 0, MAX_ROW);
            if (ry == 2) return 2;
            return (rx != 0 || ry != 0) ? 1 : 0;
        }

        private static int ChangeAxis(int b, int deleteCount, int moveCount, ref int s, ref int e, bool moveS, bool moveE, int max)
        {
            int ns = s, ne = e;
            if (deleteCount > 0)
            {
                // d1 is the last deleted index, so deleting 3 rows from b = 2 removes rows 2 to 4.
                // A range lying wholly inside the deletion is deleted whatever its flags.
                int d1 = b + deleteCount - 1;
                if (ns >= b && ne <= d1) return 2;
                // Coordinates past the deletion move back by the count. A start inside the
                // deletion clamps to b, and an end inside it to b-1. With rows 2 to 4 deleted,
                // 1..6 becomes 1..3 and 3..6 becomes 2..3.
                if (moveS) { if (ns > d1) ns -= deleteCount; else if (ns >= b) ns = b; }
                if (moveE) { if (ne > d1) ne -= deleteCount; else if (ne >= b) ne = b - 1; }
            }
            if (moveCount != 0)
            {
                // Coordinates at or after b move by moveCount, which may be negative. The start
                // must stay within 0..max, while an end past max is clamped. Inserting 2 rows at
                // row 5 leaves rows 3..1048575 as 3..1048575.
                if (moveS && ns >= b) ns += moveCount;
                if (moveE && ne >= b) ne += moveCount;
                if (ns < 0 || ne < 0 || ns > max) return 2;
                if (ne > max) ne = max;
            }
            // A result of 0 leaves s and e untouched; only a real change is written back.
            if (ns == s && ne == e) return 0;
            s = ns;
            e = ne;
            return 1;
        }
        #endregion
    }
}
