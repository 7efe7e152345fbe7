/*
 * Holds two requests for guides: DetectGuidRequest searches guides by title and category one page
 * at a time, and DetectTypeRequest fetches the list of categories, read into DetectTypes entries
 * whose DETECT_CODE and DETECT_NAME keys map to DetectCode and DetectName.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.DectGuid;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.Common
{
    /// <summary>
    /// 查询指南请求
    /// </summary>
    public class DetectGuidRequest : IRequest<ResultResponse<DetectGuidResponse>>
    {
        /// <summary>
        /// 指南标题
        /// </summary>
        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>
        /// 指南类别
        /// </summary>
        [JsonProperty("detectTypeId")]
        public string DetectType { get; set; }

        /// <summary>
        /// 分页大小，默认10
        /// </summary>
        [JsonProperty("pageSize")]
        public int PageSize { get; set; }

        /// <summary>
        /// 分页起始页码，从1开始
        /// </summary>
        [JsonProperty("curPage")]
        public int PageIndex { get; set; }

        /// <summary>
        /// 指南请求
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "getDetectData";
        }

        /// <summary>
        /// DetectType and PageIndex are sent as detectTypeId and curPage; nothing in this class
        /// sets PageSize, so the default of 10 is not applied here and an unset value stays 0.
        /// </summary>
        public void Validate() { }
    }

    /// <summary>
    /// Takes no parameters; the whole request is its API name.
    /// </summary>
    public class DetectTypeRequest : IRequest<ResultResponse<DetectTypeResponse>>
    {

        public string GetApiName()
        {
            return "getDetectType";
        }

        public void Validate() { }
    }

    /// <summary>
    /// A reply without detectTypes leaves the list null under Newtonsoft's defaults.
    /// </summary>
    public class DetectTypeResponse
    {
        /// <summary>
        /// 指南类型
        /// </summary>
        [JsonProperty("detectTypes")]
        public List<DetectTypes> DetectTypes { get; set; }
    }
    /// <summary>
    /// 指南类型
    /// </summary>
    public class DetectTypes
    {
        /// <summary>
        /// 指南类型
        /// </summary>
        [JsonProperty("DETECT_CODE")]
        public string DetectCode { get; set; }

        /// <summary>
        /// 指南类型
        /// </summary>
        [JsonProperty("DETECT_NAME")]
        public string DetectName { get; set; }
    }
}
