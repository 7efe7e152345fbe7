/*
 * A DataGridView whose SetDataSource overloads wrap a list or any sequence in a
 * SortableBindingList<T> and bind it as the data source.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

namespace Talrilix.DefControl
{
    /// <summary>
    /// 自定义<see cref="DataGridView"/>列表
    /// 实现自定义加载类型数据源或泛型数据源
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        private IContainer components = null;

        /// <summary>
        /// 自定义设置数据源
        /// </summary>
        public void SetDataSource<T>(IList<T> data)
        {
            // When the argument's static type is IList<T>, this more specific overload is chosen
            // over the IEnumerable<T> one.
            this.DataSource = new SortableBindingList<T>(data);
        }

        /// <summary>
        /// 自定义设置数据源
        /// </summary>
        public void SetDataSource<T>(IEnumerable<T> data)
        {
            this.DataSource = new SortableBindingList<T>(data);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
