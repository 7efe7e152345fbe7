/*
 * Lists the files shared in one collaboration page by page: xtId picks the collaboration, curPage
 * and pageSize pick the page, and the reply carries a totalSize count with that page of
 * CooperateFileModel entries.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.BiluCooperate;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 查询询问协同文件列表的请求
    /// </summary>
    public class QueryCooperateFilesRequest : IRequest<ResultResponse<QueryCooperateFilesResponse>>
    {
        /// <summary>
        /// 协同id
        /// </summary>
        [JsonProperty("xtId")]
        public string xtId { get; set; }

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
            return "getXtShareFileList";
        }

        /// <summary>
        /// Neither xtId nor the paging values are checked, so a caller that forgets curPage sends
        /// 0.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// Mirrors QueryCooperateBlListResponse in shape, with fileList in place of blList.
    /// </summary>
    public class QueryCooperateFilesResponse
    {
        /// <summary>
        /// 总条数
        /// </summary>
        [JsonProperty("totalSize")]
        public int totalSize { get; set; }

        /// <summary>
        /// 文件列表
        /// </summary>
        [JsonProperty("fileList")]
        public List<CooperateFileModel> fileList { get; set; }
    }
}
