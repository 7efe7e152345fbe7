/*
 * Draws a flat, borderless button with rounded corners whose background switches between a hover
 * color and a resting color taken from a palette. The constructor builds a per-instance table that
 * maps each ArcButtonBackColor value to a color pair, then starts on the Blue resting color.
 * BackColorEx picks the table entry, and the mouse enter and leave overrides read that entry to
 * swap BackColor. BackColorMouseEnter and BackColorMouseLeave rewrite the UserColor entry in
 * place. Every paint reapplies a rounded clipping Region and strokes the edge in the current
 * BackColor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TalriLix.BaseControl
{
    public sealed class ArcButton : Button
    {
        /// <summary>
        /// Holds one mutable ColorInfo per palette key; because ColorInfo is a class, the UserColor
        /// setters below change the stored entry directly without re-adding it.
        /// </summary>
        private readonly Dictionary<ArcButtonBackColor, ColorInfo> _colorDictionary;
        private ArcButtonBackColor _backColorEx = new ArcButtonBackColor();
        /// <summary>
        /// These seed the UserColor entry: field initializers run before the constructor body, so
        /// the table copies these two colors when the button is built.
        /// </summary>
        private Color _mouseEnterColor = Color.LightGray;
        private Color _mouseLeaveColor = Color.DarkGray;
        public ArcButton()
        {
            // Gray uses DarkGray for both states, so a disabled button shows no hover change;
            // Transparent likewise keeps Color.Transparent in both states.
            _colorDictionary = new Dictionary<ArcButtonBackColor, ColorInfo>()
            {
                {
                    ArcButtonBackColor.Blue,
                    new ColorInfo()
                    {
                        MouseEnterColor = Color.FromArgb(146,187,248),
                        MouseLeaveColor = Color.FromArgb(111,156,222)
                    }
                },
                {
                    ArcButtonBackColor.Orange,
                    new ColorInfo()
                    {
                        MouseEnterColor = Color.FromArgb(254, 148, 137),
                        MouseLeaveColor = Color.FromArgb(247, 122, 109)
                    }
                },
                 {
                    ArcButtonBackColor.Yellow,
                    new ColorInfo()
                    {
                        MouseEnterColor = Color.FromArgb(255, 214, 117),
                        MouseLeaveColor = Color.FromArgb(244, 190, 64)
                    }
                },
                 {
                    ArcButtonBackColor.Green,
                    new ColorInfo()
                    {
                        MouseEnterColor = Color.FromArgb(142, 230, 229),
                        MouseLeaveColor = Color.FromArgb(87, 213, 212)
                    }
                },
                 {
                    ArcButtonBackColor.Gray,
                    new ColorInfo()
                    {
                        MouseEnterColor = Color.DarkGray,
                        MouseLeaveColor = Color.DarkGray
                    }
                }, {
                    ArcButtonBackColor.Transparent,
                    new ColorInfo()
                    {
                        MouseEnterColor = Color.Transparent,
                        MouseLeaveColor = Color.Transparent
                    }
                }, {
                    ArcButtonBackColor.Cyan,
                    new ColorInfo()
                    {
                        MouseEnterColor = Color.FromArgb(142, 230, 229),
                        MouseLeaveColor = Color.FromArgb(87, 213, 212)
                    }
                }, {
                    ArcButtonBackColor.UserColor,
                    new ColorInfo()
                    {
                        MouseEnterColor = _mouseEnterColor,
                        MouseLeaveColor = _mouseLeaveColor
                    }
                }
            };
            // A flat style with a zero-width border leaves the edge to OnPaint's own stroke and
            // the rounded Region.
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            Cursor = Cursors.Hand;
            // This assigns the Blue resting color directly rather than through BackColorEx, so
            // _backColorEx keeps its initial value until the property is set.
            BackColor = _colorDictionary[ArcButtonBackColor.Blue].MouseLeaveColor;
            ForeColor = Color.White;
            Size = new Size(63, 27);
            ImageAlign = ContentAlignment.MiddleCenter;
            TextAlign = ContentAlignment.MiddleCenter;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }


        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The base draws the text and image first, so the region and the edge stroke are
            // applied on top of them.
            base.OnPaint(pevent);
            // Region is rebuilt on every paint so that it follows any later change to Width or
            // Height.
            SetWindowRegion();
            using (var pen = new Pen(BackColor, 3f))
            {
                // A 3-pixel pen centered on a rectangle that starts at -1 covers the outer pixels
                // in the button's own color, blending the edge into the fill.
                pevent.Graphics.DrawRectangle(pen, -1, -1, Width + 1, Height);
            }
        }

        private void SetWindowRegion()
        {
            // For the default 63 by 27 size this rectangle starts at (-1,-1) with size 64 by 27,
            // so Right is 63 and Bottom is 26.
            var rect = new Rectangle(-1, -1, Width + 1, Height);
            var path = GetRoundedRectPath(rect, 8);
            Region = new Region(path);
        }

        /// <summary>
        /// Builds a closed rounded rectangle from four quarter arcs, going clockwise from the
        /// top-left. Each arc's bounding square is radius pixels wide, so the visible corner radius
        /// is half the argument, which is 4 for the 8 passed in.
        /// </summary>
        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();
            // 左上角
            path.AddArc(arcRect, 180, 90);
            // 右上角
            arcRect.X = rect.Right - diameter;
            // With rect.Right at 63 and a radius of 8, the top-right square starts at X 55.
            path.AddArc(arcRect, 270, 90);
            // 右下角
            arcRect.Y = rect.Bottom - diameter;
            // Only Y moves here, and X is kept from the top-right corner; with Bottom at 26 the
            // square starts at Y 18.
            path.AddArc(arcRect, 0, 90);
            // 左下角
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);
            // 封闭
            path.CloseFigure();
            return path;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Reads the hover color for the current palette key; for UserColor this is the latest
            // BackColorMouseEnter value.
            BackColor = _colorDictionary[BackColorEx].MouseEnterColor;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            BackColor = _colorDictionary[BackColorEx].MouseLeaveColor;
        }

        /// <summary>
        /// A mutable pair, so the UserColor colors can change after the table is built.
        /// </summary>
        class ColorInfo
        {
            public Color MouseLeaveColor { get; set; }
            public Color MouseEnterColor { get; set; }
        }


        [Browsable(true)]
        [Description("设置按钮背景颜色")]
        public ArcButtonBackColor BackColorEx
        {
            get { return _backColorEx; }
            // Shows the new key's resting color at once; its hover color is applied only on the
            // next mouse enter.
            set
            {
                _backColorEx = value;
                BackColor = _colorDictionary[value].MouseLeaveColor;
            }
        }

        [Browsable(true)]
        [Description("鼠标移上去颜色")]
        public Color BackColorMouseEnter
        {
            get { return _mouseEnterColor; }
            set
            {
                _mouseEnterColor = value;
                // Only the table changes here; BackColor picks up the new color the next time the
                // pointer enters.
                _colorDictionary[ArcButtonBackColor.UserColor].MouseEnterColor = value;
            }
        }

        [Browsable(true)]
        [Description("鼠标离开颜色")]
        public Color BackColorMouseLeave
        {
            get { return _mouseLeaveColor; }
            set
            {
                _mouseLeaveColor = value;
                _colorDictionary[ArcButtonBackColor.UserColor].MouseLeaveColor = value;
                // The new resting color is shown at once only when the button is already in
                // UserColor mode.
                if (_backColorEx == ArcButtonBackColor.UserColor)
                    BackColor = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid so the palette properties are the way to pick colors
        /// there; only the getter is overridden, so assignments still reach the base setter.
        /// </summary>
        [Browsable(false)]
        public override Color BackColor
        {
            get { return base.BackColor; }
        }

        /// <summary>
        /// 禁止焦点框
        /// </summary>
        protected override bool ShowFocusCues => false;

        /// <summary>
        /// 设置按钮是否能用，并切换为蓝色或灰色背景
        /// </summary>
        /// <param name="enable"></param>
        public void SetButtonEnable(Boolean enable)
        {
            // Enabled is set first, then the BackColorEx assignment immediately shows the Blue or
            // Gray resting color.
            Enabled = enable;
            if (enable)
                BackColorEx = ArcButtonBackColor.Blue;
            else
                BackColorEx = ArcButtonBackColor.Gray;
        }
    }
}
