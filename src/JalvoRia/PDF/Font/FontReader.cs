/*
 * Reads a TrueType file or one font inside a .ttc collection and keeps the tables needed to embed
 * it. The constructor walks the table directory and gives each known table a copy of its bytes
 * through SetFileInfo. Head, hhea and cmap then parse their own fields from that copy. Once every
 * table is loaded, the loca table is linked to head's index format and the glyf table is linked to
 * loca. Callers then use cmap.GetGlyphIndex and GetAdvanceWidth to map characters to glyphs and
 * measure them.
 */
using System;
using System.IO;

using static JalvoRia.PDF.Exception;

namespace JalvoRia.PDF.Font
{
    /// <summary>
    /// TrueType のテーブル。SetFileInfo でフォントファイルからテーブルの内容を読み込み、
    /// m_Stream はテーブル先頭を 0 とする。
    /// </summary>
    class FontTable : JalvoRia.PDF.Objects.ObjectBase
    {
        /// <summary>
        /// Table tag exactly as it appears in the directory, for example "cvt " with its trailing
        /// space.
        /// </summary>
        protected string m_ID;
        protected uint m_CheckSum;
        protected int m_Length;
        /// <summary>
        /// Read-only copy of the table's bytes. It is null until SetFileInfo runs, so Read and
        /// Write need SetFileInfo first.
        /// </summary>
        protected Stream m_Stream;

        public FontTable(string id)
        {
            m_ID = id;
        }

        public string ID
        {
            get { return m_ID; }
        }

        public uint CheckSum
        {
            get { return m_CheckSum; }
        }

        public int Length
        {
            get { return m_Length; }
        }

        /// <summary>
        /// テーブルの内容をフォントファイルから読み込みます。
        /// </summary>
        public virtual void SetFileInfo(Stream strm, uint checkSum, int off, int len)
        {
            m_CheckSum = checkSum;
            m_Length = len;
            // The loop is needed because one Read call may return fewer bytes than asked for. A
            // return of zero or less means the file ends before the table does, and that is
            // reported as bad font data.
            byte[] buf = new byte[len];
            strm.Seek(off, SeekOrigin.Begin);
            int total = 0;
            while (total < len)
            {
                int n = strm.Read(buf, total, len - total);
                if (n <= 0) throw new ErrIncorrectFontData();
                total += n;
            }
            // The copy is taken here so later reads never touch the file again, and the file
            // stream can be closed when the constructor finishes.
            m_Stream = new MemoryStream(buf, false);
        }

        /// <summary>
        /// テーブル全体を読み込みます。
        /// </summary>
        public byte[] Read()
        {
            return Read(0, Length);
        }

        /// <summary>
        /// テーブル内の指定位置から読み込みます。
        /// </summary>
        public byte[] Read(int off, int len)
        {
            byte[] buf = new byte[len];
            // Both off and len count from the start of the table, not the start of the file.
            m_Stream.Seek(off, SeekOrigin.Begin);
            m_Stream.Read(buf, 0, len);
            return buf;
        }

        /// <summary>
        /// テーブルを書き出し、書き出した長さを返します。
        /// </summary>
        public virtual int Write(Stream strm)
        {
            byte[] buf = Read();
            strm.Write(buf, 0, buf.Length);
            return buf.Length;
        }
    }

    /// <remarks>
    /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6head.html
    /// </remarks>
    class HeadTable : FontTable
    {
        public ushort unitsPerEm;
        /// <summary>bit 0: 太字, bit 1: 斜体</summary>
        public ushort macStyle;
        public short indexToLocFormat;

        public HeadTable(string id)
            : base(id)
        {
        }

        public override void SetFileInfo(Stream strm, uint checkSum, int off, int len)
        {
            // Subclasses call the base method first, because the parsing below reads from the
            // copied table bytes.
            base.SetFileInfo(strm, checkSum, off, len);
            byte[] buf = Read();
            // These are the head fields unitsPerEm (offset 18), macStyle (offset 44) and
            // indexToLocFormat (offset 50).
            unitsPerEm = BitConverter2.ToUInt16(buf, 18);
            macStyle = BitConverter2.ToUInt16(buf, 44);
            indexToLocFormat = BitConverter2.ToInt16(buf, 50);
        }
    }

    /// <remarks>
    /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6hhea.html
    /// </remarks>
    class HheaTable : FontTable
    {
        public short ascender;
        public short descender;
        /// <summary>
        /// numberOfHMetrics
        /// </summary>
        public ushort prevHMetricCount;

        public HheaTable(string id)
            : base(id)
        {
        }

        public override void SetFileInfo(Stream strm, uint checkSum, int off, int len)
        {
            base.SetFileInfo(strm, checkSum, off, len);
            byte[] buf = Read();
            // These are the hhea fields ascender (offset 4), descender (offset 6) and
            // numberOfHMetrics (offset 34).
            ascender = BitConverter2.ToInt16(buf, 4);
            descender = BitConverter2.ToInt16(buf, 6);
            prevHMetricCount = BitConverter2.ToUInt16(buf, 34);
        }
    }

    /// <remarks>
    /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6cmap.html
    /// Unicode のサブテーブル (format 4 / 12) から文字コードのグリフ番号を引きます。
    /// </remarks>
    class CmapTable : FontTable
    {
        protected byte[] m_Buf;
        /// <summary>
        /// Each field is the offset of the chosen subtable from the start of cmap, or -1 if there
        /// is none.
        /// </summary>
        protected int m_Format4 = -1;
        protected int m_Format12 = -1;

        public CmapTable(string id)
            : base(id)
        {
        }

        public override void SetFileInfo(Stream strm, uint checkSum, int off, int len)
        {
            base.SetFileInfo(strm, checkSum, off, len);
            m_Buf = Read();
            // Encoding records begin at offset 4 and each one is 8 bytes long: platformID,
            // encodingID and a 32-bit subtable offset.
            int count = BitConverter2.ToUInt16(m_Buf, 2);
            for (int i = 0; i < count; i++)
            {
                int platformID = BitConverter2.ToUInt16(m_Buf, 4 + i * 8);
                int encodingID = BitConverter2.ToUInt16(m_Buf, 6 + i * 8);
                int offset = BitConverter2.ToInt32(m_Buf, 8 + i * 8);
                // Only Unicode subtables are kept: platform 0 with any encoding, or platform 3
                // with encoding 1 or 10. Of each format, the first match in record order is the
                // one used.
                if (platformID != 0 && !(platformID == 3 && (encodingID == 1 || encodingID == 10))) continue;
                int format = BitConverter2.ToUInt16(m_Buf, offset);
                if (format == 4 && m_Format4 < 0) m_Format4 = offset;
                if (format == 12 && m_Format12 < 0) m_Format12 = offset;
            }
        }

        /// <summary>
        /// 文字コードのグリフ番号を返します。無い場合は 0 を返します。
        /// </summary>
        public int GetGlyphIndex(uint code)
        {
            // Format 12 takes priority when present. Its header is 16 bytes with the group count
            // at offset 12, and each group is 12 bytes: startChar, endChar, startGlyph. Example:
            // the group 0x4E00–0x4EFF with startGlyph 100 maps 0x4E05 to 105.
            if (m_Format12 >= 0)
            {
                uint groups = BitConverter2.ToUInt32(m_Buf, m_Format12 + 12);
                for (int i = 0; i < groups; i++)
                {
                    int p = m_Format12 + 16 + i * 12;
                    uint start = BitConverter2.ToUInt32(m_Buf, p);
                    uint end = BitConverter2.ToUInt32(m_Buf, p + 4);
                    if (start <= code && code <= end)
                        return (int)(BitConverter2.ToUInt32(m_Buf, p + 8) + (code - start));
                }
                return 0;
            }
            // Format 4 covers only the BMP, so any code above 0xFFFF gets 0 here.
            if (m_Format4 < 0 || code > 0xffff) return 0;
            // The header stores segCount×2 at offset 6 and the endCode array starts at offset 14.
            // The +2 skips the reserved pad before startCode. Example: with segCount 3, the arrays
            // start at 14, 22, 28 and 34.
            int segCount = BitConverter2.ToUInt16(m_Buf, m_Format4 + 6) / 2;
            int endPos = m_Format4 + 14;
            int startPos = endPos + segCount * 2 + 2;
            int deltaPos = startPos + segCount * 2;
            int rangePos = deltaPos + segCount * 2;
            for (int i = 0; i < segCount; i++)
            {
                // Segments are sorted by endCode, so the first segment whose end is at or above
                // the code is the only one that can hold it. If the code is below that segment's
                // start, the character is not mapped.
                if (code > BitConverter2.ToUInt16(m_Buf, endPos + i * 2)) continue;
                int start = BitConverter2.ToUInt16(m_Buf, startPos + i * 2);
                if (code < start) return 0;
                int delta = BitConverter2.ToInt16(m_Buf, deltaPos + i * 2);
                int rangeOffset = BitConverter2.ToUInt16(m_Buf, rangePos + i * 2);
                // Example: code 0x41 with delta -29 gives glyph 36. The mask wraps the sum modulo
                // 65536.
                if (rangeOffset == 0) return (int)((code + delta) & 0xffff);
                // idRangeOffset counts bytes from the position of its own entry. That is why p is
                // computed from rangePos + i*2 and not from the start of the table.
                int p = rangePos + i * 2 + rangeOffset + (int)(code - start) * 2;
                int glyph = BitConverter2.ToUInt16(m_Buf, p);
                // A glyph of 0 read from glyphIdArray means the character is missing, and then
                // delta is not added.
                return glyph == 0 ? 0 : (glyph + delta) & 0xffff;
            }
            return 0;
        }
    }

    /// <summary>
    /// TrueType フォントファイル (.ttf / .ttc) のテーブルを読み込みます。
    /// </summary>
    class FontReader : IDisposable
    {
        public CmapTable cmap;
        public FontTable cvt;
        public FontTable fpgm;
        public GlyfTable glyf;
        public HeadTable head;
        public HheaTable hhea;
        public FontTable hmtx;
        public LocaTable loca;
        public MaxpTable maxp;
        public Os_2Table os_2;
        public FontTable post;
        public FontTable prep;

        public FontReader(string fileName)
            : this(fileName, 0)
        {
        }

        /// <param name="fontIndex">.ttc の中のフォント番号</param>
        public FontReader(string fileName, int fontIndex)
        {
            using (FileStream strm = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                byte[] buf = new byte[16];
                strm.Read(buf, 0, 12);
                int start = 0;
                // A collection header gives a 32-bit offset for each font starting at byte 12.
                // fontIndex picks one of them, and that font's own 12-byte header is then read
                // from there.
                if (BitConverter2.ToUInt32(buf, 0) == 0x74746366)   // 'ttcf'
                {
                    strm.Seek(12 + fontIndex * 4, SeekOrigin.Begin);
                    strm.Read(buf, 0, 4);
                    start = BitConverter2.ToInt32(buf, 0);
                    strm.Seek(start, SeekOrigin.Begin);
                    strm.Read(buf, 0, 12);
                }
                // The sfnt version must be one of the two accepted values. Anything else,
                // including a fontIndex that points to garbage, is rejected.
                if (BitConverter2.ToUInt32(buf, 0) != 0x00010000 && BitConverter2.ToUInt32(buf, 0) != 0x74727565)
                    throw new ErrNotTrueTypeFont(fileName);
                int numTables = BitConverter2.ToUInt16(buf, 4);
                // Each directory entry is 16 bytes: tag, checksum, offset and length. The table
                // offsets count from the start of the whole file, even inside a collection, which
                // matches the absolute Seek in SetFileInfo.
                byte[] dir = new byte[numTables * 16];
                strm.Seek(start + 12, SeekOrigin.Begin);
                strm.Read(dir, 0, dir.Length);
                for (int i = 0; i < numTables; i++)
                {
                    string id = System.Text.Encoding.ASCII.GetString(dir, i * 16, 4);
                    uint checkSum = BitConverter2.ToUInt32(dir, i * 16 + 4);
                    int off = BitConverter2.ToInt32(dir, i * 16 + 8);
                    int len = BitConverter2.ToInt32(dir, i * 16 + 12);
                    FontTable table;
                    switch (id)
                    {
                        case "cmap": table = cmap = new CmapTable(id); break;
                        case "cvt ": table = cvt = new FontTable(id); break;
                        case "fpgm": table = fpgm = new FontTable(id); break;
                        case "glyf": table = glyf = new GlyfTable(id); break;
                        case "head": table = head = new HeadTable(id); break;
                        case "hhea": table = hhea = new HheaTable(id); break;
                        case "hmtx": table = hmtx = new FontTable(id); break;
                        case "loca": table = loca = new LocaTable(id); break;
                        case "maxp": table = maxp = new MaxpTable(id); break;
                        case "OS/2": table = os_2 = new Os_2Table(id); break;
                        case "post": table = post = new FontTable(id); break;
                        case "prep": table = prep = new FontTable(id); break;
                        // Tables not listed here are skipped and never loaded. If a tag appears
                        // twice, the later entry replaces the earlier one.
                        default: continue;
                    }
                    table.SetFileInfo(strm, checkSum, off, len);
                }
            }
            // glyf を持たない (CFF) フォントは埋め込めない
            if (cmap == null || glyf == null || head == null || hhea == null || hmtx == null || loca == null || maxp == null)
                throw new ErrNotTrueTypeFont(fileName);
            // These links are made only after the whole directory has been read, because the
            // directory may list head, loca and glyf in any order.
            loca.indexToLocFormat(head.indexToLocFormat);
            glyf.SetLocaTable(loca);
        }

        /// <summary>
        /// グリフの送り幅 (フォント単位) を返します。
        /// </summary>
        public int GetAdvanceWidth(int glyph)
        {
            // Only the first numberOfHMetrics glyphs have their own 4-byte record (advance, then
            // side bearing). Later glyphs reuse the last advance. Example: with a count of 10,
            // glyph 15 reads the record at index 9, which is byte 36.
            int idx = Math.Min(glyph, hhea.prevHMetricCount - 1);
            return BitConverter2.ToUInt16(hmtx.Read(idx * 4, 2), 0);
        }

        public void Dispose()
        {
        }
    }
}
