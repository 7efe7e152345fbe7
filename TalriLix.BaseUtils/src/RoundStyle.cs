namespace TalriLix.BaseUtils
{
    /// <summary>
    /// 圆角样式
    /// </summary>
    public enum RoundStyle
    {
        /// <summary>
        /// 没有
        /// </summary>
        None = 0,
        /// <summary>
        /// 全部
        /// </summary>
        All = 1,
        /// <summary>
        /// 左边
        /// </summary>
        Left = 2,
        /// <summary>
        /// 右边
        /// </summary>
        Right = 3,
        /// <summary>
        /// Values after Right carry no doc comments; the numbering from 0 to 7 is explicit, so keep
        /// existing numbers when adding styles.
        /// </summary>
        Top = 4,
        Bottom = 5,
        BottomLeft = 6,
        BottomRight = 7
    }
}
