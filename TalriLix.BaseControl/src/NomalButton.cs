/*
 * Shows a white 24x24 restore icon on a hand-cursor panel anchored to the top-right corner. On
 * mouse enter it switches to the hover image and sets the "还原" tooltip; on mouse leave it returns
 * to the normal image. Click handlers run only for left-button clicks or for event args that are
 * not mouse args.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalriLix.BaseControl.Properties;

namespace TalriLix.BaseControl
{
    /// <summary>
    /// 还原按钮
    /// </summary>
    public sealed class NomalButton : Panel
    {
        private readonly ToolTip _tip;
        private IContainer components;

        public NomalButton()
        {
            InitializeComponent();
            BackgroundImage = Resources.recover_white_leave;
            Cursor = Cursors.Hand;
            Size = new Size(24, 24);
            Anchor = AnchorStyles.Right | AnchorStyles.Top;
            _tip = new ToolTip();
            // These handlers are attached once in the constructor, so the image pair is always the
            // white set, unlike MinimizeButton.
            MouseEnter += (sender, args) =>
            {
                BackgroundImage = Resources.recover_white_enter;
                _tip.SetToolTip(this, "还原");
            };
            MouseLeave += (sender, args) => { BackgroundImage = Resources.recover_white_leave; };
        }

        /// <summary>
        /// 点击事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            MouseEventArgs args = e as MouseEventArgs;
            // Right and middle mouse clicks are ignored. Non-mouse EventArgs still raise Click.
            if (args != null && args.Button == MouseButtons.Left)
            {
                base.OnClick(e);
            }
            else if (args == null)
            {
                base.OnClick(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
