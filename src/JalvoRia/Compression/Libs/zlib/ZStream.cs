using System;
using System.IO;
using System.IO.Compression;

namespace JalvoRia.Compression.Libs.zlib
{
	// zLib stream structure for inflate. Raw deflate data (window bits < 0, as in ZIP entries) is
	// decoded with System.IO.Compression.DeflateStream.
	internal class ZStream
	{
		internal const int Z_OK           = 0;
		internal const int Z_STREAM_END   = 1;
		internal const int Z_STREAM_ERROR = (-2);
		internal const int Z_DATA_ERROR   = (-3);

		internal int avail_in;      /* number of bytes available at next_in */
		internal long total_out;    /* total nb of bytes output so far */

		private MemoryStream input;
		private DeflateStream inflater;

		// Only raw deflate (negative window bits) is supported, which is what unzip passes.
		internal int inflateInit(int w)
		{
			if (w >= 0)
				return Z_STREAM_ERROR;
			total_out = 0;
			avail_in = 0;
			input = new MemoryStream();
			inflater = null;
			return Z_OK;
		}

		// Adds compressed bytes to the input.
		internal void setInput(byte[] buf, int off, int len)
		{
			long pos = input.Position;
			input.Seek(0, SeekOrigin.End);
			input.Write(buf, off, len);
			input.Position = pos;
			avail_in += len;
		}

		// Decompresses up to len bytes into buf at off; returns the count, 0 at the end of data,
		// Z_DATA_ERROR on broken data.
		internal int inflate(byte[] buf, int off, int len)
		{
			if (inflater == null)
				inflater = new DeflateStream(input, CompressionMode.Decompress, true);
			int n;
			try
			{
				n = inflater.Read(buf, off, len);
			}
			catch (InvalidDataException)
			{
				return Z_DATA_ERROR;
			}
			total_out += n;
			avail_in = (int)(input.Length - input.Position);
			return n;
		}

		internal int inflateEnd()
		{
			if (inflater != null)
				inflater.Dispose();
			if (input != null)
				input.Dispose();
			inflater = null;
			input = null;
			return Z_OK;
		}
	}

	// CRC-32 (ISO 3309) as zlib's crc32().
	internal static class Crc32
	{
		private static readonly uint[] table = MakeTable();

		private static uint[] MakeTable()
		{
			uint[] t = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
					c = ((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1);
				t[n] = c;
			}
			return t;
		}

		internal static uint crc32(uint crc, byte[] buf, int off, int len)
		{
			crc = crc ^ 0xFFFFFFFF;
			for (int i = 0; i < len; i++)
				crc = table[(crc ^ buf[off + i]) & 0xFF] ^ (crc >> 8);
			return crc ^ 0xFFFFFFFF;
		}
	}
}
