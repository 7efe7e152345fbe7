/*
 * A DataGridView that fixes its own look when first created, can draw a 1-based row number, and
 * treats a span of columns described by a Header as one image-column group. The Header drives
 * three paths: cell painting, cell clicks and hover tooltips. For each column in the range from
 * Index up to Index + ColSpan, each path reads a HeaderCellInfo keyed by column index. For
 * multi-state columns it looks up a MultiStateItem using the text of another column in the same
 * row. Header-row cells in the span are painted as one merged band, using bounds cached when the
 * span's first column paints. Errors in these handlers are rethrown as a new Exception with a
 * fixed message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrilix.DefControl.Properties;

namespace Talrilix.DefControl
{
    [ToolboxItem(true), ToolboxBitmap(typeof(DataGridViewX), "Image.DataGridViewX.bmp")]
    public class DataGridViewX : DataGridView
    {
        /// <summary>
        /// Bounds of the header cell at header.Index, captured when that cell paints. Every other
        /// header cell in the span reuses them to redraw the whole merged band, so they hold zeros
        /// until that first cell has painted once.
        /// </summary>
        private int top, left, height, width1;
        private Header header;
        /// <summary>
        /// Write-only and it does not invalidate, so a new Header shows on the next repaint. Null
        /// turns off all span painting, click and hover handling.
        /// </summary>
        public Header Header
        {
            set
            {
                this.header = value;
            }
        }

        private bool showAutoNumber = false;

        [Category("Appearance"), Description("指示是否显示序号列。")]
        public bool ShowAutoNumber
        {
            set
            {
                this.showAutoNumber = value;
                // Repaints so OnRowPostPaint adds or drops the numbers straight away.
                this.Invalidate();
            }
            get
            {
                return this.showAutoNumber;
            }
        }

        public DataGridViewX()
        {
            // Double buffering cuts flicker from the custom cell, header and row-number drawing
            // below.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Runs when the control is first created, so these settings replace any values given to
        /// the same properties earlier, such as in the designer.
        /// </summary>
        protected override void OnCreateControl()
        {
            // Header BackColor in ColumnHeadersDefaultCellStyle only takes effect while header
            // visual styles are off.
            this.EnableHeadersVisualStyles = false;
            // Binding a data source adds no columns, so columns and the indices that Header refers
            // to must be defined explicitly.
            this.AutoGenerateColumns = false;
            this.AllowUserToOrderColumns = false;
            this.AllowUserToAddRows = false; //不允许添加行
            this.AllowUserToResizeColumns = false;//不允许调整列宽
            this.AllowUserToResizeRows = false;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            // Columns share the whole client width, and user resizing is disabled above.
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;//行宽自动调整到合适大小
            this.ColumnHeadersHeight = 34;
            this.RowTemplate.Height = 30;//设置行高
            this.RowHeadersVisible = false;
            this.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.RowTemplate.ReadOnly = true;
            this.RowTemplate.Resizable = DataGridViewTriState.False;
            this.GridColor = Color.FromArgb(227, 227, 227);
            this.BackgroundColor = Color.White;
            this.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            this.BorderStyle = BorderStyle.None;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            //列处理
            foreach (DataGridViewColumn dataColumn in this.Columns)
            {
                // Only columns that exist when the control is created get this alignment and the
                // non-sortable mode; columns added later keep their defaults.
                dataColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dataColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Both styles are replaced outright, so earlier settings on RowsDefaultCellStyle or
            // ColumnHeadersDefaultCellStyle are lost.
            this.RowsDefaultCellStyle = new DataGridViewCellStyle()
            {
                Font = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel, 134),
                SelectionBackColor = Color.FromArgb(246, 250, 255),
                SelectionForeColor = Color.FromArgb(46, 93, 161),
                ForeColor = Color.FromArgb(51, 51, 51)
            };
            this.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle()
            {
                Font = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel, 134),
                BackColor = Color.FromArgb(225, 238, 254),
                ForeColor = Color.FromArgb(51, 51, 51),
                Alignment = DataGridViewContentAlignment.MiddleCenter
            };
            base.OnCreateControl();
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // The base call raises the CellPainting event first. Setting e.Handled later then
            // stops the default cell painting.
            base.OnCellPainting(e);
            
            try
            {
                // Body cells inside the span, for any row.
                if (header != null && e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.ColumnIndex >= this.header.Index && e.ColumnIndex < this.header.Index + this.header.ColSpan)
                {
                    using (var gridLineBrush = new SolidBrush(this.GridColor))
                    {
                        // A selected row fills with the same color set as SelectionBackColor in
                        // OnCreateControl; otherwise the cell's own BackColor is used.
                        using(var bgBrush=this.Rows[e.RowIndex].Selected?new SolidBrush(Color.FromArgb(246, 250, 255)):new SolidBrush(e.CellStyle.BackColor))
                        {
                            using (var p = new Pen(gridLineBrush))
                            {
                                e.Graphics.FillRectangle(bgBrush, e.CellBounds);
                                // Only the span's last column draws a right edge, so there is no
                                // vertical line between columns inside the span. Every cell draws
                                // its bottom line.
                                if (e.ColumnIndex == this.header.Index + this.header.ColSpan - 1)
                                {
                                    e.Graphics.DrawLine(p, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                                }
                                e.Graphics.DrawLine(p, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);

                                // With a null value only the background and lines are drawn.
                                // e.Handled is still set, so the default painting never runs.
                                if (e.Value != null)
                                {
                                    Image image = null;
                                    // Only columns listed in HeaderCellGroup can use multi-state
                                    // icons; other span columns draw their value directly.
                                    if (header.HeaderCellGroup != null && header.HeaderCellGroup.Count > 0 && header.HeaderCellGroup.ContainsKey(e.ColumnIndex))
                                    {
                                        var headerCellInfo = this.header.HeaderCellGroup[e.ColumnIndex];
                                        if (headerCellInfo.IsNeedMultiState)
                                        {
                                            // The state comes from another column of the same row,
                                            // compared as text.
                                            var value = this.Rows[e.RowIndex].Cells[headerCellInfo.StateColumnIndex].Value?.ToString();
                                            if (value != null && headerCellInfo.MultiSateList != null && headerCellInfo.MultiSateList.Count > 0)
                                            {
                                                // The dictionary indexer throws when the state text
                                                // is not a key. That exception is rewrapped by the
                                                // catch below.
                                                image = headerCellInfo.MultiSateList[value].IconSource;
                                            }
                                            else
                                            {
                                                // Used when the state cell is null or the state list
                                                // is null or empty.
                                                image = Talrilix.DefControl.Properties.Resources.icon_error;
                                            }
                                        }
                                        else
                                        {
                                            // The cell value must be an Image; any other type
                                            // throws InvalidCastException, which is rewrapped
                                            // below.
                                            image = (Image)e.Value;
                                        }
                                    }
                                    else
                                    {
                                        image = (Image)e.Value;
                                    }
                                    // Centered horizontally, at a fixed 5 pixels below the cell
                                    // top. For example, with X 100, width 80 and a 16-pixel image,
                                    // the image is drawn at 132.
                                    e.Graphics.DrawImage(image, e.CellBounds.X + (e.CellBounds.Width - image.Width) / 2, e.CellBounds.Y + 5);
                                }
                                e.Handled = true;
                            }
                        }
                       
                    }
                }

                // Column-header cells (row -1) inside the span.
                if (this.header != null && e.RowIndex == -1 && e.ColumnIndex >= this.header.Index && e.ColumnIndex < this.header.Index + this.header.ColSpan)
                {
                    // Only the span's first column refreshes the cached band origin and size.
                    if (e.ColumnIndex == this.header.Index)
                    {
                        top = e.CellBounds.Top;
                        left = e.CellBounds.Left;
                        height = e.CellBounds.Height;
                        width1 = e.CellBounds.Width;
                    }

                    // Assumes every column in the span is as wide as the current one. For example,
                    // ColSpan 3 with 80-pixel columns gives 160, for a 240-pixel band.
                    int wid = e.CellBounds.Width * (this.header.ColSpan - 1);

                    // Each header cell in the span repaints the full band and text, so the result
                    // matches whichever cell paints last.
                    Rectangle rect = new Rectangle(left, top, width1 + wid, e.CellBounds.Height);
                    using (var backBrush = new SolidBrush(e.CellStyle.BackColor))
                        e.Graphics.FillRectangle(backBrush, rect);
                    using (var gridLineBrush = new Pen(this.GridColor))
                    {
                        using (var light = new Pen(Color.WhiteSmoke))
                        {
                            e.Graphics.DrawLine(gridLineBrush, left, top, left + width1 + wid, top);
                            // Light lines one pixel below the top edge and along the left edge
                            // give a highlight inside the grid-colored border.
                            e.Graphics.DrawLine(light, left, top + 1, left + width1 + wid, top + 1);
                            e.Graphics.DrawLine(light, left, top + 3, left, top + height - 2);

                            e.Graphics.DrawLine(gridLineBrush, left, top + height - 1, left + width1 + wid, top + height - 1);
                            e.Graphics.DrawLine(gridLineBrush, left + width1 + wid - 1, top, left + width1 + wid - 1, top + height);
                        }
                    }
                    //文本
                    string txt = this.header.Text;
                    // Rough text width: character count times font size in points. For example, 4
                    // characters at 10.5 points give 42.
                    int currWidth = (int)(txt.Length * e.CellStyle.Font.SizeInPoints);
                    var marginDef = 6;
                    // Centers the text in the band, shifted 6 pixels left. For example, (240 - 42)
                    // / 2 - 6 = 93.
                    int startX = (int)((width1 + wid - currWidth) / 2) - marginDef;
                    using (Brush headerBrush = new SolidBrush(e.CellStyle.ForeColor))
                    {
                        // The text is placed at a fixed 9 pixels below the band top, not measured
                        // against the font height.
                        e.Graphics.DrawString(txt, e.CellStyle.Font, headerBrush, new PointF(left + startX, top + 9));
                    }
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // Any error in either branch becomes a new Exception. The original text is
                // appended to the message rather than kept as InnerException.
                throw new Exception("DataGridViewImageCell列异常，数据值为空。" + ex);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            try
            {
                // Clicks react only on body cells of span columns listed in HeaderCellGroup.
                if (this.header != null && e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.ColumnIndex >= this.header.Index && e.ColumnIndex < this.header.Index + this.header.ColSpan && this.header.HeaderCellGroup != null && this.header.HeaderCellGroup.Count > 0 && this.header.HeaderCellGroup.ContainsKey(e.ColumnIndex))
                {
                    var headerCellInfo = this.header.HeaderCellGroup[e.ColumnIndex];
                    if (headerCellInfo.IsNeedMultiState)
                    {
                        if (this.Rows.Count > e.RowIndex)
                        {
                            MultiStateItem multiStateItem = null;
                            var value = this.Rows[e.RowIndex].Cells[headerCellInfo.StateColumnIndex].Value?.ToString();
                            if (value != null && headerCellInfo.MultiSateList != null && headerCellInfo.MultiSateList.Count > 0)
                            {
                                // Same state lookup as in painting; a state text that is not a key
                                // throws and is rewrapped below.
                                multiStateItem = headerCellInfo.MultiSateList[value];
                                if (multiStateItem != null && multiStateItem.OnDataDataGridViewImageCellClick != null)
                                {
                                    // The handler receives the grid as sender and the original
                                    // click arguments.
                                    multiStateItem.OnDataDataGridViewImageCellClick(this, e);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Columns without multi-state use the single column-level handler.
                        if (headerCellInfo.OnDataDataGridViewImageCellClick != null)
                        {
                            headerCellInfo.OnDataDataGridViewImageCellClick(this, e);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("DataGridViewImageCell列异常，未定义事件" + ex);
            }
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            try
            {
                // Body rows only; header-row cells get no tooltip or hand cursor.
                if (this.header != null && e.RowIndex != -1 && e.ColumnIndex >= this.header.Index && e.ColumnIndex < this.header.Index + this.header.ColSpan)
                {
                    // Every column in the span must use DataGridViewImageCell; any other cell type
                    // throws InvalidCastException, which is rewrapped.
                    DataGridViewImageCell imageCell = (DataGridViewImageCell)this.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (header.HeaderCellGroup != null && header.HeaderCellGroup.Count > 0 && header.HeaderCellGroup.ContainsKey(e.ColumnIndex))
                    {
                        var headerCellInfo = this.header.HeaderCellGroup[e.ColumnIndex];
                        if (headerCellInfo.IsNeedMultiState)
                        {
                            MultiStateItem multiStateItem = null;
                            var value = this.Rows[e.RowIndex].Cells[headerCellInfo.StateColumnIndex].Value?.ToString();
                            if (value != null && headerCellInfo.MultiSateList != null && headerCellInfo.MultiSateList.Count > 0)
                            {
                                multiStateItem = headerCellInfo.MultiSateList[value];
                                // The tooltip follows the row's state item.
                                imageCell.ToolTipText = multiStateItem.ToolTipText;
                            }
                            else
                            {
                                imageCell.ToolTipText = "数据空值异常";
                            }
                        }
                        else
                        {
                            imageCell.ToolTipText = headerCellInfo.ToolTipText;
                        }
                    }
                    else
                    {
                        // Span columns not listed in HeaderCellGroup get an empty tooltip but
                        // still show the hand cursor.
                        imageCell.ToolTipText = "";
                    }
                    // Reset to the default cursor in OnCellMouseLeave.
                    this.Cursor = Cursors.Hand;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("DataGridViewImageCell列异常" + ex);
            }
        }

        protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseLeave(e);
            try
            {
                if (this.header != null && e.RowIndex != -1 && e.ColumnIndex >= this.header.Index && e.ColumnIndex < this.header.Index + this.header.ColSpan)
                {
                    DataGridViewImageCell imageCell = (DataGridViewImageCell)this.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // Clears the tooltip set on enter, so a stale tip does not show on the next
                    // hover.
                    imageCell.ToolTipText = "";
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            if (showAutoNumber)
            {
                // Drawn after the row's own painting, 15 pixels right and 5 pixels down from the
                // row's left edge, so it sits over the first column. Row index 0 shows 1.
                e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font ?? this.Font, new SolidBrush(Color.FromArgb(46, 93, 161)), (float)(e.RowBounds.Location.X + 15), (float)(e.RowBounds.Location.Y + 5));
            }

            base.OnRowPostPaint(e);
        }
    }
    /// <summary>事件代理</summary>
    public class DataGridViewCheckBoxHeaderCellEventArgs : EventArgs
    {

        /// <summary>
        /// Checked is fixed at construction and exposed read-only.
        /// </summary>
        public DataGridViewCheckBoxHeaderCellEventArgs(bool bChecked)
        {
            _bChecked = bChecked;
        }

        private bool _bChecked;

        public bool Checked
        {
            get { return _bChecked; }
        }
    }
}
