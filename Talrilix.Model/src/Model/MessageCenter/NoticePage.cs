/*
 * One page of announcements from the service: the total count as a string, plus the NoticeInfo
 * entries of the current page.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.Model.MessageCenter
{
    /// <summary>
    /// 维护中心公告分页实体
    /// </summary>
    public class NoticePage
    {
        /// <summary>
        /// The list starts empty, not null, so callers can iterate even when the JSON has no
        /// annoucementList key.
        /// </summary>
        public NoticePage()
        {
            AnnounceList = new List<NoticeInfo>();
        }
        /// <summary>
        ///  总记录数
        /// </summary>
        [JsonProperty("totalSize")]
        public string TotalCount { get; set; }


        /// <summary>
        ///  当前页数据
        /// </summary>
        [JsonProperty("annoucementList")]
        public List<NoticeInfo> AnnounceList { get; set; }
    }
}
