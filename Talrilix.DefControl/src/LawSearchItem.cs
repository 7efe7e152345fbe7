/*
 * A search-history chip that shows one keyword in a rounded panel with a public close button.
 * SearchKey and MaxChar must be set before Load. Load shows keys longer than MaxChar cut to
 * MaxChar characters plus an ellipsis, with the full key in a hover tooltip.
 */
using System;
using System.Windows.Forms;

namespace Talrilix.DefControl
{
    /// <summary>
    /// 搜索历史
    /// </summary>
    public partial class LawSearchItem : UserControl
    {

        /// <summary>
        /// ID
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string SearchKey { get; set; }

        /// <summary>
        /// 最大显示字符数
        /// </summary>
        public int MaxChar { get;set; }

        private readonly ToolTip toolTip;
        /// <summary>
        /// 新建历史
        /// </summary>
        public LawSearchItem()
        {
            InitializeComponent();

            toolTip = new ToolTip();
        }
        private void LawSearchItem_Load(object sender, EventArgs e)
        {
            // MaxChar defaults to 0, so when it is left unset every non-empty key is shown as the
            // ellipsis alone.
            if (!string.IsNullOrEmpty(SearchKey) && SearchKey.Length > MaxChar)
            {
                // Tag keeps the full key while the label shows the shortened one.
                lblSearchKey.Tag = SearchKey;
                lblSearchKey.Text = SearchKey.Substring(0, MaxChar) + "...";
                lblSearchKey.MouseEnter += (o, args) =>
                {
                    toolTip.SetToolTip(o as Control, SearchKey);
                };
            }
            else
            {
                lblSearchKey.Text = SearchKey;
            }
        }
    }
}
