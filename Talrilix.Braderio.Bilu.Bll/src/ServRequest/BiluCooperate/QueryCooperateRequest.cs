/*
 * Searches inquiry collaborations by name, director, participant text and case details, including
 * a case time window, and returns one page of CooperateModel results with a totalSize count. Every
 * filter is a plain string here, so director and participants are sent as text even though
 * AddCooperateRequest uses CooperatePersonInfo objects under the same keys. Paging follows curPage
 * from 1 and pageSize.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.BiluCooperate;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 查询询问协同请求
    /// </summary>
    public class QueryCooperateRequest : IRequest<ResultResponse<QueryCooperateResponse>>
    {
        /// <summary>
        /// 询问协同名称
        /// </summary>
        [JsonProperty("cooperateName")]
        public string cooperateName { get; set; }

        /// <summary>
        /// 发起人
        /// </summary>
        [JsonProperty("director")]
        public string director { get; set; }

        /// <summary>
        /// 参与人员
        /// </summary>
        [JsonProperty("participants")]
        public string participants { get; set; }

        /// <summary>
        /// 案件id
        /// </summary>
        [JsonProperty("caseId")]
        public string caseId { get; set; }

        /// <summary>
        /// 案件编号
        /// </summary>
        [JsonProperty("caseNumber")]
        public string caseNumber { get; set; }

        /// <summary>
        /// 案件名称
        /// </summary>
        [JsonProperty("caseName")]
        public string caseName { get; set; }

        /// <summary>
        /// 案件开始时间
        /// </summary>
        [JsonProperty("caseStartTime")]
        public string caseStartTime { get; set; }

        /// <summary>
        /// 案件结束时间
        /// </summary>
        [JsonProperty("caseEndTime")]
        public string caseEndTime { get; set; }

        /// <summary>
        /// 页码数，从1开始
        /// </summary>
        [JsonProperty("curPage")]
        public int curPage { get; set; }

        /// <summary>
        /// 分页大小
        /// </summary>
        [JsonProperty("pageSize")]
        public int pageSize { get; set; }

        public string GetApiName()
        {
            return "queryBlxt";
        }

        /// <summary>
        /// All filters pass through unchecked: null strings and the default 0 paging values are
        /// accepted, and caseStartTime and caseEndTime are sent as whatever text the caller
        /// supplies, with no date parsing or ordering check.
        /// </summary>
        public void Validate()
        {
        }
    }
    /// <summary>
    /// blxtList holds one page; totalSize is the count the reply reports.
    /// </summary>
    public class QueryCooperateResponse
    {
        /// <summary>
        /// 总条数
        /// </summary>
        [JsonProperty("totalSize")]
        public int totalSize { get; set; }

        /// <summary>
        /// 询问协同数据集
        /// </summary>
        [JsonProperty("blxtList")]
        public List<CooperateModel> blxtList { get; set; }
    }
}
