/*
 * Reads fixed fields out of TrueType font tables and converts big-endian integers both ways.
 * MaxpTable and Os_2Table override SetFileInfo: once the base has attached the table's stream,
 * they seek within it and decode their fields. GlyfTable cuts one glyph's bytes out of its stream,
 * using the start and end offsets its LocaTable gives for an index and the next index. LocaTable
 * needs indexToLocFormat, and GlyfTable needs SetLocaTable, before any glyph is read.
 */
using System.IO;

using static JalvoRia.PDF.Exception;

namespace JalvoRia.PDF.Font
{
    /// <remarks>
    /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6maxp.html
    /// </remarks>
    class MaxpTable : FontTable
    {
        public ushort numGlyphs;
        public ushort maxPoints;
        public ushort maxContours;
        public ushort maxComponentPoints;
        public ushort maxComponentContours;
        public ushort maxZones;
        public ushort maxTwilightPoints;
        public ushort maxStorage;
        /// <summary>
        /// ファンクション定義の最大数
        /// </summary>
        public ushort maxFunctionDefs = 1;
        /// <summary>
        /// 最大インストラクション定義
        /// </summary>
        public ushort maxInstructionDefs;
        /// <summary>
        /// スタックエントリーの最大値
        /// </summary>
        public ushort maxStackElements;
        /// <summary>
        /// glyph プログラム内の命令の最大値
        /// </summary>
        public ushort maxSizeOfInstructions = 1;
        public ushort maxComponentElements;
        public ushort maxComponentDepth;

        public MaxpTable(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Calls the base first so that m_Stream is attached. It then skips the 4-byte version at
        /// the start of a maxp table and reads 14 consecutive big-endian ushorts from offset 4,
        /// reusing one 2-byte buffer, so the field order here must match the table layout exactly.
        /// </summary>
        public override void SetFileInfo(Stream strm, uint checkSum, int off, int len)
        {
            base.SetFileInfo(strm, checkSum, off, len);

            byte[] buf = new byte[2];
            m_Stream.Seek(4, SeekOrigin.Begin);
            m_Stream.Read(buf, 0, 2);
            numGlyphs = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxPoints = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxContours = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxComponentPoints = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxComponentContours = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxZones = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxTwilightPoints = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxStorage = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxFunctionDefs = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxInstructionDefs = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxStackElements = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxSizeOfInstructions = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxComponentElements = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            maxComponentDepth = BitConverter2.ToUInt16(buf, 0);
        }
    }

    /// <remarks>
    /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6loca.html
    /// </remarks>
    class LocaTable : FontTable
    {
        /// <summary>
        /// Whole table, read on the first glyphDataOffset call and kept afterwards.
        /// </summary>
        protected byte[] m_Buf = null;
        protected int DataSize = 2;
        public LocaTable(string id)
            : base(id)
        {
        }
        /// <summary>
        /// Returns glyph idx's byte offset within glyf. Short entries hold half the offset, so a
        /// stored 0x0010 yields 32, while long entries hold the offset itself. The entry is read at
        /// idx*DataSize, so idx may reach the glyph count, because loca has one more entry than
        /// there are glyphs.
        /// </summary>
        public int glyphDataOffset(int idx)
        {
            if (m_Buf == null) m_Buf = Read(0, Length);

            if (DataSize != 2) return BitConverter2.ToInt32(m_Buf, idx * DataSize);
            else return BitConverter2.ToUInt16(m_Buf, idx * DataSize) * 2;
        }
        /// <summary>
        /// Takes head's indexToLocFormat: 0 selects 2-byte entries, and any other value selects
        /// 4-byte ones. Call it before glyphDataOffset so that entries are not misread.
        /// </summary>
        public void indexToLocFormat(short val)
        {
            DataSize = (val != 0 ? 4 : 2);
        }
    }

    class GlyfTable : FontTable
    {
        protected LocaTable m_LocaTable;

        public GlyfTable(string id)
            : base(id)
        {
        }
        /// <summary>
        /// Copies the bytes between this glyph's loca offset and the next one's. Negative,
        /// decreasing or past-the-end offsets throw ErrIncorrectFontData. Equal offsets give a
        /// zero-length array without touching the stream.
        /// </summary>
        public byte[] GetData(int idx)
        {
            int off = m_LocaTable.glyphDataOffset(idx);
            int next_off = m_LocaTable.glyphDataOffset(idx + 1);
            if (off < 0 || off > next_off || next_off > Length) throw new ErrIncorrectFontData();
            byte[] ret = new byte[next_off - off];
            if (ret.Length > 0)
            {
                m_Stream.Seek(off, SeekOrigin.Begin);
                m_Stream.Read(ret, 0, ret.Length);
            }
            return ret;
        }

        public void SetLocaTable(LocaTable table)
        {
            m_LocaTable = table;
        }
    }

    /// <remarks>
    /// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6OS2.html
    /// </remarks>
    class Os_2Table : FontTable
    {
        /// <summary>
        /// 取消線幅
        /// </summary>
        public short yStrikeoutSize;
        /// <summary>
        /// 取消線位置
        /// </summary>
        public short yStrikeoutPosition;
        public short xAvgCharWidth;
        public short usWeightClass;
        public ushort usWinAscent;
        public ushort usWinDescent;
        public ulong ulCodePageRange;

        public Os_2Table(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Walks the OS/2 layout by seeking past unused fields. xAvgCharWidth and usWeightClass sit
        /// at offsets 2 and 4. A 20-byte skip from 6 reaches the strikeout fields at 26 and 28, and
        /// a 44-byte skip from 30 reaches usWinAscent and usWinDescent at 74 and 76, leaving the
        /// stream at 78.
        /// </summary>
        public override void SetFileInfo(Stream strm, uint checkSum, int off, int len)
        {
            base.SetFileInfo(strm, checkSum, off, len);

            byte[] buf = new byte[2];

            m_Stream.Seek(2, SeekOrigin.Begin);
            m_Stream.Read(buf, 0, 2);
            xAvgCharWidth = BitConverter2.ToInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            usWeightClass = BitConverter2.ToInt16(buf, 0);
            m_Stream.Seek(20, SeekOrigin.Current);
            m_Stream.Read(buf, 0, 2);
            yStrikeoutSize = BitConverter2.ToInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            yStrikeoutPosition = BitConverter2.ToInt16(buf, 0);
            m_Stream.Seek(44, SeekOrigin.Current);
            m_Stream.Read(buf, 0, 2);
            usWinAscent = BitConverter2.ToUInt16(buf, 0);
            m_Stream.Read(buf, 0, 2);
            usWinDescent = BitConverter2.ToUInt16(buf, 0);

            // The code page ranges fill bytes 78 to 85, so shorter tables leave ulCodePageRange at
            // 0.
            if (this.Length >= 86)
            {
                buf = new byte[4];
                m_Stream.Read(buf, 0, 4);
                ulong h1 = BitConverter2.ToUInt32(buf, 0);
                m_Stream.Read(buf, 0, 4);
                ulong h2 = BitConverter2.ToUInt32(buf, 0);
                // The second word becomes the high half: h1 = 1 and h2 = 2 give
                // 0x0000000200000001.
                ulCodePageRange = h2 * 65536 * 65536 + h1;
            }
        }
    }

    /// <summary>
    /// Every method puts the most significant byte first, as TrueType data requires, regardless of
    /// the host's byte order.
    /// </summary>
    class BitConverter2
    {
        public static short ToInt16(byte[] dat, int startIndex)
        {
            // The int is narrowed to short, so the bytes 0xFF 0xFE give -2.
            return (short)(dat[startIndex + 0] << 8 | dat[startIndex + 1]);
        }
        public static ushort ToUInt16(byte[] dat, int startIndex)
        {
            return (ushort)(dat[startIndex + 0] << 8 | dat[startIndex + 1]);
        }
        public static int ToInt32(byte[] dat, int startIndex)
        {
            return dat[startIndex + 0] << 24 | dat[startIndex + 1] << 16 | dat[startIndex + 2] << 8 | dat[startIndex + 3];
        }
        public static uint ToUInt32(byte[] dat, int startIndex)
        {
            return (uint)dat[startIndex + 0] << 24 | (uint)dat[startIndex + 1] << 16 | (uint)dat[startIndex + 2] << 8
                | dat[startIndex + 3];
        }

        public static void Write(Stream strm, uint val)
        {
            strm.Write(GetBytes(val), 0, 4);
        }
        public static void Write(Stream strm, ushort val)
        {
            strm.Write(GetBytes(val), 0, 2);
        }

        public static byte[] GetBytes(uint val)
        {
            byte[] buf = new byte[4];
            SetBytes(buf, 0, val);
            return buf;
        }
        public static byte[] GetBytes(ushort val)
        {
            byte[] buf = new byte[2];
            SetBytes(buf, 0, val);
            return buf;
        }
        /// <summary>
        /// pos is a local copy, so the caller's position does not advance.
        /// </summary>
        public static void SetBytes(byte[] buf, int pos, uint val)
        {
            buf[pos++] = (byte)(val >> 24);
            buf[pos++] = (byte)(val >> 16);
            buf[pos++] = (byte)(val >> 8);
            buf[pos++] = (byte)val;
        }
        public static void SetBytes(byte[] buf, int pos, ushort val)
        {
            buf[pos++] = (byte)(val >> 8);
            buf[pos++] = (byte)val;
        }
    }
}
