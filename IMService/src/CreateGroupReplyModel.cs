using Newtonsoft.Json;

namespace IMService.Model
{
	/// <summary>
	/// 创建群 返回
	/// </summary>
    public class CreateGroupReplyModel : IMReplyBaseModel
    {
        /// <summary>
        /// 返回结果数据
        /// </summary>
        [JsonProperty("data")]
        public IMGroupModel group;
    }
}
