using Newtonsoft.Json;

namespace IMService.Model
{
    /// <summary>
    /// 共用代理类响应体
    /// </summary>
	public class IMReplyBaseModel
    {
        /// <summary>
        /// 错误编码0：正常；其它异常
        /// </summary>
        [JsonProperty("code")]
        public int code;

        /// <summary>
        /// 错误消息
        /// </summary>
        [JsonProperty("msg")]
        public string msg;

        /// <summary>
        /// 响应命令
        /// </summary>
        [JsonProperty("command")]
        public CmdType command;
    }

}
