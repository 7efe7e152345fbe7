/*
 * Data types for the message centre: one buffered message per IMMessage, and one MessageDivide per
 * conversation that has received a message.
 */
using IMService.Model;

namespace Talrilix.IM.Model
{
    /// <summary>
    /// 消息中心缓存的一条聊天消息
    /// </summary>
    public class IMMessage
    {
        public string From { get; set; }

        public string Content { get; set; }

        /// <summary>
        /// Kept as the text sent in ChatModel.createTime and shown unchanged in the history.
        /// </summary>
        public string CreateTime { get; set; }

        public ContentType MsgType { get; set; }
    }

    /// <summary>
    /// 会话：群ID或对方用户ID（From），对方用户ID（NikeName，显示时换成昵称），聊天类型
    /// </summary>
    public class MessageDivide
    {
        public string From { get; set; }

        /// <summary>
        /// Set to the sender of the conversation's first message.
        /// </summary>
        public string NikeName { get; set; }

        public ChatType ViewType { get; set; }
    }
}
