/*
 * A Panel that draws a solid one-color border whose four widths come from a comma-separated
 * string. Panel_Paint reads BorderColor and the _borderMargin table on every paint. Both property
 * setters rebind the handler and call Invalidate, so the next paint uses the new values. The
 * constructor turns on double-buffered user painting.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion using

namespace TalriLix.BaseControl
{
    public class PanelEx : Panel
    {
        private IContainer components = null;

        public PanelEx()
        {
            InitializeComponent();
            // These styles send painting to an off-screen buffer inside WM_PAINT, which reduces
            // flicker when the border is redrawn.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            UpdateStyles();
            Paint += Panel_Paint;
        }

        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, Width, Height); //呈现控件边框矩形区域
            // DrawBorder takes left, top, right and bottom in that order, so keys 1 to 4 of
            // _borderMargin are the left, top, right and bottom widths.
            ControlPaint.DrawBorder(e.Graphics, rect, BorderColor, _borderMargin[1], ButtonBorderStyle.Solid,
                BorderColor, _borderMargin[2], ButtonBorderStyle.Solid, BorderColor, _borderMargin[3],
                ButtonBorderStyle.Solid, BorderColor, _borderMargin[4], ButtonBorderStyle.Solid);
            DoubleBuffered = true;
        }

        /// <summary>
        /// Transparent by default, so no border is visible until BorderColor is set, even though
        /// every width starts at 1.
        /// </summary>
        Color _borderColor = Color.Transparent;

        [Category("外观")]
        [Description("获得或设置控件的边框颜色")]
        [DefaultValue(typeof(Color), "#A7A6AA")]
        public Color BorderColor
        {
            set
            {
                // Removing before adding keeps exactly one Panel_Paint subscription, since the
                // constructor already attached it.
                Paint -= Panel_Paint;
                Paint += Panel_Paint;
                _borderColor = value; //保存边框颜色
                Invalidate(); //重绘
            }
            get { return _borderColor; }
        }

        /// <summary>
        /// Keys 1 to 4 must all exist because Panel_Paint and the BorderMargin getter index each of
        /// them; the setter only replaces the table with a complete set.
        /// </summary>
        readonly Dictionary<int, int> _borderMargin = new Dictionary<int, int>
        {
            {1, 1}, {2, 1}, {3, 1}, {4, 1}
        };

        [Category("外观")]
        [Description("获得或设置控件的边框大小")]
        [DefaultValue(typeof(int), "0")]
        public string BorderMargin
        {
            get
            {
                return string.Format("{0},{1},{2},{3}", _borderMargin[1], _borderMargin[2], _borderMargin[3],
                    _borderMargin[4]);
            }
            set
            {
                // Input needs exactly four integer parts; e.g. "2,0,2,0" gives 2-pixel left and
                // right borders and none on top and bottom. A wrong part count leaves the widths
                // unchanged but still repaints; a non-integer part returns before repainting.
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
        /// Disposes the designer container created in InitializeComponent, then the base panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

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
