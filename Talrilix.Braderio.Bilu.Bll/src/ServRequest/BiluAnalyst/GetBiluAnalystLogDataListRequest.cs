/*
 * Pages through the analysis log entries for one case and Xtid within a time window. The request
 * sends ajid, xtid, startDateTime, endDateTime, curPage and pageSize to getBiluAnalystLogData. The
 * reply holds an int total plus the current list of BiluAnalystLog entries.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Talrilix.Model.BiluAnalyst;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluAnalyst
{
    /// <summary>
	/// 获取制式笔录节点分析日志列表
	/// </summary>
	public class GetBiluAnalystLogDataListRequest : IRequest<ResultResponse<ResponseBiluAnalystLogDataList>>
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
        /// 查询开始时间
        /// </summary>
        [JsonProperty("startDateTime")]
        public string StartDateTime { get; set; }

        /// <summary>
        /// 查询结束时间
        /// </summary>
        [JsonProperty("endDateTime")]
        public string EndDateTime { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        [JsonProperty("curPage")]
        public string CurPage { get; set; }

        /// <summary>
        /// 每页显示条数
        /// </summary>
        [JsonProperty("pageSize")]
        public string PageSize { get; set; }

        /// <summary>
        /// The endpoint name differs from the class name, and the reply list arrives under the key
        /// biluAnalystLogInfoList.
        /// </summary>
        public string GetApiName()
        {
            return "getBiluAnalystLogData";
        }

        /// <summary>
        /// The time bounds are plain strings with no format or order check, so a start after the
        /// end is passed on unchanged.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// 分析日志列表回参
    /// </summary>
    public class ResponseBiluAnalystLogDataList
    {
        /// <summary>
        /// 分析日志条数
        /// </summary>
        [JsonProperty("totalSize")]
        public int TotalSize { get; set; }

        /// <summary>
        /// 分析日志列表
        /// </summary>
        [JsonProperty("biluAnalystLogInfoList")]
        public List<BiluAnalystLog> BiluAnalystLogInfoList { get; set; }
    }
}
