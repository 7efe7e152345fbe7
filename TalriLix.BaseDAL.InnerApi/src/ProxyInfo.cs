/*
 * Holds a proxy mode and a WebProxy together as one settable pair.
 */
using System.Net;

namespace TalriLix.BaseDAL.InnerApi
{
    public class ProxyInfo
    {
        public HttpProxyType ProxyType
        {
            get;
            set;
        }

        public WebProxy Proxy
        {
            get;
            set;
        }
    }
}
