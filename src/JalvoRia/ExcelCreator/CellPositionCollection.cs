/*
 * A List of CellPosition that also carries a read-only Name, set once through the constructor; all
 * list behaviour comes from List<T>.
 */
namespace JalvoRia.ExcelCreator
{
    using System.Collections.Generic;

    /// <summary>
    /// セル位置情報リスト
    /// </summary>
    public class CellPositionCollection : List<CellPosition>
    {
        private string cellName;

        /// <summary>
        /// Leaves Name null.
        /// </summary>
        public CellPositionCollection()
            : base()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">名称</param>
        public CellPositionCollection(string name)
        {
            this.cellName = name;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                return this.cellName;
            }
        }
    }
}
