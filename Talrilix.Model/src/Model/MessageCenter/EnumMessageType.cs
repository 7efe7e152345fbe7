namespace Talrilix.Model.MessageCenter
{
    public delegate void MessageIsReadChange(MessageInfo message, bool isRemoveCache, bool isRemoveDb);

    /// <summary>
    /// 消息类型
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Values other than All are distinct powers of two, so they can be OR-ed together. All is
        /// 0.
        /// </summary>
        All = 0, //全部

        Notification = 1, //通知

        Alliance = 2, //笔录联动

        Broadcast = 4, //广播消息

        Comment = 8, //点评

        BlCheck = 16,//笔录电子签名验证
    } 
}
