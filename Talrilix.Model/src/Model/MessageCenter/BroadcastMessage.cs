/*
 * A message with a title and content whose constructor fixes MessageType to Broadcast, which
 * MessageInfo equality then compares.
 */
namespace Talrilix.Model.MessageCenter
{
    public class BroadcastMessage : MessageInfo
    {
        public BroadcastMessage()
        {
            this.MessageType = MessageType.Broadcast;
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
    }
}
