/*
 * Borderless form base that draws its own 30-pixel title panel. The panel moves the window when
 * dragged and holds menu, minimise, maximise and close labels docked to the right. The close label
 * either raises OnFormClose or closes the form. Derived forms can reach panel_top and hide the
 * menu or maximise label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrilix.IM.UIControls
{
    /// <summary>
    /// 窗体关闭按钮事件
    /// </summary>
    public delegate void FormCloseEventHandler(Form form);

    /// <summary>
    /// IM窗体基类：无边框，顶部面板可拖动，右上角菜单、最小化、最大化、关闭按钮
    /// </summary>
    public class BaseForm : Form
    {
        protected Panel panel_top;
        private readonly Label lblMenu;
        private readonly Label lblMax;
        /// <summary>
        /// Mouse position inside panel_top when the button went down; moves are measured from it.
        /// </summary>
        private Point dragStart;

        /// <summary>
        /// 点击关闭按钮；未注册时关闭窗体
        /// </summary>
        public event FormCloseEventHandler OnFormClose;

        public BaseForm()
        {
            this.panel_top = new Panel();
            this.panel_top.Name = "panel_top";
            this.panel_top.Dock = DockStyle.Top;
            this.panel_top.Height = 30;
            this.panel_top.MouseDown += (s, e) => dragStart = e.Location;
            this.panel_top.MouseMove += (s, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Shifts the form by the mouse movement since MouseDown. For example, a press
                    // at (100,10) followed by a move to (130,12) moves the form 30 right and 2
                    // down.
                    this.Location = new Point(this.Left + e.X - dragStart.X, this.Top + e.Y - dragStart.Y);
                }
            };
            // 右停靠按后加入者在外：菜单、最小化、最大化、关闭（最右）
            lblMenu = AddTitleButton("=");
            lblMenu.Click += (s, e) =>
            {
                if (this.ContextMenuStrip != null)
                {
                    // Opens the form's ContextMenuStrip just below the menu label; with none set,
                    // the click does nothing.
                    this.ContextMenuStrip.Show(lblMenu, 0, lblMenu.Height);
                }
            };
            Label lblMin = AddTitleButton("_");
            lblMin.Click += (s, e) => this.WindowState = FormWindowState.Minimized;
            lblMax = AddTitleButton("[ ]");
            lblMax.Click += (s, e) => this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            Label lblClose = AddTitleButton("X");
            lblClose.Click += (s, e) =>
            {
                if (OnFormClose != null)
                {
                    // With any handler registered, the form is not closed here; closing is left to
                    // the handler.
                    OnFormClose(this);
                }
                else
                {
                    this.Close();
                }
            };
            // Removes the system title bar and border, so panel_top is the only way to move,
            // minimise or close the window.
            this.FormBorderStyle = FormBorderStyle.None;
            // Keeps docked content one pixel inside the form edge.
            this.Padding = new Padding(1);
            this.BackColor = Color.White;
            this.Controls.Add(this.panel_top);
        }

        /// <summary>
        /// Creates one 26-pixel title label docked right in panel_top; the call order fixes the
        /// left-to-right order.
        /// </summary>
        private Label AddTitleButton(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.Width = 26;
            label.Dock = DockStyle.Right;
            label.TextAlign = ContentAlignment.TopCenter;
            label.ForeColor = Color.White;
            label.BackColor = Color.Transparent;
            label.Cursor = Cursors.Hand;
            this.panel_top.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// 最大化按钮是否显示
        /// </summary>
        public void SetMaxVisible(bool visible)
        {
            // Hidden labels take no dock space, so the remaining buttons move up to close the gap.
            lblMax.Visible = visible;
        }

        /// <summary>
        /// 菜单按钮是否显示
        /// </summary>
        public void SetMenuVisible(bool visible)
        {
            lblMenu.Visible = visible;
        }
    }
}
