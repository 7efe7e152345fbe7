/*
 * Describes a request that sends one id, under the JSON key id, to the deleteWSDataById service
 * and expects a result wrapping a string-to-string dictionary.
 */
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Talrilix.braderio.Model.Common.Core;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.WenShuModule
{
    public class DeleteWSRequest : IRequest<ResultResponse<Dictionary<string, string>>>
    {
        [JsonProperty("id")]
        public string Wsid { get; set; }

        public string GetApiName()
        {
            return "deleteWSDataById";
        }

        public void Validate()
        {

        }
    }
}
