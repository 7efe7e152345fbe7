using System;
using System.Drawing;

namespace TalriLix.BaseUI
{
    /// <summary>
    /// 左侧导航菜单项
    /// </summary>
    public class NavMenuInfo
    {
        /// <summary>
        /// 菜单键值（唯一）
        /// </summary>
        public int IndexKey { get; set; }

        /// <summary>
        /// 显示标题
        /// </summary>
        public string ShowTitle { get; set; }

        public Image SelectedIamge { get; set; }

        public Image UnSelectedIamge { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// 点击后打开的窗体类型（NetFrame.BaseForm 的子类）
        /// </summary>
        public Type FormType { get; set; }
    }
}
