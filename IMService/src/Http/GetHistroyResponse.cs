/*
 * Shapes the findHistoryList result. GetHistroyResponse holds one page of HistroyMessageModel
 * records, along with curPage, pageSize and totalSize.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IMService.Model.Http
{
    public class HistroyMessageModel
    {
        [JsonProperty("id")]
        public string id;

        /// <summary>
        /// 聊天信息类型
        /// </summary>
        [JsonProperty("chatType")]
        public string chatType;

        /// <summary>
        /// Unlike CmdType in the socket models, cmd and chatType stay strings here.
        /// </summary>
        [JsonProperty("cmd")]
        public string cmd;
        
        /// <summary>
        /// 消息内容
        /// </summary>
        [JsonProperty("content")]
        public string content;

        /// <summary>
        /// 消息创建时间
        /// </summary>
        [JsonProperty("createTime")]
        public string createTime;

        /// <summary>
        /// Sender and receiver here use fromUid and toUid, where ChatModel uses from and to.
        /// </summary>
        [JsonProperty("fromUid")]
        public string fromUid;

        [JsonProperty("toUid")]
        public string toUid;

        /// <summary>
        /// This reuses the ContentType enum from the outgoing chat model, so received content types
        /// compare directly with ChatModel.msgType.
        /// </summary>
        [JsonProperty("msgType")]
        public ContentType msgType;

        [JsonProperty("fromToMd")]
        public string fromToMd;

        [JsonProperty("groupId")]
        public string groupId;

        /// <summary>
        /// 发送方的昵称
        /// </summary>
        [JsonProperty("nick")]
        public string nick;

        /// <summary>
        /// 发送方的头像
        /// </summary>
        [JsonProperty("avatar")]
        public string avatar;
    }

    /// <summary>
    /// 请求历史消息返回实体类
    /// </summary>
    public class GetHistroyResponse
    {
        /// <summary>
        /// 历史消息列表
        /// </summary>
        [JsonProperty("historyList")]
        public List<HistroyMessageModel> historyList;

        [JsonProperty("curPage")]
        public int curPage;

        [JsonProperty("pageSize")]
        public int pageSize;

        [JsonProperty("totalSize")]
        public int totalSize;
    }
}
