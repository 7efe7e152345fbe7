using Newtonsoft.Json;
using System;

namespace TalriLix.BaseDAL.InnerApi
{
    /// <summary>
    /// 请求返回基础类
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// Defaults to Success, so a plain new BaseResponse() and a reply without resultCode count
        /// as no error.
        /// </summary>
        private string _errorCode = ResponseCode.Success;

        private string _errorMsg;

        private string _errorFulMsg;

        /// <summary>
        /// 是否发生异常
        /// </summary>
        public bool IsError
        {
            get { return ErrorCode != ResponseCode.Success; }
        }

        /// <summary>
        /// 错误代码
        /// </summary>
        [JsonProperty("resultCode")]
        public string ErrorCode
        {
            get => _errorCode;
            set => _errorCode = value;
        }

        /// <summary>
        /// 错误消息
        /// </summary>
        [JsonProperty("resultMsg")]
        public string ErrorMsg
        {
            get => String.IsNullOrEmpty(_errorMsg) ? _errorFulMsg : _errorMsg;
            set => _errorMsg = value;
        }

        /// <summary>
        /// 错误消息完整版
        /// </summary>
        public string ErrorFulMsg
        {
            get => String.IsNullOrEmpty(_errorFulMsg) ? _errorMsg : _errorFulMsg;
            set => _errorFulMsg = value;
        }

        /// <summary>
        /// 请求字符串
        /// </summary>
        public string RequestString { get; set; }

        /// <summary>
        /// 响应字符串
        /// </summary>
        public string ResponseString { get; set; }

        /// <summary>
        /// 业务参数
        /// </summary>
        public string RequestParams { get; set; }

        /// <summary>
        /// 消耗时间（毫秒）
        /// </summary>
        public long TimeConsume { get; set; }

        /// <summary>
        /// 调用跟踪信息
        /// </summary>
        public DebugInfo LogInfo { get; set; }
    }
}
