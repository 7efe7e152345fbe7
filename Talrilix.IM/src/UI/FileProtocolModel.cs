/*
 * Defines data shapes that Newtonsoft.Json maps to and from JSON: a command envelope, login
 * credentials, a group-creation request and an id/sign pair. JsonProperty attributes fix each JSON
 * key independently of the C# member name.
 */
using IMService.Model;
using Newtonsoft.Json;

namespace Talrilix.IM.UI
{
    #region START_INFO

    /// <summary>
    /// Because data is typed object, Json.NET deserializes a nested JSON object here as a JObject
    /// rather than a specific model, so readers must convert it themselves.
    /// </summary>
    public class StartInfoModel
    {
        /// <summary>
        /// 命令
        /// </summary>
        [JsonProperty("cmd")]
        public string cmd { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        [JsonProperty("data")]
        public object data { get; set; }
    }
    #endregion

    #region LOGIN
    /// <summary>
    /// 登陆信息
    /// </summary>
    public class LoginInfoModel
    {
        /// <summary>
        /// 管理员名称
        /// </summary>
        [JsonProperty("loginname")]
        public string userName { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        [JsonProperty("password")]
        public string password { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        [JsonProperty("nickName")]
        public string nickName { get; set; }

    }
    #endregion

    #region CREATE_GROUP
    /// <summary>
    /// 创建群组信息
    /// </summary>
    public class FileProtocolCreateGroupModel
    {
        /// <summary>
        /// Json.NET serializes these public fields just as it would properties, using the keys
        /// given here.
        /// </summary>
        [JsonProperty("groupName")]
        public string groupName;
        [JsonProperty("groupType")]
        public string groupType;
        [JsonProperty("levelType")]
        public string levelType;
        [JsonProperty("extras")]
        public GroupExtras extras;
        /// <summary>
        /// All user ids travel as one string under the JSON key "users", not as an array.
        /// </summary>
        [JsonProperty("users")]
        public string userIds;
    }

    #endregion

    public class UserSignModel
    {
        [JsonProperty("id")]
        public string id { get; set; }
        [JsonProperty("sign")]
        public string sign { get; set; }
    }
}
