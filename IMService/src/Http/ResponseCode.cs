namespace IMService.Model.Http
{
    /// <summary>
    /// 请求响应代码
    /// </summary>
    public class ResponseCode
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const string Success = "0";
        /// <summary>
        /// 签名验证失败
        /// </summary>
        public const string SignFail = "1";
        /// <summary>
        /// 登录超时
        /// </summary>
        public const string LoginTimeout = "2";
        /// <summary>
        /// 服务器异常
        /// </summary>
        public const string ServerFail = "3";
        /// <summary>
        /// 无此接口
        /// </summary>
        public const string ApiNotExist = "4";
        /// <summary>
        /// 用户被踢出
        /// </summary>
        public const string SessionKickOut = "5";
        /// <summary>
        /// Token失效
        /// </summary>
        public const string TokenInvaliate = "6";
        /// <summary>
        /// 业务异常分段
        /// 100以下预留
        /// </summary>
        public const string ServerBussinessError = "8";
        /// <summary>
        /// 未授权
        /// </summary>
        public const string Unauthorize = "9";


        /// <summary>
        /// Codes are strings and BaseResponse compares them exactly. Codes from 100 up, plus "8",
        /// count as business errors in IsBusinessError, so "900" to "999" also do.
        /// </summary>
        public const string Unauthorize2 = "10";
        public const string Unauthorize3 = "11";
        /// <summary>
        /// 请求参数错误
        /// </summary>
        public const string RequestParamError = "900";
        /// <summary>
        /// 返回数据错误
        /// </summary>
        public const string ResponseDataError = "901";
        /// <summary>
        /// 服务器web错误
        /// </summary>
        public const string WebError = "996";
        /// <summary>
        /// 请求错误
        /// </summary>
        public const string RequestError = "999";
    }
}
