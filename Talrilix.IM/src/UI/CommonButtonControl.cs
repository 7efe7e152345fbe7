/*
 * A clickable colored box with a centered text label that raises OnButtonClick when clicked while
 * enabled. Clicks on the label and on the control both reach the same handler, and the hover
 * colors change only while ButtonEnable is true.
 */
using IMService.Model;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrilix.IM.UI
{
    /// <summary>
    /// 通用按钮
    /// </summary>
    public partial class CommonButtonControl : UserControl
    {
        public CommonButtonControl()
        {
            InitializeComponent();
        }

        public bool ButtonEnable {
            get { return buttonEnable; }
            set {
                // The flag must be stored before SetButtonEnable runs, because that method reads
                // ButtonEnable to choose the cursor and the color.
                buttonEnable = value;

                SetButtonEnable();
            }
        }
        public string ButtonName {
            get { return this.lblText.Text; }
            set { this.lblText.Text = value;

                // The label auto-sizes, so new text changes its width; calling the resize handler
                // with null arguments re-centers the label at once.
                CommonButtonControl_Resize(null, null);
            }
        }

        public event ButtonClickEventHandler OnButtonClick;

        /// <summary>
        /// 按钮是否可用
        /// </summary>
        private bool buttonEnable = true;

        private void SetButtonEnable()
        {
            if (ButtonEnable)
            {
                this.Cursor = Cursors.Hand;
                this.BackColor = Color.FromArgb(66, 134, 245);
            }
            else
            {
                this.Cursor = Cursors.Default;
                this.BackColor = Color.FromArgb(132, 180, 220);
            }
        }

        /// <summary>
        /// Centers the label inside the control: with the designer's 45x30 control and 37x20 label,
        /// left = (45-37)/2 = 4 and top = (30-20)/2 = 5.
        /// </summary>
        private void CommonButtonControl_Resize(object sender, EventArgs e)
        {
            var y = (this.Width - lblText.Width) / 2;
            var x = (this.Height - lblText.Height) / 2;
            lblText.Location = new Point(y, x);
        }

        private void CommonButtonControl_Click(object sender, EventArgs e)
        {
            // While the button is disabled, clicks are swallowed and the event is not raised.
            if (OnButtonClick != null && ButtonEnable)
            {
                OnButtonClick();
            }
        }

        private void CommonButtonControl_MouseEnter(object sender, EventArgs e)
        {
            if (ButtonEnable)
            {
                this.Cursor = Cursors.Hand;
                this.BackColor = Color.FromArgb(90,148,245);
            }
        }

        private void CommonButtonControl_MouseLeave(object sender, EventArgs e)
        {
            if (ButtonEnable)
            {
                this.Cursor = Cursors.Default;
                this.BackColor = Color.FromArgb(66, 134, 245);
            }
        }
    }
}
