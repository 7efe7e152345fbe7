namespace TalriLix.BaseBLL.Common
{
    /// <summary>
    /// 操作日志类型代码（数值即记录的日志代码，与 ActionLogType 一致）
    /// </summary>
    public enum OperTypeDef
    {
        Login = Model.Enum.ActionLogType.login,
    }
}
