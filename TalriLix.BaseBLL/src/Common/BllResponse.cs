/*
 * Carries an error code and two messages for business-layer results, filled directly or copied
 * from a BaseResponse. IsError compares the code with TalrilixErrorCode.Success. Each message
 * getter falls back to the other message, so callers get text whenever either one was set.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseBLL.Model.Constant;
using TalriLix.BaseUtils;

namespace TalriLix.BaseBLL.Common
{
    public class BllResponse
    {
        private string _errorFulMsg;
        /// <summary>
        /// 接口返回代码，不存在则为0
        /// </summary>
        public string ErrorCode { get; set; } = "0";
        private string _errorMsg;

        /// <summary>
        /// 复制接口调用的返回结构的内容
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public BllResponse CopyResposeMsg(BaseResponse res)
        {
            // Returns this so the copy can be chained, e.g. return new
            // BllResponse().CopyResposeMsg(res).
            ErrorCode = res.ErrorCode;
            ErrorMsg = res.ErrorMsg;
            ErrorFulMsg = res.ErrorFulMsg;
            return this;
        }     
        
        /// <summary>
        /// 是否有错误
        /// </summary>
        public bool IsError => ErrorCode != TalrilixErrorCode.Success;

        /// <summary>
        /// 描述信息
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                if (!string.IsNullOrEmpty(_errorMsg))
                {
                    return _errorMsg;
                }

                // Example: with only the full message set to "detail", ErrorMsg also returns
                // "detail".
                return _errorFulMsg;
            }
            set => this._errorMsg = value;
        }

        /// <summary>
        /// 描述信息
        /// </summary>
        public string ErrorFulMsg
        {
            get
            {
                if (string.IsNullOrEmpty(_errorFulMsg))
                {
                    return _errorMsg;
                }

                return _errorFulMsg;
            }
            set => _errorFulMsg = value;
        }
    }
}
