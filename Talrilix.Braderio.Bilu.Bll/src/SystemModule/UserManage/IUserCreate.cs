using TalriLix.BaseBLL.Model.Entity;
using System.Data;

namespace Talrilix.Braderio.Bilu.Bll.SystemModule.UserManage
{
    /// <summary>
    /// 类描 述：用户创建接口
    /// </summary>
    public  interface IUserCreate
    {
        /// <summary>
        /// 注册申请
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        bool RegisitUser(Userinfo user);
        /// /// <summary>
        /// 检查用户是否存在
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        bool CheckUserExist(string userName);
        /// /// <summary>
        /// 获取问题
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        string GetQuestion(string userName);
        /// /// <summary>
        /// 检查答案是否正确
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        bool CheckAnswer(string userName, string answer);
        /// <summary>
        /// 检查找回密码所需要的用户名，姓名，证件号码是否对应
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="xm"></param>
        /// <param name="zfzh"></param>
        /// <returns></returns>
        bool CheckFindPasswordInfo(string userName, string xm, string zfzh);
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        bool UpdatePassword(string userName, string password);
        /// <summary>
        /// 个人中心获取用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        DataTable GetUserInfo(string userId);

        /// <summary>
        /// 更新个人用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="xm"></param>
        /// <param name="sfzh"></param>
        /// <param name="tel"></param>
        /// <returns></returns>
        bool UpdateUserInfo(string userId,string xm, string sfzh, string tel);

        /// <summary>
        /// 更新个人用户信息(可以更新用户所有的字段)
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        bool UpdateUserInfo(Userinfo user);
    }
}
