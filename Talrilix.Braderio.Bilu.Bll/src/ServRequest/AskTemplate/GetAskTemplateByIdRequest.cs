/*
 * Loads a single template by Id. The request sends one id key to getBlmbDataById, and the reply's
 * mbInfo object is read into AskTemplateDataResponse.TemplateData as a TemplateItem.
 */
using TalriLix.BaseDAL.InnerApi;
using Talrilix.Model.AskTemplate;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.AskTemplate
{
    /// <summary>
	/// 根据id查询模板
	/// </summary>
	public class GetAskTemplateByIdRequest : IRequest<ResultResponse<AskTemplateDataResponse>>
    {
        /// <summary>
        /// 主键
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        public string GetApiName()
        {
            return "getBlmbDataById";
        }

        /// <summary>
        /// No check on Id, so null is sent as is.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// 不分页数据回参
    /// </summary>
    public class AskTemplateDataResponse
    {
        /// <summary>
        /// 模板内容
        /// </summary>
        [JsonProperty("mbInfo")]
        public TemplateItem TemplateData { get; set; }
    }
}
