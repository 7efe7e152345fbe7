/*
 * Asks getDefaultBlmb for the default template for a given case type, record type and document
 * target, sent as ajlx, bllx and whdx. Only the template's id is read back, through TemplateID.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.AskTemplate
{
    /// <summary>
    /// 获取默认模板请求
    /// </summary>
    public class GetDefaultAskTemplateRequest : IRequest<ResultResponse<TemplateID>>
    {
        /// <summary>
        /// 案件类型(A01,A0101,A0102,...)
        /// </summary>
        [JsonProperty("ajlx")]
        public string Ajlx { get; set; }

        /// <summary>
        /// 笔录类型(字典号：C00009)
        /// </summary>
        [JsonProperty("bllx")]
        public string Bllx { get; set; }

        /// <summary>
        /// 文书对象
        /// </summary>
        [JsonProperty("whdx")]
        public string Whdx { get; set; }

        public string GetApiName()
        {
            return "getDefaultBlmb";
        }

        public void Validate()
        { }
    }

    /// <summary>
    /// TemplateID has no JsonProperty attribute, so the reply key is matched against its property
    /// name id.
    /// </summary>
    public class TemplateID
    {
        /// <summary>
        /// 模板的ID
        /// </summary>
        public string id { get; set; }
    }
}
