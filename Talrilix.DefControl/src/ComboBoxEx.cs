/*
 * A drop-down-list combo box with popup flat style that draws a light gray border after painting
 * and offers a read-only mode. Read-only is shown by laying a read-only TextBox over the combo,
 * holding the current text and updated on selection changes. While read-only, key presses are
 * marked handled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Talrilix.DefControl
{
    /// <summary>
    /// 自定义下拉菜单
    /// </summary> 
    public class ComboBoxEx : ComboBox
    {
        #region Variables

        /// <summary>
        /// 开关 是否是只读
        /// </summary>
        private bool _readOnly;

        private IContainer components = null;

        #endregion

        #region Initialize

        /// <summary>
        /// 声明自定义下拉菜单
        /// </summary>
        public ComboBoxEx()
        {
            this.InitializeComponent();
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FlatStyle = FlatStyle.Popup;
        }

        /// <summary>
        /// 声明自定义下拉菜单
        /// </summary>
        /// <param name="container">自定义下拉菜单的容器</param>
        public ComboBoxEx(IContainer container)
        {
            // Registering in the container means the container's own disposal also disposes this
            // control.
            container.Add(this);

            this.InitializeComponent();
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FlatStyle = FlatStyle.Popup;
        }

        #endregion

        #region override

        /// <summary>
        /// 重写<see cref="ComboBox.WndProc"/> 方法
        /// <para>绘制浅灰色边框</para>
        /// </summary>
        /// <param name="m">指定消息的消息类型</param>
        protected override void WndProc(ref Message m)
        {
            // Base painting runs first, so the border is drawn on top of it.
            base.WndProc(ref m);

            if (m.Msg == 0x0F || m.Msg == 0x0133) //WM_PAINT
            {
                // The combo box has no non-client area, so its own window covers the whole control
                // from 0,0.
                using (Graphics g = Graphics.FromHwnd(m.HWnd))
                {
                    ControlPaint.DrawBorder(g, new Rectangle(0, 0, this.Width, this.Height), Color.LightGray, ButtonBorderStyle.Solid);
                }
            }
        }

        #endregion

        /// <summary>
        /// 获得或设置控件的只读属性
        /// </summary>
        [Description("获得或设置控件的只读属性")]
        [Category("行为")]
        public new bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                // Each true assignment adds a new TextBox child, sized to the control, with the
                // current text and a tooltip of that text. Assigning false removes every child
                // control.
                this._readOnly = value;

                if (this._readOnly)
                {
                    TextBox t = new TextBox
                    {
                        Size = new Size(this.Width, this.Height),
                        Text = this.Text,
                        ReadOnly = true,
                        Font = this.Font,
                    };

                    ToolTip tt = new ToolTip();
                    // The tooltip keeps the text from creation time; later selection changes
                    // update only the TextBox text.
                    tt.SetToolTip(t, t.Text);

                    this.Controls.Add(t);

                    // BringToFront puts the overlay over the combo's own drawing and at index 0 of
                    // Controls.
                    t.BringToFront();
                }
                else
                {
                    this.Controls.Clear();
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            // Controls[0] is the newest overlay, because BringToFront in the ReadOnly setter
            // placed it there.
            if (ReadOnly)
            {
                ((System.Windows.Forms.TextBox)Controls[0]).Text = this.Text;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (ReadOnly)
            {
                // Marked handled before the base handler runs, while read-only is on.
                e.Handled = true;
            }

            base.OnKeyDown(e);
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
