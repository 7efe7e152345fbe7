/*
 * Saves a template by sending the whole TemplateItem under mbInfo to saveBlmbData. The reply is a
 * bare BaseResponse, and Validate makes no checks.
 */
using TalriLix.BaseDAL.InnerApi;
using Talrilix.Model.AskTemplate;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.AskTemplate
{
    /// <summary>
    /// 保存模板信息
    /// </summary>
    public class SaveOrUpdateAskTemplateRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 模板
        /// </summary>
        [JsonProperty("mbInfo")]
        public TemplateItem TemplateInfo { get; set; }

        public string GetApiName()
        {
            return "saveBlmbData";
        }

        public void Validate()
        { }
    }
}
