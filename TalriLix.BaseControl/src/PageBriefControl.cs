/*
 * Builds a compact pager from the designer layout and a PageManager, which gets the prompt label
 * and the four navigation panels but null for the page-number box and go button. Each panel gets a
 * StatusDic callback, keyed by its Name, that swaps its background bitmap, and a resize handler
 * pins the panel group right and the label left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalriLix.BaseControl
{
    public partial class PageBriefControl : UserControl
    {
        public PageManager PageManager;
        public PageBriefControl()
        {
            InitializeComponent();
            this.ClientSizeChanged += SizeChange;
            PageManager = new PageManager(this, _promptLabel, _firstPagePanel, _prePagePanel, _nextPagePanel, _lastPagePanel, null, null);
            // Each callback uses the bitmap set in the designer for the false case, the one the
            // panels show while they start disabled.
            PageManager.StatusDic.Add(_firstPagePanel.Name, (e) => { SetControlBitmap(_firstPagePanel, e, Properties.Resources.dfirst, Properties.Resources.first1); });
            PageManager.StatusDic.Add(_prePagePanel.Name, (e) => { SetControlBitmap(_prePagePanel, e, Properties.Resources.dprev, Properties.Resources.prev); });
            PageManager.StatusDic.Add(_nextPagePanel.Name, (e) => { SetControlBitmap(_nextPagePanel, e, Properties.Resources.dnext, Properties.Resources.next); });
            PageManager.StatusDic.Add(_lastPagePanel.Name, (e) => { SetControlBitmap(_lastPagePanel, e, Properties.Resources.dlast, Properties.Resources.last); });
        }

        private void SizeChange(object sender, EventArgs e)
        {
            // For example, a width of 250 and a group width of 105 give x = 145. A control
            // narrower than the group gives a negative x.
            int widthdiff = this.Width - _rightGroupPanel.Width;
            int heightdiff = (this.Height - _rightGroupPanel.Height) / 2;
            _rightGroupPanel.Location = new Point(widthdiff, heightdiff);

            heightdiff = (this.Height - _promptLabel.Height) / 2;
            _promptLabel.Location = new Point(0, heightdiff);
        }

        private void SetControlBitmap(Control control, bool enable, Bitmap falseBitmap, Bitmap trueBitmap)
        {
            if (enable)
            {
                control.BackgroundImage = trueBitmap;
            }
            else
            {
                control.BackgroundImage = falseBitmap;
            }
        }

    }
}
