/*
 * Provides a 24 by 24 maximize icon panel, anchored to the parent's top-right, whose background
 * image switches between resting and hover versions. The hover handlers are attached once in the
 * constructor, and the enter handler also sets the tooltip text. Clicks from mouse buttons other
 * than left are dropped before Click is raised.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalriLix.BaseControl
{
    /// <summary>
    /// 最大化按钮
    /// 2018.07.19
    /// </summary>
    public sealed class MaximizeButton : Panel
    {
        private readonly ToolTip _tip;
        private IContainer components;
        public MaximizeButton()
        {
            InitializeComponent();
            BackgroundImage = Properties.Resources.max_white_leave;
            Cursor = Cursors.Hand;
            Size = new Size(24, 24);
            Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _tip = new ToolTip();

            // Each time the pointer enters, this sets both the hover image and the tooltip text.
            this.MouseEnter += (sender,args)=> {
                BackgroundImage = Properties.Resources.max_white_enter;
                _tip.SetToolTip(this, "最大化");
            };
            this.MouseLeave += (sender, args) => {
                BackgroundImage = Properties.Resources.max_white_leave;
            };

        }

        protected override void OnClick(EventArgs e)
        {
            MouseEventArgs mouse = e as MouseEventArgs;
            // Right or middle mouse clicks never raise Click, while a non-mouse EventArgs is
            // passed straight to the base.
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
