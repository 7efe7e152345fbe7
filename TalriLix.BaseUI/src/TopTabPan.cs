/*
 * Manages a strip of tab buttons inside floutpnl, one per integer key, and swaps the matching
 * BaseForm into the content panel passed to the constructor. ShowForm is the entry point: an
 * unknown key goes through ReflushContainer, which builds the tab via AddItem2MenuPan and then
 * calls UpdateContainer to mark that key as the only selected tab. Each selection stamps the tab
 * with a Clicknumber one above the current maximum, so closing a tab can fall back to the most
 * recently selected remaining one. Clicking or closing a tab raises tabMenuOnClick with an empty
 * data string before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalriLix.BaseUI.NetFrame;

namespace TalriLix.BaseUI
{
    public partial class TopTabPan : UserControl
    {
        /// <summary>
        /// Holds one entry per key; ReflushContainer checks Exists before adding, so keys do not
        /// repeat.
        /// </summary>
        private readonly List<TabMeunInfo> _container = new List<TabMeunInfo>();
        private readonly Panel _pnlContent;
        public delegate void TabMenuOnClick(int key, string data);
        public event TabMenuOnClick tabMenuOnClick;

        public TopTabPan(Panel pnlContent)
        {
            InitializeComponent();
            _pnlContent = pnlContent;
        }

        public void ReflushContainer(int keyWord)  //add or update
        {
            if (_container.Exists(x => x.IndexKey == keyWord))
            {
                UpdateContainer(keyWord);
                return;
            }
            this.AddItem2MenuPan(keyWord);
            this.UpdateContainer(keyWord);
        }

        private void UpdateContainer(int keyWord)
        {
            if (this._container.Count > 0)
            {
                foreach (TabMeunInfo tab in this._container)
                {
                    if (tab.IndexKey == keyWord)
                    {
                        tab.IsSelected = true;
                        tab.TabMenuCtl.MenuSelected(true);
                        // GetMostNumber still sees this tab's old stamp, so with stamps 1 and 3
                        // the selected tab gets 4 even if it held the 3.
                        tab.Clicknumber = this.GetMostNumber() + 1;
                        // A tab whose form was disposed gets a fresh instance of its FormType when
                        // reselected; without a FormType the disposed form is kept.
                        if (tab.TagFrom.IsDisposed && tab.FormType != null)
                        {
                            tab.TagFrom = (BaseForm)Activator.CreateInstance(tab.FormType);
                        }
                    }
                    else
                    {
                        tab.IsSelected = false;
                        tab.TabMenuCtl.MenuSelected(false);
                    }
                }
            }
        }

        /// <summary>
        /// Failures while building the tab or its form are logged and swallowed, and since the Add
        /// is the last step no entry for the key is left in _container.
        /// </summary>
        private void AddItem2MenuPan(int keyWord)
        {
            try
            {
                var tabMenuCtl = new TopTabMenu(FrameHelper.GetTagFrom(keyWord)?.ShowTitle, keyWord != 1);
                tabMenuCtl.MenuClick +=
                    (key, e) =>
                    {
                        tabMenuOnClick?.Invoke(keyWord, string.Empty);
                        this.ShowForm(keyWord);
                    };
                // Closing drops the tab from the strip and the list, then shows the remaining tab
                // with the highest Clicknumber; if none remain nothing further happens.
                tabMenuCtl.CloseClick += (key, e) =>
                    {
                        TabMeunInfo infoOld = this._container.Find(x => x.IndexKey == keyWord);
                        if (infoOld == null)
                            return;
                        floutpnl.Controls.Remove(infoOld.TabMenuCtl);
                        this._container.Remove(infoOld);
                        TabMeunInfo info =
                            this._container.Find(x => x.Clicknumber == GetMostNumber());
                        if (info == null)
                            return;
                        tabMenuOnClick?.Invoke(info.IndexKey, string.Empty);
                        this.ShowForm(info.IndexKey);
                    };
                var item = new TabMeunInfo
                {
                    TabMenuCtl = tabMenuCtl,
                    IndexKey = keyWord,
                    FormType = FrameHelper.GetTagFrom(keyWord)?.FormType
                };
                if (item.FormType != null)
                {
                    item.TagFrom = (BaseForm)Activator.CreateInstance(item.FormType);
                }
                this._container.Add(item);
            }
            catch (Exception ex)
            {
                BaseUtils.Logger.Fatal("方法AddItem2MenuPan添加对应的菜单项：" + ex);
            }
        }

        public void ShowForm(int keyWord) //选中哪一个
        {
            TabMeunInfo info = this._container.Find(x => x.IndexKey == keyWord);
            if (info == null)
            {
                ReflushContainer(keyWord);
                info = this._container.Find(x => x.IndexKey == keyWord);
                // Only a newly created tab has its menu control placed in floutpnl;
                // ReflushContainer itself never touches the strip.
                this.floutpnl.Controls.Add(info.TabMenuCtl);
                // The content panel holds one form at a time: it is cleared, then the tab's form
                // is embedded as a non-top-level child filling the panel.
                this._pnlContent.Controls.Clear();
                info.TagFrom.TopLevel = false;
                info.TagFrom.Dock = DockStyle.Fill;
                this._pnlContent.Controls.Add(info.TagFrom);
                info.TagFrom.Show();
                this._pnlContent.Refresh();
            }
            else
            {
                // Showing the key that is already selected does nothing.
                if (!info.IsSelected)
                {
                    this.ReflushContainer(keyWord);
                    this._pnlContent.Controls.Clear();
                    info.TagFrom.TopLevel = false;
                    info.TagFrom.Dock = DockStyle.Fill;
                    this._pnlContent.Controls.Add(info.TagFrom);
                    info.TagFrom.Show();
                    this._pnlContent.Refresh();
                }
            }
        }

        /// <summary>
        /// Returns the largest Clicknumber in the list, or 0 when the list is empty or no stamp is
        /// positive.
        /// </summary>
        private int GetMostNumber()
        {
            int num = 0;
            foreach (TabMeunInfo item in this._container)
            {
                if (item.Clicknumber <= num)
                    continue;
                num = item.Clicknumber;
            }
            return num;
        }
    }
}
