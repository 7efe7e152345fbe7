using Newtonsoft.Json;
using System;

namespace Talrilix.Model.MessageCenter
{
    /// <summary>
    /// 公告实体
    /// </summary>
    public class NoticeInfo
    {
        /// <summary>
        /// 公告序号
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// 公告发布时间
        /// </summary>
        [JsonProperty("publishTime")]
        public DateTime NoticeTime { get; set; }

        /// <summary>
        /// 公告标题
        /// </summary>
        [JsonProperty("title")]
        public string NoticeTitle { get; set; }

        /// <summary>
        /// 公告内容
        /// </summary>
        [JsonProperty("content")]
        public string NoticeDetail { get; set; }

        /// <summary>
        /// 是否是新公告 0否 1是
        /// </summary>
        [JsonProperty("isNew")]
        public string IsNew { get; set; }

        /// <summary>
        /// 是否阅读 0否 1是
        /// </summary>
        [JsonProperty("read")]
        public string HasClick { get; set; }
        /// <summary>
        /// The JSON name uses a capital C, unlike the camel-case names around it.
        /// </summary>
        [JsonProperty("ClickCount")]
        public string ClickCount { get; set; }

        /// <summary>
        /// 是否是置顶公告 0否 1是
        /// </summary>
        [JsonProperty("IsTop")]
        public string IsTop { get; set; }
    }
}
