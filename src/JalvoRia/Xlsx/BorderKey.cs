// *************************************
// 罫線キー
// *************************************
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalvoRia.Xlsx {
	// *************************************
	// 罫線定義
	// *************************************
	class BorderDefine {
		/// <summary>
		/// Line style number. It is 0 unless a style was set. Create_has_BorderStyle writes a style
		/// and color only when this is above 0, and Compare sorts on it before color.
		/// </summary>
		internal int styleNo;			// 第1階層：線No
		internal ColorDefine col = new ColorDefine();

		// -------------------
		// <B_draw>から罫線モデルの作成
		// -------------------
		static internal BorderDefine ConvertOldLineStyle(uint lineStyle) {
			BorderDefine borderDefine = new BorderDefine();

			// The low 4 bits hold the line style and bits 8 to 15 hold a color index. For example,
			// 0x0A03 gives style 3 and color index 10.
			uint dwLS = lineStyle & 0x0f;			// 線スタイル
			uint dwLC = (lineStyle >> 8) & 0xff;		// 0-255:ColorIndex ※0:無色

			// Both values are unsigned, so "<= 0" only catches 0. Style 0 becomes 1, so a
			// converted border always has a line. Color 0 or anything above 64 becomes 64; for
			// example, 0x0003 gives style 3 with color 64.
			if(dwLS <= 0) dwLS = 1;
			if((dwLC <= 0) || (dwLC > 64)) dwLC = 64;

			borderDefine.styleNo = (int)dwLS;
			borderDefine.col.Set_indexed(dwLC);

			return borderDefine;
		}

		/// <summary>
		/// Orders by styleNo first, then by color. Only the sign of the result matters.
		/// CT_borders.ChildCompare calls this for each of the seven positions.
		/// </summary>
		internal static int Compare(BorderDefine item1, BorderDefine item2) {
			int line_CompVal = item1.styleNo - item2.styleNo;		// 線の値
			if(line_CompVal != 0) return line_CompVal;

			int col_CompVal = ColorDefine.Compare(item1.col, item2.col);
			return col_CompVal;
		}

		// -------------------
		// コピー
		// -------------------
		internal void CopyTo(ref BorderDefine s) {
			// A null target is ignored and nothing is copied.
			if(s == null) return;
			// The color is copied into the target's existing ColorDefine through
			// ColorDefine.CopyTo, rather than by sharing this object's reference.
			this.col.CopyTo(ref s.col);
			s.styleNo = this.styleNo;
		}
	}

	/// <summary>
	/// One BorderDefine per edge, indexed by the DEF_BorderIndex constants, plus the diagonal
	/// field. CT_border sets bit 1 of diagonal for diagonalDown and bit 2 for diagonalUp.
	/// </summary>
	class BorderKey {
		internal const int DEF_BorderIndex_left = 0;
		internal const int DEF_BorderIndex_right = 1;
		internal const int DEF_BorderIndex_top = 2;
		internal const int DEF_BorderIndex_bottom = 3;
		internal const int DEF_BorderIndex_diagonal = 4;
		internal const int DEF_BorderIndex_vertical = 5;
		internal const int DEF_BorderIndex_horizontal = 6;
		internal const int DEF_BorderIndex_Count = 7;

		internal BorderDefine[] pos = new BorderDefine[DEF_BorderIndex_Count];
		internal uint diagonal;

		/// <summary>
		/// Every slot is filled at construction, so pos entries start non-null and CopyTo and
		/// Compare can use them directly.
		/// </summary>
		public BorderKey() {
			for(int i = 0; i < DEF_BorderIndex_Count; ++i) {
				pos[i] = new BorderDefine();
			}
		}

		// -------------------
		// コピー
		// -------------------
		internal void CopyTo(ref BorderKey s) {
			if(s == null) return;
			s.diagonal = this.diagonal;
			for(int i = 0; i < DEF_BorderIndex_Count; ++i) {
				// Each slot copies into the object already in the target's slot, slot by slot in
				// index order.
				pos[i].CopyTo(ref s.pos[i]);
			}
		}
	}
}
