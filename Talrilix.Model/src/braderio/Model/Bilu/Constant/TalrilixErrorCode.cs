using System.ComponentModel;

namespace Talrilix.braderio.Model.Bilu.Constant
{
    /// <summary>
    /// 应用错误码
    /// </summary>
    public class TalrilixErrorCode
    {
        /// <summary>
        /// 请求成功
        /// </summary>
        public const string Success = "0";
        /// <summary>
        /// 签名失败
        /// </summary>
        public const string SignFail = "1";
        /// <summary>
        /// 登陆过期
        /// </summary>
        public const string LoginTimeout = "2";
        /// <summary>
        /// 服务器内部异常
        /// </summary>
        public const string ServerFail = "3";
        /// <summary>
        /// 目身不存在
        /// </summary>
        public const string ApiNotExist = "4";
        /// <summary>
        /// 会话已被踢出
        /// </summary>
        public const string SessionKickOut = "5";
        /// <summary>
        /// 系统异常：时间同步失败 -- 本地时间减去服务器时间超过1000秒 
        /// </summary>
        public const string TimeSyncFail = "6";
        /// <summary>
        /// 非法访问
        /// </summary>
        public const string Unauthorize = "9";
        /// <summary>
        /// 无权访问
        /// </summary>
        public const string Unauthorize2 = "10";
        /// <summary>
        /// 无权访问
        /// </summary>
        public const string Unauthorize3 = "11";
        /// <summary>
        /// 服务器业务处理异常
        /// </summary>
        public const string ServerBussinessError = "8";
        /// <summary>
        /// 请求参数错误
        /// </summary>
        public const string RequestParamError = "900";
        /// <summary>
        /// 应答头中不存在ResponseData信息
        /// </summary>
        public const string ResponseDataError = "901";
        /// <summary>
        /// Web请求错误
        /// </summary>
        public const string WebError = "996";
        /// <summary>
        /// API访问异常
        /// </summary>
        public const string RequestError = "999";
        /// <summary>
        /// 读取U盾序列号失败
        /// </summary>
        public const string UdiskAuthorizeFail = "105";
        /// <summary>
        /// U盾验证失败
        /// </summary>
        public const string UdiskUnAuthorize = "106";
        /// <summary>
        /// 客户端本地数据库异常
        /// </summary>
        public const string ClientDbError = "997";
        /// <summary>
        /// 客户端异常
        /// </summary>
        public const string ClientError = "998";

        /// <summary>
        /// Client-side error code; its value sits next to WebError, ClientDbError and ClientError
        /// in the 99x range.
        /// </summary>
        public const string ClientFatal = "995";

        #region 客户端本地错误

        /// <summary>
        /// Codes from 1000 up are local client errors; the Description carries the message text for
        /// this code.
        /// </summary>
        [Description("指定路径文件不存在")]
        public const string NoExistFile = "1000";

        #endregion
    }
}
