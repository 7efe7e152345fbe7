namespace Talrilix.Model.Bilu.Constant
{
    /// <summary>
    /// Connection check timings. Intervals and timeouts are in seconds; the normal state checks
    /// every 30 s with a 5 s timeout and 1 retry.
    /// </summary>
    public class ConnCheckSetting
    {
        /// <summary>
        /// 正常情况下请求间隔
        /// </summary>
        public int RequestPeriodNormal { get; set; } = 30;
        /// <summary>
        /// 正常情况下请求超时秒数
        /// </summary>
        public int RequestTimeoutNormal { get; set; } = 5;
        /// <summary>
        /// 正常情况下重试次数
        /// </summary>
        public int TryCountNormal { get; set; } = 1;
        /// <summary>
        /// 异常情况下请求间隔
        /// </summary>
        public int RequestPeriodFail { get; set; } = 15;
        /// <summary>
        /// 异常情况下超时秒数
        /// </summary>
        public int RequestTimeoutFail { get; set; } = 3;
        /// <summary>
        /// 异常情况下重试次数
        /// </summary>
        public int TryCountFail { get; set; }
    }
}
