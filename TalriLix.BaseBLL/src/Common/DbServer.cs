/*
 * Static slots for the local and cloud API clients, null until assigned; ExceptionReport skips
 * uploads while ApiClient is null.
 */
using TalriLix.BaseDAL.InnerApi;

namespace TalriLix.BaseBLL.Common
{
    public class DbServer
    {
        /// <summary>
        /// 接口调用客户端
        /// </summary>
        public static IServerClient ApiClient;
         /// <summary>
        /// 接口调用客户端(云端)
        /// </summary>
        public static IServerClient ApiClientCloud;
    }
}
