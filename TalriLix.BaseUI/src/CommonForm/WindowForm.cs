/*
 * Base for the pop-up dialogs: a borderless, centered form with a docked title panel that holds a
 * caption label and a close button, both panel and label acting as drag handles through
 * PanelHelper. Subclasses place their controls below the 28-pixel bar and set Text, which
 * OnTextChanged copies into the caption. OnPaint draws an outline in the title color because the
 * form has no border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseControl;

namespace TalriLix.BaseUI.CommonForm
{
    /// <summary>
    /// 通用弹出窗体：无边框，顶部标题栏（标题文字、关闭按钮），按住标题栏可拖动窗体
    /// </summary>
    public class WindowForm : Form
    {
        private const int TitleHeight = 28;
        private readonly Panel pnlTitle;
        private readonly CloseButton btnTitleClose;
        protected Label TitleLabel;

        public WindowForm()
        {
            this.pnlTitle = new Panel();
            this.TitleLabel = new Label();
            this.btnTitleClose = new CloseButton();
            this.SuspendLayout();
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.BackColor = Color.Transparent;
            this.TitleLabel.ForeColor = Color.White;
            this.TitleLabel.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.TitleLabel.Location = new Point(8, 5);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Visible = false;
            // The panel still has its default width here, so the button sits 26 pixels from its
            // right edge, and the right anchor keeps that gap once docking widens the panel.
            this.btnTitleClose.Location = new Point(this.pnlTitle.Width - 26, 2);
            this.btnTitleClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnTitleClose.Name = "btnTitleClose";
            // Close on a form shown with ShowDialog ends it with DialogResult.Cancel.
            this.btnTitleClose.Click += (sender, args) => { Close(); };
            // A Transparent setting is replaced by a fixed blue; any other color is used as set.
            this.pnlTitle.BackColor = GlobalParam.PopFormTitleBackColor == Color.Transparent
                ? Color.FromArgb(46, 93, 161)
                : GlobalParam.PopFormTitleBackColor;
            this.pnlTitle.Dock = DockStyle.Top;
            this.pnlTitle.Height = TitleHeight;
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Controls.Add(this.TitleLabel);
            this.pnlTitle.Controls.Add(this.btnTitleClose);
            PanelHelper.PanelMouseDownMove(this.pnlTitle, this);
            // The label is registered too because it covers part of the panel and receives the
            // mouse events there.
            PanelHelper.PanelMouseDownMove(this.TitleLabel, this);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.pnlTitle);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 是否显示标题栏
        /// </summary>
        [Browsable(true), DefaultValue(true), Description("是否显示标题栏")]
        public bool TitleVisible
        {
            get { return pnlTitle.Visible; }
            set { pnlTitle.Visible = value; }
        }

        /// <summary>
        /// 是否显示标题文字
        /// </summary>
        [Browsable(true), DefaultValue(false), Description("是否显示标题文字")]
        public bool TitleTextVisible
        {
            get { return TitleLabel.Visible; }
            set { TitleLabel.Visible = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            TitleLabel.Text = Text;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(pnlTitle.BackColor))
            {
                // Width and height minus one keep the 1-pixel outline inside the client area,
                // since DrawRectangle covers width+1 pixels.
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }
    }
}
