/*
 * Carries a command name and an untyped data payload, serialized by Json.NET under the keys cmd
 * and data.
 */
using Newtonsoft.Json;

namespace Talrilix.Model
{
    public class StartInfoModel
    {
        /// <summary>
        /// 命令
        /// </summary>
        [JsonProperty("cmd")]
        public string cmd { set; get; }

        /// <summary>
        /// 数据
        /// </summary>
        [JsonProperty("data")]
        public object data { set; get; }
    }
}
