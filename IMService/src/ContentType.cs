namespace IMService.Model
{
    /// <summary>
    /// 消息内容类型
    /// </summary>
    public enum ContentType
    {
        /// <summary>
        /// 文字
        /// </summary>
        TEXT = 0,

        /// <summary>
        /// 图片
        /// </summary>
        IMAGE = 1,

        /// <summary>
        /// 音频
        /// </summary>
        VOICE = 2,

        /// <summary>
        /// 视频
        /// </summary>
        VIDEO = 3,
        
        /// <summary>
        /// 音频/乐曲
        /// </summary>
        MUSIC = 4,

        /// <summary>
        /// 新闻
        /// </summary>
        NEWS = 5,

        /// <summary>
        /// 卡片消息/UI
        /// </summary>
        BUSINESS = 6,

        /// <summary>
        /// 通知（客户端本地显示的建群/加群提示）
        /// </summary>
        notice = 7
    }
}
