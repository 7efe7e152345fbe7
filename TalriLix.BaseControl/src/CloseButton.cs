/*
 * Provides a 24 by 24 close icon, drawn as a panel background image and anchored to the parent's
 * top-right, that swaps between a resting and a hover image and shows a tooltip. The SetIconColor
 * setter selects the blue or white image set and hooks MouseEnter and MouseLeave handlers that
 * switch between that set's images; any other color falls back to white. OnClick lets only
 * left-button mouse clicks raise Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalriLix.BaseControl
{
    /// <summary>
    /// 关闭按钮
    /// 2018.07.19
    /// </summary>
    public sealed class CloseButton : Panel
    {
        /// <summary>
        /// Created once in the constructor; its text is assigned each time the pointer enters.
        /// </summary>
        private readonly ToolTip _tip;
        private Color _iconColor;
        private IContainer components;
        public CloseButton()
        {
            InitializeComponent();
            Cursor = Cursors.Hand;
            Size = new Size(24, 24);
            Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _tip = new ToolTip();

            // Runs last, so the white image set and its hover handlers are in place by the end of
            // construction.
            SetIconColor = Color.White;
        }

 
        /// <summary>
        ///  值包括: Color.Blue,Color.White
        /// </summary>
        public Color SetIconColor
        {
            get { return _iconColor; }
            set
            {
                // Color equality also compares names, so a color built with FromArgb that has the
                // same ARGB value as Color.Blue does not match here and falls to the white branch.
                if (value == Color.Blue)
                {

                    BackgroundImage = Properties.Resources.close_x_blue_leave;
                    MouseEnter += (sender, args) =>
                    {
                        BackgroundImage = Properties.Resources.close_x_blue_enter;
                    };
                    MouseLeave += (sender, args) =>
                    {
                        BackgroundImage = Properties.Resources.close_x_blue_leave;
                    };
                    _iconColor = value;
                }
                else if (value == Color.White)
                {
                    BackgroundImage = Properties.Resources.close_x_white_leave;
                    MouseEnter += (sender, args) =>
                    {
                        BackgroundImage = Properties.Resources.close_x_white_enter;
                    };
                    MouseLeave += (sender, args) =>
                    {
                        BackgroundImage = Properties.Resources.close_x_white_leave;
                    };

                    _iconColor = value;
                }
                else
                {
                    BackgroundImage = Properties.Resources.close_x_white_leave;
                    MouseEnter += (sender, args) =>
                    {
                        BackgroundImage = Properties.Resources.close_x_white_enter;
                    };
                    MouseLeave += (sender, args) =>
                    {
                        BackgroundImage = Properties.Resources.close_x_white_leave;
                    };
                    // Unmatched colors are stored as White, so the getter reports the image set
                    // actually in use.
                    _iconColor = Color.White;
                }
            }
        }
       
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Repeated calls on each entry replace the same tooltip text for this control.
            _tip.SetToolTip(this,"关闭");           
        }

        protected override void OnClick(EventArgs e)
        {
            // Mouse clicks arrive as MouseEventArgs, and only the left button raises Click; a
            // plain EventArgs, such as a direct call with EventArgs.Empty, always passes through.
            MouseEventArgs mouse = e as MouseEventArgs;
            if (mouse != null) //鼠标点击事件
            {
                if (mouse.Button == MouseButtons.Left)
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
            // Components are released only on explicit disposal, not on the finalizer path where
            // disposing is false.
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
