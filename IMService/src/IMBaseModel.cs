using Newtonsoft.Json;

namespace IMService.Model
{
    /// <summary>
    /// Base class for every outgoing socket command. Subclasses set cmd in their constructor and
    /// throw from Validate on bad input.
    /// </summary>
    public abstract class IMBaseModel
    {

        /// <summary>
        /// 指令命令
        /// </summary>
        [JsonProperty("cmd")]
        public CmdType cmd;

        /// <summary>
        /// 类型安全检查和类型转换
        /// 验证参数合法性
        /// </summary>
        public abstract void Validate();

    }
}
