/*
 * Holds one cell's format settings as public short and int fields that callers read and write
 * directly, and offers a field-by-field clone. The class has no checks or logic besides CopyTo;
 * Formatting derives from it, adds more fields and starts several of these at -1 instead of 0.
 */
namespace JalvoRia.ExcelCreator
{
    /// <summary>
    /// セルの書式情報を保持するクラス
    /// </summary>
    public class CellAttrInfo
    {
        public short ifnt;
        public short ifmt;
        public short alc;
        public short fWrap;
        public short alcV;
        public short alcO;
        public short dgTop;
        public short dgBottom;
        public short dgLeft;
        public short dgRight;
        public int icvTop;
        public int icvBottom;
        public int icvLeft;
        public int icvRight;
        public short fls;
        public int icvFore;
        public int icvBack;
        public short fShrinkToFit;
        public short fMergeCell;
        public short grbitDiag;
        public short dgDiag;
        public int icvDiag;
        public short cIndent;
        public short trot;
        public short fLocked;
        public short fHidden;

        /// <summary>
        /// 外部から呼び出す複写用メソッド
        /// </summary>
        public CellAttrInfo CopyTo()
        {
            // Returns a new instance rather than filling one passed in, and leaves this object
            // untouched. All 26 fields are value types, so the two objects share nothing
            // afterwards. A field added to the class stays 0 in the copy until it is also assigned
            // here and in Formatting.CopyTo.
            CellAttrInfo ret = new CellAttrInfo();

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

            return ret;
        }
    }
}
