using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Talrilix.Model.AskTemplate;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.AskTemplate
{
    /// <summary>
	/// 获取模板列表
	/// </summary>
	public class GetAskTemplateDataListRequest : IRequest<ResultResponse<AskTemplateDataListResponse>>
    {
        /// <summary>
        /// 模板名称
        /// </summary>
        [JsonProperty("mbmc")]
        public string Mbmc { get; set; }

        /// <summary>
        /// 模板内容
        /// </summary>
        [JsonProperty("mbnr")]
        public string Mbnr { get; set; }

        /// <summary>
        /// 案件类型
        /// </summary>
        [JsonProperty("ajlx")]
        public string Ajlx { get; set; }

        /// <summary>
        /// 笔录类型 字典号C00009
        /// </summary>
        [JsonProperty("bllx")]
        public string Bllx { get; set; }

        /// <summary>
        /// 文书对象
        /// </summary>
        [JsonProperty("whdx")]
        public string Whdx { get; set; }

        /// <summary>
        /// 类型(Q_询问模板,F_笔录模板)
        /// </summary>
        [JsonProperty("mblx")]
        public string Mblx { get; set; }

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
        /// Names the paged template list endpoint.
        /// </summary>
        public string GetApiName()
        {
            return "getBlmbDataList";
        }

        /// <summary>
        /// All filters are optional strings; unset ones are still serialized with their JSON names
        /// unless the serializer settings drop nulls.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// 分页数据回参
    /// </summary>
    public class AskTemplateDataListResponse
    {
        /// <summary>
        /// 数据总条数
        /// </summary>
        [JsonProperty("totalSize")]
        public int TotalSize { get; set; }

        /// <summary>
        /// 模板条数
        /// </summary>
        [JsonProperty("mbDataList")]
        public List<TemplateItem> AskTemplateDataList { get; set; }
    }
}
