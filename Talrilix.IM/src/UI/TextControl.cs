/*
 * Search box made of a borderless text box and a clickable "搜索" label. Clicking the label or
 * pressing Enter raises OnButtonClick with no arguments, so handlers read the query through Text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talrilix.IM.UI
{
    /// <summary>
    /// 搜索框：输入框与搜索按钮，点击按钮或回车触发OnButtonClick
    /// </summary>
    public class TextControl : UserControl
    {
        private readonly TextBox txtInput = new TextBox();

        public event ButtonClickEventHandler OnButtonClick;

        public TextControl()
        {
            Label lblSearch = new Label();
            lblSearch.Text = "搜索";
            lblSearch.Dock = DockStyle.Right;
            lblSearch.Width = 40;
            lblSearch.TextAlign = ContentAlignment.MiddleCenter;
            lblSearch.ForeColor = Color.White;
            lblSearch.Cursor = Cursors.Hand;
            lblSearch.Click += (s, e) => ButtonClick();
            txtInput.BorderStyle = BorderStyle.None;
            txtInput.Location = new Point(6, 8);
            // Placed by hand rather than docked, and anchored left and right so it widens with the
            // control.
            txtInput.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            txtInput.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Stops the Enter key from reaching the text box once it has triggered the
                    // search.
                    e.SuppressKeyPress = true;
                    ButtonClick();
                }
            };
            this.Controls.Add(txtInput);
            this.Controls.Add(lblSearch);
            this.Size = new Size(220, 30);
            // Sized after the label width: 220 − 40 − 10 = 170 pixels.
            txtInput.Width = this.Width - lblSearch.Width - 10;
        }

        /// <summary>
        /// Forwards to the inner text box, so the control's own Text is not used.
        /// </summary>
        public override string Text
        {
            get { return txtInput.Text; }
            set { txtInput.Text = value; }
        }

        public void Clear()
        {
            txtInput.Clear();
        }

        private void ButtonClick()
        {
            // Does nothing when no handler is subscribed.
            if (OnButtonClick != null)
            {
                OnButtonClick();
            }
        }
    }
}
