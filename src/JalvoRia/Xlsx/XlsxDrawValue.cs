/*
 * Plain data holders describing one spreadsheet drawing object: anchor positions, fills, line, 3D
 * scene and shape settings, text body and adjust guides, all gathered as fields of XlsxDrawValue.
 * Nested objects are created in field initialisers, so a new XlsxDrawValue has no null
 * sub-objects. The list-holding types derive from XlsxDisposable. Their Dispose clears and nulls
 * the list. Their CopyTo appends the source list's items to this one by reference, so neither side
 * of a CopyTo may already be disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Drawing.Imaging;
namespace JalvoRia.Xlsx
{
	internal class XlsxPrinterSettingsBin
	{
		/// <summary>
		/// The byte count is a separate field from data, so nothing here keeps it equal to
		/// data.Length when data changes.
		/// </summary>
		internal uint size;
		internal byte[] data;
	}
	internal class XlsxBaseAttr
	{
		internal string name;
		internal string value;

		/// <summary>
		/// Returns false for a null attribute or a null or empty value; name is not checked, so an
		/// attribute with only a value still counts as valid.
		/// </summary>
		internal static bool IsValid(XlsxBaseAttr attr)
		{
			if (attr == null) return false;
			if (string.IsNullOrEmpty(attr.value)) return false;
			return true;
		}
	}

	internal class XlsxDrawRect
	{
		/// <summary>
		/// Coordinates start at -1 instead of 0, so a field that was never assigned can be told
		/// apart from column or row zero.
		/// </summary>
		internal int col = -1;
		internal int colOff = -1;
		internal int row = -1;
		internal int rowOff = -1;
	}
	internal class XlsxDrawPos
	{
		internal int col = -1;
		internal int colOff = -1;
		internal int row = -1;
		internal int rowOff = -1;
	}
	internal class XlsxDrawStyle_Ref
	{
		internal int col = -1;
		internal int colOff = -1;
		internal int row = -1;
		internal int rowOff = -1;
		/// <summary>
		/// Unlike the position fields above, idx, the colour parts and schemeClr_val start at 0.
		/// </summary>
		internal int idx;
		internal int r, g, b;
		internal int schemeClr_val;
	}
	internal class XlsxDrawStyle
	{
		/// <summary>
		/// Each reference slot gets its own instance, so changing lnRef never alters fillRef,
		/// effectRef or fontRef.
		/// </summary>
		internal XlsxDrawStyle_Ref lnRef = new XlsxDrawStyle_Ref();
		internal XlsxDrawStyle_Ref fillRef = new XlsxDrawStyle_Ref();
		internal XlsxDrawStyle_Ref effectRef = new XlsxDrawStyle_Ref();
		internal XlsxDrawStyle_Ref fontRef = new XlsxDrawStyle_Ref();
	}
	internal class XlsxDrawSolidFill
	{
		internal int schemeClr_val;
		internal string srgbClr_val;
		internal int srgbClr_alpha_val;
		internal int schemeClr_alpha_val;
		internal int schemeClr_lumMod_val;
		internal int schemeClr_lumOff_val;
		internal int schemeClr_shade_val;
	}
	internal class XlsxDrawScene3d_rot
	{
		internal int lat;
		internal int lon;
		internal int rev;
	}
	internal class XlsxDrawScene3d
	{
		internal string camera_prst;
		internal XlsxDrawScene3d_rot camera_rot = new XlsxDrawScene3d_rot();
		internal string lightRig_rig;
		internal XlsxDrawScene3d_rot lightRig_rot = new XlsxDrawScene3d_rot();
		internal string lightRig_dir;
	}
	internal class XlsxDrawSp3d
	{
		internal int extrusionH;
		internal int contourW;
		internal int bevelB_w;
		internal int bevelB_h;
		internal int bevelT_w;
		internal int bevelT_h;
	}
	internal class XlsxDrawBlipFill
	{
		internal int tx;
		internal int ty;
		internal int sx;
		internal int sy;
		internal string flip;
		internal string algn;
		internal string r_embed;
		internal string fileName;
		internal byte[] entry;
		internal uint size;
	}
	internal class XlsxDrawLn
	{
		internal int w;
		internal int cmpd;
		internal string prstDash;
		internal XlsxDrawSolidFill solidFill = new XlsxDrawSolidFill();
		internal string headEnd_type;
		internal string headEnd_w;
		internal string headEnd_len;
		internal string tailEnd_type;
		internal string tailEnd_w;
		internal string tailEnd_len;
		/// <summary>
		/// Starts true, while XlsxDrawValue.isNoFill starts false, so a fresh XlsxDrawValue has
		/// ln.isNoFill true and its own isNoFill false.
		/// </summary>
		internal bool isNoFill = true;
	}
	internal class XlsxDrawGradFillGs
	{
		internal int pos;
		internal string srgbClr_val;

	}
	internal class XlsxDisposable : IDisposable
	{
		/// <summary>
		/// Set once by Dispose(bool); later calls see it and do nothing, so Dispose may be called
		/// more than once.
		/// </summary>
		protected bool disposed = false;

		public void Dispose()
		{
			Dispose(true);
			// XlsxDisposable declares no finalizer itself, so this call only has an effect for a
			// subclass that adds one.
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				this.disposed = true;
			}
		}
	}
	internal class XlsxDrawGradFill :XlsxDisposable
	{
		internal string flip;
		internal string path;
		internal int rotWithShape;
		internal Rectangle path_fillToRect = new Rectangle(0, 0, 0, 0);
		internal Rectangle tileRect = new Rectangle(0, 0, 0, 0);
		internal List<XlsxDrawGradFillGs> gsLst = new List<XlsxDrawGradFillGs>();
		internal bool lin_Valid;
		internal int lin_ang;
		internal int lin_scaled;

		/// <summary>
		/// Clears and drops gsLst only when reached through Dispose(). Afterwards gsLst is null, so
		/// CopyTo on or from this instance throws NullReferenceException.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					gsLst.Clear();
					gsLst = null;
				}
				this.disposed = true;
			}
		}
		/// <summary>
		/// Appends the source's gradient stops after any already present; with 2 stops here and 3
		/// in s, this ends with 5. The stop objects are shared, not cloned, so editing one through
		/// either list changes both. Only gsLst is copied: flip, path, the lin_ fields and the
		/// rectangles keep this instance's values.
		/// </summary>
		internal XlsxDrawGradFill CopyTo(XlsxDrawGradFill s)
		{
			int cnt = s.gsLst.Count;
			for (int loopNo = 0; loopNo < cnt; loopNo++)
			{
				XlsxDrawGradFillGs val = new XlsxDrawGradFillGs();
				val = s.gsLst[loopNo];

				this.gsLst.Add(val);
			}
			return this;
		}
	}
	internal class XlsxDrawTxBody_font
	{
		internal string typeface;
		internal int pitchFamily = -1;
		internal int charset = -1;
	}
	internal class XlsxDrawTxBody_r
	{
		internal string t;
		internal string u;
		internal string align;
		internal int sz;
		internal int i;
		internal int b;
		internal XlsxDrawTxBody_font latin = new XlsxDrawTxBody_font();
		internal XlsxDrawTxBody_font ea = new XlsxDrawTxBody_font();
		internal XlsxDrawSolidFill rPr_solidFill = new XlsxDrawSolidFill();

	}
	internal class XlsxDrawTxBody_p :XlsxDisposable
	{
		internal string pPr_algn;
		internal List<XlsxDrawTxBody_r> rs = new List<XlsxDrawTxBody_r>();

		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					rs.Clear();
					rs = null;
				}
				this.disposed = true;
			}
		}
		/// <summary>
		/// Appends s.rs by reference after the existing runs and then overwrites pPr_algn; a
		/// disposed source or target throws because its list is null.
		/// </summary>
		internal XlsxDrawTxBody_p CopyTo(XlsxDrawTxBody_p s)
		{
			int cnt = s.rs.Count;
			for (int loopNo = 0; loopNo < cnt; loopNo++)
			{
				XlsxDrawTxBody_r val = new XlsxDrawTxBody_r();
				val = s.rs[loopNo];

				this.rs.Add(val);
			}
			this.pPr_algn = s.pPr_algn;
			return this;
		}

	}
	internal class XlsxDrawTxBody :XlsxDisposable
	{
		internal List<XlsxDrawTxBody_p> ps = new List<XlsxDrawTxBody_p>();
		internal int wrap;
		internal int rtlCol;
		internal int anchor;
		internal int anchorCtr;
		internal int vert;
		/// <summary>
		/// The insets start at these non-zero values rather than 0, and CopyTo replaces all four
		/// with the source's.
		/// </summary>
		internal int lIns = 90000;
		internal int tIns = 46800;
		internal int rIns = 90000;
		internal int bIns = 46800;
		internal XlsxDrawTxBody_r writeStringData = new XlsxDrawTxBody_r();

		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					ps.Clear();
					ps = null;
				}
				this.disposed = true;
			}
		}
		/// <summary>
		/// Shares the source paragraphs by reference and copies the layout fields. writeStringData
		/// is not copied, so it keeps this instance's value.
		/// </summary>
		internal XlsxDrawTxBody CopyTo(XlsxDrawTxBody s)
		{
			int cnt = s.ps.Count;
			for (int loopNo = 0; loopNo < cnt; loopNo++)
			{
				XlsxDrawTxBody_p val = new XlsxDrawTxBody_p();
				val = s.ps[loopNo];

				this.ps.Add(val);
			}
			this.wrap = s.wrap;
			this.rtlCol = s.rtlCol;
			this.anchor = s.anchor;
			this.vert = s.vert;
			this.lIns = s.lIns;
			this.rIns = s.rIns;
			this.tIns = s.tIns;
			this.bIns = s.bIns;
			this.anchorCtr = s.anchorCtr;
			return this;
		}
	}
	internal class XlsxDrawAvLst_gd
	{
		internal string name;
		internal string fmla;

	}
	internal class XlsxDrawAvLst :XlsxDisposable
	{
		internal List<XlsxDrawAvLst_gd> gd = new List<XlsxDrawAvLst_gd>();

		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					gd.Clear();
					gd = null;
				}
				this.disposed = true;
			}
		}
		/// <summary>
		/// Appends the source guides by reference, so the same XlsxDrawAvLst_gd objects then sit in
		/// both lists.
		/// </summary>
		internal XlsxDrawAvLst CopyTo(XlsxDrawAvLst s)
		{
			int cnt = s.gd.Count;
			for (int loopNo = 0; loopNo < cnt; loopNo++)
			{
				XlsxDrawAvLst_gd val = new XlsxDrawAvLst_gd();
				val = s.gd[loopNo];

				this.gd.Add(val);
			}
			return this;
		}

	}
	internal class XlsxDrawValue
	{
		internal const int MAX_YellowPoint = 5;
		/// <summary>
		/// Equal to int.MaxValue, and used as the starting value of every YellowPoints slot.
		/// </summary>
		internal const int INT32_HIGHVALUE = 0x7fffffff;
		internal string fileName;
		internal string name;
		internal string descr;
		internal int id;
		internal XlsxDrawType DrawType;
		internal int ShapeType;
		internal int GroupLevelNo;
		internal byte[] pEntry;
		internal uint dwSize;
		internal int off_x;
		internal int off_y;
		internal int ext_cx;
		internal int ext_cy;
		internal bool isTextBox;
		internal bool isNoFill = false;
		internal CT_txBody txBody_DontTouch;

		internal bool isFlipH = false;
		internal bool isFlipV = false;

		internal XlsxDrawPos from = new XlsxDrawPos();
		internal XlsxDrawPos to = new XlsxDrawPos();
		/// <summary>
		/// xfrm_rot starts at -1, while the offsets and extents below it start at 0.
		/// </summary>
		internal int xfrm_rot = -1;
		internal XlsxDrawSolidFill solidFill = new XlsxDrawSolidFill();
		internal XlsxDrawGradFill gradFill = new XlsxDrawGradFill();
		internal XlsxDrawBlipFill blipFill = new XlsxDrawBlipFill();
		internal XlsxDrawScene3d scene3d = new XlsxDrawScene3d();
		internal XlsxDrawSp3d sp3d = new XlsxDrawSp3d();
		internal XlsxDrawLn ln = new XlsxDrawLn();
		internal XlsxDrawStyle style = new XlsxDrawStyle();
		internal XlsxDrawTxBody txBody = new XlsxDrawTxBody();
		internal XlsxDrawAvLst avLst = new XlsxDrawAvLst();

		/// <summary>
		/// The length matches MAX_YellowPoint (5), and each entry starts at INT32_HIGHVALUE rather
		/// than 0.
		/// </summary>
		internal int[] YellowPoints = new int[5] { INT32_HIGHVALUE, INT32_HIGHVALUE, INT32_HIGHVALUE, INT32_HIGHVALUE, INT32_HIGHVALUE };

		internal bool fPrintsWithSheet = true;
	}
}
