/*
 * Static helpers that compress bytes or a stream into an output stream and decompress data back
 * into a byte array, using raw Deflate. Each DeflateStream is created with leaveOpen set, so the
 * caller's streams stay open. Afterwards the caller's streams are rewound to position 0, which
 * needs seekable streams. Null arguments return early: compress writes nothing, decompress returns
 * null.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace JalvoRia.PDF
{
    public class PDFTools
    {
        public static void Compress(byte[] binary, Stream ofs)
        {
            if (ofs == null)
            {
                return;
            }

            if (binary == null)
            {
                return;
            }

            DeflateStream dsr = new DeflateStream(ofs, CompressionMode.Compress, true);

			int bufferSize = 65536;
            // Disposing the deflater flushes the final compressed block into ofs before the
            // rewind. An empty array skips the loop but still writes that block.
            using (dsr)
            {
                // The last chunk is trimmed to what remains: for 150000 bytes, writes are 65536,
                // 65536, then 18928 starting at 131072.
                for (int Index = 0; Index < binary.Length; Index += bufferSize)
                {
                    if (Index + bufferSize >= binary.Length)
                    {
                        bufferSize = binary.Length - Index;
                    }
                    dsr.Write(binary, Index, bufferSize);
                }
            }

            // Position 0 is the start of the whole stream, including any content ofs held before.
            ofs.Position = 0;
        }

		public static void Compress(Stream ifs, Stream ofs)
		{
			if (ifs == null)
			{
				return;
			}
			if (ofs == null)
			{
				return;
			}

            DeflateStream dsr = new DeflateStream(ofs, CompressionMode.Compress, true);

			int bufferSize = 8192;
			using (dsr)
			{
				while (true)
				{
					// バッファに入力ストリームから値を取り出す
					byte[] buffer = new byte[bufferSize];
					// Input is read from its current position, not rewound first; Read returns 0
					// only at end of stream.
					int len = ifs.Read(buffer, 0, bufferSize);
					if (len == 0)	// 終了
					{
						break;
					}
					dsr.Write(buffer, 0, len);
					buffer = null;
				}
			}
			ifs.Position = 0;
			ofs.Position = 0;
		}

		public static byte[] Decompress(byte[] compressBinary)
		{
			MemoryStream ofs = new MemoryStream();
			if (compressBinary == null)
			{
				return null;
			}

			MemoryStream ifs = new MemoryStream(compressBinary);

			// The input stream is left open here and closed explicitly after the loop.
			DeflateStream dsr = new DeflateStream(ifs, 
				CompressionMode.Decompress, true);
			using (dsr)
			{
				byte[] writeData = new byte[8192];
				while (true)
				{
					int readSize = dsr.Read(writeData, 0, writeData.Length);
					if (readSize == 0)	// 終了
					{
						break;
					}
					ofs.Write(writeData, 0, readSize);
				}
				writeData = null;
			}
			
			ifs.Close();
			ifs.Dispose();
			ifs = null;

			// 圧縮解除化されたシーケンス
			ofs.Position = 0;
			// ToArray copies the whole content regardless of Position.
			byte[] binary = ofs.ToArray();
			ofs.Close();
			ofs.Dispose();
			ofs = null;

			return binary;
		}

		public static byte[] Decompress(Stream ifs)
		{
			if (ifs == null)
			{
				return null;
			}
			// Rewinds first so the whole stream is decompressed, unlike Compress(Stream), which
			// starts wherever the input stands.
			ifs.Position = 0;

			MemoryStream ofs = new MemoryStream();

			DeflateStream dsr = new System.IO.Compression.DeflateStream(
				ifs, CompressionMode.Decompress, true
				);
			using (dsr)
			{
				byte[] writeData = new byte[8192];
				while (true)
				{
					int readSize = dsr.Read(writeData, 0, writeData.Length);
					if (readSize == 0)	// 終了
					{
						break;
					}
					ofs.Write(writeData, 0, readSize);
				}
				writeData = null;
			}
			
			ifs.Position = 0;

			// 圧縮解除化されたシーケンス
			ofs.Position = 0;
			byte[] binary = ofs.ToArray();
			ofs.Close();
			ofs.Dispose();
			ofs = null;

			return binary;
		}
    }
}
