/*
 * Requests analysis results for a set of records. It sends the case Ajid, the Xtid and the record
 * IDs to getBiluAnalystByBiluIds, and reads the reply's biluAnalystResult array into a list of
 * BiluAnalystResult.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Talrilix.Model.BiluAnalyst;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluAnalyst
{
    /// <summary>
	/// 获取制式笔录节点
	/// </summary>
	public class GetBiluAnalystByBiluIdsRequest : IRequest<ResultResponse<ResponseBiluAnalystResult>>
    {
        /// <summary>
        /// 案件ID
        /// </summary>
        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// 协同ID
        /// </summary>
        [JsonProperty("xtid")]
        public string Xtid { get; set; }

        /// <summary>
        /// 笔录ID集合
        /// </summary>
        [JsonProperty("biluIds")]
        public string BiluIds { get; set; }

        /// <summary>
        /// BiluIds is a single string rather than a list, so several IDs have to be combined into
        /// it by the caller.
        /// </summary>
        public string GetApiName()
        {
            return "getBiluAnalystByBiluIds";
        }

        public void Validate()
        {

        }
    }

    /// <summary>
    /// Wrapper whose only member maps the JSON key biluAnalystResult onto a list.
    /// </summary>
    public class ResponseBiluAnalystResult
    {
        [JsonProperty("biluAnalystResult")]
        public List<BiluAnalystResult> BiluAnalystResult { get; set; }
    }
}
