/*
 * Lists the notices of one collaboration, the id property going out as xtId, and reads them into
 * QueryNoticeResponse.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.BiluCooperate;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 查询询问通知请求
    /// </summary>
    public class QueryNoticeRequest : IRequest<ResultResponse<QueryNoticeResponse>>
    {
        /// <summary>
        /// 询问协同id
        /// </summary>
        [JsonProperty("xtId")]
        public string id { get; set; }

        public string GetApiName()
        {
            return "getXtNoticeList";
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// Uses public fields instead of properties, which Newtonsoft fills the same way, and keeps
    /// totalSize as a string, unlike the int counts of the other list responses, so callers parse
    /// it before doing arithmetic.
    /// </summary>
    public class QueryNoticeResponse
    {
        /// <summary>
        /// 数据集
        /// </summary>
        [JsonProperty("noticeList")]
        public List<CooperateNotice> noticeList;

        /// <summary>
        /// 记录数
        /// </summary>
        [JsonProperty("totalSize")]
        public string totalSize;
    }
}
