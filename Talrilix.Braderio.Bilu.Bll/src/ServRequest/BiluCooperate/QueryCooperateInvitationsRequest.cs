/*
 * Fetches invitation states for one collaboration. The request sends only xtId; the reply is a
 * list of InvitationsState entries, each pairing a user id and name with a state string.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.BiluCooperate;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 查询询问协同邀请状态的请求
    /// </summary>
    public class QueryCooperateInvitationsRequest : IRequest<ResultResponse<QueryCooperateInvitationsResponse>>
    {
        /// <summary>
        /// 协同id
        /// </summary>
        [JsonProperty("xtId")]
        public string xtId { get; set; }

        public string GetApiName()
        {
            return "getBlxtInvitations";
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// A reply without the invitations key leaves the list null rather than empty under
    /// Newtonsoft's defaults.
    /// </summary>
    public class QueryCooperateInvitationsResponse
    {
        /// <summary>
        /// 邀请状态列表
        /// </summary>
        [JsonProperty("invitations")]
        public List<InvitationsState> invitations { get; set; }
    }
    /// <summary>
    /// state is kept as raw text from the key state; this type does not map it to fixed values.
    /// </summary>
    public class InvitationsState
    {
        /// <summary>
        /// 用户id
        /// </summary>
        [JsonProperty("id")]
        public string id { get; set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        [JsonProperty("xm")]
        public string xm { get; set; }

        /// <summary>
        /// 邀请状态
        /// </summary>
        [JsonProperty("state")]
        public string state { get; set; }
    }
}
