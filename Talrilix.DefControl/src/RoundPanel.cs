/*
 * Draws a panel with rounded corners and a vertical gradient, and clips the control to the same
 * rounded shape. Changing BackColor2 only repaints. Changing Curvature or the size rebuilds the
 * clip region from the path CreatePath builds over the client rectangle.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TalriLix.BaseUtils;

namespace Talrilix.DefControl
{
    /// <summary>
    /// 圆角渐变面板，从<see cref="Control.BackColor"/>渐变到<see cref="BackColor2"/>
    /// </summary>
    public class RoundPanel : Panel
    {
        private Color _backColor2 = SystemColors.Control;

        private int _curvature = 10;

        /// <summary>
        /// 渐变的结束颜色
        /// </summary>
        [Category("Appearance")]
        public Color BackColor2
        {
            get
            {
                return _backColor2;
            }
            set
            {
                _backColor2 = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 圆角的大小
        /// </summary>
        [Category("Appearance"), DefaultValue(10)]
        public int Curvature
        {
            get
            {
                return _curvature;
            }
            set
            {
                _curvature = value;
                // The clip shape depends on the curvature, so the region is rebuilt before
                // repainting.
                UpdateRegion();
                Invalidate();
            }
        }

        public RoundPanel()
        {
            // User painting with double buffering and repaint on resize keeps the gradient from
            // flickering or going stale when the panel changes size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateRegion();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle rect = ClientRectangle;
            // LinearGradientBrush rejects a zero-width or zero-height rectangle, so an empty panel
            // paints nothing.
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = CreatePath())
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, BackColor, BackColor2, LinearGradientMode.Vertical))
            {
                e.Graphics.FillPath(brush, path);
            }
        }

        /// <summary>
        /// 面板的圆角路径，圆角为0时为矩形
        /// </summary>
        private GraphicsPath CreatePath()
        {
            // A curvature of 0 or less selects RoundStyle.None, giving a plain rectangle.
            return GraphicsPathHelper.CreatePath(ClientRectangle, _curvature, _curvature > 0 ? RoundStyle.All : RoundStyle.None, false);
        }

        /// <summary>
        /// 圆角以外的部分不属于控件，显示父控件的背景
        /// </summary>
        private void UpdateRegion()
        {
            if (Width <= 0 || Height <= 0)
            {
                return;
            }

            using (GraphicsPath path = CreatePath())
            {
                // The region keeps its own shape, so the path can be disposed right after.
                Region = new Region(path);
            }
        }
    }
}
