/*
 * Proxy modes, paired with a WebProxy by ProxyInfo and IInnerApiClient.
 */
namespace TalriLix.BaseDAL.InnerApi
{
    public enum HttpProxyType
    {
        Never,
        None,
        IE,
        ProxyServer
    }
}
