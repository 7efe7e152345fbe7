namespace Talrilix.Model
{
    /// <summary>
    /// Login is pinned at 0. The following members get 1 and 2 by position, so reordering changes
    /// them.
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// 登录
        /// </summary>
        Login = 0,

        /// <summary>
        /// 创建群组消息
        /// </summary>
        CreateGroup,

        /// <summary>
        /// 签收
        /// </summary>
        Sign,

    }
}
