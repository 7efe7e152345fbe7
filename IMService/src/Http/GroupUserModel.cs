using Newtonsoft.Json;

namespace IMService.Model.Http
{
    /// <summary>
    /// 群成员实体类
    /// </summary>
    public class GroupUserModel
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        [JsonProperty("id")]
        public string id;

        /// <summary>
        /// 用户头像
        /// </summary>
        [JsonProperty("avatar")]
        public string avatar;

        /// <summary>
        /// 用户昵称
        /// </summary>
        [JsonProperty("nick")]
        public string nick;

        /// <summary>
        /// 用户签名
        /// </summary>
        [JsonProperty("sign")]
        public string sign;
        
        /// <summary>
        /// 成员类型
        /// USER	成员
        /// ADMIN	群主/管理员
        /// </summary>
        [JsonProperty("type")]
        public string type;
    }

}
