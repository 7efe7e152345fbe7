/*
 * Builds a vertical navigation panel: a flow layout holding one LeftNavMenu per supplied
 * NavMenuInfo, above a footer that shows user and unit text from FrameHelper. Each menu is named
 * after its IndexKey, and that name links a click to the selection. A menu click reaches
 * Menu_OnNavBtnClick, which highlights that menu through NavBtnClick and then raises
 * NavigationClickEvent with the key. Hosts can call NavBtnClick directly to move the highlight
 * without raising the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using TalriLix.BaseControl;

namespace TalriLix.BaseUI
{
    public sealed partial class LeftNavPan : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The handler receives the clicked menu's IndexKey, and this class always passes null as
        /// data.
        /// </summary>
        public delegate void NavigationClickHandle(int key,string data);
        public LeftNavPan(List<NavMenuInfo> menuItemInfos)
        {
            InitializeComponent();
            // The footer is laid out before the menus are added. A null list throws when AddMenu
            // reads its Count.
            SetUserAndDept();
            AddMenu(menuItemInfos);
        }

        public event NavigationClickHandle NavigationClickEvent;

        private void AddMenu(List<NavMenuInfo> menuItemInfos)
        {
            // An empty list leaves any existing menus in place instead of clearing them.
            if (menuItemInfos.Count < 1)
            {
                return;
            }
            floutLeft.Controls.Clear();
            foreach (NavMenuInfo item in menuItemInfos)
            {
                LeftNavMenu menu = new LeftNavMenu();
                // The name holds the key as text, and NavBtnClick compares against it. Two items
                // with the same IndexKey would be selected together.
                menu.Name = item.IndexKey.ToString();
                menu.MenuText = item.ShowTitle;
                menu.SelectedIamge = item.SelectedIamge;
                menu.UnSelectedIamge = item.UnSelectedIamge;
                menu.SelectedForeColor = Color.White;
                menu.UnSelectedForeColor = Color.White;
                menu.UnSelectedBackColor = System.Drawing.Color.Transparent;
                menu.SelectedBackColor = Color.FromArgb(53, 76, 105);
                menu.MenuHeight = 36;
                menu.LeftPadding = 30;
                // Selected is assigned after all the appearance setters, because each of those
                // repaints at once and the last one would otherwise decide the initial look.
                menu.Selected = item.IsSelected;
                menu.OnNavBtnClick += Menu_OnNavBtnClick;
                menu.MenuInfo = item;
                floutLeft.Controls.Add(menu);
            }
        }

        private void Menu_OnNavBtnClick(object sender, EventArgs e)
        {
            LeftNavMenu selectedMenu = (LeftNavMenu)sender;
            // Items without MenuInfo are ignored. The cast holds because LeftNavMenu raises its
            // event with itself as sender.
            if (selectedMenu.MenuInfo == null) {
                return;
            }
            // The selection is updated before listeners are notified, so a handler sees the new
            // highlight.
            NavBtnClick(selectedMenu.MenuInfo.IndexKey);
            NavigationClickEvent?.Invoke(selectedMenu.MenuInfo.IndexKey,null);
        }

        public void NavBtnClick(int indexKey)
        {
            foreach (var item in floutLeft.Controls)
            {
                LeftNavMenu menu = item as LeftNavMenu;
                // Controls that are not a LeftNavMenu are skipped, and an unknown key leaves every
                // menu unselected.
                if (menu != null && menu.Name==indexKey.ToString()) 
                {
                    menu.Selected = true;
                }
                else if (menu != null)
                {
                    menu.Selected = false;
                }
            }
        }

        private void SetUserAndDept()
        {
            // When user info is hidden, the whole footer is hidden and the labels keep their
            // designer text.
            if (!FrameHelper.IsShowUserMes)
            {
                pnlBottom.Visible = false;
                return;
            }

            lbluser.Text = "用户：" + FrameHelper.UserMsg;
            lbldw.Text = "单位：" + FrameHelper.DwMsg;

            // Each label is 135 wide and 17 high. A label whose one-line text is wider grows to 34
            // high, which gives room for a second line. The footer height follows: 60 when both
            // fit, 74 when one overflows and 90 when both do.
            if (lbluser.PreferredWidth > lbluser.Size.Width)//如果显示不下
            {
                if (lbldw.PreferredWidth > lbldw.Size.Width)
                {
                    pnlBottom.Size = new System.Drawing.Size(180, 90);
                    lbluser.Size = new System.Drawing.Size(lbluser.Size.Width, 34);
                    lbluser.Location = new System.Drawing.Point(lbluser.Location.X, 6);

                    lbldw.Size = new System.Drawing.Size(lbldw.Size.Width, 34);
                    lbldw.Location = new System.Drawing.Point(lbldw.Location.X, 8 + lbluser.Size.Height);
                }
                else
                {
                    pnlBottom.Size = new System.Drawing.Size(180, 74);
                    lbluser.Size = new System.Drawing.Size(lbluser.Size.Width, 34);
                    lbluser.Location = new System.Drawing.Point(lbluser.Location.X, 6);

                    lbldw.Size = new System.Drawing.Size(lbldw.Size.Width, 17);
                    // The unit label starts at 8 plus the user label's height, 2 pixels below the
                    // user label at y 6. Here that is y 42, ending at 59 inside the 74-high
                    // footer.
                    lbldw.Location = new System.Drawing.Point(lbldw.Location.X, 8 + lbluser.Size.Height);
                }
            }
            else
            {
                if (lbldw.PreferredWidth > lbldw.Size.Width)
                {
                    pnlBottom.Size = new System.Drawing.Size(180, 74);
                    lbluser.Size = new System.Drawing.Size(lbluser.Size.Width, 17);
                    lbluser.Location = new System.Drawing.Point(lbluser.Location.X, 6);

                    lbldw.Size = new System.Drawing.Size(lbldw.Size.Width, 34);
                    lbldw.Location = new System.Drawing.Point(lbldw.Location.X, 8 + lbluser.Size.Height);
                }
                else
                {
                    // When both labels fit, the unit label sits at y 25 and ends at 42, inside a
                    // 60-high footer.
                    pnlBottom.Size = new System.Drawing.Size(180, 60);
                    lbluser.Size = new System.Drawing.Size(lbluser.Size.Width, 17);
                    lbluser.Location = new System.Drawing.Point(lbluser.Location.X, 6);

                    lbldw.Size = new System.Drawing.Size(lbldw.Size.Width, 17);
                    lbldw.Location = new System.Drawing.Point(lbldw.Location.X, 8 + lbluser.Size.Height);
                }
            }
        }
    }
}
