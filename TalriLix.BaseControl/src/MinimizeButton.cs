/*
 * Shows a 24x24 minimize icon on a hand-cursor panel anchored to the top-right corner. It swaps
 * between a "leave" and an "enter" background image from the project resources as the mouse moves
 * in and out. The icon colour selects which image pair is used. The tooltip text is reassigned on
 * every mouse entry. Clicks reach Click handlers only for the left mouse button or for event args
 * that are not mouse args.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TalriLix.BaseControl.Properties;

namespace TalriLix.BaseControl
{
    /// <summary>
    /// 最小化按钮
    /// </summary>
    public sealed class MinimizeButton : Panel
    {
        private readonly ToolTip _tip;
        private IContainer components;

        public MinimizeButton()
        {
            InitializeComponent();
            Cursor = Cursors.Hand;
            Size = new Size(24, 24);
            Anchor = AnchorStyles.Right | AnchorStyles.Top;
            _tip = new ToolTip();
            // This is assigned last, after the size and tooltip are set up, so the default white
            // image pair and its hover handlers are in place from construction.
            SetIconColor = Color.White;
        }

        /// <summary>
        /// After any assignment this holds only Blue or White, because the setter maps every other
        /// colour to White.
        /// </summary>
        private Color _iconColor;
        /// <summary>
        /// 设置图标颜色，支持Color.Blue、Color.White
        /// </summary>
        [Browsable(true)]
        [Description("设置图标颜色，支持Color.Blue、Color.White")]
        public Color SetIconColor
        {
            get { return _iconColor; }
            set
            {
                // Color equality also compares the name and known-colour state. Only Color.Blue
                // itself matches here; an ARGB-equal colour built with Color.FromArgb(0, 0, 255)
                // falls through to the white images.
                if (value == Color.Blue)
                {
                    BackgroundImage = Resources.min_blue_leave;
                    // These handlers stay attached for the control's lifetime. A later assignment
                    // adds a further pair alongside them rather than replacing them.
                    MouseEnter += (sender, args) => { BackgroundImage = Resources.min_blue_enter; };
                    MouseLeave += (sender, args) => { BackgroundImage = Resources.min_blue_leave; };
                    _iconColor = value;
                    return;
                }

                if (value == Color.White)
                {
                    BackgroundImage = Resources.min_white_leave;
                    MouseEnter += (sender, args) => { BackgroundImage = Resources.min_white_enter; };
                    MouseLeave += (sender, args) => { BackgroundImage = Resources.min_white_leave; };
                    _iconColor = value;
                    return;
                }

                // This is the fallback for any other colour. Setting Color.Red, for example, shows
                // the white images and stores White, so the getter then returns White rather than
                // Red.
                BackgroundImage = Resources.min_white_leave;
                MouseEnter += (sender, args) => { BackgroundImage = Resources.min_white_enter; };
                MouseLeave += (sender, args) => { BackgroundImage = Resources.min_white_leave; };
                _iconColor = Color.White;
            }
        }

        /// <summary>
        /// 鼠标进入事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _tip.SetToolTip(this, "最小化");
        }

        /// <summary>
        /// 点击事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            // A mouse click arrives as MouseEventArgs, so right and middle clicks are dropped
            // here. Plain EventArgs still raise Click.
            MouseEventArgs args = e as MouseEventArgs;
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
