using System.Net;

namespace IMService.Model
{
    /// <summary>
    /// Pairs a proxy mode with an optional WebProxy instance.
    /// </summary>
    public class ProxyInfo
    {
		/// <summary>
		/// 代理类型
		/// </summary>
        public HttpProxyType ProxyType { get; set; }

		/// <summary>
		/// 代理服对象
		/// </summary>
        public WebProxy Proxy { get; set; }
    }

}
