/*
 * Holds the IM server host, its two ports, and the login user name and password.
 */
namespace Talrilix.IM.Realization
{
    /// <summary>
    /// IM服务地址与登录用户
    /// </summary>
    public class InitServerInfo
    {
        public string serverDomin { get; set; }
        public int serverPort { get; set; }
        public int serverHttpPort { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
    }
}
