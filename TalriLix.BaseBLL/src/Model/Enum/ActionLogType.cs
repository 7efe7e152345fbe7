/*
 * Operation log type codes: login variants in the 1000 and 10000 ranges, and data operations
 * numbered 2000 to 2003.
 */
namespace TalriLix.BaseBLL.Model.Enum
{
    /// <summary>
    /// 操作日志类型
    /// </summary>
    public enum ActionLogType
    {
        login = 1001,
        loginIM = 1004,
        loginPki = 10001,
        loginToken = 10002,
        loginPwd = 10003,
        loginOut = 1003,
        /// <summary>
        /// Alias with the same value 1003 as loginOut, so converting 1003 back to a name may give
        /// either one.
        /// </summary>
        logout = loginOut,
        query = 2000,
        insert = 2001,
        update = 2002,
        delete = 2003,
    }
}
