/*
 * A message with a title and content whose constructor fixes MessageType to Notification, which
 * MessageInfo equality then compares.
 */
namespace Talrilix.Model.MessageCenter
{
    public class NotificationMessage : MessageInfo
    {
        public NotificationMessage()
        {
           this.MessageType = MessageType.Notification;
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
