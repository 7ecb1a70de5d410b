/*
 * Lets data-bound grids sort by column. The constructor copies the given list into a BindingList.
 * A sort request reorders that copy in place by the chosen property and raises a Reset so that
 * bound controls redraw every row. The sort state is kept in fields that the overridden properties
 * report back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// 可排序的绑定列表（点击列头排序）
    /// </summary>
    public class BindingCollection<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        /// <summary>
        /// The list is copied, so sorting never reorders the caller's list; null gives an empty
        /// collection.
        /// </summary>
        public BindingCollection(IList<T> list) : base(list == null ? new List<T>() : list.ToList())
        {
        }

        protected override bool SupportsSortingCore => true;

        protected override bool IsSortedCore => isSorted;

        protected override PropertyDescriptor SortPropertyCore => sortProperty;

        protected override ListSortDirection SortDirectionCore => sortDirection;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // Items is the List<T> built in the constructor. Sorting compares property values with
            // the default comparer, so ascending quantities 5, 2, 9 become 2, 5, 9.
            List<T> items = Items as List<T>;
            if (items != null)
            {
                var sorted = direction == ListSortDirection.Ascending
                    ? items.OrderBy(p => prop.GetValue(p)).ToList()
                    : items.OrderByDescending(p => prop.GetValue(p)).ToList();
                items.Clear();
                items.AddRange(sorted);
                sortProperty = prop;
                sortDirection = direction;
                isSorted = true;
            }
            // Reset is raised even when no reordering took place.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Only the flags are cleared; the rows keep their sorted order.
            isSorted = false;
            sortProperty = null;
        }
    }
}
