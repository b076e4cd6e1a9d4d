/*
 * Orders XlsxBase items by the sortOrder of their customClass, cast to CT_COMMON_HeaderFooter,
 * with lower values first.
 */
namespace JalvoRia.Xlsx
{
    using System.Collections.Generic;

    internal class CT_headerFooter_compare<T> : IComparer<T> where T: XlsxBase
    {
        public int Compare(T item1, T item2)
        {
            CT_COMMON_HeaderFooter customClass = (CT_COMMON_HeaderFooter) item1.customClass;
            // Returns the difference of the two ranks; with the values 1 to 6 set by SortTable,
            // the result lies between -5 and 5.
            return (customClass.sortOrder - ((CT_COMMON_HeaderFooter) item2.customClass).sortOrder);
        }
    }
}
