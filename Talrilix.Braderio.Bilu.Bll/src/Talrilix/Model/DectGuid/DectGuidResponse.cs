using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Model.DectGuid
{
    /// <summary>
    /// 侦查指引
    /// </summary>
    public class DetectGuidResponse:BaseResponse
    {
        /// <summary>
        /// 侦查指引
        /// </summary>
        [JsonProperty("detectInfos")]
        public List<DetectInfo> DetectInfos { get; set; }

        /// <summary>
        /// 条目总数
        /// </summary>
        [JsonProperty("totalSize")]
        public int Total { get; set; }
    }

    /// <summary>
    /// 侦查指引
    /// </summary>
    public class DetectInfo
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        [JsonProperty("detectType")]
        public string DetectType { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        [JsonProperty("detectTypeName")]
        public string DetectTypeName { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        [JsonProperty("detectTitle")]
        public string DetectTitle { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        [JsonProperty("detectContent")]
        public string DetectContent { get; set; }
        /// <summary>
        /// 发布时间
        /// </summary>
        [JsonProperty("pubTime")]
        public string PubTime { get; set; }
        /// <summary>
        /// 发布单位
        /// </summary>
        [JsonProperty("pubUnit")]
        public string PubUnit { get; set; }
        /// <summary>
        /// 发布单位名称
        /// </summary>
        [JsonProperty("pubUnitName")]
        public string PubUnitName { get; set; }
    }

    /// <summary>
    /// 侦查指引请求类
    /// </summary>
    public class DetectInfoSearch
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string DetectType { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string DetectTitle { get; set; }
    }

    /// <summary>
    /// 侦查指引类型返回类
    /// </summary>
    public class DetectTypeResponse
    {
    }
}
