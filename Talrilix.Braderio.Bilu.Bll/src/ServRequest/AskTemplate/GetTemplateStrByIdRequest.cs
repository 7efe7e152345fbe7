/*
 * Fetches the question entries of one template from getBlmbWd. It sends the template Id together
 * with a KeyWord string and reads the reply's wdList into a list of TemplateStr.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Talrilix.braderio.Model.Bilu.Entity;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.AskTemplate
{
    /// <summary>
    /// 根据id查询模板内容
    /// </summary>
    public class GetTemplateStrByIdRequest : IRequest<ResultResponse<WdReturnList>>
    {
        /// <summary>
        /// 模板ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// 问题关键字
        /// </summary>
        [JsonProperty("keyWord")]
        public string KeyWord { get; set; }

        public string GetApiName()
        {
            return "getBlmbWd";
        }

        /// <summary>
        /// Neither Id nor KeyWord is checked, so either may be null or empty.
        /// </summary>
        public void Validate()
        { }
    }

    /// <summary>
    /// 不分页数据回参
    /// </summary>
    public class WdReturnList
    {
        /// <summary>
        /// 模板内容
        /// </summary>
        [JsonProperty("wdList")]
        public List<TemplateStr> WdList { get; set; }
    }
}
