/*
 * Builds a PDF image XObject from a System.Drawing image. The constructor reads the image from an
 * ImageBinary, picks an embed format from its raw format, and re-encodes it into a memory stream
 * with a GDI+ encoder. UpdateImageData then parses that stream with the helper for the format and
 * writes width, height, bits per component, colour space and the stream data into the object's
 * dictionary and m_MemoryStream. JPEG bytes are embedded unchanged under DCTDecode. GIF is
 * LZW-decoded to packed palette indices, with the palette stored as a separate object. BMP, PNG
 * and EMF are flattened to raw RGB, or to an 8-bit alpha plane when transparency is found. Setting
 * EmbedFormat clears the dictionary and reruns the whole pipeline.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;

using static JalvoRia.PDF.Exception;

namespace JalvoRia.PDF.Objects
{
	/// <summary>
	/// The stream data and dictionary are rebuilt together by UpdateImageData, so Width, Height,
	/// BPC and ColorSpace reflect the last encoding that was run.
	/// </summary>
	public class ImageObject : StreamObject
	{
		/// <summary>
		/// AUTO is never stored: the EmbedFormat setter returns early when given it.
		/// </summary>
		public enum ImageType
		{
			JPEG = 0,
			GIF = 1,
			BMP = 2,
			AUTO = 3
		}
		
		/// <summary>
		/// Each helper reads from the start of a freshly re-encoded stream and returns the values
		/// UpdateImageData copies into the dictionary.
		/// </summary>
		public interface IImageHelper
		{
			ImageParameters LoadImageParameters(Stream istr);
		}
		
		/// <summary>
		/// colorspace holds either a single component count (1, 3 or 4) or, for GIF, the whole RGB
		/// palette. A TransparentIndex of -1 means no GIF transparency was declared.
		/// </summary>
		public class ImageParameters
		{
			public int TransparentIndex = -1;
			public float width, height;
			public byte[] colorspace;
			public int bpc;
			public ImageType type;
			public int streamLength;
			public byte[] data;
			public ImageParameters () { }
		}
		
		// ---------------------- JPEG helper -------------------------//
		// YCbCr 3 components
		// CMYK  4 components
		internal class JpegHelper : IImageHelper
		{
			/// <summary>
			/// markerType returns one of these category codes; -1 means the byte is not in any of
			/// the lists below.
			/// </summary>
			private static int NOT_A_MARKER = -1;
			
			private static int VALID_MARKER = 0;
			private static int[] VALID_MARKERS = new int[]{0xc0, 0xc1, 0xc2};
			
			private static int UNSUPPORTED_MARKER = 1;
			private static int[] UNSUPPORTED_MARKERS = new int[]{0xc3, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xcb, 0xcd, 0xce, 0xcf};
			
			private static int NOPARAM_MARKER = 2;
			/// <summary>
			/// Markers listed here carry no length field, so the scan loop reads the next marker
			/// without skipping a segment.
			/// </summary>
			private static int[] NOPARAM_MARKERS = new int[]{0xd0, 0xd1, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0x01};
			
			private static int M_APP0 = 0xe0;
			private static int M_APPE = 0xee;
			
			private static byte[] JFIF_ID = new byte[]{0x4a, 0x46, 0x49, 0x46, 0x00};
			
			/// <summary>
			/// Big-endian 16-bit read; for example, bytes 0x01 0x10 give 272.
			/// </summary>
			private int getShort(Stream istr)
			{
				return (istr.ReadByte() << 8) + istr.ReadByte();
			}
			
			/// <summary>
			/// The three lists share no values, so the order of the checks does not change the
			/// result.
			/// </summary>
			private int markerType(int marker)
			{
				for(int i = 0; i < VALID_MARKERS.Length; i++)
					if(marker == VALID_MARKERS[i])
						return VALID_MARKER;
				for(int i = 0; i < NOPARAM_MARKERS.Length; i++)
					if(marker == NOPARAM_MARKERS[i])
						return NOPARAM_MARKER;
				for(int i = 0; i < UNSUPPORTED_MARKERS.Length; i++)
					if(marker == UNSUPPORTED_MARKERS[i])
						return UNSUPPORTED_MARKER;
				return NOT_A_MARKER;
			}
			
			/// <summary>
			/// Scans marker by marker until the first frame marker in VALID_MARKERS and reads only
			/// the header fields from it. data stays null because UpdateImageData embeds the whole
			/// JPEG stream as it is.
			/// </summary>
			public ImageParameters LoadImageParameters(Stream istr)
			{
				ImageParameters parameters = new ImageParameters();
				
				parameters.type = ImageType.JPEG;
				parameters.bpc = 8;
				
				bool noAdobeMarker = true;
				while(true)
				{
					// Any byte other than 0xff is dropped one at a time, so the scan
					// resynchronises on the next marker prefix.
					if(istr.ReadByte() != 0xff)
						continue;
					int marker = istr.ReadByte();
					int tmpL;
					
					if(noAdobeMarker && (marker == M_APP0))
					{
						noAdobeMarker = false;
						tmpL = getShort(istr);
						// The length field counts its own two bytes, so tmpL - 2 bytes remain. A
						// segment under 16 bytes is skipped whole, without checking for the
						// JFIF_ID bytes.
						if(tmpL < 16)
						{
							skip(istr, tmpL - 2);
							continue;
						}
						
						byte[] jfif_tmp = new byte[JFIF_ID.Length];
						int bytesRead = istr.Read(jfif_tmp, 0, jfif_tmp.Length);
						if(bytesRead != jfif_tmp.Length)
							throw new ErrUnrecognizedImageFormat("Corrupted JFIF marker.");
						
						bool found = true;
						for(int k = 0; k < jfif_tmp.Length; ++k)
						{
							if(jfif_tmp[k] != JFIF_ID[k])
							{
								found = false;
								break;
							}
						}
						if(!found)
						{
							skip(istr, tmpL - 2 - jfif_tmp.Length);
							continue;
						}
						// The fields after the ID take 2 + 1 + 2 + 2 = 7 bytes and are discarded,
						// then the rest is skipped; with tmpL = 16, 16 - 2 - 5 - 7 = 2 bytes
						// remain to skip.
						skip(istr, 2);
						istr.ReadByte();	// read Byte, drop value
						getShort(istr);	// read int, drop value
						getShort(istr);	// read int, drop value
						skip(istr, tmpL - 2 - jfif_tmp.Length - 7);
						continue;
					}
					// The segment body (tmpL - 2 bytes) goes into buf. If buf is longer than 12
					// bytes and its first five bytes read "adobe" in any case, the loop jumps
					// ahead to the next valid frame marker; any other prefix is rejected.
					if(marker == M_APPE)	// check for Adobe marker
					{
						tmpL = getShort(istr);
						byte[] buf = new byte[tmpL];
						for(int k = 0; k < tmpL - 2; ++k)
							buf[k] = (byte)istr.ReadByte();	// read tmpL Bytes
						if(buf.Length > 12)
						{
							string check = Encoding.ASCII.GetString(buf, 0, 5);
							if(check.ToLower() == "adobe")
							{
								while(true)
								{
									if(istr.ReadByte() == 0xff)
										marker = istr.ReadByte();
									if(markerType(marker) == VALID_MARKER)
										break;
									skip(istr, getShort(istr) - 2);
								}
							} else
								throw new ErrUnrecognizedImageFormat("Not a supported Jpeg File.");
							noAdobeMarker = false;
						}
					}
					// Cleared after every marker, so a later APP0 is treated as an ordinary
					// segment and skipped by length.
					noAdobeMarker = false;
					int t = markerType(marker);
					if(t == VALID_MARKER)	// get image parameters and exit the loop
					{
						// Skips the segment length. The next byte is the sample precision, and
						// only 8 is accepted, which matches the fixed bpc of 8.
						skip(istr, 2);
						if(istr.ReadByte() != 8)
							throw new ErrUnrecognizedImageFormat("Must have 8 bits per component.");
						// The frame header stores height before width. The following byte is the
						// component count, which UpdateImageData maps as 1 to Gray, 3 to RGB and
						// anything else to CMYK.
						parameters.height = getShort(istr);
						parameters.width = getShort(istr);
						parameters.colorspace = new byte[1];
						parameters.colorspace[0] = (byte)istr.ReadByte();
						break;
					}
					else if(t == UNSUPPORTED_MARKER)
						throw new ErrUnrecognizedImageFormat("Unsupported JPEG marker: " + marker);
					else if(t != NOPARAM_MARKER)
						skip(istr, getShort(istr) - 2);
				}
				parameters.data = null;
				return parameters;
			}
		}
		
		// ---------------------- BMP helper -------------------------//
		// RGB
		internal class BMPHelper : IImageHelper
		{
			/// <summary>
			/// Both load methods fill and return this one instance, so a second call on the same
			/// helper overwrites the result of the first.
			/// </summary>
			private ImageParameters _parameters = new ImageParameters();
			/// <summary>
			/// Decodes any GDI+-readable stream (BMP, PNG and others) into tightly packed 8-bit
			/// R,G,B triples, row by row, with no row padding; for example, a 2x1 image gives 6
			/// bytes.
			/// </summary>
			public ImageParameters LoadImageParameters(Stream istr)
			{
				Bitmap bitmap = new Bitmap(istr);
				PixelFormat pix = bitmap.PixelFormat;
				int w = bitmap.Width;
				int h = bitmap.Height;
				byte[] buffer = new byte[w * h * 3];
				// In 32bpp ARGB data each pixel takes 4 bytes, so rows need no padding and the
				// copy length is w*h*4. The in-memory order is B,G,R,A, so the loop reverses the
				// colour bytes and drops alpha.
				if(pix.Equals(PixelFormat.Format32bppArgb))
				{
					BitmapData bmpData = 
						bitmap.LockBits(new Rectangle(0, 0, w, h),
						                ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
					byte[] temp = new byte[w*h*4];
					System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, temp, 0, temp.Length);
					bitmap.UnlockBits(bmpData);	// Next line is added to avoid Out of Memory Exception
					bitmap.Dispose();
					bitmap = null;
					
					for(int ih = 0; ih < h; ++ih)
					for(int iw = 0; iw < w; ++iw)
					{
						buffer[(ih * w + iw) * 3] 	   = temp[(ih * w + iw) * 4 + 2];
						buffer[(ih * w + iw) * 3 + 1]  = temp[(ih * w + iw) * 4 + 1];
						buffer[(ih * w + iw) * 3 + 2]  = temp[(ih * w + iw) * 4];
					}
					temp = null;
				} 
				else 
				{
					// Formats other than 24bpp RGB are redrawn onto a 24bpp canvas of the same
					// size, so the locked data always has 3 bytes per pixel.
					if(!pix.Equals(PixelFormat.Format24bppRgb))
					{
						Image img = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format24bppRgb);
						using(Graphics gr = Graphics.FromImage(img))
						{
							gr.PageUnit = GraphicsUnit.Pixel;
							gr.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width,
							            bitmap.Height));
						}
						bitmap.Dispose();
						bitmap = null;
						bitmap = (Bitmap)img;
						img = null;
					}
					BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, w, h),
					                    ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
					// Rows of locked 24bpp data are padded to a multiple of 4 bytes; for example,
					// w = 5 gives 15 bytes plus 1 pad byte, a stride of 16.
					int stride = w * 3 + (4 - (w * 3) % 4) % 4;
					byte[] temp = new byte[stride * h];
					System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, temp, 0, temp.Length);
					bitmap.UnlockBits(bmpData);	// Next line is added to avoid Out of Memory Exception
					bitmap.Dispose();
					bitmap = null;
					
					for(int ih = 0; ih < h; ++ih)
					for(int iw = 0; iw < w; ++iw)
					{
						// Memory order is B,G,R, so each triple is written back reversed as R,G,B.
						buffer[(ih * w + iw) * 3+2] = temp[ih * stride + 3 * iw];		// B
						buffer[(ih * w + iw) * 3+1] = temp[ih * stride + 3 * iw + 1];	// G
						buffer[(ih * w + iw) * 3] = temp[ih * stride + 3 * iw + 2];		// R
					}
					temp = null;
				}
				
				_parameters.width = w;
				_parameters.height = h;
				// A component count of 3 is mapped to /DeviceRGB in UpdateImageData.
				_parameters.colorspace = new byte[]{3};
				_parameters.bpc = 8;
				_parameters.data = buffer;
				return _parameters;
			}
			
			// LoadAlphaImageParameters
			//
			public ImageParameters LoadAlphaImageParameters(Stream istr)
			{
				// Only 32bpp ARGB bitmaps can yield an alpha plane. Other formats are disposed and
				// give null, and UpdateImageData then falls back to LoadImageParameters.
				Bitmap bitmap = new Bitmap(istr);
				PixelFormat pix = bitmap.PixelFormat;
				int w = bitmap.Width;
				int h = bitmap.Height;
				byte[] buffer = null;
				bool trans = false;
				if(pix.Equals(PixelFormat.Format32bppArgb))
				{
					BitmapData bmpData = 
						bitmap.LockBits(new Rectangle(0, 0, w, h),
						                ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
					byte[] temp = new byte[w*h*4];
					// The result holds one alpha byte per pixel, in the same row order as the RGB
					// buffer.
					buffer = new byte[w*h];
					System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, temp, 0, temp.Length);
					bitmap.UnlockBits(bmpData);	// Next line is added to avoid Out of Memory Exception
					bitmap.Dispose();
					bitmap = null;
					for(int ih = 0; ih < h; ++ih)
					for(int iw = 0; iw < w; ++iw)
					{
						buffer[ih * w + iw] = temp[(ih * w + iw) * 4 + 3];
						// trans becomes true once any pixel has alpha below 255. A fully opaque
						// image returns null, so no alpha image is made.
						trans |= temp[(ih * w + iw) * 4 + 3] != 255;
					}
					temp = null;
					if(!trans)
					{
						buffer = null;
						return null;
					}
				} 
				else 
				{
					bitmap.Dispose();
					bitmap = null;
				}
				if(buffer == null)
					return null;
				_parameters.width = w;
				_parameters.height = h;
				// The alpha plane is tagged with one component, so it is written as a /DeviceGray
				// image.
				_parameters.colorspace = new byte[]{1};
				_parameters.bpc = 8;
				_parameters.data = buffer;
				return _parameters;
			}
			
			private byte[] GetColorData(Stream istr, int width, int height)
			{
				byte[] buffer = new byte[width * height * 3];
				int pad, stride, stridepad, offset, pix;
				offset = 0;
				stride = 3 * width;
				pix = offset - 1;
				pad = (4 - (width * 3) % 4) % 4;
				stridepad = pad;
				int count = 0;
				int iter = 0;
				istr.Seek(0, SeekOrigin.Begin);
				istr.Seek(10, SeekOrigin.Begin);
				uint m_bmp_offset = ReadUSInt(istr);
				byte[] temp = new byte[width * height * 3 + pad * height];
				istr.Seek(0, SeekOrigin.Begin);
				istr.Seek((int)m_bmp_offset, SeekOrigin.Begin);
				istr.Read(temp, 0, (int)(istr.Length - m_bmp_offset));
				
				// read in the rest of the data at once
				pix = ((int)istr.Length - (int)m_bmp_offset - 1);
				int i = pix;
				while(i >= 0) 
				{
					if((count % (width * 3)) == 0)
					{
						i -= pad;
						iter++;
					}
					if(i < 0)
					  break;
					if((count % stride) == 0) 
					{
					    offset++;
					}
					buffer[offset*stride - 1 - (count % stride)] = temp[i-2];
					count++;
					buffer[offset*stride - 1 - (count % stride)] = temp[i-1];
					count++;
					buffer[offset*stride - 1 - (count % stride)] = temp[i];
					count++;
					i-=3;
				}
				return buffer;
			}
			
			private uint ReadUSInt(Stream istr)
			{
				byte b0, b1, b2, b3;
				b0 = (byte)istr.ReadByte();
				b1 = (byte)istr.ReadByte();
				b2 = (byte)istr.ReadByte();
				b3 = (byte)istr.ReadByte();
				return (uint)b3 << 24 | (uint)b2 << 16 | (uint)b1 << 8 | b0;
			}
		}
		
		// --------------------- GIF Helper ------------------
		internal class GifHelper : IImageHelper
		{
		    // max decoder pixel stack size
		    protected static readonly int MaxStackSize = 4096;
			/// <summary>
			/// Holds the data of the last sub-block read by ReadBlock. A sub-block length byte is
			/// at most 255, so 256 bytes suffice.
			/// </summary>
			protected byte[] block = new byte[256];
			
	        // LSD
	        private int _bgIndex = 0;
	        private bool _gctFlag = false;
	        private bool _lctFlag = false;
	        private int _lctSize = 0;
	        private int _gbpc = 1;
	        private int _pixelAspect = 1;
	        private bool _interlace = false;
	        
	        // Result
	        private ImageParameters _parameters = new ImageParameters();
	        
	        // protected variables
			protected byte[] m_out;
			
			// Gif Image parameters
	        protected byte[] m_globalTable;
			
			/// <summary>
			/// The header and global palette must be read before the content blocks. ReadContent
			/// keeps looping after each image, so with several frames the shared _parameters end up
			/// describing the last one.
			/// </summary>
			public ImageParameters LoadImageParameters(Stream istr)
			{
				_parameters.type = ImageType.GIF;
				ReadHeader(istr);
				ReadContent(istr);
				return _parameters;
			}
			
			/// <summary>
			/// Reads six signature bytes but checks only the first four.
			/// </summary>
			protected void ReadHeader(Stream istr)
			{
				string id = "";
				for(int i = 0; i < 6; ++i)
					id += (char) istr.ReadByte();
				if(!id.StartsWith("GIF8"))
					throw new ErrUnrecognizedImageFormat("Gif signature nor found.");
				ReadLSD(istr);
				if(_gctFlag)    // Global color table used
					m_globalTable = ReadColorTable(istr, _gbpc);
			}
			
			/// <summary>
			/// The canvas size is discarded; each image's own size comes from ReadImage. In the
			/// packed byte, bit 0x80 flags a global table and the low three bits n give n + 1 bits;
			/// for example, 0xF7 gives a table of 2^8 = 256 colours.
			/// </summary>
			protected void ReadLSD(Stream istr)
			{
				GetShort(istr); // ignore this -> _canvasWidth
            	GetShort(istr); // ignore this -> _canvasHeight
                int packed = istr.ReadByte();
				_gctFlag = ((packed & 0x80) != 0);   // 1: global color map, 0: no global color map
				_gbpc       = (packed & 7) + 1;
				_bgIndex    = istr.ReadByte();    // background color index
				_pixelAspect= istr.ReadByte();    // pixel aspect ratio
			}
			
			/// <summary>
			/// Dispatches on each introducer byte. 0x21 starts an extension and 0x2c an image. Any
			/// other value, including the -1 returned at end of stream, ends the loop.
			/// </summary>
			protected void ReadContent(Stream istr)
			{
				bool done = false;
				while (!done) 
				{
					int code = istr.ReadByte();
					switch(code)
					{
						case 0x21:	// Extension Block
							code = istr.ReadByte();
							switch(code)
							{
								case 0xf9:
									ReadGraphicControlExt(istr);
									break;
								case 0xff:
									ReadBlock(istr);
									Skip(istr);
									break;
								default:
									Skip(istr);
									break;
							}
							break;
						case 0x2c:	// Image Separator
							ReadImage(istr);
							break;
						default:
							done = true;
							break;
					}
				}
			}
			
			/// <summary>
			/// The image's left and top positions are discarded. bpc starts from the global depth
			/// rounded by newBpc and is replaced by the local table depth when a local table is
			/// present.
			/// </summary>
			protected void ReadImage(Stream istr)
			{
            	GetShort(istr);
            	GetShort(istr);
				_parameters.width = GetShort(istr);
				_parameters.height = GetShort(istr);
				int packed = istr.ReadByte();
				_lctFlag = ((packed & 0x80) != 0);		// Local Color table?
				_interlace = ((packed & 0x40) != 0);	// Interlace?
				_lctSize = 2 << (packed & 7);
				_parameters.bpc = newBpc(_gbpc);
				
				if(_lctFlag) 
				{	
					_parameters.colorspace = ReadColorTable(istr, (packed & 7) + 1);
					_parameters.bpc = newBpc((packed & 7) + 1);
				}
				else				// Global Color Table Used
					_parameters.colorspace = m_globalTable;
				
				// DecodeGifData returns true only when it ran out of sub-blocks. Otherwise, the
				// remaining sub-blocks and the terminator are consumed so that ReadContent lands
				// on the next introducer.
				bool error = DecodeGifData(istr);	// malformed GIF data may be decoded only partially
				if(!error)
					Skip(istr);
				
				_parameters.data = m_out;
			}
			
			/// <summary>
			/// LZW decoder writing palette indices into m_out at bpc bits per pixel. Returns true
			/// if the data sub-blocks ended before npix pixels were produced.
			/// </summary>
			protected bool DecodeGifData(Stream istr)
			{
				//==============///////// Standard GIF Decoder ////////===================== 
				int ipass = -1;
				int npix = (int)(_parameters.width*_parameters.height);
				bool error = false; 
				short[] prefix = null;
				byte[] suffix = null;
				byte[] pixelStack = null;
				// Bytes per row are rounded up: width 10 at 4 bpc gives (40 + 7) / 8 = 5 bytes.
				int m_line_stride = (int)((float)(_parameters.width*_parameters.bpc) + 7.0)/8; // number of bytes per line
				m_out = new byte[(int)(m_line_stride * _parameters.height)];
				
				// initiallize GIF data stream decoder.
				int pass = 1;
				int inc = (_interlace ? 8 : 1);
				int line = 0, i = 0;
				
				// Create the worktables if they don't exist.
				if (prefix == null)
				    prefix = new short[MaxStackSize];
				if (suffix == null)
				    suffix = new byte[MaxStackSize];
				if (pixelStack == null)
				    pixelStack = new byte[MaxStackSize + 1];
				
				//  Initialize GIF data stream decoder.
				int data_size = istr.ReadByte();
				// The first byte is the LZW minimum code size. Sizes of 12 and above are rejected,
				// because 4096 + 2 table entries would not fit MaxStackSize.
				if (data_size < 0 || data_size > 30 || (1 << data_size) + 2 > MaxStackSize)
					return true;
				// With data_size 8, clear is 256, end of information is 257, the first free code
				// is 258, and codes start at 9 bits with mask 511.
				int clear = 1 << data_size;
				int end_of_information = clear + 1;
				int available = clear + 2;
				int old_code = ipass;
				int code_size = data_size + 1;
				int code_mask = (1 << code_size) - 1;
				for (int code = 0; code < clear; code++) 
				{
					prefix[code] = 0;
					suffix[code] = (byte)code;
				}
				
				// Decode GIF pixel stream.
				int datum = 0, bits = 0, first = 0, top = 0, bi = 0;
				int count = 0, bp = 0;
			
				while (i < npix) 
				{
					// top == 0 means the pixel stack is empty, so a new code has to be decoded.
					if (top == 0) 
					{
						if (bits < code_size) 
						{
							// Load bytes until there are enough bits for a code.
							if (count == 0) 
							{
								// Read a new data block.
								count = ReadBlock(istr);
								if (count <= 0)
								{
									error = true;
									break;
								}
								bp = 0;
							}
							// Bytes are appended above the bits already held, because GIF packs
							// codes least-significant bit first.
							datum += (block[bp] & 0xff) << bits;
							bits += 8;
							bp++;
							count--;
							continue;
						}
						
						// Get the next code.
						int icode = datum & code_mask; 
						datum >>= code_size;
						bits -= code_size;
						
						// Interpret the code
						if ((icode > available) || (icode == end_of_information))
							break;
						if (icode == clear)
						{
							// Reset decoder.
							code_size = data_size + 1;
							code_mask = (1 << code_size) - 1;
							available = clear + 2;
							old_code = ipass;
							continue;
						}
						// The first code after a clear has no previous code to extend, so its root
						// value is output directly and remembered as first.
						if (old_code == ipass) 
						{
							pixelStack[top++] = suffix[icode];
							old_code = icode;
							first = icode;
							continue;
						}
						int in_code = icode;
						// A code equal to the next free entry is not in the table yet. Its string
						// is the previous string followed by that string's first value, so first
						// is pushed and the previous code is expanded.
						if (icode == available) 
						{
							pixelStack[top++] = (byte)first;
					    	icode = old_code;
						}
						// Walks the prefix chain from the code back to its root, pushing suffixes.
						// Popping them later restores the left-to-right order.
						while (icode > clear) 
						{
							if (top >= MaxStackSize)
								break;
							pixelStack[top++] = suffix[icode];
							icode = prefix[icode];
						}
						first = suffix[icode] & 0xff;
						// Decoding stops once the table reaches MaxStackSize entries.
						if (available >= MaxStackSize)
							break;
						pixelStack[top++] = (byte)first;
						prefix[available] = (short)old_code;
						suffix[available] = (byte)first;
						available++;
						// When available reaches a power of two, the code width grows by one bit.
						// For example, with mask 511 and available 512, mask becomes 1023 and
						// codes become 10 bits.
						if (((available & code_mask) == 0) && (available < MaxStackSize)) 
						{
							code_size++;
							code_mask += available;
						}
						old_code = in_code;
					}
					// Pop a pixel off the pixel stack.
					top--;
					i++;
					SetPixel(m_line_stride, bi, line, pixelStack[top]);
					bi++;
					// Non-interlaced rows advance one at a time. Interlaced pass 1 fills rows 0,
					// 8, 16 and so on; later passes start at rows 4, 2 and 1 with steps 8, 4 and
					// 2.
					if (bi >= _parameters.width) 
					{
						bi = 0;
						line += inc;
						if (line >= _parameters.height) 
						{
							if (_interlace) 
							{
						        // Passes whose start row lies beyond the image are skipped; for
						        // example, with height 3, pass 2 (row 4) is skipped and pass 3
						        // starts at row 2. After the last pass, line stays on the last row
						        // with a step of 0.
						        do
						        {
						        	pass++;
						        	switch(pass)
						        	{
						        		case 2: line = 4; break;
						        		case 3: line = 2; inc = 4; break;
						        		case 4: line = 1; inc = 2; break;
						        		default: line = (int)_parameters.height - 1; inc = 0; break;
						        	}
						        } while(line >= _parameters.height);
							}
							else
							{
								line = (int)_parameters.height - 1;
								inc = 0;
							}
						}
					}
				}
				return error;
			}
			
			// Set Pixel data in the GIF image buffer
			protected void SetPixel(int m_line_stride, int x, int y, int v)
			{
				// At 8 bpc each pixel is one byte. At lower depths, pixels are packed from the
				// high bits first: at 2 bpc, x = 5 goes into byte 1 with a shift of 8 - 2 - 2 = 4.
				// Writes outside m_out are dropped.
				int i;
				if(_parameters.bpc == 8)
				{
					i = x + (int)_parameters.width * y;
					if(i < 0 || i >= m_out.Length)
						return;
					m_out[i] = (byte)v;
				}
				else
				{
					i = m_line_stride * y + x/(8/_parameters.bpc);
					if(i < 0 || i >= m_out.Length)
						return;
					v = v << (8 - _parameters.bpc * (x%(8/_parameters.bpc)) - _parameters.bpc);
					// OR-ing works because m_out starts zeroed and each pixel position is written
					// once.
					m_out[i] |= (byte) v;
				}
			}
			
			/// <summary>
			/// The extension body has a fixed layout: size, packed flags, delay, transparent index
			/// and terminator. Bit 1 of the packed flags says whether the index is used.
			/// </summary>
			protected void ReadGraphicControlExt(Stream istr)
			{
				// Block Size (ignore it)
				int block_size = istr.ReadByte();
				
				// Packed Fields
				int packedField = istr.ReadByte();    
				
				// Delay Time (ignore them)
				GetShort(istr);
				
				// Transparent Index
				int transIndex = istr.ReadByte();
				if((packedField & 1) != 0)
					_parameters.TransparentIndex = transIndex;
				
				// Block Terminator
				istr.ReadByte();
			}
			
			/// <summary>
			/// Reads one length-prefixed sub-block into block. Returns 0 for the zero-length
			/// terminator or end of stream, and the number of bytes actually read if the stream
			/// ends inside the block.
			/// </summary>
			protected int ReadBlock(Stream istr)
			{
				int count = istr.ReadByte();
				if (count <= 0) 
				{
					int count_tmp = 0;
					count = count_tmp;
					return count_tmp;
				}
				for (int i = 0; i < count; i++) 
				{
	    		    int v = istr.ReadByte();
	    		    if (v < 0)
	    		    {
						int i_tmp = i;
						count = i_tmp;
						return i_tmp;
					}
	    		    block[i] = (byte)v;
				}
				return count;
			}
			
			/// <summary>
			/// Consumes sub-blocks until a zero-length terminator or the end of the stream.
			/// </summary>
			protected void Skip(Stream istr)
			{
				// This method tries to skip to the image data by skipping 
                // variable length blocks. (useless when skipping image data)
				int blockSize;
				do 
				{
					blockSize = ReadBlock(istr);
				} while (blockSize > 0);
			}
			
			// Read Colors Table from stream and return a byte array of them
			protected byte[] ReadColorTable(Stream istr, int bpc)
			{
				// Reads 3 * 2^bpc palette bytes into a table sized for the depth newBpc gives, so
				// the palette matches the pixel depth. For example, bpc 3 reads 8 colours into a
				// 16-entry, 48-byte table, leaving the rest zero.
				int ncolors = (1 << bpc);
				int nbytes = 3 * ncolors;
				bpc = newBpc(bpc);
				int npixels = (1 << bpc);
				byte[] tab = new byte[npixels * 3];
				istr.Read(tab, 0, nbytes);
				return tab;
			}
			
			/// <summary>
			/// Only depths of 1, 2, 4 and 8 are produced: 3 rounds up to 4, and 5 to 7 go to 8.
			/// </summary>
			protected static int newBpc(int bpc)
			{
				switch(bpc)
				{
					case 1:
					case 2:
					case 4:
						return bpc;
					case 3:
						return 4;
					default: return 8;	// convert to 8 bpc
				}
			}
			
			/// <summary>
			/// Little-endian 16-bit read: bytes 0x10 0x01 give 272.
			/// </summary>
			private static int GetShort(Stream istr)
			{
	    		// Turn order: LSB, MSB 
	    		return istr.ReadByte() | (istr.ReadByte() << 8);
			}
		}	// End of Gif Helper
		
		//  =============================  ImageObject  =============================
		
		private string _name;
		
		// Image infos
		private float _width;
		private float _height;
		private byte[] _colorspace;
		private int _bpc;
		
		/// <summary>
		/// GIF palette objects are added to this collection and are replaced in it when the format
		/// changes away from GIF.
		/// </summary>
		private PDFObjectCollection _objs;
		
		private ImageType _embedFormat;
		private ImageBinary _baseImage;
		
		/// <summary>
		/// When set, this object's dictionary gets an SMask reference to it, and the alpha
		/// extraction is skipped.
		/// </summary>
		private ImageObject transparentIObj = null;
		/// <summary>
		/// When true, PNG and EMF sources are embedded as JPEG, and BMP sources are re-encoded as
		/// BMP without alpha handling.
		/// </summary>
		private bool disableTransParent = false;
		/// <summary>
		/// Set by UpdateImageData when the stream holds an alpha plane instead of colour data.
		/// </summary>
		private bool transparentImage = false;
		
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		public float Width { get { return _width; } }
		public float Height { get { return _height; } }
		/// <summary>
		/// Returns a copy, so callers cannot change the stored component data.
		/// </summary>
		public byte[] ColorSpace { get { return (byte[])_colorspace.Clone(); } }
		public int BPC { get { return _bpc; } }

		public bool TransparentImage
		{
			set { transparentImage = value; }
			get { return transparentImage; }
		}
		
		/// <summary>
		/// Re-encodes the stored source image in the new format. AUTO and unchanged values are
		/// ignored. Leaving GIF replaces the palette object with an empty PDFObject under the same
		/// number, so other object numbers are not shifted.
		/// </summary>
		public ImageType EmbedFormat {
			get { return _embedFormat; }
			set {
				if(value == ImageType.AUTO)	// skip Auto attribute: reserved
					return;
				if(_embedFormat.Equals(value)) return;
				if(_embedFormat == ImageType.GIF)	// If GIF is changed, Remove old colorspace
					_objs.ChangeObject(((ReferenceObject)this.Dictionary["ColorSpace"]).Object.Number ,new PDFObject());
				this.Dictionary["ColorSpace"]=null;
				
				_embedFormat = value;
				MemoryStream ostr = new MemoryStream();
				this.Dictionary.Clear();
				transparentImage = false;
				Image img = _baseImage.ReadImage();
				// If the source image cannot be re-encoded, a dummy image from ImageBinary is
				// embedded instead, so the object still gets valid stream data.
				try{
					ResaveImageMemory(img, ostr, _embedFormat);
				}catch{
					ostr = new MemoryStream();
					Image dummy = ImageBinary.CreateDummyImage();
					ResaveImageMemory(dummy, ostr, _embedFormat);
					dummy.Dispose();
					dummy = null;
				}
				UpdateImageData(ostr);
				_baseImage.CloseImage();
			}
		}
		
		/// <summary>
		/// Raw is only a starting value; UpdateImageData sets the filter type for the chosen
		/// format.
		/// </summary>
		internal ImageObject() { m_FilterType = enum_FilterType.Raw; }
		
		/// <summary>
		/// The embed format comes from the image's raw format. ResaveImageMemory may still switch
		/// it to JPEG before UpdateImageData parses the re-encoded bytes.
		/// </summary>
		public ImageObject(ImageBinary imageBinary, PDFObjectCollection objs, bool disableTransParent, ImageObject transparentIObj) : this()
		{
			this.disableTransParent = disableTransParent;
			this.transparentIObj = transparentIObj;
			MemoryStream ostr = new MemoryStream();
			this._objs = objs;
			this._baseImage = imageBinary;
			Image  img = imageBinary.ReadImage();
			this._embedFormat = GetFormat(img);
			try{
				ResaveImageMemory(img, ostr, _embedFormat);
			}catch{
				ostr = new MemoryStream();
				Image dummy = ImageBinary.CreateDummyImage();
				ResaveImageMemory(dummy, ostr, _embedFormat);
				dummy.Dispose();
				dummy = null;
			}
			UpdateImageData(ostr);
			imageBinary.CloseImage();
		}
		
		/// <summary>
		/// Against an ImageBinary: equal if it is the same instance as the base image, or if
		/// neither is binary and both return the same Image instance from ReadImage. Against an
		/// ImageObject: compares their base images.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(object.ReferenceEquals(obj, null))
				return false;
			
			if(obj is ImageBinary)
			{
				if(object.ReferenceEquals(_baseImage, obj))
					return true;
				if(!_baseImage.IsBinary && !((ImageBinary)obj).IsBinary)
					return object.ReferenceEquals(_baseImage.ReadImage(), ((ImageBinary)obj).ReadImage());
				else
					return false;
			}
			
			if(obj is ImageObject)
				return this._baseImage.Equals(((ImageObject)obj)._baseImage);
			
			return false;
		}
		
		/// <summary>
		/// Releases the encoded stream data; afterwards m_MemoryStream is null.
		/// </summary>
		public override void CloseStream()
		{
			if(m_MemoryStream != null)
			{
				m_MemoryStream.Close();
				m_MemoryStream.Dispose();
				m_MemoryStream = null;
			}
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		//  ===================== Protected Methods =====================
		protected ImageType GetFormat(Image image)
		{
			if(image.RawFormat.Equals(ImageFormat.Bmp))
				return ImageType.BMP;
			
			if(image.RawFormat.Equals(ImageFormat.Gif))
				return ImageType.GIF;
			
			if((image.RawFormat.Equals(ImageFormat.Emf))&&(disableTransParent == false))
				// Metafile or EMF
				return ImageType.BMP;
			
			if((image.RawFormat.Equals(ImageFormat.Png))&&(disableTransParent == false))
				// Transparent supports
				return ImageType.BMP;
			
			// Other Images will be converted to JPEG
			return ImageType.JPEG;
		}
		
		/// <summary>
		/// Re-encodes into ostr and rewinds it so UpdateImageData reads from the start. The
		/// quality-90 parameter set is passed to the GIF and JPEG encoders and on some BMP paths,
		/// and is replaced by null on the PNG and BMP paths below. Any format other than BMP or GIF
		/// forces _embedFormat to JPEG.
		/// </summary>
		protected void ResaveImageMemory(Image image, Stream ostr, ImageType format)
		{
			// Set quality on compression on jpeg
			EncoderParameters myEncoderParameters =  new EncoderParameters(1);
			myEncoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 90L);
			ImageCodecInfo Icodec;
			if(format.Equals(ImageType.BMP))
			{
				if(disableTransParent == true)
				{
					Icodec = GetEncoderInfo("image/bmp");
					image.Save(ostr, Icodec, myEncoderParameters);
				}
				else
				{	// PNG support BMP
					// A metafile is rasterised onto a 32bpp ARGB bitmap and saved as PNG, so its
					// transparency survives into BMPHelper, which decodes any GDI+-readable
					// stream.
					if(image.RawFormat.Equals(ImageFormat.Emf))
					{
						Metafile mf = (Metafile)image;
						Image bmp = new Bitmap(mf.Width, mf.Height, PixelFormat.Format32bppArgb);
						using(Graphics gr = Graphics.FromImage(bmp))
						{
							gr.PageUnit = GraphicsUnit.Pixel;
							gr.DrawImage(mf, new Rectangle(0, 0, mf.Width, mf.Height));
						}
						myEncoderParameters = null;
						Icodec = GetEncoderInfo("image/png");
						bmp.Save(ostr, Icodec, myEncoderParameters);
						bmp.Dispose();
						bmp = null;
					}
					else
					{
						if(image.RawFormat.Equals(ImageFormat.Png))
						{
							myEncoderParameters = null;
							Icodec = GetEncoderInfo("image/png");
						}
						else if(image.RawFormat.Equals(ImageFormat.Bmp))
						{
							myEncoderParameters = null;
							Icodec = GetEncoderInfo("image/bmp");
						}
						else
							Icodec = GetEncoderInfo("image/bmp");
						image.Save(ostr, Icodec, myEncoderParameters);
					}
				}
			}
			else if(format.Equals(ImageType.GIF))
			{
				Icodec = GetEncoderInfo("image/gif");
				image.Save(ostr, Icodec, myEncoderParameters);
			}
			else
			{
				this._embedFormat = ImageType.JPEG;
				Icodec = GetEncoderInfo("image/jpeg");
				image.Save(ostr, Icodec, myEncoderParameters);
			}
			ostr.Seek(0, SeekOrigin.Begin);
		}
		
		//return the image codec for the given mime-type
		private static ImageCodecInfo GetEncoderInfo(String mimeType)
		{
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			for(int j = 0; j < encoders.Length; ++j)
			{
				if(encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			return null;
		}
		
		/// <summary>
		/// Rebuilds the dictionary and m_MemoryStream from the re-encoded stream. In the GIF and
		/// BMP branches it closes istr once the data has been copied; in the JPEG branch istr
		/// itself becomes the stream data.
		/// </summary>
		protected void UpdateImageData(Stream istr)
		{
			IImageHelper helper;
			ImageParameters parameters = new ImageParameters();
			istr.Position = 0;
			
			this.Dictionary["Type"]="/XObject";
			this.Dictionary["Subtype"]="/Image";
			
			if(m_MemoryStream != null)
			{
				m_MemoryStream.Close();
				m_MemoryStream.Dispose();
			}
			m_MemoryStream = new MemoryStream();
			GC.Collect();
			
			// Choose Helper class according to the embed format
			if(_embedFormat == ImageType.GIF)
			{
				// GIF data is stored as decoded indices and the Flate filter type is set. The
				// palette goes into its own stream object, referenced as the ColorSpace.
				ArrayObject colorspace = new ArrayObject();
				helper = new GifHelper();
              	parameters = helper.LoadImageParameters(istr);
				m_FilterType = enum_FilterType.Flate;
				
				// Set Color Table
				BinaryStreamObject binFile = new BinaryStreamObject(parameters.colorspace);
				_objs.Add(binFile);
				this.Dictionary["ColorSpace"]= new ReferenceObject(binFile);
				
				// Set Mask for transparent colors
				if(parameters.TransparentIndex != -1)
				{
					ArrayObject arr = new ArrayObject(
						new object[]{parameters.TransparentIndex, parameters.TransparentIndex});
					this.Dictionary["Mask"] = arr;
				}
				m_MemoryStream.Write(parameters.data, 0, parameters.data.Length);
				istr.Close();
				istr.Dispose();
			}
			else if(_embedFormat == ImageType.JPEG)	// ImageType.JPEG
			{
				m_FilterType = enum_FilterType.DCTDecode;
				this.Dictionary["Filter"] = "/DCTDecode";
				helper = new JpegHelper();
				parameters = helper.LoadImageParameters(istr);
				// JpegHelper left the position after the frame header, so the stream is rewound
				// before its bytes are used as the image data.
				istr.Position = 0;
				m_MemoryStream = (MemoryStream)istr;
			}
			else if(_embedFormat == ImageType.BMP)
			{
				m_FilterType = enum_FilterType.Flate;
				helper = new BMPHelper();
				if(disableTransParent == true)
				{
					parameters = helper.LoadImageParameters(istr);
				}
				else
				{
					// Without a separate alpha image, the alpha plane is tried first. If one
					// exists, this object holds it, not the colour data, and TransparentImage
					// becomes true. Otherwise, the stream is rewound and decoded as RGB.
					if(transparentIObj == null)	// couldn't find, any transparent image... maybe not create smask
					{
						parameters = ((BMPHelper)helper).LoadAlphaImageParameters(istr);
						if(parameters == null)	// There is no alpha data
						{
							istr.Position = 0;
							parameters = helper.LoadImageParameters(istr);
						}
						else	// There is alpha data return transparent image
						{
							transparentImage = true;
						}
					}
					else // Load smask from image
					{
						(this.Dictionary)["SMask"] = new ReferenceObject(this.transparentIObj);
						parameters = helper.LoadImageParameters(istr);
					}
				}
				m_MemoryStream.SetLength(0);
				m_MemoryStream.Write(parameters.data, 0, parameters.data.Length);
				istr.Close();
				istr.Dispose();
			}
			else
				throw new ErrUnrecognizedImageFormat("Not a recognized Image Format.");
			
			// Each chained assignment stores the value in both the field and the dictionary.
			this.Dictionary["Width"] = this._width = parameters.width;
			this.Dictionary["Height"] = this._height = parameters.height;
			this.Dictionary["BitsPerComponent"] = this._bpc = parameters.bpc;
			
			// Only single-byte component counts are mapped here. A GIF palette is longer than one
			// byte, so it keeps the ColorSpace reference set above.
			switch(parameters.colorspace.Length)
			{
				case 1:	// ColorSpace DeviceGray
				this._colorspace = parameters.colorspace;
				if(parameters.colorspace[0] == 1)
					this.Dictionary["ColorSpace"] = "/DeviceGray";
				else if(parameters.colorspace[0] ==3)	// ColorSpace DeviceRGB
					this.Dictionary["ColorSpace"] = "/DeviceRGB";
				else	// CMYK
				{
					// CMYK gets a Decode array of 1 0 for each of the four components, inverting
					// each one. An existing Decode entry is kept.
					this.Dictionary["ColorSpace"] = "/DeviceCMYK";
					ArrayObject decodeParam = (ArrayObject)this.Dictionary["Decode"];
					if(decodeParam == null)
					{
						this.Dictionary["Decode"] = decodeParam = new ArrayObject(new object[]{1f, 0f, 1f, 0f, 1f, 0f, 1f, 0f});
					}
				}
				break;
			}
			this.Dictionary["BitsPerComponent"] = this._bpc = parameters.bpc;
		}
		
		/// <summary>
		/// Reads and discards size bytes, looping because Read may return fewer bytes than
		/// requested.
		/// </summary>
		private static void skip(Stream istr, int size)
		{
			while(size > 0)
			{
				byte[] tmp = new byte[size];
				size -= istr.Read(tmp, 0, size);
			}
		}
	}
}
