namespace Talrilix.Model.MessageCenter
{
    /// <summary>
    /// 维护中心界面用到的消息统计
    /// </summary>
    public class MessageTally
    {
        /// <summary>
        /// 消息总量
        /// </summary>
        public int TotalQty { get; set; }
        /// <summary>
        /// 消息已读量
        /// </summary>
        public int ReadedQty { get; set; }
    }
}
