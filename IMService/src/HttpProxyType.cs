namespace IMService.Model
{
    /// <summary>
    /// http代理类型
    /// </summary>
	public enum HttpProxyType
    {
        /// <summary>
        /// 不使用代理
        /// </summary>
        Never,
        /// <summary>
        /// 禁用Internet代理设置  
        /// </summary>
        None,
        /// <summary>
        /// 从IE代理设置中读取代理配置
        /// </summary>
        IE,
        /// <summary>
        /// 使用给定服务端的代理配置
        /// </summary>
        ProxyServer
    }

}
