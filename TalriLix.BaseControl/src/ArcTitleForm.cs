/*
 * Draws its own title bar and a one-pixel border on a borderless form, and handles the window
 * buttons and dragging. The constructor builds a hidden title label and four buttons and wires
 * their clicks to closing or to changing WindowState. LayoutTitleButtons shows and places the
 * buttons whenever a visibility property, the size or the window state changes. Dragging is done
 * by hand: a left press in the title bar records the point, each move shifts Location by the
 * offset from it, and release stops it. The label's mouse events are relayed so pressing on the
 * text drags too.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalriLix.BaseControl
{
    /// <summary>
    /// Borderless form with its own title bar (27 px plus a 1 px border, so children sit from
    /// (1,28)): title text on the left, minimize, maximize/restore and close buttons on the right.
    /// The form is dragged by its title bar.
    /// </summary>
    public class ArcTitleForm : Form
    {
        /// <summary>
        /// Height of the painted title bar and of the top padding, so docked children start below
        /// it; buttons are centred vertically in it.
        /// </summary>
        private const int TitleHeight = 28;
        private static readonly Color TitleColor = Color.FromArgb(46, 93, 161);

        protected Label TitleLabel;
        private readonly TalriLix.BaseControl.CloseButton _btnClose;
        private readonly TalriLix.BaseControl.MaximizeButton _btnMax;
        private readonly NomalButton _btnNomal;
        private readonly TalriLix.BaseControl.MinimizeButton _btnMin;
        private bool _closeButton = true;
        private bool _maximizeButton = true;
        private bool _minimizeButton = true;
        /// <summary>
        /// Press point in client coordinates; while the window follows the cursor, the cursor stays
        /// near this point.
        /// </summary>
        private Point _dragStart;
        private bool _dragging;

        public ArcTitleForm()
        {
            this.TitleLabel = new Label();
            this._btnClose = new TalriLix.BaseControl.CloseButton();
            this._btnMax = new TalriLix.BaseControl.MaximizeButton();
            this._btnNomal = new NomalButton();
            this._btnMin = new TalriLix.BaseControl.MinimizeButton();
            this.SuspendLayout();
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.BackColor = TitleColor;
            this.TitleLabel.ForeColor = Color.White;
            this.TitleLabel.Location = new Point(8, 7);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Visible = false;
            // Relaying through the form's own handlers lets a press on the title text start a
            // drag, since the label would otherwise take those events.
            this.TitleLabel.MouseDown += (sender, args) => { OnMouseDown(Relay(args)); };
            this.TitleLabel.MouseMove += (sender, args) => { OnMouseMove(Relay(args)); };
            this.TitleLabel.MouseUp += (sender, args) => { OnMouseUp(Relay(args)); };
            this._btnClose.Name = "btnTitleClose";
            this._btnClose.Click += (sender, args) => { Close(); };
            this._btnMax.Name = "btnTitleMax";
            // Buttons are laid out again after the state change so the restore button replaces the
            // maximize button.
            this._btnMax.Click += (sender, args) => { WindowState = FormWindowState.Maximized; LayoutTitleButtons(); };
            this._btnNomal.Name = "btnTitleNomal";
            this._btnNomal.Click += (sender, args) => { WindowState = FormWindowState.Normal; LayoutTitleButtons(); };
            this._btnMin.Name = "btnTitleMin";
            this._btnMin.Click += (sender, args) => { WindowState = FormWindowState.Minimized; };
            this.FormBorderStyle = FormBorderStyle.None;
            // The 1 px left, right and bottom padding keeps docked children off the drawn border;
            // the top leaves room for the title bar.
            this.Padding = new Padding(1, TitleHeight, 1, 1);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this._btnMin);
            this.Controls.Add(this._btnNomal);
            this.Controls.Add(this._btnMax);
            this.Controls.Add(this._btnClose);
            this.ResumeLayout(false);
            // Runs with the default ClientSize; OnSizeChanged repeats the layout once the real
            // size is set.
            LayoutTitleButtons();
        }

        [Browsable(true), DefaultValue(true), Description("是否显示关闭按钮")]
        public bool CloseButton
        {
            get { return _closeButton; }
            set { _closeButton = value; LayoutTitleButtons(); }
        }

        [Browsable(true), DefaultValue(true), Description("是否显示最大化按钮")]
        public bool MaximizeButton
        {
            get { return _maximizeButton; }
            set { _maximizeButton = value; LayoutTitleButtons(); }
        }

        [Browsable(true), DefaultValue(true), Description("是否显示最小化按钮")]
        public bool MinimizeButton
        {
            get { return _minimizeButton; }
            set { _minimizeButton = value; LayoutTitleButtons(); }
        }

        [Browsable(true), DefaultValue(false), Description("是否显示标题文字")]
        public bool TitleTextVisible
        {
            get { return TitleLabel.Visible; }
            set { TitleLabel.Visible = value; }
        }

        /// <summary>
        /// Places the shown buttons from the right edge of the title bar leftwards: close,
        /// maximize (or restore while maximized), minimize.
        /// </summary>
        private void LayoutTitleButtons()
        {
            bool maximized = WindowState == FormWindowState.Maximized;
            int x = ClientSize.Width - 3;
            // Entries of shown match buttons by index: maximize and restore are never both true,
            // the current state picks one, and both hide when MaximizeButton is false.
            var shown = new[] { _closeButton, _maximizeButton && !maximized, _maximizeButton && maximized, _minimizeButton };
            var buttons = new Control[] { _btnClose, _btnMax, _btnNomal, _btnMin };
            for (int i = 0; i < buttons.Length; i++)
            {
                Control button = buttons[i];
                button.Visible = shown[i];
                if (!shown[i])
                    continue;
                // Each shown button's right edge sits at x, followed by a 2 px gap; for width 400
                // and a 30×22 close button, close lands at (367, 3) and the next button ends at
                // 365.
                x -= button.Width;
                button.Location = new Point(x, (TitleHeight - button.Height) / 2);
                x -= 2;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutTitleButtons();
            // Repaints so the title bar and border are drawn out to the new edges.
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            TitleLabel.Text = Text;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var brush = new SolidBrush(TitleColor))
            {
                e.Graphics.FillRectangle(brush, 0, 0, ClientSize.Width, TitleHeight);
            }
            using (var pen = new Pen(TitleColor))
            {
                // Width-1 and Height-1 are used because DrawRectangle covers one pixel more than
                // its size, which would put the right and bottom edges outside the client area.
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a left press in the top 28 px of a window in Normal state starts a drag, so a
            // maximized window cannot be moved this way.
            if (e.Button == MouseButtons.Left && e.Y < TitleHeight && WindowState == FormWindowState.Normal)
            {
                _dragging = true;
                _dragStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The form moves by the cursor's offset from the press point; a press at (50,10) then
            // a move to (55,12) shifts the form by (5,2), leaving the cursor back near (50,10).
            if (_dragging)
                Location = new Point(Location.X + e.X - _dragStart.X, Location.Y + e.Y - _dragStart.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragging = false;
        }

        /// <summary>
        /// Mouse events of the title label in form coordinates.
        /// </summary>
        private MouseEventArgs Relay(MouseEventArgs e)
        {
            // Adds the label's position to turn label coordinates into form coordinates; with the
            // label at (8,7), the point (3,4) becomes (11,11), under TitleHeight, so the drag
            // check accepts it.
            return new MouseEventArgs(e.Button, e.Clicks, e.X + TitleLabel.Left, e.Y + TitleLabel.Top, e.Delta);
        }
    }
}
