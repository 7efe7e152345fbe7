/*
 * Restores a deleted record by its id, the counterpart of DeleteBiluDataByIdRequest, with the same
 * biluId key and a bare BaseResponse reply.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore
{
    /// <summary>
    /// 恢复已删除的笔录请求
    /// </summary>
    public class RecoveryBiluDataByIdRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 笔录Id，必填
        /// </summary>
        [JsonProperty("biluId")]
        public string BiluId { get; set; }

        public string GetApiName()
        {
            return "recoverBiluDataById";
        }

        /// <summary>
        /// BiluId is not checked.
        /// </summary>
        public void Validate() { }
    }
}
