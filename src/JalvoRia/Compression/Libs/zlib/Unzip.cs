using System;
using System.IO;
using System.Text;

namespace JalvoRia.Compression.Libs.zlib
{
	// Inner class: Extract Zip file
	internal class UnZip
	{
		private const string unz_copyright=" unzip 0.15 Copyright 1998 Jane Example ";

		internal const int UNZ_OK                   = ( 0);
		internal const int UNZ_END_OF_LIST_OF_FILE  = (-100);
		internal const int UNZ_ERRNO                = (-1);
		internal const int UNZ_EOF                  = (0);
		internal const int UNZ_PARAMERROR           = (-102);
		internal const int UNZ_BADZIPFILE           = (-103);
		internal const int UNZ_INTERNALERROR        = (-104);
		internal const int UNZ_CRCERROR             = (-105);

		internal const int Z_PARTIAL_FLUSH          = 1;
		internal const int Z_SYNC_FLUSH             = 2;
		internal const int Z_FULL_FLUSH             = 3;

		internal const int BUFREADCOMMENT           = 1024;
		internal const int UNZ_BUFSIZE              = 16384;
		internal const int SIZEZIPLOCALHEADER       = 30;
		internal const int SIZECENTRALDIRITEM       = 46;

		private unz_s unz;

		public UnZip()
		{
		}

		// tm_unz contain date/time info 
		internal struct tm_unz
		{
			internal uint tm_sec;            /* seconds after the minute - [0,59] */
			internal uint tm_min;            /* minutes after the hour - [0,59] */
			internal uint tm_hour;           /* hours since midnight - [0,23] */
			internal uint tm_mday;           /* day of the month - [1,31] */
			internal uint tm_mon;            /* months since January - [0,11] */
			internal uint tm_year;           /* years - [1980..2044] */
		}

		// unz_global_info structure contain global data about the ZIPfile
		// These data comes from the end of central dir
		internal struct unz_global_info
		{
			internal uint number_entry;     /* total number of entries in
							the central dir on this disk */
			internal uint size_comment;     /* size of the global comment of the zipfile */
		}

		// unz_file_info contain information about a file in the zipfile
		internal class unz_file_info
		{
			internal uint version;           /* version made by                 2 bytes */
			internal uint version_needed;    /* version needed to extract       2 bytes */
			internal uint flag;              /* general purpose bit flag        2 bytes */
			internal uint compression_method;/* compression method              2 bytes */
			internal uint dosDate;           /* last mod file date in Dos fmt   4 bytes */
			internal uint crc;               /* crc-32                          4 bytes */
			internal uint compressed_size;   /* compressed size                 4 bytes */
			internal uint uncompressed_size; /* uncompressed size               4 bytes */
			internal uint size_filename;     /* filename length                 2 bytes */
			internal uint size_file_extra;   /* extra field length              2 bytes */
			internal uint size_file_comment; /* file comment length             2 bytes */

			internal uint disk_num_start;    /* disk number start               2 bytes */
			internal uint internal_fa;       /* internal file attributes        2 bytes */
			internal uint external_fa;       /* external file attributes        4 bytes */

			internal tm_unz tmu_date = new tm_unz();
		}

		internal struct unz_file_info_internal
		{
			internal uint offset_curfile;/* relative offset of local header 4 bytes */
		}
		//file_in_zip_read_info_s
		internal class file_in_zip_read_info_s
		{
			internal FileStream	file;				     /* io structore of the zipfile */
			internal uint	compression_method;	             /* compression method (0==store) */
			internal uint	byte_before_the_zipfile;	     /* byte before the zipfile, (>0 for sfx) */
			internal byte[] read_buffer;		     /* internal buffer for compressed data */
			internal ZStream stream = new ZStream();			         /* zLib stream structure for inflate */

			internal uint	pos_in_zipfile;	                 /* position in byte on the zipfile, for fseek*/
			internal uint	stream_initialised;	             /* flag set if stream structure is initialised*/

			internal uint	offset_local_extrafield;/* offset of the local extra field of current file */
			internal uint	size_local_extrafield;  /* size of the local extra field */
			internal uint	rest_read_compressed;	/* number of byte to be decompressed */
			internal uint	rest_read_uncompressed;/*number of byte to be obtained after decomp*/
			internal uint	pos_local_extrafield;   /* position in the local extra field in read */

			internal uint	crc32_wait ;		             /* crc32 we must obtain after decompress all */
			internal uint	crc32;			                 /* crc32 we have calculed */
		}
		//unz_s
		internal class unz_s
		{
			internal FileStream file = null;            /* io structore of the zipfile */
			internal unz_global_info gi = new unz_global_info();       /* public global information */
			internal uint byte_before_the_zipfile;/* byte bfore the zipfile, (>0 for sfx)*/

			internal uint num_file;             /* numero of the current file in the zipfile*/
			internal uint pos_in_central_dir;   /* pos of the current file in the central dir*/
			internal uint current_file_ok;      /* flag about the usability of the curreny file*/
			internal uint central_pos;          /* position of the beginning of the central dir*/

			internal uint size_central_dir;     /* size of the central directory  */
			internal uint offset_central_dir;   /* offset of start of central directory with
											    respect to the starting disk number */

			internal unz_file_info cur_file_info = new unz_file_info(); /* public info about the current file in zip*/
			internal unz_file_info_internal
							cur_file_info_internal; /* private info about it*/
			internal file_in_zip_read_info_s
							pfile_in_zip_read = new file_in_zip_read_info_s(); /* structure about the current
                                                file if we are decompressing it */
		}

		// Read a byte from a stream.
		// Return UNZ_ERRNO if the stream could not be read.
		private int unzlocal_getByte(Stream fin, ref uint pi) 
		{
			byte c=0;
			try
			{
				// ReadByte returns -1 at end of stream; the cast turns it into 255 and no error is
				// reported, so a truncated file yields bytes of 0xFF rather than UNZ_ERRNO.
				c=(byte)fin.ReadByte();
			}
			catch 
			{ 
				return UNZ_ERRNO;
			}
			pi=c;
			return UNZ_OK;
		}

		private int unzlocal_getShort (Stream fin, ref uint pX)
		{
			uint x = 0;
			int err = unzlocal_getByte(fin,ref x);
			uint temp=x;
			if (err == UNZ_OK)
				err = unzlocal_getByte(fin,ref x);
			// Fields are little-endian: the first byte read is the low byte.
			temp += (x)<<8;
			if (err == UNZ_OK)
				pX = temp;
			else
				pX = 0;
			return err;
		}

		private int unzlocal_getLong (Stream fin, ref uint pX)
		{
			uint x = 0;
			int err = unzlocal_getByte(fin,ref x);
			uint temp=x;

			if (err == UNZ_OK) 
				err = unzlocal_getByte(fin,ref x);
			temp += (x)<<8;

			if (err == UNZ_OK)
				err = unzlocal_getByte(fin,ref x);
			temp += (x)<<16;

			if (err == UNZ_OK)
				err = unzlocal_getByte(fin,ref x);
			temp += (x)<<24;

			if(err==UNZ_OK)
				pX = temp;
			else
				pX = 0;
			return err;
		}


		// Locate the Central directory of a zipfile (at the end, just before
		// the global comment)
		private uint unzlocal_SearchCentralDir(FileStream fin)
		{
			// The end-of-central-directory record can be followed by a comment of at most 0xffff
			// bytes, so the search never looks further back than that.
			uint uMaxBack=0xffff; /* maximum size of global comment */
			uint uPosFound=0;

			try 
			{
				fin.Seek(0,SeekOrigin.End);//stdio.h
			}
			catch 
			{    
				return 0;
			}

			uint uSizeFile = (uint)fin.Position;

			if (uMaxBack > uSizeFile)
				uMaxBack = uSizeFile;

			byte[] buf =new byte[BUFREADCOMMENT + 4];
			if (buf == null)
				return 0;

			// Each window is BUFREADCOMMENT+4 bytes and steps back BUFREADCOMMENT, so consecutive
			// windows overlap by 4 bytes and a signature straddling a window edge is still seen.
			// Example: a 5000-byte file reads from 3976, then 2952, and so on.
			uint uBackRead = 4;
			while (uBackRead < uMaxBack)
			{
				if (uBackRead + BUFREADCOMMENT > uMaxBack)
					uBackRead = uMaxBack;
				else
					uBackRead += BUFREADCOMMENT;

				uint uReadPos = uSizeFile - uBackRead;

				uint uReadSize;
				if (BUFREADCOMMENT + 4 < (uSizeFile - uReadPos))
				{
					uReadSize = BUFREADCOMMENT + 4;
				}
				else
				{
					uReadSize = (uSizeFile - uReadPos);
				}

				try 
				{
					fin.Seek(uReadPos,SeekOrigin.Begin);//stdio.h
				}
				catch 
				{
					return 0;
				}

				try 
				{
					fin.Read(buf,0,(int)uReadSize);
				}
				catch
				{
					break;
				}
				// Scans backward so the signature nearest the end of the file wins; i stops at 1,
				// so a signature at buffer index 0 is never matched in this pass.
				for (int i = (int)uReadSize - 3; i > 0; i--)

					if (((buf[i] == 0x50) && (buf[i + 1] == 0x4b) &&
						( buf[i + 2] == 0x05) && (buf[i + 3] == 0x06)))
					{
						uPosFound = (uint)(uReadPos + i);
						break;
					}

				if (uPosFound != 0)
					break;
			}
									
			// Zero means not found; a signature at file offset 0 is indistinguishable from
			// failure, and callers treat zero as an error.
			return uPosFound;
		}


		// Translate date/time from Dos format to tm_unz (readable more easilty)
		private void unzlocal_DosDateToTmuDate (uint ulDosDate, ref tm_unz ptm)
		{
			// The high 16 bits hold the date and the low 16 the time. Example: date 0x5A21 gives
			// day 1, month index 0 (January) and year 45+1980=2025; seconds are stored in 2-second
			// units, so only even values appear.
			uint uDate=ulDosDate >> 16;
			ptm.tm_mday = uDate & 0x1f;
			ptm.tm_mon =  (((uDate)&0x1E0)/0x20)-1;
			ptm.tm_year = ((uDate&0x0FE00)/0x0200)+1980;

			ptm.tm_hour = (ulDosDate &0xF800)/0x800;
			ptm.tm_min = (ulDosDate&0x7E0)/0x20;
			ptm.tm_sec = 2*(ulDosDate&0x1f);
		}



		// Get Info about the current file in the zipfile, with internal only info

		private int unzlocal_GetCurrentFileInfoInternal (ref unz_file_info pfile_info
			,ref unz_file_info_internal pfile_info_internal
			,ref string szFileName
			,uint fileNameBufferSize
			,byte[] extraField
			,uint extraFieldBufferSize
			,ref string szComment
			,uint commentBufferSize)
		{
			if (unz == null) 
				return UNZ_PARAMERROR;
			unz_file_info file_info=new unz_file_info();
			unz_file_info_internal file_info_internal=new unz_file_info_internal();

			int err = UNZ_OK;
			uint uMagic = 0;
			long lSeek = 0;
			unz_s s=unz;//unz_s
			try 
			{
				s.file.Seek(s.pos_in_central_dir+s.byte_before_the_zipfile,SeekOrigin.Begin);
			}
			catch 
			{
				err = UNZ_ERRNO;
			}
        
			// we check the magic
			if (err == UNZ_OK) 
			{
				if (this.unzlocal_getLong(unz.file,ref uMagic) != UNZ_OK) 
					err=UNZ_ERRNO;
				else if (uMagic != 0x02014b50) 
					err=UNZ_BADZIPFILE;
			}
			// After the magic check these reads run regardless of err; a later successful read
			// does not clear an earlier error because err is only ever overwritten with a failure
			// code.
			if (this.unzlocal_getShort(unz.file,ref file_info.version) != UNZ_OK)
				err=UNZ_ERRNO;

			if (this.unzlocal_getShort(unz.file,ref file_info.version_needed) != UNZ_OK)
				err=UNZ_ERRNO;

			if (this.unzlocal_getShort(unz.file,ref file_info.flag) != UNZ_OK)
				err=UNZ_ERRNO;

			if (this.unzlocal_getShort(unz.file,ref file_info.compression_method) != UNZ_OK)
				err=UNZ_ERRNO;

			if (this.unzlocal_getLong(unz.file,ref file_info.dosDate) != UNZ_OK)
				err=UNZ_ERRNO;

			// Converted even when the date read failed, in which case dosDate is 0.
			this.unzlocal_DosDateToTmuDate(file_info.dosDate,ref file_info.tmu_date);

			if (this.unzlocal_getLong(unz.file,ref file_info.crc) != UNZ_OK)
				err=UNZ_ERRNO;

			if (this.unzlocal_getLong(unz.file,ref file_info.compressed_size)!=UNZ_OK)
				err=UNZ_ERRNO;

			if (this.unzlocal_getLong(unz.file,ref file_info.uncompressed_size) != UNZ_OK)
				err=UNZ_ERRNO;

			if (this.unzlocal_getShort(unz.file,ref file_info.size_filename) != UNZ_OK) 
				err=UNZ_ERRNO;

			if (this.unzlocal_getShort(unz.file,ref file_info.size_file_extra) != UNZ_OK)
				err=UNZ_ERRNO;

			if (this.unzlocal_getShort(unz.file,ref file_info.size_file_comment) != UNZ_OK)
				err=UNZ_ERRNO;

			if (this.unzlocal_getShort(unz.file,ref file_info.disk_num_start) != UNZ_OK)
				err=UNZ_ERRNO;

			if (this.unzlocal_getShort(unz.file,ref file_info.internal_fa) != UNZ_OK) 
				err=UNZ_ERRNO;

			if (this.unzlocal_getLong(unz.file,ref file_info.external_fa) != UNZ_OK) 
				err=UNZ_ERRNO;

			if (this.unzlocal_getLong(unz.file,ref file_info_internal.offset_curfile) != UNZ_OK) 
				err=UNZ_ERRNO;

			// lSeek tracks how many bytes of name, extra and comment were skipped rather than
			// read, so the next seek can pass over them.
			lSeek += file_info.size_filename;
			if ((err==UNZ_OK) && (szFileName!=null)) 
			{
				uint uSizeRead;
				// Reads are truncated to the caller's buffer size; the remainder is added to lSeek
				// so later fields are still located correctly.
				if (file_info.size_filename < fileNameBufferSize)
				{
					uSizeRead = file_info.size_filename;
				}
				else
				{
					uSizeRead = fileNameBufferSize;
				}

				if ((file_info.size_filename>0) && (fileNameBufferSize>0))
				{
					byte[] byteArray = new byte[(int)uSizeRead];
					try 
					{
						s.file.Read(byteArray,0,(int)uSizeRead);
					}
					catch 
					{
						err = UNZ_ERRNO;
					}
										
					// Names and comments are decoded with the system's default code page, so
					// non-ASCII names depend on the machine's locale.
					szFileName = Encoding.Default.GetString(byteArray);

				}
				lSeek -= uSizeRead;
			}

			// Read extrafield

			if ((err == UNZ_OK) && (extraField != null))
			{
				uint uSizeRead;
				if (file_info.size_file_extra < extraFieldBufferSize)
				{
					uSizeRead = file_info.size_file_extra;
				}
				else
				{
					uSizeRead = extraFieldBufferSize;
				}

				if (lSeek != 0)
				{
					try 
					{
						// lSeek is a relative skip count from the current position.
						s.file.Seek(lSeek,SeekOrigin.Current);
						lSeek = 0;
					}
					catch 
					{
						err = UNZ_ERRNO;
					}
					
				}
				if ((file_info.size_file_extra>0) && (extraFieldBufferSize>0))
				{
					try 
					{
						s.file.Read(extraField,0,(int)uSizeRead);
					}
					catch 
					{
						err = UNZ_ERRNO;
					}
				}
				lSeek += file_info.size_file_extra - uSizeRead;
			}
			else
			{
				lSeek += file_info.size_file_extra;
			}

			if ((err == UNZ_OK) && (szComment != null))
			{
				uint uSizeRead;
				if (file_info.size_file_comment < commentBufferSize)
				{
					uSizeRead = file_info.size_file_comment;
				}
				else
				{
					uSizeRead = commentBufferSize;
				}

				if (lSeek!=0)
				{
					try 
					{
						s.file.Seek(lSeek,SeekOrigin.Current);
						lSeek=0;
					}
					catch 
					{
						err=UNZ_ERRNO;
					}
				}

				if ((file_info.size_file_comment > 0) && (commentBufferSize > 0))
				{
					byte[] byteArray = new byte[(int)uSizeRead];
					try 
					{
						s.file.Read(byteArray,0,(int)uSizeRead);
					}
					catch 
					{
						err = UNZ_ERRNO;
					}
					
					szComment=Encoding.Default.GetString(byteArray);
				}
				lSeek += file_info.size_file_comment - uSizeRead;
			}
			else
			{
				lSeek += file_info.size_file_comment;
			}

			// The caller's structures are replaced only when every field was read; on failure they
			// keep their previous values.
			if (err == UNZ_OK)
				pfile_info = file_info;

			if (err == UNZ_OK)
				pfile_info_internal = file_info_internal;

			return err;
		}



		// Check the coherency of the local header and info in the end of central
		// directory about this file.
		// Store in *piSizeVar the size of extra info in local header
		// (filename and size of extra field data)
		private int unzlocal_CheckCurrentFileCoherencyHeader(
			unz_s s
			,ref uint piSizeVar
			,ref uint poffset_local_extrafield
			,ref uint psize_local_extrafield)
		{
			uint uMagic = 0;
			uint uData = 0;
			uint uFlags = 0;
			uint size_filename = 0;
			uint size_extra_field = 0;
			int err = UNZ_OK;

			piSizeVar = 0;
			poffset_local_extrafield = 0;
			psize_local_extrafield = 0;

			try 
			{
				s.file.Seek(s.cur_file_info_internal.offset_curfile + s.byte_before_the_zipfile,SeekOrigin.Begin);
			}
			catch  
			{
				return UNZ_ERRNO;
			}
			
			if (err == UNZ_OK) 
			{
				if (this.unzlocal_getLong(s.file,ref uMagic) != UNZ_OK) 
					err = UNZ_ERRNO;
				else if(uMagic != 0x04034b50) 
					err = UNZ_BADZIPFILE;
			}
			if (this.unzlocal_getShort(s.file,ref uData) != UNZ_OK)
				err = UNZ_ERRNO;

			if (this.unzlocal_getShort(s.file,ref uFlags) != UNZ_OK)
				err = UNZ_ERRNO;

			if (this.unzlocal_getShort(s.file,ref uData) != UNZ_OK)
				err = UNZ_ERRNO;
			else if ((err == UNZ_OK) && (uData != s.cur_file_info.compression_method)) 
				err=UNZ_BADZIPFILE;

			// Only stored (0) and deflated (8) entries can be extracted.
			if ((err == UNZ_OK) && (s.cur_file_info.compression_method != 0) && 
				(s.cur_file_info.compression_method != 8))
				err = UNZ_BADZIPFILE;

			if (this.unzlocal_getLong(s.file,ref uData) != UNZ_OK) /* date/time */
				err=UNZ_ERRNO;

			// When general purpose flag bit 3 is set, the CRC and sizes are written after the
			// data, so the local header values are not compared with the central directory.
			if (this.unzlocal_getLong(s.file,ref uData) != UNZ_OK) /* crc */
				err=UNZ_ERRNO;
			else if ((err==UNZ_OK) && (uData != s.cur_file_info.crc) && 
				((uFlags & 8) == 0))
				err = UNZ_BADZIPFILE;

			if (this.unzlocal_getLong(s.file,ref uData) != UNZ_OK) /* size compr */
				err = UNZ_ERRNO;
			else if ((err == UNZ_OK) && (uData != s.cur_file_info.compressed_size) && 
				((uFlags & 8) == 0))
				err = UNZ_BADZIPFILE;

			if (this.unzlocal_getLong(s.file,ref uData) != UNZ_OK) /* size uncompr */
				err = UNZ_ERRNO;
			else if ((err == UNZ_OK) && (uData != s.cur_file_info.uncompressed_size) && 
				((uFlags & 8) == 0))
				err=UNZ_BADZIPFILE;

			if (this.unzlocal_getShort(s.file,ref size_filename) != UNZ_OK) 
				err = UNZ_ERRNO;
			else if ((err == UNZ_OK) && (size_filename != s.cur_file_info.size_filename))
				err=UNZ_BADZIPFILE;

			// The local name and extra lengths can differ from the central directory's, so the
			// data offset must be computed from the local header.
			piSizeVar += size_filename;
			if (this.unzlocal_getShort(s.file,ref size_extra_field) != UNZ_OK) 
				err=UNZ_ERRNO;
			// A local header is a fixed 30 bytes followed by the name and extra field; the extra
			// field starts after the name.
			poffset_local_extrafield = s.cur_file_info_internal.offset_curfile + 
				30 + size_filename;
			psize_local_extrafield = size_extra_field;
			piSizeVar +=size_extra_field;

			return err;
		}


		// Open a Zip file. path contains the full pathname of the zipfile.
		// Return true if the zipfile could be opened and its central directory read.
		internal bool unzOpen(string path)
		{
			unz = new unz_s();
			uint uL = 0;
			uint number_disk = 0;          /* number of the current dist, used for spaning ZIP */
			uint number_disk_with_CD = 0;  /* number the the disk with central dir */
			uint number_entry_CD = 0;      /* total number of entries in the central dir */
			int err = UNZ_OK;

			// unzOpen refuses to work unless the first character of this string is a space.
			if (unz_copyright[0] != ' ')
				return false;

			FileStream fin;
			try
			{
				// ReadWrite sharing lets other processes keep the archive open for writing while
				// it is read here.
				fin = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			}
			catch
			{
				return false;
			}
			if (fin == null)
				return false;

			uint central_pos = unzlocal_SearchCentralDir(fin);
			if (central_pos == 0)
				err = UNZ_ERRNO;

			try
			{
				fin.Seek(central_pos, SeekOrigin.Begin);
			}
			catch
			{
				err = UNZ_ERRNO;
			}

			// the signature, already checked
			if (unzlocal_getLong(fin, ref uL) != UNZ_OK)
				err = UNZ_ERRNO;

			if (unzlocal_getShort(fin, ref number_disk) != UNZ_OK)
				err = UNZ_ERRNO;

			if (unzlocal_getShort(fin, ref number_disk_with_CD) != UNZ_OK)
				err = UNZ_ERRNO;

			// total number of entries in the central dir on this disk
			if (unzlocal_getShort(fin, ref unz.gi.number_entry) != UNZ_OK)
				err = UNZ_ERRNO;

			if (unzlocal_getShort(fin, ref number_entry_CD) != UNZ_OK)
				err = UNZ_ERRNO;

			// Only single-disk archives are accepted: both disk numbers must be zero and the
			// per-disk and total entry counts must agree.
			if ((number_entry_CD != unz.gi.number_entry) ||
				(number_disk_with_CD != 0) ||
				(number_disk != 0))
				err = UNZ_BADZIPFILE;

			// size of the central directory
			if (unzlocal_getLong(fin, ref unz.size_central_dir) != UNZ_OK)
				err = UNZ_ERRNO;

			// offset of start of central directory with respect to the starting disk number
			if (unzlocal_getLong(fin, ref unz.offset_central_dir) != UNZ_OK)
				err = UNZ_ERRNO;

			// zipfile comment length
			if (unzlocal_getShort(fin, ref unz.gi.size_comment) != UNZ_OK)
				err = UNZ_ERRNO;

			// The central directory must end at or before the end record; otherwise the stored
			// offset and size cannot describe this file and the subtraction below would wrap.
			if ((central_pos < unz.offset_central_dir + unz.size_central_dir) &&
				(err == UNZ_OK))
				err = UNZ_BADZIPFILE;

			if (err != UNZ_OK)
			{
				fin.Close();
				fin.Dispose();
				return false;
			}

			unz.file = fin;
			// Any bytes in front of the archive (for example a self-extracting stub) make the real
			// central directory start later than the stored offset; this difference is added to
			// every stored offset before seeking.
			unz.byte_before_the_zipfile = central_pos -
				(unz.offset_central_dir + unz.size_central_dir);
			unz.central_pos = central_pos;

			// The result is ignored; a failed first read leaves current_file_ok at 0, and
			// unzOpenCurrentFile then returns UNZ_PARAMERROR.
			unzGoToFirstFile();
			return true;
		}


		// Open for reading data the current file in the zipfile.
		// If there is no error and the file is opened, the return value is UNZ_OK.
		internal int unzOpenCurrentFile()
		{
			if (unz == null)
				return UNZ_PARAMERROR;
			int err = UNZ_OK;
			unz_s s=unz;

			uint iSizeVar = 0;
			uint offset_local_extrafield = 0;
			uint size_local_extrafield = 0;

			// check coherency
			if (s.current_file_ok == 0)
				return UNZ_PARAMERROR;

			// Only one entry can be open for reading at a time; any previous one is closed first
			// so its inflate state is released.
			if (s.pfile_in_zip_read.file!=null)
				unzCloseCurrentFile();

			if (unzlocal_CheckCurrentFileCoherencyHeader(s,ref iSizeVar,ref offset_local_extrafield,ref size_local_extrafield) != UNZ_OK)
				return UNZ_BADZIPFILE;

			// Create the file in zip read structure
			file_in_zip_read_info_s pfile_in_zip_read_info;
			pfile_in_zip_read_info = new file_in_zip_read_info_s();
			pfile_in_zip_read_info.read_buffer = new byte[UnZip.UNZ_BUFSIZE];
			pfile_in_zip_read_info.offset_local_extrafield = offset_local_extrafield;
			pfile_in_zip_read_info.size_local_extrafield = size_local_extrafield;
			pfile_in_zip_read_info.pos_local_extrafield = 0;
			if (pfile_in_zip_read_info.read_buffer == null) 
				return UNZ_INTERNALERROR;

			pfile_in_zip_read_info.stream_initialised = 0;

			if (s.cur_file_info.compression_method != 0 && s.cur_file_info.compression_method != 8)
			{
				// This error is overwritten when inflateInit runs, and the method returns 0 in
				// every case that reaches the end.
				err = UNZ_BADZIPFILE;//Z_DATA_ERROR
			}
			bool store = s.cur_file_info.compression_method == 0;
			
			pfile_in_zip_read_info.crc32_wait = s.cur_file_info.crc;
			pfile_in_zip_read_info.crc32 = 0;
			pfile_in_zip_read_info.compression_method = s.cur_file_info.compression_method;
			pfile_in_zip_read_info.file = s.file;
			pfile_in_zip_read_info.byte_before_the_zipfile = s.byte_before_the_zipfile;

			pfile_in_zip_read_info.stream.total_out = 0;

			if (!store) 
			{
				// A negative window size selects raw deflate data with no zlib header, which is
				// how ZIP stores deflated entries.
				err = pfile_in_zip_read_info.stream.inflateInit(-15);
				if(err == UNZ_OK)
					pfile_in_zip_read_info.stream_initialised = 1;
				// window bits is passed < 0 to tell that there is no zlib header.
				// Note that in this case inflate *requires* an extra "dummy" byte
				// after the compressed stream in order to complete decompression and
				// return Z_STREAM_END.  
				// In unzip, i don't wait absolutely Z_STREAM_END because I known the 
				// size of both compressed and uncompressed data
			}
			pfile_in_zip_read_info.rest_read_compressed = s.cur_file_info.compressed_size ;
			pfile_in_zip_read_info.rest_read_uncompressed = s.cur_file_info.uncompressed_size ;

			// Entry data begins right after the 30-byte local header and its variable name and
			// extra field.
			pfile_in_zip_read_info.pos_in_zipfile = s.cur_file_info_internal.offset_curfile + 30 + iSizeVar;


			pfile_in_zip_read_info.stream.avail_in = 0;


			s.pfile_in_zip_read = pfile_in_zip_read_info;
			return 0;
		}


		// Read bytes from the current file (opened by unzOpenCurrentFile).
		// buf contain buffer where data must be copied, len the size of buf.
		// return the number of byte copied if somes bytes are copied,
		// 0 if the end of file was reached, <0 with error code if there is an error.
		internal int unzReadCurrentFile(ref byte[] buf, uint len)
		{
			if (unz == null)
				return UNZ_PARAMERROR;
			file_in_zip_read_info_s p = unz.pfile_in_zip_read;
			if (p.file == null || p.read_buffer == null)
				return UNZ_PARAMERROR;
			if (len > p.rest_read_uncompressed)
				len = p.rest_read_uncompressed;
			if (len == 0)
				return 0;
			if (buf == null || buf.Length < len)
				return UNZ_PARAMERROR;

			int iRead = 0;
			try
			{
				while (iRead < len)
				{
					// Compressed bytes are fed in blocks of UNZ_BUFSIZE from the archive; a deflated
					// entry is fed whole before it is inflated.
					while ((p.compression_method == 0 ? p.stream.avail_in == 0 && iRead < len : true) && p.rest_read_compressed > 0)
					{
						uint uReadThis = UNZ_BUFSIZE;
						if (p.rest_read_compressed < uReadThis)
							uReadThis = p.rest_read_compressed;
						if (p.compression_method == 0 && uReadThis > len - (uint)iRead)
							uReadThis = len - (uint)iRead;
						p.file.Seek(p.pos_in_zipfile + p.byte_before_the_zipfile, SeekOrigin.Begin);
						int got = p.file.Read(p.read_buffer, 0, (int)uReadThis);
						if (got <= 0)
							return UNZ_ERRNO;
						p.pos_in_zipfile += (uint)got;
						p.rest_read_compressed -= (uint)got;
						if (p.compression_method == 0)
						{
							// stored: the data is copied as it is
							int n = Math.Min(got, (int)len - iRead);
							Array.Copy(p.read_buffer, 0, buf, iRead, n);
							p.crc32 = Crc32.crc32(p.crc32, buf, iRead, n);
							p.rest_read_uncompressed -= (uint)n;
							iRead += n;
							continue;
						}
						p.stream.setInput(p.read_buffer, 0, got);
					}
					if (p.compression_method == 0)
						break;
					int done = p.stream.inflate(buf, iRead, (int)len - iRead);
					if (done < 0)
						return UNZ_BADZIPFILE;
					if (done == 0)
					{
						if (p.rest_read_compressed == 0)
							break;
						continue;
					}
					p.crc32 = Crc32.crc32(p.crc32, buf, iRead, done);
					p.rest_read_uncompressed -= (uint)done;
					iRead += done;
				}
			}
			catch (IOException)
			{
				return UNZ_ERRNO;
			}
			return iRead;
		}


		// Close the file in zip opened with unzipOpenCurrentFile
		// Return UNZ_CRCERROR if all the file was read but the CRC is not good
		internal int unzCloseCurrentFile()
		{
			if (unz.file == null)
				return UNZ_PARAMERROR;
			int err=UNZ_OK;

			unz_s s=unz;
			file_in_zip_read_info_s pfile_in_zip_read_info=s.pfile_in_zip_read;

			// The field is not cleared here, so later calls still see an entry as open.
			if (pfile_in_zip_read_info.file == null)
				return UNZ_PARAMERROR;

			// The CRC is compared only when the whole entry was decompressed; closing early never
			// reports UNZ_CRCERROR.
			if (pfile_in_zip_read_info.rest_read_uncompressed == 0)
			{
				if (pfile_in_zip_read_info.crc32 != pfile_in_zip_read_info.crc32_wait)
					err=UNZ_CRCERROR;
			}


			pfile_in_zip_read_info.read_buffer = null;

			if (pfile_in_zip_read_info.stream_initialised != 0)
				pfile_in_zip_read_info.stream.inflateEnd();

			pfile_in_zip_read_info.stream_initialised = 0;

			return err;
		}


		// Close the ZipFile opened with unzipOpen.
		// If there is files opened in the zipfile with unzipOpenCurrentFile (see later),
		// thoes files MUST be closed with unzipCloseCurrentFile before call unzipClose.
		// return UNZ_OK if there is no problem.
		internal int unzClose()
		{
			if (unz == null)
				return UNZ_PARAMERROR;

			// Any open entry is closed before the archive stream, since the entry shares the same
			// FileStream.
			if (unz.pfile_in_zip_read.file != null)
				unzCloseCurrentFile();

			unz.file.Close();
			unz.file.Dispose();
			return 0;
		}



		// Set the current file of the zipfile to the first file.
		// return UNZ_OK if there is no problem
		internal int unzGoToFirstFile()
		{
			if (unz == null)
				return UNZ_PARAMERROR;

			unz.pos_in_central_dir = unz.offset_central_dir;
			unz.num_file = 0;
			string szFileName = null,szComment=null;
			int err = unzlocal_GetCurrentFileInfoInternal(ref unz.cur_file_info,ref unz.cur_file_info_internal,ref szFileName,0,null,0,ref szComment,0);
			unz.current_file_ok = (uint)((err == UNZ_OK) ? 1 : 0);
			return err;
		}


		// Iterate the a next entry on the zipfile.
		// return UNZ_OK if there is no problem
		internal int unzGoToNextFile()
		{
			if (unz == null)
				return UNZ_PARAMERROR;
			unz_s s = unz;
			if (s.current_file_ok == 0)
				return UNZ_END_OF_LIST_OF_FILE;
			// number_entry comes from a 2-byte field, so at most 65535 entries are walked; the
			// walk stops at the last counted entry even if more records follow.
			if (s.num_file + 1 == s.gi.number_entry)
				return UNZ_END_OF_LIST_OF_FILE;

			// The central directory item is a fixed 46-byte header followed by the name, extra
			// field and comment, so their lengths give the next item. Example: a 10-byte name with
			// no extra or comment advances by 56.
			s.pos_in_central_dir += 46 + s.cur_file_info.size_filename +
				s.cur_file_info.size_file_extra + s.cur_file_info.size_file_comment;
			s.num_file += 1;
			string szFileName = null,szComment=null;
			int err = unzlocal_GetCurrentFileInfoInternal(ref s.cur_file_info,ref s.cur_file_info_internal,ref szFileName,0,null,0,ref szComment,0);
			s.current_file_ok = (uint)((err == UNZ_OK) ? 1 : 0);
			return err;
		}


		// Get Info about the current file
		// if pfile_info!=NULL, the *pfile_info structure will contain somes info about
		// the current file
		// if szFileName!=NULL, the filemane string will be copied in szFileName
		// (fileNameBufferSize is the size of the buffer)
		// if extraField!=NULL, the extra field informatio will be copied in extraField
		// (extraFieldBufferSize is the size of the buffer).
		// This is the Central-header version of the extra field
		// if szComment!=NULL, the comment string of the file will be copied in szComment
		// (commentBufferSize is the size of the buffer)

		internal int unzGetCurrentFileInfo(ref unz_file_info pfile_info
			, ref string szFileName
			,uint fileNameBufferSize
			,byte[] extraField
			,uint extraFieldBufferSize
			,ref string szComment
			,uint commentBufferSize)
		{
			unz_file_info_internal file_info_internal=new unz_file_info_internal();
			return unzlocal_GetCurrentFileInfoInternal(ref pfile_info,ref file_info_internal,ref szFileName,fileNameBufferSize,extraField,extraFieldBufferSize,ref szComment,commentBufferSize);
		}


		// Write info about the ZipFile in the *pglobal_info structure.
		// No preparation of the structure is needed
		internal int unzGetGlobalInfo(ref unz_global_info pglobal_info)
		{
			if (unz == null) 
				return UNZ_PARAMERROR;
			unz_s s = unz;
			pglobal_info=s.gi;
			return UNZ_OK;
		}
	}

	public class ZStreamException :System.IO.IOException
	{
		public ZStreamException()
		{
		}

		public ZStreamException(String s) : base(s)
		{
		}
	}
}
