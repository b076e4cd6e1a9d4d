/*
 * Writes a ZIP archive to a file in a fixed call order: zipOpen, then for each entry
 * zipOpenNewFileInZip, any number of zipWriteInFileInZip calls and zipCloseFileInZip, and finally
 * zipClose. Each entry's bytes are buffered in memory, either stored or deflated, while its CRC
 * and uncompressed size accumulate. When the entry closes, its local header is written with the
 * final sizes, followed by the data. zipClose then writes the central directory and the end record
 * from the recorded entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace JalvoRia.Compression.Libs.zlib
{
	// tm_zip contain date/time info
	internal struct tm_zip
	{
		internal uint tm_sec;            /* seconds after the minute - [0,59] */
		internal uint tm_min;            /* minutes after the hour - [0,59] */
		internal uint tm_hour;           /* hours since midnight - [0,23] */
		internal uint tm_mday;           /* day of the month - [1,31] */
		internal uint tm_mon;            /* months since January - [0,11] */
		internal uint tm_year;           /* years - [1980..2044] */
	}

	internal class zip_fileinfo
	{
		internal tm_zip tmz_date;        /* date in understandable format           */
		internal uint dosDate;           /* if dos_date == 0, tmu_date is used      */
		internal uint internal_fa;       /* internal file attributes        2 bytes */
		internal uint external_fa;       /* external file attributes        4 bytes */
	}

	// Inner class: Create Zip file (counterpart of UnZip). Deflated entries are compressed with
	// System.IO.Compression.DeflateStream.
	internal class Zip
	{
		internal const int ZIP_OK                  = (0);
		internal const int ZIP_ERRNO               = (-1);
		internal const int ZIP_PARAMERROR          = (-102);
		internal const int ZIP_INTERNALERROR       = (-104);

		internal const int APPEND_STATUS_CREATE    = (0);

		private class zip_entry
		{
			internal byte[] name;
			internal uint dosDate;
			internal uint method;
			internal uint crc;
			internal uint compressed_size;
			internal uint uncompressed_size;
			internal uint offset;
			internal uint external_fa;
			internal uint internal_fa;
		}

		private FileStream file;
		/// <summary>
		/// Entries already written to the file, in order; zipClose builds the central directory
		/// from them.
		/// </summary>
		private List<zip_entry> entries = new List<zip_entry>();
		/// <summary>
		/// The open entry, or null; curWriter is curData itself for stored entries, or a
		/// DeflateStream over it that leaves curData open.
		/// </summary>
		private zip_entry cur;
		private MemoryStream curData;
		private Stream curWriter;

		public Zip()
		{
		}

		// Open a Zip file for writing. Only APPEND_STATUS_CREATE (a new file) is supported.
		internal bool zipOpen(string pathname, int append)
		{
			// Any mode other than creating a new file fails; FileMode.Create truncates an existing
			// file.
			if (append != APPEND_STATUS_CREATE)
				return false;
			try
			{
				file = new FileStream(pathname, FileMode.Create, FileAccess.Write);
			}
			catch
			{
				return false;
			}
			entries.Clear();
			return true;
		}

		private static uint ziplocal_TmzDateToDosDate(tm_zip ptm)
		{
			// Years from 1980, or two-digit years from 80, become an offset: tm_year 85 gives 5,
			// so tm_mon 0 and tm_mday 1 give a date half of 1 + 32*1 + 512*5 = 2593, and 10:20:30
			// gives a time half of 15 + 32*20 + 2048*10 = 21135, with seconds halved.
			uint year = ptm.tm_year;
			if (year >= 1980)
				year -= 1980;
			else if (year >= 80)
				year -= 80;
			return (((ptm.tm_mday) + (32 * (ptm.tm_mon + 1)) + (512 * year)) << 16) |
				((ptm.tm_sec / 2) + (32 * ptm.tm_min) + (2048 * ptm.tm_hour));
		}

		// Open a file in the ZIP for writing. method is 0 (stored) or 8 (deflated).
		internal int zipOpenNewFileInZip(string filename, zip_fileinfo zipfi,
			byte[] extrafield_local, uint size_extrafield_local,
			byte[] extrafield_global, uint size_extrafield_global,
			string comment, int method, int level)
		{
			if (file == null)
				return ZIP_PARAMERROR;
			if (method != 0 && method != 8)
				return ZIP_PARAMERROR;
			// Opening an entry while one is open closes the previous one first, so only one entry
			// is ever in progress.
			if (cur != null)
				zipCloseFileInZip();

			cur = new zip_entry();
			cur.name = Encoding.UTF8.GetBytes(filename ?? "");
			cur.method = (uint)method;
			if (zipfi != null)
			{
				// A nonzero dosDate takes precedence over tmz_date; with zipfi null the date and
				// attributes stay zero.
				cur.dosDate = (zipfi.dosDate != 0) ? zipfi.dosDate : ziplocal_TmzDateToDosDate(zipfi.tmz_date);
				cur.internal_fa = zipfi.internal_fa;
				cur.external_fa = zipfi.external_fa;
			}
			cur.crc = 0;
			curData = new MemoryStream();
			// Only levels above 1 select Optimal, so 0 and negative levels also get Fastest.
			if (method == 8)
				curWriter = new DeflateStream(curData, level <= 1 ? CompressionLevel.Fastest : CompressionLevel.Optimal, true);
			else
				curWriter = curData;
			return ZIP_OK;
		}

		// Write data in the zipfile
		internal int zipWriteInFileInZip(byte[] buf, uint len)
		{
			if (cur == null)
				return ZIP_PARAMERROR;
			if (len == 0)
				return ZIP_OK;
			try
			{
				curWriter.Write(buf, 0, (int)len);
			}
			catch
			{
				return ZIP_ERRNO;
			}
			// The CRC is chained over the uncompressed bytes in the order they are written; len
			// must not exceed buf's length.
			cur.crc = Crc32.crc32(cur.crc, buf, 0, (int)len);
			cur.uncompressed_size += len;
			return ZIP_OK;
		}

		/// <summary>
		/// Writes the low 16 bits in little-endian order: 0x0800 becomes bytes 00 08, and higher
		/// bits are dropped.
		/// </summary>
		private static void putShort(Stream s, uint x)
		{
			s.WriteByte((byte)(x & 0xff));
			s.WriteByte((byte)((x >> 8) & 0xff));
		}

		private static void putLong(Stream s, uint x)
		{
			putShort(s, x & 0xffff);
			putShort(s, x >> 16);
		}

		// Close the current file in the zipfile: the local header and the data are written.
		internal int zipCloseFileInZip()
		{
			if (cur == null)
				return ZIP_PARAMERROR;
			try
			{
				// The DeflateStream must be disposed before curData.Length is read so that its
				// final block is flushed; leaveOpen keeps curData usable.
				if (curWriter != curData)
					curWriter.Dispose();
				cur.compressed_size = (uint)curData.Length;
				// The offset is taken before the local header so the central directory entry
				// points at the header.
				cur.offset = (uint)file.Position;

				putLong(file, 0x04034b50);
				putShort(file, 20);                 /* version needed to extract */
				// The sizes and CRC are already known here, so they go straight into the header.
				putShort(file, 0x0800);             /* flag: file name in UTF-8 */
				putShort(file, cur.method);
				putLong(file, cur.dosDate);
				putLong(file, cur.crc);
				putLong(file, cur.compressed_size);
				putLong(file, cur.uncompressed_size);
				putShort(file, (uint)cur.name.Length);
				putShort(file, 0);                  /* extra field length */
				file.Write(cur.name, 0, cur.name.Length);
				curData.Position = 0;
				curData.CopyTo(file);
			}
			catch
			{
				cur = null;
				return ZIP_ERRNO;
			}
			entries.Add(cur);
			cur = null;
			curData.Dispose();
			curData = null;
			curWriter = null;
			return ZIP_OK;
		}

		// Close the zipfile: the central directory is written.
		internal int zipClose(string global_comment)
		{
			if (file == null)
				return ZIP_PARAMERROR;
			int err = ZIP_OK;
			// An error from closing the open entry becomes the result, but the directory is still
			// written.
			if (cur != null)
				err = zipCloseFileInZip();
			try
			{
				// The central directory starts right after the last entry's data; its start and
				// byte size go into the end record.
				uint centraldir_pos = (uint)file.Position;
				foreach (zip_entry e in entries)
				{
					putLong(file, 0x02014b50);
					putShort(file, 20);             /* version made by */
					putShort(file, 20);             /* version needed to extract */
					putShort(file, 0x0800);
					putShort(file, e.method);
					putLong(file, e.dosDate);
					putLong(file, e.crc);
					putLong(file, e.compressed_size);
					putLong(file, e.uncompressed_size);
					putShort(file, (uint)e.name.Length);
					putShort(file, 0);              /* extra field length */
					putShort(file, 0);              /* file comment length */
					putShort(file, 0);              /* disk number start */
					putShort(file, e.internal_fa);
					putLong(file, e.external_fa);
					putLong(file, e.offset);
					file.Write(e.name, 0, e.name.Length);
				}
				uint size_centraldir = (uint)file.Position - centraldir_pos;
				byte[] comment = Encoding.UTF8.GetBytes(global_comment ?? "");

				putLong(file, 0x06054b50);
				putShort(file, 0);                  /* number of this disk */
				putShort(file, 0);                  /* number of the disk with the start of the central directory */
				// Both counts are equal because the archive is a single disk; putShort keeps only
				// the low 16 bits of the count.
				putShort(file, (uint)entries.Count);
				putShort(file, (uint)entries.Count);
				putLong(file, size_centraldir);
				putLong(file, centraldir_pos);
				putShort(file, (uint)comment.Length);
				file.Write(comment, 0, comment.Length);
				file.Close();
			}
			catch
			{
				err = ZIP_ERRNO;
			}
			// The stream is released and cleared even after a failure, so zipOpen must be called
			// again before reuse.
			file.Dispose();
			file = null;
			return err;
		}
	}
}
