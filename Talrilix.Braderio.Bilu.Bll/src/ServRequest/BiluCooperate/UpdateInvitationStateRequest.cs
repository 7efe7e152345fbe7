/*
 * Marks an invitation notice with a state string through updateBlxtInvitation. The property id is
 * sent under the key xtId, and the reply is read as QueryNoticeResponse.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 更新消息状态
    /// </summary>
    public class UpdateInvitationStateRequest : IRequest<ResultResponse<QueryNoticeResponse>>
    {
        /// <summary>
        /// 通知的id
        /// </summary>
        [JsonProperty("xtId")]
        public string id { get; set; }

        /// <summary>
        /// 标记（S已读，X拒绝加入）
        /// </summary>
        [JsonProperty("state")]
        public string state { get; set; }

        public string GetApiName()
        {
            return "updateBlxtInvitation";
        }

        public void Validate()
        {

        }

    }
}
