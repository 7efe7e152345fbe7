/*
 * Request to delete one template by its Id through deleteBlmbDataById. The reply is a bare
 * BaseResponse, and Validate makes no checks, so an empty Id is not stopped here.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.AskTemplate
{
    /// <summary>
    /// 模板删除请求
    /// </summary>
    public class DeleteAskTemplateRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 主键
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        public string GetApiName()
        {
            return "deleteBlmbDataById";
        }

        public void Validate()
        {
        }
    }
}
