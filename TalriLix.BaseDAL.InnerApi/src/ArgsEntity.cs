/*
 * Holds only the client version string and has no logic.
 */
namespace TalriLix.BaseDAL.InnerApi
{
    /// <summary>
    /// 随每个请求附带的客户端参数
    /// </summary>
    public class ArgsEntity
    {
        public string ClientVersion { get; set; }
    }
}
