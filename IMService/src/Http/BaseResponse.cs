/*
 * Base result for every HTTP request. The JSON resultCode, resultMsg and msgList fill ErrorCode,
 * ErrorMsg and MsgList. IsError and IsBusinessError classify the code. Two message properties fall
 * back on each other. The remaining properties hold the request and response text, the parameters
 * and the elapsed time.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace IMService.Model.Http
{
    /// <summary>
    /// 请求返回基础类
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// With a default of "0", a response whose JSON has no resultCode counts as a success.
        /// </summary>
        private string _errorCode = ResponseCode.Success;
        
        /// <summary>
        /// 是否发生异常
        /// </summary>
        public bool IsError
        {
            // This is a plain string comparison, so "00", null or an empty code all count as
            // errors.
            get
            {
                //code是0,为正确
                if (this.ErrorCode == ResponseCode.Success)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 是否业务异常
        /// 即服务器返回业务异常
        /// </summary>
        public bool IsBusinessError
        {
            get
            {
                // Convert.ToInt32 turns a null code into 0 and throws FormatException for a
                // non-numeric code.
                int errorCode = Convert.ToInt32(this.ErrorCode);
                // For example, "900" and "8" are business errors, while "0", "2" and "9" are not.
                return errorCode >= 100 || errorCode == Convert.ToInt32(ResponseCode.ServerBussinessError);

            }
        }

        private string _errorFulMsg;

        /// <summary>
        /// 错误消息完整版
        /// </summary>
        public string ErrorFulMsg
        {
            // When the full message is empty, this returns the short message instead.
            get
            {
                if (String.IsNullOrEmpty(_errorFulMsg))
                {
                    return _errorMsg;
                }

                return _errorFulMsg;
            }
            set => _errorFulMsg = value;
        }

        private string _errorMsg;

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
            // Each fallback reads the other backing field, not the other property, so the two
            // getters never call each other in a loop. When both are empty, the result is the
            // other empty value.
            get
            {
                if (String.IsNullOrEmpty(_errorMsg))
                {
                    return _errorFulMsg;
                }

                return _errorMsg;

            }
            set => _errorMsg = value;
        }
        /// <summary>
        /// 详细信息
        /// </summary>
        [JsonProperty("msgList")]
        public List<string> MsgList { get; set; }

        /// <summary>
        /// 请求地址
        /// </summary>
        public string RequestString { get; set; }

        /// <summary>
        /// 响应地址
        /// </summary>
        public string ResponseString { get; set; }

        /// <summary>
        /// 请求参数
        /// </summary>
        public string RequestParams { get; set; }
        
        /// <summary>
        /// 消耗时间
        /// </summary>
        public long TimeConsume { get; set; }
    }
}
