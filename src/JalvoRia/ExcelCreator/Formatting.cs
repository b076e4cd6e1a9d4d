/*
 * Style data for a conditional-format rule, built on CellAttrInfo. It adds formatCode; the ints b,
 * i, strike and u, which start at -1; and indexed, _auto, rgb, theme and tint. CopyTo clones both
 * inherited and own fields.
 */
namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// 条件付き書式情報クラス
    /// </summary>
    public class Formatting : CellAttrInfo
    {
        public string formatCode;
        public int b = -1;
        public int i = -1;
        public int strike = -1;
        public int u = -1;
        public uint indexed;
        public bool _auto;
        public uint rgb;
        public uint theme;
        public double tint;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Formatting()
            : base()
        {
            // Fifteen inherited fields start at -1 instead of 0, so an unset value can be told
            // apart from an explicit 0. The remaining base fields, such as fWrap, icvFore and
            // fLocked, stay 0.
            this.ifmt = -1;
            this.ifnt = -1;
            this.fls = -1;
            this.alc = -1;
            this.alcV = -1;
            this.dgLeft = -1;
            this.icvLeft = -1;
            this.icvTop = -1;
            this.dgTop = -1;
            this.icvRight = -1;
            this.dgRight = -1;
            this.icvBottom = -1;
            this.dgBottom = -1;
            this.icvDiag = -1;
            this.dgDiag = -1;
        }

        /// <summary>
        /// 外部から呼び出す複写用メソッド
        /// </summary>
        public Formatting CopyTo()
        {
            // The constructor's values on this new Formatting are all overwritten below. This
            // method hides CellAttrInfo.CopyTo rather than overriding it, so a call through a
            // CellAttrInfo reference runs the base version and returns a CellAttrInfo without the
            // fields declared here.
            Formatting ret = new Formatting();

            ret.ifnt = this.ifnt;
            ret.ifmt = this.ifmt;
            ret.alc = this.alc;
            ret.fWrap = this.fWrap;
            ret.alcV = this.alcV;
            ret.alcO = this.alcO;
            ret.dgTop = this.dgTop;
            ret.dgLeft = this.dgLeft;
            ret.dgRight = this.dgRight;
            ret.dgBottom = this.dgBottom;
            ret.icvTop = this.icvTop;
            ret.icvBottom = this.icvBottom;
            ret.icvLeft = this.icvLeft;
            ret.icvRight = this.icvRight;
            ret.fls = this.fls;
            ret.icvFore = this.icvFore;
            ret.icvBack = this.icvBack;
            ret.fShrinkToFit = this.fShrinkToFit;
            ret.fMergeCell = this.fMergeCell;
            ret.grbitDiag = this.grbitDiag;
            ret.dgDiag = this.dgDiag;
            ret.icvDiag = this.icvDiag;
            ret.cIndent = this.cIndent;
            ret.trot = this.trot;
            ret.fLocked = this.fLocked;
            ret.fHidden = this.fHidden;

            ret.formatCode = this.formatCode;
            ret.b = this.b;
            ret.i = this.i;
            ret.strike = this.strike;
            ret.u = this.u;
            ret.indexed = this.indexed;
            ret._auto = this._auto;
            ret.rgb = this.rgb;
            ret.theme = this.theme;
            ret.tint = this.tint;

            return ret;
        }
    }
}
