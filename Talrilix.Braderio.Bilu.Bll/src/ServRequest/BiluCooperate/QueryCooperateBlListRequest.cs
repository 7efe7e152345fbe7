/*
 * Pages through the records of one inquiry collaboration, optionally narrowed by a participant
 * name. The C# properties id and name go out as xtId and xm, and the reply pairs a totalSize count
 * with one page of CooperateBlModel entries in blList.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.BiluCooperate;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 查询询问协同笔录列表的请求
    /// </summary>
    public class QueryCooperateBlListRequest : IRequest<ResultResponse<QueryCooperateBlListResponse>>
    {
        /// <summary>
        /// 协同id
        /// </summary>
        [JsonProperty("xtId")]
        public string id { get; set; }

        /// <summary>
        /// 参与人员姓名
        /// </summary>
        [JsonProperty("xm")]
        public string name { get; set; }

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
            return "getBlxtBlList";
        }

        /// <summary>
        /// Paging values are not checked; an unset curPage or pageSize stays at the int default 0,
        /// below the first page number 1.
        /// </summary>
        public void Validate()
        {
        }
    }

    public class QueryCooperateBlListResponse
    {
        /// <summary>
        /// 总条数
        /// </summary>
        [JsonProperty("totalSize")]
        public int totalSize { get; set; }

        /// <summary>
        /// 笔录列表
        /// </summary>
        [JsonProperty("blList")]
        public List<CooperateBlModel> blList { get; set; }
    }
}
