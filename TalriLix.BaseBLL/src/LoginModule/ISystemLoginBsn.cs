using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;

namespace TalriLix.BaseBLL.LoginModule
{
    /// <summary>
    /// 系统登录
    /// </summary>
    public interface ISystemLoginBsn
    {
        /// <summary>
        /// 用户登录（网络模式）
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="pwd">密码</param>
        /// <param name="kickout">ture为：使其他手机上登录的被踢下线，false为：如果其他手机上已经登录过，则不允许重复登录，提示“该用户已经登录” 
        /// </param>
        ResultBllResponse<Userinfo> UserLogionNet(string userName, string pwd, string kickout);

        /// <summary>
        /// 用户登录（本地模式）
        /// </summary>
        ResultBllResponse<Userinfo> UserLogionLocal(string userName, string pwd, EncryptType encryptType = EncryptType.MD5);

        /// <summary>
        /// 退出登录
        /// </summary>
        BaseResponse UserLogout();

        /// <summary>
        /// 重启应用程序
        /// </summary>
        /// <param name="needLogout">是否需要退出登录</param>
        void RestartApp(bool needLogout = true);

        /// <summary>
        /// 关闭应用程序
        /// </summary>
        /// <param name="needLogout">是否需要退出登录</param>
        void CloseApp(bool needLogout = true);
    }
}
