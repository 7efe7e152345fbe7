/*
 * Sends a record id under biluId and reads back BiluYyzResponse, which holds exactly two
 * name-and-phone pairs.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 根据笔录id获取笔录应运张三数据
    /// </summary>
    public class GetBiluYyzsByIdRequest : IRequest<ResultResponse<BiluYyzResponse>>
    {
        [JsonProperty("biluId")]
        public string biluId { get; set; }

        public string GetApiName()
        {
            return "getBiluYyz";
        }

        public void Validate() { }
    }

    /// <summary>
    /// Holds two fixed slots rather than a list, so the reply can fill at most two entries;
    /// Newtonsoft leaves a slot null when its key is missing.
    /// </summary>
    public class BiluYyzResponse
    {
        /// <summary>
        /// 应运张三1姓名
        /// </summary>
        [JsonProperty("yyz1xm")]
        public string yyz1xm { get; set; }
        /// <summary>
        /// 运张三1电话
        /// </summary>
        [JsonProperty("yyz1dh")]
        public string yyz1dh { get; set; }
        /// <summary>
        /// 应运张三2姓名
        /// </summary>
        [JsonProperty("yyz2xm")]
        public string yyz2xm { get; set; }
        /// <summary>
        /// 应运张三2电话
        /// </summary>
        [JsonProperty("yyz2dh")]
        public string yyz2dh { get; set; }
    }
}
