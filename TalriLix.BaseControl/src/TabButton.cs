/*
 * Builds a tab header from a label that fills the control and a 2 px bar along its bottom edge.
 * IsSelected recolours both. Clicks on the label, like PerformClick, raise the control's own
 * Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalriLix.BaseControl
{
    /// <summary>
    /// Tab header: a text label with a colour bar below it that marks the selected tab. Clicking
    /// the label raises the button's Click.
    /// </summary>
    public class TabButton : UserControl
    {
        protected Label lblText;
        protected Panel ColorPanel;
        private bool _isSelected;

        public TabButton()
        {
            this.lblText = new Label();
            this.ColorPanel = new Panel();
            this.SuspendLayout();
            this.lblText.Dock = DockStyle.Fill;
            this.lblText.Name = "lblText";
            this.lblText.Size = new Size(90, 22);
            this.lblText.TextAlign = ContentAlignment.MiddleCenter;
            this.lblText.Cursor = Cursors.Hand;
            // The label covers the control, so without this forwarding a click on the text would
            // not raise the TabButton's Click.
            this.lblText.Click += (sender, args) => { OnClick(args); };
            this.ColorPanel.Dock = DockStyle.Bottom;
            this.ColorPanel.Name = "ColorPanel";
            this.ColorPanel.Size = new Size(90, 2);
            // The bar, added after the label, is docked first, so the filling label takes only the
            // 22 px above it.
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.ColorPanel);
            this.Name = "TabButton";
            this.Size = new Size(90, 24);
            this.ResumeLayout(false);
        }

        [Browsable(true), Description("按钮文本")]
        public string TextLabel
        {
            get { return lblText.Text; }
            set { lblText.Text = value; }
        }

        [Browsable(true), Description("设置按钮是否选中")]
        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                // Only the colours change; nothing here deselects other tabs.
                ColorPanel.BackColor = value ? Color.RoyalBlue : Color.Transparent;
                lblText.ForeColor = value ? Color.RoyalBlue : SystemColors.ControlText;
            }
        }

        public void PerformClick()
        {
            // Raises Click without changing IsSelected.
            OnClick(EventArgs.Empty);
        }
    }
}
