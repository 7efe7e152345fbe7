/*
 * A Label that creates a ColorLabelExtension for itself at construction. Through ColorEx, callers
 * reach the extension, which colors ranges of the text by adding an overlay child label.
 */
using System.Windows.Forms;

namespace Talrilix.DefControl
{
    public class ColorLabel : System.Windows.Forms.Label
    {
        private ColorLabelExtension m_colorEx;

        private System.ComponentModel.IContainer components = null;

        public ColorLabel()
        {
            m_colorEx = new ColorLabelExtension(this);
        }

        public ColorLabelExtension ColorEx
        {
            get { return m_colorEx; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
