/*
 * A question-mark icon with a text label. Text over 60 characters is shortened to 60 plus an
 * ellipsis. The full text, broken into lines, appears in a balloon tooltip on hover.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talrilix.DefControl
{
    /// <summary>
    /// UI提示问题组件
    /// </summary>
    public partial class QuestionLabel : UserControl
    {
        private readonly ToolTip toolTip = new ToolTip() { IsBalloon = true };
        private EventHandler tipHandler;

        public QuestionLabel()
        {
            InitializeComponent();
            // The tooltip is not in a component container, so it is disposed here with the
            // control.
            this.Disposed += (object sender, EventArgs e) => toolTip.Dispose();
        }

        [Description("问题内容")]
        [DefaultValue(typeof(string), "问题内容")]
        public string QuestionText
        {
            set
            {
                // Removing the previous handler and tooltip stops handlers from stacking and old
                // text from showing after the text changes.
                lblContent.MouseEnter -= tipHandler;
                toolTip.SetToolTip(lblContent, null);
                // A null value throws here.
                if (value.Length > 60)
                {
                    lblContent.Text = value.Substring(0, 60) + "...";
                    var tipText = value;
                    for (int i = 1; i <= (value.Length / 60); i++)
                    {
                        // Each pass inserts a line break, with the offset adding one per earlier
                        // pass. For a 130-character value the breaks fall before original
                        // characters 60 and 119, giving lines of 60, 59 and 11 characters.
                        tipText = tipText.Insert(((i * 60) + i - 1), "\r\n");
                    }
                    tipHandler = (object sender,EventArgs e) =>
                    {
                        toolTip.SetToolTip(lblContent, tipText);
                    };
                    lblContent.MouseEnter += tipHandler;
                }
                else
                {
                    lblContent.Text = value;
                }
                // Tag holds the full text; the getter below returns the shown, possibly shortened,
                // text.
                lblContent.Tag = value;
                this.Invalidate();
            }
            get
            {
                return lblContent.Text;
            }
        }

    }
}
