/*
 * Per-tab record that links a TopTabMenu control with the BaseForm it shows and that form's type,
 * plus its key, selection flag and click order.
 */
using System;
using TalriLix.BaseUI.NetFrame;

namespace TalriLix.BaseUI
{
    /// <summary>
    /// 顶部页签项：页签控件与其打开的窗体
    /// </summary>
    public class TabMeunInfo
    {
        public int IndexKey { get; set; }

        public bool IsSelected { get; set; }

        public TopTabMenu TabMenuCtl { get; set; }

        /// <summary>
        /// 点击序号，关闭页签后回到序号最大的页签
        /// </summary>
        public int Clicknumber { get; set; }

        public BaseForm TagFrom { get; set; }

        public Type FormType { get; set; }
    }
}
