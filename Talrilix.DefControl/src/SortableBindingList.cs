/*
 * ApplySortCore remembers the property and direction, reorders the items with PropertyComparer and
 * raises one Reset notification. The Core overrides report that state back to the binding
 * machinery.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Talrilix.Utils;

namespace Talrilix.DefControl
{
    /// <summary>
    /// 可排序的绑定列表，点击<see cref="System.Windows.Forms.DataGridView"/>列头时按该列的属性排序
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;

        private ListSortDirection _sortDirection = ListSortDirection.Ascending;

        private PropertyDescriptor _sortProperty;

        /// <summary>
        /// 包装已有的列表，排序时列表本身也被排序
        /// </summary>
        public SortableBindingList(IList<T> list) : base(list)
        {
        }

        /// <summary>
        /// 由序列生成列表
        /// </summary>
        public SortableBindingList(IEnumerable<T> enumerable) : base(new List<T>(enumerable))
        {
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            _sortProperty = prop;
            _sortDirection = direction;

            // Writing the sorted copy back through Items changes the underlying list without
            // raising per-item change events. List.Sort is unstable, so rows with equal keys may
            // change relative order.
            List<T> items = new List<T>(Items);
            items.Sort(new PropertyComparer<T>(prop, direction));
            for (int i = 0; i < items.Count; i++)
            {
                Items[i] = items[i];
            }

            _isSorted = true;
            // A single Reset makes bound controls reload all rows.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Only clears the sort state; the items keep the order of the last sort.
            _isSorted = false;
            _sortProperty = null;
            _sortDirection = ListSortDirection.Ascending;
        }
    }
}
