// *************************************
// フォントキー
// *************************************
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalvoRia.Xlsx {
	// *************************************
	// フォント情報
	// *************************************
	class FontDefine {
		/// <summary>
		/// Font attributes stored as ints, except sz, which is a double.
		/// </summary>
		internal int b;
		internal int charset;
		internal ColorDefine col = new ColorDefine();
		internal int condense;
		internal int extend;
		internal int family;
		internal int i;
		internal int outline;
		internal int scheme;
		internal int shadow;
		internal int strike;
		internal double sz;
		internal int u;
		internal int vertAlign;

		// -------------------
		// コピー
		// -------------------
		internal void CopyTo(ref FontDefine s) {
			// A null target is ignored.
			if(s == null) return;

			s.b = this.b;
			s.charset = this.charset;
			s.condense = this.condense;
			s.extend = this.extend;
			s.family = this.family;
			s.i = this.i;
			s.outline = this.outline;
			s.scheme = this.scheme;
			s.shadow = this.shadow;
			s.strike = this.strike;
			s.sz = this.sz;
			s.u = this.u;
			s.vertAlign = this.vertAlign;
			// col is assigned by reference, so the source and target share one ColorDefine
			// afterwards.
			s.col = this.col;
		}
	}

	/// <summary>
	/// Pairs the attribute set with the font name.
	/// </summary>
	class FontKey {
		internal FontDefine attr = new FontDefine();
		internal string name;

		// -------------------
		// フォントキーのコピー
		// -------------------
		internal void CopyTo(ref FontKey s) {
			if(s == null) return;
			this.attr.CopyTo(ref s.attr);
			// The name is copied after the attributes, into the same target.
			s.name = this.name;
		}
	}
}
