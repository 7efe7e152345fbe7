/*
 * Applies two fixed appearance and behaviour presets to a DataGridView passed in by the caller.
 * Each method only sets properties on that control and keeps no state of its own. The column loops
 * reach only the columns that already exist, so columns should be added before either method is
 * called.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalriLix.BaseUI.CommonMethod
{
    public class DataGridViewHelper
    {
        public static void SetDataGridViewStyle(DataGridView dgv, bool sortable = true)
        {
            // With auto-generation off, binding a DataSource adds no columns, so the grid shows
            // only the columns defined beforehand.
            dgv.AutoGenerateColumns = false;
            dgv.EnableHeadersVisualStyles = false;//禁用表头的视觉样式
            // EnableResizing lets ColumnHeadersHeight below take the fixed 34 pixels.
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;//调整高度模式
            dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;//表头表格线样式
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;//表格自适应
            dgv.ColumnHeadersHeight = 34;
            dgv.RowTemplate.Height = 30;
            dgv.RowHeadersVisible = false;//隐藏左边序列
            dgv.RowTemplate.Resizable = DataGridViewTriState.False;//禁止调整行高
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
            // Only rows created from the template after this point are read-only; rows already in
            // the grid keep their setting.
            dgv.RowTemplate.ReadOnly = true;//单元格为只读
            dgv.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(246, 250, 255);//选中行背景色 指定行或整个控件
            dgv.RowsDefaultCellStyle.SelectionForeColor = Color.FromArgb(46, 93, 161);//选中行前景色
            dgv.RowsDefaultCellStyle.ForeColor = Color.FromArgb(51, 51, 51);//表格前景色

            dgv.GridColor = Color.FromArgb(237, 237, 237);//表格分割线颜色
            // The size is given in pixels, so the font stays 14 px and does not scale with
            // point-based DPI.
            dgv.RowsDefaultCellStyle.Font = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel, 134);//行字体

            //表头样式
            dgv.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle()
            {
                BackColor = Color.FromArgb(225, 238, 254),
                ForeColor = Color.FromArgb(51, 51, 51),
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel, 134)
            };

            //控件背景
            dgv.BackgroundColor = Color.White; 
            //偶数行的背景色
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.White; 

            //DataGridView的边框样式
            dgv.BorderStyle = BorderStyle.None;
            //选中行方式
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            //禁用列排序
            if (!sortable)
            {
                // When sortable is true, the columns keep the sort mode they already had.
                foreach (DataGridViewColumn col in dgv.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
        }

        /// <summary>
        /// A second preset for a grid with hidden headers. Cells can be edited only from code, and
        /// rows are 27 px high when single is true and 43 px otherwise.
        /// </summary>
        public static void SetDataGridView(DataGridView dgv, FontFamily fontfamily, bool single = false)
        {
            dgv.DefaultCellStyle.Font = new System.Drawing.Font(fontfamily, 12F);
            dgv.EnableHeadersVisualStyles = false;
            dgv.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ColumnHeadersVisible = false;
            dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;/*dgv自适应列表宽度*/
            dgv.BackgroundColor = System.Drawing.Color.White;
            dgv.ColumnHeadersHeight = 30;
            // This later assignment replaces the DisableResizing set above, so the header height
            // mode ends as EnableResizing.
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            dgv.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgv.RowHeadersVisible = false;
            dgv.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // Example: with single false, the row is 43 px and the 4 px top and bottom padding
            // leave 35 px for wrapped text; with single true, only 19 px are left.
            dgv.RowTemplate.Height = single ? 27 : 43;
            dgv.RowTemplate.DefaultCellStyle.Padding = new Padding(0, 4, 0, 4);
            dgv.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgv.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(200, 237, 248);//选中行背景色
            dgv.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;//选中行前景色
            dgv.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle()
            {
                BackColor = System.Drawing.Color.Azure,
                ForeColor = Color.RoyalBlue,
                Alignment = DataGridViewContentAlignment.MiddleCenter
            };
            dgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgv.GridColor = System.Drawing.SystemColors.Menu;
            // This replaces the Menu colour set just before, so grid lines are drawn in LightGray.
            dgv.GridColor = Color.LightGray;
            // Left, right and top cell borders are removed; only the bottom border keeps its
            // setting.
            dgv.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            dgv.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            dgv.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            dgv.AllowUserToResizeColumns = false;
            dgv.MultiSelect = false;
            // Text wraps inside cells, but rows cannot be resized, so long text beyond the row
            // height is cut off.
            dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }
    }
}
