/*
 * Plain data holder that traces one interface call, pairing what was sent with what came back and
 * when each happened.
 */
using System;

namespace TalriLix.BaseDAL.InnerApi
{
    /// <summary>
    /// 接口调用跟踪信息
    /// </summary>
    public class DebugInfo
    {
        public DateTime RequestTime { get; set; }

        public DateTime ResponseTime { get; set; }

        public string Url { get; set; }

        public string ApiName { get; set; }

        public string RequestString { get; set; }

        public string RequestParams { get; set; }

        public string ResponseString { get; set; }
    }
}
