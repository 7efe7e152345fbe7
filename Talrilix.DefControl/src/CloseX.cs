/*
 * Provides a 24x24 hand-cursor panel, anchored top-right, that shows the close icon as its
 * background and a close tooltip on hover. Only left-button clicks, or clicks that carry no mouse
 * data, reach its Click handlers.
 */
using System;
using System.Drawing;
using Talrilix.DefControl.Properties;

namespace Talrilix.DefControl
{
    /// <summary>
    /// 关闭按钮，与画布菜单中得关闭按钮非常类似，故创建此控件
    /// </summary>   
    public class CloseX : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Created once in the constructor; its text is set again on every mouse enter.
        /// </summary>
        private readonly System.Windows.Forms.ToolTip _tip;

        private Color _iconColor;

        /// <summary>
        /// The setter can run many times, and this flag keeps the hover handlers from being
        /// attached more than once.
        /// </summary>
        private bool _hoverHandlersAdded;

        private System.ComponentModel.IContainer components = null;

        public Color SetIconColor
        {
            get
            {
                return _iconColor;
            }
            set
            {
                // Every color sets the background image and stores the color. The mouse handlers
                // for Color.Red are added only once.
                this.BackgroundImage = Resources.icon_close;
                // Both hover handlers assign the same icon resource, on enter and on leave.
                if (value == Color.Red && !_hoverHandlersAdded)
                {
                    this.MouseEnter     += (sender, args) => this.BackgroundImage = Resources.icon_close;
                    this.MouseLeave     += (sender, args) => this.BackgroundImage = Resources.icon_close;
                    _hoverHandlersAdded = true;
                }
                _iconColor = value;
            }
        }

        public CloseX()
        {
            this.InitializeComponent();
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Size = new System.Drawing.Size(24, 24);
            this.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._tip = new System.Windows.Forms.ToolTip();
            // Runs the setter, so the background image is set at construction. White does not
            // attach the hover handlers.
            this.SetIconColor = Color.White;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this._tip.SetToolTip(this, "关闭");
        }

        protected override void OnClick(EventArgs e)
        {
            // A mouse-raised click carries MouseEventArgs, and clicks from other buttons are
            // dropped here. Plain EventArgs pass through unchanged.
            var args = e as System.Windows.Forms.MouseEventArgs;
            if (args != null)
            {
                if (args.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    base.OnClick(e);
                }
            }
            else
            {
                base.OnClick(e);
            }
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
            components = new System.ComponentModel.Container();
        }
    }
}
