/*
 * Sets a template's share flag by sending Id and State, as id and sffx, to saveBlmbShareState. The
 * value of State is not checked on this side.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.AskTemplate
{
    /// <summary>
    /// 修改模板分享状态
    /// </summary>
    public class UpdateAskTemplateShareStateRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 模板主键
        /// </summary>
	    [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// 是否分享
        /// </summary>
        [JsonProperty("sffx")]
        public string State { get; set; }

        public string GetApiName()
        {
            return "saveBlmbShareState";
        }

        public void Validate()
        { }
    }
}
