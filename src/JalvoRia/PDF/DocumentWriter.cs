/*
 * Serialises a Document's objects as a complete PDF file: the header, each numbered object as "n 0
 * obj ... endobj", a cross-reference table of byte offsets and a trailer naming the root and info
 * objects. Write drives this, ToPdf turns values, references, arrays, dictionaries and strings
 * into PDF syntax, WriteStream adds Length and optional Flate compression, and WriteAscii writes
 * every character as a single byte.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using JalvoRia.PDF.Objects;

namespace JalvoRia.PDF
{
    /// <summary>
    /// Document のオブジェクトを PDF ファイルとして書き出します。
    /// </summary>
    internal static class DocumentWriter
    {
        public static void Write(Document document, Stream strm)
        {
            // Fonts are finished before the collection is walked, so their objects have their
            // final content when they are written.
            document.Resources.CommitFonts();
            PDFObjectCollection objs = document.Objects;
            // Offsets are taken from this start, so a stream that already holds data still gives
            // offsets counted from the PDF's first byte.
            long start = strm.Position;
            // The second line is a comment of bytes above 127; single-byte Latin-1 output keeps
            // them as raw bytes.
            WriteAscii(strm, "%PDF-" + objs.Version + "\n%\u00e2\u00e3\u00cf\u00d3\n");

            int maxNumber = 0;
            foreach (PDFObject obj in objs)
                maxNumber = Math.Max(maxNumber, obj.Number);
            // Object numbers may be sparse; the table is sized by the largest number, and slot 0
            // stays the reserved free entry.
            long[] offsets = new long[maxNumber + 1];
            PDFObject root = null;
            foreach (PDFObject obj in objs)
            {
                // Objects numbered 0 get no entry of their own; ToPdf writes them inline wherever
                // they are referenced.
                if (obj.Number == 0) continue;
                if (obj is RootObject) root = obj;
                // The root is recorded before this skip, while EncryptObject is never written, so
                // its offset stays 0 and its entry is marked free.
                if (obj is EncryptObject) continue;
                obj.Commit();
                offsets[obj.Number] = strm.Position - start;
                WriteAscii(strm, obj.Number + " 0 obj\n");
                if (obj is StreamObject)
                {
                    WriteStream(strm, (StreamObject)obj);
                }
                else
                {
                    WriteAscii(strm, ToPdf(obj.Value ?? obj.Dictionary));
                }
                WriteAscii(strm, "\nendobj\n");
            }

            long xref = strm.Position - start;
            StringBuilder sb = new StringBuilder();
            // Every entry is exactly 20 bytes; e.g. an object at byte 15 gets "0000000015 00000 n
            // \n".
            sb.Append("xref\n0 ").Append(maxNumber + 1).Append("\n0000000000 65535 f \n");
            for (int i = 1; i <= maxNumber; i++)
            {
                // Numbers with no written object become free entries.
                if (offsets[i] == 0)
                    sb.Append("0000000000 65535 f \n");
                else
                    sb.Append(offsets[i].ToString("0000000000")).Append(" 00000 n \n");
            }
            sb.Append("trailer\n<< /Size ").Append(maxNumber + 1);
            if (root != null) sb.Append(" /Root ").Append(root.Number).Append(" 0 R");
            PDFObject info = objs.FindObject(typeof(InfoObject));
            if (info != null) sb.Append(" /Info ").Append(info.Number).Append(" 0 R");
            sb.Append(" >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            WriteAscii(strm, sb.ToString());
            strm.Flush();
        }

        private static void WriteStream(Stream strm, StreamObject obj)
        {
            byte[] data;
            if (obj is BinaryStreamObject)
            {
                // Binary streams write their Value bytes as they are (empty if Value is not a byte
                // array), and their own dictionary is not copied.
                data = obj.Value as byte[] ?? new byte[0];
            }
            else
            {
                data = new byte[obj.GetStreamLength()];
                byte[] buf = obj.GetStream();
                if (buf != null) Array.Copy(buf, data, data.Length);
            }
            PDFObject.DictionaryObject dic = new PDFObject.DictionaryObject();
            // A copy is filled so adding Filter and Length never changes the object's own
            // dictionary.
            if (obj.Dictionary != null && !(obj is BinaryStreamObject))
            {
                foreach (string key in obj.Dictionary.Keys)
                    dic[key] = obj.Dictionary[key];
            }
            // Data that already names a Filter is taken as encoded and is not compressed again.
            if (obj.FilterType == StreamObject.enum_FilterType.Flate && !dic.ContainsKey("Filter"))
            {
                data = ZlibCompress(data);
                dic["Filter"] = "/FlateDecode";
            }
            // Length is set after compression, so it counts exactly the bytes written.
            dic["Length"] = data.Length;
            WriteAscii(strm, ToPdf(dic) + "\nstream\n");
            strm.Write(data, 0, data.Length);
            WriteAscii(strm, "\nendstream");
        }

        /// <summary>
        /// FlateDecode 用に zlib の形式 (ヘッダーと Adler-32) で圧縮します。
        /// </summary>
        private static byte[] ZlibCompress(byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            // The two-byte zlib header that FlateDecode expects before the compressed body.
            ms.WriteByte(0x78);
            ms.WriteByte(0x9c);
            MemoryStream body = new MemoryStream();
            PDFTools.Compress(data, body);
            body.WriteTo(ms);
            // Adler-32 over the uncompressed data: for the single byte 1, a = 2 and b = 2, giving
            // 0x00020002.
            uint a = 1, b = 0;
            foreach (byte x in data)
            {
                a = (a + x) % 65521;
                b = (b + a) % 65521;
            }
            uint adler = (b << 16) | a;
            // The checksum is written big-endian after the body.
            ms.WriteByte((byte)(adler >> 24));
            ms.WriteByte((byte)(adler >> 16));
            ms.WriteByte((byte)(adler >> 8));
            ms.WriteByte((byte)adler);
            return ms.ToArray();
        }

        private static string ToPdf(object value)
        {
            if (value == null) return "null";
            // Strings are written verbatim, so callers pass finished tokens such as
            // "/FlateDecode".
            if (value is string) return (string)value;
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is float) return Drawing.Graphics.Num((float)value);
            // Doubles get at most four decimals with a '.' point, e.g. 1.23456 becomes 1.2346.
            if (value is double) return ((double)value).ToString("0.####", CultureInfo.InvariantCulture);
            if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            if (value is PDFObject.ReferenceObject)
            {
                PDFObject obj = ((PDFObject.ReferenceObject)value).Object;
                // A reference to a missing or unnumbered object is written as null.
                return obj == null || obj.Number == 0 ? "null" : obj.Number + " 0 R";
            }
            if (value is PDFObject)
            {
                PDFObject obj = (PDFObject)value;
                // A numbered object is written as an indirect reference and an unnumbered one
                // inline by its value.
                return obj.Number != 0 ? obj.Number + " 0 R" : ToPdf(obj.Value);
            }
            if (value is PDFObject.ArrayObject)
            {
                StringBuilder sb = new StringBuilder("[");
                foreach (object item in ((PDFObject.ArrayObject)value).Values)
                    sb.Append(ToPdf(item)).Append(' ');
                // The trailing space is trimmed; an empty array gives "[]".
                return sb.ToString().TrimEnd() + "]";
            }
            if (value is PDFObject.DictionaryObject)
            {
                PDFObject.DictionaryObject dic = (PDFObject.DictionaryObject)value;
                StringBuilder sb = new StringBuilder("<<");
                foreach (string key in dic.Keys)
                {
                    // Keys whose value is null are left out of the dictionary.
                    if (dic[key] == null) continue;
                    sb.Append(" /").Append(key).Append(' ').Append(ToPdf(dic[key]));
                }
                return sb.Append(" >>").ToString();
            }
            if (value is PDFObject.StringObject)
            {
                string s = ((PDFObject.StringObject)value).Value ?? "";
                bool ascii = true;
                foreach (char c in s) if (c < 0x20 || c > 0x7e) ascii = false;
                // Printable ASCII stays a literal string with \, ( and ) escaped; anything else
                // becomes UTF-16BE hex with a FEFF mark, e.g. "é" gives <FEFF00E9>.
                if (ascii)
                    return "(" + s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ")";
                StringBuilder sb = new StringBuilder("<FEFF");
                foreach (char c in s) sb.Append(((int)c).ToString("X4"));
                return sb.Append(">").ToString();
            }
            if (value is DateTime)
                return "(D:" + ((DateTime)value).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + ")";
            return value.ToString();
        }

        private static void WriteAscii(Stream strm, string s)
        {
            // Code page 28591 is ISO-8859-1, so every character below 256 becomes exactly one
            // byte.
            byte[] buf = Encoding.GetEncoding(28591).GetBytes(s);
            strm.Write(buf, 0, buf.Length);
        }
    }
}
