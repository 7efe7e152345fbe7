 namespace IMService.Model
{
    /// <summary>
    /// Outcome of a reply. Only SUCCESSED means success. UNKNOWN is the zero default and reads as
    /// an error.
    /// </summary>
    public enum CodeReplyType
    {
        /// <summary>
        /// 错误
        /// </summary>
        UNKNOWN = 0,
        
        /// <summary>
        /// 成功
        /// </summary>
        SUCCESSED = 1,

        /// <summary>
        /// 消息拒收
        /// </summary>
        TURNOFF = 2,

        /// <summary>
        /// 黑名单
        /// </summary>
        BLACKLIST = 3
    }

}
