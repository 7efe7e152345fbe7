/*
 * Holds the answer to a join-group audit request; the constructor fixes cmd to
 * ApprovalJoinGroupReq, and userId, auditId and result serialize under their own JSON names.
 */
using Newtonsoft.Json;

namespace IMService.Model
{
    /// <summary>
    /// 加群审核：被邀请的用户对加群审核请求（auditId）的答复，result 为 yes 或 no
    /// </summary>
    public class ApprovalJoinGroupModel : IMGroupOperateModel
    {
        [JsonProperty("userId")]
        public string userId;

        [JsonProperty("auditId")]
        public string auditId;

        [JsonProperty("result")]
        public string result;

        public ApprovalJoinGroupModel() : base()
        {
            cmd = CmdType.ApprovalJoinGroupReq;
        }
    }
}
