/*
 * Asks for the online state of the people in the collaboration whose id is sent as xtId.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 获取用户在线情况请求
    /// </summary>
    public class QueryOnlineStateRequest : IRequest<ResultResponse<QueryOnlineStateResponse>>
    {
        /// <summary>
        ///协同id
        /// </summary>
        [JsonProperty("xtId")]
        public string xtId { get; set; }

        public string GetApiName()
        {
            return "getBlxtRyOnline";
        }

        /// <summary>
        /// xtId is not checked.
        /// </summary>
        public void Validate()
        {
        }
    }
}
