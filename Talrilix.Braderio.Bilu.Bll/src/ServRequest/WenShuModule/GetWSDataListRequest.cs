/*
 * Describes a paged list query to the getWSDataList service and the reply it maps into. The
 * request carries ajbh, ajmc, ajid and ryid filters plus curPage and pageSize, and the reply gives
 * a list of WSListShowModel rows in wsDataList and an integer count in totalSize.
 */
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.braderio.Model.Common.Parameter;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.WenShuModule
{
    /// <summary>
    /// 获取文书数据
    /// </summary>
    public class GetWSDataListRequest : IRequest<ResultResponse<WSDataListModel>>
    {
        [JsonProperty("ajbh")]
        public string Ajbh { get; set; }

        [JsonProperty("ajmc")]
        public string Ajmc { get; set; }   

        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        [JsonProperty("ryid")]
        public string Ryid { get; set; }

        /// <summary>
        /// The paging fields are strings here, while the reply's TotalSize is read as an int.
        /// </summary>
        [JsonProperty("curPage")]
        public string CurPage { get; set; }

        [JsonProperty("pageSize")]
        public string PageSize { get; set; }

        public string GetApiName()
        {
            return "getWSDataList";
        }

        public void Validate()
        {

        }
    }

    /// <summary>
    /// 文书列表模型
    /// </summary>
    public class WSDataListModel
    {
        [JsonProperty("wsDataList")]
        public List<WSListShowModel> WsDataList { get; set; }

        [JsonProperty("totalSize")]
        public int TotalSize { get; set; }
    }
}
