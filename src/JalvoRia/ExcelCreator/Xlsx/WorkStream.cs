/*
 * Wraps a file or in-memory stream to write and read fixed-width integers and a binary encoding of
 * TextInfo arrays. All values go through BitConverter, so byte order is the machine's own.
 * WriteTextInfo emits a record count followed by one record per entry. A reader calls
 * GetTextInfoCount first, sizes an array from the result, and passes it to ReadTextInfo, which
 * consumes the records in the same field order.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;

namespace JalvoRia.ExcelCreator.Xlsx
{
    class WorkStream : IDisposable
    {
        /// <summary>
        /// Set on the first Dispose so later calls do nothing.
        /// </summary>
        protected bool disposed;
        private Stream stream;

        public WorkStream(String path, FileMode mode, FileAccess access)
        {
            stream = new FileStream(path, mode, access);
        }

        /// <summary>
        /// Memory-backed variant; the stream starts empty at position zero.
        /// </summary>
        public WorkStream()
        {
            stream = new MemoryStream();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Only the public Dispose passes true, which releases the wrapped stream.
                if (disposing)
                {
                    stream.Dispose();
                }
                disposed = true;
            }
        }

        public void Close()
        {
            stream.Close();
        }

        public long Seek(long offset, SeekOrigin origin)
        {
            return stream.Seek(offset, origin);
        }

        public void Write(int data)
        {
            // Writes the four BitConverter bytes of the int; Read(ref int) decodes those same four
            // bytes.
            stream.Write(BitConverter.GetBytes(data), 0, 4);
        }

        public void Write(long data)
        {
            stream.Write(BitConverter.GetBytes(data), 0, 8);
        }

        public void Read(ref int data)
        {
            byte[] b = new byte[4];
            stream.Read(b, 0, 4);
            data = BitConverter.ToInt32(b, 0);
        }

        public void Read(ref long data)
        {
            byte[] b = new byte[8];
            stream.Read(b, 0, 8);
            data = BitConverter.ToInt64(b, 0);
        }

        // Writes the TextInfo array
        public void WriteTextInfo(TextInfo[] textInfo)
        {
            // Records are built in a buffer first so the wrapped stream receives them in a single
            // write.
            MemoryStream mem = new MemoryStream();

            // Record count
            mem.Write(BitConverter.GetBytes(textInfo.Length), 0, 4);

            foreach (TextInfo ti in textInfo)
            {
                // Type
                mem.Write(BitConverter.GetBytes(ti.type), 0, 4);

                // Font
                byte[] b = Encoding.Unicode.GetBytes(ti.fontName);
                // Each string is prefixed with its UTF-16 byte count, not its character count; for
                // example, "Arial" is written as 10.
                mem.Write(BitConverter.GetBytes(b.Length), 0, 4);
                mem.Write(b, 0, b.Length);
                mem.Write(BitConverter.GetBytes(ti.fontPoint), 0, 8);
                mem.Write(BitConverter.GetBytes(ti.fontColor), 0, 4);
                mem.Write(BitConverter.GetBytes(ti.fontStyle), 0, 4);
                // isEmpty takes a single byte, so each record is 37 bytes plus the two strings.
                mem.Write(BitConverter.GetBytes(ti.isEmpty), 0, 1);
                mem.Write(BitConverter.GetBytes(ti.textColor.ToArgb()), 0, 4);
                mem.Write(BitConverter.GetBytes(ti.fontULine), 0, 4);

                // Text
                b = Encoding.Unicode.GetBytes(ti.text);
                mem.Write(BitConverter.GetBytes(b.Length), 0, 4);
                mem.Write(b, 0, b.Length);
            }

            // GetBuffer can return an array longer than the data written, so only Length bytes are
            // copied.
            stream.Write(mem.GetBuffer(), 0, (int)mem.Length);
        }

        // Number of TextInfo entries
        public int GetTextInfoCount()
        {
            // Consumes the leading count written by WriteTextInfo; call this before ReadTextInfo.
            byte[] b = new byte[4];
            stream.Read(b, 0, 4);
            return BitConverter.ToInt32(b, 0);
        }

        // Reads the TextInfo array
        public void ReadTextInfo(TextInfo[] textInfo)
        {
            for (int i = 0; i < textInfo.Length; i++)
            {
                TextInfo ti = textInfo[i];
                byte[] b = new byte[4];

                // Read type
                stream.Read(b, 0, 4);
                ti.type = BitConverter.ToInt32(b, 0);

                // Font
                b = new byte[4];
                stream.Read(b, 0, 4);
                int len = BitConverter.ToInt32(b, 0);
                // Reads the font name, the fixed fields and the text length prefix in one block: 8
                // for the point size, 4 each for color and style, 1 for isEmpty, 4 each for text
                // color and underline, and 4 for the text length. For "Arial", len is 10, size is
                // 39, and the text length sits at index 35.
                int size = len + 8 + 4 + 4 + 1 + 4 + 4 + 4;
                b = new byte[size];
                stream.Read(b, 0, size);
                int index = 0;
                ti.fontName = Encoding.Unicode.GetString(b, index, len);
                index += len;
                ti.fontPoint = BitConverter.ToDouble(b, index);
                index += 8;
                ti.fontColor = BitConverter.ToInt32(b, index);
                index += 4;
                ti.fontStyle = BitConverter.ToInt32(b, index);
                index += 4;
                ti.isEmpty = BitConverter.ToBoolean(b, index);
                index++;
                ti.textColor = Color.FromArgb(BitConverter.ToInt32(b, index));
                // The ARGB value stored for an empty color decodes to a non-empty Color, so the
                // flag restores Color.Empty.
                if (ti.isEmpty) ti.textColor = Color.Empty;
                index += 4;
                ti.fontULine = BitConverter.ToInt32(b, index);
                index += 4;

                // Text
                len = BitConverter.ToInt32(b, index);
                b = new byte[len];
                stream.Read(b, 0, len);
                // The whole buffer is decoded, since it holds exactly the text bytes.
                ti.text = Encoding.Unicode.GetString(b);
            }
        }
    }
}
