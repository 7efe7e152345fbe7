using System;
using System.Drawing;

namespace Talrilix.Model.MessageCenter
{
    /// <summary>
    /// 维护中心公告摘要
    /// </summary>
    public class NoticeBrief
    {
        /// <summary>
        /// Summary row for one notice; IsNew and IsTop hold the icons to show rather than flags.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 公告标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 是否新公告标识
        /// </summary>
        public Image IsNew { get; set; }

        /// <summary>
        /// 是否是置顶公告标识
        /// </summary>
        public Image IsTop { get; set; }

        /// <summary>
        /// 公告发布日期
        /// </summary>
        public string NoticeDate { get; set; }

        /// <summary>
        /// 公告发布日期
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int Index { get; set; }
    }
}
