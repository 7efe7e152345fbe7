using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Talrilix.Utils
{
    /// <summary>
    /// Orders T by the value of one property, read through its PropertyDescriptor and compared with
    /// the non-generic Comparer.Default.
    /// </summary>
    public class PropertyComparer<T> : IComparer<T>
    {
        /// <summary>
        /// 比较器
        /// </summary>
        private readonly IComparer _comparer;
        /// <summary>
        /// 属性描述
        /// </summary>
        private readonly PropertyDescriptor _property;

        /// <summary>
        /// 排序方式
        /// </summary>
        private ListSortDirection _sortDirection;


        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="property"></param>
        /// <param name="sortDirection"></param>
        public PropertyComparer(PropertyDescriptor property, ListSortDirection sortDirection)
        {
            this._property = property;
            this._sortDirection = sortDirection;
            this._comparer = Comparer.Default;
        }

        /// <summary>
        /// 比较方法
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns></returns>
        public int Compare(T x, T y)
        {
            // Multiplying by -1 reverses the order for Descending. Comparer.Default treats null as
            // less than any value and throws ArgumentException when neither value is IComparable.
            return (_sortDirection == ListSortDirection.Ascending ? 1 : -1) * _comparer.Compare(
                _property.GetValue(x), _property.GetValue(y));
        }

        /// <summary>
        /// 改变排序方式
        /// </summary>
        /// <param name="sortDirection"></param>
        public void SetDirection(ListSortDirection sortDirection)
        {
            // Changing direction while a sort is using this comparer gives an inconsistent order,
            // so change it only between sorts.
            _sortDirection = sortDirection;
        }
    }
}
