/*
 * Deletes an inquiry collaboration identified by id, with a guard that rejects a missing id.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 删除询问协同的请求
    /// </summary>
    public class DeleteCooperateRequest : IRequest<ResultResponse<Dictionary<string, string>>>
    {
        /// <summary>
        /// 要删除协同的id
        /// </summary>
        [JsonProperty("id")]
        public string id { get; set; }

        public string GetApiName()
        {
            return "removeBlxt";
        }

        public void Validate()
        {
            // string.IsNullOrEmpty treats null and "" alike, so both raise TalrilixException
            // carrying only a message; whitespace-only ids still pass.
            if (string.IsNullOrEmpty(id))
            {
                throw new TalrilixException("协同id不可为空");
            }
        }
    }
}
