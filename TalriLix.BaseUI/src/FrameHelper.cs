/*
 * Builds the main window's navigation menu as a list of NavMenuInfo entries, and looks up one
 * entry by its key. GetTagFrom rebuilds the whole list through GetMenuInfos on every call, so each
 * lookup returns a new object that is not shared with earlier results. The static fields hold
 * process-wide settings that other code can change.
 */
using TalriLix.BaseBLL;
using System.Collections.Generic;
using TalriLix.BaseUI.Properties;
using TalriLix.BaseUI.StartFroms;

namespace TalriLix.BaseUI
{
    /// <summary>
    /// 和主窗体相关的辅助属性和方法
    /// </summary>
    public static class FrameHelper
    {
        /// <summary>
        /// 是否开启用户信息读取服务
        /// </summary>
        public static bool IsShowUserMes = true;

        public static string DwMsg = "A";

        public static string UserMsg = "B";

        public static List<NavMenuInfo> GetMenuInfos()
        {
            List<NavMenuInfo> menu = new List<NavMenuInfo>();
            // Keys run from 1 to 4. Only this first entry starts selected, and every entry opens
            // StartMainForm.
            menu.Add(
                new NavMenuInfo
                {
                    IndexKey = 1,
                    ShowTitle = "首页",
                    SelectedIamge = Resources.sy_sel,
                    UnSelectedIamge = Resources.sy,
                    IsSelected = true,
                    FormType = typeof(StartMainForm)
                }
            );
            // This entry reuses the home page's selected and unselected images.
            menu.Add(
               new NavMenuInfo
               {
                   IndexKey = 2,
                   ShowTitle = "笔录管理",
                   SelectedIamge = Resources.sy_sel,
                   UnSelectedIamge = Resources.sy,
                   FormType = typeof(StartMainForm)
               }
           );
            menu.Add(
               new NavMenuInfo
               {
                   IndexKey = 3,
                   ShowTitle = "系统管理",
                   SelectedIamge = Resources.xtgl_sel,
                   UnSelectedIamge = Resources.xtgl,
                   FormType = typeof(StartMainForm)
               }
           );
            menu.Add(
                new NavMenuInfo
                {
                    IndexKey = 4,
                    ShowTitle = "联系客服",
                    SelectedIamge = Resources.lxkf_sel,
                    UnSelectedIamge = Resources.lxkf,
                    FormType = typeof(StartMainForm)
                }
            );
            return menu;
        }

        public static NavMenuInfo GetTagFrom(int indexKey)
        {
            var menus = GetMenuInfos();
            // List.Find returns null when no key matches. For example, GetTagFrom(3) yields the
            // third entry, but GetTagFrom(5) yields null, so callers must check the result.
            NavMenuInfo info = menus.Find(x => x.IndexKey == indexKey);
            return info;
        }
    }
}
