/*
 * Asks the service to validate access to the collaboration whose id is sent as xtId; the outcome
 * arrives as a string dictionary.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.BiluCooperate;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 账户有效性校验请求
    /// </summary>
    public class QueryCooperateAuthRequest : IRequest<ResultResponse<Dictionary<string, string>>>
    {
        /// <summary>
        /// id
        /// </summary>
        [JsonProperty("xtId")]
        public string xtId { get; set; }

        public string GetApiName()
        {
            return "validBlxtAuth";
        }

        /// <summary>
        /// A null xtId is not rejected here.
        /// </summary>
        public void Validate()
        {
        }
    }
}
