/*
 * Tab header control: a centered title label fills the area and an optional close picture is
 * docked right, and each re-raises its click as MenuClick or CloseClick. MenuSelected switches the
 * background image and title color between the selected and unselected look.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalriLix.BaseUI.Properties;

namespace TalriLix.BaseUI
{
    /// <summary>
    /// 顶部页签：标题，可关闭时带关闭按钮
    /// </summary>
    public class TopTabMenu : UserControl
    {
        private readonly Label lblTitle;
        private readonly PictureBox picClose;

        public event EventHandler MenuClick;
        public event EventHandler CloseClick;

        public TopTabMenu(string title, bool closable)
        {
            lblTitle = new Label();
            picClose = new PictureBox();
            this.SuspendLayout();
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.BackColor = Color.Transparent;
            lblTitle.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.Text = title;
            lblTitle.Cursor = Cursors.Hand;
            // Re-raised with this as sender, so handlers receive the tab and not its inner label;
            // the null check skips the call when nobody subscribed.
            lblTitle.Click += (sender, e) => MenuClick?.Invoke(this, e);
            picClose.Dock = DockStyle.Right;
            picClose.Width = 20;
            picClose.BackColor = Color.Transparent;
            picClose.BackgroundImage = Resources.menubtnclose;
            picClose.BackgroundImageLayout = ImageLayout.Center;
            picClose.Cursor = Cursors.Hand;
            // Hidden for fixed tabs, so the title takes the full width. Because picClose is added
            // after the label it is docked first, so the title never extends under it.
            picClose.Visible = closable;
            picClose.MouseEnter += (sender, e) => picClose.BackgroundImage = Resources.menubtnclose_sel;
            picClose.MouseLeave += (sender, e) => picClose.BackgroundImage = Resources.menubtnclose;
            picClose.Click += (sender, e) => CloseClick?.Invoke(this, e);
            this.Controls.Add(lblTitle);
            this.Controls.Add(picClose);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Margin = new Padding(0, 0, 2, 0);
            this.Size = new Size(110, 33);
            this.Name = "TopTabMenu";
            this.ResumeLayout(true);
            // Every new tab starts with the unselected look.
            MenuSelected(false);
        }

        /// <summary>
        /// 设置页签选中或未选中的外观
        /// </summary>
        public void MenuSelected(bool selected)
        {
            this.BackgroundImage = selected ? Resources.munubutton_sel : Resources.munubutton;
            lblTitle.ForeColor = selected ? Color.FromArgb(46, 93, 161) : Color.FromArgb(51, 51, 51);
        }
    }
}
