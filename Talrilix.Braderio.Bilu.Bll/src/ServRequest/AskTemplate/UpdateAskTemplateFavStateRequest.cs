/*
 * Sets a template's favourite flag by sending Id and State, as id and sfsc, to saveBlmbFavState.
 * The value of State is not checked on this side.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.AskTemplate
{
    /// <summary>
    /// 修改模板收藏状态
    /// </summary>
    public class UpdateAskTemplateFavStateRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 模板主键
        /// </summary>
	    [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// 是否收藏(S收藏,Y已收藏)
        /// </summary>
        [JsonProperty("sfsc")]
        public string State { get; set; }

        public string GetApiName()
        {
            return "saveBlmbFavState";
        }

        public void Validate()
        { }
    }
}
