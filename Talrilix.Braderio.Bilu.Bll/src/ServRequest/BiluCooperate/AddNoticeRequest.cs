/*
 * Publishes a text notice to an inquiry collaboration; the C# property id goes out under the JSON
 * key xtId, so the collaboration id, not a notice id, belongs there.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.BiluCooperate;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 添加询问通知
    /// </summary>
    public class AddNoticeRequest : IRequest<ResultResponse<Dictionary<string,string>>>
    {
        /// <summary>
        /// 询问协同id
        /// </summary>
        [JsonProperty("xtId")]
        public string id { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        [JsonProperty("content")]
        public string content { get; set; }

        public string GetApiName()
        {
            return "publishXtNotice";
        }

        /// <summary>
        /// No checks: empty or null content is sent as is.
        /// </summary>
        public void Validate()
        {
        }
    }
}
