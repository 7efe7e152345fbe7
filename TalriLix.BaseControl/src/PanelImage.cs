/*
 * A Panel that stretches its BackgroundImage over the whole client area and draws a solid border
 * over it. OnPaint draws the image and then calls base.OnPaint, which raises Paint and so runs
 * Panel_Paint after the image. OnPaintBackground is left empty, so no background color is filled
 * first. Border color and four border widths live in fields that the property setters update
 * before invalidating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TalriLix.BaseControl
{
    /// <summary>
    /// 图层
    /// </summary>
    public class PanelImage : Panel
    {
        public PanelImage()
        {
            Paint += Panel_Paint;
        }

        /// <summary>
        /// Runs from base.OnPaint after the image has been drawn, so the border is painted over the
        /// image's edge.
        /// </summary>
        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, Width, Height); //呈现控件边框矩形区域
            // Keys 1 to 4 of _borderMargin feed DrawBorder's left, top, right and bottom widths in
            // that order.
            ControlPaint.DrawBorder(e.Graphics, rect, BorderColor, _borderMargin[1], ButtonBorderStyle.Solid,
                BorderColor, _borderMargin[2], ButtonBorderStyle.Solid, BorderColor, _borderMargin[3],
                ButtonBorderStyle.Solid, BorderColor, _borderMargin[4], ButtonBorderStyle.Solid);
            DoubleBuffered = true;
        }

        /// <summary>
        /// Transparent by default, so the border stays invisible until a color is assigned.
        /// </summary>
        Color _borderColor = Color.Transparent;

        [Category("外观")]
        [Description("获得或设置控件的边框颜色")]
        [DefaultValue(typeof(Color), "#A7A6AA")]
        public Color BorderColor
        {
            set
            {
                // Unsubscribing first keeps exactly one Panel_Paint subscription from the
                // constructor's attachment.
                Paint -= Panel_Paint;
                Paint += Panel_Paint;
                _borderColor = value; //保存边框颜色
                Invalidate(); //重绘
            }
            get { return _borderColor; }
        }

        readonly Dictionary<int, int> _borderMargin = new Dictionary<int, int>
        {
            {1, 1}, {2, 1}, {3,1}, {4,1}
        };

        [Category("外观")]
        [Description("获得或设置控件的边框大小")]
        [DefaultValue(typeof(int), "0")]
        public string BorderMargin
        {
            get
            {
                return string.Format("{0},{1},{2},{3}", _borderMargin[1], _borderMargin[2], _borderMargin[3], _borderMargin[4]);
            }
            set
            {
                // Exactly four integer parts are required, e.g. "0,3,0,3" gives 3-pixel top and
                // bottom borders only; a wrong count repaints with the old widths, and a
                // non-integer part returns without repainting.
                var itms = value.Split(',');

                if (itms.Length == 4)
                {
                    int itm1;
                    if (!int.TryParse(itms[0], out itm1))
                    {
                        return;
                    }
                    int itm2;
                    if (!int.TryParse(itms[1], out itm2))
                    {
                        return;
                    }
                    int itm3;
                    if (!int.TryParse(itms[2], out itm3))
                    {
                        return;
                    }
                    int itm4;
                    if (!int.TryParse(itms[3], out itm4))
                    {
                        return;
                    }

                    // Clearing and re-adding all four keys only after every part parsed means
                    // Panel_Paint never meets a missing key.
                    _borderMargin.Clear();
                    _borderMargin.Add(1, itm1);
                    _borderMargin.Add(2, itm2);
                    _borderMargin.Add(3, itm3);
                    _borderMargin.Add(4, itm4);
                }


                Paint -= Panel_Paint;
                Paint += Panel_Paint;
                Invalidate();
            }
        }
        /// <summary>
        /// 重绘背景方式
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        /// <summary>
        /// 重绘方式
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            DoubleBuffered = true;
            // Without an image nothing is drawn here, and since OnPaintBackground does nothing the
            // area gets no background fill.
            if (BackgroundImage != null)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;//指定绘制的平滑处理方法
                // The whole source image is scaled to the control size without keeping its aspect
                // ratio; e.g. a 100x50 image on a 200x200 panel is doubled in width and quadrupled
                // in height.
                e.Graphics.DrawImage(BackgroundImage, new Rectangle(0, 0, Width, Height), 0, 0,
                    BackgroundImage.Width, BackgroundImage.Height, GraphicsUnit.Pixel);//绘制图片

            }
            base.OnPaint(e);
        }
        #region Component Designer generated code

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
