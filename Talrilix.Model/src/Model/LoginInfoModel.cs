using Newtonsoft.Json;


namespace Talrilix.Model
{
    /// <summary>
    /// 登录信息
    /// </summary>
    public class LoginInfoModel
    {
        /// <summary>
        /// 操作员账号
        /// </summary>
        [JsonProperty("identifyNumber")]
        public string identifyNumber { set; get; }
        /// <summary>
        /// 警号
        /// </summary>
        [JsonProperty("siren")]
        public string siren { set; get; }
        /// <summary>
        /// 登录模型  远程 1 快速 2
        /// </summary>
        [JsonProperty("loginType")]
        public string loginType { set; get; }
    }
}
