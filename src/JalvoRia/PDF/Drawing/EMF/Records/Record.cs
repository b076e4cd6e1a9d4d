/*
 * Decodes EMF record payloads from a byte buffer into classes whose public instance fields mirror
 * each record's layout. Record.Read walks those fields by reflection in the order GetFields
 * returns them, decodes primitives with BitConverter at the current position and reads nested
 * Record fields recursively, returning the bytes consumed. Subclasses with variable tails call
 * base.Read for the fixed part first and then parse the rest themselves. An int or uint field
 * marked with ObjectIDAttribute also becomes the record's ObjectID, and ToString dumps the same
 * fields as an indented tree.
 */
using System;
using System.Text;
using System.Reflection;
using System.ComponentModel.Design.Serialization;

namespace JalvoRia.PDF.Drawing.EMF.Records
{
	/// <summary>
	/// オブジェクトのIDと判断できる型情報を提供する属性クラス
	/// </summary>
	[System.AttributeUsage(AttributeTargets.All)] 
	internal class ObjectIDAttribute : Attribute 
	{ 
		/// <summary>
		/// Marker only: Record.Read looks for it, including inherited uses, on int and uint fields
		/// to fill m_ObjectID.
		/// </summary>
		public ObjectIDAttribute() 
		{ 
		} 
	}

	// 
	//   Record
	// 
	public 
	class Record
		: System.IDisposable
	{
		#region Members
		/// <summary>
		/// レコードに含まれるオブジェクトID
		/// </summary>
		protected int				m_ObjectID = -1;
        /// <summary>
        /// Assigned by SetDocument and set back to null by Dispose.
        /// </summary>
        private IDocument m_Document;
		#endregion	// Members

		#region Construction/Destruction
		// 構築
		public Record()
		{
		}
		public void Dispose()
		{
            m_Document = null;
        }

        internal void SetDocument(IDocument doc)
        {
            this.m_Document = doc;
        }

		#endregion	// Construction/Destruction

		#region Methods
		/// <summary>
		/// バッファ内からレコード内容を取得する
		/// </summary>
		/// <param name="buf">バッファ</param>
		/// <param name="pos">バッファ内の取得開始位置</param>
		/// <param name="len">バッファを解析する長さ</param>
		/// <returns></returns>
		public virtual int Read(byte[] buf, int pos, int len)
		{
			int origLen = 0;
			// Public instance fields only, inherited ones included; private state such as
			// RGNDATA.m_Rects is not touched here. The byte layout depends on the order these
			// fields come back in.
			FieldInfo[] infs = this.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			foreach (FieldInfo inf in infs)
			{
				int readValueLength = 0;
				object infvalue = inf.GetValue(this);
				// Passing true also finds the marker when it is declared on an overridden or
				// inherited member.
				bool isID = inf.GetCustomAttributes(typeof(ObjectIDAttribute), true).Length > 0;
				
				// タイプを判断する.
				if (inf.FieldType.BaseType == typeof(JalvoRia.PDF.Drawing.EMF.Records.Record))
				{
					// Only fields whose type derives directly from Record reach this branch,
					// because BaseType is compared for equality. The instance comes from the
					// parameterless constructor, so every nested record type needs one.
					JalvoRia.PDF.Drawing.EMF.Records.Record subrec = (JalvoRia.PDF.Drawing.EMF.Records.Record)(new InstanceDescriptor(inf.FieldType.GetConstructor(new Type[] { }), new System.Collections.ArrayList()).Invoke());
					// Read is virtual, so a nested EMRTEXT or RGNDATA runs its own override and
					// returns its full length. A RECTL returns 16.
					readValueLength = subrec.Read(buf, pos, len);
					inf.SetValue(this, subrec);
				}
				else if (inf.FieldType == typeof(byte))
				{
					// len is only decremented, never checked. Reading past the end of buf throws
					// from the indexer or from BitConverter instead of stopping early. A field
					// whose type matches no branch, such as any array, consumes zero bytes and
					// keeps its current value.
					inf.SetValue(this, buf[pos]);
					readValueLength = 1;
				}
				else if (inf.FieldType == typeof(short))
				{
					inf.SetValue(this, BitConverter.ToInt16(buf, pos));
					readValueLength = 2;
				}
				else if (inf.FieldType == typeof(ushort))
				{
					inf.SetValue(this, BitConverter.ToUInt16(buf, pos));
					readValueLength = 2;
				}
				else if (inf.FieldType == typeof(int))
				{
					int val = BitConverter.ToInt32(buf, pos);
					inf.SetValue(this, val);
					if (isID) 
					{
						m_ObjectID = val;
					}
					readValueLength = 4;
				}
				else if (inf.FieldType == typeof(uint))
				{
					uint val = BitConverter.ToUInt32(buf, pos);
					inf.SetValue(this, val);
					if (isID) 
					{
						// Converted without a range check, so an ID above int.MaxValue becomes
						// negative.
						m_ObjectID = (int)val;
					}
					readValueLength = 4;
				}
				else if (inf.FieldType == typeof(float))
				{
					inf.SetValue(this, BitConverter.ToSingle(buf, pos));
					readValueLength = 4;
				}
				// Moves the cursor past the field, so the next field starts at the following byte
				// with no alignment padding.
				pos += readValueLength;
				len -= readValueLength;
				origLen += readValueLength;
			}
			// The sum of field sizes. For example, RGNDATAHEADER is four uints (16) plus a RECTL
			// (16), which gives 32.
			return origLen;
		}

		/// <summary>
		/// 描画する
		/// </summary>
		/// <param name="g"></param>
		public virtual void Play(Graphics g)
		{
		}

		/// <summary>
		/// Each nesting level adds two spaces of indentation through spc, and a nested record
		/// prints its type name followed by its own braces.
		/// </summary>
		string ToString(string spc)
		{
			string rlt = "";
			rlt += (this.GetType().Name + " = {\n");

			// GetField and GetProperty do not narrow the result, so methods are returned too. The
			// two type checks below keep only fields and properties.
			MemberInfo[] infs = this.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.GetProperty);
			foreach (MemberInfo minf in infs)
			{
				if (minf is FieldInfo)
				{
					FieldInfo inf = (FieldInfo)minf;
					object infvalue = inf.GetValue(this);
					// タイプを判断する.
					if (inf.FieldType.BaseType == typeof(JalvoRia.PDF.Drawing.EMF.Records.Record))
					{
						rlt += spc + "  " + inf.Name + " " + ((JalvoRia.PDF.Drawing.EMF.Records.Record)infvalue).ToString(spc + "  ");
					}
					else if (inf.FieldType == typeof(byte))
					{
						// Prints the decimal value and then the zero-padded hex value. A byte 10
						// gives "10 (0A)", and an int -1 gives "(FFFFFFFF)" at the X8 width.
						rlt += spc + "  " + inf.Name + " = " + infvalue + " " + string.Format("({0:X2})\n", infvalue);
					}
					else if (inf.FieldType == typeof(short) || inf.FieldType == typeof(ushort))
					{
						rlt += spc + "  " + inf.Name + " = " + infvalue + " " + string.Format("({0:X4})\n", infvalue);
					}
					else if (inf.FieldType == typeof(int) || inf.FieldType == typeof(uint))
					{
						rlt += spc + "  " + inf.Name + " = " + infvalue + " " + string.Format("({0:X8})\n", infvalue);
					}
					else
					{
						rlt += spc + "  " + inf.Name + " = " + infvalue + "\n";
					}
				}
				else if (minf is PropertyInfo)
				{
					PropertyInfo p = (PropertyInfo)minf;
					try
					{
						// An indexer such as RGNDATA's needs an index argument, so this call
						// throws. The catch then prints the declaring type name with "[]", as in
						// "Item = RGNDATA[]".
						object val = p.GetValue(this, null);
						rlt += spc + "  " + p.Name + " = " + val + "\n";
					}
					catch (Exception)
					{
						rlt += spc + "  " + p.Name + " = " + p.DeclaringType.Name + "[]\n";
					}
				}
			}
			rlt += (spc + "}\n");
			return rlt;
		}
		
		public override string ToString()
		{
			return ToString("");
		}
		#endregion	// Methods

		#region Properties
		/// <summary>
		/// Stays -1 unless a field marked with ObjectIDAttribute was read.
		/// </summary>
		public int ObjectID
		{
			get
			{
				return m_ObjectID;
			}
		}
		#endregion	// Properties
	}

	// 
	//   RECTL
	// 
	public 
	class RECTL
		: Record
	{
		/// <summary>
		/// Read in declaration order as four Int32 values, 16 bytes in all.
		/// </summary>
		public int					left;
		public int					top;
		public int					right;
		public int					bottom;
	}

	// 
	//   POINTS
	// 
	public 
	class POINTS
		: Record
	{
		/// <summary>
		/// Two Int16 values, 4 bytes, as opposed to the 8 bytes of POINTL.
		/// </summary>
		public short				x;
		public short				y;
	}

	// 
	//   POINTL
	// 
	public 
	class POINTL
		: Record
	{
		public int					x;
		public int					y;
	}

	// 
	//   SIZEL
	// 
	public 
	class SIZEL
		: Record
	{
		public int					cx;
		public int					cy;
	}

	// 
	//   XFORM
	//  ベクトル変換行列
	// 
	public 
	class XFORM
		: Record
	{
		/// <summary>
		/// Six floats, 24 bytes, read in this order.
		/// </summary>
		public float				eM11;
		public float				eM12;
		public float				M21;
		public float				M22;
		public float				eDx;
		public float				eDy;
	}

	// 
	//   RGNDATAHEADER
	// 
	public 
	class RGNDATAHEADER
		: Record
	{
		public uint					dwSize;
		public uint					iType;
		public uint					nCount;
		public uint					nRgnSize;
		public RECTL				rcBound;
	}

	// 
	//   RGNDATA
	// 
	public 
	class RGNDATA
		: Record
	{
		public RGNDATAHEADER		rdh;
		/// <summary>
		/// idx must be below the number of rectangles Read collected. Otherwise the ArrayList
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public RECTL this[int idx]
		{
			get
			{
				return (RECTL)m_Rects[idx];
			}
		}
		private System.Collections.ArrayList m_Rects = new System.Collections.ArrayList();
		
		/// <summary>
		/// The base call reads rdh (32 bytes). RECTLs are then taken while at least 16 bytes of len
		/// remain, and rdh.nCount is not consulted. With len 72, that is the header plus two rects,
		/// which returns 64 and leaves 8 bytes unread.
		/// </summary>
		public override int Read(byte[] buf, int pos, int len)
		{
			int readLen = 0;
			
			int origLen = base.Read(buf, pos, len);
			pos += origLen;
			len -= origLen;
			readLen += origLen;

			while (len >= 16)
			{
				RECTL rect = new RECTL();
				origLen = rect.Read(buf, pos, len);
				m_Rects.Add(rect);
				pos += origLen;
				len -= origLen;
				readLen += origLen;
			}
			return readLen;
		}
	}

	// 
	//   LOGFONT
	// 
	public 
	class LOGFONT
		: Record
	{
		public Int32				lfHeight;
		public Int32				lfWidth;
		public Int32				lfEscapement;
		public Int32				lfOrientation;
		public Int32				lfWeight;
		public byte					lfItalic;
		public byte					lfUnderline;
		public byte					lfStrikeOut;
		public byte					lfCharSet;
		public byte					lfOutPrecision;
		public byte					lfClipPrecision;
		public byte					lfQuality;
		public byte					lfPitchAndFamily;
		private string m_lfFaceName;
		public string				lfFaceName
		{
			get
			{
				return m_lfFaceName;
			}
		}
		/// <summary>
		/// The base call reads five Int32 and eight byte fields, 28 bytes. The face name follows as
		/// 32 UTF-16 code units, cut at the first NUL.
		/// </summary>
		public override int Read(byte[] buf, int pos, int len)
		{
			int readLen = 0;

			int origLen = base.Read(buf, pos, len);
			pos += origLen;
			readLen += origLen;

			// Needs 64 bytes left in buf from pos, or GetString throws.
			m_lfFaceName = System.Text.Encoding.Unicode.GetString(buf, pos, 32 * 2);
			m_lfFaceName = m_lfFaceName.Split('\0')[0];
			// Counts 72 bytes, the 64-byte name plus 8 more that are skipped without being parsed.
			// The record therefore reports 100 bytes.
			origLen = 32 * 2 + 4 * 2;
			readLen += origLen;

			return readLen;
		}
	}

	// 
	//   EMRTEXT
	// 
	public 
	class EMRTEXT
		: Record
	{
		public POINTL				ptlReference;
		public Int32				nChars;
		public uint					offString;
		public uint					fOptions;
		public RECTL				rcl;
		public uint					offDx;
		private string m_strText;
		public string				strText
		{
			get
			{
				return m_strText;
			}
		}
		private System.Collections.ArrayList m_Dxs = new System.Collections.ArrayList();
		public int[]				Dxs
		{
			get
			{
				// Returns a new array on each call, so changing the result does not affect m_Dxs.
				return (int[])m_Dxs.ToArray(typeof(int));
			}
		}

		/// <summary>
		/// The base call reads 40 bytes: POINTL 8, four uint/int fields 16 and RECTL 16. The text
		/// and then the character widths follow.
		/// </summary>
		public override int Read(byte[] buf, int pos, int len)
		{
			int readLen = 0;
			
			int origLen = base.Read(buf, pos, len);
			pos += origLen;
			readLen += origLen;

			// Clamps to the UTF-16 characters actually left in buf. With nChars 5 and only 6 bytes
			// left, chars is 3, and a negative nChars becomes 0.
			int chars = Math.Max(0, Math.Min(nChars, (buf.Length - pos) / 2));
			m_strText = System.Text.Encoding.Unicode.GetString(buf, pos, chars * 2);
			// When offDx lies beyond offString, the gap between them is skipped, which includes
			// padding. For example, offString 76 and offDx 88 skip 12 bytes.
			origLen = offDx > offString ? (int)(offDx - offString) : chars * 2 + 2;	//終端のぬるぽのぶん.
			pos += origLen;
			readLen += origLen;
			
			int dxCount = 0;
			// Reads up to nChars Int32 widths and stops early at the end of buf. len is not used
			// as a bound here.
			for (int i = 0; i < nChars && pos + i * 4 + 4 <= buf.Length; ++i)
			{
				m_Dxs.Add(BitConverter.ToInt32(buf, pos + i * 4));
				++dxCount;
			}
			origLen = dxCount * 4;
			pos += origLen;
			readLen += origLen;

			return readLen;
		}
	}

	// 
	//   EMR_POLYGON
	// 
	public 
	class EMR_POLYGON
		: Record
	{
		/// <summary>
		/// Record.Read fills rclBounds and cpts. apts is an array, so it matches no branch and
		/// consumes no bytes.
		/// </summary>
		public RECTL				rclBounds;
		public uint					cpts;
		public POINTL[]				apts;
	}

	// 
	//   EMR_POLYGON16
	// 
	public 
	class EMR_POLYGON16
		: Record
	{
		public RECTL				rclBounds;
		public uint					cpts;
		public POINTS[]				apts;
		
	}

	// 
	//   EMR_POLYPOLYGON
	// 
	public 
	class EMR_POLYPOLYGON
		: Record
	{
		public RECTL				rclBounds;
		public uint					nPolys;
		public uint					cpts;
		public uint[]				aPolyCounts;
		public POINTL[]				apts;
	}

	// 
	//   EMR_POLYPOLYGON16
	// 
	public 
	class EMR_POLYPOLYGON16
		: Record
	{
		public RECTL				rclBounds;
		public uint					nPolys;
		public uint					cpts;
		public uint[]				aPolyCounts;
		public POINTS[]				apts;
	}

	// 
	//   EMR_SETPOLYFILLMODE
	// 
	public 
	class EMR_SETPOLYFILLMODE
		: Record
	{
		public uint					iMode;
	}

	// 
	//   EMR_SAVEDC
	// 
	public 
	class EMR_SAVEDC
		: Record
	{
	}

    // 
    //   EMR_GDICOMMENT
    // 
    public 
    class EMR_GDICOMMENT
        : Record
    {
    }

// 
//   EMR_SETICMMODE
// 
public 
class EMR_SETICMMODE
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
}
// 
//   EMR_SETMITERLIMIT
// 
public 
class EMR_SETMITERLIMIT
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
}
// 
//   EMR_BEGINPATH
// 
public 
class EMR_BEGINPATH
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
}
// 
//   EMR_ENDPATH
// 
public 
class EMR_ENDPATH
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
}
// 
//   EMR_SETWINDOWEXTEX
// 
public 
class EMR_SETWINDOWEXTEX
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	/// <summary>
	/// Read recursively as a SIZEL, 8 bytes.
	/// </summary>
	public JalvoRia.PDF.Drawing.EMF.Records.SIZEL		szlExtent;
}
// 
//   EMR_SETVIEWPORTEXTEX
// 
public 
class EMR_SETVIEWPORTEXTEX
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public JalvoRia.PDF.Drawing.EMF.Records.SIZEL		szlExtent;
}
// 
//   EMR_SETWINDOWORGEX
// 
public 
class EMR_SETWINDOWORGEX
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public JalvoRia.PDF.Drawing.EMF.Records.POINTL		ptlOrigin;
}

// 
//   EMR_EOF
// 
public 
class EMR_EOF
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
}

// 
//   EMR_SETMAPMODE
// 
public 
class EMR_SETMAPMODE
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public uint					iMode;
}
// 
//   EMR_SETBKMODE
// 
public 
class EMR_SETBKMODE
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public uint					iMode;
}
// 
//   EMR_SETROP2
// 
public 
class EMR_SETROP2
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public JalvoRia.PDF.Drawing.EMF.Records.ROP2			iMode;
}
// 
//   EMR_SETSTRETCHBLTMODE
// 
public 
class EMR_SETSTRETCHBLTMODE
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public uint					iMode;
}
// 
//   EMR_SETTEXTALIGN
// 
public 
class EMR_SETTEXTALIGN
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public uint					iMode;
}
// 
//   EMR_SETTEXTCOLOR
// 
public 
class EMR_SETTEXTCOLOR
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public uint					crColor;
}
// 
//   EMR_SETBKCOLOR
// 
public 
class EMR_SETBKCOLOR
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public uint					crColor;
}

// 
//   EMR_INTERSECTCLIPRECT
// 
public 
class EMR_INTERSECTCLIPRECT
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public JalvoRia.PDF.Drawing.EMF.Records.RECTL		rclClip;
}
// 
//   EMR_RESTOREDC
// 
public 
class EMR_RESTOREDC
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public Int32				iRelative;
}
// 
//   EMR_MODIFYWORLDTRANSFORM
// 
public 
class EMR_MODIFYWORLDTRANSFORM
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	/// <summary>
	/// The 24-byte XFORM comes first, then iMode at offset 24.
	/// </summary>
	public JalvoRia.PDF.Drawing.EMF.Records.XFORM		xform;
	public uint					iMode;
}

// 
//   EMR_SELECTOBJECT
// 
public 
class EMR_SELECTOBJECT
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public uint					ihObject;
}
// 
//   EMR_SELECTPALETTE
// 
public 
class EMR_SELECTPALETTE
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public uint					ihPal;
}
// 
//   EMR_DELETEOBJECT
// 
public 
class EMR_DELETEOBJECT
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public uint					ihObject;
}

// 
//   EMR_EXTSELECTCLIPRGN
// 
public 
class EMR_EXTSELECTCLIPRGN
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public uint					cbRgnData;
	public Int32				iMode;
	/// <summary>
	/// Being a nested RGNDATA, it consumes every remaining whole 16-byte rectangle within len.
	/// </summary>
	public JalvoRia.PDF.Drawing.EMF.Records.RGNDATA		rgnData;
}
// 
//   EMR_EXTCREATEFONTINDIRECTW
// 
public 
class EMR_EXTCREATEFONTINDIRECTW
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	/// <summary>
	/// Read copies this value into ObjectID, so the font can be identified by that number.
	/// </summary>
	[JalvoRia.PDF.Drawing.EMF.Records.ObjectID]
	public uint					ihFont;
	public JalvoRia.PDF.Drawing.EMF.Records.LOGFONT		elfw;
	private System.Drawing.Font m_Font;
	/// <summary>
	/// Builds the font once and reuses it on later calls.
	/// </summary>
	public override void Play(Graphics g)
	{
		if (m_Font == null)
		{
			// Uses the magnitude as a pixel size, so lfHeight -16 gives 16 px. Zero falls back to
			// the default system font's Height.
			float size = Math.Abs(this.elfw.lfHeight);
			if (size == 0) size = System.Drawing.SystemFonts.DefaultFont.Height;
			System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
			if (this.elfw.lfItalic != 0)
			{
				style |= System.Drawing.FontStyle.Italic;
			}
			if (this.elfw.lfStrikeOut != 0)
			{
				style |= System.Drawing.FontStyle.Strikeout;
			}
			if (this.elfw.lfUnderline != 0)
			{
				style |= System.Drawing.FontStyle.Underline;
			}
			// Anything heavier than 400 counts as bold, so 700 is bold and 400 stays regular.
			if (this.elfw.lfWeight > 400)
			{
				style |= System.Drawing.FontStyle.Bold;
			}
			m_Font = new System.Drawing.Font(this.elfw.lfFaceName, size, style, System.Drawing.GraphicsUnit.Pixel, this.elfw.lfCharSet);
		}
	}
}

public 
class EMR_STRETCHDIBITS
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	public JalvoRia.PDF.Drawing.EMF.Records.RECTL		rclBounds;
	public Int32				xDest;
	public Int32				yDest;
	public Int32				xSrc;
	public Int32				ySrc;
	public Int32				cxSrc;
	public Int32				cySrc;
	public uint					offBmiSrc;
	public Int32				cbBmiSrc;
	public uint					offBitsSrc;
	public Int32				cbBitsSrc;
	public uint					iUsageSrc;
	public uint					dwRop;
	public Int32				cxDest;
	public Int32				cyDest;
	public JalvoRia.PDF.Drawing.EMF.Records.BITMAPINFOHEADER	BmiSrc;
	public byte[] BitsSrc;

	/// <summary>
	/// The base call fills every fixed field, including offBitsSrc and cbBitsSrc, and its return
	/// value is not used.
	/// </summary>
	public override int Read(byte[] buf, int pos, int len)
	{
		int origLen = 0;

		base.Read(buf, pos, len);
		// The bits lie at offBitsSrc, counted from the record's start 8 bytes before buf[pos],
		// after any colour table; a record without bits gives 0.
		int bitsOff = Math.Max(0, Math.Min(len, (int)offBitsSrc - 8));
		pos += bitsOff;
		origLen += bitsOff;

		// Limits the copy to cbBitsSrc, to what len leaves after the skip, and to the buffer. With
		// offBitsSrc 120, len 1000 and cbBitsSrc 400, bitsOff is 112 and bitsLen is 400, so Read
		// returns 512.
		int bitsLen = Math.Max(0, Math.Min(cbBitsSrc, Math.Min(len - bitsOff, buf.Length - pos)));
		BitsSrc = new byte[bitsLen];
		Array.Copy(buf, pos, BitsSrc, 0, bitsLen);
		pos += bitsLen;
		origLen += bitsLen;

		return origLen;
	}


}

public 
class EMR_EXTTEXTOUTW
	: JalvoRia.PDF.Drawing.EMF.Records.Record
{
	/// <summary>
	/// Record.Read decodes the bounds, mode and scales, then reads emrtext through EMRTEXT.Read,
	/// which also collects its string and widths.
	/// </summary>
	public JalvoRia.PDF.Drawing.EMF.Records.RECTL		rclBounds;
	public uint					iGraphicsMode;
	public float				exScale;
	public float				eyScale;
	public JalvoRia.PDF.Drawing.EMF.Records.EMRTEXT		emrtext;
}
}
