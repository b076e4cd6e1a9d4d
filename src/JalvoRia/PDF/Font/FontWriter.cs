/*
 * Assembles a TrueType font from a FontReader's tables, either subset and renumbered or kept at
 * the original glyph numbering. SetUsedChar builds writer tables that share state:
 * WriterGlyfTable's constructor picks the glyphs and sets the maxp glyph count. Its Write feeds
 * glyph offsets to WriterLocaTable and metrics to WriterHmtxTable, which in turn raises
 * WriterHheaTable's metric count. Write emits the header, reserves the table directory, writes
 * each table in the order added, and then goes back to fill in the directory. Because of this
 * shared state, SetUsedChar must run before Write, and glyf must be written before loca, hhea and
 * hmtx, which the Add order ensures.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;

using static JalvoRia.PDF.Exception;

namespace JalvoRia.PDF.Font
{
    class FontWriter
    {
        /// <summary>
        /// Tables in output order, used for both the data and the directory entries.
        /// </summary>
        protected ArrayList m_FontTables;
        protected FontReader m_FontReader;

        public FontWriter(FontReader fontReader)
        {
            m_FontReader = fontReader;
            m_FontTables = new ArrayList();
        }

        /// <summary>
        /// Builds the table list. Without dontOptimize, glyphs are renumbered compactly and maxp,
        /// hhea and hmtx are rebuilt. With it, the original numbering is kept, so the reader's
        /// hhea, maxp and hmtx, the hinting tables cvt, fpgm and prep, and post are copied
        /// unchanged.
        /// </summary>
        public void SetUsedChar(uint[] useChars, int[] glyphIdxs, bool dontOptimize)
        {
            WriterMaxpTable maxp = new WriterMaxpTable(m_FontReader);
            WriterLocaTable loca = new WriterLocaTable(m_FontReader);
            WriterHheaTable hhea = new WriterHheaTable(m_FontReader);
            WriterHmtxTable hmtx = new WriterHmtxTable(m_FontReader, hhea);
            WriterGlyfTable glyf = new WriterGlyfTable(m_FontReader, dontOptimize,
                useChars, glyphIdxs, maxp, loca, hmtx);

            // head goes first and glyf comes before loca, because glyf's Write is what fills
            // loca's offsets and, when optimizing, hmtx's entries and hhea's count.
            Add(m_FontReader.head);

            Add(glyf);
            Add(loca);

            if (dontOptimize)
            {
                Add(m_FontReader.hhea);
                Add(m_FontReader.maxp);
                Add(m_FontReader.hmtx);
                Add(m_FontReader.cvt);
                Add(m_FontReader.fpgm);
                Add(m_FontReader.prep);
                Add(m_FontReader.post);
            }
            else
            {
                Add(hhea);
                Add(maxp);
                Add(hmtx);
            }
        }

        /// <summary>
        /// Writes a whole font at the stream's current position. All table offsets are relative to
        /// that start, so the font can sit inside a larger stream. The stream must support seeking,
        /// and it is left just after the table directory, not after the last table.
        /// </summary>
        public void Write(Stream strm)
        {
            int start = (int)strm.Seek(0, SeekOrigin.Current);

            int numTables = m_FontTables.Count;
            int maxpower = 0;   
            int powr = 1;
            // Finds powr, the smallest power of two above numTables; after the decrement, maxpower
            // is log2 of powr/2. For 10 tables, powr becomes 16 and maxpower 3, so searchRange is
            // 8*16 = 128 and rangeShift is 160 - 128 = 32.
            for (int pow = 0; pow < 32; pow++)
            {
                if (powr > numTables)
                {
                    break;
                }
                powr *= 2;
                maxpower++;
            }
            maxpower -= 1;
            int range = (powr / 2) * 16;
            int range_shift = numTables * 16 - range;

            // Header fields: sfnt version 1.0 for TrueType outlines, numTables, searchRange,
            // entrySelector and rangeShift.
            BitConverter2.Write(strm, (uint)0x00010000);
            BitConverter2.Write(strm, (ushort)numTables);
            BitConverter2.Write(strm, (ushort)((powr / 2) * 16));
            BitConverter2.Write(strm, (ushort)maxpower);
            BitConverter2.Write(strm, (ushort)range_shift);

            int idx = 0;
            int[] offs = new int[m_FontTables.Count];
            int[] lens = new int[m_FontTables.Count];

            // Skips 16 bytes per table for the directory (tag, checksum, offset, length), which is
            // filled in once the data is written.
            long tablesOffset = strm.Seek(0, SeekOrigin.Current);
            strm.Seek(numTables * 16, SeekOrigin.Current);

            foreach (FontTable tbl in m_FontTables)
            {
                int beforeWritePoint = (int)strm.Seek(0, SeekOrigin.Current);
                // The return value is not used. The length comes from the stream position, so it
                // covers exactly the bytes written.
                tbl.Write(strm);
                int start_offset = beforeWritePoint - start;
                int buff_size = (int)strm.Seek(0, SeekOrigin.Current) - beforeWritePoint;
                offs[idx] = start_offset;
                lens[idx] = buff_size;
                idx++;
                // Pads with zeros to a 4-byte boundary measured from the font start; an aligned
                // end gives a length-4 array, which is skipped. A table at 172 with 54 bytes ends
                // at 226, so 2 zero bytes follow. The recorded length excludes the padding.
                byte[] buf = new byte[4 - ((start_offset + buff_size) % 4)];
                if (buf.Length != 4)
                    strm.Write(buf, 0, buf.Length);
            }
            idx = 0;

            strm.Seek(tablesOffset, SeekOrigin.Begin);

            foreach (FontTable tbl in m_FontTables)
            {
                // Only the first 4 ASCII bytes of the ID are written, so every ID must be at least
                // 4 characters long.
                strm.Write(Encoding.ASCII.GetBytes(tbl.ID), 0, 4);
                BitConverter2.Write(strm, tbl.CheckSum);
                BitConverter2.Write(strm, (uint)offs[idx]);
                BitConverter2.Write(strm, (uint)lens[idx]);
                idx++;
            }
        }

        /// <summary>
        /// Null tables are skipped, so any reader table that is null is left out of both the data
        /// and the directory.
        /// </summary>
        public void Add(FontTable table)
        {
            if (table != null)
            {
                m_FontTables.Add(table);
            }
        }

        class WriterMaxpTable : MaxpTable
        {
            /// <summary>
            /// Starts from the reader's maxp through CloneTo. When optimizing, WriterGlyfTable's
            /// constructor later sets numGlyphs.
            /// </summary>
            public WriterMaxpTable(FontReader fontReader)
                : base(fontReader.maxp.ID)
            {
                fontReader.maxp.CloneTo(this);
            }
            /// <summary>
            /// Writes the bytes from Read() with the glyph count patched in at offset 4, where
            /// MaxpTable.SetFileInfo reads it; every other byte is written as Read() returned it.
            /// </summary>
            public override int Write(Stream strm)
            {
                byte[] buf = Read();
                BitConverter2.SetBytes(buf, 4, numGlyphs);
                strm.Write(buf, 0, buf.Length);
                return buf.Length;
            }
        }

        /// <remarks>
        /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6cmap.html
        /// </remarks>
        class WriterCmapTable : FontTable
        {
            protected ArrayList m_Formats;

            /// <summary>
            /// Holds two subtables: format 0 for platform 1, encoding 0, and format 4 for platform
            /// 3, encoding 1, built from the used characters and their glyph indices.
            /// </summary>
            public WriterCmapTable(FontReader fontReader, char[] useChars, int[] glyphIdxs)
                : base(fontReader.cmap.ID)
            {
                m_Formats = new ArrayList();

                m_Formats.Add(new Format0(1, 00));
                m_Formats.Add(new Format4(3, 01, useChars, glyphIdxs));
            }

            /// <summary>
            /// Writes version 0, the subtable count, and one 8-byte encoding record per subtable,
            /// with offsets counted from the cmap start. Offsets begin right after the records at 4
            /// + count*8 and grow by each subtable's length: here they are 20 and then 20 + 262 =
            /// 282. Each length must equal the bytes its Write emits, or the later offsets point to
            /// the wrong place.
            /// </summary>
            public override int Write(Stream strm)
            {
                long startWrite = strm.Seek(0, SeekOrigin.Current);

                BitConverter2.Write(strm, (ushort)0);
                BitConverter2.Write(strm, (ushort)m_Formats.Count);
                int dataOff = 4 + m_Formats.Count * 8;
                foreach (FormatBase format in m_Formats)
                {
                    BitConverter2.Write(strm, format.platformID);
                    BitConverter2.Write(strm, format.platformSpecificID);
                    BitConverter2.Write(strm, (uint)dataOff);
                    dataOff += format.length;
                }

                foreach (FormatBase format in m_Formats)
                {
                    format.Write(strm);
                }

                return (int)strm.Seek(0, SeekOrigin.Current) - (int)startWrite;
            }

            /// <summary>
            /// Shared subtable header. length starts at 6 for format, length and language, and
            /// subclasses add their body sizes so that the length written matches the bytes
            /// emitted.
            /// </summary>
            class FormatBase
            {
                public ushort platformID;
                public ushort platformSpecificID;
                public ushort format;
                public ushort length;
                public ushort language;

                public FormatBase(ushort platformID, ushort platformSpecificID,
                                  ushort format, ushort language)
                {
                    this.platformID = platformID;
                    this.platformSpecificID = platformSpecificID;
                    this.format = format;
                    this.length = 2 + 2 + 2;
                    this.language = language;
                }

                public virtual int Write(Stream strm)
                {
                    BitConverter2.Write(strm, format);
                    BitConverter2.Write(strm, length);
                    BitConverter2.Write(strm, language);
                    return length;
                }
            }

            class Format0 : FormatBase
            {
                /// <summary>
                /// One glyph per single-byte code. As constructed the array is all zero, so every
                /// code maps to glyph 0.
                /// </summary>
                public byte[] glyphIndexArray = new byte[256];

                public Format0(ushort platformID, ushort platformSpecificID)
                    : base(platformID, platformSpecificID, 0, 0)
                {
                    length += (ushort)glyphIndexArray.Length;
                }

                public override int Write(Stream strm)
                {
                    base.Write(strm);
                    strm.Write(glyphIndexArray, 0, glyphIndexArray.Length);
                    return length;
                }
            }

            class Format4 : FormatBase
            {
                protected int m_SegmentCount;

                /// <summary>
                /// 部分の端末コードのリスト
                /// </summary>
                protected ArrayList m_endCount;

                /// <summary>
                /// 部分の始点文字符号化のリスト
                /// </summary>
                protected ushort[] m_startCount;

                protected short[] m_idDelta;
                protected ushort[] m_idRangeOffset;
                protected byte[] m_glyphIdArray;

                /// <summary>
                /// Splits useChars into runs in which both the character and its glyph index rise
                /// by one at each step, and turns each run into a segment. For characters 65, 66,
                /// 67 and 69 with glyphs 5, 6, 7 and 9, the runs cover indices 0..2 and 3..3.
                /// glyphIdxs needs at least as many entries as useChars.
                /// </summary>
                public Format4(ushort platformID, ushort platformSpecificID, char[] useChars, int[] glyphIdxs)
                    : base(platformID, platformSpecificID, 4, 0)
                {
                    int idx = 0;
                    ArrayList starts = new ArrayList();
                    ArrayList counts = new ArrayList();
                    ArrayList ends = new ArrayList();

                    while (idx < useChars.Length)
                    {
                        int end = idx;
                        int count = 1;
                        while (end < useChars.Length - 1)
                        {
                            if (useChars[end] + 1 != useChars[end + 1] || glyphIdxs[end] + 1 != glyphIdxs[end + 1]) break;
                            end++;
                            count++;
                        }
                        starts.Add((ushort)idx);
                        counts.Add((ushort)count);
                        ends.Add((ushort)end);

                        idx += count;
                    }
                    // One extra segment for the closing 0xFFFF entry that format 4 requires.
                    m_SegmentCount = starts.Count + 1;
                    m_endCount = new ArrayList(m_SegmentCount);
                    m_startCount = new ushort[m_SegmentCount];
                    m_idDelta = new short[m_SegmentCount];
                    m_idRangeOffset = new ushort[m_SegmentCount];

                    int i;
                    for (i = 0; i < m_SegmentCount - 1; i++)
                    {
                        m_startCount[i] = useChars[(ushort)starts[i]];
                        m_endCount.Add((ushort)(m_startCount[i] + (ushort)counts[i] - 1));

                        int p1 = 2 * 12 + (ushort)ends[i] * 2;
                        int p2 = 2 * (8 + (3 * m_SegmentCount) + i);
                        // q1 is the distance from character to glyph: character 65 with glyph 5
                        // gives -60, and character 66 in the same run then maps to 66 - 60 = 6.
                        int q1 = glyphIdxs[(ushort)starts[i]] - m_startCount[i];

                        // Deltas in -32767..32767 go into idDelta. Otherwise the segment uses
                        // idRangeOffset and stores p1 - p2, where p2 is the byte offset of this
                        // segment's idRangeOffset entry: a 14-byte header, then endCount, the pad,
                        // startCount and idDelta, each array holding 2 bytes per segment.
                        if (-short.MaxValue <= q1 && q1 <= short.MaxValue)
                        {
                            m_idDelta[i] = (short)q1;
                            m_idRangeOffset[i] = 0;
                        }
                        else
                        {
                            m_idRangeOffset[i] = (ushort)(p1 - p2);
                            m_idDelta[i] = 0;
                        }
                    }

                    // Closing segment: start and end are 0xFFFF with delta 1, so the code 0xFFFF
                    // maps, modulo 65536, to glyph 0.
                    m_startCount[i] = ushort.MaxValue;
                    m_endCount.Add(ushort.MaxValue);

                    m_idRangeOffset[i] = 0;
                    m_idDelta[i] = 1;

                    // Fixed 8-byte glyphIdArray, written after idRangeOffset and counted in
                    // length.
                    m_glyphIdArray = new byte[8];
                    BitConverter2.SetBytes(m_glyphIdArray, 0, (ushort)0);
                    BitConverter2.SetBytes(m_glyphIdArray, 2, (ushort)53249);
                    BitConverter2.SetBytes(m_glyphIdArray, 4, (ushort)13824);
                    BitConverter2.SetBytes(m_glyphIdArray, 6, (ushort)0);

                    // Body size: five ushorts (segCountX2, searchRange, entrySelector, rangeShift,
                    // reservedPad), four arrays of m_SegmentCount ushorts, and the glyph id array.
                    // With 3 segments that adds 10 + 24 + 8 = 42 to the 6-byte header.
                    length += (ushort)((1 + 1 + 1 + 1 + 1) * 2 + (m_SegmentCount * 2 * 4) + m_glyphIdArray.Length);
                }

                public override int Write(Stream strm)
                {
                    base.Write(strm);

                    // Scans the low 16 bits of the segment count. The last set bit found is the
                    // highest, so entry_selector ends as its position and v as twice the largest
                    // power of two not above the count. For 5 segments (binary 101),
                    // entry_selector is 2, v is 8 and range_shift is 10 - 8 = 2.
                    int v = 0;
                    int entry_selector = 0;
                    int pow2 = 2;
                    int segcountx2 = m_SegmentCount;
                    for (int i = 0; i < 16; i++)
                    {
                        if (((segcountx2) & 1) == 1)
                        {
                            entry_selector = i;
                            v = pow2;
                        }
                        segcountx2 >>= 1;
                        pow2 <<= 1;
                    }
                    int range_shift = (2 * m_SegmentCount) - v;

                    BitConverter2.Write(strm, (ushort)(m_SegmentCount * 2));
                    BitConverter2.Write(strm, (ushort)v);
                    BitConverter2.Write(strm, (ushort)entry_selector);
                    BitConverter2.Write(strm, (ushort)range_shift);

                    foreach (ushort i in m_endCount)
                    {
                        BitConverter2.Write(strm, i);
                    }

                    // reservedPad, which sits between endCount and startCount.
                    BitConverter2.Write(strm, (ushort)0);

                    foreach (ushort i in m_startCount)
                    {
                        BitConverter2.Write(strm, i);
                    }

                    foreach (short i in m_idDelta)
                    {
                        // The cast keeps the bit pattern, so -60 is written as 0xFFC4.
                        BitConverter2.Write(strm, (ushort)i);
                    }

                    foreach (ushort i in m_idRangeOffset)
                    {
                        BitConverter2.Write(strm, i);
                    }

                    strm.Write(m_glyphIdArray, 0, m_glyphIdArray.Length);

                    return length;
                }
            }
        }

        /// <remarks>
        /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6loca.html
        /// </remarks>
        class WriterLocaTable : FontTable
        {
            protected FontReader m_FontReader;
            /// <summary>
            /// Glyph start offsets plus one final end offset, appended by WriterGlyfTable.Write;
            /// the list stays empty until that Write has run.
            /// </summary>
            protected ArrayList m_Offsets;

            public WriterLocaTable(FontReader fontReader)
                : base(fontReader.loca.ID)
            {
                m_FontReader = fontReader;
                m_Offsets = new ArrayList(m_FontReader.maxp.numGlyphs);
            }

            public void Add(int off)
            {
                m_Offsets.Add(off);
            }

            /// <summary>
            /// The entry size follows the reader's head indexToLocFormat, since head is copied
            /// unchanged. Short entries store half the offset, so offsets must be even: 36 is
            /// stored as 18 and read back by LocaTable as 36.
            /// </summary>
            public override int Write(Stream strm)
            {
                int offset = 0;
                int size = (m_FontReader.head.indexToLocFormat != 0 ? 4 : 2);
                byte[] buf = new byte[m_Offsets.Count * size];

                foreach (int offset2 in m_Offsets)
                {
                    if (size == 2)
                    {
                        BitConverter2.SetBytes(buf, offset, (ushort)(offset2 / 2));
                    }
                    else
                    {
                        BitConverter2.SetBytes(buf, offset, (uint)offset2);
                    }
                    offset += size;
                }
                strm.Write(buf, 0, buf.Length);

                return buf.Length;
            }
        }

        /// <remarks>
        /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6hhea.html
        /// </remarks>
        class WriterHheaTable : HheaTable
        {
            /// <summary>
            /// Copy of the reader's hhea with the long-metric count reset to 0. WriterHmtxTable.Add
            /// raises it once for each glyph that keeps a full metric.
            /// </summary>
            public WriterHheaTable(FontReader fontReader)
                : base(fontReader.hhea.ID)
            {
                fontReader.hhea.CloneTo(this);
                prevHMetricCount = 0;
            }

            /// <summary>
            /// Patches the count into offset 34, where hhea holds numberOfHMetrics, so this must
            /// run after glyf's Write has made all its hmtx additions.
            /// </summary>
            public override int Write(Stream strm)
            {
                byte[] buf = Read();
                BitConverter2.SetBytes(buf, 34, prevHMetricCount);
                strm.Write(buf, 0, buf.Length);
                return buf.Length;
            }
        }

        /// <remarks>
        /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6hmtx.html
        /// </remarks>
        class WriterHmtxTable : FontTable
        {
            protected FontReader m_FontReader;
            protected ArrayList m_Datas;

            /// <summary>
            /// Left side bearings for glyphs beyond the original long-metric range, keyed by new
            /// glyph index.
            /// </summary>
            protected Hashtable m_leftSideBearing;
            /// <summary>
            /// Long-metric count of the original font: glyphs below it have 4-byte entries, and the
            /// rest have only 2-byte bearings.
            /// </summary>
            protected ushort m_prevHMetricCount;

            protected WriterHheaTable m_HheaTable;

            /// <summary>
            /// Highest new index stored in m_leftSideBearing.
            /// </summary>
            protected int m_MaxIndex;

            public WriterHmtxTable(FontReader fontReader, WriterHheaTable hhea)
                : base(fontReader.hmtx.ID)
            {
                m_FontReader = fontReader;
                m_HheaTable = hhea;
                m_Datas = new ArrayList();
                m_leftSideBearing = new Hashtable();
                m_prevHMetricCount = m_FontReader.hhea.prevHMetricCount;
                m_MaxIndex = 0;
            }

            /// <summary>
            /// Records old glyph idx under new index newIdx. A glyph with a full metric has its 4
            /// bytes copied from idx*4 and appended in call order. Any other glyph's bearing is
            /// read from the array after the long metrics: with 3 long metrics, old glyph 7 reads 2
            /// bytes at 12 + (7 - 3)*2 = 20. Hashtable.Add throws on a repeated newIdx.
            /// </summary>
            public void Add(int idx, int newIdx)
            {
                if (m_prevHMetricCount > idx)
                {
                    m_Datas.Add(m_FontReader.hmtx.Read(idx * 4, 4));
                    m_HheaTable.prevHMetricCount++;
                }
                else
                {
                    if (m_MaxIndex < newIdx)
                    {
                        m_MaxIndex = newIdx;
                    }
                    m_leftSideBearing.Add(newIdx, m_FontReader.hmtx.Read((m_prevHMetricCount * 4) + ((idx - m_prevHMetricCount) * 2), 2));
                }
            }

            /// <summary>
            /// Writes all full metrics, then one 2-byte bearing for each new index from the
            /// full-metric count through m_MaxIndex, using zeros where none was stored. For glyphs
            /// 0, 1, 2 and 7 with 3 long metrics, this gives three 4-byte entries followed by glyph
            /// 7's bearing at index 3.
            /// </summary>
            public override int Write(Stream strm)
            {
                foreach (byte[] buf in m_Datas)
                {
                    strm.Write(buf, 0, 4);
                }

                byte[] buf2 = new byte[2];
                for (int i = m_Datas.Count; i <= m_MaxIndex; i++)
                {
                    byte[] val = (byte[])m_leftSideBearing[i];
                    if (val == null) val = buf2;
                    strm.Write(val, 0, 2);
                }

                return m_Datas.Count * 4 + m_MaxIndex * 2;
            }
        }

        /// <remarks>
        /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6glyf.html
        /// </remarks>
        class WriterGlyfTable : FontTable
        {
            protected FontReader m_FontReader;

            /// <summary>
            /// Glyph list: the new order when optimizing, otherwise original indices that are later
            /// sorted. Glyphs 0 and 1 always lead.
            /// </summary>
            protected ArrayList m_NewGlyph;
            /// <summary>
            /// Composite glyph bytes keyed by original index. When optimizing, their component
            /// indices have already been rewritten to new ones.
            /// </summary>
            protected Hashtable m_CompositeData;

            protected WriterLocaTable m_LocaTable;
            protected WriterHmtxTable m_HmtxTable;

            protected bool m_DontOptimize;

            /// <summary>
            /// Chooses the glyphs to emit. tempTable maps each original index already taken to its
            /// new index, and reverseTable maps new indices back. When optimizing, the original
            /// index comes from the font's cmap for useChars[i], and glyphIdxs[i] is taken as its
            /// new index; otherwise glyphIdxs[i] is the original index and the numbering is kept. A
            /// character whose glyph is already taken is skipped.
            /// </summary>
            public WriterGlyfTable(FontReader fontReader, bool dontOptimize, uint[] useChars, int[] glyphIdxs,
                WriterMaxpTable maxp, WriterLocaTable loca, WriterHmtxTable hmtx)
                : base(fontReader.glyf.ID)
            {
                m_FontReader = fontReader;
                m_DontOptimize = dontOptimize;
                m_LocaTable = loca;
                m_HmtxTable = hmtx;
                m_CompositeData = new Hashtable();
                m_NewGlyph = new ArrayList(glyphIdxs.Length + 2);
                m_NewGlyph.Add(0);
                m_NewGlyph.Add(1);

                Hashtable tempTable = new Hashtable();
                tempTable.Add(0, 0);
                tempTable.Add(1, 1);

                // Highest new index in use. Components found later take the numbers after it.
                int numGlyphs = glyphIdxs.Length + 1;
                Hashtable reverseTable = new Hashtable();

                CmapTable cmap = m_FontReader.cmap;

                for (int i = 0; i < useChars.Length; i++)
                {
                    int idx = 0;
                    if (m_DontOptimize)
                    {
                        idx = glyphIdxs[i];
                        if (tempTable.Contains(idx)) continue;

                        m_NewGlyph.Add(idx);
                    }
                    else
                    {
                        idx = cmap.GetGlyphIndex(useChars[i]);
                        if (tempTable.Contains(idx)) continue;
                        reverseTable.Add(glyphIdxs[i], idx);
                    }

                    if (!tempTable.Contains(idx))
                    {
                        tempTable.Add(idx, glyphIdxs[i]);

                        byte[] buf = m_FontReader.glyf.GetData(idx);
                        if (buf.Length > 0)
                        {
                            short numberOfContours = BitConverter2.ToInt16(buf, 0);
                            // A numberOfContours of -1 marks a composite glyph, whose components
                            // must also be kept. Components begin after the 10-byte glyph header.
                            // Each has flags, a glyph index, arguments of 2 or 4 bytes depending
                            // on bit 0, then an optional scale of 2, 4 or 8 bytes set by bit 3, 6
                            // or 7; bit 5 says another component follows.
                            if (numberOfContours == -1)
                            {
                                int offset = 10;
                                short flags = 0;
                                do
                                {
                                    flags = BitConverter2.ToInt16(buf, offset);
                                    offset += 2;

                                    int glyphIndex = BitConverter2.ToUInt16(buf, offset);
                                    object newIdxObj = tempTable[glyphIndex];
                                    if (m_DontOptimize)
                                    {
                                        if (newIdxObj == null)
                                        {
                                            // Without optimizing, the component keeps its own
                                            // index and is listed only so that its data gets
                                            // written.
                                            m_NewGlyph.Add(glyphIndex);
                                            tempTable.Add(glyphIndex, glyphIndex);
                                        }
                                    }
                                    else
                                    {
                                        // An unseen component takes the next new index and is
                                        // recorded in both tables, and its index in buf is
                                        // rewritten, which is why buf is kept in m_CompositeData.
                                        // With 3 used glyphs (numGlyphs 4), the first new
                                        // component becomes 5.
                                        if (newIdxObj == null)
                                        {
                                            numGlyphs++;
                                            tempTable.Add(glyphIndex, numGlyphs);
                                            reverseTable.Add(numGlyphs, glyphIndex);
                                            newIdxObj = numGlyphs;
                                        }
                                        BitConverter2.SetBytes(buf, offset, (ushort)(int)newIdxObj);
                                    }
                                    offset += 2;
                                    offset += (flags & 1) == 0 ? 2 : 4;
                                    offset += (flags & 8) != 0 ? 2 : ((flags & 64) != 0 ? 4 : ((flags & 128) != 0 ? 8 : 0));

                                } while ((flags & 32) != 0);
                                m_CompositeData.Add(idx, buf);
                            }
                        }
                    }
                }

                if (!m_DontOptimize)
                {
                    // Appends the original glyph for each new index from 2 through numGlyphs.
                    // Every such index must have been recorded, which holds when glyphIdxs
                    // contains 2 through glyphIdxs.Length + 1 and no two characters share a glyph;
                    // a missing key makes the unboxing cast throw.
                    for (int i = 0; i < numGlyphs - 1; i++)
                    {
                        m_NewGlyph.Add((int)reverseTable[i + 2]);
                    }
                    // For example, 3 used glyphs plus one new component give 2 + 3 + 1 = 6.
                    maxp.numGlyphs = (ushort)m_NewGlyph.Count;
                }
            }

            /// <summary>
            /// Writes the glyph data and, along the way, appends each glyph's start offset to loca
            /// and, when optimizing, its metrics to hmtx. So it must run before those tables are
            /// written, and every call appends further entries.
            /// </summary>
            public override int Write(Stream strm)
            {
                long start = strm.Seek(0, SeekOrigin.Current);
                int offset = 0;
                int count = 0;
                GlyfTable table = m_FontReader.glyf;

                if (m_DontOptimize)
                {
                    // The sentinel lies above any 16-bit glyph index, so j never runs past the
                    // list. Entry 0 is glyph 0, which stays first after sorting, so reading it
                    // before Sort and continuing from index 1 is consistent.
                    m_NewGlyph.Add(65536);
                    int i = 0;
                    int j = (int)m_NewGlyph[i++];
                    m_NewGlyph.Sort();

                    // Every original index gets a loca entry, but only listed glyphs get data, so
                    // the original cmap and hmtx stay valid. With the list 0, 1, 4, glyphs 2 and 3
                    // get zero length at the offset where glyph 4 starts.
                    count = m_FontReader.maxp.numGlyphs;
                    for (int idx = 0; idx < count; idx++)
                    {
                        m_LocaTable.Add(offset);
                        if (idx == j)
                        {
                            byte[] buf = (byte[])m_CompositeData[idx];
                            if (buf == null) buf = table.GetData(idx);
                            strm.Write(buf, 0, buf.Length);
                            offset += buf.Length;
                            j = (int)m_NewGlyph[i++];
                        }
                    }
                }
                else
                {
                    // count is each glyph's new index, that is, its position in this list.
                    foreach (int i in m_NewGlyph)
                    {
                        m_HmtxTable.Add(i, count);
                        m_LocaTable.Add(offset);
                        byte[] buf = (byte[])m_CompositeData[i];
                        if (buf == null) buf = table.GetData(i);
                        strm.Write(buf, 0, buf.Length);
                        offset += buf.Length;
                        count++;
                    }
                }
                // Closing offset: loca has one entry more than there are glyphs, so the last
                // glyph's length is this value minus its start.
                m_LocaTable.Add(offset);

                return (int)(strm.Seek(0, SeekOrigin.Current) - start);
            }
        }
    }
}
