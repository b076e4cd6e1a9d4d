// *************************************
// 塗りつぶしの属性キー
// *************************************
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalvoRia.Xlsx {
	// *************************************
	// 塗りつぶし情報
	// *************************************
	class FillDefine {
		/// <summary>
		/// For the numeric fields, -1 means undefined; the constructor sets that. The two colors
		/// start as fresh ColorDefine objects.
		/// </summary>
		internal int patternType;	// パターン
		internal int gradientFillType;
		internal int imageId;
		internal int texture;

		// 色
		internal ColorDefine fgcol = new ColorDefine();
		/// <summary>
		/// Background color. Together with fgcol, it is shared by reference after CopyTo.
		/// </summary>
		internal ColorDefine bgcol = new ColorDefine();

		// グラデーション
		internal double left;
		internal double right;
		internal double top;
		internal double bottom;
		internal double degree;

		// -------------------------------------
		// [未定義]状態
		// -------------------------------------
		public FillDefine() {
			// Every int and double field starts at -1, meaning undefined. This lets a value that
			// was never set be told apart from a real 0.
			patternType = -1;
			gradientFillType = -1;
			imageId = -1;
			texture = -1;

			left = -1d;
			right = -1d;
			top = -1d;
			bottom = -1d;
			degree = -1d;
		}

		// -------------------
		// コピー
		// -------------------
		internal void CopyTo(ref FillDefine s) {
			if(s == null) return;
			// Colors are assigned by reference, so after the copy the source and target share
			// ColorDefine objects. BorderDefine.CopyTo instead copies color content.
			s.bgcol = this.bgcol;
			s.bottom = this.bottom;
			s.degree = this.degree;
			s.fgcol = this.fgcol;
			s.gradientFillType = this.gradientFillType;
			s.imageId = this.imageId;
			s.left = this.left;
			s.patternType = this.patternType;
			s.right = this.right;
			s.texture = this.texture;
			s.top = this.top;
		}
	}

	/// <summary>
	/// Wraps one FillDefine.
	/// </summary>
	class FillKey {
		internal FillDefine attr = new FillDefine();

		// -------------------
		// コピー
		// -------------------
		internal void CopyTo(ref FillKey s) {
			// A null target is ignored.
			if(s == null) return;
			this.attr.CopyTo(ref s.attr);
		}

	}
}
