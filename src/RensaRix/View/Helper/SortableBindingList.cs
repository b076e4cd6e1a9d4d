/*
 * Adds column-header sorting to BindingList. ApplySortCore reorders the inner list by a property
 * value and records the sort, and the Core properties report that state to the bound grid.
 * RemoveSortCore clears the sort without restoring the previous order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RensaRix.View.Helper
{
    /// <summary>
    /// DataGridViewの列見出しクリックで並べ替えできるBindingListです。
    /// </summary>
    /// <typeparam name="T">要素の型</typeparam>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _sortProperty;

        protected override bool SupportsSortingCore => true;

        protected override bool IsSortedCore => _isSorted;

        protected override ListSortDirection SortDirectionCore => _sortDirection;

        protected override PropertyDescriptor SortPropertyCore => _sortProperty;

        /// <summary>
        /// 指定プロパティで並べ替えます。
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // The cast holds only when the BindingList wraps a List<T>, as with the parameterless
            // constructor; any other inner list throws here.
            var items = (List<T>)Items;
            var sorted = direction == ListSortDirection.Ascending
                ? items.OrderBy(x => prop.GetValue(x)).ToList()
                : items.OrderByDescending(x => prop.GetValue(x)).ToList();
            // Changing the inner list directly raises no per-item events, so the single Reset at
            // the end tells the grid to redraw every row.
            items.Clear();
            items.AddRange(sorted);

            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// 並べ替えを解除します（並び順はそのまま）。
        /// </summary>
        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortProperty = null;
        }
    }
}
