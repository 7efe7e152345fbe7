// Stand-in for DevComponents.DotNetBar.Controls.TextBoxX: a plain TextBox that shows WatermarkText
// (in WatermarkColor) while it is empty and not focused, and takes FocusHighlightColor as its back
// colour while it has the focus.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        private readonly Label _watermark;
        private Color _backColor;
        private bool _focused;

        public TextBoxX()
        {
            _watermark = new Label
            {
                AutoSize = false,
                Dock = DockStyle.Fill,
                BackColor = Color.Transparent,
                ForeColor = SystemColors.GrayText,
                TextAlign = ContentAlignment.MiddleLeft,
                Cursor = Cursors.IBeam
            };
            _watermark.Click += (s, e) => Focus();
            Controls.Add(_watermark);
            _backColor = BackColor;
        }

        /// <summary>
        /// Kept but never drawn here, while DotNetBar's TextBoxX paints its border from this style.
        /// </summary>
        public ElementStyle Border { get; } = new ElementStyle();

        /// <summary>
        /// Applied whenever it is not empty here, while DotNetBar uses it only when
        /// FocusHighlightEnabled is set.
        /// </summary>
        public Color FocusHighlightColor { get; set; } = Color.Empty;

        public string WatermarkText
        {
            get { return _watermark.Text; }
            set
            {
                _watermark.Text = value;
                UpdateWatermark();
            }
        }

        public Color WatermarkColor
        {
            get { return _watermark.ForeColor; }
            set { _watermark.ForeColor = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateWatermark();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            _watermark.Font = Font;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _focused = true;
            if (!FocusHighlightColor.IsEmpty)
            {
                _backColor = BackColor;
                BackColor = FocusHighlightColor;
            }
            UpdateWatermark();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            _focused = false;
            if (!FocusHighlightColor.IsEmpty)
            {
                BackColor = _backColor;
            }
            UpdateWatermark();
        }

        private void UpdateWatermark()
        {
            _watermark.Visible = !_focused && string.IsNullOrEmpty(Text);
        }
    }
}
