using Newtonsoft.Json;

namespace IMService.Model.Http
{
    /// <summary>
    /// Paged history query. chatType is sent as its number, and it stays UNKNOW if unset. Validate
    /// checks nothing, so curPage and pageSize go out as 0 when left unset.
    /// </summary>
    public class GetHistoryMessageRequest : IRequest<ResultResponse<GetHistroyResponse>>
    {
        /// <summary>
        /// 聊天类型
        /// PUBLIC
        /// PRIVATE
        /// </summary>
        [JsonProperty("chatType")]
        public ChatType chatType;

        /// <summary>
        /// 群组ID
        /// </summary>
        [JsonProperty("groupId")]
        public string groupId;

        /// <summary>
        /// 查询的用户ID
        /// </summary>
        [JsonProperty("toUserId")]
        public string toUserId;

        /// <summary>
        /// 获取历史消息的当前页
        /// </summary>
        [JsonProperty("curPage")]
        public int curPage;

        /// <summary>
        /// 页大小
        /// (一般设为20)
        /// </summary>
        [JsonProperty("pageSize")]
        public int pageSize;

        /// <summary>
        /// 排序
        /// DESC、ASC
        /// </summary>
        [JsonProperty("orderType")]
        public string orderType;

        public string GetApiName()
        {
            return "findHistoryList";
        }

        public void Validate()
        {

        }
    }
}
