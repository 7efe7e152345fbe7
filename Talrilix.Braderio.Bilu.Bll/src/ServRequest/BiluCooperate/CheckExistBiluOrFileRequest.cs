/*
 * Asks whether a collaboration already holds any record or file, given its id serialized as xtid,
 * lowercase unlike the xtId key used by sibling requests.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    public class CheckExistBiluOrFileRequest : IRequest<ResultResponse<Dictionary<string, string>>>
    {
        [JsonProperty("xtid")]
        public string Xtid { get; set; }

        public string GetApiName()
        {
            return "checkExistBiluOrFile";
        }

        public void Validate()
        {
            // Null and empty ids both throw; a whitespace-only id passes.
            if (string.IsNullOrEmpty(Xtid))
            {
                throw new TalrilixException("协同xtid不可为空");
            }
        }
    }
}
