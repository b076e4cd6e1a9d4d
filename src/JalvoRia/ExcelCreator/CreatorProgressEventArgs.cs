/*
 * Event data for progress reports: a ProgressType, a count done and a total, all fixed at
 * construction, plus a Stop flag that stays writable. A handler that sets Stop changes the value
 * that every holder of the same instance reads afterwards. An optional Image travels with the
 * report and is hidden from editor completion.
 */
namespace JalvoRia.ExcelCreator
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// 実行状況と経過件数を表すイベント引数
    /// </summary>
    public class CreatorProgressEventArgs : EventArgs
    {
        private readonly ProgressType progressType;
        private readonly int count;
        private readonly int total;
        /// <summary>
        /// The only field that is not readonly; the Stop setter writes it.
        /// </summary>
        private bool stop;
        /// <summary>
        /// Stored as object and cast back to Image in the getter. The four-argument constructor
        /// leaves it null, so Image then returns null.
        /// </summary>
        private object image;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_progressType">実行状況</param>
        /// <param name="_count">印刷件数</param>
        /// <param name="_total">対象件数</param>
        /// <param name="_stop">停止フラグ</param>
        public CreatorProgressEventArgs(ProgressType _progressType, int _count, int _total, bool _stop)
        {
            this.progressType = _progressType;
            this.count = _count;
            this.total = _total;
            this.stop = _stop;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="progressType">実行状況</param>
        /// <param name="count">印刷件数</param>
        /// <param name="total">対象件数</param>
        /// <param name="stop">停止フラグ</param>
        /// <param name="image">イメージ</param>
        public CreatorProgressEventArgs(ProgressType progressType, int count, int total, bool stop, Image image)
        {
            this.progressType = progressType;
            this.count = count;
            this.total = total;
            this.stop = stop;
            this.image = image;
        }

        /// <summary>
        /// 実行状況
        /// </summary>
        public ProgressType Type
        {
            get
            {
                return this.progressType;
            }
        }

        /// <summary>
        /// Returns the same value as Type.
        /// </summary>
        public ProgressType _Type
        {
            get
            {
                return this.progressType;
            }
        }

        /// <summary>
        /// 経過件数
        /// </summary>
        public int Count
        {
            get
            {
                return this.count;
            }
        }

        /// <summary>
        /// 総件数
        /// </summary>
        public int Total
        {
            get
            {
                return this.total;
            }
        }

        /// <summary>
        /// ストップフラグ
        /// </summary>
        public bool Stop
        {
            get
            {
                return this.stop;
            }

            set
            {
                this.stop = value;
            }
        }

        /// <summary>
        /// 印刷処理の印刷イメージ（内部用）
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Image Image
        {
            get
            {
                return (Image)this.image;
            }
        }
    }
}
