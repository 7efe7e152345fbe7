/*
 * Builds a text pager from the designer layout and a PageManager, which gets the prompt label, the
 * four navigation labels, the page-number text box and the go button. The text box is guarded
 * twice: KeyPress filters typed characters, and TextChanged clamps whatever text results,
 * including pasted text that skips KeyPress. Each label gets a StatusDic callback, keyed by its
 * Name, that switches its fore colour, and a resize handler pins the label group right and the
 * prompt left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalriLix.BaseControl
{
    public partial class PageCurrencyControl : UserControl
    {
        public PageManager PageManager;
        public PageCurrencyControl()
        {
            InitializeComponent();
            this.ClientSizeChanged += SizeChange;
            _numPageText.KeyPress += NumKeyPress;
            _numPageText.TextChanged += NumTextChanged;
            PageManager = new PageManager(this, _promptLabel, _firstPageLabel, _prePageLabel, _nextPageLabel, _lastPageLabel, _numPageText, _goPageButton);
            // A true argument selects the RGB (46, 93, 161) colour and false selects
            // SystemColors.ControlText, matching SetControlForeColor's parameter order.
            PageManager.StatusDic.Add(_firstPageLabel.Name, (e) => { SetControlForeColor(_firstPageLabel, e, Color.FromArgb(46, 93, 161),SystemColors.ControlText); });
            PageManager.StatusDic.Add(_prePageLabel.Name, (e) => { SetControlForeColor(_prePageLabel, e, Color.FromArgb(46, 93, 161), SystemColors.ControlText); });
            PageManager.StatusDic.Add(_nextPageLabel.Name, (e) => { SetControlForeColor(_nextPageLabel, e, Color.FromArgb(46, 93, 161), SystemColors.ControlText); });
            PageManager.StatusDic.Add(_lastPageLabel.Name, (e) => { SetControlForeColor(_lastPageLabel, e, Color.FromArgb(46,93,161), SystemColors.ControlText); });
        }

       //文本框变动事件
        private void NumTextChanged(object sender, EventArgs e)
        {
            int result = 0;
            // Empty or unparsable text is left alone; 0 becomes 1 when there are pages, and anything
            // above PageCount is cut to PageCount.
            if (int.TryParse(_numPageText.Text, out result))
            {
                if (result == 0 && PageManager.PageLogic.PageCount > 0)
                {
                    // Assigning Text raises TextChanged again, and the new value then passes both
                    // checks. With PageCount 0, "0" stays, because 0 > 0 is false.
                    _numPageText.Text = "1";
                }
                if (result > PageManager.PageLogic.PageCount)
                {
                    // For example, typing 9 with PageCount 5 rewrites the text to "5". A digit run
                    // too long for int fails TryParse and is kept unchanged.
                    _numPageText.Text = PageManager.PageLogic.PageCount.ToString();
                }
            }
        }

        private void NumKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only backspace (char 8) and characters for which char.IsDigit is true get through; a
            // minus sign is blocked, but pasted text is not filtered here.
            if ((e.KeyChar != (char)8) && (!char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        private void SizeChange(object sender, EventArgs e)
        {
            // The group is placed flush right and centred vertically, and integer division drops
            // an odd leftover pixel.
            int widthdiff = this.Width - _rightGroupPanel.Width;
            int heightdiff = (this.Height - _rightGroupPanel.Height) / 2;
            _rightGroupPanel.Location = new Point(widthdiff, heightdiff);

            heightdiff = (this.Height - _promptLabel.Height) / 2;
            _promptLabel.Location = new Point(0, heightdiff);
        }

        /// <summary>
        /// The true colour comes first in the parameter list, so a caller that swaps the arguments
        /// inverts both states.
        /// </summary>
        private void SetControlForeColor(Control control, bool enable, Color trueColor,Color falseColor)
        {
            if (enable)
            {
                control.ForeColor = trueColor;
            }
            else
            {
                control.ForeColor = falseColor;
            }
        }
    }
}
