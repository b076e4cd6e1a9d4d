/*
 * Orders CellIndexInfo records by column index rx for cellIndexTable binary searches.
 */
using System.Collections.Generic;

namespace JalvoRia.Xlsx
{
    internal class CellIndexComparer : IComparer<CellIndexInfo>
    {
        public int Compare(CellIndexInfo item1, CellIndexInfo item2)
        {
            return item1.rx - item2.rx;
        }
    }
}
