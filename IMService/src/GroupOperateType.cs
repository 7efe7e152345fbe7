namespace IMService.Model
{
    /// <summary>
    /// 群组操作
    /// </summary>
    public enum GroupOperateType
    {
        /// <summary>
        /// 加入群组
        /// </summary>
        JOIN,
        /// <summary>
        /// 退出群组
        /// </summary>
        EXIT,
        /// <summary>
        /// 解散群组
        /// </summary>
        DISSOUTION,

        /// <summary>
        /// 加入群组（JOIN）
        /// </summary>
        JoinGroup = JOIN

    }
}
