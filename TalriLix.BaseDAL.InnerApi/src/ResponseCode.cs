/*
 * Status codes kept as string constants, so checks against them are string comparisons rather than
 * numeric ones; DesSecretRequest throws with "900", the value named RequestParamError.
 */
namespace TalriLix.BaseDAL.InnerApi
{
    public class ResponseCode
    {
        /// <summary>
        /// Only "0" means success; every other constant here names a failure.
        /// </summary>
        public const string Success = "0";

        public const string SignFail = "1";

        public const string LoginTimeout = "2";

        public const string ServerFail = "3";

        public const string ApiNotExist = "4";

        public const string SessionKickOut = "5";

        public const string TimeSyncFail = "6";

        public const string ServerBussinessError = "8";

        public const string Unauthorize = "9";

        public const string Unauthorize2 = "10";

        public const string Unauthorize3 = "11";

        public const string RequestParamError = "900";

        public const string ResponseDataError = "901";

        public const string WebError = "996";

        public const string RequestError = "999";
    }
}
